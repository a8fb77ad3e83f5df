/*
 * Scans a folder tree for MDX files in the background and reads each file's header and track data
 * to get a title and an estimated play time. It writes one comma-separated line per file to the
 * MDXData file. ScanMDX builds the path list with makeMDXFileList, parses each file in
 * RunInBackground, drives the progress dialog from OnProgressUpdate, and saves the results and
 * sets ScanFinished in OnPostExecute. The two drag listeners reorder the drawer playlist or the
 * queue while a row is being dragged. Each keeps the dragged row in a static MainActivity field
 * and copies it into its adapter's DragPosition, then resets it to -1 and calls its refresh
 * delegate when the drag stops. The queue click listener and the group menu dialog send row
 * actions back to MainActivity.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Graphics;
using Android.Net;
using Android.Provider;
using Android.Content.PM;
using Android.Support.V4.View;
using Android.Support.Design.Widget;
using Android.Support.Design.Internal;
using Android.Support.V7.App;
using Android.Support.V4.Widget;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Database;
using Android.Database.Sqlite;
using Android.Content.Res;
using Android.Webkit;
using Android.Support.V4.Content;
using Android.Views.Animations;
using Android.Views.InputMethods;

using Java.IO;
using Java.Lang;
using Java.Util;
using Java.Util.Concurrent.Atomic;

using HtmlAgilityPack;

using Google.Android.Vending.Licensing;

namespace LMZa
{
    public partial class MainActivity : AppCompatActivity, IServiceConnection, ViewPager.IOnPageChangeListener, ColorSettingDialog.IOnColorPatternChangedListener, View.IOnSystemUiVisibilityChangeListener, ILicenseCheckerCallback
    {
        public partial class ScanMDX : AsyncTask<int, int, bool>
        {
            /// <summary>
            /// Returns false when building the file list reports an interrupt. Otherwise it returns
            /// true after every listed file has been tried, even if some files could not be parsed.
            /// </summary>
            protected override bool RunInBackground(params int[] @params)
            {
                // Fills list with the absolute path of every file under rootPath whose extension
                // is MDX in any case. A true result means the search was interrupted, and then no
                // file is parsed.
                if (makeMDXFileList(rootPath, list))
                {
                    return false;
                }

                // ファイルの存在チェック
                string[] ErrorList = null;
                // Holds the inode numbers of files to skip. It stays null when there is nothing to
                // skip, and the per-file check treats null as "skip none".
                Dictionary<long, byte> errorFilelist = null;
                // Each line of MDXErrorData must start with an inode number followed by a comma.
                // Only that number is read.
                string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/MDXErrorData";
                if (System.IO.File.Exists(path))
                {
                    ErrorList = System.IO.File.ReadAllLines(path);
                }
                // A missing file and an empty file are handled the same way: ErrorList is set to
                // null and no file is skipped.
                if ((ErrorList == null) || (ErrorList.Length == 0))
                {
                    ErrorList = null;
                }
                else
                {
                    errorFilelist = new Dictionary<long, byte>();
                    for (int j = 0; j < ErrorList.Length; j++)
                    {
                        string s1 = ErrorList[j];
                        // For a line "12345,/path" this parses 12345. A line without a comma, or a
                        // number that appears twice, throws here, outside the per-file try.
                        long inode = long.Parse(s1.Substring(0, s1.IndexOf(',')));
                        errorFilelist.Add(inode, (byte)0);
                    }
                }

                // The path list is now complete, so -1 tells OnProgressUpdate to switch the bar to
                // determinate with Max set to list.Count.
                PublishProgress(-1); // "-1"=最大値不定のプログレスバー
                listSearching = false;

                // These scratch collections are shared by every file. The repeat stacks are
                // cleared for each track, and the tempo tables are cleared for each file.
                List<int> repeatCounts = new List<int>();
                List<int> repeatStarts = new List<int>();
                Dictionary<int, byte> tempoByClock = new Dictionary<int, byte>();
                List<int> tempoChangeClocks = new List<int>();
                List<string> newErrorFileList = new List<string>();

                // The inode is declared outside the loop so the result line can use it. It is
                // taken from lstat, which describes the link itself rather than its target.
                long inode1 = 0;
                for (int listIndex = 0; listIndex < list.Count; listIndex++)
                {

                    // ナビゲーションメニュー用行データ
                    string res = "";

                    // Any exception inside this try leaves the file out of list_new and moves on
                    // to the next path.
                    try
                    {
                        string filePath = list[listIndex];
                        // The inode is the key matched against the skip list, and it is also the
                        // first field of the result line.
                        inode1 = Android.Systems.Os.Lstat(filePath).StIno;
                        if ((errorFilelist != null) && (errorFilelist.ContainsKey(inode1)))
                        {
                            continue;
                        }
                        // The path is split relative to rootPath. For rootPath "/r" and file
                        // "/r/A/B/C/x.mdx" the parts are ["A","B","C","x.mdx"]: folderPath is "A"
                        // and groupName becomes "B/C".
                        string[] basePath = filePath.Substring(rootPath.Length + 1).Split('/');
                        string folderPath = basePath[0];
                        string groupName = "";
                        for (int j = 1; j < basePath.Length - 1; j++)
                        {
                            if (groupName == "")
                            {
                                groupName = basePath[j];
                            }
                            else
                            {
                                groupName = groupName + "/" + basePath[j];
                            }
                        }
                        // A file that sits directly in a first-level folder, or directly in
                        // rootPath, has no middle parts, so it is grouped under "MDX".
                        if (groupName == "")
                        {
                            groupName = "MDX";
                        }


                        string playTitle = "";
                        // The 2000 ms value is kept when track parsing fails. It is also the
                        // padding added to every computed time.
                        int playTime = 2000;  // Miliseconds

                        // ヘッダー閲覧
                        bool reachedEnd = false;
                        // The header is read in this order: title bytes up to the first CR or LF,
                        // then a 0x1A byte, then a 0 byte. Track data begins right after that 0
                        // byte.
                        byte[] fileByte = System.IO.File.ReadAllBytes(filePath);
                        int flen = fileByte.Length;
                        int findex = 0;

                        // 改行位置を調べる
                        for (findex=0; findex<flen; findex++)
                        {
                            if ((fileByte[findex] == 13) || (fileByte[findex]==10))
                            {
                                break;
                            }
                        }
                        // With no CR or LF in the file there is no title. reachedEnd stops every
                        // later header scan, playTitle stays empty and sPos stays 0.
                        if (findex>=flen)
                        {
                            reachedEnd = true;
                        }

                        int findexMax = 0;
                        int titleLength = 0;
                        if (!reachedEnd)
                        {
                            // The title is the bytes before the first CR or LF, so titleLength is
                            // the index of that byte.
                            titleLength = findex;

                            // EOF位置を調べる
                            for (; findex < flen; findex++)
                            {
                                if (fileByte[findex] == 0x1A)
                                {
                                    break;
                                }
                            }
                            if (findex >= flen)
                            {
                                reachedEnd = true;
                            }

                            findexMax = findex;
                        }

                        if (findex >= flen)
                        {
                            reachedEnd = true;
                        }

                        if (!reachedEnd)
                        {
                            // nullを調べる
                            for (; findex < flen; findex++)
                            {
                                if (fileByte[findex] == 0)
                                {
                                    break;
                                }
                            }
                        }

                        if (findex >= flen)
                        {
                            reachedEnd = true;
                        }

                        // タイトル文字列の先頭を調べる
                        findexMax++;
                        // Steps past the 0 byte. This index becomes sPos, the base that every
                        // track offset is added to.
                        findex++;
                        if (findex >= flen)
                        {
                            reachedEnd = true;
                        }

                        int sPos = 0;
                        if (!reachedEnd)
                        {
                            // Decodes the title as Shift_JIS. A blank title falls back to the file
                            // name, the last element of basePath.
                            playTitle = getShiftJisStringFromByteArray(fileByte, 0, titleLength);
                            sPos = findex;
                            if (playTitle.Trim() == "")
                            {
                                playTitle = basePath[basePath.Length - 1];
                            }
                        }


                        // トラック情報
                        int[] off = new int[16]; // オフセットテーブル
                        tempoByClock.Clear();
                        tempoChangeClocks.Clear();
                        int maxClock = 0;

                        // データへのオフセットテーブルを読む
                        for (int i = 0; i < 16; i++)
                        {
                            // Each entry is a big-endian 16-bit offset from sPos, and the table
                            // starts at sPos+2. Bytes 0x00,0x22 with sPos 100 give off[i] = 134. A
                            // file too short for the table throws here, and the outer catch drops
                            // it.
                            int offset = fileByte[sPos + (i * 2) + 2] << 8 | fileByte[sPos + 1 + (i * 2) + 2];
                            off[i] = sPos + offset;
                        }

                        // MDXを調べる
                        bool isMDXEnd = false;
                        int LoopMax = 0;
                        // The loop setting from the player decides how many times an 0xF1 loop is
                        // counted. Each track starts its own countdown from it in FRepeatMax.
                        int LoopCount = app.FLMZaPlayer.MDXLoop;
                        // A read past the end of the data throws inside this try. The catch then
                        // skips the tempo sum, so playTime stays 2000 but the file is still
                        // listed.
                        try
                        {
                            // トラック実行
                            for (int mch = 0; mch < 16; mch++)
                            {
                                // isMDXEnd is never set in this method, so the loop stops once mch
                                // reaches 9. Only tracks 0 through 8 are walked.
                                if ((!isMDXEnd) && (mch > 8))
                                {
                                    break;
                                }

                                repeatCounts.Clear();
                                repeatStarts.Clear();
                                // jump, pp and trackStart all start at this track's offset. q0
                                // counts the clocks the track has played so far.
                                int jump = off[mch];
                                int trackStart = off[mch];
                                int pp = jump;
                                bool isTrackEnd = false;
                                int FRepeatMax = LoopCount;
                                int repeatCount = 0;
                                int repeatStart = 0;
                                int q0 = 0;    // 送りクロック（ループ用）
                                int jumpLoop = 0;

                                // データ実行
                                while ((pp >= 0) && (pp < flen) && (!isTrackEnd))
                                {
                                    // ループ最大再生時間を考慮
                                    if ((q0 > 4687500) || ((mch < 15) && (pp >= off[mch + 1])))
                                    {
                                        break;
                                    }

                                    byte c = fileByte[pp];
                                    // Bytes 0 to 127 are rests lasting c+1 clocks and take one
                                    // byte. Bytes 128 to 223 are notes lasting the next byte plus
                                    // one clock and take two bytes.
                                    if ((c >= 0) && (c <= 127))
                                    {
                                        q0 += c + 1;
                                        pp++;
                                    }
                                    else if (c <= 223)
                                    {
                                        q0 += fileByte[pp + 1] + 1;
                                        pp += 2;
                                    }
                                    else
                                    {
                                        // Every case ends in continue, so the while condition
                                        // (bounds and isTrackEnd) is checked again after each
                                        // command.
                                        switch (c)
                                        {
                                            case 0xf1:  // ループ表示コマンド
                                                // A zero high byte in the loop operand ends the
                                                // track instead of looping.
                                                if (fileByte[pp + 1] == 0)
                                                {
                                                    isTrackEnd = true;
                                                    continue;
                                                }

                                                // The countdown drops by one each time the loop
                                                // point is reached. If the setting is 1, the first
                                                // hit ends the track at once.
                                                FRepeatMax--;

                                                // ループの回数を考慮
                                                if (FRepeatMax == 0)
                                                {
                                                    isTrackEnd = true;
                                                    LoopMax = 19;
                                                    continue;
                                                }

                                                // 無限ループなら無条件で抜ける 
                                                if ((FRepeatMax >= 1) && (jumpLoop != 0))
                                                {
                                                    int pl = q0 - jumpLoop;
                                                    q0 += pl * FRepeatMax;
                                                    isTrackEnd = true;
                                                    LoopMax = 19;
                                                    continue;
                                                }

                                                // 指定場所から再演奏
                                                jump = fileByte[pp + 1] << 8 | fileByte[pp + 2];
                                                jump = jump - 0x10000;
                                                pp = pp + jump + 3;  // コマンドを読み飛ばさないように
                                                // A displacement that would land before the track
                                                // start is clamped to the start.
                                                if (pp < trackStart)
                                                {
                                                    pp = trackStart;
                                                }
                                                jumpLoop = q0;  // 0ループを矯正
                                                continue;
                                            case 0xff:  // テンポ
                                                // When several tracks set a tempo at the same clock,
                                                // the first one read wins, because the tables are
                                                // shared across all tracks of the file.
                                                if (!tempoByClock.ContainsKey(q0))
                                                {
                                                    tempoByClock.Add(q0, fileByte[pp + 1]);
                                                    tempoChangeClocks.Add(q0);
                                                }
                                                pp = pp + 2;
                                                continue;
                                            case 0xf6:  // リピートその１
                                                // Skips the command, the count and the byte after
                                                // it. Then it pushes the count and the position
                                                // where the repeated body starts.
                                                repeatCount = fileByte[pp + 1];
                                                pp = pp + 3;  // wjump0は無視して飛ばす 
                                                repeatCounts.Add(repeatCount);
                                                repeatStarts.Add(pp);
                                                continue;
                                            case 0xf5:  // リピートその２
                                                // With no open repeat, the end marker is skipped.
                                                int q10 = fileByte[pp + 1];
                                                int q11 = fileByte[pp + 2];
                                                if (repeatCounts.Count == 0)
                                                {
                                                    pp = pp + 3;
                                                    continue;
                                                }
                                                repeatCount = repeatCounts[repeatCounts.Count - 1];
                                                repeatCounts.RemoveAt(repeatCounts.Count - 1);
                                                repeatStart = repeatStarts[repeatStarts.Count - 1];
                                                repeatStarts.RemoveAt(repeatStarts.Count - 1);
                                                // Decrements the innermost count. With a count of 3,
                                                // the first two end markers jump back and the third
                                                // pops the entry, so the body plays 3 times.
                                                repeatCount = repeatCount - 1;
                                                if (repeatCount <= 0)
                                                {
                                                    pp = pp + 3;
                                                    continue;
                                                }
                                                repeatCounts.Add(repeatCount);
                                                repeatStarts.Add(repeatStart);
                                                pp = repeatStart;
                                                continue;
                                            case 0xf4:  // 条件リピートその２
                                                // The escape operand is a forward distance. The jump
                                                // lands at pp + jump2 + 2.
                                                int jump2 = fileByte[pp + 1] << 8 | fileByte[pp + 2];
                                                if (repeatCounts.Count == 0)
                                                {
                                                    pp = pp + 3 + jump2 - 1;
                                                    continue;
                                                }
                                                repeatCount = repeatCounts[repeatCounts.Count - 1];
                                                // A count of 1 means the innermost repeat is on its
                                                // last pass, so the escape jump is taken. On earlier
                                                // passes only the 3-byte command is skipped.
                                                if (repeatCount == 1)
                                                {
                                                    pp = pp + 3 + jump2 - 1;
                                                    continue;
                                                }
                                                pp = pp + 3;
                                                continue;
                                            case 0xef:
                                                pp = pp + 2;
                                                continue;
                                            case 0xee:
                                                pp++;
                                                continue;
                                            case 0xe7:  // 特殊コマンド
                                                // The sub-command byte decides what happens.
                                                // Sub-command 1 stores the following byte as LoopMax
                                                // and ends the track. Known skip widths are 10 or 5
                                                // bytes, and any other sub-command ends the track.
                                                switch (fileByte[pp + 1])
                                                {
                                                    case 0:
                                                        isTrackEnd = true;
                                                        continue;
                                                    case 1:
                                                        LoopMax = fileByte[pp + 2];
                                                        isTrackEnd = true;
                                                        continue;
                                                    case 2:
                                                        pp += 10;
                                                        continue;
                                                    case 3:
                                                    case 5:
                                                    case 6:
                                                        pp += 5;
                                                        continue;
                                                    case 4:
                                                        isTrackEnd = true;
                                                        continue;
                                                    default:
                                                        isTrackEnd = true;
                                                        continue;
                                                }
                                            case 0xe6:
                                                // Same scheme for 0xE6: sub-commands 1 to 3 are
                                                // skipped by width, and 0 or an unknown value ends
                                                // the track.
                                                switch (fileByte[pp + 1])
                                                {
                                                    case 0:
                                                        isTrackEnd = true;
                                                        continue;
                                                    case 1:
                                                        pp += 4;
                                                        continue;
                                                    case 2:
                                                    case 3:
                                                        pp += 3;
                                                        continue;
                                                    default:
                                                        isTrackEnd = true;
                                                        continue;
                                                }

                                            case 0xec:
                                                // For 0xEA to 0xEC, an operand of 0x80 or 0x81 makes
                                                // a 2-byte command. Any other operand makes a 6-byte
                                                // command.
                                                if ((fileByte[pp + 1] == 0x80) || (fileByte[pp + 1] == 0x81))
                                                {
                                                    pp += 2;
                                                }
                                                else
                                                {
                                                    pp += 6;
                                                }
                                                continue;
                                            case 0xeb:
                                                if ((fileByte[pp + 1] == 0x80) || (fileByte[pp + 1] == 0x81))
                                                {
                                                    pp += 2;
                                                }
                                                else
                                                {
                                                    pp += 6;
                                                }
                                                continue;
                                            case 0xea:
                                                if ((fileByte[pp + 1] == 0x80) || (fileByte[pp + 1] == 0x81))
                                                {
                                                    pp += 2;
                                                }
                                                else
                                                {
                                                    pp += 6;
                                                }
                                                continue;
                                            // The remaining known commands are skipped by fixed
                                            // width: 3, 1 or 2 bytes.
                                            case 0xf2:
                                            case 0xf3:
                                            case 0xfe:
                                                pp += 3;
                                                continue;
                                            case 0xf7:
                                            case 0xf9:
                                            case 0xfa:
                                                pp++;
                                                continue;
                                            case 0xe8:
                                                pp++;
                                                continue;
                                            case 0xe9:
                                            case 0xed:
                                            case 0xf0:
                                            case 0xf8:
                                            case 0xfb:
                                            case 0xfc:
                                            case 0xfd:
                                                pp += 2;
                                                continue;
                                            // An unknown byte ends the track so the walk cannot
                                            // misread data that follows it.
                                            default:   // それ以外だったら抜ける
                                                isTrackEnd = true;
                                                continue;
                                        }
                                    }
                                }

                                // The song length is the longest clock reached by any walked
                                // track.
                                if (q0 > maxClock)
                                {
                                    maxClock = q0;
                                }
                            }

                            // Without tempo commands, tempo 200 is assumed from clock 0. A closing
                            // entry with tempo 0 is added at maxClock so the sum below has an end
                            // point.
                            if (tempoByClock.Count == 0)
                            {
                                tempoChangeClocks.Add(0);
                                tempoByClock.Add(0, 200);
                                tempoChangeClocks.Add(maxClock);
                                tempoByClock.Add(maxClock, 0);
                            }
                            else
                            {
                                // The clocks are sorted so each segment runs from one change to
                                // the next. A start at 0 with tempo 200 and an end at maxClock are
                                // added only when missing.
                                tempoChangeClocks.Sort();
                                if (tempoChangeClocks[0] != 0)
                                {
                                    tempoChangeClocks.Insert(0, 0);
                                    tempoByClock.Add(0, 200);
                                }
                                if (tempoChangeClocks[tempoChangeClocks.Count - 1] != maxClock)
                                {
                                    tempoChangeClocks.Add(maxClock);
                                    tempoByClock.Add(maxClock, 0);
                                }
                            }

                            // ディケイタイムを求める
                            int before = 0;
                            int beforeTempo = 0;
                            double calcTime = 0;
                            double devide = 0;
                            // Sums the milliseconds over each segment between tempo changes, using
                            // the tempo in force at the segment's start. The closing tempo is read
                            // into beforeTempo but never applied to any segment.
                            for (int i = 0; i < tempoChangeClocks.Count; i++)
                            {
                                if (i == 0)
                                {
                                    before = tempoChangeClocks[i];
                                    beforeTempo = tempoByClock[0];
                                }
                                else
                                {
                                    int diff = tempoChangeClocks[i] - before;
                                    // One clock at tempo t lasts 1024 × (256 − t) / 4000 ms. Tempo
                                    // 200 gives 14.336 ms, so 1000 clocks take 14336 ms.
                                    devide = (1024f * (256 - beforeTempo)) / 4000.0;
                                    calcTime = calcTime + (devide * diff);
                                    beforeTempo = tempoByClock[tempoChangeClocks[i]];
                                    before = tempoChangeClocks[i];
                                }
                            }
                            // Adds 2000 ms of padding: 14336 ms becomes 16336.
                            playTime = (int)(System.Math.Truncate(calcTime) + 2000);
                            // Times over 1200000 ms are capped. The cap is checked before the
                            // LoopMax addition below.
                            if (playTime > 1200000)
                            {
                                playTime = 1200000;
                            }
                            else
                            {
                                if (LoopMax != 0)
                                {
                                    // Adds time for the fade, using the rate of the last segment
                                    // summed. LoopMax 19 at tempo 200 adds 14.336 × 63 × 9.5 =
                                    // 8580 ms.
                                    playTime = playTime + (int)(devide * 63 * (LoopMax / 2.0));
                                }
                            }

                        }
                        catch
                        {
                        }

                        //MDX
                        res = inode1.ToString() + "," + filePath + "," + playTitle.Replace(",", " ") + "," + folderPath.Replace(",", " ") + "," + groupName.Replace(",", " ") + ",MDX," + playTime.ToString();
                        // Commas in the title, folder and group are replaced by spaces because the
                        // comma is the field separator. The line format is inode, path, title,
                        // folder, group, "MDX", playTime.
                        list_new.Add(res);
                        PublishProgress(listIndex);
                    }
                    catch
                    {
                    }
                }

                if (newErrorFileList.Count != 0)
                {
                    System.IO.File.AppendAllLines(path, newErrorFileList);
                }

                return true;
            }

            /// <summary>
            /// Copies the first count bytes of b and decodes them as Shift_JIS. The copy always
            /// starts at index 0.
            /// </summary>
            public string getShiftJisStringFromByteArray(byte[] b, int from, int count)
            {
                byte[] b2 = new byte[count];
                Array.Copy(b, 0, b2, 0, count);
                return System.Text.Encoding.GetEncoding("shift_jis").GetString(b2);
            }

            /// <summary>
            /// Runs only when uiUpdate is set, so a scan without the dialog never touches the
            /// progress bar.
            /// </summary>
            protected override void OnProgressUpdate(params int[] values)
            {
                if (uiUpdate)
                {
                    // -1 arrives once, after the path list is built. It sets Max to the number of
                    // paths and resets the bar to 0.
                    if (values[0] == -1)
                    {
                        // プログレスダイアログリスト数の表示
                        app.FMDXDialog.Progress.Indeterminate = false;
                        app.FMDXDialog.Progress.Max = list.Count;
                        app.FMDXDialog.Progress.Progress = 0;
                        return;
                    }

                    // Any other value is the index of the file just processed, and it becomes the
                    // bar position.
                    if (app.FMDXDialog.Progress.Indeterminate)
                    {
                        app.FMDXDialog.Progress.Indeterminate = false;
                    }
                    app.FMDXDialog.Progress.Progress = values[0];
                }
            }

            /// <summary>
            /// After a cancel nothing is saved and ScanFinished stays unset.
            /// </summary>
            protected override void OnPostExecute(bool result)
            {
                if (IsCancelled)
                {
                    return;
                }

                // With no files counted, a toast is shown and MDXData is left as it was.
                if (MDXFileCount == 0)
                {
                    Common.MakeToast(Android.App.Application.Context.GetString(Resource.String.mdx_no_file), ToastLength.Short, true);
                }
                else
                {
                    // Replaces MDXData with one line per parsed file.
                    System.IO.File.WriteAllLines(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/MDXData", list_new);
                    if (!uiUpdate)
                    {
                        // Without the dialog, the toast reports completion only when the first
                        // line of MDXEnable is "true". A missing file counts as not enabled.
                        string fileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/MDXEnable";
                        if (System.IO.File.Exists(fileName))
                        {
                            if (System.IO.File.ReadAllLines(fileName)[0] == "true")
                            {
                                Common.MakeToast(Android.App.Application.Context.GetString(Resource.String.mdx_compleat), ToastLength.Short, true);
                            }
                            else
                            {
                                Common.MakeToast(Android.App.Application.Context.GetString(Resource.String.mdx_no_enable), ToastLength.Short, true);
                            }
                        }
                        else
                        {
                            Common.MakeToast(Android.App.Application.Context.GetString(Resource.String.mdx_no_enable), ToastLength.Short, true);
                        }

                    }
                    else
                    {
                        // With the dialog showing, the dialog handles completion instead of a
                        // toast.
                        app.FMDXDialog.ScanComplete();
                    }
                }

                if (uiUpdate)
                {
                    // Turns the dialog's scan control back on. This runs on both the empty result
                    // and the saved result.
                    app.FMDXDialog.MdxScanEnabled = true;
                }
                // Marks the scan as done. This runs on every path that was not cancelled.
                ScanFinished = true;
                base.OnPostExecute(result);
            }

            //@brief 検索パスからMDXファイル一覧取得
            //@param[in] APath 検索パス
            //@param[out] AList  ファイルリストを返す
            //@return true=中断 , false=正常終了
            private bool makeMDXFileList(string APath, List<string> AList)
            {
                // Walks the tree depth first and appends matching paths to AList. An exception in
                // a folder is swallowed, so the paths gathered before it are kept.
                using (var dir = new Java.IO.File(APath))
                {
                    try
                    {
                        // ListFiles gives null for a path that is not a readable directory. That
                        // counts as a normal end with nothing added.
                        var flist = dir.ListFiles();
                        if (flist == null)
                        {
                            return false;
                        }

                        //検索対象ファイル拡張子
                        string[] TargetFileExtentions = { "MDX" };

                        for (var i = 0; i < flist.Length; i++)
                        {

                            if (flist[i].IsDirectory)
                            {
                                //ディレクトリの場合は、再帰呼出しして、リストを作る
                                if (makeMDXFileList(flist[i].AbsolutePath, AList))
                                {
                                    //中断の場合は、戻す
                                    return true;
                                }
                            }
                            else
                            {
                                string fileName = flist[i].Name;
                                int n;
                                n = fileName.LastIndexOf(".");
                                // n > 0 rejects names that start with the dot, such as ".MDX". The
                                // second test rejects a name that ends in a dot.
                                if ((n > 0) && ((n + 1) != fileName.Length))
                                {
                                    //拡張子を調べ、リストに含まれていたらファイル名をリストに追加
                                    var ext = fileName.Substring(n + 1);
                                    // Only the part after the last dot is compared, in upper case.
                                    // "a.b.mdx" matches and "a.mdx.bak" does not.
                                    if (Array.IndexOf(TargetFileExtentions, ext.ToUpper()) >= 0)
                                    {
                                        AList.Add(flist[i].AbsolutePath);
                                    }
                                }
                            }
                            // Releases each Java file wrapper once it has been checked or
                            // searched.
                            flist[i].Dispose();
                        }
                    }
                    catch
                    { }
                }

                return false;
            }

        }

        /// <summary>
        /// Reorders the drawer list while a row is dragged. In the root view it moves entries of
        /// PlayListForListView, and otherwise the current or selected playlist. It keeps row 0 of
        /// the root view fixed.
        /// </summary>
        private class DragListener : SortableListView.SimpleDragListener
        {
            private SortableListView lv;
            private MainActivity parent;
            private int from = 0;
            private int to = 0;
            private LMZaMediaPlayerService FLMZaPlayer;
            private Global app;
            private System.Action updateLeftDrawer;

            public DragListener(Global app, MainActivity act, SortableListView AListView, LMZaMediaPlayerService APlayer, System.Action updateLeftDrawer)
            {
                this.app = app;
                lv = AListView;
                FLMZaPlayer = APlayer;
                parent = act;
                this.updateLeftDrawer = updateLeftDrawer;
            }

            /// <summary>
            /// Returns -1 to refuse a drag. Otherwise it returns the row it accepted.
            /// </summary>
            public override int onStartDrag(int position)
            {
                // Refreshes the player reference from the application, because the player may have
                // changed since the constructor ran.
                if (app != null)
                {
                    FLMZaPlayer = app.FLMZaPlayer;
                }

                // Row 0 of the root list cannot be dragged.
                if (parent.IsDrawerListViewRoot)
                {
                    if (position == 0)
                    {
                        return -1;
                    }
                }
                // The static field and the adapter's DragPosition hold the same row.
                // InvalidateViews redraws the rows so the dragged one is marked.
                MainActivity.FDraggingPosition = position;
                ((DrawerListViewAdapter)lv.Adapter).DragPosition = MainActivity.FDraggingPosition;
                lv.InvalidateViews();
                return position;
            }

            // ドラッグ時の動作
            public override int onDuringDrag(int positionFrom, int positionTo)
            {
                // Each call moves the item at once, so the list always matches what is on screen
                // during the drag.
                bool isRoot = parent.IsDrawerListViewRoot;
                var playlist = this.app.FPlaylist;

                if (isRoot)
                {
                    if (positionFrom == 0)
                    {
                        return -1;
                    }
                }

                // Negative positions and unchanged positions are refused, which leaves the list
                // untouched.
                if ((positionFrom < 0) || (positionTo < 0))
                {
                    return -1;
                }

                if (positionFrom == positionTo)
                {
                    return -1;
                }

                if (positionFrom != positionTo)
                {
                    List<MusicData> list;
                    if (isRoot)
                    {
                        // In the root view nothing may be dropped onto row 0, so the call returns
                        // -1.
                        if (positionTo == 0)
                        {
                            positionTo = -1;
                            return positionTo;
                        }
                        list = playlist.PlayListForListView;
                    }
                    else
                    {
                        // プレイリストが変更されていた場合は取得しなおす
                        if (playlist.Selection == null)
                        {
                            // With no selection the current playlist is reordered. A selected
                            // playlist is changed in place and its Update flag is set.
                            list = playlist.CurrentPlayList;
                        }
                        else
                        {
                            list = playlist.Selection.MusicList;
                            playlist.Selection.Update = true;
                        }
                    }
                    // The item is removed and then inserted at positionTo. Moving from 2 to 5
                    // leaves it at index 5 of the shortened list.
                    var music = list[positionFrom];
                    list.Remove(music);
                    list.Insert(positionTo, music);
                    from = positionFrom;
                    to = positionTo;
                }

                // The highlight follows the item to its new row.
                MainActivity.FDraggingPosition = positionTo;
                ((DrawerListViewAdapter)lv.Adapter).DragPosition = MainActivity.FDraggingPosition;
                ((DrawerListViewAdapter)lv.Adapter).NotifyDataSetChanged();

                return positionTo;
            }

            /// <summary>
            /// Clears the drag mark, brings the player's index back in line, and then refreshes the
            /// drawer through updateLeftDrawer.
            /// </summary>
            public override bool onStopDrag(int positionFrom, int positionTo)
            {
                bool isRoot = parent.IsDrawerListViewRoot;
                var playlist = this.app.FPlaylist;

                MainActivity.FDraggingPosition = -1;
                ((DrawerListViewAdapter)lv.Adapter).DragPosition = MainActivity.FDraggingPosition;

                // 再生中のインデックスの正当性を調べる
                if (playlist.Selection == null)
                {
                    // Only the current playlist feeds the player, so the index is rebuilt only
                    // when no selection is being edited. Without a player, a list or a playing
                    // item the index is left alone.
                    if (FLMZaPlayer != null)
                    {
                        if (FLMZaPlayer.CurrentPlayList != null)
                        {
                            if (FLMZaPlayer.PlayData != null)
                            {
                                // The playing item may have moved, so its index is looked up
                                // again. The gapless check then runs against the new order.
                                FLMZaPlayer.CurrentPlayListPosition = FLMZaPlayer.CurrentPlayList.IndexOf(FLMZaPlayer.PlayData);
                                FLMZaPlayer.CheckGaplessPlayback();
                            }
                        }
                    }
                }
                updateLeftDrawer();
                return base.onStopDrag(positionFrom, positionTo);
            }

            /// <summary>
            /// The finalizer drops the activity reference.
            /// </summary>
            ~DragListener()
            {
                parent = null;
            }
        }

        /// <summary>
        /// Handles taps on queue rows. The id argument is matched against resource ids, so the
        /// action comes from the id reported for the click rather than from the row.
        /// </summary>
        public class ListviewItemClickListener : Java.Lang.Object, AdapterView.IOnItemClickListener
        {
            private MainActivity act = null;

            public ListviewItemClickListener(MainActivity act)
            {
                this.act = act;
            }

            /// <summary>
            /// Declared with new, so it hides Java.Lang.Object.Dispose instead of overriding it. It
            /// runs only when called through this type, and it only clears the activity reference.
            /// </summary>
            public new void Dispose()
            {
                act = null;
            }

            // アイテムクリックリスナー
            public void OnItemClick(AdapterView parent, View view, int position, long id)
            {
                switch (id)
                {
                    case Resource.Id.playlist:

                        // Closes the drop-down, then builds a playlist from the tapped queue entry
                        // using its duration, count and name.
                        act.DismissQueueDropDown();
                        int pos = position;
                        var Item = ((Global)act.Application).FLMZaQueue.Items[pos];

                        act.MakePlaylistFromQueue(Item.GetPlaylist(((Global)act.Application).FAllMusicIDList), Item.Duration, Item.Count, Item.QueueName);

                        break;

                    case Resource.Id.delete:

                        // The row collapses over 250 ms. DeleteAnimListener removes the entry only
                        // when the animation ends, so the row does not disappear before the
                        // animation.
                        DeleteAnimListener listener = new DeleteAnimListener(this.act, parent, position, view);
                        DeleteAnim anim = new DeleteAnim(view);                       
                        anim.SetAnimationListener(listener);
                        anim.Duration = 250L;
                        view.StartAnimation(anim);

                        break;

                    case Resource.Id.row_del_cancel_icon:

                        // Row 0 cannot be clipped. A full clip count shows a toast and leaves the
                        // entry unchanged.
                        if ( position == 0 ) return;

                        if (((Global)act.Application).FLMZaQueue.IsMax())
                        {
                            Toast.MakeText(act, act.GetString(Resource.String.maximum_clip_position_limit_exceeded), ToastLength.Short).Show();
                            break;
                        }
                        pos = position;
                        Item = ((Global)act.Application).FLMZaQueue.Items[pos];
                        // An entry's IsClipped holds its own row position when clipped and -1 when
                        // not.
                        Item.IsClipped = pos;
                        ((QueueListViewAdapter)((SortableListView)view.Parent).Adapter).NotifyDataSetChanged();

                        break;

                    case Resource.Id.row_del_icon:

                        if (position == 0) return;

                        pos = position;
                        Item = ((Global)act.Application).FLMZaQueue.Items[pos];
                        // Unclips the entry and redraws the list.
                        Item.IsClipped = -1;

                        ((QueueListViewAdapter)((SortableListView)view.Parent).Adapter).NotifyDataSetChanged();

                        break;

                    case Resource.Id.rename:

                        SubEditText EditView;
                        // Opens a one-line rename box filled with the current name and selected.
                        // pos is captured so the OK handler changes the same entry.
                        using (var Dialog = new Android.App.AlertDialog.Builder(act))
                        {
                            Dialog.SetTitle(act.GetString(Resource.String.queue_rename));
                            EditView = new SubEditText(act);
                            EditView.SetSingleLine(true);
                            Dialog.SetView(EditView);

                            pos = position;
                            EditView.Text = ((Global)act.Application).FLMZaQueue.Items[pos].QueueName;
                            EditView.SelectAll();
                            EditView.RequestFocus();

                            Dialog.SetPositiveButton(act.GetString(Resource.String.ok), (sender2, arg) =>
                            {
                                // An empty name is ignored. Otherwise the name is saved at once
                                // and the list is redrawn.
                                if (EditView.Text != "")
                                {
                                    ((Global)act.Application).FLMZaQueue.Items[pos].QueueName = EditView.Text;
                                    ((Global)act.Application).FLMZaQueue.Items[pos].NeedSave = true;
                                    ((Global)act.Application).FLMZaQueue.Save();

                                    ((QueueListViewAdapter)((SortableListView)view.Parent).Adapter).NotifyDataSetChanged();

                                    // Row 0 is also shown on the playlist page, so its label is
                                    // updated there too.
                                    if (pos == 0)
                                    {
                                        act.getFragmentByType(FragementPage.ByPlayList).TextQueue.Text = EditView.Text;
                                    }
                                }

                                // ソフトウェアキーボードを隠す
                                InputMethodManager Imm = Application.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
                                // Both buttons hide the keyboard and dispose the edit box, so
                                // neither path leaves the keyboard open.
                                Imm.HideSoftInputFromWindow(EditView.WindowToken, 0);
                                EditView.Dispose();
                            });
                            Dialog.SetNegativeButton(act.GetString(Resource.String.cancel), (sender3, arg) =>
                            {
                                // ソフトウェアキーボードを隠す
                                InputMethodManager Imm = Application.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
                                Imm.HideSoftInputFromWindow(EditView.WindowToken, 0);
                                EditView.Dispose();
                            });

                            Dialog.Create().Show();
                            InputMethodManager InputManager = Application.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
                            // The keyboard is forced open after the dialog is shown so the
                            // selected name can be typed over.
                            InputManager.ShowSoftInput(EditView, ShowFlags.Forced);
                            InputManager.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.ImplicitOnly);
                        }

                        break;

                    default:
                        // A plain tap on any row except 0 goes to the activity.
                        if (position != 0)
                        {
                            act.FQueueListView_ItemClick(position);
                        }
                        break;
                }
            }

            /// <summary>
            /// Finishes a delete once the collapse animation ends. It restores the row's height,
            /// removes the queue entry, recomputes the clip positions and redraws the list.
            /// </summary>
            public class DeleteAnimListener : Java.Lang.Object, Animation.IAnimationListener
            {
                private MainActivity act = null;
                private int position;
                private View parent;
                private View view;
                private int restoreHeight;

                public DeleteAnimListener(MainActivity act, View parent, int position, View view)
                {
                    this.act = act;
                    this.position = position;
                    this.parent = parent;
                    this.view = view;
                    // The height is read before the animation starts shrinking the view.
                    this.restoreHeight = view.MeasuredHeight;
                }

                public void OnAnimationEnd(Animation animation)
                {
                    // The animation leaves the row at zero height, so the saved height is put back
                    // before the list is redrawn.
                    view.LayoutParameters.Height = restoreHeight;
                    view.RequestLayout();

                    ((Global)act.Application).FLMZaQueue.Items.RemoveAt(position);
                    ((Global)act.Application).FLMZaQueue.SetClippedPosition();
                    ((QueueListViewAdapter)((SortableListView)parent).Adapter).NotifyDataSetChanged();
                }

                public void OnAnimationRepeat(Animation animation)
                {

                }

                public void OnAnimationStart(Animation animation)
                {

                }
            }

            //削除アニメーションクラス
            public class DeleteAnim : Animation
            {
                private int initialHeight;
                private View view;

                /// <summary>
                /// Keeps the row's measured height as the starting point for the collapse.
                /// </summary>
                public DeleteAnim(View view)
                {
                    initialHeight = view.MeasuredHeight;
                    this.view = view;
                }

                /// <summary>
                /// Shrinks the height in a straight line. A 120-pixel row at time 0.25 is set to
                /// 90, and at time 1 it is set to 0.
                /// </summary>
                protected override void ApplyTransformation(float interpolatedTime, Transformation t)
                {
                    view.LayoutParameters.Height = initialHeight - (int)(initialHeight * interpolatedTime);
                    view.RequestLayout();
                }

                public override bool WillChangeBounds()
                {
                    return true;
                }

            }
        }

        /// <summary>
        /// Reorders queue entries while a row is dragged. It works the same way as DragListener but
        /// on FLMZaQueue.Items, and row 0 is always fixed.
        /// </summary>
        private class QueDragListener : SortableListView.SimpleDragListener
        {
            private SortableListView lv;
            private MainActivity parent;
            private int from = 0;
            private int to = 0;
            private Global app;
            private System.Action updateQueList;

            public QueDragListener(Global app, MainActivity act, SortableListView AListView, System.Action updateQueList)
            {
                this.app = app;
                lv = AListView;
                parent = act;
                this.updateQueList = updateQueList;
            }

            /// <summary>
            /// Row 0 cannot be dragged. An accepted row is stored in the static field and the
            /// adapter, then the list is redrawn.
            /// </summary>
            public override int onStartDrag(int position)
            {
                if (position == 0)
                {
                    return -1;
                }

                MainActivity.FQueDraggingPosition = position;
                ((QueueListViewAdapter)lv.Adapter).DragPosition = MainActivity.FQueDraggingPosition;
                lv.InvalidateViews();
                return position;
            }

            // ドラッグ時の動作
            public override int onDuringDrag(int positionFrom, int positionTo)
            {

                // Refuses a drag from row 0, a negative position or an unchanged position.
                if (positionFrom == 0)
                {
                    return -1;
                }

                if ((positionFrom < 0) || (positionTo < 0))
                {
                    return -1;
                }

                if (positionFrom == positionTo)
                {
                    return -1;
                }

                if (positionFrom != positionTo)
                {
                    // Nothing may be dropped onto row 0.
                    if (positionTo == 0)
                    {
                        positionTo = -1;
                        return positionTo;
                    }
                    // Moves the entry at once, so the queue order matches the screen during the
                    // drag.
                    var Queue = this.app.FLMZaQueue.Items;

                    var item = Queue[positionFrom];
                    Queue.Remove(item);
                    Queue.Insert(positionTo, item);

                    from = positionFrom;
                    to = positionTo;
                }

                MainActivity.FQueDraggingPosition = positionTo;
                ((QueueListViewAdapter)lv.Adapter).DragPosition = MainActivity.FQueDraggingPosition;
                ((QueueListViewAdapter)lv.Adapter).NotifyDataSetChanged();

                return positionTo;
            }

            /// <summary>
            /// Clears the drag mark and then calls the refresh delegate when one was given.
            /// </summary>
            public override bool onStopDrag(int positionFrom, int positionTo)
            {
                MainActivity.FQueDraggingPosition = -1;
                ((QueueListViewAdapter)lv.Adapter).DragPosition = MainActivity.FQueDraggingPosition;

                if (updateQueList != null)
                {
                    updateQueList();
                }
                return base.onStopDrag(positionFrom, positionTo);
            }

            ~QueDragListener()
            {
                parent = null;
            }
        }

        private partial class GroupMenuList : Android.Support.V4.App.DialogFragment
        {
            private Android.App.AlertDialog dlg;
            private Android.Widget.ListView lv;
            private int AType;
            private string ACategoryName;
            private string APath;

            /// <summary>
            /// Rebuilds the menu from saved state when there is some, or from the fragment
            /// arguments otherwise. The values read are the page type, the category name and the
            /// path. Directory pages show the file-error menu and all other pages show the group
            /// menu.
            /// </summary>
            public override Dialog OnCreateDialog(Bundle savedInstanceState)
            {
                if (savedInstanceState != null)
                {
                    AType = savedInstanceState.GetInt("TabType");
                    ACategoryName = savedInstanceState.GetString("CategoryName");
                    APath = savedInstanceState.GetString("AbsolutePath");
                }
                else
                {
                    AType = Arguments.GetInt("TabType");
                    ACategoryName = Arguments.GetString("CategoryName");
                    APath = Arguments.GetString("AbsolutePath");
                }

                Android.App.AlertDialog.Builder builder;

                // ダイアログ表示時のウインドウは半透明にする。API21以上
                if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
                {
                    // API 21 and later use the translucent dialog style. Older versions use the
                    // other style.
                    builder = new Android.App.AlertDialog.Builder(Activity, Resource.Style.AppCompatAlertDialogStyle);
                }
                else
                {
                    builder = new Android.App.AlertDialog.Builder(Activity, Resource.Style.AppCompatAlertDialogStyleOld);
                }

                // The builder is disposed once the dialog has been created from it.
                using (builder)
                {
                    lv = new ListView(Application.Context);
                    builder.SetView(lv);
                    dlg = builder.Create();
                }

                // The menu labels come from a string array chosen by page type. A tap passes only
                // the row index back to the activity.
                List<string> List = new List<string>();
                //ファイルエラーも調べる
                if (AType == Global.PageType.DIRECTORY)
                {
                    List.AddRange(Resources.GetStringArray(Resource.Array.FileErrorMenu));
                }
                else
                {
                    List.AddRange(Resources.GetStringArray(Resource.Array.GroupMenu));
                }
                MenuAdapter Adapter = new MenuAdapter(Activity, List);
                lv.Adapter = Adapter;
                lv.ItemClick += GroupMenuList_ItemClick;
                return dlg;
            }

            /// <summary>
            /// Runs the chosen action through the activity and then closes the dialog. If the
            /// action throws, the error is swallowed and the dialog stays open.
            /// </summary>
            void GroupMenuList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
            {
                try
                {
                    ((MainActivity)Activity).doGroupMenuItem(e.Position, AType, ACategoryName, APath);
                    Dismiss();
                }
                catch
                {
                }
            }

        }

    }
}
