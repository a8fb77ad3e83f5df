// Stand-in for Android.Support.Design.Widget (design library): TabLayout (keeps its colours) and
// FloatingActionButton. Plain.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Android.Support.Design.Widget
{
	public partial class TabLayout : HorizontalScrollView
	{
		public TabLayout(Context context) : base(context) { }
		public TabLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public int SelectedTabIndicatorColor { get; private set; }
		public int TabTextColor { get; private set; }
		public int SelectedTabTextColor { get; private set; }

		/// <summary>
		/// This stub does nothing; the design library's version builds tabs from the pager
		/// adapter's page titles and follows page changes.
		/// </summary>
		public void SetupWithViewPager(Android.Support.V4.View.ViewPager viewPager) { }
		public void SetSelectedTabIndicatorColor(int color) { SelectedTabIndicatorColor = color; }
		public void SetTabTextColors(int normalColor, int selectedColor) { TabTextColor = normalColor; SelectedTabTextColor = selectedColor; }
	}

	public partial class FloatingActionButton : ImageButton
	{
		public FloatingActionButton(Context context) : base(context) { }
		public FloatingActionButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}
}
