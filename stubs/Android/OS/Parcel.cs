// Stand-in for Mono.Android's Android.OS.Parcel, IParcelable and IParcelableCreator: values written in order
// and read back in the same order.
using System.Collections.Generic;

namespace Android.OS
{
	public sealed partial class Parcel : Java.Lang.Object
	{
		readonly List<object> values = new List<object>();
		int position;

		public static Parcel Obtain()
		{
			return new Parcel();
		}

		public void Recycle()
		{
			values.Clear();
			position = 0;
		}

		// The next value, or the type's default where it is missing or of another type; the position moves on.
		T Read<T>()
		{
			object value = position < values.Count ? values[position] : null;
			position++;
			return value is T t ? t : default(T);
		}

		public void WriteString(string val) { values.Add(val); }
		public void WriteInt(int val) { values.Add(val); }
		public void WriteLong(long val) { values.Add(val); }

		public string ReadString() { return Read<string>(); }
		public int ReadInt() { return Read<int>(); }
		public long ReadLong() { return Read<long>(); }
	}

	public partial interface IParcelable : Android.Runtime.IJavaObject
	{
		int DescribeContents();

		void WriteToParcel(Parcel dest, [Android.Runtime.GeneratedEnum] ParcelableWriteFlags flags);
	}

	public partial interface IParcelableCreator : Android.Runtime.IJavaObject
	{
		Java.Lang.Object CreateFromParcel(Parcel source);

		Java.Lang.Object[] NewArray(int size);
	}

	[System.Flags]
	public enum ParcelableWriteFlags
	{
		None = 0,
		ReturnValue = 1,
	}
}
