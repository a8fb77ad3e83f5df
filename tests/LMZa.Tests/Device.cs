using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Looper = Android.OS.Looper;
using Xunit;

namespace LMZa.Tests
{
	// The stand-in device the tests run on: a fresh ANDROID_DEVICE_ROOT with five songs (Band: First a, b and
	// Live c in a subfolder; Other: Second d, e), LMZa started on it as the host starts it (example/), removed
	// after. What the stand-in shows (dialogs, toasts) is kept in Screen. Main is the main screen on top (a restart of
	// the screen or of the app makes a new one).
	public sealed class Device : IDisposable
	{
		/// <summary>
		/// A new root for each run, so runs never share files.
		/// </summary>
		readonly string root = Path.Combine(Path.GetTempPath(), "lmza-tests-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// The real console, put back in Dispose.
		/// </summary>
		readonly TextWriter console = Console.Out;
		public readonly StringWriter Screen = new StringWriter();
		/// <summary>
		/// After a restart the old main screen can still be listed while it finishes, so the last
		/// one not finishing is taken.
		/// </summary>
		public MainActivity Main => Host.Activities.OfType<MainActivity>().LastOrDefault(a => !a.IsFinishing);
		public string Music => Path.Combine(Host.ExternalStorage, "Music");

		public Device()
		{
			// Set before any file is put or the app started, as these build their paths from it.
			Environment.SetEnvironmentVariable("ANDROID_DEVICE_ROOT", root);
			// Durations in ms. b is the one 3 s song, which other tests count on.
			MusicFiles.Put("Music/Band/a.wav", 2000, "a", "Band", "First", "Rock");
			MusicFiles.Put("Music/Band/b.wav", 3000, "b", "Band", "First", "Rock");
			MusicFiles.Put("Music/Band/Live/c.wav", 2000, "c", "Band", "Live", "Rock");
			MusicFiles.Put("Music/Other/d.wav", 2000, "d", "Other", "Second", "Jazz");
			MusicFiles.Put("Music/Other/e.wav", 2000, "e", "Other", "Second", "Jazz");
			// From here on whatever the app writes lands in Screen.
			Console.SetOut(Screen);
			Start();
		}

		// Starts the app as the host does (again, after the app has ended itself).
		public void Start()
		{
			Host.Start(typeof(Global).Assembly);
			Host.Launch();
			// Gives the app's start a second to finish its work.
			Looper.MainLooper.RunFor(TimeSpan.FromSeconds(1));
		}

		// Stops the app and starts it again, as the user who ends it and taps its icon; `stopped` runs in between.
		public void Restart(Action stopped = null)
		{
			Host.Stop();
			stopped?.Invoke();
			Start();
		}

		// What the app keeps in statics goes as its process ends (Restart keeps the test's process): the storage
		// roots, the player's binder.
		public static void EndProcess()
		{
			// The field names must match the app's. Reflection throws if one is renamed.
			typeof(StorageData).GetField("FRootDirs", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			typeof(LMZaMediaPlayerService).GetField("ClientBinder", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}

		// A file in the app's files folder (data/data/<package>/files, where SpecialFolder.Personal points).
		public static string AppFile(string name)
		{
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name);
		}

		// The app's default shared preferences.
		public static Android.Content.ISharedPreferences Preferences => Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Host.Application);

		// Deletes a playlist a test made, its file and its line in the playlists' file.
		public static void DeletePlaylist(PlaylistTag tag)
		{
			classPlaylist playlists = Global.Instance.FPlaylist;
			playlists.deletePlaylist(playlists.PlayListForListView.Find(m => m.ID == tag.ID));
			playlists.SavePlaylistManageFile();
			// A playlist's file is PLAYLIST_FILENAME, its ID and ".M3U".
			File.Delete(AppFile(classPlaylist.PLAYLIST_FILENAME + tag.ID + ".M3U"));
		}

		// A member of the app that is not public, called as its callers in the app call it.
		public static object Call(object target, string name, params object[] args)
		{
			// Only instance methods are found. A method that is missing gives null here, and
			// overloads throw AmbiguousMatchException.
			MethodInfo method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method.Invoke(target, args);
		}

		public void Dispose()
		{
			// The app stops before its root is deleted under it.
			Host.Stop();
			Console.SetOut(console);
			Directory.Delete(root, true);
		}
	}

	[CollectionDefinition("Device")]
	public sealed class DeviceCollection : ICollectionFixture<Device>
	{
	}
}
