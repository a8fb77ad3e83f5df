/*
 * Shows a list of ClassVPSetting items as rows of tabListviewTemplate. Each row has the item's
 * Name, a checkbox of its Checked state when the adapter is checkable, and an icon for
 * EditorType.TabButton. Item ids are the positions. The row at DragPosition keeps its place but is
 * not drawn.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace LMZa {
    /// <summary>
    /// ViewpagerEditorDialogFragment のタブ・ボタン一覧
    /// </summary>
    public class VPTabListViewAdapter : BaseAdapter<ClassVPSetting> {
        /// <summary>
        /// The caller's list itself is held, not a copy, so changes to it appear once the list view
        /// redraws.
        /// </summary>
        private List<ClassVPSetting> FList;
        private LayoutInflater FInflater;
        private bool FCheckable;        //階層の設定はON/OFFを表示する
        private bool FAddEmptyData;     //ボタン配置は空きの行も並べる
        private EditorType FType;
        /// <summary>
        /// -1 matches no position, so every row is drawn until a drag position is set.
        /// </summary>
        private int dragPosition = -1;

        public VPTabListViewAdapter(Context context, List<ClassVPSetting> list, bool Checkable, bool AddEmptyData, EditorType type) {
            FList = list;
            FInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            FCheckable = Checkable;
            FAddEmptyData = AddEmptyData;
            FType = type;
        }

        /// <summary>
        /// Setting this does not refresh the list; rows change only when GetView runs again.
        /// </summary>
        public int DragPosition { set { dragPosition = value; } }

        public override int Count { get { return FList.Count; } }

        public override ClassVPSetting this[int position] { get { return FList[position]; } }

        public override long GetItemId(int position) {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent) {
            // A recycled view keeps the previous row's state, which is why every visibility below
            // is set on both branches.
            View view = convertView ?? FInflater.Inflate(Resource.Layout.tabListviewTemplate, null);
            var item = FList[position];

            view.FindViewById<TextView>(Resource.Id.textTabName).Text = item.Name;

            var check = view.FindViewById<CheckBox>(Resource.Id.tabEnable);
            check.Visibility = FCheckable ? ViewStates.Visible : ViewStates.Gone;
            check.Checked = item.Checked;

            //ボタン配置はアイコンも表示（空きはアイコンなし）
            var icon = view.FindViewById<ImageView>(Resource.Id.buttonIcon);
            if (FType == EditorType.TabButton && item.IconID > 0) {
                icon.Visibility = ViewStates.Visible;
                icon.SetImageResource(item.IconID);
            } else {
                // Invisible keeps the icon's space so rows with and without an icon line up; Gone
                // removes the space.
                icon.Visibility = FAddEmptyData ? ViewStates.Invisible : ViewStates.Gone;
            }

            view.Visibility = position == dragPosition ? ViewStates.Invisible : ViewStates.Visible;
            return view;
        }
    }
}
