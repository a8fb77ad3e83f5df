// Stand-in for Mono.Android's Android.Content.BroadcastReceiver and its attribute: a receiver reached by the
// broadcasts the stand-in delivers (Context.SendBroadcast, see Android.App.ActivityThread).
using System;

namespace Android.Content
{
	public abstract partial class BroadcastReceiver : Java.Lang.Object
	{
		public BroadcastReceiver()
		{
		}

		protected BroadcastReceiver(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract void OnReceive(Context context, Intent intent);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed partial class BroadcastReceiverAttribute : Attribute
	{
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
		public string Name { get; set; }
	}
}
