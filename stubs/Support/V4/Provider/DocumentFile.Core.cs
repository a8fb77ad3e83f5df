// Stand-in for Android.Support.V4.Provider.DocumentFile (a part of it): src/classPanelSettingManage.cs imports
// the namespace, which needs a type to exist. The members are the media part's.
namespace Android.Support.V4.Provider
{
	public partial class DocumentFile
	{
	}
}
