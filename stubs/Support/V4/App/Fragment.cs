// Stand-in for Android.Support.V4.App (support library): fragments and the fragment activity. A fragment lives
// in its activity's FragmentManager and follows the activity's lifecycle: attached (OnAttach, OnCreate), its view
// made (OnCreateView, OnViewCreated, OnActivityCreated), started and resumed, then back down to OnDetach.
using System;
using Android.Content;
using Android.OS;

namespace Android.Support.V4.App
{
	public partial class Fragment : Java.Lang.Object
	{
		// How far the fragment is in its lifecycle.
		internal enum State
		{
			Initial,
			Created,
			ActivityCreated,
			Started,
			Resumed,
		}

		internal State state;
		internal FragmentManager manager;
		internal int containerViewId;
		internal Android.Views.ViewGroup container;
		FragmentActivity activity;

		public Fragment()
		{
		}

		protected Fragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public FragmentActivity Activity
		{
			get { return activity; }
		}

		public Context Context
		{
			get { return activity; }
		}

		public Android.Content.Res.Resources Resources
		{
			// This stub falls back to the application's resources for a detached fragment; the
			// support library throws IllegalStateException instead.
			get { return (activity ?? Android.App.Application.Context).Resources; }
		}

		public FragmentManager FragmentManager
		{
			get { return manager; }
		}

		public Bundle Arguments { get; set; }

		public string Tag { get; internal set; }

		public int Id
		{
			get { return containerViewId; }
		}

		/// <summary>
		/// This stub only stores the flag; in the support library it keeps the fragment and skips
		/// OnDestroy and OnCreate across activity recreation.
		/// </summary>
		public bool RetainInstance { get; set; }

		public Android.Views.View View { get; private set; }

		public bool IsResumed
		{
			get { return state == State.Resumed; }
		}

		public Fragment TargetFragment { get; private set; }

		public int TargetRequestCode { get; private set; }

		public void SetTargetFragment(Fragment fragment, int requestCode)
		{
			TargetFragment = fragment;
			TargetRequestCode = requestCode;
		}

		public string GetString(int resId)
		{
			return Resources.GetString(resId);
		}

		public void StartActivityForResult(Intent intent, int requestCode)
		{
			activity.StartActivityFromFragment(this, intent, requestCode);
		}

		// --- lifecycle, driven by the FragmentManager ---

		internal void MoveTo(State target, FragmentActivity host)
		{
			while (state < target)
			{
				switch (state)
				{
					case State.Initial:
						activity = host;
						OnAttach(host);
						// This stub always passes null saved state, so OnCreate and
						// OnActivityCreated never see a restored Bundle as they can after
						// recreation in the support library.
						OnCreate(null);
						state = State.Created;
						break;
					case State.Created:
						PerformCreateView();
						OnActivityCreated(null);
						state = State.ActivityCreated;
						break;
					case State.ActivityCreated:
						PerformStart();
						state = State.Started;
						break;
					case State.Started:
						OnResume();
						state = State.Resumed;
						break;
				}
			}
			while (state > target)
			{
				switch (state)
				{
					case State.Resumed:
						OnPause();
						state = State.Started;
						break;
					case State.Started:
						PerformStop();
						state = State.ActivityCreated;
						break;
					case State.ActivityCreated:
						PerformDestroyView();
						state = State.Created;
						break;
					case State.Created:
						OnDestroy();
						OnDetach();
						activity = null;
						state = State.Initial;
						break;
				}
			}
		}

		internal virtual void PerformStart()
		{
			OnStart();
		}

		internal virtual void PerformStop()
		{
			OnStop();
		}

		internal virtual void PerformDestroyView()
		{
			OnDestroyView();
			if (View != null)
				(View.Parent as Android.Views.ViewGroup)?.RemoveView(View);
			View = null;
		}

		internal virtual void PerformCreateView()
		{
			Android.Views.LayoutInflater inflater = activity.GetSystemService(Context.LayoutInflaterService) as Android.Views.LayoutInflater;
			Android.Views.ViewGroup parent = manager?.Container(this);
			View = OnCreateView(inflater, parent, null);
			if (View != null)
			{
				if (parent != null && View.Parent == null)
					parent.AddView(View);
				OnViewCreated(View, null);
			}
		}

		public virtual void OnAttach(Context context)
		{
		}

		public virtual void OnCreate(Bundle savedInstanceState)
		{
		}

		public virtual Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			return null;
		}

		public virtual void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
		{
		}

		public virtual void OnActivityCreated(Bundle savedInstanceState)
		{
		}

		public virtual void OnStart()
		{
		}

		public virtual void OnResume()
		{
		}

		public virtual void OnPause()
		{
		}

		public virtual void OnStop()
		{
		}

		public virtual void OnDestroyView()
		{
		}

		public virtual void OnDestroy()
		{
		}

		public virtual void OnDetach()
		{
		}

		public virtual void OnSaveInstanceState(Bundle outState)
		{
		}

		public virtual void OnActivityResult(int requestCode, int resultCode, Intent data)
		{
		}
	}
}
