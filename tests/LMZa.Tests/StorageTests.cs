using System.IO;
using Android.Content;
using Android.OS;
using Xunit;

namespace LMZa.Tests
{
	// What the stand-in device keeps: shared preferences in their XML file, bundle and intent extras.
	[Collection("Device")]
	public class StorageTests
	{
		[Fact]
		public void SharedPreferencesAreWrittenToTheirFileUnderTheDevice()
		{
			ISharedPreferences prefs = Android.Support.V7.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context);

			prefs.Edit().PutString("key_name", "x<y").PutBoolean("key_on", true).PutInt("key_n", 4).Commit();

			string file = Path.Combine(Android.App.Host.DataDir, "shared_prefs", Android.App.Host.PackageName + "_preferences.xml");
			string xml = File.ReadAllText(file);
			Assert.Contains("<string name=\"key_name\">x&lt;y</string>", xml);
			Assert.Contains("<boolean name=\"key_on\" value=\"true\" />", xml);
			Assert.Equal(4, prefs.GetInt("key_n", 0));
			Assert.Equal("none", prefs.GetString("key_missing", "none"));
		}

		[Fact]
		public void ExtrasKeepEveryTypeTheAppPuts()
		{
			Bundle b = new Bundle();
			b.PutString("s", "v");
			b.PutInt("i", 1);
			b.PutLong("l", 2L);
			b.PutBoolean("z", true);
			Intent intent = new Intent("a").PutExtra("Event", "e").PutExtra("Count", 3).PutExtra("LMZaFinish", true);

			Assert.Equal(("v", 1, 2L, true), (b.GetString("s"), b.GetInt("i"), b.GetLong("l"), b.GetBoolean("z")));
			Assert.Equal(("e", 3, true), (intent.GetStringExtra("Event"), intent.GetIntExtra("Count", 0), intent.HasExtra("LMZaFinish")));
			Assert.Equal(0, b.GetInt("missing"));
		}
	}
}
