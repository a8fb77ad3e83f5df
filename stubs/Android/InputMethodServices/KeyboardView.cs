// Stand-in for Mono.Android's Android.InputMethodServices: the app imports the namespace and uses nothing of
// it. Plain.
namespace Android.InputMethodServices
{
	public partial class KeyboardView : Android.Views.View
	{
		/// <summary>
		/// Android's KeyboardView has no constructor taking only a context.
		/// </summary>
		public KeyboardView(Android.Content.Context context) : base(context) { }
	}
}
