/*
 * Builds the settings screen from the preferences XML and keeps it consistent. Options whose
 * features need a newer Android release are disabled at creation, and the foreground-service
 * checkbox controls the finish-on-task-removed checkbox. Summaries are refreshed on resume and by
 * the change listener, which is registered only between OnResume and OnPause. Custom preference
 * types open their own dialog fragments, which are cached in fields, reused on later taps and
 * added to Global.Instance.FFragmentsToDispose. OnDetach unhooks click handlers and clears most of
 * the cached dialogs.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Preferences;
using Android.Views;
using Android.Widget;

namespace LMZa
{
    public class SettingFragment : PreferenceFragmentCompat, ISharedPreferencesOnSharedPreferenceChangeListener
    {
        Preference FPreferenceExitApp;
        Preference FPreferenceOutputLog;
        Preference FPreferenceForegroundService;

        ProgressDialogFragment PD;
        ViewpagerEditorDialogFragment VE;
        ArtworkSettingDialogFragment AS;
        NotifButtonSettingDialogFragment NS;

        /// <summary>
        /// Exposes the cached artwork dialog, or null before it is first opened or after OnDetach.
        /// </summary>
        public ArtworkSettingDialogFragment ArtworkSettingFragment{
            get{ return AS; }
        }

        /// <summary>
        /// Does not call base, so nothing is written to outState here.
        /// </summary>
        public override void OnSaveInstanceState(Bundle outState)
        {
        }

        /// <summary>
        /// Left empty because the preferences are loaded in OnCreate instead.
        /// </summary>
        public override void OnCreatePreferences(Bundle savedInstanceState, string rootKey)
        {


        }

        /// <summary>
        /// Each custom preference type is matched to its own dialog. The first tap creates the
        /// fragment and registers it for disposal; later taps rebind the same fragment to the
        /// tapped key through its reuse method. The target fragment is set so the dialog can report
        /// back here. Any other preference falls through to the base dialog handling.
        /// </summary>
        public override void OnDisplayPreferenceDialog(Preference preference)
        {
            if (preference is ProgressDialog)
            {
                if(PD == null){
                    PD = ProgressDialogFragment.NewInstance(preference.Key);
                    Global.Instance.FFragmentsToDispose.Add(PD);
                }
                else PD.ReuseInstance(preference.Key);

                PD.SetTargetFragment(this, 0);
                PD.Show(FragmentManager, "ProgressDialog");
            }
            else if (preference is ViewpagerEditor)
            {
                if ( VE == null ){
                    VE = ViewpagerEditorDialogFragment.NewInstance(preference.Key);
                    Global.Instance.FFragmentsToDispose.Add(VE);
                }
                else VE.ReuseInstance(preference.Key);

                VE.SetTargetFragment( this, 0 );
                VE.Show(FragmentManager, "ViewpagerEditor");
            }
            else if (preference is ArtworkSetting)
            {
                if(AS == null){
                    AS = ArtworkSettingDialogFragment.NewInstance(preference.Key);
                    Global.Instance.FFragmentsToDispose.Add(AS);
                }
                else AS.ReuseInstanve(preference.Key);

                AS.SetTargetFragment(this, 0);
                AS.Show(FragmentManager, "ArtworkSetting");
            }
            else if (preference is NotifButtonSetting)
            {
                // NS is created once and shown again as it is, without a reuse call.
                if(NS == null){
                    NS = NotifButtonSettingDialogFragment.NewInstance(preference.Key);
                    Global.Instance.FFragmentsToDispose.Add(NS);
                }
                NS.SetTargetFragment( this, 0 );
                NS.Show(FragmentManager, "NotifButtonSetting");
            }
            else
            {
                base.OnDisplayPreferenceDialog(preference);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create the Preferences
            AddPreferencesFromResource(Resource.Xml.preferences);

            FPreferenceForegroundService = PreferenceScreen.FindPreference("key_chkForegroundService");
            // On Android O and later the foreground-service option is greyed out, but its stored
            // checked state is still read below.
            if(Build.VERSION.SdkInt >= BuildVersionCodes.O){
                FPreferenceForegroundService.Enabled = false;
            }
            // foregroundservice unchecked <-> job finish when app complete
            if(!((CheckBoxPreference)FPreferenceForegroundService).Checked){
                ((CheckBoxPreference)PreferenceScreen.FindPreference("key_chkFinishWhenTaskRemove")).Enabled = false;
                ((CheckBoxPreference)PreferenceScreen.FindPreference("key_chkFinishWhenTaskRemove")).Checked = true;
            }

            Preference l_Pref_GaplessPreference = PreferenceScreen.FindPreference("key_gapless");
            // Gapless playback requires Lollipop or later, and the playback option requires M or
            // later.
            if(Build.VERSION.SdkInt < BuildVersionCodes.Lollipop){
                l_Pref_GaplessPreference.Enabled = false;
            }

            // The using only disposes the managed wrapper of the preference; the preference itself
            // stays on the screen.
            using(var p = PreferenceScreen.FindPreference("key_playbackOption")){
                if(Build.VERSION.SdkInt < BuildVersionCodes.M){
                    p.Enabled = false;
                }
            }

            FPreferenceExitApp = PreferenceScreen.FindPreference("Key_LMZaExit");
            FPreferenceExitApp.PreferenceClick += FPreferenceExitApp_PreferenceClick;

            var l_Pref_Version = PreferenceScreen.FindPreference("key_version");
            // The installed package's version name becomes the summary of the version row.
            using (var info = global::Android.App.Application.Context.PackageManager.GetPackageInfo(global::Android.App.Application.Context.PackageName, 0))
            {
                l_Pref_Version.Summary = info.VersionName;
            }

            // The log-output handler is attached to the same "key_version" preference, so tapping
            // the version row opens log-directory selection.
            FPreferenceOutputLog = PreferenceScreen.FindPreference("key_version");
            FPreferenceOutputLog.PreferenceClick += FPreferenceOutputLog_PreferenceClick;
        }

        void FPreferenceOutputLog_PreferenceClick (object sender, Preference.PreferenceClickEventArgs e)
        {
            if(Build.VERSION.SdkInt >= BuildVersionCodes.M){
                // On M and later the storage permission is checked before the folder picker is
                // shown.
                global::Android.Support.V4.Content.ContextCompat.CheckSelfPermission(global::Android.App.Application.Context, global::Android.Manifest.Permission.WriteExternalStorage);
            }

            Common.SelectLogDir(Activity.SupportFragmentManager);
        }

        void FPreferenceExitApp_PreferenceClick(object sender, Preference.PreferenceClickEventArgs e)
        {
            ((SettingActivity)Activity).ExitApp = true;
            Activity.Finish();
        }

        public override void OnResume()
        {
            base.OnResume();
            // The listener is registered first and then the summaries are refreshed, so values
            // changed while the screen was paused are shown.
            PreferenceScreen.SharedPreferences.RegisterOnSharedPreferenceChangeListener(this);
            UpdateSummery("key_playbackOption");
            UpdateSummery("key_rewindSec");
            UpdateSummery("key_forwardSec");
            UpdateSummery("key_AlarmMode");
            UpdateSummery("key_MainTextSize");
            UpdateSummery("key_LyricsTextSize");
            UpdateSummery("key_DigestPlayPeriod");
            UpdateSummery("key_DigestPlayStart");
            UpdateSummery("key_DigestPlayEnd");
            UpdateSummery("key_SearchAction");
            UpdateSummery("key_hideStatusbar");
            UpdateSummery("key_orientation");
            UpdateSummery("key_SearchAction");
        }

        public override void OnPause()
        {
            base.OnPause();
            // Unregistering here pairs with the registration in OnResume, so changes made while
            // paused do not reach this fragment.
            PreferenceScreen.SharedPreferences.UnregisterOnSharedPreferenceChangeListener(this);
        }

        public void OnSharedPreferenceChanged(ISharedPreferences sharedPreferences, string key)
        {
            // Every changed key is passed on; keys that UpdateSummery does not list are ignored
            // there.
            UpdateSummery(key);
        }

        /// <summary>
        /// Each listed key is cast to its expected preference type, so a key bound to a different
        /// type in the XML would throw an InvalidCastException.
        /// </summary>
        void UpdateSummery(string key)
        {
            switch (key)
            {
                case "key_playbackOption":
                case "key_rewindSec":
                case "key_forwardSec":
                case "key_AlarmMode":
                case "key_MainTextSize":
                case "key_LyricsTextSize":
                case "key_DigestPlayPeriod":
                case "key_orientation":
                case "key_SearchAction":
                    {
                        // ListPreference
                        ListPreference listPref = (ListPreference)PreferenceScreen.FindPreference(key);
                        // Entry is the display label of the selected value, not the stored value
                        // itself.
                        listPref.Summary = listPref.Entry;
                        break;
                    }
                case "key_DigestPlayStart":
                case "key_DigestPlayEnd":
                    {
                        // ProgressDialog
                        ProgressDialog prgDlg = (ProgressDialog)PreferenceScreen.FindPreference(key);
                        // Example: a Value of 40 is shown as "40/100%".
                        prgDlg.Summary = prgDlg.Value.ToString() + "/100%";
                        break;
                    }
                // The four status-bar display checkboxes can be changed only while hiding the
                // status bar is checked.
                case "key_hideStatusbar":
                    {
                        // status bar icons dispaly
                        if (((CheckBoxPreference)PreferenceScreen.FindPreference(key)).Checked)
                        {
                            ((CheckBoxPreference)PreferenceScreen.FindPreference("key_chkDisplayLMZaLogo")).Enabled = true;
                            ((CheckBoxPreference)PreferenceScreen.FindPreference("key_chkDisplayPlayStatus")).Enabled = true;
                            ((CheckBoxPreference)PreferenceScreen.FindPreference("key_chkDisplayClock")).Enabled = true;
                            ((CheckBoxPreference)PreferenceScreen.FindPreference("key_chkDisplayBattery")).Enabled = true;
                        }
                        else
                        {
                            ((CheckBoxPreference)PreferenceScreen.FindPreference("key_chkDisplayLMZaLogo")).Enabled = false;
                            ((CheckBoxPreference)PreferenceScreen.FindPreference("key_chkDisplayPlayStatus")).Enabled = false;
                            ((CheckBoxPreference)PreferenceScreen.FindPreference("key_chkDisplayClock")).Enabled = false;
                            ((CheckBoxPreference)PreferenceScreen.FindPreference("key_chkDisplayBattery")).Enabled = false;
                        }
                        break;
                    }
                // Checking the foreground service unlocks the task-removal option; unchecking it
                // locks that option and forces it back to checked.
                case "key_chkForegroundService":
                    {
                        // Task remove checkbox
                        if (((CheckBoxPreference)PreferenceScreen.FindPreference(key)).Checked)
                        {
                            ((CheckBoxPreference)PreferenceScreen.FindPreference("key_chkFinishWhenTaskRemove")).Enabled = true;
                        }
                        else
                        {
                            ((CheckBoxPreference)PreferenceScreen.FindPreference("key_chkFinishWhenTaskRemove")).Enabled = false;
                            ((CheckBoxPreference)PreferenceScreen.FindPreference("key_chkFinishWhenTaskRemove")).Checked = true;
                        }
                        break;
                    }
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnDetach()
        {
            base.OnDetach();

            // Handlers are removed before the wrappers are disposed, so the fragment holds no
            // subscriptions afterward.
            FPreferenceExitApp.PreferenceClick -= FPreferenceExitApp_PreferenceClick;
            FPreferenceExitApp.Dispose();
            FPreferenceExitApp = null;

            FPreferenceOutputLog.PreferenceClick -= FPreferenceOutputLog_PreferenceClick;
            FPreferenceOutputLog.Dispose();
            FPreferenceOutputLog = null;
            // Clearing these makes the next OnDisplayPreferenceDialog create fresh dialog
            // fragments.
            PD = null;
            VE = null;
            AS = null;
        }
    }

    /// <summary>
    /// Preference whose summary can span several lines instead of the default short summary.
    /// </summary>
    public class LongSummaryPreference : Preference
    {
        /// <summary>
        /// These four constructors match Preference's own, so the class can be inflated from
        /// preference XML with any of its attribute or style forms.
        /// </summary>
        public LongSummaryPreference(Context context)
            : base(context)
        {
        }

        public LongSummaryPreference(Context context, Android.Util.IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public LongSummaryPreference(Context context, Android.Util.IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        public LongSummaryPreference(Context context, Android.Util.IAttributeSet attrs, int defStyle, int defStyleRes)
            : base(context, attrs, defStyle, defStyleRes)
        {
        }

        public override void OnBindViewHolder(PreferenceViewHolder holder)
        {
            // The summary view is looked up by the framework id and limited to 20 lines before
            // base binding fills in its text.
            TextView summary = (TextView)holder.FindViewById(Android.Resource.Id.Summary);
            summary.SetMaxLines(20);
            base.OnBindViewHolder(holder);
        }
    }
}
