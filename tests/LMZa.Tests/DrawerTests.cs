using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Xunit;

namespace LMZa.Tests
{
	// The playlist drawer the playlist button shows: at its root the playlists (the playing list first, then the
	// app's own and the user's), a tap opens one and lists its songs, a tap on a song plays the playlist from it,
	// the root button goes back, a long press and a drag move a row; while a playlist is open a tap on a song in
	// the library puts it in the playlist or takes it out.
	[Collection("Device")]
	public class DrawerTests
	{
		readonly Device device;

		public DrawerTests(Device device)
		{
			this.device = device;
		}

		SortableListView Drawer => Ui.Field<SortableListView>(device.Main, "FDrawerListView");

		string Text(string field) => Ui.Field<TextView>(device.Main, field).Text;

		/// <summary>
		/// A row's texts, joined by " | ".
		/// </summary>
		string Row(int position) => Screen.Texts(Drawer.GetChildAt(position));

		/// <summary>
		/// The second text of each row (the title of a song row).
		/// </summary>
		string Rows => string.Join(",", Enumerable.Range(0, Drawer.ChildCount).Select(i => Row(i).Split(" | ")[1]));

		// A playlist of the test device's songs, as the queue's playlist icon or a playlist file makes one.
		PlaylistTag Playlist(params string[] songs)
		{
			classPlaylist playlists = Global.Instance.FPlaylist;
			PlaylistTag tag = playlists.MakeNewPlaylist();
			tag.Name = "Mix";
			foreach (string song in songs)
			{
				// Single: each song must be on the device exactly once.
				tag.MusicList.Add(Global.Instance.FAllMusicList.Single(m => m.AbsolutePath == Path.Combine(device.Music, song)));
			}
			tag.MusicCount = songs.Length;
			// In seconds: a, b, d are 2000 + 3000 + 2000 ms, so 7 s ("00:07").
			tag.Duration = tag.MusicList.Sum(m => m.Duration / 1000);
			playlists.AddPlaylist(tag);
			return tag;
		}

		void Open()
		{
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnPlaylist"));
			Assert.Equal(ViewStates.Visible, device.Main.FindViewById(Resource.Id.left_drawer).Visibility);
		}

		void Root()
		{
			Ui.Click(device.Main.FindViewById(Resource.Id.btnList));
		}

		// A long press on a row and a drag up to another, row by row as the finger moves.
		void Drag(int from, int to)
		{
			Ui.LongPress(Drawer, from);
			// Only drags up: from must be below to. Each row passed gets a move 10 px into it.
			for (int i = from - 1; i >= to; i--)
				Drawer.DispatchDragEvent(DragEvent.Obtain(DragAction.Location, 10, Drawer.GetChildAt(i).Top + 10));
			Drawer.DispatchDragEvent(DragEvent.Obtain(DragAction.Drop, 10, Drawer.GetChildAt(to).Top + 10));
			Ui.Run();
		}

		static LMZaMediaPlayerService Playing(string title)
		{
			LMZaMediaPlayerService player = Global.Instance.FLMZaPlayer;
			// Waits until the player plays this title, and fails the test if it never does.
			Assert.True(Ui.RunUntil(() => player.IsPlaying && player.PlayData?.Title == title), "not playing " + title);
			return player;
		}

		// Back to the root, the drawer hidden, the playlist deleted with its file.
		void Close(PlaylistTag tag)
		{
			Root();
			// A second press of the playlist button hides the drawer.
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnPlaylist"));
			Device.DeletePlaylist(tag);
		}

		[Fact]
		public void ThePlaylistButtonShowsThePlaylistsATapOpensOneAndTheRootButtonGoesBack()
		{
			PlaylistTag mix = Playlist("Band/a.wav", "Band/b.wav", "Other/d.wav");
			Open();

			Assert.Equal("プレイリスト", Text("FDrawerTitleText"));
			Assert.Equal("プレイリスト一覧", Text("FDrawerListTitleText"));
			// The playing list is always first at the root.
			Assert.StartsWith("プレイリスト | ", Row(0));
			Assert.Equal("Mix | 3曲 | 00:07", Row(Drawer.ChildCount - 1));

			Ui.Tap(Drawer, Drawer.ChildCount - 1);
			Assert.Equal("Mix", Text("FDrawerListTitleText"));
			Assert.Equal("1. | a | 00:02 | Band | First", Row(0));
			Assert.Equal("a,b,d", Rows);

			Root();
			Assert.Equal("プレイリスト一覧", Text("FDrawerListTitleText"));
			// Going back to the root clears the open playlist.
			Assert.Null(Global.Instance.FPlaylist.Selection);
			Assert.Equal("Mix | 3曲 | 00:07", Row(Drawer.ChildCount - 1));
			Close(mix);
			Assert.False(Global.Instance.FIsPlaylistDisplayed);
		}

		[Fact]
		public void ATapOnASongInAPlaylistPlaysThePlaylistFromIt()
		{
			PlaylistTag mix = Playlist("Band/a.wav", "Band/b.wav", "Other/d.wav");
			Open();
			Ui.Tap(Drawer, Drawer.ChildCount - 1);
			// Row 1 is b.
			Ui.Tap(Drawer, 1);

			Playing("b");
			Assert.Equal("a,b,d", string.Join(",", Global.Instance.FCurrentPlayList.Select(m => m.Title)));
			Assert.Equal("Mix", Ui.Tab(device.Main, Global.PageType.PLAY).TextQueue.Text);
			Assert.Equal("再生元: Mix", Text("FDrawerFromText"));
			Assert.Equal("連続再生", Text("FDrawerModeText"));
			Ui.StopPlaying();
			Close(mix);
		}

		[Fact]
		public void ADragMovesASongInAPlaylistAndAPlaylistBelowThePlayingList()
		{
			PlaylistTag mix = Playlist("Band/a.wav", "Band/b.wav", "Other/d.wav");
			Open();
			Ui.Tap(Drawer, Drawer.ChildCount - 1);

			Drag(2, 0);
			Assert.Equal("d,a,b", Rows);
			Assert.Equal("d,a,b", string.Join(",", mix.MusicList.Select(m => m.Title)));
			// The move marks the playlist as changed.
			Assert.True(mix.Update);

			// at the root the playing list stays first: it does not move, nothing moves above it
			Root();
			string first = Row(0);
			Ui.LongPress(Drawer, 0);
			// A long press on the playing list starts no drag.
			Assert.Equal(-1, Drawer.PositionFrom);
			// Mix, dragged to the top, stops just below the playing list.
			Drag(Drawer.ChildCount - 1, 0);
			Assert.Equal(first, Row(0));
			Assert.StartsWith("Mix | ", Row(1));
			Close(mix);
		}

		[Fact]
		public void ADragInThePlayingListKeepsThePlayersPlace()
		{
			PlaylistTag mix = Playlist("Band/a.wav", "Band/b.wav", "Other/d.wav");
			Open();
			Ui.Tap(Drawer, Drawer.ChildCount - 1);
			Ui.Tap(Drawer, 0);
			LMZaMediaPlayerService player = Playing("a");
			Root();
			Ui.Tap(Drawer, 0);
			Assert.Equal("プレイリスト", Text("FDrawerListTitleText"));
			Assert.Equal("a,b,d", Rows);

			Drag(2, 0);
			Assert.Equal("d,a,b", Rows);
			// The playing list is moved, Mix keeps its order.
			Assert.Equal("a,b,d", string.Join(",", mix.MusicList.Select(m => m.Title)));
			// a was at 0 and is now at 1, and the player follows it, so Next plays b.
			Assert.Equal(1, player.CurrentPlayListPosition);
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnNext"));
			Playing("b");
			Ui.StopPlaying();
			Close(mix);
		}

		[Fact]
		public void WhileAPlaylistIsOpenALibraryTapPutsTheSongInItAndAgainTakesItOut()
		{
			PlaylistTag mix = Playlist("Band/a.wav");
			Open();
			Ui.Tap(Drawer, Drawer.ChildCount - 1);
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			// Opens the artist's songs.
			Ui.Tap(artists, "Other");
			Ui.Tap(artists, "e");

			Assert.Equal("a,e", Rows);
			Assert.Equal(2, mix.MusicCount);
			Assert.False(Global.Instance.FLMZaPlayer.IsPlaying);
			Ui.Tap(artists, "e");
			Assert.Equal("a", Rows);
			// Closes the artist again.
			Ui.Tap(artists, "Other");
			Close(mix);
		}
	}
}
