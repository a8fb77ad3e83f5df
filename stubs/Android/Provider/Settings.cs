// Stand-in for Mono.Android's Android.Provider.Settings: the system settings the app reads or watches. Plain:
// the stand-in device has granted drawing over other apps (it has no settings screen to grant it from), and
// Settings.Secure.AndroidId names the device's id, and Settings.System.ContentUri is the URI whose observers hear of volume changes (see AudioManager).
namespace Android.Provider
{
	public sealed partial class Settings : Java.Lang.Object
	{
		public const string ActionManageOverlayPermission = "android.settings.action.MANAGE_OVERLAY_PERMISSION";
		public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";

		public static bool CanDrawOverlays(Android.Content.Context context)
		{
			return true;
		}

		// The device's id, as the licence check's obfuscator takes it: fixed per device folder.
		public sealed partial class Secure : Java.Lang.Object
		{
			public const string AndroidId = "android_id";

			public static string GetString(Android.Content.ContentResolver resolver, string name)
			{
				if (name != AndroidId)
					return null;
				ulong h = 14695981039346656037;
				foreach (char c in MediaStoreIndex.ExternalRoot)
					h = (h ^ c) * 1099511628211;
				return h.ToString("x16");
			}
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
