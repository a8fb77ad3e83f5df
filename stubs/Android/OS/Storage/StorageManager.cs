// Stand-in for Mono.Android's Android.OS.Storage.StorageManager: the storage service. The app reaches its
// hidden getVolumeList by Java reflection, which the stand-in does not offer (see Java.Lang.Class). Plain.
namespace Android.OS.Storage
{
	public partial class StorageManager : Java.Lang.Object
	{
	}
}
