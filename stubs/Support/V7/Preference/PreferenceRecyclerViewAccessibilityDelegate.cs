// Stand-in for the support library's Android.Support.V7.Preference namespace: two app files import it and use
// nothing of it; this plain type makes it exist.
namespace Android.Support.V7.Preference
{
	public partial class PreferenceRecyclerViewAccessibilityDelegate : Java.Lang.Object
	{
	}
}
