/*
 * Runs the colour-pattern editor screen. It shows a preview of the player's panel, seek bar,
 * sample button, selector and spectrum LEDs, all drawn from the pattern held in FColors, and
 * offers a part list, six palette slots, six bank slots, a colour picker and a popup number pad.
 * Choosing a part, from the list or by tapping its preview, loads that part's colour array into
 * FPaletColor; choosing a slot points the picker and the A/R/G/B/H/S/V/code fields at it. Picker
 * changes arrive in OnColorChange, which writes into the part's array and refreshes the preview,
 * palette and fields, while the pad edits one field and sends the rebuilt colour to the picker.
 * Snapshots go to a history on the Global application object through LMZaColor.Push, Undo and
 * Redo, and the selected part, slot and bank are kept in Global across OnPause and OnCreate.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Preferences;
using Android.Provider;
using Android.Support.Constraints;
using Android.Widget;
using Android.Animation;
using Android.Views;
using System.Xml.Linq;
using Android.Content.Res;
using Android.Graphics;
using LMZa;
using Google.Android.Vending.Licensing;
using Android.Hardware;
using HtmlAgilityPack;
using System.Net.Sockets;
using Android.Support.V4.Provider;
using Android.Util;

namespace LMZa
{
    [Activity(Label = "LMZaColorEditor", ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public partial class ColorEditorActivity : Android.Support.V4.App.FragmentActivity, ColorPickerView.IOnColorChangedListener, 
        ValueAnimator.IAnimatorUpdateListener, ColorSettingDialog.IOnColorPatternChangedListener, 
        ColorPartsSelector.IOnColorPartsChangedListener, ColorSamplePicker.IOnColorSamplePickedListener
    {
        private MainActivity.FileDialog FileDialog;
        public MainActivity.FileDialog FFileDialog
        {
            get { return FileDialog; }
            set { FileDialog = value; }
        }
        /// <summary>
        /// Routes a finished file dialog to the ColorSettingDialog kept on Global. Export hands
        /// over the dialog's ExportDir and import its ImportList, and the dialog's result is
        /// returned. When no dialog is stored, or for any other mode, the result is false.
        /// </summary>
        public bool FileDialogEvent(MainActivity.FileDialogMode mode)
        {
            bool ret = false;
            switch (mode)
            {
                case MainActivity.FileDialogMode.ExportColor:
                    var exportDialog = ((Global)Application).FColorSettingDialog;
                    if (exportDialog != null)
                        ret = exportDialog.ExportColoring(FFileDialog.ExportDir);
                    break;
                case MainActivity.FileDialogMode.ImportColor:
                    var importDialog = ((Global)Application).FColorSettingDialog;
                    if (importDialog != null)
                        ret = importDialog.ImportColorFile(FFileDialog.ImportList);
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Wraps the tree URI chosen through the Storage Access Framework as a DocumentFile
        /// directory. When a ColorSettingDialog is stored on Global, that dialog exports the
        /// colouring into the directory.
        /// </summary>
        public bool ExportColorBySAF(Android.Net.Uri uri)
        {
            bool ret = false;
            DocumentFile documentDir = DocumentFile.FromTreeUri(this, uri);
            var playlist = ((Global)Application).FPlaylist;

            var colorSettingDialog = ((Global)Application).FColorSettingDialog;
            if (colorSettingDialog != null)
                colorSettingDialog.ExportColoringBySAF(documentDir);

            return ret;
        }
        /// <summary>
        /// Root of the panel preview. Its background is FPanelBG_GD, and a finger-up on it picks
        /// one of three PanelBack slots by horizontal position.
        /// </summary>
        private Android.Views.View FPanelBK;
        private LinearLayout FAreaVisualizer;
        /// <summary>
        /// Spectrum preview view, created in code rather than taken from the layout. Its LED colour
        /// properties are what Led and MonoLed edits and flashes change.
        /// </summary>
        private SpeanaSampleView FSpeana;
        /// <summary>
        /// Pattern being edited. Every part array, preview colour and history snapshot is read from
        /// or written to this object, and Undo, Redo and the dialog results replace it as a whole.
        /// </summary>
        private LMZaColor.ClassColorPatternSet FColors;
        private ColorPickerView FColorPicker;
        private ColorPaletteView FPalet1, FPalet2, FPalet3, FPalet4, FPalet5, FPalet6;
        private ColorPaletteView FBank1, FBank2, FBank3, FBank4, FBank5, FBank6;
        /// <summary>
        /// Colours of the six palette slots for the selected part, refilled by UpdatePaletColor.
        /// Slots beyond the part's array length hold 0 and their views are disabled.
        /// </summary>
        private Android.Graphics.Color[] FPaletColor = new Android.Graphics.Color[6];
        /// <summary>
        /// Six bank colours, a store kept apart from the pattern. They are copied to and from
        /// Global so they persist between visits to the screen.
        /// </summary>
        private Android.Graphics.Color[] FBankColor = new Android.Graphics.Color[6];
        /// <summary>
        /// Three-stop horizontal gradient behind the panel preview. The placeholder stops are
        /// replaced by FColors.IntPanelBack, and the GDFlash animation rebuilds exactly three stops
        /// for it.
        /// </summary>
        private Android.Graphics.Drawables.GradientDrawable FPanelBG_GD = new Android.Graphics.Drawables.GradientDrawable(GradientDrawable.Orientation.LeftRight, new int[] { 1, 1, 1 });
        private ImageButton FBtnLVList;
        private ListView FListView;
        private TextView FPanelTitle;
        private TextView FPanelFore;
        private TextView FPanelTime;
        private TextView FPanelDuration;
        private Android.Views.View FSeekLeftView;
        private Android.Views.View FSeekRightView;
        private Android.Views.View FSeekThumbView;
        /// <summary>
        /// Two-stop vertical gradients for the seek bar's left part, right part and thumb. Seek-bar
        /// palette slots 0 to 5 map onto these gradients in pairs.
        /// </summary>
        private Android.Graphics.Drawables.GradientDrawable FSeekLeft_GD = new Android.Graphics.Drawables.GradientDrawable(GradientDrawable.Orientation.BottomTop, new int[] { 1, 1 });
        private Android.Graphics.Drawables.GradientDrawable FSeekRight_GD = new Android.Graphics.Drawables.GradientDrawable(GradientDrawable.Orientation.BottomTop, new int[] { 1, 1 });
        private Android.Graphics.Drawables.GradientDrawable FSeekThumb_GD = new Android.Graphics.Drawables.GradientDrawable(GradientDrawable.Orientation.BottomTop, new int[] { 1, 1 });
        private ImageButton FBtnSample;
        /// <summary>
        /// Sample button background. On Lollipop and later a colour state list drives it; before
        /// Lollipop it is the unpressed layer and FBtnSample_GD2 is the pressed one.
        /// </summary>
        private Android.Graphics.Drawables.GradientDrawable FBtnSample_GD;
        private Android.Graphics.Drawables.GradientDrawable FBtnSample_GD2;
        private Android.Views.View FSelectorView;
        private Android.Views.View FSelectorBack;
        private Android.Views.View FSelectorButtonBack;
        private Android.Views.View FTabView;
        private Android.Views.View FSelectorDivider;
        private TextView FTab1;
        private TextView FTab2;
        private TextView FTabFocused;
        private TextView FInfoArea;
        private TextView FDirectory;
        private TextView FSelectorTitle;
        private TextView FSelectorTitleFocused;
        private TextView FSelectorAttribute;
        private Android.Views.View FTabIndicator;
        private ImageButton FBtnPtoB;
        private ImageButton FBtnPtoBall;
        private ImageButton FBtnBtoP;
        private ImageButton FBtnBtoPall;
        /// <summary>
        /// Icon layers tinted by UpdateSampleColor. FBtnImageSampleOn and FBtnImageSampleOff stack
        /// the base icon with the on or off switch overlay, and FButtonOn picks which stack the
        /// sample button shows.
        /// </summary>
        private Android.Graphics.Drawables.Drawable FBtnImageSampleBase;
        private Android.Graphics.Drawables.Drawable FBtnImageSwitchOff;
        private Android.Graphics.Drawables.Drawable FBtnImageSwitchOn;
        private LayerDrawable FBtnImageSampleOn;
        private LayerDrawable FBtnImageSampleOff;
        private ImageButton FBtnPatternList;
        private ImageButton FBtnOK;
        private ImageButton FBtnBack;
        private TextView FColorPalet1, FColorPalet2, FColorPalet3, FColorPalet4, FColorPalet5, FColorPalet6;
        private TextView FColorBank1, FColorBank2, FColorBank3, FColorBank4, FColorBank5, FColorBank6;

        private TextView FEditColor;
        private TextView FEditA;
        private TextView FEditR;
        private TextView FEditG;
        private TextView FEditB;
        private TextView FEditH;
        private TextView FEditS;
        private TextView FEditV;
        private TextView FEditType;
        private Button FPad0, FPad1, FPad2, FPad3, FPad4, FPad5, FPad6, FPad7, FPad8, FPad9;
        private Button FPadA, FPadB, FPadC, FPadD, FPadE, FPadF;
        private ImageButton FPadPlus, FPadMinus, FPadBS, FPadOK;
        private ImageButton FBtnColorSample;
        private ImageButton FBtnUndo;
        private ImageButton FBtnRedo;
        private TextView FHistoryPositionText;

        /// <summary>
        /// Popup number pad shared by all edit fields. CreateInputPad builds it once, and it is
        /// shown at the bottom of FRootView.
        /// </summary>
        private PopupWindow FInputPadPopup;
        private ConstraintLayout FRootView;
        /// <summary>
        /// Field the pad is currently editing, or null while the pad is closed. UpdateEditColor
        /// skips this field so that typed text is not overwritten.
        /// </summary>
        private TextView FInputView;

        /// <summary>
        /// FButtonOn is the on/off state of the preview button. FShadow comes from preferences and
        /// decides whether the title and fore texts also get their shadow colours.
        /// </summary>
        private bool FButtonOn, FShadow;
        /// <summary>
        /// Index 0 to 5 of the focused palette slot. The picker and the edit fields show this
        /// slot's colour, and OnColorChange writes to it.
        /// </summary>
        private int FPaletteCurrent;
        /// <summary>
        /// Index 0 to 5 of the focused bank slot, which is the target and source of the single-slot
        /// bank copies.
        /// </summary>
        private int FBankCurrent;

        /// <summary>
        /// Part whose colours are in the palette. SamplePartsClick and the list handler compare the
        /// newly chosen part against it before updating it, to decide whether the focused slot is
        /// kept.
        /// </summary>
        private LMZaColor.ColorSet FType;

        /// <summary>
        /// Number base of the A/R/G/B/H/S/V fields, either HEX or DEC, while the code field is
        /// always hexadecimal. It is read from preferences and saved there only by OK.
        /// </summary>
        private string FInputType = TYPE_HEX;

        public const string TYPE_HEX = "HEX";
        public const string TYPE_DEC = "DEC";
        /// <summary>
        /// Field the pad edits: 0 is A, 1 R, 2 G, 3 B, 4 H, 5 S, 6 V and 7 the six-digit RGB code.
        /// The id selects parsing, the length limit and which component InputCheck replaces.
        /// </summary>
        private int FInputViewID;
        /// <summary>
        /// True right after a field is opened, so that the first key replaces the field's text
        /// instead of appending to it.
        /// </summary>
        private bool FStart;
        /// <summary>
        /// Last known components of the focused colour. UpdateEditColor fills them, and InputCheck
        /// replaces one of them and rebuilds the colour from all of them. Hue is in degrees,
        /// saturation and value are in whole percent.
        /// </summary>
        private int FAlpha;
        private int FRed;
        private int FBlue;
        private int FGreen;
        private int FHue;
        private int FSat;
        private int FVal;
        /// <summary>
        /// Entries of the part list, one per item of the CollerSetting string array, each pairing a
        /// ColorSet number with its display name.
        /// </summary>
        private List<ClassColorPatternEditorSet> FList = new List<ClassColorPatternEditorSet>();

        /// <summary>
        /// Builds the screen. It loads the stored pattern and input base, looks up the views, fills
        /// the part list, draws every preview part and wires the handlers. It then restores the
        /// part, slot and bank that the previous OnPause saved in Global, and finally builds the
        /// pad.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ColorEditorActivity);
            ISharedPreferences shrp = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);
            // Pattern string from preferences, falling back to the first entry of
            // LMZaColor.LMZaColorSetting. GetClassColorPatternSet turns the string into the
            // editable object.
            var PatternIDString = shrp.GetString("key_ColorPattern", LMZaColor.LMZaColorSetting[0]);
            FInputType = shrp.GetString("ColorInputType", TYPE_HEX);

            FColors = LMZaColor.GetClassColorPatternSet(PatternIDString);
            FShadow = shrp.GetBoolean("key_chkTextDropshadow", true);
            FPanelBK = FindViewById<Android.Views.View>(Resource.Id.PanelBK);
            FPanelBK.Background = FPanelBG_GD;

            FAreaVisualizer = FindViewById<LinearLayout>(Resource.Id.area_visualizer);
            // The spectrum view is made here and added so that it fills the visualizer area; Cache
            // off and the bar settings shape the sample drawing.
            FSpeana = new SpeanaSampleView(Android.App.Application.Context);
            FSpeana.Cache = false;
            FSpeana.BarHightMax = 16;
            FSpeana.TopMargin = 30;
            using (ViewGroup.LayoutParams param = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent))
            {
                FAreaVisualizer.AddView(FSpeana, param);
            }

            FBtnPtoB = FindViewById<ImageButton>(Resource.Id.btn_PtoB);
            FBtnPtoBall = FindViewById<ImageButton>(Resource.Id.btn_PtoBall);
            FBtnBtoP = FindViewById<ImageButton>(Resource.Id.btn_BtoP);
            FBtnBtoPall = FindViewById<ImageButton>(Resource.Id.btn_BtoPall);
            FColorPicker = FindViewById<ColorPickerView>(Resource.Id.ColorPicker);
            FBtnPatternList = FindViewById<ImageButton>(Resource.Id.btn_Pattern);
            FBtnLVList = FindViewById<ImageButton>(Resource.Id.btn_ShowList);
            FBtnOK = FindViewById<ImageButton>(Resource.Id.btn_colorEditorOK);
            FBtnBack = FindViewById<ImageButton>(Resource.Id.btn_colorEditorBack);
            FBtnUndo = FindViewById<ImageButton>(Resource.Id.Undo);
            FBtnRedo = FindViewById<ImageButton>(Resource.Id.Redo);
            FBtnColorSample = FindViewById<ImageButton>(Resource.Id.btn_ColorSample);
            FHistoryPositionText = FindViewById<TextView>(Resource.Id.textCount);
            FPanelTitle = FindViewById<TextView>(Resource.Id.TextPanel);
            FPanelFore = FindViewById<TextView>(Resource.Id.TextPanel2);
            FPanelTime = FindViewById<TextView>(Resource.Id.time);
            FPanelDuration = FindViewById<TextView>(Resource.Id.duration);
            FEditColor = FindViewById<TextView>(Resource.Id.editColor);
            FEditA = FindViewById<TextView>(Resource.Id.editA);
            FEditR = FindViewById<TextView>(Resource.Id.editR);
            FEditG = FindViewById<TextView>(Resource.Id.editG);
            FEditB = FindViewById<TextView>(Resource.Id.editB);
            FEditH = FindViewById<TextView>(Resource.Id.editH);
            FEditS = FindViewById<TextView>(Resource.Id.editS);
            FEditV = FindViewById<TextView>(Resource.Id.editV);
            FEditType = FindViewById<TextView>(Resource.Id.editType);
            FEditType.Text = FInputType;

            FSeekLeftView = FindViewById<Android.Views.View>(Resource.Id.buffer);
            FSeekThumbView = FindViewById<Android.Views.View>(Resource.Id.thumb);
            FSeekRightView = FindViewById<Android.Views.View>(Resource.Id.freemem);
            FSeekLeftView.Background = FSeekLeft_GD;
            FSeekThumbView.Background = FSeekThumb_GD;
            FSeekRightView.Background = FSeekRight_GD;
            FBtnSample = FindViewById<ImageButton>(Resource.Id.btn_Sample);
#pragma warning disable
            // Before Lollipop, drawables come from Resources.GetDrawable and the sample button's
            // background is left to UpdateSampleColor, which builds a pressed/unpressed
            // StateListDrawable from FBtnSample_GD and FBtnSample_GD2. On later versions the
            // mutated shape is set as the background directly and later tinted with a
            // ColorStateList.
            if ((int)(Build.VERSION.SdkInt) < (int)Android.OS.BuildVersionCodes.Lollipop)
            {
                FBtnSample_GD = this.Resources.GetDrawable(Resource.Drawable.shapeimgbtn) as GradientDrawable;
                // Mutate gives this drawable its own state, so colour changes made here do not
                // reach other users of the same resource.
                FBtnSample_GD.Mutate();
                FBtnSample_GD2 = new GradientDrawable();
                FBtnImageSampleBase = this.Resources.GetDrawable(Resource.Drawable.button_sample);
                FBtnImageSwitchOn = this.Resources.GetDrawable(Resource.Drawable.button_switch_on);
                FBtnImageSwitchOff = this.Resources.GetDrawable(Resource.Drawable.button_switch_off);
            }
            else
            {
                FBtnSample_GD = this.GetDrawable(Resource.Drawable.shapeimgbtn) as GradientDrawable;
                FBtnSample_GD.Mutate();
                FBtnSample.Background = FBtnSample_GD;
                FBtnImageSampleBase = this.GetDrawable(Resource.Drawable.button_sample);
                FBtnImageSwitchOn = this.GetDrawable(Resource.Drawable.button_switch_on);
                FBtnImageSwitchOff = this.GetDrawable(Resource.Drawable.button_switch_off);
            }
#pragma warning restore
            // These are mutated for the same reason: SetColorFilter on the icons must tint only
            // the sample button.
            FBtnImageSampleBase.Mutate();
            FBtnImageSwitchOn.Mutate();
            FBtnImageSwitchOff.Mutate();

            // Both layer stacks share the base icon and differ only in the switch overlay, so one
            // tint of the base shows in either state.
            Drawable[] array_on = { FBtnImageSampleBase, FBtnImageSwitchOn };
            Drawable[] array_off = { FBtnImageSampleBase, FBtnImageSwitchOff };
            FBtnImageSampleOn = new LayerDrawable(array_on);
            FBtnImageSampleOff = new LayerDrawable(array_off);

            FSelectorView = FindViewById<Android.Views.View>(Resource.Id.SelectBamd);
            FSelectorBack = FindViewById<Android.Views.View>(Resource.Id.SelectBack);
            FSelectorButtonBack = FindViewById<Android.Views.View>(Resource.Id.ButtonDisplay);
            FSelectorDivider = FindViewById<Android.Views.View>(Resource.Id.SelectBD);
            FTabView = FindViewById<Android.Views.View>(Resource.Id.SelectorTab);
            FTab1 = FindViewById<TextView>(Resource.Id.NoTab);
            FTab2 = FindViewById<TextView>(Resource.Id.PlayTab);
            FTabFocused = FindViewById<TextView>(Resource.Id.Tab);
            FInfoArea = FindViewById<TextView>(Resource.Id.info_area);
            FDirectory = FindViewById<TextView>(Resource.Id.Directory);
            FSelectorTitle = FindViewById<TextView>(Resource.Id.No);
            FSelectorTitleFocused = FindViewById<TextView>(Resource.Id.No2);
            FSelectorAttribute = FindViewById<TextView>(Resource.Id.Attribute);
            FTabIndicator = FindViewById<Android.Views.View>(Resource.Id.SelectorTab0);

            FPalet1 = FindViewById<ColorPaletteView>(Resource.Id.View1);
            FPalet2 = FindViewById<ColorPaletteView>(Resource.Id.View2);
            FPalet3 = FindViewById<ColorPaletteView>(Resource.Id.View3);
            FPalet4 = FindViewById<ColorPaletteView>(Resource.Id.View4);
            FPalet5 = FindViewById<ColorPaletteView>(Resource.Id.View5);
            FPalet6 = FindViewById<ColorPaletteView>(Resource.Id.View6);

            FBank1 = FindViewById<ColorPaletteView>(Resource.Id.lib1);
            FBank2 = FindViewById<ColorPaletteView>(Resource.Id.lib2);
            FBank3 = FindViewById<ColorPaletteView>(Resource.Id.lib3);
            FBank4 = FindViewById<ColorPaletteView>(Resource.Id.lib4);
            FBank5 = FindViewById<ColorPaletteView>(Resource.Id.lib5);
            FBank6 = FindViewById<ColorPaletteView>(Resource.Id.lib6);

            FColorPalet1 = FindViewById<TextView>(Resource.Id.Pcolor1);
            FColorPalet2 = FindViewById<TextView>(Resource.Id.Pcolor2);
            FColorPalet3 = FindViewById<TextView>(Resource.Id.Pcolor3);
            FColorPalet4 = FindViewById<TextView>(Resource.Id.Pcolor4);
            FColorPalet5 = FindViewById<TextView>(Resource.Id.Pcolor5);
            FColorPalet6 = FindViewById<TextView>(Resource.Id.Pcolor6);

            FColorBank1 = FindViewById<TextView>(Resource.Id.Bcolor1);
            FColorBank2 = FindViewById<TextView>(Resource.Id.Bcolor2);
            FColorBank3 = FindViewById<TextView>(Resource.Id.Bcolor3);
            FColorBank4 = FindViewById<TextView>(Resource.Id.Bcolor4);
            FColorBank5 = FindViewById<TextView>(Resource.Id.Bcolor5);
            FColorBank6 = FindViewById<TextView>(Resource.Id.Bcolor6);

            // Slot 1 of the palette and of the bank starts focused. This matches the zero default
            // of FPaletteCurrent and FBankCurrent, which matters because SetPaletteFocus and
            // SetBankFocus clear the focus on the old index first.
            FPalet1.Focused = true;
            FBank1.Focused = true;

            // Each entry is split at ':' into a ColorSet number and a display name; an entry
            // "2:Name" gives PatternNo 2 and EntryName "Name". An entry without ':' or with a
            // non-numeric first part throws here.
            string[] Colorling = Android.App.Application.Context.Resources.GetStringArray(Resource.Array.CollerSetting);

            for (int i = 0; i < Colorling.Length; i++)
            {
                ClassColorPatternEditorSet Set = new ClassColorPatternEditorSet();
                string[] Item = Colorling[i].Split(':');
                Set.EntryName = Item[1];
                Set.PatternNo = (LMZaColor.ColorSet)int.Parse(Item[0]);
                FList.Add(Set);
            }
            FListView = FindViewById<ListView>(Resource.Id.listView_colorEdit);
            FListView.ChoiceMode = ChoiceMode.Single;
            // Single choice mode, so CheckedItemPosition names the selected part. Many handlers
            // index FList with that position.
            FListView.Adapter = new ColorPattenrEditorListViewAdapter(FList, FListView, 12);
            
            // Draws every preview part from FColors before any handler can fire.
            ChangeColor();

            FBtnSample.Click += FBtnSample_Click;
            FSeekLeftView.Click += FSeek_Click;
            FSeekThumbView.Click += FSeek_Click;
            FSeekRightView.Click += FSeek_Click;
            FAreaVisualizer.Touch += FAreaVisualizer_Touch;
            FPanelBK.Touch += FPanelBK_Touch;
            FBtnLVList.Click += FBtnLVList_Click;
            FBtnOK.Click += FBtnOK_Click;
            FBtnBack.Click += FBtnBack_Click;
            FPanelTitle.Click += FPanelTitle_Click;
            FPanelFore.Click += FForeColor_Click;
            FPanelTime.Click += FForeColor_Click;
            FPanelDuration.Click += FForeColor_Click;
            FBtnUndo.Click += FBtnUndo_Click;
            FBtnRedo.Click += FBtnRedo_Click;

            FDirectory.Click += FDirectory_Click;
            FSelectorTitle.Click += FSelectorTitle_Click;
            FSelectorTitleFocused.Click += FSelectorTitleFocused_Click;
            FSelectorAttribute.Click += FSelectorAttribute_Click;
            FSelectorBack.Click += FSelectorBack_Click;
            FTabFocused.Click += FTabFocused_Click;
            FTab1.Click += FTab_Click;
            FTab2.Click += FTab_Click;
            FTabIndicator.Click += FTabIndicator_Click;
            FEditType.Click += FEditType_Click;

            FEditColor.Click += FEditColor_Click;
            FEditColor.LongClick += FEditColor_LongClick;
            FEditA.Click += FEditA_Click;
            FEditR.Click += FEditR_Click;
            FEditG.Click += FEditG_Click;
            FEditB.Click += FEditB_Click;
            FEditH.Click += FEditH_Click;
            FEditS.Click += FEditS_Click;
            FEditV.Click += FEditV_Click;

            FInfoArea.Touch += FInfoArea_Touch;

            FPalet1.Click += FPalet1_Click;
            FPalet2.Click += FPalet2_Click;
            FPalet3.Click += FPalet3_Click;
            FPalet4.Click += FPalet4_Click;
            FPalet5.Click += FPalet5_Click;
            FPalet6.Click += FPalet6_Click;

            FBank1.Click += FBank1_Click;
            FBank2.Click += FBank2_Click;
            FBank3.Click += FBank3_Click;
            FBank4.Click += FBank4_Click;
            FBank5.Click += FBank5_Click;
            FBank6.Click += FBank6_Click;

            FSelectorButtonBack.Click += FSelectorButtonBack_Click;
            FBtnPatternList.Click += FBtnPatternList_Click;
            FBtnPtoB.Click += FBtnPtoB_Click;
            FBtnPtoBall.Click += FBtnPtoBall_Click;
            FBtnBtoP.Click += FBtnBtoP_Click;
            FBtnBtoPall.Click += FBtnBtoPall_Click;

            FListView.ItemClick += FListView_ItemClick;

            FBtnColorSample.Click += FBtnColorSample_Click;

            // From this point the picker reports colour changes to OnColorChange.
            FColorPicker.setOnColorChangedListener(this);

            // Restore order matters. SamplePartsClick selects the saved part, sets FType and, when
            // the part is in the list, records a history entry. The palette is then refilled for
            // FType, the saved slot is focused, and the picker is shown that slot's colour.
            var type = ((Global)Application).FPrevColorSet;
            SamplePartsClick(type, -1);
            UpdatePaletColor(FType);
            SetPaletteFocus(((Global)Application).FPrevColorPalet);

            FColorPicker.setColor(FPaletColor[((Global)Application).FPrevColorPalet]);

            // Bank colours come back from Global, and each bank view and label is redrawn.
            for (int i = 0; i < FBankColor.Length; i++)
            {
                FBankColor[i] = ((Global)Application).FBankPalet[i];
                SetBankColor(i);
            }
            // Fills the edit fields from the focused slot. CreateInputPad must run before any
            // field is tapped, because EnterInputMode shows the popup.
            UpdateEditColor((int)(FPaletColor[FPaletteCurrent]));
            CreateInputPad();

            // The counter shows the one-based history position over the entry count; position 0 of
            // 3 entries reads "1/3".
            FHistoryPositionText.Text = (((Global)Application).FColorHistoryPosition + 1).ToString() + "/" + ((Global)Application).FColorHistory.Count.ToString();

        }

        /// <summary>
        /// Steps forward in the history kept on Global. A null result means there is nothing to
        /// redo and leaves the screen as it is.
        /// </summary>
        private void FBtnRedo_Click(object sender, EventArgs e)
        {
            var ret = LMZaColor.Redo(Application as Global, FHistoryPositionText);
            if (ret == null) return;
            RedoUndoProc(ret);
        }

        /// <summary>
        /// Steps back in the history, passing FColors along with the counter view. A null result
        /// means there is nothing to undo.
        /// </summary>
        private void FBtnUndo_Click(object sender, EventArgs e)
        {
            var ret = LMZaColor.Undo(Application as Global, FHistoryPositionText, FColors);
            if (ret == null) return;
            RedoUndoProc(ret);
        }

        /// <summary>
        /// Redo/Undo共通の処理
        /// </summary>
        /// <param name="ret"></param>
        private void RedoUndoProc(LMZaColor.ClassColorPatternSet ret)
        {
            // When the history entry belongs to another pattern ID, the pattern being left is
            // saved first so that its edits are kept.
            if (ret.PatternID != FColors.PatternID) LMZaColor.Save(FColors);

            LMZaColor.ColorSet type;
            int no;

            // IsSame reports the differing part and slot; when the two patterns match, nothing is
            // redrawn. The step is applied with dopush false, so undo and redo do not add history
            // entries themselves.
            if (!LMZaColor.IsSame(FColors, ret, out type, out no))
            {
                //パレット資源以外が異なる
                FColors = ret;
                ChangeColor();
                // A dummy result keeps the current part and its focused slot. Otherwise the
                // differing part and slot become selected, so the user sees what changed.
                if (type == LMZaColor.ColorSet.dummyID || type == LMZaColor.ColorSet.dummyName)
                {
                    SamplePartsClick(FType, -1, false);
                    UpdatePaletColor(FType);
                }
                else
                {
                    FType = type;
                    SamplePartsClick(FType, no, false);
                    UpdatePaletColor(FType);
                }
            }
        }

        //入力テキストパッドのイベント登録群
        //UIスレッドで動くようにしておくこと
        private void FPadOK_Click(object sender, EventArgs e)
        {
            FInputPadPopup.Dismiss();
        }

        /// <summary>
        /// Backspace drops the last character and rebuilds the colour, and it clears FStart so the
        /// next key appends. On an empty field it returns without touching the colour.
        /// </summary>
        private void FPadBS_Click(object sender, EventArgs e)
        {
            FStart = false;
            string ValueText = FInputView.Text;
            if (ValueText == "") return;
            ValueText = ValueText.Substring(0, ValueText.Length - 1);
            FInputView.Text = ValueText;
            var color = InputCheck();
            FColorPicker.setColor(color, true);
        }

        /// <summary>
        /// Plus adds one to the field, with empty text counting as 0. For A, R and G the hex text
        /// FF, and for the code FFFFFF, stop here. Other out-of-range results reach InputCheck,
        /// which clamps them and shows the range message.
        /// </summary>
        private void FPadPlus_Click(object sender, EventArgs e)
        {
            int Value;
            Android.Graphics.Color color;
            string cur = FInputView.Text;
            if (cur == "") cur = "0";
            switch (FInputViewID)
            {
                case 0:
                case 1:
                case 2:
                    if (cur == "FF") return;
                    break;
                case 7:
                    if (cur == "FFFFFF") return;
                    break;
            }
            // Hex parsing applies in HEX mode and always for the code field. The format X with the
            // current text length keeps the field's width: "0F" becomes "10" and "09" becomes
            // "0A". A result that needs more digits simply grows, so a hue of "FF" becomes "100".
            if (FInputType == TYPE_HEX || FInputViewID == 7)
            {
                Value = int.Parse(cur, System.Globalization.NumberStyles.HexNumber);
            }
            else
            {
                Value = int.Parse(cur);
            }
            Value += 1;
            if (FInputType == TYPE_HEX || FInputViewID == 7)
            {
                FInputView.Text = Value.ToString("X" + cur.Length.ToString());
            }
            else
            {
                FInputView.Text = Value.ToString();
            }
            color = InputCheck();
            FColorPicker.setColor(color, true);
        }

        /// <summary>
        /// Minus subtracts one and stops at zero or an empty field. Formatting keeps the width as
        /// in Plus, so "10" becomes "0F". The result goes through InputCheck to rebuild the colour.
        /// </summary>
        private void FPadMinus_Click(object sender, EventArgs e)
        {
            int Value;
            Android.Graphics.Color color;
            string cur = FInputView.Text;
            if (cur == "0" || cur == "") return;
            if (FInputType == TYPE_HEX || FInputViewID == 7)
            {
                Value = int.Parse(cur, System.Globalization.NumberStyles.HexNumber);
            }
            else
            {
                Value = int.Parse(cur);
            }
            if (Value == 0) return;
            Value -= 1;
            if (FInputType == TYPE_HEX || FInputViewID == 7)
            {
                FInputView.Text = Value.ToString("X" + cur.Length.ToString());
            }
            else
            {
                FInputView.Text = Value.ToString();
            }
            color = InputCheck();
            FColorPicker.setColor(color, true);
        }

        /// <summary>
        /// Each key handler passes its character to InputChar. The A to F keys are enabled only
        /// when UpdatePadMode allows hex input.
        /// </summary>
        private void FPadF_Click(object sender, EventArgs e)
        {
            InputChar("F");
        }
        private void FPadE_Click(object sender, EventArgs e)
        {
            InputChar("E");
        }
        private void FPadD_Click(object sender, EventArgs e)
        {
            InputChar("D");
        }
        private void FPadC_Click(object sender, EventArgs e)
        {
            InputChar("C");
        }
        private void FPadB_Click(object sender, EventArgs e)
        {
            InputChar("B");
        }
        private void FPadA_Click(object sender, EventArgs e)
        {
            InputChar("A");
        }

        /// <summary>
        /// Digit keys work the same way in both number bases.
        /// </summary>
        private void FPad9_Click(object sender, EventArgs e)
        {
            InputChar("9");
        }

        private void FPad8_Click(object sender, EventArgs e)
        {
            InputChar("8");
        }

        private void FPad7_Click(object sender, EventArgs e)
        {
            InputChar("7");
        }

        private void FPad6_Click(object sender, EventArgs e)
        {
            InputChar("6");
        }

        private void FPad5_Click(object sender, EventArgs e)
        {
            InputChar("5");
        }

        private void FPad4_Click(object sender, EventArgs e)
        {
            InputChar("4");
        }

        private void FPad3_Click(object sender, EventArgs e)
        {
            InputChar("3");
        }

        private void FPad2_Click(object sender, EventArgs e)
        {
            InputChar("2");
        }

        private void FPad1_Click(object sender, EventArgs e)
        {
            InputChar("1");
        }

        private void FPad0_Click(object sender, EventArgs e)
        {
            InputChar("0");
        }
        /// <summary>
        /// Each edit field opens the pad with its own id, which decides parsing, the length limit
        /// and the component that InputCheck replaces.
        /// </summary>
        private void FEditA_Click(object sender, EventArgs e)
        {
            EnterInputMode(FEditA, 0);
        }

        private void FEditR_Click(object sender, EventArgs e)
        {
            EnterInputMode(FEditR, 1);
        }

        private void FEditG_Click(object sender, EventArgs e)
        {
            EnterInputMode(FEditG, 2);
        }

        private void FEditB_Click(object sender, EventArgs e)
        {
            EnterInputMode(FEditB, 3);
        }

        private void FEditH_Click(object sender, EventArgs e)
        {
            EnterInputMode(FEditH, 4);
        }

        private void FEditS_Click(object sender, EventArgs e)
        {
            EnterInputMode(FEditS, 5);
        }

        private void FEditV_Click(object sender, EventArgs e)
        {
            EnterInputMode(FEditV, 6);
        }

        /// <summary>
        /// Toggles between HEX and DEC and rewrites the fields from the focused slot in the new
        /// base. The choice reaches preferences only when OK is pressed.
        /// </summary>
        private void FEditType_Click(object sender, EventArgs e)
        {
            if (FInputType == TYPE_HEX)
            {
                FInputType = TYPE_DEC;
            }
            else
            {
                FInputType = TYPE_HEX;
            }
            FEditType.Text = FInputType;
            UpdateEditColor((int)(FPaletColor[FPaletteCurrent]));
        }

        /// <summary>
        /// The code field is id 7 and is always hexadecimal, whatever FInputType says.
        /// </summary>
        private void FEditColor_Click(object sender, EventArgs e)
        {
            EnterInputMode(FEditColor, 7);
        }

        //長押しで色コードをクリップボードへコピー
        private void FEditColor_LongClick(object sender, View.LongClickEventArgs e)
        {
            // The field holds six hex digits without alpha, so the copied text has the form
            // #RRGGBB; the same text is shown in a toast.
            string code = "#" + FEditColor.Text;
            var clipboard = (Android.Content.ClipboardManager)GetSystemService(ClipboardService);
            clipboard.PrimaryClip = ClipData.NewPlainText("color", code);
            Toast.MakeText(this, code, ToastLength.Short).Show();
        }

        /// <summary>
        /// Marks the field in red and sets FStart so the first key replaces the old text. It then
        /// enables or disables A to F for this field and shows the pad at the bottom of the edit
        /// panel.
        /// </summary>
        private void EnterInputMode(TextView view, int id)
        {
            FInputView = view;
            FInputViewID = id;
            FStart = true;
            view.SetTextColor(Android.Graphics.Color.Red);
            UpdatePadMode(id);
            FInputPadPopup.ShowAtLocation(FRootView, GravityFlags.Bottom, 0, 0);
        }


        /// <summary>
        /// Parses the edited field, clamps it to its range, stores it in the matching component and
        /// builds the resulting colour from all components. Empty text counts as 0. The ranges are
        /// 0–255 for A/R/G/B, 0–360 for hue, 0–100 for saturation and value, and 0–FFFFFF for the
        /// code. Clamping also rewrites the field and, except for the code, shows a message. The
        /// colour is returned, not applied.
        /// </summary>
        private Android.Graphics.Color InputCheck()
        {
            int Value = 0;
            string text;
            string msg;
            Android.Graphics.Color color = new Android.Graphics.Color();

            string ValueText = FInputView.Text;
            if (ValueText == "")
            {
                Value = 0;
            }
            else
            {
                switch (FInputViewID)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        // The text is read as hexadecimal in HEX mode and as decimal in DEC mode.
                        // InputChar's length limits keep the text short enough for int.Parse.
                        if (FInputType == TYPE_HEX)
                        {
                            Value = int.Parse(ValueText, System.Globalization.NumberStyles.HexNumber);
                        }
                        else
                        {
                            Value = int.Parse(ValueText);
                        }
                        // In DEC, "300" becomes 255 and the field shows "255". In HEX the largest
                        // two-digit text FF is already 255, so this mainly catches DEC input and
                        // Plus steps.
                        if (Value > 255)
                        {
                            Value = 255;
                            if (FInputType == TYPE_HEX)
                            {
                                FInputView.Text = "FF";
                            }
                            else
                            {
                                FInputView.Text = "255";
                            }
                            Common.MakeToast(GetString(Resource.String.msgRGB), 
                                ToastLength.Short, true);
                        }
                        break;
                    case 4:
                        if (FInputType == TYPE_HEX)
                        {
                            Value = int.Parse(ValueText, System.Globalization.NumberStyles.HexNumber);
                            text = GetString(Resource.String.msgHue);
                        }
                        else
                        {
                            Value = int.Parse(ValueText);
                            text = GetString(Resource.String.msgHue2);
                        }
                        // The hex clamp text 168 is 360 written in hexadecimal, so both bases show
                        // the same hue limit.
                        if (Value > 360)
                        {
                            if (FInputType == TYPE_HEX)
                            {
                                FInputView.Text = "168";
                            }
                            else
                            {
                                FInputView.Text = "360";
                            }
                            Value = 360;
                            Common.MakeToast(text, 
                                ToastLength.Short, true);
                        }
                        break;
                    case 5:
                    case 6:
                        if (FInputType == TYPE_HEX)
                        {
                            Value = int.Parse(ValueText, System.Globalization.NumberStyles.HexNumber);
                            msg = GetString(Resource.String.msgSV);
                        }
                        else
                        {
                            Value = int.Parse(ValueText);
                            msg = GetString(Resource.String.msgSV2);
                        }
                        // Hex 64 equals decimal 100, the percent limit for saturation and value.
                        if (Value > 100)
                        {
                            if (FInputType == TYPE_HEX)
                            {
                                FInputView.Text = "64";
                            }
                            else
                            {
                                FInputView.Text = "100";
                            }
                            Value = 100;
                            Common.MakeToast(msg, 
                                ToastLength.Short, true);
                        }
                        break;
                    case 7:
                        // The code allows up to six hex digits, and clamping here is silent, with
                        // no message.
                        Value = int.Parse(ValueText, System.Globalization.NumberStyles.HexNumber);
                        if (Value > 0xffffff)
                        {
                            FInputView.Text = "FFFFFF";
                            Value = 0xffffff;
                        }
                        break;
                    default:
                        break;
                }
            }

            // R, G, B and A rebuild the colour from FAlpha, FRed, FGreen and FBlue. H, S and V
            // rebuild it from FHue and from FSat and FVal scaled to 0–1, keeping FAlpha; hue 120,
            // saturation 50 and value 100 give HSVToColor the input {120, 0.5, 1.0}. Components
            // not being edited keep the values UpdateEditColor last set.
            switch (FInputViewID)
            {
                case 0:
                    FAlpha = Value;
                    color = Android.Graphics.Color.Argb(FAlpha, FRed, FGreen, FBlue);
                    break;
                case 1:
                    FRed = Value;
                    color = Android.Graphics.Color.Argb(FAlpha, FRed, FGreen, FBlue);
                    break;
                case 2:
                    FGreen = Value;
                    color = Android.Graphics.Color.Argb(FAlpha, FRed, FGreen, FBlue);
                    break;
                case 3:
                    FBlue = Value;
                    color = Android.Graphics.Color.Argb(FAlpha, FRed, FGreen, FBlue);
                    break;
                case 4:
                    FHue = Value;
                    color = new Android.Graphics.Color(Android.Graphics.Color.HSVToColor(FAlpha, new float[] { FHue, FSat / 100f, FVal / 100f }));
                    break;
                case 5:
                    FSat = Value;
                    color = new Android.Graphics.Color(Android.Graphics.Color.HSVToColor(FAlpha, new float[] { FHue, FSat / 100f, FVal / 100f }));
                    break;
                case 6:
                    FVal = Value;
                    color = new Android.Graphics.Color(Android.Graphics.Color.HSVToColor(FAlpha, new float[] { FHue, FSat / 100f, FVal / 100f }));
                    break;
                case 7:
                    // The code path expands the typed digits to six with GetRGB and prefixes the
                    // current alpha before parsing #AARRGGBB. Typing "AB" with alpha FF parses
                    // #FFAB0000.
                    string rgb = GetRGB(FInputView.Text);
                    color = Android.Graphics.Color.ParseColor("#" + FAlpha.ToString("X2") + rgb);
                    break;
                default:
                    break;
            }
            return color;
        }

        /// <summary>
        /// Expands a partly typed code of 0 to 6 hex digits to six digits. An unfinished two-digit
        /// pair gets a leading 0 and missing pairs become 00: "A" gives "0A0000", "ABC" gives
        /// "AB0C00" and "ABCDE" gives "ABCD0E".
        /// </summary>
        private string GetRGB(string text)
        {
            string ret = "";
            switch (text.Length)
            {
                case 0: //000000
                    ret = "000000";
                    break;
                case 1: //0?0000
                    ret = "0" + text + "0000";
                    break;
                case 2: //??0000
                    ret = text + "0000";
                    break;
                case 3: //??0?00
                    ret = text.Substring(0, 2) + "0" + text.Substring(2, 1) + "00";
                    break;
                case 4: //????00
                    ret = text + "00";
                    break;
                case 5: //????0?
                    ret = text.Substring(0, 4) + "0" + text.Substring(4, 1);
                    break;
                case 6: //??????
                    ret = text;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Adds a typed character. The first key after opening replaces the text, and later keys
        /// append until the field's length limit. Each accepted keystroke rebuilds the colour and
        /// sends it to the picker, so the preview follows the typing.
        /// </summary>
        private void InputChar(string chara)
        {
            string ValueText = FInputView.Text;
            int MaxLen = 0;

            // The first key replaces the text whatever its length, so opening "FF" and typing 3
            // leaves "3".
            if (FStart)
            {
                FInputView.Text = chara;
                FStart = false;
            }
            else
            {
                // Length limits: A/R/G/B take two hex or three decimal digits, hue takes three in
                // either base ("168" or "360"), saturation and value take two hex or three decimal
                // digits, and the code takes six. A key at the limit is ignored without rebuilding
                // the colour.
                switch (FInputViewID)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        if (FInputType == TYPE_HEX)
                        {
                            MaxLen = 2;
                        }
                        else
                        {
                            MaxLen = 3;
                        }
                        break;
                    case 4:
                        if (FInputType == TYPE_HEX)
                        {
                            MaxLen = 3;
                        }
                        else
                        {
                            MaxLen = 3;
                        }
                        break;
                    case 5:
                    case 6:
                        if (FInputType == TYPE_HEX)
                        {
                            MaxLen = 2;
                        }
                        else
                        {
                            MaxLen = 3;
                        }
                        break;
                    case 7:
                        MaxLen = 6;
                        break;
                    default:
                        break;
                }
                if (ValueText.Length == MaxLen) return;
                FInputView.Text = FInputView.Text + chara;

            }
            var color = InputCheck();
            FColorPicker.setColor(color, true);
        }

        /// <summary>
        /// Formats a component in the current base. HEX pads to at least AHexDigits digits, so 10
        /// with 2 digits gives "0A"; DEC uses no padding.
        /// </summary>
        private string GetValueText(int AValue, int AHexDigits)
        {
            if (FInputType == TYPE_HEX)
            {
                return AValue.ToString("X" + AHexDigits.ToString());
            }
            else
            {
                return AValue.ToString();
            }
        }

        /// <summary>
        /// Splits a colour into the stored components and writes them to the fields in the current
        /// base, while the code field always gets RRGGBB hex. The field being edited, and fields
        /// whose text already matches, are left alone, so partial input is not overwritten.
        /// </summary>
        private void UpdateEditColor(int color)
        {
            Android.Graphics.Color col = new Android.Graphics.Color(color);

            FAlpha = col.A;

            FRed = col.R;
            FGreen = col.G;
            FBlue = col.B;

            // Hue is truncated to whole degrees. Saturation and brightness come as fractions and
            // are scaled to whole percent with truncation, so 0.505 becomes 50.
            FHue = (int)col.GetHue();
            FSat = (int)(col.GetSaturation() * 100f);
            FVal = (int)(col.GetBrightness() * 100f);

            string AValue;
            string RValue;
            string GValue;
            string BValue;
            string colorValue;
            string HValue;
            string SValue;
            string VValue;

            AValue = GetValueText(col.A, 2);
            RValue = GetValueText(col.R, 2);
            GValue = GetValueText(col.G, 2);
            BValue = GetValueText(col.B, 2);
            colorValue = FRed.ToString("X2") + FGreen.ToString("X2") + FBlue.ToString("X2");

            HValue = GetValueText(FHue, 3);
            SValue = GetValueText(FSat, 2);
            VValue = GetValueText(FVal, 2);

            if (FInputView != FEditColor && colorValue != FEditColor.Text)
            {
                FEditColor.Text = colorValue;
            }

            if (FInputView != FEditA && AValue != FEditA.Text)
            {
                FEditA.Text = AValue;
            }

            if (FInputView != FEditR && RValue != FEditR.Text)
            {
                FEditR.Text = RValue;
            }

            if (FInputView != FEditG && GValue != FEditG.Text)
            {
                FEditG.Text = GValue;
            }

            if (FInputView != FEditB && BValue != FEditB.Text)
            {
                FEditB.Text = BValue;
            }

            if (FInputView != FEditH && HValue != FEditH.Text)
            {
                FEditH.Text = HValue;
            }
            if (FInputView != FEditS && SValue != FEditS.Text)
            {
                FEditS.Text = SValue;
            }

            if (FInputView != FEditV && VValue != FEditV.Text)
            {
                FEditV.Text = VValue;
            }
        }

        /// <summary>
        /// Runs whenever the pad closes. The field turns white again and its final value is parsed
        /// while FInputView still points to it. FInputView is then cleared so later refreshes
        /// rewrite every field, the pattern is handed to the history, and the colour goes to the
        /// picker.
        /// </summary>
        private void FInputPadPopup_DismissEvent(object sender, EventArgs e)
        {
            FInputView.SetTextColor(Android.Graphics.Color.White);
            var color = InputCheck();
            FInputView = null;
            LMZaColor.Push(Application as Global, FColors, FHistoryPositionText);
            FColorPicker.setColor(color, true);
        }

        /// <summary>
        /// 数値/16進数によりABCDEFのボタンの有効無効を切り替える
        /// </summary>
        /// <param name="id"></param>
        private void UpdatePadMode(int id)
        {
            // The code field (id 7) always needs A to F, whatever the number base.
            if (FInputType == TYPE_HEX || id == 7)
            {
                FPadA.Enabled = true;
                FPadB.Enabled = true;
                FPadC.Enabled = true;
                FPadD.Enabled = true;
                FPadE.Enabled = true;
                FPadF.Enabled = true;
            }
            else
            {
                FPadA.Enabled = false;
                FPadB.Enabled = false;
                FPadC.Enabled = false;
                FPadD.Enabled = false;
                FPadE.Enabled = false;
                FPadF.Enabled = false;
            }
        }

        /// <summary>
        /// Creates the pad popup only once. It is focusable and closes on touches outside it, and
        /// each dismissal runs FInputPadPopup_DismissEvent. The key handlers wired here are
        /// unhooked in OnDestroy.
        /// </summary>
        private void CreateInputPad()
        {
            if (FInputPadPopup == null)
            {
                FRootView = FindViewById<ConstraintLayout>(Resource.Id.editpanel1);
                FInputPadPopup = new Android.Widget.PopupWindow();

                FInputPadPopup.Width = ViewGroup.LayoutParams.WrapContent;
                FInputPadPopup.Height = ViewGroup.LayoutParams.WrapContent;
                // The pad layout is inflated without a parent and becomes the popup's content.
                Android.Views.View inflated = this.LayoutInflater.Inflate(Resource.Layout.ColorPopupLayout, null);
                FInputPadPopup.ContentView = inflated;
                FInputPadPopup.Focusable = true;
                FInputPadPopup.OutsideTouchable = true;
                FInputPadPopup.Touchable = true;            //タップによる選択を有効にする
                // A background drawable is set so the popup draws a grey panel around the keys.
                FInputPadPopup.SetBackgroundDrawable(new ColorDrawable(Android.Graphics.Color.Argb(255, 170, 170, 170)));
                FInputPadPopup.DismissEvent += FInputPadPopup_DismissEvent;

                FPad0 = inflated.FindViewById<Button>(Resource.Id.button0);
                FPad1 = inflated.FindViewById<Button>(Resource.Id.button1);
                FPad2 = inflated.FindViewById<Button>(Resource.Id.button2);
                FPad3 = inflated.FindViewById<Button>(Resource.Id.button3);
                FPad4 = inflated.FindViewById<Button>(Resource.Id.button4);
                FPad5 = inflated.FindViewById<Button>(Resource.Id.button5);
                FPad6 = inflated.FindViewById<Button>(Resource.Id.button6);
                FPad7 = inflated.FindViewById<Button>(Resource.Id.button7);
                FPad8 = inflated.FindViewById<Button>(Resource.Id.button8);
                FPad9 = inflated.FindViewById<Button>(Resource.Id.button9);
                FPadA = inflated.FindViewById<Button>(Resource.Id.buttonA);
                FPadB = inflated.FindViewById<Button>(Resource.Id.buttonB);
                FPadC = inflated.FindViewById<Button>(Resource.Id.buttonC);
                FPadD = inflated.FindViewById<Button>(Resource.Id.buttonD);
                FPadE = inflated.FindViewById<Button>(Resource.Id.buttonE);
                FPadF = inflated.FindViewById<Button>(Resource.Id.buttonF);
                FPadPlus = inflated.FindViewById<ImageButton>(Resource.Id.buttonPlus);
                FPadMinus = inflated.FindViewById<ImageButton>(Resource.Id.buttonMinus);
                FPadBS = inflated.FindViewById<ImageButton>(Resource.Id.buttonBS);
                FPadOK = inflated.FindViewById<ImageButton>(Resource.Id.buttonOK);

                FPad0.Click += FPad0_Click;
                FPad1.Click += FPad1_Click;
                FPad2.Click += FPad2_Click;
                FPad3.Click += FPad3_Click;
                FPad4.Click += FPad4_Click;
                FPad5.Click += FPad5_Click;
                FPad6.Click += FPad6_Click;
                FPad7.Click += FPad7_Click;
                FPad8.Click += FPad8_Click;
                FPad9.Click += FPad9_Click;

                FPadA.Click += FPadA_Click;
                FPadB.Click += FPadB_Click;
                FPadC.Click += FPadC_Click;
                FPadD.Click += FPadD_Click;
                FPadE.Click += FPadE_Click;
                FPadF.Click += FPadF_Click;

                FPadPlus.Click += FPadPlus_Click;
                FPadMinus.Click += FPadMinus_Click;
                FPadBS.Click += FPadBS_Click;
                FPadOK.Click += FPadOK_Click;
            }
        }

        /// <summary>
        /// カラーサンプル取得ダイアログを開く
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FBtnColorSample_Click(object sender, EventArgs e)
        {
            // A single sample picker dialog is kept on Global and reused across visits.
            var csp = ((Global)Application).FColorSamplePicker;
            if (csp == null)
            {
                csp = new ColorSamplePicker();
                ((Global)Application).FColorSamplePicker = csp;
            }
            using(Bundle args = new Bundle())
            {
                // Any exception from recording the history or showing the dialog is ignored,
                // leaving the screen as it was.
                try
                {
                    //編集履歴を保存しておく
                    LMZaColor.Push(Application as Global, FColors, FHistoryPositionText);

                    args.PutString("dummy", "");//ダミーの初期データ
                    csp.Arguments = args;
                    csp.Show(SupportFragmentManager, "ColorSampleDialog");
                }
                catch { }

            }
            return;
        }

        private void FBtnLVList_Click(object sender, EventArgs e) //配色部位選択
        {
            // The parts dialog is likewise stored on Global and reused.
            var partsSelector = ((Global)Application).FColorPartsDialog;
            if (partsSelector == null)
            {
                partsSelector = new ColorPartsSelector();
                ((Global)Application).FColorPartsDialog = partsSelector;
            }
            // The bundle from MakeBandle carries the pattern and the shadow flag. The selected
            // part's number and name are added, read through the checked list position, and any
            // exception from showing the dialog is ignored.
            using (Bundle args = LMZaColor.MakeBandle(FColors, FShadow))
            {
                args.PutInt("ColorPatternNo", (int)FList[FListView.CheckedItemPosition].PatternNo);
                args.PutString("ColorPatternName", FList[FListView.CheckedItemPosition].EntryName);
                try
                {
                    partsSelector.Arguments = args;
                    partsSelector.Show(SupportFragmentManager, "ColorSelector");
                }
                catch { }
            }
        }

        private void FBtnPatternList_Click(object sender, EventArgs e) //現在の編集中設定状態を保存しておく
        {
            LMZaColor.Save(FColors);
            // The current pattern is saved before the dialog opens. The dialog then gets the
            // pattern's preference string and the button display flag, and any exception from
            // showing it is ignored.
            var colorSettingDialog = ((Global)Application).FColorSettingDialog;
            if (colorSettingDialog == null)
            {
                colorSettingDialog = new ColorSettingDialog();
                ((Global)Application).FColorSettingDialog = colorSettingDialog;
            }
            using (Bundle args = new Bundle())
            {
                try
                {
                    args.PutString("ColorSetting", LMZaColor.GetPreferenceString(FColors));
                    colorSettingDialog.Arguments = args;
                    colorSettingDialog.DisplayButton = true;
                    colorSettingDialog.Show(SupportFragmentManager, "ColorSettingDialog");
                }
                catch { }
            }
        }

        /// <summary>
        /// OKボタンで編集内容を保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FBtnOK_Click(object sender, EventArgs e)
        {
            // The pattern's preference string becomes the stored pattern and the input base is
            // kept; both are committed synchronously before the pattern is saved and the screen
            // closes.
            string PatternIDString = LMZaColor.GetPreferenceString(FColors);
            ISharedPreferencesEditor pe = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this).Edit();
            pe.PutString("key_ColorPattern", PatternIDString);
            pe.PutString("ColorInputType", FInputType);
            pe.Commit();

            LMZaColor.Save(FColors);
            this.Finish();
        }

        /// <summary>
        /// Leaves without writing preferences or saving the pattern, though OnPause still stores
        /// the part, slot and bank in Global.
        /// </summary>
        private void FBtnBack_Click(object sender, EventArgs e)
        {
            this.Finish();
        }

        /// <summary>
        /// Redraws the preview of every part from FColors, and is used whenever the whole pattern
        /// changes.
        /// </summary>
        private void ChangeColor()
        {
            UpdateSampleColor(LMZaColor.ColorSet.PanelBack);
            UpdateSampleColor(LMZaColor.ColorSet.PanelTitle);
            UpdateSampleColor(LMZaColor.ColorSet.PanelFore);
            UpdateSampleColor(LMZaColor.ColorSet.Seekbar);
            UpdateSampleColor(LMZaColor.ColorSet.ImgButton);
            UpdateSampleColor(LMZaColor.ColorSet.Selector);
            UpdateSampleColor(LMZaColor.ColorSet.Led);
            UpdateSampleColor(LMZaColor.ColorSet.SelectorText);
            UpdateSampleColor(LMZaColor.ColorSet.MonoLed);
            UpdateSampleColor(LMZaColor.ColorSet.TabIndicator);
        }

        /// <summary>
        /// On finger up, the x position picks one of three PanelBack slots by thirds of the
        /// spectrum view's width. With a width of 900, x below 300 picks slot 0, below 600 picks
        /// slot 1, and anything else picks slot 2.
        /// </summary>
        private void FPanelBK_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == Android.Views.MotionEventActions.Up)
            {
                float Ax = e.Event.GetX();
                if (Ax < FSpeana.Width / 3)
                {
                    SamplePartsClick(LMZaColor.ColorSet.PanelBack, 0);
                }
                else if (Ax < (FSpeana.Width / 3 * 2))
                {
                    SamplePartsClick(LMZaColor.ColorSet.PanelBack, 1);
                }
                else
                {
                    SamplePartsClick(LMZaColor.ColorSet.PanelBack, 2);
                }
            }
        }

        /// <summary>
        /// Preview taps select a part. The default slot -1 keeps the focused slot if that part is
        /// already selected, and picks slot 0 otherwise.
        /// </summary>
        private void FPanelTitle_Click(object sender, EventArgs e)
        {
            SamplePartsClick(LMZaColor.ColorSet.PanelTitle);
        }

        /// <summary>
        /// The fore, time and duration texts share one part, so one handler serves all three.
        /// </summary>
        private void FForeColor_Click(object sender, EventArgs e)
        {
            SamplePartsClick(LMZaColor.ColorSet.PanelFore);
        }

        private void FSeek_Click(object sender, EventArgs e)
        {
            SamplePartsClick(LMZaColor.ColorSet.Seekbar);
        }

        /// <summary>
        /// Each tap flips the preview button's on state. The ImgButton part is then selected and
        /// redrawn, so the switch layer matching the new state shows.
        /// </summary>
        private void FBtnSample_Click(object sender, EventArgs e)
        {
            FButtonOn = !FButtonOn;
            SamplePartsClick(LMZaColor.ColorSet.ImgButton);
            UpdateSampleColor(LMZaColor.ColorSet.ImgButton);
        }

        /// <summary>
        /// Selector areas map to fixed slots: back is slot 1, button back slot 2 and the tabs slot
        /// 0, while the info area's slot 3 is chosen in FInfoArea_Touch.
        /// </summary>
        private void FSelectorBack_Click(object sender, EventArgs e)
        {
            SamplePartsClick(LMZaColor.ColorSet.Selector, 1);
        }

        private void FSelectorButtonBack_Click(object sender, EventArgs e)
        {
            SamplePartsClick(LMZaColor.ColorSet.Selector, 2);
        }

        /// <summary>
        /// Selector text items map to fixed slots: title 0, attribute 1, directory 2, focused title
        /// 3, focused tab 4 and info text 5.
        /// </summary>
        private void FTabFocused_Click(object sender, EventArgs e)
        {
            SamplePartsClick(LMZaColor.ColorSet.SelectorText, 4);
        }

        private void FTab_Click(object sender, EventArgs e)
        {
            SamplePartsClick(LMZaColor.ColorSet.Selector, 0);
        }

        private void FTabIndicator_Click(object sender, EventArgs e)
        {
            SamplePartsClick(LMZaColor.ColorSet.TabIndicator);
        }

        /// <summary>
        /// On finger up, the left half of the spectrum preview selects MonoLed and the right half
        /// selects Led.
        /// </summary>
        private void FAreaVisualizer_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == Android.Views.MotionEventActions.Up)
            {
                if (e.Event.GetX() < (FSpeana.Width / 2))
                {
                    SamplePartsClick(LMZaColor.ColorSet.MonoLed);
                }
                else
                {
                    SamplePartsClick(LMZaColor.ColorSet.Led);
                }
            }
        }

        /// <summary>
        /// Measures the info text with a paint at the view's text size. A tap left of the text's
        /// drawn width selects the info text colour; a tap beyond it selects the info area
        /// background.
        /// </summary>
        private void FInfoArea_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == Android.Views.MotionEventActions.Up)
            {
                float A = e.Event.GetX();
                using (Android.Graphics.Paint p = new Android.Graphics.Paint())
                {
                    p.TextSize = FInfoArea.TextSize;
                    float TxtWidth = p.MeasureText(FInfoArea.Text);

                    if (A < TxtWidth)
                    {
                        SamplePartsClick(LMZaColor.ColorSet.SelectorText, 5);
                    }
                    else
                    {
                        SamplePartsClick(LMZaColor.ColorSet.Selector, 3);
                    }
                }
            }
        }

        private void FDirectory_Click(object sender, EventArgs e)
        {
            SamplePartsClick(LMZaColor.ColorSet.SelectorText, 2);
        }

        private void FSelectorTitle_Click(object sender, EventArgs e)
        {
            SamplePartsClick(LMZaColor.ColorSet.SelectorText, 0);
        }

        private void FSelectorTitleFocused_Click(object sender, EventArgs e)
        {
            SamplePartsClick(LMZaColor.ColorSet.SelectorText, 3);
        }

        private void FSelectorAttribute_Click(object sender, EventArgs e)
        {
            SamplePartsClick(LMZaColor.ColorSet.SelectorText, 1);
        }

        /// <summary>
        /// Selects a part and a slot. The palette is refilled for the new part first, so the slot
        /// colour read afterwards belongs to it. An explicit no is used as given, while -1 keeps
        /// the focused slot for an unchanged part and picks slot 0 for a new one. With dopush
        /// false, as for undo, redo and dialog results, no history entry is made. FType is updated
        /// last because the slot choice compares against its old value.
        /// </summary>
        private void SamplePartsClick(LMZaColor.ColorSet type, int no = -1, bool dopush = true)
        {
            SelectColorSet(type);

            // A part missing from FList stops after the palette refill. Otherwise the list item is
            // checked and scrolled into view, so the list follows taps on the preview.
            int index = FList.FindIndex(m => m.PatternNo == type);
            if (index < 0) return;
            FListView.SetItemChecked(index, true);
            FListView.SetSelection(index);

            int wk = no;
            if (FType == type)
            {
                if (no == -1) wk = FPaletteCurrent;
            }
            else
            {
                if (no == -1) wk = 0;
            }

            //新規に配色を選択した場合は履歴を残しておく
            if (dopush) LMZaColor.Push(Application as Global, FColors, FHistoryPositionText);


            // SetPaletteFocus also refreshes the edit fields; the picker then shows the slot
            // colour.
            SetPaletteFocus(wk);
            FColorPicker.setColor(FPaletColor[wk]);
            FType = type;
        }

        /// <summary>
        /// Copies the focused palette slot into the focused bank slot and redraws that bank slot.
        /// </summary>
        private void FBtnPtoB_Click(object sender, EventArgs e)
        {
            FBankColor[FBankCurrent] = FPaletColor[FPaletteCurrent];
            SetBankColor(FBankCurrent);
        }

        /// <summary>
        /// Copies palette slots into the bank in order, stopping at the first disabled slot. Bank
        /// slots beyond the part's colour count keep their old colours.
        /// </summary>
        private void FBtnPtoBall_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < FBankColor.Length; i++)
            {
                if (GetPaletView(i).Disabled) break;
                FBankColor[i] = FPaletColor[i];
                SetBankColor(i);
            }
        }

        /// <summary>
        /// Shows a bank colour and labels it with the full ARGB value. The int of an opaque colour
        /// is negative, and X8 still prints eight digits such as FF112233.
        /// </summary>
        private void SetBankColor(int i)
        {
            ColorPaletteView view = GetBankView(i);
            view.SetColor(FBankColor[i]);
            view.Invalidate();
            GetBankText(i).Text = "#" + ((int)FBankColor[i]).ToString("X8");
        }

        /// <summary>
        /// Sends the focused bank colour to the picker; the bank itself is unchanged.
        /// </summary>
        private void FBtnBtoP_Click(object sender, EventArgs e)
        {
            FColorPicker.setColor(FBankColor[FBankCurrent], true);
        }

        /// <summary>
        /// Copies bank colours into the selected part slot by slot until the first disabled slot,
        /// writing both FPaletColor and the array returned by getTypeColors. The palette and
        /// preview are then redrawn and the picker moves to the focused slot. LED alpha stays
        /// opaque: every MonoLed slot, and every Led slot except the last (index 5), is forced to
        /// 255.
        /// </summary>
        private void FBtnBtoPall_Click(object sender, EventArgs e)
        {
            LMZaColor.ColorSet type = FList[FListView.CheckedItemPosition].PatternNo;
            uint[] Array = getTypeColors(type);
            for (int i = 0; i < FBankColor.Length; i++)
            {
                if (GetPaletView(i).Disabled) break;
                var col = FBankColor[i];
                if (type == LMZaColor.ColorSet.MonoLed)
                {
                    col.A = 255;//アルファ固定
                }
                else
                {
                    if (type == LMZaColor.ColorSet.Led)
                    {
                        if (i != (FBankColor.Length - 1)) col.A = 255;//アルファ固定
                    }
                }
                FPaletColor[i] = col;
                Array[i] = (uint)col.ToArgb();
            }
            UpdatePaletColor(type);
            UpdateSampleColor(type);

            FColorPicker.setColor(FPaletColor[FPaletteCurrent], false);
        }

        /// <summary>
        /// 配色部位リストのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ((ColorPattenrEditorListViewAdapter)FListView.Adapter).NotifyDataSetChanged();
            // Choosing a part from the list refills the palette. The same part keeps its focused
            // slot, while a different part starts at slot 0, and PaletClick flashes that slot's
            // preview and records history. FType is set afterwards because the choice compares
            // against the old part.
            var type = FList[e.Position].PatternNo;
            SelectColorSet(type);

            if (type == FType)
            {
                PaletClick(FPaletteCurrent);
            }
            else
            {
                PaletClick(0);
            }
            FType = type;
        }


        /// <summary>
        /// Selecting a part here means loading its colours into the palette.
        /// </summary>
        private void SelectColorSet(LMZaColor.ColorSet type)
        {
            UpdatePaletColor(type);
        }

        /// <summary>
        /// Applies the pattern's colours for one part to its preview views. Text parts also get
        /// shadow colours when FShadow is on, and the LED parts set the spectrum view's properties
        /// and redraw it.
        /// </summary>
        private void UpdateSampleColor(LMZaColor.ColorSet type)
        {
            switch (type)
            {
                case LMZaColor.ColorSet.PanelBack:
                    FPanelBG_GD.SetColors(FColors.IntPanelBack);
                    break;
                case LMZaColor.ColorSet.PanelTitle:
                    FPanelTitle.SetTextColor(FColors.ColorPanelTitle);
                    if (FShadow) Common.SetTextShadow(FPanelTitle, FColors.ColorPanelTitleShadow);
                    break;
                case LMZaColor.ColorSet.PanelFore:
                    FPanelFore.SetTextColor(FColors.ColorPanelFore);
                    FPanelTime.SetTextColor(FColors.ColorPanelFore);
                    FPanelDuration.SetTextColor(FColors.ColorPanelFore);
                    if (FShadow)
                    {
                        Common.SetTextShadow(FPanelFore, FColors.ColorPanelForeShadow);
                        Common.SetTextShadow(FPanelTime, FColors.ColorPanelForeShadow);
                        Common.SetTextShadow(FPanelDuration, FColors.ColorPanelForeShadow);
                    }
                    break;
                case LMZaColor.ColorSet.Seekbar:
                    FSeekLeft_GD.SetColors(FColors.IntSeekBarLeft);
                    FSeekThumb_GD.SetColors(FColors.IntSeekBarThumb);
                    FSeekRight_GD.SetColors(FColors.IntSeekBarRight);
                    break;
                case LMZaColor.ColorSet.Led:
                    FSpeana.LED_Back = FColors.ColorLEDBack;
                    FSpeana.LED_On = FColors.ColorLEDOn;
                    FSpeana.LED_On2 = FColors.ColorLEDOn2;
                    FSpeana.LED_On3 = FColors.ColorLEDOn3;
                    FSpeana.LED_Off = FColors.ColorLEDOff;
                    FSpeana.LED_Peak = FColors.ColorLEDPeak;
                    FSpeana.Invalidate();
                    break;
                case LMZaColor.ColorSet.MonoLed:
                    FSpeana.LED_Fore = FColors.ColorMonoLED;

                    FSpeana.LED_MonoOn2 = FColors.ColorMonoLEDOn2;
                    FSpeana.LED_MonoOn3 = FColors.ColorMonoLEDOn3;
                    FSpeana.LED_MonoPeak = FColors.ColorMonoLEDPeak;
                    FSpeana.Invalidate();
                    break;
                case LMZaColor.ColorSet.Selector:
                    FSelectorView.SetBackgroundColor(FColors.ColorSelectorBack);
                    FSelectorButtonBack.SetBackgroundColor(FColors.ColorSelectorButtonBack);
                    FTabView.SetBackgroundColor(FColors.ColorTab);
                    FInfoArea.SetBackgroundColor(FColors.ColorInfoArea);
                    FSelectorDivider.SetBackgroundColor(FColors.ColorSelectorDivider);
                    break;
                case LMZaColor.ColorSet.ImgButton:
                    // From Lollipop on, the button shape gets a colour state list built from
                    // LMZaColor.ButtonState and the first two button colours. Earlier versions get
                    // a new pressed/unpressed StateListDrawable built from the two shape
                    // drawables.
                    if ((int)(Build.VERSION.SdkInt) >= (int)Android.OS.BuildVersionCodes.Lollipop)
                    {
                        int[] AColors = new int[2];
                        AColors[0] = FColors.IntButton[0];
                        AColors[1] = FColors.IntButton[1];
                        using (ColorStateList colorStateList = new ColorStateList(LMZaColor.ButtonState, AColors))
                        {
                            FBtnSample_GD.SetColor(colorStateList);
                        }
                    }
                    else
                    {
                        FBtnSample_GD.SetColor((int)FColors.ColorButton);
                        FBtnSample_GD2.SetColor((int)FColors.ColorButtonPressed);
                        using (StateListDrawable state = new StateListDrawable())
                        {
                            state.AddState(new int[] { -global::Android.Resource.Attribute.StatePressed }, FBtnSample_GD);
                            state.AddState(new int[] { global::Android.Resource.Attribute.StatePressed }, FBtnSample_GD2);
                            FBtnSample.Background = state;
                        }
                    }

                    
                    // SrcIn keeps each icon's shape and fills its pixels with the given colour.
                    FBtnImageSampleBase.SetColorFilter(FColors.ColorButtonFore, PorterDuff.Mode.SrcIn);
                    FBtnImageSwitchOn.SetColorFilter(FColors.ColorButtonOn, PorterDuff.Mode.SrcIn);
                    FBtnImageSwitchOff.SetColorFilter(FColors.ColorButtonOff, PorterDuff.Mode.SrcIn);

                    // The image is set again so the layer stack for the current on state is shown.
                    if (FButtonOn) FBtnSample.SetImageDrawable(FBtnImageSampleOn);
                    else FBtnSample.SetImageDrawable(FBtnImageSampleOff);
                    break;
                case LMZaColor.ColorSet.TabIndicator:
                    FTabIndicator.SetBackgroundColor(FColors.ColorTabIndicator);
                    break;
                case LMZaColor.ColorSet.SelectorText:
                    FDirectory.SetTextColor(FColors.ColorDirectory);
                    FSelectorTitle.SetTextColor(FColors.ColorTitle);
                    FSelectorTitleFocused.SetTextColor(FColors.ColorTitleFocused);
                    FSelectorAttribute.SetTextColor(FColors.ColorAttribute);
                    FInfoArea.SetTextColor(FColors.ColorInfoText);
                    FTabFocused.SetTextColor(FColors.ColorTabText);
                    break;
            }
        }

        /// <summary>
        /// 配色部位の色取得
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private uint[] getTypeColors(LMZaColor.ColorSet type)
        {
            // Returns the pattern's array for the part, or null for values not listed here.
            // OnColorChange and FBtnBtoPall write into the returned array.
            uint[] Array = null;
            switch (type)
            {
                case LMZaColor.ColorSet.PanelBack:
                    Array = FColors.PanelBack;
                    break;
                case LMZaColor.ColorSet.PanelTitle:
                    Array = FColors.PanelTitle;
                    break;
                case LMZaColor.ColorSet.PanelFore:
                    Array = FColors.PanelFore;
                    break;
                case LMZaColor.ColorSet.Seekbar:
                    Array = FColors.Seekbar;
                    break;
                case LMZaColor.ColorSet.Led:
                    Array = FColors.Led;
                    break;
                case LMZaColor.ColorSet.Selector:
                    Array = FColors.Selector;
                    break;
                case LMZaColor.ColorSet.ImgButton:
                    Array = FColors.Button;
                    break;
                case LMZaColor.ColorSet.TabIndicator:
                    Array = FColors.TabIndicator;
                    break;
                case LMZaColor.ColorSet.SelectorText:
                    Array = FColors.SelectorText;
                    break;
                case LMZaColor.ColorSet.MonoLed:
                    Array = FColors.MonoLED;
                    break;
            }
            return Array;
        }
        /// <summary>
        /// パレットの色を更新
        /// </summary>
        /// <param name="type"></param>
        private void UpdatePaletColor(LMZaColor.ColorSet type)
        {
            // A part with no array leaves the palette unchanged.
            uint[] Array = getTypeColors(type);
            if (Array == null) return;

            // All six slots are refreshed: slots within the part's array take its colours and are
            // enabled, and the rest become 0 and are disabled. A part with four colours leaves
            // slots 4 and 5 disabled and labelled #00000000.
            for (int i = 0; i < 6; i++)
            {
                ColorPaletteView view = GetPaletView(i);
                if (i < Array.Length)
                {
                    FPaletColor[i] = new Android.Graphics.Color((int)Array[i]);
                    view.Disabled = false;
                }
                else
                {
                    FPaletColor[i] = new Android.Graphics.Color(0);
                    view.Disabled = true;
                }
                view.SetColor(FPaletColor[i]);
                GetPaletText(i).Text = "#" + ((int)FPaletColor[i]).ToString("X8");
            }
        }

        /// <summary>
        /// Maps an index of 0 to 5 to the matching palette view; the next three lookups do the same
        /// for palette labels, bank views and bank labels, and every other index gives null.
        /// </summary>
        private ColorPaletteView GetPaletView(int no)
        {
            ColorPaletteView ret = null;
            switch (no)
            {
                case 0:
                    ret = FPalet1;
                    break;
                case 1:
                    ret = FPalet2;
                    break;
                case 2:
                    ret = FPalet3;
                    break;
                case 3:
                    ret = FPalet4;
                    break;
                case 4:
                    ret = FPalet5;
                    break;
                case 5:
                    ret = FPalet6;
                    break;
            }
            return ret;
        }

        private TextView GetPaletText(int no)
        {
            TextView ret = null;
            switch (no)
            {
                case 0:
                    ret = FColorPalet1;
                    break;
                case 1:
                    ret = FColorPalet2;
                    break;
                case 2:
                    ret = FColorPalet3;
                    break;
                case 3:
                    ret = FColorPalet4;
                    break;
                case 4:
                    ret = FColorPalet5;
                    break;
                case 5:
                    ret = FColorPalet6;
                    break;
            }
            return ret;
        }

        private ColorPaletteView GetBankView(int no)
        {
            ColorPaletteView ret = null;
            switch (no)
            {
                case 0:
                    ret = FBank1;
                    break;
                case 1:
                    ret = FBank2;
                    break;
                case 2:
                    ret = FBank3;
                    break;
                case 3:
                    ret = FBank4;
                    break;
                case 4:
                    ret = FBank5;
                    break;
                case 5:
                    ret = FBank6;
                    break;
            }
            return ret;
        }

        private TextView GetBankText(int no)
        {
            TextView ret = null;
            switch (no)
            {
                case 0:
                    ret = FColorBank1;
                    break;
                case 1:
                    ret = FColorBank2;
                    break;
                case 2:
                    ret = FColorBank3;
                    break;
                case 3:
                    ret = FColorBank4;
                    break;
                case 4:
                    ret = FColorBank5;
                    break;
                case 5:
                    ret = FColorBank6;
                    break;
            }
            return ret;
        }


        /// <summary>
        /// Called by the picker when its colour changes. The colour is written into the selected
        /// part's array at the focused slot, and then the preview, palette and fields are
        /// refreshed. For MonoLed, and for Led except slot 5, alpha is forced to 255 and the opaque
        /// colour is handed back to the picker.
        /// </summary>
        public void OnColorChange(int newColor)
        {
            LMZaColor.ColorSet type = FList[FListView.CheckedItemPosition].PatternNo;
            uint[] Array = getTypeColors(type);

            //Led/MonoLedはカラーピッカー側のアルファ値を固定化
            if ((type == LMZaColor.ColorSet.MonoLed) ||
                ((type == LMZaColor.ColorSet.Led) && (FPaletteCurrent != 5)))
            {
                var col = new Android.Graphics.Color(newColor);
                col.A = 255;//アルファ固定
                newColor = col.ToArgb();
                FColorPicker.setColor(col, false);
            }
            if (FPaletteCurrent <= Array.Length)
            {
                Array[FPaletteCurrent] = (uint)newColor;
            }
            UpdateSampleColor(type);
            // UpdatePaletColor runs after the write, so FPaletColor and its labels show the new
            // value.
            UpdatePaletColor(type);
            UpdateEditColor(newColor);
        }

        /// <summary>
        /// Moves focus from the old palette view to the new one and refreshes the edit fields from
        /// the new slot's colour. The index must be 0 to 5.
        /// </summary>
        private void SetPaletteFocus(int index)
        {
            GetPaletView(FPaletteCurrent).Focused = false;
            FPaletteCurrent = index;
            GetPaletView(FPaletteCurrent).Focused = true;
            UpdateEditColor((int)(FPaletColor[index]));
        }

        /// <summary>
        /// Moving bank focus only changes the highlighting; nothing is copied.
        /// </summary>
        private void SetBankFocus(int index)
        {
            GetBankView(FBankCurrent).Focused = false;
            FBankCurrent = index;
            GetBankView(FBankCurrent).Focused = true;
        }

        private void FPalet1_Click(object sender, EventArgs e)
        {
            PaletClick(0);
        }

        private void FPalet2_Click(object sender, EventArgs e)
        {
            PaletClick(1);
        }

        private void FPalet3_Click(object sender, EventArgs e)
        {
            PaletClick(2);
        }

        private void FPalet4_Click(object sender, EventArgs e)
        {
            PaletClick(3);
        }

        private void FPalet5_Click(object sender, EventArgs e)
        {
            PaletClick(4);
        }

        private void FPalet6_Click(object sender, EventArgs e)
        {
            PaletClick(5);
        }

        /// <summary>
        /// Focuses a palette slot, and ignores slots that are disabled. Otherwise the part's
        /// preview widget for the slot is flashed, a history entry is recorded, focus moves, and
        /// the picker takes the slot colour.
        /// </summary>
        private void PaletClick(int index)
        {
            if (GetPaletView(index).Disabled) return;

            LMZaColor.ColorSet type = FList[FListView.CheckedItemPosition].PatternNo;
            Java.Lang.Object widget = GetCurrentWiget(index);
            if (widget != null)
            {
                // TextViews blink their text, except Selector ones such as the info area, which
                // flash their background from white. Title and fore texts blink with slot 0's
                // colour whichever slot was chosen.
                if (widget is TextView)
                {
                    if (type == LMZaColor.ColorSet.Selector)
                    {
                        FlashBG(widget as Android.Views.View, Android.Graphics.Color.White, FPaletColor[index]);
                    }
                    else if (type == LMZaColor.ColorSet.PanelTitle ||
                        type == LMZaColor.ColorSet.PanelFore)
                    {
                        BlinkText((TextView)widget, FPaletColor[0]);
                    }
                    else
                    {
                        BlinkText((TextView)widget, FPaletColor[index]);
                    }
                }
                else if (widget is SpeanaSampleView)
                {
                    MarkVis(widget as SpeanaSampleView, type, index);
                }
                else if (widget is ImageButton)
                {
                    FlashBtn(index);
                }
                else if (widget is Android.Views.View)
                {
                    // Selector slot 5 flashes the selector view from its own colour to slot 1's,
                    // since both slots use that view. Other plain views flash from white to the
                    // slot colour.
                    if ((type == LMZaColor.ColorSet.Selector) && (index == 5))
                    {
                        FlashBG((Android.Views.View)widget, FPaletColor[index], FPaletColor[1]);
                    }
                    else
                    {
                        FlashBG((Android.Views.View)widget, Android.Graphics.Color.White, FPaletColor[index]);
                    }
                }
            }

            LMZaColor.Push(Application as Global, FColors, FHistoryPositionText);

            SetPaletteFocus(index);
            FColorPicker.setColor(FPaletColor[index]);
        }

        /// <summary>
        /// Finds the preview widget that shows a slot of the selected part, or null when none does.
        /// For PanelBack and Seekbar it also sets FAnimGradientType and FAnimGradientIndex, which
        /// GDFlash uses to replace one gradient stop.
        /// </summary>
        private Java.Lang.Object GetCurrentWiget(int index)
        {
            Java.Lang.Object ret = null;
            switch (FList[FListView.CheckedItemPosition].PatternNo)
            {
                case LMZaColor.ColorSet.PanelBack:
                    ret = FPanelBK;
                    FAnimGradientIndex = index;
                    FAnimGradientType = GradientType.Panel;
                    break;
                case LMZaColor.ColorSet.PanelTitle:
                    ret = FPanelTitle;
                    break;
                case LMZaColor.ColorSet.PanelFore:
                    ret = FPanelFore;
                    break;
                // Seek-bar slots pair onto the three gradients: 0 and 1 are stops 0 and 1 of the
                // left gradient, 2 and 3 those of the right, and 4 and 5 those of the thumb. Slot
                // 3, for example, animates stop 1 of the right part.
                case LMZaColor.ColorSet.Seekbar:
                    switch (index)
                    {
                        case 0:
                            FAnimGradientIndex = 0;
                            FAnimGradientType = GradientType.SeekLeft;
                            ret = FSeekLeftView;
                            break;
                        case 1:
                            FAnimGradientIndex = 1;
                            FAnimGradientType = GradientType.SeekLeft;
                            ret = FSeekLeftView;
                            break;
                        case 2:
                            FAnimGradientIndex = 0;
                            FAnimGradientType = GradientType.SeekRight;
                            ret = FSeekRightView;
                            break;
                        case 3:
                            FAnimGradientIndex = 1;
                            FAnimGradientType = GradientType.SeekRight;
                            ret = FSeekRightView;
                            break;
                        case 4:
                            FAnimGradientIndex = 0;
                            FAnimGradientType = GradientType.SeekThumb;
                            ret = FSeekThumbView;
                            break;
                        case 5:
                            FAnimGradientIndex = 1;
                            FAnimGradientType = GradientType.SeekThumb;
                            ret = FSeekThumbView;
                            break;
                        default:
                            break;
                    }
                    break;
                case LMZaColor.ColorSet.Led:
                case LMZaColor.ColorSet.MonoLed:
                    ret = FSpeana;
                    break;
                case LMZaColor.ColorSet.Selector:
                    // Slots 1 and 5 both point at the selector view, and PaletClick tells them
                    // apart.
                    switch (index)
                    {
                        case 0:
                            ret = FTabView;
                            break;
                        case 1:
                        case 5:
                            ret = FSelectorView;
                            break;
                        case 2:
                            ret = FSelectorButtonBack;
                            break;
                        case 3:
                            ret = FInfoArea;
                            break;
                        case 4:
                            ret = FSelectorDivider;
                            break;
                        default:
                            break;
                    }
                    break;
                case LMZaColor.ColorSet.ImgButton:
                    ret = FBtnSample;
                    break;
                case LMZaColor.ColorSet.TabIndicator:
                    ret = FTabIndicator;
                    break;
                case LMZaColor.ColorSet.SelectorText:
                    switch (index)
                    {
                        case 0:
                            ret = FSelectorTitle;
                            break;
                        case 1:
                            ret = FSelectorAttribute;
                            break;
                        case 2:
                            ret = FDirectory;
                            break;
                        case 3:
                            ret = FSelectorTitleFocused;
                            break;
                        case 4:
                            ret = FTabFocused;
                            break;
                        case 5:
                            ret = FInfoArea;
                            break;
                        default:
                            break;
                    }
                    break;
            }
            return ret;
        }

        private void FBank1_Click(object sender, EventArgs e)
        {
            BankClick(0);
        }

        private void FBank2_Click(object sender, EventArgs e)
        {
            BankClick(1);
        }

        private void FBank3_Click(object sender, EventArgs e)
        {
            BankClick(2);
        }

        private void FBank4_Click(object sender, EventArgs e)
        {
            BankClick(3);
        }

        private void FBank5_Click(object sender, EventArgs e)
        {
            BankClick(4);
        }

        private void FBank6_Click(object sender, EventArgs e)
        {
            BankClick(5);
        }

        /// <summary>
        /// Selecting a bank slot only moves its focus.
        /// </summary>
        private void BankClick(int index)
        {
            SetBankFocus(index);
        }

        /// <summary>
        /// Reapplies the panel background gradient from FColors.IntPanelBack.
        /// </summary>
        private void setColor()
        {
#pragma warning disable CS0618

            var array = FColors.IntPanelBack;
            (FPanelBK.Background as GradientDrawable).SetColors(array);
            GradientDrawable d = (GradientDrawable)FPanelBK.Background;
            d.SetColors(array);
#pragma warning restore CS0618

        }
        /// <summary>
        /// Kind of preview animation currently running; OnAnimationUpdate switches on it.
        /// </summary>
        enum AnimMode
        {
            TextBlink,
            BGFlash,
            GDFlash,
            MonoLCD,
            MonoLCDOn2,
            MonoLCDOn3,
            MonoLCDPeak,
            LedOn,
            LedOn2,
            LedOn3,
            LedPeak,
            LedOff,
            LedBack,
            Btn,
            BtnPress,
            BtnIcon,
            BtnSwitch,
        }
        /// <summary>
        /// Which gradient a GDFlash edits; GetCurrentWiget sets it.
        /// </summary>
        enum GradientType
        {
            Panel,
            SeekLeft,
            SeekThumb,
            SeekRight,
        }
        /// <summary>
        /// Shared animation state. Each flash sets the widget and mode before it starts, so the
        /// latest flash decides where OnAnimationUpdate writes its colour.
        /// </summary>
        private AnimMode FAnimMode;
        private Java.Lang.Object FAnimWidget;
        private int FAnimGradientIndex;
        private GradientType FAnimGradientType;


        /// <summary>
        /// Unhooks every handler wired in OnCreate and CreateInputPad, disposes the managed
        /// wrappers of views and drawables and clears the fields, then lets the base class finish.
        /// </summary>
        protected override void OnDestroy()
        {
            FBtnSample.Click -= FBtnSample_Click;
            FSeekLeftView.Click -= FSeek_Click;
            FSeekThumbView.Click -= FSeek_Click;
            FSeekRightView.Click -= FSeek_Click;
            FAreaVisualizer.Touch -= FAreaVisualizer_Touch;
            FPanelBK.Touch -= FPanelBK_Touch;
            FBtnLVList.Click -= FBtnLVList_Click;
            FBtnOK.Click -= FBtnOK_Click;
            FBtnBack.Click -= FBtnBack_Click;
            FPanelTitle.Click -= FPanelTitle_Click;
            FPanelFore.Click -= FForeColor_Click;
            FPanelTime.Click -= FForeColor_Click;
            FPanelDuration.Click -= FForeColor_Click;
            FBtnUndo.Click -= FBtnUndo_Click;
            FBtnRedo.Click -= FBtnRedo_Click;
            FDirectory.Click -= FDirectory_Click;
            FSelectorTitle.Click -= FSelectorTitle_Click;
            FSelectorTitleFocused.Click -= FSelectorTitleFocused_Click;
            FSelectorAttribute.Click -= FSelectorAttribute_Click;
            FSelectorBack.Click -= FSelectorBack_Click;
            FTabFocused.Click -= FTabFocused_Click;
            FTab1.Click -= FTab_Click;
            FTab2.Click -= FTab_Click;
            FTabIndicator.Click -= FTabIndicator_Click;
            FEditType.Click -= FEditType_Click;

            FEditColor.Click -= FEditColor_Click;
            FEditA.Click -= FEditA_Click;
            FEditR.Click -= FEditR_Click;
            FEditG.Click -= FEditG_Click;
            FEditB.Click -= FEditB_Click;
            FEditH.Click -= FEditH_Click;
            FEditS.Click -= FEditS_Click;
            FEditV.Click -= FEditV_Click;
            FInfoArea.Touch -= FInfoArea_Touch;

            FPalet1.Click -= FPalet1_Click;
            FPalet2.Click -= FPalet2_Click;
            FPalet3.Click -= FPalet3_Click;
            FPalet4.Click -= FPalet4_Click;
            FPalet5.Click -= FPalet5_Click;
            FPalet6.Click -= FPalet6_Click;

            FBank1.Click -= FBank1_Click;
            FBank2.Click -= FBank2_Click;
            FBank3.Click -= FBank3_Click;
            FBank4.Click -= FBank4_Click;
            FBank5.Click -= FBank5_Click;
            FBank6.Click -= FBank6_Click;

            FSelectorButtonBack.Click -= FSelectorButtonBack_Click;
            FBtnPatternList.Click -= FBtnPatternList_Click;
            FBtnPtoB.Click -= FBtnPtoB_Click;
            FBtnPtoBall.Click -= FBtnPtoBall_Click;
            FBtnBtoP.Click -= FBtnBtoP_Click;
            FBtnBtoPall.Click -= FBtnBtoPall_Click;
            FListView.ItemClick -= FListView_ItemClick;

            FPad0.Click -= FPad0_Click;
            FPad1.Click -= FPad1_Click;
            FPad2.Click -= FPad2_Click;
            FPad3.Click -= FPad3_Click;
            FPad4.Click -= FPad4_Click;
            FPad5.Click -= FPad5_Click;
            FPad6.Click -= FPad6_Click;
            FPad7.Click -= FPad7_Click;
            FPad8.Click -= FPad8_Click;
            FPad9.Click -= FPad9_Click;
            FPadA.Click -= FPadA_Click;
            FPadB.Click -= FPadB_Click;
            FPadC.Click -= FPadC_Click;
            FPadD.Click -= FPadD_Click;
            FPadE.Click -= FPadE_Click;
            FPadF.Click -= FPadF_Click;
            FPadPlus.Click -= FPadPlus_Click;
            FPadMinus.Click -= FPadMinus_Click;
            FPadBS.Click -= FPadBS_Click;
            FPadOK.Click -= FPadOK_Click;

            FBtnColorSample.Click -= FBtnColorSample_Click;

            FPanelBK?.Dispose();
            FPanelBK = null;
            FAreaVisualizer?.Dispose();
            FAreaVisualizer = null;
            FSpeana?.Dispose();
            FSpeana = null;
            FColorPicker?.Dispose();
            FColorPicker = null;
            FPalet1?.Dispose();
            FPalet1 = null;
            FPalet2?.Dispose();
            FPalet2 = null;
            FPalet3?.Dispose();
            FPalet3 = null;
            FPalet4?.Dispose();
            FPalet4 = null;
            FPalet5?.Dispose();
            FPalet5 = null;
            FPalet6?.Dispose();
            FPalet6 = null;
            FBank1?.Dispose();
            FBank1 = null;
            FBank2?.Dispose();
            FBank2 = null;
            FBank3?.Dispose();
            FBank3 = null;
            FBank4?.Dispose();
            FBank4 = null;
            FBank5?.Dispose();
            FBank5 = null;
            FBank6?.Dispose();
            FBank6 = null;
            FPanelBG_GD?.Dispose();
            FPanelBG_GD = null;
            FBtnLVList?.Dispose();
            FBtnLVList = null;
            FListView?.Dispose();
            FListView = null;
            FPanelTitle?.Dispose();
            FPanelTitle = null;
            FPanelFore?.Dispose();
            FPanelFore = null;
            FPanelTime?.Dispose();
            FPanelTime = null;
            FPanelDuration?.Dispose();
            FPanelDuration = null;
            FSeekLeftView?.Dispose();
            FSeekLeftView = null;
            FSeekRightView?.Dispose();
            FSeekRightView = null;
            FSeekThumbView?.Dispose();
            FSeekThumbView = null;
            FSeekLeft_GD?.Dispose();
            FSeekLeft_GD = null;
            FSeekRight_GD?.Dispose();
            FSeekRight_GD = null;
            FSeekThumb_GD?.Dispose();
            FSeekThumb_GD = null;
            FBtnSample?.Dispose();
            FBtnSample = null;
            FBtnSample_GD?.Dispose();
            FBtnSample_GD = null;
            FBtnSample_GD2?.Dispose();
            FBtnSample_GD2 = null;
            FSelectorView?.Dispose();
            FSelectorView = null;
            FSelectorBack?.Dispose();
            FSelectorBack = null;
            FSelectorButtonBack?.Dispose();
            FSelectorButtonBack = null;
            FTabView?.Dispose();
            FTabView = null;
            FSelectorDivider?.Dispose();
            FSelectorDivider = null;
            FTab1?.Dispose();
            FTab1 = null;
            FTab2?.Dispose();
            FTab2 = null;
            FTabFocused?.Dispose();
            FTabFocused = null;
            FInfoArea?.Dispose();
            FInfoArea = null;
            FDirectory?.Dispose();
            FDirectory = null;
            FSelectorTitle?.Dispose();
            FSelectorTitle = null;
            FSelectorTitleFocused?.Dispose();
            FSelectorTitleFocused = null;
            FSelectorAttribute?.Dispose();
            FSelectorAttribute = null;
            FTabIndicator?.Dispose();
            FTabIndicator = null;
            FBtnPtoB?.Dispose();
            FBtnPtoB = null;
            FBtnPtoBall?.Dispose();
            FBtnPtoBall = null;
            FBtnBtoP?.Dispose();
            FBtnBtoP = null;
            FBtnBtoPall?.Dispose();
            FBtnBtoPall = null;
            FBtnImageSampleBase?.Dispose();
            FBtnImageSampleBase = null;
            FBtnImageSwitchOff?.Dispose();
            FBtnImageSwitchOff = null;
            FBtnImageSwitchOn?.Dispose();
            FBtnImageSwitchOn = null;
            FBtnImageSampleOn?.Dispose();
            FBtnImageSampleOn = null;
            FBtnImageSampleOff?.Dispose();
            FBtnImageSampleOff = null;
            FBtnPatternList?.Dispose();
            FBtnPatternList = null;
            FBtnOK?.Dispose();
            FBtnOK = null;
            FBtnBack?.Dispose();
            FBtnBack = null;
            FColorPalet1?.Dispose();
            FColorPalet1 = null;
            FColorPalet2?.Dispose();
            FColorPalet2 = null;
            FColorPalet3?.Dispose();
            FColorPalet3 = null;
            FColorPalet4?.Dispose();
            FColorPalet4 = null;
            FColorPalet5?.Dispose();
            FColorPalet5 = null;
            FColorPalet6?.Dispose();
            FColorPalet6 = null;
            FColorBank1?.Dispose();
            FColorBank1 = null;
            FColorBank2?.Dispose();
            FColorBank2 = null;
            FColorBank3?.Dispose();
            FColorBank3 = null;
            FColorBank4?.Dispose();
            FColorBank4 = null;
            FColorBank5?.Dispose();
            FColorBank5 = null;
            FColorBank6?.Dispose();
            FColorBank6 = null;
            FEditColor?.Dispose();
            FEditColor = null;
            FEditA?.Dispose();
            FEditA = null;
            FEditR?.Dispose();
            FEditR = null;
            FEditG?.Dispose();
            FEditG = null;
            FEditB?.Dispose();
            FEditB = null;
            FEditH?.Dispose();
            FEditH = null;
            FEditS?.Dispose();
            FEditS = null;
            FEditV?.Dispose();
            FEditV = null;
            FEditType?.Dispose();
            FEditType = null;
            FPad0?.Dispose();
            FPad0 = null;
            FPad1?.Dispose();
            FPad1 = null;
            FPad2?.Dispose();
            FPad2 = null;
            FPad3?.Dispose();
            FPad3 = null;
            FPad4?.Dispose();
            FPad4 = null;
            FPad5?.Dispose();
            FPad5 = null;
            FPad6?.Dispose();
            FPad6 = null;
            FPad7?.Dispose();
            FPad7 = null;
            FPad8?.Dispose();
            FPad8 = null;
            FPad9?.Dispose();
            FPad9 = null;
            FPadA?.Dispose();
            FPadA = null;
            FPadB?.Dispose();
            FPadB = null;
            FPadC?.Dispose();
            FPadC = null;
            FPadD?.Dispose();
            FPadD = null;
            FPadE?.Dispose();
            FPadE = null;
            FPadF?.Dispose();
            FPadF = null;
            FPadPlus?.Dispose();
            FPadPlus = null;
            FPadMinus?.Dispose();
            FPadMinus = null;
            FPadBS?.Dispose();
            FPadBS = null;
            FPadOK?.Dispose();
            FPadOK = null;
            FBtnUndo?.Dispose();
            FBtnUndo = null;
            FBtnRedo?.Dispose();
            FBtnRedo = null;
            FHistoryPositionText?.Dispose();
            FHistoryPositionText = null;
            FInputPadPopup?.Dispose();
            FInputPadPopup = null;
            FRootView?.Dispose();
            FRootView = null;
            FInputView?.Dispose();
            FInputView = null;
            FBtnColorSample?.Dispose();
            FBtnColorSample = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Stores the selected part, the focused slot and the bank colours in Global, where
        /// OnCreate reads them to restore the screen on the next visit.
        /// </summary>
        protected override void OnPause()
        {
            ((Global)Application).FPrevColorSet = FType;
            ((Global)Application).FPrevColorPalet = FPaletteCurrent;
            // Bank colours are copied slot by slot into Global's array.
            for (int i = 0; i < FBankColor.Length; i++)
            {
                ((Global)Application).FBankPalet[i] = FBankColor[i];
            }

            base.OnPause();
        }

        /// <summary>
        /// Animates the text colour from 0 (fully transparent) to endColor over 150 ms. RepeatCount
        /// 1 plays it twice, giving a short blink.
        /// </summary>
        private void BlinkText(TextView view, Android.Graphics.Color endColor)
        {
            FAnimWidget = view;
            using (ValueAnimator anim = new ValueAnimator())
            {
                using (ArgbEvaluator evaluator = new ArgbEvaluator())
                {
                    FAnimMode = AnimMode.TextBlink;
                    anim.SetIntValues(0, (int)endColor);
                    anim.SetEvaluator(evaluator);
                    anim.AddUpdateListener(this);
                    anim.SetDuration(150);
                    anim.RepeatCount = 1;
                    anim.Start();
                }
            }
        }

        /// <summary>
        /// Flashes one element of the preview button, chosen by slot, over 250 ms. Slot 0 flashes
        /// the background from opaque white (-1) to button colour 0, slot 1 from button colour 1 to
        /// colour 0, and slot 2 the icon. Slots 3 and 4 flash the switch overlay towards colour 4
        /// when FButtonOn is set and colour 3 otherwise; any other slot returns without animating.
        /// </summary>
        private void FlashBtn(int index)
        {
            FAnimWidget = FBtnSample;
            int StartColor = 0;
            int EndColor = 0;
            
            switch (index)
            {
                case 0:
                    FAnimMode = AnimMode.Btn;
                    StartColor = -1;

                    EndColor = FColors.IntButton[0];
                    break;
                case 1:
                    FAnimMode = AnimMode.BtnPress;
                    StartColor = FColors.IntButton[1];
                    EndColor = FColors.IntButton[0];
                    break;
                case 2:
                    FAnimMode = AnimMode.BtnIcon;
                    StartColor = -1;
                    EndColor = FColors.IntButton[2];
                    break;
                case 3:
                case 4:
                    FAnimMode = AnimMode.BtnSwitch;
                    StartColor = -1;
                    if (FButtonOn) EndColor = FColors.IntButton[4];
                    else EndColor = FColors.IntButton[3];
                    break;

                default:
                    return;
            }
            using (ValueAnimator anim = new ValueAnimator())
            {
                using (ArgbEvaluator evaluator = new ArgbEvaluator())
                {
                    anim.SetIntValues(StartColor, EndColor);
                    anim.SetEvaluator(evaluator);
                    anim.AddUpdateListener(this);
                    anim.SetDuration(250);
                    anim.Start();
                }
            }

        }

        /// <summary>
        /// Flashes a view's background from startColor to endColor over 200 ms. Solid backgrounds
        /// animate as BGFlash and gradient ones as GDFlash; views with any other background are not
        /// animated.
        /// </summary>
        private void FlashBG(Android.Views.View view, Android.Graphics.Color startColor, Android.Graphics.Color endColor)
        {
            FAnimWidget = view;

            if (view.Background is ColorDrawable)
            {
                FAnimMode = AnimMode.BGFlash;
            }
            else if (view.Background is Android.Graphics.Drawables.GradientDrawable)
            {
                FAnimMode = AnimMode.GDFlash;
            }
            else
            {
                return;
            }

            using (ValueAnimator anim = new ValueAnimator())
            {
                using (ArgbEvaluator evaluator = new ArgbEvaluator())
                {
                    anim.SetIntValues((int)startColor, (int)endColor);
                    anim.SetEvaluator(evaluator);
                    anim.AddUpdateListener(this);
                    anim.SetDuration(200);
                    anim.Start();
                }
            }
        }

        /// <summary>
        /// Flashes one spectrum LED colour from opaque white to the slot colour over 300 ms.
        /// MonoLed slots 0 to 3 map to fore, on2, on3 and peak; Led slots 0 to 5 map to on, on2,
        /// on3, peak, off and back.
        /// </summary>
        private void MarkVis(SpeanaSampleView view, LMZaColor.ColorSet type, int index)
        {
            FAnimWidget = view;
            int value = 0;
            if (type == LMZaColor.ColorSet.MonoLed)
            {
                switch (index)
                {
                    case 0:
                        FAnimMode = AnimMode.MonoLCD;
                        value = (int)FPaletColor[0];
                        break;
                    case 1:
                        FAnimMode = AnimMode.MonoLCDOn2;
                        value = (int)FPaletColor[1];
                        break;
                    case 2:
                        FAnimMode = AnimMode.MonoLCDOn3;
                        value = (int)FPaletColor[2];
                        break;
                    case 3:
                        FAnimMode = AnimMode.MonoLCDPeak;
                        value = (int)FPaletColor[3];
                        break;
                }
                using (ValueAnimator anim = new ValueAnimator())
                {
                    using (ArgbEvaluator evaluator = new ArgbEvaluator())
                    {
                        anim.SetIntValues(-1, value);
                        anim.SetEvaluator(evaluator);
                        anim.AddUpdateListener(this);
                        anim.SetDuration(300);
                        anim.Start();
                    }
                }
            }
            else
            {
                switch (index)
                {
                    case 0:
                        FAnimMode = AnimMode.LedOn;
                        value = (int)FPaletColor[0];
                        break;
                    case 1:
                        FAnimMode = AnimMode.LedOn2;
                        value = (int)FPaletColor[1];
                        break;
                    case 2:
                        FAnimMode = AnimMode.LedOn3;
                        value = (int)FPaletColor[2];
                        break;
                    case 3:
                        FAnimMode = AnimMode.LedPeak;
                        value = (int)FPaletColor[3];
                        break;
                    case 4:
                        FAnimMode = AnimMode.LedOff;
                        value = (int)FPaletColor[4];
                        break;
                    case 5:
                        FAnimMode = AnimMode.LedBack;
                        value = (int)FPaletColor[5];
                        break;
                }
                using (ValueAnimator anim = new ValueAnimator())
                {
                    using (ArgbEvaluator evaluator = new ArgbEvaluator())
                    {
                        anim.SetIntValues(-1, value);
                        anim.SetEvaluator(evaluator);
                        anim.AddUpdateListener(this);
                        anim.SetDuration(300);
                        anim.Start();
                    }
                }
            }
        }


        /// <summary>
        /// Applies each animation frame to FAnimWidget according to FAnimMode. Text views change
        /// their text or background colour, and the fore text also colours time and duration. The
        /// spectrum view gets one LED colour and is redrawn; the sample button changes its
        /// background, icon or switch tint; other views get a solid colour or one replaced gradient
        /// stop.
        /// </summary>
        public void OnAnimationUpdate(ValueAnimator animation)
        {
            var color = new Android.Graphics.Color((int)animation.AnimatedValue);
            // The TextView test comes first, so a Selector flash on the info area is handled here
            // through BGFlash.
            if (FAnimWidget is TextView)
            {
                TextView view;
                view = FAnimWidget as TextView;
                switch (FAnimMode)
                {
                    case AnimMode.TextBlink:
                        view.SetTextColor(color);
                        if (view == FPanelFore)
                        {
                            FPanelDuration.SetTextColor(color);
                            FPanelTime.SetTextColor(color);
                        }
                        break;
                    case AnimMode.BGFlash:
                        view.SetBackgroundColor(color);
                        break;
                }
            }
            else if (FAnimWidget == FSpeana)
            {
                SpeanaSampleView view = FAnimWidget as SpeanaSampleView;
                switch (FAnimMode)
                {
                    case AnimMode.MonoLCD:
                        view.LED_Fore = color;
                        break;
                    case AnimMode.MonoLCDOn2:
                        view.LED_MonoOn2 = color;
                        break;
                    case AnimMode.MonoLCDOn3:
                        view.LED_MonoOn3 = color;
                        break;
                    case AnimMode.MonoLCDPeak:
                        view.LED_MonoPeak = color;
                        break;
                    case AnimMode.LedOn:
                        view.LED_On = color;
                        break;
                    case AnimMode.LedOn2:
                        view.LED_On2 = color;
                        break;
                    case AnimMode.LedOn3:
                        view.LED_On3 = color;
                        break;
                    case AnimMode.LedOff:
                        view.LED_Off = color;
                        break;
                    case AnimMode.LedPeak:
                        view.LED_Peak = color;
                        break;
                    case AnimMode.LedBack:
                        view.LED_Back = color;
                        break;
                    default:
                        break;
                }
                view.Invalidate();
            }
            else if (FAnimWidget == FBtnSample)
            {
                switch (FAnimMode)
                {
                    case AnimMode.Btn:
                    case AnimMode.BtnPress:
                        // Only the first state colour animates, while the second stays at
                        // IntButton[1]. The background is rebuilt each frame in the same way as in
                        // UpdateSampleColor.
                        if ((int)(Build.VERSION.SdkInt) >= (int)Android.OS.BuildVersionCodes.Lollipop)
                        {
                            int[] AColors = new int[2];
                            AColors[0] = (int)color;
                            AColors[1] = FColors.IntButton[1];
                            using (ColorStateList colorStateList = new ColorStateList(LMZaColor.ButtonState, AColors))
                            {
                                FBtnSample_GD.SetColor(colorStateList);
                            }
                        }
                        else
                        {
                            FBtnSample_GD.SetColor((int)color);
                            FBtnSample_GD2.SetColor((int)FColors.ColorButtonPressed);
                            using (StateListDrawable state = new StateListDrawable())
                            {
                                state.AddState(new int[] { -global::Android.Resource.Attribute.StatePressed }, FBtnSample_GD);
                                state.AddState(new int[] { global::Android.Resource.Attribute.StatePressed }, FBtnSample_GD2);
                                FBtnSample.Background = state;
                            }
                        }
                        break;

                    case AnimMode.BtnIcon:
                        FBtnImageSampleBase.SetColorFilter((int)color, PorterDuff.Mode.SrcIn);
                        // The layered drawable is invalidated so the retinted base layer is
                        // redrawn.
                        if (FButtonOn) FBtnImageSampleOn.InvalidateSelf();
                        else FBtnImageSampleOff.InvalidateSelf();
                        break;

                    case AnimMode.BtnSwitch:
                        if (FButtonOn)
                            FBtnImageSwitchOn.SetColorFilter((int)color, PorterDuff.Mode.SrcIn);
                        else
                            FBtnImageSwitchOff.SetColorFilter((int)color, PorterDuff.Mode.SrcIn);
                        break;
                }
            }
            else
            {
                if (FAnimWidget is Android.Views.View)
                {
                    if (FAnimMode == AnimMode.BGFlash)
                    {
                        (FAnimWidget as Android.Views.View).SetBackgroundColor(color);
                    }
                    else if (FAnimMode == AnimMode.GDFlash)
                    {
                        // The stops are rebuilt from the pattern each frame, and only the stop at
                        // FAnimGradientIndex takes the animated colour. For Panel slot 1 the stops
                        // are IntPanelBack[0], the animated colour and IntPanelBack[2].
                        var background = (FAnimWidget as Android.Views.View).Background;
                        if (background is GradientDrawable)
                        {
                            GradientDrawable gradient = background as GradientDrawable;
                            int[] values = null;
                            switch (FAnimGradientType)
                            {
                                case GradientType.Panel:
                                    values = new int[3];
                                    for (int i = 0; i < values.Length; i++)
                                    {
                                        values[i] = FColors.IntPanelBack[i];
                                    }
                                    break;
                                case GradientType.SeekLeft:
                                    values = new int[2];
                                    for (int i = 0; i < values.Length; i++)
                                    {
                                        values[i] = FColors.IntSeekBarLeft[i];
                                    }
                                    break;
                                case GradientType.SeekRight:
                                    values = new int[2];
                                    for (int i = 0; i < values.Length; i++)
                                    {
                                        values[i] = FColors.IntSeekBarRight[i];
                                    }
                                    break;
                                case GradientType.SeekThumb:
                                    values = new int[2];
                                    for (int i = 0; i < values.Length; i++)
                                    {
                                        values[i] = FColors.IntSeekBarThumb[i];
                                    }
                                    break;
                            }
                            values[FAnimGradientIndex] = (int)color;
                            gradient.SetColors(values);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Receives a pattern chosen in the pattern dialog, and ignores an empty string. The
        /// current pattern is recorded first, then replaced, every preview is redrawn, and the
        /// current part is reselected without another history entry.
        /// </summary>
        public void OnColorPatternChange(string newColorSetting)
        {
            if (newColorSetting != "")
            {
                //リセット前の現在の状態を下書きとしてスタックしておく
                LMZaColor.Push(Application as Global, FColors, FHistoryPositionText);

                FColors = LMZaColor.GetClassColorPatternSet(newColorSetting);
                ChangeColor();
                SamplePartsClick(FType, -1, false);
                UpdatePaletColor(FType);
            }
        }

        /// <summary>
        /// Handles a parts result from the parts dialog the same way: record, replace, redraw, then
        /// reselect the current part without pushing again.
        /// </summary>
        public void OnColorPartsChange(string newColorSetting)
        {
            if (newColorSetting != "")
            {
                //リセット前の現在の状態を下書きとしてスタックしておく
                LMZaColor.Push(Application as Global, FColors, FHistoryPositionText);

                FColors = LMZaColor.GetClassColorPatternSet(newColorSetting);
                ChangeColor();
                SamplePartsClick(FType, -1, false);
                UpdatePaletColor(FType);
            }
        }

        /// <summary>
        /// A colour taken with the sample picker goes to the picker, and the pattern is recorded
        /// afterwards.
        /// </summary>
        public void OnColorSamplePicked(Android.Graphics.Color color)
        {
            FColorPicker.setColor(color, true);
            //履歴保存
            LMZaColor.Push(Application as Global, FColors, FHistoryPositionText);
        }
    }
}
