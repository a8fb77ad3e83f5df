// Stand-in for Mono.Android's Java.Lang.Object: the root of every Java-side class the app uses or extends.
namespace Java.Lang
{
	public partial class Object : global::Android.Runtime.IJavaObject, global::System.IDisposable
	{
		public void Dispose() { Dispose(true); }

		protected virtual void Dispose(bool disposing) { }
	}
}
