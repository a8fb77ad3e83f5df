// Stand-in for Mono.Android's Android.Systems.Os, StructStat and ErrnoException: lstat of a file. .NET gives no
// inode number, so StIno is a number that stands for the file's identity: a 63-bit hash of its full path (the
// same file gives the same number; never negative, as an inode number).
using System.IO;

namespace Android.Systems
{
	public sealed partial class Os : Java.Lang.Object
	{
		public static StructStat Lstat(string path)
		{
			FileSystemInfo info = new FileInfo(path);
			if (!info.Exists)
				info = new DirectoryInfo(path);
			if (!info.Exists)
				throw new ErrnoException("lstat", 2);
			ulong hash = 14695981039346656037UL;
			foreach (char c in info.FullName)
			{
				hash ^= c;
				hash *= 1099511628211UL;
			}
			return new StructStat((long)(hash & long.MaxValue), info is FileInfo f ? f.Length : 0);
		}
	}

	public sealed partial class StructStat : Java.Lang.Object
	{
		internal StructStat(long ino, long size)
		{
			StIno = ino;
			StSize = size;
		}

		public long StIno { get; }

		public long StSize { get; }
	}

	public sealed partial class ErrnoException : Java.Lang.Exception
	{
		public ErrnoException(string functionName, int errno) : base(functionName + " failed: errno " + errno)
		{
			Errno = errno;
		}

		public int Errno { get; }
	}
}
