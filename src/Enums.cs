/*
 * Named constants, mostly numbered from zero in declaration order, plus two listener interfaces
 * bound to Java through Android.Runtime.Register so that Java code can call EndPlay, TimerEvent
 * and, for one of them, AcceptMusicFile.
 */
namespace LMZa {
	public enum ActivityKind {
		Main,
		Setting,
		History,
		OSEqSetting,
		ColorEditor,
	}
}
namespace LMZa {
	public enum EditorType {
		TabArtist,
		TabAlbum,
		TabGenre,
		TabOrder,
		TabButton,
		TabNofifButton,
	}
}
namespace LMZa {
	public enum FragementPage {
		ByArtist,
		ByAlbum,
		ByDirectory,
		ByGenre,
		ByPlayList,
	}
}
namespace LMZa {
	public enum Categories {
		Artist,
		Album,
		Directory,
		Genre,
	}
}
namespace LMZa {
	public enum MusicDataType {
		MediaStoreMusic,
		DirectoryMusic,
		Category,
		Directory,
		Playlist,
		/// <summary>
		/// Music and File are aliases with the same value as MediaStoreMusic (0), so comparisons
		/// cannot tell the three apart.
		/// </summary>
		Music = MediaStoreMusic,
		File = MediaStoreMusic,
	}
}
namespace LMZa {
	public enum NotificationButtons {
		/// <summary>
		/// Values are set explicitly and not in declaration order: BtnPlayPause is 2, BtnFF is 3
		/// and BtnExit jumps to 17, so casts from stored integers depend on these exact numbers.
		/// </summary>
		BtnRW = 1,
		BtnFF = 3,
		BtnPlayPause = 2,
		BtnBack = 4,
		BtnNext = 5,
		BtnExit = 17,
	}
}
namespace LMZa {
	public enum PlayMode {
		Sequence,
		Shuffle,
	}
}
namespace LMZa {
	public enum RootType {
		Internal,
		SDCard,
		RecentDir,
	}
}
namespace LMZa {
	public enum FavorEvalAction {
		Play,
		Next,
		Replay,
		Search,
		AddQueue,
		StopDigest,
		Repeat1,
	}
}
namespace LMZa {
	public enum LMZaAppFlag {
		None,
		/// <summary>
		/// Success shares the value 0 with None.
		/// </summary>
		Success = None,
		Reboot,
		Finish,
	}
}
namespace LMZa {
	public enum LyricsCharset {
		UTF8,
		SJIS
	}
}
namespace Net.Pelvotec.Gamdx {
	/// <summary>
	/// The Register attribute binds this interface to the Java type named in its first argument,
	/// and its third argument names the invoker type that wraps Java implementations.
	/// </summary>
	[global::Android.Runtime.Register("net/pelvotec/gamdx/MusicPlayerEventListener", "", "Net.Pelvotec.Gamdx.IMusicPlayerEventListenerInvoker")]
	public interface IMusicPlayerEventListener : global::Java.Util.IEventListener {

		/// <summary>
		/// Each method's Register gives the Java method name, its JNI signature ("()V" takes
		/// nothing and returns void, "(I)V" takes one int) and the connector that finds its
		/// handler.
		/// </summary>
		[global::Android.Runtime.Register ("acceptMusicFile", "()V", "GetAcceptMusicFileHandler:Net.Pelvotec.Gamdx.IMusicPlayerEventListenerInvoker, LMZa")]
		void AcceptMusicFile ();

		[global::Android.Runtime.Register ("endPlay", "()V", "GetEndPlayHandler:Net.Pelvotec.Gamdx.IMusicPlayerEventListenerInvoker, LMZa")]
		void EndPlay ();

		[global::Android.Runtime.Register ("timerEvent", "(I)V", "GetTimerEvent_IHandler:Net.Pelvotec.Gamdx.IMusicPlayerEventListenerInvoker, LMZa")]
		void TimerEvent (int p0);

	}
}
namespace Net.Pelvotec.Gamdx {
	[global::Android.Runtime.Register ("net/pelvotec/gamdx/MxdrvgEventListener", "", "Net.Pelvotec.Gamdx.IMxdrvgEventListenerInvoker")]
	public interface IMxdrvgEventListener : global::Java.Util.IEventListener {

		/// <summary>
		/// These connectors resolve the invoker in the MCW4MDXDRV assembly, while the other
		/// listener's connectors resolve it in LMZa.
		/// </summary>
		[global::Android.Runtime.Register ("endPlay", "()V", "GetEndPlayHandler:Net.Pelvotec.Gamdx.IMxdrvgEventListenerInvoker, MCW4MDXDRV")]
		void EndPlay ();

		[global::Android.Runtime.Register ("timerEvent", "(I)V", "GetTimerEvent_IHandler:Net.Pelvotec.Gamdx.IMxdrvgEventListenerInvoker, MCW4MDXDRV")]
		void TimerEvent (int p0);

	}
}
