// Stand-in for Mono.Android's Java.Util.Jar.Attributes: src/MainActivity.Speana.cs imports it with
// `using static` and uses nothing of it. Plain.
namespace Java.Util.Jar
{
	public partial class Attributes : Java.Lang.Object
	{
	}
}
