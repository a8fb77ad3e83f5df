// Stand-in for the support library's Android.Support.V4.Media.MediaMetadataCompat and its Builder: the metadata
// a media session shows (title, artist, duration, ...). Plain: keeps what is put.
using System.Collections.Generic;

namespace Android.Support.V4.Media
{
	public sealed partial class MediaMetadataCompat : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public string GetString(string key)
		{
			return values.TryGetValue(key, out object v) ? v as string : null;
		}

		public long GetLong(string key)
		{
			return values.TryGetValue(key, out object v) && v is long l ? l : 0;
		}

		public sealed partial class Builder : Java.Lang.Object
		{
			readonly MediaMetadataCompat metadata = new MediaMetadataCompat();

			public Builder()
			{
			}

			/// <summary>
			/// Neither put checks the key's type, which the support library enforces.
			/// </summary>
			public Builder PutString(string key, string value)
			{
				metadata.values[key] = value;
				return this;
			}

			public Builder PutLong(string key, long value)
			{
				metadata.values[key] = value;
				return this;
			}

			public MediaMetadataCompat Build()
			{
				var built = new MediaMetadataCompat();
				foreach (KeyValuePair<string, object> kv in metadata.values)
					built.values[kv.Key] = kv.Value;
				return built;
			}
		}
	}
}
