// Stand-in for Android.Support.V4.View.PagerAdapter (a part of it): src/classPanelSettingManage.cs imports it
// with `using static`. The members are the views part's.
namespace Android.Support.V4.View
{
	public partial class PagerAdapter
	{
	}
}
