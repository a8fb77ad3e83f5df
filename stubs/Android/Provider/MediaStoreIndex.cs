// The stand-in device's media store: the audio, video and playlist files under external storage, their tags
// read with TagLibSharp, answered as the tables of MediaStore (audio/media, video/media, file, audio/genres,
// audio/genres/N/members, audio/playlists). Ids are stable per file (a hash of its path under external storage).
// Each query looks at the folders again; a file's tags are read again only when its size or time changed.
// Selections: terms `column = ?`, `column = literal`, `column LIKE ?` joined by AND / OR; sort: columns with
// ASC / DESC.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.Database;

namespace Android.Provider
{
	internal static class MediaStoreIndex
	{
		static readonly string[] AudioColumns =
		{
			"_id", "_data", "_display_name", "_size", "mime_type", "title", "artist", "album", "album_artist",
			"genre", "genre_id", "composer", "duration", "track", "year", "date_added", "date_modified", "is_music",
			"media_type",
		};

		static readonly string[] VideoColumns =
		{
			"_id", "_data", "_display_name", "_size", "mime_type", "title", "artist", "album", "duration",
			"date_added", "date_modified", "media_type",
		};

		static readonly string[] FileColumns = { "_id", "_data", "_display_name", "_size", "mime_type", "title", "date_added", "date_modified", "media_type" };

		static readonly string[] PlaylistColumns = { "_id", "_data", "name", "date_added", "date_modified" };

		static readonly string[] GenreColumns = { "_id", "name" };

		static readonly Dictionary<string, string> AudioTypes = new Dictionary<string, string>
		{
			{ "mp3", "audio/mpeg" }, { "m4a", "audio/mp4" }, { "aac", "audio/aac" }, { "ogg", "audio/ogg" },
			{ "oga", "audio/ogg" }, { "opus", "audio/opus" }, { "flac", "audio/flac" }, { "wav", "audio/x-wav" },
			{ "wma", "audio/x-ms-wma" }, { "amr", "audio/amr" }, { "mid", "audio/midi" }, { "midi", "audio/midi" },
			{ "mka", "audio/x-matroska" },
		};

		static readonly Dictionary<string, string> VideoTypes = new Dictionary<string, string>
		{
			{ "mp4", "video/mp4" }, { "m4v", "video/mp4" }, { "3gp", "video/3gpp" }, { "mkv", "video/x-matroska" },
			{ "webm", "video/webm" }, { "avi", "video/avi" }, { "mov", "video/quicktime" },
		};

		static readonly Dictionary<string, string> PlaylistTypes = new Dictionary<string, string>
		{
			{ "m3u", "audio/x-mpegurl" }, { "m3u8", "audio/x-mpegurl" }, { "pls", "audio/x-scpls" },
		};

		// Folders Android's scanner does not mark as music.
		static readonly string[] NotMusicFolders = { "Ringtones", "Notifications", "Alarms", "Podcasts" };

		sealed class Entry
		{
			public long Size;
			public DateTime Modified;
			public Dictionary<string, object> Row;
		}

		static readonly object gate = new object();
		static readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();

		// The external storage of the stand-in device: what Environment.ExternalStorageDirectory names.
		internal static string ExternalRoot
		{
			get { return Android.App.Host.ExternalStorage; }
		}

		internal static string MimeTypeOf(string path)
		{
			string ext = Path.GetExtension(path).TrimStart('.').ToLowerInvariant();
			if (AudioTypes.TryGetValue(ext, out string t) || VideoTypes.TryGetValue(ext, out t) || PlaylistTypes.TryGetValue(ext, out t))
				return t;
			return null;
		}

		/// <summary>
		/// Android's store numbers rows in the order they are added. Here an id is the 32-bit
		/// FNV-1a hash of the path relative to external storage, cut to 31 bits with 0 turned into
		/// 1, so a file keeps its id across scans and restarts. When two paths clash, Scan moves
		/// the later one up to the next free id.
		/// </summary>
		static int IdOf(string relative)
		{
			uint h = 2166136261;
			foreach (char c in relative)
				h = (h ^ c) * 16777619;
			int id = (int)(h & 0x7FFFFFFF);
			return id == 0 ? 1 : id;
		}

		static long Seconds(DateTime utc)
		{
			return new DateTimeOffset(utc).ToUnixTimeSeconds();
		}

		// Every media file under external storage, in path order, with ids set.
		static List<Dictionary<string, object>> Scan()
		{
			string root = ExternalRoot;
			var files = new List<string>();
			if (Directory.Exists(root))
				Collect(root, root, files);
			files.Sort(StringComparer.Ordinal);
			var rows = new List<Dictionary<string, object>>();
			var taken = new HashSet<long>();
			lock (gate)
			{
				foreach (string file in files)
				{
					var info = new FileInfo(file);
					if (!entries.TryGetValue(file, out Entry e) || e.Size != info.Length || e.Modified != info.LastWriteTimeUtc)
					{
						e = new Entry { Size = info.Length, Modified = info.LastWriteTimeUtc, Row = Read(file, info) };
						entries[file] = e;
					}
					long id = IdOf(Path.GetRelativePath(root, file).Replace('\\', '/'));
					while (!taken.Add(id))
						id = id == int.MaxValue ? 1 : id + 1;
					rows.Add(new Dictionary<string, object>(e.Row) { ["_id"] = id });
				}
			}
			return rows;
		}

		static void Collect(string root, string dir, List<string> files)
		{
			if (File.Exists(Path.Combine(dir, ".nomedia")))
				return;
			string relative = Path.GetRelativePath(root, dir).Replace('\\', '/');
			if (relative == "Android/data" || relative == "Android/obb")
				return;
			foreach (string f in Directory.GetFiles(dir))
				if (MimeTypeOf(f) != null && !Path.GetFileName(f).StartsWith("."))
					files.Add(f);
			foreach (string d in Directory.GetDirectories(dir))
				if (!Path.GetFileName(d).StartsWith("."))
					Collect(root, d, files);
		}

		static Dictionary<string, object> Read(string path, FileInfo info)
		{
			string ext = Path.GetExtension(path).TrimStart('.').ToLowerInvariant();
			MediaType type = AudioTypes.ContainsKey(ext) ? MediaType.Audio : VideoTypes.ContainsKey(ext) ? MediaType.Video : MediaType.Playlist;
			// Here date_added is the file's last write time, while Android records when the file
			// entered its store. So it changes whenever the file does.
			var row = new Dictionary<string, object>
			{
				["_data"] = path,
				["_display_name"] = info.Name,
				["_size"] = info.Length,
				["mime_type"] = MimeTypeOf(path),
				["title"] = Path.GetFileNameWithoutExtension(path),
				["name"] = Path.GetFileNameWithoutExtension(path),
				["date_added"] = Seconds(info.LastWriteTimeUtc),
				["date_modified"] = Seconds(info.LastWriteTimeUtc),
				["media_type"] = (int)type,
			};
			if (type == MediaType.Playlist)
				return row;
			row["artist"] = "<unknown>";
			row["album"] = info.Directory.Name;
			row["album_artist"] = null;
			row["genre"] = null;
			row["composer"] = null;
			row["duration"] = 0L;
			row["track"] = 0;
			row["year"] = null;
			string[] parts = path.Split('/', '\\');
			row["is_music"] = type == MediaType.Audio && !parts.Any(p => NotMusicFolders.Contains(p)) ? 1 : 0;
			try
			{
				using (TagLib.File tags = TagLib.File.Create(path))
				{
					TagLib.Tag t = tags.Tag;
					if (!string.IsNullOrEmpty(t.Title))
						row["title"] = t.Title;
					if (!string.IsNullOrEmpty(t.JoinedPerformers))
						row["artist"] = t.JoinedPerformers;
					if (!string.IsNullOrEmpty(t.Album))
						row["album"] = t.Album;
					if (!string.IsNullOrEmpty(t.JoinedAlbumArtists))
						row["album_artist"] = t.JoinedAlbumArtists;
					if (!string.IsNullOrEmpty(t.FirstGenre))
					{
						row["genre"] = t.FirstGenre;
						// Genres come only from each file's first genre tag. A genre's id is a
						// hash of its name rather than a row number, and the genre exists only
						// while some file carries it.
						row["genre_id"] = (long)IdOf("genre:" + t.FirstGenre);
					}
					if (!string.IsNullOrEmpty(t.JoinedComposers))
						row["composer"] = t.JoinedComposers;
					row["track"] = (int)t.Track;
					if (t.Year != 0)
						row["year"] = (int)t.Year;
					if (tags.Properties != null)
						row["duration"] = (long)tags.Properties.Duration.TotalMilliseconds;
				}
			}
			catch (Exception)
			{
				// A file whose tags cannot be read is still in the store, named after the file.
			}
			return row;
		}

		// The rows and columns of the table a content URI names; null for a URI the media store does not know.
		static List<Dictionary<string, object>> Table(Android.Net.Uri uri, out string[] columns)
		{
			columns = null;
			IList<string> seg = uri.PathSegments;
			if (uri.Authority != MediaStore.Authority || seg.Count < 2)
				return null;
			List<Dictionary<string, object>> all = Scan();
			string kind = seg[1] == "file" ? "file" : seg.Count >= 3 ? seg[1] + "/" + seg[2] : "";
			int tail = kind == "file" ? 2 : 3;
			IEnumerable<Dictionary<string, object>> rows;
			switch (kind)
			{
				case "audio/media":
					columns = AudioColumns;
					rows = all.Where(r => (int)r["media_type"] == (int)MediaType.Audio);
					break;
				case "video/media":
					columns = VideoColumns;
					rows = all.Where(r => (int)r["media_type"] == (int)MediaType.Video);
					break;
				case "file":
					columns = FileColumns;
					rows = all;
					break;
				case "audio/playlists":
					if (seg.Count == 5 && seg[4] == "members")
					{
						columns = AudioColumns.Concat(new[] { "audio_id", "play_order" }).ToArray();
						Dictionary<string, object> list = all.FirstOrDefault(r => (int)r["media_type"] == (int)MediaType.Playlist
							&& r["_id"].ToString() == seg[3]);
						return list == null ? new List<Dictionary<string, object>>() : Members(list, all);
					}
					columns = PlaylistColumns;
					rows = all.Where(r => (int)r["media_type"] == (int)MediaType.Playlist);
					break;
				case "audio/genres":
					if (seg.Count == 5 && seg[4] == "members")
					{
						columns = AudioColumns.Concat(new[] { "audio_id" }).ToArray();
						rows = all.Where(r => r.TryGetValue("genre_id", out object g) && g != null && g.ToString() == seg[3])
							.Select(r => new Dictionary<string, object>(r) { ["audio_id"] = r["_id"] });
						return rows.ToList();
					}
					columns = GenreColumns;
					rows = all.Where(r => r.TryGetValue("genre_id", out object g) && g != null)
						.GroupBy(r => (long)r["genre_id"])
						.Select(g => new Dictionary<string, object> { ["_id"] = g.Key, ["name"] = g.First()["genre"] })
						.OrderBy(r => (string)r["name"], StringComparer.Ordinal);
					break;
				default:
					return null;
			}
			if (seg.Count > tail && long.TryParse(seg[tail], out long id))
				rows = rows.Where(r => Convert.ToInt64(r["_id"], CultureInfo.InvariantCulture) == id);
			return rows.ToList();
		}

		// The audio rows a playlist file (.m3u/.m3u8: a path a line, # for comments; .pls: FileN=path) lists.
		static List<Dictionary<string, object>> Members(Dictionary<string, object> playlist, List<Dictionary<string, object>> all)
		{
			string file = (string)playlist["_data"];
			string dir = Path.GetDirectoryName(file);
			var byPath = new Dictionary<string, Dictionary<string, object>>();
			foreach (Dictionary<string, object> r in all)
				if ((int)r["media_type"] == (int)MediaType.Audio)
					byPath[(string)r["_data"]] = r;
			var members = new List<Dictionary<string, object>>();
			// Android keeps playlist members in its database. Here they are read from the playlist
			// file on each query, with each line taken relative to the playlist's folder. A line
			// that names no scanned audio file is dropped and takes no play_order.
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.StartsWith("File", StringComparison.OrdinalIgnoreCase) && line.Contains('='))
					line = line.Substring(line.IndexOf('=') + 1).Trim();
				if (line.Length == 0 || line.StartsWith("#") || line.StartsWith("["))
					continue;
				string path = Path.GetFullPath(Path.Combine(dir, line.Replace('\\', '/')));
				if (byPath.TryGetValue(path, out Dictionary<string, object> audio))
					members.Add(new Dictionary<string, object>(audio) { ["audio_id"] = audio["_id"], ["play_order"] = members.Count + 1 });
			}
			return members;
		}

		internal static ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			List<Dictionary<string, object>> rows = Table(uri, out string[] columns);
			if (rows == null)
				return null;
			if (!string.IsNullOrWhiteSpace(selection))
			{
				Func<Dictionary<string, object>, bool> test = Selection(selection, selectionArgs ?? new string[0], columns);
				rows = rows.Where(test).ToList();
			}
			if (!string.IsNullOrWhiteSpace(sortOrder))
				rows = Sort(rows, sortOrder, columns);
			string[] shown = projection ?? columns;
			foreach (string c in shown)
				RequireColumn(c, columns);
			var table = new List<object[]>();
			foreach (Dictionary<string, object> r in rows)
				table.Add(shown.Select(c => r.TryGetValue(c, out object v) ? v : null).ToArray());
			return new RowsCursor(shown, table);
		}

		// The path of the file a media store URI (content://media/external/audio/media/N and the like) names.
		internal static string PathOf(Android.Net.Uri uri)
		{
			using (ICursor c = Query(uri, new[] { "_data" }, null, null, null))
				return c != null && c.MoveToFirst() ? c.GetString(0) : null;
		}

		internal const string DocumentsAuthority = "com.android.externalstorage.documents";

		// The file a URI names: file://path, a media store URI, or a document of external storage
		// (content://com.android.externalstorage.documents/tree/primary:DIR[/document/primary:DIR/NAME]).
		internal static string FileOf(Android.Net.Uri uri)
		{
			if (uri.Scheme == "file")
				return uri.Path;
			if (uri.Authority == MediaStore.Authority)
				return PathOf(uri);
			if (uri.Authority == DocumentsAuthority)
			{
				IList<string> seg = uri.PathSegments;
				string id = seg.Count >= 4 && seg[2] == "document" ? seg[3] : seg.Count >= 2 ? seg[1] : null;
				if (id != null && id.StartsWith("primary:"))
					return Path.Combine(ExternalRoot, id.Substring("primary:".Length));
			}
			return null;
		}

		// The document URI of a file under external storage, within the tree it was reached from.
		internal static Android.Net.Uri DocumentUri(string treeId, string path)
		{
			string id = "primary:" + Path.GetRelativePath(ExternalRoot, path).Replace('\\', '/');
			return Android.Net.Uri.Parse("content://" + DocumentsAuthority + "/tree/" + Uri.EscapeDataString(treeId)
				+ "/document/" + Uri.EscapeDataString(id));
		}

		// SQLite's answer to a column the table does not have.
		static void RequireColumn(string column, string[] columns)
		{
			if (!columns.Contains(column))
				throw new Android.Database.Sqlite.SQLiteException("no such column: " + column);
		}

		/// <summary>
		/// Only a small part of SQLite's WHERE grammar is understood. OR splits first and AND
		/// within each part, so AND binds tighter. Brackets are stripped from each term rather than
		/// grouping terms. Comparisons such as &lt;, &gt;= or IN fail with a syntax error or "no
		/// such column".
		/// </summary>
		static Func<Dictionary<string, object>, bool> Selection(string selection, string[] args, string[] columns)
		{
			int next = 0;
			var anyOf = new List<List<Func<Dictionary<string, object>, bool>>>();
			foreach (string or in Split(selection, "OR"))
			{
				var allOf = new List<Func<Dictionary<string, object>, bool>>();
				foreach (string term in Split(or, "AND"))
				{
					string t = term.Trim().Trim('(', ')').Trim();
					bool like = false;
					int op = t.IndexOf('=');
					int width = 1;
					int likeAt = t.IndexOf(" LIKE ", StringComparison.OrdinalIgnoreCase);
					if (likeAt > 0)
					{
						like = true;
						op = likeAt;
						width = 6;
					}
					if (op <= 0)
						throw new Android.Database.Sqlite.SQLiteException("near \"" + t + "\": syntax error");
					string column = t.Substring(0, op).Trim();
					string value = t.Substring(op + width).Trim();
					RequireColumn(column, columns);
					if (value == "?")
						value = args[next++];
					else if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
						value = value.Substring(1, value.Length - 2);
					string wanted = value;
					allOf.Add(r => Matches(r.TryGetValue(column, out object v) ? v : null, wanted, like));
				}
				anyOf.Add(allOf);
			}
			return r => anyOf.Any(all => all.All(f => f(r)));
		}

		static IEnumerable<string> Split(string text, string word)
		{
			return text.Split(new[] { " " + word + " ", " " + word.ToLowerInvariant() + " " }, StringSplitOptions.None);
		}

		static bool Matches(object value, string wanted, bool like)
		{
			if (value == null)
				return false;
			string s = Convert.ToString(value, CultureInfo.InvariantCulture);
			if (!like)
				return s == wanted;
			// SQLite's LIKE ignores case only for ASCII letters, while this pattern ignores it for
			// all letters. Here % and _ are always wildcards, since an ESCAPE clause is not read.
			string pattern = "^" + System.Text.RegularExpressions.Regex.Escape(wanted).Replace("%", ".*").Replace("_", ".") + "$";
			return System.Text.RegularExpressions.Regex.IsMatch(s, pattern,
				System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
		}

		static List<Dictionary<string, object>> Sort(List<Dictionary<string, object>> rows, string sortOrder, string[] columns)
		{
			IOrderedEnumerable<Dictionary<string, object>> sorted = null;
			foreach (string part in sortOrder.Split(','))
			{
				string[] words = part.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				string column = words[0];
				RequireColumn(column, columns);
				bool desc = words.Length > 1 && words[1].Equals("DESC", StringComparison.OrdinalIgnoreCase);
				Func<Dictionary<string, object>, object> key = r => r.TryGetValue(column, out object v) ? v : null;
				var cmp = Comparer<object>.Create(CompareValues);
				sorted = sorted == null
					? (desc ? rows.OrderByDescending(key, cmp) : rows.OrderBy(key, cmp))
					: (desc ? sorted.ThenByDescending(key, cmp) : sorted.ThenBy(key, cmp));
			}
			return sorted == null ? rows : sorted.ToList();
		}

		// SQLite's order: null first, then numbers, then text (byte order).
		static int CompareValues(object a, object b)
		{
			int Rank(object v) => v == null ? 0 : v is string ? 2 : 1;
			int ra = Rank(a), rb = Rank(b);
			if (ra != rb)
				return ra.CompareTo(rb);
			if (ra == 1)
				return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
			if (ra == 2)
				return string.CompareOrdinal((string)a, (string)b);
			return 0;
		}
	}
}
