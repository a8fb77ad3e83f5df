// Stand-in for Mono.Android's Android.App.Activity, its view side (written by the views part of the stand-in):
// the window, SetContentView building the layout's view tree, FindViewById searching it.
using Android.Views;

namespace Android.App
{
	public partial class Activity
	{
		Window FWindow;

		public virtual Window Window => FWindow ??= new Window(this);
		public virtual IWindowManager WindowManager => Window.WindowManager;
		public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
		public virtual View CurrentFocus => Window.CurrentFocus;

		public virtual void SetContentView(int layoutResID) { Window.SetContentView(layoutResID); }
		public virtual void SetContentView(View view) { Window.SetContentView(view); }
		public virtual void SetContentView(View view, ViewGroup.LayoutParams @params) { Window.SetContentView(view, @params); }
		public virtual void AddContentView(View view, ViewGroup.LayoutParams @params) { Window.AddContentView(view, @params); }

		public virtual View FindViewById(int id) => Window.FindViewById(id);
		public T FindViewById<T>(int id) where T : View => Window.FindViewById<T>(id);

		public bool RequestWindowFeature(WindowFeatures featureId) => Window.RequestFeature(featureId);
	}
}
