// Stand-in for Mono.Android's Android.OS.BatteryManager: the names of the battery broadcast's extras and their
// values (the stand-in device's battery is full and charging, see Context.RegisterReceiver).
namespace Android.OS
{
	public partial class BatteryManager : Java.Lang.Object
	{
		public const string ExtraLevel = "level";
		public const string ExtraScale = "scale";
		public const string ExtraStatus = "status";
		public const string ExtraPlugged = "plugged";
	}

	public enum BatteryStatus
	{
		Unknown = 1,
		Charging = 2,
		Discharging = 3,
		NotCharging = 4,
		Full = 5,
	}

	[System.Flags]
	public enum BatteryPlugged
	{
		Ac = 1,
		Usb = 2,
	}
}
