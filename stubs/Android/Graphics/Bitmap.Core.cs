// Stand-in for Mono.Android's Android.Graphics.Bitmap (a part of it): src/classPanelSettingManage.cs imports
// the namespace, which needs a type to exist. The members are the views part's.
namespace Android.Graphics
{
	public partial class Bitmap
	{
	}
}
