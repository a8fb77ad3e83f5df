using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Views;
using Android.Widget;
using Looper = Android.OS.Looper;
using Xunit;
using static LMZa.MainActivity.ButtonType;

namespace LMZa.Tests
{
	// The main screen: its buttons (each tap and long press, the extra-button popup, moving a button and the counts
	// of the rows, saved and rebuilt), the panel (analyser settings, visualiser, logo/status/clock/battery, artwork,
	// status bar) and the helper.
	[Collection("Device")]
	public class ScreenTests
	{
		readonly Device device;

		public ScreenTests(Device device)
		{
			this.device = device;
		}

		static void Run()
		{
			Looper.MainLooper.RunUntilIdle();
		}

		internal static T Field<T>(object target, string name)
		{
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
		}

		static IEnumerable<ImageButton> Children(ViewGroup row)
		{
			return Enumerable.Range(0, row.ChildCount).Select(i => row.GetChildAt(i)).OfType<ImageButton>();
		}

		// The button of a type as the user reaches it: in the vertical or horizontal row, else in the extra popup,
		// which the extra button opens.
		ImageButton Button(MainActivity.ButtonType type)
		{
			MainActivity main = device.Main;
			ImageButton button = Children(main.FindViewById<LinearLayout>(Resource.Id.vertical_buttons))
				.Concat(Children(main.FindViewById<LinearLayout>(Resource.Id.horizonalbuttons)))
				.FirstOrDefault(b => b.Tag != null && (int)b.Tag == (int)type);
			if (button != null)
				return button;
			PopupWindow extra = Field<PopupWindow>(main, "FExtraButtonPopup");
			if (!extra.IsShowing)
				main.FindViewById(Resource.Id.extra_popup_button).PerformClick();
			Assert.True(extra.IsShowing);
			return Children((ViewGroup)extra.ContentView).Single(b => (int)b.Tag == (int)type);
		}

		void Tap(MainActivity.ButtonType type)
		{
			Button(type).PerformClick();
			Run();
		}

		void Press(MainActivity.ButtonType type)
		{
			Button(type).PerformLongClick();
			Run();
		}

		string Shown(Action action)
		{
			int from = device.Screen.ToString().Length;
			action();
			return device.Screen.ToString().Substring(from);
		}

		void Play(string title)
		{
			MainActivity main = device.Main;
			List<MusicData> songs = Global.Instance.FAllMusicList.OrderBy(m => m.Title).ToList();
			Device.Call(main, "playCurrentListPosMusic", songs, songs.FindIndex(m => m.Title == title), false, 0, true);
			// the panel follows the service on its timer
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(400));
		}

		static void Stop()
		{
			Global.Instance.FLMZaPlayer.Stop();
			Run();
		}

		[Fact]
		public void HistoryButtonListsThePlayedSongsAndOffersTheOneTapped()
		{
			Play("b");
			Tap(BtnHistory);
			HistoryActivity history = (HistoryActivity)Host.Activities.Last();
			ListView rows = history.FindViewById<ListView>(Resource.Id.history_lv);
			Assert.Equal("b", ((HistViewAdapater)rows.Adapter)[0].title);

			rows.PerformItemClick(null, 0, 0);
			Run();

			Assert.Same(device.Main, Host.Activities.Last());
			var menu = (Android.Support.V4.App.DialogFragment)device.Main.SupportFragmentManager.FindFragmentByTag("menuDialogForHistory");
			Assert.True(menu.Dialog.IsShowing);
			menu.Dismiss();
			Stop();
		}

		[Fact]
		public void SearchButtonOpensTheSearchAndItsLongPressSearchesThePlayingArtist()
		{
			Tap(BtnSearch);
			Assert.Equal("", Global.Instance.FSearchDialog.Arguments.GetString("keyword"));
			Global.Instance.FSearchDialog.Dismiss();
			Run();

			Play("d");
			Press(BtnSearch);
			Assert.Equal("Other", Global.Instance.FSearchDialog.Arguments.GetString("keyword"));
			Global.Instance.FSearchDialog.Dismiss();
			Stop();
		}

		[Fact]
		public void LockButtonLocksTheOtherButtons()
		{
			Tap(BtnHold);
			Assert.True(Global.Instance.FLock);
			Assert.Contains(device.Main.GetString(Resource.String.str_locked), Shown(() => Tap(BtnNext)));
			Tap(BtnHold);
			Assert.False(Global.Instance.FLock);
		}

		[Fact]
		public void PlaylistButtonShowsAndHidesThePlaylists()
		{
			View drawer = device.Main.FindViewById(Resource.Id.left_drawer);
			bool shown = Global.Instance.FIsPlaylistDisplayed;
			Tap(BtnPlaylist);
			Assert.Equal(!shown, Global.Instance.FIsPlaylistDisplayed);
			Assert.Equal(shown ? ViewStates.Gone : ViewStates.Visible, drawer.Visibility);
			Tap(BtnPlaylist);
			Assert.Equal(shown, Global.Instance.FIsPlaylistDisplayed);
		}

		[Fact]
		public void TrackingButtonSwitchesTrackingAndItsLongPressGoesToThePlayingTab()
		{
			bool tracking = Global.Instance.FCurrentTracking;
			Tap(BtnTracking);
			Assert.Equal(!tracking, Global.Instance.FCurrentTracking);
			Tap(BtnTracking);
			Assert.Equal(tracking, Global.Instance.FCurrentTracking);

			// a song played from the artist tab; the playing tab in front
			MainActivity main = device.Main;
			var pager = main.FindViewById<Android.Support.V4.View.ViewPager>(Resource.Id.viewPager);
			int tab = pager.CurrentItem;
			pager.CurrentItem = Global.Instance.FragPageList.IndexOf(Global.PageType.ARTIST_CATEGORY);
			ListView rows = main.SupportFragmentManager.Fragments.OfType<FragmentMusicList>().Single(f => f.Type == Global.PageType.ARTIST_CATEGORY).ListView;
			List<MusicData> artists = Global.Instance.FArtistList;
			int band = artists.FindIndex(m => m.Title == "Band");
			rows.PerformItemClick(null, band, 0);
			rows.PerformItemClick(null, artists.FindIndex(m => m.Title == "c"), 0);
			rows.PerformItemClick(null, band, 0);
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(400));
			pager.CurrentItem = Global.Instance.FragPageList.IndexOf(Global.PageType.PLAY);

			Press(BtnTracking);

			Assert.Equal(Global.PageType.ARTIST_CATEGORY, Global.Instance.FragPageList[pager.CurrentItem]);
			pager.CurrentItem = tab;
			Stop();
		}

		[Fact]
		public void LyricsAndArtworkButtonsSwitchTheirDisplays()
		{
			bool lyrics = Global.Instance.FLyricsDisplay, artwork = Global.Instance.FArtworkDisplay;
			Tap(BtnLyrics);
			Tap(BtnArtWork);
			Assert.Equal(!lyrics, Global.Instance.FLyricsDisplay);
			Assert.Equal(!artwork, Global.Instance.FArtworkDisplay);
			Tap(BtnLyrics);
			Tap(BtnArtWork);
			Assert.Equal(lyrics, Global.Instance.FLyricsDisplay);
			Assert.Equal(artwork, Global.Instance.FArtworkDisplay);
		}

		[Fact]
		public void MdxButtonOpensTheMdxSetting()
		{
			Tap(BtnMDX);
			Assert.True(Global.Instance.FMDXDialog.Dialog.IsShowing);
			Global.Instance.FMDXDialog.Dismiss();
			Run();
		}

		[Fact]
		public void ColourButtonsOpenThePatternsAndTheEditor()
		{
			Tap(BtnColor);
			Assert.True(Global.Instance.FColorSettingDialog.Dialog.IsShowing);
			Global.Instance.FColorSettingDialog.Dismiss();
			Run();

			Tap(BtnEditor);
			Activity editor = Host.Activities.Last();
			Assert.IsType<ColorEditorActivity>(editor);
			editor.Finish();
			Run();
			Assert.Same(device.Main, Host.Activities.Last());
		}

		[Fact]
		public void PropertyButtonShowsThePlayingSong()
		{
			Play("e");
			string shown = Shown(() => Tap(BtnProperty));
			Assert.Contains("e", shown);
			Field<PopupWindow>(device.Main, "FEvaluatePopup").Dismiss();
			Stop();
		}

		[Fact]
		public void SettingButtonOpensTheSettings()
		{
			Tap(BtnSetting);
			Activity settings = Host.Activities.Last();
			Assert.IsType<SettingActivity>(settings);
			settings.Finish();
			Run();
			Assert.Same(device.Main, Host.Activities.Last());
		}

		[Fact]
		public void ExtraButtonOpensAndClosesTheExtraButtons()
		{
			MainActivity main = device.Main;
			PopupWindow extra = Field<PopupWindow>(main, "FExtraButtonPopup");
			View open = main.FindViewById(Resource.Id.extra_popup_button);
			open.PerformClick();
			Assert.True(extra.IsShowing);
			open.PerformClick();
			Assert.False(extra.IsShowing);

			Tap(BtnTracking);
			Assert.False(extra.IsShowing);
			Tap(BtnTracking);
		}
	}
}
