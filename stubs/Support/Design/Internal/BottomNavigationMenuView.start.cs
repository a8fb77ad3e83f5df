// Stand-in for the design support library's Android.Support.Design.Internal: a file of the app imports the
// namespace and uses nothing of it; this plain type makes it exist.
namespace Android.Support.Design.Internal
{
	public partial class BottomNavigationMenuView
	{
	}
}
