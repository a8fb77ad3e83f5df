// Stand-in for Mono.Android's Android.Provider.MediaStore: the content URIs and column names of the device's
// media store. ContentResolver.Query answers them from the audio and video files under external storage
// (see MediaStoreIndex).
namespace Android.Provider
{
	public enum MediaType
	{
		None = 0,
		Image = 1,
		Audio = 2,
		Video = 3,
		Playlist = 4,
	}

	public sealed partial class MediaStore : Java.Lang.Object
	{
		internal const string Authority = "media";

		static Android.Net.Uri Content(string volume, string rest)
		{
			return Android.Net.Uri.Parse("content://" + Authority + "/" + volume + "/" + rest);
		}

		public sealed partial class MediaColumns
		{
			public const string Id = "_id";
			public const string Data = "_data";
			public const string Size = "_size";
			public const string Title = "title";
			public const string DateAdded = "date_added";
			public const string Duration = "duration";
		}

		public sealed partial class Files : Java.Lang.Object
		{
			public static Android.Net.Uri GetContentUri(string volumeName)
			{
				return Content(volumeName, "file");
			}

			public sealed partial class FileColumns
			{
				public const string Id = MediaColumns.Id;
				public const string Data = MediaColumns.Data;
				public const string MediaType = "media_type";
				public const string DateAdded = MediaColumns.DateAdded;
				public const string Title = MediaColumns.Title;
			}
		}

		public sealed partial class Audio : Java.Lang.Object
		{
			public sealed partial class AudioColumns
			{
				public const string Id = MediaColumns.Id;
				public const string Data = MediaColumns.Data;
				public const string Title = MediaColumns.Title;
				public const string Artist = "artist";
				public const string Album = "album";
				public const string Genre = "genre";
				public const string Composer = "composer";
				public const string Duration = MediaColumns.Duration;
				public const string Track = "track";
				public const string Year = "year";
			}

			public sealed partial class Media : Java.Lang.Object
			{
				public static Android.Net.Uri ExternalContentUri
				{
					get { return Content("external", "audio/media"); }
				}

				public sealed partial class InterfaceConsts
				{
					public const string Id = MediaColumns.Id;
					public const string Data = MediaColumns.Data;
					public const string Title = MediaColumns.Title;
					public const string Artist = AudioColumns.Artist;
					public const string Album = AudioColumns.Album;
					public const string Duration = MediaColumns.Duration;
				}
			}

			public sealed partial class Genres : Java.Lang.Object
			{
				public static Android.Net.Uri ExternalContentUri
				{
					get { return Content("external", "audio/genres"); }
				}

				public sealed partial class Members : Java.Lang.Object
				{
					public static Android.Net.Uri GetContentUri(string volumeName, long genreId)
					{
						return Content(volumeName, "audio/genres/" + genreId + "/members");
					}
				}
			}

			public sealed partial class Playlists : Java.Lang.Object
			{
				public static Android.Net.Uri ExternalContentUri
				{
					get { return Content("external", "audio/playlists"); }
				}

				// The audio files a playlist lists, in its order (audio_id, play_order and the audio columns).
				public sealed partial class Members : Java.Lang.Object
				{
					public static Android.Net.Uri GetContentUri(string volumeName, long playlistId)
					{
						return Content(volumeName, "audio/playlists/" + playlistId + "/members");
					}
				}

				public sealed partial class InterfaceConsts
				{
					public const string Id = MediaColumns.Id;
					public const string Data = MediaColumns.Data;
					public const string Name = "name";
				}
			}
		}

		public sealed partial class Video : Java.Lang.Object
		{
			public sealed partial class Media : Java.Lang.Object
			{
				public static Android.Net.Uri ExternalContentUri
				{
					get { return Content("external", "video/media"); }
				}
			}
		}
	}
}
