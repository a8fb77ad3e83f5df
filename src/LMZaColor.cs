/*
 * Holds the player's colour schemes as comma-separated strings of a pattern ID, 41 hex ARGB
 * colours and a name, and turns them into ClassColorPatternSet objects and back.
 * GetClassColorPatternSet and GetPreferenceString walk the same Parts order, so a parsed string
 * written out again keeps its layout. Load and Save keep the patterns in ColorSetting.csv, one
 * line per pattern, and fall back to the built-in strings when that file has no readable line.
 * Push, Undo and Redo keep an edit history in the Global instance's FColorHistory list and
 * FColorHistoryPosition index. SetColorToView paints the colours of one part, or of every part,
 * onto the sample row made by GetView.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace LMZa
{
    /// <summary>
    /// LMZaの配色パターン
    /// パターンはプリファレンス文字列 "ID,色(AARRGGBB)...,名前" で保存する
    /// </summary>
    public static class LMZaColor
    {
        /// <summary>
        /// 配色部位（arrays.xml の CollerSetting "番号:名前" の番号と対応）
        /// </summary>
        public enum ColorSet
        {
            /// <summary>
            /// Values 0 to 9 are also indexes into Parts and PartLength, so their order must match
            /// the string layout. GetPart returns null for the two values above 9, which only
            /// report IsSame results.
            /// </summary>
            PanelBack = 0,
            PanelTitle = 1,
            PanelFore = 2,
            Seekbar = 3,
            ImgButton = 4,
            Led = 5,
            MonoLed = 6,
            Selector = 7,
            SelectorText = 8,
            TabIndicator = 9,
            dummyID = 10,       //IsSame: IDだけが異なる
            dummyName = 11,     //IsSame: 名前だけが異なる
        }

        //部位ごとの色数
        private static readonly int[] PartLength = { 3, 2, 2, 6, 5, 6, 4, 6, 6, 1 };
        /// <summary>
        /// The part lengths add up to 41, so a pattern string has 43 comma-separated items: the ID,
        /// 41 colours and the name.
        /// </summary>
        private static readonly int ColorCount = PartLength.Sum();

        /// <summary>
        /// 組み込みの配色パターン（[0]が標準）
        /// </summary>
        public static readonly string[] LMZaColorSetting =
        {
            "0,FF101820,FF1C2C40,FF101820,FFFFFFFF,FF000000,FFB0C4DE,FF000000,FF2060C0,FF4080E0,FF303840,FF404850,FFE0E0E0,FFA0A0A0," +
            "FF202830,FF405060,FFE0E0E0,FF606870,FF40C0FF,FF00C040,FFC0C000,FFFF3030,FFFFFFFF,FF1A2A1A,40000000," +
            "FF40A0FF,FF60C0FF,FFA0E0FF,FFFFFFFF,FF181C24,FF0C0E12,FF14181E,FF181C24,FF303640,FF284060," +
            "FFE0E0E0,FF8890A0,FFF0C060,FF40C0FF,FFFFFFFF,FFB0B8C8,FF40C0FF,Standard",
            "1,FF200808,FF401010,FF200808,FFFFE0E0,FF000000,FFE0A0A0,FF000000,FFC02020,FFFF4040,FF302020,FF403030,FFE0E0E0,FFA0A0A0," +
            "FF301818,FF603030,FFF0E0E0,FF705858,FFFF6040,FFFF8000,FFFFC000,FFFF2020,FFFFFFFF,FF2A1A1A,40000000," +
            "FFFF8060,FFFFA080,FFFFD0C0,FFFFFFFF,FF241818,FF120C0C,FF1E1414,FF241818,FF403030,FF603028," +
            "FFF0E0E0,FFA08888,FFFFC080,FFFF6040,FFFFFFFF,FFC8B0B0,FFFF6040,Crimson",
            "2,FFF0F0F0,FFFFFFFF,FFF0F0F0,FF202020,FFC0C0C0,FF404860,FFC0C0C0,FF2080E0,FF60A0FF,FFC0C8D0,FFD0D8E0,FF606060,FF404040," +
            "FFE0E4E8,FFB0C0D0,FF303840,FFA0A8B0,FF0070E0,FF00A040,FFD0A000,FFE02020,FF202020,FFD0D8D0,30000000," +
            "FF2060C0,FF4080E0,FF60A0FF,FF202020,FFE8ECF0,FFFFFFFF,FFF0F2F4,FFE8ECF0,FFC8D0D8,FFC0D8F0," +
            "FF202020,FF707880,FFA06000,FF0070E0,FF000000,FF404850,FF0070E0,Light",
        };

        /// <summary>
        /// ボタンの状態（通常/押下）
        /// </summary>
        public static readonly int[][] ButtonState =
        {
            new int[] { -Android.Resource.Attribute.StatePressed },
            new int[] { Android.Resource.Attribute.StatePressed },
        };

        /// <summary>
        /// スイッチの状態（ON/OFF） IntButtonOnOff と対応
        /// </summary>
        public static readonly int[][] ButtonOnOffState =
        {
            new int[] { Android.Resource.Attribute.StateChecked },
            new int[] { -Android.Resource.Attribute.StateChecked },
        };

        /// <summary>
        /// 配色パターン
        /// </summary>
        public class ClassColorPatternSet
        {
            /// <summary>
            /// Save keys patterns on this ID. Pattern 0 is always written back as the built-in
            /// standard string.
            /// </summary>
            public int PatternID;
            public string PatternName = "";

            //パネル背景(左,中,右)
            public uint[] PanelBack = new uint[3];
            //タイトル(文字,影)
            public uint[] PanelTitle = new uint[2];
            //その他の文字(文字,影)
            public uint[] PanelFore = new uint[2];
            //シークバー(左下,左上,右下,右上,つまみ下,つまみ上)
            public uint[] Seekbar = new uint[6];
            //ボタン(背景,押下,アイコン,OFF,ON)
            public uint[] Button = new uint[5];
            //LED(点灯,点灯2,点灯3,ピーク,消灯,背景)
            public uint[] Led = new uint[6];
            //モノクロLED(点灯,点灯2,点灯3,ピーク)
            public uint[] MonoLED = new uint[4];
            //セレクタ(タブ,背景,ボタン背景,情報欄,区切り線,選択)
            public uint[] Selector = new uint[6];
            //セレクタ文字(タイトル,属性,ディレクトリ,選択中タイトル,タブ,情報欄)
            public uint[] SelectorText = new uint[6];
            //タブインジケータ
            public uint[] TabIndicator = new uint[1];

            /// <summary>
            /// Casting the uint to int keeps the bit pattern, so 0xFF101820 becomes a negative int
            /// whose ARGB bytes are unchanged.
            /// </summary>
            private static Color C(uint value) { return new Color((int)value); }
            /// <summary>
            /// Copies a slice as ints. For example, IntSeekBarRight takes Seekbar[2] and
            /// Seekbar[3].
            /// </summary>
            private static int[] I(uint[] values, int start, int count)
            {
                int[] ret = new int[count];
                for (int i = 0; i < count; i++) ret[i] = (int)values[start + i];
                return ret;
            }

            public int[] IntPanelBack { get { return I(PanelBack, 0, 3); } }
            public int[] IntSeekBarLeft { get { return I(Seekbar, 0, 2); } }
            public int[] IntSeekBarRight { get { return I(Seekbar, 2, 2); } }
            public int[] IntSeekBarThumb { get { return I(Seekbar, 4, 2); } }
            public int[] IntButton { get { return I(Button, 0, 5); } }
            /// <summary>
            /// Puts ON (Button[4]) before OFF (Button[3]) so the entries line up with
            /// ButtonOnOffState, which lists checked before unchecked.
            /// </summary>
            public int[] IntButtonOnOff { get { return new int[] { (int)Button[4], (int)Button[3] }; } }
            public int[] IntSelector { get { return I(Selector, 0, 6); } }

            public Color ColorPanelTitle { get { return C(PanelTitle[0]); } }
            public Color ColorPanelTitleShadow { get { return C(PanelTitle[1]); } }
            public Color ColorPanelFore { get { return C(PanelFore[0]); } }
            public Color ColorPanelForeShadow { get { return C(PanelFore[1]); } }

            public Color ColorButton { get { return C(Button[0]); } }
            public Color ColorButtonPressed { get { return C(Button[1]); } }
            public Color ColorButtonFore { get { return C(Button[2]); } }
            public Color ColorButtonOff { get { return C(Button[3]); } }
            public Color ColorButtonOn { get { return C(Button[4]); } }

            public Color ColorLEDOn { get { return C(Led[0]); } }
            public Color ColorLEDOn2 { get { return C(Led[1]); } }
            public Color ColorLEDOn3 { get { return C(Led[2]); } }
            public Color ColorLEDPeak { get { return C(Led[3]); } }
            public Color ColorLEDOff { get { return C(Led[4]); } }
            public Color ColorLEDBack { get { return C(Led[5]); } }

            public Color ColorMonoLED { get { return C(MonoLED[0]); } }
            public Color ColorMonoLEDOn2 { get { return C(MonoLED[1]); } }
            public Color ColorMonoLEDOn3 { get { return C(MonoLED[2]); } }
            public Color ColorMonoLEDPeak { get { return C(MonoLED[3]); } }

            public Color ColorTab { get { return C(Selector[0]); } }
            public Color ColorSelectorBack { get { return C(Selector[1]); } }
            public Color ColorSelectorButtonBack { get { return C(Selector[2]); } }
            public Color ColorInfoArea { get { return C(Selector[3]); } }
            public Color ColorSelectorDivider { get { return C(Selector[4]); } }

            public Color ColorTitle { get { return C(SelectorText[0]); } }
            public Color ColorAttribute { get { return C(SelectorText[1]); } }
            public Color ColorDirectory { get { return C(SelectorText[2]); } }
            public Color ColorTitleFocused { get { return C(SelectorText[3]); } }
            public Color ColorTabText { get { return C(SelectorText[4]); } }
            public Color ColorInfoText { get { return C(SelectorText[5]); } }

            public Color ColorTabIndicator { get { return C(TabIndicator[0]); } }

            //部位の配列を ColorSet の順に返す
            internal uint[][] Parts
            {
                // The outer array is new on each call, but its elements are the field arrays
                // themselves. Writing into Parts[i] therefore changes this set, which
                // GetClassColorPatternSet, CopyClassColorPatternSet and SetData rely on.
                get { return new uint[][] { PanelBack, PanelTitle, PanelFore, Seekbar, Button, Led, MonoLED, Selector, SelectorText, TabIndicator }; }
            }
        }

        /// <summary>
        /// 編集履歴の一項目（Global.FColorHistory）
        /// </summary>
        public class ClassColorData
        {
            /// <summary>
            /// ColorSetting holds the full pattern string from GetPreferenceString. Push compares
            /// and restores these strings as text.
            /// </summary>
            public int PatternID;
            public string ColorSetting;
        }

        /// <summary>
        /// 配色を表示する行のビュー
        /// </summary>
        public class MyViewHolder : Java.Lang.Object
        {
            /// <summary>
            /// Each field may stay null when the inflated sample layout lacks that view, and
            /// SetColorToView checks each one before use.
            /// </summary>
            public TextView patternName;
            public LinearLayout panelBK;
            public LinearLayout panelBK2;
            public GradientDrawable panelGD;
            public GradientDrawable panelGD2;
            public TextView Text;
            public TextView otherText;
            public View seekLeft;
            public View seekRight;
            public View seekThumb;
            public GradientDrawable seekLeftGD;
            public GradientDrawable seekRightGD;
            public GradientDrawable seekThumbGD;
            public LinearLayout speanaPanel;
            public SpeanaSampleView speana;
            public LinearLayout tab;
            public LinearLayout indicatorBK;
            public View indicator;
            public View info;
            public LinearLayout selector;
            public View button1;
            public View buttonBack;
            public TextView tabText;
            public TextView selectorDirectory;
            public TextView selectorTitle;
            public TextView selectorTitleFocused;
            public TextView selectorAttribute;
            public View selectorDivider;
            public RadioButton rb;
        }

        /// <summary>
        /// プリファレンス文字列から配色パターンを作る（空なら標準）
        /// </summary>
        public static ClassColorPatternSet GetClassColorPatternSet(string setting)
        {
            // A null or empty setting falls back to the built-in standard pattern and never
            // throws.
            if (string.IsNullOrEmpty(setting)) setting = LMZaColorSetting[0];

            // Capping the split at 43 items keeps any commas after the 42nd comma inside the name.
            // A shorter string yields fewer items and is rejected just below.
            string[] items = setting.Trim().Split(new char[] { ',' }, ColorCount + 2);
            if (items.Length != ColorCount + 2)
            {
                throw new FormatException("color pattern: " + setting);
            }
            ClassColorPatternSet ret = new ClassColorPatternSet();
            // A non-numeric ID or a non-hex colour makes int.Parse or uint.Parse throw
            // FormatException, the same exception used for a wrong item count.
            ret.PatternID = int.Parse(items[0]);
            int n = 1;
            // Items 1 to 41 fill the parts in ColorSet order. For example, items 1 to 3 become
            // PanelBack and items 4 and 5 become PanelTitle.
            foreach (uint[] part in ret.Parts)
            {
                for (int i = 0; i < part.Length; i++)
                {
                    part[i] = uint.Parse(items[n++], System.Globalization.NumberStyles.HexNumber);
                }
            }
            // After the loop n is 42, the last item, so the name is whatever follows the 42nd
            // comma.
            ret.PatternName = items[n];
            return ret;
        }

        /// <summary>
        /// 配色パターンのプリファレンス文字列
        /// </summary>
        public static string GetPreferenceString(ClassColorPatternSet set)
        {
            // Writes the ID, then every colour as eight uppercase hex digits, then the name. For
            // example, PanelBack[0] = 0xFF101820 gives "0,FF101820,...,Standard", which
            // GetClassColorPatternSet reads back item for item.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(set.PatternID);
            foreach (uint[] part in set.Parts)
            {
                foreach (uint c in part)
                {
                    sb.Append(',').Append(c.ToString("X8"));
                }
            }
            sb.Append(',').Append(set.PatternName);
            return sb.ToString();
        }

        //ColorSettingDialog.Save と同じファイル
        private static string SettingFile
        {
            // The file is ColorSetting.csv in the app's Personal folder, and Load and Save share
            // it.
            get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/ColorSetting.csv"; }
        }

        /// <summary>
        /// 登録されている配色パターンを読み込む（保存がなければ組み込みのパターン）
        /// </summary>
        public static List<ClassColorPatternSet> Load()
        {
            List<ClassColorPatternSet> ret = new List<ClassColorPatternSet>();
            // A missing file counts as empty, so the built-in patterns are returned.
            string[] lines = System.IO.File.Exists(SettingFile) ? System.IO.File.ReadAllLines(SettingFile) : new string[0];
            foreach (string line in lines)
            {
                // Blank lines are skipped, and a line that throws FormatException is dropped, so
                // one bad line does not lose the others.
                if (line.Trim() == "") continue;
                try
                {
                    ret.Add(GetClassColorPatternSet(line));
                }
                catch (FormatException) { }
            }
            // The built-ins are used only when no saved line parsed. A file of nothing but bad
            // lines therefore gives the three built-in patterns.
            if (ret.Count == 0)
            {
                foreach (string s in LMZaColorSetting)
                {
                    ret.Add(GetClassColorPatternSet(s));
                }
            }
            return ret;
        }

        /// <summary>
        /// 編集中の配色パターンを登録済みのパターンへ書き込む（同じIDを置き換え、なければ追加）
        /// </summary>
        public static void Save(ClassColorPatternSet set)
        {
            List<ClassColorPatternSet> list = Load();
            int index = list.FindIndex(m => m.PatternID == set.PatternID);
            // FindIndex replaces only the first pattern with the same ID. A new ID is appended at
            // the end.
            if (index < 0) list.Add(set);
            else list[index] = set;

            //PatternID０番は標準登録なので、LMZaColorSettingと同じにして書き込む
            string[] ss = list.Select(m => m.PatternID == 0 ? LMZaColorSetting[0] : GetPreferenceString(m)).ToArray();
            // A failed write is swallowed, so the saved file stays as it was and the caller gets
            // no error.
            try
            {
                System.IO.File.WriteAllLines(SettingFile, ss);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 複写（配列も別に持つ）
        /// </summary>
        public static void CopyClassColorPatternSet(ClassColorPatternSet src, ref ClassColorPatternSet dst)
        {
            // The colours are copied into dst's own arrays, not shared, so later edits to src do
            // not reach dst. A null dst gets a fresh set first.
            if (dst == null) dst = new ClassColorPatternSet();
            dst.PatternID = src.PatternID;
            dst.PatternName = src.PatternName;
            uint[][] from = src.Parts;
            uint[][] to = dst.Parts;
            for (int i = 0; i < from.Length; i++)
            {
                Array.Copy(from[i], to[i], to[i].Length);
            }
        }

        //部位の配列
        private static uint[] GetPart(ClassColorPatternSet set, ColorSet type)
        {
            // Only the ten real parts map to arrays. dummyID and dummyName give null, which
            // SetData and MakeDialogParam treat as nothing to do.
            if (type < ColorSet.PanelBack || type > ColorSet.TabIndicator) return null;
            return set.Parts[(int)type];
        }

        /// <summary>
        /// 部位の色を書き込む
        /// </summary>
        public static void SetData(ColorSet type, ClassColorPatternSet set, uint[] data)
        {
            uint[] part = GetPart(set, type);
            if (part == null || data == null) return;
            // Copies the shorter of the two lengths. For example, two colours given for the
            // six-colour Seekbar change only Seekbar[0] and Seekbar[1] and leave the rest
            // unchanged.
            Array.Copy(data, part, Math.Min(data.Length, part.Length));
        }

        /// <summary>
        /// 同じ配色か。異なれば最初に異なる部位と位置を返す（色が同じでID/名前が異なるときは dummyID/dummyName）
        /// </summary>
        public static bool IsSame(ClassColorPatternSet a, ClassColorPatternSet b, out ColorSet type, out int no)
        {
            uint[][] pa = a.Parts;
            uint[][] pb = b.Parts;
            // Colours are compared first, in ColorSet order. For example, if only Button[3]
            // differs, type is ImgButton (4) and no is 3.
            for (int i = 0; i < pa.Length; i++)
            {
                for (int j = 0; j < pa[i].Length; j++)
                {
                    if (pa[i][j] != pb[i][j])
                    {
                        type = (ColorSet)i;
                        no = j;
                        return false;
                    }
                }
            }
            // The colours all match here, so no is -1. The ID and then the name decide the result,
            // and on equality type is left as dummyName.
            no = -1;
            type = ColorSet.dummyID;
            if (a.PatternID != b.PatternID) return false;
            type = ColorSet.dummyName;
            if (a.PatternName != b.PatternName) return false;
            return true;
        }

        /// <summary>
        /// 部位選択ダイアログの候補（登録済みのパターンのその部位）と、編集中のその部位の色
        /// </summary>
        public static uint[] MakeDialogParam(ColorSet type, ClassColorPatternSet set, out uint[][] dialogParam)
        {
            List<uint[]> list = new List<uint[]>();
            foreach (ClassColorPatternSet p in Load())
            {
                uint[] part = GetPart(p, type);
                // Parts are deduplicated by value with SequenceEqual, in load order, so patterns
                // that share a part colour offer it once.
                if (part != null && !list.Any(m => m.SequenceEqual(part)))
                {
                    list.Add(part);
                }
            }
            dialogParam = list.ToArray();
            uint[] current = GetPart(set, type);
            // The edited colours are returned as a clone, so the dialog can change them without
            // touching set. A dummy type gives an empty array and no candidates.
            return current == null ? new uint[0] : (uint[])current.Clone();
        }

        /// <summary>
        /// 配色パターンと文字の影をダイアログへ渡す
        /// </summary>
        public static Bundle MakeBandle(ClassColorPatternSet set, bool shadow)
        {
            Bundle ret = new Bundle();
            // The pattern travels as its string form, so the receiver parses a separate copy.
            ret.PutString("ColorPatternSet", GetPreferenceString(set));
            ret.PutBoolean("TextShadow", shadow);
            return ret;
        }

        public static void SetFromBundle(Bundle args, ref ClassColorPatternSet set, ref bool shadow)
        {
            // A null Bundle leaves both values unchanged.
            if (args == null) return;
            string s = args.GetString("ColorPatternSet");
            // A missing string leaves set as it was. A malformed one throws FormatException from
            // GetClassColorPatternSet.
            if (s != null) set = GetClassColorPatternSet(s);
            // The current shadow value is the default, so a Bundle without the key keeps it.
            shadow = args.GetBoolean("TextShadow", shadow);
        }

        /// <summary>
        /// 一覧の文字色（透過をなくす）
        /// </summary>
        public static Color AdjustColor(Color color)
        {
            // Forces alpha to 255 and keeps RGB. For example, 0x40000000 becomes opaque black
            // 0xFF000000.
            return Color.Argb(255, color.R, color.G, color.B);
        }

        /// <summary>
        /// 部位の見本の行
        /// </summary>
        public static View GetView(ColorSet type)
        {
            // The panel layout covers PanelBack, PanelTitle, PanelFore and the two dummy values.
            // Button, Selector and SelectorText share the selector sample.
            int layout;
            switch (type)
            {
                case ColorSet.Seekbar:
                    layout = Resource.Layout.ColorSampleProgress;
                    break;
                case ColorSet.Led:
                case ColorSet.MonoLed:
                    layout = Resource.Layout.ColorSampleSpeana;
                    break;
                case ColorSet.TabIndicator:
                    layout = Resource.Layout.ColorSampleTabstrip;
                    break;
                case ColorSet.ImgButton:
                case ColorSet.Selector:
                case ColorSet.SelectorText:
                    layout = Resource.Layout.ColorSampleSelector;
                    break;
                default:
                    layout = Resource.Layout.ColorSamplePanel;
                    break;
            }
            LayoutInflater inflater = Application.Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
            // The view is inflated without a parent, so the caller must add it to a layout.
            return inflater.Inflate(layout, null);
        }

        /// <summary>
        /// 行のビューへ色を付ける（type = -1 は全部位、それ以外はその部位と下地のセレクタ）
        /// </summary>
        public static void SetColorToView(MyViewHolder holder, ClassColorPatternSet set, bool shadow, int type)
        {
            // Any negative type selects every part. Otherwise only the part whose enum value
            // equals type is painted.
            Func<ColorSet, bool> use = m => type < 0 || type == (int)m;

            if (use(ColorSet.PanelBack))
            {
                holder.panelGD?.SetColors(set.IntPanelBack);
                holder.panelGD2?.SetColors(set.IntPanelBack);
            }
            if (use(ColorSet.PanelTitle) && holder.Text != null)
            {
                SetText(holder.Text, set.ColorPanelTitle, set.ColorPanelTitleShadow, shadow);
            }
            if (use(ColorSet.PanelFore) && holder.otherText != null)
            {
                SetText(holder.otherText, set.ColorPanelFore, set.ColorPanelForeShadow, shadow);
            }
            if (use(ColorSet.Seekbar))
            {
                holder.seekLeftGD?.SetColors(set.IntSeekBarLeft);
                holder.seekRightGD?.SetColors(set.IntSeekBarRight);
                holder.seekThumbGD?.SetColors(set.IntSeekBarThumb);
            }
            // Either LED part refreshes all ten LED colours, then Invalidate redraws the sample.
            if ((use(ColorSet.Led) || use(ColorSet.MonoLed)) && holder.speana != null)
            {
                holder.speana.LED_Back = set.ColorLEDBack;
                holder.speana.LED_On = set.ColorLEDOn;
                holder.speana.LED_On2 = set.ColorLEDOn2;
                holder.speana.LED_On3 = set.ColorLEDOn3;
                holder.speana.LED_Off = set.ColorLEDOff;
                holder.speana.LED_Peak = set.ColorLEDPeak;
                holder.speana.LED_Fore = set.ColorMonoLED;
                holder.speana.LED_MonoOn2 = set.ColorMonoLEDOn2;
                holder.speana.LED_MonoOn3 = set.ColorMonoLEDOn3;
                holder.speana.LED_MonoPeak = set.ColorMonoLEDPeak;
                holder.speana.Invalidate();
            }
            //セレクタはボタン・文字・インジケータの下地
            if (use(ColorSet.Selector) || use(ColorSet.ImgButton) || use(ColorSet.SelectorText) || use(ColorSet.TabIndicator))
            {
                // These backgrounds are also painted for ImgButton, SelectorText and TabIndicator,
                // because those samples sit on the selector.
                holder.tab?.SetBackgroundColor(set.ColorTab);
                holder.indicatorBK?.SetBackgroundColor(set.ColorTab);
                holder.selector?.SetBackgroundColor(set.ColorSelectorBack);
                holder.buttonBack?.SetBackgroundColor(set.ColorSelectorButtonBack);
                holder.info?.SetBackgroundColor(set.ColorInfoArea);
                holder.selectorDivider?.SetBackgroundColor(set.ColorSelectorDivider);
            }
            if (use(ColorSet.ImgButton))
            {
                holder.button1?.SetBackgroundColor(set.ColorButton);
            }
            if (use(ColorSet.SelectorText))
            {
                holder.selectorTitle?.SetTextColor(set.ColorTitle);
                holder.selectorAttribute?.SetTextColor(set.ColorAttribute);
                holder.selectorDirectory?.SetTextColor(set.ColorDirectory);
                holder.selectorTitleFocused?.SetTextColor(set.ColorTitleFocused);
                holder.tabText?.SetTextColor(set.ColorTabText);
                (holder.info as TextView)?.SetTextColor(set.ColorInfoText);
            }
            if (use(ColorSet.TabIndicator))
            {
                holder.indicator?.SetBackgroundColor(set.ColorTabIndicator);
            }
        }

        //文字色と影（影なしなら消す）
        internal static void SetText(TextView view, Color color, Color shadowColor, bool shadow)
        {
            view.SetTextColor(color);
            // Without a shadow the old shadow is removed, so switching shadow off updates the
            // view.
            if (shadow) Common.SetTextShadow(view, shadowColor);
            else Common.ClearTextShadow(view);
        }

        /// <summary>
        /// 編集履歴へ積む（同じなら積まない）。進む側の履歴は捨てる
        /// </summary>
        public static void Push(Global app, ClassColorPatternSet set, TextView text)
        {
            List<ClassColorData> history = app.FColorHistory;
            string setting = GetPreferenceString(set);
            // Clamps the position to the last entry. An empty history gives -1, which always leads
            // to a push.
            int pos = Math.Min(app.FColorHistoryPosition, history.Count - 1);
            // A string equal to the current entry pushes nothing and only re-stores the clamped
            // position.
            if (pos < 0 || history[pos].ColorSetting != setting)
            {
                // Drops the redo branch after pos. For example, with 5 entries at position 2,
                // entries 3 and 4 are removed, the new one becomes entry 3 and the count becomes
                // 4.
                history.RemoveRange(pos + 1, history.Count - pos - 1);
                history.Add(new ClassColorData { PatternID = set.PatternID, ColorSetting = setting });
                pos = history.Count - 1;
            }
            app.FColorHistoryPosition = pos;
            ShowPosition(app, text);
        }

        /// <summary>
        /// 一つ戻る。現在の配色が履歴と異なれば先に積んでおく（Redoで戻れるように）
        /// </summary>
        public static ClassColorPatternSet Undo(Global app, TextView text, ClassColorPatternSet current)
        {
            // With an empty history there is nothing to undo, and current is not pushed.
            if (app.FColorHistory.Count == 0) return null;
            // Pushing the unsaved current pattern first lets Redo return to it. For example, with
            // [A,B] at position 1 and current C, the history becomes [A,B,C], Undo returns B and
            // Redo returns C.
            Push(app, current, text);
            // At the first entry there is nothing earlier, so null is returned, although the push
            // above may already have added an entry.
            if (app.FColorHistoryPosition <= 0) return null;
            app.FColorHistoryPosition--;
            ShowPosition(app, text);
            return GetClassColorPatternSet(app.FColorHistory[app.FColorHistoryPosition].ColorSetting);
        }

        /// <summary>
        /// 一つ進む
        /// </summary>
        public static ClassColorPatternSet Redo(Global app, TextView text)
        {
            // At the last entry, or with an empty history, Redo returns null and nothing changes.
            if (app.FColorHistoryPosition >= app.FColorHistory.Count - 1) return null;
            app.FColorHistoryPosition++;
            ShowPosition(app, text);
            return GetClassColorPatternSet(app.FColorHistory[app.FColorHistoryPosition].ColorSetting);
        }

        private static void ShowPosition(Global app, TextView text)
        {
            if (text == null) return;
            // Shows a one-based position, for example "2/3" at index 1 of three entries.
            text.Text = (app.FColorHistoryPosition + 1).ToString() + "/" + app.FColorHistory.Count.ToString();
        }
    }
}
