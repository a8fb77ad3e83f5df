// Stand-in for Mono.Android's Android.App.Service: a background component started or bound by the stand-in.
namespace Android.App
{
	public abstract partial class Service : Android.Content.ContextWrapper
	{
	}
}
