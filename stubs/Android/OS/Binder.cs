// Stand-in for Mono.Android's Android.OS.Binder and IBinder: what a bound service hands to its clients; within
// one process the client gets the service's own object.
using System;

namespace Android.OS
{
	public partial interface IBinder : Android.Runtime.IJavaObject
	{
	}

	public partial class Binder : Java.Lang.Object, IBinder
	{
		public Binder()
		{
		}

		protected Binder(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}
