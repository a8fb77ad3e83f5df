using System;
using System.IO;
using Xunit;

namespace LMZa.Tests
{
	// The stand-in device the tests run on: a fresh ANDROID_DEVICE_ROOT, the app started once, removed after.
	public sealed class Device : IDisposable
	{
		readonly string root = Path.Combine(Path.GetTempPath(), "lmza-tests-" + Guid.NewGuid().ToString("N"));

		public Device()
		{
			Environment.SetEnvironmentVariable("ANDROID_DEVICE_ROOT", root);
			Android.App.Host.Start(typeof(PanelSettingManage).Assembly);
		}

		public void Dispose()
		{
			Android.App.Host.Stop();
			Directory.Delete(root, true);
		}
	}

	[CollectionDefinition("Device")]
	public sealed class DeviceCollection : ICollectionFixture<Device>
	{
	}
}
