/*
 * Shared static helpers for the rest of the app: filename cleanup, toasts, pixel and time
 * conversions, repeat-mode mapping, reading saved playback history, and an error log kept in a
 * "log" subfolder of the Personal folder. The log helpers share state through the static FLogFiles
 * list and the DeletedDay string. Log writes daily files and prunes older ones. GetLog or
 * SelectLogDir fill FLogFiles with the current log paths, and OutputLog or ExportLogBySAF copy
 * exactly those paths, so a filling call must come before either copy call. The log methods catch
 * their file errors and either carry on silently or return a fallback.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using Android.Graphics;
using Android.Widget;
using Android.OS;
using Android.App;

namespace LMZa
{
    public static class Common
    {
        public const string QUEUE_INFOFILENAME = "QueueInfo";
        public const string PLAYLIST_FILENAME_M3U = "M3U";
        public const string PLAYLIST_FILENAME_M3U8 = "M3U8";
        public const string PLAYLIST_FILENAME_WPL = "WPL";
        /// <summary>
        /// Joins the three playlist extensions into one comma-separated list, "M3U,WPL,M3U8", in
        /// that order.
        /// </summary>
        public const string IMPORT_PLAYLIST_FILENAME_EXT = PLAYLIST_FILENAME_M3U + "," +
                                                            PLAYLIST_FILENAME_WPL + "," +
                                                            PLAYLIST_FILENAME_M3U8;

        public const string COLORING_FILENAME_EXT = "CSV";
        public const string ARTWORK_FILENAME_PNG = "PNG";
        public const string ARTWORK_FILENAME_JPG = "JPG";
        public const string NotificationButtonsDefault = "4,2,3,5,17,1";        
        //特殊プレイリストのID (通常プレイリストは0以上)
        public static class SpecialPlaylist
        {
            /// <summary>
            /// Negative IDs mark the built-in playlists. DrawerListViewAdapter switches on them to
            /// choose the text for each row, and PlaylistTag uses RecentAdded to build its list
            /// from the media store instead of a playlist file.
            /// </summary>
            public const int Current = -1, RecentAdded = -2, FavoriteLatestPlayback = -3, FavoriteByPlaytimes = -4, FavoriteByEvaluation = -5;
        }
        /// <summary>
        /// Paths of the log files found by the last GetLog or SelectLogDir call. It is null until
        /// one of them runs, and OutputLog and ExportLogBySAF read it.
        /// </summary>
        public static List<string> FLogFiles;

        /// <summary>
        /// Replaces each of nine characters (backslash, &lt;, &gt;, :, |, ?, double quote, /, *)
        /// with chr, one Replace pass per character. With the default, "a/b:c?" becomes "a_b_c_".
        /// </summary>
        public static string SafeFilename(string filename, string chr = "_")
        {
            filename = filename.Replace("\\", chr);
            filename = filename.Replace("<", chr);
            filename = filename.Replace(">", chr);
            filename = filename.Replace(":", chr);
            filename = filename.Replace("|", chr);
            filename = filename.Replace("?", chr);
            filename = filename.Replace("\"", chr);
            filename = filename.Replace("/", chr);
            filename = filename.Replace("*", chr);
            return filename;
        }

        /// <summary>
        /// Shows the toast on the application context, so no activity is needed. Centering moves it
        /// to the middle of the screen with no offset.
        /// </summary>
        public static void MakeToast(string msg, ToastLength length, bool centering = false)
        {
            using (Toast toast = Toast.MakeText(Application.Context, msg, length))
            {
                if (centering)
                {
                    toast.SetGravity(Android.Views.GravityFlags.Center, 0, 0);
                }
                toast.Show();
            }
        }
        /// <summary>
        /// Uses the top edge of the window's visible display frame as the height, that is, how far
        /// below the screen top the visible area starts.
        /// </summary>
        public static int GetStatusBarHeight(Activity act)
        {
            Rect visibleInset = new Rect();
            act.Window.DecorView.GetWindowVisibleDisplayFrame(visibleInset);
            return visibleInset.Top;
        }
        public static void SetTextShadow(TextView view, Color color)
        {
            // Shadow radius 6, offset 4 pixels right and 4 down.
            view.SetShadowLayer(6, 4, 4, color);
        }
        public static void ClearTextShadow(TextView view)
        {
            view.Paint.ClearShadowLayer();
        }
        public static int Dp2Px(float dp, Android.Content.Context context)
        {
            // ApplyDimension scales dp by the display density and the cast truncates. For example,
            // 10 dp at density 1.5 gives 15, and 3 dp at 1.5 gives 4 (4.5 truncated).
            return (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, dp, context.Resources.DisplayMetrics);
        }
        public static int Sp2Px(float sp, Android.Content.Context context)
        {
            // Scales by ScaledDensity, which includes the user's font-size setting, then
            // truncates. 14 sp at a scaled density of 2.5 gives 35.
            return (int)(sp * context.Resources.DisplayMetrics.ScaledDensity);
        }

        public static List<HistoryData> loadHistory()
        {
            // History is a comma-separated text file with one entry per line: path, title, artist,
            // position, duration. A missing file yields an empty list.
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/PlayData.txt";
            List<HistoryData> list = new List<HistoryData>();
            using (var file = new Java.IO.File(path))
            {
                if (!file.Exists())
                {
                    return list;
                }
            }
            foreach (string line in File.ReadAllLines(path))
            {
                string[] items = line.Split(',');
                // A line without exactly five fields deletes the whole file and stops reading, but
                // entries parsed before it are still returned.
                if (items.Length != 5)
                {
                    File.Delete(path);
                    break;
                }
                HistoryData data = new HistoryData();
                data.path = items[0];
                data.title = items[1];
                data.artist = items[2];
                // int.Parse throws on a non-numeric position or duration. Nothing here catches
                // that, so the exception reaches the caller.
                data.position = int.Parse(items[3]);
                data.duration = int.Parse(items[4]);
                list.Add(data);
            }
            return list;
        }

        public static string getTimeFromMSec(int milliseconds)
        {
            // Splits milliseconds into hours, minutes and seconds with integer division, dropping
            // leftover milliseconds. 3,725,000 ms gives 1, 2, 5 and "1:02:05". 65,000 ms gives
            // "01:05" because the hour part is left out when it is zero.
            int hour = milliseconds / (60 * 60 * 1000);
            int min = (milliseconds % (60 * 60 * 1000)) / (60 * 1000);
            int sec = ((milliseconds % (60 * 60 * 1000)) % (60 * 1000)) / 1000;
            if (hour == 0)
            {
                return min.ToString("00") + ":" + sec.ToString("00");
            }
            else
            {
                return hour.ToString("0") + ":" + min.ToString("00") + ":" + sec.ToString("00");
            }
        }

        public static string getTimeFromSec(int sec)
        {
            // Same split as getTimeFromMSec but from whole seconds: 3725 gives "1:02:05" and 65
            // gives "01:05".
            int hour = sec / (60 * 60);
            int min = (sec % (60 * 60)) / 60;
            int second = ((sec % (60 * 60)) % 60);
            if (hour == 0)
            {
                return min.ToString("00") + ":" + second.ToString("00");
            }
            else
            {
                return hour.ToString("0") + ":" + min.ToString("00") + ":" + second.ToString("00");
            }
        }
        public static LMZaMediaPlayerService.RepeatType IntToRepeatType(int mode)
        {
            // Stored values 0, 1 and 2 map to RepeatAll, Repeat1 and NoRepeat. Any other value
            // falls back to RepeatAll.
            switch (mode)
            {
                case 0:
                    return LMZaMediaPlayerService.RepeatType.RepeatAll;
                case 1:
                    return LMZaMediaPlayerService.RepeatType.Repeat1;
                case 2:
                    return LMZaMediaPlayerService.RepeatType.NoRepeat;
            }
            return LMZaMediaPlayerService.RepeatType.RepeatAll;
        }
        /// <summary>
        /// Holds the yyyyMMdd day string of the last pruning run. Because it starts empty, the
        /// first Log call in each process prunes the folder.
        /// </summary>
        public static string DeletedDay = "";
        /// <summary>
        /// Appends one entry (separator, time, message, stack trace, extra text) to
        /// Error&lt;yyyyMMdd&gt;.txt. When the day differs from DeletedDay, it first creates the
        /// log folder if needed and deletes every other file in it, so only the current day's file
        /// survives each pruning. The whole body is inside a try, so any failure, including while
        /// writing, is swallowed.
        /// </summary>
        public static void Log(Exception ex, string extra = "")
        {
            try
            {
                DateTime now = DateTime.Now;
                // Month and day are padded to two digits, so March 7 contributes "0307" after the
                // year.
                string day = now.Year.ToString() + now.Month.ToString("00") + now.Day.ToString("00");

                string filename = "Error" + day + ".txt";
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/log";
                if (day != DeletedDay)
                {
                    DeletedDay = day;
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    using (var dir = new Java.IO.File(path))
                    {
                        try
                        {
                            Java.IO.File[] files = dir.ListFiles();
                            if (files != null)
                            {
                                for (int i = 0; i < files.Length; i++)
                                {
                                    // Deletes only plain files other than today's; subfolders are
                                    // left alone.
                                    if ((files[i].IsFile) && (files[i].Name != filename))
                                    {
                                        File.Delete(files[i].AbsolutePath);
                                    }
                                }
                                // Releases the Java wrappers for the listed files once the loop is
                                // done with them.
                                foreach (var file in files)
                                {
                                    file.Dispose();
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                List<string> lines = new List<string>();
                lines.Add("==============");
                lines.Add(DateTime.Now.ToString());
                lines.Add(ex.Message);
                lines.Add(ex.StackTrace);
                lines.Add(extra);
                File.AppendAllLines(path + "/" + filename, lines);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rebuilds FLogFiles from the plain files in the log folder and returns the first path. It
        /// returns an empty string when the folder is missing, empty or cannot be listed. The order
        /// is whatever ListFiles returns; nothing here sorts it.
        /// </summary>
        public static string GetLog()
        {
            if (FLogFiles == null)
            {
                FLogFiles = new List<string>();
            }
            FLogFiles.Clear();
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/log";
            using (var dir = new Java.IO.File(path))
            {
                try
                {
                    Java.IO.File[] files = dir.ListFiles();
                    if (files != null)
                    {
                        for (int i = 0; i < files.Length; i++)
                        {
                            if (files[i].IsFile)
                            {
                                FLogFiles.Add(files[i].AbsolutePath);
                            }
                        }
                        foreach (var file in files)
                        {
                            file.Dispose();
                        }
                    }
                }
                catch
                {
                }
            }
            if (FLogFiles.Count == 0)
            {
                return "";
            }
            return FLogFiles[0];
        }
        /// <summary>
        /// Collects the log files into FLogFiles the same way GetLog does, but returns without
        /// showing anything when the folder is missing or holds no files. Otherwise it opens a file
        /// dialog in ExportLog mode. The list gathered here is what OutputLog and ExportLogBySAF
        /// later copy.
        /// </summary>
        public static void SelectLogDir(Android.Support.V4.App.FragmentManager fm)
        {
            try
            {
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/log";
                if (!Directory.Exists(path))
                {
                    return;
                }
                if (FLogFiles == null)
                {
                    FLogFiles = new List<string>();
                }
                FLogFiles.Clear();
                using (var dir = new Java.IO.File(path))
                {
                    try
                    {
                        Java.IO.File[] files = dir.ListFiles();
                        if (files != null)
                        {
                            for (int i = 0; i < files.Length; i++)
                            {
                                if (files[i].IsFile)
                                {
                                    FLogFiles.Add(files[i].AbsolutePath);
                                }
                            }
                            foreach (var file in files)
                            {
                                file.Dispose();
                            }
                        }
                    }
                    catch
                    {                        
                    }
                }
                if (FLogFiles.Count == 0)
                {
                    return;
                }
                // Disposes and replaces the static dialog so only one instance is held. The mode
                // travels in the Arguments bundle under the key "mode".
                MainActivity.FFileDialog?.Dispose();
                MainActivity.FFileDialog = null;
                MainActivity.FFileDialog = new MainActivity.FileDialog();
                Bundle bundle = new Bundle();
                bundle.PutInt("mode", (int)MainActivity.FileDialogMode.ExportLog);
                MainActivity.FFileDialog.Arguments = bundle;
                MainActivity.FFileDialog.Show(fm, "fileDialog");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies each file in FLogFiles into the folder at path under its own name, rewriting it
        /// line by line, then shows msg centred. It does nothing if no list has been gathered yet.
        /// On the first failure the remaining files are skipped and no toast appears.
        /// </summary>
        public static void OutputLog(string path, string msg)
        {
            if (FLogFiles == null)
            {
                return;
            }
            try
            {
                for (int i = 0; i < Common.FLogFiles.Count; i++)
                {
                    string filename = Common.FLogFiles[i];
                    // Takes the text after the last '/', so ".../log/ErrorX.txt" gives
                    // "ErrorX.txt". A path with no '/' gives -1 + 1 = 0 and keeps the whole
                    // string.
                    string onlyname = filename.Substring(filename.LastIndexOf("/") + 1);
                    string[] lines = File.ReadAllLines(filename);
                    File.WriteAllLines(path + "/" + onlyname, lines);                    
                }
                Common.MakeToast(msg, Android.Widget.ToastLength.Short, true);
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Writes each gathered log into the folder tree granted through the Storage Access
        /// Framework, creating one text/plain document per file and copying its bytes. It returns
        /// true and shows the done message after all files are written. Any exception, including
        /// FLogFiles being null, ends the loop and returns false with no message.
        /// </summary>
        public static bool ExportLogBySAF(Android.Net.Uri uri, Android.Content.Context context)
        {
            Android.Support.V4.Provider.DocumentFile df = Android.Support.V4.Provider.DocumentFile.FromTreeUri(context, uri);
            try
            {
                for (int i = 0; i < FLogFiles.Count; i++)
                {
                    string filename = FLogFiles[i];
                    string onlyname = filename.Substring(filename.LastIndexOf("/") + 1);
                    string mimeType = "text/plain";
                    Android.Support.V4.Provider.DocumentFile file = df.CreateFile(mimeType, onlyname);
                    Stream stream = Application.Context.ContentResolver.OpenOutputStream(file.Uri);
                    byte[] copy = File.ReadAllBytes(filename);
                    stream.Write(copy, 0, copy.Length);
                    stream.Close();
                }
                Common.MakeToast(context.GetString(Resource.String.message_export_done), Android.Widget.ToastLength.Short, true);
                return true;
            }
            catch (Exception ex)
            {
            }
            return false;
        }
    }
}
