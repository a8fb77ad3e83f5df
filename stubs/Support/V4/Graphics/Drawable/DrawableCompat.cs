// Stand-in for Android.Support.V4.Graphics.Drawable (support library): DrawableCompat, the tints. Plain.
namespace Android.Support.V4.Graphics.Drawable
{
	public static partial class DrawableCompat
	{
		/// <summary>
		/// Ignores a null drawable, where the library's call throws on null.
		/// </summary>
		public static void SetTint(global::Android.Graphics.Drawables.Drawable drawable, int tint) { drawable?.SetTint(tint); }
		public static void SetTintList(global::Android.Graphics.Drawables.Drawable drawable, global::Android.Content.Res.ColorStateList tint) { drawable?.SetTintList(tint); }
		public static void SetTintMode(global::Android.Graphics.Drawables.Drawable drawable, global::Android.Graphics.PorterDuff.Mode mode) { drawable?.SetTintMode(mode); }
		public static global::Android.Graphics.Drawables.Drawable Wrap(global::Android.Graphics.Drawables.Drawable drawable) => drawable;
	}
}
