using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Looper = Android.OS.Looper;
using Xunit;

namespace LMZa.Tests
{
	// MainActivity's library rules (issue 10): the song lists of a folder and of a category, opening and closing
	// their nodes in the tabs' lists, what counts as playable, playing from a tab's list, reloading the library.
	[Collection("Device")]
	public class LibraryTests
	{
		readonly Device device;

		public LibraryTests(Device device)
		{
			this.device = device;
		}

		static object Call(MainActivity main, string name, params object[] args)
		{
			return Device.Call(main, name, args);
		}

		static string Titles(IEnumerable<MusicData> list)
		{
			return string.Join(",", list.Select(m => m.Title));
		}

		// On the test device's five songs: Band (First: a, b; Live: c in a subfolder), Other (d, e).
		void OnDevice(Action<MainActivity, string> test)
		{
			test(device.Main, device.Music);
		}

		[Fact]
		public void FolderAndCategorySongListsKeepOnlySongsAndGoDownWhenAsked()
		{
			OnDevice((main, music) =>
			{
				var own = (List<MusicData>)Call(main, "GetDirMusicList", music + "/Band", false);
				Assert.Equal("a,b", Titles(own.OrderBy(m => m.Title)));
				var all = (List<MusicData>)Call(main, "GetDirMusicList", music + "/Band", true);
				Assert.Equal("a,b,c", Titles(all.OrderBy(m => m.Title)));
				Assert.Empty((List<MusicData>)Call(main, "GetDirMusicList", music + "/None", true));

				var band = (List<MusicData>)Call(main, "GetCategoryMusicList", Global.PageType.ARTIST_CATEGORY, "Band");
				Assert.Equal("a,b,c", Titles(band.OrderBy(m => m.Title)));
				Assert.All(band, m => Assert.Equal(MusicDataType.MediaStoreMusic, m.DataType));
				var jazz = (List<MusicData>)Call(main, "GetCategoryMusicList", Global.PageType.GENRE_CATEGORY, "Jazz");
				Assert.Equal("d,e", Titles(jazz.OrderBy(m => m.Title)));
			});
		}

		[Fact]
		public void NodesOpenUnderThemselvesAndCloseBack()
		{
			OnDevice((main, music) =>
			{
				List<MusicData> artists = Global.Instance.FArtistList;
				int index = artists.FindIndex(m => m.Title == "Band");
				int rows = artists.Count;
				Call(main, "CategoryNodeClickProc", Global.PageType.ARTIST_CATEGORY, index, true, false);
				Assert.True(artists[index].Flag);
				Assert.Equal("a,b,c", Titles(artists.Skip(index + 1).TakeWhile(m => m.DataType != MusicDataType.Category || m.Title != "Other").Where(m => m.DataType != MusicDataType.Category).OrderBy(m => m.Title)));
				Call(main, "CategoryNodeClickProc", Global.PageType.ARTIST_CATEGORY, index, false, true);
				Assert.True(artists[index].Flag);
				Call(main, "CategoryNodeClickProc", Global.PageType.ARTIST_CATEGORY, index, false, false);
				Assert.False(artists[index].Flag);
				Assert.Equal(rows, artists.Count);

				List<MusicData> dirs = Global.Instance.FDirList;
				rows = dirs.Count;
				Call(main, "DirectoryNodeClickProc", 0, true);
				Assert.Contains(dirs, m => m.AbsolutePath == music + "/Band/Live/c.wav");
				Call(main, "DirectoryNodeClickProc", 0, false);
				Assert.Equal(rows, dirs.Count);
				Assert.False(dirs[0].Flag);
			});
		}

		[Fact]
		public void PlayingFromATabListPlaysItsSongsFromTheOneTapped()
		{
			OnDevice((main, music) =>
			{
				Assert.True((bool)Call(main, "IsListHaveNoPlayableSong", new List<MusicData> { new MusicData { DataType = MusicDataType.Category, AbsolutePath = "Band" }, new MusicData { AbsolutePath = "" } }));
				Assert.True((bool)Call(main, "IsListHaveNoPlayableSong", new object[] { null }));

				List<MusicData> artists = Global.Instance.FArtistList;
				Call(main, "CategoryNodeClickProc", Global.PageType.ARTIST_CATEGORY, artists.FindIndex(m => m.Title == "Other"), true, false);
				Assert.False((bool)Call(main, "IsListHaveNoPlayableSong", artists));
				int tapped = artists.FindIndex(m => m.Title == "e");
				Call(main, "playCurrentListPosMusic", artists, tapped, false, 0, true);
				Assert.Equal("d,e", Titles(Global.Instance.FCurrentPlayList.OrderBy(m => m.Title)));
				Assert.Equal("e", Global.Instance.FCurrentPlayList[Global.Instance.FCurrentPlayListPosition].Title);
				Assert.Equal(4, Global.Instance.FCurrentPlayListDuration);
			});
		}

		[Fact]
		public void ReloadFindsNewSongsAndTheSearchDialogGetsItsKeyword()
		{
			OnDevice((main, music) =>
			{
				main.ReloadMusicData();
				int songs = Global.Instance.FAllMusicList.Count;
				string added = MusicFiles.Put("Music/New/f.wav", 2000, "f", "Newcomer", "Third", "Pop");
				main.ReloadMusicData();
				Assert.Equal(songs + 1, Global.Instance.FAllMusicList.Count);
				Assert.Contains(Global.Instance.FArtistList, m => m.Title == "Newcomer");
				System.IO.File.Delete(added);
				main.ReloadMusicData();

				main.dispSearchDialog(null);
				Looper.MainLooper.RunUntilIdle();
				Assert.Equal("", Global.Instance.FSearchDialog.Arguments.GetString("keyword"));
			});
		}
	}
}
