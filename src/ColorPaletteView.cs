/*
 * Draws one colour swatch as a custom Android view: a pattern drawable underneath, the chosen
 * colour on top and a grey frame around it. The Disabled and Focused setters redraw the view at
 * once, while SetColor only stores the colour. When disabled, the swatch becomes a frame with an X
 * through it. When focused, two inner rectangles are added, a light-grey one and a red one.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Content;

namespace LMZa
{
	public class ColorPaletteView : View
	{
		//フォーカス
		private bool FFocused;
		//無効
		private bool FDisabled;
		//Paint
		private Paint FPaint;
		//選択した配色パターン色
		private Color FColor;

		/// <summary>
		/// Created with a 6 dp size converted to pixels, and stretched to the whole view by
		/// OnSizeChanged.
		/// </summary>
		private AlphaPatternDrawable alpha;
		//配色パターン色を保存
		public void SetColor(Color color)
		{ 
			// Invalidate is not called here, so the new colour only shows on the next redraw.
			FColor = color;
		}

		public ColorPaletteView(Context context)
			:base( context )
		{
			FPaint = new Paint();
			FPaint.Color = Color.Red;
			FPaint.SetStyle(Paint.Style.Stroke);
			FPaint.StrokeWidth = 1;

			alpha = new AlphaPatternDrawable( Common.Dp2Px( 6, Android.App.Application.Context ) );
		}

		public ColorPaletteView(Context context, IAttributeSet attr)
			: base(context, attr)
		{
			FPaint = new Paint();
			FPaint.Color = Color.Red;
			FPaint.SetStyle(Paint.Style.Stroke);
			FPaint.StrokeWidth = 1;

			alpha = new AlphaPatternDrawable( Common.Dp2Px( 6, Android.App.Application.Context ) );
		}

		public bool Disabled
		{
			get
			{
				return FDisabled;
			}
			set
			{
				FDisabled = value;
				Invalidate();
			}
		}

		protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
		{
			base.OnSizeChanged(w, h, oldw, oldh);

			// Runs on each resize, so the pattern always covers the current Width and Height.
			alpha.SetBounds( 0, 0, Width, Height );
		}

		public bool Focused
		{
			get
			{
				return FFocused;
			}
			set
			{
				FFocused = value;
				Invalidate();
			}
		}
		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw(canvas);

			if ( !Disabled )
			{
				alpha.Draw( canvas );
			}
			// These are reset on every draw because the focused branch leaves the paint at stroke
			// 2 and red.
			FPaint.StrokeWidth = 1;
			FPaint.AntiAlias = true;
			FPaint.Color = Color.Argb(255, 110, 110, 110);
			//無効時は枠と×印を描く
			if (Disabled)
			{
				canvas.DrawRect(0, 0, Width, Height, FPaint);
				canvas.DrawLine(0, 0, Width, Height, FPaint);
				canvas.DrawLine(0, Height, Width, 0, FPaint);
				return;
			}

			if (Focused)
			{
				// DrawColor fills the whole canvas over the pattern, so the pattern only shows
				// through when FColor is partly transparent.
				canvas.DrawColor(FColor);
				canvas.DrawRect(0, 0, Width, Height, FPaint);
				FPaint.StrokeWidth = 2;
				FPaint.Color = Color.LightGray;
				// Insets of 4 and 2 pixels put the light-grey and red outlines inside the grey
				// border drawn at the edge.
				canvas.DrawRect(4, 4, Width - 4, Height - 4, FPaint);
				FPaint.Color = Color.Red;
				canvas.DrawRect(2, 2, Width - 2, Height - 2, FPaint);
				return;
			}

			canvas.DrawColor(FColor);
			canvas.DrawRect(0, 0, Width, Height, FPaint);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(alpha != null)
					alpha.Dispose();
				// Fields are nulled after disposal so that a second Dispose call skips them, and
				// base.Dispose runs last.
				alpha = null;
				if(FPaint != null)
					FPaint.Dispose();
				FPaint = null;
			}

			base.Dispose(disposing);
		}
	}
}
