// Stand-in for Mono.Android's Android.Webkit.MimeTypeMap: mime types by file extension (any case), for the
// kinds of files the app writes and plays.
using System.Collections.Generic;

namespace Android.Webkit
{
	public partial class MimeTypeMap : Java.Lang.Object
	{
		/// <summary>
		/// Only these fifteen extensions are known in this stub, and any other gives null;
		/// Android's MimeTypeMap knows many more.
		/// </summary>
		static readonly Dictionary<string, string> Types = new Dictionary<string, string>
		{
			{ "m3u", "audio/x-mpegurl" }, { "m3u8", "audio/x-mpegurl" }, { "pls", "audio/x-scpls" },
			{ "csv", "text/comma-separated-values" }, { "txt", "text/plain" }, { "xml", "text/xml" },
			{ "mp3", "audio/mpeg" }, { "m4a", "audio/mp4" }, { "aac", "audio/aac" }, { "ogg", "audio/ogg" },
			{ "flac", "audio/flac" }, { "wav", "audio/x-wav" }, { "mp4", "video/mp4" }, { "png", "image/png" },
			{ "jpg", "image/jpeg" },
		};

		static readonly MimeTypeMap singleton = new MimeTypeMap();

		MimeTypeMap()
		{
		}

		public static MimeTypeMap Singleton
		{
			get { return singleton; }
		}

		public string GetMimeTypeFromExtension(string extension)
		{
			return extension != null && Types.TryGetValue(extension.ToLowerInvariant(), out string t) ? t : null;
		}

		public string GetExtensionFromMimeType(string mimeType)
		{
			foreach (KeyValuePair<string, string> kv in Types)
				if (kv.Value == mimeType)
					return kv.Key;
			return null;
		}
	}
}
