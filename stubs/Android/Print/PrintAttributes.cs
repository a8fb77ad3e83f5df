// Stand-in for Mono.Android's Android.Print.PrintAttributes: src/classPanelSettingManage.cs imports it with
// `using static` and uses nothing of it. Plain.
namespace Android.Print
{
	public sealed partial class PrintAttributes : Java.Lang.Object
	{
	}
}
