/*
 * Each fact works the library tabs through Ui helpers on the shared Device, then checks the rows,
 * the player's current list, the queue and the toasts. Rows and Titles filter through Ours, so
 * songs and folders that other tests put on the device are ignored. Playing waits for the player
 * and the panel title. Pause calls Ui.StopPlaying. The tests tap again the rows they opened and
 * toggle the level setting back, because the next test in the collection sees the same app.
 */
using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Xunit;

namespace LMZa.Tests
{
	// The library tabs as the user uses them: tapping category and folder rows opens and closes them, tapping a
	// song plays its list, the long-press menus, the folder-up and queue buttons, the reload button. On the test
	// device's five songs: Band (First: a, b; Live: c in the subfolder Live), Other (Second: d, e).
	[Collection("Device")]
	public class LibraryTests
	{
		readonly Device device;

		public LibraryTests(Device device)
		{
			this.device = device;
		}

		// Other tests put songs on the device too, and a reload of the library shows them: these look at the test
		// device's own songs, their categories and folders only.
		bool Ours(MusicData m)
		{
			// Categories count if their title is one of the names Device gave its songs. Folders
			// count if they lie above or below Music/Band or Music/Other. Songs count if their
			// path is under one of those two folders.
			switch (m.DataType)
			{
				case MusicDataType.Category:
					return new[] { "Band", "Other", "First", "Live", "Second", "Rock", "Jazz" }.Contains(m.Title);
				case MusicDataType.Directory:
					// For example, Music itself is kept because Music/Band starts with Music plus
					// a slash, and Music/Band/Live is kept because it starts with Music/Band plus
					// a slash.
					return new[] { "/Band", "/Other" }.Any(d => (device.Music + d).StartsWith(m.AbsolutePath + "/") || (m.AbsolutePath + "/").StartsWith(device.Music + d + "/"));
				default:
					return m.AbsolutePath.StartsWith(device.Music + "/Band/") || m.AbsolutePath.StartsWith(device.Music + "/Other/");
			}
		}

		string Titles(System.Collections.Generic.IEnumerable<MusicData> list)
		{
			return string.Join(",", list.Where(Ours).Select(m => m.Title));
		}

		// The texts of a library list's rows.
		string Rows(ListView list)
		{
			var adapter = (MusicListViewAdapater)list.Adapter;
			// Only the rows laid out now are read. Child i is the adapter's item
			// FirstVisiblePosition + i, so rows scrolled out of view are not counted.
			return string.Join(",", Enumerable.Range(0, list.ChildCount).Where(i => Ours(adapter[list.FirstVisiblePosition + i]))
				.Select(i => list.GetChildAt(i).FindViewById<TextView>(Resource.Id.titleTextView).Text));
		}

		// The player once it plays the song and the main screen shows it (the player starts songs on its timer
		// thread, the screen follows on its display timer).
		LMZaMediaPlayerService Playing(string title)
		{
			LMZaMediaPlayerService player = Global.Instance.FLMZaPlayer;
			TextView panel = device.Main.FindViewById<TextView>(Resource.Id.panel_title);
			Assert.True(Ui.RunUntil(() => player.IsPlaying && player.PlayData?.Title == title && panel.Text.Trim() == title), "not playing " + title);
			return player;
		}

		// A long press on the left half of a row (the list laid out 1000 wide for it); the right half is what a
		// list without a width gets.
		static void LongPressLeft(ListView list, string row)
		{
			list.Layout(0, 0, 1000, list.Height);
			// The Down event at x 100 of the 1000 width marks where the press falls, left of the
			// middle.
			list.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 100, 10, 0));
			Ui.LongPress(list, row);
			// The width goes back to 0, so later long presses in the test fall on the right half
			// again.
			list.Layout(0, 0, 0, list.Height);
		}

		// Pauses what the test played.
		static void Pause()
		{
			Ui.StopPlaying();
		}

		[Fact]
		public void TappingACategoryOpensItsSongsUnderItAndTappingItAgainClosesIt()
		{
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Assert.Equal("Band,Other", Rows(artists));
			Ui.Tap(artists, "Band");
			// The opened songs are placed right under Band, before the next category.
			Assert.Equal("Band,c,a,b,Other", Rows(artists));
			Ui.Tap(artists, "Band");
			Assert.Equal("Band,Other", Rows(artists));
		}

		[Fact]
		public void TappingAFolderOpensItAndLongPressingItsLeftHalfOpensEveryFolderUnderIt()
		{
			ListView folders = Ui.Tab(device.Main, Global.PageType.DIRECTORY).ListView;
			string top = Rows(folders);
			Ui.Tap(folders, 0);
			// The top folder opens to one row under it.
			Assert.Equal(2, folders.ChildCount);
			Ui.Tap(folders, 0);
			Assert.Equal(top, Rows(folders));

			LongPressLeft(folders, top);
			// EndsWith allows for folder rows above Music. In each folder the subfolders come
			// before the files, so Live and c.wav precede a.wav.
			Assert.EndsWith("Music,Band,Live,c.wav,a.wav,b.wav,Other,d.wav,e.wav", Rows(folders));
			Ui.Tap(folders, 0);
			Assert.Equal(top, Rows(folders));
		}

		[Fact]
		public void TappingASongPlaysTheSongsOfItsListFromIt()
		{
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Ui.Tap(artists, "Other");
			Ui.Tap(artists, "e");
			// Tapping Other again closes it, so the next test finds the tab as it was.
			Ui.Tap(artists, "Other");

			LMZaMediaPlayerService player = Playing("e");
			// Tapping a song plays its whole category d,e starting from e, and the play tab lists
			// the same songs.
			Assert.Equal("d,e", Titles(player.CurrentPlayList));
			Assert.Equal("d,e", Rows(Ui.Tab(device.Main, Global.PageType.PLAY).ListView));
			Pause();
		}

		[Fact]
		public void TheCategoryMenuPlaysItsSongs()
		{
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Ui.LongPress(artists, "Band");
			Dialog menu = Ui.TopDialog;
			// The menu's rows are the GroupMenu string array; item 2 plays the category.
			Assert.Equal(device.Main.Resources.GetStringArray(Resource.Array.GroupMenu), Ui.Rows(Ui.List(menu)).Split(','));
			Ui.Pick(menu, 2);

			Assert.False(menu.IsShowing);
			Assert.Equal("Band,Other", Rows(artists));
			Assert.Equal("c,a,b", Titles(Playing("c").CurrentPlayList));
			// The queue's first entry takes the category's name.
			Assert.Equal("Band", Global.Instance.FLMZaQueue.Items[0].QueueName);

			// "play next" on the playing category leaves the playing song in its place
			Ui.LongPress(artists, "Band");
			Ui.Pick(Ui.TopDialog, 1);
			Assert.Equal("c,a,b", Titles(Global.Instance.FCurrentPlayList));
			// Next goes from c to a, so the songs after the playing one kept their order.
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnNext"));
			Playing("a");
			Pause();
		}

		[Fact]
		public void TheFolderMenuPlaysTheFolderWithItsSubfolders()
		{
			ListView folders = Ui.Tab(device.Main, Global.PageType.DIRECTORY).ListView;
			string top = Rows(folders);
			LongPressLeft(folders, top);
			Ui.LongPress(folders, "Band");
			// Item 5 plays the folder together with its subfolders, and tapping row 0 then closes
			// the opened tree.
			Ui.Pick(Ui.TopDialog, 5);
			Ui.Tap(folders, 0);

			// The titles are sorted, so only which songs are played is checked, not how Live's
			// song is ordered against Band's own.
			Assert.Equal("a,b,c", Titles(Global.Instance.FLMZaPlayer.CurrentPlayList.OrderBy(m => m.Title)));
			Assert.Equal("Band", Global.Instance.FLMZaQueue.Items[0].QueueName);
			Pause();
		}

		[Fact]
		public void TheSongMenuPlaysASongNowNextOrAtTheEndOfTheQueue()
		{
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Ui.Tap(artists, "Band");
			Ui.Tap(artists, "a");
			Playing("a");
			Ui.Tap(artists, "Band");
			Ui.Tap(artists, "Other");
			void Menu(string song, int item)
			{
				Ui.LongPress(artists, song);
				Ui.Pick(Ui.TopDialog, item);
			}
			// Item 2 adds to the end, item 1 plays next, item 0 plays now. With c,a,b playing a: e
			// at the end gives c,a,b,e; d next gives c,a,d,b,e; e now moves e right after a and
			// plays it, giving c,a,e,d,b.
			Menu("e", 2);
			Assert.Equal("c,a,b,e", Titles(Global.Instance.FCurrentPlayList));
			Menu("d", 1);
			Assert.Equal("c,a,d,b,e", Titles(Global.Instance.FCurrentPlayList));
			Assert.Equal("a", Global.Instance.FLMZaPlayer.PlayData.Title);
			Menu("e", 0);
			Assert.Equal("c,a,e,d,b", Titles(Global.Instance.FCurrentPlayList));
			Playing("e");
			Ui.Tap(artists, "Other");
			Pause();
		}
	
		[Fact]
		public void LongPressingTheLeftHalfOfASongPutsItAtTheEndOfTheQueue()
		{
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Ui.Tap(artists, "Other");
			Ui.Tap(artists, "d");
			Playing("d");
			Ui.Tap(artists, "Band");
			LongPressLeft(artists, "b");
			// A long press on the left half appends b to the playing list, and the play tab shows
			// it.
			Assert.Equal("d,e,b", Titles(Global.Instance.FCurrentPlayList));
			Assert.Equal("d,e,b", Rows(Ui.Tab(device.Main, Global.PageType.PLAY).ListView));

			Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY);
			LongPressLeft(artists, "b");
			Assert.Equal("d,e,b", Titles(Global.Instance.FCurrentPlayList));
			Assert.EndsWith("[Toast] " + device.Main.GetString(Resource.String.str_AlreadyHas) + "\n", device.Screen.ToString().Replace("\r", ""));
			Ui.Tap(artists, "Band");
			Ui.Tap(artists, "Other");
			Pause();
		}

		[Fact]
		public void TheFolderUpButtonScrollsToTheCategoryAboveAndTheQueueButtonToTheOneBelow()
		{
			FragmentMusicList tab = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY);
			ListView artists = tab.ListView;
			Ui.Tap(artists, "Band");
			Ui.Tap(artists, "Other");
			string First() => ((MusicListViewAdapater)artists.Adapter)[artists.FirstVisiblePosition].Title;
			// Band becomes the first visible row, and the list is given the height of three rows,
			// so the buttons scroll within a list that holds more than it shows.
			artists.SetSelection(artists.GetPositionForView(Ui.Row(artists, "Band")));
			artists.Layout(0, 0, 1000, 3 * artists.GetChildAt(0).Height);

			Ui.Click(tab.ButtonDown);
			Assert.Equal("Other", First());
			// Starting one row into Other's songs, Up goes back to Other, the category above, and
			// a second Up goes to Band.
			artists.SetSelection(artists.FirstVisiblePosition + 1);
			Ui.Click(tab.ButtonUp);
			Assert.Equal("Other", First());
			Ui.Click(tab.ButtonUp);
			Assert.Equal("Band", First());

			// The layout and the scroll are reset before both categories are closed.
			artists.Layout(0, 0, 0, 0);
			artists.SetSelection(0);
			Ui.Tap(artists, "Band");
			Ui.Tap(artists, "Other");
		}

		// The settings screen's level editor of a tab: ticks its first row (the level under the category) and
		// presses OK, then leaves the settings.
		void ToggleFirstLevel(string key)
		{
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnSetting"));
			SettingActivity settings = (SettingActivity)Host.Activities.Last();
			// The one preference fragment on the settings screen clicks the key's preference,
			// which opens the level editor dialog.
			settings.SupportFragmentManager.Fragments.OfType<Android.Support.V7.Preferences.PreferenceFragmentCompat>().Single().FindPreference(key).PerformClick();
			Ui.Run();
			AlertDialog editor = (AlertDialog)Ui.TopDialog;
			Ui.Tap(Ui.List(editor), 0);
			// Button -1 is the dialog's positive (OK) button.
			Ui.Click(editor.GetButton(-1));
			settings.Finish();
			Ui.Run();
		}

		[Fact]
		public void ALevelSetInTheSettingsPutsTheAlbumsUnderTheArtists()
		{
			// The setting is a toggle, so the same call at the end turns the level off again.
			ToggleFirstLevel("artistTabLevel");
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Ui.Tap(artists, "Band");
			// With the level on, Band opens to its albums Live and First, and First opens to a and
			// b.
			Assert.Equal("Band,Live,First,Other", Rows(artists));
			Ui.Tap(artists, "First");
			Assert.Equal("Band,Live,First,a,b,Other", Rows(artists));
			Ui.LongPress(artists, "Band");
			Ui.Pick(Ui.TopDialog, 2);
			// The category menu still plays all of Band's songs, with the albums in between.
			Assert.Equal("c,a,b", Titles(Playing("c").CurrentPlayList));
			Pause();

			ToggleFirstLevel("artistTabLevel");
			Assert.Equal("Band,Other", Rows(Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView));
		}
	
		[Fact]
		public void TheSongMenuPlaysTheSongAloneOrTheWholeTabFromIt()
		{
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Ui.Tap(artists, "Band");
			Ui.LongPress(artists, "a");
			// Item 3 plays the song alone, and the queue is named after its artist and title.
			Ui.Pick(Ui.TopDialog, 3);
			Assert.Equal("a", Titles(Playing("a").CurrentPlayList));
			Assert.Equal("Band a", Ui.Tab(device.Main, Global.PageType.PLAY).TextQueue.Text);

			Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY);
			Ui.LongPress(artists, "b");
			// Item 4 plays every song of the tab starting from b, under the tab's name.
			Ui.Pick(Ui.TopDialog, 4);
			Assert.Equal("c,a,b,d,e", Titles(Playing("b").CurrentPlayList));
			Assert.Equal("全アーティスト", Ui.Tab(device.Main, Global.PageType.PLAY).TextQueue.Text);
			Ui.Tap(Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView, "Band");
			Pause();
		}

		[Fact]
		public void TheWholeTabFromASongHasEverySongOnceWithTheLevelsOpen()
		{
			ToggleFirstLevel("artistTabLevel");
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Ui.Tap(artists, "Band");
			Ui.Tap(artists, "First");
			Ui.LongPress(artists, "b");
			Ui.Pick(Ui.TopDialog, 4);
			// Even with the album rows open, the whole-tab list holds each song once.
			Assert.Equal("c,a,b,d,e", Titles(Playing("b").CurrentPlayList));
			Pause();
			Ui.Tap(artists, "Band");
			ToggleFirstLevel("artistTabLevel");
		}

		[Fact]
		public void PlayingAFolderWithoutSongsOfItsOwnSaysSoAndPlaysNothing()
		{
			ListView folders = Ui.Tab(device.Main, Global.PageType.DIRECTORY).ListView;
			string top = Rows(folders);
			LongPressLeft(folders, top);
			MusicData playing = Global.Instance.FLMZaPlayer.PlayData;
			Ui.LongPress(folders, "Music");
			// Item 4 plays only the folder's own songs. Music has none, so a str_messageIfNoMedia
			// toast appears and the player keeps the same PlayData object.
			Ui.Pick(Ui.TopDialog, 4);
			Assert.EndsWith("[Toast] " + device.Main.GetString(Resource.String.str_messageIfNoMedia) + "\n", device.Screen.ToString().Replace("\r", ""));
			Assert.Same(playing, Global.Instance.FLMZaPlayer.PlayData);
			Ui.LongPress(folders, "Band");
			Ui.Pick(Ui.TopDialog, 4);
			// Band's own songs are a and b; c in Live is left out, unlike with item 5.
			Assert.Equal("a,b", Titles(Playing("a").CurrentPlayList));
			Ui.Tap(folders, 0);
			Pause();
		}
	}
}
