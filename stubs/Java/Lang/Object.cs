// Stand-in for Mono.Android's Java.Lang.Object: the root of every Java-side class the app uses or extends.
// Each object has a handle (the IntPtr that stands for its Java reference); the handle table of the stand-in
// (Java.Interop.JniHandles) maps it back to the managed peer and to the Java-side object behind it.
using System;

namespace Java.Lang
{
	public partial class Object : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		IntPtr handle;

		// An object made in C#: its own Java-side object, under a new handle.
		public Object()
		{
			handle = global::Java.Interop.JniHandles.NewPeer(this);
		}

		// An object made for an existing Java reference; IntPtr.Zero leaves it without one (a binding class then
		// creates its Java-side object and calls SetHandle).
		public Object(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle(handle, transfer);
		}

		~Object()
		{
			global::Java.Interop.JniHandles.Release(handle, this);
		}

		public IntPtr Handle
		{
			get { return handle; }
		}

		public virtual global::Java.Interop.JniPeerMembers JniPeerMembers
		{
			get { return null; }
		}

		protected virtual IntPtr ThresholdClass
		{
			get { return IntPtr.Zero; }
		}

		protected virtual Type ThresholdType
		{
			get { return GetType(); }
		}

		public Class Class
		{
			get { return Class.For(GetType()); }
		}

		protected void SetHandle(IntPtr value, global::Android.Runtime.JniHandleOwnership transfer)
		{
			handle = value;
			global::Java.Interop.JniHandles.Bind(value, this);
		}

		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) where T : class
		{
			return GetObject<T>(handle, transfer);
		}

		public static T GetObject<T>(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) where T : class
		{
			return global::Java.Interop.JniHandles.GetObject(handle, transfer, typeof(T)) as T;
		}

		public void Dispose()
		{
			Dispose(true);
			global::Java.Interop.JniHandles.Release(handle, this);
			handle = IntPtr.Zero;
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing) { }

		public static implicit operator Object(string value)
		{
			return value == null ? null : new String(value);
		}

		public static implicit operator Object(int value)
		{
			return new Integer(value);
		}

		public static implicit operator Object(bool value)
		{
			return new Boolean(value);
		}

		public static implicit operator Object(long value)
		{
			return new Long(value);
		}

		public static explicit operator string(Object value)
		{
			return value?.ToString();
		}

		// As Convert.ToInt32: no object (a view's Tag not set yet) is 0.
		public static explicit operator int(Object value)
		{
			return value == null ? 0 : value is Integer i ? i.IntValue() : int.Parse(value.ToString());
		}

		public static explicit operator long(Object value)
		{
			return value is Long l ? l.LongValue() : value is Integer i ? i.IntValue() : long.Parse(value.ToString());
		}

		public static explicit operator bool(Object value)
		{
			return value is Boolean b ? b.BooleanValue() : bool.Parse(value.ToString());
		}

		// A Java array handed over as an object (the result of Method.Invoke, which the stand-in never gives).
		public static explicit operator Object[](Object value)
		{
			return value == null ? null : throw new InvalidCastException();
		}
	}
}
