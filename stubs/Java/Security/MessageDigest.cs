// Stand-in for Mono.Android's Java.Security: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Java.Security
{
	public abstract partial class MessageDigest : Java.Lang.Object
	{
	}
}
