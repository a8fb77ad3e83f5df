// Stand-in for Mono.Android's Android.Graphics.Bitmap and BitmapFactory. A bitmap keeps its size and ARGB
// pixels (SetPixel/GetPixel, DrawColor through a Canvas). Decoding reads the size of a PNG, JPEG, GIF or BMP
// image (its pixels are not decoded) and keeps the bytes; Compress writes those bytes back when the bitmap is
// unchanged, else a PNG of its pixels.
using System;
using System.IO;
using System.IO.Compression;

namespace Android.Graphics
{
	public partial class Bitmap : Java.Lang.Object
	{
		readonly int[] FPixels;
		byte[] FSource;

		Bitmap(int width, int height, Config config)
		{
			if (width <= 0 || height <= 0) throw new ArgumentException("width and height must be > 0");
			Width = width;
			Height = height;
			FConfig = config ?? Config.Argb8888;
			FPixels = new int[width * height];
			IsMutable = true;
		}

		public int Width { get; }
		public int Height { get; }
		readonly Config FConfig;
		public Config GetConfig() => FConfig;
		public bool IsMutable { get; private set; }
		public bool IsRecycled { get; private set; }
		public bool HasAlpha => true;
		public int Density { get; set; } = 480;
		/// <summary>
		/// This is always 4 bytes a pixel, also for Rgb565 and Alpha8, which take 2 and 1 bytes a
		/// pixel on Android.
		/// </summary>
		public int RowBytes => Width * 4;
		public int ByteCount => Width * Height * 4;
		public int AllocationByteCount => ByteCount;

		public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height, config);
		public static Bitmap CreateBitmap(int width, int height, Config config, bool hasAlpha) => new Bitmap(width, height, config);

		public static Bitmap CreateBitmap(Bitmap src)
		{
			var b = new Bitmap(src.Width, src.Height, src.GetConfig()) { FSource = src.FSource };
			Array.Copy(src.FPixels, b.FPixels, b.FPixels.Length);
			return b;
		}

		// Nearest-pixel scaling.
		public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
		{
			if (dstWidth == src.Width && dstHeight == src.Height) return CreateBitmap(src);
			var b = new Bitmap(dstWidth, dstHeight, src.GetConfig());
			for (int y = 0; y < dstHeight; y++)
				for (int x = 0; x < dstWidth; x++)
					b.FPixels[y * dstWidth + x] = src.FPixels[(y * src.Height / dstHeight) * src.Width + x * src.Width / dstWidth];
			return b;
		}

		/// <summary>
		/// There is no check that the bitmap is mutable, whereas Android throws
		/// IllegalStateException when an immutable bitmap is changed.
		/// </summary>
		public void SetPixel(int x, int y, Color color)
		{
			FPixels[y * Width + x] = color.ToArgb();
			FSource = null;
		}

		public int GetPixel(int x, int y) => FPixels[y * Width + x];

		public void EraseColor(Color color)
		{
			Array.Fill(FPixels, color.ToArgb());
			FSource = null;
		}

		public void Recycle() { IsRecycled = true; }

		/// <summary>
		/// The config is ignored, so the copy keeps this bitmap's config and pixels, where Android
		/// converts to the given config.
		/// </summary>
		public Bitmap Copy(Config config, bool isMutable)
		{
			var b = CreateBitmap(this);
			b.IsMutable = isMutable;
			return b;
		}

		/// <summary>
		/// Format and quality are ignored: the kept source bytes, or else a PNG, are written
		/// whatever format is asked for, unlike Android, which encodes in the requested format.
		/// </summary>
		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			if (IsRecycled) return false;
			var bytes = FSource ?? Png();
			stream.Write(bytes, 0, bytes.Length);
			return true;
		}

		internal static Bitmap Decoded(byte[] data, int offset, int length)
		{
			var size = ImageSize(data, offset, length);
			if (size == null) return null;
			var b = new Bitmap(size.Value.w, size.Value.h, Config.Argb8888) { FSource = new byte[length] };
			Array.Copy(data, offset, b.FSource, 0, length);
			return b;
		}

		static (int w, int h)? ImageSize(byte[] d, int o, int n)
		{
			int BE(int i, int len) { int v = 0; for (int k = 0; k < len; k++) v = (v << 8) | d[o + i + k]; return v; }
			int LE(int i, int len) { int v = 0; for (int k = len - 1; k >= 0; k--) v = (v << 8) | d[o + i + k]; return v; }
			if (n >= 24 && d[o] == 0x89 && d[o + 1] == 'P' && d[o + 2] == 'N' && d[o + 3] == 'G') return (BE(16, 4), BE(20, 4));
			if (n >= 10 && d[o] == 'G' && d[o + 1] == 'I' && d[o + 2] == 'F') return (LE(6, 2), LE(8, 2));
			if (n >= 26 && d[o] == 'B' && d[o + 1] == 'M') return (LE(18, 4), Math.Abs(LE(22, 4)));
			if (n >= 4 && d[o] == 0xff && d[o + 1] == 0xd8)
			{
				int i = 2;
				while (i + 9 < n)
				{
					if (d[o + i] != 0xff) { i++; continue; }
					int marker = d[o + i + 1];
					if (marker >= 0xc0 && marker <= 0xcf && marker != 0xc4 && marker != 0xc8 && marker != 0xcc)
						return (BE(i + 7, 2), BE(i + 5, 2));
					if (marker == 0xd8 || marker == 0x01 || (marker >= 0xd0 && marker <= 0xd7) || marker == 0xff) { i += marker == 0xff ? 1 : 2; continue; }
					i += 2 + BE(i + 2, 2);
				}
			}
			return null;
		}

		byte[] Png()
		{
			var raw = new MemoryStream();
			for (int y = 0; y < Height; y++)
			{
				raw.WriteByte(0);
				for (int x = 0; x < Width; x++)
				{
					int c = FPixels[y * Width + x];
					raw.WriteByte((byte)(c >> 16)); raw.WriteByte((byte)(c >> 8)); raw.WriteByte((byte)c); raw.WriteByte((byte)(c >> 24));
				}
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
			var ihdr = new byte[13];
			PutBE(ihdr, 0, Width); PutBE(ihdr, 4, Height);
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", Array.Empty<byte>());
			return png.ToArray();
		}

		static void PutBE(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			PutBE(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head);
			s.Write(data);
			uint crc = 0xffffffff;
			void Add(byte x) { crc ^= x; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1; }
			for (int i = 4; i < 8; i++) Add(head[i]);
			foreach (var x in data) Add(x);
			var tail = new byte[4];
			PutBE(tail, 0, (int)~crc);
			s.Write(tail);
		}

		public sealed partial class Config : Java.Lang.Object
		{
			Config() { }
			public static Config Argb8888 { get; } = new Config();
			public static Config Rgb565 { get; } = new Config();
			public static Config Alpha8 { get; } = new Config();
		}

		public sealed partial class CompressFormat : Java.Lang.Object
		{
			CompressFormat() { }
			public static CompressFormat Png { get; } = new CompressFormat();
			public static CompressFormat Jpeg { get; } = new CompressFormat();
			public static CompressFormat Webp { get; } = new CompressFormat();
		}
	}

	public partial class BitmapFactory : Java.Lang.Object
	{
		public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);

		/// <summary>
		/// The result is mutable whatever InMutable says, where Android's decoded bitmaps are
		/// immutable unless it is set, and InSampleSize and InPreferredConfig are ignored too.
		/// </summary>
		public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
		{
			var b = data == null ? null : Bitmap.Decoded(data, offset, length);
			if (opts != null)
			{
				opts.OutWidth = b?.Width ?? -1;
				opts.OutHeight = b?.Height ?? -1;
				if (opts.InJustDecodeBounds) return null;
			}
			return b;
		}

		// Drawables are placeholders: a resource decodes to a 1 x 1 bitmap.
		public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id) => Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);

		public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id, Options opts) => DecodeResource(res, id);

		public partial class Options : Java.Lang.Object
		{
			public Options() { }
			public bool InMutable { get; set; }
			public bool InJustDecodeBounds { get; set; }
			public int InSampleSize { get; set; }
			public Bitmap.Config InPreferredConfig { get; set; }
			public int OutWidth { get; set; }
			public int OutHeight { get; set; }
		}
	}
}
