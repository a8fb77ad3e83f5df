// Stand-in for Mono.Android's Android.App.Assist.AssistStructure: src/classPanelSettingManage.cs imports it with
// `using static` and uses nothing of it. Plain.
namespace Android.App.Assist
{
	public partial class AssistStructure : Java.Lang.Object
	{
	}
}
