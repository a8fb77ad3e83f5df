// Stand-in for Android.Support.V4.App.ShareCompat: building a "send" intent. StartChooser opens the system's
// chooser, which the stand-in does not rebuild: it prints what would be shared to standard output.
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
	public partial class ShareCompat : Java.Lang.Object
	{
		public partial class IntentBuilder : Java.Lang.Object
		{
			readonly Intent intent = new Intent(Intent.ActionSend);
			readonly List<Android.Net.Uri> streams = new List<Android.Net.Uri>();
			string text;

			IntentBuilder()
			{
			}

			public static IntentBuilder From(Activity launchingActivity)
			{
				return new IntentBuilder();
			}

			public IntentBuilder SetText(string text)
			{
				this.text = text;
				intent.PutExtra(Intent.ExtraText, text);
				return this;
			}

			public IntentBuilder SetType(string mimeType)
			{
				intent.SetType(mimeType);
				return this;
			}

			public IntentBuilder AddStream(Android.Net.Uri streamUri)
			{
				streams.Add(streamUri);
				return this;
			}

			public Intent Intent
			{
				get { return intent; }
			}

			public void StartChooser()
			{
				System.Console.WriteLine("[share " + intent.Type + "] " + text + (streams.Count > 0 ? " (+" + streams.Count + " file)" : ""));
			}
		}
	}
}
