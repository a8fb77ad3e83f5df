/*
 * Makes playlists through the UI and then checks both the tag list in Global.Instance.FPlaylist
 * and the lines of the saved playlist file. Tag takes the last tag with the given name in that
 * list. Each test deletes the playlist it made, and the file test also deletes its m3u.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Widget;
using Xunit;

namespace LMZa.Tests
{
	// Playlists: made from a queue or read from a playlist file, saved in the app's files and loaded back at the
	// app's next start.
	[Collection("Device")]
	public class PlaylistTests
	{
		readonly Device device;

		public PlaylistTests(Device device)
		{
			this.device = device;
		}

		static PlaylistTag Tag(string name)
		{
			return Global.Instance.FPlaylist.TagList.LastOrDefault(t => t.Name == name);
		}

		static string Titles(PlaylistTag tag)
		{
			return string.Join(",", tag.MusicList.Select(m => m.Title));
		}

		[Fact]
		public void TheQueuePlaylistIconMakesAPlaylistThatComesBackAfterARestart()
		{
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Ui.LongPress(artists, "Band");
			// Menu item 2 on each artist leaves Band as the second row of the queue drop-down. The
			// playlist icon on that row is then clicked.
			Ui.Pick(Ui.TopDialog, 2);
			Ui.LongPress(artists, "Other");
			Ui.Pick(Ui.TopDialog, 2);
			Ui.Click(Ui.Tab(device.Main, Global.PageType.PLAY).TextQueue);
			ListView queues = Ui.Find<ListView>(Host.Popups.Last().ContentView);
			Ui.Click(queues.GetChildAt(1).FindViewById(Resource.Id.playlist));

			Assert.Empty(Host.Popups);
			PlaylistTag band = Tag("Band");
			Assert.Equal("c,a,b", Titles(band));
			// The saved line begins with the tag's ID and name, followed by 7 and then the song
			// count, 3.
			Assert.Contains(band.ID + ",Band,7,3", File.ReadAllLines(Device.AppFile(classPlaylist.PLAYLIST_FILENAME)));

			Ui.StopPlaying();
			device.Restart();
			PlaylistTag loaded = Tag("Band");
			// A different object with the same ID and songs shows that the tag was read back from
			// the file at start-up.
			Assert.NotSame(band, loaded);
			Assert.Equal((band.ID, 3), (loaded.ID, loaded.MusicCount));
			Assert.Equal("c,a,b", Titles(loaded));
			Device.DeletePlaylist(loaded);
		}

		[Fact]
		public void APlaylistFileChosenInTheFileDialogBecomesAPlaylistOfItsSongs()
		{
			string m3u = Path.Combine(device.Music, "mix.m3u");
			// The header line and the blank line add no songs. The forward-slash path and the
			// backslash path both resolve to library songs, and the path outside the library
			// becomes an entry titled with the NotRegMusic text followed by the path.
			File.WriteAllLines(m3u, new[] { "#EXTM3U", "Band/a.wav", "", "Other\\d.wav", "/nowhere/x.mp3" });
			MainActivity.FFileDialog = new MainActivity.FileDialog();
			var args = new Android.OS.Bundle();
			args.PutInt("mode", (int)MainActivity.FileDialogMode.ImportPlaylist);
			MainActivity.FFileDialog.Arguments = args;
			MainActivity.FFileDialog.Show(device.Main.SupportFragmentManager, "fileDialog");
			Ui.Run();
			Dialog dialog = Ui.TopDialog;
			ListView files = dialog.FindViewById<ListView>(Resource.Id.file_dmllistview);
			void Open(string name) => Ui.Tap(files, Enumerable.Range(0, files.ChildCount).First(i => Screen.Texts(files.GetChildAt(i)) == name));
			Open(device.Main.GetString(Resource.String.Common_InternalStorage));
			Open("Music");
			Open("mix.m3u");
			// Opening the m3u ticks its row, which is the last in the list.
			Assert.True(files.GetChildAt(files.ChildCount - 1).FindViewById<CheckBox>(Resource.Id.file_layoutview_checkbox).Checked);
			Ui.Click(dialog.FindViewById<Button>(Resource.Id.file_dml_okbtn));

			Assert.False(dialog.IsShowing);
			PlaylistTag mix = Tag("mix");
			Assert.Equal("a,d," + device.Main.GetString(Resource.String.NotRegMusic) + "/nowhere/x.mp3", Titles(mix));
			Assert.Contains(File.ReadAllLines(Device.AppFile(classPlaylist.PLAYLIST_FILENAME)), l => l.StartsWith(mix.ID + ",mix,"));
			Device.DeletePlaylist(mix);
			File.Delete(m3u);
		}
	}
}
