// Stand-in for Mono.Android's Android.Webkit.MimeTypeMap (a part of it): src/classPanelSettingManage.cs imports
// the namespace, which needs a type to exist. The members are the media part's.
namespace Android.Webkit
{
	public partial class MimeTypeMap
	{
	}
}
