// Stand-in for Mono.Android's Android.OS.AsyncTask: RunInBackground on a thread-pool thread; OnPreExecute on
// the caller; OnProgressUpdate and OnPostExecute (or OnCancelled) posted to the main loop (see Looper).
using System.Threading.Tasks;

namespace Android.OS
{
	public abstract partial class AsyncTask : Java.Lang.Object
	{
		internal static readonly Handler H = new Handler();
		volatile bool cancelled;

		public bool IsCancelled
		{
			get { return cancelled; }
		}

		/// <summary>
		/// This always returns true and ignores mayInterruptIfRunning, whereas Android returns
		/// false for a task that has already finished or been cancelled.
		/// </summary>
		public bool Cancel(bool mayInterruptIfRunning)
		{
			cancelled = true;
			return true;
		}
	}

	public abstract partial class AsyncTask<TParams, TProgress, TResult> : AsyncTask
	{
		public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params)
		{
			OnPreExecute();
			Task.Run(() =>
			{
				TResult result = RunInBackground(@params);
				H.Post(() =>
				{
					if (IsCancelled)
						OnCancelled();
					else
						OnPostExecute(result);
				});
			});
			return this;
		}

		protected abstract TResult RunInBackground(params TParams[] @params);

		protected virtual void OnPreExecute()
		{
		}

		protected virtual void OnPostExecute(TResult result)
		{
		}

		protected virtual void OnProgressUpdate(params TProgress[] values)
		{
		}

		protected virtual void OnCancelled()
		{
		}

		protected void PublishProgress(params TProgress[] values)
		{
			if (!IsCancelled)
				H.Post(() => OnProgressUpdate(values));
		}
	}
}
