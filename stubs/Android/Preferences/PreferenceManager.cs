// Stand-in for Mono.Android's Android.Preferences.PreferenceManager: the app's default shared preferences
// (the same file as the support library's PreferenceManager gives).
using Android.Content;

namespace Android.Preferences
{
	public partial class PreferenceManager : Java.Lang.Object
	{
		public static ISharedPreferences GetDefaultSharedPreferences(Context context)
		{
			return SharedPreferences.Open(context.PackageName + "_preferences");
		}
	}
}
