// Stand-in for the support library's Android.Support.V4.App.NotificationCompat.Style, the base of the media
// notification style (Android.Support.V4.Media.App.NotificationCompat.MediaStyle). Plain.
namespace Android.Support.V4.App
{
	public partial class NotificationCompat : Java.Lang.Object
	{
		public abstract partial class Style : Java.Lang.Object
		{
		}
	}
}
