// Stand-in for Mono.Android's Android.Widget ImageView and ImageButton: keep the drawable (a placeholder for
// a resource id), colour filter, scale type and alpha. Drawing is plain.
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Widget
{
	public partial class ImageView : Android.Views.View
	{
		ScaleType FScaleType = ScaleType.FitCenter;

		public ImageView(Context context) : base(context) { }
		public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
		public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		public virtual Drawable Drawable { get; private set; }
		public int ImageResource { get; private set; }
		public ColorFilter ColorFilter { get; private set; }
		public virtual int ImageAlpha { get; set; } = 255;
		public ColorStateList ImageTintList { get; set; }
		public bool AdjustViewBounds { get; set; }

		public virtual void SetImageDrawable(Drawable drawable) { Drawable = drawable; ImageResource = 0; }
		public virtual void SetImageBitmap(Bitmap bm) { SetImageDrawable(bm == null ? null : new BitmapDrawable(bm)); }

		public virtual void SetImageResource(int resId)
		{
			// In this stub any non-zero id gives an empty BitmapDrawable; Android loads the
			// resource's own drawable.
			Drawable = resId == 0 ? null : new BitmapDrawable();
			ImageResource = resId;
		}

		public void SetColorFilter(ColorFilter cf) { ColorFilter = cf; }
		public void SetColorFilter(Color color) { SetColorFilter(color, PorterDuff.Mode.SrcAtop); }
		public void SetColorFilter(Color color, PorterDuff.Mode mode) { ColorFilter = new PorterDuffColorFilter(color, mode); }
		public void SetColorFilter(int color, PorterDuff.Mode mode) { SetColorFilter(new Color(color), mode); }
		public void ClearColorFilter() { ColorFilter = null; }
		public void SetAlpha(int alpha) { ImageAlpha = alpha; }
		public void SetScaleType(ScaleType scaleType) { FScaleType = scaleType; }
		public ScaleType GetScaleType() => FScaleType;

		public sealed partial class ScaleType : Java.Lang.Object
		{
			ScaleType() { }
			public static ScaleType Matrix { get; } = new ScaleType();
			public static ScaleType FitXy { get; } = new ScaleType();
			public static ScaleType FitStart { get; } = new ScaleType();
			public static ScaleType FitCenter { get; } = new ScaleType();
			public static ScaleType FitEnd { get; } = new ScaleType();
			public static ScaleType Center { get; } = new ScaleType();
			public static ScaleType CenterCrop { get; } = new ScaleType();
			public static ScaleType CenterInside { get; } = new ScaleType();
		}
	}

	public partial class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context) { Clickable = true; Focusable = true; }
		public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; Focusable = true; }
		public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; Focusable = true; }
	}
}
