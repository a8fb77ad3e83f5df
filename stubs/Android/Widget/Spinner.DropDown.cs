// Stand-in for a Spinner's drop-down (Mono.Android's Spinner): a tap on the spinner (PerformClick) opens a popup
// list of its adapter's drop-down views (GetDropDownView), shown among the popups (Host.Popups). A tap on a row
// selects its item and closes the drop-down; a row's own clickable views take their taps, as on Android.
using Android.Views;

namespace Android.Widget
{
	public partial class Spinner
	{
		public override bool PerformClick()
		{
			base.PerformClick();
			if (Adapter == null)
				return true;
			ListView list = new ListView(Context);
			PopupWindow dropDown = new PopupWindow(list, Width, ViewGroup.LayoutParams.WrapContent, true);
			list.Adapter = new DropDownAdapter(Adapter);
			list.ItemClick += (sender, e) =>
			{
				SetSelection(e.Position);
				dropDown.Dismiss();
			};
			dropDown.ShowAsDropDown(this);
			return true;
		}

		// The spinner's adapter as the drop-down list shows it.
		sealed class DropDownAdapter : BaseAdapter
		{
			readonly ISpinnerAdapter FAdapter;

			public DropDownAdapter(ISpinnerAdapter adapter)
			{
				FAdapter = adapter;
			}

			public override int Count => FAdapter.Count;
			public override Java.Lang.Object GetItem(int position) => FAdapter.GetItem(position);
			public override long GetItemId(int position) => FAdapter.GetItemId(position);
			public override View GetView(int position, View convertView, ViewGroup parent) => FAdapter.GetDropDownView(position, convertView, parent);
		}
	}
}
