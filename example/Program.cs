// The host's part (not the app): what Android does when the user taps LMZa's icon. Creates the Application,
// starts the launcher activity through the stand-in, runs the main loop for a few seconds, prints the main
// screen, then stops the activity. The stand-in prints what it shows (dialogs, toasts) as it shows them.
// The device's storage is the folder ANDROID_DEVICE_ROOT names (music and MDX files under storage/emulated/0).
using System;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Support.V4.View;
using Android.Widget;

static class Program
{
	static void Main(string[] args)
	{
		Console.WriteLine("device root: " + Host.DeviceRoot);
		Host.Start(typeof(LMZa.Global).Assembly);
		Activity main = Host.Launch();
		Looper.MainLooper.RunFor(TimeSpan.FromSeconds(args.Length > 0 ? double.Parse(args[0]) : 3));

		Console.WriteLine("[screen] " + main.GetType().Name);
		Console.WriteLine("  title:  " + main.FindViewById<TextView>(LMZa.Resource.Id.panel_title)?.Text);
		Console.WriteLine("  artist: " + main.FindViewById<TextView>(LMZa.Resource.Id.panel_artist)?.Text);
		Console.WriteLine("  status: " + main.FindViewById<TextView>(LMZa.Resource.Id.play_status)?.Text);
		Console.WriteLine("  time:   " + main.FindViewById<TextView>(LMZa.Resource.Id.panel_playtime)?.Text
			+ " / " + main.FindViewById<TextView>(LMZa.Resource.Id.panel_duration)?.Text);
		ViewPager pager = main.FindViewById<ViewPager>(LMZa.Resource.Id.viewPager);
		// The library tabs' fragments, in the pager's order.
		var lists = ((Android.Support.V7.App.AppCompatActivity)main).SupportFragmentManager.Fragments
			.Select(f => f.View?.FindViewById<ListView>(LMZa.Resource.Id.lv)).Where(l => l != null).ToList();
		for (int i = 0; i < (pager?.Adapter?.Count ?? 0); i++)
		{
			ListView list = i < lists.Count ? lists[i] : null;
			Console.WriteLine("  tab " + pager.Adapter.GetPageTitleFormatted(i) + ": " + (list?.Adapter?.Count ?? 0) + " rows");
		}

		Host.Stop();
	}
}
