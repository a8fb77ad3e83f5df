// Stand-in for Mono.Android's Android.App.Application: the app's process-wide object.
namespace Android.App
{
	public partial class Application : Android.Content.ContextWrapper
	{
	}
}
