// Stand-in for Mono.Android's Android.Runtime.JNIEnv: Java strings and arrays for the binding classes. Each is a
// copy kept on the stand-in's Java side (Java.Interop.JniHandles) under a handle, as a JVM keeps its own copy.
using System;
using Java.Interop;

namespace Android.Runtime
{
	public static partial class JNIEnv
	{
		public static IntPtr NewString(string text)
		{
			return JniHandles.NewRef(text);
		}

		public static string GetString(IntPtr value, JniHandleOwnership transfer)
		{
			string s = JniHandles.Target(value) as string;
			if (transfer != JniHandleOwnership.DoNotTransfer)
				JniHandles.Delete(value);
			return s;
		}

		public static void DeleteLocalRef(IntPtr jobject)
		{
			JniHandles.Delete(jobject);
		}

		public static IntPtr NewArray<T>(T[] array)
		{
			return array == null ? IntPtr.Zero : JniHandles.NewRef(array.Clone());
		}

		public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			Array a = JniHandles.Target(array_ptr) as Array;
			if (transfer != JniHandleOwnership.DoNotTransfer)
				JniHandles.Delete(array_ptr);
			return (Array)a?.Clone();
		}

		public static void CopyArray(IntPtr src, Array dest)
		{
			if (JniHandles.Target(src) is Array a && dest != null)
				Array.Copy(a, dest, Math.Min(a.Length, dest.Length));
		}

		public static void CopyArray(Array src, IntPtr dest)
		{
			if (JniHandles.Target(dest) is Array a && src != null)
				Array.Copy(src, a, Math.Min(a.Length, src.Length));
		}
	}
}
