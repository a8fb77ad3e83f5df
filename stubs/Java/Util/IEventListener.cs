// Stand-in for Mono.Android's Java.Util.IEventListener: the marker interface of Java listener interfaces.
namespace Java.Util
{
	public partial interface IEventListener : global::Android.Runtime.IJavaObject
	{
	}
}
