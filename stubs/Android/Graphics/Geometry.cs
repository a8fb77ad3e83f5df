// Stand-in for Mono.Android's Android.Graphics Point, PointF, Rect, RectF, Matrix and Path: plain values.
namespace Android.Graphics
{
	public partial class Point : Java.Lang.Object
	{
		public Point() { }
		public Point(int x, int y) { X = x; Y = y; }
		public int X { get; set; }
		public int Y { get; set; }
		public void Set(int x, int y) { X = x; Y = y; }
	}

	public partial class PointF : Java.Lang.Object
	{
		public PointF() { }
		public PointF(float x, float y) { X = x; Y = y; }
		public float X { get; set; }
		public float Y { get; set; }
		public void Set(float x, float y) { X = x; Y = y; }
	}

	public partial class Rect : Java.Lang.Object
	{
		public Rect() { }
		public Rect(int left, int top, int right, int bottom) { Set(left, top, right, bottom); }
		public Rect(Rect r) : this(r.Left, r.Top, r.Right, r.Bottom) { }

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public int Width() => Right - Left;
		public int Height() => Bottom - Top;
		public int CenterX() => (Left + Right) >> 1;
		public int CenterY() => (Top + Bottom) >> 1;
		public bool IsEmpty => Left >= Right || Top >= Bottom;

		public void Set(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public bool Contains(int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
		public void Offset(int dx, int dy) { Left += dx; Right += dx; Top += dy; Bottom += dy; }
		public override string ToString() => $"Rect({Left}, {Top} - {Right}, {Bottom})";
	}

	public partial class RectF : Java.Lang.Object
	{
		public RectF() { }
		public RectF(float left, float top, float right, float bottom) { Set(left, top, right, bottom); }
		public RectF(Rect r) : this(r.Left, r.Top, r.Right, r.Bottom) { }

		public float Left { get; set; }
		public float Top { get; set; }
		public float Right { get; set; }
		public float Bottom { get; set; }
		public float Width() => Right - Left;
		public float Height() => Bottom - Top;

		public void Set(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public bool Contains(float x, float y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
	}

	public partial class Matrix : Java.Lang.Object
	{
		public Matrix() { }
		/// <summary>
		/// Every call is ignored, so the matrix never changes, and the Post calls return true as
		/// Android's do.
		/// </summary>
		public void Reset() { }
		public void SetScale(float sx, float sy) { }
		public bool PostScale(float sx, float sy) => true;
		public bool PostTranslate(float dx, float dy) => true;
		public bool PostRotate(float degrees) => true;
	}

	public partial class Path : Java.Lang.Object
	{
		public Path() { }
		/// <summary>
		/// No points are kept, so the path stays empty whatever is added to it.
		/// </summary>
		public void Reset() { }
		public void MoveTo(float x, float y) { }
		public void LineTo(float x, float y) { }
		public void Close() { }
	}
}
