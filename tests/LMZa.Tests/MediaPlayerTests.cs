using System;
using System.Collections.Generic;
using Android.Media;
using Android.OS;
using Xunit;

namespace LMZa.Tests
{
	// The stand-in MediaPlayer plays a real file on a clock: Prepared, position, pause, seek, and completion when
	// the file's length has been played, with the next player started; callbacks come through the main loop.
	[Collection("Device")]
	public class MediaPlayerTests
	{
		sealed class Listener : Java.Lang.Object, MediaPlayer.IOnCompletionListener
		{
			public readonly List<string> Heard = new List<string>();

			public void OnCompletion(MediaPlayer mp)
			{
				Heard.Add("completed at " + mp.CurrentPosition + (mp.IsPlaying ? " playing" : ""));
			}
		}

		[Fact]
		public void APreparedFilePlaysToItsEndAndStartsTheNextPlayer()
		{
			string song = MusicFiles.Put("Music/Player/song.wav", 400);
			string following = MusicFiles.Put("Music/Player/next.wav", 2000);
			var mp = new MediaPlayer();
			var heard = new Listener();
			mp.SetOnCompletionListener(heard);
			mp.Prepared += (s, e) => heard.Heard.Add("prepared " + mp.Duration);
			mp.SetDataSource(song);
			mp.PrepareAsync();
			Looper.MainLooper.RunUntilIdle();

			var next = new MediaPlayer();
			next.SetDataSource(following);
			next.Prepare();
			mp.SetNextMediaPlayer(next);
			mp.Start();
			Assert.True(mp.IsPlaying);
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(600));

			Assert.Equal(new[] { "prepared 400", "completed at 400" }, heard.Heard);
			Assert.False(mp.IsPlaying);
			Assert.True(next.IsPlaying);
			next.Release();
			mp.Release();
		}

		[Fact]
		public void PauseStopsTheClockAndSeekMovesIt()
		{
			var mp = new MediaPlayer();
			int seeks = 0;
			mp.SeekComplete += (s, e) => seeks++;
			mp.SetDataSource(MusicFiles.Put("Music/Player/long.wav", 10000));
			mp.Prepare();
			mp.Start();
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(200));
			mp.Pause();
			int paused = mp.CurrentPosition;
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(100));

			Assert.InRange(paused, 150, 1000);
			Assert.Equal(paused, mp.CurrentPosition);
			mp.SeekTo(9000);
			Looper.MainLooper.RunUntilIdle();
			Assert.Equal(9000, mp.CurrentPosition);
			Assert.Equal(1, seeks);
			mp.Release();
		}
	}
}
