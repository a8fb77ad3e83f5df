/*
 * Forwards Android Visualizer captures to a SpectrumAnalyzerSurfaceView: FFT bytes go to Update
 * and waveform bytes go to UpdateWave. Only the one-argument constructor sets the view. Any
 * exception from the FFT update is swallowed, while one from UpdateWave reaches the caller.
 */
using System;

using Android.Media.Audiofx;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace LMZa
{
    public class OnDataCaptureListener : Java.Lang.Object , Visualizer.IOnDataCaptureListener, Java.IO.ISerializable
    {

        // 周波数を取得するたびにコールバックで呼ばれる
        private SpectrumAnalyzerSurfaceView view;

        public OnDataCaptureListener(SpectrumAnalyzerSurfaceView view)
        {
            this.view = view;
        }

        public OnDataCaptureListener()
        {
        }

        /// <summary>
        /// The Android runtime uses this constructor to wrap an existing Java peer, so the view
        /// field stays unset here.
        /// </summary>
        public OnDataCaptureListener(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public void OnFftDataCapture(Visualizer visualizer, byte[] fft, int samplingRate)
        {
            try
            {
                view.Update(fft);
            }
            catch { }
        }

        public void OnWaveFormDataCapture(Visualizer visualizer, byte[] waveform, int samplingRate)
        {
           view.UpdateWave(waveform);
        }

    }

}
