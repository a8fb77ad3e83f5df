// Stand-in for Mono.Android's Java.Util.Zip: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Java.Util.Zip
{
	public partial class Adler32 : Java.Lang.Object
	{
	}
}
