/*
 * Three facts open the song information popup through Ui.Info on the artist tab of the shared
 * Device, then read or click its views by resource id. Each leaves no popup open at the end,
 * because every test in the Device collection shares one running app with its favourites and its
 * open tabs.
 */
using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Xunit;

namespace LMZa.Tests
{
	// The song's information popup (the song menu's property item, the main screen's property button): its tags,
	// file, size, play count and score; its stars rate the song; a tap on its title, artist, album or folder shows
	// the song in that tab.
	[Collection("Device")]
	public class InfoTests
	{
		readonly Device device;

		public InfoTests(Device device)
		{
			this.device = device;
		}

		/// <summary>
		/// Only the popup's content view is returned; the popup stays open until a test dismisses
		/// it through Host.Popups or a tap closes it.
		/// </summary>
		View Info(string artist, string song) => Ui.Info(device.Main, artist, song).ContentView;

		static string Text(View info, int id) => info.FindViewById<TextView>(id).Text;

		[Fact]
		public void TheInformationShowsTheSongsTagsFileAndCounts()
		{
			MusicData b = Global.Instance.FAllMusicList.Single(m => m.Title == "b");
			View info = Info("Band", "b");
			// These are the tags Device wrote for b.wav: title b, artist Band, album First, genre
			// Rock.
			Assert.Equal(("b", "Band", "First", "Rock"), (Text(info, Resource.Id.aguainfo_title), Text(info, Resource.Id.aguainfo_artist), Text(info, Resource.Id.aguainfo_album), Text(info, Resource.Id.aguainfo_genre)));
			// No album artist was written for the songs, so this field shows the app's NoMetadata
			// string.
			Assert.Equal(device.Main.GetString(Resource.String.NoMetadata), Text(info, Resource.Id.aguainfo_albumartist));
			// The path ends with a slash after the folder, and the small file's size shows as 0MB.
			Assert.Equal(("b.wav", device.Music + "/Band/", "0MB"), (Text(info, Resource.Id.aguainfo_filename), Text(info, Resource.Id.aguainfo_filepath), Text(info, Resource.Id.aguainfo_filesize)));
			// The counts are checked against the favourites store, not fixed numbers, because
			// other tests in the collection may already have played b.
			Assert.Equal(Global.Instance.FLMZaFavorites.GetPlaytimes(b.ID).ToString(), Text(info, Resource.Id.aguainfo_playtimes));
			Assert.Equal(Global.Instance.FLMZaFavorites.GetScore(b.ID).ToString(), Text(info, Resource.Id.aguainfo_score));
			Host.Popups.Last().Dismiss();
		}

		[Fact]
		public void TheStarsRateTheSong()
		{
			View info = Info("Other", "e");
			Ui.Click(info.FindViewById(Resource.Id.aguainfo_star4));
			// Each of the five star views becomes * if it shows star_on and - otherwise, so a
			// rating of 4 reads "****-".
			string Stars(View v) => string.Concat(new[] { Resource.Id.aguainfo_star1, Resource.Id.aguainfo_star2, Resource.Id.aguainfo_star3, Resource.Id.aguainfo_star4, Resource.Id.aguainfo_star5 }
				.Select(id => v.FindViewById<ImageView>(id).ImageResource == Resource.Drawable.star_on ? "*" : "-"));
			Assert.Equal("****-", Stars(info));
			Host.Popups.Last().Dismiss();

			MusicData e = Global.Instance.FAllMusicList.Single(m => m.Title == "e");
			// The rating is kept in the favourites by song ID, and a new popup for e reads it
			// back.
			Assert.Equal(4, Global.Instance.FLMZaFavorites.GetUserEval(e.ID));
			info = Info("Other", "e");
			Assert.Equal("****-", Stars(info));
			// Clicking star3 before dismissing changes e's rating to 3, so later tests do not see
			// the 4 set here.
			Ui.Click(info.FindViewById(Resource.Id.aguainfo_star3));
			Host.Popups.Last().Dismiss();
		}

		[Fact]
		public void TappingTheAlbumShowsTheSongInTheAlbumTab()
		{
			View info = Info("Band", "b");
			// The album tap closes the popup and moves the pager to the album tab with b as the
			// first visible row.
			Ui.Click(info.FindViewById(Resource.Id.aguainfo_album));

			Assert.Empty(Host.Popups);
			var pager = device.Main.FindViewById<Android.Support.V4.View.ViewPager>(Resource.Id.viewPager);
			// FragPageList maps a pager index to its page type.
			Assert.Equal(Global.PageType.ALBUM_CATEGORY, Global.Instance.FragPageList[pager.CurrentItem]);
			FragmentMusicList albums = Ui.Tab(device.Main, Global.PageType.ALBUM_CATEGORY);
			Assert.Equal("b", ((MusicListViewAdapater)albums.ListView.Adapter)[albums.ListView.FirstVisiblePosition].Title);
			// Scrolling back to the top and tapping First again closes the album that the jump
			// opened.
			albums.ListView.SetSelection(0);
			Ui.Tap(albums.ListView, "First");
		}
	}
}
