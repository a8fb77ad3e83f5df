/*
 * Renders a fixed sample of an LED spectrum meter as a preview. ViewUpdate draws two bar graphs of
 * BAND_NUMBER bands into an off-screen bitmap, and each band has BAR_HIGHT_MAX+1 LED rows. The
 * left graph fades LED_Fore to LED_MonoOn2 to LED_MonoOn3 and draws only lit rows. The right graph
 * fades LED_On to LED_On2 to LED_On3, draws unlit rows in LED_Off and sits on a LED_Back fill.
 * OnDraw copies the bitmap, rebuilding it first when it is missing or Cache is false.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Graphics;

namespace LMZa
{
    public class SpeanaSampleView : View
    {
        /// <summary>
        /// Used as the paint's stroke width, so each LED line is 2 px thick; half of it also widens
        /// the background rectangle on each side.
        /// </summary>
        private const int FRAME_WIDTH = 2;
        private const int SHADOW_WIDTH = 4;

        public Paint FPaint;
        public Color LED_Back;
        public Color LED_On;
        public Color LED_On2;
        public Color LED_On3;
        public Color LED_Off;
        public Color LED_Fore;
        public Color LED_Peak;

        //mono
        public Color LED_MonoOn2;
        public Color LED_MonoOn3;
        public Color LED_MonoPeak;

        private Bitmap FBitmapScreen;
        private Canvas FLedPanel;

        /// <summary>
        /// Any LED row whose y would fall above this offset from the top is not drawn.
        /// </summary>
        private int TOP_MARGIN;

        /// <summary>
        /// Index of the top LED row; it must be at least 2, because ViewUpdate divides by
        /// BAR_HIGHT_MAX*5/8 and by BAR_HIGHT_MAX minus that value.
        /// </summary>
        public int BarHightMax
        {
            set { BAR_HIGHT_MAX = value; }
        }

        public int TopMargin
        {
            set { TOP_MARGIN = value; }
        }

        /// <summary>
        /// When true, the bitmap built on the first successful draw is reused; when false, every
        /// OnDraw redraws it.
        /// </summary>
        public bool Cache = true;

        private int MARGIN = 10;
        private int BAND_NUMBER = 14;
        private int BAR_HIGHT_MAX = 8;

        public SpeanaSampleView(Context context) : base(context)
        {

            FPaint = new Paint();
            FPaint.AntiAlias = true;
            FPaint.StrokeWidth = FRAME_WIDTH;
        }

        /// <summary>
        /// The paint, bitmap and canvas are released only on an explicit Dispose, not when the
        /// finalizer runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Dispose_Resources();
            }

            base.Dispose(disposing);
        }

        public void ViewUpdate()
        {
            // Before layout the size is 0, and no bitmap can be created at that size.
            if (Width == 0 || Height == 0)
            {
                return;
            }

            if (FBitmapScreen == null)
            {
		        FBitmapScreen = Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Argb8888, true);
                FLedPanel = new Canvas(FBitmapScreen);
	        } else {
                // Later calls reuse the bitmap and wipe it to fully transparent with PorterDuff
                // Clear before redrawing.
                FLedPanel.DrawColor(Android.Graphics.Color.Argb(0, 0, 0, 0), PorterDuff.Mode.Clear);
	        }

	        // Example: a width of 500 gives (500-30)/28 = 16 px per band and 15 px wide LEDs. A
	        // height of 200 with TOP_MARGIN 20 gives HIGHT_LED = 180/18 = 10. MARGIN_AVHOLD =
	        // 10+224+20 = 254, so the left graph starts at x 10 and the right one at x 254.
	        int WD_BAND = (Width - MARGIN * 3)/(BAND_NUMBER*2);

            int HIGHT_BAND = Height - TOP_MARGIN;

            int WD_LED = WD_BAND - 1;
	        int HIGHT_LED = (HIGHT_BAND)/((BAR_HIGHT_MAX+1)*2);

	        int MARGIN_AVHOLD = MARGIN + WD_BAND * BAND_NUMBER + MARGIN * 2;

	        // backcolor

            if (LED_Back != Color.Argb(0, 0, 0, 0))
            {
                // The fill is drawn only when LED_Back is not Argb(0,0,0,0), and it covers only
                // the right graph from TOP_MARGIN down to the bottom.
                FPaint.Color = LED_Back;
                FPaint.SetStyle(Paint.Style.Fill);
                FLedPanel.DrawRect(MARGIN_AVHOLD - FRAME_WIDTH / 2, TOP_MARGIN, MARGIN_AVHOLD + WD_BAND * BAND_NUMBER + FRAME_WIDTH / 2, Height, FPaint);
            }

            FPaint.SetStyle(Paint.Style.Stroke);

            // Peak data

	        int[] PeakBarY = new int[] {2,8,16,13,10,8,5,8,12,16,13,10,6,3};

	        // With the default BAR_HIGHT_MAX of 8 this is 5. Rows 0 to 4 fade toward the middle
	        // colour, rows 5 to 7 fade toward the top colour, and row 8 gets the top colour
	        // exactly.
	        int HIGHT_MIDDLE = BAR_HIGHT_MAX *5/8;

            int rd, gr, bl,a,rc,gc,bc,dr,dg,db;

            //LED の色を配列化
            Color[] LedColor = new Color[BAR_HIGHT_MAX + 1];


	        rd = LED_Fore.R;
	        gr = LED_Fore.G;
	        bl = LED_Fore.B;		        

	        dr = LED_MonoOn2.R;
	        dg = LED_MonoOn2.G;
	        db = LED_MonoOn2.B;


	        // Integer step per row. Example: going from red 0 to 255 over 5 rows gives 51, so rows
	        // 0 to 4 get 0, 51, 102, 153 and 204. Steps truncate toward zero, so a difference of 4
	        // over 5 rows gives no change. The clamps keep each channel within 0 to 255.
	        rc = (dr - rd) / (HIGHT_MIDDLE);
	        gc = (dg - gr) / (HIGHT_MIDDLE);
	        bc = (db - bl) / (HIGHT_MIDDLE);

	        for (int i=0; i < HIGHT_MIDDLE; i++) {
                // Every mono row takes LED_Fore's alpha whatever the alpha of the target colours.
                LedColor[i] = Color.Argb(LED_Fore.A, rd, gr, bl);
		        rd += rc;
                if (rd < 0) rd = 0;
                if (rd > 255) rd = 255;

                gr += gc;
                if (gr < 0) gr = 0;
                if (gr > 255) gr = 255;

                bl += bc;
                if (bl < 0) bl = 0;
                if (bl > 255) bl = 255;

	        }

	        rd = LED_MonoOn2.R;
	        gr = LED_MonoOn2.G;
	        bl = LED_MonoOn2.B;

	        dr = LED_MonoOn3.R;
	        dg = LED_MonoOn3.G;
	        db = LED_MonoOn3.B;

	        rc = (dr - rd) / (BAR_HIGHT_MAX - HIGHT_MIDDLE);
	        gc = (dg - gr) / (BAR_HIGHT_MAX - HIGHT_MIDDLE);
	        bc = (db - bl) / (BAR_HIGHT_MAX - HIGHT_MIDDLE);

	        for (int i=HIGHT_MIDDLE; i < BAR_HIGHT_MAX; i++) {
                LedColor[i] = Color.Argb(LED_Fore.A, rd, gr, bl);
		        rd += rc;
                if (rd < 0) rd = 0;
		        if (rd > 255) rd = 255;

                gr += gc;
                if (gr < 0) gr = 0;
                if (gr > 255) gr = 255;

                bl += bc;
                if (bl < 0) bl = 0;
                if (bl > 255) bl = 255;
	        }

            LedColor[BAR_HIGHT_MAX] = LED_MonoOn3;

	        for (int j = 0; j < BAND_NUMBER; j++) {
		        for (int i=0; i < BAR_HIGHT_MAX + 1; i++) {
			        // Rows sit 2*HIGHT_LED apart from the bottom edge; with HIGHT_LED 10 they fall
			        // at y 200, 180, down to 40.
			        float LED_Y =  Height - HIGHT_LED*i*2;
                    if (LED_Y >= TOP_MARGIN) {
			                // Rows below the band's sample peak are lit. The peak row gets the
			                // gradient colour in the first BAND_NUMBER/2 bands and LED_MonoPeak in
			                // the rest, and rows above the peak are skipped. A peak of 16 is
			                // higher than every row, so all nine rows are lit.
			                if (i < PeakBarY[j]) {
			                FPaint.Color = LedColor[i];
                                } else if (i == PeakBarY[j]) {
                                    if (j < BAND_NUMBER / 2)
                                    {
                                        FPaint.Color = LedColor[i];
                                    }
                                    else
                                    {
					                    FPaint.Color = LED_MonoPeak;
                                    }
                                } else {
				                    continue;
                            }

                            FLedPanel.DrawLine(MARGIN + WD_BAND * j, LED_Y, MARGIN + WD_BAND * j + WD_LED, LED_Y, FPaint);
			    
                        }
                }
	        }
	  
	        // The same LedColor array is refilled with the LED_On gradient for the right graph,
	        // overwriting the mono colours.
	        rd = LED_On.R;
	        gr = LED_On.G;
	        bl = LED_On.B;

	        dr = LED_On2.R;
	        dg = LED_On2.G;
	        db = LED_On2.B;

	        rc = (dr - rd) / HIGHT_MIDDLE;
	        gc = (dg - gr) / HIGHT_MIDDLE;
	        bc = (db - bl) / HIGHT_MIDDLE;
	  
	        for (int i=0; i < HIGHT_MIDDLE; i++) {
                LedColor[i] = Color.Argb(LED_On.A, rd, gr, bl);

                rd += rc;
                if (rd < 0) rd = 0;
                if (rd > 255) rd = 255;

                gr += gc;
                if (gr < 0) gr = 0;
                if (gr > 255) gr = 255;

                bl += bc;
                if (bl < 0) bl = 0;
                if (bl > 255) bl = 255;
            }

            rd = LED_On2.R;
            gr = LED_On2.G;
            bl = LED_On2.B;

            dr = LED_On3.R;
            dg = LED_On3.G;
            db = LED_On3.B;

            rc = (dr - rd) / (BAR_HIGHT_MAX - HIGHT_MIDDLE);
            gc = (dg - gr) / (BAR_HIGHT_MAX - HIGHT_MIDDLE);
            bc = (db - bl) / (BAR_HIGHT_MAX - HIGHT_MIDDLE);

            for (int i = HIGHT_MIDDLE; i < BAR_HIGHT_MAX; i++)
            {
                LedColor[i] = Color.Argb(LED_On.A, rd, gr, bl);

                rd += rc;
                if (rd < 0) rd = 0;
                if (rd > 255) rd = 255;

                gr += gc;
                if (gr < 0) gr = 0;
                if (gr > 255) gr = 255;

                bl += bc;
                if (bl < 0) bl = 0;
                if (bl > 255) bl = 255;

            }
            LedColor[BAR_HIGHT_MAX] = LED_On3;

            for (int j = 0; j < BAND_NUMBER; j++)
            {
                for (int i = 0; i < BAR_HIGHT_MAX + 1; i++)
                {
                    float LED_Y = Height - HIGHT_LED * i * 2;

                    if (LED_Y >= TOP_MARGIN)
                    {
                        if (i < PeakBarY[j])
                        {
                            FPaint.Color = LedColor[i];
                        }
                        else if (i == PeakBarY[j])
                        {
                            // The first half of the bands shows the peak row in its gradient
                            // colour, and the second half shows it in LED_Peak.
                            if (j<BAND_NUMBER / 2){
                                FPaint.Color = LedColor[i];
                            }
                            else
                            {
                                FPaint.Color = LED_Peak;
                            }
                        }
                        else
                        {
                            // Unlike the left graph, rows above the peak are drawn in LED_Off
                            // instead of being left blank.
                            FPaint.Color = LED_Off;
                        }

                        FLedPanel.DrawLine(MARGIN_AVHOLD + WD_BAND * j, LED_Y, MARGIN_AVHOLD + WD_BAND * j + WD_LED, LED_Y, FPaint);
                    }
                }
            }
        }

        /// <summary>
        /// Any exception while building or copying the bitmap is swallowed, and the frame is then
        /// left without this content.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            try
            {
                if (FBitmapScreen == null || !Cache)
                {
                    ViewUpdate();
                }

                if (FBitmapScreen == null)
                {
                    return;
                }
                
                // 保存したビットマップを描画する
                canvas.DrawBitmap(FBitmapScreen, 0, 0, null);
                
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each release has its own try block, so a failure on one resource still lets the others
        /// be released; every field is nulled even when Dispose throws.
        /// </summary>
        public void Dispose_Resources()
        {
            try { FPaint?.Dispose(); } catch { } finally { FPaint = null; }
            try { FBitmapScreen?.Dispose(); } catch { } finally { FBitmapScreen = null; }
            try { FLedPanel?.Dispose(); } catch { } finally { FLedPanel = null; }
        }
    }
}
