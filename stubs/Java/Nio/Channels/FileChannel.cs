// Stand-in for Mono.Android's Java.Nio.Channels: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Java.Nio.Channels
{
	public abstract partial class FileChannel : Java.Lang.Object
	{
	}
}
