/*
 * Binds a list of color pattern sets to a ListView, drawing each row as a color preview with a
 * radio button. GetView inflates a row only when the ListView offers no view to recycle. A new row
 * gets a holder of its child views, gradient drawables seeded from that row's item, and a
 * SpeanaSampleView sample. The holder is stored in the row's Tag, so recycled rows skip that setup
 * and only get their name, colors and checked state refreshed. Every inflated row and holder is
 * also kept in two lists so Dispose can release them together.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Android.App;
using Android.Runtime;
using static LMZa.LMZaColor;
using Android.Graphics.Drawables;
using Android.Graphics;
using static Android.Widget.AdapterView;
using Android.Support.V4.View;
using LMZa;

namespace LMZa
{
    public class ColorPattenrSettingListViewAdapter : BaseAdapter<ClassColorPatternSet>
    {
        /// <summary>
        /// These lists gain one entry per inflated row, never per recycled row, so they stay as
        /// long as the number of rows the ListView has created.
        /// </summary>
        List<View> ViewList = new List<View>();
        List<MyViewHolder> ViewHolderList = new List<MyViewHolder>();
        /// <summary>
        /// With disposing true, every holder's views and drawables are disposed and their fields
        /// nulled before the holder itself is disposed. Then the holder list is cleared and every
        /// tracked row view is disposed. The null-conditional calls let a holder whose lookups
        /// found nothing pass without throwing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                foreach (var m in ViewHolderList)
                {
                    m.patternName?.Dispose();
                    m.patternName = null;
                    m.panelBK?.Dispose();
                    m.panelBK = null;
                    m.panelBK2?.Dispose();
                    m.panelBK2 = null;
                    m.Text?.Dispose();
                    m.Text = null;
                    m.otherText?.Dispose();
                    m.otherText = null;
                    m.seekLeft?.Dispose();
                    m.seekLeft = null;
                    m.seekRight?.Dispose();
                    m.seekRight = null;
                    m.seekThumb?.Dispose();
                    m.seekThumb = null;
                    m.speanaPanel?.Dispose();
                    m.speanaPanel = null;
                    m.speana?.Dispose();
                    m.speana = null;
                    m.tab?.Dispose();
                    m.tab = null;
                    m.indicatorBK?.Dispose();
                    m.indicatorBK = null;
                    m.info?.Dispose();
                    m.info = null;
                    m.selector?.Dispose();
                    m.selector = null;
                    m.button1?.Dispose();
                    m.button1 = null;
                    m.buttonBack?.Dispose();
                    m.buttonBack = null;
                    m.tabText?.Dispose();
                    m.tabText = null;
                    m.selectorDirectory?.Dispose();
                    m.selectorDirectory = null;
                    m.selectorTitle?.Dispose();
                    m.selectorTitle = null;
                    m.selectorTitleFocused?.Dispose();
                    m.selectorTitleFocused = null;
                    m.selectorAttribute?.Dispose();
                    m.selectorAttribute = null;
                    m.selectorDivider?.Dispose();
                    m.selectorDivider = null;
                    m.rb?.Dispose();
                    m.rb = null;
                    m.seekLeftGD?.Dispose();
                    m.seekLeftGD = null;
                    m.seekRightGD?.Dispose();
                    m.seekRightGD = null;
                    m.seekThumbGD?.Dispose();
                    m.seekThumbGD = null;
                    m.panelGD?.Dispose();
                    m.panelGD = null;
                    m.panelGD2?.Dispose();
                    m.panelGD2 = null;
                    m.Dispose();
                }
                ViewHolderList?.Clear();
                ViewList?.ForEach(m => { m.Dispose(); });
                ViewList?.Clear();

            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The constructor keeps the caller's list reference rather than a copy, so changes to that
        /// list show through Count, the indexer and GetView.
        /// </summary>
        List<ClassColorPatternSet> items;
        ClassColorPatternSet selectedItem;
        ListView lv;
        bool shadow;

        public ColorPattenrSettingListViewAdapter(List<ClassColorPatternSet> AList,ListView AListView,bool AShadow)
        {
            items = AList;
            lv = AListView;
            shadow = AShadow;
        }
        /// <summary>
        /// Returning 0 for a null list tells the ListView there are no rows, so GetView, which
        /// indexes items without a null check, is not reached in that case.
        /// </summary>
        public override int Count
        {
            get
            {
                if (items == null)
                {
                    return 0;
                }
                else
                {
                    return items.Count;
                }
            }
        }



        /// <summary>
        /// The id is just the position, so ids follow positions rather than items: whichever item
        /// sits at position 3 gets id 3, even after the list is reordered.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public ClassColorPatternSet SelectedItem
        {
            set
            {
                this.selectedItem = value;
            }
        }



        //必須
        public override ClassColorPatternSet this[int position]
        {
            get
            {
                if (items == null)
                {
                    return null;
                }
                else
                {
                    return items[position];
                }
            }
        }

        /// <summary>
        /// Kept as a field, so between calls it points at the holder of the row most recently
        /// bound.
        /// </summary>
        MyViewHolder holder;
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = items[position];
            var view = convertView;
            if (view == null) // 再利用可能なビューを使用できないときはビューを作成
            {
                // Inflating with a null root means the layout root's own layout_* attributes are
                // not applied against any parent at this point.
                view = Application.Context.GetSystemService(Context.LayoutInflaterService).
                    JavaCast<LayoutInflater>().Inflate(Resource.Layout.item_list_view_adapter, null);
                holder = new MyViewHolder();
                holder.panelBK = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutPanelBackSetting);
                holder.panelBK2 = view.FindViewById<LinearLayout>(Resource.Id.ProgressBackLinearLayout);
                // Each background is a left-to-right gradient built from the item's panel colors.
                // These are set only when the row is created, so a recycled row skips this step
                // and its later look comes from SetColorToView below.
                holder.panelGD = new GradientDrawable(GradientDrawable.Orientation.LeftRight, item.IntPanelBack);
                holder.panelGD2 = new GradientDrawable(GradientDrawable.Orientation.LeftRight, item.IntPanelBack);
                holder.panelBK.Background = holder.panelGD;
                holder.panelBK2.Background = holder.panelGD2;
                holder.Text = view.FindViewById<TextView>(Resource.Id.textViewPanelTextSetting);
                holder.otherText = view.FindViewById<TextView>(Resource.Id.textViewPanelTextFilename);
                holder.seekLeft = view.FindViewById<View>(Resource.Id.viewPanelSeekLeftParam);
                // The three seek bar parts get bottom-to-top gradients from the item's left, right
                // and thumb colors, using the same create-once pattern as the panels.
                holder.seekLeftGD = new GradientDrawable(GradientDrawable.Orientation.BottomTop, item.IntSeekBarLeft);
                holder.seekLeft.Background = holder.seekLeftGD;
                holder.seekRight = view.FindViewById<View>(Resource.Id.viewPanelSeekRightParam);
                holder.seekRightGD = new GradientDrawable(GradientDrawable.Orientation.BottomTop, item.IntSeekBarRight);
                holder.seekRight.Background = holder.seekRightGD;
                holder.seekThumb = view.FindViewById<View>(Resource.Id.viewPanelSeekThumb);
                holder.seekThumbGD = new GradientDrawable(GradientDrawable.Orientation.BottomTop, item.IntSeekBarThumb);
                holder.seekThumb.Background = holder.seekThumbGD;
                // This uses the same resource id as panelBK2, so the sample view goes into the
                // panel whose background is panelGD2.
                holder.speanaPanel = view.FindViewById<LinearLayout>(Resource.Id.ProgressBackLinearLayout);
                holder.speana = new SpeanaSampleView(Application.Context);
                holder.speana.BarHightMax = 16;
                holder.speana.TopMargin = 0;
                holder.speana.Tag = "SpeanaSample";
                // The using declaration disposes this managed wrapper when the if block ends,
                // after AddView has used it.
                using var lp = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                holder.speanaPanel.AddView(holder.speana, lp);
                holder.tab = view.FindViewById<LinearLayout>(Resource.Id.SettingPanelLinearTab);
                holder.indicatorBK = view.FindViewById<LinearLayout>(Resource.Id.IndicatorBackLinearLayout);
                holder.indicator = view.FindViewById<View>(Resource.Id.IndicatorView);
                holder.info = view.FindViewById<View>(Resource.Id.InformationView);
                holder.selector = view.FindViewById<LinearLayout>(Resource.Id.linearLayoutSettingSelector);
                holder.button1 = view.FindViewById<View>(Resource.Id.settingButton1);
                holder.buttonBack = view.FindViewById<View>(Resource.Id.linearLayoutPanelButtonWork);
                holder.tabText = view.FindViewById<TextView>(Resource.Id.SettingPanelTextViewTab);
                holder.selectorDirectory = view.FindViewById<TextView>(Resource.Id.textViewLeadDirectory);
                holder.selectorTitle = view.FindViewById<TextView>(Resource.Id.textViewLeadTitle);
                holder.selectorTitleFocused = view.FindViewById<TextView>(Resource.Id.textViewLeadTitleFocused);
                holder.selectorAttribute = view.FindViewById<TextView>(Resource.Id.textViewLeadAttribute);
                holder.selectorDivider = view.FindViewById<View>(Resource.Id.textViewLeadAttributeDivider);
                holder.rb = view.FindViewById<RadioButton>(Resource.Id.colorsetRadioButton);
                holder.patternName = view.FindViewById<TextView>(Resource.Id.textViewPatternName);
                // Storing the holder in Tag is what lets the else branch recover it when the
                // ListView passes this view back as convertView.
                view.Tag = holder;
                ViewHolderList.Add(holder);
                ViewList.Add(view);
            }
            else
            {
                holder = view.Tag as MyViewHolder;
            }
            // Setting the text only when the lookup found the view keeps a layout without
            // textViewPatternName from throwing here.
            if (holder.patternName is not null)
            {
                holder.patternName.Text = items[position].PatternName;
            }
            // This runs for both new and recycled rows, passing the adapter's shadow flag from the
            // constructor and -1.
            SetColorToView(holder, item, shadow, -1);

            // The radio button mirrors the ListView's own checked position rather than
            // selectedItem. Both branches are needed because a recycled row may still carry the
            // checked state of the row it showed before.
            if (lv.CheckedItemPosition == position)
            {
                holder.rb.Checked = true;
            }
            else
            {
                holder.rb.Checked = false;
            }
            return view;
        }
    }
}
