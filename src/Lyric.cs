/*
 * Loads lyrics for a track into a list of LyricData that the caller supplies. The LyricGetter
 * constructor does all the work. A negative track ID makes it read a Shift_JIS .doc text file next
 * to the audio file. Any other ID makes it read a same-named .lrc file in the requested charset
 * and parse LRC time tags into millisecond times. Each filled list starts with an empty
 * placeholder entry, and NoLyricsSync stays true unless at least one timed line was parsed.
 */
using System;
using Android.App;
using Android.OS;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Android.Content;


namespace LMZa
{
	class Lyric
	{
		public class LyricGetter
		{
			string Lyric;
			const string searchxPath = "//p[contains(@class,'mid')]";//検索インデックス取得用xPath_歌詞サーチ文字識別用
			const string lyricxPath = "//*[@id='Lyric']";
			MusicData data;

			List<LyricData> lyrics;

			bool FNoLyricsSync;

			public string artist
			{ get; private set; }

			public string title
			{ get; private set; }

			/// <summary>
			/// タイムシンク未サポートフラグ
			/// </summary>
			public bool NoLyricsSync { get { return FNoLyricsSync; } }

			public LyricGetter(List<LyricData> lyrics, MusicData AData, LyricsCharset AChaset)
			{

				// Stays true unless some LRC line yields a time.
				FNoLyricsSync = true;
				// Null data clears the caller's list and returns before the list field is ever
				// assigned.
				if (AData == null)
				{
					lyrics.Clear();
					return;
				}

				// Any exception from here on is swallowed silently, leaving the list filled only
				// as far as it got.
				try
				{
					data = AData;
					artist = AData.Artist;
					title = AData.Title;

					this.lyrics = lyrics;

					if (AData.ID < 0)
					{
						#region .docを探す
						var path = AData.AbsolutePath;
						var filename = path.Substring(path.LastIndexOf('/') + 1);
						// Keeps the trailing dot, so "song.mp3" gives "song." and the target
						// becomes "song.doc"; a name with no dot gives an empty stem.
						var fname = filename.Substring(0, filename.LastIndexOf('.') + 1);
						var dir = path.Substring(0, path.LastIndexOf('/'));
						var dirname = dir.Substring(dir.LastIndexOf('/') + 1);

						dir = dir + "/";
						var target = "";
						using (var ff = new Java.IO.File(dir))
						{

							target = dir + fname + "doc";


							if (!System.IO.File.Exists(target))
							{
								target = "";
								// Fallback takes the first file in listing order whose extension
								// is DOC in any letter case; extpos > 0 skips names starting with
								// a dot, and the length check skips names ending in one.
								foreach (var fl in ff.ListFiles())
								{
									if (!fl.IsDirectory)
									{
										var name = fl.Name;
										var extpos = name.LastIndexOf(".");
										if (extpos > 0 && extpos + 1 != name.Length)
										{
											var ext = name.Substring(extpos + 1);
											if (ext.ToUpper() == "DOC")
											{
												target = fl.Path;
												break;
											}
										}
									}
								}
							}
						}

						if (target != "")
						{
							byte[] bytes = System.IO.File.ReadAllBytes(target);
							string str = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(bytes);
							string[] list = str.Split("\r\n", StringSplitOptions.None);
							lyrics.Clear();
							// Placeholder at index 0, so the text lines begin at index 1.
							lyrics.Add(new LyricData());
							for (int i = 0; i < list.Length; i++)
							{
								LyricData lo = new LyricData();
								lo.Lyric = list[i];
								lyrics.Add(lo);
							}
						}
						else
						{
							lyrics.Clear();
						}
						#endregion
					}
					else
					{
						#region LRCを探す
						var path = AData.AbsolutePath;
						var filename = path.Substring(path.LastIndexOf('/') + 1);
						var fname = filename.Substring(0, filename.LastIndexOf('.')+1);
						var dir = path.Substring(0, path.LastIndexOf('/'));
						var dirname = dir.Substring(dir.LastIndexOf('/') + 1);
						dir += "/";
						var target = "";
						using (var ff = new Java.IO.File(dir))
						{

							target = dir + fname + "lrc";
						}

						if (System.IO.File.Exists(target))
						{
							string[] list = null;

							switch(AChaset)
							{
								case LyricsCharset.UTF8:
									list = System.IO.File.ReadAllLines(target);
									break;
								case LyricsCharset.SJIS:
									byte[] bytes = System.IO.File.ReadAllBytes(target);
									list = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(bytes).Split("\r\n", StringSplitOptions.None);
									break;
							}



							lyrics.Clear();
							lyrics.Add(new LyricData());

							char[] cs1 = { '[', ']' }, cs2 = { ':', '.' };
							for (int j = 0; j < list.Length; j++)
							{
								LyricData lo = new LyricData();
								var sstr = list[j];
								bool b = false;
								if (sstr.StartsWith("["))
								{
									try
									{
										// Example: "[01:23.45]abc" splits into "01:23.45" and
										// "abc"; a bare "[01:23]" gives one part, which means an
										// empty lyric.
										string[] strs = sstr.Split(cs1, 2, StringSplitOptions.RemoveEmptyEntries);
										if (strs.Length == 2 || strs.Length == 1)
										{
											// Tags such as "[ar:Name]" split into two parts but
											// fail the number parse, so they drop through and are
											// kept as raw text.
											string[] time = strs[0].Split(cs2);
											if (time.Length == 2)
											{
												if (int.TryParse(time[0], out int m) && int.TryParse(time[1], out int s))
												{
													// Example: 01:23 gives (60+23)*1000 = 83000 ms.
													lo.time = ((m * 60) + s) * 1000;
													if (strs.Length == 1)
													{
														lo.Lyric = "";
													}
													else
													{
														lo.Lyric = strs[1];
													}
													b = true;
													FNoLyricsSync = false;
												}
											}
											else if (time.Length == 3)
											{
												if (int.TryParse(time[0], out int m) && int.TryParse(time[1], out int s) && int.TryParse(time[2], out int ms))
												{
													// The third field counts hundredths, so 01:23.45
													// gives (60+23)*1000 + 45*10 = 83450 ms.
													lo.time = ((m * 60 + s) * 1000) + ms * 10;
													if (strs.Length == 1)
													{
														lo.Lyric = "";
													}
													else
													{
														lo.Lyric = strs[1];
													}
													b = true;
													FNoLyricsSync = false;
												}
											}
										}
									}
									catch
									{

									}
								}
								// Lines without a parsable time tag, including any that threw
								// while parsing, are stored whole as text with the time left
								// unset.
								if (!b)
								{
									lo.Lyric = sstr;
								}
								lyrics.Add(lo);
							}
						}
						else
						{
							lyrics.Clear();
						}
						#endregion
					}
					return;

				}
				catch
				{

				}
			}
		}
	}
}
