// Stand-in for Mono.Android's Android.Content.Context, the media part: the audio service.
namespace Android.Content
{
	public abstract partial class Context
	{
		partial void GetMediaService(string name, ref Java.Lang.Object service)
		{
			if (name == AudioService)
				service = new Android.Media.AudioManager();
		}
	}
}
