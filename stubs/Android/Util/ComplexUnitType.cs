// Stand-in for Mono.Android's Android.Util.ComplexUnitType: the units of a dimension (Android's values).
// Declared by the views part of the stand-in for TextView.SetTextSize.
namespace Android.Util
{
	public enum ComplexUnitType
	{
		Px = 0,
		Dip = 1,
		Sp = 2,
		Pt = 3,
		In = 4,
		Mm = 5,
	}
}
