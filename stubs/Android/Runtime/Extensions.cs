// Stand-in for Mono.Android's Android.Runtime.Extensions: JavaCast, the checked cast between Java types.
namespace Android.Runtime
{
	public static partial class Extensions
	{
		public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
		{
			if (instance == null)
				return null;
			return instance as TResult ?? throw new global::System.InvalidCastException(instance.GetType().FullName + " to " + typeof(TResult).FullName);
		}
	}
}
