/*
 * EditText that intercepts the Back key before the input method handles it, so an action set
 * through SetEvent can run instead.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Views;

namespace LMZa
{
    /// <summary>
    /// 入力フォーム
    /// キー押下の挙動のオーバーライド
    /// </summary>
    public class SubEditText : EditText
    {
        private Action CloseSearchDialog;

        public SubEditText(Context context) : base(context)
        {
        }

        public SubEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetEvent(Action act)
        {
            CloseSearchDialog = act;
        }

        /// <summary>
        /// Back is consumed only when an action is set: the input type is cleared to Null, then the
        /// action runs. In every other case false lets normal handling continue. The base result is
        /// not used.
        /// </summary>
        public override bool OnKeyPreIme([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            base.OnKeyPreIme(keyCode, e);

            if(CloseSearchDialog == null)
            {
                return false;
            }

            if (keyCode == Keycode.Back)
            {
                //フォームを閉じる

                InputType = Android.Text.InputTypes.Null;

                CloseSearchDialog();
                return true;
            }

            return false;

        }
    }
}
