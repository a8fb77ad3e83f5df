/*
 * A dialog preference whose value is one string, kept in SavedValue and persisted as the
 * preference's stored string.
 */
using Android.Content;
using Android.Support.V7.Preferences;
using Android.Util;

namespace LMZa {
    /// <summary>
    /// タブ・ボタンの並びと階層を設定するプリファレンス（ダイアログは ViewpagerEditorDialogFragment）
    /// 値は種類番号の "," 区切り
    /// </summary>
    public class ViewpagerEditor : DialogPreference {
        string SavedValue = "";

        public ViewpagerEditor(Context context, IAttributeSet attSet) : base(context, attSet) {
            DialogLayoutResource = Resource.Layout.viewpagerEditor;
        }

        protected override void OnSetInitialValue(bool restorePersistedValue, Java.Lang.Object defaultValue) {
            string def = defaultValue == null ? "" : defaultValue.ToString();
            // With restorePersistedValue the default is used only when nothing is stored;
            // otherwise the default, or "" for null, is taken without being persisted.
            SavedValue = restorePersistedValue ? GetPersistedString(def) : def;
        }

        //保存した値を変更・提供
        public string PreferenceValue {
            get { return SavedValue; }
            // The field changes even if PersistString stores nothing.
            set {
                SavedValue = value;
                PersistString(value);
            }
        }
    }
}
