// Stand-in for Mono.Android's Android.Content.ContentResolver, the part that reaches content providers:
// queries of the media store (answered from the files under external storage, see MediaStoreIndex), streams of
// documents and files, observers of content URIs (told of changes through NotifyChange, e.g. volume changes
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

		public Stream OpenInputStream(Android.Net.Uri uri)
		{
			return File.OpenRead(DocumentFileOf(uri));
		}

		public Stream OpenOutputStream(Android.Net.Uri uri)
		{
			string path = DocumentFileOf(uri);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			return new FileStream(path, FileMode.Create, FileAccess.Write);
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
