using System;
using System.IO;
using System.Linq;
using Android.App;
using Looper = Android.OS.Looper;
using Xunit;

namespace LMZa.Tests
{
	// LMZa started as the host starts it (example/): on a device of its own with a few audio files, the library
	// tabs fill from the media store, and the licence refusal is shown.
	[Collection("Device")]
	public class StartTests
	{
		[Fact]
		public void TheAppStartsWithItsLibraryListsFilledAndTheLicenceRefused()
		{
			string previous = Environment.GetEnvironmentVariable("ANDROID_DEVICE_ROOT");
			string root = Path.Combine(Path.GetTempPath(), "lmza-start-" + Guid.NewGuid().ToString("N"));
			TextWriter console = Console.Out;
			var screen = new StringWriter();
			try
			{
				Environment.SetEnvironmentVariable("ANDROID_DEVICE_ROOT", root);
				MusicFiles.Put("Music/Band/a.wav", 2000, "Song A", "Band", "First", "Rock");
				MusicFiles.Put("Music/Band/b.wav", 2000, "Song B", "Band", "First", "Rock");
				MusicFiles.Put("Music/Other/c.wav", 2000, "Song C", "Other", "Second", "Jazz");

				Console.SetOut(screen);
				Host.Start(typeof(Global).Assembly);
				var main = (MainActivity)Host.Launch();
				Looper.MainLooper.RunFor(TimeSpan.FromSeconds(1));

				Assert.NotNull(Global.Instance.FLMZaPlayer);
				Assert.Equal(3, Global.Instance.FAllMusicList.Count);
				string Rows(int type)
				{
					FragmentMusicList tab = main.SupportFragmentManager.Fragments.OfType<FragmentMusicList>().Single(f => f.Type == type);
					return string.Join(",", tab.CurrentMusicList.Select(m => m.Title).OrderBy(t => t));
				}
				Assert.Equal("Band,Other", Rows((int)Categories.Artist));
				Assert.Equal("First,Second", Rows((int)Categories.Album));
				Assert.Equal("Jazz,Rock", Rows((int)Categories.Genre));
				Assert.NotEqual("", Rows((int)Categories.Directory));

				Assert.Contains(main.GetString(Resource.String.LicenceMsg), screen.ToString());
				Assert.False(main.IsFinishing);
				Host.Stop();
			}
			finally
			{
				Console.SetOut(console);
				Environment.SetEnvironmentVariable("ANDROID_DEVICE_ROOT", previous);
				Host.Start(typeof(Global).Assembly);
				Directory.Delete(root, true);
			}
		}
	}
}
