// Stand-in for Mono.Android's Activity.OnNewIntent: an activity on top started again with SingleTop gets the new
// intent instead of a new instance of it (see ActivityThread.Launch).
using Android.Content;

namespace Android.App
{
	public partial class Activity
	{
		protected virtual void OnNewIntent(Intent intent)
		{
		}

		internal void PerformNewIntent(Intent intent)
		{
			OnNewIntent(intent);
		}
	}
}
