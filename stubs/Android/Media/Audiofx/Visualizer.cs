// Stand-in for Mono.Android's Android.Media.Audiofx.Visualizer: captures of the sound a session plays, handed
// to an IOnDataCaptureListener. Plain: it keeps its settings; with no sound there is nothing to capture, so the
// listener is not called.
namespace Android.Media.Audiofx
{
	public partial class Visualizer : Java.Lang.Object
	{
		public partial interface IOnDataCaptureListener : Android.Runtime.IJavaObject
		{
			void OnFftDataCapture(Visualizer visualizer, byte[] fft, int samplingRate);

			void OnWaveFormDataCapture(Visualizer visualizer, byte[] waveform, int samplingRate);
		}

		IOnDataCaptureListener listener;
		int captureSize = 1024;

		public Visualizer(int audioSession)
		{
		}

		public static int MaxCaptureRate
		{
			get { return 20000; }
		}

		public static int[] GetCaptureSizeRange()
		{
			return new[] { 128, 1024 };
		}

		public bool Enabled { get; private set; }

		public int CaptureSize
		{
			get { return captureSize; }
		}

		public int SetCaptureSize(int size)
		{
			captureSize = size;
			return 0;
		}

		public int SetDataCaptureListener(IOnDataCaptureListener listener, int rate, bool waveform, bool fft)
		{
			this.listener = listener;
			return 0;
		}

		public int SetEnabled(bool enabled)
		{
			Enabled = enabled;
			return 0;
		}

		public void Release()
		{
			listener = null;
			Enabled = false;
		}
	}
}
