// Stand-in for Mono.Android's AlertDialog.GetButton and AlertDialog.ListView: the buttons and the item list of a
// shown alert dialog as views a user taps (PerformClick, PerformItemClick); a tap runs the app's handler, then the
// dialog closes, as on Android. When an alert dialog shows, its view goes into its window and the lists in it lay
// out their rows (Android's first layout pass). Host.Dialogs (not in Mono.Android): the dialogs on the screen.
using System.Collections.Generic;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public partial class Dialog
	{
		internal static readonly List<Dialog> Showing = new List<Dialog>();
		ListView FItemList;

		internal Button AlertButton(int whichButton)
		{
			string text = Alert == null || whichButton > -1 || whichButton < -3 ? null : Alert.ButtonText[-whichButton - 1];
			if (text == null)
				return null;
			Button button = new Button(Context) { Text = text };
			button.Click += (s, e) => Click(whichButton);
			return button;
		}

		internal ListView AlertList()
		{
			if (Alert?.Items == null)
				return null;
			if (FItemList == null)
			{
				FItemList = new ListView(Context);
				FItemList.Adapter = new ArrayAdapter<string>(Context, 0, Alert.Items);
				FItemList.ItemClick += (s, e) => Click(e.Position);
				FItemList.ChoiceMode = Alert.CheckedItem >= 0 ? ChoiceMode.Single : ChoiceMode.None;
				FItemList.SetItemChecked(Alert.CheckedItem, true);
			}
			return FItemList;
		}

		// An alert dialog's view in its window, its lists laid out.
		internal void LayOutAlertView()
		{
			if (Alert?.View == null)
				return;
			if (Alert.View.Parent == null)
				SetContentView(Alert.View);
			LayOutLists(Alert.View);
		}

		static void LayOutLists(View view)
		{
			if (view is AbsListView list)
				list.InvalidateViews();
			else if (view is ViewGroup group)
				for (int i = 0; i < group.ChildCount; i++)
					LayOutLists(group.GetChildAt(i));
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
		// The dialogs showing, oldest first.
		public static Dialog[] Dialogs
		{
			get { return Dialog.Showing.ToArray(); }
		}
	}
}
