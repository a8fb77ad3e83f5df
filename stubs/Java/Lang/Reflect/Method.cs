// Stand-in for Mono.Android's Java.Lang.Reflect.Method: a method found by Class.GetDeclaredMethod (which the
// stand-in never finds, see Class).
namespace Java.Lang.Reflect
{
	public sealed partial class Method : Java.Lang.Object
	{
		/// <summary>
		/// Throws where Java would call the method.
		/// </summary>
		public Java.Lang.Object Invoke(Java.Lang.Object receiver, params Java.Lang.Object[] args)
		{
			throw new Java.Lang.NoSuchMethodException();
		}
	}
}
