// Stand-in for Mono.Android's Java.Util.Concurrent.Atomic: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Java.Util.Concurrent.Atomic
{
	public partial class AtomicInteger : Java.Lang.Object
	{
	}
}
