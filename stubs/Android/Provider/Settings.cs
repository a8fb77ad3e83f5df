// Stand-in for Mono.Android's Android.Provider.Settings: the system settings the app reads or watches. Plain:
// the stand-in device has granted drawing over other apps (it has no settings screen to grant it from), and
// Settings.System.ContentUri is the URI whose observers hear of volume changes (see AudioManager).
namespace Android.Provider
{
	public sealed partial class Settings : Java.Lang.Object
	{
		public const string ActionManageOverlayPermission = "android.settings.action.MANAGE_OVERLAY_PERMISSION";
		public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";

		/// <summary>
		/// Context ignored; Android checks the app's own grant.
		/// </summary>
		public static bool CanDrawOverlays(Android.Content.Context context)
		{
			return true;
		}

		public sealed partial class System : Java.Lang.Object
		{
			public static Android.Net.Uri ContentUri
			{
				get { return Android.Net.Uri.Parse("content://settings/system"); }
			}
		}
	}
}
