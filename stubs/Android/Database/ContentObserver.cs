// Stand-in for Mono.Android's Android.Database.ContentObserver: told through its handler when content it was
// registered for (ContentResolver.RegisterContentObserver) changes.
namespace Android.Database
{
	public abstract partial class ContentObserver : Java.Lang.Object
	{
		readonly Android.OS.Handler handler;

		protected ContentObserver(Android.OS.Handler handler)
		{
			this.handler = handler;
		}

		public virtual void OnChange(bool selfChange)
		{
		}

		// Calls OnChange on the observer's handler (at once when it has none).
		public void DispatchChange(bool selfChange)
		{
			if (handler == null)
				OnChange(selfChange);
			else
				handler.Post(() => OnChange(selfChange));
		}
	}
}
