/*
 * Checks LMZaColor's round trips through a preference string and a Bundle, its undo/redo history
 * held on a Global made with a zero handle, and IsSame, plus the spectrum analyser's fall-off.
 * Patterns come from Edited, so each test knows the one part that differs.
 */
using LMZa;
using Xunit;
using static LMZa.LMZaColor;

namespace LMZa.Tests
{
	// LMZaColor: a colour pattern's preference string, its Bundle form, the editor's undo/redo history, IsSame.
	public class ColorPatternTests
	{
		/// <summary>
		/// Parses built-in setting 0 afresh on each call, so every result is a separate object
		/// whose LED 2 can be set without touching the others.
		/// </summary>
		static ClassColorPatternSet Edited(int led2)
		{
			ClassColorPatternSet set = GetClassColorPatternSet(LMZaColorSetting[0]);
			set.Led[2] = (uint)led2;
			return set;
		}

		[Fact]
		public void PatternSurvivesItsPreferenceString()
		{
			ClassColorPatternSet set = Edited(0x12345678);
			set.PatternID = 105;
			set.PatternName = "blue, at night";

			ClassColorPatternSet back = GetClassColorPatternSet(GetPreferenceString(set));

			Assert.True(IsSame(set, back, out _, out _));
			// The built-in string itself comes back unchanged through parse and format.
			Assert.Equal(LMZaColorSetting[0], GetPreferenceString(GetClassColorPatternSet(LMZaColorSetting[0])));
		}

		[Fact]
		public void PatternSurvivesABundle()
		{
			ClassColorPatternSet set = Edited(0x7F00FF00);
			ClassColorPatternSet back = new ClassColorPatternSet();
			bool shadow = true;

			SetFromBundle(MakeBandle(set, false), ref back, ref shadow);

			Assert.True(IsSame(set, back, out _, out _));
			// The ref flag starts true, so this shows that the false given to MakeBandle came back
			// through the Bundle.
			Assert.False(shadow);
		}

		[Fact]
		public void UndoAndRedoWalkTheHistory()
		{
			Global app = new Global(System.IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
			ClassColorPatternSet a = Edited(1), b = Edited(2), c = Edited(3);
			Push(app, a, null);
			Push(app, b, null);
			// The duplicate push of b adds nothing: the history ends as a, b, c, with c added by
			// the first Undo.
			Push(app, b, null);

			// c is not in the history yet: Undo keeps it so that Redo can come back to it
			Assert.Equal(2u, Undo(app, null, c).Led[2]);
			Assert.Equal(1u, Undo(app, null, b).Led[2]);
			Assert.Null(Undo(app, null, a));
			Assert.Equal(2u, Redo(app, null).Led[2]);
			Assert.Equal(3u, Redo(app, null).Led[2]);
			Assert.Null(Redo(app, null));
			Assert.Equal(3, app.FColorHistory.Count);
		}

		[Fact]
		public void IsSameNamesTheFirstPartThatDiffers()
		{
			ClassColorPatternSet a = Edited(1), b = Edited(2);
			ColorSet type;
			int no;

			Assert.False(IsSame(a, b, out type, out no));
			// The first difference is reported as the part type and its index: LED 2.
			Assert.Equal((ColorSet.Led, 2), (type, no));

			b.Led[2] = 1;
			b.PatternName = "other";
			Assert.False(IsSame(a, b, out type, out no));
			// With the LEDs equal again, a different name is reported as ColorSet.dummyName.
			Assert.Equal(ColorSet.dummyName, type);

			b.PatternName = a.PatternName;
			Assert.True(IsSame(a, b, out type, out no));
		}
	}

	// SpectrumAnalyzerSurfaceView: bars jump up, fall by DownSpeed; peaks hold for PeakHoldTime, then fall by PeakHoldSpeed.
	public class SpectrumAnalyzerTests
	{
		[Fact]
		public void PeaksHoldThenFallSlowerThanTheBars()
		{
			SpectrumAnalyzerSurfaceView view = new SpectrumAnalyzerSurfaceView(new Global(System.IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer));
			view.DownSpeed = 9;
			view.PeakHoldTime = 2;
			view.PeakHoldSpeed = 0;
			byte[] loud = new byte[1024], silence = new byte[1024];
			System.Array.Fill(loud, (byte)100);

			view.Update(loud);
			// One loud buffer sends every bar to LEVEL_MAX.
			Assert.All(view.Levels, m => Assert.Equal(SpectrumAnalyzerSurfaceView.LEVEL_MAX, m));

			int[] levels = new int[5], peaks = new int[5];
			for (int i = 0; i < 5; i++)
			{
				view.Update(silence);
				levels[i] = view.Levels[0];
				peaks[i] = view.Peaks[0];
			}
			Assert.Equal(new[] { 90, 80, 70, 60, 50 }, levels);
			// With these settings bar 0 falls 10 per silent frame, while its peak holds at 100 for
			// two frames and then drops 1 per frame.
			Assert.Equal(new[] { 100, 100, 99, 98, 97 }, peaks);
		}
	}
}
