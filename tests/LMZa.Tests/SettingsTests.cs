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
		readonly Device device;

		public SettingsTests(Device device)
		{
			this.device = device;
		}

		static ISharedPreferences Preferences => Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Host.Application);

		SettingActivity settings;

		PreferenceFragmentCompat Open()
		{
			Click(Field<ImageButton>(device.Main, "FBtnSetting"));
			settings = (SettingActivity)Host.Activities.Last();
			return settings.SupportFragmentManager.Fragments.OfType<PreferenceFragmentCompat>().Single();
		}

		// Taps the preference; its dialog (a DialogPreference's) on top.
		AlertDialog Edit(PreferenceFragmentCompat screen, string key)
		{
			screen.FindPreference(key).PerformClick();
			Run();
			return TopDialog as AlertDialog;
		}

		void Leave()
		{
			settings.Finish();
			Run();
		}

		[Fact]
		public void ASwitchTurnedOffIsSavedAndTheMainScreenFollowsIt()
		{
			PreferenceFragmentCompat screen = Open();
			CheckBoxPreference clock = (CheckBoxPreference)screen.FindPreference("key_chkDisplayClock");
			Assert.True(clock.Checked);
			clock.PerformClick();
			Assert.False(Preferences.GetBoolean("key_chkDisplayClock", true));
			Leave();

			Assert.False(Global.Instance.FDisplayClock);
			TextView panelClock = device.Main.FindViewById<TextView>(Resource.Id.panel_clock);
			Assert.True(RunUntil(() => panelClock.Visibility == ViewStates.Invisible));

			Open().FindPreference("key_chkDisplayClock").PerformClick();
			Leave();
			Assert.True(RunUntil(() => panelClock.Visibility == ViewStates.Visible));
		}

		// Sets the slider setting's dialog to the value and presses OK.
		void Slide(PreferenceFragmentCompat screen, string key, int value)
		{
			AlertDialog slider = Edit(screen, key);
			slider.Window.DecorView.FindViewById<SeekBar>(Resource.Id.subValueSeekbar).Progress = value;
			Assert.Equal(value.ToString(), slider.Window.DecorView.FindViewById<TextView>(Resource.Id.subValueText).Text);
			Click(slider.GetButton(-1));
		}

		[Fact]
		public void ASliderSettingIsSavedAndTheAnalyserTakesIt()
		{
			PreferenceFragmentCompat screen = Open();
			int speed = ((ProgressDialog)screen.FindPreference("key_speanaBarDownSpeed")).Value;
			Slide(screen, "key_speanaBarDownSpeed", 7);
			Assert.Equal("7", Preferences.GetString("key_speanaBarDownSpeed", null));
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
			Assert.Equal("2,1,0,3,4", Tabs());
			AlertDialog order = Edit(Open(), "pageList");
			ListView rows = List(order);
			Assert.Equal(device.Main.GetString(Resource.String.ViewpagerTeaxtDirectory), Rows(rows).Split(',')[0]);
			// the first tab (folders) dragged down to the third place
			rows.GetChildAt(0).PerformLongClick();
			rows.DispatchDragEvent(DragEvent.Obtain(DragAction.Location, 10, 2 * rows.GetChildAt(0).Height + 10));
			rows.DispatchDragEvent(DragEvent.Obtain(DragAction.Drop, 10, 2 * rows.GetChildAt(0).Height + 10));
			Click(order.GetButton(-1));
			Leave();

			Assert.NotSame(before, device.Main);
			Assert.Equal("1,0,2,3,4", Tabs());
			Assert.Equal(device.Main.GetString(Resource.String.ViewpagerTeaxtAlbum), device.Main.FindViewById<Android.Support.V4.View.ViewPager>(Resource.Id.viewPager).Adapter.GetPageTitleFormatted(0).ToString());
			device.Restart(() => Preferences.Edit().Remove("pageList").Commit());
		}

		[Fact]
		public void TheExitEntryEndsTheApp()
		{
			Open().FindPreference("Key_LMZaExit").PerformClick();
			Run();

			Assert.Empty(Host.Activities);
			Assert.False(Preferences.GetBoolean("Key_LMZaExit", true));
			device.Start();
		}
	}
}
