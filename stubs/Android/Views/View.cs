// Stand-in for Mono.Android's Android.Views.View and ViewGroup: the view tree the layouts build.
namespace Android.Views
{
	public partial class View : Java.Lang.Object
	{
	}

	public partial class ViewGroup : View
	{
	}
}
