// Stand-in for Mono.Android's Android.Views.SoftInput (declared by core for ActivityAttribute until the views
// part declares it): how a window makes room for the soft keyboard.
namespace Android.Views
{
	[System.Flags]
	public enum SoftInput
	{
		AdjustNothing = 48,
	}
}
