// Stand-in for Java.Interop's ExportFieldAttribute: names the Java static field a method's result fills (a
// Parcelable's CREATOR). Plain.
using System;

namespace Java.Interop
{
	[AttributeUsage(AttributeTargets.Method)]
	public sealed partial class ExportFieldAttribute : Attribute
	{
		public ExportFieldAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}
}
