/*
 * Shows a dialog listing candidate color values for one part of a color pattern, and applies the
 * one the user taps. OnCreateDialog reads the pattern set, shadow flag, part number and title from
 * the fragment arguments. It then asks LMZaColor for the candidate arrays and hands the same FList
 * to ColorPattenrSelectorListViewAdapter for drawing. GetIndex finds the part's current value in
 * FList, appending it when absent, so that row can be pre-checked. A tap writes the chosen array
 * into EditSet, sends its preference string to the host through IOnColorPartsChangedListener and
 * dismisses; OnDismiss then unhooks the click handler and disposes the adapter and view wrappers.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Content;
using static Android.Views.View;
using Android.Graphics;
using System.IO;
using System.Linq;
using static LMZa.LMZaColor;

namespace LMZa
{
    // ColorPartsSelector 実装関連

    // ColorPartsSelector


    public class ColorPartsSelector : Android.Support.V4.App.DialogFragment
    {

        private Android.Widget.Button FOkBtn;

        private Android.Widget.Button FCancelBtn;

        private Android.Widget.TextView FTitle;

        private Android.Widget.ListView FListView;

        /// <summary>
        /// Shadow flag read from the arguments by SetFromBundle and passed to the adapter, which
        /// uses it when painting each sample row.
        /// </summary>
        private bool FShadow;

        /// <summary>
        /// Candidate values for the edited part, one uint array per row. The adapter holds this
        /// same list, so a row appended by GetIndex also appears in the ListView.
        /// </summary>
        private List<UInt32[]> FList = new List<UInt32[]>();

        /// <summary>
        /// Pattern set being edited; filled from the arguments, and updated by a row tap before its
        /// preference string is sent to the listener.
        /// </summary>
        private LMZaColor.ClassColorPatternSet EditSet = new LMZaColor.ClassColorPatternSet();

        /// <summary>
        /// The part of the pattern this dialog edits. It selects the candidate list, the row layout
        /// in the adapter and the slot that SetData writes to.
        /// </summary>
        private LMZaColor.ColorSet EditPatternNo;

        private string ColorSettingName;

        /// <summary>
        /// Row of the current value, from GetIndex; it is checked and scrolled to when the dialog
        /// is built.
        /// </summary>
        private int SelectedIndex;

        public interface IOnColorPartsChangedListener
        {
            void OnColorPartsChange(string newColorSetting);
        }

        /// <summary>
        /// Host to notify of a new setting. It is null when the host is not a ColorEditorActivity;
        /// taps then still update EditSet, but nobody is told.
        /// </summary>
        private IOnColorPartsChangedListener ColorPartsChangedListener;


        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The assignment to the interface-typed field compiles because ColorEditorActivity
            // implements the interface; the as cast yields null for any other host.
            ColorPartsChangedListener = Activity as ColorEditorActivity;
        }


        public override void OnActivityCreated(Bundle savedInstanceState)
        {


            // On KitKat the dialog is built without the translucent theme, so its window is laid
            // out by hand: anchored at the bottom, dimmed behind at 0.5, full screen width, and
            // screen height minus the status bar (e.g. 1920 - 75 = 1845). This runs after
            // OnCreateDialog, so the Bottom gravity replaces the Top set there.
            if (Build.VERSION.SdkInt == BuildVersionCodes.Kitkat)
            {
                //  KITKATのみ
                Android.App.Dialog _Dialog = Dialog;

                int statusBarHeight = Common.GetStatusBarHeight(Activity);
                DisplayMetrics _size = Resources.DisplayMetrics;

                int dialogWight = _size.WidthPixels;
                int dialogHight = _size.HeightPixels;
                _Dialog.Window.Attributes.Gravity = GravityFlags.Bottom;
                _Dialog.Window.AddFlags(Android.Views.WindowManagerFlags.DimBehind);
                _Dialog.Window.SetDimAmount(0.5f);
                _Dialog.Window.SetLayout(dialogWight, (dialogHight - statusBarHeight));

            }
            base.OnActivityCreated(savedInstanceState);


        }

        public override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {

            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            AlertDialog.Builder builder = null;
            try
            {
                // Every release except KitKat uses the translucent dialog theme; KitKat gets the
                // default theme plus the window setup in OnActivityCreated.
                if (Build.VERSION.SdkInt != BuildVersionCodes.Kitkat)
                {
                    builder = new AlertDialog.Builder(Activity, Resource.Style.Theme_Dialog_Translucent);
                }
                else
                {
                    builder = new AlertDialog.Builder(Activity);
                }


                using (var view = (Application.Context.GetSystemService(
                    Context.LayoutInflaterService) as LayoutInflater).Inflate(Resource.Layout.StartUpColorPartsSelector, null))
                {
                    builder.SetView(view);

                    // Fills EditSet and FShadow from the same arguments bundle that is read just
                    // below.
                    LMZaColor.SetFromBundle(Arguments, ref EditSet, ref FShadow);

                    Bundle argments = Arguments;
                    // Without arguments, EditPatternNo keeps its default enum value and the title
                    // stays null.
                    if (argments != null)
                    {
                        // The stored int is cast straight to ColorSet, so it has to match one of
                        // that enum's values.
                        EditPatternNo = (ColorSet)argments.GetInt("ColorPatternNo");
                        ColorSettingName = argments.GetString("ColorPatternName");

                    }

                    FTitle = view.FindViewById<Android.Widget.TextView>(Resource.Id.ParamSelectorTitle);
                    FTitle.Text = ColorSettingName;

                    FOkBtn = view.FindViewById<Android.Widget.Button>(Resource.Id.ParamSelectorOKBtn);
                    // Both buttons are looked up only to be hidden, because a tap on a row commits
                    // the choice by itself.
                    FOkBtn.Visibility = ViewStates.Gone;

                    FCancelBtn = view.FindViewById<Android.Widget.Button>(Resource.Id.ParamSelectorCancelBtn);
                    FCancelBtn.Visibility = ViewStates.Gone;

                    var dialog = builder.Create();
                    dialog.Window.Attributes.Gravity = GravityFlags.Top;


                    uint[][] dialogParam;
                    // MakeDialogParam returns the part's current value and sets dialogParam to the
                    // candidate arrays; GetIndex below matches the one against the other.
                    var setting = LMZaColor.MakeDialogParam(EditPatternNo, EditSet, out dialogParam);

                    //  2015.05.15
                    FList.Clear();
                    // A null candidate array leaves FList empty, and GetIndex then appends the
                    // current value as the only row.
                    if (dialogParam != null)
                    {
                        for (int i = 0; i < dialogParam.GetLength(0); i++)
                        {
                            FList.Add(dialogParam[i]);
                        }
                    }

                    FListView = view.FindViewById<Android.Widget.ListView>(Resource.Id.StartUpColorPartsSelectorListView1);
                    FListView.ChoiceMode = ChoiceMode.Single;
                    // EditPatternNo is passed as the row type, so the adapter builds the sample
                    // layout that matches this part.
                    FListView.Adapter = new ColorPattenrSelectorListViewAdapter(FList, EditSet, FListView, FShadow, EditPatternNo);
                    FListView.ItemClick += FListView_ItemClick;

                    // This runs after the adapter is set, but on the same FList, so an appended
                    // current value is counted by the adapter when it lays out the rows.
                    SelectedIndex = GetIndex(FList, ref setting);

                    FListView.SetSelection(SelectedIndex);
                    FListView.SetItemChecked(SelectedIndex, true);

                    return dialog;



                }

            }
            finally
            {
                // The dialog was already made by Create, so only the builder is released here; the
                // finally also runs if an exception occurs earlier.
                builder?.Dispose();
            }


        }

        /// <summary>
        /// Does a linear search for the first row whose elements equal data position by position,
        /// comparing as many elements as the row holds. Example: with rows {1,2} and {3,4}, data
        /// {3,4} returns 1. With no match, data is appended and its new index returned (2 here), so
        /// the caller always gets a valid row, and the passed list grows by one.
        /// </summary>
        private int GetIndex(List<uint[]> list, ref uint[] data)
        {
            bool IsFind = true;

            for (int i = 0; i < list.Count; i++)
            {
                uint[] item = list[i];

                IsFind = true;
                for (int j = 0; j < item.Length; j++)
                {
                    if (item[j] != data[j])
                    {
                        IsFind = false;
                        break;
                    }

                }

                if (IsFind)
                {
                    return i;
                }

            }

            //  ここに来たら見つからなかった

            //  引数(uint[])をリストに加えて、カーソルを合わす
            list.Add(data);

            return list.Count - 1;
        }

        /// <summary>
        /// A tap applies at once: the rows are refreshed so the radio buttons redraw, the tapped
        /// row is checked, and its array is written into EditSet for this part. The resulting
        /// preference string is then sent and the dialog closes.
        /// </summary>
        private void FListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {

            // Ignores positions that have no FList entry.
            if (e.Position >= FList.Count)
            {
                return;
            }

            ((ColorPattenrSelectorListViewAdapter)FListView.Adapter).NotifyDataSetChanged();
            FListView.SetItemChecked(e.Position, true);

            // After the line above, CheckedItemPosition equals e.Position, so the tapped row's
            // array is the one written.
            LMZaColor.SetData(EditPatternNo, EditSet, FList[FListView.CheckedItemPosition]);

            ColorPartsChangedListener?.OnColorPartsChange(LMZaColor.GetPreferenceString(EditSet));

            Dismiss();
        }

        /// <summary>
        /// Tears down in a fixed order: drop the listener, unhook the click handler, detach and
        /// dispose the adapter, then dispose the view wrappers. Each step has its own catch, so a
        /// failure in one does not skip the rest.
        /// </summary>
        public override void OnDismiss(IDialogInterface dialog)
        {
            ColorPartsChangedListener = null;


            try
            {
                FListView.ItemClick -= FListView_ItemClick;
            }
            catch { }

            try
            {
                ColorPattenrSelectorListViewAdapter adapter = (ColorPattenrSelectorListViewAdapter)FListView.Adapter;
                // The adapter is detached before it is disposed, so the ListView no longer refers
                // to a disposed object.
                FListView.Adapter = null;
                adapter?.Dispose();

            }
            catch { }

            try
            {
                FListView?.Dispose();
            }
            catch { }
            finally { FListView = null; }

            try
            {
                FTitle?.Dispose();
            }
            catch { }
            finally { FTitle = null; }

            try
            {
                FOkBtn?.Dispose();
            }
            catch { }
            finally { FOkBtn = null; }

            try
            {
                FCancelBtn?.Dispose();
            }
            catch { }
            finally { FCancelBtn = null; }

            base.OnDismiss(dialog);
        }

    }


}
