/*
 * Lets the user reorder and switch on media-control buttons for two notification layouts, a wide
 * one with 0 to 5 active buttons and a compact one with 0 to 3, and stores both as one
 * comma-separated preference string. OnBindDialogView parses that string, or the built-in default,
 * and tags each of the twelve image buttons with its NOTIF_BUTTON value. It then places the
 * buttons into the two LinearLayouts in stored order and checks the radios that hold each layout's
 * active count. Touching a button starts a drag and installs a fresh BtnDragListener on its
 * layout, while radio changes update the counts, repaint backgrounds and keep the compact active
 * buttons among the wide active ones. OnDialogClosed reads the children's tags back in on-screen
 * order to rebuild the string, and OnDetach unhooks every handler and disposes the view wrappers.
 */
using System;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Support.V7;
using Android.Widget;

using Android.Support.V7.Preferences;

namespace LMZa
{
    /// <summary>
    /// リモートコントローラボタンの並び順を設定するためのプリファレンス
    /// </summary>
    public class NotifButtonSettingDialogFragment : Android.Support.V7.Preferences.PreferenceDialogFragmentCompat
    {
        /// <summary>
        /// Fourteen comma-separated integers: the wide active count, six wide button tags in
        /// display order, the compact active count, then six compact tags. Traced through
        /// NOTIF_BUTTON, this default makes the wide order Prev, PlayPause, Next, Quit, RW, FF with
        /// the first four active. It makes the compact order PlayPause, Next, Quit, Prev, RW, FF
        /// with the first three active.
        /// </summary>
        public static String defaultNotifButtonSetting = "4,0,2,4,5,1,3,3,2,4,5,0,1,3";

        /// <summary>
        /// The integer values of these members go into each button's Tag and into the stored
        /// string, so reordering or inserting members would change the meaning of settings already
        /// saved.
        /// </summary>
        public enum NOTIF_BUTTON { Prev, RW, PlayPause, FF, Next, Quit };

        /// <summary>
        /// Filled from the "key" argument in OnBindDialogView and in ReuseInstanve.
        /// </summary>
        private string Key;

        /// <summary>
        /// Parent of the six wide buttons; the order of its children is the button order that
        /// OnDialogClosed saves, and its first buttonNumWide children are the active ones.
        /// </summary>
        private LinearLayout WideNotifLayout;

        private ImageButton btnNotifRW;
        private ImageButton btnNotifFF;
        private ImageButton btnNotifNext;
        private ImageButton btnNotifQuit;
        private ImageButton btnNotifPrev;
        private ImageButton btnNotifPlayPause;

        /// <summary>
        /// Same role as WideNotifLayout for the compact buttons; its first buttonNumCompact
        /// children are the active ones.
        /// </summary>
        private LinearLayout CompactNotifLayout;

        private ImageButton btnNotifCompactRW;
        private ImageButton btnNotifCompactFF;
        private ImageButton btnNotifCompactNext;
        private ImageButton btnNotifCompactQuit;
        private ImageButton btnNotifCompactPrev;
        private ImageButton btnNotifCompactPlayPause;

        /// <summary>
        /// Radios for the active-button count; the digit in each name is the count it selects, 0 to
        /// 5 for wide and 0 to 3 for compact.
        /// </summary>
        private RadioButton rbWide5;
        private RadioButton rbWide4;
        private RadioButton rbWide3;
        private RadioButton rbWide2;
        private RadioButton rbWide1;
        private RadioButton rbWide0;
        private RadioButton rbCompact3;
        private RadioButton rbCompact2;
        private RadioButton rbCompact1;
        private RadioButton rbCompact0;

        /// <summary>
        /// Backgrounds used by SetBgWide and SetBgCompact, where active positions get bgEnable and
        /// the rest get bgDisable; both are also handed to each new BtnDragListener.
        /// </summary>
        private Android.Graphics.Drawables.Drawable bgEnable;
        private Android.Graphics.Drawables.Drawable bgDisable;

        /// <summary>
        /// One listener per layout, replaced each time a drag starts there and disposed in
        /// OnDetach.
        /// </summary>
        private BtnDragListener DragListenerWide;
        private BtnDragListener DragListenerCompact;

        /// <summary>
        /// Active-button counts; these starting values are overwritten from the stored string in
        /// OnBindDialogView and then changed by the radio handlers.
        /// </summary>
        private int buttonNumWide = 4;
        private int buttonNumCompact = 3;

        /// <summary>
        /// キー文字列を元にしてリモートボタン配置設定ダイアログを生成します
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static NotifButtonSettingDialogFragment NewInstance(string key)
        {
            // The base dialog fragment reads the preference key back from this same "key" argument
            // to find its Preference, so the argument name has to stay as it is.
            var fragment = new NotifButtonSettingDialogFragment();
            var b = new Bundle(1);
            b.PutString("key", key);
            fragment.Arguments = b;
            return fragment;
        }

        /// <summary>
        /// キー文字列を変更します
        /// </summary>
        /// <param name="key"></param>
        public void ReuseInstanve(string key)
        {
            // Writes into the existing Arguments bundle, so the instance must have been created
            // through NewInstance; OnBindDialogView re-reads the key from this bundle the next
            // time the view is bound.
            Arguments.PutString("key", key);
            Key = key;
        }

        /// <summary>
        /// インスタンス状態を保存します
        /// </summary>
        /// <param name="outState">保存先Bundle</param>
        public override void OnSaveInstanceState(Bundle outState)
        {
            // Only the base state goes into the bundle; the current order and counts live in the
            // layouts and fields and are rebuilt from the preference value whenever
            // OnBindDialogView runs.
            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// Serializes the edited layouts only when the user confirms; a negative close leaves the
        /// stored value untouched. The string is the count, then each child's tag in on-screen
        /// order, first for wide and then for compact, which is the same layout OnBindDialogView
        /// parses. With the default loaded and nothing moved, it reproduces
        /// "4,0,2,4,5,1,3,3,2,4,5,0,1,3".
        /// </summary>
        public override void OnDialogClosed(bool positiveResult)
        {
            if (positiveResult)
            {
                string s = buttonNumWide.ToString();
                for (int i = 0; i < WideNotifLayout.ChildCount; i++)
                {
                    View v = WideNotifLayout.GetChildAt(i);
                    // The cast relies on each child carrying the int Tag assigned in
                    // OnBindDialogView.
                    s = s + "," + ((int)v.Tag).ToString();
                }

                s = s + "," + buttonNumCompact.ToString();
                for (int i = 0; i < CompactNotifLayout.ChildCount; i++)
                {
                    View v = CompactNotifLayout.GetChildAt(i);
                    s = s + "," + ((int)v.Tag).ToString();
                }

                // The new value is written only if the preference's change listener accepts it; a
                // false return discards the edit.
                if (Preference.CallChangeListener(s))
                {
                    // プレファレンスの値を直接代入する
                    ((NotifButtonSetting)Preference).PreferenceValue = s;
                }
            }
        }

        /// <summary>
        /// ダイアログビューの初期化
        /// </summary>
        /// <param name="view">ダイアログビュー</param>
        protected override void OnBindDialogView(View view)
        {
            var b = Arguments;

            Key = b.GetString("key");

            // A null value falls back to the default layout; a stored value with fewer than
            // fourteen fields, or with a non-numeric field, makes the later int.Parse and index
            // steps throw.
            string s = ((NotifButtonSetting)Preference).PreferenceValue;
            if (s == null)
            {
                s = defaultNotifButtonSetting;
            }
            // Fields are not trimmed, but int.Parse accepts leading and trailing whitespace, so
            // "4, 0" still parses.
            string[] slist = s.Split(',');

            bgEnable = this.Context.GetDrawable(Resource.Drawable.btn_default_enable);
            bgDisable = this.Context.GetDrawable(Resource.Drawable.btn_default_disable);

            // The buttons are looked up while they are still inside the inflated layouts, before
            // RemoveAllViews below detaches them; they are then re-added in stored order.
            WideNotifLayout = view.FindViewById<LinearLayout>(Resource.Id.WideNotifLayout);

            btnNotifQuit = view.FindViewById<ImageButton>(Resource.Id.btnNotifQuit);
            btnNotifPrev = view.FindViewById<ImageButton>(Resource.Id.btnNotifPrev);
            btnNotifPlayPause = view.FindViewById<ImageButton>(Resource.Id.btnNotifPlayPause);
            btnNotifRW = view.FindViewById<ImageButton>(Resource.Id.btnNotifRW);
            btnNotifFF = view.FindViewById<ImageButton>(Resource.Id.btnNotifFF);
            btnNotifNext = view.FindViewById<ImageButton>(Resource.Id.btnNotifNext);

            // Each Tag holds the button's NOTIF_BUTTON value, so a position in the layout can be
            // turned back into a button kind when saving, validating and mirroring the wide order
            // into compact.
            btnNotifPrev.Tag = (int)NOTIF_BUTTON.Prev;
            btnNotifQuit.Tag = (int)NOTIF_BUTTON.Quit;
            btnNotifPlayPause.Tag = (int)NOTIF_BUTTON.PlayPause;
            btnNotifRW.Tag = (int)NOTIF_BUTTON.RW;
            btnNotifFF.Tag = (int)NOTIF_BUTTON.FF;
            btnNotifNext.Tag = (int)NOTIF_BUTTON.Next;

            // Touch starts a drag through BtnCommon_Touch; OnDetach removes these handlers again.
            btnNotifRW.Touch += BtnNotifRW_Touch;
            btnNotifFF.Touch += BtnNotifFF_Touch;
            btnNotifNext.Touch += BtnNotifNext_Touch;
            btnNotifQuit.Touch += BtnNotifQuit_Touch;
            btnNotifPrev.Touch += BtnNotifPrev_Touch;
            btnNotifPlayPause.Touch += BtnNotifPlayPause_Touch;

            CompactNotifLayout = view.FindViewById<LinearLayout>(Resource.Id.CompactNotifLayout);

            btnNotifCompactQuit = view.FindViewById<ImageButton>(Resource.Id.btnNotifCompactQuit);
            btnNotifCompactPrev = view.FindViewById<ImageButton>(Resource.Id.btnNotifCompactPrev);
            btnNotifCompactPlayPause = view.FindViewById<ImageButton>(Resource.Id.btnNotifCompactPlayPause);
            btnNotifCompactRW = view.FindViewById<ImageButton>(Resource.Id.btnNotifCompactRW);
            btnNotifCompactFF = view.FindViewById<ImageButton>(Resource.Id.btnNotifCompactFF);
            btnNotifCompactNext = view.FindViewById<ImageButton>(Resource.Id.btnNotifCompactNext);

            // Compact buttons carry the same tag values as their wide twins, which lets
            // CompactIsValid compare the two layouts and InitCompact map one to the other.
            btnNotifCompactPrev.Tag = (int)NOTIF_BUTTON.Prev;
            btnNotifCompactQuit.Tag = (int)NOTIF_BUTTON.Quit;
            btnNotifCompactPlayPause.Tag = (int)NOTIF_BUTTON.PlayPause;
            btnNotifCompactRW.Tag = (int)NOTIF_BUTTON.RW;
            btnNotifCompactFF.Tag = (int)NOTIF_BUTTON.FF;
            btnNotifCompactNext.Tag = (int)NOTIF_BUTTON.Next;

            btnNotifCompactRW.Touch += BtnNotifCompactRW_Touch;
            btnNotifCompactFF.Touch += BtnNotifCompactFF_Touch;
            btnNotifCompactNext.Touch += BtnNotifCompactNext_Touch;
            btnNotifCompactQuit.Touch += BtnNotifCompactQuit_Touch;
            btnNotifCompactPrev.Touch += BtnNotifCompactPrev_Touch;
            btnNotifCompactPlayPause.Touch += BtnNotifCompactPlayPause_Touch;

            rbWide5 = view.FindViewById<RadioButton>(Resource.Id.rb_wide5);
            rbWide4 = view.FindViewById<RadioButton>(Resource.Id.rb_wide4);
            rbWide3 = view.FindViewById<RadioButton>(Resource.Id.rb_wide3);
            rbWide2 = view.FindViewById<RadioButton>(Resource.Id.rb_wide2);
            rbWide1 = view.FindViewById<RadioButton>(Resource.Id.rb_wide1);
            rbWide0 = view.FindViewById<RadioButton>(Resource.Id.rb_wide0);

            rbCompact3 = view.FindViewById<RadioButton>(Resource.Id.rb_compact3);
            rbCompact2 = view.FindViewById<RadioButton>(Resource.Id.rb_compact2);
            rbCompact1 = view.FindViewById<RadioButton>(Resource.Id.rb_compact1);
            rbCompact0 = view.FindViewById<RadioButton>(Resource.Id.rb_compact0);

            // The handlers are attached before the radios are checked below, so the initial
            // Checked assignments run them too.
            rbWide5.CheckedChange += RbWide5_CheckedChange;
            rbWide4.CheckedChange += RbWide4_CheckedChange;
            rbWide3.CheckedChange += RbWide3_CheckedChange;
            rbWide2.CheckedChange += RbWide2_CheckedChange;
            rbWide1.CheckedChange += RbWide1_CheckedChange;
            rbWide0.CheckedChange += RbWide0_CheckedChange;

            rbCompact3.CheckedChange += RbCompact3_CheckedChange;
            rbCompact2.CheckedChange += RbCompact2_CheckedChange;
            rbCompact1.CheckedChange += RbCompact1_CheckedChange;
            rbCompact0.CheckedChange += RbCompact0_CheckedChange;

            buttonNumWide = int.Parse(slist[0]);

            // Reorders by emptying the layout and adding the six wide buttons in the order given
            // by fields 1 to 6. Each tag must be 0 to 5 and appear once, because GetWideButton
            // returns null for any other value and one view cannot be added to a layout twice.
            WideNotifLayout.RemoveAllViews();
            for (int i = 1; i <= 6; i++)
            {
                int widetag = int.Parse(slist[i]);
                ImageButton iv = GetWideButton(widetag);
                WideNotifLayout.AddView(iv);
            }

            // Checking a radio fires its handler, which repaints the wide layout and may rebuild
            // the compact one; any compact order it sets is replaced by the rebuild below. A count
            // outside 0 to 5 checks no radio and leaves buttonNumWide as parsed.
            switch (buttonNumWide)
            {
                case 0:
                    rbWide0.Checked = true;
                    break;
                case 1:
                    rbWide1.Checked = true;
                    break;
                case 2:
                    rbWide2.Checked = true;
                    break;
                case 3:
                    rbWide3.Checked = true;
                    break;
                case 4:
                    rbWide4.Checked = true;
                    break;
                case 5:
                    rbWide5.Checked = true;
                    break;
            }

            // Field 7 is the compact count, followed by its six tags in fields 8 to 13.
            buttonNumCompact = int.Parse(slist[7]);

            CompactNotifLayout.RemoveAllViews();
            for (int i = 8; i <= 13; i++)
            {
                int compactTag = int.Parse(slist[i]);
                ImageButton iv = GetCompactButton(compactTag);
                CompactNotifLayout.AddView(iv);
            }

            // This check runs the compact handler only after both layouts hold the stored order,
            // so the handler validates against the real wide layout and sets which compact radios
            // are enabled. A count above 3 checks nothing.
            switch (buttonNumCompact)
            {
                case 0:
                    rbCompact0.Checked = true;
                    break;
                case 1:
                    rbCompact1.Checked = true;
                    break;
                case 2:
                    rbCompact2.Checked = true;
                    break;
                case 3:
                    rbCompact3.Checked = true;
                    break;
            }

            // Painted here as well, because a radio that was already checked does not raise
            // CheckedChange, so its handler would not repaint.
            SetBgWide();
            SetBgCompact();

            base.OnBindDialogView(view);
        }

        public override void OnDetach()
        {
            // Each unsubscribe has its own try, so a failure, such as a null field when the view
            // was never bound, does not stop the remaining handlers from being removed.
            base.OnDetach();

            try
            {
                btnNotifRW.Touch -= BtnNotifRW_Touch;
            }
            catch
            {

            }
            try
            {
                btnNotifFF.Touch -= BtnNotifFF_Touch;
            }
            catch
            {

            }
            try
            {
                btnNotifNext.Touch -= BtnNotifNext_Touch;
            }
            catch
            {

            }
            try
            {
                btnNotifQuit.Touch -= BtnNotifQuit_Touch;
            }
            catch
            {

            }
            try
            {
                btnNotifPrev.Touch -= BtnNotifPrev_Touch;
            }
            catch
            {

            }
            try
            {
                btnNotifPlayPause.Touch -= BtnNotifPlayPause_Touch;
            }
            catch
            {

            }

            try
            {
                btnNotifCompactRW.Touch -= BtnNotifCompactRW_Touch;
            }
            catch
            {

            }
            try
            {
                btnNotifCompactFF.Touch -= BtnNotifCompactFF_Touch;
            }
            catch
            {

            }
            try
            {
                btnNotifCompactNext.Touch -= BtnNotifCompactNext_Touch;
            }
            catch
            {

            }
            try
            {
                btnNotifCompactQuit.Touch -= BtnNotifCompactQuit_Touch;
            }
            catch
            {

            }
            try
            {
                btnNotifCompactPrev.Touch -= BtnNotifCompactPrev_Touch;
            }
            catch
            {

            }
            try
            {
                btnNotifCompactPlayPause.Touch -= BtnNotifCompactPlayPause_Touch;
            }
            catch
            {

            }

            try
            {
                rbWide5.CheckedChange -= RbWide5_CheckedChange;
            }
            catch
            {

            }
            try
            {
                rbWide4.CheckedChange -= RbWide4_CheckedChange;
            }
            catch
            {

            }
            try
            {
                rbWide3.CheckedChange -= RbWide3_CheckedChange;
            }
            catch
            {

            }
            try
            {
                rbWide2.CheckedChange -= RbWide2_CheckedChange;
            }
            catch
            {

            }
            try
            {
                rbWide1.CheckedChange -= RbWide1_CheckedChange;
            }
            catch
            {

            }
            try
            {
                rbWide0.CheckedChange -= RbWide0_CheckedChange;
            }
            catch
            {

            }

            try
            {
                rbCompact3.CheckedChange -= RbCompact3_CheckedChange;
            }
            catch
            {

            }
            try
            {
                rbCompact2.CheckedChange -= RbCompact2_CheckedChange;
            }
            catch
            {

            }
            try
            {
                rbCompact1.CheckedChange -= RbCompact1_CheckedChange;
            }
            catch
            {

            }
            try
            {
                rbCompact0.CheckedChange -= RbCompact0_CheckedChange;
            }
            catch
            {

            }

            // After unhooking, the managed view and listener wrappers are disposed and cleared;
            // the null-conditional calls tolerate fields that were never set.
            btnNotifRW?.Dispose();
            btnNotifRW = null;
            btnNotifFF?.Dispose();
            btnNotifFF = null;
            btnNotifNext?.Dispose();
            btnNotifNext = null;
            btnNotifQuit?.Dispose();
            btnNotifQuit = null;
            btnNotifPrev?.Dispose();
            btnNotifPrev = null;
            btnNotifPlayPause?.Dispose();
            btnNotifPlayPause = null;

            btnNotifCompactRW?.Dispose();
            btnNotifCompactRW = null;
            btnNotifCompactFF?.Dispose();
            btnNotifCompactFF = null;
            btnNotifCompactNext?.Dispose();
            btnNotifCompactNext = null;
            btnNotifCompactQuit?.Dispose();
            btnNotifCompactQuit = null;
            btnNotifCompactPrev?.Dispose();
            btnNotifCompactPrev = null;
            btnNotifCompactPlayPause?.Dispose();
            btnNotifCompactPlayPause = null;

            rbWide5?.Dispose();
            rbWide5 = null;
            rbWide4?.Dispose();
            rbWide4 = null;
            rbWide3?.Dispose();
            rbWide3 = null;
            rbWide2?.Dispose();
            rbWide2 = null;
            rbWide1?.Dispose();
            rbWide1 = null;
            rbWide0?.Dispose();
            rbWide0 = null;
            rbCompact3?.Dispose();
            rbCompact3 = null;
            rbCompact2?.Dispose();
            rbCompact2 = null;
            rbCompact1?.Dispose();
            rbCompact1 = null;
            rbCompact0?.Dispose();
            rbCompact0 = null;

            DragListenerWide?.Dispose();
            DragListenerWide = null;
            DragListenerCompact?.Dispose();
            DragListenerCompact = null;
        }

#region "EventHandler"
        /// <summary>
        /// 広域表示のボタン数「5」が変更されたときのイベント処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void RbWide5_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // CheckedChange also fires on the radio that loses its check, so only the newly
            // checked one acts. After the count is set and the wide layout repainted, the compact
            // layout is tested against it. If some compact active button is no longer among the
            // wide active ones, the compact order is rebuilt from the wide one; otherwise only the
            // compact radios are re-enabled for the new limit.
            if (!e.IsChecked)
                return;

            buttonNumWide = 5;
            SetBgWide();

            if (!CompactIsValid())
            {
                InitCompact();
            }
            else
            {
                SetCompactRadioEnable();
            }
        }

        /// <summary>
        /// 広域表示のボタン数「4」が変更されたときのイベント処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void RbWide4_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Same steps as the count-5 handler, with a wide count of 4.
            if (!e.IsChecked)
                return;

            buttonNumWide = 4;
            SetBgWide();

            if (!CompactIsValid())
            {
                InitCompact();
            }
            else
            {
                SetCompactRadioEnable();
            }
        }

        /// <summary>
        /// 広域表示のボタン数「3」が変更されたときのイベント処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void RbWide3_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Same steps as the count-5 handler, with a wide count of 3; compact counts up to 3
            // all stay allowed.
            if (!e.IsChecked)
                return;

            buttonNumWide = 3;
            SetBgWide();

            if (!CompactIsValid())
            {
                InitCompact();
            }
            else
            {
                SetCompactRadioEnable();
            }
        }

        /// <summary>
        /// 広域表示のボタン数「2」が変更されたときのイベント処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void RbWide2_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Same steps with a wide count of 2, which can force the compact count down.
            if (!e.IsChecked)
                return;

            // Example: wide Prev, PlayPause, Next, Quit and compact PlayPause, Next, Quit with a
            // compact count of 3. Choosing 2 leaves Next outside the wide pair Prev, PlayPause, so
            // InitCompact copies the wide order, and SetCompactRadioEnable checks rbCompact2,
            // whose handler lowers buttonNumCompact to 2.
            buttonNumWide = 2;
            SetBgWide();

            if (!CompactIsValid())
            {
                InitCompact();
            }
            else
            {
                SetCompactRadioEnable();
            }
        }

        /// <summary>
        /// 広域表示のボタン数「1」が変更されたときのイベント処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void RbWide1_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Same steps with a wide count of 1; a larger compact count is cut to 1 through
            // SetCompactRadioEnable.
            if (!e.IsChecked)
                return;

            buttonNumWide = 1;
            SetBgWide();

            if (!CompactIsValid())
            {
                InitCompact();
            }
            else
            {
                SetCompactRadioEnable();
            }
        }

        /// <summary>
        /// 広域表示のボタン数「0」が変更されたときのイベント処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void RbWide0_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (!e.IsChecked)
                return;

            // With zero wide buttons, CompactIsValid passes only when the compact count is already
            // 0; either way SetCompactRadioEnable ends with rbCompact0 checked and the other
            // compact radios disabled.
            buttonNumWide = 0;
            SetBgWide();

            if (!CompactIsValid())
            {
                InitCompact();
            }
            else
            {
                SetCompactRadioEnable();
            }
        }

        /// <summary>
        /// 縮小表示のボタン数「3」が変更されたときのイベント処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void RbCompact3_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Unlike the wide handlers, the count is applied before validation and repainting
            // comes last, so SetBgCompact uses the count left after any rebuild.
            if (!e.IsChecked)
                return;
            buttonNumCompact = 3;

            if (!CompactIsValid())
            {
                InitCompact();
            }
            else
            {
                SetCompactRadioEnable();
            }

            SetBgCompact();
        }

        /// <summary>
        /// 縮小表示のボタン数「2」が変更されたときのイベント処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void RbCompact2_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            // Same steps as the count-3 handler, with a compact count of 2.
            if (!e.IsChecked)
                return;
            buttonNumCompact = 2;

            if (!CompactIsValid())
            {
                InitCompact();
            }
            else
            {
                SetCompactRadioEnable();
            }

            SetBgCompact();
        }

        /// <summary>
        /// 縮小表示のボタン数「1」が変更されたときのイベント処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void RbCompact1_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (!e.IsChecked)
                return;

            // A lower count can only shrink the compact active set, so if the previous selection
            // passed CompactIsValid, this one passes too.
            buttonNumCompact = 1;

            if (!CompactIsValid())
            {
                InitCompact();
            }
            else
            {
                SetCompactRadioEnable();
            }

            SetBgCompact();
        }

        /// <summary>
        /// 縮小表示のボタン数「0」が変更されたときのイベント処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void RbCompact0_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if (!e.IsChecked)
                return;

            // With count 0 the validation loop runs zero times and returns true, so this handler
            // always goes on to SetCompactRadioEnable and then paints every compact button
            // disabled.
            buttonNumCompact = 0;

            if (!CompactIsValid())
            {
                InitCompact();
            }
            else
            {
                SetCompactRadioEnable();
            }

            SetBgCompact();
        }
#endregion

        /// <summary>
        /// ボタン種別の値からボタンを取得
        /// </summary>
        /// <param name="tag">ボタン種別の値</param>
        /// <returns></returns>
        private ImageButton GetWideButton(int tag)
        {
            switch (tag)
            {
               case (int)NOTIF_BUTTON.Prev:
                    return btnNotifPrev;

                case (int)NOTIF_BUTTON.RW:
                    return btnNotifRW;

                case (int)NOTIF_BUTTON.PlayPause:
                    return btnNotifPlayPause;

                case (int)NOTIF_BUTTON.FF:
                    return btnNotifFF;

                case (int)NOTIF_BUTTON.Next:
                    return btnNotifNext;

                case (int)NOTIF_BUTTON.Quit:
                    return btnNotifQuit;

                // Any value outside the six NOTIF_BUTTON members yields null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// ボタン種別の値から縮小表示用のボタンを取得
        /// </summary>
        /// <param name="tag">ボタン種別の値</param>
        /// <returns></returns>
        private ImageButton GetCompactButton(int tag)
        {
            switch (tag)
            {
                case (int)NOTIF_BUTTON.Prev:
                    return btnNotifCompactPrev;

                case (int)NOTIF_BUTTON.RW:
                    return btnNotifCompactRW;

                case (int)NOTIF_BUTTON.PlayPause:
                    return btnNotifCompactPlayPause;

                case (int)NOTIF_BUTTON.FF:
                    return btnNotifCompactFF;

                case (int)NOTIF_BUTTON.Next:
                    return btnNotifCompactNext;

                case (int)NOTIF_BUTTON.Quit:
                    return btnNotifCompactQuit;

                // Any value outside the six NOTIF_BUTTON members yields null.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Copies the whole wide order, all six positions, into the compact layout. The first
        /// compact buttons then equal the first wide ones, so any compact count not above the wide
        /// count becomes valid. SetCompactRadioEnable then lowers the compact count to the wide
        /// count when needed, and the layout is repainted.
        /// </summary>
        public void InitCompact()
        {
            // The compact buttons are removed before being re-added, because each view can belong
            // to only one parent at a time.
            CompactNotifLayout.RemoveAllViews();

            for (int i = 0; i < WideNotifLayout.ChildCount; i++)
            {
                var v = WideNotifLayout.GetChildAt(i);
                var btn = GetCompactButton((int)v.Tag);
                CompactNotifLayout.AddView(btn);
            }

            SetCompactRadioEnable();
            SetBgCompact();
        }

        /// <summary>
        /// 広域表示、縮小表示の値を比較してチェックする選択肢を決定する
        /// </summary>
        public void SetCompactRadioEnable()
        {
            // Keeps the compact count no greater than the wide count. Wide 0 forces compact 0 and
            // disables the other compact radios. Wide 1 or 2 lowers a larger compact count by
            // checking that radio, which runs its handler, and disables the higher choices. Wide 3
            // to 5 enables every compact choice, since compact never exceeds 3, and any other wide
            // value changes nothing.
            switch (buttonNumWide)
            {
                case 0:
                    rbCompact0.Checked = true;
                    rbCompact1.Enabled = false;
                    rbCompact2.Enabled = false;
                    rbCompact3.Enabled = false;
                    break;
                case 1:
                    if (buttonNumCompact > buttonNumWide)
                        rbCompact1.Checked = true;
                    rbCompact0.Enabled = true;
                    rbCompact1.Enabled = true;
                    rbCompact2.Enabled = false;
                    rbCompact3.Enabled = false;
                    break;
                case 2:
                    if (buttonNumCompact > buttonNumWide)
                        rbCompact2.Checked = true;
                    rbCompact0.Enabled = true;
                    rbCompact1.Enabled = true;
                    rbCompact2.Enabled = true;
                    rbCompact3.Enabled = false;
                    break;
                case 3: case 4: case 5:
                    rbCompact0.Enabled = true;
                    rbCompact1.Enabled = true;
                    rbCompact2.Enabled = true;
                    rbCompact3.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Compactレイアウトの「再生/一時停止」ボタンでタッチされた時の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void BtnNotifCompactPlayPause_Touch(object sender, View.TouchEventArgs e)
        {
            // Passes its own field rather than sender, because BtnCompactCommon_Touch needs the
            // ImageButton.
            BtnCompactCommon_Touch(btnNotifCompactPlayPause, e);
        }

        /// <summary>
        /// Compactレイアウトの「トラック戻し」ボタンでタッチされた時の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void BtnNotifCompactPrev_Touch(object sender, View.TouchEventArgs e)
        {
            BtnCompactCommon_Touch(btnNotifCompactPrev, e);
        }

        /// <summary>
        /// Compactレイアウトの「表示中断」ボタンでタッチされた時の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void BtnNotifCompactQuit_Touch(object sender, View.TouchEventArgs e)
        {
            BtnCompactCommon_Touch(btnNotifCompactQuit, e);
        }

        /// <summary>
        /// Compactレイアウトの「トラック送り」ボタンでタッチされた時の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void BtnNotifCompactNext_Touch(object sender, View.TouchEventArgs e)
        {
            BtnCompactCommon_Touch(btnNotifCompactNext, e);
        }

        /// <summary>
        /// Compactレイアウトの「早送り」ボタンでタッチされた時の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void BtnNotifCompactFF_Touch(object sender, View.TouchEventArgs e)
        {
            BtnCompactCommon_Touch(btnNotifCompactFF, e);
        }

        /// <summary>
        /// Compactレイアウトの「巻戻し」ボタンでタッチされた時の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void BtnNotifCompactRW_Touch(object sender, View.TouchEventArgs e)
        {
            BtnCompactCommon_Touch(btnNotifCompactRW, e);
        }

        /// <summary>
        /// Compactレイアウトでボタンがドラッグされ始めた時の処理
        /// </summary>
        /// <param name="btn">タッチされた要素</param>
        /// <param name="e">イベントパラメータ</param>
        private void BtnCompactCommon_Touch(ImageButton btn, View.TouchEventArgs e)
        {
            // Only the initial press starts a drag; moves and releases return at once.
            if (e.Event.Action != MotionEventActions.Down)
            {
                return;
            }
            // No drag starts when the compact count is 0 or 1.
            if (buttonNumCompact <= 1)
                return;

            // A button that is not currently a child of the compact layout is ignored.
            var index = CompactNotifLayout.IndexOfChild(btn);
            if (index < 0)
                return;

            using (var shadow = new BtnDragShadowBuilder(btn, (int)e.Event.RawX, (int)e.Event.RawY)) //たまたま通知ボタンの大きさが一致
            {
                // StartDragAndDrop exists from Android 7.0 (API level N); older systems use
                // StartDrag. The third argument, the local state passed with the drag events, is 1
                // here and 0 for wide drags; flags are 0.
                if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.N)
                {
                    btn.StartDrag(null, shadow, 1, 0);
                }
                else
                {
                    btn.StartDragAndDrop(null, shadow, 1, 0);
                }

                // Any listener left from an earlier drag is detached from the layout before it is
                // disposed, so the layout never points at a disposed listener.
                if (DragListenerCompact != null)
                {
                    CompactNotifLayout.SetOnDragListener(null);
                    DragListenerCompact?.Dispose();
                    DragListenerCompact = null;
                }
                // The new listener receives marker 1, the layout, the dragged button, the current
                // compact count, both backgrounds and this fragment.
                DragListenerCompact = new BtnDragListener(1, CompactNotifLayout, btn, buttonNumCompact, bgEnable, bgDisable, this);
                CompactNotifLayout.SetOnDragListener(DragListenerCompact);
            }
        }

        /// <summary>
        /// Children at positions below buttonNumWide get the enabled background; for a count of 4,
        /// children 0 to 3 are enabled and 4 and 5 are disabled.
        /// </summary>
        private void SetBgWide()
        {
            for (int i = 0; i < WideNotifLayout.ChildCount; i++)
            {
                var v = WideNotifLayout.GetChildAt(i);
                if (i < buttonNumWide)
                {
                    v.Background = bgEnable;
                }
                else
                {
                    v.Background = bgDisable;
                }
            }
        }

        /// <summary>
        /// Same rule for the compact layout; for the default count of 3, children 0 to 2 are
        /// enabled and 3 to 5 are disabled.
        /// </summary>
        private void SetBgCompact()
        {
            for (int i = 0; i < CompactNotifLayout.ChildCount; i++)
            {
                var v = CompactNotifLayout.GetChildAt(i);
                if (i < buttonNumCompact)
                {
                    v.Background = bgEnable;
                }
                else
                {
                    v.Background = bgDisable;
                }
            }
        }

        /// <summary>
        /// 広域表示の「トラック送り」でタッチされた時の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void BtnNotifNext_Touch(object sender, View.TouchEventArgs e)
        {
            // Passes its own field rather than sender, because BtnCommon_Touch needs the
            // ImageButton.
            BtnCommon_Touch(btnNotifNext, e);
        }

        /// <summary>
        /// 広域表示の「早送り」でタッチされた時の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void BtnNotifFF_Touch(object sender, View.TouchEventArgs e)
        {
            BtnCommon_Touch(btnNotifFF, e);
        }

        /// <summary>
        /// 広域表示の「巻き戻し」でタッチされた時の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void BtnNotifRW_Touch(object sender, View.TouchEventArgs e)
        {
            BtnCommon_Touch(btnNotifRW, e);
        }

        /// <summary>
        /// 広域表示の「再生/一時停止」でタッチされた時の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void BtnNotifPlayPause_Touch(object sender, View.TouchEventArgs e)
        {
            BtnCommon_Touch(btnNotifPlayPause, e);
        }

        /// <summary>
        /// 広域表示の「トラック戻し」でタッチされた時の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void BtnNotifPrev_Touch(object sender, View.TouchEventArgs e)
        {
            BtnCommon_Touch(btnNotifPrev, e);
        }

        /// <summary>
        /// 広域表示の「表示中断」でタッチされた時の処理
        /// </summary>
        /// <param name="sender">イベント発生源</param>
        /// <param name="e">イベントパラメータ</param>
        private void BtnNotifQuit_Touch(object sender, View.TouchEventArgs e)
        {
            BtnCommon_Touch(btnNotifQuit, e);
        }

        /// <summary>
        /// ボタンがタッチされ際の処理
        /// </summary>
        /// <param name="btn">タッチされた要素</param>
        /// <param name="e">イベントパラメータ</param>
        private void BtnCommon_Touch(ImageButton btn, View.TouchEventArgs e)
        {
            // Only the initial press starts a drag. Unlike the compact path, there is no count or
            // membership check, so any wide button can be dragged even when the wide count is 0.
            if (e.Event.Action != MotionEventActions.Down)
            {
                return;
            }
            using (var shadow = new BtnDragShadowBuilder(btn, (int)e.Event.RawX, (int)e.Event.RawY)) //たまたま通知ボタンの大きさが一致
            {
                // Same version split as the compact drag, with local state 0 to mark a wide drag.
                if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.N)
                {
                    btn.StartDrag(null, shadow, 0, 0);
                }
                else
                {
                    btn.StartDragAndDrop(null, shadow, 0, 0);
                }

                // Any earlier wide listener is detached before disposal, and the new one is built
                // with marker 0 and the current wide count.
                if (DragListenerWide != null)
                {
                    WideNotifLayout.SetOnDragListener(null);
                    DragListenerWide?.Dispose();
                    DragListenerWide = null;
                }
                DragListenerWide = new BtnDragListener(0, WideNotifLayout, btn, buttonNumWide, bgEnable, bgDisable, this);
                WideNotifLayout.SetOnDragListener(DragListenerWide);
            }
        }

        /// <summary>
        /// 縮小レイアウトの設定が広域レイアウトの設定に含まれているか検査
        /// </summary>
        /// <returns></returns>
        public bool CompactIsValid()
        {
            // For each of the first buttonNumCompact compact tags, this searches the first
            // buttonNumWide wide tags, and any miss returns false. A compact count of 0 returns
            // true at once, while a wide count of 0 with a positive compact count returns false.
            // Example: wide Prev, PlayPause, Next, Quit with count 4 and compact PlayPause, Next,
            // Quit with count 3 gives true. With a wide count of 2, Next is missing, so the result
            // is false.
            for (int i = 0; i < buttonNumCompact; i++)
            {
                var compactTag = (int)CompactNotifLayout.GetChildAt(i).Tag;

                bool flg = false;
                // The inner loop does not stop at the first match, which leaves the result
                // unchanged.
                for (int j = 0; j < buttonNumWide; j++)
                {
                    var wideTag = (int)WideNotifLayout.GetChildAt(j).Tag;

                    if (wideTag == compactTag)
                    {
                        flg = true;
                    }
                }

                if (!flg)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
