using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Support.V4.View;
using Android.Widget;
using Looper = Android.OS.Looper;
using RepeatType = LMZa.LMZaMediaPlayerService.RepeatType;
using Xunit;

namespace LMZa.Tests
{
	// Playback (issue: play): tapping a song, the panel's buttons and seek bar, what happens at a song's end and
	// at the list's end in each repeat mode, shuffle.
	[Collection("Device")]
	public class PlaybackTests
	{
		readonly Device device;

		public PlaybackTests(Device device)
		{
			this.device = device;
		}

		static LMZaMediaPlayerService Service => Global.Instance.FLMZaPlayer;

		MainActivity Main => device.Main;

		T Field<T>(string name)
		{
			return (T)typeof(MainActivity).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Main);
		}

		void Click(string button)
		{
			Field<ImageButton>(button).PerformClick();
		}

		string Text(int id)
		{
			return Main.FindViewById<TextView>(id).Text;
		}

		FragmentMusicList Tab(int type)
		{
			ViewPager pager = Main.FindViewById<ViewPager>(Resource.Id.viewPager);
			pager.CurrentItem = Global.Instance.FragPageList.IndexOf(type);
			return Main.SupportFragmentManager.Fragments.OfType<FragmentMusicList>().Single(f => f.Type == type);
		}

		static void Tap(FragmentMusicList tab, Func<MusicData, bool> row)
		{
			int position = tab.CurrentMusicList.FindIndex(m => row(m));
			Assert.True(position >= 0);
			tab.ListView.PerformItemClick(null, position, position);
		}

		// Runs the main loop until the condition holds (fails after the time).
		static void RunUntil(Func<bool> done, double seconds = 5)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done())
			{
				Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
				Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(20));
			}
		}

		static bool Playing(string title)
		{
			return Service.Ready && Service.IsPlaying && Service.PlayData?.Title == title;
		}

		// The songs of a folder of the device, played from the given one as the folder tab's menu plays them.
		void PlayFolder(string folder, string title, RepeatType repeat = RepeatType.NoRepeat)
		{
			var list = (List<MusicData>)Device.Call(Main, "GetDirMusicList", device.Music + "/" + folder, false);
			list.Sort((x, y) => string.CompareOrdinal(x.Title, y.Title));
			Service.RepeatMode = repeat;
			Device.Call(Main, "playCurrentListPosMusic", list, list.FindIndex(m => m.Title == title), true, 0, true);
			RunUntil(() => Playing(title));
		}

		// Leaves the player as the tests found it: paused, repeating as the app's setting says.
		void Stop()
		{
			Service.Pause(true);
			Service.RepeatMode = Global.Instance.FRepeatMode;
			Global.Instance.FStatus = LMZaMediaPlayerService.PlayerStatus.Pause;
			RunUntil(() => !Service.IsPlaying);
		}

		[Fact]
		public void TappingASongInALibraryTabPlaysItAndThePanelShowsIt()
		{
			FragmentMusicList artists = Tab((int)Categories.Artist);
			Tap(artists, m => m.DataType == MusicDataType.Category && m.Title == "Other");
			Tap(artists, m => m.Title == "e");
			RunUntil(() => Playing("e") && Text(Resource.Id.panel_title) == "  e");
			Assert.Equal("Other", Text(Resource.Id.panel_artist));
			Assert.Equal("00:02", Text(Resource.Id.panel_duration));
			Assert.Equal("2/2", Text(Resource.Id.panel_playposition));
			RunUntil(() => Text(Resource.Id.panel_playtime) == "00:01");
			Assert.Equal(">PLAY", Text(Resource.Id.play_status));
			Stop();
		}

		[Fact]
		public void ThePlayPauseButtonPausesAndGoesOn()
		{
			PlayFolder("Band", "b");
			Global.Instance.FStatus = LMZaMediaPlayerService.PlayerStatus.Playing;
			Click("FBtnPlayPause");
			RunUntil(() => !Service.IsPlaying && Text(Resource.Id.play_status) == "=PAUSE");
			// the sound fades out for half a second, then the player stands
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(700));
			int at = Service.CurrentPosition;
			Looper.MainLooper.RunFor(TimeSpan.FromMilliseconds(300));
			Assert.Equal(at, Service.CurrentPosition);
			Click("FBtnPlayPause");
			RunUntil(() => Service.IsPlaying && Text(Resource.Id.play_status) == ">PLAY");
			Assert.Equal("b", Service.PlayData.Title);
			Stop();
		}

		[Fact]
		public void NextAndPreviousButtonsMoveInTheList()
		{
			PlayFolder("Band", "a");
			Click("FBtnNext");
			RunUntil(() => Playing("b"));
			Click("FBtnPrev");
			RunUntil(() => Playing("a"));
			Click("FBtnPrev");
			RunUntil(() => Playing("b"));
			Stop();
		}
	}
}
