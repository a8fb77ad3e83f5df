// Stand-in for Mono.Android's Android.OS.Build: the stand-in device runs Android 9 (API level 28).
namespace Android.OS
{
	public static partial class Build
	{
		/// <summary>
		/// Fixed text here; Android reports the device's own maker.
		/// </summary>
		public static string Manufacturer
		{
			get { return "stand-in"; }
		}

		public static string Model
		{
			get { return "stand-in"; }
		}

		public static partial class VERSION
		{
			public static BuildVersionCodes SdkInt
			{
				get { return BuildVersionCodes.P; }
			}

			public static string Release
			{
				get { return "9"; }
			}
		}
	}

	public enum BuildVersionCodes
	{
		Kitkat = 19,
		Lollipop = 21,
		M = 23,
		N = 24,
		O = 26,
		P = 28,
	}
}
