/*
 * Builds an equalizer dialog with a preset spinner and one seek bar per band of the equalizer kept
 * in the Global application object. OnCreateDialog inflates a bar row per band, fills the spinner,
 * positions the bars from the current band levels and restores the saved preset index. Picking a
 * spinner entry either applies a built-in preset or hands the custom or less-bass choice to
 * MainActivity through the callback captured in OnAttach, then re-syncs the bars. Dragging a bar
 * writes that band's level back and stores every level as comma-separated text in Global.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Support.V7.App;
using AlertDialog = Android.Support.V7.App.AlertDialog;

namespace LMZa
{
    public class EqualizerDialog : Android.Support.V7.App.AppCompatDialogFragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// One bar per band, indexed by band number; updateEqlizerValue and Dispose walk it in that
        /// order.
        /// </summary>
        private Android.Widget.SeekBar[] SeekBars;
        private Android.Widget.Spinner FSpinner;
        /// <summary>
        /// Set in OnAttach; Spinner_ItemSelected passes true when the last spinner entry is chosen
        /// and false for the first.
        /// </summary>
        private Action<bool> MainActivityCallback;
        private Android.Widget.TextView FLabel;
        private Android.Widget.LinearLayout FLayout;
        /// <summary>
        /// Kept so Dispose can release the dialog that OnCreateDialog returned.
        /// </summary>
        private AlertDialog dlg;

        public override Android.App.Dialog OnCreateDialog(Android.OS.Bundle savedInstanceState)
        {
            var EQ = ((Global)Activity.Application).FEQ;
            AlertDialog.Builder builder;
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Lollipop)
            {
                builder = new AlertDialog.Builder(Activity, Resource.Style.ThemeOverlay_AppCompat_Dialog_Alert);
            }
            else
            {
                builder = new AlertDialog.Builder(Activity, Resource.Style.MyAlertDialogTheme);
            }

            // The builder is disposed when this block exits, after Create has already produced the
            // dialog from it.
            using (builder)
            {
                try
                {
                    var inflater = Activity.LayoutInflater;
                    var view = inflater.Inflate(Resource.Layout.EqScreen, null);
                    FLayout = view.FindViewById<LinearLayout>(Resource.Id.LayoutEq);
                    FSpinner = view.FindViewById<Spinner>(Resource.Id.sp_eqPreset);

                    // Before Lollipop the spinner width is forced to 380 dp, converted to pixels
                    // for the current screen density.
                    if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.Lollipop)
                    {
                        var fsLayoutParams = FSpinner.LayoutParameters;
                        fsLayoutParams.Width = Common.Dp2Px(380, Android.App.Application.Context);
                        FSpinner.LayoutParameters = fsLayoutParams;
                    }
                    // Spinner order matters to Spinner_ItemSelected: index 0 is the custom entry,
                    // 1 to N are the N built-in presets, and N + 1 is the less-bass entry.
                    var presets = new List<string>();
                    presets.Add(GetString(Resource.String.custom));
                    for (short i = 0; i < ((Global)Activity.Application).FEQ.NumberOfPresets; i++)
                    {
                        presets.Add(EQ.GetPresetName(i));
                    }
                    presets.Add(GetString(Resource.String.less_bass));
                    var adapter = new ArrayAdapter(Application.Context, Resource.Layout.eq_spinner, presets);
                    adapter.SetDropDownViewResource(Resource.Layout.eq_spinner_dropdown);
                    FSpinner.Adapter = adapter;
                    FSpinner.ItemSelected += Spinner_ItemSelected;
                    SeekBars = new Android.Widget.SeekBar[EQ.NumberOfBands];


                    for (short bandIdx = 0; bandIdx < EQ.NumberOfBands; bandIdx++)
                    {

                        var seekBarLayout = inflater.Inflate(Resource.Layout.EqBar, null);
                        FLayout.AddView(seekBarLayout);
                        // The band index is stored in the tag so OnProgressChanged can tell which
                        // band a moved bar controls.
                        seekBarLayout.Tag = (int)bandIdx;

                        var seekBar = seekBarLayout.FindViewById<SeekBar>(Resource.Id.sb_eq);
                        seekBar.Tag = (int)bandIdx;
                        // A 0 to 100 scale makes progress a percentage of the equalizer's
                        // band-level range.
                        seekBar.Max = 100;
                        seekBar.SetOnSeekBarChangeListener(this);
                        
                        // set array
                        SeekBars[bandIdx] = seekBar;

                        // FLabel is overwritten on each pass, so after the loop it holds only the
                        // last row's label.
                        FLabel = seekBarLayout.FindViewById<TextView>(Resource.Id.tvBandName);

                        // Dividing by 1000 gives the value shown; for example 60000 gives "60Hz",
                        // while 14000000 gives 14000, which is divided again and shown as "14kHz".
                        int centerFreq = EQ.GetCenterFreq(bandIdx) / 1000;
                        if (centerFreq < 1000)
                        {
                            FLabel.Text = centerFreq + "Hz";
                        }
                        else
                        {
                            FLabel.Text = centerFreq / 1000 + "kHz";
                        }
                    }
                    builder.SetView(FLayout);

                    // Bars are positioned programmatically here, so OnProgressChanged ignores
                    // these changes because fromUser is false.
                    updateEqlizerValue();

                    // The saved preset index is selected before FInitializing is cleared below.
                    FSpinner.SetSelection(((Global)Activity.Application).FCurrentEQPreset);

                    //--------------------
                    // ダイアログ作成
                    //--------------------  
                    FInitializing = false;
                    dlg = builder.Create();
                    // Hides the dialog's title bar.
                    dlg.RequestWindowFeature((int)Android.Views.WindowFeatures.NoTitle);
                    return dlg;
                }
                catch
                {
                    return dlg;
                }
            }
        }

        /// <summary>
        /// Detaches the spinner handler and bar listeners and releases the views; each release sits
        /// in its own try block so one failure does not stop the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                FSpinner.ItemSelected -= Spinner_ItemSelected;
                try { dlg?.Dispose(); dlg = null; } catch { }
                try { FLayout?.Dispose(); FLayout = null; } catch { }
                // The adapter is released before the spinner that holds it.
                try { FSpinner?.Adapter.Dispose();} catch { }
                try { FSpinner?.Dispose(); FSpinner = null; } catch { }
                try { FLabel?.Dispose(); FLabel = null; } catch { }
                for(int i = 0; i < SeekBars.Length; i++)
                {
                    SeekBars[i]?.SetOnSeekBarChangeListener(null);
                    try { SeekBars[i]?.Dispose(); SeekBars[i] = null; } catch { }
                }
            }
            base.Dispose(disposing);
        }


        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // The host must be a MainActivity; any other host leaves the as-cast null and this
            // line throws.
            MainActivityCallback = (Activity as MainActivity).EqualizerSetFromEQDialog;
        }

        private void Spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            
            var EQ = ((Global)Activity.Application).FEQ;
            // Selections arriving while FInitializing is still true return here without touching
            // the equalizer or the callback.
            if(FInitializing)
            {
                return;
            }
            

            ((Global)Activity.Application).FCurrentEQPreset = (short)e.Position;

            // With N built-in presets, position N + 1 is the less-bass entry and position 0 the
            // custom entry; MainActivity handles both through the callback.
            if (e.Position == EQ.NumberOfPresets + 1)
            {
                this.MainActivityCallback?.Invoke(true);
            }
            else if (e.Position == 0)
            {
                this.MainActivityCallback?.Invoke(false);
            }
            else
            {
                // Spinner positions are one ahead of preset numbers; with five presets, position 3
                // applies preset 2.
                EQ.UsePreset((short)(((Global)Activity.Application).FCurrentEQPreset - 1));
            }
            updateEqlizerValue();
        }

        /// <summary>
        /// True until OnCreateDialog has filled the spinner and bars.
        /// </summary>
        private bool FInitializing = true;

        private void updateEqlizerValue()
        {
            var EQ = ((Global)Activity.Application).FEQ;
            var numberOfBands = EQ.NumberOfBands;
            // The span is upper + |lower|. With a range of -1500 to 1500 the span is 3000, and a
            // level of 0 maps to (0 + 1500) * 100 / 3000 = 50.
            var lowerEqualizerBandLevel = EQ.GetBandLevelRange()[0];
            var bandLevelRange = EQ.GetBandLevelRange()[1] + Math.Abs(lowerEqualizerBandLevel);

            for (short eqBandIndex = 0; eqBandIndex < numberOfBands; eqBandIndex++)
            {
                Android.Widget.SeekBar seekBar = SeekBars[eqBandIndex];

                var eqBandLevel = EQ.GetBandLevel(eqBandIndex);
                int centerFreq = EQ.GetCenterFreq(eqBandIndex) / 1000;

                seekBar.Progress = (eqBandLevel + Math.Abs(lowerEqualizerBandLevel)) * 100 / bandLevelRange;
            }
        }

        public void OnProgressChanged(Android.Widget.SeekBar seekBar, int progress, bool fromUser)
        {
            // Only user drags write levels; programmatic updates from updateEqlizerValue return
            // here.
            if(!fromUser)
            {
                return;
            }

            var EQ = ((Global)Activity.Application).FEQ;
            
            ((Global)Activity.Application).FCurrentEQPreset = (short)(EQ.NumberOfPresets + 1);
            // Moving a bar switches the spinner to the custom entry at index 0.
            FSpinner.SetSelection(0);

            var upperEqualizerBandLevel = EQ.GetBandLevelRange()[1];
            var lowerEqualizerBandLevel = EQ.GetBandLevelRange()[0];
            var bandIndex = (int)seekBar.Tag;
            var bandLevelRange = upperEqualizerBandLevel + Math.Abs(lowerEqualizerBandLevel);
            // Maps progress back to a level; with a range of -1500 to 1500, progress 75 gives 75 *
            // 3000 / 100 - 1500 = 750.
            var bandLevel = (short)((progress * bandLevelRange) / 100 - upperEqualizerBandLevel);

            EQ.SetBandLevel((short)bandIndex, bandLevel);
            ((Global)Activity.Application).FCustomEQValues = "";
            // Rebuilds the stored text from every band in index order, such as "300,0,-200" for
            // three bands.
            for (short i = 0; i < EQ.NumberOfBands; i++)
            {
                if (i == 0)
                {
                    ((Global)Activity.Application).FCustomEQValues = EQ.GetBandLevel(i)+"";
                }
                else
                {
                    ((Global)Activity.Application).FCustomEQValues += "," + EQ.GetBandLevel(i);
                }
            }
        }
        /// <summary>
        /// Required by the listener interface; nothing happens when a drag starts or stops.
        /// </summary>
        public void OnStartTrackingTouch(Android.Widget.SeekBar seekBar)
        {
        }

        public void OnStopTrackingTouch(Android.Widget.SeekBar seekBar)
        {
        }
    }
}
