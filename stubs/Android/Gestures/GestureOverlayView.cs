// Stand-in for Mono.Android's Android.Gestures: the app imports the namespace and uses nothing of it. Plain.
namespace Android.Gestures
{
	public partial class GestureOverlayView : Android.Widget.FrameLayout
	{
		public GestureOverlayView(Android.Content.Context context) : base(context) { }
	}
}
