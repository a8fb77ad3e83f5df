// Stand-in for Mono.Android's Java.Lang.Throwable and the exceptions and errors the stand-in throws or the app
// catches: managed exceptions, as in Xamarin.
using System;

namespace Java.Lang
{
	public partial class Throwable : System.Exception, global::Android.Runtime.IJavaObject
	{
		public Throwable() { }

		public Throwable(string message) : base(message) { }

		public IntPtr Handle
		{
			// This stub always gives IntPtr.Zero; in Xamarin.Android a Throwable is bound to a
			// Java exception object with a real handle.
			get { return IntPtr.Zero; }
		}

		public void Dispose() { }
	}

	public partial class Exception : Throwable
	{
		public Exception() { }

		public Exception(string message) : base(message) { }
	}

	public partial class RuntimeException : Exception
	{
		public RuntimeException() { }

		public RuntimeException(string message) : base(message) { }
	}

	public partial class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException() { }

		public IllegalArgumentException(string message) : base(message) { }
	}

	public partial class NullPointerException : RuntimeException
	{
		public NullPointerException() { }

		public NullPointerException(string message) : base(message) { }
	}

	public partial class NoSuchMethodException : Exception
	{
		public NoSuchMethodException() { }

		public NoSuchMethodException(string message) : base(message) { }
	}

	public partial class Error : Throwable
	{
		public Error() { }

		public Error(string message) : base(message) { }
	}

	public partial class NoSuchMethodError : Error
	{
		public NoSuchMethodError(string message) : base(message) { }
	}

	public partial class NoClassDefFoundError : Error
	{
		public NoClassDefFoundError(string message) : base(message) { }
	}
}
