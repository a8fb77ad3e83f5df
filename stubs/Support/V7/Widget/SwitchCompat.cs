// Stand-in for Android.Support.V7.Widget (support library): SwitchCompat (a compound button: Checked,
// CheckedChange) and Toolbar. Plain apart from the checked state.
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
	public partial class SwitchCompat : CompoundButton
	{
		public SwitchCompat(Context context) : base(context) { }
		public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public Drawable ThumbDrawable { get; set; } = new ColorDrawable();
		public Drawable TrackDrawable { get; set; } = new ColorDrawable();
	}

	public partial class Toolbar : ViewGroup
	{
		public Toolbar(Context context) : base(context) { }
		public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public string Title { get; set; }
	}
}
