/*
 * Drives the app's real screens through the shared Device fixture, the Ui helpers (Tap, Click,
 * Slide, Field) and Answer, then checks the stored preference, the patterns Load reads back, panel
 * settings and the main screen's colours. The tests share Global.Instance, the preferences and the
 * ColorSetting.csv file, so each puts things back before it ends: pattern 0 is chosen again, and
 * tests that add, rename or import patterns leave through Back, which rewrites the file with only
 * the built-in patterns.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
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

		/// <summary>
		/// The stored pattern list; Back overwrites it with LMZaColorSetting, dropping any pattern
		/// a test added.
		/// </summary>
		static string SettingFile => Device.AppFile("ColorSetting.csv");

		// The pattern dialog the panel's long press opens; its list of patterns.
		ListView Patterns()
		{
			device.Main.FindViewById(Resource.Id.panel_bk1).PerformLongClick();
			Run();
			// The list is looked up in the dialog window's decor view, the dialog kept on
			// Global.Instance.FColorSettingDialog.
			return Global.Instance.FColorSettingDialog.Dialog.Window.DecorView.FindViewById<ListView>(Resource.Id.lvColorPattern);
		}

		[Fact]
		public void APatternChosenOnThePanelColoursTheMainScreen()
		{
			ListView patterns = Patterns();
			// One row per built-in pattern, since every test leaves the file with only the
			// built-ins.
			Assert.Equal(LMZaColor.LMZaColorSetting.Length, patterns.Count);
			Tap(patterns, 1);

			LMZaColor.ClassColorPatternSet crimson = LMZaColor.GetClassColorPatternSet(LMZaColor.LMZaColorSetting[1]);
			// Choosing a row closes the dialog and stores the pattern's whole string under
			// key_ColorPattern.
			Assert.Null(Global.Instance.FColorSettingDialog.Dialog);
			Assert.Equal(LMZaColor.LMZaColorSetting[1], Device.Preferences.GetString("key_ColorPattern", null));
			Assert.Equal(1, Global.Instance.FLMZaColor.PatternID);
			// The panel title's text colour and the info area's background take the chosen
			// pattern's colours.
			Assert.Equal(crimson.ColorPanelTitle, device.Main.FindViewById<TextView>(Resource.Id.panel_title).CurrentTextColor);
			Assert.Equal(crimson.ColorInfoArea, ((Android.Graphics.Drawables.ColorDrawable)device.Main.FindViewById(Resource.Id.info).Background).Color);

			// Pattern 0 is chosen again so the next test starts on the standard pattern.
			Tap(Patterns(), 0);
			Assert.Equal(0, Global.Instance.FLMZaColor.PatternID);
		}
	
		[Fact]
		public void EachPatternBringsItsOwnAnalyserSettings()
		{
			MainActivity main = device.Main;
			PanelSettingManage panels = Global.Instance.FLMZaPanelSetting;
			// Panel settings are looked up by pattern ID, so setting 0 belongs to the standard
			// pattern and setting 1 to crimson.
			int standard = panels.GetSetting(0).SpeanaBarNumber;
			Tap(Patterns(), 1);
			int crimson = panels.GetSetting(1).SpeanaBarNumber;
			// Choosing crimson loads its bar count into the main screen's private
			// FSpeanaBarNumber, read here through Field.
			Assert.Equal(crimson, Field<int>(main, "FSpeanaBarNumber"));
			// the crimson pattern's bars set in the analyser's popup
			main.FindViewById(Resource.Id.visualizer_frame).PerformLongClick();
			PopupWindow popup = Field<PopupWindow>(main, "FSpeanaSettingPopup");
			Slide(popup.ContentView.FindViewById<SeekBar>(Resource.Id.Panel_SpeanaSetting_BarNumber), 30);
			popup.Dismiss();
			// The slider at 30 stores 38 bars, so the stored count is the slider position plus 8,
			// and it goes to the current pattern's setting.
			Assert.Equal(38, panels.GetSetting(1).SpeanaBarNumber);

			Tap(Patterns(), 0);
			// Switching patterns swaps the bar count: the standard count returns, and crimson's 38
			// is still there when crimson is chosen again.
			Assert.Equal(standard, Field<int>(main, "FSpeanaBarNumber"));
			Tap(Patterns(), 1);
			Assert.Equal(38, Field<int>(main, "FSpeanaBarNumber"));

			main.FindViewById(Resource.Id.visualizer_frame).PerformLongClick();
			// Sliding to crimson - 8 stores crimson's first count back, so the test leaves the
			// panel settings as it found them.
			Slide(popup.ContentView.FindViewById<SeekBar>(Resource.Id.Panel_SpeanaSetting_BarNumber), crimson - 8);
			popup.Dismiss();
			Tap(Patterns(), 0);
		}
	
		// The colour editor, opened with its button on the main screen (in the extra buttons).
		ColorEditorActivity Editor()
		{
			// The editor's button sits in the extra-buttons popup, which has to be opened first.
			device.Main.FindViewById(Resource.Id.extra_popup_button).PerformClick();
			Click(Field<ImageButton>(device.Main, "FBtnColorEditor"));
			// The editor is taken as the newest entry in Host.Activities.
			return (ColorEditorActivity)Host.Activities.Last();
		}

		[Fact]
		public void AColourPickedInTheEditorCanBeUndoneRedoneAndOnOkColoursTheMainScreen()
		{
			Android.Graphics.Color picked = new Android.Graphics.Color(unchecked((int)0xFF123456));
			Android.Graphics.Color standard = LMZaColor.GetClassColorPatternSet(LMZaColor.LMZaColorSetting[0]).ColorPanelTitle;
			ColorEditorActivity editor = Editor();
			TextView title = editor.FindViewById<TextView>(Resource.Id.TextPanel);
			// Clicking the panel title makes it the part being edited, so the picker's colour goes
			// to its text colour.
			Click(title);
			editor.FindViewById<ColorPickerView>(Resource.Id.ColorPicker).setColor(picked, true);
			Assert.Equal(picked, title.CurrentTextColor);
			// The colour code field shows only the RGB digits, without the FF alpha.
			Assert.Equal("123456", editor.FindViewById<TextView>(Resource.Id.editColor).Text);

			Click(editor.FindViewById(Resource.Id.Undo));
			// Undo brings back the standard pattern's title colour, and Redo reapplies the picked
			// one.
			Assert.Equal(standard, title.CurrentTextColor);
			Click(editor.FindViewById(Resource.Id.Redo));
			Assert.Equal(picked, title.CurrentTextColor);

			// OK closes the editor, saves the edited pattern as the key_ColorPattern string and
			// recolours the main screen.
			Click(editor.FindViewById(Resource.Id.btn_colorEditorOK));
			Assert.DoesNotContain(editor, Host.Activities);
			Assert.Equal(picked, LMZaColor.GetClassColorPatternSet(Device.Preferences.GetString("key_ColorPattern", null)).ColorPanelTitle);
			Assert.Equal(picked, device.Main.FindViewById<TextView>(Resource.Id.panel_title).CurrentTextColor);

			Tap(Patterns(), 0);
			Assert.Equal(standard, device.Main.FindViewById<TextView>(Resource.Id.panel_title).CurrentTextColor);
		}
	
		// The editor's pattern dialog (with its buttons).
		View EditorPatterns(ColorEditorActivity editor)
		{
			Click(editor.FindViewById(Resource.Id.btn_Pattern));
			// The decor view is returned so that both the list and the dialog's buttons can be
			// found in it.
			return Global.Instance.FColorSettingDialog.Dialog.Window.DecorView;
		}

		static ListView PatternList(View patterns) => patterns.FindViewById<ListView>(Resource.Id.lvColorPattern);

		/// <summary>
		/// The pattern names as Load reads them from storage, comma-joined, e.g.
		/// "Standard,Crimson,Light".
		/// </summary>
		static string Names() => string.Join(",", LMZaColor.Load().Select(m => m.PatternName));

		// Types the text into the dialog on top (its text box) and presses OK.
		static void Answer(string text)
		{
			// Answers whichever dialog is on top; a null text keeps the text the dialog proposes.
			AlertDialog dialog = (AlertDialog)TopDialog;
			if (text != null)
				Find<EditText>(dialog.Window.DecorView).Text = text;
			// Button -1 is Android's positive button, the dialog's OK.
			Click(dialog.GetButton(-1));
		}

		// Leaves the pattern dialog and the editor; the patterns and the main screen's pattern as they were.
		void Back(ColorEditorActivity editor)
		{
			Global.Instance.FColorSettingDialog.Dismiss();
			Click(editor.FindViewById(Resource.Id.btn_colorEditorBack));
			File.WriteAllLines(SettingFile, LMZaColor.LMZaColorSetting);
			// Choosing pattern 0 puts the main screen's pattern back as well.
			Tap(Patterns(), 0);
		}

		[Fact]
		public void APatternAddedInTheEditorIsKeptAndRenamed()
		{
			ColorEditorActivity editor = Editor();
			View patterns = EditorPatterns(editor);
			Click(patterns.FindViewById(Resource.Id.btnAddNew));
			// The proposed name is the color_edit_item_new string with 1 after it.
			Assert.Equal(editor.GetString(Resource.String.color_edit_item_new) + "1", Find<EditText>(TopDialog.Window.DecorView).Text);
			Answer("Mine");
			Assert.Equal("Standard,Crimson,Light,Mine", Names());
			Assert.Equal(3, PatternList(patterns).CheckedItemPosition);
			// The added pattern goes last, becomes the checked row and gets ID 100.
			Assert.Equal(100, LMZaColor.Load()[3].PatternID);

			Click(patterns.FindViewById(Resource.Id.btnEditName));
			// Rename acts on the checked row, the added pattern.
			Answer("Ours");
			Assert.Equal("Standard,Crimson,Light,Ours", Names());

			Back(editor);
		}

		[Fact]
		public void APatternIsDeletedUnlessItIsTheFirstOrInUse()
		{
			ColorEditorActivity editor = Editor();
			View patterns = EditorPatterns(editor);
			// the crimson pattern taken into the editor (a second tap on a row takes it)
			Tap(PatternList(patterns), 1);
			// A second tap takes crimson into the editor and the dialog closes, so it is opened
			// again.
			Tap(PatternList(patterns), 1);
			patterns = EditorPatterns(editor);
			Click(patterns.FindViewById(Resource.Id.btnAddNew));
			Answer(null);
			// Only text shown after this point is searched for the error messages below.
			int shown = device.Screen.ToString().Length;

			Tap(PatternList(patterns), 0);
			Click(patterns.FindViewById(Resource.Id.btnDelete));
			Tap(PatternList(patterns), 1);
			Click(patterns.FindViewById(Resource.Id.btnDelete));
			Assert.Contains(editor.GetString(Resource.String.color_edit_item_delete_error), device.Screen.ToString().Substring(shown));
			Assert.Contains(editor.GetString(Resource.String.color_edit_item_delete_cannot), device.Screen.ToString().Substring(shown));
			// Neither the first pattern nor crimson, now in the editor, is deleted: both messages
			// appear and four patterns remain.
			Assert.Equal(4, LMZaColor.Load().Count);

			Tap(PatternList(patterns), 3);
			Click(patterns.FindViewById(Resource.Id.btnDelete));
			// The added pattern goes after its confirmation, and the check moves to the last
			// remaining row.
			Answer(null);
			Assert.Equal("Standard,Crimson,Light", Names());
			Assert.Equal(2, PatternList(patterns).CheckedItemPosition);
			Back(editor);
		}
	
		[Fact]
		public void ResetPutsBackTheBuiltInPatternsAndKeepsTheAddedOnes()
		{
			ColorEditorActivity editor = Editor();
			View patterns = EditorPatterns(editor);
			Click(patterns.FindViewById(Resource.Id.btnAddNew));
			Answer("Mine");
			Tap(PatternList(patterns), 1);
			Click(patterns.FindViewById(Resource.Id.btnEditName));
			Answer("Red");
			// Crimson's panel settings are changed, its bar count to 10, so the reset can be seen
			// to restore them too.
			Global.Instance.FLMZaPanelSetting.Update(1, false, true, 2, 1, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19);
			Assert.Equal("Standard,Red,Light,Mine", Names());

			Click(patterns.FindViewById(Resource.Id.btnReset));
			Answer(null);

			Assert.Equal("Standard,Crimson,Light,Mine", Names());
			// Reset brings back crimson's built-in name over "Red", keeps the added "Mine" and
			// checks row 0.
			Assert.Equal(0, PatternList(patterns).CheckedItemPosition);
			// Crimson's bar count is no longer the 10 set above.
			Assert.NotEqual(10, Global.Instance.FLMZaPanelSetting.GetSetting(1).SpeanaBarNumber);
			Back(editor);
		}

		[Fact]
		public void APatternExportedToAFolderImportsBackAsANewPattern()
		{
			ColorEditorActivity editor = Editor();
			View patterns = EditorPatterns(editor);
			Tap(PatternList(patterns), 1);
			// exported to the internal storage, picked in the folder dialog
			Click(patterns.FindViewById(Resource.Id.btnColorExport));
			View folders = editor.FFileDialog.Dialog.Window.DecorView;
			// The folder row is found by its text, the localised name of the internal storage.
			Tap(folders.FindViewById<ListView>(Resource.Id.file_dmllistview), editor.GetString(Resource.String.Common_InternalStorage));
			Click(folders.FindViewById(Resource.Id.file_dml_okbtn));
			string file = Path.Combine(Host.ExternalStorage, "LMZaColor_Crimson.CSV");
			// The exported file is named after the pattern, and its first line is the pattern's
			// preference string.
			Assert.Equal(LMZaColor.LMZaColorSetting[1], File.ReadAllLines(file)[0]);

			Click(patterns.FindViewById(Resource.Id.btnColorImport));
			ListView files = editor.FFileDialog.Dialog.Window.DecorView.FindViewById<ListView>(Resource.Id.file_dmllistview);
			Tap(files, editor.GetString(Resource.String.Common_InternalStorage));
			Tap(files, "LMZaColor_Crimson.CSV");
			// Importing goes through the same file dialog: the folder, then the exported file,
			// then OK.
			Click(editor.FFileDialog.Dialog.Window.DecorView.FindViewById(Resource.Id.file_dml_okbtn));

			LMZaColor.ClassColorPatternSet imported = LMZaColor.Load().Last();
			// The imported pattern is added last with ID 100 and keeps its name.
			Assert.Equal((100, "Crimson"), (imported.PatternID, imported.PatternName));
			// The strings match once the ID at the front is dropped: "1," is two characters in
			// crimson's string and "100," is four in the import's.
			Assert.Equal(LMZaColor.LMZaColorSetting[1].Substring(2), LMZaColor.GetPreferenceString(imported).Substring(4));
			PanelSettingManage panels = Global.Instance.FLMZaPanelSetting;
			// The import also brings a copy of crimson's panel settings under ID 100, compared the
			// same way.
			Assert.Equal(panels.GetCSV(panels.GetSetting(1)).Substring(2), panels.GetCSV(panels.GetSetting(100)).Substring(4));
			File.Delete(file);
			// The exported file and the imported panel setting are removed here; Back removes the
			// imported pattern.
			panels.Delete(100);
			Back(editor);
		}
	
		[Fact]
		public void ThePartsSelectorGivesAPartTheColoursOfAnotherPattern()
		{
			ColorEditorActivity editor = Editor();
			TextView title = editor.FindViewById<TextView>(Resource.Id.TextPanel);
			Click(title);
			Click(editor.FindViewById(Resource.Id.btn_ShowList));
			View parts = Global.Instance.FColorPartsDialog.Dialog.Window.DecorView;
			// The selector's title is the text after the colon in entry 1 of the CollerSetting
			// array.
			Assert.Equal(editor.Resources.GetStringArray(Resource.Array.CollerSetting)[1].Split(':')[1], parts.FindViewById<TextView>(Resource.Id.ParamSelectorTitle).Text);
			ListView rows = parts.FindViewById<ListView>(Resource.Id.StartUpColorPartsSelectorListView1);
			// One row per pattern, with row 0, the current standard pattern, checked.
			Assert.Equal((3, 0), (rows.Count, rows.CheckedItemPosition));

			Tap(rows, 1);

			Assert.Null(Global.Instance.FColorPartsDialog.Dialog);
			// Picking crimson's row closes the selector and gives the title crimson's title
			// colour.
			Assert.Equal(LMZaColor.GetClassColorPatternSet(LMZaColor.LMZaColorSetting[1]).ColorPanelTitle, title.CurrentTextColor);
			Click(editor.FindViewById(Resource.Id.btn_colorEditorBack));
			// Leaving with Back stores nothing, so the preference still holds the standard
			// pattern.
			Assert.Equal(LMZaColor.LMZaColorSetting[0], Device.Preferences.GetString("key_ColorPattern", LMZaColor.LMZaColorSetting[0]));
		}

		[Fact]
		public void TheSamplePickerGivesThePartAColourOfItsGrid()
		{
			ColorEditorActivity editor = Editor();
			TextView title = editor.FindViewById<TextView>(Resource.Id.TextPanel);
			Click(title);
			Click(editor.FindViewById(Resource.Id.btn_ColorSample));
			GridView samples = Global.Instance.FColorSamplePicker.Dialog.Window.DecorView.FindViewById<GridView>(Resource.Id.StartUpColorSamplePickerGridView1);
			Assert.Equal(140, samples.Count);

			// the 40th: blue
			samples.PerformItemClick(samples.GetChildAt(39), 39, 39);
			Run();

			Assert.Null(Global.Instance.FColorSamplePicker.Dialog);
			// The part takes that sample's opaque blue, 0xFF0000FF.
			Assert.Equal(new Android.Graphics.Color(unchecked((int)0xFF0000FF)), title.CurrentTextColor);
			Click(editor.FindViewById(Resource.Id.btn_colorEditorBack));
		}
	
		[Fact]
		public void AColourTypedOnThePadIsTakenAndADecimalOverTheRangeIsCut()
		{
			ColorEditorActivity editor = Editor();
			TextView title = editor.FindViewById<TextView>(Resource.Id.TextPanel);
			Click(title);
			Click(editor.FindViewById(Resource.Id.editColor));
			// Clicking the colour code field opens the input pad, the editor's private
			// FInputPadPopup.
			PopupWindow pad = Field<PopupWindow>(editor, "FInputPadPopup");
			Assert.True(pad.IsShowing);
			// Keys 0, 0, F, F are typed in that order.
			foreach (int key in new[] { Resource.Id.button0, Resource.Id.button0, Resource.Id.buttonF, Resource.Id.buttonF })
				Click(pad.ContentView.FindViewById(key));
			Click(pad.ContentView.FindViewById(Resource.Id.buttonOK));
			// "00FF" is 00FF00
			Assert.Equal(new Android.Graphics.Color(unchecked((int)0xFF00FF00)), title.CurrentTextColor);

			// red in decimals: 399 is cut to 255
			Click(editor.FindViewById(Resource.Id.editType));
			Click(editor.FindViewById(Resource.Id.editR));
			// In decimal entry the hexadecimal keys are disabled, F among them.
			Assert.False(pad.ContentView.FindViewById(Resource.Id.buttonF).Enabled);
			int shown = device.Screen.ToString().Length;
			foreach (int key in new[] { Resource.Id.button3, Resource.Id.button9, Resource.Id.button9 })
				Click(pad.ContentView.FindViewById(key));
			Assert.Equal("255", editor.FindViewById<TextView>(Resource.Id.editR).Text);
			// Typing 3, 9, 9 shows the msgRGB message once the value passes 255.
			Assert.Contains(editor.GetString(Resource.String.msgRGB), device.Screen.ToString().Substring(shown));
			Click(pad.ContentView.FindViewById(Resource.Id.buttonOK));
			// Red 255 over the 00FF00 from before gives FFFF00.
			Assert.Equal(new Android.Graphics.Color(unchecked((int)0xFFFFFF00)), title.CurrentTextColor);

			// the colour code stays hexadecimal in decimals: + counts FFFF00 up to FFFF01
			Click(editor.FindViewById(Resource.Id.editColor));
			Click(pad.ContentView.FindViewById(Resource.Id.buttonPlus));
			Click(pad.ContentView.FindViewById(Resource.Id.buttonOK));
			Assert.Equal(new Android.Graphics.Color(unchecked((int)0xFFFFFF01)), title.CurrentTextColor);
			// Leaving with Back, without OK, stores none of these colours.
			Click(editor.FindViewById(Resource.Id.btn_colorEditorBack));
		}
	}
}
