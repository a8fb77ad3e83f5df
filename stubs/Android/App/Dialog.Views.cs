// Stand-in for Mono.Android's Android.App.Dialog, its view side (written by the views part of the stand-in):
// the dialog's window and content view, FindViewById searching it.
using Android.Views;

namespace Android.App
{
	public partial class Dialog
	{
		Window FWindow;

		public virtual Window Window => FWindow ??= new Window(Context);

		public virtual void SetContentView(View view) { Window.SetContentView(view); }
		public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) { Window.SetContentView(view, @params); }

		public virtual View FindViewById(int id) => Window.FindViewById(id);
		public T FindViewById<T>(int id) where T : View => Window.FindViewById<T>(id);

		public bool RequestWindowFeature(int featureId) => Window.RequestFeature((WindowFeatures)featureId);
	}
}
