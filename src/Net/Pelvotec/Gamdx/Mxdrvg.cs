/*
 * Wraps the Java class net/pelvotec/gamdx/Mxdrvg in a managed peer so C# code can drive it through
 * JNI: constructing it, reading and setting player state, loading MDX files, attaching audio
 * tracks and a monitor timer, and registering event listeners. Each bound property and method
 * packs its arguments into JNI values, turns strings and byte arrays into Java objects, and calls
 * the Java method with the same name and signature through the one static _members table that all
 * instances share. In the other direction, each bound member has a static n_ callback and a
 * handler that builds and caches a delegate for it, so Java can call into managed subclasses that
 * override these virtual members. No player state is kept on the managed side: every property read
 * or method call crosses into Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Net.Pelvotec.Gamdx {

	/// <summary>
	/// Maps this class to the existing Java class net/pelvotec/gamdx/Mxdrvg. DoNotGenerateAcw=true
	/// tells the Android build not to emit a Java callable wrapper for it, because that Java class
	/// is supplied elsewhere. Overrides of the virtual members below are reached from Java only
	/// through the handlers named in their Register attributes.
	/// </summary>
	[global::Android.Runtime.Register ("net/pelvotec/gamdx/Mxdrvg", DoNotGenerateAcw=true)]
	public class Mxdrvg : global::Java.Lang.Object, global::Net.Pelvotec.Ndk.Natives.IEventListener {

		/// <summary>
		/// Raw JNI class reference taken from the peer type held by _members. Each read returns the
		/// same handle and does not create a new reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object the member table it uses for method lookups and instance
		/// creation. Because that table is static and shared, a method ID that one instance has
		/// looked up is reused by every other instance.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the runtime which Java class and managed type this
		/// wrapper declares. The InvokeVirtual calls compare the object's runtime type against it.
		/// They make an ordinary virtual Java call when the object is exactly Mxdrvg. For a managed
		/// subclass they call Mxdrvg's Java implementation non-virtually, so an override that calls
		/// base does not loop back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed half of the threshold pair; it must name the same type that _members was
		/// created with.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, such as the object behind
		/// a callback below. transfer decides whether the wrapper takes over javaReference or
		/// leaves it with the caller. No Java object is created here.
		/// </summary>
		protected Mxdrvg (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/constructor[@name='Mxdrvg' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register (".ctor", "(IIII)V", "")]
		public unsafe Mxdrvg (int samprate, int fastmode, int mdxbufsize, int pdxbufsize) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound to this peer, as when Java
			// constructed the object and the runtime is building its managed side. The constructor
			// then skips making a second Java instance.
			if (Handle != IntPtr.Zero)
				return;


			// JNI constructor signature: four int parameters and a void result. It must match the
			// Java constructor exactly, or the lookup fails.
			const string __id = "(IIII)V";
			try {
				// The arguments live on the stack only while this constructor runs. They are
				// passed in declaration order: samprate, fastmode, mdxbufsize, pdxbufsize.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (samprate);
				__args [1] = new JniArgumentValue (fastmode);
				__args [2] = new JniArgumentValue (mdxbufsize);
				__args [3] = new JniArgumentValue (pdxbufsize);
				// Passing GetType() rather than typeof(Mxdrvg) lets a managed subclass get an
				// instance of its own Java type. StartCreateInstance returns a local reference to
				// the new object.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				// Binds the new Java object to this peer and makes the peer own the reference
				// instead of the local frame. This comes before FinishCreateInstance, so any Java
				// code run during construction can already find the managed peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same signature and the same argument block. That
				// block is still valid because it sits in this method's stack frame.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the getChannelMask callback. It stays null until Java first asks for
		/// the handler and is reused after that.
		/// </summary>
		static Delegate cb_getChannelMask;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the getter's Register attribute. The runtime finds it by
		/// that name when it registers native methods for a managed subclass, so no C# code calls
		/// it directly.
		/// </summary>
		static Delegate GetGetChannelMaskHandler ()
		{
			// Built lazily. JNINativeWrapper.CreateDelegate wraps n_GetChannelMask in a delegate
			// that Java can call, with the runtime's handling for exceptions thrown in managed
			// code.
			if (cb_getChannelMask == null)
				cb_getChannelMask = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetChannelMask);
			return cb_getChannelMask;
		}

		/// <summary>
		/// Entry point when Java calls getChannelMask on an object whose managed type overrides
		/// ChannelMask. jnienv is the calling thread's JNI environment and native__this is the Java
		/// object.
		/// </summary>
		static int n_GetChannelMask (IntPtr jnienv, IntPtr native__this)
		{
			// Finds or creates the managed peer for the Java object without taking ownership of
			// native__this, which belongs to the JNI caller. The virtual ChannelMask then reaches
			// the override.
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ChannelMask;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same caching pattern for the setter callback. Its delegate type carries the extra int
		/// argument.
		/// </summary>
		static Delegate cb_setChannelMask_I;
#pragma warning disable 0169
		static Delegate GetSetChannelMask_IHandler ()
		{
			if (cb_setChannelMask_I == null)
				cb_setChannelMask_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetChannelMask_I);
			return cb_setChannelMask_I;
		}

		/// <summary>
		/// Java passes the new mask as an int. Assigning it through the virtual setter lets an
		/// override see the value.
		/// </summary>
		static void n_SetChannelMask_I (IntPtr jnienv, IntPtr native__this, int mask)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ChannelMask = mask;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='getChannelMask' and count(parameter)=0]"
		public virtual unsafe int ChannelMask {
			// The third Register argument names the handler above. The Java method is
			// getChannelMask with signature ()I: no parameters and an int result.
			[Register ("getChannelMask", "()I", "GetGetChannelMaskHandler")]
			get {
				// Lookup key in the form name.signature. _members caches the method ID under this
				// exact string, so it must match the Java declaration.
				const string __id = "getChannelMask.()I";
				try {
					// The argument pointer is null because the Java getter takes no parameters.
					// Each read is a new JNI call; nothing is cached on the managed side.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// The Java setter setChannelMask takes one int and returns void, as the (I)V signature
			// says.
			[Register ("setChannelMask", "(I)V", "GetSetChannelMask_IHandler")]
			set {
				const string __id = "setChannelMask.(I)V";
				try {
					// One-slot stack buffer that carries the new value into the call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Duration has only a getter, so only the read callback and its cached delegate exist.
		/// </summary>
		static Delegate cb_getDuration;
#pragma warning disable 0169
		static Delegate GetGetDurationHandler ()
		{
			if (cb_getDuration == null)
				cb_getDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetDuration);
			return cb_getDuration;
		}

		/// <summary>
		/// Java enters here for getDuration on a subclass instance; the int the override returns
		/// goes straight back to Java.
		/// </summary>
		static int n_GetDuration (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Duration;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='getDuration' and count(parameter)=0]"
		public virtual unsafe int Duration {
			// Bound to Java getDuration, signature ()I.
			[Register ("getDuration", "()I", "GetGetDurationHandler")]
			get {
				const string __id = "getDuration.()I";
				try {
					// Returns the Java int unchanged; no unit conversion is done on the managed
					// side.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// The getFileType callback returns a Java string, so its delegate's result type is IntPtr
		/// rather than string.
		/// </summary>
		static Delegate cb_getFileType;
#pragma warning disable 0169
		static Delegate GetGetFileTypeHandler ()
		{
			if (cb_getFileType == null)
				cb_getFileType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFileType);
			return cb_getFileType;
		}

		static IntPtr n_GetFileType (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the override's managed string into a new Java string reference, which becomes
			// the return value handed to Java.
			return JNIEnv.NewString (__this.FileType);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='getFileType' and count(parameter)=0]"
		public virtual unsafe string FileType {
			[Register ("getFileType", "()Ljava/lang/String;", "GetGetFileTypeHandler")]
			get {
				// Signature ()Ljava/lang/String;: no parameters and a java.lang.String result.
				const string __id = "getFileType.()Ljava/lang/String;";
				try {
					// The object result comes back as a local reference that still has to be
					// converted and released.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets GetString take over that local reference and delete it
					// after copying the characters into a managed string, so repeated reads do not
					// pile up JNI references.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the getPause callback delegate, built on first request.
		/// </summary>
		static Delegate cb_getPause;
#pragma warning disable 0169
		static Delegate GetGetPauseHandler ()
		{
			if (cb_getPause == null)
				cb_getPause = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetPause);
			return cb_getPause;
		}

		/// <summary>
		/// Java booleans arrive as bool in this delegate signature, so no conversion step is needed
		/// before calling the override.
		/// </summary>
		static bool n_GetPause (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Pause;
		}
#pragma warning restore 0169

		static Delegate cb_setPause_Z;
#pragma warning disable 0169
		static Delegate GetSetPause_ZHandler ()
		{
			if (cb_setPause_Z == null)
				cb_setPause_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPause_Z);
			return cb_setPause_Z;
		}

		/// <summary>
		/// Carries the boolean from Java setPause into the virtual setter, so a subclass override
		/// receives it.
		/// </summary>
		static void n_SetPause_Z (IntPtr jnienv, IntPtr native__this, bool f)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Pause = f;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='getPause' and count(parameter)=0]"
		public virtual unsafe bool Pause {
			// getPause with signature ()Z, where Z is the JNI code for boolean.
			[Register ("getPause", "()Z", "GetGetPauseHandler")]
			get {
				const string __id = "getPause.()Z";
				try {
					// InvokeVirtualBooleanMethod turns the Java boolean result into a C# bool.
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// setPause takes one boolean and returns nothing, as the (Z)V signature says.
			[Register ("setPause", "(Z)V", "GetSetPause_ZHandler")]
			set {
				const string __id = "setPause.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The bool is wrapped as a JNI boolean argument in a one-slot buffer.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the getPlay callback delegate; it has the same shape as the Pause pair above.
		/// </summary>
		static Delegate cb_getPlay;
#pragma warning disable 0169
		static Delegate GetGetPlayHandler ()
		{
			if (cb_getPlay == null)
				cb_getPlay = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetPlay);
			return cb_getPlay;
		}

		static bool n_GetPlay (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Play;
		}
#pragma warning restore 0169

		static Delegate cb_setPlay_Z;
#pragma warning disable 0169
		static Delegate GetSetPlay_ZHandler ()
		{
			if (cb_setPlay_Z == null)
				cb_setPlay_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPlay_Z);
			return cb_setPlay_Z;
		}

		/// <summary>
		/// Routes Java setPlay calls to the managed setter of a subclass instance.
		/// </summary>
		static void n_SetPlay_Z (IntPtr jnienv, IntPtr native__this, bool f)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Play = f;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='getPlay' and count(parameter)=0]"
		public virtual unsafe bool Play {
			// getPlay, signature ()Z.
			[Register ("getPlay", "()Z", "GetGetPlayHandler")]
			get {
				const string __id = "getPlay.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// setPlay, signature (Z)V; each assignment to Play is one JNI call.
			[Register ("setPlay", "(Z)V", "GetSetPlay_ZHandler")]
			set {
				const string __id = "setPlay.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// PlayAt has only a read side here. Writing a play position, together with loop and
		/// fadeout values, goes through SetPlayAt, which takes three ints.
		/// </summary>
		static Delegate cb_getPlayAt;
#pragma warning disable 0169
		static Delegate GetGetPlayAtHandler ()
		{
			if (cb_getPlayAt == null)
				cb_getPlayAt = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPlayAt);
			return cb_getPlayAt;
		}

		static int n_GetPlayAt (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PlayAt;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='getPlayAt' and count(parameter)=0]"
		public virtual unsafe int PlayAt {
			// getPlayAt, signature ()I; the int is returned exactly as Java gives it.
			[Register ("getPlayAt", "()I", "GetGetPlayAtHandler")]
			get {
				const string __id = "getPlayAt.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the getTerminated callback delegate; Terminated has no setter, so there is no
		/// write callback.
		/// </summary>
		static Delegate cb_getTerminated;
#pragma warning disable 0169
		static Delegate GetGetTerminatedHandler ()
		{
			if (cb_getTerminated == null)
				cb_getTerminated = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetTerminated);
			return cb_getTerminated;
		}

		static bool n_GetTerminated (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Terminated;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='getTerminated' and count(parameter)=0]"
		public virtual unsafe bool Terminated {
			// getTerminated, signature ()Z.
			[Register ("getTerminated", "()Z", "GetGetTerminatedHandler")]
			get {
				const string __id = "getTerminated.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the getTitle callback, which returns a Java string like getFileType.
		/// </summary>
		static Delegate cb_getTitle;
#pragma warning disable 0169
		static Delegate GetGetTitleHandler ()
		{
			if (cb_getTitle == null)
				cb_getTitle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTitle);
			return cb_getTitle;
		}

		static IntPtr n_GetTitle (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's managed string goes back to Java as a new string reference.
			return JNIEnv.NewString (__this.Title);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='getTitle' and count(parameter)=0]"
		public virtual unsafe string Title {
			[Register ("getTitle", "()Ljava/lang/String;", "GetGetTitleHandler")]
			get {
				const string __id = "getTitle.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString takes ownership of the returned local reference and releases it,
					// so each read of Title builds a new managed string.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the getTotalVolume callback delegate.
		/// </summary>
		static Delegate cb_getTotalVolume;
#pragma warning disable 0169
		static Delegate GetGetTotalVolumeHandler ()
		{
			if (cb_getTotalVolume == null)
				cb_getTotalVolume = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTotalVolume);
			return cb_getTotalVolume;
		}

		static int n_GetTotalVolume (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TotalVolume;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cache for the setTotalVolume callback; its delegate carries one int.
		/// </summary>
		static Delegate cb_setTotalVolume_I;
#pragma warning disable 0169
		static Delegate GetSetTotalVolume_IHandler ()
		{
			if (cb_setTotalVolume_I == null)
				cb_setTotalVolume_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTotalVolume_I);
			return cb_setTotalVolume_I;
		}

		/// <summary>
		/// vol from Java is assigned through the virtual setter so an override can intercept it.
		/// </summary>
		static void n_SetTotalVolume_I (IntPtr jnienv, IntPtr native__this, int vol)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TotalVolume = vol;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='getTotalVolume' and count(parameter)=0]"
		public virtual unsafe int TotalVolume {
			// getTotalVolume, signature ()I.
			[Register ("getTotalVolume", "()I", "GetGetTotalVolumeHandler")]
			get {
				const string __id = "getTotalVolume.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// setTotalVolume takes an int, signature (I)V. SetVolume further down is a separate
			// Java method that takes a float.
			[Register ("setTotalVolume", "(I)V", "GetSetTotalVolume_IHandler")]
			set {
				const string __id = "setTotalVolume.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cache for the CurrentPosition callback delegate.
		/// </summary>
		static Delegate cb_CurrentPosition;
#pragma warning disable 0169
		static Delegate GetCurrentPositionHandler ()
		{
			if (cb_CurrentPosition == null)
				cb_CurrentPosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_CurrentPosition);
			return cb_CurrentPosition;
		}

		/// <summary>
		/// Java calls this for CurrentPosition on a subclass instance and gets back the override's
		/// int.
		/// </summary>
		static int n_CurrentPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CurrentPosition ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='CurrentPosition' and count(parameter)=0]"
		[Register ("CurrentPosition", "()I", "GetCurrentPositionHandler")]
		public virtual unsafe int CurrentPosition ()
		{
			// The Java method name starts with a capital C, so the id uses CurrentPosition
			// directly rather than a get-prefixed name. It is bound as a method, not a property.
			const string __id = "CurrentPosition.()I";
			try {
				// Each call asks Java again; the position is never stored on the managed side.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cache for the SeekTo callback, whose delegate takes one int position.
		/// </summary>
		static Delegate cb_SeekTo_I;
#pragma warning disable 0169
		static Delegate GetSeekTo_IHandler ()
		{
			if (cb_SeekTo_I == null)
				cb_SeekTo_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SeekTo_I);
			return cb_SeekTo_I;
		}

		/// <summary>
		/// pos arrives as a plain int and is passed unchanged to the virtual SeekTo.
		/// </summary>
		static void n_SeekTo_I (IntPtr jnienv, IntPtr native__this, int pos)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SeekTo (pos);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='SeekTo' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("SeekTo", "(I)V", "GetSeekTo_IHandler")]
		public virtual unsafe void SeekTo (int pos)
		{
			// The Java method name is SeekTo, with a capital S and signature (I)V; the id must
			// keep that spelling.
			const string __id = "SeekTo.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The position goes to Java unchanged. Any range checking is left to the Java
				// side, since none is done here.
				__args [0] = new JniArgumentValue (pos);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the addEventListener callback; the listener arrives from Java as an object
		/// reference, typed IntPtr.
		/// </summary>
		static Delegate cb_addEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_;
#pragma warning disable 0169
		static Delegate GetAddEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_Handler ()
		{
			if (cb_addEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_ == null)
				cb_addEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_);
			return cb_addEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_;
		}

		/// <summary>
		/// Entry point when Java adds a listener to a subclass instance.
		/// </summary>
		static void n_AddEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java listener in a managed IMxdrvgEventListener without taking ownership
			// of native_l, which the JNI caller still owns.
			global::Net.Pelvotec.Gamdx.IMxdrvgEventListener l = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.IMxdrvgEventListener> (native_l, JniHandleOwnership.DoNotTransfer);
			// The wrapped listener is handed to the virtual AddEventListener, so an override
			// receives the same Java object.
			__this.AddEventListener (l);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='addEventListener' and count(parameter)=1 and parameter[1][@type='net.pelvotec.gamdx.MxdrvgEventListener']]"
		[Register ("addEventListener", "(Lnet/pelvotec/gamdx/MxdrvgEventListener;)V", "GetAddEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_Handler")]
		public virtual unsafe void AddEventListener (global::Net.Pelvotec.Gamdx.IMxdrvgEventListener l)
		{
			// The signature names the Java interface net/pelvotec/gamdx/MxdrvgEventListener as the
			// only parameter and void as the result.
			const string __id = "addEventListener.(Lnet/pelvotec/gamdx/MxdrvgEventListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// null becomes a zero handle, which Java sees as null. Any other listener must
				// derive from Java.Lang.Object, or the cast throws InvalidCastException before
				// Java is called.
				__args [0] = new JniArgumentValue (l == null ? IntPtr.Zero : ((global::Java.Lang.Object) l).Handle);
				// Java receives the listener's existing reference; no new Java object is created
				// for it.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed listener wrapper reachable until the JNI call has returned, so
				// its handle cannot be released mid-call by a collection.
				global::System.GC.KeepAlive (l);
			}
		}

		/// <summary>
		/// Cache for the attachAudioTrack callback; its delegate takes one int.
		/// </summary>
		static Delegate cb_attachAudioTrack_I;
#pragma warning disable 0169
		static Delegate GetAttachAudioTrack_IHandler ()
		{
			if (cb_attachAudioTrack_I == null)
				cb_attachAudioTrack_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_AttachAudioTrack_I);
			return cb_attachAudioTrack_I;
		}

		/// <summary>
		/// Routes sessionID from Java to the virtual AttachAudioTrack.
		/// </summary>
		static void n_AttachAudioTrack_I (IntPtr jnienv, IntPtr native__this, int sessionID)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AttachAudioTrack (sessionID);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='attachAudioTrack' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("attachAudioTrack", "(I)V", "GetAttachAudioTrack_IHandler")]
		public virtual unsafe void AttachAudioTrack (int sessionID)
		{
			// attachAudioTrack, signature (I)V.
			const string __id = "attachAudioTrack.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// sessionID is passed to Java as a plain int, unchanged.
				__args [0] = new JniArgumentValue (sessionID);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the attachMonitorTimer callback; it takes no arguments beyond the environment
		/// and the object.
		/// </summary>
		static Delegate cb_attachMonitorTimer;
#pragma warning disable 0169
		static Delegate GetAttachMonitorTimerHandler ()
		{
			if (cb_attachMonitorTimer == null)
				cb_attachMonitorTimer = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_AttachMonitorTimer);
			return cb_attachMonitorTimer;
		}

		static void n_AttachMonitorTimer (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AttachMonitorTimer ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='attachMonitorTimer' and count(parameter)=0]"
		[Register ("attachMonitorTimer", "()V", "GetAttachMonitorTimerHandler")]
		public virtual unsafe void AttachMonitorTimer ()
		{
			// attachMonitorTimer, signature ()V. DetachMonitorTimer below calls the Java
			// detachMonitorTimer method.
			const string __id = "attachMonitorTimer.()V";
			try {
				// No arguments, so the argument pointer is null.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the configAudioTrack callback, which returns a bool to Java.
		/// </summary>
		static Delegate cb_configAudioTrack;
#pragma warning disable 0169
		static Delegate GetConfigAudioTrackHandler ()
		{
			if (cb_configAudioTrack == null)
				cb_configAudioTrack = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ConfigAudioTrack);
			return cb_configAudioTrack;
		}

		static bool n_ConfigAudioTrack (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override's bool result goes straight back to Java.
			return __this.ConfigAudioTrack ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='configAudioTrack' and count(parameter)=0]"
		[Register ("configAudioTrack", "()Z", "GetConfigAudioTrackHandler")]
		public virtual unsafe bool ConfigAudioTrack ()
		{
			// configAudioTrack, signature ()Z.
			const string __id = "configAudioTrack.()Z";
			try {
				// Returns the Java boolean as is; the managed side attaches no meaning to true or
				// false.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cache for the detachAudioTrack callback delegate.
		/// </summary>
		static Delegate cb_detachAudioTrack;
#pragma warning disable 0169
		static Delegate GetDetachAudioTrackHandler ()
		{
			if (cb_detachAudioTrack == null)
				cb_detachAudioTrack = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DetachAudioTrack);
			return cb_detachAudioTrack;
		}

		static void n_DetachAudioTrack (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DetachAudioTrack ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='detachAudioTrack' and count(parameter)=0]"
		[Register ("detachAudioTrack", "()V", "GetDetachAudioTrackHandler")]
		public virtual unsafe void DetachAudioTrack ()
		{
			// detachAudioTrack, signature ()V. AttachAudioTrack above calls the Java
			// attachAudioTrack method.
			const string __id = "detachAudioTrack.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the detachMonitorTimer callback delegate.
		/// </summary>
		static Delegate cb_detachMonitorTimer;
#pragma warning disable 0169
		static Delegate GetDetachMonitorTimerHandler ()
		{
			if (cb_detachMonitorTimer == null)
				cb_detachMonitorTimer = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_DetachMonitorTimer);
			return cb_detachMonitorTimer;
		}

		static void n_DetachMonitorTimer (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DetachMonitorTimer ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='detachMonitorTimer' and count(parameter)=0]"
		[Register ("detachMonitorTimer", "()V", "GetDetachMonitorTimerHandler")]
		public virtual unsafe void DetachMonitorTimer ()
		{
			// detachMonitorTimer, signature ()V.
			const string __id = "detachMonitorTimer.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the dispose callback delegate.
		/// </summary>
		static Delegate cb_dispose;
#pragma warning disable 0169
		static Delegate GetDisposeHandler ()
		{
			if (cb_dispose == null)
				cb_dispose = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Dispose);
			return cb_dispose;
		}

		/// <summary>
		/// Entry point when Java calls dispose on a subclass instance; it forwards to the virtual
		/// Dispose below.
		/// </summary>
		static void n_Dispose (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Dispose ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='dispose' and count(parameter)=0]"
		[Register ("dispose", "()V", "GetDisposeHandler")]
		public virtual unsafe void Dispose ()
		{
			// Calling Dispose on an Mxdrvg reference invokes the Java dispose() method through JNI
			// with signature ()V.
			const string __id = "dispose.()V";
			try {
				// The call is made on this object's current handle. Whatever dispose does is
				// decided entirely on the Java side.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the fillAudioTrack callback delegate.
		/// </summary>
		static Delegate cb_fillAudioTrack;
#pragma warning disable 0169
		static Delegate GetFillAudioTrackHandler ()
		{
			if (cb_fillAudioTrack == null)
				cb_fillAudioTrack = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_FillAudioTrack);
			return cb_fillAudioTrack;
		}

		static void n_FillAudioTrack (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FillAudioTrack ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='fillAudioTrack' and count(parameter)=0]"
		[Register ("fillAudioTrack", "()V", "GetFillAudioTrackHandler")]
		public virtual unsafe void FillAudioTrack ()
		{
			// fillAudioTrack, signature ()V; it takes no data from the managed side.
			const string __id = "fillAudioTrack.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the getFileName callback. Its delegate takes an int and returns a Java string
		/// as IntPtr.
		/// </summary>
		static Delegate cb_getFileName_I;
#pragma warning disable 0169
		static Delegate GetGetFileName_IHandler ()
		{
			if (cb_getFileName_I == null)
				cb_getFileName_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetFileName_I);
			return cb_getFileName_I;
		}

		/// <summary>
		/// id comes from Java as an int; the override's string result is converted back into a Java
		/// string.
		/// </summary>
		static IntPtr n_GetFileName_I (IntPtr jnienv, IntPtr native__this, int id)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetFileName (id));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='getFileName' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getFileName", "(I)Ljava/lang/String;", "GetGetFileName_IHandler")]
		public virtual unsafe string GetFileName (int id)
		{
			// getFileName, signature (I)Ljava/lang/String;: one int in, one string out.
			const string __id = "getFileName.(I)Ljava/lang/String;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// id is passed unchanged; which values are valid is left to Java, since nothing is
				// checked here.
				__args [0] = new JniArgumentValue (id);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Takes ownership of the returned string reference, converts it, and releases it.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the getShiftJisStringFromByteArray callback. Its delegate takes a byte array
		/// reference and two ints and returns a string reference.
		/// </summary>
		static Delegate cb_getShiftJisStringFromByteArray_arrayBII;
#pragma warning disable 0169
		static Delegate GetGetShiftJisStringFromByteArray_arrayBIIHandler ()
		{
			if (cb_getShiftJisStringFromByteArray_arrayBII == null)
				cb_getShiftJisStringFromByteArray_arrayBII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr>) n_GetShiftJisStringFromByteArray_arrayBII);
			return cb_getShiftJisStringFromByteArray_arrayBII;
		}

		/// <summary>
		/// Entry point when Java calls this method on a subclass instance; native_b is a Java byte
		/// array owned by the caller.
		/// </summary>
		static IntPtr n_GetShiftJisStringFromByteArray_arrayBII (IntPtr jnienv, IntPtr native__this, IntPtr native_b, int from, int count)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java array into a new managed byte array without taking ownership of
			// native_b.
			byte[] b = (byte[]) JNIEnv.GetArray (native_b, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// Runs the override on the managed copy and turns its string result into a Java string
			// for the return value.
			var __ret = JNIEnv.NewString (__this.GetShiftJisStringFromByteArray (b, from, count));
			// Copies the managed bytes back into the Java array, so any changes the override made
			// reach the Java caller. This step is skipped when Java passed null.
			if (b != null)
				JNIEnv.CopyArray (b, native_b);
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='getShiftJisStringFromByteArray' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("getShiftJisStringFromByteArray", "([BII)Ljava/lang/String;", "GetGetShiftJisStringFromByteArray_arrayBIIHandler")]
		public virtual unsafe string GetShiftJisStringFromByteArray (byte[] b, int from, int count)
		{
			// Signature ([BII)Ljava/lang/String;: a byte array and two ints in, a string out.
			const string __id = "getShiftJisStringFromByteArray.([BII)Ljava/lang/String;";
			// Copies b into a new Java byte array before the try. If this step fails, the finally
			// block never runs, and there is nothing yet to release.
			var native_b = JNIEnv.NewArray (b);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// The array reference goes first, followed by from and count in that order. For
				// example, b of 16 bytes with from 4 and count 8 hands Java all 16 bytes plus the
				// two offsets; the slicing happens on the Java side.
				__args [0] = new JniArgumentValue (native_b);
				__args [1] = new JniArgumentValue (from);
				__args [2] = new JniArgumentValue (count);
				// The string comes back as an object reference, converted on the next line.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetString takes over and frees the returned local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copy-back and release run only when b is non-null. They run in finally, so they
				// also happen when the Java call throws.
				if (b != null) {
					// Writes the Java array's contents back into b, so changes Java made to the
					// bytes show up in the caller's array.
					JNIEnv.CopyArray (native_b, b);
					// Frees the Java array's local reference. Without this, repeated calls on one
					// thread would keep adding local references.
					JNIEnv.DeleteLocalRef (native_b);
				}
				// Keeps b reachable until the copy-back has finished.
				global::System.GC.KeepAlive (b);
			}
		}

		/// <summary>
		/// Cache for the loadLibrary callback, which returns a bool.
		/// </summary>
		static Delegate cb_loadLibrary;
#pragma warning disable 0169
		static Delegate GetLoadLibraryHandler ()
		{
			if (cb_loadLibrary == null)
				cb_loadLibrary = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_LoadLibrary);
			return cb_loadLibrary;
		}

		static bool n_LoadLibrary (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LoadLibrary ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='loadLibrary' and count(parameter)=0]"
		[Register ("loadLibrary", "()Z", "GetLoadLibraryHandler")]
		public virtual unsafe bool LoadLibrary ()
		{
			// loadLibrary, signature ()Z.
			const string __id = "loadLibrary.()Z";
			try {
				// Returns Java's boolean unchanged; the managed side does nothing extra on false.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Cache for the loadMdxFile callback. Its delegate takes a string reference and a bool and
		/// returns a bool.
		/// </summary>
		static Delegate cb_loadMdxFile_Ljava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetLoadMdxFile_Ljava_lang_String_ZHandler ()
		{
			if (cb_loadMdxFile_Ljava_lang_String_Z == null)
				cb_loadMdxFile_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, bool>) n_LoadMdxFile_Ljava_lang_String_Z);
			return cb_loadMdxFile_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Entry point when Java calls loadMdxFile on a subclass instance; native_mdxPath belongs
		/// to the caller.
		/// </summary>
		static bool n_LoadMdxFile_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_mdxPath, bool infoonly)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java path into a managed string without taking ownership of the
			// reference.
			string mdxPath = JNIEnv.GetString (native_mdxPath, JniHandleOwnership.DoNotTransfer);
			// infoonly is passed through unchanged, and the override's bool goes back to Java.
			return __this.LoadMdxFile (mdxPath, infoonly);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='loadMdxFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("loadMdxFile", "(Ljava/lang/String;Z)Z", "GetLoadMdxFile_Ljava_lang_String_ZHandler")]
		public virtual unsafe bool LoadMdxFile (string mdxPath, bool infoonly)
		{
			// Signature (Ljava/lang/String;Z)Z: a string and a boolean in, a boolean out.
			const string __id = "loadMdxFile.(Ljava/lang/String;Z)Z";
			// Creates the Java string before the try; the finally below deletes it again.
			IntPtr native_mdxPath = JNIEnv.NewString (mdxPath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The path goes first and infoonly second, matching the parameter order in the
				// signature.
				__args [0] = new JniArgumentValue (native_mdxPath);
				__args [1] = new JniArgumentValue (infoonly);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Deletes the temporary Java string whether the call returned or threw.
				JNIEnv.DeleteLocalRef (native_mdxPath);
			}
		}

		/// <summary>
		/// Cache for the onOPMIntFunc callback. Its delegate takes two ints and two byte array
		/// references.
		/// </summary>
		static Delegate cb_onOPMIntFunc_IIarrayBarrayB;
#pragma warning disable 0169
		static Delegate GetOnOPMIntFunc_IIarrayBarrayBHandler ()
		{
			if (cb_onOPMIntFunc_IIarrayBarrayB == null)
				cb_onOPMIntFunc_IIarrayBarrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, IntPtr, IntPtr>) n_OnOPMIntFunc_IIarrayBarrayB);
			return cb_onOPMIntFunc_IIarrayBarrayB;
		}

		/// <summary>
		/// Entry point when Java calls onOPMIntFunc on a subclass instance; both arrays are owned
		/// by the Java caller.
		/// </summary>
		static void n_OnOPMIntFunc_IIarrayBarrayB (IntPtr jnienv, IntPtr native__this, int ch, int workSize, IntPtr native_mdxChannelWork, IntPtr native_mdxGlobalWork)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Each Java array is copied into its own managed array before the override runs.
			byte[] mdxChannelWork = (byte[]) JNIEnv.GetArray (native_mdxChannelWork, JniHandleOwnership.DoNotTransfer, typeof (byte));
			byte[] mdxGlobalWork = (byte[]) JNIEnv.GetArray (native_mdxGlobalWork, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The override works on the managed copies; ch and workSize are passed through
			// unchanged.
			__this.OnOPMIntFunc (ch, workSize, mdxChannelWork, mdxGlobalWork);
			// Copies the channel array back so that Java sees any bytes the override changed. This
			// is skipped when Java passed null.
			if (mdxChannelWork != null)
				JNIEnv.CopyArray (mdxChannelWork, native_mdxChannelWork);
			// Same copy-back for the global array.
			if (mdxGlobalWork != null)
				JNIEnv.CopyArray (mdxGlobalWork, native_mdxGlobalWork);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='onOPMIntFunc' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='byte[]'] and parameter[4][@type='byte[]']]"
		[Register ("onOPMIntFunc", "(II[B[B)V", "GetOnOPMIntFunc_IIarrayBarrayBHandler")]
		public virtual unsafe void OnOPMIntFunc (int ch, int workSize, byte[] mdxChannelWork, byte[] mdxGlobalWork)
		{
			// Signature (II[B[B)V: two ints, two byte arrays, void result.
			const string __id = "onOPMIntFunc.(II[B[B)V";
			// Both Java arrays are created before the try, so they exist for the whole call and
			// are released in finally.
			var native_mdxChannelWork = JNIEnv.NewArray (mdxChannelWork);
			var native_mdxGlobalWork = JNIEnv.NewArray (mdxGlobalWork);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (ch);
				__args [1] = new JniArgumentValue (workSize);
				// The array references follow ch and workSize in the order the Java method
				// declares.
				__args [2] = new JniArgumentValue (native_mdxChannelWork);
				__args [3] = new JniArgumentValue (native_mdxGlobalWork);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Each array is copied back and released on its own, so a null in one does not
				// stop the other from being handled.
				if (mdxChannelWork != null) {
					// Brings Java's changes to the channel bytes back into the caller's managed
					// array.
					JNIEnv.CopyArray (native_mdxChannelWork, mdxChannelWork);
					JNIEnv.DeleteLocalRef (native_mdxChannelWork);
				}
				// Same copy-back and release for the global array.
				if (mdxGlobalWork != null) {
					JNIEnv.CopyArray (native_mdxGlobalWork, mdxGlobalWork);
					JNIEnv.DeleteLocalRef (native_mdxGlobalWork);
				}
				// Both managed arrays stay reachable until all copy-back has finished.
				global::System.GC.KeepAlive (mdxChannelWork);
				global::System.GC.KeepAlive (mdxGlobalWork);
			}
		}

		/// <summary>
		/// Cache for the onTerminatePlayFunc callback, which takes one int.
		/// </summary>
		static Delegate cb_onTerminatePlayFunc_I;
#pragma warning disable 0169
		static Delegate GetOnTerminatePlayFunc_IHandler ()
		{
			if (cb_onTerminatePlayFunc_I == null)
				cb_onTerminatePlayFunc_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_OnTerminatePlayFunc_I);
			return cb_onTerminatePlayFunc_I;
		}

		/// <summary>
		/// Routes the int from Java to the virtual OnTerminatePlayFunc.
		/// </summary>
		static void n_OnTerminatePlayFunc_I (IntPtr jnienv, IntPtr native__this, int i)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnTerminatePlayFunc (i);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='onTerminatePlayFunc' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("onTerminatePlayFunc", "(I)V", "GetOnTerminatePlayFunc_IHandler")]
		public virtual unsafe void OnTerminatePlayFunc (int i)
		{
			// onTerminatePlayFunc, signature (I)V; i is passed to Java unchanged.
			const string __id = "onTerminatePlayFunc.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (i);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the removeEventListener callback. Unlike the add callback, it returns a bool.
		/// </summary>
		static Delegate cb_removeEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_;
#pragma warning disable 0169
		static Delegate GetRemoveEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_Handler ()
		{
			if (cb_removeEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_ == null)
				cb_removeEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RemoveEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_);
			return cb_removeEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_;
		}

		/// <summary>
		/// Entry point when Java removes a listener from a subclass instance.
		/// </summary>
		static bool n_RemoveEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java listener without taking ownership, as in the add path.
			global::Net.Pelvotec.Gamdx.IMxdrvgEventListener l = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.IMxdrvgEventListener> (native_l, JniHandleOwnership.DoNotTransfer);
			// The override's bool result goes back to Java.
			return __this.RemoveEventListener (l);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='removeEventListener' and count(parameter)=1 and parameter[1][@type='net.pelvotec.gamdx.MxdrvgEventListener']]"
		[Register ("removeEventListener", "(Lnet/pelvotec/gamdx/MxdrvgEventListener;)Z", "GetRemoveEventListener_Lnet_pelvotec_gamdx_MxdrvgEventListener_Handler")]
		public virtual unsafe bool RemoveEventListener (global::Net.Pelvotec.Gamdx.IMxdrvgEventListener l)
		{
			// Signature ends in Z, so removal reports a boolean, where adding returns void.
			const string __id = "removeEventListener.(Lnet/pelvotec/gamdx/MxdrvgEventListener;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// null becomes a zero handle. A listener that does not derive from
				// Java.Lang.Object fails at the cast, before Java is called.
				__args [0] = new JniArgumentValue (l == null ? IntPtr.Zero : ((global::Java.Lang.Object) l).Handle);
				// Returns whatever boolean Java gives for the removal.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the listener wrapper reachable until Java has finished with its handle.
				global::System.GC.KeepAlive (l);
			}
		}

		/// <summary>
		/// Cache for the setLoopAndMaxMinute callback, which takes two ints.
		/// </summary>
		static Delegate cb_setLoopAndMaxMinute_II;
#pragma warning disable 0169
		static Delegate GetSetLoopAndMaxMinute_IIHandler ()
		{
			if (cb_setLoopAndMaxMinute_II == null)
				cb_setLoopAndMaxMinute_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_SetLoopAndMaxMinute_II);
			return cb_setLoopAndMaxMinute_II;
		}

		/// <summary>
		/// Passes loop and maxminute from Java, in that order, to the virtual method.
		/// </summary>
		static void n_SetLoopAndMaxMinute_II (IntPtr jnienv, IntPtr native__this, int loop, int maxminute)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetLoopAndMaxMinute (loop, maxminute);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='setLoopAndMaxMinute' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("setLoopAndMaxMinute", "(II)V", "GetSetLoopAndMaxMinute_IIHandler")]
		public virtual unsafe void SetLoopAndMaxMinute (int loop, int maxminute)
		{
			// setLoopAndMaxMinute, signature (II)V.
			const string __id = "setLoopAndMaxMinute.(II)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// loop goes first and maxminute second; swapping them here would silently swap
				// their meaning on the Java side.
				__args [0] = new JniArgumentValue (loop);
				__args [1] = new JniArgumentValue (maxminute);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the setPdxPath callback, which takes one string reference.
		/// </summary>
		static Delegate cb_setPdxPath_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetPdxPath_Ljava_lang_String_Handler ()
		{
			if (cb_setPdxPath_Ljava_lang_String_ == null)
				cb_setPdxPath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPdxPath_Ljava_lang_String_);
			return cb_setPdxPath_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point when Java calls setPdxPath on a subclass instance.
		/// </summary>
		static void n_SetPdxPath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_pdxPath)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java path into a managed string; the reference stays owned by the caller.
			string pdxPath = JNIEnv.GetString (native_pdxPath, JniHandleOwnership.DoNotTransfer);
			__this.SetPdxPath (pdxPath);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='setPdxPath' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setPdxPath", "(Ljava/lang/String;)V", "GetSetPdxPath_Ljava_lang_String_Handler")]
		public virtual unsafe void SetPdxPath (string pdxPath)
		{
			// setPdxPath, signature (Ljava/lang/String;)V.
			const string __id = "setPdxPath.(Ljava/lang/String;)V";
			// Makes a temporary Java string for the call; the finally block deletes it.
			IntPtr native_pdxPath = JNIEnv.NewString (pdxPath);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_pdxPath);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the temporary string whether or not the Java call threw.
				JNIEnv.DeleteLocalRef (native_pdxPath);
			}
		}

		/// <summary>
		/// Cache for the setPlayAt callback, which takes three ints.
		/// </summary>
		static Delegate cb_setPlayAt_III;
#pragma warning disable 0169
		static Delegate GetSetPlayAt_IIIHandler ()
		{
			if (cb_setPlayAt_III == null)
				cb_setPlayAt_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int>) n_SetPlayAt_III);
			return cb_setPlayAt_III;
		}

		/// <summary>
		/// playat, loop and fadeout reach the virtual method in the order Java sent them.
		/// </summary>
		static void n_SetPlayAt_III (IntPtr jnienv, IntPtr native__this, int playat, int loop, int fadeout)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetPlayAt (playat, loop, fadeout);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='setPlayAt' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("setPlayAt", "(III)V", "GetSetPlayAt_IIIHandler")]
		public virtual unsafe void SetPlayAt (int playat, int loop, int fadeout)
		{
			// setPlayAt, signature (III)V. This is the only bound way to write the value that
			// PlayAt reads.
			const string __id = "setPlayAt.(III)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// The argument order is playat, loop, fadeout, as the Java method declares it.
				__args [0] = new JniArgumentValue (playat);
				__args [1] = new JniArgumentValue (loop);
				__args [2] = new JniArgumentValue (fadeout);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the setVolume callback, whose delegate takes a float.
		/// </summary>
		static Delegate cb_setVolume_F;
#pragma warning disable 0169
		static Delegate GetSetVolume_FHandler ()
		{
			if (cb_setVolume_F == null)
				cb_setVolume_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetVolume_F);
			return cb_setVolume_F;
		}

		/// <summary>
		/// The float from Java goes unchanged to the virtual SetVolume.
		/// </summary>
		static void n_SetVolume_F (IntPtr jnienv, IntPtr native__this, float vol)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetVolume (vol);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='setVolume' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setVolume", "(F)V", "GetSetVolume_FHandler")]
		public virtual unsafe void SetVolume (float vol)
		{
			// setVolume with signature (F)V, where F is the JNI code for float. It is a different
			// Java method from the int-based setTotalVolume.
			const string __id = "setVolume.(F)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// vol is passed as a JNI float with no scaling or clamping on the managed side.
				__args [0] = new JniArgumentValue (vol);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the startAudioThread callback delegate.
		/// </summary>
		static Delegate cb_startAudioThread;
#pragma warning disable 0169
		static Delegate GetStartAudioThreadHandler ()
		{
			if (cb_startAudioThread == null)
				cb_startAudioThread = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartAudioThread);
			return cb_startAudioThread;
		}

		static void n_StartAudioThread (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartAudioThread ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='startAudioThread' and count(parameter)=0]"
		[Register ("startAudioThread", "()V", "GetStartAudioThreadHandler")]
		public virtual unsafe void StartAudioThread ()
		{
			// startAudioThread, signature ()V. StopAudioThread below calls the Java
			// stopAudioThread method.
			const string __id = "startAudioThread.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cache for the stopAudioThread callback delegate.
		/// </summary>
		static Delegate cb_stopAudioThread;
#pragma warning disable 0169
		static Delegate GetStopAudioThreadHandler ()
		{
			if (cb_stopAudioThread == null)
				cb_stopAudioThread = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StopAudioThread);
			return cb_stopAudioThread;
		}

		static void n_StopAudioThread (IntPtr jnienv, IntPtr native__this)
		{
			global::Net.Pelvotec.Gamdx.Mxdrvg __this = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.Mxdrvg> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopAudioThread ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='Mxdrvg']/method[@name='stopAudioThread' and count(parameter)=0]"
		[Register ("stopAudioThread", "()V", "GetStopAudioThreadHandler")]
		public virtual unsafe void StopAudioThread ()
		{
			// stopAudioThread, signature ()V; it takes no arguments.
			const string __id = "stopAudioThread.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// The single member table shared by every instance, created from the JNI class name and
		/// the managed type. Each id string above is resolved through it. The class name here must
		/// match the one in the class's Register attribute.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("net/pelvotec/gamdx/Mxdrvg", typeof (Mxdrvg));
	}
}
