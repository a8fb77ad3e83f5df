using System.Linq;
using Android.Views;
using Android.Widget;
using Xunit;

namespace LMZa.Tests
{
	// LMZa started as the host starts it (example/, the Device fixture): the library tabs fill from the media
	// store, and the licence refusal is shown while the app runs behind it.
	[Collection("Device")]
	public class StartTests
	{
		readonly Device device;

		public StartTests(Device device)
		{
			this.device = device;
		}

		[Fact]
		public void TheAppStartsWithItsLibraryListsFilledAndTheLicenceRefused()
		{
			MainActivity main = device.Main;
			Assert.NotNull(Global.Instance.FLMZaPlayer);
			Assert.Contains(Global.Instance.FAllMusicList, m => m.Title == "e");
			string Rows(int type)
			{
				FragmentMusicList tab = main.SupportFragmentManager.Fragments.OfType<FragmentMusicList>().Single(f => f.Type == type);
				return string.Join(",", tab.CurrentMusicList.Select(m => m.Title).OrderBy(t => t));
			}
			Assert.Equal("Band,Other", Rows((int)Categories.Artist));
			Assert.Equal("First,Live,Second", Rows((int)Categories.Album));
			Assert.Equal("Jazz,Rock", Rows((int)Categories.Genre));
			Assert.NotEqual("", Rows((int)Categories.Directory));

			Assert.Contains(main.GetString(Resource.String.LicenceMsg), device.Screen.ToString());
			Assert.False(main.IsFinishing);

			// no sleep timer, no alarm: neither icon on the panel (a screen made anew by a restart)
			device.Restart();
			Assert.Equal((ViewStates.Invisible, ViewStates.Invisible), (Ui.Field<ImageView>(device.Main, "FPanelSleep").Visibility, Ui.Field<ImageView>(device.Main, "FAlarmPanelIcon").Visibility));
		}
	}
}
