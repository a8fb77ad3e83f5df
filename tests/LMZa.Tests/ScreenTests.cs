/*
 * Drives the main screen by button type. Button looks for the button by its integer Tag in the
 * vertical row, then in the horizontal row, and only after that in the extra-button popup, which
 * it opens if needed. Tap and Press therefore reach a button wherever the arrangement has put it.
 * Shown returns only the screen text that an action adds. Play starts a song straight through the
 * activity, and Playing waits until the service has taken it up. Tests that change preferences,
 * buttons or library files put them back at their end, some of them through a restart that edits
 * the preferences first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Xunit;
using static LMZa.MainActivity.ButtonType;
using static LMZa.Tests.Ui;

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

		static IEnumerable<ImageButton> Children(ViewGroup row)
		{
			// OfType skips any view in a row that is not an ImageButton.
			return Enumerable.Range(0, row.ChildCount).Select(i => row.GetChildAt(i)).OfType<ImageButton>();
		}

		// The button of a type as the user reaches it: in the vertical or horizontal row, else in the extra popup,
		// which the extra button opens.
		ImageButton Button(MainActivity.ButtonType type)
		{
			MainActivity main = device.Main;
			// A button's Tag holds its ButtonType as an int. Untagged children are skipped.
			ImageButton button = Children(main.FindViewById<LinearLayout>(Resource.Id.vertical_buttons))
				.Concat(Children(main.FindViewById<LinearLayout>(Resource.Id.horizonalbuttons)))
				.FirstOrDefault(b => b.Tag != null && (int)b.Tag == (int)type);
			if (button != null)
				return button;
			PopupWindow extra = Field<PopupWindow>(main, "FExtraButtonPopup");
			// The extra button toggles the popup, so it is clicked only when the popup is closed;
			// a click on an open popup would close it.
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
			// The screen text is taken as a whole string. Its length before the action marks where
			// the new text begins; for example, 120 characters before and 150 after returns the
			// last 30.
			int from = device.Screen.ToString().Length;
			action();
			return device.Screen.ToString().Substring(from);
		}

		void Play(string title)
		{
			MainActivity main = device.Main;
			List<MusicData> songs = Global.Instance.FAllMusicList.OrderBy(m => m.Title).ToList();
			// The list given is every song sorted by title, with the index of the wanted title, so
			// the songs after it in that order follow it.
			Device.Call(main, "playCurrentListPosMusic", songs, songs.FindIndex(m => m.Title == title), false, 0, true);
			Playing(title);
		}

		// The service starts a song on its timer; the panel follows the service on its own (every 250 ms).
		static void Playing(string title)
		{
			LMZaMediaPlayerService service = Global.Instance.FLMZaPlayer;
			// All three conditions must hold: the service is ready, its pending FPlayData has been
			// cleared, and the current play data carries the title.
			Assert.True(RunUntil(() => service.Ready && Field<MusicData>(service, "FPlayData") == null && Global.Instance.FCurrentPlayData?.Title == title));
		}

		[Fact]
		public void LockButtonLocksTheOtherButtons()
		{
			Tap(BtnHold);
			Assert.True(Global.Instance.FLock);
			// While locked, tapping Next shows the str_locked text instead of acting.
			Assert.Contains(device.Main.GetString(Resource.String.str_locked), Shown(() => Tap(BtnNext)));
			Tap(BtnHold);
			Assert.False(Global.Instance.FLock);
		}

		[Fact]
		public void PlaylistButtonShowsAndHidesThePlaylists()
		{
			View drawer = device.Main.FindViewById(Resource.Id.left_drawer);
			// The drawer starts in whatever state earlier tests left, so the checks are relative
			// to it and the second tap restores it.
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
			ListView rows = Tab(main, Global.PageType.ARTIST_CATEGORY).ListView;
			List<MusicData> artists = Global.Instance.FArtistList;
			int band = artists.FindIndex(m => m.Title == "Band");
			// The first click on Band opens its node, the click at c's index in the artist list
			// plays c, and the last click on Band closes the node.
			rows.PerformItemClick(null, band, 0);
			rows.PerformItemClick(null, artists.FindIndex(m => m.Title == "c"), 0);
			rows.PerformItemClick(null, band, 0);
			Playing("c");
			// With the play tab in front, a long press on the tracking button must switch back to
			// the tab the song was played from.
			pager.CurrentItem = Global.Instance.FragPageList.IndexOf(Global.PageType.PLAY);

			Press(BtnTracking);

			Assert.Equal(Global.PageType.ARTIST_CATEGORY, Global.Instance.FragPageList[pager.CurrentItem]);
			// The tab shown before the test is put back.
			pager.CurrentItem = tab;
			StopPlaying();
		}

		[Fact]
		public void ThePlayingSongsArtworkShowsWhileItsButtonIsOnAndMovesAndGrowsWithTheFinger()
		{
			// a song with a picture in its tags (a PNG of 64 x 64)
			byte[] png = new byte[32];
			new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 64, 0, 0, 0, 64 }.CopyTo(png, 0);
			string song = MusicFiles.Put("Music/Art/g.wav", 2000, "g", "Painter", "Works", "Art");
			using (TagLib.File tags = TagLib.File.Create(song))
			{
				tags.Tag.Pictures = new TagLib.IPicture[] { new TagLib.Picture(new TagLib.ByteVector(png)) };
				tags.Save();
			}
			// The reload is what lets the library see the new file and its picture.
			Tap(BtnReload);
			// The artwork setting is recorded so it can be restored at the end.
			bool on = Global.Instance.FArtworkDisplay;
			if (!on)
				Tap(BtnArtWork);
			Play("g");

			MainActivity main = device.Main;
			Assert.True(RunUntil(() => Field<PopupWindow>(main, "FAlbumArtPopup")?.IsShowing == true));
			PopupWindow artwork = Field<PopupWindow>(main, "FAlbumArtPopup");
			// The popup draws the very bitmap held in FArtwork, not a copy of it.
			Assert.Same(Global.Instance.FArtwork, ((Android.Graphics.Drawables.BitmapDrawable)((ImageView)artwork.ContentView).Drawable).Bitmap);
			View picture = artwork.ContentView;
			int x = artwork.X, y = artwork.Y, size = artwork.Width;
			picture.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 10, 10, 0));
			picture.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Move, 60, 40, 0));
			picture.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, 60, 40, 0));
			// A drag from (10, 10) to (60, 40) moves the popup by exactly (50, 30).
			Assert.Equal((50, 30), (artwork.X - x, artwork.Y - y));
			// the lower right corner makes it bigger, square, up to the screen's width (the screen laid out as a device does)
			main.FindViewById(Resource.Id.root_layout).Layout(0, 0, 1080, 1920);
			int right = artwork.X + size, bottom = artwork.Y + size;
			// The touch starts 5 px inside the corner. A move of 50 across and 30 down grows both
			// sides by 50, so the picture stays square.
			picture.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, right - 5, bottom - 5, 0));
			picture.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Move, right + 45, bottom + 25, 0));
			picture.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Up, right + 45, bottom + 25, 0));
			Assert.Equal((size + 50, size + 50), (artwork.Width, artwork.Height));

			Tap(BtnArtWork);
			// Turning the button off hides the popup and clears the flag.
			Assert.False(artwork.IsShowing);
			Assert.False(Global.Instance.FArtworkDisplay);
			if (on)
				Tap(BtnArtWork);
			StopPlaying();
			System.IO.File.Delete(song);
			Tap(BtnReload);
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
			// Finishing the editor returns to the main activity.
			Assert.Same(device.Main, Host.Activities.Last());
		}

		[Fact]
		public void PropertyButtonShowsThePlayingSong()
		{
			Play("e");
			Tap(BtnProperty);
			PopupWindow info = Field<PopupWindow>(device.Main, "FEvaluatePopup");
			Assert.True(info.IsShowing);
			// The info popup shows the title of the song that is playing.
			Assert.Equal("e", info.ContentView.FindViewById<TextView>(Resource.Id.aguainfo_title).Text);
			info.Dismiss();
			StopPlaying();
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
			// After a button is tapped the extra popup is not showing. The second tap puts
			// tracking back as it was.
			Assert.False(extra.IsShowing);
			Tap(BtnTracking);
		}
	
		static string Tags(ViewGroup row)
		{
			// Lists the ButtonType numbers of a row's tagged buttons, in order.
			return string.Join(",", Children(row).Where(b => b.Tag != null).Select(b => (int)b.Tag));
		}

		[Fact]
		public void AButtonMovedAndTheRowCountsChangedStayAfterARestart()
		{
			MainActivity main = device.Main;
			LinearLayout vertical = main.FindViewById<LinearLayout>(Resource.Id.vertical_buttons);
			LinearLayout horizontal = main.FindViewById<LinearLayout>(Resource.Id.horizonalbuttons);
			View extra = main.FindViewById(Resource.Id.extra_popup_button);
			Assert.Equal("0,1,2,3,4,5,6,7", Tags(vertical));

			extra.PerformLongClick();
			PopupWindow counts = Field<PopupWindow>(main, "FDispButtonSettingPopup");
			Assert.True(counts.IsShowing);
			Assert.Equal("8", counts.ContentView.FindViewById<TextView>(Resource.Id.textVertBtnCount).Text);
			// the rows laid out 100 px a button
			void LayOut()
			{
				// Dragging finds its target from coordinates, and the rows have no real layout
				// here. Giving each button 100 px means y 250 or x 50 falls on a known place.
				for (int i = 0; i < vertical.ChildCount; i++)
					vertical.GetChildAt(i).Layout(0, i * 100, 100, i * 100 + 100);
				for (int i = 0; i < horizontal.ChildCount; i++)
					horizontal.GetChildAt(i).Layout(i * 100, 0, i * 100 + 100, 100);
			}
			// the history button dragged down to the third place of the vertical row
			LayOut();
			vertical.GetChildAt(0).DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 50, 50, 0));
			vertical.DispatchDragEvent(DragEvent.Obtain(DragAction.Location, 50, 250));
			vertical.DispatchDragEvent(DragEvent.Obtain(DragAction.Ended, 50, 250));
			// Button 0 is taken out of the first place and put in at index 2, so 1 and 2 move up.
			Assert.Equal("1,2,0,3,4,5,6,7", Tags(vertical));
			// the first of the horizontal row dragged back to the vertical row's third place, then forward to its own
			LayOut();
			horizontal.GetChildAt(0).DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 50, 50, 0));
			vertical.DispatchDragEvent(DragEvent.Obtain(DragAction.Location, 50, 250));
			// Hovering over the vertical row brings horizontal button 8 in at index 2 and pushes 7
			// out of the vertical row, which still holds eight buttons.
			Assert.Equal("1,2,8,0,3,4,5,6", Tags(vertical));
			horizontal.DispatchDragEvent(DragEvent.Obtain(DragAction.Location, 50, 50));
			horizontal.DispatchDragEvent(DragEvent.Obtain(DragAction.Ended, 50, 50));
			// Moving on to the horizontal row's first place puts every button back in the vertical
			// row as before.
			Assert.Equal("1,2,0,3,4,5,6,7", Tags(vertical));
			// one button less in the vertical row: its last goes to the front of the horizontal row
			counts.ContentView.FindViewById(Resource.Id.VertBtnDown).PerformClick();
			Assert.Equal("7", counts.ContentView.FindViewById<TextView>(Resource.Id.textVertBtnCount).Text);
			Assert.Equal("7,8,9,10,11,12,13,15", Tags(horizontal));
			// A second long press closes the popup, and the arrangement and counts are then found
			// in the preferences.
			extra.PerformLongClick();
			Assert.False(counts.IsShowing);
			Assert.StartsWith("1,2,0,3,4,5,6,7,8,", Device.Preferences.GetString("buttonLocation", null));
			Assert.Equal("7,8,14", Device.Preferences.GetString("buttonCount", null));

			device.Restart();

			main = device.Main;
			// After the restart the vertical row holds the seven buttons that were saved.
			Assert.Equal("1,2,0,3,4,5,6", Tags(main.FindViewById<LinearLayout>(Resource.Id.vertical_buttons)));
			Assert.Equal("7,8,9,10,11,12,13,15", Tags(main.FindViewById<LinearLayout>(Resource.Id.horizonalbuttons)));
			// Removing both preferences before the restart brings back the default arrangement for
			// the tests that follow.
			device.Restart(() => Device.Preferences.Edit().Remove("buttonLocation").Remove("buttonCount").Commit());
			Assert.Equal("0,1,2,3,4,5,6,7", Tags(device.Main.FindViewById<LinearLayout>(Resource.Id.vertical_buttons)));
		}
	
		[Fact]
		public void ExitButtonEndsTheAppAndItsService()
		{
			Play("a");
			Tap(BtnExit);

			// Exit finishes every activity and stops the service. Start brings the app back for
			// the next test.
			Assert.Empty(Host.Activities);
			Assert.Empty(Host.Services);
			device.Start();
		}
	
		[Fact]
		public void ShareButtonSharesThePlayingSong()
		{
			Play("a");
			// The shared text joins the title and the artist with " - ".
			Assert.Contains("a - Band", Shown(() => Tap(BtnShare)));
			StopPlaying();
		}

		[Fact]
		public void ReloadButtonReadsTheLibraryAgain()
		{
			string added = MusicFiles.Put("Music/New/f.wav", 2000, "f", "Newcomer", "Third", "Pop");
			Tap(BtnReload);
			Assert.Contains(Global.Instance.FAllMusicList, m => m.Title == "f");
			System.IO.File.Delete(added);
			// After the file is deleted, a second reload removes the song from the library again.
			Tap(BtnReload);
			Assert.DoesNotContain(Global.Instance.FAllMusicList, m => m.Title == "f");
		}

		[Fact]
		public void RemoteControlButtonSwitchesTheFloatingController()
		{
			bool on = Global.Instance.FRemoteCtrlOn;
			Tap(BtnControl);
			Assert.Equal(!on, Global.Instance.FRemoteCtrlOn);
			Tap(BtnControl);
			Assert.Equal(on, Global.Instance.FRemoteCtrlOn);
		}

		[Fact]
		public void RestoreButtonClosesTheTabsNodesAndItsLongPressReloadsTheLibraryOnOk()
		{
			MainActivity main = device.Main;
			var pager = main.FindViewById<Android.Support.V4.View.ViewPager>(Resource.Id.viewPager);
			int tab = pager.CurrentItem;
			FragmentMusicList artists = Tab(main, Global.PageType.ARTIST_CATEGORY);
			// Clicking Band opens its node, so the artist tab lists Band's songs.
			artists.ListView.PerformItemClick(null, Global.Instance.FArtistList.FindIndex(m => m.Title == "Band"), 0);
			Assert.Contains(artists.CurrentMusicList, m => m.Title == "a");
			Tap(BtnRestore);
			// Restore closes the node, leaving only the artists.
			Assert.Equal("Band,Other", string.Join(",", artists.CurrentMusicList.Select(m => m.Title).OrderBy(t => t)));
			pager.CurrentItem = tab;

			string added = MusicFiles.Put("Music/New/f.wav", 2000, "f", "Newcomer", "Third", "Pop");
			Press(BtnRestore);
			AlertDialog ask = (AlertDialog)Host.Dialogs.Last();
			// -1 is the AlertDialog's positive button, so this answers yes to the reload question.
			ask.GetButton(-1).PerformClick();
			Run();
			Assert.False(ask.IsShowing);
			Assert.Contains(Global.Instance.FAllMusicList, m => m.Title == "f");
			System.IO.File.Delete(added);
			Tap(BtnReload);
		}

		[Fact]
		public void ColourEditorButtonsLongPressSetsTheColourChanger()
		{
			Play("a");
			Press(BtnEditor);
			PopupWindow changer = Field<PopupWindow>(device.Main, "FColorChangerSettingPopup");
			Assert.True(changer.IsShowing);
			changer.ContentView.FindViewById(Resource.Id.ColorChangerModeMusic).PerformClick();
			Slide(changer.ContentView.FindViewById<SeekBar>(Resource.Id.ColorChangerTimes), 1);
			changer.Dismiss();
			// The music mode is stored as 2. The slider at 1 gives 2 times, so the pattern changes
			// every second song.
			Assert.Equal((2, 2), (Field<int>(device.Main, "FColorChangeMode"), Field<int>(device.Main, "FColorChangeTimes")));

			// every second song the next pattern of the list (after the last the first), as chosen in the colour setting
			List<int> patterns = LMZaColor.Load().Select(m => m.PatternID).ToList();
			int first = patterns.IndexOf(Global.Instance.FLMZaColor.PatternID);
			Play("b");
			// b is the first song after the change, so the pattern stays. c is the second, so it
			// moves on one.
			Assert.Equal(patterns[first], Global.Instance.FLMZaColor.PatternID);
			Play("c");
			Assert.Equal(patterns[(first + 1) % patterns.Count], Global.Instance.FLMZaColor.PatternID);
			// The pattern reached is also saved in the key_ColorPattern preference.
			Assert.Equal(patterns[(first + 1) % patterns.Count], LMZaColor.GetClassColorPatternSet(Device.Preferences.GetString("key_ColorPattern", null)).PatternID);
			StopPlaying();

			// at start-up: the next one at each start of the app
			changer.ContentView.FindViewById(Resource.Id.ColorChangerModeStartup).PerformClick();
			device.Restart();
			// Startup mode moves one more pattern on at the restart.
			Assert.Equal(patterns[(first + 2) % patterns.Count], Global.Instance.FLMZaColor.PatternID);
			Assert.Equal(LMZaColor.Load()[(first + 2) % patterns.Count].ColorPanelTitle, device.Main.FindViewById<TextView>(Resource.Id.panel_title).CurrentTextColor);
			// The change mode, the times and the first pattern are reset for the tests that
			// follow.
			device.Restart(() => Device.Preferences.Edit().PutInt("colorChangeMode", 0).PutInt("colorChangeTimes", 1).PutString("key_ColorPattern", LMZaColor.LMZaColorSetting[0]).Commit());
		}
	
		[Fact]
		public void TheAnalyserButtonStopsAndStartsTheVisualiser()
		{
			Assert.True(Global.Instance.FVisualizerFlag);
			View area = device.Main.FindViewById(Resource.Id.visualizer_frame);
			Tap(BtnSpeana);
			Assert.Equal(ViewStates.Gone, area.Visibility);
			// Turning the analyser off drops the visualiser object and saves false.
			Assert.Null(Global.Instance.FVS);
			Assert.False(Device.Preferences.GetBoolean("visualizer", true));

			Tap(BtnSpeana);
			Assert.Equal(ViewStates.Visible, area.Visibility);
			Assert.True(Global.Instance.FVS.Enabled);
			// Turning it back on makes a new, enabled visualiser and puts the analyser view back
			// in the frame.
			Assert.Contains(Global.Instance.FSpeAna, Enumerable.Range(0, ((ViewGroup)area).ChildCount).Select(i => ((ViewGroup)area).GetChildAt(i)));
			Assert.True(Device.Preferences.GetBoolean("visualizer", false));
		}

		[Fact]
		public void TheAnalysersLongPressSetsItsBarsAndKindForThePattern()
		{
			MainActivity main = device.Main;
			main.FindViewById(Resource.Id.visualizer_frame).PerformLongClick();
			PopupWindow popup = Field<PopupWindow>(main, "FSpeanaSettingPopup");
			Assert.True(popup.IsShowing);
			View view = popup.ContentView;
			int bars = Field<int>(main, "FSpeanaBarNumber"), hold = Field<int>(main, "FSpeanaPeakHold");
			// The array is indexed by the peak-hold value, so holds[hold] gives the original
			// setting back at the end.
			int[] holds = { Resource.Id.Panel_SpeanaSetting_PeakHoldOff, Resource.Id.Panel_SpeanaSetting_PeakHoldFix, Resource.Id.Panel_SpeanaSetting_PeakHoldVar };
			Assert.Equal(bars + "/128", view.FindViewById<TextView>(Resource.Id.Panel_SpeanaSetting_BarNumber_Text).Text);
			// The bar count is the slider value plus 8, so 20 gives 28 bars; the restore uses bars
			// - 8 for the same reason.
			Slide(view.FindViewById<SeekBar>(Resource.Id.Panel_SpeanaSetting_BarNumber), 20);
			Click(view.FindViewById(Resource.Id.Panel_SpeanaSetting_Rain));
			Click(view.FindViewById(holds[0]));
			popup.Dismiss();

			PanelSetting setting = Global.Instance.FLMZaPanelSetting.GetSetting(Global.Instance.FLMZaColor.PatternID);
			// The settings are stored for the current colour pattern: 28 bars, the Rain kind as 2,
			// and no peak hold as 0.
			Assert.Equal((28, 2, 0), (setting.SpeanaBarNumber, setting.SpeanaType, setting.PeakHold));
			Assert.True(Global.Instance.FVS.Enabled);

			// The analyser takes the bars and keeps no peak from a loud capture.
			byte[] loud = new byte[Global.Instance.FVS.CaptureSize];
			System.Array.Fill(loud, (byte)100);
			// The sampling rate is given in millihertz, as Android's visualiser uses, so 44100000
			// means 44.1 kHz.
			Field<OnDataCaptureListener>(main, "FCaptureListener").OnFftDataCapture(Global.Instance.FVS, loud, 44100000);
			// Every bin at 100 fills all 28 bars to LEVEL_MAX. With peak hold off, all the peaks
			// stay at 0.
			Assert.Equal(Enumerable.Repeat(SpectrumAnalyzerSurfaceView.LEVEL_MAX, 28), Global.Instance.FSpeAna.Levels);
			Assert.Equal(new int[28], Global.Instance.FSpeAna.Peaks);

			// The long press shows the same popup again, and the original bars, kind and peak hold
			// are put back.
			main.FindViewById(Resource.Id.visualizer_frame).PerformLongClick();
			Slide(view.FindViewById<SeekBar>(Resource.Id.Panel_SpeanaSetting_BarNumber), bars - 8);
			Click(view.FindViewById(Resource.Id.Panel_SpeanaSetting_Normal));
			Click(view.FindViewById(holds[hold]));
			popup.Dismiss();
		}
	
		[Fact]
		public void ThePanelShowsTheLogoThePlayStatusTheClockAndTheBattery()
		{
			MainActivity main = device.Main;
			TextView status = main.FindViewById<TextView>(Resource.Id.play_status), clock = main.FindViewById<TextView>(Resource.Id.panel_clock);
			View logo = main.FindViewById(Resource.Id.panel_lmza_icon);
			Assert.Equal(ViewStates.Visible, logo.Visibility);
			// The version label is "Ver." followed by a line break, a space and the package's
			// version name.
			Assert.Equal("Ver.\n " + main.PackageManager.GetPackageInfo(main.PackageName, 0).VersionName, main.FindViewById<TextView>(Resource.Id.panel_lmza).Text);
			Assert.True(RunUntil(() => status.Text == "=PAUSE" && clock.Text != ""));
			// Either this minute or the previous one is accepted, since the minute may turn
			// between the panel's update and this check.
			Assert.Contains(clock.Text, new[] { DateTime.Now.AddMinutes(-1).ToString("HH:mm"), DateTime.Now.ToString("HH:mm") });
			Assert.Equal("100%", main.FindViewById<TextView>(Resource.Id.panel_battery).Text);

			Play("a");
			Assert.True(RunUntil(() => status.Text == ">PLAY"));
			StopPlaying();
			Assert.True(RunUntil(() => status.Text == "=PAUSE"));

			// hidden while another screen is in front
			Click(Field<ImageButton>(main, "FBtnSetting"));
			// When the settings screen is in front, the logo and the status are made invisible.
			Assert.Equal(ViewStates.Invisible, logo.Visibility);
			Assert.Equal(ViewStates.Invisible, status.Visibility);
			Host.Activities.Last().Finish();
			Run();
			// They show again once the other activity finishes.
			Assert.Equal(ViewStates.Visible, logo.Visibility);
		}
	
		[Fact]
		public void TheHelperMarksTheScreenAndAMarkTappedExplainsItsPart()
		{
			MainActivity main = device.Main;
			Click(main.FindViewById(Resource.Id.helper_button));
			Assert.Contains(main.GetString(Resource.String.HelpNotice), device.Screen.ToString());
			PopupWindow helper = Field<PopupWindow>(main, "FHelperPopup");
			Assert.True(helper.IsShowing);
			Assert.True(Global.Instance.FHelperMode);
			// The helper also makes the window fullscreen.
			Assert.NotEqual(0, (int)(main.Window.Attributes.Flags & WindowManagerFlags.Fullscreen));
			// the extra buttons are on the screen (and marked) while the helper shows
			Assert.Equal(Field<GridLayout>(main, "FExtraButtonLayout"), main.FindViewById<LinearLayout>(Resource.Id.panel_popup).GetChildAt(0));
			ViewGroup marks = helper.ContentView.FindViewById<ViewGroup>(Resource.Id.PopLayout);
			// Each mark carries its HelperID in Tag, which is how the one for 設定 is found.
			View settingMark = Enumerable.Range(0, marks.ChildCount).Select(i => marks.GetChildAt(i)).Single(m => (int)m.Tag == (int)MainActivity.HelperID.設定);

			Click(settingMark);
			PopupWindow help = Field<PopupWindow>(main, "FHelperContentsPopup");
			Assert.True(help.IsShowing);
			// The help text is the Helpers array entry at that HelperID's number.
			Assert.Equal(main.Resources.GetStringArray(Resource.Array.Helpers)[(int)MainActivity.HelperID.設定], help.ContentView.FindViewById<TextView>(Resource.Id.HelpText).Text);
			help.Dismiss();
			helper.Dismiss();

			Assert.False(Global.Instance.FHelperMode);
			Assert.Equal(0, main.FindViewById<LinearLayout>(Resource.Id.panel_popup).ChildCount);
			// Closing the helper empties panel_popup and puts the grid back as the extra popup's
			// content.
			Assert.Same(Field<GridLayout>(main, "FExtraButtonLayout"), Field<PopupWindow>(main, "FExtraButtonPopup").ContentView);
		}
	
		[Fact]
		public void ASavedArrangementIsRepairedAtStartAndTooManyButtonsInTheRowsFallBackToTheDefaultCounts()
		{
			device.Restart(() => Device.Preferences.Edit().PutString("buttonLocation", "2,2,99,x,0,1").PutString("buttonCount", "20,20,0").Commit());

			// Reading the saved arrangement keeps each valid number once in its first place and
			// drops 99, "x" and the second 2, giving 2,0,1. The remaining types follow in order.
			Assert.Equal("2,0,1,3,4,5,6,7", Tags(device.Main.FindViewById<LinearLayout>(Resource.Id.vertical_buttons)));
			// Range(3, 26) is 3 to 28, so the repaired arrangement holds all 29 types.
			Assert.Equal("2,0,1," + string.Join(",", Enumerable.Range(3, 26)), Global.Instance.FButtonLocation);
			// Counts of 20 and 20 do not fit, so the default 8,8,13 is used.
			Assert.Equal("8,8,13", Global.Instance.FBtnCount);
			device.Restart(() => Device.Preferences.Edit().Remove("buttonLocation").Remove("buttonCount").Commit());
		}

		[Fact]
		public void TheRowCountsStayWithinTheirLimitsAndTheirPopupMovesWithItsBar()
		{
			MainActivity main = device.Main;
			View extra = main.FindViewById(Resource.Id.extra_popup_button);
			extra.PerformLongClick();
			View counts = Field<PopupWindow>(main, "FDispButtonSettingPopup").ContentView;
			void Press(int button, int times)
			{
				for (int i = 0; i < times; i++)
					counts.FindViewById(button).PerformClick();
			}
			string Counts() => counts.FindViewById<TextView>(Resource.Id.textVertBtnCount).Text + "," + counts.FindViewById<TextView>(Resource.Id.textHorizBtnCount).Text;

			// The presses run past the limits. Four downs stop the vertical row at 5, two ups stop
			// the horizontal row at 9, and ten ups stop the vertical row at 14. Six downs then
			// give 8, five downs stop the horizontal row at 5, and three ups bring it to 8.
			Press(Resource.Id.VertBtnDown, 4);
			Press(Resource.Id.HorizBtnUp, 2);
			Assert.Equal("5,9", Counts());
			Press(Resource.Id.VertBtnUp, 10);
			Assert.Equal("14,9", Counts());
			Press(Resource.Id.VertBtnDown, 6);
			Press(Resource.Id.HorizBtnDown, 5);
			Assert.Equal("8,5", Counts());
			Press(Resource.Id.HorizBtnUp, 3);
			// the popup moves with its top bar
			PopupWindow popup = Field<PopupWindow>(main, "FDispButtonSettingPopup");
			int x = popup.X, y = popup.Y;
			View bar = counts.FindViewById(Resource.Id.BtnSettingTopBar);
			bar.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, x + 10, y + 10, 0));
			bar.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Move, x + 60, y + 40, 0));
			// The bar drag from (x + 10, y + 10) to (x + 60, y + 40) moves the popup by (50, 30).
			Assert.Equal((x + 50, y + 30), (popup.X, popup.Y));
			extra.PerformLongClick();
			// Closing the popup with the long press saves the counts as 8,8,13.
			Assert.Equal("8,8,13", Device.Preferences.GetString("buttonCount", null));
		}
	}
}
