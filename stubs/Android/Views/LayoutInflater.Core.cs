// Stand-in for Mono.Android's Android.Views.LayoutInflater (a part of it): Fragment.OnCreateView takes one. The
// members are the views part's.
namespace Android.Views
{
	public partial class LayoutInflater : Java.Lang.Object
	{
	}
}
