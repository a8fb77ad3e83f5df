// Stand-in for Mono.Android's Android.Service.Notification: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Android.Service.Notification
{
	public abstract partial class NotificationListenerService : Java.Lang.Object
	{
	}
}
