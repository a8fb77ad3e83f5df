// Stand-in for the Java and native side of the MDX driver (the X68000 FM sound driver ported to Android, in the
// net.pelvotec.gamdx library) behind the binding classes Net.Pelvotec.Gamdx.MusicPlayer and Mxdrvg. It is plain:
// there is no FM synthesis and no sound. It keeps what it is told (the file, play/pause, volume, loop count and
// maximum time, listeners), reads the song title from the MDX file's header, runs a clock for the position and
// tells the listeners "endPlay" (through the main loop) when the song's time is over. The length of a song
// would come from running the driver over it; here every song lasts NominalMillis, within the maximum time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Net.Pelvotec.Gamdx
{
	internal abstract class MdxDriver
	{
		internal const int NominalMillis = 3 * 60 * 1000;

		readonly List<object> listeners = new List<object>();
		readonly global::Android.OS.Handler handler = new global::Android.OS.Handler();
		readonly Action ended;
		protected string file;
		protected string title;
		bool play;
		bool pause;
		int position;
		long startedAt;
		protected int maxMinute;
		protected int loop = 2;
		float volume = 1f;
		bool terminated;
		int playAt;

		protected MdxDriver()
		{
			ended = OnEnded;
		}

		protected int Duration
		{
			get { return file == null ? 0 : maxMinute > 0 ? Math.Min(NominalMillis, maxMinute * 60000) : NominalMillis; }
		}

		protected bool Running
		{
			get { return play && !pause; }
		}

		protected int Position
		{
			get
			{
				long p = position + (Running ? global::Android.OS.SystemClock.UptimeMillis() - startedAt : 0);
				return (int)Math.Min(p, Duration);
			}
		}

		// Loads a file: its title from the header (Shift-JIS text up to CR LF EOF); false if it cannot be read.
		protected bool Open(string path)
		{
			Stop();
			file = null;
			title = null;
			try
			{
				byte[] head = new byte[256];
				int n;
				using (FileStream s = File.OpenRead(path))
					n = s.Read(head, 0, head.Length);
				int end = Array.IndexOf(head, (byte)0x1A, 0, n);
				int len = end < 0 ? n : end;
				while (len > 0 && (head[len - 1] == 0x0A || head[len - 1] == 0x0D))
					len--;
				file = path;
				title = ShiftJis(head, 0, len);
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}

		// Shift-JIS (code page 932): the code-page encodings are registered by Host.Start.
		protected static string ShiftJis(byte[] b, int from, int count)
		{
			return Encoding.GetEncoding(932).GetString(b, from, count);
		}

		// The public methods (getPlay ... dispose) are the Java methods both driver classes have, by the names the
		// bindings call.
		public bool getPlay()
		{
			return play;
		}

		public void setPlay(bool value)
		{
			if (value == play)
				return;
			if (value)
			{
				play = true;
				pause = false;
				Resume();
			}
			else
			{
				Stop();
			}
		}

		protected bool GetPause()
		{
			return pause;
		}

		// Leaving pause also starts a loaded song that is not playing, from where it was sought to.
		protected void SetPauseState(bool value)
		{
			if (!value && !play && file != null)
			{
				play = true;
				pause = false;
				Resume();
				return;
			}
			if (value == pause)
				return;
			position = Position;
			pause = value;
			if (Running)
				Resume();
			else
				handler.RemoveCallbacks(ended);
		}

		public int getPlayAt()
		{
			return playAt;
		}

		public void setPlayAt(int playat, int loop, int fadeout)
		{
			playAt = playat;
			this.loop = loop;
		}

		public bool getTerminated()
		{
			return terminated;
		}

		public void setVolume(float vol)
		{
			volume = vol;
		}

		public int CurrentPosition()
		{
			return Position;
		}

		public void SeekTo(int pos)
		{
			position = Math.Max(0, Math.Min(pos, Duration));
			if (Running)
				Resume();
		}

		void Resume()
		{
			startedAt = global::Android.OS.SystemClock.UptimeMillis();
			handler.RemoveCallbacks(ended);
			handler.PostDelayed(ended, Duration - position);
		}

		protected void Stop()
		{
			handler.RemoveCallbacks(ended);
			play = false;
			pause = false;
			position = 0;
		}

		void OnEnded()
		{
			if (!Running || Position < Duration)
				return;
			Stop();
			Notify("endPlay", "()V");
		}

		protected void Notify(string name, string signature, params object[] args)
		{
			foreach (object l in listeners.ToArray())
				global::Java.Interop.JniHandles.Call(l, name, signature, args);
		}

		public void addEventListener(object l)
		{
			if (l != null && !listeners.Contains(l))
				listeners.Add(l);
		}

		public bool removeEventListener(object l)
		{
			return listeners.Remove(l);
		}

		public void dispose()
		{
			Stop();
			listeners.Clear();
			terminated = true;
		}
	}
}
