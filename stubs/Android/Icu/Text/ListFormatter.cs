// Stand-in for Mono.Android's Android.Icu.Text.ListFormatter and CaseMap: src/MainActivity.Speana.cs imports
// them with `using static` and uses nothing of them. Plain.
namespace Android.Icu.Text
{
	public sealed partial class ListFormatter : Java.Lang.Object
	{
	}

	public abstract partial class CaseMap : Java.Lang.Object
	{
	}
}
