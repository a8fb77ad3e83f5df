// Stand-in for Mono.Android's Android.Media.Audiofx.Equalizer: the device's five-band equalizer (60 Hz to
// 14 kHz, -15..+15 dB in millibels) with Android's ten built-in presets. Plain: keeps the band levels and the
// preset in use; nothing is heard.
namespace Android.Media.Audiofx
{
	public partial class Equalizer : AudioEffect
	{
		static readonly int[] CenterFreqs = { 60000, 230000, 910000, 3600000, 14000000 };

		static readonly string[] PresetNames =
		{
			"Normal", "Classical", "Dance", "Flat", "Folk", "Heavy Metal", "Hip Hop", "Jazz", "Pop", "Rock",
		};

		// dB per band
		static readonly short[][] PresetLevels =
		{
			new short[] { 3, 0, 0, 0, 3 }, new short[] { 5, 3, -2, 4, 4 }, new short[] { 6, 0, 2, 4, 1 },
			new short[] { 0, 0, 0, 0, 0 }, new short[] { 3, 0, 0, 2, -1 }, new short[] { 4, 1, 9, 3, 0 },
			new short[] { 5, 3, 0, 1, 3 }, new short[] { 4, 2, -2, 2, 5 }, new short[] { -1, 2, 5, 1, -2 },
			new short[] { 5, 3, -1, 3, 5 },
		};

		readonly short[] levels = new short[CenterFreqs.Length];
		short preset = -1;

		/// <summary>
		/// The priority and session are ignored and no effect is attached to any session, whereas
		/// Android's equalizer attaches to the given session.
		/// </summary>
		public Equalizer(int priority, int audioSession)
		{
		}

		public short NumberOfBands
		{
			get { return (short)CenterFreqs.Length; }
		}

		public short NumberOfPresets
		{
			get { return (short)PresetNames.Length; }
		}

		public short CurrentPreset
		{
			get { return preset; }
		}

		public short[] GetBandLevelRange()
		{
			return new short[] { -1500, 1500 };
		}

		public int GetCenterFreq(short band)
		{
			return CenterFreqs[band];
		}

		/// <summary>
		/// No CheckAlive here, so band levels can still be read after Release, where Android throws
		/// IllegalStateException.
		/// </summary>
		public short GetBandLevel(short band)
		{
			return levels[band];
		}

		public void SetBandLevel(short band, short level)
		{
			CheckAlive();
			levels[band] = System.Math.Max((short)-1500, System.Math.Min((short)1500, level));
			preset = -1;
		}

		public string GetPresetName(short preset)
		{
			return preset >= 0 && preset < PresetNames.Length ? PresetNames[preset] : "";
		}

		public void UsePreset(short preset)
		{
			CheckAlive();
			if (preset < 0 || preset >= PresetNames.Length)
				throw new System.ArgumentException("bad preset " + preset);
			for (int i = 0; i < levels.Length; i++)
				levels[i] = (short)(PresetLevels[preset][i] * 100);
			this.preset = preset;
		}
	}
}
