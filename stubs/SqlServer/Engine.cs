// Stand-in for Microsoft SQL Server (which can't be had here): the database side. Each database is a
// SQLite file in the data folder; a new one gets the site's T-SQL schema. It turns the T-SQL that the
// project sends into SQLite (select top N, getdate(), T=~T, select name=(...), CONVERT(varchar(n),x,111))
// and does sp_helpdb, backup database and restore database for real.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

/// <summary>
/// Plays the database side on SQLite: Open keeps one connection per database name, and Execute
/// handles sp_helpdb, backup, restore and use itself and sends every other batch through Translate
/// and Run, which types each result column and converts its values for Tds.cs to send.
/// </summary>
enum ColumnType { Int, BigInt, Bit, Float, DateTime, Text }

sealed record Column(string Name, ColumnType Type);

sealed class Result
{
    public List<Column> Columns;
    public List<object[]> Rows = new();
    public int RecordsAffected;
}

sealed class Results : List<Result>
{
    public string Database;
}

sealed class Engine(string dataDir, string schemaFile)
{
    readonly Dictionary<string, SqliteConnection> open = new(StringComparer.OrdinalIgnoreCase);
    const RegexOptions I = RegexOptions.IgnoreCase;

    public static string FormatDate(DateTime d) => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

    public SqliteConnection Open(string name)
    {
        lock (this)
        {
            if (open.TryGetValue(name, out var connection)) return connection;
            if (!Regex.IsMatch(name, @"^[\w.-]+$")) throw new InvalidOperationException("Cannot open database \"" + name + "\".");
            string path = Path.Combine(dataDir, name + ".db");
            // A database name without a file is created and given the schema, where SQL Server
            // reports that the database does not exist.
            bool isNew = !File.Exists(path);
            connection = new SqliteConnection("Data Source=" + path + ";Pooling=False");
            connection.Open();
            open[name] = connection;
            if (isNew && File.Exists(schemaFile))
            {
                foreach (var statement in Translate(File.ReadAllText(schemaFile))) Run(connection, statement, null);
            }
            return connection;
        }
    }

    public Results Execute(ref string database, string sql, Dictionary<string, object> parameters)
    {
        lock (this)
        {
            var results = new Results();
            Match m;
            if (Regex.IsMatch(sql, @"^\s*exec(ute)?\s+sp_helpdb\s*$", I))
            {
                var list = new Result { Columns = new() { new Column("name", ColumnType.Text) } };
                // Only a name column comes back, where SQL Server's sp_helpdb also lists size,
                // owner, id, creation date, status and compatibility level.
                foreach (var file in Directory.GetFiles(dataDir, "*.db").Order()) list.Rows.Add(new object[] { Path.GetFileNameWithoutExtension(file) });
                results.Add(list);
            }
            else if ((m = Regex.Match(sql, @"^\s*backup\s+database\s+\[((?:[^\]]|\]\])+)\]\s+to\s+disk\s*=\s*'((?:[^']|'')*)'\s*$", I)).Success)
            {
                // The backup is a SQLite database file at the given path, not a SQL Server backup
                // set.
                using var target = new SqliteConnection("Data Source=" + Unquote(m.Groups[2].Value) + ";Pooling=False");
                Open(m.Groups[1].Value.Replace("]]", "]")).BackupDatabase(target);
                results.Add(new Result());
            }
            else if ((m = Regex.Match(sql, @"\brestore\s+database\s+\[((?:[^\]]|\]\])+)\]\s+from\s+disk\s*=\s*'((?:[^']|'')*)'\s*with\s+replace\s*$", I)).Success)
            {
                string file = Unquote(m.Groups[2].Value);
                if (!File.Exists(file)) throw new IOException("Cannot open backup device '" + file + "'.");
                using var source = new SqliteConnection("Data Source=" + file + ";Mode=ReadOnly;Pooling=False");
                source.Open();
                source.BackupDatabase(Open(m.Groups[1].Value.Replace("]]", "]")));
                results.Add(new Result());
            }
            else if ((m = Regex.Match(sql, @"^\s*use\s+\[?([\w.-]+)\]?\s*$", I)).Success)
            {
                Open(m.Groups[1].Value);
                results.Database = m.Groups[1].Value;
            }
            else
            {
                var connection = Open(database);
                foreach (var statement in Translate(sql)) results.Add(Run(connection, statement, parameters));
            }
            if (results.Database != null) database = results.Database;
            return results;
        }
    }

    static string Unquote(string s) => s.Replace("''", "'");

    // T-SQL to SQLite, statement by statement; string literals are set aside and comments dropped while rewriting
    public static List<string> Translate(string sql)
    {
        var literals = new List<string>();
        sql = Regex.Replace(sql, "'(?:[^']|'')*'|--[^\n]*", lit =>
        {
            if (lit.Value[0] != '\'') return "";
            literals.Add(lit.Value);
            return "\u0001" + (literals.Count - 1) + "\u0002";
        });
        sql = Regex.Replace(sql, "\\bN(?=\u0001)", "");
        sql = Regex.Replace(sql, @"\bgetdate\s*\(\s*\)", "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))", I);
        sql = Regex.Replace(sql, @"\bconvert\s*\(\s*n?varchar\s*\(\s*(\d+)\s*\)\s*,\s*([\w.]+)\s*,\s*111\s*\)", "substr(strftime('%Y/%m/%d',$2),1,$1)", I);
        sql = Regex.Replace(sql, @"~\s*(\w+)", "(1-$1)");
        sql = Regex.Replace(sql, @"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)\s+primary\s+key", "integer primary key autoincrement", I);
        Match m;
        while ((m = Regex.Match(sql, @"\bselect\s+(\w+)\s*=\s*\(", I)).Success)
        {
            int close = ScopeEnd(sql, m.Index + m.Length);
            sql = sql[..m.Index] + "select (" + sql[(m.Index + m.Length)..close] + ") as " + m.Groups[1].Value + sql[(close + 1)..];
        }
        while ((m = Regex.Match(sql, @"\bselect\s+top\s+(\d+)\s", I | RegexOptions.RightToLeft)).Success)
        {
            int end = ScopeEnd(sql, m.Index + m.Length);
            sql = sql[..m.Index] + "select " + sql[(m.Index + m.Length)..end] + " limit " + m.Groups[1].Value + sql[end..];
        }
        return sql.Split(';').Where(s => s.Trim().Length > 0)
            .Select(s => Regex.Replace(s, "\u0001(\\d+)\u0002", lit => literals[int.Parse(lit.Groups[1].Value)])).ToList();
    }

    // the position of the ')' that closes the scope starting at from, or of the end of the statement
    static int ScopeEnd(string sql, int from)
    {
        int depth = 0;
        for (int i = from; i < sql.Length; i++)
        {
            if (sql[i] == '(') depth++;
            else if (sql[i] == ')' && depth-- == 0) return i;
            else if (sql[i] == ';' && depth == 0) return i;
        }
        return sql.Length;
    }

    static Result Run(SqliteConnection connection, string sql, Dictionary<string, object> parameters)
    {
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        if (parameters != null)
        {
            foreach (var p in parameters) command.Parameters.AddWithValue(p.Key, p.Value);
        }
        using var reader = command.ExecuteReader();
        var result = new Result();
        if (reader.FieldCount == 0)
        {
            while (reader.NextResult()) { }
            result.RecordsAffected = Math.Max(0, reader.RecordsAffected);
            return result;
        }
        var declared = new string[reader.FieldCount];
        var raw = new List<object[]>();
        while (reader.Read())
        {
            var row = new object[reader.FieldCount];
            for (int i = 0; i < row.Length; i++)
            {
                row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                if (declared[i] == null && row[i] != null) declared[i] = reader.GetDataTypeName(i);
            }
            raw.Add(row);
        }
        result.Columns = new();
        for (int i = 0; i < reader.FieldCount; i++)
        {
            // Column types are guessed from SQLite's type names, and any unmatched name, char and
            // varchar included, becomes text, where SQL Server reports each column's declared
            // type.
            var type = TypeOf(declared[i] ?? TryDeclared(reader, i), raw.Select(r => r[i]));
            result.Columns.Add(new Column(reader.GetName(i), type));
        }
        foreach (var row in raw) result.Rows.Add(row.Select((v, i) => Convert(v, result.Columns[i].Type)).ToArray());
        return result;
    }

    static string TryDeclared(SqliteDataReader reader, int i)
    {
        try { return reader.GetDataTypeName(i); } catch (Exception) { return ""; }
    }

    static ColumnType TypeOf(string declared, IEnumerable<object> values)
    {
        string d = declared.ToLowerInvariant();
        if (d.Contains("bit")) return ColumnType.Bit;
        if (d.Contains("date") || d.Contains("time")) return ColumnType.DateTime;
        if (d.Contains("int")) return values.Any(v => v is long l && (l > int.MaxValue || l < int.MinValue)) ? ColumnType.BigInt : ColumnType.Int;
        if (d.Contains("float") || d.Contains("real") || d.Contains("double") || d.Contains("decimal") || d.Contains("numeric")) return ColumnType.Float;
        return ColumnType.Text;
    }

    static object Convert(object v, ColumnType type)
    {
        if (v == null) return null;
        var c = CultureInfo.InvariantCulture;
        switch (type)
        {
            case ColumnType.Int: case ColumnType.BigInt: case ColumnType.Bit:
                if (v is long) return v;
                if (v is double dv) return (long)dv;
                return long.TryParse(System.Convert.ToString(v, c), out var l) ? l : (object)null;
            case ColumnType.Float:
                if (v is string s) return double.TryParse(s, NumberStyles.Float, c, out var d) ? d : (object)null;
                return System.Convert.ToDouble(v, c);
            case ColumnType.DateTime:
                return v is string t && DateTime.TryParse(t, c, DateTimeStyles.None, out var date) ? date : (object)null;
            default:
                return v is byte[] b ? Encoding.UTF8.GetString(b) : System.Convert.ToString(v, c);
        }
    }
}
