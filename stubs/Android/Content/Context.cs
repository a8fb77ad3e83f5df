// Stand-in for Mono.Android's Android.Content.Context and ContextWrapper: the app's view of the device.
namespace Android.Content
{
	public abstract partial class Context : Java.Lang.Object
	{
	}

	public partial class ContextWrapper : Context
	{
	}
}
