// Stand-in for Mono.Android's Android.Text.Util: turning addresses in text into links. Plain.
namespace Android.Text.Util
{
	public partial class Linkify : Java.Lang.Object
	{
	}
}
