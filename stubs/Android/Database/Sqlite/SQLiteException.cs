// Stand-in for Mono.Android's Android.Database.Sqlite.SQLiteException: what a content query with a column or
// selection the table does not have throws.
namespace Android.Database.Sqlite
{
	public partial class SQLiteException : System.Exception
	{
		public SQLiteException(string message) : base(message)
		{
		}
	}
}
