// Stand-in for Net.Pelvotec.Ndk.Natives.IEventListener (the MDX driver library's binding): what the native
// driver calls back on its Java listener, the Mxdrvg object.
namespace Net.Pelvotec.Ndk.Natives
{
	[global::Android.Runtime.Register("net/pelvotec/ndk/Natives$EventListener", "", "Net.Pelvotec.Ndk.Natives.IEventListenerInvoker")]
	public partial interface IEventListener : global::Android.Runtime.IJavaObject
	{
		[global::Android.Runtime.Register("onOPMIntFunc", "(II[B[B)V", "")]
		void OnOPMIntFunc(int ch, int workSize, byte[] mdxChannelWork, byte[] mdxGlobalWork);

		[global::Android.Runtime.Register("onTerminatePlayFunc", "(I)V", "")]
		void OnTerminatePlayFunc(int i);
	}
}
