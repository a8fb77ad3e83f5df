// Stand-in for what Android's alert controller lays out when an alert dialog shows: its custom view in the
// window's content (so the dialog's views have a parent and FindViewById finds them), its items in a ListView
// (AlertDialog.ListView) and its buttons (AlertDialog.GetButton). Clicking a button presses it and picking an
// item picks it: the handler runs and the dialog closes. The dialogs showing are the host's Host.Dialogs.
using System.Collections.Generic;
using Android.Widget;

namespace Android.App
{
	public partial class Dialog
	{
		internal static readonly List<Dialog> Shown = new List<Dialog>();

		Button[] FAlertButtons;
		ListView FAlertList;

		// Called when the dialog shows: an alert dialog's custom view goes into its window.
		void PlaceAlertView()
		{
			if (Alert?.View != null && Alert.View.Parent == null)
				SetContentView(Alert.View);
		}

		internal Button AlertButton(int which)
		{
			if (Alert == null || which > -1 || which < -3 || Alert.ButtonText[-which - 1] == null)
				return null;
			FAlertButtons ??= new Button[3];
			if (FAlertButtons[-which - 1] == null)
			{
				Button button = new Button(Context) { Text = Alert.ButtonText[-which - 1] };
				button.Click += (sender, e) => Click(which);
				FAlertButtons[-which - 1] = button;
			}
			return FAlertButtons[-which - 1];
		}

		internal ListView AlertList()
		{
			if (Alert?.Items == null)
				return null;
			if (FAlertList == null)
			{
				FAlertList = new ListView(Context);
				FAlertList.Adapter = new ArrayAdapter<string>(Context, 0, Alert.Items);
				FAlertList.ItemClick += (sender, e) => Click(e.Position);
			}
			return FAlertList;
		}
	}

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

	public static partial class Host
	{
		// The dialogs showing, oldest first (the last one is on top).
		public static Dialog[] Dialogs
		{
			get { return Dialog.Shown.ToArray(); }
		}
	}
}
