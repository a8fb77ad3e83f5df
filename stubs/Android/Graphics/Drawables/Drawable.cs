// Stand-in for Mono.Android's Android.Graphics.Drawables: Drawable and the kinds the app builds (colour,
// gradient, layer, state list, clip, inset, scale, bitmap, shape). They keep what is set (colours, bounds,
// filters, tint); nothing is drawn. Drawables from resources are placeholders.
using Android.Content.Res;

namespace Android.Graphics.Drawables
{
	public abstract partial class Drawable : Java.Lang.Object
	{
		Rect FBounds = new Rect();

		public Rect Bounds { get => FBounds; set => FBounds = value ?? new Rect(); }
		public virtual int Alpha { get; set; } = 255;
		public virtual ColorFilter ColorFilter { get; private set; }
		public virtual ColorStateList TintList { get; private set; }
		public virtual int IntrinsicWidth => -1;
		public virtual int IntrinsicHeight => -1;
		public virtual int Opacity => (int)Format.Translucent;
		public virtual int Level { get; private set; }
		public bool IsVisible { get; private set; } = true;

		public abstract void Draw(Canvas canvas);

		public void SetBounds(int left, int top, int right, int bottom) { FBounds.Set(left, top, right, bottom); OnBoundsChange(FBounds); }
		public void SetBounds(Rect bounds) { SetBounds(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom); }
		protected virtual void OnBoundsChange(Rect bounds) { }
		public virtual void SetAlpha(int alpha) { Alpha = alpha; }
		public virtual void SetColorFilter(ColorFilter colorFilter) { ColorFilter = colorFilter; }
		public virtual void SetColorFilter(Color color, PorterDuff.Mode mode) { SetColorFilter(new PorterDuffColorFilter(color, mode)); }
		public void SetColorFilter(int color, PorterDuff.Mode mode) { SetColorFilter(new Color(color), mode); }
		public void ClearColorFilter() { SetColorFilter(null); }
		public int? TintColor { get; private set; }
		/// <summary>
		/// The tint is stored apart from TintList, which is left as it was, while Android's SetTint
		/// sets the tint list to this one colour.
		/// </summary>
		public virtual void SetTint(int tintColor) { TintColor = tintColor; }
		public virtual void SetTintList(ColorStateList tint) { TintList = tint; }
		public virtual void SetTintMode(PorterDuff.Mode tintMode) { }
		public virtual Drawable Mutate() => this;
		public void InvalidateSelf() { }
		/// <summary>
		/// This always returns true, whereas Android returns false when the level is unchanged or
		/// the drawable does not react to level changes.
		/// </summary>
		public bool SetLevel(int level) { Level = level; return true; }
		public virtual bool SetVisible(bool visible, bool restart) { bool changed = IsVisible != visible; IsVisible = visible; return changed; }
	}

	public partial class ColorDrawable : Drawable
	{
		public ColorDrawable() { }
		public ColorDrawable(Color color) { Color = color; }
		public virtual Color Color { get; set; }
		public override void Draw(Canvas canvas) { }
	}

	public partial class GradientDrawable : Drawable
	{
		public GradientDrawable() { }

		public GradientDrawable(Orientation orientation, int[] colors)
		{
			FOrientation = orientation;
			Colors = colors;
		}

		public int[] Colors { get; private set; }
		Orientation FOrientation = Orientation.TopBottom;
		public Orientation GetOrientation() => FOrientation;
		public void SetOrientation(Orientation orientation) { FOrientation = orientation; }
		public float CornerRadius { get; private set; }
		public int Width { get; private set; } = -1;
		public int Height { get; private set; } = -1;
		public override int IntrinsicWidth => Width;
		public override int IntrinsicHeight => Height;

		public void SetColors(int[] colors) { Colors = colors; }
		public void SetColor(int argb) { Colors = new[] { argb }; }
		public ColorStateList ColorList { get; private set; }
		public void SetColor(ColorStateList colorStateList) { ColorList = colorStateList; }
		public void SetSize(int width, int height) { Width = width; Height = height; }
		public void SetCornerRadius(float radius) { CornerRadius = radius; }
		/// <summary>
		/// Stroke and shape are not kept here, while Android keeps both in the gradient's state.
		/// </summary>
		public void SetStroke(int width, Color color) { }
		public void SetShape(ShapeType shape) { }
		public override void Draw(Canvas canvas) { }

		public sealed partial class Orientation : Java.Lang.Object
		{
			Orientation() { }
			public static Orientation TopBottom { get; } = new Orientation();
			public static Orientation BottomTop { get; } = new Orientation();
			public static Orientation LeftRight { get; } = new Orientation();
			public static Orientation RightLeft { get; } = new Orientation();
		}
	}

	public enum ShapeType
	{
		Rectangle = 0,
		Oval = 1,
		Line = 2,
		Ring = 3,
	}

	public partial class LayerDrawable : Drawable
	{
		readonly Drawable[] FLayers;

		public LayerDrawable(Drawable[] layers) { FLayers = layers ?? new Drawable[0]; }

		public int NumberOfLayers => FLayers.Length;
		public Drawable GetDrawable(int index) => FLayers[index];

		/// <summary>
		/// This always returns null because layers carry no ids here, where Android returns the
		/// layer with that id.
		/// </summary>
		public Drawable FindDrawableByLayerId(int id) => null;

		public override void SetColorFilter(ColorFilter colorFilter)
		{
			base.SetColorFilter(colorFilter);
			foreach (var d in FLayers) d?.SetColorFilter(colorFilter);
		}

		public override void Draw(Canvas canvas) { }
	}

	public partial class StateListDrawable : Drawable
	{
		readonly System.Collections.Generic.List<(int[] state, Drawable drawable)> FStates = new System.Collections.Generic.List<(int[], Drawable)>();

		public StateListDrawable() { }

		/// <summary>
		/// The pairs are only stored and counted, and no state set is ever matched against a view's
		/// state.
		/// </summary>
		public void AddState(int[] stateSet, Drawable drawable) { FStates.Add((stateSet, drawable)); }

		public int StateCount => FStates.Count;

		public override void Draw(Canvas canvas) { }
	}

	public enum ClipDrawableOrientation
	{
		Horizontal = 1,
		Vertical = 2,
	}

	public partial class ClipDrawable : Drawable
	{
		/// <summary>
		/// Gravity and orientation are dropped, and InsetDrawable and ScaleDrawable below likewise
		/// keep only the wrapped drawable, ignoring insets and scales.
		/// </summary>
		public ClipDrawable(Drawable drawable, Android.Views.GravityFlags gravity, ClipDrawableOrientation orientation) { Drawable = drawable; }
		public Drawable Drawable { get; }
		public override void Draw(Canvas canvas) { }
	}

	public partial class InsetDrawable : Drawable
	{
		public InsetDrawable(Drawable drawable, int inset) { Drawable = drawable; }
		public InsetDrawable(Drawable drawable, int insetLeft, int insetTop, int insetRight, int insetBottom) { Drawable = drawable; }
		public Drawable Drawable { get; }
		public override void Draw(Canvas canvas) { }
	}

	public partial class ScaleDrawable : Drawable
	{
		public ScaleDrawable(Drawable drawable, Android.Views.GravityFlags gravity, float scaleWidth, float scaleHeight) { Drawable = drawable; }
		public Drawable Drawable { get; }
		public override void Draw(Canvas canvas) { }
	}

	public partial class BitmapDrawable : Drawable
	{
		public BitmapDrawable() { }
		public BitmapDrawable(Resources res, Bitmap bitmap) { Bitmap = bitmap; }
		public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
		public Bitmap Bitmap { get; }
		public override int IntrinsicWidth => Bitmap?.Width ?? -1;
		public override int IntrinsicHeight => Bitmap?.Height ?? -1;
		public override void Draw(Canvas canvas) { }
	}

	public partial class ShapeDrawable : Drawable
	{
		public ShapeDrawable() { }
		public ShapeDrawable(Shapes.Shape shape) { Shape = shape; }
		public Shapes.Shape Shape { get; set; }
		public Paint Paint { get; } = new Paint();
		public override void Draw(Canvas canvas) { }
	}
}

namespace Android.Graphics.Drawables.Shapes
{
	public abstract partial class Shape : Java.Lang.Object
	{
	}

	public partial class RectShape : Shape
	{
	}

	public partial class OvalShape : RectShape
	{
	}

	public partial class RoundRectShape : RectShape
	{
		public RoundRectShape(float[] outerRadii, RectF inset, float[] innerRadii) { }
	}
}
