// Stand-in for Mono.Android's Android.Graphics.Paint (keeps what is set; MeasureText estimates a width from
// the text size), Typeface, and the colour filters, PorterDuff, BlendMode and Format. Plain.
namespace Android.Graphics
{
	public partial class Paint : Java.Lang.Object
	{
		public Paint() { }
		public Paint(PaintFlags flags) { AntiAlias = (flags & PaintFlags.AntiAlias) != 0; }
		/// <summary>
		/// Only colour, stroke width, anti-aliasing, text size and style are copied, so typeface,
		/// filters, shader, alignment and cap start at their defaults, where Android copies every
		/// setting.
		/// </summary>
		public Paint(Paint paint) { Color = paint.Color; StrokeWidth = paint.StrokeWidth; AntiAlias = paint.AntiAlias; TextSize = paint.TextSize; FStyle = paint.FStyle; }

		Style FStyle = Style.Fill;

		public virtual Color Color { get; set; } = Color.Black;
		public virtual float StrokeWidth { get; set; }
		public virtual bool AntiAlias { get; set; }
		public virtual float TextSize { get; set; } = 12f;
		public virtual int Alpha { get => Color.A; set { var c = Color; c.A = (byte)value; Color = c; } }
		public virtual Typeface Typeface { get; set; }
		public virtual ColorFilter ColorFilter { get; set; }
		public virtual Shader Shader { get; set; }
		public virtual Align TextAlign { get; set; } = Align.Left;
		public virtual Cap StrokeCap { get; set; } = Cap.Butt;

		public virtual Style GetStyle() => FStyle;
		public virtual void SetStyle(Style style) { FStyle = style; }
		public virtual void SetARGB(int a, int r, int g, int b) { Color = Color.Argb(a, r, g, b); }
		/// <summary>
		/// The shadow is not kept here, while Android stores it in the paint.
		/// </summary>
		public virtual void SetShadowLayer(float radius, float dx, float dy, Color shadowColor) { }
		public virtual void ClearShadowLayer() { }
		public virtual Typeface SetTypeface(Typeface typeface) => Typeface = typeface;
		public virtual ColorFilter SetColorFilter(ColorFilter filter) => ColorFilter = filter;

		// No fonts here: an average glyph is taken to be 0.55 of the text size wide.
		public virtual float MeasureText(string text) => string.IsNullOrEmpty(text) ? 0 : text.Length * TextSize * 0.55f;

		public enum Style
		{
			Fill = 0,
			Stroke = 1,
			FillAndStroke = 2,
		}

		public enum Align
		{
			Left = 0,
			Center = 1,
			Right = 2,
		}

		public enum Cap
		{
			Butt = 0,
			Round = 1,
			Square = 2,
		}
	}

	[System.Flags]
	public enum PaintFlags
	{
		AntiAlias = 1,
		FilterBitmap = 2,
		Dither = 4,
	}

	public partial class Typeface : Java.Lang.Object
	{
		public static readonly Typeface Default = new Typeface();
		public static readonly Typeface DefaultBold = new Typeface();
		public static readonly Typeface Monospace = new Typeface();
	}

	public enum TypefaceStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldItalic = 3,
	}

	public partial class Shader : Java.Lang.Object
	{
	}

	public partial class ColorFilter : Java.Lang.Object
	{
	}

	public partial class PorterDuffColorFilter : ColorFilter
	{
		public PorterDuffColorFilter(Color color, PorterDuff.Mode mode) { Color = color; Mode = mode; }
		public Color Color { get; }
		public PorterDuff.Mode Mode { get; }
	}

	public partial class BlendModeColorFilter : ColorFilter
	{
		public BlendModeColorFilter(Color color, BlendMode mode) { Color = color; Mode = mode; }
		public Color Color { get; }
		public BlendMode Mode { get; }
	}

	public partial class PorterDuff : Java.Lang.Object
	{
		public enum Mode
		{
			Clear = 0,
			Src = 1,
			Dst = 2,
			SrcOver = 3,
			DstOver = 4,
			SrcIn = 5,
			DstIn = 6,
			SrcOut = 7,
			DstOut = 8,
			SrcAtop = 9,
			DstAtop = 10,
			Xor = 11,
			Multiply = 13,
			Screen = 14,
			Add = 12,
		}
	}

	public enum BlendMode
	{
		Clear = 0,
		Src = 1,
		Dst = 2,
		SrcOver = 3,
		DstOver = 4,
		SrcIn = 5,
		DstIn = 6,
		SrcOut = 7,
		DstOut = 8,
		SrcAtop = 9,
		DstAtop = 10,
		Xor = 11,
		Modulate = 13,
		Screen = 14,
		Multiply = 24,
	}

	public enum Format
	{
		Unknown = 0,
		Translucent = -3,
		Transparent = -2,
		Opaque = -1,
		Rgba8888 = 1,
	}
}
