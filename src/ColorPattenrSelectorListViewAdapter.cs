/*
 * Draws one sample row per candidate uint array for a single part of a color pattern, for
 * ColorPartsSelector. Each row's values are written into SetForView, a working pattern set filled
 * from the caller's set at construction. SetColorToView then paints the row's holder views from
 * it, so previewing candidates does not write into the set passed in. New rows get a layout from
 * LMZaColor.GetView chosen by the part type, plus a MyViewHolder with the views and gradient
 * drawables that type needs. They are recorded so Dispose can release the wrappers they hold.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Widget;
using Android.Views;
using Java.Lang;
using Android.Views.Animations;
using Android.App;
using static LMZa.LMZaColor;

namespace LMZa
{
    public class ColorPattenrSelectorListViewAdapter : BaseAdapter<UInt32[]>
    {

        // アイテムを格納しておくリスト
        private List<UInt32[]> items;

        // 選択されているアイテム
        private UInt32[] selectedItem;


        // 表示対象のリストビュー
        private ListView lv;

        /// <summary>
        /// Shadow flag handed to SetColorToView for every row.
        /// </summary>
        private bool shadow;

        /// <summary>
        /// Part being previewed. It picks the row layout, the views captured in the holder and the
        /// slot that SetData fills.
        /// </summary>
        private ColorSet type;

        /// <summary>
        /// Set passed in by the caller; it is read once in the constructor to fill SetForView.
        /// </summary>
        private ClassColorPatternSet EditSet;

        /// <summary>
        /// Holder of the row being built or reused by the current GetView call; the local function
        /// SetBK reads it through this field.
        /// </summary>
        private MyViewHolder holder;

        /// <summary>
        /// Working set that each row's values overwrite before painting.
        /// </summary>
        private ClassColorPatternSet SetForView = new ClassColorPatternSet();

        /// <summary>
        /// Every row view created by this adapter, kept so Dispose can release them.
        /// </summary>
        private List<View> ViewList = new List<View>();

        /// <summary>
        /// Holders of those rows, kept for the same reason.
        /// </summary>
        private List<MyViewHolder> ViewHolderList = new List<MyViewHolder>();

        // コンストラクタ
        public ColorPattenrSelectorListViewAdapter(List<UInt32[]> AList, ClassColorPatternSet ASet, ListView AListView, bool AShadow, ColorSet ASetType)
        {
            items = AList;
            lv = AListView;
            shadow = AShadow;
            type = ASetType;
            EditSet = ASet;

            // Filling SetForView here lets parts not covered by a row take their values from the
            // caller's set, such as the IntPanelBack used behind title, foreground and LED
            // samples.
            LMZaColor.CopyClassColorPatternSet(EditSet, ref SetForView);

        }


        // アイテムの個数プロパティ
        public override int Count
        {
            get
            {
                // A null list shows as zero rows.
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
            return position;
        }

        // 選択アイテムを設定する
        public UInt32[] SelectedItem
        {
            set
            {
                selectedItem = value;
            }
        }


        public override UInt32[] this[int position]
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

        /// <summary>
        /// When disposing explicitly, it releases the view and drawable wrappers in each recorded
        /// holder and clears each field. It then clears the holders and disposes the row views, and
        /// the base adapter is disposed last. ColorPartsSelector detaches the adapter from its
        /// ListView before calling this.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var item in ViewHolderList)
                {
                    item.patternName?.Dispose();
                    item.patternName = null;
                    item.panelBK?.Dispose();
                    item.panelBK = null;
                    item.panelBK2?.Dispose();
                    item.panelBK2 = null;
                    item.Text?.Dispose();
                    item.Text = null;
                    item.otherText?.Dispose();
                    item.otherText = null;
                    item.seekLeft?.Dispose();
                    item.seekLeft = null;
                    item.seekRight?.Dispose();
                    item.seekRight = null;
                    item.seekThumb?.Dispose();
                    item.seekThumb = null;
                    item.speanaPanel?.Dispose();
                    item.speanaPanel = null;
                    item.speana?.Dispose();
                    item.speana = null;
                    item.tab?.Dispose();
                    item.tab = null;
                    item.indicatorBK?.Dispose();
                    item.indicatorBK = null;
                    item.info?.Dispose();
                    item.info = null;
                    item.selector?.Dispose();
                    item.selector = null;
                    item.button1?.Dispose();
                    item.button1 = null;
                    item.buttonBack?.Dispose();
                    item.buttonBack = null;
                    item.tabText?.Dispose();
                    item.tabText = null;
                    item.selectorDirectory?.Dispose();
                    item.selectorDirectory = null;
                    item.selectorTitle?.Dispose();
                    item.selectorTitle = null;
                    item.selectorTitleFocused?.Dispose();
                    item.selectorTitleFocused = null;
                    item.selectorAttribute?.Dispose();
                    item.selectorAttribute = null;
                    item.selectorDivider?.Dispose();
                    item.selectorDivider = null;
                    item.rb?.Dispose();
                    item.rb = null;
                    item.seekLeftGD?.Dispose();
                    item.seekLeftGD = null;
                    item.seekRightGD?.Dispose();
                    item.seekRightGD = null;
                    item.seekThumbGD?.Dispose();
                    item.seekThumbGD = null;
                    item.panelGD?.Dispose();
                    item.panelGD = null;
                    item.panelGD2?.Dispose();
                    item.panelGD2 = null;
                    item.Dispose();


                }
                ViewHolderList?.Clear();

                ViewList?.ForEach(m => m.Dispose());
                ViewList?.Clear();
            }

            base.Dispose(disposing);
        }


        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View row = convertView;
            // The row's candidate array is read before the branch because both the PanelBack
            // drawables and SetData below need it.
            UInt32[] arrayUInt32 = items[position];
            if (row == null)
            {

                // LMZaColor.GetView builds the row layout for this part type. The child ids
                // present depend on that layout, so each case below looks up only its own views.
                row = LMZaColor.GetView(type);

                holder = new MyViewHolder();

                switch (type)
                {
                    case ColorSet.PanelBack:

                        // GradientDrawable takes int colors. The unchecked cast keeps the bits, so
                        // 0xFF000000 becomes -16777216 and still means opaque black.
                        int[] arrayInt32 = new int[arrayUInt32.Length];

                        //  UInt32を、Int32に変更
                        for (int i = 0; i < arrayInt32.Length; i++)
                        {
                            arrayInt32[i] = (int)arrayUInt32[i];
                        }

                        holder.panelBK = row.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ColorPanelBKIndicatorPanel1);
                        holder.panelBK2 = row.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ColorPanelBK2);
                        // Each of the two panels gets its own drawable, built from this row's
                        // colors and drawn left to right.
                        holder.panelGD = new Android.Graphics.Drawables.GradientDrawable(Android.Graphics.Drawables.GradientDrawable.Orientation.LeftRight, arrayInt32);
                        holder.panelGD2 = new Android.Graphics.Drawables.GradientDrawable(Android.Graphics.Drawables.GradientDrawable.Orientation.LeftRight, arrayInt32);
                        holder.panelBK.Background = holder.panelGD;
                        holder.panelBK2.Background = holder.panelGD2;

                        break;

                    case ColorSet.PanelTitle:

                        holder.Text = row.FindViewById<Android.Widget.TextView>(Resource.Id.ColorPanelText1);

                        // Title and foreground samples sit on the pattern's panel background,
                        // which comes from SetForView rather than from the row's own array.
                        SetBK(row);

                        break;

                    case ColorSet.PanelFore:

                        holder.otherText = row.FindViewById<Android.Widget.TextView>(Resource.Id.ColorPanelText2);
                        SetBK(row);
                        break;

                    case ColorSet.Seekbar:

                        // Seekbar candidates are read as three color pairs: elements 0-1 for the
                        // left track, 2-3 for the right track and 4-5 for the thumb, each drawn
                        // bottom to top. The array therefore needs at least six entries.
                        int[] colors = new int[] { (int)arrayUInt32[0], (int)arrayUInt32[1] };
                        int[] colors2 = new int[] { (int)arrayUInt32[2], (int)arrayUInt32[3] };
                        int[] colors3 = new int[] { (int)arrayUInt32[4], (int)arrayUInt32[5] };

                        holder.seekLeft = row.FindViewById<View>(Resource.Id.ColorSeekbarLeft);
                        holder.seekLeftGD = new Android.Graphics.Drawables.GradientDrawable(
                            Android.Graphics.Drawables.GradientDrawable.Orientation.BottomTop, colors);
                        holder.seekLeft.Background = holder.seekLeftGD;

                        holder.seekRight = row.FindViewById<View>(Resource.Id.ColorSeekbarRight);
                        holder.seekRightGD = new Android.Graphics.Drawables.GradientDrawable(
                            Android.Graphics.Drawables.GradientDrawable.Orientation.BottomTop, colors2);
                        holder.seekRight.Background = holder.seekRightGD;

                        holder.seekThumb = row.FindViewById<View>(Resource.Id.ColorSeekbarThumb);
                        holder.seekThumbGD = new Android.Graphics.Drawables.GradientDrawable(
                            Android.Graphics.Drawables.GradientDrawable.Orientation.BottomTop, colors3);
                        holder.seekThumb.Background = holder.seekThumbGD;

                        break;

                    case ColorSet.TabIndicator:

                        // Tab indicator rows only capture views; their colors are applied by
                        // SetColorToView below.
                        holder.tab = row.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ColorIndicatorTab);
                        holder.indicator = row.FindViewById<View>(Resource.Id.ColorIndicatorIndicator);
                        holder.indicatorBK = row.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ColorIndicatorBK);
                        break;

                    // Button and selector rows capture the same set of views.
                    case ColorSet.ImgButton:
                    case ColorSet.Selector:

                        holder.tab = row.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ColorIndicatorTab);
                        holder.indicator = row.FindViewById<View>(Resource.Id.ColorIndicatorIndicator);
                        holder.indicatorBK = row.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ColorIndicatorBK);
                        holder.info = row.FindViewById<View>(Resource.Id.ColorIndicatorInfo);
                        holder.selector = row.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ColorIndicatorSelector);
                        holder.button1 = row.FindViewById<View>(Resource.Id.ColorIndicatorButton1);
                        holder.buttonBack = row.FindViewById<View>(Resource.Id.ColorIndicatorButtonBack);
                        holder.selectorDivider = row.FindViewById<View>(Resource.Id.ColorIndicatorSelectorDivider);
                        break;

                    // Selector text rows also capture the tab, directory, title, focused title and
                    // attribute text views.
                    case ColorSet.SelectorText:

                        holder.tab = row.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ColorIndicatorTab);
                        holder.indicator = row.FindViewById<View>(Resource.Id.ColorIndicatorIndicator);
                        holder.indicatorBK = row.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ColorIndicatorBK);
                        holder.info = row.FindViewById<View>(Resource.Id.ColorIndicatorInfo);
                        holder.selector = row.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ColorIndicatorSelector);
                        holder.button1 = row.FindViewById<View>(Resource.Id.ColorIndicatorButton1);
                        holder.buttonBack = row.FindViewById<View>(Resource.Id.ColorIndicatorButtonBack);
                        holder.tabText = row.FindViewById<Android.Widget.TextView>(Resource.Id.ColorIndicatorTabText);

                        holder.selectorDirectory = row.FindViewById<Android.Widget.TextView>(Resource.Id.ColorIndicatorDirectory);
                        holder.selectorTitle = row.FindViewById<Android.Widget.TextView>(Resource.Id.ColorIndicatorTitle);
                        holder.selectorTitleFocused = row.FindViewById<Android.Widget.TextView>(Resource.Id.ColorIndicatorTitleFocused);
                        holder.selectorAttribute = row.FindViewById<Android.Widget.TextView>(Resource.Id.ColorIndicatorAttribute);
                        holder.info = row.FindViewById<View>(Resource.Id.ColorIndicatorInfo);

                        break;
                    // LED rows host a SpeanaSampleView that fills the ColorPanelBK2 panel, with
                    // bar height limit 16 and top margin 12. That same panel then gets the
                    // pattern's panel background as a gradient behind the sample.
                    case ColorSet.Led:
                    case ColorSet.MonoLed:

                        holder.speanaPanel = row.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ColorPanelBK2);
                        holder.speana = new SpeanaSampleView(Application.Context);
                        holder.speana.BarHightMax = 16;
                        holder.speana.TopMargin = 12;
                        holder.speana.Tag = "SpeanaSample";
                        using (var layoutParam = new Android.Views.ViewGroup.LayoutParams(Android.Views.ViewGroup.LayoutParams.MatchParent, Android.Views.ViewGroup.LayoutParams.MatchParent))
                        {
                            holder.speanaPanel.AddView(holder.speana, layoutParam);
                        }
                        holder.panelBK2 = row.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ColorPanelBK2);
                        holder.panelGD2 = new Android.Graphics.Drawables.GradientDrawable(Android.Graphics.Drawables.GradientDrawable.Orientation.LeftRight, SetForView.IntPanelBack);
                        holder.panelBK2.Background = holder.panelGD2;
                        break;

                }

                // Every row type has a radio button and a pattern name view; these are captured
                // after the type-specific views.
                holder.rb = row.FindViewById<Android.Widget.RadioButton>(Resource.Id.ColorIndicatorRB);
                holder.patternName = row.FindViewById<Android.Widget.TextView>(Resource.Id.ColorpatternSelectorTextPatternName);

                // The holder is stored in the row's Tag so a recycled row can be repainted without
                // new lookups; row and holder are both recorded for Dispose.
                row.Tag = holder;
                ViewHolderList.Add(holder);
                ViewList.Add(row);


            }
            else
            {
                // On reuse, the views and drawables already in the holder are kept, and only the
                // painting below runs again.
                holder = row.Tag as MyViewHolder;
            }

            // Runs for new and recycled rows alike: it writes this row's array into SetForView for
            // the part, then paints the holder's views from that set.
            LMZaColor.SetData(type, SetForView, arrayUInt32);
            LMZaColor.SetColorToView(holder, SetForView, shadow, (int)type);

            // The radio button mirrors the ListView's checked position, so it moves when
            // ColorPartsSelector calls NotifyDataSetChanged after a tap.
            if (lv.CheckedItemPosition == position)
            {
                holder.rb.Checked = true;
            }
            else
            {
                holder.rb.Checked = false;
            }


            // Local function that gives title and foreground rows their two panel backgrounds. It
            // assigns through the holder field, so it must run after holder is created for the new
            // row.
            void SetBK(View v)
            {
                holder.panelBK = v.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ColorPanelBKIndicatorPanel1);
                holder.panelBK2 = v.FindViewById<Android.Widget.LinearLayout>(Resource.Id.ColorPanelBK2);
                holder.panelGD = new Android.Graphics.Drawables.GradientDrawable(Android.Graphics.Drawables.GradientDrawable.Orientation.LeftRight, SetForView.IntPanelBack);
                holder.panelGD2 = new Android.Graphics.Drawables.GradientDrawable(Android.Graphics.Drawables.GradientDrawable.Orientation.LeftRight, SetForView.IntPanelBack);
                holder.panelBK.Background = holder.panelGD;
                holder.panelBK2.Background = holder.panelGD2;
            }





            return row;

        }
    }
}
