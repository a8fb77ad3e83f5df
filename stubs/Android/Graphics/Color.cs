// Stand-in for Mono.Android's Android.Graphics.Color: a 32-bit ARGB colour with real arithmetic (channels,
// Argb/Rgb, ParseColor, HSVToColor, ToArgb, the conversion to int) as Xamarin has it. GetHue,
// GetSaturation and GetBrightness are Xamarin's (from System.Drawing): hue in degrees, HSL saturation and
// lightness.
using System;
using System.Globalization;

namespace Android.Graphics
{
	public partial struct Color : IEquatable<Color>
	{
		int FColor;

		public Color(int argb) { FColor = argb; }
		public Color(byte r, byte g, byte b) : this(r, g, b, (byte)255) { }
		public Color(byte r, byte g, byte b, byte a) { FColor = (a << 24) | (r << 16) | (g << 8) | b; }
		public Color(int r, int g, int b) : this(r, g, b, 255) { }
		public Color(int r, int g, int b, int a) : this((byte)r, (byte)g, (byte)b, (byte)a) { }

		public byte A { get => (byte)(FColor >> 24); set => FColor = (FColor & 0x00ffffff) | (value << 24); }
		public byte R { get => (byte)(FColor >> 16); set => FColor = (int)((uint)FColor & 0xff00ffff) | (value << 16); }
		public byte G { get => (byte)(FColor >> 8); set => FColor = (int)((uint)FColor & 0xffff00ff) | (value << 8); }
		public byte B { get => (byte)FColor; set => FColor = (int)((uint)FColor & 0xffffff00) | value; }

		public int ToArgb() => FColor;

		public static implicit operator int(Color c) => c.FColor;
		public static bool operator ==(Color a, Color b) => a.FColor == b.FColor;
		public static bool operator !=(Color a, Color b) => a.FColor != b.FColor;
		public bool Equals(Color other) => FColor == other.FColor;
		public override bool Equals(object obj) => obj is Color c && c.FColor == FColor;
		public override int GetHashCode() => FColor;
		public override string ToString() => $"Color [A={A}, R={R}, G={G}, B={B}]";

		public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);
		public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

		// "#RRGGBB", "#AARRGGBB" or one of Android's colour names.
		public static Color ParseColor(string colorString)
		{
			// Null or empty input throws ArgumentException here, while Android's parseColor fails
			// on those with a Java null-pointer or string-index exception instead.
			if (string.IsNullOrEmpty(colorString)) throw new ArgumentException("Unknown color");
			if (colorString[0] == '#')
			{
				if ((colorString.Length == 7 || colorString.Length == 9)
					&& long.TryParse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out long v))
				{
					if (colorString.Length == 7) v |= 0xff000000L;
					return new Color((int)v);
				}
				// Every failure here is a System.ArgumentException. In Xamarin, parseColor's
				// IllegalArgumentException arrives as Java.Lang.IllegalArgumentException, which a
				// catch of ArgumentException does not take.
				throw new ArgumentException("Unknown color");
			}
			switch (colorString.ToLowerInvariant())
			{
				case "black": return new Color(unchecked((int)0xff000000));
				case "darkgray": case "darkgrey": return new Color(unchecked((int)0xff444444));
				case "gray": case "grey": return new Color(unchecked((int)0xff888888));
				case "lightgray": case "lightgrey": return new Color(unchecked((int)0xffcccccc));
				case "white": return new Color(unchecked((int)0xffffffff));
				case "red": return new Color(unchecked((int)0xffff0000));
				case "green": case "lime": return new Color(unchecked((int)0xff00ff00));
				case "blue": return new Color(unchecked((int)0xff0000ff));
				case "yellow": return new Color(unchecked((int)0xffffff00));
				case "cyan": case "aqua": return new Color(unchecked((int)0xff00ffff));
				case "magenta": case "fuchsia": return new Color(unchecked((int)0xffff00ff));
				case "maroon": return new Color(unchecked((int)0xff800000));
				case "navy": return new Color(unchecked((int)0xff000080));
				case "olive": return new Color(unchecked((int)0xff808000));
				case "purple": return new Color(unchecked((int)0xff800080));
				case "silver": return new Color(unchecked((int)0xffc0c0c0));
				case "teal": return new Color(unchecked((int)0xff008080));
			}
			throw new ArgumentException("Unknown color");
		}

		// hsv: hue [0, 360), saturation and value [0, 1].
		public static int HSVToColor(float[] hsv) => HSVToColor(255, hsv);

		public static int HSVToColor(int alpha, float[] hsv)
		{
			// An array shorter than three throws IndexOutOfRangeException here, where Android
			// throws a RuntimeException saying three components are required.
			float h = hsv[0], s = Math.Clamp(hsv[1], 0f, 1f), v = Math.Clamp(hsv[2], 0f, 1f);
			// A hue outside [0, 360) is wrapped here, so 370 gives 10 and -30 gives 330, while
			// Android's own conversion takes any such hue as 0.
			h = ((h % 360f) + 360f) % 360f / 60f;
			int i = (int)Math.Floor(h);
			float f = h - i;
			float p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
			float r, g, b;
			switch (i)
			{
				case 0: r = v; g = t; b = p; break;
				case 1: r = q; g = v; b = p; break;
				case 2: r = p; g = v; b = t; break;
				case 3: r = p; g = q; b = v; break;
				case 4: r = t; g = p; b = v; break;
				default: r = v; g = p; b = q; break;
			}
			return Argb(alpha, (int)Math.Round(r * 255), (int)Math.Round(g * 255), (int)Math.Round(b * 255));
		}

		public float GetHue()
		{
			float r = R / 255f, g = G / 255f, b = B / 255f;
			float max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b)), d = max - min;
			if (d == 0) return 0;
			float h;
			if (max == r) h = (g - b) / d;
			else if (max == g) h = 2 + (b - r) / d;
			else h = 4 + (r - g) / d;
			h *= 60;
			return h < 0 ? h + 360 : h;
		}

		public float GetSaturation()
		{
			int max = Math.Max(R, Math.Max(G, B)), min = Math.Min(R, Math.Min(G, B));
			if (max == min) return 0;
			int sum = max + min;
			if (sum > 255) sum = 510 - sum;
			return (float)(max - min) / sum;
		}

		public float GetBrightness() => (Math.Max(R, Math.Max(G, B)) + Math.Min(R, Math.Min(G, B))) / 510f;

		// The named colours, with .NET's values as Xamarin has them (Android's names are ParseColor's).
		public static Color Transparent => new Color(0x00ffffff);
		public static Color Black => new Color(unchecked((int)0xff000000));
		public static Color DarkGray => new Color(unchecked((int)0xffa9a9a9));
		public static Color Gray => new Color(unchecked((int)0xff808080));
		public static Color LightGray => new Color(unchecked((int)0xffd3d3d3));
		public static Color White => new Color(unchecked((int)0xffffffff));
		public static Color Red => new Color(unchecked((int)0xffff0000));
		public static Color Green => new Color(unchecked((int)0xff008000));
		public static Color Blue => new Color(unchecked((int)0xff0000ff));
		public static Color Yellow => new Color(unchecked((int)0xffffff00));
		public static Color Cyan => new Color(unchecked((int)0xff00ffff));
		public static Color Magenta => new Color(unchecked((int)0xffff00ff));
	}
}
