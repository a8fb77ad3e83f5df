// Stand-in for the Java class net.pelvotec.gamdx.MusicPlayer (the MDX driver's player with a play list), the
// Java side of the binding class Net.Pelvotec.Gamdx.MusicPlayer. Plain (see MdxDriver): its methods carry the
// Java names the binding calls.
namespace Net.Pelvotec.Gamdx
{
	[global::Java.Interop.JavaClass("net/pelvotec/gamdx/MusicPlayer")]
	internal sealed class MusicPlayerDriver : MdxDriver
	{
		string[] playList = new string[0];
		int playNumber;
		string lastSelectedFileName;
		int masterVolume = 256;

		public MusicPlayerDriver(int sessionId)
		{
		}

		public int getCurrentDuration() { return Duration; }

		public string getCurrentFileType() { return file == null ? null : System.IO.Path.GetExtension(file).TrimStart('.').ToUpperInvariant(); }

		public string getCurrentTitle() { return title; }

		public bool IsPlaying() { return Running; }

		public string getLastSelectedFileName() { return lastSelectedFileName; }

		public void setLastSelectedFileName(string filename) { lastSelectedFileName = filename; }

		public int getPlayNumber() { return playNumber; }

		public void SetContext(object context) { }

		public void SetLoopAndMaxtime(int loop, int maxminute)
		{
			this.loop = loop;
			maxMinute = maxminute;
		}

		public void SetMasterVolume(int volume) { masterVolume = volume; }

		public void SetPause(bool f) { SetPauseState(f); }

		public string getCurrentFileName(int id) { return id >= 0 && id < playList.Length ? playList[id] : null; }

		public string[] getPlayList() { return playList; }

		// The driver's own settings file: nothing of it is kept by the stand-in.
		public void load() { }

		public void save() { }

		// Takes the list and loads its first file; tells the listeners "acceptMusicFile" when it could.
		public bool setPlayList(string[] list)
		{
			playList = list ?? new string[0];
			return setPlayNumber(0);
		}

		public bool setPlayNumber(int n)
		{
			if (n < 0 || n >= playList.Length)
				return false;
			playNumber = n;
			if (!Open(playList[n]))
				return false;
			Notify("acceptMusicFile", "()V");
			return true;
		}

		public bool setPlayNumberNext() { return setPlayNumber(playNumber + 1); }

		public bool setPlayNumberPrev() { return setPlayNumber(playNumber - 1); }
	}
}
