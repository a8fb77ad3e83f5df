// Stand-in for Mono.Android's Java.Lang.String, ICharSequence and the boxed primitives: a Java object holding a
// value. Plain.
namespace Java.Lang
{
	public partial interface ICharSequence : global::Android.Runtime.IJavaObject
	{
		/// <summary>
		/// Only Length is declared in this stub; Mono.Android's ICharSequence also has CharAt and
		/// SubSequenceFormatted.
		/// </summary>
		int Length();
	}

	public sealed partial class String : Object, ICharSequence
	{
		readonly string value;

		public String(string value)
		{
			this.value = value;
		}

		public int Length()
		{
			return value.Length;
		}

		public override string ToString()
		{
			return value;
		}

		public override bool Equals(object obj)
		{
			return obj is String s && s.value == value;
		}

		public override int GetHashCode()
		{
			return value.GetHashCode();
		}
	}

	public sealed partial class Boolean : Object
	{
		readonly bool value;

		public Boolean(bool value)
		{
			this.value = value;
		}

		public bool BooleanValue()
		{
			return value;
		}

		public static explicit operator bool(Boolean value)
		{
			return value.value;
		}

		public override string ToString()
		{
			return value ? "true" : "false";
		}
	}

	public sealed partial class Long : Object
	{
		readonly long value;

		public Long(long value)
		{
			this.value = value;
		}

		public long LongValue()
		{
			return value;
		}

		public override string ToString()
		{
			return value.ToString();
		}
	}

	public sealed partial class Integer : Object
	{
		readonly int value;

		public Integer(int value)
		{
			this.value = value;
		}

		public int IntValue()
		{
			return value;
		}

		public static explicit operator int(Integer value)
		{
			return value.value;
		}

		public override string ToString()
		{
			return value.ToString();
		}
	}
}
