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
        private bool FEQPopupInitializing;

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

                FButtonEditMode = false;
                this.FInfoArea.Text = "";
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
                FPopupButtonArea.RemoveAllViews();
                this.FExtraButtonPopup.ContentView = this.FExtraButtonLayout;

                string ButtonLocation = "";
                for (int I = 0; I < FVerticalButtonArea.ChildCount; I++)
                {
                    ImageButton LImageButton = (ImageButton)FVerticalButtonArea.GetChildAt(I) as ImageButton;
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
                    ImageButton LImageButton = (ImageButton)FHorizontalButtonArea.GetChildAt(I) as ImageButton;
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
                for (int I = 0; I < FExtraButtonLayout.ChildCount-1; I++)
                {
                    ImageButton LImageButton = (ImageButton)FExtraButtonLayout.GetChildAt(I) as ImageButton;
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
                    Global.Instance.FButtonLocation = ButtonLocation;
                    Global.Instance.FBtnCount = FVerticalButtonCount.ToString() + "," + FHorizontalButtonCount.ToString() + "," + FExtraButtonCount.ToString();

                }
                else
                {
                    Global.Instance.FButtonLocationLand = ButtonLocation;
                    Global.Instance.FBtnCountLand = FVerticalButtonCount.ToString() + "," + FHorizontalButtonCount.ToString() + "," + FExtraButtonCount.ToString();
                }

                //ボタンの位置をファイルに保存
                SaveButtonSetting();
                if (this.FDispButtonSettingPopup != null && this.FDispButtonSettingPopup.IsShowing == true)
                {
                    //ヘルプ画面表示中でしたら閉じる
                    this.FDispButtonSettingPopup.Dismiss();
                }
            }
            else
            {
                if (((Global)base.Application).GEditMode == true)
                {
                    ((Global)base.Application).GEditMode = false;
                    EnterPlaylistEdit();
                }
                //ヘルパーはボタン位置変更中は非表示
                FBtnHelper.Visibility = ViewStates.Gone;
                FButtonEditMode = true;
                FInfoArea.Text = base.Resources.GetString(Resource.String.ButtonEditMode);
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
                FPopupButtonArea.AddView(FExtraButtonLayout);
                DispButtonSettingPopup();
            }
        }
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
                    using (var myShadow = new BtnDragShadowBuilder(LImageButton, (int)e.Event.RawX, (int)e.Event.RawY))
                    {
                        if ((int)Android.OS.Build.VERSION.SdkInt < 24)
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
                            FHorizontalButtonArea.SetOnDragListener(null);
                            FVerticalButtonArea.SetOnDragListener(null);
                            FExtraButtonLayout.SetOnDragListener(null);
                            FLMZaBtnDragListener?.Dispose();
                            FLMZaBtnDragListener = null;
                        }
                        FLMZaBtnDragListener = new LMZaBtnDragListener(FVerticalButtonArea, FHorizontalButtonArea, FExtraButtonLayout, LImageButton, this, ArrIndex);
                        FVerticalButtonArea.SetOnDragListener(FLMZaBtnDragListener);
                        FHorizontalButtonArea.SetOnDragListener(FLMZaBtnDragListener);
                        FExtraButtonLayout.SetOnDragListener(FLMZaBtnDragListener);
                    }
                }
            }
            catch { }
        }

        public void DispEqualizer()
        {
            this.FEqualizerIsShowing = true;
            short bandIdx = 0;
            Equalizer LEQ = Global.Instance.FEQ;

            this.FEQPopupInitializing = true;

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
                    LSeekbar.Max = PITCH_ZERO;
                    //ノッチが変化した際のイベントを定義
                    LSeekbar.ProgressChanged += EQSeekbar_ProgressChanged;

                    //インスタンスを保持しておく
                    FSeekBars[bandIdx] = LSeekbar;

                    FSeekBands[bandIdx] = BandView.FindViewById<TextView>(Resource.Id.EQBandName);

                    //シーク状態のdB表示のインスタンスを参照し、配列に保持する。
                    TextView LTextView = BandView.FindViewById<TextView>(Resource.Id.EQDisplayValue);
                    this.FSeekValues[bandIdx] = LTextView;

                    //このバンドのリセットボタン
                    ImageButton LBtnReset = BandView.FindViewById<ImageButton>(Resource.Id.EQSeekBarReset);
                    //バンド番号をタグに保持させておく
                    LBtnReset.Tag = (int)bandIdx;
                    //リセットボタンが押されたら実行するイベントを定義
                    LBtnReset.Click += EQBtnReset_Click;

                    this.FSeekResets[bandIdx] = LBtnReset;
                    //中心周波数を参照
                    TextView LFreqDisp = BandView.FindViewById<TextView>(Resource.Id.EQBandName);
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
                        LFreqDisp.Text = LKHZ.ToString() + "kHz";
                    }
                }
            }
            this.FEQSwitch.Checked = (Global.Instance.FEQIndividualMode != -1);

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
                Global.Instance.FEQDataList[(int)Global.Instance.FCurrentEQPreset].Data = Global.Instance.FCustomEQValues;
            }
            this.FEQSpinner.SetSelection((int)Global.Instance.FCurrentEQPreset);
            this.FEQPopupInitializing = false;
            //表示エリアの色変更
            ChangeEQPopupColor();
            //表示をEQに変更
            FEqulizerPopupArea.Visibility = ViewStates.Visible;
            FViewPager.Visibility = ViewStates.Invisible;
        }

        //EQが個別オンオフ切り替え時、変更をしていた内容を保存
        private void SetEQIndividualMode(bool IndividualON)
        {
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
                Global.Instance.FEQIndividualMode = -1;
                //共通させるときは前の設定状態に戻す
                Global.Instance.FCurrentEQPreset = Global.Instance.FCurrentEQPreset_Before;
                Global.Instance.FCustomEQValues = Global.Instance.FCustomEQValues_Before;
            }

        }

        //個別設定の場合は、個別設定情報を反映するように変更
        private void UpdateIndividualEQ()
        {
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
            if (this.FEQPopupInitializing == true)
            {
                return;
            }
            //個別設定有無を切り替えた時の初期化処理
            SetEQIndividualMode(e.IsChecked);
            UpdateIndividualEQ();

            //一度放送局設定にしたら、プルダウンの選択も放送局設定にする
            if (e.IsChecked == false)
            {
                this.FEQSpinner.SetSelection((int)Global.Instance.FCurrentEQPreset);
            }
        }


        //プリセット削除ボタンOnClick
        private void FEQDelete_Click(object sender, EventArgs e)
        {
            var EQDataList = Global.Instance.FEQDataList;
            using (var Dlg = new Android.App.AlertDialog.Builder(this))
            {
                Dlg.SetTitle(GetString(Resource.String.EQDeleteTitle));
                string delstr = GetString(Resource.String.EQDeleteQue);
                Dlg.SetMessage(delstr.Replace("%1", EQDataList[FEQSpinner.SelectedItemPosition].Name));
                Dlg.SetPositiveButton(GetString(Resource.String.BtnOk), delegate
                {
                    if (Global.Instance.FCurrentEQPreset_Before == FEQSpinner.SelectedItemPosition)
                    {
                        Global.Instance.FCurrentEQPreset_Before = 0;
                    }
                    Global.Instance.FLMZaFavorites.DisableAllUserPresetEQ("P" + FEQSpinner.SelectedItemPosition);
                    EQDataList.RemoveAt(FEQSpinner.SelectedItemPosition);
                    FEQSpinner.SetSelection(0);

                    ((EQArrayAdapter)FEQSpinner.Adapter).NotifyDataSetChanged();
                    //再描画して変更反映
                    FEQSpinner.Invalidate();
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
                    if (EditView.Text != "")
                    {
                        EQData NewData;
                        if (AddNew == true)
                        {
                            NewData = new EQData();
                            NewData.Name = EditView.Text;
                            NewData.Data = MakeEQValues();
                            EQDataList.Add(NewData);
                            ((EQArrayAdapter)FEQSpinner.Adapter).NotifyDataSetChanged();
                            FEQSpinner.SetSelection(EQDataList.Count - 1);
                        }
                        else
                        {
                            NewData = EQDataList[FEQSpinner.SelectedItemPosition];
                            NewData.Name = EditView.Text;
                            ((EQArrayAdapter)FEQSpinner.Adapter).NotifyDataSetChanged();
                        }
                        //再描画して変更反映
                        FEQSpinner.Invalidate();
                        Global.Instance.FEQNeedSave = true;
                    }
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
                inputMethodManager1.ShowSoftInput(EditView, ShowFlags.Forced);
                inputMethodManager1.ToggleSoftInput(Android.Views.InputMethods.ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
            }
        }

    }
}
