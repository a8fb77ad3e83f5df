// Stand-in for Mono.Android's Android.Icu.Util.ULocale: src/MainActivity.Speana.cs imports it with
// `using static` and uses nothing of it. Plain.
namespace Android.Icu.Util
{
	public sealed partial class ULocale : Java.Lang.Object
	{
	}
}
