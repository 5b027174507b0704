// Stands in for the Microsoft Jet 4.0 OLE DB provider (System.Data.OleDb over an Access .mdb),
// which Mono does not have. Here the work goes to SQLite through Mono.Data.Sqlite: the connection
// string's "Data Source" names a SQLite file. Only the members the program calls are given, and
// only what Jet does for the program's SQL:
// - cdate(x) is x; date text (yyyy-MM-dd, yyyy-MM-dd H:mm:ss, or the current culture's short date
//   and DateTime.ToString() forms) in a parameter or a quoted literal, and a DateTime parameter,
//   become "yyyy-MM-dd HH:mm:ss", the one form dates are stored and compared in;
// - select @@IDENTITY is last_insert_rowid(); '+' next to a quoted string is '||';
// - @name placeholders are bound by position, in the order the values were added;
// - x between cdate(a) and cdate(b) holds with a and b in either order, as in Jet;
// - while a command's reader is open, that command runs nothing else, as in OLE DB.
// Declared datetime columns read back as DateTime (Mono.Data.Sqlite does that); an expression such
// as MAX(i_date) that gives a stored date reads back as DateTime too. Other text is kept out of
// datetime columns by Cremation.sql's CHECKs, as Jet refuses it.
// With Extended Properties='Excel 8.0' the connection is an Excel workbook instead (DBCONN_EXCEL):
// CREATE TABLE [name] ([col] type,...) adds a sheet with the column names as its first row,
// INSERT INTO [name$]([col],...) VALUES(@a,...) appends a row of text, and Close writes the .xls
// through NPOI. An existing file is opened and added to, as Jet does.
namespace System.Data.OleDb
{
	using System.Collections.Generic;
	using System.Data.Common;
	using System.Globalization;
	using System.Text;
	using System.Text.RegularExpressions;
	using Mono.Data.Sqlite;
	using NPOI.HSSF.UserModel;
	using NPOI.SS.UserModel;

	public class OleDbConnection
	{
		internal SqliteConnection Sqlite;
		internal ExcelFile Excel;

		public OleDbConnection(string connectionString)
		{
			var cs = new DbConnectionStringBuilder();
			cs.ConnectionString = connectionString;
			string file = ((string)cs["Data Source"]).Replace('\\', '/');
			if (cs.ContainsKey("Extended Properties") && cs["Extended Properties"].ToString().StartsWith("Excel"))
			{
				Excel = new ExcelFile(file);
				return;
			}
			// Jet will not open a missing file; SQLite would make an empty one.
			Sqlite = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True");
		}

		public ConnectionState State { get { return Sqlite.State; } }
		public void Open() { if (Excel != null) Excel.Open(); else Sqlite.Open(); }
		public void Close() { if (Excel != null) Excel.Close(); else Sqlite.Close(); }
	}

	public class OleDbParameterCollection
	{
		internal List<object> Values = new List<object>();

		// OLE DB ignores the name: values go to the placeholders in the order they were added.
		public void Add(string parameterName, object value) { Values.Add(value); }
		public void Clear() { Values.Clear(); }
	}

	public class OleDbCommand
	{
		public OleDbConnection Connection { get; set; }
		public string CommandText { get; set; }
		public OleDbParameterCollection Parameters { get; private set; }

		public OleDbCommand() { Parameters = new OleDbParameterCollection(); }

		OleDbDataReader reader;

		public int ExecuteNonQuery()
		{
			if (Connection.Excel != null) return Connection.Excel.Execute(CommandText, Parameters.Values);
			return ToSqlite().ExecuteNonQuery();
		}
		public object ExecuteScalar() { return ToSqlite().ExecuteScalar(); }
		public OleDbDataReader ExecuteReader() { return reader = new OleDbDataReader(ToSqlite().ExecuteReader()); }

		static readonly string Canonical = "yyyy-MM-dd HH:mm:ss";
		static readonly Regex Literal = new Regex("'(?:[^']|'')*'");
		static readonly Regex Placeholder = new Regex(@"@@IDENTITY|@\w+", RegexOptions.IgnoreCase);
		static readonly Regex CDate = new Regex(@"\bcdate\s*\(", RegexOptions.IgnoreCase);

		// The SQL rewritten for SQLite, with the parameters bound.
		internal SqliteCommand ToSqlite()
		{
			if (reader != null && !reader.IsClosed)
				throw new InvalidOperationException("There is already an open DataReader associated with this Command which must be closed first.");
			var cmd = new SqliteCommand(Connection.Sqlite);
			string text = CommandText ?? "";
			var sql = new StringBuilder();
			int next = 0, at = 0;
			// Text between quoted literals is SQL; each literal is kept, or made canonical if it is a date.
			foreach (Match lit in Literal.Matches(text))
			{
				sql.Append(Code(text.Substring(at, lit.Index - at), at > 0, true, cmd, ref next));
				string date = AsDate(lit.Value.Substring(1, lit.Length - 2));
				sql.Append(date == null ? lit.Value : "'" + date + "'");
				at = lit.Index + lit.Length;
			}
			sql.Append(Code(text.Substring(at), at > 0, false, cmd, ref next));
			// Jet takes BETWEEN's bounds in either order (get_merit_paper gives the later date first).
			cmd.CommandText = Regex.Replace(sql.ToString(), @"\bbetween\s+(\([^()]*\))\s+and\s+(\([^()]*\))",
				"between min($1,$2) and max($1,$2)", RegexOptions.IgnoreCase);
			return cmd;
		}

		string Code(string code, bool afterLiteral, bool beforeLiteral, SqliteCommand cmd, ref int next)
		{
			if (afterLiteral) code = Regex.Replace(code, @"^\s*\+", "||");
			if (beforeLiteral) code = Regex.Replace(code, @"\+\s*$", "||");
			code = CDate.Replace(code, "(");
			int n = next;
			code = Placeholder.Replace(code, m =>
			{
				if (m.Value.StartsWith("@@")) return "last_insert_rowid()";
				if (n >= Parameters.Values.Count)
					throw new InvalidOperationException("No value given for one or more required parameters.");
				object v = Parameters.Values[n];
				if (v is DateTime) v = ((DateTime)v).ToString(Canonical, CultureInfo.InvariantCulture);
				else if (v is string) v = AsDate((string)v) ?? v;
				cmd.Parameters.Add(new SqliteParameter("@p" + n, v ?? DBNull.Value));
				return "@p" + n++;
			});
			next = n;
			return code;
		}

		// The canonical text of a date written in one of the forms the program sends, else null.
		static string AsDate(string s)
		{
			DateTime d;
			var ci = CultureInfo.CurrentCulture.DateTimeFormat;
			if (DateTime.TryParseExact(s, new[] { "yyyy-MM-dd", "yyyy-MM-dd H:mm:ss" },
					CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
				|| DateTime.TryParseExact(s, new[] { ci.ShortDatePattern, ci.ShortDatePattern + " " + ci.LongTimePattern },
					CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
				return d.ToString(Canonical, CultureInfo.InvariantCulture);
			return null;
		}

		internal static bool IsCanonical(object v)
		{
			DateTime d;
			return v is string && DateTime.TryParseExact((string)v, Canonical, CultureInfo.InvariantCulture, DateTimeStyles.None, out d);
		}
	}

	// An Excel 8.0 workbook: a sheet per table, the first row holding the column names.
	internal class ExcelFile
	{
		readonly string file;
		HSSFWorkbook book;

		internal ExcelFile(string file) { this.file = file; }

		internal void Open()
		{
			if (!System.IO.File.Exists(file)) { book = new HSSFWorkbook(); return; }
			using (var s = System.IO.File.OpenRead(file)) book = new HSSFWorkbook(s);
		}

		internal void Close()
		{
			if (book == null) return;
			using (var s = System.IO.File.Create(file)) book.Write(s);
			book = null;
		}

		static readonly Regex Name = new Regex(@"\[([^\]]*)\]");

		internal int Execute(string sql, List<object> values)
		{
			var names = new List<string>();
			foreach (Match m in Name.Matches(sql)) names.Add(m.Groups[1].Value);
			if (Regex.IsMatch(sql, @"^\s*CREATE\s+TABLE", RegexOptions.IgnoreCase))
			{
				if (book.GetSheet(names[0]) != null) throw new InvalidOperationException("Table '" + names[0] + "' already exists.");
				IRow head = book.CreateSheet(names[0]).CreateRow(0);
				for (int i = 1; i < names.Count; i++) head.CreateCell(i - 1).SetCellValue(names[i]);
				return 0;
			}
			ISheet sheet = book.GetSheet(names[0].TrimEnd('$'));
			if (sheet == null || !Regex.IsMatch(sql, @"^\s*INSERT\s+INTO", RegexOptions.IgnoreCase))
				throw new InvalidOperationException("The Microsoft Jet database engine could not find the object '" + names[0] + "'.");
			IRow header = sheet.GetRow(0), row = sheet.CreateRow(sheet.LastRowNum + 1);
			for (int i = 1; i < names.Count; i++)
			{
				int c = 0;
				while (header.GetCell(c) == null || header.GetCell(c).StringCellValue != names[i])
					if (++c >= header.LastCellNum) throw new InvalidOperationException("The INSERT INTO statement contains the unknown field name '" + names[i] + "'.");
				row.CreateCell(c).SetCellValue(Convert.ToString(values[i - 1]));
			}
			return 1;
		}
	}

	public class OleDbDataReader
	{
		readonly SqliteDataReader r;

		internal OleDbDataReader(SqliteDataReader reader) { r = reader; }

		public bool Read() { return r.Read(); }
		public void Close() { r.Close(); }
		public bool IsClosed { get { return r.IsClosed; } }
		public bool IsDBNull(int i) { return r.IsDBNull(i); }
		public DateTime GetDateTime(int i) { return r.GetDateTime(i); }
		public object this[string name] { get { return this[r.GetOrdinal(name)]; } }

		// An expression column (no declared type) holding a stored date is a date, as from Jet.
		public object this[int i]
		{
			get
			{
				object v = r.GetValue(i);
				return r.GetDataTypeName(i) == "" && OleDbCommand.IsCanonical(v) ? r.GetDateTime(i) : v;
			}
		}
	}

	public class OleDbDataAdapter
	{
		public OleDbCommand SelectCommand { get; set; }

		public int Fill(DataTable dataTable)
		{
			return new SqliteDataAdapter(SelectCommand.ToSqlite()).Fill(dataTable);
		}
	}
}
