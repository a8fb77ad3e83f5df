/*
 * Keeps a list of PanelSetting records in memory and stores it as one CSV line per record in a
 * file in the personal folder. The constructor loads that file. SetDefault seeds the list with a
 * template record whose PatternID is -1, followed by the built-in table entries. Update and
 * GetSetting build a record for an unknown PatternID by copying the -1 template, so that template
 * has to be present before they are used. Changes set a dirty flag, and Save writes the whole list
 * only when it is set.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Android.Text;
using System.IO;
using Android.Webkit;
using Android.Content;
using Android.App;
using Android.OS;
using Android.Graphics;
using Android.Runtime;
using Android.Support.V4.Provider;
using Android.Graphics.Drawables;
using Android.Drm;
using static Android.Print.PrintAttributes;
using Android.Content.Res;
using static Android.App.Assist.AssistStructure;
using static Android.Support.V4.View.PagerAdapter;

namespace LMZa
{
	public class PanelSettingManage
	{
		/// <summary>
		/// Dirty flag: set by Delete, Update, AddItem, and by GetSetting when it creates a record;
		/// cleared by Save and SetDefault.
		/// </summary>
		private bool FNeedSave;
		private const string PanelSettingFileName = "/PanelSetting";
		List<PanelSetting> list;

		/// <summary>
		/// Built-in patterns, each in the 15-field order SetItem expects. The spaces before some
		/// numeric fields are accepted because int.Parse allows surrounding white space.
		/// </summary>
		readonly string[] DEFAULT_PANEL_SETTING = new string[]{
			"35,1,0,1,0, 48,0,28,19,0, 64,0,28,19,0",	//err
			"36,1,0,1,0, 48,0,28,19,0, 64,0,28,19,0",	//問
			"37,1,0,1,0, 42,0,28,19,4, 53,0,28,19,4",	//やめる
			"38,1,1,0,0, 75,0,28,12,2, 112,0,28,13,2",	//アラーム
			"39,1,0,1,0, 59,0,28,17,2, 72,0,28,17,2",	//ホーム
			"40,1,0,1,0, 38,0,28,19,2, 60,0,28,17,2",	//次曲準備中
			"41,1,0,1,0, 38,0,28,19,2, 60,0,28,17,2",	//再生一時停止
			"42,1,0,0,0, 75,0,28,12,2, 88,0,28,17,2",	//ライブラリ
			"43,1,0,0,0, 75,0,28,12,2, 88,0,28,17,2",	//ライブラリ２
			"44,1,1,0,0, 75,0,28,12,2, 88,0,28,17,2",	//輪４
			"45,1,1,0,0, 75,0,28,12,2, 88,0,28,17,2",	//輪５
			"46,1,1,0,0, 75,0,28,12,2, 88,0,28,17,2",	//輪６
			"47,1,1,0,0, 75,0,28,12,2, 88,0,28,17,2",	//輪７
			"48,1,0,1,0, 75,0,28,12,2,128,0,28,12,2",	//情報多１
			"49,0,0,1,0, 75,0,28,12,2, 88,0,28,17,2",	//イルミ１
			"50,1,0,0,0, 75,0,28,12,2, 88,0,28,17,2",	//SD１
			"51,1,0,1,0, 55,0,28,17,2, 88,0,28,17,2",	//スライド１
			"52,1,0,1,0, 60,0,28,19,2,88,0,28,17,2",	//情報多７
			"53,1,0,2,0, 120,0,23,19,2,88,0,28,17,2",	//情報多５
			"54,1,0,2,0, 70,0,28,15,2,88,0,28,2,2",	//情報多３
			"55,1,0,2,0, 58,0,28,19,2,88,0,28,17,2",	//スライド２
			"56,1,1,2,0,75,0,28,17,2,88,0,28,17,2",	//輪３
			"57,1,1,0,0,75,0,28,15,2,88,0,28,17,2",	//輪１
			"58,1,0,2,0,60,0,28,9,2,117,0,28,9,2",	//二常表示
			"59,1,1,0,0,75,0,28,12,2,88,0,28,17,2",	//輪2
			"60,1,1,0,0,75,0,28,15,2,88,0,28,17,2",	//集常表示
			"62,1,1,2,0,40,0,28,17,4,126,0,28,17,2",	//集中縦型
			"63,1,0,0,0,120,0,28,12,2,88,0,28,10,2",	//空いてた
			"65,1,1,0,0,120,0,28,10,2,126,0,28,17,2",	//集中２横長
			"66,1,1,0,0,75,0,28,12,2,88,0,28,17,2",	//集常表示２
			"67,1,0,0,0,128,0,28,9,2,88,0,28,17,2",	//集常表示３ 右下
			"68,1,1,0,0,128,0,40,12,2,128,0,40,13,2",	//二常表示3
			"69,1,1,0,0,75,0,28,14,2,88,0,28,17,2",	//輪2３
			"70,1,1,0,0,75,0,28,12,2,128,0,28,12,2",	//SD4 //ハイパワー
			"75,1,1,0,0,119,0,40,17,2,125,0,40,18,2", 	//週信
			"76,1,1,0,0,119,0,40,17,2,72,0,40,13,2", 	//高信S+Leq
			"77,1,1,0,0,119,0,70,19,2,72,0,40,13,2", 	//高信S+Peak
			"78,1,0,0,0,67,0,40,16,2,72,0,40,13,2", 	//高信Leq
			"80,1,0,0,0,117,0,40,12,2,72,0,40,13,2",	//高信S+Leq 和音上
			"81,1,1,0,0,120,0,40,15,2,72,0,40,13,2",	//高信S+Peak 和音上
			"82,1,1,0,0,64,0,40,12,2,72,0,40,13,2",	//高信 和音上
			"83,1,0,0,0,72,0,40,12,2,72,0,40,13,2",	//MEMORY
			"84,1,0,1,0,38,0,40,19,2,72,0,40,13,2"		//次曲/一時停止
		};

		public PanelSettingManage()
		{
			list = new List<PanelSetting>();

			//Load
			string f = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + PanelSettingFileName;
			// A read or parse failure ends loading silently and keeps the records read before the
			// bad line. A missing file leaves the list empty.
			try
			{
				if (System.IO.File.Exists(f))
				{
					string[] strlist = System.IO.File.ReadAllLines(f);
					foreach (string s in strlist)
					{
						if (s.Trim().Length == 0) continue;
						PanelSetting item = new PanelSetting();
						SetItem(s, item);
						list.Add(item);
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Removes only the first record with that PatternID, and marks the list dirty only if one
		/// was found.
		/// </summary>
		public void Delete(int PatternID)
		{
			int i = list.FindIndex((PanelSetting m) => m.PatternID == PatternID);
			if (i != -1)
			{
				list.RemoveAt(i);
				FNeedSave = true;
			}
		}

		public void Save()
		{
			// The flag is cleared before writing, so a failed write is not retried until another
			// change marks the list dirty.
			if (!FNeedSave) return;
			FNeedSave = false;

			string f = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + PanelSettingFileName;
			try
			{
				if (System.IO.File.Exists(f))
				{
					System.IO.File.Delete(f);
				}

				List<string> strlist = new List<string>();
				for (int i = 0;i < list.Count; i ++)
                {
					strlist.Add(GetCSV(list[i]));
				}
				// The old file has already been deleted, so an empty list leaves no file at all
				// and the next load starts empty.
				if (strlist.Count != 0)
				{
					System.IO.File.WriteAllLines(f,strlist);
				}

			}
			catch { }
		}

		/// <summary>
		/// Inverse of SetItem: booleans become "1" or "0", giving 15 comma-separated fields in the
		/// same order.
		/// </summary>
		public string GetCSV(PanelSetting data)
        {
			return (data.PatternID.ToString() + "," +
			(data.TextDropshadow ? "1" : "0") + "," +
			(data.SpeanaTransparent ? "1" : "0") + "," +
			data.PeakHold.ToString() + "," +
			data.SpeanaType.ToString() + "," +
			data.SpeanaBarNumber.ToString() + "," +
			data.SpeanaPeakHoldSpeed.ToString() + "," +
			data.SpeanaPeakHoldTime.ToString() + "," +
			data.SpeanaBarWidth.ToString() + "," +
			data.SpeanaDownSpeed.ToString() + "," +

			data.SpeanaBarNumberLand.ToString() + "," +
			data.SpeanaPeakHoldSpeedLand.ToString() + "," +
			data.SpeanaPeakHoldTimeLand.ToString() + "," +
			data.SpeanaBarWidthLand.ToString() + "," +
			data.SpeanaDownSpeedLand.ToString());
		}

		public int Count
        {
			get
            {
				return list.Count;
            }
        }

		/// <summary>
		/// Appends to whatever the list already holds without removing anything, and leaves the
		/// dirty flag cleared, so these defaults are not saved on their own.
		/// </summary>
		public void SetDefault(bool TextDropshadow, bool SpeanaTransparent, int PeakHold, int SpeanaType, int SpeanaBarNumber, int SpeanaPeakHoldSpeed, int SpeanaPeakHoldTime, int SpeanaBarWidth, int SpeanaDownSpeed, int SpeanaBarNumberLand, int SpeanaPeakHoldSpeedLand, int SpeanaPeakHoldTimeLand, int SpeanaBarWidthLand, int SpeanaDownSpeedLand)
		{
			FNeedSave = false;

			PanelSetting item = new PanelSetting();
			// -1 marks the template that Update and GetSetting copy for patterns that have no
			// record.
			item.PatternID = -1;
			item.TextDropshadow = TextDropshadow;
			item.SpeanaTransparent = SpeanaTransparent;
			item.PeakHold = PeakHold;
			item.SpeanaType = SpeanaType;
			item.SpeanaBarNumber = SpeanaBarNumber;
			item.SpeanaPeakHoldSpeed = SpeanaPeakHoldSpeed;
			item.SpeanaPeakHoldTime = SpeanaPeakHoldTime;
			item.SpeanaBarWidth = SpeanaBarWidth;
			item.SpeanaDownSpeed = SpeanaDownSpeed;
			item.SpeanaBarNumberLand = SpeanaBarNumberLand;
			item.SpeanaPeakHoldSpeedLand = SpeanaPeakHoldSpeedLand;
			item.SpeanaPeakHoldTimeLand = SpeanaPeakHoldTimeLand;
			item.SpeanaBarWidthLand = SpeanaBarWidthLand;
			item.SpeanaDownSpeedLand = SpeanaDownSpeedLand;
			list.Add(item);

			for (int i = 0; i < DEFAULT_PANEL_SETTING.Length; i++)
			{
				string s = DEFAULT_PANEL_SETTING[i];
				item = new PanelSetting();
				SetItem(s, item);
				list.Add(item);
			}
		}

		public void ResetDefault()
		{
			// Deletes one record for each PatternID from 0 to 99 and keeps the -1 template. Each
			// table entry is then added through AddItem, which marks the list dirty.
			for(int i = 0;i < 100;i ++)
            {
				Delete(i);
            }
			for (int i = 0; i < DEFAULT_PANEL_SETTING.Length; i++)
			{
				string s = DEFAULT_PANEL_SETTING[i];
				PanelSetting item = new PanelSetting();
				SetItem(s, item);
				AddItem(item);
			}
		}

		//load data to item
		public void SetItem(string data, PanelSetting item)
		{
			// A line with fewer than 15 fields throws IndexOutOfRangeException, and a non-numeric
			// field throws FormatException.
			string[] d = data.Split(',');
			item.PatternID = int.Parse(d[0]);
			// Only the exact text "0" reads as false; any other value, such as "2", reads as true.
			item.TextDropshadow = (d[1] == "0" ? 0 : 1) != 0;
			item.SpeanaTransparent = (d[2] == "0" ? 0 : 1) != 0;
			item.PeakHold = int.Parse(d[3]);
			item.SpeanaType = int.Parse(d[4]);
			item.SpeanaBarNumber = int.Parse(d[5]);
			item.SpeanaPeakHoldSpeed = int.Parse(d[6]);
			item.SpeanaPeakHoldTime = int.Parse(d[7]);
			item.SpeanaBarWidth = int.Parse(d[8]);
			item.SpeanaDownSpeed = int.Parse(d[9]);
			item.SpeanaBarNumberLand = int.Parse(d[10]);
			item.SpeanaPeakHoldSpeedLand = int.Parse(d[11]);
			item.SpeanaPeakHoldTimeLand = int.Parse(d[12]);
			item.SpeanaBarWidthLand = int.Parse(d[13]);
			item.SpeanaDownSpeedLand = int.Parse(d[14]);
		}

		//＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊＊
		//Update
		public void Update(int PatternID, bool TextDropshadow, bool SpeanaTransparent, int PeakHold, int SpeanaType, int SpeanaBarNumber, int SpeanaPeakHoldSpeed, int SpeanaPeakHoldTime, int SpeanaBarWidth, int SpeanaDownSpeed, int SpeanaBarNumberLand, int SpeanaPeakHoldSpeedLand, int SpeanaPeakHoldTimeLand, int SpeanaBarWidthLand, int SpeanaDownSpeedLand)
		{
			FNeedSave = true;

			// With no record for PatternID, a copy of the -1 template is created and appended, and
			// all its fields are then overwritten below.
			int i = list.FindIndex(m => m.PatternID == PatternID);

			//み要素を設定した場合
			if (i == -1)
			{
				PanelSetting item = new PanelSetting();
				PanelSetting DefSetting = list.Find(m => m.PatternID == -1);
				item.PatternID = PatternID;
				SetPanelSetting(DefSetting, item);
				list.Add(item);
				i = list.Count - 1;
			}

			PanelSetting data = list[i];
			data.PatternID = PatternID;
			data.TextDropshadow = TextDropshadow;
			data.SpeanaTransparent = SpeanaTransparent;
			data.PeakHold = PeakHold;
			data.SpeanaType = SpeanaType;
			data.SpeanaBarNumber = SpeanaBarNumber;
			data.SpeanaPeakHoldSpeed = SpeanaPeakHoldSpeed;
			data.SpeanaPeakHoldTime = SpeanaPeakHoldTime;
			data.SpeanaBarWidth = SpeanaBarWidth;
			data.SpeanaDownSpeed = SpeanaDownSpeed;
			data.SpeanaBarNumberLand = SpeanaBarNumberLand;
			data.SpeanaPeakHoldSpeedLand = SpeanaPeakHoldSpeedLand;
			data.SpeanaPeakHoldTimeLand = SpeanaPeakHoldTimeLand;
			data.SpeanaBarWidthLand = SpeanaBarWidthLand;
			data.SpeanaDownSpeedLand = SpeanaDownSpeedLand;
		}

		public void AddItem(PanelSetting AData)
        {
			// An existing record with the same PatternID is removed first, so the new record
			// always ends up last in the list.
			int i = list.FindIndex(m => m.PatternID == AData.PatternID);
			if (i == -1)
			{
				list.Add(AData);
			}
			else
			{
				Delete(AData.PatternID);			//その行削除
				list.Add(AData);
			}
			FNeedSave = true;
		}

		/// <summary>
		/// Copies every field except PatternID from def, so the caller's ID stays in place.
		/// </summary>
		private void SetPanelSetting(PanelSetting def, PanelSetting item)
		{
			item.TextDropshadow = def.TextDropshadow;
			item.SpeanaTransparent = def.SpeanaTransparent;
			item.PeakHold = def.PeakHold;
			item.SpeanaType = def.SpeanaType;
			item.SpeanaBarNumber = def.SpeanaBarNumber;
			item.SpeanaPeakHoldSpeed = def.SpeanaPeakHoldSpeed;
			item.SpeanaPeakHoldTime = def.SpeanaPeakHoldTime;
			item.SpeanaBarWidth = def.SpeanaBarWidth;
			item.SpeanaDownSpeed = def.SpeanaDownSpeed;
			item.SpeanaBarNumberLand = def.SpeanaBarNumberLand;
			item.SpeanaPeakHoldSpeedLand = def.SpeanaPeakHoldSpeedLand;
			item.SpeanaPeakHoldTimeLand = def.SpeanaPeakHoldTimeLand;
			item.SpeanaBarWidthLand = def.SpeanaBarWidthLand;
			item.SpeanaDownSpeedLand = def.SpeanaDownSpeedLand;
		}

		/// <summary>
		/// For a missing PatternID, creates a copy of the -1 template, stores it and marks the list
		/// dirty, so a plain lookup can make the next Save write the file.
		/// </summary>
		public PanelSetting GetSetting(int PatternID)
		{
			int i = list.FindIndex(m => m.PatternID == PatternID);
			if (i == -1)
			{
				PanelSetting DefSetting = list.Find(m => m.PatternID == -1);
				FNeedSave = true;

				PanelSetting data = new PanelSetting();
				data.PatternID = PatternID;
				SetPanelSetting(DefSetting, data);

				list.Add(data);
				return data;
			}
			return list[i];
		}
	}
}
