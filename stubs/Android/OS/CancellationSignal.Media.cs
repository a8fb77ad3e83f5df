// Stand-in for Mono.Android's Android.OS.CancellationSignal, as ContentResolver.Query takes it. Plain.
namespace Android.OS
{
	public partial class CancellationSignal : Java.Lang.Object
	{
	}
}
