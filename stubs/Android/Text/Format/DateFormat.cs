// Stand-in for Mono.Android's Android.Text.Format: date formatting helpers. Plain.
namespace Android.Text.Format
{
	public partial class DateFormat : Java.Lang.Object
	{
	}
}
