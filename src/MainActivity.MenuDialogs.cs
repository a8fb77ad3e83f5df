/*
 * Builds the long-press context menus for tracks as dialog fragments nested in MainActivity, and
 * declares the enums for buttons, file dialog modes, helper overlays and touch handling. Each menu
 * reads its track ID from saved state or from Arguments, looks up the MusicData in the Global
 * application object, and shows a ListView of strings inside an AlertDialog. A tap passes the row
 * position back to MainActivity and dismisses the menu. Dismissal unhooks the click handler,
 * disposes the adapter, list and dialog, then calls MainActivity so it can drop its reference.
 * OnSaveInstanceState writes the same keys that OnCreateDialog reads, so a recreated fragment
 * rebuilds the same menu.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.View;
using Android.Support.V7.App;
using AlertDialog = Android.App.AlertDialog;
using DialogFragment = Android.Support.V4.App.DialogFragment;

namespace LMZa
{
    public partial class MainActivity : AppCompatActivity, IServiceConnection, ViewPager.IOnPageChangeListener, ColorSettingDialog.IOnColorPatternChangedListener, View.IOnSystemUiVisibilityChangeListener, Google.Android.Vending.Licensing.ILicenseCheckerCallback
    {

        /// <summary>
        /// Serializable exception with the four usual constructors; the protected one lets the
        /// runtime rebuild it from SerializationInfo.
        /// </summary>
        [Serializable]
        public class MyException : Exception
        {
            public MyException() : base() { }
            public MyException(string message) : base(message) { }
            public MyException(string message, Exception inner) : base(message, inner) { }
            protected MyException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
        }

        /// <summary>
        /// Context menu for a single track; the menu row positions it produces are the indices that
        /// doMenuItem receives.
        /// </summary>
        private class MenuList : DialogFragment
        {
            MusicData selectData = null;
            private AlertDialog dlg;
            private ListView lv;
            /// <summary>
            /// -1 means no play-stop entries are added to the menu; any other value is compared
            /// with Global.Instance.FPlayStopID.
            /// </summary>
            long PlayStopID = -1;
            /// <summary>
            /// Compared with Global.PageType.PLAY to choose the label of the second fixed entry.
            /// </summary>
            int FragmentType = 0;

            public override Dialog OnCreateDialog(Bundle savedInstanceState)
            {
                long id;

                // On recreation the values come from the bundle written by OnSaveInstanceState; on
                // first creation they come from Arguments set by the caller. Both sources use the
                // same keys.
                if (savedInstanceState != null)
                {
                    id = savedInstanceState.GetLong("MediaID", 0);
                    PlayStopID = savedInstanceState.GetLong("DispPlayStopID");
                    FragmentType = savedInstanceState.GetInt("FragType", 0);
                }
                else
                {
                    id = Arguments.GetLong("MediaID", 0);
                    PlayStopID = Arguments.GetLong("DispPlayStopID");
                    FragmentType = Arguments.GetInt("FragType", 0);
                }

                // Looks the track up by ID through the indexer of FAllMusicIDList; the item labels
                // below read Artist and Album from it.
                selectData = ((Global)Activity.Application).FAllMusicIDList[id];

                var builder = default(AlertDialog.Builder);
                // Lollipop and later get the app's own dialog style; older versions fall back to
                // the AppCompat alert theme.
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    builder = new AlertDialog.Builder(Activity, Resource.Style.MyAlertDialogStyle);
                }
                else
                {
                    builder = new AlertDialog.Builder(Activity, Resource.Style.Theme_AppCompat_Dialog_Alert);
                }
                // The builder is disposed once the dialog is created; dlg and lv stay alive as
                // fields until OnDismiss.
                using (builder)
                {
                    lv = new ListView(Application.Context);
                    builder.SetView(lv);
                    dlg = builder.Create();
                }

                // Order matters because the click position is passed on as-is. With N strings in
                // MenuString1, index N is TD21, N+1 is Januke4 or TD10, N+2 and N+3 are the artist
                // and album searches, N+4 is SEARCH3, and any play-stop entries follow.
                List<String> items = new List<string>();
                items.AddRange(Resources.GetStringArray(Resource.Array.MenuString1));

                items.Add(Resources.GetString(Resource.String.TD21));

                if (FragmentType == Global.PageType.PLAY) items.Add(Resources.GetString(Resource.String.Januke4));
                else items.Add(Resources.GetString(Resource.String.TD10));

                // The SEARCH2 template holds a "%1" placeholder, replaced here by the artist and
                // on the next line by the album.
                items.Add(Resources.GetString(Resource.String.SEARCH2).Replace("%1", selectData.Artist));
                items.Add(Resources.GetString(Resource.String.SEARCH2).Replace("%1", selectData.Album));
                items.Add(Resources.GetString(Resource.String.SEARCH3));

                // Adds zero, one or two rows. If this track's stop ID is the active one, only TD2
                // is added. Otherwise TD1 is added, plus TD2 when some other stop ID is active
                // (not -1).
                if (PlayStopID != -1)
                {
                    if (((Global.Instance.FPlayStopID == PlayStopID)))
                    {
                        items.Add(Resources.GetString(Resource.String.TD2));
                    }
                    else
                    {
                        items.Add(Resources.GetString(Resource.String.TD1));
                        if (Global.Instance.FPlayStopID != -1) items.Add(Resources.GetString(Resource.String.TD2));
                    }
                }

                lv.Adapter = new MenuAdapter(Activity, items);
                lv.ItemClick += MenuList_ItemClick;

                return dlg;
            }

            /// <summary>
            /// A null selectData throws at the first put, so the catch skips all three keys and
            /// base still runs.
            /// </summary>
            public override void OnSaveInstanceState(Bundle bundle)
            {
                try
                {
                    bundle.PutLong("MediaID", selectData.ID);
                    bundle.PutLong("DispPlayStopID", PlayStopID);
                    bundle.PutInt("FragType", FragmentType);
                }
                catch { }
                base.OnSaveInstanceState(bundle);
            }

            /// <summary>
            /// Teardown runs after the base dismissal. The click handler is removed before the
            /// ListView is disposed, and each disposal has its own catch so one failure does not
            /// stop the rest.
            /// </summary>
            public override void OnDismiss(IDialogInterface dialog)
            {
                base.OnDismiss(dialog);
                try
                {
                    try
                    {
                        ((IDisposable)lv.Adapter).Dispose();
                    }
                    catch { }
                    lv.ItemClick -= MenuList_ItemClick;
                    try
                    {
                        if (lv != null) { lv.Dispose(); lv = null; }
                    }
                    catch { }
                    lv = null;
                    try
                    {
                        if (dlg != null) { dlg.Dispose(); dlg = null; }
                    }
                    catch { }
                    ((MainActivity)Activity).Dispose_MenuList();
                }
                catch { }
            }


            /// <summary>
            /// Sends the tapped row index together with the track and the play-stop ID, so
            /// MainActivity can tell which optional rows were present.
            /// </summary>
            private void MenuList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
            {
                try
                {
                    ((MainActivity)Activity).doMenuItem(e.Position, selectData, PlayStopID);
                    //Getで閉じる前に非同期で処理されるのでオブジェクトの存否判定とtry catchを多重に行う
                    Dismiss();
                }
                catch { }
            }
        }

        private partial class GroupMenuList : DialogFragment
        {
            /// <summary>
            /// Same teardown as MenuList: dispose the adapter, unhook the click handler, dispose
            /// and clear the list and dialog, then call Dispose_GourpMenuList on the activity.
            /// </summary>
            public override void OnDismiss(IDialogInterface dialog)
            {
                base.OnDismiss(dialog);
                try
                {
                    try
                    {
                        ((IDisposable)lv.Adapter).Dispose();
                    }
                    catch { }
                    lv.ItemClick -= GroupMenuList_ItemClick;
                    try
                    {
                        if (lv != null) { lv.Dispose(); lv = null; }
                    }
                    catch { }
                    lv = null;
                    try
                    {
                        if (dlg != null) { dlg.Dispose(); dlg = null; }
                    }
                    catch { }
                    ((MainActivity)Activity).Dispose_GourpMenuList();
                }
                catch { }
            }
        }

        /// <summary>
        /// Context menu for a history entry; its items come only from MenuStringHistoryPopUp, so
        /// row positions map directly onto that array.
        /// </summary>
        private class MenuListForHistory : DialogFragment
        {
            MusicData selectData = null;
            /// <summary>
            /// Position within the history list; it is saved and restored with the track ID and
            /// handed to doMenuItemForHistory.
            /// </summary>
            int playPosition = 0;
            private AlertDialog dlg;
            private ListView lv;

            public override Dialog OnCreateDialog(Bundle savedInstanceState)
            {
                long id;

                //MusicID、PlayPosition：履歴表示時に参照する
                if (savedInstanceState != null)
                {
                    id = savedInstanceState.GetLong("MediaID", 0);
                    playPosition = savedInstanceState.GetInt("PlayPosition", 0);
                }
                else
                {
                    id = Arguments.GetLong("MediaID", 0);
                    playPosition = Arguments.GetInt("PlayPosition", 0);
                }

                // Searches FAllMusicList by ID with a predicate, whereas MenuList indexes
                // FAllMusicIDList.
                selectData = ((Global)Activity.Application).FAllMusicList.Find(m => m.ID == id);

                var builder = default(AlertDialog.Builder);
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    builder = new AlertDialog.Builder(Activity, Resource.Style.MyAlertDialogStyleHistory);
                }
                else
                {
                    builder = new AlertDialog.Builder(Activity, Resource.Style.Theme_AppCompat_Dialog_Alert);
                }
                using (builder)
                {
                    lv = new ListView(Application.Context);
                    builder.SetView(lv);
                    dlg = builder.Create();
                }

                List<String> items = new List<string>();
                items.AddRange(Resources.GetStringArray(Resource.Array.MenuStringHistoryPopUp));

                lv.Adapter = new MenuAdapter(Activity, items);
                lv.ItemClick += MenuList_ItemClick;

                return dlg;
            }

            public override void OnSaveInstanceState(Bundle bundle)
            {
                try
                {
                    bundle.PutLong("MediaID", selectData.ID);
                    bundle.PutInt("PlayPosition", playPosition);
                }
                catch { };
                base.OnSaveInstanceState(bundle);
            }

            /// <summary>
            /// Disposes the adapter, list and dialog each in their own try; lv is cleared but dlg
            /// keeps its reference. ReleaseMenuListForHistory is then called on the activity.
            /// </summary>
            public override void OnDismiss(IDialogInterface dialog)
            {
                base.OnDismiss(dialog);
                try
                {
                    try
                    {
                        ((IDisposable)lv.Adapter).Dispose();
                    }
                    catch { };
                    lv.ItemClick -= MenuList_ItemClick;
                    try
                    {
                        lv.Dispose();
                    }
                    catch { };
                    lv = null;
                    try
                    {
                        dlg.Dispose();
                    }
                    catch { };
                    ((MainActivity)Activity).ReleaseMenuListForHistory();
                }
                catch { }
            }


            /// <summary>
            /// Forwards the row index, the track and its history position, then closes the dialog.
            /// </summary>
            private void MenuList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
            {
                try
                {
                    ((MainActivity)Activity).doMenuItemForHistory(e.Position, selectData, playPosition);
                    //Getで閉じる前に非同期で処理されるのでオブジェクトの存否判定とtry catchを多重に行う
                    Dismiss();
                }
                catch { }
            }
        }

        /// <summary>
        /// Button identifiers: 0 to 28 form a contiguous range, while BtnExtra (98) and BtnDummy
        /// (99) sit outside it.
        /// </summary>
        public enum ButtonType : int
        {
            BtnHistory = 0,
            BtnRW = 1,
            BtnPlayPause = 2,
            BtnFF = 3,
            BtnBack = 4,
            BtnNext = 5,
            BtnRandom = 6,
            BtnRestore = 7,
            BtnSpeana = 8,
            BtnControl = 9,
            BtnDigest = 10,
            BtnSearch = 11,
            BtnSleep = 12,
            BtnAlarm = 13,
            BtnHold = 14,
            BtnEQ = 15,
            BtnSetting = 16,
            BtnExit = 17,
            BtnReload = 18,
            BtnTracking = 19,
            BtnPlaylist = 20,
            BtnEditor = 21,
            BtnArtWork = 22,
            BtnMDX = 23,
            BtnLyrics = 24,
            BtnShare = 25,
            BtnColor = 26,
            BtnRepeat = 27,
            BtnProperty = 28,
            BtnExtra = 98,
            BtnDummy = 99,
        }

        /// <summary>
        /// Selects which import, export or directory-selection task the file dialog performs.
        /// </summary>
        public enum FileDialogMode : int
        {
            ExportPlaylist = 0,
            ImportPlaylist = 1,
            SelectMDXDir = 2,
            ExportColor = 3,
            ImportColor = 4,
            SelectImageDir = 5,
            ExportLog = 6,
        }

        /// <summary>
        /// Helper overlay identifiers numbered 0 to 45, using the Japanese member names as
        /// declared.
        /// </summary>
        public enum HelperID : int
        {
            速度とピッチ = 0,
            ボリューム = 1,
            カラー選択 = 2,
            スペアナ設定 = 3,
            再生位置 = 4,
            ロゴ = 5,
            時計 = 6,
            再生ステータス = 7,
            前のカテゴリ = 8,
            後のカテゴリ = 9,
            キュー履歴 = 10,
            その他 = 11,
            再生履歴 = 12,
            巻き戻し = 13,
            再生停止 = 14,
            早送り = 15,
            前の曲 = 16,
            次の曲 = 17,
            シャッフル = 18,
            ルート表示 = 19,
            スペアナ = 20,
            リモコン = 21,
            ダイジェスト = 22,
            検索 = 23,
            スリープ = 24,
            アラーム = 25,
            ロック = 26,
            イコライザ = 27,
            設定 = 28,
            終了 = 29,
            リロード = 30,
            カレント選択 = 31,
            プレイリスト = 32,
            カラー編集 = 33,
            アートワーク = 34,
            MDX = 35,
            歌詞 = 36,
            ツイッター = 37,
            カラー選択ボタン = 38,
            リピートボタン = 39,
            プロパティ = 40,
            キュー名表示 = 41,
            再生タブ = 42,
            その他タブ = 43,
            リピート = 44,
            評価レベル = 45,
        }

        /// <summary>
        /// Nine anchor positions on a 3 by 3 grid, where value = row × 3 + column; for example,
        /// BottomCenter is 2 × 3 + 1 = 7.
        /// </summary>
        public enum HelperLayout : int
        {
            TopLeft = 0,
            TopCenter = 1,
            TopRight = 2,
            MiddleLeft = 3,
            MiddleCenter = 4,
            MiddleRight = 5,
            BottomLeft = 6,
            BottomCenter = 7,
            BottomRight = 8,
        }

        /// <summary>
        /// Drag state for touch handling. NONE (-1) means no drag, Move drags the whole item, and
        /// the other values name the edge being dragged.
        /// </summary>
        private enum TouchMode : int
        {
            NONE = -1,
            Move = 0,
            Top = 1,
            Left = 2,
            Bottom = 3,
            Right = 4,
        }

    }
}
