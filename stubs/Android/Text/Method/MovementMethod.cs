// Stand-in for Mono.Android's Android.Text.Method: how a text view moves through its text (links, scrolling).
// Plain.
namespace Android.Text.Method
{
	public partial interface IMovementMethod : Android.Runtime.IJavaObject
	{
	}

	public partial class ScrollingMovementMethod : Java.Lang.Object, IMovementMethod
	{
		public ScrollingMovementMethod() { }
		public static IMovementMethod Instance { get; } = new ScrollingMovementMethod();
	}

	public partial class LinkMovementMethod : ScrollingMovementMethod
	{
		public new static IMovementMethod Instance { get; } = new LinkMovementMethod();
	}
}
