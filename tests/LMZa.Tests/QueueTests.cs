/*
 * Builds up queues by playing artists' lists, then opens the drop-down with OpenQueues and reads
 * each row as its joined texts with Row. The tests check both the rows and
 * Global.Instance.FLMZaQueue.Items. A row begins with its place counted from 1, then the name, the
 * song count and the total time. Close dismisses every popup and stops playing, so each test
 * leaves no drop-down open.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Xunit;

namespace LMZa.Tests
{
	// The queue drop-down of the play list tab: a row for every list played (the first is the one playing), a tap
	// plays a list again from where it was left, its icons delete, rename, clip it or make a playlist of it, a drag
	// moves it; the queues are saved and loaded back.
	[Collection("Device")]
	public class QueueTests
	{
		readonly Device device;

		public QueueTests(Device device)
		{
			this.device = device;
		}

		void PlayArtist(string artist, string first) => Ui.PlayArtist(device.Main, artist, first);

		void Showing(string title) => Ui.Showing(device.Main, title);

		// Opens the queue drop-down from the play list tab's queue name and returns its list.
		SortableListView OpenQueues()
		{
			Ui.Click(Ui.Tab(device.Main, Global.PageType.PLAY).TextQueue);
			// The cast is needed because the drag test dispatches drag events to this list.
			return (SortableListView)Ui.Find<ListView>(Host.Popups.Last().ContentView);
		}

		static string Row(ListView queues, int position)
		{
			return Screen.Texts(queues.GetChildAt(position));
		}

		static void Close()
		{
			foreach (PopupWindow popup in Host.Popups)
				popup.Dismiss();
			Ui.StopPlaying();
		}

		[Fact]
		public void TheQueueListShowsThePlayedListsAndATapPlaysOneAgainFromWhereItWasLeft()
		{
			PlayArtist("Band", "c");
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnNext"));
			Showing("a");
			// a song tapped in the artist tab: the list of its artist, under the artist's name
			Ui.PlaySong(device.Main, "Other", "d");
			// A song played from the artist tab names the queue after its artist.
			Assert.Equal("Other", Ui.Tab(device.Main, Global.PageType.PLAY).TextQueue.Text);

			SortableListView queues = OpenQueues();
			// Row 0 is the list just started. The Band row keeps the place it was left at, its
			// second song (FBtnNext moved it from c to a), shown after the @.
			Assert.StartsWith("1.Other | 2曲 | 00:04", Row(queues, 0));
			Assert.StartsWith("2.Band | 3曲 | 00:07 | @2曲目", Row(queues, 1));
			// A tap plays Band again from a, and the list played moves to the top row.
			Ui.Tap(queues, 1);

			Assert.Empty(Host.Popups);
			Showing("a");
			Assert.Equal("Band", Ui.Tab(device.Main, Global.PageType.PLAY).TextQueue.Text);
			Assert.StartsWith("1.Band", Row(OpenQueues(), 0));
			Close();
		}

		[Fact]
		public void TheDeleteIconRemovesAQueue()
		{
			PlayArtist("Band", "c");
			PlayArtist("Other", "d");
			SortableListView queues = OpenQueues();
			int rows = queues.ChildCount;
			MusicQueue band = Global.Instance.FLMZaQueue.Items[1];
			// The playing row hides its delete icon.
			Assert.Equal(ViewStates.Invisible, queues.GetChildAt(0).FindViewById(Resource.Id.delete).Visibility);
			Ui.Click(queues.GetChildAt(1).FindViewById(Resource.Id.delete));

			// The drop-down and the queue items both lose one entry.
			Assert.Equal(rows - 1, queues.ChildCount);
			Assert.Equal(rows - 1, Global.Instance.FLMZaQueue.Items.Count);
			Assert.DoesNotContain(band, Global.Instance.FLMZaQueue.Items);
			Assert.StartsWith("1.Other", Row(queues, 0));
			Close();
		}

		[Fact]
		public void TheRenameIconRenamesAQueueAndSavesTheName()
		{
			PlayArtist("Band", "c");
			PlayArtist("Other", "d");
			SortableListView queues = OpenQueues();
			Ui.Click(queues.GetChildAt(1).FindViewById(Resource.Id.rename));
			AlertDialog rename = (AlertDialog)Ui.TopDialog;
			EditText name = Ui.Find<EditText>(rename.Window.DecorView);
			Assert.Equal("Band", name.Text);
			name.Text = "My, band";
			Ui.Click(rename.GetButton(-1));

			Assert.StartsWith("2.My, band | 3曲", Row(queues, 1));
			string saved = File.ReadAllLines(Device.AppFile("QueueInfo"))[0];
			// The comma in the name is saved as an underscore, because fields in this file are
			// separated by commas. The comparison stops at ",7," so that the rest of the line is
			// not checked.
			Assert.Equal(Global.Instance.FLMZaQueue.Items[1].ID + ",My_ band,7,", saved.Substring(0, saved.IndexOf(",7,") + 3));

			// Renaming row 0, the playing queue, also changes the play tab's queue name.
			Ui.Click(queues.GetChildAt(0).FindViewById(Resource.Id.rename));
			rename = (AlertDialog)Ui.TopDialog;
			Ui.Find<EditText>(rename.Window.DecorView).Text = "Now";
			Ui.Click(rename.GetButton(-1));
			Assert.Equal("Now", Ui.Tab(device.Main, Global.PageType.PLAY).TextQueue.Text);
			Close();
		}

		[Fact]
		public void AClippedQueueKeepsItsPlaceWhenAnotherListIsPlayed()
		{
			PlayArtist("Band", "c");
			PlayArtist("Other", "d");
			SortableListView queues = OpenQueues();
			View band = queues.GetChildAt(1);
			Assert.Equal(ViewStates.Gone, band.FindViewById(Resource.Id.row_del_icon).Visibility);
			Ui.Click(band.FindViewById(Resource.Id.row_del_cancel_icon));
			// Clicking the cancel icon clips the row, and the clip icon is then shown.
			Assert.Equal(ViewStates.Visible, queues.GetChildAt(1).FindViewById(Resource.Id.row_del_icon).Visibility);
			Close();

			// Playing Other again puts a new row at the top. The clipped Band row stays second,
			// and the earlier Other row moves to third.
			PlayArtist("Other", "d");
			queues = OpenQueues();
			Assert.StartsWith("1.Other", Row(queues, 0));
			Assert.StartsWith("2.Band", Row(queues, 1));
			Assert.StartsWith("3.Other", Row(queues, 2));

			Ui.Click(queues.GetChildAt(1).FindViewById(Resource.Id.row_del_icon));
			Assert.Equal(ViewStates.Visible, queues.GetChildAt(1).FindViewById(Resource.Id.row_del_cancel_icon).Visibility);
			// Clicking the clip icon unclips the row, after which no queue item is clipped.
			Assert.All(Global.Instance.FLMZaQueue.Items, q => Assert.Equal(-1, q.IsClipped));
			Close();
		}

		[Fact]
		public void DraggingAQueueRowMovesItButNotAboveThePlayingOne()
		{
			PlayArtist("Band", "c");
			PlayArtist("Other", "d");
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Ui.Tap(artists, "Other");
			Ui.Tap(artists, "e");
			Ui.Tap(artists, "Other");
			SortableListView queues = OpenQueues();
			// The rows are taken before the drag so they can be compared with the rows after it.
			string second = Row(queues, 1), third = Row(queues, 2);

			// A long press on row 2 starts the drag. It passes over row 1 and is dropped on row 0,
			// the playing row, but ends up at row 1.
			Ui.LongPress(queues, 2);
			queues.DispatchDragEvent(DragEvent.Obtain(DragAction.Location, 10, queues.GetChildAt(1).Top + 10));
			queues.DispatchDragEvent(DragEvent.Obtain(DragAction.Location, 10, queues.GetChildAt(0).Top + 10));
			queues.DispatchDragEvent(DragEvent.Obtain(DragAction.Drop, 10, queues.GetChildAt(0).Top + 10));
			Ui.Run();

			// Substring(2) drops the place prefix, which changes when a row moves.
			Assert.Equal(third.Substring(2), Row(queues, 1).Substring(2));
			Assert.Equal(second.Substring(2), Row(queues, 2).Substring(2));
			Assert.StartsWith("1.Other", Row(queues, 0));
			Close();
		}

		[Fact]
		public void TheQueuesComeBackAfterARestartAndPlayTheirSongs()
		{
			PlayArtist("Band", "c");
			PlayArtist("Other", "d");
			Close();
			device.Restart();

			SortableListView queues = OpenQueues();
			// After the restart the queue comes back with Band as its first row, holding three
			// songs.
			Assert.StartsWith("1.Band | 3曲 | 00:07", Row(queues, 0));
			Close();
			Ui.PlaySong(device.Main, "Other", "e");
			queues = OpenQueues();
			// Playing e puts a new row on top, so Band becomes row 2.
			Assert.StartsWith("2.Band | 3曲", Row(queues, 1));
			Ui.Tap(queues, 1);
			Showing("c");
			// The tapped queue restores its songs in their order, not only its row.
			Assert.Equal("c,a,b", string.Join(",", Global.Instance.FCurrentPlayList.Select(m => m.Title)));
			Close();
		}
	
		[Fact]
		public void ThePlayTabsSongMenuTakesASongOutAndMarksAndUnmarksTheSongToStopAt()
		{
			PlayArtist("Band", "c");
			ListView list = Ui.Tab(device.Main, Global.PageType.PLAY).ListView;
			void Menu(string song, int item)
			{
				Ui.LongPress(list, song);
				Ui.Pick(Ui.TopDialog, item);
			}
			// Item 4 takes a out of the list, but the same item does nothing to c, the song
			// playing.
			Menu("a", 4);
			Assert.Equal("c,b", Ui.Rows(list));
			Menu("c", 4);
			Assert.Equal("c,b", Ui.Rows(list));

			// Item 8 marks b as the song to stop at: its icon shows and the service keeps b's ID.
			Menu("b", 8);
			Assert.Equal(ViewStates.Visible, Ui.Row(list, "b").FindViewById(Resource.Id.listIcon).Visibility);
			Assert.Equal(Global.Instance.FAllMusicList.Single(m => m.Title == "b").ID, Global.Instance.FLMZaPlayer.PlayStopID);
			Ui.LongPress(list, "b");
			// Once b is marked, the last item of its menu reads TD2.
			Assert.Equal(device.Main.GetString(Resource.String.TD2), Ui.Rows(Ui.List(Ui.TopDialog)).Split(',').Last());
			Ui.Pick(Ui.TopDialog, 8);
			Assert.Equal(ViewStates.Gone, Ui.Row(list, "b").FindViewById(Resource.Id.listIcon).Visibility);
			// Picking item 8 again clears the mark, and the stop ID goes back to -1.
			Assert.Equal(-1, Global.Instance.FLMZaPlayer.PlayStopID);
			Close();
		}
	}
}
