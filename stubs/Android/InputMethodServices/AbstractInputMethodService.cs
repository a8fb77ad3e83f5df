// Stand-in for Mono.Android's Android.InputMethodServices: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Android.InputMethodServices
{
	public abstract partial class AbstractInputMethodService : Java.Lang.Object
	{
	}
}
