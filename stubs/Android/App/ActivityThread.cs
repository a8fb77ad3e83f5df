// Stand-in for what Android's system server and ActivityThread do for one app process: create the components
// (activities, services, receivers) named by intents and drive their lifecycles, keep the activity back stack,
// the running and bound services and the registered receivers. Transitions are posted to the main loop and run
// in order there, as on Android.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;

namespace Android.App
{
	internal static class ActivityThread
	{
		sealed class Binding
		{
			public IServiceConnection Connection;
			public Service Service;
			public Context Client;
		}

		sealed class Registration
		{
			public BroadcastReceiver Receiver;
			public IntentFilter Filter;
			public Context Context;
		}

		internal static readonly Handler H = new Handler();
		internal static Assembly App;
		internal static Application Application;
		internal static readonly List<Activity> Activities = new List<Activity>();
		internal static readonly List<Service> Services = new List<Service>();
		static readonly List<Binding> bindings = new List<Binding>();
		static readonly List<Registration> receivers = new List<Registration>();
		static int startId;

		// The app's task: the intent of its first activity, until the task is removed.
		internal static Intent TaskIntent;

		// Makes a component: by its default constructor, else by the (IntPtr, JniHandleOwnership) one Android's
		// runtime uses, with a fresh handle.
		internal static object Create(Type type)
		{
			ConstructorInfo ctor = type.GetConstructor(Type.EmptyTypes);
			if (ctor != null)
				return ctor.Invoke(null);
			IntPtr h = global::Java.Interop.JniHandles.NewSlot();
			return Activator.CreateInstance(type, h, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		}

		// The class an intent names: its component's class name, looked up in the app and then everywhere.
		internal static Type Resolve(Intent intent)
		{
			string name = intent?.Component?.ClassName;
			if (name == null)
				return null;
			IEnumerable<Assembly> assemblies = new[] { App }.Concat(AppDomain.CurrentDomain.GetAssemblies());
			foreach (Assembly a in assemblies)
			{
				Type t = a?.GetType(name);
				if (t != null)
					return t;
			}
			return null;
		}

		internal static Activity Top
		{
			get { return Activities.LastOrDefault(a => !a.finishing); }
		}

		// --- activities ---

		internal static void StartActivity(Context from, Intent intent, int requestCode)
		{
			Type type = Resolve(intent);
			Activity caller = from as Activity;
			if (intent.Component != null && (type == null || !typeof(Activity).IsAssignableFrom(type)))
				throw new ActivityNotFoundException("No Activity found to handle " + intent);
			if (type == null)
			{
				// An implicit intent for a screen of the system (document picker, settings, effect panel): it
				// is not rebuilt; it is as if the user left it at once.
				if (caller != null && requestCode >= 0)
					H.Post(() => caller.DeliverResult(requestCode, Result.Canceled, null));
				return;
			}
			H.Post(() => Launch(type, intent, caller, requestCode));
		}

		static void Launch(Type type, Intent intent, Activity caller, int requestCode)
		{
			Activity previous = Top;
			// NewTask with the intent that started the task (the launcher's, a notification's): the task is brought
			// to the front as it was (its top activity resumes); nothing new starts.
			if ((intent.Flags & ActivityFlags.NewTask) != 0 && previous != null && TaskIntent != null && intent != TaskIntent
				&& intent.Action == TaskIntent.Action && intent.Component?.ClassName == TaskIntent.Component?.ClassName
				&& intent.Categories.OrderBy(c => c).SequenceEqual(TaskIntent.Categories.OrderBy(c => c)))
			{
				BringUp(previous);
				return;
			}
			if ((intent.Flags & ActivityFlags.SingleTop) != 0 && previous != null && previous.GetType() == type)
			{
				if (previous.resumed)
					previous.PerformPause();
				previous.PerformNewIntent(intent);
				previous.PerformResume();
				return;
			}
			if (previous != null && previous.resumed)
				previous.PerformPause();
			if (TaskIntent == null)
				TaskIntent = intent;
			Activity a = (Activity)Create(type);
			a.Attach(Application, intent, caller, requestCode);
			Activities.Add(a);
			a.PerformCreate();
			a.PerformStart();
			a.PerformResume();
			if (previous != null && previous.started)
				previous.PerformStop();
		}

		// An activity comes back to the front: restarted if it was stopped, then resumed.
		static void BringUp(Activity a)
		{
			if (!a.started)
				a.PerformRestart();
			if (!a.resumed)
				a.PerformResume();
		}

		// The user goes to the home screen: the activity on top pauses and stops (the task stays).
		internal static void Home()
		{
			Activity top = Top;
			if (top != null && top.resumed)
				top.PerformPause();
			if (top != null && top.started)
				top.PerformStop();
		}

		// Finishes every activity of the task and removes it.
		internal static void RemoveTask()
		{
			TaskIntent = null;
			foreach (Activity a in Activities.ToList())
				Finish(a);
		}

		internal static void Finish(Activity a)
		{
			if (a.finishing)
				return;
			a.finishing = true;
			H.Post(() => Destroy(a));
		}

		static void Destroy(Activity a)
		{
			if (a.resumed)
				a.PerformPause();
			Activity caller = a.caller;
			if (a.requestCode >= 0 && caller != null && Activities.Contains(caller))
				caller.DeliverResult(a.requestCode, a.resultCode, a.resultData);
			Activity next = Top;
			if (next != null && next != a)
				BringUp(next);
			if (a.started)
				a.PerformStop();
			a.PerformDestroy();
			Activities.Remove(a);
		}

		// --- services ---

		internal static ComponentName StartService(Intent intent)
		{
			Type type = Resolve(intent);
			if (type == null || !typeof(Service).IsAssignableFrom(type))
				return null;
			H.Post(() =>
			{
				Service s = Running(type, true);
				s.startedByCommand = true;
				s.stopRequested = false;
				s.OnStartCommand(intent, 0, ++startId);
			});
			return intent.Component;
		}

		static Service Running(Type type, bool create)
		{
			Service s = Services.FirstOrDefault(x => x.GetType() == type);
			if (s == null && create)
			{
				s = (Service)Create(type);
				s.Attach(Application);
				Services.Add(s);
				s.OnCreate();
			}
			return s;
		}

		internal static bool StopService(Intent intent)
		{
			Type type = Resolve(intent);
			Service s = type == null ? null : Running(type, false);
			if (s == null)
				return false;
			StopSelf(s);
			return true;
		}

		internal static void StopSelf(Service s)
		{
			s.stopRequested = true;
			H.Post(() => DestroyIfUnused(s));
		}

		static void DestroyIfUnused(Service s)
		{
			if (!Services.Contains(s) || (s.startedByCommand && !s.stopRequested) || bindings.Any(b => b.Service == s))
				return;
			Services.Remove(s);
			s.OnDestroy();
		}

		internal static bool BindService(Context client, Intent intent, IServiceConnection conn, Bind flags)
		{
			Type type = Resolve(intent);
			if (type == null || !typeof(Service).IsAssignableFrom(type))
				return false;
			H.Post(() =>
			{
				Service s = Running(type, (flags & Bind.AutoCreate) != 0);
				if (s == null)
					return;
				bindings.Add(new Binding { Connection = conn, Service = s, Client = client });
				if (s.binder == null)
					s.binder = s.OnBind(intent);
				conn.OnServiceConnected(intent.Component, s.binder);
			});
			return true;
		}

		internal static void UnbindService(IServiceConnection conn)
		{
			foreach (Binding b in bindings.Where(x => x.Connection == conn).ToList())
			{
				bindings.Remove(b);
				if (!bindings.Any(x => x.Service == b.Service))
				{
					b.Service.OnUnbind(null);
					H.Post(() => DestroyIfUnused(b.Service));
				}
			}
		}

		// --- broadcasts ---

		// The sticky broadcast of the stand-in device: its battery, full and charging.
		static Intent Sticky(IntentFilter filter)
		{
			if (!filter.Matches(Intent.ActionBatteryChanged))
				return null;
			Intent battery = new Intent(Intent.ActionBatteryChanged);
			battery.PutExtra(BatteryManager.ExtraLevel, 100);
			battery.PutExtra(BatteryManager.ExtraScale, 100);
			battery.PutExtra(BatteryManager.ExtraStatus, (int)BatteryStatus.Full);
			battery.PutExtra(BatteryManager.ExtraPlugged, (int)BatteryPlugged.Usb);
			return battery;
		}

		// Registers the receiver (none: only asks for the sticky broadcast); a sticky broadcast the filter takes
		// is returned and delivered to the receiver, as Android does.
		internal static Intent RegisterReceiver(Context context, BroadcastReceiver receiver, IntentFilter filter)
		{
			Intent sticky = Sticky(filter);
			if (receiver == null)
				return sticky;
			receivers.Add(new Registration { Receiver = receiver, Filter = filter, Context = context });
			if (sticky != null)
				H.Post(() => receiver.OnReceive(context, sticky));
			return sticky;
		}

		internal static void UnregisterReceiver(BroadcastReceiver receiver)
		{
			if (receivers.RemoveAll(r => r.Receiver == receiver) == 0)
				throw new global::Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
		}

		// Reaches the registered receivers whose filter takes the intent's action, and the receivers the app
		// declares ([BroadcastReceiver] with an [IntentFilter] naming the action, or named by the intent).
		internal static void SendBroadcast(Context from, Intent intent)
		{
			H.Post(() =>
			{
				foreach (Registration r in receivers.ToList())
					if (intent.Component == null && r.Filter.Matches(intent.Action))
						r.Receiver.OnReceive(r.Context, intent);
				if (App == null)
					return;
				Type named = Resolve(intent);
				foreach (Type t in App.GetTypes())
				{
					if (!typeof(BroadcastReceiver).IsAssignableFrom(t) || t.IsAbstract
						|| t.GetCustomAttribute<BroadcastReceiverAttribute>() == null)
						continue;
					bool match = named != null ? t == named : t.GetCustomAttributes<IntentFilterAttribute>()
						.Any(f => f.Actions != null && f.Actions.Contains(intent.Action));
					if (match)
						((BroadcastReceiver)Create(t)).OnReceive(Application, intent);
				}
			});
		}

		// --- the process ---

		// The process is killed: nothing more runs, no component is told.
		internal static void Kill()
		{
			TaskIntent = null;
			Activities.Clear();
			Services.Clear();
			bindings.Clear();
			receivers.Clear();
			Looper.MainLooper.Quit();
		}

		// A fresh process (the host's Start).
		internal static void Reset()
		{
			Kill();
			Looper.MainLooper.Restart();
		}

		internal static void Stop()
		{
			foreach (Activity a in Activities.ToList())
				Finish(a);
			Looper.MainLooper.RunUntilIdle();
			foreach (Binding b in bindings.ToList())
				UnbindService(b.Connection);
			foreach (Service s in Services.ToList())
				StopSelf(s);
			Looper.MainLooper.RunUntilIdle();
			Application?.OnTerminate();
			Looper.MainLooper.Clear();
			receivers.Clear();
		}
	}
}
