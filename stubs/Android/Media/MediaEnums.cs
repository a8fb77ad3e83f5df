// Stand-in for Mono.Android's enums of Android.Media that the app uses.
namespace Android.Media
{
	/// <summary>
	/// Android's numbers for these streams; only the app's ones are listed.
	/// </summary>
	public enum Stream
	{
		VoiceCall = 0,
		System = 1,
		Ring = 2,
		Music = 3,
		Alarm = 4,
		Notification = 5,
	}

	public enum AudioFocus
	{
		Gain = 1,
		GainTransient = 2,
		GainTransientMayDuck = 3,
		None = 0,
		Loss = -1,
		LossTransient = -2,
		LossTransientCanDuck = -3,
	}

	public enum AudioFocusRequest
	{
		Failed = 0,
		Granted = 1,
		Delayed = 2,
	}

	public enum AudioUsageKind
	{
		Unknown = 0,
		Media = 1,
	}

	public enum AudioContentType
	{
		Unknown = 0,
		Speech = 1,
		Music = 2,
		Movie = 3,
		Sonification = 4,
	}

	public enum MediaError
	{
		Unknown = 1,
		ServerDied = 100,
		Io = -1004,
		Malformed = -1007,
		Unsupported = -1010,
		TimedOut = -110,
	}

	/// <summary>
	/// Numbers match Android's metadata keys; the video width and height keys (18, 19) are left
	/// out, so Bitrate stays at 20.
	/// </summary>
	public enum MetadataKey
	{
		CdTrackNumber = 0,
		Album = 1,
		Artist = 2,
		Author = 3,
		Composer = 4,
		Date = 5,
		Genre = 6,
		Title = 7,
		Year = 8,
		Duration = 9,
		NumTracks = 10,
		Writer = 11,
		Mimetype = 12,
		Albumartist = 13,
		DiscNumber = 14,
		Compilation = 15,
		HasAudio = 16,
		HasVideo = 17,
		Bitrate = 20,
	}

	[System.Flags]
	public enum VolumeNotificationFlags
	{
		None = 0,
		ShowUi = 1,
		PlaySound = 4,
	}
}
