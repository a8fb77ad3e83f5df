/*
 * xUnit tests of the settings screen, run in the "Device" collection against one shared Device
 * fixture. Each test opens the SettingActivity through the main screen's settings button and keeps
 * it in the settings field. It changes preferences on the preference fragment, then finishes the
 * activity and checks the saved preferences, Global.Instance and the main activity. Open must come
 * before Edit and Leave, since Leave finishes whatever activity Open last stored. Most tests put
 * their setting back at the end by clicking again, restoring or removing the key, or restarting,
 * so later tests see the defaults.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Support.V7.Preferences;
using Android.Views;
using Android.Widget;
using Xunit;
using static LMZa.Tests.Ui;

namespace LMZa.Tests
{
	// The settings screen (the settings button): a setting changed there is saved and takes effect on the main
	// screen when the user comes back (a new tab order restarts it); its own editors (sliders, tab order, notification
	// buttons, artwork); the exit entry; the version entry, whose tap exports the logs.
	[Collection("Device")]
	public class SettingsTests
	{
		/// <summary>
		/// The collection's fixture; device.Main is the current main activity, which a new tab
		/// order or a restart replaces (the tab order test asserts NotSame).
		/// </summary>
		readonly Device device;

		public SettingsTests(Device device)
		{
			this.device = device;
		}

		/// <summary>
		/// Set by each Open and used by Leave and by the tests that reach the activity's fragments
		/// or strings; after Leave it still points to the finished activity until the next Open.
		/// </summary>
		SettingActivity settings;

		PreferenceFragmentCompat Open()
		{
			// The settings activity is taken as the last entry of Host.Activities after the click;
			// Single throws if the fragment manager holds no PreferenceFragmentCompat or more than
			// one.
			Click(Field<ImageButton>(device.Main, "FBtnSetting"));
			settings = (SettingActivity)Host.Activities.Last();
			return settings.SupportFragmentManager.Fragments.OfType<PreferenceFragmentCompat>().Single();
		}

		// Taps the preference; its dialog (a DialogPreference's) on top.
		AlertDialog Edit(PreferenceFragmentCompat screen, string key)
		{
			screen.FindPreference(key).PerformClick();
			Run();
			// The `as` cast yields null when the top dialog is not an AlertDialog, so callers then
			// fail on their first use of it.
			return TopDialog as AlertDialog;
		}

		void Leave()
		{
			settings.Finish();
			Run();
		}

		// Puts a setting back as it was and lets the main screen read it again.
		void Restore(string key, string value)
		{
			// A null value removes the key so the default applies again; Open then Leave makes the
			// main screen re-read settings on its return, as the tests do.
			if (value == null)
				Device.Preferences.Edit().Remove(key).Commit();
			else
				Device.Preferences.Edit().PutString(key, value).Commit();
			Open();
			Leave();
		}

		[Fact]
		public void ASwitchTurnedOffIsSavedAndTheMainScreenFollowsIt()
		{
			PreferenceFragmentCompat screen = Open();
			CheckBoxPreference clock = (CheckBoxPreference)screen.FindPreference("key_chkDisplayClock");
			// The test relies on the clock switch starting on; GetBoolean's default of true means
			// the False assert proves the click wrote false rather than finding the key absent.
			Assert.True(clock.Checked);
			clock.PerformClick();
			Assert.False(Device.Preferences.GetBoolean("key_chkDisplayClock", true));
			//the volume panel's switch is off until turned on
			screen.FindPreference("key_chkVolumeDisp").PerformClick();
			Leave();

			Assert.False(Global.Instance.FDisplayClock);
			TextView panelClock = device.Main.FindViewById<TextView>(Resource.Id.panel_clock);
			// RunUntil returns whether the condition came true, so the panel may hide only after
			// some waiting.
			Assert.True(RunUntil(() => panelClock.Visibility == ViewStates.Invisible));
			View volume = device.Main.FindViewById(Resource.Id.panel_volume_area);
			Assert.Equal(ViewStates.Visible, volume.Visibility);
			// Label and value are joined with a space, so "Vol." and "07/15" give "Vol. 07/15":
			// two digits out of 15.
			Assert.Matches(@"^Vol\. \d\d/15$", device.Main.FindViewById<TextView>(Resource.Id.panel_volume_label).Text + " " + device.Main.FindViewById<TextView>(Resource.Id.panel_volume_value).Text);

			// The second round clicks both switches back, leaving the clock on and the volume
			// panel gone as before.
			screen = Open();
			screen.FindPreference("key_chkDisplayClock").PerformClick();
			screen.FindPreference("key_chkVolumeDisp").PerformClick();
			Leave();
			Assert.True(RunUntil(() => panelClock.Visibility == ViewStates.Visible));
			Assert.Equal(ViewStates.Gone, volume.Visibility);
		}

		// Sets the slider setting's dialog to the value and presses OK.
		void Slide(PreferenceFragmentCompat screen, string key, int value)
		{
			AlertDialog slider = Edit(screen, key);
			slider.Window.DecorView.FindViewById<SeekBar>(Resource.Id.subValueSeekbar).Progress = value;
			// Progress is set directly on the SeekBar, and the assert checks that the dialog's
			// text follows it.
			Assert.Equal(value.ToString(), slider.Window.DecorView.FindViewById<TextView>(Resource.Id.subValueText).Text);
			// -1 is Android's positive button (OK); -2, used in the orientation test, is the
			// negative one.
			Click(slider.GetButton(-1));
		}

		[Fact]
		public void ASliderSettingIsSavedAndTheAnalyserTakesIt()
		{
			PreferenceFragmentCompat screen = Open();
			// Kept so the slider can be set back to it at the end.
			int speed = ((ProgressDialog)screen.FindPreference("key_speanaBarDownSpeed")).Value;
			Slide(screen, "key_speanaBarDownSpeed", 7);
			Assert.Equal("7", Device.Preferences.GetString("key_speanaBarDownSpeed", null));
			Leave();

			Assert.Equal(7, Field<int>(device.Main, "FSpeanaDownSpeed"));
			// the panel setting of the colour pattern in use: its tenth value is the speed
			Assert.Equal("7", Global.Instance.FLMZaPanelSetting.GetCSV(Global.Instance.FLMZaPanelSetting.GetSetting(Global.Instance.FLMZaColor.PatternID)).Split(',')[9]);
			Slide(Open(), "key_speanaBarDownSpeed", speed);
			Leave();
		}

		[Fact]
		public void ANewTabOrderRestartsTheMainScreenWithIt()
		{
			string Tabs() => string.Join(",", Global.Instance.FragPageList);
			MainActivity before = device.Main;
			// The default order; its first entry is the folders tab, whose title the list's first
			// row shows.
			Assert.Equal("2,1,0,3,4", Tabs());
			AlertDialog order = Edit(Open(), "pageList");
			ListView rows = List(order);
			Assert.Equal(device.Main.GetString(Resource.String.ViewpagerTeaxtDirectory), Rows(rows).Split(',')[0]);
			// the first tab (folders) dragged down to the third place
			rows.GetChildAt(0).PerformLongClick();
			// y = 2 × row height + 10 lands 10 px inside the third row: with 100 px rows, y = 210.
			// Location moves the drag there and Drop ends it.
			rows.DispatchDragEvent(DragEvent.Obtain(DragAction.Location, 10, 2 * rows.GetChildAt(0).Height + 10));
			rows.DispatchDragEvent(DragEvent.Obtain(DragAction.Drop, 10, 2 * rows.GetChildAt(0).Height + 10));
			Click(order.GetButton(-1));
			Leave();

			Assert.NotSame(before, device.Main);
			// "2,1,0,3,4" becomes "1,0,2,3,4": the leading 2 is moved to the third place. The next
			// line shows the album title now on page 0.
			Assert.Equal("1,0,2,3,4", Tabs());
			Assert.Equal(device.Main.GetString(Resource.String.ViewpagerTeaxtAlbum), device.Main.FindViewById<Android.Support.V4.View.ViewPager>(Resource.Id.viewPager).Adapter.GetPageTitleFormatted(0).ToString());
			// the new pages show the lists loaded before
			Assert.All(new[] { Global.PageType.ARTIST_CATEGORY, Global.PageType.ALBUM_CATEGORY, Global.PageType.DIRECTORY, Global.PageType.GENRE_CATEGORY }, t => Assert.NotEmpty(Ui.Tab(device.Main, t).CurrentMusicList));
			Assert.Same(Global.Instance.FCurrentPlayList, Ui.Tab(device.Main, Global.PageType.PLAY).CurrentMusicList);
			// The key is removed before the restart so the next tests start from the default
			// order.
			device.Restart(() => Device.Preferences.Edit().Remove("pageList").Commit());
		}

		[Fact]
		public void TheExitEntryEndsTheApp()
		{
			Open().FindPreference("Key_LMZaExit").PerformClick();
			Run();

			// The exit entry finishes every activity, and its key is saved as false.
			Assert.Empty(Host.Activities);
			Assert.False(Device.Preferences.GetBoolean("Key_LMZaExit", true));
			// With no activity left, the app is started again for the following tests.
			device.Start();
		}
	
		[Fact]
		public void TheVersionEntryShowsTheVersionAndItsTapExportsTheLogs()
		{
			Common.Log(new InvalidOperationException("a fault"), "");
			// Single throws unless the log folder holds exactly one file, the one just written.
			string log = System.IO.Directory.GetFiles(Device.AppFile("log")).Single();
			PreferenceFragmentCompat screen = Open();
			Preference version = screen.FindPreference("key_version");
			Assert.Equal(settings.PackageManager.GetPackageInfo(settings.PackageName, 0).VersionName, version.Summary);

			version.PerformClick();
			Run();
			var files = (Android.Support.V4.App.DialogFragment)settings.SupportFragmentManager.FindFragmentByTag("fileDialog");
			View dialog = files.Dialog.Window.DecorView;
			// Choosing the internal storage row sets the dialog's path to Host.ExternalStorage,
			// where OK then exports.
			Tap(dialog.FindViewById<ListView>(Resource.Id.file_dmllistview), settings.GetString(Resource.String.Common_InternalStorage));
			Assert.Equal(Host.ExternalStorage, dialog.FindViewById<TextView>(Resource.Id.file_dmlpath).Text);
			Click(dialog.FindViewById(Resource.Id.file_dml_okbtn));

			// The export keeps the log's file name.
			string exported = System.IO.Path.Combine(Host.ExternalStorage, System.IO.Path.GetFileName(log));
			Assert.Contains("a fault", System.IO.File.ReadAllText(exported));
			Assert.Null(settings.SupportFragmentManager.FindFragmentByTag("fileDialog"));
			// Both copies are deleted so a later run again finds a single log file.
			System.IO.File.Delete(exported);
			System.IO.File.Delete(log);
			Leave();
		}
	
		[Fact]
		public void TheNotificationButtonsMovedAndCountedAreSavedForThePlayer()
		{
			string saved = Global.Instance.FNotificationButtons;
			AlertDialog editor = Edit(Open(), "notificationButtonProfiles");
			View view = editor.Window.DecorView;
			LinearLayout wide = view.FindViewById<LinearLayout>(Resource.Id.WideNotifLayout);
			// The children are given 100 px slots side by side: child i spans x from i×100 to
			// i×100+100, so x = 250 falls in the third one.
			for (int i = 0; i < wide.ChildCount; i++)
				wide.GetChildAt(i).Layout(i * 100, 0, i * 100 + 100, 100);
			// "previous" (the first) dragged to the third place, three buttons shown
			wide.GetChildAt(0).DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 50, 50, 0));
			wide.DispatchDragEvent(DragEvent.Obtain(DragAction.Location, 250, 50));
			// The drop must be accepted, which the true return confirms.
			Assert.True(wide.DispatchDragEvent(DragEvent.Obtain(DragAction.Drop, 250, 50)));
			wide.DispatchDragEvent(DragEvent.Obtain(DragAction.Ended, 250, 50, null, true));
			// rb_wide3 sets three buttons shown.
			Click(view.FindViewById(Resource.Id.rb_wide3));
			Click(editor.GetButton(-1));
			Leave();

			// Only the start of the saved string is checked; the next line then compares the whole
			// string with the preference.
			Assert.StartsWith("3,2,4,0,5,1,3,", Global.Instance.FNotificationButtons);
			Assert.Equal(Global.Instance.FNotificationButtons, Device.Preferences.GetString("notificationButtonProfiles", null));
			Restore("notificationButtonProfiles", saved);
		}

		[Fact]
		public void TheArtworkSettingIsSavedAndReadBack()
		{
			// May be null, in which case Restore removes the key.
			string saved = Device.Preferences.GetString("key_SelectorImageSetting", null);
			AlertDialog editor = Edit(Open(), "key_SelectorImageSetting");
			View view = editor.Window.DecorView;
			Click(view.FindViewById(Resource.Id.checkSelectorArtist));
			// the folder of the images: one with a comma in its name in the internal storage, picked in the folder dialog
			string dir = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Host.ExternalStorage, "Art, 2026")).FullName;
			Click(view.FindViewById(Resource.Id.btnSelectDir));
			View folders = Global.Instance.FImageDirFileDialog.Dialog.Window.DecorView;
			Tap(folders.FindViewById<ListView>(Resource.Id.file_dmllistview), settings.GetString(Resource.String.Common_InternalStorage));
			Tap(folders.FindViewById<ListView>(Resource.Id.file_dmllistview), "Art, 2026");
			Click(folders.FindViewById(Resource.Id.file_dml_okbtn));
			// Picking a folder turns on the folder checkbox by itself.
			Assert.True(view.FindViewById<CheckBox>(Resource.Id.checkSelectorDir).Checked);
			Click(editor.GetButton(-1));
			Leave();

			Assert.True(Global.Instance.FSelectorArtistImage);
			Assert.False(Global.Instance.FSelectorAlbumImage);
			Assert.True(Global.Instance.FSelectorImage);
			Assert.True(Global.Instance.FSearchImage);
			Assert.Equal(dir, Global.Instance.FSearchImageDir);
			// opened again, the editor reads the folder back whole
			view = Edit(Open(), "key_SelectorImageSetting").Window.DecorView;
			Assert.Equal(dir, view.FindViewById<TextView>(Resource.Id.textSelectorDir).Text);
			Leave();
			// Directory.Delete throws if the folder is not empty, so nothing may have been written
			// into it.
			System.IO.Directory.Delete(dir);
			Restore("key_SelectorImageSetting", saved);
		}
	
		[Fact]
		public void WithTheStatusBarShownThePanelsClockGoesAndItsSwitchesAreOff()
		{
			PreferenceFragmentCompat screen = Open();
			screen.FindPreference("key_hideStatusbar").PerformClick();
			// With the status bar switch clicked, the four panel switches are disabled.
			Assert.All(new[] { "key_chkDisplayLMZaLogo", "key_chkDisplayPlayStatus", "key_chkDisplayClock", "key_chkDisplayBattery" },
				key => Assert.False(screen.FindPreference(key).Enabled));
			Leave();
			TextView clock = device.Main.FindViewById<TextView>(Resource.Id.panel_clock);
			Assert.True(RunUntil(() => clock.Visibility == ViewStates.Invisible));
			// The window flags are read from the activity created by the restart.
			device.Restart();
			// Zero Fullscreen flag: the status bar is shown.
			Assert.Equal(0, (int)(device.Main.Window.Attributes.Flags & WindowManagerFlags.Fullscreen));

			screen = Open();
			// Clicking again re-enables the panel switches and brings Fullscreen back after a
			// restart.
			screen.FindPreference("key_hideStatusbar").PerformClick();
			Assert.True(screen.FindPreference("key_chkDisplayClock").Enabled);
			Leave();
			device.Restart();
			Assert.NotEqual(0, (int)(device.Main.Window.Attributes.Flags & WindowManagerFlags.Fullscreen));
		}

		[Fact]
		public void OpeningTheSettingsChangesNoSetting()
		{
			string[] lists = { "key_playbackOption", "key_rewindSec", "key_forwardSec", "key_AlarmMode", "key_DigestPlayPeriod", "key_DigestPlayStart", "key_DigestPlayEnd", "key_orientation", "key_MainTextSize", "key_LyricsTextSize", "pageList" };
			// The listed keys are removed before the restart so the app starts from its defaults.
			device.Restart(() =>
			{
				ISharedPreferencesEditor edit = Device.Preferences.Edit();
				foreach (string key in lists)
					edit.Remove(key);
				edit.Commit();
			});
			Global app = Global.Instance;
			// A comma-joined snapshot of the Global fields these settings feed.
			string Settings() => string.Join(",", app.FEnablePlaybackParams, app.FRWSpan, app.FFFSpan, app.FAlarmSongSelectMode, app.FDigestPlayPeriod, app.FDigestPlayStart, app.FDigestPlayEnd,
				app.FOrientation, app.FListviewTextMainFontSize, app.FLyricsFontSize, app.FFragPageList, app.FStatusbarHide, app.FDisplayClock, app.FForegroundService, app.FFinishWhenTaskRemove);
			string before = Settings();

			Open();
			Leave();

			// Opening and leaving must not write any of them.
			Assert.Equal(before, Settings());
		}
	
		[Fact]
		public void ANewButtonOrderRestartsTheMainScreenWithItsButtonsMoved()
		{
			// The Tag of each of the first eight vertical buttons, cast to int; GetChildAt returns
			// null if fewer than eight exist.
			string Vertical() => string.Join(",", Enumerable.Range(0, 8).Select(i => (int)device.Main.FindViewById<LinearLayout>(Resource.Id.vertical_buttons).GetChildAt(i).Tag));
			Assert.Equal("0,1,2,3,4,5,6,7", Vertical());
			AlertDialog order = Edit(Open(), "buttonLocation");
			ListView rows = List(order);
			Assert.Equal(device.Main.Resources.GetStringArray(Resource.Array.ButtonTypeValueDirection)[0], Rows(rows).Split(',')[0]);
			// the history button (the first) dragged down to the third place
			rows.GetChildAt(0).PerformLongClick();
			rows.DispatchDragEvent(DragEvent.Obtain(DragAction.Location, 10, 2 * rows.GetChildAt(0).Height + 10));
			rows.DispatchDragEvent(DragEvent.Obtain(DragAction.Drop, 10, 2 * rows.GetChildAt(0).Height + 10));
			Click(order.GetButton(-1));
			Leave();

			// The first button, 0, now sits in the third place.
			Assert.Equal("1,2,0,3,4,5,6,7", Vertical());
			device.Restart(() => Device.Preferences.Edit().Remove("buttonLocation").Commit());
			// With the key removed, the restart brings the default order back.
			Assert.Equal("0,1,2,3,4,5,6,7", Vertical());
		}
	
		[Fact]
		public void AChoiceFromAListTurnsTheMainScreen()
		{
			PreferenceFragmentCompat screen = Open();
			ListPreference orientation = (ListPreference)screen.FindPreference("key_orientation");
			// Cancel leaves the value at "-1".
			Click(Edit(screen, "key_orientation").GetButton(-2));
			Assert.Equal("-1", orientation.Value);
			// the list shows "auto" checked; "portrait" picked, the screen's summary follows
			AlertDialog list = Edit(screen, "key_orientation");
			// "-1" is the first entry, so the list shows position 0 checked.
			Assert.Equal(0, List(list).CheckedItemPosition);
			Pick(list, 1);
			Assert.Equal(orientation.Entries[1], orientation.Summary);
			Leave();
			Assert.Equal(Android.Content.PM.ScreenOrientation.Portrait, device.Main.RequestedOrientation);

			// Picking the first entry again sets "-1", and the main screen's orientation becomes
			// Unspecified.
			Pick(Edit(Open(), "key_orientation"), 0);
			Leave();
			Assert.Equal(Android.Content.PM.ScreenOrientation.Unspecified, device.Main.RequestedOrientation);
		}
	}
}
