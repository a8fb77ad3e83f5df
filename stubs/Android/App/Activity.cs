// Stand-in for Mono.Android's Android.App.Activity: a screen, its lifecycle driven by the stand-in.
namespace Android.App
{
	public partial class Activity : Android.Views.ContextThemeWrapper
	{
	}
}
