// Stand-in for Mono.Android's Android.Content.Context, its view side (written by the views part of the
// stand-in): the layout inflater, window manager and input-method manager GetSystemService hands out.
namespace Android.Content
{
	public partial class Context
	{
		partial void GetViewsService(string name, ref Java.Lang.Object service)
		{
			service = Android.Views.ViewServices.Get(this, name);
		}
	}
}
