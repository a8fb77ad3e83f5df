/*
 * Edits the MDX playback settings in a dialog: an enable flag, loop count, master volume and
 * album, artist and genre toggles, all stored in a newline-separated "MDXEnable" text file in the
 * documents folder. OnCreateDialog inflates the layout, loads the file (writing defaults when
 * needed) and only then hooks the checkbox handlers, so loading does not trigger a save. The
 * dialog shares scan state with the app's Global object: it registers itself as FMDXDialog, turns
 * the scan task's UIUpdate on and off, and mirrors a running scan in the progress bar and button
 * states. Changes that affect the music list set FNeedReloadMusic, so music data is reloaded once,
 * either when a scan completes or when the dialog is dismissed.
 */
using System;
using System.IO;
using System.Text;

using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using Java.Lang;

using static Android.Widget.SeekBar;

namespace LMZa
{
    /// <summary>
    /// Every control field below is filled in OnCreateDialog, so the properties and handlers that
    /// touch them are usable only after the dialog has been created.
    /// </summary>
    public class MDXSetting : Android.Support.V4.App.DialogFragment
    {
        /// <summary>
        /// An empty string means no root directory is set; loop changes are refused and the enable
        /// checkbox cannot be turned on while it stays empty.
        /// </summary>
        string FMdxRootPath = "";
        CheckBox FChkMDXEnable = null;
        Button FBtnSelectDir = null;
        Button FBtnReloadMDX = null;
        Button FBtnErrorMDX = null;
        SeekBar FSeekLoop = null;
        TextView FTextLoop = null;
        SeekBar FSeekVolume = null;
        TextView FTextVolume = null;
        ProgressBar FScanProgress = null;
        TextView FTextDir = null;
        AlertDialog FDlg = null;
        CheckBox FChkMDXAlbumEnable = null;
        CheckBox FChkMDXArtistEnable = null;
        CheckBox FChkMDXGenreEnable = null;
        string FMDXRootDireUri = null;
        /// <summary>
        /// Set whenever the enable or tab checkboxes change; cleared after ReloadMusicData runs in
        /// ScanComplete or OnDismiss.
        /// </summary>
        bool FNeedReloadMusic = false;

        /// <summary>
        /// The setter also shows the path in FTextDir and updates the buttons: an empty path runs
        /// MdxScanEnabled(false), any other path runs MdxScanEnabled(true).
        /// </summary>
        public string MdxRootPath { get { return FMdxRootPath; } set { FMdxRootPath = value; FTextDir.Text = MdxRootPath; if (MdxRootPath == "") MdxScanEnabled = false; else MdxScanEnabled = true; } }
        public string MDXRootDirUri { get { return FMDXRootDireUri; } set { FMDXRootDireUri = value; } }
        /// <summary>
        /// Write-only. Each branch below sets Enabled again, so the assignment on the first line is
        /// always overridden.
        /// </summary>
        public bool MdxScanEnabled
        {
            set
            {
                FBtnReloadMDX.Enabled = value;

                // True: all three buttons are enabled, with light grey text, and the reload button
                // shows the reload label.
                if (value)
                {
                    FBtnReloadMDX.Text = GetString(Resource.String.mdx_reload);
                    FBtnReloadMDX.Enabled = true;
                    FBtnReloadMDX.SetTextColor(Color.Argb(255, 221, 221, 221));
                    FBtnSelectDir.SetTextColor(Color.Argb(255, 221, 221, 221));
                    FBtnErrorMDX.SetTextColor(Color.Argb(255, 221, 221, 221));
                    FBtnSelectDir.Enabled = true;
                    FBtnErrorMDX.Enabled = true;
                }
                else
                {
                    FBtnSelectDir.SetTextColor(Color.Argb(255, 16, 16, 16));
                    FBtnErrorMDX.SetTextColor(Color.Argb(255, 16, 16, 16));
                    // While the Global scan task exists and has not finished, the reload button
                    // shows the stop label in blue, and all three buttons are disabled. Otherwise
                    // the buttons stay enabled but are drawn with dark text.
                    if (((Activity as MainActivity).Application as Global).FMdxScanTask != null && !((Activity as MainActivity).Application as Global).FMdxScanTask.ScanFinished)
                    {
                        FBtnReloadMDX.Text = GetString(Resource.String.mdx_stop);
                        FBtnReloadMDX.SetTextColor(Color.Argb(255, 0, 153, 255));
                        FBtnReloadMDX.Enabled = false;
                        FBtnSelectDir.Enabled = false;
                        FBtnErrorMDX.Enabled = false;
                    }
                    else
                    {
                        FBtnReloadMDX.Text = GetString(Resource.String.mdx_reload);
                        FBtnReloadMDX.SetTextColor(Color.Argb(255, 16, 16, 16));
                        FBtnReloadMDX.Enabled = true;
                        FBtnSelectDir.Enabled = true;
                        FBtnErrorMDX.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Turning MDX on is allowed only when a root path is set. Unchecking the box in the else
        /// branch fires this handler again with IsChecked false, which saves "false" and sets the
        /// reload flag.
        /// </summary>
        void FChkMDXEnable_CheckedChange(object sender, global::Android.Widget.CompoundButton.CheckedChangeEventArgs e)
        {
            if (e.IsChecked)
            {
                if (MdxRootPath != "")
                {
                    // Settings are saved before the player is created.
                    SaveMDXSetting();
                    (Activity.Application as Global).FLMZaPlayer.CreateMDXPlayer();
                    FNeedReloadMusic = true;
                }
                else
                {
                    FChkMDXEnable.Checked = false;
                    Common.MakeToast(Android.App.Application.Context.GetString(Resource.String.mdx_set_root), ToastLength.Long, true);
                }
            }
            else
            {
                SaveMDXSetting();
                FNeedReloadMusic = true;
            }
        }

        /// <summary>
        /// Writes six lines with no trailing newline: "true"/"false", the loop progress, the volume
        /// progress, then "1"/"0" for album, artist and genre. For example, enabled with loop 2,
        /// volume 1 and only album on gives "true\n2\n1\n1\n0\n0". The file is overwritten each
        /// time.
        /// </summary>
        private void SaveMDXSetting()
        {
            string s;

            string FMdxEnableFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + "/MDXEnable";

            bool MdxEnable = FChkMDXEnable.Checked;
            int MdxLoop = FSeekLoop.Progress;
            int MdxVolume = FSeekVolume.Progress;
            bool MdxAlbum = FChkMDXAlbumEnable.Checked;
            bool MdxArtist = FChkMDXArtistEnable.Checked;
            bool MdxGenre = FChkMDXGenreEnable.Checked;

            s = (MdxEnable ? "true\n" : "false\n") + MdxLoop.ToString() + "\n" + MdxVolume.ToString()
                + "\n" + (MdxAlbum ? "1" : "0") + "\n" + (MdxArtist ? "1" : "0") + "\n" + (MdxGenre ? "1" : "0");
            File.WriteAllText(FMdxEnableFile, s);
        }

        /// <summary>
        /// If MDX is still off, checking the box runs FChkMDXEnable_CheckedChange. With a root path
        /// set, that handler saves, creates the player and sets the reload flag, and the reload
        /// then waits for OnDismiss. If MDX is already on, music data is reloaded immediately and
        /// the flag is cleared.
        /// </summary>
        public void ScanComplete()
        {
            if (!FChkMDXEnable.Checked)
            {
                FChkMDXEnable.Checked = true;
                
                Common.MakeToast(Android.App.Application.Context.GetString(Resource.String.mdx_scan_complete), ToastLength.Long, true);
                return;
            }

            (Activity as MainActivity).ReloadMusicData();
            FNeedReloadMusic = false;

            Common.MakeToast(Android.App.Application.Context.GetString(Resource.String.mdx_load_complete), ToastLength.Long, true);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            LayoutInflater FLayoutInflater = null;

            // The inflater comes from the application context. The styled dialog builder uses the
            // Activity.
            FLayoutInflater = (Android.App.Application.Context.GetSystemService("layout_inflater")) as LayoutInflater;
            using (var builder = new AlertDialog.Builder(Activity, Resource.Style.DialogAlert))
            {
                using (View view = FLayoutInflater.Inflate(Resource.Layout.mdxsetting, null))
                {
                    #region mdx.dlg control initialize

                    builder.SetView(view);
                    // The dialog is created before the controls are looked up. The lookups use the
                    // same view that was passed to SetView.
                    FDlg = builder.Create();
                    FSeekLoop = view.FindViewById<SeekBar>(Resource.Id.SeekLoop);
                    // The loop and volume ProgressChanged handlers are attached before the
                    // settings are loaded. Progress assignments made during loading can therefore
                    // update the labels, and for volume they also push the value to the player.
                    FSeekLoop.StopTrackingTouch += FSeekLoop_StopTrackingTouch;
                    FSeekLoop.ProgressChanged += FSeekLoop_ProgressChanged;
                    FTextLoop = view.FindViewById<TextView>(Resource.Id.textLoop);
                    FBtnSelectDir = view.FindViewById<Button>(Resource.Id.btnSelectMDXDir);
                    FBtnSelectDir.Click += ((Activity as MainActivity).FBtnSelectMdxDir_Click);
                    FBtnReloadMDX = view.FindViewById<Button>(Resource.Id.btnReloadMDX);
                    FBtnReloadMDX.Click += ((Activity as MainActivity).FBtnReloadMDX_Click);
                    FTextDir = view.FindViewById<TextView>(Resource.Id.textDir);
                    FChkMDXEnable = view.FindViewById<CheckBox>(Resource.Id.chkMDXEnable);
                    FScanProgress = view.FindViewById<ProgressBar>(Resource.Id.ScanProgress);
                    FBtnErrorMDX = view.FindViewById<Button>(Resource.Id.BtnErrorMDX);
                    FBtnErrorMDX.Click += ((Activity as MainActivity).FBtnErrorMDX_Click);

                    FSeekVolume = view.FindViewById<SeekBar>(Resource.Id.SeekVolume);
                    FSeekVolume.ProgressChanged += FSeekVolume_ProgressChanged;
                    FSeekVolume.StopTrackingTouch += FSeekVolume_StopTrackingTouch;
                    FTextVolume = view.FindViewById<TextView>(Resource.Id.textVolume);

                    FChkMDXAlbumEnable = view.FindViewById<CheckBox>(Resource.Id.chkMDXAlbumEnable);
                    FChkMDXArtistEnable = view.FindViewById<CheckBox>(Resource.Id.chkMDXArtistEnable);
                    FChkMDXGenreEnable = view.FindViewById<CheckBox>(Resource.Id.chkMDXGenreEnable);

                    #endregion

                    // The settings file is read only when a root path file exists. With no root
                    // path file, the controls get defaults and nothing is written.
                    string MdxEnableFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + "/MDXEnable";
                    string MdxRootPathFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + "/MDXRootPath";
                    bool MdxEnableFileExists = System.IO.File.Exists(MdxEnableFile);

                    if (System.IO.File.Exists(MdxRootPathFile))
                    {
                        // A root path without a settings file gets a default file (off, loop 2,
                        // volume 1), so the ReadAllLines call below has a file to read.
                        if (!MdxEnableFileExists)
                        {
                            FChkMDXEnable.Checked = false;
                            FSeekLoop.Progress = 2;
                            FSeekVolume.Progress = 1;
                            SaveMDXSetting();
                        }

                        string[] s = System.IO.File.ReadAllLines(MdxEnableFile);
                        // A one-line file is taken as enabled with loop 2 and volume 1. It is
                        // rewritten at once in the six-line format.
                        if (s.Length == 1)
                        {
                            FChkMDXEnable.Checked = true;
                            FSeekLoop.Progress = 2;
                            FTextLoop.Text = "Loop:2";

                            FSeekVolume.Progress = 1;
                            FTextVolume.Text = "MasterVolume:1";
                            SaveMDXSetting();
                        }
                        else
                        {
                            FChkMDXEnable.Checked = (s[0] == "true");
                            FSeekLoop.Progress = int.Parse(s[1]);
                            FTextLoop.Text = "Loop:" + s[1];

                            if (s.Length == 3)
                            {
                                FSeekVolume.Progress = int.Parse(s[2]);
                                FTextVolume.Text = "MasterVolume:" + s[2];
                            }
                            else
                            {
                                FSeekVolume.Progress = 1;
                                FTextVolume.Text = "MasterVolume:1";
                            }

                            if (s.Length > 3)
                            {
                                FSeekVolume.Progress = int.Parse(s[2]);
                                FTextVolume.Text = "MasterVolume:" + s[2];

                                FChkMDXAlbumEnable.Checked = (s[3] == "1");
                                FChkMDXArtistEnable.Checked = (s[4] == "1");
                                FChkMDXGenreEnable.Checked = (s[5] == "1");
                            }
                        }
                    }
                    else
                    {
                        FChkMDXEnable.Checked = false;
                        FSeekLoop.Progress = 2;
                        FTextLoop.Text = "Loop:2";

                        FSeekVolume.Progress = 1;
                        FTextVolume.Text = "MasterVolume:1";
                    }

                    // The CheckedChange handlers are attached only after loading. The Checked
                    // assignments above therefore neither save nor set FNeedReloadMusic.
                    FChkMDXEnable.CheckedChange += FChkMDXEnable_CheckedChange;
                    FChkMDXAlbumEnable.CheckedChange += FChkMDXTabEnable_CheckedChange;
                    FChkMDXArtistEnable.CheckedChange += FChkMDXTabEnable_CheckedChange;
                    FChkMDXGenreEnable.CheckedChange += FChkMDXTabEnable_CheckedChange;

                    if (System.IO.File.Exists(MdxRootPathFile))
                    {
                        // This setter call sets the directory text and enables the buttons for a
                        // non-empty path. The scan-task block below may switch them off again.
                        MdxRootPath = System.IO.File.ReadAllText(MdxRootPathFile);

                        string FMdxFileData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + "/MDXData";
                        // An existing "MDXData" file is shown as a completed scan by filling the
                        // determinate progress bar.
                        if (System.IO.File.Exists(FMdxFileData))
                        {
                            FScanProgress.Indeterminate = false;
                            FScanProgress.Progress = FScanProgress.Max;
                        }

                    }
                    else
                    {
                        MdxRootPath = "";
                    }
                    // A scan task held in Global outlives this dialog. The dialog registers itself
                    // and turns on UIUpdate, a finished task is disposed and removed, and a
                    // running one locks the buttons.
                    if (((Activity as MainActivity).Application as Global).FMdxScanTask != null)
                    {
                        ((Activity as MainActivity).Application as Global).FMDXDialog = this;
                        ((Activity as MainActivity).Application as Global).FMdxScanTask.UIUpdate = true;
                        if (((Activity as MainActivity).Application as Global).FMdxScanTask.ScanFinished)
                        {
                            ((Activity as MainActivity).Application as Global).FMdxScanTask.Dispose();
                            ((Activity as MainActivity).Application as Global).FMdxScanTask = null;
                        }
                        else
                        {
                            // An MDXFileCount of -1 puts the bar into indeterminate mode; any
                            // other count becomes its maximum, starting from 0.
                            int m = ((Activity as MainActivity).Application as Global).FMdxScanTask.MDXFileCount;
                            MdxScanEnabled = false;
                            if (m == -1)
                                FScanProgress.Indeterminate = true;
                            else
                            {
                                FScanProgress.Indeterminate = false;
                                FScanProgress.Min = 0;
                                FScanProgress.Max = m;
                            }
                        }
                    }
                }
            }
            return FDlg;
        }

        /// <summary>
        /// The album, artist and genre toggles share this handler. Each change saves immediately
        /// and marks music data for reload.
        /// </summary>
        private void FChkMDXTabEnable_CheckedChange(object sender, global::Android.Widget.CompoundButton.CheckedChangeEventArgs e)
        {
            FNeedReloadMusic = true;
            SaveMDXSetting();
        }

        /// <summary>
        /// Volume is written to the file only when the drag ends. ProgressChanged pushes each
        /// intermediate value to the player.
        /// </summary>
        private void FSeekVolume_StopTrackingTouch(object sender, global::Android.Widget.SeekBar.StopTrackingTouchEventArgs e)
        {
            SaveMDXSetting();
        }

        /// <summary>
        /// Updates the label and sets the player's MDXVolume on every progress change, including
        /// assignments made in code.
        /// </summary>
        private void FSeekVolume_ProgressChanged(object sender, global::Android.Widget.SeekBar.ProgressChangedEventArgs e)
        {
            int MdxVolume = FSeekVolume.Progress;

            FTextVolume.Text = "MasterVolume:" + MdxVolume.ToString();
            (Activity.Application as Global).FLMZaPlayer.MDXVolume = MdxVolume;
        }

        private void FSeekLoop_ProgressChanged(object sender, global::Android.Widget.SeekBar.ProgressChangedEventArgs e)
        {
            FTextLoop.Text = "Loop:" +  FSeekLoop.Progress.ToString();
        }

        /// <summary>
        /// Without a root path the loop slider snaps back to 2 and nothing is saved. Otherwise the
        /// setting is saved and the new loop count goes to the player.
        /// </summary>
        private void FSeekLoop_StopTrackingTouch(object sender, global::Android.Widget.SeekBar.StopTrackingTouchEventArgs e)
        {
            if (MdxRootPath == "")
            {
                Common.MakeToast(Android.App.Application.Context.GetString(Resource.String.mdx_set_root), ToastLength.Long, true);
                FSeekLoop.Progress = 2;
                return;
            }

            int MdxLoop = e.SeekBar.Progress;

            SaveMDXSetting();
            (Activity.Application as Global).FLMZaPlayer.MDXLoop = MdxLoop;
        }

        /// <summary>
        /// Exposes the scan progress bar.
        /// </summary>
        public ProgressBar Progress { get { return FScanProgress; } }

        public override void OnDismiss(IDialogInterface dialog)
        {
            // Reloads music data at most once per change, since ScanComplete may already have
            // reloaded and cleared the flag.
            if (FNeedReloadMusic)
            {
                (Activity as MainActivity).ReloadMusicData();
                FNeedReloadMusic = false;
            }
            base.OnDismiss(dialog);
        }

        public override void OnDetach()
        {
            base.OnDetach();
        }

        public override void OnDestroyView()
        {
            // Turns off the scan task's UIUpdate once the dialog's view is gone, if a scan task
            // exists.
            if (((Activity as MainActivity).Application as Global).FMdxScanTask != null)
            {
                ((Activity as MainActivity).Application as Global).FMdxScanTask.UIUpdate = false;
            }
            base.OnDestroyView();
        }

        /// <summary>
        /// Unhooks every handler that OnCreateDialog attached, including the MainActivity click
        /// handlers, and disposes and nulls each control wrapper and the dialog.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();

            FSeekLoop.StopTrackingTouch -= FSeekLoop_StopTrackingTouch;
            FSeekLoop.ProgressChanged -= FSeekLoop_ProgressChanged;
            FSeekLoop.Dispose(); FSeekLoop = null;
            FTextLoop.Dispose(); FTextLoop = null;

            FSeekVolume.StopTrackingTouch -= FSeekVolume_StopTrackingTouch;
            FSeekVolume.ProgressChanged -= FSeekVolume_ProgressChanged;
            FSeekVolume.Dispose(); FSeekVolume = null;
            FTextVolume.Dispose(); FTextVolume = null;

            FScanProgress.Dispose(); FScanProgress = null;
            FBtnSelectDir.Click -= ((Activity as MainActivity).FBtnSelectMdxDir_Click);
            FBtnSelectDir.Dispose(); FBtnSelectDir = null;
            FBtnReloadMDX.Click -= ((Activity as MainActivity).FBtnReloadMDX_Click);
            FBtnReloadMDX.Dispose(); FBtnReloadMDX = null;

            FTextDir.Dispose(); FTextDir = null;
            FChkMDXEnable.CheckedChange -= FChkMDXEnable_CheckedChange;
            FChkMDXEnable.Dispose(); FChkMDXEnable = null;

            FDlg.Dispose(); FDlg = null;
            FBtnErrorMDX.Click -= ((Activity as MainActivity).FBtnErrorMDX_Click);
            FBtnErrorMDX.Dispose(); FBtnErrorMDX = null;

            FChkMDXAlbumEnable.CheckedChange -= FChkMDXTabEnable_CheckedChange;
            FChkMDXArtistEnable.CheckedChange -= FChkMDXTabEnable_CheckedChange;
            FChkMDXGenreEnable.CheckedChange -= FChkMDXTabEnable_CheckedChange;
            FChkMDXAlbumEnable.Dispose(); FChkMDXAlbumEnable = null;
            FChkMDXArtistEnable.Dispose(); FChkMDXArtistEnable = null;
            FChkMDXGenreEnable.Dispose(); FChkMDXGenreEnable = null;
        }

    }
}
