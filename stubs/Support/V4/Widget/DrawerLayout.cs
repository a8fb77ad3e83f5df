// Stand-in for Android.Support.V4.Widget (support library): DrawerLayout (keeps which drawers are open) and
// CompoundButtonCompat. Plain.
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.Widget
{
	public partial class DrawerLayout : ViewGroup
	{
		readonly System.Collections.Generic.HashSet<int> FOpen = new System.Collections.Generic.HashSet<int>();

		public DrawerLayout(Context context) : base(context) { }
		public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public void OpenDrawer(int gravity) { FOpen.Add(gravity); }
		public void OpenDrawer(global::Android.Views.View drawerView) { OpenDrawer(drawerView.Id); }
		public void CloseDrawer(int gravity) { FOpen.Remove(gravity); }
		public void CloseDrawer(global::Android.Views.View drawerView) { CloseDrawer(drawerView.Id); }
		public void CloseDrawers() { FOpen.Clear(); }
		public bool IsDrawerOpen(int gravity) => FOpen.Contains(gravity);
		public bool IsDrawerOpen(global::Android.Views.View drawer) => IsDrawerOpen(drawer.Id);
	}

	public static partial class CompoundButtonCompat
	{
		public static void SetButtonTintList(CompoundButton button, Android.Content.Res.ColorStateList tint) { button.ButtonTintList = tint; }
	}
}
