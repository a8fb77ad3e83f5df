// Stand-in for Android.Support.V7.App (support library): the compat activity and dialog fragment.
namespace Android.Support.V7.App
{
	public partial class AppCompatActivity : Android.Support.V4.App.FragmentActivity
	{
	}

	public partial class AppCompatDialogFragment : Android.Support.V4.App.DialogFragment
	{
	}
}
