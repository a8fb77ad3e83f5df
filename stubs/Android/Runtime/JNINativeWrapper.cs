// Stand-in for Mono.Android's Android.Runtime.JNINativeWrapper: wraps the binding classes' callbacks for Java.
// There is no Java VM calling them here, so the delegate is handed back as it is.
using System;

namespace Android.Runtime
{
	public static partial class JNINativeWrapper
	{
		public static Delegate CreateDelegate(Delegate dlg)
		{
			return dlg;
		}
	}
}
