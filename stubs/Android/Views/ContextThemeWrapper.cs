// Stand-in for Mono.Android's Android.Views.ContextThemeWrapper: the context an Activity is.
namespace Android.Views
{
	public partial class ContextThemeWrapper : Android.Content.ContextWrapper
	{
	}
}
