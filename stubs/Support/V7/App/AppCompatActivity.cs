// Stand-in for Android.Support.V7.App (support library): the compat activity and dialog fragment.
namespace Android.Support.V7.App
{
	public partial class AppCompatActivity : Android.Support.V4.App.FragmentActivity
	{
	}

	public partial class AppCompatDialogFragment : Android.Support.V4.App.DialogFragment
	{
		public override Android.App.Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
		{
			return new AppCompatDialog(Activity, Theme);
		}
	}

	public partial class AppCompatDialog : Android.App.Dialog
	{
		public AppCompatDialog(Android.Content.Context context) : base(context)
		{
		}

		public AppCompatDialog(Android.Content.Context context, int theme) : base(context, theme)
		{
		}
	}
}
