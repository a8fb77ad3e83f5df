/*
 * Supplies the checkable rows for the shuffle dialog's category spinners and keeps a caller-owned
 * string list in step with which rows are ticked. Row 0 of each list is a header: in the closed
 * spinner it shows its own title with no checkbox, and in the dropdown it reads as "all" and
 * toggles every row. Each user toggle rebuilds the shared list from the ticked rows after the
 * header, then asks the dialog to recompute its song counts. Each row's views and handlers live in
 * a holder so Dispose can detach them later.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.Support.V4.Graphics.Drawable;

namespace LMZa
{
    /// <summary>
    /// One spinner row: the label shown and whether that category is included; it starts ticked, so
    /// every category counts until the user clears it.
    /// </summary>
    public class CategorySelector
    {
        public String title;
        public Boolean selected = true;
    }

    public class CategorySelectAdapter : ArrayAdapter<CategorySelector>
    {
        /// <summary>
        /// Holds a row's views together with the exact delegate instances attached to them, so
        /// Dispose can remove those same delegates; it derives from Java.Lang.Object so it can be
        /// stored in View.Tag.
        /// </summary>
        private class ViewHolder : Java.Lang.Object
        {
            public TextView mTextView;
            public CheckBox mCheckBox;
            public EventHandler<CompoundButton.CheckedChangeEventArgs> mCheckBox_CheckChanged;
            public EventHandler mTextView_Click;
        }

        /// <summary>
        /// Index 0 is the header row; real categories start at index 1.
        /// </summary>
        List<CategorySelector> categoryList;
        MainActivity act;
        ShuffleDialog dlg;
        CategorySelectAdapter adapter;
        /// <summary>
        /// Every holder ever created, kept only so Dispose can detach and release them all.
        /// </summary>
        List<ViewHolder> holders = new List<ViewHolder>();
        List<FavorData> favorList = new List<FavorData>();
        /// <summary>
        /// True while GetCustomView assigns Checked itself, so the CheckedChange handler can tell a
        /// rebind from a user tap and ignore it.
        /// </summary>
        bool isFromView;
        LayoutInflater layoutInflator;
        /// <summary>
        /// List owned by the dialog; on each user toggle it is cleared and refilled with the titles
        /// of the ticked rows.
        /// </summary>
        List<String> category;
        Boolean isFavor;


        public CategorySelectAdapter(MainActivity act, ShuffleDialog dlg, int resId, List<CategorySelector> list, List<String> category, Boolean isFavor = true) : base(act, resId, list)
        {
            this.categoryList = list;
            this.act = act;
            this.dlg = dlg;
            this.adapter = this;
            this.category = category;
            this.isFavor = isFavor;
            this.layoutInflator = (LayoutInflater)Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetCustomView(position, convertView, parent, false);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetCustomView(position, convertView, parent, true);
        }

        /// <summary>
        /// Builds or reuses one row view; flag is true for the closed spinner view and false for
        /// dropdown rows. A recycled convertView keeps its holder and handlers, so only the text,
        /// check state, visibility and tag are rebound.
        /// </summary>
        public View GetCustomView(int position, View convertView, ViewGroup parent, Boolean flag)
        {
            try
            {
                ViewHolder holder = null;
                if (convertView == null)
                {
                    convertView = layoutInflator.Inflate(Resource.Layout.spin_favor_category, null);
                    holder = new ViewHolder();
                    holder.mTextView = convertView.FindViewById<TextView>(Resource.Id.FCheckText);
                    holder.mCheckBox = convertView.FindViewById<CheckBox>(Resource.Id.FCheckBox);
                    convertView.Tag = holder;
                    holders.Add(holder);

                    // CompoundButton.ButtonDrawable needs API 23, so the checkbox is tinted only
                    // from Android M on.
                    if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.M)
                    {
                        Android.Support.V4.Graphics.Drawable.DrawableCompat.SetTint(holder.mCheckBox.ButtonDrawable,
                            (int)Global.Instance.FLMZaColor.ColorButtonOn);
                    }

                    // Only dropdown rows let a tap on the label toggle the box; PerformClick goes
                    // through the checkbox itself, so CheckedChange fires as for a direct tap.
                    if (!flag)
                    {
                        holder.mTextView_Click = (s, e) =>
                        {
                            holder.mCheckBox.PerformClick();
                        };
                        holder.mTextView.Click += holder.mTextView_Click;
                    }
                    holder.mCheckBox_CheckChanged = (s, e) =>
                    {
                        // The tag holds the row position, refreshed on every bind at the end of
                        // GetCustomView.
                        var p = (Int32)((CheckBox)s).Tag;
                        if (!isFromView)
                        {
                            // Row 0 sets every entry, the header included, to the new state;
                            // NotifyDataSetChanged makes the visible rows rebind and show it.
                            if (p == 0)
                            {
                                categoryList.ForEach(delegate (CategorySelector m)
                                {
                                    m.selected = e.IsChecked;
                                });
                                adapter.NotifyDataSetChanged();
                            }
                            else
                            {
                                categoryList[p].selected = e.IsChecked;
                            }

                            // Rebuilds the shared list from index 1. Example: rows [header, Jazz
                            // ticked, Pop clear, Rock ticked] leave category as [Jazz, Rock].
                            category.Clear();
                            for (int i = 1; i < categoryList.Count; i++)
                            {
                                if (categoryList[i].selected)
                                {
                                    category.Add(categoryList[i].title);

                                }
                            }
                            // isFavor picks whether the favourites counts or the all-songs counts
                            // are recomputed.
                            if (isFavor)
                            {
                                dlg.UpdateDataForFavorShuffle();
                            }
                            else
                            {
                                dlg.UpdateDataForAllShuffle();
                            }
                        }
                    };
                    holder.mCheckBox.CheckedChange += holder.mCheckBox_CheckChanged;
                }
                else
                {
                    holder = (ViewHolder)convertView.Tag;
                }
                String title;
                // In the dropdown, row 0 shows the "all" caption; in the closed spinner it shows
                // the header's own title, such as the category name.
                if ((flag == false) && (position == 0))
                {
                    title = act.GetString(Resource.String.menu_vSHAll);
                }
                else
                {
                    title = categoryList[position].title;
                    // An empty category title is shown as the no-info string instead of a blank
                    // row.
                    if (title == "")
                    {
                        title = act.GetString(Resource.String.ml_noinfo);
                    }
                }

                holder.mTextView.Text = title;
                // Setting Checked raises CheckedChange; the flag makes that handler skip the
                // update, so binding a row never changes the selection.
                isFromView = true;
                holder.mCheckBox.Checked = categoryList[position].selected;
                isFromView = false;
                // The closed spinner hides the checkbox on the header row only.
                if ((position == 0) & flag)
                {
                    holder.mCheckBox.Visibility = ViewStates.Gone;
                }
                else
                {
                    holder.mCheckBox.Visibility = ViewStates.Visible;
                }
                // Rows are recycled across positions, so the tag is reset on each bind.
                holder.mCheckBox.Tag = position;
            }
            catch { }

            return convertView;
        }
        /// <summary>
        /// Detaches the handlers held in each holder before the row views are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ViewHolder h in holders)
                {
                    if (h.mTextView_Click != null)
                    {
                        h.mTextView.Click -= h.mTextView_Click;
                    }
                    h.mCheckBox.CheckedChange -= h.mCheckBox_CheckChanged;
                    h.mTextView?.Dispose();
                    h.mTextView = null;
                    h.mCheckBox?.Dispose();
                    h.mCheckBox = null;
                    h.Dispose();
                }
                holders?.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
