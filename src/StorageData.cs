/*
 * Builds a static map from each storage root path to whether it is internal or SD card, using the
 * app's external files directories. MakeRootDirsList must run before RootDirs or
 * GetInternalStoragePath is used, because the map is null until then. On API 21 and later,
 * removability comes from Environment. Older systems compare each path with a reflection-built
 * list of non-emulated volumes.
 */
using System;
using System.Collections.Generic;

using Android.OS;
using Android.Content;
using Android.OS.Storage;

using Java.IO;

namespace LMZa
{
	//ストレージのタイプ
	//ストレージ情報管理
	public static class StorageData
	{
		//ルートディレクトリのリスト パス:RootType
		private static Dictionary<string, RootType> FRootDirs;
		public static Dictionary<string, RootType> RootDirs
		{
			get
			{
				return FRootDirs;
			}
		}

		public static void MakeRootDirsList(MainActivity act)
		{
			FRootDirs = new Dictionary<string, RootType>();
			// Returns one app files directory per volume; an entry can be null, for example when a
			// volume is unavailable.
			Java.IO.File[] dirs = act.GetExternalFilesDirs(null);
			//4.1以下用　SDCardList
			List<string> SDCardList = null;

			//4.1以下用設定
			if ((int)Build.VERSION.SdkInt < 21)
				SDCardList = getSdCardFilesDirPathList( act );

			for (int i=0; i<dirs.Length;i++ )
			{
				if( dirs[i] != null )
				{
					//リストに既に登録されている場合はスキップする
					if( FRootDirs.ContainsKey( dirs[i].Path ) )
						continue;

					bool IsExternal;
					// Below API 21, SDCardList stands in for the removable check; a root counts as
					// SD card only if it exactly matches a listed volume path.
					if ((int)Build.VERSION.SdkInt >= 21)
						IsExternal = Android.OS.Environment.InvokeIsExternalStorageRemovable( dirs[i] );
					else
						IsExternal = SDCardList.Contains(dirs[i].Path.Substring(0, dirs[i].Path.IndexOf("/Android/data")));

					string sRoot;
					sRoot = dirs[i].Path;
					// A path such as "/storage/emulated/0/Android/data/pkg/files" is cut to
					// "/storage/emulated/0".
					sRoot = sRoot.Substring(0, sRoot.IndexOf("/Android/data"));
					if (IsExternal)
						FRootDirs.Add( sRoot, RootType.SDCard );
					else
						FRootDirs.Add( sRoot, RootType.Internal );
				}
			}
		}

		//4.1以下用　ストレージリスト取得
		private static List<string> getSdCardFilesDirPathList(Context context)
		{
			List<string> filesDirPathList = new List<string>();
    		try
    		{
				StorageManager sm = (StorageManager)context.GetSystemService("storage");

				// Calls the getVolumeList, getPathFile and isEmulated methods through reflection;
				// any exception ends the loop and returns the paths collected so far, possibly
				// none.
				var m0 = sm.Class.GetDeclaredMethod("getVolumeList", new Java.Lang.Class[0]);
				var volumes = (Java.Lang.Object[])m0.Invoke(sm, new Java.Lang.Object[0]);
				for (int i=0; i<volumes.Length; i++)
				{
					var m1 = volumes[i].Class.GetDeclaredMethod("getPathFile");
					File dir = (File)m1.Invoke(volumes[i],(Java.Lang.Object[])null);

					var m2 = volumes[i].Class.GetDeclaredMethod("isEmulated");
					Java.Lang.Boolean isEmulated = (Java.Lang.Boolean)m2.Invoke(volumes[i],(Java.Lang.Object[])null);

					// Only volumes that are not emulated and report a total space above zero are
					// kept.
					if (!(bool)isEmulated && dir.TotalSpace > 0)
					{
						filesDirPathList.Add(dir.Path);
					}
				}
    		}
    		catch{ }

			return filesDirPathList;
		}

		//内部ストレージのパス取得
		public static string GetInternalStoragePath()
		{
			// Returns the first internal root in dictionary order, or an empty string when none
			// was found.
			foreach (var RootDir in RootDirs)
			{
				if( RootDir.Value == RootType.Internal )
					return RootDir.Key;
			}

			return "";
		}
	}
}
