// Stand-in for Mono.Android's Android.App component attributes (what Xamarin turns into the manifest): the
// stand-in reads them to find the Application class, the MainLauncher activity and the receivers' filters.
using System;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly)]
	public sealed partial class ApplicationAttribute : Attribute
	{
		public string Icon { get; set; }
		public string Label { get; set; }
		public string Theme { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Icon { get; set; }
		public string RoundIcon { get; set; }
		public string Theme { get; set; }
		public bool ResizeableActivity { get; set; }
		public bool SupportsPictureInPicture { get; set; }
		public Android.Views.SoftInput WindowSoftInputMode { get; set; }
		public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
		public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class ServiceAttribute : Attribute
	{
		public bool Exported { get; set; }
		public string Name { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed partial class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; }
		/// <summary>
		/// Declared receivers are matched on Actions alone in this stub; Categories and the data
		/// fields are ignored, while Android also checks them.
		/// </summary>
		public string[] Categories { get; set; }
		public string DataScheme { get; set; }
		public string DataMimeType { get; set; }
		public int Priority { get; set; }
	}
}
