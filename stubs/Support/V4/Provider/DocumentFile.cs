// Stand-in for the support library's Android.Support.V4.Provider.DocumentFile: a folder the user picked through
// the system's document picker (a tree URI of external storage) and the files created in it. The files are
// real files under external storage; ContentResolver.OpenOutputStream writes them.
using System.IO;
using Android.Provider;

namespace Android.Support.V4.Provider
{
	public partial class DocumentFile : Java.Lang.Object
	{
		readonly string path;
		readonly string treeId;

		DocumentFile(string path, string treeId, Android.Net.Uri uri)
		{
			this.path = path;
			this.treeId = treeId;
			Uri = uri;
		}

		public static DocumentFile FromTreeUri(Android.Content.Context context, Android.Net.Uri treeUri)
		{
			string path = MediaStoreIndex.FileOf(treeUri);
			if (path == null)
				return null;
			string treeId = treeUri.Scheme == "file" ? null : treeUri.PathSegments[1];
			return new DocumentFile(path, treeId, treeUri);
		}

		public Android.Net.Uri Uri { get; }

		public string Name
		{
			get { return System.IO.Path.GetFileName(path.TrimEnd('/')); }
		}

		public bool IsDirectory
		{
			get { return Directory.Exists(path); }
		}

		public bool Exists()
		{
			return Directory.Exists(path) || File.Exists(path);
		}

		// Creates an empty file named displayName in this folder (with the extension of mimeType added when the
		// name lacks one; "name (1)" and so on when the name is taken).
		public DocumentFile CreateFile(string mimeType, string displayName)
		{
			// Failures here throw; the support library's CreateFile gives null instead.
			Directory.CreateDirectory(path);
			string ext = Android.Webkit.MimeTypeMap.Singleton.GetExtensionFromMimeType(mimeType);
			string name = displayName;
			if (ext != null && !name.EndsWith("." + ext, System.StringComparison.OrdinalIgnoreCase))
				name += "." + ext;
			string stem = System.IO.Path.GetFileNameWithoutExtension(name), suffix = System.IO.Path.GetExtension(name);
			string file = System.IO.Path.Combine(path, name);
			for (int n = 1; File.Exists(file); n++)
				file = System.IO.Path.Combine(path, stem + " (" + n + ")" + suffix);
			File.WriteAllBytes(file, new byte[0]);
			Android.Net.Uri uri = treeId == null
				? Android.Net.Uri.Parse("file://" + file)
				: MediaStoreIndex.DocumentUri(treeId, file);
			return new DocumentFile(file, treeId, uri);
		}
	}
}
