// Stand-in for Mono.Android's Android.Media.MediaPlayer: Android's player state machine without sound.
// SetDataSource takes a real file (a path, a file:// or media store URI); Prepare/PrepareAsync read its length
// from its tags (TagLibSharp) and raise Prepared; Start, Pause, SeekTo move a play clock (at the speed of
// PlaybackParams), from which CurrentPosition is read; when the length has been played the player completes:
// it starts the next player set by SetNextMediaPlayer, then tells the completion listener and Completion.
// Callbacks are posted to the main loop. Nothing is decoded or heard.
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Android.Media
{
	public partial class MediaPlayer : Java.Lang.Object
	{
		public partial interface IOnCompletionListener : Android.Runtime.IJavaObject
		{
			void OnCompletion(MediaPlayer mp);
		}

		public partial class ErrorEventArgs : EventArgs
		{
			public ErrorEventArgs(bool handled, MediaPlayer mp, MediaError what, int extra)
			{
				Handled = handled;
				Mp = mp;
				What = what;
				Extra = extra;
			}

			public bool Handled { get; set; }

			public MediaPlayer Mp { get; }

			public MediaError What { get; }

			public int Extra { get; }
		}

		enum State
		{
			Idle,
			Initialized,
			Preparing,
			Prepared,
			Started,
			Paused,
			Completed,
			Stopped,
			Error,
			End,
		}

		readonly object gate = new object();
		State state = State.Idle;
		string path;
		int duration = -1;
		long position;          // milliseconds played up to `since`
		long since;             // Stopwatch timestamp when Started began counting
		IDisposable completion; // the pending completion check
		IOnCompletionListener completionListener;
		MediaPlayer next;
		int audioSessionId = AudioManager.NewAudioSessionId();
		PlaybackParams playbackParams = new PlaybackParams();

		public MediaPlayer()
		{
		}

		public event EventHandler Prepared;

		public event EventHandler Completion;

		public event EventHandler SeekComplete;

		public event EventHandler<ErrorEventArgs> Error;

		public void SetOnCompletionListener(IOnCompletionListener listener)
		{
			completionListener = listener;
		}

		public void SetNextMediaPlayer(MediaPlayer next)
		{
			this.next = next;
		}

		public int AudioSessionId
		{
			get { return audioSessionId; }
			// The setter accepts a value in any state here, whereas Android allows it only in the
			// Idle state, before SetDataSource, and throws IllegalStateException otherwise.
			set { audioSessionId = value; }
		}

		public PlaybackParams PlaybackParams
		{
			get { return new PlaybackParams().SetSpeed(playbackParams.Speed).SetPitch(playbackParams.Pitch); }
			set
			{
				lock (gate)
				{
					position = Position();
					since = Stopwatch.GetTimestamp();
					playbackParams = new PlaybackParams().SetSpeed(value.Speed).SetPitch(value.Pitch);
					Schedule();
				}
			}
		}

		/// <summary>
		/// Both SetVolume overloads ignore their arguments, since nothing is heard, whereas Android
		/// scales the player's output by them.
		/// </summary>
		public void SetVolume(float leftVolume, float rightVolume)
		{
		}

		public void SetVolume(float volume)
		{
		}

		public void SetDataSource(string path)
		{
			lock (gate)
			{
				Require("SetDataSource", State.Idle);
				// Only an existing local file is accepted, so a network URL, which Android's
				// SetDataSource takes, gives IOException here.
				if (!System.IO.File.Exists(path))
					throw new System.IO.IOException("setDataSource failed: " + path);
				this.path = path;
				state = State.Initialized;
			}
		}

		public void SetDataSource(Android.Content.Context context, Android.Net.Uri uri)
		{
			string file = Android.Provider.MediaStoreIndex.FileOf(uri);
			if (file == null)
				throw new System.IO.IOException("setDataSource failed: " + uri);
			SetDataSource(file);
		}

		public Task SetDataSourceAsync(Android.Content.Context context, Android.Net.Uri uri)
		{
			SetDataSource(context, uri);
			return Task.CompletedTask;
		}

		public void Prepare()
		{
			lock (gate)
			{
				Require("Prepare", State.Initialized, State.Stopped);
				duration = ReadDuration(path);
				position = 0;
				state = State.Prepared;
			}
			MainThread.Post(() => Prepared?.Invoke(this, EventArgs.Empty));
		}

		public void PrepareAsync()
		{
			lock (gate)
			{
				Require("PrepareAsync", State.Initialized, State.Stopped);
				state = State.Preparing;
			}
			MainThread.Post(() =>
			{
				int length;
				try
				{
					length = ReadDuration(path);
				}
				catch (System.IO.IOException)
				{
					lock (gate)
						state = State.Error;
					// Handled is never read and Completion is not raised after this error, whereas
					// Android calls the completion listener when no error listener handles it.
					Error?.Invoke(this, new ErrorEventArgs(true, this, MediaError.Unknown, (int)MediaError.Io));
					return;
				}
				lock (gate)
				{
					if (state != State.Preparing)
						return;
					duration = length;
					position = 0;
					state = State.Prepared;
				}
				Prepared?.Invoke(this, EventArgs.Empty);
			});
		}

		static int ReadDuration(string path)
		{
			try
			{
				using (TagLib.File file = TagLib.File.Create(path))
					return (int)file.Properties.Duration.TotalMilliseconds;
			}
			catch (Exception e) when (!(e is System.IO.IOException))
			{
				throw new System.IO.IOException("Prepare failed.: status=0x1", e);
			}
		}

		public void Start()
		{
			lock (gate)
			{
				Require("Start", State.Prepared, State.Started, State.Paused, State.Completed);
				if (state == State.Started)
					return;
				if (state == State.Completed && position >= duration)
					position = 0;
				since = Stopwatch.GetTimestamp();
				state = State.Started;
				Schedule();
			}
		}

		public void Pause()
		{
			lock (gate)
			{
				Require("Pause", State.Started, State.Paused, State.Completed);
				if (state != State.Started)
					return;
				position = Position();
				state = State.Paused;
				Schedule();
			}
		}

		public void Stop()
		{
			lock (gate)
			{
				Require("Stop", State.Prepared, State.Started, State.Paused, State.Completed, State.Stopped);
				position = Position();
				state = State.Stopped;
				Schedule();
			}
		}

		public void SeekTo(int msec)
		{
			lock (gate)
			{
				Require("SeekTo", State.Prepared, State.Started, State.Paused, State.Completed);
				position = Math.Max(0, Math.Min(msec, duration));
				since = Stopwatch.GetTimestamp();
				// the seek is told done before the song can end from where it went
				MainThread.Post(() => SeekComplete?.Invoke(this, EventArgs.Empty));
				Schedule();
			}
		}

		public bool IsPlaying
		{
			get
			{
				lock (gate)
					return state == State.Started;
			}
		}

		public int Duration
		{
			get
			{
				lock (gate)
					return state == State.Idle || state == State.Initialized || state == State.Preparing || state == State.Error ? -1 : duration;
			}
		}

		public int CurrentPosition
		{
			get
			{
				lock (gate)
					return (int)Position();
			}
		}

		public void Reset()
		{
			lock (gate)
			{
				state = State.Idle;
				path = null;
				duration = -1;
				position = 0;
				next = null;
				Schedule();
			}
		}

		public void Release()
		{
			lock (gate)
			{
				state = State.End;
				next = null;
				Schedule();
			}
		}

		long Position()
		{
			if (state != State.Started)
				return position;
			double played = Stopwatch.GetElapsedTime(since).TotalMilliseconds * playbackParams.Speed;
			return Math.Min(duration, position + (long)played);
		}

		// Sets up the completion check for the time the rest of the file takes to play (none when not playing).
		void Schedule()
		{
			completion?.Dispose();
			completion = null;
			if (state != State.Started || playbackParams.Speed <= 0)
				return;
			long rest = (long)Math.Ceiling((duration - Position()) / playbackParams.Speed);
			completion = MainThread.PostDelayed(CheckCompleted, rest);
		}

		void CheckCompleted()
		{
			MediaPlayer following;
			lock (gate)
			{
				if (state != State.Started)
					return;
				if (Position() < duration)
				{
					Schedule();
					return;
				}
				position = duration;
				state = State.Completed;
				completion = null;
				following = next;
			}
			if (following != null && following.state == State.Prepared)
				following.Start();
			completionListener?.OnCompletion(this);
			Completion?.Invoke(this, EventArgs.Empty);
		}

		void Require(string call, params State[] allowed)
		{
			// A call in a state that is not allowed throws InvalidOperationException and leaves
			// the state unchanged. Android throws Java.Lang.IllegalStateException for some such
			// calls, and for others moves to the Error state and tells the error listener.
			if (Array.IndexOf(allowed, state) < 0)
				throw new InvalidOperationException(call + " called in state " + state);
		}
	}
}
