// Stand-in for Mono.Android's Android.Content.IServiceConnection: told by BindService when the service's binder
// is there.
namespace Android.Content
{
	public partial interface IServiceConnection : Android.Runtime.IJavaObject
	{
		void OnServiceConnected(ComponentName name, Android.OS.IBinder service);

		void OnServiceDisconnected(ComponentName name);
	}
}
