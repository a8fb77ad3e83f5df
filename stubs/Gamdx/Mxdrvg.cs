// Stand-in for the Java class net.pelvotec.gamdx.Mxdrvg (the MDX driver proper: one file, the audio track and
// the native OPM emulation), the Java side of the binding class Net.Pelvotec.Gamdx.Mxdrvg. Plain (see
// MdxDriver): no audio track, no OPM; its methods carry the Java names the binding calls.
namespace Net.Pelvotec.Gamdx
{
	[global::Java.Interop.JavaClass("net/pelvotec/gamdx/Mxdrvg")]
	internal sealed class MxdrvgDriver : MdxDriver
	{
		int channelMask;
		int totalVolume = 256;
		string pdxPath;

		public MxdrvgDriver(int samprate, int fastmode, int mdxbufsize, int pdxbufsize)
		{
		}

		public int getChannelMask() { return channelMask; }

		public void setChannelMask(int mask) { channelMask = mask; }

		public int getDuration() { return Duration; }

		public string getFileType() { return file == null ? null : "MDX"; }

		public bool getPause() { return GetPause(); }

		public void setPause(bool f) { SetPauseState(f); }

		public string getTitle() { return title; }

		public int getTotalVolume() { return totalVolume; }

		public void setTotalVolume(int vol) { totalVolume = vol; }

		public void attachAudioTrack(int sessionID) { }

		public void attachMonitorTimer() { }

		public bool configAudioTrack() { return true; }

		public void detachAudioTrack() { }

		public void detachMonitorTimer() { }

		public void fillAudioTrack() { }

		public string getFileName(int id) { return id == 0 ? file : null; }

		public string getShiftJisStringFromByteArray(byte[] b, int from, int count) { return ShiftJis(b, from, count); }

		public bool loadLibrary() { return true; }

		public bool loadMdxFile(string mdxPath, bool infoonly) { return Open(mdxPath); }

		// The native driver's callbacks: the end of a song reaches the listeners as "endPlay".
		public void onOPMIntFunc(int ch, int workSize, byte[] mdxChannelWork, byte[] mdxGlobalWork) { }

		public void onTerminatePlayFunc(int i)
		{
			Stop();
			Notify("endPlay", "()V");
		}

		public void setLoopAndMaxMinute(int loop, int maxminute)
		{
			this.loop = loop;
			maxMinute = maxminute;
		}

		public void setPdxPath(string pdxPath) { this.pdxPath = pdxPath; }

		public void startAudioThread() { }

		public void stopAudioThread() { }
	}
}
