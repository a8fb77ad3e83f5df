// Stand-in for the third-party colour picker the app uses (ColorPickerView, AlphaPatternDrawable; a C# port in
// the app's namespace). The picker keeps its colour; setColor tells the listener when asked to. Drawing is
// plain.
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace LMZa
{
	public partial class ColorPickerView : View
	{
		IOnColorChangedListener FListener;

		public ColorPickerView(Context context) : base(context) { }
		public ColorPickerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public int Color { get; private set; } = unchecked((int)0xff000000);

		public void setOnColorChangedListener(IOnColorChangedListener listener) { FListener = listener; }

		public void setColor(int color) { setColor(color, false); }

		// The new colour; the listener hears of it when callback is true.
		public void setColor(int color, bool callback)
		{
			Color = color;
			if (callback) FListener?.OnColorChange(color);
		}

		public partial interface IOnColorChangedListener
		{
			void OnColorChange(int color);
		}
	}

	// The checkerboard drawn behind transparent colours. Plain.
	public partial class AlphaPatternDrawable : Drawable
	{
		public AlphaPatternDrawable(int rectangleSize) { RectangleSize = rectangleSize; }
		public int RectangleSize { get; }
		public override void Draw(Canvas canvas) { }
	}
}
