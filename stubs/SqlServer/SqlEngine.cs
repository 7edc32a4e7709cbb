// Stands in for Microsoft SQL Server, which cannot be had on these machines: the T-SQL that the
// library sends is turned into SQLite's dialect and run by SQLite (Mono.Data.Sqlite), which does
// the real work. Text columns compare as SQL Server's default collation does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>A result column, typed as SQL Server would send it.</summary>
    public class Column
    {
        public string Name;
        public byte Type;           // TDS type code
        public int Size;            // bytes, for the character types
        public byte Precision, Scale;
    }

    public class Result
    {
        public List<Column> Columns;            // null where the statement gives no rows
        public List<object[]> Rows = new List<object[]>();
        public long Count;
        public ushort Command;                  // the DONE token's current command
    }

    /// <summary>Case and trailing spaces do not matter, as in SQL_Latin1_General_CP1_CI_AS.</summary>
    [SqliteFunction(Name = "SQLSERVER", FuncType = FunctionType.Collation)]
    public class SqlServerCollation : SqliteFunction
    {
        public override int Compare(string param1, string param2)
        {
            return string.Compare(param1.TrimEnd(' '), param2.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);
        }
    }

    public class SqlEngine
    {
        public const byte NChar = 0xEF, NVarChar = 0xE7, Char = 0xAF, VarChar = 0xA7, NText = 0x63,
                          DateTimeN = 0x6F, DecimalN = 0x6A, NumericN = 0x6C, BitN = 0x68, IntN = 0x26;

        readonly SqliteConnection db;

        // Registered once: each Open reads the shared list, so engines made on several threads must not add to it.
        static SqlEngine()
        {
            SqliteFunction.RegisterFunction(typeof(SqlServerCollation));
        }

        public SqlEngine(string database)
        {
            db = new SqliteConnection("Data Source=" + database);
            db.Open();
        }

        public Result Execute(string sql, IDictionary<string, object> parameters)
        {
            lock (db)
            {
                using (SqliteCommand cmd = db.CreateCommand())
                {
                    cmd.CommandText = Translate(sql);
                    foreach (KeyValuePair<string, object> p in parameters)
                        if (Regex.IsMatch(sql, Regex.Escape(p.Key) + @"\b", RegexOptions.IgnoreCase))
                            cmd.Parameters.Add(new SqliteParameter(p.Key, ToSqlite(p.Value)));

                    string verb = Regex.Match(sql, @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
                    Result result = new Result { Command = Command(verb) };
                    if (verb != "SELECT")
                    {
                        result.Count = cmd.ExecuteNonQuery();
                        return result;
                    }
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            object[] row = new object[reader.FieldCount];
                            reader.GetValues(row);
                            result.Rows.Add(row);
                        }
                        result.Columns = new List<Column>();
                        for (int i = 0; i < reader.FieldCount; i++)
                            result.Columns.Add(Describe(reader.GetName(i), reader.GetDataTypeName(i), result.Rows, i));
                    }
                    result.Count = result.Rows.Count;
                    return result;
                }
            }
        }

        static ushort Command(string verb)
        {
            switch (verb)
            {
                case "SELECT": return 0xC1;
                case "INSERT": return 0xC3;
                case "DELETE": return 0xC4;
                case "UPDATE": return 0xC5;
                case "CREATE": return 0xC6;
                default: return 0;
            }
        }

        /// <summary>
        /// Brackets become double quotes and + becomes || (T-SQL's string concatenation; the
        /// library adds no numbers in SQL), outside string literals. TOP n becomes LIMIT n, and in
        /// CREATE TABLE each text column takes the SQLSERVER collation.
        /// </summary>
        public static string Translate(string sql)
        {
            StringBuilder sb = new StringBuilder();
            bool literal = false;
            foreach (char c in sql)
            {
                if (c == '\'') literal = !literal;
                if (literal || c == '\'') sb.Append(c);
                else if (c == '[' || c == ']') sb.Append('"');
                else if (c == '+') sb.Append("||");
                else sb.Append(c);
            }
            string text = sb.ToString();

            Match top = Regex.Match(text, @"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (top.Success) text = "SELECT " + top.Groups[2].Value + " LIMIT " + top.Groups[1].Value;

            if (Regex.IsMatch(text, @"^\s*create\s+table\b", RegexOptions.IgnoreCase))
                text = Regex.Replace(text, @"(""\w+"")\s*""(\w+)""(\s*\(\s*\d+\s*(?:,\s*\d+\s*)?\))?", m =>
                    m.Groups[1].Value + " " + m.Groups[2].Value + m.Groups[3].Value +
                    (Regex.IsMatch(m.Groups[2].Value, @"^n?(var)?char$|^n?text$", RegexOptions.IgnoreCase) ? " COLLATE SQLSERVER" : ""));
            return text;
        }

        static object ToSqlite(object value)
        {
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (value is decimal) return ((decimal)value).ToString(CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? 1L : 0L;
            return value ?? DBNull.Value;
        }

        /// <summary>
        /// Types a column from its declared type; an expression, which has none, from its values
        /// (a count as int, as SQL Server gives it; anything else as nvarchar).
        /// </summary>
        static Column Describe(string name, string declared, List<object[]> rows, int index)
        {
            Column col = new Column { Name = name };
            Match m = Regex.Match(declared ?? "", @"^(\w+)\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\))?");
            string type = m.Groups[1].Value.ToLowerInvariant();
            int size = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 1;
            switch (type)
            {
                case "nchar": col.Type = NChar; col.Size = 2 * size; break;
                case "nvarchar": col.Type = NVarChar; col.Size = 2 * size; break;
                case "char": col.Type = Char; col.Size = size; break;
                case "varchar": col.Type = VarChar; col.Size = size; break;
                case "ntext": col.Type = NText; col.Size = int.MaxValue; break;
                case "datetime": col.Type = DateTimeN; col.Size = 8; break;
                case "bit": col.Type = BitN; col.Size = 1; break;
                case "int": col.Type = IntN; col.Size = 4; break;
                case "decimal":
                case "numeric":
                    col.Type = DecimalN; col.Size = 17;
                    col.Precision = (byte)(m.Groups[2].Success ? size : 18);
                    col.Scale = (byte)(m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0);
                    break;
                default:
                    object first = rows.Count > 0 ? rows[0][index] : null;
                    if (first is long || first is int) { col.Type = IntN; col.Size = 4; }
                    else { col.Type = NVarChar; col.Size = 8000; }
                    break;
            }
            return col;
        }
    }
}
