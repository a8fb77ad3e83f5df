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

		static string Titles(System.Collections.Generic.IEnumerable<MusicData> list)
		{
			return string.Join(",", list.Select(m => m.Title));
		}

		// The player once it plays the song (it starts songs on its timer thread).
		static LMZaMediaPlayerService Playing(string title)
		{
			LMZaMediaPlayerService player = Global.Instance.FLMZaPlayer;
			Assert.True(Ui.RunUntil(() => player.IsPlaying && player.PlayData?.Title == title), "not playing " + title);
			return player;
		}

		// Pauses what the test played.
		static void Pause()
		{
			Global.Instance.FLMZaPlayer.Pause(true);
			Ui.Run();
		}

		[Fact]
		public void TappingACategoryOpensItsSongsUnderItAndTappingItAgainClosesIt()
		{
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Assert.Equal("Band,Other", Ui.Rows(artists));
			Ui.Tap(artists, "Band");
			Assert.Equal("Band,c,a,b,Other", Ui.Rows(artists));
			Ui.Tap(artists, "Band");
			Assert.Equal("Band,Other", Ui.Rows(artists));
		}

		[Fact]
		public void TappingAFolderOpensItAndLongPressingItsLeftHalfOpensEveryFolderUnderIt()
		{
			ListView folders = Ui.Tab(device.Main, Global.PageType.DIRECTORY).ListView;
			string top = Ui.Rows(folders);
			Ui.Tap(folders, 0);
			Assert.Equal(2, folders.ChildCount);
			Ui.Tap(folders, 0);
			Assert.Equal(top, Ui.Rows(folders));

			folders.Layout(0, 0, 1000, 0);
			folders.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 100, 10, 0));
			Ui.LongPress(folders, top);
			Assert.EndsWith("Music,Band,Live,c.wav,a.wav,b.wav,Other,d.wav,e.wav", Ui.Rows(folders));
			Ui.Tap(folders, 0);
			Assert.Equal(top, Ui.Rows(folders));
		}

		[Fact]
		public void TappingASongPlaysTheSongsOfItsListFromIt()
		{
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Ui.Tap(artists, "Other");
			Ui.Tap(artists, "e");
			Ui.Tap(artists, "Other");

			LMZaMediaPlayerService player = Playing("e");
			Assert.Equal("d,e", Titles(player.CurrentPlayList));
			Assert.Equal("d,e", Ui.Rows(Ui.Tab(device.Main, Global.PageType.PLAY).ListView));
			Pause();
		}

		[Fact]
		public void TheCategoryMenuPlaysItsSongs()
		{
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Ui.LongPress(artists, "Band");
			Dialog menu = Ui.TopDialog;
			Assert.Equal(device.Main.Resources.GetStringArray(Resource.Array.GroupMenu), Ui.Rows(Ui.List(menu)).Split(','));
			Ui.Pick(menu, 2);

			Assert.False(menu.IsShowing);
			Assert.Equal("Band,Other", Ui.Rows(artists));
			Assert.Equal("c,a,b", Titles(Playing("c").CurrentPlayList));
			Assert.Equal("Band", Global.Instance.FLMZaQueue.Items[0].QueueName);
			Pause();
		}

		[Fact]
		public void TheFolderMenuPlaysTheFolderWithItsSubfolders()
		{
			ListView folders = Ui.Tab(device.Main, Global.PageType.DIRECTORY).ListView;
			folders.Layout(0, 0, 1000, 0);
			folders.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 100, 10, 0));
			string top = Ui.Rows(folders);
			Ui.LongPress(folders, top);
			folders.DispatchTouchEvent(MotionEvent.Obtain(0, 0, MotionEventActions.Down, 900, 10, 0));
			Ui.LongPress(folders, "Band");
			Ui.Pick(Ui.TopDialog, 5);
			Ui.Tap(folders, 0);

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
	}
}
