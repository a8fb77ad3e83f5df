// Stand-in for Mono.Android's Android.Database.ICursor: rows answered by a content query, read column by column.
namespace Android.Database
{
	public partial interface ICursor : Android.Runtime.IJavaObject
	{
		int Count { get; }

		int GetColumnIndex(string columnName);

		string GetString(int columnIndex);

		int GetInt(int columnIndex);

		long GetLong(int columnIndex);

		bool MoveToFirst();

		bool MoveToNext();

		void Close();
	}
}
