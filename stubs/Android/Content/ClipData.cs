// Stand-in for Mono.Android's Android.Content.ClipData: items handed over with a drag or a share. Plain.
namespace Android.Content
{
	public partial class ClipData : Java.Lang.Object
	{
	}
}
