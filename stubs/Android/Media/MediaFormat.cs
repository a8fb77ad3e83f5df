// Stand-in for Mono.Android's Android.Media.MediaFormat: the format of one track of a media file (mime type,
// bit rate, sample rate, channels), as MediaExtractor finds it; read from the file with TagLibSharp.
using System.Collections.Generic;
using System.IO;

namespace Android.Media
{
	public sealed partial class MediaFormat : Java.Lang.Object
	{
		public const string KeyMime = "mime";
		public const string KeyBitRate = "bitrate";
		public const string KeySampleRate = "sample-rate";
		public const string KeyChannelCount = "channel-count";
		public const string KeyDuration = "durationUs";

		static readonly Dictionary<string, string> Codecs = new Dictionary<string, string>
		{
			{ "mp3", "audio/mpeg" }, { "m4a", "audio/mp4a-latm" }, { "aac", "audio/mp4a-latm" },
			{ "mp4", "audio/mp4a-latm" }, { "ogg", "audio/vorbis" }, { "oga", "audio/vorbis" }, { "opus", "audio/opus" },
			{ "flac", "audio/flac" }, { "wav", "audio/raw" }, { "amr", "audio/3gpp" }, { "wma", "audio/x-ms-wma" },
		};

		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public MediaFormat()
		{
		}

		public string GetString(string name)
		{
			return values.TryGetValue(name, out object v) ? v as string : null;
		}

		public int GetInteger(string name)
		{
			if (values.TryGetValue(name, out object v) && v is int i)
				return i;
			throw new System.NullReferenceException("no integer " + name + " in the format");
		}

		// The audio track of a file: its mime type from its kind, its numbers from its tags' audio properties.
		internal static MediaFormat OfAudioIn(string path)
		{
			var f = new MediaFormat();
			string ext = Path.GetExtension(path).TrimStart('.').ToLowerInvariant();
			f.values[KeyMime] = Codecs.TryGetValue(ext, out string mime) ? mime : "audio/" + ext;
			using (TagLib.File file = TagLib.File.Create(path))
			{
				TagLib.Properties p = file.Properties;
				if (p.AudioBitrate > 0)
					f.values[KeyBitRate] = p.AudioBitrate * 1000;
				if (p.AudioSampleRate > 0)
					f.values[KeySampleRate] = p.AudioSampleRate;
				if (p.AudioChannels > 0)
					f.values[KeyChannelCount] = p.AudioChannels;
				f.values[KeyDuration] = (long)(p.Duration.TotalMilliseconds * 1000);
			}
			return f;
		}
	}
}
