// Stand-in for Mono.Android's Android.Media.MediaMetadata: the keys of a media session's metadata.
namespace Android.Media
{
	public sealed partial class MediaMetadata : Java.Lang.Object
	{
		public const string MetadataKeyTitle = "android.media.metadata.TITLE";
		public const string MetadataKeyArtist = "android.media.metadata.ARTIST";
		public const string MetadataKeyAlbum = "android.media.metadata.ALBUM";
		public const string MetadataKeyGenre = "android.media.metadata.GENRE";
		public const string MetadataKeyDuration = "android.media.metadata.DURATION";
	}
}
