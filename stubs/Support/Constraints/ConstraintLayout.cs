// Stand-in for Android.Support.Constraints (constraint layout library): ConstraintLayout, a view group. Plain.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.Constraints
{
	public partial class ConstraintLayout : ViewGroup
	{
		public ConstraintLayout(Context context) : base(context) { }
		public ConstraintLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}
}
