using System;
using System.IO;
using System.Text;
using Net.Pelvotec.Gamdx;
using Xunit;

namespace LMZa.Tests
{
	// The binding class MusicPlayer reaches the MDX driver stand-in through the binding runtime.
	[Collection("Device")]
	public class MusicPlayerTests
	{
		sealed class Listener : Java.Lang.Object, IMusicPlayerEventListener
		{
			public int Accepted, Ended;
			public void AcceptMusicFile() { Accepted++; }
			public void EndPlay() { Ended++; }
			public void TimerEvent(int p0) { }
		}

		static string Mdx(string name, string title)
		{
			string path = Path.Combine(Android.App.Host.ExternalStorage, name);
			byte[] head = Encoding.GetEncoding(932).GetBytes(title + "\r\n\x1a");
			File.WriteAllBytes(path, head);
			return path;
		}

		[Fact]
		public void APlayListLoadsItsFirstFileWithTheTitleOfItsHeader()
		{
			MusicPlayer player = new MusicPlayer(1);
			Listener l = new Listener();
			player.AddEventListener(l);

			Assert.True(player.SetPlayList(new[] { Mdx("a.mdx", "テスト曲"), Mdx("b.mdx", "二曲目") }));

			Assert.Equal("テスト曲", player.CurrentTitle);
			Assert.Equal("MDX", player.CurrentFileType);
			Assert.Equal(2, player.GetPlayList().Length);
			Assert.True(player.SetPlayNumberNext());
			Assert.Equal("二曲目", player.CurrentTitle);
			Assert.Equal(2, l.Accepted);
		}

		[Fact]
		public void PlayPauseAndSeekAreKept()
		{
			MusicPlayer player = new MusicPlayer(1);
			player.SetPlayList(new[] { Mdx("c.mdx", "c") });

			player.SeekTo(1000);
			player.Play = true;
			Assert.True(player.IsPlaying);
			player.SetPause(true);

			Assert.False(player.IsPlaying);
			Assert.InRange(player.CurrentPosition(), 1000, 1500);
			Assert.True(player.CurrentDuration > 0);
		}

		[Fact]
		public void TheListenerHearsTheEndOfTheSongThroughTheMainLoop()
		{
			MusicPlayer player = new MusicPlayer(1);
			Listener l = new Listener();
			player.AddEventListener(l);
			player.SetPlayList(new[] { Mdx("d.mdx", "d") });
			player.SeekTo(player.CurrentDuration - 20);
			player.Play = true;

			Android.OS.Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(300));

			Assert.Equal(1, l.Ended);
			Assert.False(player.IsPlaying);
		}
	}
}
