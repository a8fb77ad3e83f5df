using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Provider;
using Xunit;

namespace LMZa.Tests
{
	// The media store of the stand-in device answers the app's queries (the same arguments as the app passes)
	// from the audio files under external storage and their tags.
	[Collection("Device")]
	public class MediaStoreTests
	{
		static ContentResolver Resolver
		{
			get { return Android.App.Application.Context.ContentResolver; }
		}

		static List<string> Column(ICursor c, string column)
		{
			var values = new List<string>();
			int i = c.GetColumnIndex(column);
			if (c.MoveToFirst())
				do
					values.Add(c.GetString(i));
				while (c.MoveToNext());
			c.Close();
			return values;
		}

		[Fact]
		public void TheMusicQueryListsTheAudioFilesWithTheirTagsAndStableIds()
		{
			string one = MusicFiles.Put("Music/Store/One.wav", 1200, "First", "Band", "Record", "Rock", 2);
			string two = MusicFiles.Put("Music/Store/Untagged.wav", 300);

			// SolleVel/MainActivity.getMusicContents
			ICursor c = Resolver.Query(MediaStore.Audio.Media.ExternalContentUri, null, "is_music = 1", null, "_data");
			var paths = new List<string>();
			var rows = new Dictionary<string, string>();
			while (c.MoveToNext())
			{
				string path = c.GetString(c.GetColumnIndex("_data"));
				paths.Add(path);
				rows[path] = c.GetInt(c.GetColumnIndex("_id")) + "|" + c.GetString(c.GetColumnIndex("title")) + "|"
					+ c.GetString(c.GetColumnIndex("artist")) + "|" + c.GetString(c.GetColumnIndex("album")) + "|"
					+ c.GetString(c.GetColumnIndex("album_artist")) + "|" + c.GetInt(c.GetColumnIndex("duration"));
			}
			c.Close();

			Assert.True(paths.IndexOf(one) < paths.IndexOf(two));
			string[] first = rows[one].Split('|');
			Assert.Equal(new[] { "First", "Band", "Record", "", "1200" }, first[1..]);
			Assert.Equal(new[] { "Untagged", "<unknown>", "Store", "", "300" }, rows[two].Split('|')[1..]);

			// MainActivity.cs: one row by id; LMZa/lMZa/MainActivity.2.cs: the path from the id's URI
			int id = int.Parse(first[0]);
			Assert.Equal(new[] { "Band" }, Column(Resolver.Query(MediaStore.Audio.Media.ExternalContentUri, null, "_id = ?",
				new[] { id.ToString() }, null), "artist"));
			Android.Net.Uri uri = ContentUris.WithAppendedId(MediaStore.Audio.Media.ExternalContentUri, id);
			Assert.Equal(new[] { one }, Column(Resolver.Query(uri, new[] { MediaStore.Audio.AudioColumns.Data }, null, null,
				null), MediaStore.Audio.AudioColumns.Data));

			// LMZaMediaPlayerService.GetMusicData: by path
			Assert.Equal(new[] { "First" }, Column(Resolver.Query(MediaStore.Audio.Media.ExternalContentUri, null,
				MediaStore.MediaColumns.Data + " LIKE ?", new[] { one }, null), MediaStore.MediaColumns.Title));
		}

		[Fact]
		public void GenresAndTheirMembersComeFromTheGenreTags()
		{
			string a = MusicFiles.Put("Music/Genres/a.wav", 100, "A", genre: "Ambient Test", track: 2);
			string b = MusicFiles.Put("Music/Genres/b.wav", 100, "B", genre: "Ambient Test", track: 1);
			MusicFiles.Put("Music/Genres/c.wav", 100, "C", genre: "Other Test");

			// SolleVel/MainActivity.makeGenreTree
			ICursor g = Resolver.Query(MediaStore.Audio.Genres.ExternalContentUri, new[] { "_id", "name" }, null, null, null);
			long genreId = 0;
			while (g.MoveToNext())
				if (g.GetString(1) == "Ambient Test")
					genreId = g.GetInt(0);
			g.Close();
			Assert.NotEqual(0, genreId);

			ICursor m = Resolver.Query(MediaStore.Audio.Genres.Members.GetContentUri("external", genreId), new[] { "audio_id" },
				"is_music = 1", null, "track");
			List<string> members = Column(m, "audio_id");
			List<string> byGenre = Column(Resolver.Query(MediaStore.Audio.Media.ExternalContentUri, new[] { "_id" }, "genre= ? ",
				new[] { "Ambient Test" }, null, null), "_id");
			List<string> ids = Column(Resolver.Query(MediaStore.Audio.Media.ExternalContentUri, new[] { "_id" }, "_data = ?",
				new[] { b }, null), "_id");
			ids.AddRange(Column(Resolver.Query(MediaStore.Audio.Media.ExternalContentUri, new[] { "_id" }, "_data = ?",
				new[] { a }, null), "_id"));

			Assert.Equal(ids, members);
			Assert.Equal(2, byGenre.Count);
		}

		[Fact]
		public void APlaylistTheAppExportsIsListedWithItsSongs()
		{
			string song = MusicFiles.Put("Music/Lists/song.wav", 100, "Song");
			// classPlaylist.ExportBySAF into a folder picked from the document tree
			var tree = Android.Net.Uri.Parse("content://com.android.externalstorage.documents/tree/primary%3APlaylists");
			var dir = Android.Support.V4.Provider.DocumentFile.FromTreeUri(Android.App.Application.Context, tree);
			string mime = Android.Webkit.MimeTypeMap.Singleton.GetMimeTypeFromExtension("M3U");
			var file = dir.CreateFile(mime, "Favourites.M3U");
			using (System.IO.Stream os = Resolver.OpenOutputStream(file.Uri))
				os.Write(System.Text.Encoding.UTF8.GetBytes(song + "\n/gone.mp3\n"));

			// PlayerMX's FileDialog lists the media store's playlists; MainActivity.3 ImportPlaylistFile reads one
			ICursor c = Resolver.Query(MediaStore.Audio.Playlists.ExternalContentUri, null, null, null, null);
			long playlistId = 0;
			while (c.MoveToNext())
				if (c.GetString(c.GetColumnIndex(MediaStore.Audio.Playlists.InterfaceConsts.Name)) == "Favourites")
					playlistId = c.GetLong(c.GetColumnIndex(MediaStore.Audio.Playlists.InterfaceConsts.Id));
			c.Close();
			List<string> members = Column(Resolver.Query(MediaStore.Audio.Playlists.Members.GetContentUri("external", playlistId),
				new[] { "audio_id" }, null, null, null), "audio_id");
			List<string> songId = Column(Resolver.Query(MediaStore.Audio.Media.ExternalContentUri, new[] { "_id" }, "_data = ?",
				new[] { song }, null), "_id");

			Assert.NotEqual(0, playlistId);
			Assert.Equal(songId, members);
		}
	}
}
