// Stand-in for Android.Support.V4.Widget (support library): DrawerLayout (a view group) and
// CompoundButtonCompat. Plain.
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.Widget
{
	public partial class DrawerLayout : ViewGroup
	{
		public DrawerLayout(Context context) : base(context) { }
		public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public static partial class CompoundButtonCompat
	{
		public static void SetButtonTintList(CompoundButton button, Android.Content.Res.ColorStateList tint) { button.ButtonTintList = tint; }
	}
}
