// Stand-in for Mono.Android's Android.Runtime.IJavaObject: an object with a Java-side peer.
using System;

namespace Android.Runtime
{
	public partial interface IJavaObject : global::System.IDisposable
	{
		IntPtr Handle { get; }
	}
}
