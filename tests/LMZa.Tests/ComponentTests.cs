using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Xunit;

namespace LMZa.Tests
{
	// The stand-in's component machinery: intents start activities and services, run their lifecycles, hand
	// back results, reach receivers; fragments and dialog fragments follow their activity.
	[Collection("Device")]
	public class ComponentTests
	{
		internal static readonly List<string> Log = new List<string>();

		public class First : Android.Support.V7.App.AppCompatActivity
		{
			protected override void OnCreate(Bundle b) { Log.Add("first create"); }
			protected override void OnResume() { Log.Add("first resume"); }
			protected override void OnPause() { Log.Add("first pause"); }
			protected override void OnStop() { Log.Add("first stop"); }
			protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
			{
				Log.Add("result " + requestCode + " " + resultCode + " " + data?.GetStringExtra("x"));
			}
		}

		public class Second : Activity
		{
			protected override void OnCreate(Bundle b) { Log.Add("second create " + Intent.GetIntExtra("n", 0)); }
			protected override void OnDestroy() { Log.Add("second destroy"); }
		}

		// Made as Android's runtime makes it when it has no default constructor.
		public class Player : Service
		{
			public Player(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(handle, transfer) { }
			public override void OnCreate() { Log.Add("service create"); }
			public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
			{
				Log.Add("command " + intent.GetStringExtra("Event"));
				return StartCommandResult.NotSticky;
			}
			public override IBinder OnBind(Intent intent) { return new Binder(); }
			public override void OnDestroy() { Log.Add("service destroy"); }
		}

		sealed class Connection : Java.Lang.Object, IServiceConnection
		{
			public IBinder Binder;
			public void OnServiceConnected(ComponentName name, IBinder service) { Binder = service; }
			public void OnServiceDisconnected(ComponentName name) { }
		}

		sealed class Receiver : BroadcastReceiver
		{
			public override void OnReceive(Context context, Intent intent) { Log.Add("received " + intent.Action); }
		}

		public class Page : Android.Support.V4.App.DialogFragment
		{
			public override void OnCreate(Bundle b) { Log.Add("page create " + Arguments.GetString("key")); }
			public override Dialog OnCreateDialog(Bundle b) { Log.Add("page dialog"); return base.OnCreateDialog(b); }
			public override void OnStart() { Log.Add("page start"); }
			public override void OnDismiss(IDialogInterface dialog) { Log.Add("page dismiss"); base.OnDismiss(dialog); }
			public override void OnDetach() { Log.Add("page detach"); }
		}

		static T Start<T>(Context from, Intent intent) where T : Activity
		{
			from.StartActivity(intent);
			Looper.MainLooper.RunUntilIdle();
			return (T)Array.FindLast(Host.Activities, a => a is T);
		}

		[Fact]
		public void StartActivityRunsTheLifecycleAndFinishHandsTheResultBack()
		{
			Log.Clear();
			First first = Start<First>(Host.Application, new Intent(Host.Application, typeof(First)));
			first.StartActivityForResult(new Intent(first, typeof(Second)).PutExtra("n", 7), 3);
			Looper.MainLooper.RunUntilIdle();
			Second second = (Second)Array.FindLast(Host.Activities, a => a is Second);
			second.SetResult(Result.Ok, new Intent().PutExtra("x", "done"));

			second.Finish();
			Looper.MainLooper.RunUntilIdle();

			Assert.Equal(new[] { "first create", "first resume", "first pause", "second create 7", "first stop",
				"result 3 Ok done", "first resume", "second destroy" }, Log);
			first.Finish();
			Looper.MainLooper.RunUntilIdle();
		}

		[Fact]
		public void StartServiceCreatesItAndBindServiceHandsItsBinderOver()
		{
			Log.Clear();
			Intent intent = new Intent(Host.Application, typeof(Player)).PutExtra("Event", "play");
			Connection c = new Connection();

			Host.Application.StartService(intent);
			Host.Application.BindService(intent, c, Bind.AutoCreate);
			Looper.MainLooper.RunUntilIdle();
			Host.Application.UnbindService(c);
			Host.Application.StopService(intent);
			Looper.MainLooper.RunUntilIdle();

			Assert.IsType<Binder>(c.Binder);
			Assert.Equal(new[] { "service create", "command play", "service destroy" }, Log);
		}

		[Fact]
		public void BroadcastsReachTheReceiversRegisteredForTheirAction()
		{
			Log.Clear();
			Receiver r = new Receiver();
			Host.Application.RegisterReceiver(r, new IntentFilter("a.b.PING"));

			Host.Application.SendBroadcast(new Intent("a.b.PING"));
			Host.Application.SendBroadcast(new Intent("a.b.OTHER"));
			Looper.MainLooper.RunUntilIdle();
			Host.Application.UnregisterReceiver(r);

			Assert.Equal(new[] { "received a.b.PING" }, Log);
		}

		[Fact]
		public void ADialogFragmentShownRunsItsCallbacksAndDismissRemovesIt()
		{
			First first = Start<First>(Host.Application, new Intent(Host.Application, typeof(First)));
			Log.Clear();
			Page page = new Page { Arguments = new Bundle() };
			page.Arguments.PutString("key", "k");

			page.Show(first.SupportFragmentManager, "page");
			Looper.MainLooper.RunUntilIdle();
			Assert.True(page.Dialog.IsShowing);
			Assert.Same(page, first.SupportFragmentManager.FindFragmentByTag("page"));
			page.Dismiss();
			Looper.MainLooper.RunUntilIdle();

			Assert.Equal(new[] { "page create k", "page dialog", "page start", "page dismiss", "page detach" }, Log);
			Assert.Empty(first.SupportFragmentManager.Fragments);
			first.Finish();
			Looper.MainLooper.RunUntilIdle();
		}
	}
}
