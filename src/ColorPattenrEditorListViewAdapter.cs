/*
 * Lists ClassColorPatternEditorSet entries by EntryName in a ListView, at a fixed text size in sp.
 * The row checked in that ListView is drawn in red and every other row in white. The check state
 * is read from the given ListView, so after the checked row changes the adapter must be refreshed
 * for the colors to move.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.InputMethodServices;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using LMZa;
using static LMZa.LMZaColor;
using static LMZa.ColorSamplePicker;

namespace LMZa
{
    // ColorPatternEditor実装関連
    // 背景パターン編集リストビューアダプター
    public class ColorPattenrEditorListViewAdapter : BaseAdapter<ClassColorPatternEditorSet>
    {

        // アイテムを格納しておくリスト
        private List<ClassColorPatternEditorSet> items;

        // 選択されているアイテム
        private ClassColorPatternEditorSet selectedItem;

        // 表示対象のリストビュー
        private ListView lv;

        /// <summary>
        /// Text size in sp for each row's name; it defaults to 12 when the constructor is called
        /// without it.
        /// </summary>
        private int fontsize;

        // コンストラクタ
        public ColorPattenrEditorListViewAdapter(List<ClassColorPatternEditorSet> AList, ListView AListView, int AFontSize = 12)
        {
            items = AList;
            this.lv = AListView;
            fontsize = AFontSize;

        }

        // アイテムの個数プロパティ
        public override int Count
        {
            get
            {
                // A null list shows as zero rows, so GetView is not asked for any item.
                if (items == null)
                {
                    return 0;
                }
                return items.Count;
            }
        }


        // アイテムを取得するメソッド
        public override long GetItemId(int position)
        {
            // The row position doubles as the item id.
            return position;
        }

        // 選択アイテムを設定する
        public ClassColorPatternEditorSet SelectedItem
        {
            set
            {
                selectedItem = value;
            }

        }


        public override ClassColorPatternEditorSet this[int position]
        {
            get
            {
                if (items == null)
                {
                    return null;
                }
                return items[position];
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View row = convertView;
            // A recycled row is reused as it is, and only a missing one is inflated. Size, text
            // and color are set on both, so a reused row never keeps its old entry's look.
            if (row == null)
            {
                var inflater = Application.Context.GetSystemService(
                    Context.LayoutInflaterService) as LayoutInflater;
                row = inflater.Inflate(Resource.Layout.ColorPatternEditorListItem, null);
            }

            TextView text = row.FindViewById<TextView>(Resource.Id.ColorPatternEditTextEntryName);
            //  2017.10.25
            text.SetTextSize(ComplexUnitType.Sp, fontsize);
            text.Text = items[position].EntryName;

            // Red marks the ListView's checked row. CheckedItemPosition is -1 when nothing is
            // checked, which leaves every row white.
            if (position == lv.CheckedItemPosition)
            {
                text.SetTextColor(Android.Graphics.Color.Red);
            }
            else
            {
                text.SetTextColor(Android.Graphics.Color.White);
            }

            return row;
        }


    }
}
