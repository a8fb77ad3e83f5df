// Stand-in for the support library's AlertDialog.GetButton and AlertDialog.ListView, as Android.App.AlertDialog's
// (stubs/Android/App/Dialog.Buttons.cs).
using Android.Widget;

namespace Android.Support.V7.App
{
	public partial class AlertDialog
	{
		public Button GetButton(int whichButton)
		{
			return AlertButton(whichButton);
		}

		public ListView ListView
		{
			get { return AlertList(); }
		}
	}
}
