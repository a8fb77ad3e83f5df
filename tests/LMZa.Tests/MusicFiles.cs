/*
 * Writes a silent 16-bit mono PCM WAV file of the requested length under the host's external
 * storage and then tags it with TagLibSharp. The library scan can then find it with the given
 * title, artist, album, genre and track.
 */
using System;
using System.IO;

namespace LMZa.Tests
{
	// Audio files on the stand-in device: silent WAV files of a given length, tagged with TagLibSharp, put under
	// the device's external storage (ANDROID_DEVICE_ROOT/storage/emulated/0).
	static class MusicFiles
	{
		public static string Put(string relativePath, int millis, string title = null, string artist = null,
			string album = null, string genre = null, uint track = 0)
		{
			string path = Path.Combine(Android.App.Host.ExternalStorage, relativePath);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			const int rate = 8000;
			// At 8000 samples a second, 2000 ms gives 16000 samples, and at two bytes a sample
			// that is 32000 data bytes.
			int samples = rate * millis / 1000;
			using (var w = new BinaryWriter(File.Create(path)))
			{
				w.Write("RIFF"u8.ToArray());
				// The RIFF size counts every byte after this field: the 36 header bytes that
				// follow plus the sample data.
				w.Write(36 + samples * 2);
				w.Write("WAVEfmt "u8.ToArray());
				w.Write(16);
				w.Write((short)1);
				w.Write((short)1);
				w.Write(rate);
				w.Write(rate * 2);
				w.Write((short)2);
				w.Write((short)16);
				w.Write("data"u8.ToArray());
				w.Write(samples * 2);
				w.Write(new byte[samples * 2]);
			}
			using (TagLib.File f = TagLib.File.Create(path))
			{
				TagLib.Tag t = f.GetTag(TagLib.TagTypes.Id3v2, true);
				t.Title = title;
				// A null artist or genre is written as an empty array rather than an array holding
				// null.
				t.Performers = artist == null ? new string[0] : new[] { artist };
				t.Album = album;
				t.Genres = genre == null ? new string[0] : new[] { genre };
				t.Track = track;
				f.Save();
			}
			return path;
		}
	}
}
