// Stand-in for Mono.Android's Java.Lang.Class: the class of an object. Here it carries the managed type, whose
// full name is its Java name, so an Intent made with it names the component to start.
using System;
using System.Collections.Concurrent;

namespace Java.Lang
{
	public sealed partial class Class : Object
	{
		static readonly ConcurrentDictionary<Type, Class> classes = new ConcurrentDictionary<Type, Class>();

		Class(Type type)
		{
			Type = type;
		}

		internal static Class For(Type type)
		{
			return classes.GetOrAdd(type, t => new Class(t));
		}

		internal Type Type { get; }

		public string Name
		{
			get { return Type.FullName; }
		}

		// Stand-in Java classes have no reflective access: the method is not found, as for a hidden API.
		public Reflect.Method GetDeclaredMethod(string name, params Class[] parameterTypes)
		{
			throw new NoSuchMethodException(name);
		}

		/// <summary>
		/// Gives "class " for interfaces too; Java gives "interface ".
		/// </summary>
		public override string ToString()
		{
			return "class " + Name;
		}
	}
}
