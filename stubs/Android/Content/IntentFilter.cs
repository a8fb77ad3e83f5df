// Stand-in for Mono.Android's Android.Content.IntentFilter: the actions a registered receiver takes.
using System.Collections.Generic;

namespace Android.Content
{
	public partial class IntentFilter : Java.Lang.Object
	{
		readonly List<string> actions = new List<string>();

		public IntentFilter()
		{
		}

		public IntentFilter(string action)
		{
			AddAction(action);
		}

		public void AddAction(string action)
		{
			// Duplicates are added here, unlike Android, whose addAction skips an action already
			// present.
			actions.Add(action);
		}

		public int Priority { get; set; }

		internal bool Matches(string action)
		{
			return action != null && actions.Contains(action);
		}
	}
}
