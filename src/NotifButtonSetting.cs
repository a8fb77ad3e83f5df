/*
 * A dialog preference that shows the notif_button_settings layout and keeps one string value, read
 * once at initialisation and written back through PreferenceValue.
 */
using System;
using Android.Content;
using Android.Widget;
using Android.Util;
using Android.Runtime;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Object = Java.Lang.Object;
using Java.Lang;
using Android.OS;
using Android.App;
using Android.Support.V7.Preferences;

//SettingActivity 通知制御
//preference_notif.xml

namespace LMZa
{
	//通知バーボタン設定
	public class NotifButtonSetting : DialogPreference
	{
		string SavedProfileString;

		public NotifButtonSetting(Context context, IAttributeSet attSet) : base(context, attSet)
        {
			DialogLayoutResource = Resource.Layout.notif_button_settings;
		}

		//デフォルト値が与えられる
		//restorePersistedValue は値が保持されているかどうか
		protected override void OnSetInitialValue(bool restorePersistedValue, Object defaultValue)
		{
			if (restorePersistedValue)
			{
				if (defaultValue == null)
				{
					// With no default supplied, "2" is the fallback when nothing has been
					// persisted yet.
					SavedProfileString = GetPersistedString("2");	//SavedProfileString は、数値Stringを持つ
				}
				else
				{
					SavedProfileString = GetPersistedString(defaultValue.ToString());
				}
			}
			else
			{
				SavedProfileString = defaultValue.ToString();
			}
		}

		//保存した値を変更・提供
		public string PreferenceValue
		{
			get { return SavedProfileString; }
			set
			{
				SavedProfileString = value;
				// Updates the cached string and persists it at once under this preference's key.
				PersistString(value);
			}
		}
	}
}
