// Stand-in for Mono.Android's Android.Content.ClipData and ClipboardManager: items handed over with a drag or
// copied; the clipboard keeps its clip. Plain.
namespace Android.Content
{
	public partial class ClipData : Java.Lang.Object
	{
		public ClipData(string label, string text)
		{
			Label = label;
			Text = text;
		}

		internal string Label { get; }

		internal string Text { get; }

		public static ClipData NewPlainText(string label, string text)
		{
			return new ClipData(label, text);
		}
	}

	public partial class ClipboardManager : Java.Lang.Object
	{
		public ClipData PrimaryClip { get; set; }

		public bool HasPrimaryClip
		{
			get { return PrimaryClip != null; }
		}
	}
}
