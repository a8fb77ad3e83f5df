using System;
using System.IO;
using Xunit;

namespace LMZa.Tests
{
	// The stand-in device the tests run on: a fresh ANDROID_DEVICE_ROOT, the app started once.
	public sealed class Device
	{
		public Device()
		{
			string root = Path.Combine(Path.GetTempPath(), "lmza-tests-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("ANDROID_DEVICE_ROOT", root);
			Android.App.Host.Start(typeof(PanelSettingManage).Assembly);
		}
	}

	[CollectionDefinition("Device")]
	public sealed class DeviceCollection : ICollectionFixture<Device>
	{
	}
}
