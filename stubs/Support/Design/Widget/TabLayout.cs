// Stand-in for Android.Support.Design.Widget (design library): TabLayout and FloatingActionButton. Plain.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Android.Support.Design.Widget
{
	public partial class TabLayout : HorizontalScrollView
	{
		public TabLayout(Context context) : base(context) { }
		public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public void SetupWithViewPager(Android.Support.V4.View.ViewPager viewPager) { }
	}

	public partial class FloatingActionButton : ImageButton
	{
		public FloatingActionButton(Context context) : base(context) { }
		public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}
}
