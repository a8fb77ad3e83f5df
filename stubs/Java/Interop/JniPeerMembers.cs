// Stand-in for Java.Interop's JniPeerMembers, JniInstanceMethods, JniType, JniObjectReference and
// JniArgumentValue: what the generated binding classes (Net.Pelvotec.Gamdx.MusicPlayer, Mxdrvg) call to create
// their Java-side object and to call its methods. Here the Java side is the stand-in's (see JniHandles).
using System;
using System.Runtime.InteropServices;

namespace Java.Interop
{
	public partial class JniPeerMembers
	{
		public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType(jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods(this);
		}

		public string JniPeerTypeName { get; }

		public Type ManagedPeerType { get; }

		public JniType JniPeerType { get; }

		public JniInstanceMethods InstanceMethods { get; }
	}

	public partial class JniType
	{
		public JniType(string classname)
		{
			Name = classname;
			// Any name gets a handle here; Java.Interop looks the class up and throws when it is
			// not found.
			PeerReference = new JniObjectReference(JniHandles.NewRef(this));
		}

		public string Name { get; }

		public JniObjectReference PeerReference { get; }
	}

	public partial struct JniObjectReference
	{
		public JniObjectReference(IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }

		public bool IsValid
		{
			get { return Handle != IntPtr.Zero; }
		}
	}

	[StructLayout(LayoutKind.Explicit)]
	public partial struct JniArgumentValue
	{
		[FieldOffset(0)] internal bool z;
		[FieldOffset(0)] internal sbyte b;
		[FieldOffset(0)] internal char c;
		[FieldOffset(0)] internal short s;
		[FieldOffset(0)] internal int i;
		[FieldOffset(0)] internal long j;
		[FieldOffset(0)] internal float f;
		[FieldOffset(0)] internal double d;
		[FieldOffset(0)] internal IntPtr l;

		public JniArgumentValue(bool value) : this() { z = value; }
		public JniArgumentValue(sbyte value) : this() { b = value; }
		public JniArgumentValue(char value) : this() { c = value; }
		public JniArgumentValue(short value) : this() { s = value; }
		public JniArgumentValue(int value) : this() { i = value; }
		public JniArgumentValue(long value) : this() { j = value; }
		public JniArgumentValue(float value) : this() { f = value; }
		public JniArgumentValue(double value) : this() { d = value; }
		public JniArgumentValue(IntPtr value) : this() { l = value; }
		public JniArgumentValue(JniObjectReference value) : this() { l = value.Handle; }
	}

	public partial class JniInstanceMethods
	{
		readonly JniPeerMembers members;

		internal JniInstanceMethods(JniPeerMembers members)
		{
			this.members = members;
		}

		// Creates the Java-side object: an instance of the stand-in class that answers for the Java class.
		public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
		{
			Type type = JniHandles.JavaClass(members.JniPeerTypeName);
			if (type == null)
				throw new global::Java.Lang.NoClassDefFoundError(members.JniPeerTypeName);
			object[] args = JniHandles.Arguments(constructorSignature, parameters);
			object target = Activator.CreateInstance(type, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
				| System.Reflection.BindingFlags.NonPublic, null, args, null);
			return new JniObjectReference(JniHandles.NewRef(target));
		}

		/// <summary>
		/// Does nothing here, since StartCreateInstance builds the whole object; in Java.Interop,
		/// Start may only allocate it and Finish then runs the Java constructor.
		/// </summary>
		public unsafe void FinishCreateInstance(string constructorSignature, global::Java.Lang.Object self, JniArgumentValue* parameters)
		{
		}

		static unsafe object Invoke(string encodedMember, global::Java.Lang.Object self, JniArgumentValue* parameters)
		{
			int dot = encodedMember.IndexOf(".(");
			string name = encodedMember.Substring(0, dot);
			string signature = encodedMember.Substring(dot + 1);
			object target = JniHandles.Target(self.Handle);
			return JniHandles.Call(target, name, signature, JniHandles.Arguments(signature, parameters));
		}

		public unsafe void InvokeVirtualVoidMethod(string encodedMember, global::Java.Lang.Object self, JniArgumentValue* parameters)
		{
			Invoke(encodedMember, self, parameters);
		}

		public unsafe bool InvokeVirtualBooleanMethod(string encodedMember, global::Java.Lang.Object self, JniArgumentValue* parameters)
		{
			return (bool)Invoke(encodedMember, self, parameters);
		}

		public unsafe int InvokeVirtualInt32Method(string encodedMember, global::Java.Lang.Object self, JniArgumentValue* parameters)
		{
			return (int)Invoke(encodedMember, self, parameters);
		}

		public unsafe JniObjectReference InvokeVirtualObjectMethod(string encodedMember, global::Java.Lang.Object self, JniArgumentValue* parameters)
		{
			return new JniObjectReference(JniHandles.NewRef(Invoke(encodedMember, self, parameters)));
		}
	}
}
