/*
 * Draws either a volume bar or a battery-style gauge, depending on whether a label TextView was
 * given. DrawVolume reads the music stream volume, optionally changes it, updates the two
 * TextViews and stores vol and max; DrawBattery stores a percentage with max 100. Both call
 * Invalidate, and OnDraw then paints from vol and max, adding a shadow when app.FTextDropshadow is
 * set. Dispose_VolumeViewResources releases the shared Paint.
 */
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Java.Lang;

using Console = System.Console;
using String = System.String;

namespace LMZa {
    public class VolumeView : View {
        /// <summary>
        /// OnDraw draws the volume bar when ttl is non-null; view only decides anti-aliasing here.
        /// Drawing on a software layer lets the shadow layer set in OnDraw apply to the rectangles.
        /// </summary>
        public VolumeView(Context context, TextView view, TextView ttl, Global app) : base(context) {
            this.app = app;
            this.context = context;
            FVolumePaint = new Paint();
            textVolValue = view;
            textVolLabel = ttl;
            if (view != null) {
                FVolumePaint.SetStyle(Paint.Style.Stroke);
                FVolumePaint.AntiAlias = true;
                FVolumePaint.StrokeWidth = 3;
                SetLayerType(LayerType.Software, FVolumePaint);
            } else {
                FVolumePaint.SetStyle(Paint.Style.Stroke);
                FVolumePaint.AntiAlias = false;
                FVolumePaint.StrokeWidth = 3;
                SetLayerType(LayerType.Software, FVolumePaint);
            }
        }

        public Paint FVolumePaint;
        /// <summary>
        /// Set by DrawVolume or DrawBattery; one of them must run before the first draw in volume
        /// mode, because a max of 0 makes the integer division in OnDraw throw.
        /// </summary>
        private int vol, max;

        // 出力:音量バー
        private const int FRAME_WIDTH = 2;
        private const int SHADOW_OFFSET = 2;
        private const int SHADOW_WIDTH = 8;
        private const int BATTERY_STROKE = 2;
        private TextView textVolValue;
        private TextView textVolLabel;
        private Global app;
        private Context context;

        /// <summary>
        /// Shadow color used when app.FTextDropshadow is on; the owner sets it before drawing.
        /// </summary>
        public Color FShadowColor;

        protected override void OnDraw(Canvas canvas) {
            base.OnDraw(canvas);
            if (app.FTextDropshadow) {
                FVolumePaint.SetShadowLayer(SHADOW_WIDTH, SHADOW_OFFSET, SHADOW_OFFSET,
                        FShadowColor);
            } else {
                FVolumePaint.ClearShadowLayer();
            }

            if (textVolLabel != null) {
                Barwidth = 6;
                FVolumePaint.SetStyle(Paint.Style.Stroke);
                // Volume mode: outlines the whole view, then fills a bar inset by Barwidth and
                // scaled by vol/max. Example: Width 114, vol 5 and max 15 give iw 100 and w 33, so
                // the bar spans x 6 to 39.
                canvas.DrawRect(0, 0, (float)Width, (float)Height, FVolumePaint);
                int iw = Width - Barwidth * 2 - 2;
                FVolumePaint.SetStyle(Paint.Style.FillAndStroke);
                int w = vol * iw / max;
                if (vol > 0) {
                    canvas.DrawRect(Barwidth, Barwidth, Barwidth + w,
                            Height - Barwidth, FVolumePaint);
                }
            } else {
                // Battery mode: mw is a 2 dp tip on the right, and BarWidthMax is the body's right
                // edge. This formula uses the stroke width left by the previous draw: 3 from the
                // constructor at first, 2 afterwards. Example: Width 60, mw 4 and stroke 2 give
                // BarWidthMax 51, and vol 50 gives w = 49*50/100+1 = 25.
                int mw = Common.Dp2Px(2, context);
                int BarWidthMax = (int)(Width - FVolumePaint.StrokeWidth / 2 - BATTERY_STROKE * 2 - mw);
                int w = (BarWidthMax - FRAME_WIDTH) * vol / 100 + 1;
                FVolumePaint.AntiAlias = false;
                FVolumePaint.StrokeWidth = FRAME_WIDTH;

                // Computed after the stroke is set to FRAME_WIDTH, so ih is Height minus 6.
                int ih = (int)(Height - FVolumePaint
                        .StrokeWidth
                        / 2 - BATTERY_STROKE * 2 - 1);
                int barround = 3;
                int iconhenka;
                using (RectF iconRextF = new RectF(FRAME_WIDTH, FRAME_WIDTH,
                           BarWidthMax, ih)) {
                    // At 100 the tip is inset a quarter of the body height and drawn filled,
                    // because the style switches to Fill after the outline; below 100 it is inset
                    // a third and drawn as an outline. The RectF is disposed when the using block
                    // ends.
                    if (vol == 100) {
                        iconhenka = (ih - FRAME_WIDTH) / 4;
                        FVolumePaint.SetStyle(Paint.Style.Stroke);
                        canvas.DrawRoundRect(iconRextF, barround, barround, FVolumePaint);
                        FVolumePaint.SetStyle(Paint.Style.Fill);
                    } else {
                        iconhenka = (ih - FRAME_WIDTH) / 3;
                        FVolumePaint.SetStyle(Paint.Style.Stroke);
                        canvas.DrawRoundRect(iconRextF, barround, barround, FVolumePaint);
                    }
                }
                // バッテリアイコン
                canvas.DrawRect(BarWidthMax, iconhenka + FRAME_WIDTH,
                        BarWidthMax + mw, ih
                        - iconhenka, FVolumePaint);
                FVolumePaint.SetStyle(Paint.Style.Fill);

                if (vol > 0) {
                    // バッテリーバー
                    int ih2 = ih - FRAME_WIDTH + 1;
                    // Clears the shadow so the fill bar has none; the next OnDraw sets it again if
                    // needed. The bar runs from the left frame edge to w, so it grows with vol.
                    FVolumePaint.ClearShadowLayer();
                    canvas.DrawRect(FRAME_WIDTH, FRAME_WIDTH, w, ih2, FVolumePaint);
                }
            }
        }
        private int Barwidth;
        /// <summary>
        /// Reads the music stream volume, applies delta, clamps the result to 0..max, updates both
        /// TextViews and redraws; both TextViews must be non-null. Example: max 15, current 14 and
        /// delta +3 give 17, clamped to 15.
        /// </summary>
        public void DrawVolume(int delta) {
            AudioManager am = (AudioManager)Context.GetSystemService(
                    Context.AudioService);
            max = am.GetStreamMaxVolume(Stream.Music);
            vol = am.GetStreamVolume(Stream.Music) + delta;
            if (vol > max)
                vol = max;
            if (vol < 0)
                vol = 0;

            if (vol == 0) {
                textVolLabel.Text = "";
                textVolValue.Text = "Mute";
            } else {
                textVolLabel.Text = "Vol.";
                // The "00" format pads to two digits, so 7 of 15 shows "07/15".
                textVolValue.Text = vol.ToString("00") + "/"
                        + max.ToString("00");
            }

            // A zero delta only refreshes the display; a nonzero delta writes the clamped value
            // back with no flags, so no system volume UI or sound is requested.
            if (delta != 0)
                am.SetStreamVolume(Stream.Music, vol, 0);
            Invalidate();
        }

        /// <summary>
        /// Battery mode: cur is a percentage stored without clamping; OnDraw in this mode scales by
        /// 100 directly and does not read max.
        /// </summary>
        public void DrawBattery(int cur) {
            max = 100;
            vol = cur;
            Invalidate();
        }

        /// <summary>
        /// Exceptions from Dispose are swallowed and the Paint is set to null, so the view must not
        /// be drawn again afterwards.
        /// </summary>
        public void Dispose_VolumeViewResources() {
            try {
                FVolumePaint?.Dispose();
            } catch {
            }
            FVolumePaint = null;
        }
    }
}
