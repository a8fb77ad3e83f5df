// Stand-in for Mono.Android's Android.Drm: src/classPanelSettingManage.cs imports the namespace and uses nothing
// of it; this plain type makes it exist.
namespace Android.Drm
{
	public partial class DrmManagerClient : Java.Lang.Object
	{
	}
}
