// Stand-in for Mono.Android's Android.Media.AudioAttributes and its Builder: what a stream of sound is for.
// Plain: keeps what is set.
namespace Android.Media
{
	public sealed partial class AudioAttributes : Java.Lang.Object
	{
		public AudioUsageKind Usage { get; private set; }

		public AudioContentType ContentType { get; private set; }

		public partial class Builder : Java.Lang.Object
		{
			readonly AudioAttributes attributes = new AudioAttributes();

			public Builder()
			{
			}

			public Builder SetUsage(AudioUsageKind usage)
			{
				attributes.Usage = usage;
				return this;
			}

			public Builder SetContentType(AudioContentType contentType)
			{
				attributes.ContentType = contentType;
				return this;
			}

			public AudioAttributes Build()
			{
				return new AudioAttributes { Usage = attributes.Usage, ContentType = attributes.ContentType };
			}
		}
	}
}
