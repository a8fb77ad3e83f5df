// Stand-in for Android.Support.V4.App.ActivityCompat: runtime permissions. The stand-in device grants every
// permission: no rationale is needed; the request's answer comes to OnRequestPermissionsResult.
using Android.App;

namespace Android.Support.V4.App
{
	public partial class ActivityCompat : Android.Support.V4.Content.ContextCompat
	{
		/// <summary>
		/// Always false; Android can give true once the user has refused.
		/// </summary>
		public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission)
		{
			return false;
		}

		public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
		{
			activity.RequestPermissions(permissions, requestCode);
		}
	}
}
