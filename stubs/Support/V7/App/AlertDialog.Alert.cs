// Stand-in for Android.Support.V7.App.AlertDialog's GetButton and ListView: the buttons and the items list
// the compat alert dialog lays out when shown (see Android.App.Dialog's alert part).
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
