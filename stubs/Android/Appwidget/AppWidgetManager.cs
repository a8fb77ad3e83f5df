// Stand-in for Mono.Android's Android.Appwidget: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Android.Appwidget
{
	public partial class AppWidgetManager : Java.Lang.Object
	{
	}
}
