using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Widget;
using Looper = Android.OS.Looper;
using RepeatType = LMZa.LMZaMediaPlayerService.RepeatType;
using Xunit;

namespace LMZa.Tests
{
	// Playback: tapping a song, the panel's buttons and seek bar, a song's end and the list's end in each repeat
	// mode, shuffle; MDX (setting, scan, playing through the driver, the failed list); the equalizer popup; speed
	// and pitch, digest play, sleep timer, alarm; headphones, media buttons, other apps' sounds, the app's VIEW
	// broadcast, the notification and its buttons, the floating controller; the rules they rest on.
	[Collection("Device")]
	public class PlaybackTests
	{
		readonly Device device;

		public PlaybackTests(Device device)
		{
			this.device = device;
		}

		static LMZaMediaPlayerService Service => Global.Instance.FLMZaPlayer;

		MainActivity Main => device.Main;

		T Field<T>(string name)
		{
			return Ui.Field<T>(Main, name);
		}

		void Click(string button)
		{
			Field<ImageButton>(button).PerformClick();
		}

		string Text(int id)
		{
			return Main.FindViewById<TextView>(id).Text;
		}

		// Shows a library tab, runs the test on it, then closes the categories it opened and shows the tab shown before.
		void OnTab(int type, Action<FragmentMusicList> test)
		{
			ViewPager pager = Main.FindViewById<ViewPager>(Resource.Id.viewPager);
			int shown = pager.CurrentItem;
			FragmentMusicList tab = Ui.Tab(Main, type);
			// Rows with Flag set are open. Only categories closed now and open after the test get
			// closed again.
			var closed = tab.CurrentMusicList.Where(m => m.DataType == MusicDataType.Category && !m.Flag).ToList();
			try
			{
				test(tab);
			}
			finally
			{
				foreach (MusicData opened in closed.Where(m => m.Flag && tab.CurrentMusicList.Contains(m)))
				{
					Tap(tab, m => m == opened);
				}
				pager.CurrentItem = shown;
			}
		}

		static void Tap(FragmentMusicList tab, Func<MusicData, bool> row)
		{
			int position = tab.CurrentMusicList.FindIndex(m => row(m));
			Assert.True(position >= 0);
			// The data index serves as position and id. No view is needed.
			tab.ListView.PerformItemClick(null, position, position);
		}

		// Runs the main loop until the condition holds (fails after the time).
		void RunUntil(Func<bool> done, double seconds = 5)
		{
			// The message carries the player's and screen's state for a timeout.
			Assert.True(Ui.RunUntil(done, seconds), "timed out: " + Service.PlayData?.Title + (Service.IsPlaying ? " playing" : " not playing") + (Service.Ready ? "" : " (not ready)") + (Global.Instance.FTimer == null ? ", the panel stands" : "") + ", on top: " + Host.Activities.Last().GetType().Name + (Host.Activities.Last() == Main ? "" : " (another)"));
		}

		// The play/pause button's image: FBtnImagePlay (paused) or FBtnImagePause (playing).
		bool PlayButtonShows(string image)
		{
			// The button's image is compared by object with the field that holds the image.
			return Field<ImageButton>("FBtnPlayPause").Drawable == Field<Android.Graphics.Drawables.Drawable>(image);
		}

		static bool Playing(string title)
		{
			// Ready must hold, so a song still being made ready does not count.
			return Service.Ready && Service.IsPlaying && Service.PlayData?.Title == title;
		}

		// The songs of a folder of the device, played from the given one as the folder tab's menu plays them.
		void PlayFolder(string folder, string title, RepeatType repeat = RepeatType.NoRepeat)
		{
			var list = (List<MusicData>)Device.Call(Main, "GetDirMusicList", device.Music + "/" + folder, false);
			// Sorted by ordinal title, so a title's index is fixed.
			list.Sort((x, y) => string.CompareOrdinal(x.Title, y.Title));
			Service.RepeatMode = repeat;
			Device.Call(Main, "playCurrentListPosMusic", list, list.FindIndex(m => m.Title == title), true, 0, true);
			RunUntil(() => Playing(title) && PlayButtonShows("FBtnImagePause"));
		}

		// Leaves the player as the tests found it: paused, repeating as the app's setting says.
		void Stop()
		{
			Service.Pause(true);
			// PlayFolder may have changed the mode; this restores the app's setting.
			Service.RepeatMode = Global.Instance.FRepeatMode;
			// A song that never got ready does not change the button, so !Ready is enough.
			RunUntil(() => !Service.IsPlaying && (!Service.Ready || PlayButtonShows("FBtnImagePlay")));
			// what the player still has to say (a seek done, ...) is said now, as the app's loop never stands
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(100));
		}

		[Fact]
		public void TappingASongInALibraryTabPlaysItAndThePanelShowsIt()
		{
			OnTab((int)Categories.Artist, artists =>
			{
				Tap(artists, m => m.DataType == MusicDataType.Category && m.Title == "Other");
				Tap(artists, m => m.Title == "e");
			});
			// The panel pads the title with two spaces.
			RunUntil(() => Playing("e") && Text(Resource.Id.panel_title) == "  e");
			Assert.Equal("Other", Text(Resource.Id.panel_artist));
			Assert.Equal("00:02", Text(Resource.Id.panel_duration));
			// "e" is the second of Other's two songs.
			Assert.Equal("2/2", Text(Resource.Id.panel_playposition));
			RunUntil(() => Text(Resource.Id.panel_playtime) == "00:01");
			Assert.Equal(">PLAY", Text(Resource.Id.play_status));
			Stop();
		}

		[Fact]
		public void ThePlayPauseButtonPausesAndGoesOn()
		{
			PlayFolder("Band", "b");
			Click("FBtnPlayPause");
			RunUntil(() => !Service.IsPlaying && Text(Resource.Id.play_status) == "=PAUSE");
			// the sound fades out for half a second, then the player stands
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(700));
			// After the fade, the position must stand still for 300 ms.
			int at = Service.CurrentPosition;
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(300));
			Assert.Equal(at, Service.CurrentPosition);
			Click("FBtnPlayPause");
			RunUntil(() => Service.IsPlaying && Text(Resource.Id.play_status) == ">PLAY");
			Assert.Equal("b", Service.PlayData.Title);
			Stop();
		}

		[Fact]
		public void NextAndPreviousButtonsMoveInTheList()
		{
			PlayFolder("Band", "a");
			Click("FBtnNext");
			RunUntil(() => Playing("b"));
			Click("FBtnPrev");
			RunUntil(() => Playing("a"));
			// Prev on the first song, within its first seconds, wraps to the last one.
			Click("FBtnPrev");
			RunUntil(() => Playing("b"));
			Stop();
		}

		[Fact]
		public void TheSeekBarAndTheFastForwardAndRewindButtonsMoveInTheSong()
		{
			// 30 seconds long, so one fast-forward span fits inside it.
			string file = MusicFiles.Put("Music/Long/long.wav", 30000, "long", "Long", "Long", "Long");
			// The library sees the new file only after a reload.
			Main.ReloadMusicData();
			try
			{
				PlayFolder("Long", "long");
				Click("FBtnFF");
				// FF jumps FFSpan seconds; the extra 500 ms allows for play since.
				Assert.InRange(Service.CurrentPosition, Service.FFSpan * 1000, Service.FFSpan * 1000 + 500);
				RunUntil(() => Text(Resource.Id.panel_playtime) == "00:" + Service.FFSpan.ToString("00"));
				Click("FBtnRW");
				Assert.InRange(Service.CurrentPosition, 0, 1000);

				SeekBar seek = Main.FindViewById<SeekBar>(Resource.Id.progress);
				Assert.Equal(30, seek.Max);
				// 300 px wide for the 30-second bar: x = 200 is 200 / 300 × 30 = 20 s.
				seek.Layout(0, 0, 300, 20);
				seek.DispatchTouchEvent(Android.Views.MotionEvent.Obtain(0, 0, Android.Views.MotionEventActions.Down, 100, 10, Android.Views.MetaKeyStates.None));
				seek.DispatchTouchEvent(Android.Views.MotionEvent.Obtain(0, 0, Android.Views.MotionEventActions.Move, 200, 10, Android.Views.MetaKeyStates.None));
				// The time shows while dragging; the seek happens only on Up.
				Assert.Equal("00:20", Text(Resource.Id.panel_playtime));
				seek.DispatchTouchEvent(Android.Views.MotionEvent.Obtain(0, 0, Android.Views.MotionEventActions.Up, 200, 10, Android.Views.MetaKeyStates.None));
				Assert.InRange(Service.CurrentPosition, 20000, 20500);
				RunUntil(() => Service.IsPlaying);
			}
			finally
			{
				Stop();
				File.Delete(file);
				// The reload brings the library back to the five songs.
				Main.ReloadMusicData();
			}
		}

		[Fact]
		public void TheRepeatButtonGoesThroughTheModes()
		{
			RepeatType mode = Global.Instance.FRepeatMode;
			var seen = new List<RepeatType>();
			for (int i = 0; i < 3; i++)
			{
				Click("FBtnRepeat");
				Assert.Equal(Global.Instance.FRepeatMode, Service.RepeatMode);
				seen.Add(Service.RepeatMode);
			}
			Assert.Equal(mode, Service.RepeatMode);
			Assert.Equal(3, seen.Distinct().Count());
			// RepeatAll is followed by Repeat1 in the cycle. Index 3 wraps to 0.
			Assert.Equal(RepeatType.Repeat1, seen[seen.IndexOf(RepeatType.RepeatAll) + 1 == 3 ? 0 : seen.IndexOf(RepeatType.RepeatAll) + 1]);
		}

		[Fact]
		public void ASongThatEndsMovesToTheNext()
		{
			PlayFolder("Other", "d");
			// "d" is 2 s long, so 4 s is enough for the move.
			RunUntil(() => Playing("e"), 4);
			// The panel may lag the player; RunPanel waits for it.
			Assert.Equal("  e", Text(Resource.Id.panel_title) == "  e" ? "  e" : RunPanel("  e"));
			Stop();
		}

		string RunPanel(string title)
		{
			RunUntil(() => Text(Resource.Id.panel_title) == title);
			return title;
		}

		[Theory]
		[InlineData(RepeatType.RepeatAll, "d", true)]
		[InlineData(RepeatType.Repeat1, "e", true)]
		[InlineData(RepeatType.NoRepeat, "e", false)]
		public void AtTheEndOfTheListTheRepeatModeSaysWhatPlays(RepeatType repeat, string then, bool playing)
		{
			PlayFolder("Other", "e", repeat);
			RunUntil(() => Service.CurrentPosition > 0);
			int position = Service.CurrentPosition;
			// The end is reached when the position drops (a restart or the next song) or play
			// stops.
			RunUntil(() => Service.CurrentPosition < position || !Service.IsPlaying, 4);
			// Gives the player time to settle on what the mode chose.
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(800));
			Assert.Equal(then, Service.PlayData.Title);
			Assert.Equal(playing, Service.IsPlaying);
			Stop();
		}

		[Fact]
		public void TheShuffleButtonPlaysTheTabsSongsInAnotherOrder()
		{
			List<string> songs = null;
			OnTab((int)Categories.Artist, artists =>
			{
				// Band is opened only if closed; OnTab closes it again.
				if (!artists.CurrentMusicList.Exists(m => m.Title == "a"))
				{
					Tap(artists, m => m.DataType == MusicDataType.Category && m.Title == "Band");
				}
				songs = artists.CurrentMusicList.Where(m => m.DataType == MusicDataType.MediaStoreMusic).Select(m => m.Title).OrderBy(t => t).ToList();
				Click("FBtnRandom");
			});
			Assert.True(Global.Instance.FShufflePlay);
			// Same songs, sorted on both sides, because the order is random.
			Assert.Equal(songs, Global.Instance.FCurrentPlayList.Select(m => m.Title).OrderBy(t => t));
			RunUntil(() => Playing(Global.Instance.FCurrentPlayList[0].Title));
			Assert.Equal(Android.Views.ViewStates.Visible, Field<ImageView>("FPanelIcon2").Visibility);
			// Shuffle off and its icon hidden, so later tests see it off.
			Global.Instance.FShufflePlay = false;
			Field<ImageView>("FPanelIcon2").Visibility = Android.Views.ViewStates.Invisible;
			Stop();
		}

		// An MDX file: title, CR LF, EOF, PDX name, then the data's offsets and 16 tracks (tempo, a rest, end).
		static string Mdx(string relativePath, string title)
		{
			string path = Path.Combine(Host.ExternalStorage, relativePath);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			// Code page 932 bytes, then the 0 that ends an empty PDX name.
			var data = new List<byte>(System.Text.Encoding.GetEncoding(932).GetBytes(title + "\r\n\x1a"));
			data.Add(0);
			var body = new List<byte> { 0, 0 };
			for (int i = 0; i < 16; i++)
			{
				// The 2 bytes plus 32 offset bytes make 34. Each track takes 5 bytes: track 0 at
				// 34, track 15 at 109, high byte first.
				int offset = 34 + i * 5;
				body.Add((byte)(offset >> 8));
				body.Add((byte)offset);
			}
			for (int i = 0; i < 16; i++)
			{
				body.AddRange(new byte[] { 0xff, 200, 0x7f, 0xf1, 0x00 });
			}
			data.AddRange(body);
			File.WriteAllBytes(path, data.ToArray());
			return path;
		}

		static ListView List(Android.Support.V4.App.DialogFragment dialog, int id)
		{
			return dialog.Dialog.FindViewById<ListView>(id);
		}

		static void TapRow<T>(ListView list, Func<T, bool> row)
		{
			var adapter = (Android.Widget.BaseAdapter<T>)list.Adapter;
			int position = Enumerable.Range(0, adapter.Count).First(i => row(adapter[i]));
			list.PerformItemClick(null, position, position);
		}

		// Opens the MDX setting (the MDX button), picks the device's MDX folder in its folder dialog, lets the scan
		// run, shows MDX songs in the genre tab, closes the setting.
		MDXSetting ScanMdx()
		{
			Click("FBtnMDX");
			// The setting dialog appears once the loop runs.
			Looper.MainLooper.RunUntilIdle();
			MDXSetting setting = Global.Instance.FMDXDialog;
			setting.Dialog.FindViewById<Button>(Resource.Id.btnSelectMDXDir).PerformClick();
			Looper.MainLooper.RunUntilIdle();
			MainActivity.FileDialog files = MainActivity.FFileDialog;
			ListView rows = files.Dialog.FindViewById<ListView>(Resource.Id.file_dmllistview);
			// Goes to the storage root, then into its MDX folder.
			TapRow<MainActivity.FileDialogData>(rows, d => d.path == Host.ExternalStorage);
			TapRow<MainActivity.FileDialogData>(rows, d => d.name == "MDX");
			files.Dialog.FindViewById<Button>(Resource.Id.file_dml_okbtn).PerformClick();
			// The scan runs in the background.
			RunUntil(() => Global.Instance.FMdxScanTask.ScanFinished);
			return setting;
		}

		void RemoveMdx()
		{
			Stop();
			foreach (string f in new[] { "MDXEnable", "MDXData", "MDXRootPath", "MDXError", "MDXErrorData" })
			{
				File.Delete(Device.AppFile(f));
			}
			// Together with the app files above, this leaves the app without MDX state.
			Directory.Delete(Path.Combine(Host.ExternalStorage, "MDX"), true);
			Main.ReloadMusicData();
		}

		[Fact]
		public void MdxFilesFoundByTheScanPlayThroughTheDriverAndMoveOnAtTheirEnd()
		{
			Mdx("MDX/Game/one.mdx", "一曲目");
			Mdx("MDX/Game/two.mdx", "二曲目");
			try
			{
				MDXSetting setting = ScanMdx();
				// One line per scanned file.
				Assert.Equal(2, File.ReadAllLines(Device.AppFile("MDXData")).Length);
				Assert.True(setting.Dialog.FindViewById<CheckBox>(Resource.Id.chkMDXEnable).Checked);
				// The genre tab shows MDX songs only with this ticked.
				setting.Dialog.FindViewById<CheckBox>(Resource.Id.chkMDXGenreEnable).Checked = true;
				setting.Dismiss();
				Looper.MainLooper.RunUntilIdle();

				OnTab((int)Categories.Genre, genres =>
				{
					Tap(genres, m => m.DataType == MusicDataType.Category && m.Title == "MDX");
					Tap(genres, m => m.Title == "一曲目");
				});
				RunUntil(() => Playing("一曲目") && Text(Resource.Id.panel_title) == "  一曲目");
				Assert.StartsWith("MDX", Text(Resource.Id.panel_attribute));
				Assert.Equal(Android.Views.ViewStates.Visible, Field<ImageView>("FX68PanelIcon").Visibility);

				// 300 ms before the end, so the end comes within the 3 s.
				Service.Seek(Service.Duration - 300);
				RunUntil(() => Playing("二曲目"), 3);
			}
			finally
			{
				RemoveMdx();
			}
		}

		[Fact]
		public void AnMdxSongThatHungTheDriverIsListedAsFailedAndCanBeTakenBack()
		{
			string one = Mdx("MDX/Game/one.mdx", "一曲目");
			Mdx("MDX/Game/two.mdx", "二曲目");
			try
			{
				ScanMdx().Dismiss();
				Looper.MainLooper.RunUntilIdle();
				// the service notes the MDX song it starts; a run that hung in the driver leaves the note behind
				string line = File.ReadAllLines(Device.AppFile("MDXData")).Single(l => l.Contains(one));
				// The note is the song's line from MDXData.
				File.WriteAllText(Device.AppFile("MDXError"), line);
				Main.ReloadMusicData();
				Assert.DoesNotContain(Global.Instance.FAllMusicList, m => m.Title == "一曲目");
				Assert.Contains(Global.Instance.FAllMusicList, m => m.Title == "二曲目");
				// The reload moves the noted song to the failed list and deletes the note.
				Assert.False(File.Exists(Device.AppFile("MDXError")));

				Click("FBtnMDX");
				Looper.MainLooper.RunUntilIdle();
				MDXSetting setting = Global.Instance.FMDXDialog;
				setting.Dialog.FindViewById<Button>(Resource.Id.BtnErrorMDX).PerformClick();
				Looper.MainLooper.RunUntilIdle();
				MDXErrorData errors = Global.Instance.FMDXErrorData;
				ListView rows = errors.Dialog.FindViewById<ListView>(Resource.Id.SolleVelMdxErr);
				Assert.Equal(1, rows.Adapter.Count);
				TapRow<MDXError>(rows, e => e.path == one && e.title == "一曲目");
				errors.Dialog.FindViewById<Button>(Resource.Id.SolleVelMdxErrBtn).PerformClick();
				Assert.Equal(0, rows.Adapter.Count);
				errors.Dismiss();
				setting.Dismiss();
				Looper.MainLooper.RunUntilIdle();
				Assert.Contains(Global.Instance.FAllMusicList, m => m.Title == "一曲目");
				Assert.Empty(File.ReadAllLines(Device.AppFile("MDXErrorData")));
			}
			finally
			{
				RemoveMdx();
			}
		}

		[Fact]
		public void TheMdxLoopAndVolumeAreKeptAndReachThePlayer()
		{
			Mdx("MDX/Game/one.mdx", "一曲目");
			try
			{
				MDXSetting setting = ScanMdx();
				Assert.Equal(Main.GetString(Resource.String.enableMDX), setting.Dialog.FindViewById<CheckBox>(Resource.Id.chkMDXEnable).Text);
				foreach (int id in new[] { Resource.Id.SeekLoop, Resource.Id.SeekVolume })
				{
					SeekBar seek = setting.Dialog.FindViewById<SeekBar>(id);
					seek.Max = 10;
					// Max 10 at 100 px wide: x = 30 gives 3.
					Touch(seek, 30);
				}
				Assert.Equal("Loop:3", setting.Dialog.FindViewById<TextView>(Resource.Id.textLoop).Text);
				Assert.Equal("MasterVolume:3", setting.Dialog.FindViewById<TextView>(Resource.Id.textVolume).Text);
				// The first three lines of MDXEnable: enabled, loop, volume.
				Assert.Equal(new[] { "true", "3", "3" }, File.ReadAllLines(Device.AppFile("MDXEnable")).Take(3));
				Assert.Equal(3, Service.MDXLoop);
				setting.Dismiss();
				Looper.MainLooper.RunUntilIdle();
				// the next start's player takes the loop from the file
				device.Restart(Device.EndProcess);
				// The process ended, so the new player read the loop from the file.
				Assert.Equal(3, Service.MDXLoop);
			}
			finally
			{
				Service.MDXLoop = 2;
				Service.MDXVolume = 1;
				RemoveMdx();
			}
		}

		// The equalizer popup (the EQ button), run by the test and closed again; unless kept, with no preset in use.
		void WithEqualizer(Action<Spinner, SeekBar[]> test, bool keep = false)
		{
			Click("FBtnEQ");
			Assert.Equal(Android.Views.ViewStates.Visible, Main.FindViewById<LinearLayout>(Resource.Id.EqulizerPopupArea).Visibility);
			try
			{
				test(Field<Spinner>("FEQSpinner"), Field<SeekBar[]>("FSeekBars"));
			}
			finally
			{
				if (!keep)
				{
					// Position 0 is no preset.
					Choose(Field<Spinner>("FEQSpinner"), 0);
				}
				Click("FBtnEQ");
			}
			Assert.Equal(Android.Views.ViewStates.Gone, Main.FindViewById<LinearLayout>(Resource.Id.EqulizerPopupArea).Visibility);
			if (!keep)
			{
				Assert.All(Enumerable.Range(0, 5), b => Assert.Equal(0, Service.EQ.GetBandLevel((short)b)));
			}
		}

		// An item picked in a spinner's drop-down: the app hears of it on the next layout.
		static void Choose(Spinner spinner, int position)
		{
			spinner.SetSelection(position);
			Looper.MainLooper.RunUntilIdle();
		}

		static int Progress(short level)
		{
			// Band levels -1500..1500 map to 0..100: -1500 gives 0, 0 gives 50, 200 gives 1700 ×
			// 100 / 3000 = 56.
			return (level + 1500) * 100 / 3000;
		}

		[Fact]
		public void AnEqualizerPresetChosenInThePopupReachesThePlayersEqualizer()
		{
			WithEqualizer((presets, bands) =>
			{
				int jazz = Enumerable.Range(0, presets.Adapter.Count).Single(i => Global.Instance.FEQDataList[i].Name == "Jazz");
				Choose(presets, jazz);
				// Spinner positions are offset by one for "no preset", so Jazz's preset is its
				// position − 1.
				Assert.Equal(jazz - 1, Service.EQ.CurrentPreset);
				Assert.Equal(Progress(Service.EQ.GetBandLevel(0)), bands[0].Progress);
				// Jazz's first band is not flat.
				Assert.NotEqual(50, bands[0].Progress);
			});
		}

		[Fact]
		public void MovingABandMakesTheEqualizerCustom()
		{
			WithEqualizer((presets, bands) =>
			{
				int jazz = Enumerable.Range(0, presets.Adapter.Count).Single(i => Global.Instance.FEQDataList[i].Name == "Jazz");
				Choose(presets, jazz);
				Looper.MainLooper.RunUntilIdle();
				// The right end of the bar is the top level, 1500 (15db). The other bands keep
				// Jazz's values.
				Touch(bands[0], 100);
				Looper.MainLooper.RunUntilIdle();
				// The custom row comes right after the presets.
				Assert.Equal(Global.Instance.FNumberOfPresets + 1, presets.SelectedItemPosition);
				Assert.Equal("1500,200,-200,200,500", Global.Instance.FCustomEQValues);
				Assert.Equal("1500,200,-200,200,500", string.Join(",", Enumerable.Range(0, 5).Select(b => Service.EQ.GetBandLevel((short)b))));
				Assert.Equal("15db", Field<TextView[]>("FSeekValues")[0].Text);
			});
		}

		[Fact]
		public void TheEqualizerSwitchKeepsAPresetForThePlayingSongAlone()
		{
			PlayFolder("Band", "a");
			RunUntil(() => Global.Instance.FCurrentPlayData?.Title == "a");
			long a = Service.PlayData.ID;
			int rock = 0;
			WithEqualizer((presets, bands) =>
			{
				SwitchCompat own = Main.FindViewById<SwitchCompat>(Resource.Id.EQSwitch);
				Assert.True(own.Enabled);
				own.Checked = true;
				rock = Enumerable.Range(0, presets.Adapter.Count).Single(i => Global.Instance.FEQDataList[i].Name == "Rock");
				Choose(presets, rock);
				// A song's own equalizer is stored as "P" + spinner position, under the song's ID.
				Assert.Equal("P" + rock, Global.Instance.FLMZaFavorites.GetEqualizer(a));
				Assert.Equal(rock - 1, Service.EQ.CurrentPreset);
			}, true);
			try
			{
				Click("FBtnNext");
				RunUntil(() => Playing("b"));
				// "b" has none of its own, so it plays flat.
				Assert.Equal(0, Global.Instance.FCurrentEQPreset);
				Assert.All(Enumerable.Range(0, 5), b => Assert.Equal(0, Service.EQ.GetBandLevel((short)b)));
				Click("FBtnPrev");
				RunUntil(() => Playing("a"));
				Assert.Equal(rock, Global.Instance.FCurrentEQPreset);
				Assert.Equal(rock - 1, Service.EQ.CurrentPreset);
			}
			finally
			{
				// The switch is taken off while "a" plays, which removes the stored entry.
				RunUntil(() => Global.Instance.FCurrentPlayData?.Title == "a");
				WithEqualizer((presets, bands) =>
				{
					Main.FindViewById<SwitchCompat>(Resource.Id.EQSwitch).Checked = false;
					Assert.Equal("", Global.Instance.FLMZaFavorites.GetEqualizer(a));
				});
				Stop();
			}
		}

		// A setting changed in the settings screen: saved there, read by the app when the screen returns to it.
		void Setting(Action<Android.Content.ISharedPreferencesEditor> change)
		{
			Android.Content.ISharedPreferencesEditor editor = Device.Preferences.Edit();
			change(editor);
			editor.Commit();
			// 9992 is the request code the settings screen returns on.
			Device.Call(Main, "OnActivityResult", 9992, Result.Ok, new Android.Content.Intent());
		}

		// Two songs of a minute in a folder of their own, removed after the test.
		void WithLongSongs(Action test)
		{
			string[] files = { MusicFiles.Put("Music/Long/long.wav", 60000, "long", "Long", "Long", "Long"),
				MusicFiles.Put("Music/Long/long2.wav", 60000, "long2", "Long", "Long", "Long") };
			Main.ReloadMusicData();
			try
			{
				test();
			}
			finally
			{
				Stop();
				Array.ForEach(files, File.Delete);
				Main.ReloadMusicData();
			}
		}

		// A tap on the seek bar (laid out 100 px wide) at x.
		static void Touch(SeekBar seek, int x)
		{
			seek.Layout(0, 0, 100, 20);
			seek.DispatchTouchEvent(Android.Views.MotionEvent.Obtain(0, 0, Android.Views.MotionEventActions.Down, x, 10, Android.Views.MetaKeyStates.None));
			seek.DispatchTouchEvent(Android.Views.MotionEvent.Obtain(0, 0, Android.Views.MotionEventActions.Up, x, 10, Android.Views.MetaKeyStates.None));
		}

		[Fact]
		public void ThePlaybackSpeedAndPitchPopupChangesHowTheSongPlays()
		{
			// "1" turns speed and pitch on; "0" below turns them off.
			Setting(p => p.PutString("key_playbackOption", "1"));
			WithLongSongs(() =>
			{
				PlayFolder("Long", "long");
				RunUntil(() => Text(Resource.Id.panel_attribute_speed) == "x1.0");
				Assert.Equal(Android.Views.ViewStates.Visible, Main.FindViewById<TextView>(Resource.Id.panel_attribute_pitch).Visibility);
				Main.FindViewById<TextView>(Resource.Id.panel_attribute).PerformClick();
				Assert.True(Field<PopupWindow>("FPlaybackParamsPopup").IsShowing);
				// Ten steps take 1.0 to 2.0.
				for (int i = 0; i < 10; i++)
				{
					Click("FSpeedKeyUp");
				}
				Click("FPitchKeyUp");
				Assert.Equal("x2.0", Field<TextView>("FSpeedValue").Text);
				Assert.Equal("x2.0", Text(Resource.Id.panel_attribute_speed));
				Assert.Equal("#+1", Text(Resource.Id.panel_attribute_pitch));
				// One semitone up is 2^(1/12), about 1.0595.
				Assert.Equal(Math.Pow(2, 1 / 12.0), Service.Pitch, 3);
				int at = Service.CurrentPosition;
				Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(500));
				// At x2.0, 500 ms plays about 1000 ms of the song.
				Assert.InRange(Service.CurrentPosition - at, 900, 1300);
				Click("FSpeedKeyReset");
				Click("FPitchKeyReset");
				Assert.Equal(1f, Service.Speed);
				Assert.Equal(1f, Service.Pitch);
				Field<PopupWindow>("FPlaybackParamsPopup").Dismiss();
			});
			Setting(p => p.PutString("key_playbackOption", "0"));
			Assert.Equal(0, Service.EnablePlaybackParams);
		}

		[Fact]
		public void DigestPlayPlaysAPartOfEachSongFromWhereItsSettingSays()
		{
			WithLongSongs(() =>
			{
				Field<ImageButton>("FBtnDigestPlay").PerformLongClick();
				// the period slider runs over the periods offered
				Assert.Equal(Main.Resources.GetStringArray(Resource.Array.DigestValueArray).Length - 1, Field<SeekBar>("FDigestPlayPeriod").Max);
				// From 50% of 60 s starts at 30 s, as asserted below.
				Field<SeekBar>("FDigestPlayFrom").Progress = 50;
				Field<SeekBar>("FDigestPlayTo").Progress = 50;
				Field<SeekBar>("FDigestPlayPeriod").Progress = 1;
				Assert.Equal("50 /100%", Field<TextView>("FDigestPlayFromValue").Text);
				Field<PopupWindow>("FDigestSettingPopup").Dismiss();
				// kept for the next start
				device.Restart();
				// Restart keeps the settings, so the popup reads them back.
				Field<ImageButton>("FBtnDigestPlay").PerformLongClick();
				Assert.Equal((50, 50, 1), (Field<SeekBar>("FDigestPlayFrom").Progress, Field<SeekBar>("FDigestPlayTo").Progress, Field<SeekBar>("FDigestPlayPeriod").Progress));
				Field<PopupWindow>("FDigestSettingPopup").Dismiss();
				Click("FBtnDigestPlay");
				try
				{
					Assert.True(Service.DigestPlay);
					PlayFolder("Long", "long");
					Assert.InRange(Service.CurrentPosition, 30000, 31000);
					// the seconds left of the part
					RunUntil(() => Text(Resource.Id.panel_digest_time) == "9" + Main.GetString(Resource.String.common_seconds));
					// past the part's end (fast forward, not to the song's end) the next song comes
					Click("FBtnFF");
					RunUntil(() => Playing("long2"));
					// off: from the start point to the song's end
					Field<SeekBar>("FDigestPlayPeriod").Progress = 0;
					PlayFolder("Long", "long");
					Looper.MainLooper.RunFor(TimeSpan.FromSeconds(2));
					Assert.True(Playing("long"));
				}
				finally
				{
					Click("FBtnDigestPlay");
					// Back to 0 so the next start has no digest settings.
					Field<SeekBar>("FDigestPlayFrom").Progress = 0;
					Field<SeekBar>("FDigestPlayTo").Progress = 0;
					Field<SeekBar>("FDigestPlayPeriod").Progress = 0;
				}
				Assert.False(Service.DigestPlay);
			});
		}

		[Fact]
		public void TheSleepButtonSetsTheTimeLeftOnThePanelAndCancelsIt()
		{
			// the panel shows the timers once a song is ready
			PlayFolder("Band", "b");
			Click("FBtnSleep");
			// Item 1 sets 15 minutes. Item 0 below cancels, which is -1.
			Ui.Pick(Ui.TopDialog, 1);
			Assert.Equal(15, Service.SleepLastMinute);
			RunUntil(() => Text(Resource.Id.panel_sleep_time) == "15");
			Assert.Equal(Android.Views.ViewStates.Visible, Field<ImageView>("FPanelSleep").Visibility);
			Click("FBtnSleep");
			Ui.Pick(Ui.TopDialog, 0);
			Assert.Equal(-1, Service.SleepLastMinute);
			RunUntil(() => Text(Resource.Id.panel_sleep_time) == "");
			Assert.Equal(Android.Views.ViewStates.Invisible, Field<ImageView>("FPanelSleep").Visibility);
			Stop();
		}

		// Sets the alarm as the user does: the alarm button, a time in its picker, OK.
		void SetAlarm(DateTime time)
		{
			Click("FBtnAlarm");
			var picker = (TimePickerDialog)Ui.TopDialog;
			picker.UpdateTime(time.Hour, time.Minute);
			Ui.Click(picker.GetButton(-1));
		}

		[Fact]
		public void TheAlarmButtonSetsAnAlarmShownOnThePanelAndTakesItOff()
		{
			PlayFolder("Band", "b");
			// Two hours ahead, so it cannot ring during the test. The panel shows H:mm, e.g. 9:05.
			DateTime time = DateTime.Now.AddHours(2);
			SetAlarm(time);
			Assert.True(Service.AlarmON);
			RunUntil(() => Text(Resource.Id.panel_alarm_time) == time.Hour + ":" + time.Minute.ToString("00"));
			Assert.Equal(Android.Views.ViewStates.Visible, Field<ImageView>("FAlarmPanelIcon").Visibility);
			Click("FBtnAlarm");
			Assert.False(Service.AlarmON);
			RunUntil(() => Text(Resource.Id.panel_alarm_time) == "");
			// "from the chosen folder": any song of the shown list (a, b), the last too
			Setting(p => p.PutString("key_AlarmMode", "1"));
			try
			{
				OnTab(Global.PageType.PLAY, tab =>
				{
					var songs = new HashSet<string>();
					// The song is random, so up to 30 tries to see both.
					for (int i = 0; i < 30 && songs.Count < 2; i++)
					{
						SetAlarm(time);
						songs.Add(Ui.Field<MusicData>(Service, "FAlarmSong").Title);
						Click("FBtnAlarm");
					}
					Assert.Equal(new HashSet<string> { "a", "b" }, songs);
				});
			}
			finally
			{
				// Removing the key brings back the default mode.
				Setting(p => p.Remove("key_AlarmMode"));
			}
			Stop();
		}

		[Fact]
		public void AnAlarmForTheMinuteNowRingsTomorrow()
		{
			DateTime now = DateTime.Now;
			SetAlarm(now);
			try
			{
				// The current minute has already begun, so it is taken as tomorrow's.
				Assert.Equal(now.Date.AddDays(1).AddHours(now.Hour).AddMinutes(now.Minute), Service.GetAlarm());
			}
			finally
			{
				Click("FBtnAlarm");
			}
		}

		[Fact]
		public void AnAlarmWhoseTimeHasComePlaysItsSong()
		{
			PlayFolder("Other", "d");
			Stop();
			MusicData e = Global.Instance.FAllMusicList.Single(m => m.Title == "e");
			// A second past, so it rings at once and turns itself off.
			Service.SetAlarm(DateTime.Now.AddSeconds(-1), e);
			RunUntil(() => Playing("e"));
			Assert.False(Service.AlarmON);
			Stop();
		}

		// Headphones pulled out two seconds into a song, with the setting that pauses then.
		void UnplugWhilePlaying(Action then)
		{
			Setting(p => p.PutBoolean("key_chkHeadsetOffStop", true));
			try
			{
				WithLongSongs(() =>
				{
					PlayFolder("Long", "long");
					Looper.MainLooper.RunFor(TimeSpan.FromSeconds(2));
					Main.SendBroadcast(new Android.Content.Intent(Android.Media.AudioManager.ActionAudioBecomingNoisy));
					RunUntil(() => PlayButtonShows("FBtnImagePlay"));
					then();
				});
			}
			finally
			{
				Setting(p => p.PutBoolean("key_chkHeadsetOffStop", false));
			}
		}

		[Fact]
		public void PullingTheHeadphonesOutPausesWhenTheSettingSaysSo()
		{
			UnplugWhilePlaying(() => Assert.Equal("long", Service.PlayData.Title));
		}

		[Fact]
		public void PlayingAgainAfterTheHeadphonesWereOutGoesOnFromWhereItStopped()
		{
			UnplugWhilePlaying(() =>
			{
				int at = Service.CurrentPosition;
				// Unplugged two seconds in; the 500 ms allows for the delay.
				Assert.InRange(at, 2000, 2500);
				Click("FBtnPlayPause");
				RunUntil(() => Playing("long"));
				Assert.InRange(Service.CurrentPosition, at, at + 1000);
			});
		}

		[Fact]
		public void OneTapOfThePlayButtonPlaysAgainAfterTheListEnded()
		{
			PlayFolder("Other", "e");
			// In NoRepeat, "e" is last, so the list ends with the button on play.
			RunUntil(() => PlayButtonShows("FBtnImagePlay"), 4);
			Click("FBtnPlayPause");
			RunUntil(() => Service.IsPlaying);
			Stop();
		}

		// A media button (a headset's or a car's) pressed or let go: the broadcast Android sends.
		void MediaButton(Android.Views.KeyEventActions action, Android.Views.Keycode key)
		{
			var intent = new Android.Content.Intent(Android.Content.Intent.ActionMediaButton);
			intent.PutExtra(Android.Content.Intent.ExtraKeyEvent, new Android.Views.KeyEvent(action, key));
			Main.SendBroadcast(intent);
			Looper.MainLooper.RunUntilIdle();
		}

		void PressMediaButton(Android.Views.Keycode key, int millis = 100)
		{
			MediaButton(Android.Views.KeyEventActions.Down, key);
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(millis));
			MediaButton(Android.Views.KeyEventActions.Up, key);
		}

		[Fact]
		public void MediaButtonsPlayPauseAndSkip()
		{
			PlayFolder("Band", "a");
			PressMediaButton(Android.Views.Keycode.MediaNext);
			RunUntil(() => Playing("b"));
			PressMediaButton(Android.Views.Keycode.MediaPlayPause);
			RunUntil(() => PlayButtonShows("FBtnImagePlay"));
			// the sound fades out for half a second
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(700));
			PressMediaButton(Android.Views.Keycode.MediaPlayPause);
			RunUntil(() => Playing("b"));
			Stop();
		}

		[Fact]
		public void HoldingTheNextMediaButtonFastForwardsInsteadOfSkipping()
		{
			WithLongSongs(() =>
			{
				PlayFolder("Long", "long");
				// Held for 600 ms it fast-forwards: 18 to 25 s, still on "long".
				PressMediaButton(Android.Views.Keycode.MediaNext, 600);
				Assert.Equal("long", Service.PlayData.Title);
				Assert.InRange(Service.CurrentPosition, 18000, 25000);
			});
		}

		static Android.App.Notification Notification => Host.Notifications[LMZaMediaPlayerService.LMZa_SERVICE_RUNNING_NOTIFICATIONID];

		static string Buttons(Android.App.Notification n)
		{
			return string.Join(",", n.Actions.Select(a => a.Title));
		}

		// Taps the notification's button with the title.
		static void TapNotification(string button)
		{
			Notification.Actions.First(a => a.Title == button).ActionIntent.Send();
			Looper.MainLooper.RunUntilIdle();
		}

		string S(int id) => Main.GetString(id);

		[Fact]
		public void TheNotificationShowsTheSongAndItsButtonsWork()
		{
			PlayFolder("Band", "a");
			Assert.Equal("a", Notification.Extras.GetString(Android.App.Notification.ExtraTitle));
			Assert.Equal("Band", Notification.Extras.GetString(Android.App.Notification.ExtraText));
			Assert.Equal(string.Join(",", S(Resource.String.ButtonPrev), S(Resource.String.ButtonPause), S(Resource.String.ButtonNext), S(Resource.String.Notif_Exit)), Buttons(Notification));
			TapNotification(S(Resource.String.ButtonNext));
			RunUntil(() => Playing("b") && Notification.Extras.GetString(Android.App.Notification.ExtraTitle) == "b");
			TapNotification(S(Resource.String.ButtonPause));
			RunUntil(() => !Service.IsPlaying && Buttons(Notification).Contains(S(Resource.String.ButtonPlay)));
			TapNotification(S(Resource.String.ButtonPlay));
			RunUntil(() => Playing("b"));
			TapNotification(S(Resource.String.ButtonPrev));
			RunUntil(() => Playing("a"));
			Stop();
		}

		[Fact]
		public void TheNotificationButtonsSettingChoosesTheButtonsFastForwardAndRewindAmongThem()
		{
			Setting(p => p.PutString("notificationButtonProfiles", "2,3,1,0,2,4,5,1,3,0,2,4,5,1"));
			try
			{
				WithLongSongs(() =>
				{
					PlayFolder("Long", "long");
					// With this profile, the notification shows only FF and RW.
					Assert.Equal(S(Resource.String.ButtonFF) + "," + S(Resource.String.ButtonRW), Buttons(Notification));
					TapNotification(S(Resource.String.ButtonFF));
					Assert.InRange(Service.CurrentPosition, Service.FFSpan * 1000, Service.FFSpan * 1000 + 500);
					TapNotification(S(Resource.String.ButtonRW));
					Assert.InRange(Service.CurrentPosition, 0, 500);
				});
			}
			finally
			{
				Setting(p => p.PutString("notificationButtonProfiles", NotifButtonSettingDialogFragment.defaultNotifButtonSetting));
			}
		}

		void AssertTheMainScreenAloneIsUp()
		{
			Looper.MainLooper.RunUntilIdle();
			// Exactly one live main screen, and it is on top.
			Assert.Single(Host.Activities, a => a is MainActivity && !a.IsFinishing);
			Assert.Same(Main, Host.Activities.Last());
		}

		[Fact]
		public void TheAppsViewBroadcastBringsUpTheMainScreen()
		{
			Main.SendBroadcast(new Android.Content.Intent("lantaTia.LMZa.VIEW"));
			AssertTheMainScreenAloneIsUp();
		}

		[Fact]
		public void TappingTheNotificationBringsUpTheMainScreen()
		{
			PlayFolder("Band", "a");
			Notification.ContentIntent.Send();
			AssertTheMainScreenAloneIsUp();
			Stop();
		}

		[Fact]
		public void TheNotificationsExitButtonEndsTheApp()
		{
			PlayFolder("Band", "a");
			TapNotification(S(Resource.String.Notif_Exit));
			Assert.Empty(Host.Activities);
			Assert.Empty(Host.Services);
			// Brings the app back for the later tests.
			device.Start();
		}

		[Fact]
		public void TheFloatingControllerShowsWhenTheAppGoesAwayAndControlsPlayback()
		{
			Click("FBtnRemotoCtrl");
			Assert.True(Global.Instance.FRemoteCtrlOn);
			try
			{
				PlayFolder("Band", "a");
				Host.Home();
				// the player's own controller window: the stand-in restarts the app in one .NET process, where its static binder and earlier players' windows stay
				Android.Views.View floating = Ui.Field<Android.Views.View>(Service, "FloatingControler");
				Assert.Contains(floating, Android.Views.WindowManagerImpl.For(Main).Views);
				Assert.Equal(Android.Views.ViewStates.Visible, floating.Visibility);
				floating.FindViewById<ImageButton>(Resource.Id.BtnNext).PerformClick();
				RunUntil(() => Playing("b"));
				floating.FindViewById<ImageButton>(Resource.Id.BtnPlayPause).PerformClick();
				RunUntil(() => !Service.IsPlaying);
				// Back to the app: the controller hides and the panel's timer runs.
				floating.FindViewById<ImageButton>(Resource.Id.BtnLMZa).PerformClick();
				Looper.MainLooper.RunUntilIdle();
				Assert.Equal(Android.Views.ViewStates.Invisible, floating.Visibility);
				Assert.NotNull(Global.Instance.FTimer);
			}
			finally
			{
				Click("FBtnRemotoCtrl");
				Stop();
			}
		}

		[Fact]
		public void ASongMarkedToStopAfterEndsThePlayingThoughTheListRepeats()
		{
			PlayFolder("Other", "d", RepeatType.RepeatAll);
			MusicData d = Service.PlayData;
			// the queue's song menu: stop after this song
			Device.Call(Main, "doMenuItem", 8, d, 0L);
			try
			{
				Assert.Equal(d.ID, Service.PlayStopID);
				RunUntil(() => PlayButtonShows("FBtnImagePlay"), 4);
				Assert.Equal("d", Service.PlayData.Title);
				Click("FBtnPlayPause");
				// Play after the stop goes on to the next song.
				RunUntil(() => Playing("e"));
			}
			finally
			{
				// Item 9 takes the stop mark off, leaving -1.
				Device.Call(Main, "doMenuItem", 9, d, 0L);
				Stop();
			}
			Assert.Equal(-1, Service.PlayStopID);
		}

		[Fact]
		public void PreviousAfterTheFirstSecondsGoesBackToTheStartOfTheSong()
		{
			WithLongSongs(() =>
			{
				PlayFolder("Long", "long2");
				// Past 2600 ms, Prev restarts the song instead of going back.
				RunUntil(() => Service.CurrentPosition >= 2600);
				Click("FBtnPrev");
				Assert.Equal("long2", Service.PlayData.Title);
				Assert.InRange(Service.CurrentPosition, 0, 500);
			});
		}

		[Fact]
		public void GaplessPlayStartsTheNextSongAsTheSongEnds()
		{
			Setting(p => p.PutBoolean("key_gapless", true));
			try
			{
				PlayFolder("Other", "d");
				// the next song's player is ready while the song plays
				RunUntil(() => Service.GaplessPlay);
				RunUntil(() => Field<ImageView>("FPanelGaplessIcon").Visibility == Android.Views.ViewStates.Visible);
				RunUntil(() => Playing("e"), 4);
			}
			finally
			{
				Setting(p => p.PutBoolean("key_gapless", false));
				Stop();
			}
		}

		// Another app on the device asking for the sound (a navigation voice, a call).
		sealed class OtherApp : Java.Lang.Object, Android.Media.AudioManager.IOnAudioFocusChangeListener
		{
			public void OnAudioFocusChange(Android.Media.AudioFocus focusChange)
			{
			}
		}

		[Fact]
		public void AnotherAppsShortSoundLowersTheMusicWhileItLasts()
		{
			var audio = (Android.Media.AudioManager)Main.GetSystemService(Android.Content.Context.AudioService);
			int volume = audio.GetStreamVolume(Android.Media.Stream.Music);
			// Above 1, so half of it differs (integer halving, e.g. 7 gives 3).
			Assert.True(volume > 1);
			PlayFolder("Band", "b");
			var other = new OtherApp();
			audio.RequestAudioFocus(other, Android.Media.Stream.Music, Android.Media.AudioFocus.GainTransientMayDuck);
			RunUntil(() => audio.GetStreamVolume(Android.Media.Stream.Music) == volume / 2);
			audio.AbandonAudioFocus(other);
			RunUntil(() => audio.GetStreamVolume(Android.Media.Stream.Music) == volume);
			Assert.True(Service.IsPlaying);
			Stop();
		}

		[Fact]
		public void ASongWhoseFileIsGoneDoesNotPlayAndNextGoesOn()
		{
			WithLongSongs(() =>
			{
				// Deleted without a reload, so the list still holds "long".
				File.Delete(Path.Combine(device.Music, "Long/long.wav"));
				var list = (List<MusicData>)Device.Call(Main, "GetDirMusicList", device.Music + "/Long", false);
				list.Sort((x, y) => string.CompareOrdinal(x.Title, y.Title));
				Device.Call(Main, "playCurrentListPosMusic", list, 0, true, 0, true);
				Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(500));
				Assert.False(Service.IsPlaying);
				// The missing file does not play, and the player stays on it.
				Assert.Equal("long", Service.PlayData.Title);
				Click("FBtnNext");
				RunUntil(() => Playing("long2"));
			});
		}

		[Fact]
		public void MdxCannotBeSwitchedOnBeforeItsFolderIsChosen()
		{
			Click("FBtnMDX");
			Looper.MainLooper.RunUntilIdle();
			MDXSetting setting = Global.Instance.FMDXDialog;
			CheckBox enable = setting.Dialog.FindViewById<CheckBox>(Resource.Id.chkMDXEnable);
			enable.Checked = true;
			// Refused without a folder; a toast says so.
			Assert.False(enable.Checked);
			Assert.EndsWith("[Toast] " + S(Resource.String.mdx_set_root) + "\n", device.Screen.ToString().Replace("\r", ""));
			setting.Dismiss();
			Looper.MainLooper.RunUntilIdle();
			Assert.Equal("false", File.ReadAllLines(Device.AppFile("MDXEnable"))[0]);
			// Deleted so the next test starts without the file.
			File.Delete(Device.AppFile("MDXEnable"));
		}

		[Fact]
		public void SwitchingMdxOffTakesTheMdxSongsOutOfTheLibrary()
		{
			Mdx("MDX/Game/one.mdx", "一曲目");
			try
			{
				ScanMdx().Dismiss();
				Looper.MainLooper.RunUntilIdle();
				Assert.Contains(Global.Instance.FAllMusicList, m => m.Title == "一曲目");
				Click("FBtnMDX");
				Looper.MainLooper.RunUntilIdle();
				MDXSetting setting = Global.Instance.FMDXDialog;
				setting.Dialog.FindViewById<CheckBox>(Resource.Id.chkMDXEnable).Checked = false;
				setting.Dismiss();
				Looper.MainLooper.RunUntilIdle();
				Assert.DoesNotContain(Global.Instance.FAllMusicList, m => m.Title == "一曲目");
				Assert.Equal("false", File.ReadAllLines(Device.AppFile("MDXEnable"))[0]);
			}
			finally
			{
				RemoveMdx();
			}
		}

		// The user leaves the app for the home screen and comes back to it.
		static void AwayAndBack()
		{
			Host.Home();
			Host.Launch();
		}

		[Fact]
		public void AnEqualizerSettingOfTheUsersOwnIsAddedKeptAndDeleted()
		{
			string saved = Device.AppFile("UserEQData");
			WithEqualizer((presets, bands) =>
			{
				int custom = Global.Instance.FNumberOfPresets + 1;
				Choose(presets, custom);
				// The position after the presets is custom; the saved one goes after it.
				Click("FEQAddNew");
				var name = (AlertDialog)Ui.TopDialog;
				Ui.Find<EditText>(name.Window.DecorView).Text = "Mine";
				Ui.Click(name.GetButton(-1));
				Assert.Equal("Mine", Global.Instance.FEQDataList.Last().Name);
				Assert.Equal(custom + 1, presets.SelectedItemPosition);
				AwayAndBack();
				// Leaving the app writes the file.
				Assert.StartsWith("Mine|", File.ReadAllText(saved));

				Click("FEQDelete");
				Ui.Click(((AlertDialog)Ui.TopDialog).GetButton(-1));
				// The count is back to presets + custom + "none".
				Assert.Equal(custom + 1, Global.Instance.FEQDataList.Count);
				Assert.Equal(0, presets.SelectedItemPosition);
				AwayAndBack();
				Assert.False(File.Exists(saved));
			});
		}

		[Fact]
		public void ABandsResetButtonMakesAnyPresetCustom()
		{
			WithEqualizer((presets, bands) =>
			{
				// the last of the presets
				int last = Global.Instance.FNumberOfPresets;
				// Even the last preset becomes custom once a band is reset to 0.
				Choose(presets, last);
				Field<ImageButton[]>("FSeekResets")[0].PerformClick();
				Looper.MainLooper.RunUntilIdle();
				Assert.Equal(last + 1, presets.SelectedItemPosition);
				Assert.Equal(0, Service.EQ.GetBandLevel(0));
				Assert.StartsWith("0,", Global.Instance.FCustomEQValues);
			});
		}

		[Fact]
		public void NextTappedWhileTheSongIsStillMadeReadyIsNotLost()
		{
			Stop();
			var list = (List<MusicData>)Device.Call(Main, "GetDirMusicList", device.Music + "/Band", false);
			list.Sort((x, y) => string.CompareOrdinal(x.Title, y.Title));
			Device.Call(Main, "playCurrentListPosMusic", list, 0, true, 0, true);
			// the player takes "a" and is making it ready when next is tapped
			System.Threading.Thread.Sleep(200);
			// The loop is not run, so the player is still making "a" ready.
			Click("FBtnNext");
			// Within a second, the tap is not lost.
			RunUntil(() => Playing("b"), 1);
			Stop();
		}
	}
}
