// Stand-in for Mono.Android's Android.Graphics.Drawables.Drawable (a part of it): src/classPanelSettingManage.cs
// imports the namespace, which needs a type to exist. The members are the views part's.
namespace Android.Graphics.Drawables
{
	public partial class Drawable
	{
	}
}
