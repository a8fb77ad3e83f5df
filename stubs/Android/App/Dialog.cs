// Stand-in for Mono.Android's Android.App.Dialog: a window over an activity; shown dialogs print their text.
namespace Android.App
{
	public partial class Dialog : Java.Lang.Object
	{
	}
}
