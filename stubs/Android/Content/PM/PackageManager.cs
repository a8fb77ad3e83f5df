// Stand-in for Mono.Android's Android.Content.PM: the package manager (the app's own package info), permission
// results, and the manifest enums the app's attributes name.
using System;

namespace Android.Content.PM
{
	public abstract partial class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new DevicePackageManager();

		sealed class DevicePackageManager : PackageManager
		{
		}

		// The app's package: its version from the manifest (see Android.App.Host); other packages are not there.
		public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
		{
			if (packageName != Android.App.Host.PackageName)
				throw new NameNotFoundException(packageName);
			return new PackageInfo { PackageName = packageName, VersionName = Android.App.Host.VersionName };
		}

		public partial class NameNotFoundException : Java.Lang.Exception
		{
			public NameNotFoundException(string name) : base(name)
			{
			}
		}
	}

	public partial class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }

		public string VersionName { get; set; }
	}

	[Flags]
	public enum PackageInfoFlags
	{
		Activities = 1,
	}

	public enum Permission
	{
		Granted = 0,
		Denied = -1,
	}

	[Flags]
	public enum ConfigChanges
	{
		Orientation = 0x80,
		KeyboardHidden = 0x20,
		ScreenSize = 0x400,
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
	}
}
