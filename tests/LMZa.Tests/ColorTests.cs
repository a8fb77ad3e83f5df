using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Xunit;
using static LMZa.Tests.Ui;

namespace LMZa.Tests
{
	// The colours: the pattern dialog (a long press on the panel; in the colour editor also add, rename, delete,
	// reset, import, export), the colour editor (a part and a colour, undo/redo, OK), its parts selector and sample
	// picker; the pattern chosen colours the main screen and brings its own panel settings.
	[Collection("Device")]
	public class ColorTests
	{
		readonly Device device;

		public ColorTests(Device device)
		{
			this.device = device;
		}

		static ISharedPreferences Preferences => Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Host.Application);

		static string SettingFile => Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/ColorSetting.csv";

		// The pattern dialog the panel's long press opens; its list of patterns.
		ListView Patterns()
		{
			device.Main.FindViewById(Resource.Id.panel_bk1).PerformLongClick();
			Run();
			return Global.Instance.FColorSettingDialog.Dialog.Window.DecorView.FindViewById<ListView>(Resource.Id.lvColorPattern);
		}

		[Fact]
		public void APatternChosenOnThePanelColoursTheMainScreen()
		{
			ListView patterns = Patterns();
			Assert.Equal(LMZaColor.LMZaColorSetting.Length, patterns.Count);
			Tap(patterns, 1);

			LMZaColor.ClassColorPatternSet crimson = LMZaColor.GetClassColorPatternSet(LMZaColor.LMZaColorSetting[1]);
			Assert.Null(Global.Instance.FColorSettingDialog.Dialog);
			Assert.Equal(LMZaColor.LMZaColorSetting[1], Preferences.GetString("key_ColorPattern", null));
			Assert.Equal(1, Global.Instance.FLMZaColor.PatternID);
			Assert.Equal(crimson.ColorPanelTitle, device.Main.FindViewById<TextView>(Resource.Id.panel_title).CurrentTextColor);
			Assert.Equal(crimson.ColorInfoArea, ((Android.Graphics.Drawables.ColorDrawable)device.Main.FindViewById(Resource.Id.info).Background).Color);

			Tap(Patterns(), 0);
			Assert.Equal(0, Global.Instance.FLMZaColor.PatternID);
		}
	
		[Fact]
		public void EachPatternBringsItsOwnAnalyserSettings()
		{
			MainActivity main = device.Main;
			PanelSettingManage panels = Global.Instance.FLMZaPanelSetting;
			int standard = panels.GetSetting(0).SpeanaBarNumber;
			Tap(Patterns(), 1);
			int crimson = panels.GetSetting(1).SpeanaBarNumber;
			Assert.Equal(crimson, Field<int>(main, "FSpeanaBarNumber"));
			// the crimson pattern's bars set in the analyser's popup
			main.FindViewById(Resource.Id.visualizer_frame).PerformLongClick();
			PopupWindow popup = Field<PopupWindow>(main, "FSpeanaSettingPopup");
			ScreenTests.Slide(popup.ContentView.FindViewById<SeekBar>(Resource.Id.Panel_SpeanaSetting_BarNumber), 30);
			popup.Dismiss();
			Assert.Equal(38, panels.GetSetting(1).SpeanaBarNumber);

			Tap(Patterns(), 0);
			Assert.Equal(standard, Field<int>(main, "FSpeanaBarNumber"));
			Tap(Patterns(), 1);
			Assert.Equal(38, Field<int>(main, "FSpeanaBarNumber"));

			main.FindViewById(Resource.Id.visualizer_frame).PerformLongClick();
			ScreenTests.Slide(popup.ContentView.FindViewById<SeekBar>(Resource.Id.Panel_SpeanaSetting_BarNumber), crimson - 8);
			popup.Dismiss();
			Tap(Patterns(), 0);
		}
	}
}
