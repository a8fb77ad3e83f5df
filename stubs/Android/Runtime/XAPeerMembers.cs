// Stand-in for Mono.Android's Android.Runtime.XAPeerMembers: the Java class and members of a binding class.
using System;

namespace Android.Runtime
{
	public partial class XAPeerMembers : global::Java.Interop.JniPeerMembers
	{
		public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
		{
		}
	}
}
