// Stand-in for Mono.Android's Android.Util.IAttributeSet (declared here by the views part for the view
// constructors; its members are the core part's).
namespace Android.Util
{
	public partial interface IAttributeSet
	{
	}
}
