// Stand-in for Mono.Android's Android.Util.DisplayMetrics and TypedValue: the stand-in device's
// screen, 1080 x 1920 pixels at 480 dpi (density 3), and the unit conversions on it.
namespace Android.Util
{
	public partial class DisplayMetrics : Java.Lang.Object
	{
		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
		public float Density { get; set; }
		public float ScaledDensity { get; set; }
		public int DensityDpi { get; set; }
		public float Xdpi { get; set; }
		public float Ydpi { get; set; }

		internal static DisplayMetrics Device()
		{
			DisplayMetrics m = new DisplayMetrics();
			m.SetToDefaults();
			return m;
		}

		public void SetToDefaults()
		{
			WidthPixels = 1080;
			HeightPixels = 1920;
			Density = 3f;
			ScaledDensity = 3f;
			DensityDpi = 480;
			Xdpi = 480f;
			Ydpi = 480f;
		}
	}

	public partial class TypedValue : Java.Lang.Object
	{
		public static float ApplyDimension([Android.Runtime.GeneratedEnum] ComplexUnitType unit, float value, DisplayMetrics metrics)
		{
			switch (unit)
			{
				case ComplexUnitType.Dip: return value * metrics.Density;
				case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
				case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
				case ComplexUnitType.In: return value * metrics.Xdpi;
				case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
				// Any other unit gives the value back unchanged. That is right for pixels, but
				// Android returns 0 for a unit it does not know.
				default: return value;
			}
		}
	}

}
