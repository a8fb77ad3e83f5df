// Stand-in for Mono.Android's Android.App.Application: the app's process-wide object, created and started by
// Host.Start (see Host.cs).
using System;

namespace Android.App
{
	public partial class Application : Android.Content.ContextWrapper
	{
		public Application()
		{
		}

		protected Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		// The process's context: the Application.
		public static Android.Content.Context Context
		{
			get { return ActivityThread.Application; }
		}

		public virtual void OnCreate()
		{
		}

		public virtual void OnTerminate()
		{
		}
	}
}
