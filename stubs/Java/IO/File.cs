// Stand-in for Mono.Android's Java.IO.File: a path on the real file system (the stand-in device's folders are
// real folders under ANDROID_DEVICE_ROOT).
using System.IO;
using System.Linq;

namespace Java.IO
{
	public partial class File : Java.Lang.Object, ISerializable
	{
		readonly string path;

		public File(string pathname)
		{
			path = pathname;
		}

		public File(string parent, string child)
		{
			path = parent == null ? child : System.IO.Path.Combine(parent, child);
		}

		public File(File parent, string child) : this(parent?.Path, child)
		{
		}

		public string Path
		{
			get { return path; }
		}

		public string AbsolutePath
		{
			get { return System.IO.Path.GetFullPath(path); }
		}

		public string Name
		{
			get { return System.IO.Path.GetFileName(path.TrimEnd('/')); }
		}

		public string Parent
		{
			get { return System.IO.Path.GetDirectoryName(path.TrimEnd('/')); }
		}

		public bool IsDirectory
		{
			get { return Directory.Exists(path); }
		}

		public bool IsFile
		{
			get { return System.IO.File.Exists(path); }
		}

		// The size of the drive the path is on (0 where there is none).
		public long TotalSpace
		{
			get
			{
				try
				{
					return new DriveInfo(AbsolutePath).TotalSize;
				}
				catch (System.Exception)
				{
					return 0;
				}
			}
		}

		public bool Exists()
		{
			return IsFile || IsDirectory;
		}

		public long Length()
		{
			return IsFile ? new FileInfo(path).Length : 0;
		}

		public bool Delete()
		{
			// Only IOException becomes false here, while other failures such as a missing
			// permission throw; Java's delete returns false instead of throwing.
			try
			{
				if (IsFile)
					System.IO.File.Delete(path);
				else if (IsDirectory)
					Directory.Delete(path);
				else
					return false;
				return true;
			}
			catch (IOException)
			{
				return false;
			}
		}

		public File[] ListFiles()
		{
			if (!IsDirectory)
				return null;
			return Directory.GetFileSystemEntries(path).OrderBy(p => p, System.StringComparer.Ordinal).Select(p => new File(p)).ToArray();
		}

		public override string ToString()
		{
			return path;
		}
	}

	public partial interface ISerializable : Android.Runtime.IJavaObject
	{
	}
}
