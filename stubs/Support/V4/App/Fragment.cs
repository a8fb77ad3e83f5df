// Stand-in for Android.Support.V4.App (support library): fragments and the fragment activity.
namespace Android.Support.V4.App
{
	public partial class Fragment : Java.Lang.Object
	{
	}

	public partial class DialogFragment : Fragment
	{
	}

	public partial class FragmentActivity : Android.App.Activity
	{
	}
}
