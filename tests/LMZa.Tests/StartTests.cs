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
		// A short silent WAV file with its tags written by TagLibSharp (what the media store reads back).
		static void Song(string path, string title, string artist, string album, string genre)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			const int rate = 8000;
			using (var w = new BinaryWriter(File.Create(path)))
			{
				w.Write("RIFF".ToCharArray()); w.Write(36 + rate * 2); w.Write("WAVEfmt ".ToCharArray());
				w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
				w.Write("data".ToCharArray()); w.Write(rate * 2); w.Write(new byte[rate * 2]);
			}
			using (TagLib.File f = TagLib.File.Create(path))
			{
				f.GetTag(TagLib.TagTypes.Id3v2, true);
				f.Tag.Title = title;
				f.Tag.Performers = new[] { artist };
				f.Tag.Album = album;
				f.Tag.Genres = new[] { genre };
				f.Save();
			}
		}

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
				string music = Path.Combine(root, "storage", "emulated", "0", "Music");
				Song(Path.Combine(music, "Band", "a.wav"), "Song A", "Band", "First", "Rock");
				Song(Path.Combine(music, "Band", "b.wav"), "Song B", "Band", "First", "Rock");
				Song(Path.Combine(music, "Other", "c.wav"), "Song C", "Other", "Second", "Jazz");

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
			}
		}
	}
}
