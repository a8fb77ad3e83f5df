/*
 * An activity that shows SettingFragment as its whole content and stores an exit flag in the
 * default shared preferences each time it pauses. After a permission request, it runs the
 * log-folder selection. On destroy, it queues the fragment in Global for later disposal.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Support.V7.Preferences;
using Android.Views;
using LMZa;
using System;

namespace LMZa
{
    [Activity(Label = "Activity1"
      , Theme = "@style/NotMainActivityTheme"
      )]

    public class SettingActivity : AppCompatActivity
    {
        /// <summary>
        /// Set through ExitApp and written to preferences in OnPause.
        /// </summary>
        bool FExitApp;
        SettingFragment FFragment;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            FFragment = new SettingFragment();
            // Places the fragment in the root content view, replacing whatever is there.
            SupportFragmentManager.BeginTransaction().Replace(Android.Resource.Id.Content, FFragment).Commit();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Runs the log-folder selection whatever the request code or results are.
            Common.SelectLogDir(SupportFragmentManager);
        }

        /// <summary>
        /// Left empty without calling the base, so the activity writes no instance state into
        /// outState.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
        }

        public bool ExitApp
        {
            set { FExitApp = value; }
        }

        /// <summary>
        /// Writes Key_LMZaExit as true or false on every pause, so the stored value always matches
        /// the current flag.
        /// </summary>
        protected override void OnPause()
        {
            ISharedPreferencesEditor edit = PreferenceManager.GetDefaultSharedPreferences(this).Edit();
            if (FExitApp)
            {
                edit.PutBoolean("Key_LMZaExit", true);
            }
            else
            {
                edit.PutBoolean("Key_LMZaExit", false);
            }
            edit.Commit();
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The fragment is not disposed here; Global collects it for disposal later.
            Global.Instance.FFragmentsToDispose.Add(FFragment);

        }

        /* Activityイベントから呼び出される */
        public bool FileDialogEvent(MainActivity.FileDialogMode mode)
        {
            // Sets the artwork image folder to the export folder picked in the global file dialog
            // and returns the result of that call.
            return FFragment.ArtworkSettingFragment.SetImageDir(Global.Instance.FImageDirFileDialog.ExportDir);
        }
    }
}
