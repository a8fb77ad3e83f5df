// The stand-in's JNI: there is no Java VM, so the Java side lives in managed memory. A handle (the IntPtr that
// stands for a Java reference) maps to the Java-side object behind it (a string, an array, a stand-in Java
// class such as the MDX driver in stubs/Gamdx) and to its managed peer, if it has one. An object made in C#
// is its own Java-side object. Calls into the Java side go by method name and JNI signature.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Java.Interop
{
	// Marks a stand-in class that is the Java side of a binding class: the Java class name it answers for.
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class JavaClassAttribute : Attribute
	{
		public JavaClassAttribute(string jniName)
		{
			JniName = jniName;
		}

		public string JniName { get; }
	}

	internal static class JniHandles
	{
		sealed class Entry
		{
			public object Target;
			public WeakReference<global::Java.Lang.Object> Peer;
		}

		static readonly Dictionary<IntPtr, Entry> entries = new Dictionary<IntPtr, Entry>();
		static long last = 0x10000;

		static IntPtr Add(Entry e)
		{
			lock (entries)
			{
				IntPtr h = new IntPtr(++last);
				entries[h] = e;
				return h;
			}
		}

		static Entry Find(IntPtr h)
		{
			lock (entries)
			{
				return h != IntPtr.Zero && entries.TryGetValue(h, out Entry e) ? e : null;
			}
		}

		// A new reference to a Java-side object (null gives IntPtr.Zero).
		public static IntPtr NewRef(object target)
		{
			if (target == null)
				return IntPtr.Zero;
			return Add(new Entry { Target = target });
		}

		// A new handle for an object made in C#, which is its own Java-side object.
		public static IntPtr NewPeer(global::Java.Lang.Object peer)
		{
			return Add(new Entry { Peer = new WeakReference<global::Java.Lang.Object>(peer) });
		}

		// A new handle with nothing behind it yet: the object constructed with it becomes its peer.
		public static IntPtr NewSlot()
		{
			return Add(new Entry());
		}

		public static void Bind(IntPtr h, global::Java.Lang.Object peer)
		{
			Entry e = Find(h);
			if (e != null)
				e.Peer = new WeakReference<global::Java.Lang.Object>(peer);
		}

		public static void Delete(IntPtr h)
		{
			lock (entries)
				entries.Remove(h);
		}

		// Drops the handle of a peer that is disposed or collected.
		public static void Release(IntPtr h, global::Java.Lang.Object peer)
		{
			lock (entries)
			{
				if (h != IntPtr.Zero && entries.TryGetValue(h, out Entry e) && e.Peer != null
					&& (!e.Peer.TryGetTarget(out global::Java.Lang.Object p) || p == peer))
					entries.Remove(h);
			}
		}

		public static global::Java.Lang.Object Peer(IntPtr h)
		{
			Entry e = Find(h);
			return e != null && e.Peer != null && e.Peer.TryGetTarget(out global::Java.Lang.Object p) ? p : null;
		}

		// The Java-side object behind a handle.
		public static object Target(IntPtr h)
		{
			Entry e = Find(h);
			if (e == null)
				return null;
			return e.Target ?? Peer(h);
		}

		public static object GetObject(IntPtr h, global::Android.Runtime.JniHandleOwnership transfer, Type type)
		{
			object target = Target(h);
			if (target == null)
				return null;
			global::Java.Lang.Object peer = Peer(h);
			object result = type.IsInstanceOfType(peer) ? peer : type.IsInstanceOfType(target) ? target : null;
			if (result == null && peer == null)
			{
				// A Java-side object with no managed peer yet: the binding class becomes its peer.
				ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
					new[] { typeof(IntPtr), typeof(global::Android.Runtime.JniHandleOwnership) }, null);
				if (ctor != null && !type.IsAbstract)
					return ctor.Invoke(new object[] { h, global::Android.Runtime.JniHandleOwnership.DoNotTransfer });
			}
			if (transfer == global::Android.Runtime.JniHandleOwnership.TransferLocalRef && peer == null)
				Delete(h);
			return result;
		}

		// The stand-in class that is the Java side of the given Java class name.
		public static Type JavaClass(string jniName)
		{
			return typeof(JniHandles).Assembly.GetTypes().FirstOrDefault(t =>
				t.GetCustomAttribute<JavaClassAttribute>()?.JniName == jniName);
		}

		// The values of JNI arguments, read by the parameter types of the signature "(...)R".
		public static unsafe object[] Arguments(string signature, JniArgumentValue* args)
		{
			List<object> list = new List<object>();
			int i = signature.IndexOf('(') + 1;
			int n = 0;
			while (signature[i] != ')')
			{
				int start = i;
				while (signature[i] == '[')
					i++;
				if (signature[i] == 'L')
					i = signature.IndexOf(';', i);
				string type = signature.Substring(start, i - start + 1);
				i++;
				JniArgumentValue a = args[n++];
				switch (type)
				{
					case "Z": list.Add(a.z); break;
					case "B": list.Add(a.b); break;
					case "C": list.Add(a.c); break;
					case "S": list.Add(a.s); break;
					case "I": list.Add(a.i); break;
					case "J": list.Add(a.j); break;
					case "F": list.Add(a.f); break;
					case "D": list.Add(a.d); break;
					default: list.Add(Target(a.l)); break;
				}
			}
			return list.ToArray();
		}

		// Java calling a method of a Java-side object: a managed peer by the [Register] name and signature of
		// its methods (or of the interfaces it implements), a stand-in Java class by the method's Java name.
		public static object Call(object target, string name, string signature, params object[] args)
		{
			if (target == null)
				throw new global::Java.Lang.NullPointerException();
			MethodInfo method = null;
			Type type = target.GetType();
			if (target is global::Java.Lang.Object)
			{
				IEnumerable<MethodInfo> candidates = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Concat(type.GetInterfaces().SelectMany(x => x.GetMethods()));
				method = candidates.FirstOrDefault(m => m.GetCustomAttributes<global::Android.Runtime.RegisterAttribute>()
					.Any(r => r.Name == name && r.Signature == signature));
			}
			if (method == null)
				method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
			if (method == null)
				throw new global::Java.Lang.NoSuchMethodError(type.FullName + "." + name + signature);
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}
	}
}
