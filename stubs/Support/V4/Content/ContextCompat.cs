// Stand-in for Android.Support.V4.Content.ContextCompat: the permission check (the stand-in device grants
// every permission, see Context.CheckSelfPermission).
using Android.Content;
using Android.Content.PM;

namespace Android.Support.V4.Content
{
	public partial class ContextCompat : Java.Lang.Object
	{
		public static Permission CheckSelfPermission(Context context, string permission)
		{
			return context.CheckSelfPermission(permission);
		}
	}
}
