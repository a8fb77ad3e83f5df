// Stand-in for Mono.Android's Android.Views.KeyEvent as a Parcelable: a key travels as an intent's extra (a media
// button's key, Intent.ExtraKeyEvent). Plain: there is no parcel to write to.
using Android.OS;

namespace Android.Views
{
	public partial class KeyEvent : IParcelable
	{
		public int DescribeContents()
		{
			return 0;
		}

		public void WriteToParcel(Parcel dest, [Android.Runtime.GeneratedEnum] ParcelableWriteFlags flags)
		{
		}
	}
}
