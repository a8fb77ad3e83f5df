// Stand-in for Mono.Android's Android.Content.ComponentName: a package and a class name (here the managed full
// name of the component's class).
namespace Android.Content
{
	public sealed partial class ComponentName : Java.Lang.Object
	{
		public ComponentName(string pkg, string cls)
		{
			PackageName = pkg;
			ClassName = cls;
		}

		public ComponentName(Context pkg, System.Type cls) : this(pkg.PackageName, cls.FullName)
		{
		}

		public string PackageName { get; }

		public string ClassName { get; }

		public override bool Equals(object obj)
		{
			return obj is ComponentName c && c.PackageName == PackageName && c.ClassName == ClassName;
		}

		public override int GetHashCode()
		{
			return (ClassName ?? "").GetHashCode();
		}

		public override string ToString()
		{
			return "ComponentInfo{" + PackageName + "/" + ClassName + "}";
		}
	}
}
