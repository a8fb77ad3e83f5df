// Stand-in for Mono.Android's Android.OS.Handler: posts work to the main loop (see Looper).
using System;

namespace Android.OS
{
	public partial class Handler : Java.Lang.Object
	{
		readonly Looper looper;

		public Handler() : this(Looper.MainLooper)
		{
		}

		public Handler(Looper looper)
		{
			this.looper = looper ?? Looper.MainLooper;
		}

		public Looper Looper
		{
			get { return looper; }
		}

		public bool Post(Action action)
		{
			looper.Enqueue(this, action, 0);
			return true;
		}

		public bool PostDelayed(Action action, long delayMillis)
		{
			looper.Enqueue(this, action, delayMillis);
			return true;
		}

		public void RemoveCallbacks(Action action)
		{
			looper.Remove(this, action);
		}

		// Posted work carries no token (nothing here sends one): null, Android's "everything", is all there is to drop.
		public void RemoveCallbacksAndMessages(Java.Lang.Object token)
		{
			if (token == null)
				looper.Remove(this, null);
		}
	}
}
