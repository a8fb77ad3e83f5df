using System;
using System.Linq;
using Android.App;
using Android.Widget;
using Xunit;

namespace LMZa.Tests
{
	// Favourites and history: playing a song counts a play and raises its score (the song's information shows
	// them), the special playlists made from them, the history list of the songs played and where they were left,
	// from which a song plays again from there.
	[Collection("Device")]
	public class FavoritesTests
	{
		readonly Device device;

		public FavoritesTests(Device device)
		{
			this.device = device;
		}

		void PlaySong(string artist, string song) => Ui.PlaySong(device.Main, artist, song);

		// The song's information from the song menu of the artist tab: its play count and score.
		(int, int) Counts(string artist, string song)
		{
			PopupWindow info = Ui.Info(device.Main, artist, song);
			// The play count and the score, in that order.
			var counts = (int.Parse(info.ContentView.FindViewById<TextView>(Resource.Id.aguainfo_playtimes).Text), int.Parse(info.ContentView.FindViewById<TextView>(Resource.Id.aguainfo_score).Text));
			info.Dismiss();
			return counts;
		}

		[Fact]
		public void PlayingASongCountsAPlayAndRaisesItsScore()
		{
			var (plays, score) = Counts("Other", "d");
			PlaySong("Other", "d");
			// One play adds 1 to the count and 2 to the score.
			Assert.Equal((plays + 1, score + 2), Counts("Other", "d"));
			Ui.StopPlaying();
			// EndProcess clears the statics as a real process end would, so the counts must come
			// from what was saved.
			device.Restart(Device.EndProcess);
			Assert.Equal((plays + 1, score + 2), Counts("Other", "d"));
		}

		// The drawer's rows of the named playlists.
		string Rows(string[] names)
		{
			ListView drawer = Ui.Field<ListView>(device.Main, "FDrawerListView");
			// Only the rows whose first text is one of the names.
			return string.Join(" / ", Enumerable.Range(0, drawer.ChildCount).Select(i => Screen.Texts(drawer.GetChildAt(i))).Where(row => names.Contains(row.Split(" | ")[0])));
		}

		[Fact]
		public void TheLatestPlayedPlaylistStartsWithTheSongPlayedLastAndTheOthersFollowTheirCounts()
		{
			PlaySong("Other", "e");
			Ui.StopPlaying();
			// the playlist button shows the playlists as the plays now stand
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnPlaylist"));

			var tags = Global.Instance.FPlaylist.TagList;
			Favorites favorites = Global.Instance.FLMZaFavorites;
			Assert.Equal("e", tags.Single(t => t.ID == Common.SpecialPlaylist.FavoriteLatestPlayback).MusicList[0].Title);
			var mostPlayed = tags.Single(t => t.ID == Common.SpecialPlaylist.FavoriteByPlaytimes).MusicList.Select(m => favorites.GetPlaytimes(m.ID)).ToList();
			Assert.Equal(mostPlayed.OrderByDescending(n => n), mostPlayed);
			var bestRated = tags.Single(t => t.ID == Common.SpecialPlaylist.FavoriteByEvaluation).MusicList.Select(m => favorites.GetScore(m.ID) * favorites.GetUserEval(m.ID)).ToList();
			Assert.Equal(bestRated.OrderByDescending(n => n), bestRated);
			Assert.Contains(tags.Single(t => t.ID == Common.SpecialPlaylist.FavoriteByEvaluation).MusicList, m => m.Title == "e");

			// after a reload, with no play in between, the drawer's root shows them again with their songs
			string[] favoriteLists = { "最近再生した曲", "よく再生する曲", "お気に入り" };
			string root = Rows(favoriteLists);
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnPlaylist"));
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnReload"));
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnPlaylist"));
			Assert.Equal(root, Rows(favoriteLists));
			// Each of the three special playlists has a row at the root.
			Assert.Equal(3, root.Split(" / ").Length);
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnPlaylist"));
		}

		[Fact]
		public void TheRecentlyAddedPlaylistStartsWithTheSongAddedLast()
		{
			string added = MusicFiles.Put("Music/Other/f.wav", 2000, "f", "Other", "Second", "Jazz");
			// A minute ahead, so f is the newest song whatever the other files' times.
			System.IO.File.SetLastWriteTime(added, DateTime.Now.AddMinutes(1));
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnReload"));
			Assert.Equal("f", Global.Instance.FPlaylist.TagList.Single(t => t.ID == Common.SpecialPlaylist.RecentAdded).MusicList[0].Title);

			System.IO.File.Delete(added);
			// f deleted and the library reloaded, so later tests see the five songs.
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnReload"));
		}

		// Opens the history with the main screen's history button.
		ListView OpenHistory()
		{
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnHis"));
			return Host.Activities.Last().FindViewById<ListView>(Resource.Id.history_lv);
		}

		[Fact]
		public void TheHistoryListsThePlayedSongsAndPlaysOneAgainFromWhereItWasLeft()
		{
			PlaySong("Band", "b");
			LMZaMediaPlayerService player = Global.Instance.FLMZaPlayer;
			// At least 1.2 s played before the pause, so b is left partway.
			Assert.True(Ui.RunUntil(() => player.CurrentPosition >= 1200));
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnPlayPause"));
			int left = player.CurrentPosition;
			OpenHistory();
			// The history is left without a choice.
			Host.Activities.Last().Finish();
			Ui.Run();
			PlaySong("Other", "d");

			ListView history = OpenHistory();
			// Only d's title and artist: its place still moves while it plays.
			Assert.Equal("d | Other", string.Join(" | ", Screen.Texts(history.GetChildAt(0)).Split(" | ").Take(2)));
			// "00:03" is b's length of 3000 ms.
			Assert.Equal("b | Band | " + Common.getTimeFromMSec(left) + " / 00:03", Screen.Texts(history.GetChildAt(1)));
			Ui.Tap(history, 1);
			Assert.IsType<MainActivity>(Host.Activities.Last());
			// The first choice of the dialog the tap shows.
			Ui.Pick(Ui.TopDialog, 0);

			Assert.True(Ui.RunUntil(() => player.IsPlaying && player.PlayData.Title == "b"));
			// Up to 1 s above, as b plays on before the position is read.
			Assert.InRange(player.CurrentPosition, left - 100, left + 1000);
			Ui.StopPlaying();
		}
	}
}
