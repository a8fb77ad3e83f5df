// Stand-in for Android.Support.V4.App.FragmentActivity: an activity with a FragmentManager; its fragments follow
// its lifecycle, and results of activities a fragment starts go back to that fragment.
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
	public partial class FragmentActivity : Android.App.Activity
	{
		FragmentManager fragments;
		readonly Dictionary<int, Fragment> requests = new Dictionary<int, Fragment>();

		public FragmentManager SupportFragmentManager
		{
			get { return fragments ?? (fragments = FragmentManager.For(this)); }
		}

		internal void StartActivityFromFragment(Fragment fragment, Intent intent, int requestCode)
		{
			// This stub keys the fragment by the plain request code; the support library encodes
			// the fragment's index in the upper 16 bits of the code.
			if (requestCode >= 0)
				requests[requestCode] = fragment;
			StartActivityForResult(intent, requestCode);
		}

		internal override void DeliverResult(int code, Result result, Intent data)
		{
			if (requests.TryGetValue(code, out Fragment f))
			{
				requests.Remove(code);
				f.OnActivityResult(code, (int)result, data);
				return;
			}
			base.DeliverResult(code, result, data);
		}

		internal override void PerformCreate()
		{
			base.PerformCreate();
			SupportFragmentManager.Dispatch(Fragment.State.ActivityCreated);
		}

		internal override void PerformStart()
		{
			base.PerformStart();
			SupportFragmentManager.ExecutePendingTransactions();
			SupportFragmentManager.Dispatch(Fragment.State.Started);
		}

		internal override void PerformResume()
		{
			base.PerformResume();
			SupportFragmentManager.Dispatch(Fragment.State.Resumed);
			OnResumeFragments();
		}

		internal override void PerformPause()
		{
			SupportFragmentManager.Dispatch(Fragment.State.Started);
			base.PerformPause();
		}

		internal override void PerformStop()
		{
			SupportFragmentManager.Dispatch(Fragment.State.ActivityCreated);
			base.PerformStop();
		}

		internal override void PerformDestroy()
		{
			SupportFragmentManager.DispatchDestroy();
			base.PerformDestroy();
		}

		protected virtual void OnResumeFragments()
		{
		}
	}
}
