/*
 * Exercises the app's search dialog on a running device by driving its widgets and then reading
 * the app's shared state. Each test opens the dialog from the main screen, puts a keyword in the
 * text field and presses the search button. It then checks the result rows' first text views, the
 * titles of the global play queue, the player's current song or the history file. Tests in the
 * "Device" collection share one running app and run one after another, so a test that changes the
 * search setting, the history or playback must undo it. Close does that and ends most tests.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Widget;
using Xunit;

namespace LMZa.Tests
{
	// The search dialog: a keyword lists the songs whose title, artist, album, genre or path holds it; a tap on a
	// result plays it now, next or at the end of the queue (the search setting), the keyword goes into the search
	// history; the shuffle button plays the results shuffled; a long press opens the song menu.
	[Collection("Device")]
	public class SearchTests
	{
		/// <summary>
		/// The shared running app; xUnit hands the same instance to every class in the collection.
		/// </summary>
		readonly Device device;

		public SearchTests(Device device)
		{
			this.device = device;
		}

		// Opens the search dialog with the main screen's search button.
		Dialog Open()
		{
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnSearch"));
			return Ui.TopDialog;
		}

		/// <summary>
		/// The list is looked up again on every call, so it always reflects the latest search.
		/// </summary>
		static ListView Results(Dialog search) => search.FindViewById<ListView>(Resource.Id.searchResultList);

		static string Titles(ListView results)
		{
			// ChildCount counts only the row views the ListView has laid out, not the adapter's
			// items, so this sees only the rows on screen; for "OTH" it yields "d,e".
			return string.Join(",", Enumerable.Range(0, results.ChildCount).Select(i => results.GetChildAt(i).FindViewById<TextView>(Resource.Id.text1).Text));
		}

		static void Search(Dialog search, string keyword)
		{
			// The keyword is set on the field in one step, and the search runs only when the
			// button is clicked.
			search.FindViewById<EditText>(Resource.Id.searchText).Text = keyword;
			Ui.Click(search.FindViewById(Resource.Id.searchbtn));
		}

		void PlayArtist(string artist, string first) => Ui.PlayArtist(device.Main, artist, first);

		/// <summary>
		/// Titles in queue order, so an insertion point shows up in the string, for example
		/// "c,e,a,b".
		/// </summary>
		static string Queue => string.Join(",", Global.Instance.FCurrentPlayList.Select(m => m.Title));

		// Closes the search dialog with its close button, clears its history and pauses the player.
		static void Close(Dialog search)
		{
			if (search.IsShowing)
				Ui.Click(search.FindViewById(Resource.Id.closeSearch));
			// The in-memory history list is reached by reflection and emptied, and its file is
			// deleted. Without both, a later test would see keywords left over from this one.
			Ui.Field<System.Collections.Generic.List<string>>(Global.Instance.FSearchDialog, "FSearchHistory").Clear();
			File.Delete(Device.AppFile("SearchHistory"));
			Ui.StopPlaying();
		}

		[Fact]
		public void AKeywordListsTheMatchingSongsAndATapPlaysOneNowAndKeepsTheKeyword()
		{
			PlayArtist("Band", "c");
			Dialog search = Open();
			Search(search, "OTH");
			// "OTH" in capitals still matches the two songs of the artist Other.
			Assert.Equal("d,e", Titles(Results(search)));
			Assert.Equal("d | 00:02 | Other | Second | d.wav", Screen.Texts(Results(search).GetChildAt(0)));
			// Taps the second row, e; with the default setting the tap plays the song now and
			// closes the dialog.
			Ui.Tap(Results(search), 1);

			Assert.False(search.IsShowing);
			// Band's queue started from c, and e was inserted directly after the current song.
			Assert.Equal("c,e,a,b", Queue);
			// Playback starts asynchronously, so this polls; the ?. covers the moment before any
			// song is loaded.
			Assert.True(Ui.RunUntil(() => Global.Instance.FLMZaPlayer.PlayData?.Title == "e"));
			Assert.Equal(new[] { "OTH" }, File.ReadAllLines(Device.AppFile("SearchHistory")));
			Close(search);
		}

		[Fact]
		public void TheKeywordIsLookedForInTitlesArtistsAlbumsGenresAndPathsWhateverTheCase()
		{
			Dialog search = Open();
			Search(search, "jAzZ");
			Assert.Equal("d,e", Titles(Results(search)));
			Search(search, "live/");
			Assert.Equal("c", Titles(Results(search)));
			Search(search, "FIRST");
			// Other matching rows may have longer titles, so only one-letter titles are compared.
			Assert.Equal("a,b", string.Join(",", Titles(Results(search)).Split(',').Where(t => t.Length == 1)));
			Search(search, "nothing like this");
			Assert.Equal(0, Results(search).ChildCount);
			Close(search);
		}

		[Fact]
		public void TheSearchSettingMakesATapPlayTheSongNextOrAddItAtTheEnd()
		{
			PlayArtist("Band", "c");
			Dialog search = Open();
			Ui.Click(search.FindViewById(Resource.Id.searchSetting));
			Ui.Pick(Ui.TopDialog, 1);
			// The action label ends with ":" followed by the chosen entry of SearchActionItems.
			Assert.EndsWith(":" + device.Main.Resources.GetStringArray(Resource.Array.SearchActionItems)[1], search.FindViewById<TextView>(Resource.Id.searchAction).Text);
			Ui.Click(search.FindViewById(Resource.Id.clipbtn));
			Search(search, "Other");
			Ui.Tap(Results(search), 0);
			Assert.True(search.IsShowing);
			// Setting 1 puts d right after the playing c without changing the current song.
			Assert.Equal("c,d,a,b", Queue);

			Ui.Click(search.FindViewById(Resource.Id.searchSetting));
			Ui.Pick(Ui.TopDialog, 2);
			Ui.Tap(Results(search), 1);
			// Setting 2 appends e to the end of the queue, and the current song stays c.
			Assert.Equal("c,d,a,b,e", Queue);
			Assert.Equal("c", Global.Instance.FLMZaPlayer.PlayData.Title);

			Ui.Click(search.FindViewById(Resource.Id.searchSetting));
			// The default setting and the clip button are put back, because later tests expect a
			// tap to play now and close the dialog.
			Ui.Pick(Ui.TopDialog, 0);
			Ui.Click(search.FindViewById(Resource.Id.clipbtn));
			Close(search);
		}

		[Fact]
		public void TheHistoryButtonSearchesAKeywordAgain()
		{
			Dialog search = Open();
			Ui.Click(search.FindViewById(Resource.Id.clipbtn));
			Search(search, "Band");
			Ui.Tap(Results(search), 0);
			Search(search, "Second");
			Ui.Tap(Results(search), 0);
			Search(search, "Band");
			Ui.Tap(Results(search), 0);
			Ui.Click(search.FindViewById(Resource.Id.clipbtn));
			// Closed with the button, not Close, so the history survives into the reopened dialog.
			Ui.Click(search.FindViewById(Resource.Id.closeSearch));

			search = Open();
			Ui.Click(search.FindViewById(Resource.Id.searchHistory));
			Dialog history = Ui.TopDialog;
			// "Band" was searched twice but is listed once.
			Assert.Equal("Band,Second", Ui.Rows(Ui.List(history)));
			// Picking a history row puts its keyword back in the field and runs the search again.
			Ui.Pick(history, 1);
			Assert.Equal("d,e", Titles(Results(search)));
			Assert.Equal("Second", search.FindViewById<EditText>(Resource.Id.searchText).Text);
			Close(search);
		}

		[Fact]
		public void TheShuffleButtonPlaysTheResultsShuffledUnderTheKeyword()
		{
			Dialog search = Open();
			Search(search, "Band");
			Ui.Click(search.FindViewById(Resource.Id.searchShuffle));

			// The queue order is random, so the titles are sorted before comparing.
			Assert.Equal("a,b,c", string.Join(",", Global.Instance.FCurrentPlayList.Select(m => m.Title).OrderBy(t => t)));
			Assert.True(Global.Instance.FShufflePlay);
			Assert.True(Ui.RunUntil(() => Global.Instance.FLMZaPlayer.IsPlaying));
			Assert.Equal("Band", Ui.Tab(device.Main, Global.PageType.PLAY).TextQueue.Text);
			// The shuffle flag is global and would carry into later tests.
			Global.Instance.FShufflePlay = false;
			Close(search);
		}

		[Fact]
		public void ALongPressOnAResultOpensItsSongMenu()
		{
			PlayArtist("Other", "d");
			Dialog search = Open();
			Search(search, "live/");
			Ui.LongPress(Results(search), 0);
			Dialog menu = Ui.TopDialog;
			// The seventh row of the song menu is the SEARCH2 text with "Live" in place of %1.
			Assert.Equal(device.Main.GetString(Resource.String.SEARCH2).Replace("%1", "Live"), Ui.Rows(Ui.List(menu)).Split(',')[6]);
			Ui.Pick(menu, 2);
			// Entry 2 of the menu put c after the last song of the queue d,e.
			Assert.Equal("d,e,c", Queue);
			Close(search);
		}

		[Fact]
		public void TheSongMenuSearchesTheSongsArtistAndTheSearchButtonsLongPressThePlayingOnes()
		{
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Ui.Tap(artists, "Other");
			Ui.LongPress(artists, "d");
			// The seventh entry of d's song menu opens the search dialog already filled and
			// searched.
			Ui.Pick(Ui.TopDialog, 6);
			Dialog search = Ui.TopDialog;
			Assert.Equal("Second", search.FindViewById<EditText>(Resource.Id.searchText).Text);
			Assert.Equal("d,e", Titles(Results(search)));
			Ui.Click(search.FindViewById(Resource.Id.closeSearch));

			Ui.Tap(artists, "e");
			Ui.Tap(artists, "Other");
			Ui.Showing(device.Main, "e");
			// A long press on the search button, while e of Other plays, searches "Other".
			Ui.Field<ImageButton>(device.Main, "FBtnSearch").PerformLongClick();
			Ui.Run();
			search = Ui.TopDialog;
			Assert.Equal("Other", search.FindViewById<EditText>(Resource.Id.searchText).Text);
			Assert.Equal("d,e", Titles(Results(search)));
			Close(search);
		}
	}
}
