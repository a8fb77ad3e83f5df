// Stand-in for Android.Support.V4.App.FragmentManager and FragmentTransaction: the fragments of an activity.
// A committed transaction runs on the main loop (CommitNow at once): added fragments are brought to the
// activity's state (see Fragment), removed ones back down to detached.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.Support.V4.App
{
	public abstract partial class FragmentManager : Java.Lang.Object
	{
		internal static FragmentManager For(FragmentActivity host)
		{
			return new Manager(host);
		}

		sealed class Manager : FragmentManager
		{
			public Manager(FragmentActivity host) : base(host)
			{
			}
		}

		readonly FragmentActivity host;
		readonly List<Fragment> added = new List<Fragment>();
		readonly List<Action> pending = new List<Action>();
		internal Fragment.State state;

		FragmentManager(FragmentActivity host)
		{
			this.host = host;
		}

		public IList<Fragment> Fragments
		{
			get { return added.ToList(); }
		}

		public FragmentTransaction BeginTransaction()
		{
			return new FragmentTransaction(this);
		}

		public Fragment FindFragmentByTag(string tag)
		{
			return added.LastOrDefault(f => f.Tag == tag);
		}

		public bool ExecutePendingTransactions()
		{
			Action[] run;
			lock (pending)
			{
				run = pending.ToArray();
				pending.Clear();
			}
			foreach (Action a in run)
				a();
			return run.Length > 0;
		}

		internal void Enqueue(Action ops)
		{
			lock (pending)
				pending.Add(ops);
			Android.App.ActivityThread.H.Post(() => ExecutePendingTransactions());
		}

		internal void Add(Fragment f, int containerViewId, string tag)
		{
			// This stub silently skips a fragment that is already added; the support library
			// throws IllegalStateException for it.
			if (added.Contains(f))
				return;
			f.manager = this;
			f.containerViewId = containerViewId;
			f.Tag = tag ?? f.Tag;
			added.Add(f);
			f.MoveTo(state, host);
		}

		internal void Remove(Fragment f)
		{
			if (!added.Remove(f))
				return;
			f.MoveTo(Fragment.State.Initial, host);
			f.manager = null;
		}

		internal void Replace(int containerViewId, Fragment f, string tag)
		{
			foreach (Fragment old in added.Where(x => x.containerViewId == containerViewId && x != f).ToList())
				Remove(old);
			Add(f, containerViewId, tag);
		}

		// The host activity moved to a new state: its fragments follow.
		internal void Dispatch(Fragment.State target)
		{
			state = target;
			foreach (Fragment f in added.ToList())
				f.MoveTo(target, host);
		}

		internal void DispatchDestroy()
		{
			ExecutePendingTransactions();
			Dispatch(Fragment.State.Initial);
			added.Clear();
		}

		// Where a fragment's view goes: the container it was given (a ViewPager's page), else the view with its
		// container id in the activity's layout.
		internal Android.Views.ViewGroup Container(Fragment f)
		{
			if (f.container != null)
				return f.container;
			return f.containerViewId != 0 ? host.FindViewById(f.containerViewId) as Android.Views.ViewGroup : null;
		}
	}

	public partial class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager manager;
		readonly List<Action> ops = new List<Action>();

		internal FragmentTransaction(FragmentManager manager)
		{
			this.manager = manager;
		}

		public FragmentTransaction Add(int containerViewId, Fragment fragment)
		{
			return Add(containerViewId, fragment, null);
		}

		public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
		{
			ops.Add(() => manager.Add(fragment, containerViewId, tag));
			return this;
		}

		public FragmentTransaction Add(Fragment fragment, string tag)
		{
			return Add(0, fragment, tag);
		}

		public FragmentTransaction Replace(int containerViewId, Fragment fragment)
		{
			return Replace(containerViewId, fragment, null);
		}

		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
		{
			ops.Add(() => manager.Replace(containerViewId, fragment, tag));
			return this;
		}

		public FragmentTransaction Remove(Fragment fragment)
		{
			ops.Add(() => manager.Remove(fragment));
			return this;
		}

		Action Ops()
		{
			Action[] run = ops.ToArray();
			return () =>
			{
				foreach (Action a in run)
					a();
			};
		}

		public int Commit()
		{
			manager.Enqueue(Ops());
			// This stub always returns 0; the support library returns the back stack entry id, or
			// a negative value when the transaction is not on the back stack.
			return 0;
		}

		public void CommitNow()
		{
			// This stub first runs every pending commit; the support library's CommitNow runs only
			// this transaction and leaves earlier commits pending.
			manager.ExecutePendingTransactions();
			Ops()();
		}
	}
}
