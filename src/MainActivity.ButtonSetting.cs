/*
 * Lets the user rearrange and resize the player's button areas, and drives the equalizer view.
 * ButtonSettingProc toggles an edit mode. Entering it hooks a drag-start touch handler onto every
 * button, moves the overflow grid into a visible area and shows a popup with vertical and
 * horizontal count steppers. Leaving it unhooks the handlers and writes the button order and
 * counts for the current orientation into Global and shared preferences. The steppers move buttons
 * between the vertical, horizontal and overflow areas through ChangeButtonCount and
 * RelocateButtons, which also size them to the measured areas. The equalizer part builds its view
 * once, keeps the shared or per-track preset state in Global, and edits the user preset list
 * through dialogs.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Media.Audiofx;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V7.App;
using Android.Database;
using Android.Net;
using Android.Webkit;
using Android.Support.V4.View;
using Android.Util;
using Google.Android.Vending.Licensing;
using Java.Security;
using Android.Provider;
using Android.Views.InputMethods;
using Android.Text;
using System.Text;
using HtmlAgilityPack;
using Android.Text.Style;
using Android.Telephony;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Support.Design.Widget;
using System.IO;
using Android.Views.Animations;
using Java.Lang;
using Android.Media;
using Java.Net;
using Android.Gestures;
using Android.Content.Res;

namespace LMZa
{
	public partial class MainActivity : AppCompatActivity, ViewPager.IOnPageChangeListener, IServiceConnection, ColorSettingDialog.IOnColorPatternChangedListener, View.IOnSystemUiVisibilityChangeListener, ILicenseCheckerCallback
    {
        /// <summary>
        /// Set while DispEqualizer fills in its controls; FEQSwitch_CheckedChange returns early
        /// while it is true, so setting the switch during setup does not change the stored EQ
        /// state.
        /// </summary>
        private bool FEQPopupInitializing;

        /// <summary>
        /// Static, so one edit-mode flag is shared by every MainActivity instance;
        /// ButtonSettingProc reads it to decide whether the call enters or leaves edit mode, then
        /// flips it.
        /// </summary>
        static bool FButtonEditMode;

        //ボタンの配置変更プロシージャ
        private void ButtonSettingProc()
        {
            //隠れるボタンが、表示or非表示にならないようにするための解除
            if (FButtonEditMode)
            {
                //ヘルパー表示可能設定の場合には、ヘルパー表示
                if (Global.Instance.FHelperEnabled == true)
                {
                    FBtnHelper.Visibility = ViewStates.Visible;
                }

                // Leaving edit mode undoes the entry steps: the handlers come off, the overflow
                // grid goes back into its popup, and then the layout is saved.
                FButtonEditMode = false;
                this.FInfoArea.Text = "";
                // Each button must lose the handler added on entry, otherwise touching it outside
                // edit mode would still start a drag.
                this.FBtnHis.Touch -= FBtn_Touch;
                this.FBtnRW.Touch -= FBtn_Touch;
                this.FBtnPlayPause.Touch -= FBtn_Touch;
                this.FBtnFF.Touch -= FBtn_Touch;
                this.FBtnPrev.Touch -= FBtn_Touch;
                this.FBtnNext.Touch -= FBtn_Touch;
                this.FBtnRandom.Touch -= FBtn_Touch;
                this.FBtnUpper.Touch -= FBtn_Touch;
                this.FBtnSpeana.Touch -= FBtn_Touch;
                this.FBtnArtWork.Touch -= FBtn_Touch;
                this.FBtnLyrics.Touch -= FBtn_Touch;
                this.FBtnRemotoCtrl.Touch -= FBtn_Touch;
                this.FBtnDigestPlay.Touch -= FBtn_Touch;
                this.FBtnSearch.Touch -= FBtn_Touch;
                this.FBtnSleep.Touch -= FBtn_Touch;
                this.FBtnAlarm.Touch -= FBtn_Touch;
                this.FBtnLock.Touch -= FBtn_Touch;
                this.FBtnEQ.Touch -= FBtn_Touch;
                this.FBtnSetting.Touch -= FBtn_Touch;
                this.FBtnAppExit.Touch -= FBtn_Touch;
                this.FBtnReload.Touch -= FBtn_Touch;
                this.FBtnTracking.Touch -= FBtn_Touch;
                this.FBtnPlaylist.Touch -= FBtn_Touch;
                this.FBtnColorEditor.Touch -= FBtn_Touch;
                this.FBtnMDX.Touch -= FBtn_Touch;
                this.FBtnShare.Touch -= FBtn_Touch;
                this.FBtnColor.Touch -= FBtn_Touch;
                this.FBtnRepeat.Touch -= FBtn_Touch;
                this.FBtnProperty.Touch -= FBtn_Touch;
                // FExtraButtonLayout was added to FPopupButtonArea on entry; it has to be detached
                // there before it can become the popup's content again, because an Android view
                // can have only one parent.
                FPopupButtonArea.RemoveAllViews();
                this.FExtraButtonPopup.ContentView = this.FExtraButtonLayout;

                // ButtonLocation becomes the comma-joined Tag integers of the buttons in display
                // order: vertical area first, then horizontal, then overflow grid; e.g. tags 3, 0
                // and 7 give "3,0,7".
                string ButtonLocation = "";
                for (int I = 0; I < FVerticalButtonArea.ChildCount; I++)
                {
                    ImageButton LImageButton = (ImageButton)FVerticalButtonArea.GetChildAt(I);
                    //ボタンのTagを文字列として保存
                    if (ButtonLocation == "")
                    {
                        ButtonLocation = ((int)LImageButton.Tag).ToString();
                    }
                    else
                    {
                        ButtonLocation = ButtonLocation + "," + ((int)LImageButton.Tag).ToString();
                    }
                }
                //ヘルパー分は除いて処理
                for (int I = 0; I < FHorizontalButtonArea.ChildCount - 1; I++)
                {
                    ImageButton LImageButton = (ImageButton)FHorizontalButtonArea.GetChildAt(I);
                    //ボタンのTagを文字列として保存
                    if (ButtonLocation == "")
                    {
                        ButtonLocation = ((int)LImageButton.Tag).ToString();
                    }
                    else
                    {
                        ButtonLocation = ButtonLocation + "," + ((int)LImageButton.Tag).ToString();
                    }
                }
                // As in the horizontal area, the last child is skipped: RelocateButtons always
                // appends FExtraAreaBtnDummy to the grid, just as it appends FPopupExtraButton to
                // the horizontal area.
                for (int I = 0; I < FExtraButtonLayout.ChildCount-1; I++)
                {
                    ImageButton LImageButton = (ImageButton)FExtraButtonLayout.GetChildAt(I);
                    //ボタンのTagを文字列として保存
                    if (ButtonLocation == "")
                    {
                        ButtonLocation = ((int)LImageButton.Tag).ToString();
                    }
                    else
                    {
                        ButtonLocation = ButtonLocation + "," + ((int)LImageButton.Tag).ToString();
                    }
                }
                //縦・横の表示状態に応じて保存処理を切り替えて設定
                if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait)
                {
                    // Order and counts are stored separately per orientation, so portrait and
                    // landscape keep independent layouts.
                    Global.Instance.FButtonLocation = ButtonLocation;
                    // The count string has the form "vertical,horizontal,extra", e.g. "4,5,10",
                    // which is the three-part form ValidateButtonCount accepts.
                    Global.Instance.FBtnCount = FVerticalButtonCount.ToString() + "," + FHorizontalButtonCount.ToString() + "," + FExtraButtonCount.ToString();

                }
                else
                {
                    Global.Instance.FButtonLocationLand = ButtonLocation;
                    Global.Instance.FBtnCountLand = FVerticalButtonCount.ToString() + "," + FHorizontalButtonCount.ToString() + "," + FExtraButtonCount.ToString();
                }

                //ボタンの位置をファイルに保存
                SaveButtonSetting();
                // The count popup exists only after a first entry into edit mode, hence the null
                // check.
                if (this.FDispButtonSettingPopup != null && this.FDispButtonSettingPopup.IsShowing == true)
                {
                    //ヘルプ画面表示中でしたら閉じる
                    this.FDispButtonSettingPopup.Dismiss();
                }
            }
            else
            {
                // When the application-wide GEditMode flag is set, it is cleared and
                // EnterPlaylistEdit is called before the button edit starts.
                if (((Global)base.Application).GEditMode == true)
                {
                    ((Global)base.Application).GEditMode = false;
                    EnterPlaylistEdit();
                }
                //ヘルパーはボタン位置変更中は非表示
                FBtnHelper.Visibility = ViewStates.Gone;
                FButtonEditMode = true;
                FInfoArea.Text = base.Resources.GetString(Resource.String.ButtonEditMode);
                // Every button gets FBtn_Touch, which starts a drag on touch-down; this set of
                // buttons must match the set unhooked on exit.
                this.FBtnHis.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnRW.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnPlayPause.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnFF.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnPrev.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnNext.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnRandom.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnUpper.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnSpeana.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnArtWork.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnLyrics.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnRemotoCtrl.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnDigestPlay.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnSearch.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnSleep.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnAlarm.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnLock.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnEQ.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnSetting.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnAppExit.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnReload.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnTracking.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnPlaylist.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnColorEditor.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnMDX.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnShare.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnColor.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnRepeat.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                this.FBtnProperty.Touch += new EventHandler<View.TouchEventArgs>(FBtn_Touch);
                //隠れたボタン領域を表示エリアに追加
                this.FExtraButtonPopup.ContentView = null;
                // The overflow grid is moved out of its popup into FPopupButtonArea so its buttons
                // stay visible and draggable; ContentView is cleared first because the layout
                // cannot have two parents.
                FPopupButtonArea.AddView(FExtraButtonLayout);
                // Shows the count popup, which the exit branch dismisses.
                DispButtonSettingPopup();
            }
        }
        /// <summary>
        /// Starts a drag for the touched button on touch-down only; other actions do nothing. The
        /// button's Tag holds its ButtonType value, and GetButtonIndex turns that type into
        /// ArrIndex for the drag listener. Any exception, such as a Tag that is not an int, is
        /// swallowed.
        /// </summary>
        private void FBtn_Touch(object sender , View.TouchEventArgs e)
        {
            try
            {
                ImageButton LImageButton = (ImageButton)sender;
                //押されたボタンのタグ情報を取得して、列挙型に変換
                int BtnTag = (int)LImageButton.Tag;
                ButtonType LBtnType = (ButtonType)System.Enum.ToObject(typeof(ButtonType), BtnTag);

                int ArrIndex = GetButtonIndex(LBtnType);
                if (e.Event.Action == MotionEventActions.Down)
                {
                    // The shadow builder gets the touch's raw screen coordinates and is disposed
                    // when the using block ends, after the drag has been started.
                    using (var myShadow = new BtnDragShadowBuilder(LImageButton, (int)e.Event.RawX, (int)e.Event.RawY))
                    {
                        // StartDragAndDrop exists only from API level N; older versions use
                        // StartDrag with the same arguments: no clip data, this shadow, no local
                        // state, no flags.
                        if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.N)
                        {
                            LImageButton.StartDrag(null, myShadow, 0, 0);
                        }
                        else
                        {//バージョンによって使用するAPIが異なるので、振り分け
                            LImageButton.StartDragAndDrop(null, myShadow, 0, 0);
                        }

                        //一度起動後、再度貼り付けしなおさないと動作しない問題の対策。
                        //ドラッグリスナーが生成されていたら、Viewからリスナーを削除
                        if (FLMZaBtnDragListener != null)
                        {
                            // A new listener is built for each drag because it holds the dragged
                            // button and its index; the previous one is detached from all three
                            // areas and disposed first.
                            FHorizontalButtonArea.SetOnDragListener(null);
                            FVerticalButtonArea.SetOnDragListener(null);
                            FExtraButtonLayout.SetOnDragListener(null);
                            FLMZaBtnDragListener?.Dispose();
                            FLMZaBtnDragListener = null;
                        }
                        // The same listener instance is attached to the vertical, horizontal and
                        // overflow areas, so a drop into any of them is handled knowing which
                        // button is moving.
                        FLMZaBtnDragListener = new LMZaBtnDragListener(FVerticalButtonArea, FHorizontalButtonArea, FExtraButtonLayout, LImageButton, this, ArrIndex);
                        FVerticalButtonArea.SetOnDragListener(FLMZaBtnDragListener);
                        FHorizontalButtonArea.SetOnDragListener(FLMZaBtnDragListener);
                        FExtraButtonLayout.SetOnDragListener(FLMZaBtnDragListener);
                    }
                }
            }
            catch { }
        }

        //ボタン配置の設定を保存
        private void SaveButtonSetting()
        {
            // Every save writes all four layout strings, for both orientations, from the values
            // held in Global.
            ISharedPreferencesEditor LEdit = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this).Edit();
            LEdit.PutString("buttonLocation", Global.Instance.FButtonLocation);
            LEdit.PutString("buttonLocationLand", Global.Instance.FButtonLocationLand);
            LEdit.PutString("buttonCount", Global.Instance.FBtnCount);
            LEdit.PutString("buttonCountLand", Global.Instance.FBtnCountLand);
            // Commit writes synchronously before returning.
            LEdit.Commit();
        }

        //保存されていたボタン配置を正す：ボタンの種類の重複・不明を除き、無いボタン(バージョンアップで増えた分)を末尾に補う
        private static string ValidateButtonLocation(string ALocation, string ADefault)
        {
            // Rebuilds a saved order. Entries that don't parse as int, fall outside
            // BtnHistory..BtnProperty or repeat an earlier entry are dropped, and first
            // occurrences keep their order; "5,abc,5,2" keeps 5, then 2.
            var LList = new System.Collections.Generic.List<int>();
            // A null location is treated as empty text, which yields no entries and so falls back
            // to ADefault.
            foreach (string LItem in (ALocation ?? "").Split(','))
            {
                int LType;
                if (int.TryParse(LItem, out LType) && LType >= (int)ButtonType.BtnHistory && LType <= (int)ButtonType.BtnProperty && !LList.Contains(LType))
                {
                    LList.Add(LType);
                }
            }
            // If nothing usable is left, the saved text is replaced entirely by ADefault.
            if (LList.Count == 0)
            {
                return ADefault;
            }
            // Every type in range that the saved order lacks is appended in ascending order, so
            // the result names each type exactly once.
            for (int LType = (int)ButtonType.BtnHistory; LType <= (int)ButtonType.BtnProperty; LType++)
            {
                if (!LList.Contains(LType))
                {
                    LList.Add(LType);
                }
            }
            return string.Join(",", LList);
        }

        //保存されていたボタン数(縦,横,エキストラ)を正す。読めなければ既定値
        private static string ValidateButtonCount(string ACount, string ADefault)
        {
            // Accepts exactly three integer fields: vertical, horizontal and extra. A null, a
            // two-field string or a non-number returns ADefault.
            string[] LSplit = (ACount ?? "").Split(',');
            int LVert, LHoriz, LExtra;
            if (LSplit.Length != 3 || !int.TryParse(LSplit[0], out LVert) || !int.TryParse(LSplit[1], out LHoriz) || !int.TryParse(LSplit[2], out LExtra))
            {
                return ADefault;
            }
            // Rejects negative counts and a vertical plus horizontal total above BtnProperty + 1;
            // the extra count is checked only for being non-negative.
            if (LVert < 0 || LHoriz < 0 || LExtra < 0 || LVert + LHoriz > (int)ButtonType.BtnProperty + 1)
            {
                return ADefault;
            }
            // A valid input is returned exactly as passed in, not rebuilt from the parsed numbers.
            return ACount;
        }

        //ボタン配置変更中の縦・横ボタン数の設定ポップアップ
        private void DispButtonSettingPopup()
        {
            // The popup and its controls are created once and reused; later calls only refresh the
            // counts and show it again.
            if (FDispButtonSettingPopup == null)
            {
                FDispButtonSettingPopup = new PopupWindow(this);
                // The background is a dark colour with alpha 208 of 255, so the button areas stay
                // partly visible behind it.
                FDispButtonSettingPopupBackground = new ColorDrawable(Color.Argb(208, 0, 1, 17));
                FDispButtonSettingPopup.SetBackgroundDrawable(FDispButtonSettingPopupBackground);
                View LView = LayoutInflater.Inflate(Resource.Layout.ButtonSetting, null);
                FDispButtonSettingPopup.ContentView = LView;
                FDispButtonSettingPopup.Width = ViewGroup.LayoutParams.WrapContent;
                FDispButtonSettingPopup.Height = ViewGroup.LayoutParams.WrapContent;
                //後ろのボタンをドラッグできるようにフォーカスは取らない
                FDispButtonSettingPopup.Focusable = false;
                FDispButtonSettingPopup.OutsideTouchable = false;
                FDispButtonSettingPopup.Touchable = true;

                FTopBar = LView.FindViewById<LinearLayout>(Resource.Id.BtnSettingTopBar);
                FVertBtnCnt = LView.FindViewById<TextView>(Resource.Id.textVertBtnCount);
                FHorizBtnCnt = LView.FindViewById<TextView>(Resource.Id.textHorizBtnCount);
                FVertBtnUp = LView.FindViewById<ImageButton>(Resource.Id.VertBtnUp);
                FVertBtnDown = LView.FindViewById<ImageButton>(Resource.Id.VertBtnDown);
                FHorizBtnUp = LView.FindViewById<ImageButton>(Resource.Id.HorizBtnUp);
                FHorizBtnDown = LView.FindViewById<ImageButton>(Resource.Id.HorizBtnDown);
                FVertBtnUp.Click += FVertBtnUp_Click;
                FVertBtnDown.Click += FVertBtnDown_Click;
                FHorizBtnUp.Click += FHorizBtnUp_Click;
                FHorizBtnDown.Click += FHorizBtnDown_Click;
                // Touching the top bar drags the popup around the screen; see FTopBar_Touch.
                FTopBar.Touch += FTopBar_Touch;
            }
            // The counts may have changed since the popup was last shown, so the text is refreshed
            // first.
            UpdateButtonCountText();
            // FViewPager serves as the anchor whose window the popup attaches to; with Center
            // gravity and zero offsets the popup appears centred.
            FDispButtonSettingPopup.ShowAtLocation(FViewPager, GravityFlags.Center, 0, 0);
        }

        /// <summary>
        /// Writes the two current counts into the popup's text views; these views exist only after
        /// DispButtonSettingPopup has created the popup.
        /// </summary>
        private void UpdateButtonCountText()
        {
            FVertBtnCnt.Text = FVerticalButtonCount.ToString();
            FHorizBtnCnt.Text = FHorizontalButtonCount.ToString();
        }

        //縦・横の数が変わったら、ボタン配置順のまま縦、横、エキストラに並べ直す
        private void RelocateButtons()
        {
            // Redistributes the buttons from GetButtonList in list order: the first
            // FVerticalButtonCount go to the vertical area, the next FHorizontalButtonCount to the
            // horizontal area, and the rest to the grid. With counts 3 and 4 and ten buttons,
            // indexes 0-2 are vertical, 3-6 horizontal and 7-9 in the grid.
            var LList = GetButtonList();
            // All three containers are emptied first, so each button is detached before it is
            // added elsewhere.
            FVerticalButtonArea.RemoveAllViews();
            FHorizontalButtonArea.RemoveAllViews();
            FExtraButtonLayout.RemoveAllViews();
            for (int I = 0; I < LList.Count; I++)
            {
                ImageButton LButton = LList[I];
                if (I < FVerticalButtonCount)
                {
                    // Zero-height weighted params share the vertical area equally;
                    // ValidateButtonAreaLayout replaces them with fixed sizes once the area has
                    // been measured.
                    LButton.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0, 1f);
                    FVerticalButtonArea.AddView(LButton);
                }
                else if (I < FVerticalButtonCount + FHorizontalButtonCount)
                {
                    LButton.LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent, 1f);
                    FHorizontalButtonArea.AddView(LButton);
                }
                else
                {
                    LButton.LayoutParameters = new GridLayout.LayoutParams();
                    FExtraButtonLayout.AddView(LButton);
                }
            }
            // FPopupExtraButton and FExtraAreaBtnDummy are always appended last, which is why
            // ButtonSettingProc skips the last child of these two containers when saving.
            FHorizontalButtonArea.AddView(FPopupExtraButton);
            FExtraButtonLayout.AddView(FExtraAreaBtnDummy);
            // With no vertical buttons, the vertical area is taken out of the layout entirely.
            FVerticalButtonArea.Visibility = FVerticalButtonCount == 0 ? ViewStates.Gone : ViewStates.Visible;

            UpdateButtonCountText();
            // Sizing must run before the grid margins, because ValidateExtraButtonMargin reads the
            // horizontal margin and the width of FPopupExtraButton that ValidateButtonAreaLayout
            // sets.
            ValidateButtonAreaLayout(false);
            ValidateExtraButtonMargin();
        }

        private bool IsPortrait
        {
            // Evaluated on each access, so it follows the current configuration.
            get { return Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait; }
        }

        //縦ボタンを増やす（エキストラの先頭から）
        private void FVertBtnUp_Click(object sender, EventArgs e)
        {
            //横の先頭が縦の末尾に移り、エキストラの先頭が横の末尾に移る
            ChangeButtonCount(ref FVerticalButtonCount, 1, IsPortrait ? VERT_BTN_MAX : VERT_BTN_MAX_LAND);
        }

        //縦ボタンを減らす（エキストラの先頭へ）
        private void FVertBtnDown_Click(object sender, EventArgs e)
        {
            // The four stepper handlers differ only in which count they change and which
            // orientation-specific limit they pass: the max constant when adding, the min constant
            // when removing.
            ChangeButtonCount(ref FVerticalButtonCount, -1, IsPortrait ? VERT_BTN_MIN : VERT_BTN_MIN_LAND);
        }

        //横ボタンを増やす（エキストラの先頭から）
        private void FHorizBtnUp_Click(object sender, EventArgs e)
        {
            ChangeButtonCount(ref FHorizontalButtonCount, 1, IsPortrait ? HORIZ_BTN_MAX : HORIZ_BTN_MAX_LAND);
        }

        //横ボタンを減らす（エキストラの先頭へ）
        private void FHorizBtnDown_Click(object sender, EventArgs e)
        {
            ChangeButtonCount(ref FHorizontalButtonCount, -1, IsPortrait ? HORIZ_BTN_MIN : HORIZ_BTN_MIN_LAND);
        }

        //縦か横のボタン数をADelta（1か-1）だけ変え、その分エキストラのボタン数を逆に変える
        //ALimitは増やすときの上限、減らすときの下限。増やすのはエキストラにボタンがあるときだけ
        private void ChangeButtonCount(ref int ACount, int ADelta, int ALimit)
        {
            // Adding stops at ALimit, or when the overflow grid is empty, since the new slot is
            // taken from it; removing stops at ALimit. E.g. vertical 4, limit 6, extra 3 and delta
            // +1 give vertical 5 and extra 2.
            if (ADelta > 0 ? (ACount >= ALimit || FExtraButtonCount == 0) : ACount <= ALimit)
            {
                return;
            }
            ACount += ADelta;
            // Extra changes opposite to ACount, so vertical plus horizontal plus extra stays
            // constant.
            FExtraButtonCount -= ADelta;
            // The ref count is already updated at this point, so RelocateButtons splits the list
            // by the new numbers.
            RelocateButtons();
        }

        //ボタン数設定ポップアップの上端をドラッグして移動
        private void FTopBar_Touch(object sender, View.TouchEventArgs e)
        {
            // Moves the popup with the finger. On Down it records the offset from the finger to
            // the top bar's screen position; on Move it places the popup at the finger plus that
            // offset. A bar at (100, 200) touched at (130, 210) gives offset (-30, -10); moving to
            // (300, 400) then passes (270, 390).
            int x = (int)e.Event.RawX;
            int y = (int)e.Event.RawY;
            switch (e.Event.Action)
            {
                case MotionEventActions.Down:
                    int[] location = new int[2];
                    FTopBar.GetLocationOnScreen(location);
                    FBtnSettingPopupDx = location[0] - x;
                    FBtnSettingPopupDy = location[1] - y;
                    break;

                case MotionEventActions.Move:
                    // Passing -1 for width and height keeps the popup's current size.
                    FDispButtonSettingPopup.Update(x + FBtnSettingPopupDx, y + FBtnSettingPopupDy, -1, -1);
                    break;

                default:
                    break;
            }
        }

        //ボタンをエリアの大きさに合わせて等間隔に並べる。ACalcSpeanaMax ならスペアナの高さの最大値も求める
        private void ValidateButtonAreaLayout(bool ACalcSpeanaMax)
        {
            // Both counts include every child, so FPopupExtraButton in the horizontal area is
            // sized like the buttons.
            int LVertCount = FVerticalButtonArea.ChildCount;
            int LHorizCount = FHorizontalButtonArea.ChildCount;
            int LVertMargin = 0;
            int LHorizMargin = 0;

            // Skipped while the area is unmeasured (height 0); the margin then stays 0 and the
            // weighted params from RelocateButtons remain.
            if (LVertCount > 0 && FVerticalButtonArea.Height > 0)
            {
                //縦ボタンは正方形(エリアの幅)まで、余りは上下の間隔にする
                int LSize = FVerticalButtonArea.Height / LVertCount;
                if (FVerticalButtonArea.Width > 0)
                {
                    LSize = System.Math.Min(FVerticalButtonArea.Width, LSize);
                }
                // The leftover height is split into a top and bottom margin for each button. E.g.
                // height 1000, width 200 and 4 buttons: 1000/4 = 250, capped to 200, and the
                // margin is (1000 - 800) / 8 = 25.
                LVertMargin = (FVerticalButtonArea.Height - LSize * LVertCount) / (LVertCount * 2);
                for (int I = 0; I < LVertCount; I++)
                {
                    var LParam = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, LSize);
                    LParam.SetMargins(0, LVertMargin, 0, LVertMargin);
                    FVerticalButtonArea.GetChildAt(I).LayoutParameters = LParam;
                }
            }
            // The horizontal area follows the same rule with width and height swapped.
            if (LHorizCount > 0 && FHorizontalButtonArea.Width > 0)
            {
                //横ボタンは正方形(エリアの高さ)まで、余りは左右の間隔にする
                int LSize = FHorizontalButtonArea.Width / LHorizCount;
                if (FHorizontalButtonArea.Height > 0)
                {
                    LSize = System.Math.Min(FHorizontalButtonArea.Height, LSize);
                }
                LHorizMargin = (FHorizontalButtonArea.Width - LSize * LHorizCount) / (LHorizCount * 2);
                for (int I = 0; I < LHorizCount; I++)
                {
                    var LParam = new LinearLayout.LayoutParams(LSize, ViewGroup.LayoutParams.MatchParent);
                    LParam.SetMargins(LHorizMargin, 0, LHorizMargin, 0);
                    FHorizontalButtonArea.GetChildAt(I).LayoutParameters = LParam;
                }
            }

            // The margins, 0 for an unmeasured area, are stored per orientation in Global;
            // ValidateExtraButtonMargin reads the horizontal one back.
            if (IsPortrait)
            {
                Global.Instance.FBtnVerticalMargin = LVertMargin;
                Global.Instance.FBtnHorizontalMargin = LHorizMargin;
            }
            else
            {
                Global.Instance.FBtnVerticalMarginLand = LVertMargin;
                Global.Instance.FBtnHorizontalMarginLand = LHorizMargin;
            }

            // Computed only on request, and only once the pager has a height.
            if (ACalcSpeanaMax && FViewPager != null && FViewPager.Height > 0)
            {
                //リストが最低限(4行分)残るまでスペアナを高くできる
                int LMax = FViewPager.Height - Common.Sp2Px(Global.Instance.FListviewTextMainFontSize, this) * 8;
                if (IsPortrait)
                {
                    // The maximum is the pager height minus eight times the pixel value of the
                    // list's main font size, plus the stored extra, and never below 0. E.g. height
                    // 1200, a 40 px font size and a zero extra give 1200 - 320 = 880.
                    Global.Instance.FSpeanaHeightMax = System.Math.Max(0, LMax + Global.Instance.FSpeanaHeightPlus);
                }
                else
                {
                    Global.Instance.FSpeanaHeightMaxLand = System.Math.Max(0, LMax + Global.Instance.FSpeanaHeightPlusLand);
                }
            }
        }

        //エキストラボタンを横ボタンと同じ大きさ・間隔で、横ボタンと同じ列数に並べる
        private void ValidateExtraButtonMargin()
        {
            // There is nothing to lay out before the overflow grid exists.
            if (FExtraButtonLayout == null)
            {
                return;
            }
            // The grid gets as many columns as the horizontal area has children, FPopupExtraButton
            // included, and at least one, so an empty horizontal area still gives a valid grid.
            int LColumns = System.Math.Max(1, FHorizontalButtonArea.ChildCount);
            FExtraButtonLayout.ColumnCount = LColumns;

            int LMargin = IsPortrait ? Global.Instance.FBtnHorizontalMargin : Global.Instance.FBtnHorizontalMarginLand;
            int LSize = ViewGroup.LayoutParams.WrapContent;
            // Cell size comes from FPopupExtraButton's width as set by ValidateButtonAreaLayout;
            // if that width is not a positive pixel value, such as a weighted 0, the cells wrap
            // their content.
            ViewGroup.LayoutParams LHorizParam = FPopupExtraButton.LayoutParameters;
            if (LHorizParam != null && LHorizParam.Width > 0)
            {
                LSize = LHorizParam.Width;
            }
            // Every grid child, FExtraAreaBtnDummy included, gets square params with the same
            // margin on all sides.
            for (int I = 0; I < FExtraButtonLayout.ChildCount; I++)
            {
                var LParam = new GridLayout.LayoutParams();
                LParam.Width = LSize;
                LParam.Height = LSize;
                LParam.SetMargins(LMargin, LMargin, LMargin, LMargin);
                FExtraButtonLayout.GetChildAt(I).LayoutParameters = LParam;
            }
        }

        /// <summary>
        /// Shows the equalizer in place of FViewPager. Its content is built only on the first call;
        /// every call then syncs the switch, the band seek bars and the preset spinner with Global
        /// while FEQPopupInitializing is set.
        /// </summary>
        public void DispEqualizer()
        {
            this.FEqualizerIsShowing = true;
            short bandIdx = 0;
            Equalizer LEQ = Global.Instance.FEQ;

            this.FEQPopupInitializing = true;

            // FEqulizerPopupArea doubles as the built-once marker: once it is set, the inflated
            // views and arrays below already exist.
            if (this.FEqulizerPopupArea == null)
            {
                this.FEqulizerPopupArea = base.FindViewById<LinearLayout>(Resource.Id.EqulizerPopupArea);
                //スクロールドラムの背景の色設定

                this.FEqualizerLayoutBackground = new ColorDrawable(Global.Instance.FLMZaColor.ColorSelectorBack);
                //レイアウトのインフレート
                this.FEqualizerLayoutView = this.LayoutInflater.Inflate(Resource.Layout.EqualizerPopup, null);
                //表示エリアにインフレートしたレイアウトを追加                    
                FEqulizerPopupArea.AddView(FEqualizerLayoutView);

                //背景の色設定
                this.FEqulizerPopupArea.Background = FEqualizerLayoutBackground;
                //ポップアップタイトルのオブジェクト取得
                this.FEQPopupTitle = this.FEqualizerLayoutView.FindViewById<TextView>(Resource.Id.EQPopupTitle);
                //新規登録ボタンのオブジェクト取得とイベント設定
                this.FEQAddNew = this.FEqualizerLayoutView.FindViewById<ImageButton>(Resource.Id.EQAddNew);
                this.FEQAddNew.Click += FEQAddNew_Click;
                //リネームボタンのオブジェクト取得とイベント設定
                this.FEQRename = this.FEqualizerLayoutView.FindViewById<ImageButton>(Resource.Id.EQRename);
                this.FEQRename.Click += FEQRename_Click;
                //削除ボタンのオブジェクト取得とイベント設定
                this.FEQDelete = this.FEqualizerLayoutView.FindViewById<ImageButton>(Resource.Id.EQDelete);
                this.FEQDelete.Click += FEQDelete_Click;
                //個別設定オンオフスイッチのオブジェクト取得とイベント設定
                this.FEQSwitch = this.FEqualizerLayoutView.FindViewById<SwitchCompat>(Resource.Id.EQSwitch);
                this.FEQSwitch.CheckedChange += FEQSwitch_CheckedChange;

                //イコライザプリセットデータのスピナーオブジェクト取得
                this.FEQSpinner = this.FEqualizerLayoutView.FindViewById<Spinner>(Resource.Id.EQSpinner);
                //プリセットデータのスピナーに設定されているアダプターにプリセット文字列選択発生時のイベントを設定
                this.FEQSpinner.Adapter = new EQArrayAdapter(this, this.LayoutInflater.Context, 0, Global.Instance.FEQDataList);
                this.FEQSpinner.ItemSelected += FEQSpinner_ItemSelected;

                //EQ表示エリアにシークバー類を配置するため、個数分のレイアウトをインフレート
                this.FAreaEQ = FEqualizerLayoutView.FindViewById<LinearLayout>(Resource.Id.AreaEQ);
                // The arrays are sized by the equalizer's band count and indexed by band number,
                // which is also stored in each view's Tag so the shared handlers can tell bands
                // apart.
                this.FSeekBars = new SeekBar[LEQ.NumberOfBands];
                this.FSeekValues = new TextView[LEQ.NumberOfBands];
                this.FSeekResets = new ImageButton[LEQ.NumberOfBands];
                this.FSeekBands = new TextView[LEQ.NumberOfBands];
                for (bandIdx = 0; bandIdx < LEQ.NumberOfBands; bandIdx++)
                {
                    View BandView = this.LayoutInflater.Inflate(Resource.Layout.EqualizerSlider, null);
                    //スクロールビューにレイアウトの情報を追加
                    FAreaEQ.AddView(BandView);
                    //なんかの拍子で参照が変わっちゃうかもしれないので、Tagにバンド番号を退避しておく
                    BandView.Tag = (int)bandIdx;

                    SeekBar LSeekbar = BandView.FindViewById<SeekBar>(Resource.Id.EQSeekBar);
                    //インスタンスにTagとしてバンド番号を参照させる
                    LSeekbar.Tag = (int)bandIdx;
                    //シークバーのノッチ数
                    LSeekbar.Max = EQ_SEEKBAR_MAX;
                    //ノッチが変化した際のイベントを定義
                    LSeekbar.ProgressChanged += EQSeekbar_ProgressChanged;

                    //インスタンスを保持しておく
                    FSeekBars[bandIdx] = LSeekbar;

                    FSeekBands[bandIdx] = BandView.FindViewById<TextView>(Resource.Id.EQBandName);

                    //シーク状態のdB表示のインスタンスを参照し、配列に保持する。
                    this.FSeekValues[bandIdx] = BandView.FindViewById<TextView>(Resource.Id.EQDisplayValue);

                    //このバンドのリセットボタン
                    ImageButton LBtnReset = BandView.FindViewById<ImageButton>(Resource.Id.EQSeekBarReset);
                    //バンド番号をタグに保持させておく
                    LBtnReset.Tag = (int)bandIdx;
                    //リセットボタンが押されたら実行するイベントを定義
                    LBtnReset.Click += EQBtnReset_Click;

                    this.FSeekResets[bandIdx] = LBtnReset;
                    //中心周波数を参照
                    TextView LFreqDisp = BandView.FindViewById<TextView>(Resource.Id.EQBandName);
                    // GetCenterFreq reports milliHertz, so dividing by 1000 gives Hz: 910000
                    // becomes 910 Hz.
                    int LCenterFreqVal = LEQ.GetCenterFreq(bandIdx) / 1000;
                    //1kHz以下なら整数単位で表示
                    if (LCenterFreqVal < 1000)
                    {
                        LFreqDisp.Text = LCenterFreqVal.ToString() + "Hz";
                    }
                    else
                    {
                        //1kHz以上なら、少数部分を読み捨てて、kHz単位で表示(小数で細かく表示すると、見た目がゴチャゴチャしてウザいので)
                        int LKHZ = LCenterFreqVal / 1000;
                        // Integer division truncates, so 3600 Hz shows as 3kHz and 14000 Hz as
                        // 14kHz.
                        LFreqDisp.Text = LKHZ.ToString() + "kHz";
                    }
                }
            }
            // In FEQIndividualMode, -1 means the shared setting and any other value is the ID of a
            // track with its own setting. FEQPopupInitializing is still true here, so the change
            // handler ignores this assignment.
            this.FEQSwitch.Checked = (Global.Instance.FEQIndividualMode != -1);

            // Without current play data there is no ID to attach a per-track setting to, so the
            // switch is disabled.
            if (Global.Instance.FCurrentPlayData == null)
            {
                FEQSwitch.Enabled = false;
            }
            else
            {
                FEQSwitch.Enabled = true;
            }

            //UIを更新
            UpdateAllSeekBars();

            //表示前にスピナーの選択を設定状態に適したものに設定
            //8番目には、カスタムEQ値が入っているので、現在値を入れておく
            if (Global.Instance.FCurrentEQPreset == Global.Instance.FNumberOfPresets + 1)
            {
                // The entry at FNumberOfPresets + 1 holds the custom values; its Data is refreshed
                // from FCustomEQValues before the spinner selects it.
                Global.Instance.FEQDataList[(int)Global.Instance.FCurrentEQPreset].Data = Global.Instance.FCustomEQValues;
            }
            this.FEQSpinner.SetSelection((int)Global.Instance.FCurrentEQPreset);
            // Cleared only after the switch and the spinner selection have been set.
            this.FEQPopupInitializing = false;
            //表示エリアの色変更
            ChangeEQPopupColor();
            //表示をEQに変更
            FEqulizerPopupArea.Visibility = ViewStates.Visible;
            // Invisible rather than Gone, so the pager keeps its space in the layout while the
            // equalizer is shown.
            FViewPager.Visibility = ViewStates.Invisible;
        }

        //EQが個別オンオフ切り替え時、変更をしていた内容を保存
        private void SetEQIndividualMode(bool IndividualON)
        {
            // When turning on, the shared preset and custom values are backed up only when coming
            // from shared mode (-1), so moving from one track's setting to another's keeps the
            // backup. FCurrentPlayData must be non-null here, because its ID becomes the mode.
            if (IndividualON == true)
            {
                //個別設定に切り替える時
                if (Global.Instance.FEQIndividualMode == -1)
                {
                    //これまでの再生での設定内容を退避
                    Global.Instance.FCurrentEQPreset_Before = Global.Instance.FCurrentEQPreset;
                    Global.Instance.FCustomEQValues_Before = Global.Instance.FCustomEQValues;
                }
                Global.Instance.FEQIndividualMode = Global.Instance.FCurrentPlayData.ID;
            }
            else
            {
                // Turning off restores the backed-up shared preset and custom values.
                Global.Instance.FEQIndividualMode = -1;
                //共通させるときは前の設定状態に戻す
                Global.Instance.FCurrentEQPreset = Global.Instance.FCurrentEQPreset_Before;
                Global.Instance.FCustomEQValues = Global.Instance.FCustomEQValues_Before;
            }

        }

        //個別設定の場合は、個別設定情報を反映するように変更
        private void UpdateIndividualEQ()
        {
            // In individual mode, stores the current choice on that track: the custom value string
            // when the custom entry is selected, otherwise "P" plus the preset index, e.g. "P3".
            // In shared mode, the current track's stored value is set to an empty string.
            if (Global.Instance.FEQIndividualMode != -1)
            {
                string LEqValue = "";
                if (Global.Instance.FCurrentEQPreset == Global.Instance.FNumberOfPresets + 1)
                {
                    LEqValue = Global.Instance.FCustomEQValues;
                }
                else
                {
                    LEqValue = "P" + Global.Instance.FCurrentEQPreset.ToString();
                }
                Global.Instance.FLMZaFavorites.SetEqualizer(Global.Instance.FEQIndividualMode, LEqValue);
            }
            else
            {
                if (Global.Instance.FCurrentPlayData != null)
                {
                    Global.Instance.FLMZaFavorites.SetEqualizer(Global.Instance.FCurrentPlayData.ID, "");
                }
            }
        }

        //個別モードスイッチが変更された時のイベント処理
        private void FEQSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Ignored while DispEqualizer is setting the switch itself.
            if (this.FEQPopupInitializing == true)
            {
                return;
            }
            //個別設定有無を切り替えた時の初期化処理
            SetEQIndividualMode(e.IsChecked);
            // Must follow SetEQIndividualMode, which sets the mode and preset that this method
            // reads.
            UpdateIndividualEQ();

            //一度放送局設定にしたら、プルダウンの選択も放送局設定にする
            if (e.IsChecked == false)
            {
                // After switching back to shared mode, the spinner shows the restored preset.
                this.FEQSpinner.SetSelection((int)Global.Instance.FCurrentEQPreset);
            }
        }


        //プリセット削除ボタンOnClick
        private void FEQDelete_Click(object sender, EventArgs e)
        {
            // Deletes the spinner's selected preset after confirmation; the OK handler reads the
            // selected position again when it runs.
            var EQDataList = Global.Instance.FEQDataList;
            using (var Dlg = new Android.App.AlertDialog.Builder(this))
            {
                Dlg.SetTitle(GetString(Resource.String.EQDeleteTitle));
                string delstr = GetString(Resource.String.EQDeleteQue);
                // The %1 in the message resource is replaced by the preset's name.
                Dlg.SetMessage(delstr.Replace("%1", EQDataList[FEQSpinner.SelectedItemPosition].Name));
                Dlg.SetPositiveButton(GetString(Resource.String.BtnOk), delegate
                {
                    // If the backed-up shared preset is the one being deleted, the backup falls
                    // back to index 0.
                    if (Global.Instance.FCurrentEQPreset_Before == FEQSpinner.SelectedItemPosition)
                    {
                        Global.Instance.FCurrentEQPreset_Before = 0;
                    }
                    // The key "P" plus the deleted index is passed to DisableAllUserPresetEQ
                    // before the entry is removed from the list.
                    Global.Instance.FLMZaFavorites.DisableAllUserPresetEQ("P" + FEQSpinner.SelectedItemPosition);
                    EQDataList.RemoveAt(FEQSpinner.SelectedItemPosition);
                    FEQSpinner.SetSelection(0);

                    ((EQArrayAdapter)FEQSpinner.Adapter).NotifyDataSetChanged();
                    //再描画して変更反映
                    FEQSpinner.Invalidate();
                    // Marks the preset list as needing to be saved.
                    Global.Instance.FEQNeedSave = true;
                });
                Dlg.SetNegativeButton(Resource.String.BtnCancel, delegate
                {
                });
                Dlg.Create().Show();
            }
        }

        private void FEQRename_Click(object sender, EventArgs e)
        {
            this.InputEQName(false);
        }

        private void FEQAddNew_Click(object sender, EventArgs e)
        {
            this.InputEQName(true);
        }
        /// <summary>
        /// Shared by add and rename: shows a dialog with a single-line text field limited to 30
        /// characters.
        /// </summary>
        private void InputEQName(bool AddNew)
        {
            var EQDataList = Global.Instance.FEQDataList;
            using (var Dlg = new Android.App.AlertDialog.Builder(this))
            {
                Dlg.SetTitle(Resource.String.EQName);
                //文字入力欄
                var EditView = new SubEditText(this);
                EditView.SetSingleLine(true);
                EditView.SetFilters(new IInputFilter[] { new InputFilterLengthFilter(30) });
                Dlg.SetView(EditView);
                if (AddNew == true)
                {
                    // A new preset's default name is the resource text plus EQDataList.Count -
                    // FNumberOfPresets - 1; e.g. 7 presets and 10 entries give the suffix 2.
                    int LData = EQDataList.Count - Global.Instance.FNumberOfPresets - 1;
                    EditView.Text = GetString(Resource.String.EQNewName) + LData.ToString();
                }
                else
                {
                    EditView.Text = EQDataList[FEQSpinner.SelectedItemPosition].Name;
                }
                EditView.SelectAll();
                EditView.RequestFocus();

                Dlg.SetPositiveButton(GetString(Resource.String.BtnOk), delegate
                {
                    // An empty name saves nothing, but the keyboard is still hidden and the edit
                    // view disposed.
                    if (EditView.Text != "")
                    {
                        EQData NewData;
                        if (AddNew == true)
                        {
                            NewData = new EQData();
                            NewData.Name = EditView.Text;
                            // A new preset takes its values from MakeEQValues, is appended at the
                            // end of the list and is selected.
                            NewData.Data = MakeEQValues();
                            EQDataList.Add(NewData);
                            ((EQArrayAdapter)FEQSpinner.Adapter).NotifyDataSetChanged();
                            FEQSpinner.SetSelection(EQDataList.Count - 1);
                        }
                        else
                        {
                            // Renaming changes only the name of the selected entry, in place.
                            NewData = EQDataList[FEQSpinner.SelectedItemPosition];
                            NewData.Name = EditView.Text;
                            ((EQArrayAdapter)FEQSpinner.Adapter).NotifyDataSetChanged();
                        }
                        //再描画して変更反映
                        FEQSpinner.Invalidate();
                        Global.Instance.FEQNeedSave = true;
                    }
                    // Both dialog buttons hide the keyboard and dispose the edit view.
                    InputMethodManager inputMethodManager = Android.App.Application.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
                    inputMethodManager.HideSoftInputFromWindow(EditView.WindowToken, 0);
                    EditView.Dispose();
                });
                Dlg.SetNegativeButton(GetString(Resource.String.BtnCancel), delegate
                {
                    InputMethodManager inputMethodManager = Android.App.Application.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
                    inputMethodManager.HideSoftInputFromWindow(EditView.WindowToken, 0);
                    EditView.Dispose();
                });
                Dlg.Create().Show();
                InputMethodManager inputMethodManager1 = Android.App.Application.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
                // The keyboard is forced open right after the dialog is shown, so the preselected
                // name can be typed over at once.
                inputMethodManager1.ShowSoftInput(EditView, ShowFlags.Forced);
                inputMethodManager1.ToggleSoftInput(Android.Views.InputMethods.ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
            }
        }

    }
}
