// Stand-in for Mono.Android's Android.Media.MediaExtractor: the tracks of a media file. The stand-in finds
// one, the audio track (see MediaFormat); it extracts no samples.
using System.Collections.Generic;

namespace Android.Media
{
	public sealed partial class MediaExtractor : Java.Lang.Object
	{
		readonly List<MediaFormat> tracks = new List<MediaFormat>();

		public MediaExtractor()
		{
		}

		public void SetDataSource(string path)
		{
			if (!System.IO.File.Exists(path))
				throw new System.IO.IOException("Failed to instantiate extractor.");
			tracks.Clear();
			try
			{
				tracks.Add(MediaFormat.OfAudioIn(path));
			}
			catch (System.Exception e)
			{
				throw new System.IO.IOException("Failed to instantiate extractor.", e);
			}
		}

		public int TrackCount
		{
			get { return tracks.Count; }
		}

		public MediaFormat GetTrackFormat(int index)
		{
			return tracks[index];
		}

		public void Release()
		{
			tracks.Clear();
		}
	}
}
