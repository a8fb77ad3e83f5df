/*
 * Exposes a Java music player class to C# and lets C# subclasses override its members. Calls from
 * C# go through the shared _members table, which invokes the Java method named by each __id string
 * (method name plus JNI signature). Strings and arrays are converted with JNIEnv helpers, and the
 * local references those helpers create are released. Calls from Java arrive at the static n_
 * callbacks, which find the C# peer for the Java this pointer and forward to the matching virtual
 * member. The Get…Handler methods named in each Register attribute build those callbacks once and
 * cache them in the cb_ fields. An instance must come from a constructor, which attaches the Java
 * object, before any other member is used.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Net.Pelvotec.Gamdx {
    /// <summary>
    /// DoNotGenerateAcw=true means no Java callable wrapper is produced for this type itself,
    /// because it binds a Java class that already exists; C# subclasses of it still get their own
    /// wrapper.
    /// </summary>
    [global::Android.Runtime.Register("net/pelvotec/gamdx/MusicPlayer", DoNotGenerateAcw=true)]
    public class MusicPlayer : global::Java.Lang.Object {
        /// <summary>
        /// Cached callback delegates, one per Java method that a C# subclass can override. Each
        /// stays null until its Get…Handler is first called, and is reused on every later request.
        /// </summary>
        static global::System.Delegate? cb_getCurrentDuration;
        static global::System.Delegate? cb_getCurrentFileType;
        static global::System.Delegate? cb_getCurrentTitle;
        static global::System.Delegate? cb_IsPlaying;
        static global::System.Delegate? cb_getLastSelectedFileName;
        static global::System.Delegate? cb_setLastSelectedFileName_Ljava_lang_String_;
        static global::System.Delegate? cb_getPlay;
        static global::System.Delegate? cb_setPlay_Z;
        static global::System.Delegate? cb_getPlayAt;
        static global::System.Delegate? cb_getPlayNumber;
        static global::System.Delegate? cb_getTerminated;
        static global::System.Delegate? cb_CurrentPosition;
        static global::System.Delegate? cb_SeekTo_I;
        static global::System.Delegate? cb_SetContext_Landroid_content_Context_;
        static global::System.Delegate? cb_SetLoopAndMaxtime_II;
        static global::System.Delegate? cb_SetMasterVolume_I;
        static global::System.Delegate? cb_SetPause_Z;
        static global::System.Delegate? cb_addEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_;
        static global::System.Delegate? cb_dispose;
        static global::System.Delegate? cb_getCurrentFileName_I;
        static global::System.Delegate? cb_getPlayList;
        static global::System.Delegate? cb_load;
        static global::System.Delegate? cb_removeEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_;
        static global::System.Delegate? cb_save;
        static global::System.Delegate? cb_setPlayAt_III;
        static global::System.Delegate? cb_setPlayList_arrayLjava_lang_String_;
        static global::System.Delegate? cb_setPlayNumber_I;
        static global::System.Delegate? cb_setPlayNumberNext;
        static global::System.Delegate? cb_setPlayNumberPrev;
        static global::System.Delegate? cb_setVolume_F;
        /// <summary>
        /// JNI handle of the Java class itself, read from _members; it refers to the class, not to
        /// any instance, and is the same for every MusicPlayer.
        /// </summary>
        internal static new IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Maps this C# type to the Java class by its JNI name. Every invoke and constructor call
        /// in this class goes through this one table, so the name must match the Java class exactly
        /// or lookups fail at call time.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("net/pelvotec/gamdx/MusicPlayer", typeof (MusicPlayer));

        /// <summary>
        /// Returns the same static table for every instance, so the base runtime and the invoke
        /// helpers below all see one member table for this class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the base runtime which Java class and C# type this
        /// binding stops at. With them the invoke helpers can tell whether the instance is a C#
        /// subclass, and in that case they call the Java method non-virtually, so a subclass
        /// override that calls base does not loop back into itself through Java.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Managed counterpart of ThresholdClass, taken from the same _members table so the two
        /// always describe the same binding.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists; transfer says whether
        /// this wrapper takes over javaReference or leaves it with the caller.
        /// </summary>
        protected MusicPlayer (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

        [global::Android.Runtime.Register (".ctor", "(I)V", "")]
        public unsafe MusicPlayer (int sessionId) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero handle here means the Java object was already created and bound before
            // this constructor body ran, as when Java constructs an instance of a C# subclass, so
            // creating another Java object is skipped.
            if (Handle != global::System.IntPtr.Zero)
                return;

            // One argument slot, matching the single int in the (I)V signature; sessionId is
            // passed to Java unchanged.
            global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
            __args [0] = new global::Java.Interop.JniArgumentValue (sessionId);
            // Creates the Java object for GetType(), which may be a C# subclass rather than
            // MusicPlayer. For MusicPlayer itself the Java constructor runs here; for a subclass
            // the object is only allocated at this point.
            var __r = _members.InstanceMethods.StartCreateInstance ("(I)V", GetType (), __args);
            // The handle must be attached before FinishCreateInstance, so Java code running inside
            // the constructor that calls overridden methods finds this C# peer. TransferLocalRef
            // hands the local reference to the peer, which manages it from then on.
            SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            // For a subclass this runs the Java (I)V constructor on the object allocated above;
            // for MusicPlayer itself there is nothing left to do.
            _members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
        }

        /// <summary>
        /// The runtime calls this handler, by the name given in the Register attribute, when it
        /// registers native methods for a C# subclass. The delegate is built on the first call and
        /// cached. JNINativeWrapper.CreateDelegate wraps n_GetCurrentDuration so managed exceptions
        /// are handled at the JNI boundary instead of crossing into Java unchecked.
        /// </summary>
        static Delegate GetGetCurrentDurationHandler ()
        {
            if (cb_getCurrentDuration == null)
                cb_getCurrentDuration = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCurrentDuration);
            return cb_getCurrentDuration;
        }

        /// <summary>
        /// Entry point from Java. native__this is borrowed from the Java caller, hence
        /// DoNotTransfer. The lookup returns the existing C# peer, so reading the virtual property
        /// runs a subclass override if there is one.
        /// </summary>
        static int n_GetCurrentDuration (IntPtr jnienv, IntPtr native__this)
        {
            return global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CurrentDuration;
        }

        /// <summary>
        /// Read-only; each read calls getCurrentDuration on the Java object and returns its int
        /// without conversion, so nothing is cached on the C# side.
        /// </summary>
        public virtual unsafe int CurrentDuration {
            // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='getCurrentDuration' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getCurrentDuration", "()I", "GetGetCurrentDurationHandler")]
            get {
                // The id must spell the Java method name and JNI signature exactly; a mismatch is
                // only detected when the call is made.
                const string __id = "getCurrentDuration.()I";
                return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
            }
        }

        /// <summary>
        /// Same lazy pattern as the other handlers. The delegate returns IntPtr because the Java
        /// method returns a String reference, not a value.
        /// </summary>
        static Delegate GetGetCurrentFileTypeHandler ()
        {
            if (cb_getCurrentFileType == null)
                cb_getCurrentFileType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentFileType);
            return cb_getCurrentFileType;
        }

        /// <summary>
        /// NewString builds a Java string from the C# result and returns its local reference to
        /// Java as the method's return value; a null result becomes a null Java reference.
        /// </summary>
        static IntPtr n_GetCurrentFileType (IntPtr jnienv, IntPtr native__this)
        {
            return JNIEnv.NewString (global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CurrentFileType);
        }

        public virtual unsafe string? CurrentFileType {
            // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='getCurrentFileType' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getCurrentFileType", "()Ljava/lang/String;", "GetGetCurrentFileTypeHandler")]
            get {
                const string __id = "getCurrentFileType.()Ljava/lang/String;";
                // GetString converts the returned Java string and, because of TransferLocalRef,
                // releases the local reference it was given; a null Java string comes back as
                // null.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Builds and caches the callback for getCurrentTitle; like the other String getters, the
        /// callback returns a Java reference as IntPtr.
        /// </summary>
        static Delegate GetGetCurrentTitleHandler ()
        {
            if (cb_getCurrentTitle == null)
                cb_getCurrentTitle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentTitle);
            return cb_getCurrentTitle;
        }

        static IntPtr n_GetCurrentTitle (IntPtr jnienv, IntPtr native__this)
        {
            // Converts the C# title into a new Java string for the Java caller; a null title
            // becomes a null Java reference.
            return JNIEnv.NewString (global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CurrentTitle);
        }

        public virtual unsafe string? CurrentTitle {
            // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='getCurrentTitle' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getCurrentTitle", "()Ljava/lang/String;", "GetGetCurrentTitleHandler")]
            get {
                const string __id = "getCurrentTitle.()Ljava/lang/String;";
                // Each read asks Java again and converts the result, so two reads can differ if
                // the Java side changed the current title between them.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The callback returns bool, which matches the Java boolean in the ()Z signature.
        /// </summary>
        static Delegate GetIsPlayingHandler ()
        {
            if (cb_IsPlaying == null)
                cb_IsPlaying = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPlaying);
            return cb_IsPlaying;
        }

        static bool n_IsPlaying (IntPtr jnienv, IntPtr native__this)
        {
            // Forwards to the virtual IsPlaying, so a C# subclass override answers Java callers
            // too.
            return global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.IsPlaying;
        }

        public virtual unsafe bool IsPlaying {
            // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='IsPlaying' and count(parameter)=0]"
            [global::Android.Runtime.Register ("IsPlaying", "()Z", "GetIsPlayingHandler")]
            get {
                // The Java method is named IsPlaying with no get prefix, and the id string uses
                // that name as it stands.
                const string __id = "IsPlaying.()Z";
                return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            }
        }

        /// <summary>
        /// Builds and caches the callback that serves getLastSelectedFileName when a C# subclass
        /// overrides the property getter.
        /// </summary>
        static Delegate GetGetLastSelectedFileNameHandler ()
        {
            if (cb_getLastSelectedFileName == null)
                cb_getLastSelectedFileName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLastSelectedFileName);
            return cb_getLastSelectedFileName;
        }

        static IntPtr n_GetLastSelectedFileName (IntPtr jnienv, IntPtr native__this)
        {
            // Converts the C# value into a new Java string returned to Java; null passes through
            // as a null reference.
            return JNIEnv.NewString (global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.LastSelectedFileName);
        }

        /// <summary>
        /// The setter has its own callback and cache field, separate from the getter, because the
        /// getter and setter are two Java methods.
        /// </summary>
        static Delegate GetSetLastSelectedFileName_Ljava_lang_String_Handler ()
        {
            if (cb_setLastSelectedFileName_Ljava_lang_String_ == null)
                cb_setLastSelectedFileName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetLastSelectedFileName_Ljava_lang_String_);
            return cb_setLastSelectedFileName_Ljava_lang_String_;
        }

        static void n_SetLastSelectedFileName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filename)
        {
            var __this = global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // The incoming string belongs to the Java caller, so it is read with DoNotTransfer and
            // not freed here; a null Java string becomes a null filename.
            string? filename = JNIEnv.GetString (native_filename, JniHandleOwnership.DoNotTransfer);
            // Assigning through the virtual property means a C# subclass override of the setter
            // runs for Java callers.
            __this.LastSelectedFileName = filename;
        }

        public virtual unsafe string? LastSelectedFileName {
            // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='getLastSelectedFileName' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getLastSelectedFileName", "()Ljava/lang/String;", "GetGetLastSelectedFileNameHandler")]
            get {
                const string __id = "getLastSelectedFileName.()Ljava/lang/String;";
                // Converts and frees the returned local reference; null from Java yields null.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='setLastSelectedFileName' and count(parameter)=1 and parameter[1][@type='String']]"
            [global::Android.Runtime.Register ("setLastSelectedFileName", "(Ljava/lang/String;)V", "GetSetLastSelectedFileName_Ljava_lang_String_Handler")]
            set {
                // Creates a Java local reference for the value; a null value is sent to Java as a
                // null reference.
                IntPtr native_filename = JNIEnv.NewString (value);
                // The finally deletes the local reference even when the Java call throws, so
                // repeated assignments do not pile up local references in the current JNI frame.
                try {
                    const string __id = "setLastSelectedFileName.(Ljava/lang/String;)V";
                    var __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_filename);
                    _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_filename);
                }
            }
        }

        /// <summary>
        /// Builds and caches the callback for getPlay; getPlay and setPlay are bound together as
        /// the Play property.
        /// </summary>
        static Delegate GetGetPlayHandler ()
        {
            if (cb_getPlay == null)
                cb_getPlay = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetPlay);
            return cb_getPlay;
        }

        static bool n_GetPlay (IntPtr jnienv, IntPtr native__this)
        {
            // Reads the virtual Play, so a subclass override of the getter answers Java.
            return global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Play;
        }

        /// <summary>
        /// Builds and caches the setPlay callback, which takes one Java boolean.
        /// </summary>
        static Delegate GetSetPlay_ZHandler ()
        {
            if (cb_setPlay_Z == null)
                cb_setPlay_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPlay_Z);
            return cb_setPlay_Z;
        }

        static void n_SetPlay_Z (IntPtr jnienv, IntPtr native__this, bool f)
        {
            // Assigns through the virtual property so a subclass setter override runs when Java
            // calls setPlay.
            global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Play = f;
        }

        public virtual unsafe bool Play {
            // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='getPlay' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getPlay", "()Z", "GetGetPlayHandler")]
            get {
                const string __id = "getPlay.()Z";
                // Asks Java each time and keeps no C# copy of the flag.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            }
            // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='setPlay' and count(parameter)=1 and parameter[1][@type='boolean']]"
            [global::Android.Runtime.Register ("setPlay", "(Z)V", "GetSetPlay_ZHandler")]
            set {
                // setPlay takes one boolean, packed into a single argument slot for (Z)V.
                const string __id = "setPlay.(Z)V";
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (value);
                // The new value is only stored on the Java side; reading Play afterwards calls
                // Java again.
                _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            }
        }

        /// <summary>
        /// Builds and caches the callback for getPlayAt, an int getter with no setter bound here.
        /// </summary>
        static Delegate GetGetPlayAtHandler ()
        {
            if (cb_getPlayAt == null)
                cb_getPlayAt = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPlayAt);
            return cb_getPlayAt;
        }

        static int n_GetPlayAt (IntPtr jnienv, IntPtr native__this)
        {
            // Forwards to the virtual PlayAt so a subclass override answers Java.
            return global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.PlayAt;
        }

        public virtual unsafe int PlayAt {
            // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='getPlayAt' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getPlayAt", "()I", "GetGetPlayAtHandler")]
            get {
                const string __id = "getPlayAt.()I";
                // Returns the int from Java as is; PlayAt is read-only here, and SetPlayAt below
                // takes the values that go with it.
                return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
            }
        }

        /// <summary>
        /// Builds and caches the callback for getPlayNumber.
        /// </summary>
        static Delegate GetGetPlayNumberHandler ()
        {
            if (cb_getPlayNumber == null)
                cb_getPlayNumber = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPlayNumber);
            return cb_getPlayNumber;
        }

        static int n_GetPlayNumber (IntPtr jnienv, IntPtr native__this)
        {
            // Forwards to the virtual PlayNumber so a subclass override answers Java.
            return global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.PlayNumber;
        }

        public virtual unsafe int PlayNumber {
            // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='getPlayNumber' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getPlayNumber", "()I", "GetGetPlayNumberHandler")]
            get {
                const string __id = "getPlayNumber.()I";
                // Read-only here; the value is changed through SetPlayNumber, SetPlayNumberNext or
                // SetPlayNumberPrev.
                return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
            }
        }

        /// <summary>
        /// Builds and caches the callback for getTerminated.
        /// </summary>
        static Delegate GetGetTerminatedHandler ()
        {
            if (cb_getTerminated == null)
                cb_getTerminated = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_GetTerminated);
            return cb_getTerminated;
        }

        static bool n_GetTerminated (IntPtr jnienv, IntPtr native__this)
        {
            // Forwards to the virtual Terminated so a subclass override answers Java.
            return global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Terminated;
        }

        public virtual unsafe bool Terminated {
            // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='getTerminated' and count(parameter)=0]"
            [global::Android.Runtime.Register ("getTerminated", "()Z", "GetGetTerminatedHandler")]
            get {
                const string __id = "getTerminated.()Z";
                // Read-only boolean from Java; nothing in this class sets it.
                return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            }
        }

        /// <summary>
        /// Builds and caches the callback for CurrentPosition, bound as a method here rather than a
        /// property.
        /// </summary>
        static Delegate GetCurrentPositionHandler ()
        {
            if (cb_CurrentPosition == null)
                cb_CurrentPosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_CurrentPosition);
            return cb_CurrentPosition;
        }

        static int n_CurrentPosition (IntPtr jnienv, IntPtr native__this)
        {
            // Calls the virtual method so a subclass override answers Java.
            return global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CurrentPosition ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='CurrentPosition' and count(parameter)=0]"
        [global::Android.Runtime.Register ("CurrentPosition", "()I", "GetCurrentPositionHandler")]
        public virtual unsafe int CurrentPosition ()
        {
            const string __id = "CurrentPosition.()I";
            // Returns Java's int unchanged; the value is read fresh on each call.
            return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
        }

        /// <summary>
        /// Builds and caches the callback for SeekTo, which takes one int.
        /// </summary>
        static Delegate GetSeekTo_IHandler ()
        {
            if (cb_SeekTo_I == null)
                cb_SeekTo_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SeekTo_I);
            return cb_SeekTo_I;
        }

        static void n_SeekTo_I (IntPtr jnienv, IntPtr native__this, int pos)
        {
            // pos goes to the virtual SeekTo exactly as Java passed it.
            global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SeekTo (pos);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='SeekTo' and count(parameter)=1 and parameter[1][@type='int']]"
        [global::Android.Runtime.Register ("SeekTo", "(I)V", "GetSeekTo_IHandler")]
        public virtual unsafe void SeekTo (int pos)
        {
            const string __id = "SeekTo.(I)V";
            // No range check happens on the C# side; pos is sent to Java in one int slot for (I)V.
            var __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (pos);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Builds and caches the callback for SetContext, whose argument is an object reference and
        /// so arrives as IntPtr.
        /// </summary>
        static Delegate GetSetContext_Landroid_content_Context_Handler ()
        {
            if (cb_SetContext_Landroid_content_Context_ == null)
                cb_SetContext_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetContext_Landroid_content_Context_);
            return cb_SetContext_Landroid_content_Context_;
        }

        static void n_SetContext_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_context)
        {
            var __this = global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Looks up the C# peer for the Java context, reusing an existing one if there is one,
            // before forwarding to the virtual SetContext.
            var context = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_context, JniHandleOwnership.DoNotTransfer)!;
            __this.SetContext (context);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='SetContext' and count(parameter)=1 and parameter[1][@type='Context']]"
        [global::Android.Runtime.Register ("SetContext", "(Landroid/content/Context;)V", "GetSetContext_Landroid_content_Context_Handler")]
        public virtual unsafe void SetContext (global::Android.Content.Context? context)
        {
            const string __id = "SetContext.(Landroid/content/Context;)V";
            var __args = stackalloc JniArgumentValue [1];
            // A null context is sent as a null Java reference; otherwise the peer's own handle is
            // passed directly, with no new reference created.
            __args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            // Keeps the context peer reachable until the Java call returns, so the garbage
            // collector cannot finalize it and release its handle while Java is still using the
            // raw pointer.
            GC.KeepAlive (context);
        }

        /// <summary>
        /// Builds and caches the callback for SetLoopAndMaxtime, which takes two ints.
        /// </summary>
        static Delegate GetSetLoopAndMaxtime_IIHandler ()
        {
            if (cb_SetLoopAndMaxtime_II == null)
                cb_SetLoopAndMaxtime_II = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int>) n_SetLoopAndMaxtime_II);
            return cb_SetLoopAndMaxtime_II;
        }

        static void n_SetLoopAndMaxtime_II (IntPtr jnienv, IntPtr native__this, int loop, int maxminute)
        {
            // Arguments are forwarded in the order Java gave them: loop, then maxminute.
            global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetLoopAndMaxtime (loop, maxminute);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='SetLoopAndMaxtime' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
        [global::Android.Runtime.Register ("SetLoopAndMaxtime", "(II)V", "GetSetLoopAndMaxtime_IIHandler")]
        public virtual unsafe void SetLoopAndMaxtime (int loop, int maxminute)
        {
            const string __id = "SetLoopAndMaxtime.(II)V";
            var __args = stackalloc JniArgumentValue [2];
            // The argument order must follow (II)V: loop first, then maxminute. A swap would not
            // be caught, because both are int.
            __args [0] = new JniArgumentValue (loop);
            __args [1] = new JniArgumentValue (maxminute);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Builds and caches the callback for SetMasterVolume, whose argument is an int, unlike
        /// SetVolume's float.
        /// </summary>
        static Delegate GetSetMasterVolume_IHandler ()
        {
            if (cb_SetMasterVolume_I == null)
                cb_SetMasterVolume_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMasterVolume_I);
            return cb_SetMasterVolume_I;
        }

        static void n_SetMasterVolume_I (IntPtr jnienv, IntPtr native__this, int volume)
        {
            // The int volume is forwarded unchanged.
            global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetMasterVolume (volume);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='SetMasterVolume' and count(parameter)=1 and parameter[1][@type='int']]"
        [global::Android.Runtime.Register ("SetMasterVolume", "(I)V", "GetSetMasterVolume_IHandler")]
        public virtual unsafe void SetMasterVolume (int volume)
        {
            const string __id = "SetMasterVolume.(I)V";
            var __args = stackalloc JniArgumentValue [1];
            // Sent to Java without scaling or clamping on the C# side.
            __args [0] = new JniArgumentValue (volume);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Builds and caches the callback for SetPause, which takes one boolean.
        /// </summary>
        static Delegate GetSetPause_ZHandler ()
        {
            if (cb_SetPause_Z == null)
                cb_SetPause_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetPause_Z);
            return cb_SetPause_Z;
        }

        static void n_SetPause_Z (IntPtr jnienv, IntPtr native__this, bool f)
        {
            // Forwards the flag to the virtual SetPause so a subclass override runs.
            global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetPause (f);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='SetPause' and count(parameter)=1 and parameter[1][@type='boolean']]"
        [global::Android.Runtime.Register ("SetPause", "(Z)V", "GetSetPause_ZHandler")]
        public virtual unsafe void SetPause (bool f)
        {
            const string __id = "SetPause.(Z)V";
            var __args = stackalloc JniArgumentValue [1];
            // The boolean f is packed into one slot for (Z)V.
            __args [0] = new JniArgumentValue (f);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Builds and caches the callback for addEventListener, whose listener argument arrives as
        /// a Java reference.
        /// </summary>
        static Delegate GetAddEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_Handler ()
        {
            if (cb_addEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_ == null)
                cb_addEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_);
            return cb_addEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_;
        }

        static void n_AddEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l)
        {
            var __this = global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Gets the C# object for the Java listener, typed as the interface, so a listener
            // written in C# arrives as that same C# instance.
            var l = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.IMusicPlayerEventListener> (native_l, JniHandleOwnership.DoNotTransfer)!;
            __this.AddEventListener (l);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='addEventListener' and count(parameter)=1 and parameter[1][@type='net.pelvotec.gamdx.MusicPlayerEventListener']]"
        [global::Android.Runtime.Register ("addEventListener", "(Lnet/pelvotec/gamdx/MusicPlayerEventListener;)V", "GetAddEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_Handler")]
        public virtual unsafe void AddEventListener (global::Net.Pelvotec.Gamdx.IMusicPlayerEventListener? l)
        {
            const string __id = "addEventListener.(Lnet/pelvotec/gamdx/MusicPlayerEventListener;)V";
            var __args = stackalloc JniArgumentValue [1];
            // The interface value is cast to Java.Lang.Object to reach its handle, so an
            // implementation that does not derive from Java.Lang.Object throws
            // InvalidCastException here; a null listener becomes a null Java reference.
            __args [0] = new JniArgumentValue (((global::Java.Lang.Object?) l)?.Handle ?? IntPtr.Zero);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            // Keeps the listener peer alive until the Java call has returned and taken what it
            // needs from the handle.
            GC.KeepAlive (l);
        }

        /// <summary>
        /// Builds and caches the callback for the Java dispose method.
        /// </summary>
        static Delegate GetDisposeHandler ()
        {
            if (cb_dispose == null)
                cb_dispose = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Dispose);
            return cb_dispose;
        }

        static void n_Dispose (IntPtr jnienv, IntPtr native__this)
        {
            // When Java calls dispose on a C# subclass, this reaches the virtual Dispose below,
            // not the base class's cleanup of the peer handle.
            global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Dispose ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='dispose' and count(parameter)=0]"
        [global::Android.Runtime.Register ("dispose", "()V", "GetDisposeHandler")]
        public virtual unsafe void Dispose ()
        {
            // This method hides, and does not override, Java.Lang.Object.Dispose. A call through a
            // MusicPlayer reference runs the Java dispose method and keeps the peer handle. A call
            // through IDisposable, such as a using statement, runs the inherited Dispose, which
            // releases the handle and does not call Java dispose.
            const string __id = "dispose.()V";
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Builds and caches the callback for getCurrentFileName, which takes an int and returns a
        /// String.
        /// </summary>
        static Delegate GetGetCurrentFileName_IHandler ()
        {
            if (cb_getCurrentFileName_I == null)
                cb_getCurrentFileName_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetCurrentFileName_I);
            return cb_getCurrentFileName_I;
        }

        static IntPtr n_GetCurrentFileName_I (IntPtr jnienv, IntPtr native__this, int id)
        {
            // Converts the C# result for this id into a new Java string returned to Java; null
            // becomes a null reference.
            return JNIEnv.NewString (global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.GetCurrentFileName (id));
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='getCurrentFileName' and count(parameter)=1 and parameter[1][@type='int']]"
        [global::Android.Runtime.Register ("getCurrentFileName", "(I)Ljava/lang/String;", "GetGetCurrentFileName_IHandler")]
        public virtual unsafe string? GetCurrentFileName (int id)
        {
            const string __id = "getCurrentFileName.(I)Ljava/lang/String;";
            var __args = stackalloc JniArgumentValue [1];
            // id is passed to Java as given, with no check on the C# side.
            __args [0] = new JniArgumentValue (id);
            // Converts and frees the returned local reference; a null Java string yields null.
            return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Builds and caches the callback for getPlayList, which returns a Java String array.
        /// </summary>
        static Delegate GetGetPlayListHandler ()
        {
            if (cb_getPlayList == null)
                cb_getPlayList = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPlayList);
            return cb_getPlayList;
        }

        static IntPtr n_GetPlayList (IntPtr jnienv, IntPtr native__this)
        {
            // NewArray builds a Java String array from the C# result and returns its local
            // reference to Java; a null C# array becomes a null reference.
            return JNIEnv.NewArray (global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.GetPlayList ());
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='getPlayList' and count(parameter)=0]"
        [global::Android.Runtime.Register ("getPlayList", "()[Ljava/lang/String;", "GetGetPlayListHandler")]
        public virtual unsafe string[]? GetPlayList ()
        {
            const string __id = "getPlayList.()[Ljava/lang/String;";
            // GetArray turns the Java String array into a C# string[] and releases the local
            // reference; a null Java array yields null.
            return (string[]?) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
        }

        /// <summary>
        /// Builds and caches the callback for load.
        /// </summary>
        static Delegate GetLoadHandler ()
        {
            if (cb_load == null)
                cb_load = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Load);
            return cb_load;
        }

        static void n_Load (IntPtr jnienv, IntPtr native__this)
        {
            // Forwards to the virtual Load so a subclass override runs when Java calls load.
            global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Load ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='load' and count(parameter)=0]"
        [global::Android.Runtime.Register ("load", "()V", "GetLoadHandler")]
        public virtual unsafe void Load ()
        {
            const string __id = "load.()V";
            // Takes no arguments and returns nothing. An exception thrown by the Java method comes
            // back from the invoke call as a C# exception.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Builds and caches the callback for removeEventListener, which returns a boolean.
        /// </summary>
        static Delegate GetRemoveEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_Handler ()
        {
            if (cb_removeEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_ == null)
                cb_removeEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_RemoveEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_);
            return cb_removeEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_;
        }

        static bool n_RemoveEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_l)
        {
            var __this = global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Looks up the C# peer for the Java listener, so a C# listener that was added earlier
            // is matched as the same object.
            var l = global::Java.Lang.Object.GetObject<global::Net.Pelvotec.Gamdx.IMusicPlayerEventListener> (native_l, JniHandleOwnership.DoNotTransfer)!;
            // The boolean from the virtual RemoveEventListener is returned to Java unchanged.
            bool __ret = __this.RemoveEventListener (l);
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='removeEventListener' and count(parameter)=1 and parameter[1][@type='net.pelvotec.gamdx.MusicPlayerEventListener']]"
        [global::Android.Runtime.Register ("removeEventListener", "(Lnet/pelvotec/gamdx/MusicPlayerEventListener;)Z", "GetRemoveEventListener_Lnet_pelvotec_gamdx_MusicPlayerEventListener_Handler")]
        public virtual unsafe bool RemoveEventListener (global::Net.Pelvotec.Gamdx.IMusicPlayerEventListener? l)
        {
            const string __id = "removeEventListener.(Lnet/pelvotec/gamdx/MusicPlayerEventListener;)Z";
            var __args = stackalloc JniArgumentValue [1];
            // Uses the same cast as AddEventListener, so the same listener instance gives the same
            // handle that was passed when it was added.
            __args [0] = new JniArgumentValue (((global::Java.Lang.Object?) l)?.Handle ?? IntPtr.Zero);
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
            // The result is held in __rm so KeepAlive can run after the Java call and before
            // returning.
            GC.KeepAlive (l);
            return __rm;
        }

        /// <summary>
        /// Builds and caches the callback for save.
        /// </summary>
        static Delegate GetSaveHandler ()
        {
            if (cb_save == null)
                cb_save = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Save);
            return cb_save;
        }

        static void n_Save (IntPtr jnienv, IntPtr native__this)
        {
            // Forwards to the virtual Save so a subclass override runs when Java calls save.
            global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Save ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='save' and count(parameter)=0]"
        [global::Android.Runtime.Register ("save", "()V", "GetSaveHandler")]
        public virtual unsafe void Save ()
        {
            const string __id = "save.()V";
            // Takes no arguments and returns nothing. An exception thrown by the Java method comes
            // back from the invoke call as a C# exception.
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
        }

        /// <summary>
        /// Builds and caches the callback for setPlayAt, which takes three ints.
        /// </summary>
        static Delegate GetSetPlayAt_IIIHandler ()
        {
            if (cb_setPlayAt_III == null)
                cb_setPlayAt_III = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, int>) n_SetPlayAt_III);
            return cb_setPlayAt_III;
        }

        static void n_SetPlayAt_III (IntPtr jnienv, IntPtr native__this, int playat, int loop, int fadeout)
        {
            // The three ints are forwarded in Java's order: playat, loop, fadeout.
            global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetPlayAt (playat, loop, fadeout);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='setPlayAt' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
        [global::Android.Runtime.Register ("setPlayAt", "(III)V", "GetSetPlayAt_IIIHandler")]
        public virtual unsafe void SetPlayAt (int playat, int loop, int fadeout)
        {
            const string __id = "setPlayAt.(III)V";
            var __args = stackalloc JniArgumentValue [3];
            // The order must match (III)V: playat, loop, fadeout. A swap would go unnoticed,
            // because all three are int.
            __args [0] = new JniArgumentValue (playat);
            __args [1] = new JniArgumentValue (loop);
            __args [2] = new JniArgumentValue (fadeout);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

        /// <summary>
        /// Builds and caches the callback for setPlayList, which takes a String array and returns a
        /// boolean.
        /// </summary>
        static Delegate GetSetPlayList_arrayLjava_lang_String_Handler ()
        {
            if (cb_setPlayList_arrayLjava_lang_String_ == null)
                cb_setPlayList_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_SetPlayList_arrayLjava_lang_String_);
            return cb_setPlayList_arrayLjava_lang_String_;
        }

        static bool n_SetPlayList_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_playList)
        {
            var __this = global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Converts the Java array into a C# string[] for the override; native_playList stays
            // owned by the Java caller, so it is not deleted here.
            string[]? playList = (string[]?) JNIEnv.GetArray (native_playList, JniHandleOwnership.DoNotTransfer, typeof (string));
            bool __ret = __this.SetPlayList (playList);
            // Writes the C# elements back into the Java array after the override returns, so
            // element changes made by the override are seen by the Java caller. This is skipped
            // when Java passed null.
            if (playList != null)
                JNIEnv.CopyArray (playList, native_playList);
            return __ret;
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='setPlayList' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
        [global::Android.Runtime.Register ("setPlayList", "([Ljava/lang/String;)Z", "GetSetPlayList_arrayLjava_lang_String_Handler")]
        public virtual unsafe bool SetPlayList (string[]? playList)
        {
            const string __id = "setPlayList.([Ljava/lang/String;)Z";
            // NewArray creates a Java String array from playList, or a null reference when
            // playList is null.
            IntPtr native_playList = JNIEnv.NewArray (playList);
            bool __rm;
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_playList);
                __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
            } finally {
                // Only a non-null playList produced a Java array, so only then are its elements
                // copied back and its local reference deleted. The finally runs this even if the
                // Java call throws. For example, a three-element playList becomes a Java array of
                // length 3, and whatever Java left in those three slots is in playList afterwards.
                if (playList != null) {
                    JNIEnv.CopyArray (native_playList, playList);
                    JNIEnv.DeleteLocalRef (native_playList);
                }
            }
            var r = __rm;
            // Keeps playList reachable until the copy-back has finished.
            GC.KeepAlive (playList);
            return r;
        }

        /// <summary>
        /// Builds and caches the callback for setPlayNumber, which takes an int and returns a
        /// boolean.
        /// </summary>
        static Delegate GetSetPlayNumber_IHandler ()
        {
            if (cb_setPlayNumber_I == null)
                cb_setPlayNumber_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_SetPlayNumber_I);
            return cb_setPlayNumber_I;
        }

        static bool n_SetPlayNumber_I (IntPtr jnienv, IntPtr native__this, int n)
        {
            // Returns the virtual SetPlayNumber's result to Java unchanged.
            return global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetPlayNumber (n);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='setPlayNumber' and count(parameter)=1 and parameter[1][@type='int']]"
        [global::Android.Runtime.Register ("setPlayNumber", "(I)Z", "GetSetPlayNumber_IHandler")]
        public virtual unsafe bool SetPlayNumber (int n)
        {
            const string __id = "setPlayNumber.(I)Z";
            var __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (n);
            // n is sent to Java unchecked; the boolean Java returns is the only indication of the
            // outcome visible here.
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
            return __rm;
        }

        /// <summary>
        /// Builds and caches the callback for setPlayNumberNext.
        /// </summary>
        static Delegate GetSetPlayNumberNextHandler ()
        {
            if (cb_setPlayNumberNext == null)
                cb_setPlayNumberNext = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_SetPlayNumberNext);
            return cb_setPlayNumberNext;
        }

        static bool n_SetPlayNumberNext (IntPtr jnienv, IntPtr native__this)
        {
            // Forwards to the virtual method so a subclass override decides the result Java sees.
            return global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetPlayNumberNext ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='setPlayNumberNext' and count(parameter)=0]"
        [global::Android.Runtime.Register ("setPlayNumberNext", "()Z", "GetSetPlayNumberNextHandler")]
        public virtual unsafe bool SetPlayNumberNext ()
        {
            const string __id = "setPlayNumberNext.()Z";
            // Takes no arguments; the boolean comes straight from Java.
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            return __rm;
        }

        /// <summary>
        /// Builds and caches the callback for setPlayNumberPrev.
        /// </summary>
        static Delegate GetSetPlayNumberPrevHandler ()
        {
            if (cb_setPlayNumberPrev == null)
                cb_setPlayNumberPrev = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_SetPlayNumberPrev);
            return cb_setPlayNumberPrev;
        }

        static bool n_SetPlayNumberPrev (IntPtr jnienv, IntPtr native__this)
        {
            // Forwards to the virtual method so a subclass override decides the result Java sees.
            return global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetPlayNumberPrev ();
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='setPlayNumberPrev' and count(parameter)=0]"
        [global::Android.Runtime.Register ("setPlayNumberPrev", "()Z", "GetSetPlayNumberPrevHandler")]
        public virtual unsafe bool SetPlayNumberPrev ()
        {
            const string __id = "setPlayNumberPrev.()Z";
            // Takes no arguments; the boolean comes straight from Java.
            var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
            return __rm;
        }

        /// <summary>
        /// Builds and caches the callback for setVolume, whose argument is a Java float.
        /// </summary>
        static Delegate GetSetVolume_FHandler ()
        {
            if (cb_setVolume_F == null)
                cb_setVolume_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetVolume_F);
            return cb_setVolume_F;
        }

        static void n_SetVolume_F (IntPtr jnienv, IntPtr native__this, float vol)
        {
            // vol is forwarded unchanged to the virtual SetVolume.
            global::Java.Lang.Object.GetObject<MusicPlayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SetVolume (vol);
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='net.pelvotec.gamdx']/class[@name='MusicPlayer']/method[@name='setVolume' and count(parameter)=1 and parameter[1][@type='float']]"
        [global::Android.Runtime.Register ("setVolume", "(F)V", "GetSetVolume_FHandler")]
        public virtual unsafe void SetVolume (float vol)
        {
            const string __id = "setVolume.(F)V";
            var __args = stackalloc JniArgumentValue [1];
            // Sent as a float in one slot for (F)V; this is separate from SetMasterVolume, which
            // takes an int.
            __args [0] = new JniArgumentValue (vol);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
        }

    }
}
