// Stand-in for Mono.Android's Android.Graphics.Canvas: the drawing calls the app's views make. Drawing is
// plain: a canvas on a bitmap fills it for DrawColor; the other calls draw nothing.
namespace Android.Graphics
{
	public partial class Canvas : Java.Lang.Object
	{
		readonly Bitmap FBitmap;

		public Canvas() { }
		public Canvas(Bitmap bitmap) { FBitmap = bitmap; }

		public int Width => FBitmap?.Width ?? 0;
		public int Height => FBitmap?.Height ?? 0;

		/// <summary>
		/// The colour replaces the pixels, whereas Android draws it with SrcOver, so a translucent
		/// colour blends with what is there.
		/// </summary>
		public void DrawColor(Color color) { FBitmap?.EraseColor(color); }
		public void DrawColor(Color color, PorterDuff.Mode mode) { if (mode == PorterDuff.Mode.Clear) FBitmap?.EraseColor(Color.Transparent); else DrawColor(color); }
		public void DrawARGB(int a, int r, int g, int b) { DrawColor(Color.Argb(a, r, g, b)); }
		public void DrawRect(float left, float top, float right, float bottom, Paint paint) { }
		public void DrawRect(Rect r, Paint paint) { }
		public void DrawRect(RectF rect, Paint paint) { }
		public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) { }
		public void DrawRoundRect(float left, float top, float right, float bottom, float rx, float ry, Paint paint) { }
		public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) { }
		public void DrawCircle(float cx, float cy, float radius, Paint paint) { }
		public void DrawOval(RectF oval, Paint paint) { }
		public void DrawPath(Path path, Paint paint) { }
		public void DrawText(string text, float x, float y, Paint paint) { }
		public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }
		public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) { }
		public void DrawBitmap(Bitmap bitmap, Rect src, RectF dst, Paint paint) { }
		public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint) { }
		/// <summary>
		/// This always gives 1, where Android returns the save count before the call, which grows
		/// with each Save.
		/// </summary>
		public int Save() => 1;
		public void Restore() { }
		public void Translate(float dx, float dy) { }
		public void Scale(float sx, float sy) { }
		public void Rotate(float degrees) { }
		public bool ClipRect(Rect rect) => true;
		public bool ClipRect(RectF rect) => true;
		public bool ClipRect(float left, float top, float right, float bottom) => true;
	}
}
