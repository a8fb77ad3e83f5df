/*
 * Turns each FFT frame from Update into bar levels and peak marks and paints them as rows of LED
 * lines on the SurfaceView. Update splits the bins into log-spaced bands, takes the loudest bin of
 * each band in decibels, and passes that to SetLevel, which applies fall speed and peak hold to
 * FLevel and FPeak. Draw then paints those arrays, but only while the surface callbacks have
 * marked the surface ready. Colours come from the app's current pattern, or from the built-in
 * standard one.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace LMZa
{
    /// <summary>
    /// メイン画面のスペアナ
    /// Visualizer の FFT をバーのレベルにしてピークホールド付きで描画する
    /// </summary>
    public class SpectrumAnalyzerSurfaceView : SurfaceView, ISurfaceHolderCallback
    {
        public const int LEVEL_MAX = 100;      //バーの最大レベル
        /// <summary>
        /// A level is 20·log10(magnitude) scaled so that 40 dB reaches 100. For example, magnitude
        /// 10 gives 20 dB and level 50.
        /// </summary>
        private const int DB_RANGE = 40;       //LEVEL_MAX に当たるdB
        private const int MARGIN = 2;
        private const int LED_PITCH = 6;       //LED一段の高さ(px)

        private int BAR_NUMBER = 16;
        private int[] FLevel;
        private int[] FPeak;
        private int[] FPeakHoldCount;
        private bool FSurfaceReady;
        private Paint FPaint = new Paint();

        /// <summary>ピークを保持する回数(Update回数) 0～100</summary>
        public int PeakHoldTime = 20;
        /// <summary>保持後にピークが落ちる速さ 0～5</summary>
        public int PeakHoldSpeed = 1;
        /// <summary>バーが落ちる速さ 0～29</summary>
        public int DownSpeed = 5;
        /// <summary>バーの幅(px)</summary>
        public int BarWidth = 16;
        /// <summary>種類 0:ノーマル 1:リバース(上から下へ) 2:レイン(バーの先端だけ)</summary>
        public int SpeanaType = 0;
        /// <summary>ピークホールド 0:オフ 1:固定(保持後すぐ落とす) 2:可変</summary>
        public int PeakHold = 2;
        /// <summary>単色：モノクロLEDの色で描き、背景と消灯LEDは描かない</summary>
        public bool Transparent = false;

        /// <summary>バーの数 8～128（レベルとピークは0から）</summary>
        public int BarNumber
        {
            set
            {
                // Setting a count reallocates all three arrays, so levels, peaks and hold counters
                // restart at 0. No range check is made.
                BAR_NUMBER = value;
                FLevel = new int[value];
                FPeak = new int[value];
                FPeakHoldCount = new int[value];
            }
        }

        public SpectrumAnalyzerSurfaceView(Context context) : base(context)
        {
            BarNumber = BAR_NUMBER;
            FPaint.StrokeWidth = LED_PITCH / 2;
            // Registering the callback lets SurfaceCreated and SurfaceDestroyed switch
            // FSurfaceReady.
            Holder.AddCallback(this);
        }

        /// <summary>
        /// Levels and Peaks return the live arrays, not copies.
        /// </summary>
        internal int[] Levels { get { return FLevel; } }
        internal int[] Peaks { get { return FPeak; } }

        /// <summary>
        /// FFT(re0,reN/2,re1,im1,re2,im2...)からバーのレベルを更新して描画
        /// </summary>
        public void Update(byte[] fft)
        {
            if (fft == null || fft.Length < 4) return;

            int bins = fft.Length / 2;
            int from = 1;
            for (int bar = 0; bar < BAR_NUMBER; bar++)
            {
                //低音側を細かく、対数で帯域を分ける
                int to = (int)Math.Round(Math.Pow(bins, (bar + 1) / (double)BAR_NUMBER));
                // Every band gets at least one bin. If from has already reached bins, the clamp
                // empties the band and its level is 0.
                if (to <= from) to = from + 1;
                if (to > bins) to = bins;

                double mag = 0;
                for (int k = from; k < to; k++)
                {
                    double re = (sbyte)fft[k * 2];
                    double im = (sbyte)fft[k * 2 + 1];
                    mag = Math.Max(mag, Math.Sqrt(re * re + im * im));
                }
                from = to;

                // The bytes are signed, so the magnitude is at most about 181 (45 dB), which gives
                // about 113 before the cap at 100. A zero magnitude gives level 0.
                int level = mag < 1 ? 0 : (int)(20 * Math.Log10(mag) * LEVEL_MAX / DB_RANGE);
                SetLevel(bar, Math.Min(level, LEVEL_MAX));
            }
            Draw();
        }

        /// <summary>
        /// 波形は使わない（FFTのみで描画する）
        /// </summary>
        public void UpdateWave(byte[] waveform)
        {
        }

        //上がるときはすぐに、下がるときは DownSpeed で落とす。ピークは PeakHoldTime 保持してから PeakHoldSpeed で落とす（オフは持たない）
        private void SetLevel(int bar, int level)
        {
            // The level rises at once but falls by at most DownSpeed+1 per update. For example,
            // with DownSpeed 5, 80 followed by 20 gives 74.
            FLevel[bar] = Math.Max(level, FLevel[bar] - (DownSpeed + 1));
            if (PeakHold == 0) return;

            // Reaching the peak restarts the hold count. Under it, the count runs down first, and
            // only then does the peak fall.
            if (FLevel[bar] >= FPeak[bar])
            {
                FPeak[bar] = FLevel[bar];
                FPeakHoldCount[bar] = PeakHoldTime;
            }
            else if (FPeakHoldCount[bar] > 0)
            {
                FPeakHoldCount[bar]--;
            }
            else
            {
                // Mode 1 drops the peak straight to the level. Mode 2 lowers it by PeakHoldSpeed+1
                // per update, never below the level.
                FPeak[bar] = PeakHold == 1 ? FLevel[bar] : Math.Max(FLevel[bar], FPeak[bar] - (PeakHoldSpeed + 1));
            }
        }

        private void Draw()
        {
            // Frames that arrive before the surface exists or has a size are dropped, while their
            // levels are still updated.
            if (!FSurfaceReady || Width == 0 || Height == 0) return;

            Canvas canvas = Holder.LockCanvas();
            if (canvas == null) return;
            try
            {
                var colors = Global.Instance?.FLMZaColor ?? LMZaColor.GetClassColorPatternSet(LMZaColor.LMZaColorSetting[0]);
                // In single-colour mode Clear empties the canvas to transparent. Otherwise Src
                // fills it with the LED background.
                canvas.DrawColor(Transparent ? Color.Transparent : colors.ColorLEDBack, Transparent ? PorterDuff.Mode.Clear : PorterDuff.Mode.Src);
                Color ledOn = Transparent ? colors.ColorMonoLED : colors.ColorLEDOn, ledOn2 = Transparent ? colors.ColorMonoLEDOn2 : colors.ColorLEDOn2;
                Color ledOn3 = Transparent ? colors.ColorMonoLEDOn3 : colors.ColorLEDOn3, ledPeak = Transparent ? colors.ColorMonoLEDPeak : colors.ColorLEDPeak;

                // For example, Width 400 and 16 bars give a pitch of 24 px and an LED width of
                // min(BarWidth 16, 22) = 16. Height 120 gives 20 LEDs per bar.
                int wdBar = (Width - MARGIN) / BAR_NUMBER;
                int wdLed = Math.Min(BarWidth, wdBar - MARGIN);
                int leds = Math.Max(1, Height / LED_PITCH);
                for (int bar = 0; bar < BAR_NUMBER; bar++)
                {
                    int on = FLevel[bar] * leds / LEVEL_MAX;
                    int peak = FPeak[bar] * leds / LEVEL_MAX;
                    float x = MARGIN + wdBar * bar;
                    for (int i = 0; i < leds; i++)
                    {
                        // Rain mode lights only the top LED, index on−1. For example, level 50 of
                        // 20 LEDs gives on = 10, and indexes 0 to 11 (5/8 of 20) use the first
                        // colour.
                        if (SpeanaType == 2 ? i == on - 1 : i < on)
                        {
                            //下から 点灯→点灯2→点灯3
                            FPaint.Color = i < leds * 5 / 8 ? ledOn : (i < leds * 7 / 8 ? ledOn2 : ledOn3);
                        }
                        else if (i == peak && peak > 0)
                        {
                            // The peak LED is the one just above a bar at that level. For example,
                            // peak 60 of 20 LEDs marks index 12, and a peak of 0 draws nothing.
                            FPaint.Color = ledPeak;
                        }
                        else if (!Transparent)
                        {
                            FPaint.Color = colors.ColorLEDOff;
                        }
                        else
                        {
                            continue;
                        }
                        // Normal mode counts LEDs up from the bottom edge and reverse mode counts
                        // them down from the top. Each line is centred in its 6 px slot with a 3
                        // px stroke.
                        float y = SpeanaType == 1 ? LED_PITCH * i + LED_PITCH / 2 : Height - LED_PITCH * i - LED_PITCH / 2;
                        canvas.DrawLine(x, y, x + wdLed, y, FPaint);
                    }
                }
            }
            finally
            {
                // The canvas is posted even if drawing throws, so the surface is not left locked.
                Holder.UnlockCanvasAndPost(canvas);
            }
        }

        public void SurfaceCreated(ISurfaceHolder holder)
        {
            // Draw checks this flag, so nothing is painted between SurfaceDestroyed and the next
            // SurfaceCreated.
            FSurfaceReady = true;
        }

        public void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height)
        {
        }

        public void SurfaceDestroyed(ISurfaceHolder holder)
        {
            FSurfaceReady = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The Paint is disposed once and nulled, and any error from that disposal is
                // ignored.
                try { FPaint?.Dispose(); } catch { } finally { FPaint = null; }
            }
            base.Dispose(disposing);
        }
    }
}
