using System;
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using Android.Widget;
using Xunit;

namespace LMZa.Tests
{
	// Lyrics: with the lyrics button on, the .lrc file beside the playing song shows in the lyrics popup, its
	// current line following the position; a tap on a timed line seeks there; the charset label switches between
	// UTF-8 and Shift-JIS and reads the file again.
	[Collection("Device")]
	public class LyricsTests
	{
		readonly Device device;

		public LyricsTests(Device device)
		{
			this.device = device;
		}

		/// <summary>
		/// The lrc has the song's name beside its file in Other.
		/// </summary>
		string Lrc => Path.Combine(device.Music, "Other", "d.lrc");

		// Turns the lyrics on and plays d (the popup comes with the display timer once the lyrics are read).
		ListView PlayWithLyrics()
		{
			Ui.PlaySong(device.Main, "Other", "d");
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnLyrics"));
			// The popup comes later, on the display timer. It is found by its lyrics list.
			Assert.True(Ui.RunUntil(() => Host.Popups.Any(p => p.ContentView.FindViewById(Resource.Id.popup_lyrics_main) != null)));
			return Host.Popups.Last().ContentView.FindViewById<ListView>(Resource.Id.popup_lyrics_main);
		}

		/// <summary>
		/// Empty rows at the top give no leading separator. An empty row at the end still gives a
		/// trailing one, as "歌詞|二行目|" shows.
		/// </summary>
		static string Lines(ListView lyrics) => string.Join("|", Enumerable.Range(0, lyrics.ChildCount).Select(i => lyrics.GetChildAt(i).FindViewById<TextView>(Resource.Id.textLyric).Text)).TrimStart('|');

		// The lines shown in the focused colour.
		static string Current(ListView lyrics)
		{
			// Both sides are compared as ARGB ints, because CurrentTextColor is an int.
			Android.Graphics.Color focused = LMZaColor.AdjustColor(Global.Instance.FLMZaColor.ColorTitleFocused);
			return string.Join("|", Enumerable.Range(0, lyrics.ChildCount).Select(i => lyrics.GetChildAt(i).FindViewById<TextView>(Resource.Id.textLyric))
				.Where(t => t.CurrentTextColor == focused.ToArgb()).Select(t => t.Text));
		}

		void Close()
		{
			Ui.Click(Ui.Field<ImageButton>(device.Main, "FBtnLyrics"));
			Ui.StopPlaying();
			// Lyrics are switched off before the file goes, so the next test starts without it.
			File.Delete(Lrc);
		}

		[Fact]
		public void TheLrcBesideTheSongShowsAndItsCurrentLineFollowsThePosition()
		{
			File.WriteAllLines(Lrc, new[] { "[00:00.00]first line", "[00:01.00]second line", "[00:01.50]third" });
			ListView lyrics = PlayWithLyrics();
			Assert.Equal("first line|second line|third", Lines(lyrics));
			Assert.Equal("first line", Current(lyrics));
			Assert.True(Ui.RunUntil(() => Current(lyrics) == "second line"));
			// The second line's time is [00:01.00], so at least 1000 ms has played.
			Assert.True(Global.Instance.FLMZaPlayer.CurrentPosition >= 1000);
			Close();
			Assert.Empty(Host.Popups);
		}

		[Fact]
		public void TappingATimedLineSeeksThere()
		{
			File.WriteAllLines(Lrc, new[] { "[00:00.00]first line", "[00:01.50]third" });
			ListView lyrics = PlayWithLyrics();
			Ui.Tap(lyrics, 2);
			// The seek goes to the tapped line's 1500 ms. Up to 400 ms more may have played since.
			Assert.InRange(Global.Instance.FLMZaPlayer.CurrentPosition, 1500, 1900);
			Assert.True(Ui.RunUntil(() => Current(lyrics) == "third"));
			Close();
		}

		[Fact]
		public void TheCharsetLabelReadsTheLyricsAgainAsShiftJis()
		{
			File.WriteAllBytes(Lrc, Encoding.GetEncoding("Shift_JIS").GetBytes("[00:00.00]歌詞\r\n[00:01.00]二行目\r\n"));
			ListView lyrics = PlayWithLyrics();
			TextView charset = Host.Popups.Last().ContentView.FindViewById<TextView>(Resource.Id.popup_charset);
			Assert.Equal("UTF-8", charset.Text);
			// Read as UTF-8 first, the Shift-JIS bytes do not give the text.
			Assert.NotEqual("歌詞|二行目", Lines(lyrics));

			Ui.Click(charset);
			Assert.Equal("S-JIS", charset.Text);
			// The file's final CR LF leaves an empty last row.
			Assert.True(Ui.RunUntil(() => Lines(lyrics) == "歌詞|二行目|"));
			Ui.Click(charset);
			Assert.Equal("UTF-8", charset.Text);
			// Switching back is kept as the app's charset.
			Assert.Equal(LyricsCharset.UTF8, Global.Instance.FLyricsCharset);
			Close();
		}

		[Fact]
		public void ASongWithoutLyricsShowsNoPopup()
		{
			File.WriteAllLines(Lrc, new[] { "[00:00.00]first line" });
			PlayWithLyrics();
			File.Delete(Lrc);
			ListView artists = Ui.Tab(device.Main, Global.PageType.ARTIST_CATEGORY).ListView;
			Ui.Tap(artists, "Band");
			Ui.Tap(artists, "a");
			Ui.Tap(artists, "Band");
			// "a" has no lrc, so the popup goes once "a" plays.
			Assert.True(Ui.RunUntil(() => !Host.Popups.Any()));
			Assert.Equal("a", Global.Instance.FLMZaPlayer.PlayData.Title);
			Close();
		}
	}
}
