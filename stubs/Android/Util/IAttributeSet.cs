// Stand-in for Mono.Android's Android.Util.IAttributeSet: the attributes of an XML element a view or
// preference is made from (each reader of resource XML has its own implementation).
namespace Android.Util
{
	public partial interface IAttributeSet : Android.Runtime.IJavaObject
	{
	}
}
