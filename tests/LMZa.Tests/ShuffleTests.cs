/*
 * Drives the shuffle dialog, which opens on a long press of the shuffle button, and checks the
 * global play queue it fills. Songs come from the whole library, filtered by the ticks in its
 * genre, artist and album drop-downs, or from the favourites whose score reaches the score bar's
 * position. The dialog's counters read "count/of" through the ml_Selected text. Since the queue
 * order is random, queues are compared as sorted titles. Close clears the shared shuffle flag and
 * stops playback for later tests, and the score test resets the ratings it gave.
 */
using System;
using System.Linq;
using Android.App;
using Android.Widget;
using Xunit;

namespace LMZa.Tests
{
	// The shuffle dialog (a long press on the shuffle button): every song, or the songs of the genres, artists and
	// albums ticked in its drop-downs, played shuffled; the favourites whose score reaches the score bar's.
	[Collection("Device")]
	public class ShuffleTests
	{
		readonly Device device;

		public ShuffleTests(Device device)
		{
			this.device = device;
		}

		Dialog Open()
		{
			Ui.Field<ImageButton>(device.Main, "FBtnRandom").PerformLongClick();
			Ui.Run();
			return Ui.TopDialog;
		}

		/// <summary>
		/// Builds the counter text the dialog should show, for example "3/5" in place of %1.
		/// </summary>
		static string Selected(int count, int of) => Application.Context.GetString(Resource.String.ml_Selected).Replace("%1", count + "/" + of);

		/// <summary>
		/// Sorted, because a shuffled queue has no fixed order.
		/// </summary>
		static string Playing => string.Join(",", Global.Instance.FCurrentPlayList.Select(m => m.Title).OrderBy(t => t));

		// Taps an item's text in a spinner's drop-down (ticks or unticks it), then closes the drop-down.
		static void Tick(Dialog dialog, int spinner, string item)
		{
			Ui.Click(dialog.FindViewById<Spinner>(spinner));
			// The drop-down is the newest popup on the host.
			ListView dropDown = Ui.Find<ListView>(Host.Popups.Last().ContentView);
			// The click goes to the row's check text, which toggles the item's tick.
			Ui.Click(Ui.Row(dropDown, item).FindViewById(Resource.Id.FCheckText));
			Host.Popups.Last().Dismiss();
		}

		static void Close(Dialog dialog)
		{
			dialog.Dismiss();
			// The shuffle flag is global and would otherwise carry into later tests.
			Global.Instance.FShufflePlay = false;
			Ui.StopPlaying();
		}

		[Fact]
		public void ShuffleAllPlaysEverySongShuffled()
		{
			Dialog shuffle = Open();
			int all = Global.Instance.FAllMusicIDList.Count;
			Assert.Equal(Selected(all, all), shuffle.FindViewById<TextView>(Resource.Id.FTextAllSongs).Text);
			Ui.Click(shuffle.FindViewById(Resource.Id.FBtnShuffleAll));

			Assert.Equal(string.Join(",", Global.Instance.FAllMusicIDList.Values.Select(m => m.Title).OrderBy(t => t)), Playing);
			Assert.True(Global.Instance.FShufflePlay);
			// The play tab labels the queue with the plain queue title, not a keyword.
			Assert.Equal(device.Main.GetString(Resource.String.HistQueueTab), Ui.Tab(device.Main, Global.PageType.PLAY).TextQueue.Text);
			Assert.True(Ui.RunUntil(() => Global.Instance.FLMZaPlayer.IsPlaying));
			Close(shuffle);
		}

		[Fact]
		public void AGenreUntickedInItsDropDownLeavesItsSongsOut()
		{
			Dialog shuffle = Open();
			int all = Global.Instance.FAllMusicIDList.Count;
			Tick(shuffle, Resource.Id.FSpinAllGenre, "Jazz");
			// The two Jazz songs drop out of the count.
			Assert.Equal(Selected(all - 2, all), shuffle.FindViewById<TextView>(Resource.Id.FTextAllSongs).Text);
			Ui.Click(shuffle.FindViewById(Resource.Id.FBtnShuffleAll));
			Assert.DoesNotContain(Global.Instance.FCurrentPlayList, m => m.Genre == "Jazz");
			Assert.Contains(Global.Instance.FCurrentPlayList, m => m.Title == "a");

			// Unticking the "all" entry of the artist drop-down leaves no song selected.
			Tick(shuffle, Resource.Id.FSpinAllArtist, device.Main.GetString(Resource.String.menu_vSHAll));
			Assert.Equal(Selected(0, all), shuffle.FindViewById<TextView>(Resource.Id.FTextAllSongs).Text);
			// The artists are ticked again before Jazz, so the count returns to every song.
			Tick(shuffle, Resource.Id.FSpinAllArtist, device.Main.GetString(Resource.String.menu_vSHAll));
			Tick(shuffle, Resource.Id.FSpinAllGenre, "Jazz");
			Assert.Equal(Selected(all, all), shuffle.FindViewById<TextView>(Resource.Id.FTextAllSongs).Text);
			Close(shuffle);
		}

		// Rates a song of the Other artist with the stars of its information popup.
		void Rate(string song, int star)
		{
			// Index 0 of the array is a placeholder, so star n maps to entry n.
			Ui.Click(Ui.Info(device.Main, "Other", song).ContentView.FindViewById(new[] { 0, Resource.Id.aguainfo_star1, Resource.Id.aguainfo_star2, Resource.Id.aguainfo_star3, Resource.Id.aguainfo_star4, Resource.Id.aguainfo_star5 }[star]));
			Host.Popups.Last().Dismiss();
		}

		[Fact]
		public void TheScoreBarChoosesTheFavouritesToShuffle()
		{
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Ui.Tap(artists, "Other");
			// Playing d of Other gives it favourite data before the ratings.
			Ui.Tap(artists, "d");
			Ui.Tap(artists, "Other");
			Ui.StopPlaying();
			Rate("d", 5);
			Rate("e", 1);
			Favorites favorites = Global.Instance.FLMZaFavorites;
			// Groups the library's favourites by score times user rating, highest first; each
			// group is one step of the bar.
			var scored = Global.Instance.FAllMusicIDList.Values.Where(m => favorites.Data.ContainsKey(m.ID)).GroupBy(m => favorites.GetScore(m.ID) * favorites.GetUserEval(m.ID)).OrderByDescending(g => g.Key).ToList();

			Dialog shuffle = Open();
			SeekBar bar = shuffle.FindViewById<SeekBar>(Resource.Id.FSeekTotalScore);
			// The bar has one position per group, from 0 to the last index.
			Assert.Equal(scored.Count - 1, bar.Max);
			// At the top position every group is chosen; the counter compares them with all
			// favourites in the library.
			bar.Progress = bar.Max;
			Assert.Equal(Selected(scored.Sum(g => g.Count()), favorites.Data.Keys.Count(Global.Instance.FAllMusicIDList.ContainsKey)), shuffle.FindViewById<TextView>(Resource.Id.FTextTotalScore).Text);
			Ui.Click(shuffle.FindViewById(Resource.Id.FBtnCustomShuffle));
			Assert.Equal(string.Join(",", scored.SelectMany(g => g).Select(m => m.Title).OrderBy(t => t)), Playing);

			// Position 0 keeps only the highest group, and the label names its value.
			bar.Progress = 0;
			Assert.Equal(device.Main.GetString(Resource.String.ml_score_under).Replace("%1", scored[0].Key.ToString()), shuffle.FindViewById<TextView>(Resource.Id.FTexCurrenttTotalScore).Text);
			Ui.Click(shuffle.FindViewById(Resource.Id.FBtnCustomShuffle));
			Assert.Equal(string.Join(",", scored[0].Select(m => m.Title).OrderBy(t => t)), Playing);

			Close(shuffle);
			// Three stars are given back to both songs.
			Rate("d", 3);
			Rate("e", 3);
		}
	}
}
