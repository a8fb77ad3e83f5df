// The cursor the stand-in's content queries answer with: a fixed table of rows in memory, read the way SQLite
// reads them (numbers as text, text as numbers, null as 0).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Android.Database
{
	internal sealed class RowsCursor : Java.Lang.Object, ICursor
	{
		readonly string[] columns;
		readonly List<object[]> rows;
		int position = -1;
		bool closed;

		internal RowsCursor(string[] columns, List<object[]> rows)
		{
			this.columns = columns;
			this.rows = rows;
		}

		public int Count
		{
			get { return rows.Count; }
		}

		public int GetColumnIndex(string columnName)
		{
			return Array.IndexOf(columns, columnName);
		}

		object Value(int columnIndex)
		{
			if (closed)
				throw new InvalidOperationException("the cursor is closed");
			// A row before the first or after the last throws IndexOutOfRangeException here, while
			// Android throws CursorIndexOutOfBoundsException with this same message.
			if (position < 0 || position >= rows.Count)
				throw new IndexOutOfRangeException("Index " + position + " requested, with a size of " + rows.Count);
			if (columnIndex < 0 || columnIndex >= columns.Length)
				throw new IndexOutOfRangeException("column " + columnIndex + " out of " + columns.Length);
			return rows[position][columnIndex];
		}

		public string GetString(int columnIndex)
		{
			object v = Value(columnIndex);
			return v == null ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		public long GetLong(int columnIndex)
		{
			object v = Value(columnIndex);
			if (v == null)
				return 0;
			if (v is string s)
				return long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out long n) ? n : 0;
			return Convert.ToInt64(v, CultureInfo.InvariantCulture);
		}

		public int GetInt(int columnIndex)
		{
			return unchecked((int)GetLong(columnIndex));
		}

		public bool MoveToFirst()
		{
			position = 0;
			return rows.Count > 0;
		}

		public bool MoveToNext()
		{
			if (position < rows.Count)
				position++;
			return position < rows.Count;
		}

		public void Close()
		{
			closed = true;
		}

		protected override void Dispose(bool disposing)
		{
			closed = true;
			base.Dispose(disposing);
		}
	}
}
