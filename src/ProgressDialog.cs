/*
 * Settings preference that edits an integer with a SeekBar. ProgressDialog is the preference: it
 * keeps the value in memory and persists it as a string. ProgressDialogFragment is its dialog. It
 * reads the preference key from its arguments, sets the bar's maximum for that key and shows the
 * value in a label with a key-specific offset or suffix. On a positive close it passes the raw bar
 * position through the change listener and stores it back into ProgressDialog.Value.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Support.V7.Preferences;
using Android.Util;

namespace LMZa
{
    /// <summary>
    /// 進捗バー型(PreferenceDialogFragmentCompat型)ダイアログ定義
    /// </summary>
    public class ProgressDialogFragment : PreferenceDialogFragmentCompat, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// SeekBar
        /// </summary>
        private SeekBar FSeekbar;

        /// <summary>
        /// 表示値
        /// </summary>
        private TextView FText;

        /// <summary>
        /// 進捗値
        /// </summary>
        private int FProgress;

        /// <summary>
        /// キー
        /// </summary>
        private string Key;

        /// <summary>
        /// 生成
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static ProgressDialogFragment NewInstance(string key)
        {
            // The key goes into Arguments so OnBindDialogView can read it when the dialog view is
            // bound.
            ProgressDialogFragment Result = new ProgressDialogFragment();
            Bundle args = new Bundle(1);

            args.PutString("key", key);
            Result.Arguments = args;

            return Result;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="key"></param>
        public void ReuseInstance(string key)
        {
            // Writes into the existing Arguments bundle, so the instance must already have one,
            // such as one created by NewInstance.
            Arguments.PutString("key", key);
            Key = key;
        }

        /// <summary>
        /// Writes nothing to outState and does not call the base method.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
        }

        public ProgressDialogFragment()
        {
            // Retaining the instance keeps its fields across configuration changes instead of
            // rebuilding them from saved state.
            RetainInstance = true;
        }

        protected override void OnBindDialogView(View view)
        {
            Bundle args = Arguments;

            Key = args.GetString("key");
            
             FSeekbar = view.FindViewById<SeekBar>(Resource.Id.subValueSeekbar);
            FText = view.FindViewById<TextView>(Resource.Id.subValueText);

            // Sets the bar range by key, with portrait and _land keys sharing the same range. Any
            // other key keeps the maximum set by the layout.
            switch (Key)
            {
                case "key_speanaPeakHoldTime":
                case "key_speanaPeakHoldTime_land":
                    FSeekbar.Max = 100;
                    break;
                case "key_speanaPeakHoldSpeed":
                case "key_speanaPeakHoldSpeed_land":
                    FSeekbar.Max = 5;
                    break;
                case "key_speanaBarWidth2":
                case "key_speanaBarWidth2_land":
                    FSeekbar.Max = 18;
                    break;
                case "key_speanaBarNumber2":
                case "key_speanaBarNumber2_land":
                    FSeekbar.Max = 120;
                    break;
                case "key_speanaBarDownSpeed":
                case "key_speanaBarDownSpeed_land":
                    FSeekbar.Max = 29;
                    break;
                case "key_DigestPlayStart":
                case "key_DigestPlayEnd":
                    FSeekbar.Max = 95;
                    break;
            }

            FSeekbar.SetOnSeekBarChangeListener(this);

            // The cast requires the preference for this key to be a ProgressDialog.
            FProgress = ((ProgressDialog)Preference).Value;

            // SeekBar raises no change event when Progress is set to the value it already has, so
            // in that case the label is filled by calling the handler directly.
            if (FSeekbar.Progress == FProgress)
            {
                OnProgressChanged(null, FProgress, false);
            }

            FSeekbar.Progress = FProgress;

            base.OnBindDialogView(view);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnDetach()
        {
            base.OnDetach();

            try
            {
                // FSeekbar is null if the view was never bound. The exception is swallowed, and
                // the null-conditional disposals below cover that case.
                FSeekbar.SetOnSeekBarChangeListener(null);
            }
            catch { }

            FSeekbar?.Dispose();
            FSeekbar = null;

            FText?.Dispose();
            FText = null;
        }

        /// <summary>
        /// Only a positive close saves. The raw progress is offered to the change listener as a
        /// string, and only if the listener accepts it is the value stored and persisted. A cancel
        /// leaves the preference unchanged.
        /// </summary>
        public override void OnDialogClosed(bool positiveResult)
        {
            if (positiveResult)
            {
                string value = FSeekbar.Progress.ToString();

                if (Preference.CallChangeListener(value))
                {
                    FProgress = int.Parse( value);
                    ((ProgressDialog)Preference).Value = FProgress;
                }
            }
        }


        /// <summary>
        /// Only the label depends on the key; the stored value is always the raw bar position. Bar
        /// width shows progress + 1 (0..18 as 1..19), bar number shows progress + 8 (0..120 as
        /// 8..128), digest keys append "/100%", and the other listed keys show the number as it is.
        /// Unknown keys leave the label untouched.
        /// </summary>
        public void OnProgressChanged(SeekBar seekBar, int progress, bool fromUser)
        {
            //値の調整
            switch (Key)
            {
                case "key_speanaPeakHoldTime":
                case "key_speanaPeakHoldTime_land":
                case "key_speanaPeakHoldSpeed":
                case "key_speanaPeakHoldSpeed_land":
                case "key_speanaBarDownSpeed":
                case "key_speanaBarDownSpeed_land":
                    FText.Text = progress.ToString();
                    break;
                case "key_speanaBarWidth2":
                case "key_speanaBarWidth2_land":
                    FText.Text = (progress + 1).ToString();
                    break;
                case "key_speanaBarNumber2":
                case "key_speanaBarNumber2_land":
                    FText.Text = (progress + 8).ToString();
                    break;
                case "key_DigestPlayStart":
                case "key_DigestPlayEnd":
                    FText.Text = progress.ToString() + "/100%";
                    break;
                default:
                    break;
            }

        }

        public void OnStartTrackingTouch(SeekBar seekBar)
        {
        }

        public void OnStopTrackingTouch(SeekBar seekBar)
        {
        }

    }

    /// <summary>
    /// 進捗バー型ダイアログ定義
    /// </summary>
    public class ProgressDialog : DialogPreference
    {
        private int FProgress;

        public ProgressDialog(Context context, IAttributeSet attSet) : base(context, attSet)
        {
            // ダイアログのレイアウトを指定
            DialogLayoutResource = Resource.Layout.ProgressDialog;
        }

        /// <summary>
        /// 入力値
        /// </summary>
        public int Value
        {
            get
            {
                return this.FProgress;
            }
            set
            {
                this.FProgress = value;
                // Stores the value as a string, so 12 becomes "12", which OnSetInitialValue parses
                // back.
                PersistString(value.ToString());
            }
        }

        /// <summary>
        /// When restoring, the persisted string is read with the given default, or "2" if no
        /// default was given; otherwise the default itself is used. The result must be an integer
        /// string, because int.Parse throws otherwise.
        /// </summary>
        protected override void OnSetInitialValue(bool restorePersistedValue, Java.Lang.Object defaultValue)
        {
            string value = string.Empty;

            if (restorePersistedValue)
            {
                if (defaultValue == null)
                {
                    value = GetPersistedString("2");
                } else { 
                    value = GetPersistedString(defaultValue.ToString());
                }
            }
            else
            {
                value = defaultValue.ToString();
            }

            this.FProgress = int.Parse(value);

        }

    }



}
