// Stand-in for Mono.Android's Android.Locations: files of the app import the namespace and use nothing of it; this plain
// type makes it exist.
namespace Android.Locations
{
	public sealed partial class Geocoder : Java.Lang.Object
	{
	}
}
