// Stand-in for Mono.Android's Android.Content.ContentResolver, the part that reaches content providers:
// queries of the media store (answered from the files under external storage, see MediaStoreIndex), output
// streams of documents and files, observers of content URIs (told of changes through NotifyChange, e.g. volume changes
// under Settings.System.ContentUri).
using System.Collections.Generic;
using System.IO;
using Android.Database;
using Android.Provider;

namespace Android.Content
{
	public partial class ContentResolver : Java.Lang.Object
	{
		public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			return MediaStoreIndex.Query(uri, projection, selection, selectionArgs, sortOrder);
		}

		public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder,
			Android.OS.CancellationSignal cancellationSignal)
		{
			return Query(uri, projection, selection, selectionArgs, sortOrder);
		}

		public Stream OpenOutputStream(Android.Net.Uri uri)
		{
			string path = DocumentFileOf(uri);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			return new FileStream(path, FileMode.Create, FileAccess.Write);
		}

		// The stand-in keeps every grant: the documents of external storage are open to the app.
		public void TakePersistableUriPermission(Android.Net.Uri uri, ActivityFlags modeFlags)
		{
		}

		static readonly List<(ContentObserver Observer, Android.Net.Uri Uri, bool Descendants)> observers = new List<(ContentObserver, Android.Net.Uri, bool)>();

		public void RegisterContentObserver(Android.Net.Uri uri, bool notifyForDescendants, ContentObserver observer)
		{
			lock (observers)
				observers.Add((observer, uri, notifyForDescendants));
		}

		public void UnregisterContentObserver(ContentObserver observer)
		{
			lock (observers)
				observers.RemoveAll(o => o.Observer == observer);
		}

		// Tells the observers of the URI (and those of its ancestors that asked for descendants).
		public void NotifyChange(Android.Net.Uri uri, ContentObserver observer)
		{
			string changed = uri.ToString();
			var told = new List<ContentObserver>();
			lock (observers)
				foreach ((ContentObserver o, Android.Net.Uri u, bool descendants) in observers)
				{
					string watched = u.ToString();
					if (changed == watched || (descendants && changed.StartsWith(watched + "/")))
						told.Add(o);
				}
			foreach (ContentObserver o in told)
				o.DispatchChange(o == observer);
		}

		static string DocumentFileOf(Android.Net.Uri uri)
		{
			string path = MediaStoreIndex.FileOf(uri);
			if (path == null)
				throw new FileNotFoundException("No content provider: " + uri);
			return path;
		}
	}
}
