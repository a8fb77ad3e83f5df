// Stand-in for Mono.Android's Android.Media.MediaMetadataRetriever: a media file's metadata and embedded
// picture, read from its tags with TagLibSharp.
using System.Globalization;

namespace Android.Media
{
	public partial class MediaMetadataRetriever : Java.Lang.Object
	{
		string path;

		public MediaMetadataRetriever()
		{
		}

		public void SetDataSource(string path)
		{
			if (!System.IO.File.Exists(path))
				throw new System.ArgumentException("setDataSource failed: " + path);
			this.path = path;
		}

		public void SetDataSource(Android.Content.Context context, Android.Net.Uri uri)
		{
			SetDataSource(Android.Provider.MediaStoreIndex.FileOf(uri));
		}

		TagLib.File Open()
		{
			if (path == null)
				throw new System.InvalidOperationException("no data source");
			try
			{
				return TagLib.File.Create(path);
			}
			catch (System.Exception)
			{
				// A file TagLibSharp cannot read gives null results here; Android's SetDataSource
				// would already have failed on it.
				return null;
			}
		}

		public string ExtractMetadata(MetadataKey keyCode)
		{
			using (TagLib.File file = Open())
			{
				if (file == null)
					return null;
				TagLib.Tag t = file.Tag;
				string text;
				switch (keyCode)
				{
					case MetadataKey.Title: text = t.Title; break;
					case MetadataKey.Album: text = t.Album; break;
					case MetadataKey.Artist: text = t.JoinedPerformers; break;
					case MetadataKey.Albumartist: text = t.JoinedAlbumArtists; break;
					case MetadataKey.Composer: text = t.JoinedComposers; break;
					case MetadataKey.Genre: text = t.FirstGenre; break;
					case MetadataKey.Year: text = t.Year == 0 ? null : t.Year.ToString(CultureInfo.InvariantCulture); break;
					case MetadataKey.CdTrackNumber: text = t.Track == 0 ? null : t.Track.ToString(CultureInfo.InvariantCulture); break;
					case MetadataKey.Duration: text = ((long)file.Properties.Duration.TotalMilliseconds).ToString(CultureInfo.InvariantCulture); break;
					case MetadataKey.Bitrate: text = file.Properties.AudioBitrate == 0 ? null : (file.Properties.AudioBitrate * 1000).ToString(CultureInfo.InvariantCulture); break;
					case MetadataKey.Mimetype: text = Android.Provider.MediaStoreIndex.MimeTypeOf(path); break;
					// Other keys (Author, Date, Writer, DiscNumber, HasAudio and so on) give null
					// here, though Android reads them from the file.
					default: text = null; break;
				}
				return string.IsNullOrEmpty(text) ? null : text;
			}
		}

		public byte[] GetEmbeddedPicture()
		{
			using (TagLib.File file = Open())
			{
				if (file == null || file.Tag.Pictures == null || file.Tag.Pictures.Length == 0)
					return null;
				return file.Tag.Pictures[0].Data.Data;
			}
		}

		public void Release()
		{
			path = null;
		}
	}
}
