// Stand-in for Mono.Android's Android.Views.MotionEvent, KeyEvent and DragEvent: the events a touch, a key or
// a drag hands to the app's listeners. Obtain makes one (DragEvent.Obtain is the stand-in's, as Android's
// is hidden), so a host or a test can dispatch them to a view.
namespace Android.Views
{
	public partial class MotionEvent : Java.Lang.Object
	{
		float FX, FY;

		public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState)
			=> new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, FX = x, FY = y, RawX = x, RawY = y };

		public MotionEventActions Action { get; private set; }
		public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
		public long DownTime { get; private set; }
		public long EventTime { get; private set; }
		public float RawX { get; private set; }
		public float RawY { get; private set; }
		public float GetX() => FX;
		public float GetY() => FY;
		public float X => FX;
		public float Y => FY;
		public int PointerCount => 1;
		public void Recycle() { }
	}

	public partial class KeyEvent : Java.Lang.Object
	{
		public KeyEvent(KeyEventActions action, Keycode code)
		{
			Action = action;
			KeyCode = code;
		}

		public KeyEvent(long downTime, long eventTime, KeyEventActions action, Keycode code, int repeat) : this(action, code)
		{
			DownTime = downTime;
			EventTime = eventTime;
			RepeatCount = repeat;
		}

		public KeyEventActions Action { get; }
		public Keycode KeyCode { get; }
		public int RepeatCount { get; }
		public long DownTime { get; }
		public long EventTime { get; }
	}

	public partial class DragEvent : Java.Lang.Object
	{
		float FX, FY;

		// The local state of the drag StartDrag began last.
		internal static Java.Lang.Object Current;

		public static DragEvent Obtain(DragAction action, float x, float y, Java.Lang.Object localState, bool result = false)
			=> new DragEvent { Action = action, FX = x, FY = y, LocalState = localState, Result = result };

		public static DragEvent Obtain(DragAction action, float x, float y)
			=> Obtain(action, x, y, Current);

		public DragAction Action { get; private set; }
		public Java.Lang.Object LocalState { get; private set; }
		public bool Result { get; private set; }
		public Android.Content.ClipData ClipData => null;
		public float GetX() => FX;
		public float GetY() => FY;
		public float X => FX;
		public float Y => FY;
	}
}
