// Stand-in for SQL Server, which can't be had on this machine. A small TDS 7.4 server on 127.0.0.1
// that the site's unchanged System.Data.SqlClient connects to: it accepts any login without
// encryption, runs SQL batches and sp_executesql calls on a SQLite database file (created from
// db/schema.sql when the file is new), and answers with rows, row counts or errors. Only the T-SQL
// forms that the pages and the schema use are turned into SQLite's: TOP n, alias=row_number()
// over(...), getdate(), N'' literals and int IDENTITY(1,1) keys.
// Usage: SqlServer <schema.sql> <database file> [port]
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

var schema = args[0];
var dbFile = args[1];
var port = args.Length > 2 ? int.Parse(args[2]) : 14330;
var isNew = !File.Exists(dbFile);
var db = new SqliteConnection("Data Source=" + dbFile);
db.Open();
if (isNew)
{
    using var cmd = db.CreateCommand();
    cmd.CommandText = Tds.ToSqlite(File.ReadAllText(schema));
    cmd.ExecuteNonQuery();
}
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in on 127.0.0.1:{port}, database {dbFile}");
while (true)
{
    var client = listener.AcceptTcpClient();
    _ = Task.Run(() => new Tds(client.GetStream(), db).Serve());
}

class Tds(Stream stream, SqliteConnection db)
{
    const int PacketSize = 4096;
    static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
    readonly MemoryStream output = new();

    public static string ToSqlite(string sql)
    {
        // Only a TOP at the very start of the text becomes LIMIT. SQL Server also accepts TOP in
        // subqueries, but there it is passed to SQLite unchanged, and SQLite has no TOP.
        var top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
        if (top.Success)
            sql = "SELECT " + sql[top.Length..] + " LIMIT " + top.Groups[1].Value;
        sql = Regex.Replace(sql, @"(\w+)\s*=\s*(row_number\(\)\s*over\s*\([^)]*\))", "$2 AS $1", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bN'", "'");
        sql = Regex.Replace(sql, @"getdate\(\)", "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))", RegexOptions.IgnoreCase);
        return Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)(\s+NOT\s+NULL)?\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
    }

    public void Serve()
    {
        try
        {
            while (true)
            {
                var (type, message) = ReadMessage();
                if (type == 0x12) PreLogin();
                else if (type == 0x10) Login();
                else if (type == 0x01) Execute(Encoding.Unicode.GetString(message, HeadersLength(message), message.Length - HeadersLength(message)), [], false);
                else if (type == 0x03) Rpc(message);
                else if (type == 0x06) Done(0xFD, 0x20, 0, 0);
                Flush();
            }
        }
        catch (Exception e)
        {
            // a client that hangs up ends its connection; anything else is told, then ends it too
            if (e is not EndOfStreamException and not IOException) Console.Error.WriteLine(e);
        }
        finally { stream.Dispose(); }
    }

    (byte, byte[]) ReadMessage()
    {
        var message = new MemoryStream();
        byte type, status;
        do
        {
            var header = new byte[8];
            stream.ReadExactly(header);
            type = header[0];
            status = header[1];
            var payload = new byte[(header[2] << 8 | header[3]) - 8];
            stream.ReadExactly(payload);
            message.Write(payload);
        } while ((status & 1) == 0);
        return (type, message.ToArray());
    }

    static int HeadersLength(byte[] message) => BitConverter.ToInt32(message, 0);

    void Flush()
    {
        var data = output.ToArray();
        output.SetLength(0);
        byte id = 1;
        int offset = 0;
        do
        {
            int length = Math.Min(PacketSize - 8, data.Length - offset);
            bool last = offset + length == data.Length;
            stream.Write([0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, id++, 0]);
            stream.Write(data, offset, length);
            offset += length;
        } while (offset < data.Length);
        stream.Flush();
    }

    void Byte(int b) => output.WriteByte((byte)b);
    void UShort(int v) => output.Write(BitConverter.GetBytes((ushort)v));
    void Int(int v) => output.Write(BitConverter.GetBytes(v));
    void Long(long v) => output.Write(BitConverter.GetBytes(v));
    void BVarChar(string s) { Byte(s.Length); output.Write(Encoding.Unicode.GetBytes(s)); }

    void Token(int token, Action body)
    {
        var outer = output.Position;
        Byte(token);
        UShort(0);
        body();
        var end = output.Position;
        output.Position = outer + 1;
        UShort((int)(end - outer - 3));
        output.Position = end;
    }

    void PreLogin()
    {
        // VERSION 11.0, ENCRYPTION = ENCRYPT_NOT_SUP, INSTOPT 0, MARS off
        byte[] options = [0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF];
        output.Write(options);
        output.Write([11, 0, 0, 0, 0, 0, 2, 0, 0]);
    }

    void Login()
    {
        // SQL Server checks the login name and password. This stub sends the login acknowledgement
        // for whatever the client sends.
        Token(0xE3, () => { Byte(1); BVarChar("evnetia"); BVarChar("master"); });
        Token(0xE3, () => { Byte(7); Byte(5); output.Write(Collation); Byte(0); });
        Token(0xAD, () => { Byte(1); output.Write([0x74, 0, 0, 4]); BVarChar("Microsoft SQL Server"); output.Write([11, 0, 0, 0]); });
        Token(0xE3, () => { Byte(4); BVarChar(PacketSize.ToString()); BVarChar(PacketSize.ToString()); });
        Done(0xFD, 0, 0, 0);
    }

    void Done(int token, int status, int command, long count)
    {
        Byte(token);
        UShort(status);
        UShort(command);
        Long(count);
    }

    void Rpc(byte[] m)
    {
        var r = new BinaryReader(new MemoryStream(m));
        r.BaseStream.Position = HeadersLength(m);
        int nameLength = r.ReadUInt16();
        if (nameLength == 0xFFFF) r.ReadUInt16();
        else r.ReadBytes(nameLength * 2);
        r.ReadUInt16();
        string sql = null;
        var parameters = new List<SqliteParameter>();
        for (int i = 0; r.BaseStream.Position < m.Length; i++)
        {
            var name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            r.ReadByte();
            var value = ReadValue(r);
            if (i == 0) sql = (string)value;
            else if (i > 1) parameters.Add(new SqliteParameter(name, value));
        }
        Execute(sql, parameters, true);
    }

    static object ReadValue(BinaryReader r)
    {
        int type = r.ReadByte();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F:
                {
                    r.ReadByte();
                    var data = r.ReadBytes(r.ReadByte());
                    if (data.Length == 0) return DBNull.Value;
                    if (type == 0x6D) return data.Length == 8 ? BitConverter.ToDouble(data) : BitConverter.ToSingle(data);
                    if (type == 0x6F)
                        return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(data)).AddMilliseconds(BitConverter.ToUInt32(data, 4) * 10 / 3.0).ToString("yyyy-MM-dd HH:mm:ss.fff");
                    return data.Length switch { 1 => data[0], 2 => BitConverter.ToInt16(data), 4 => BitConverter.ToInt32(data), _ => BitConverter.ToInt64(data) };
                }
            case 0x6A: case 0x6C:
                {
                    r.ReadByte(); r.ReadByte();
                    int scale = r.ReadByte();
                    var data = r.ReadBytes(r.ReadByte());
                    if (data.Length == 0) return DBNull.Value;
                    var bytes = new byte[16];
                    Array.Copy(data, 1, bytes, 0, data.Length - 1);
                    var value = new decimal(BitConverter.ToInt32(bytes, 0), BitConverter.ToInt32(bytes, 4), BitConverter.ToInt32(bytes, 8), data[0] == 0, (byte)scale);
                    // Decimal parameters reach SQLite as double, whereas SQL Server keeps decimal
                    // values exact.
                    return (double)value;
                }
            case 0xE7: case 0xEF:
                {
                    int max = r.ReadUInt16();
                    r.ReadBytes(5);
                    if (max != 0xFFFF)
                    {
                        int length = r.ReadUInt16();
                        return length == 0xFFFF ? DBNull.Value : Encoding.Unicode.GetString(r.ReadBytes(length));
                    }
                    if (r.ReadUInt64() == ulong.MaxValue) return DBNull.Value;
                    var text = new MemoryStream();
                    for (int chunk; (chunk = r.ReadInt32()) != 0;) text.Write(r.ReadBytes(chunk));
                    return Encoding.Unicode.GetString(text.ToArray());
                }
            default:
                // SQL Server accepts other parameter types, such as varbinary. Here they throw,
                // and Serve logs the exception and closes that client's connection.
                throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
        }
    }

    void Execute(string sql, List<SqliteParameter> parameters, bool rpc)
    {
        var columns = new List<(string name, string type)>();
        var rows = new List<object[]>();
        int changes = 0;
        try
        {
            // All clients share one SQLite connection, and this lock runs their statements one at
            // a time, whereas SQL Server runs sessions side by side.
            lock (db)
            {
                using var cmd = db.CreateCommand();
                cmd.CommandText = ToSqlite(sql);
                cmd.Parameters.AddRange(parameters);
                using var reader = cmd.ExecuteReader();
                var origins = new Lazy<System.Data.DataRowCollection>(() => reader.GetSchemaTable().Rows);
                for (int i = 0; i < reader.FieldCount; i++)
                    columns.Add((reader.GetName(i), DeclaredType(reader, origins, i, sql)));
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
                changes = reader.RecordsAffected;
            }
        }
        catch (Exception e) when (e is SqliteException || e is InvalidOperationException)
        {
            Token(0xAA, () =>
            {
                // Each SQLite failure is reported as error 50000, severity 16, state 1, with
                // SQLite's message. SQL Server would send the number of the error that actually
                // occurred.
                Int(50000); Byte(1); Byte(16);
                UShort(e.Message.Length); output.Write(Encoding.Unicode.GetBytes(e.Message));
                BVarChar("evnetia"); BVarChar(""); Int(1);
            });
            Finish(rpc, 0x02, 0, 0);
            return;
        }
        if (columns.Count == 0)
        {
            Finish(rpc, 0x10, 0xC3, Math.Max(changes, 0));
            return;
        }
        var types = columns.Select((c, i) => WireType(c.type, rows.Select(row => row[i]))).ToArray();
        Byte(0x81);
        UShort(columns.Count);
        for (int i = 0; i < columns.Count; i++)
        {
            Int(0);
            UShort(1);
            var (code, length, precision, scale) = types[i];
            Byte(code);
            if (code == 0xE7) { UShort(0xFFFF); output.Write(Collation); }
            else Byte(length);
            if (code == 0x6A) { Byte(precision); Byte(scale); }
            BVarChar(columns[i].name);
        }
        foreach (var row in rows)
        {
            Byte(0xD1);
            for (int i = 0; i < row.Length; i++) WriteValue(types[i], row[i]);
        }
        Finish(rpc, 0x10, 0xC1, rows.Count);
    }

    void Finish(bool rpc, int status, int command, long count)
    {
        if (!rpc)
        {
            Done(0xFD, status, command, count);
            return;
        }
        Done(0xFF, status | 0x01, command, count);
        Byte(0x79);
        Int(status == 0x02 ? 1 : 0);
        Done(0xFE, 0, 0, 0);
    }

    const string DecimalPattern = @"^(decimal|numeric)\((\d+),(\d+)\)";

    // GetDataTypeName gives a decimal column's type without its "(18,2)", and an expression's by its first value:
    // a decimal column's declaration is read from its table, and an expression such as buy_num*price2+add_money
    // that names decimal columns is a decimal of their largest scale, as SQL Server types + and int * decimal
    string DeclaredType(SqliteDataReader reader, Lazy<System.Data.DataRowCollection> origins, int i, string sql)
    {
        string declared;
        try { declared = reader.GetDataTypeName(i).ToLowerInvariant(); }
        catch (InvalidOperationException) { declared = ""; }
        string table = null;
        IEnumerable<string> names;
        if (declared == "decimal" || declared == "numeric")
        {
            var origin = origins.Value[i];
            table = (string)origin["BaseTableName"];
            names = [(string)origin["BaseColumnName"]];
        }
        else
        {
            var expression = Regex.Match(sql, @"([\w.]+(?:\s*[-+*]\s*[\w.]+)+)\s+AS\s+" + Regex.Escape(reader.GetName(i)) + @"\b", RegexOptions.IgnoreCase);
            if (!expression.Success) return declared;
            names = expression.Groups[1].Value.Split('+', '-', '*').Select(name => name.Trim().Split('.')[^1]);
        }
        using var cmd = db.CreateCommand();
        cmd.CommandText = "SELECT lower(p.type) FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name = coalesce($table, m.name) AND p.name = $column";
        var scales = names.Select(name =>
        {
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("$table", (object)table ?? DBNull.Value);
            cmd.Parameters.AddWithValue("$column", name);
            return Regex.Match(cmd.ExecuteScalar() as string ?? "", DecimalPattern);
        }).Where(type => type.Success).ToList();
        if (scales.Count == 0) return declared;
        return table != null ? scales[0].Value : $"decimal(38,{scales.Max(type => int.Parse(type.Groups[3].Value))})";
    }

    static (byte code, int length, int precision, int scale) WireType(string declared, IEnumerable<object> values)
    {
        var decimalType = Regex.Match(declared, DecimalPattern);
        if (decimalType.Success) return (0x6A, 17, int.Parse(decimalType.Groups[2].Value), int.Parse(decimalType.Groups[3].Value));
        if (declared.Contains("date")) return (0x6F, 8, 0, 0);
        if (declared == "bigint") return (0x26, 8, 0, 0);
        if (declared.Contains("int")) return (0x26, values.All(v => v is not long l || l == (int)l) ? 4 : 8, 0, 0);
        if (declared.Contains("real") || declared.Contains("float")) return (0x6D, 8, 0, 0);
        return (0xE7, 0, 0, 0);
    }

    void WriteValue((byte code, int length, int precision, int scale) type, object value)
    {
        bool isNull = value is DBNull;
        switch (type.code)
        {
            case 0x26:
                Byte(isNull ? 0 : type.length);
                if (isNull) break;
                if (type.length == 4) Int(Convert.ToInt32(value)); else Long(Convert.ToInt64(value));
                break;
            case 0x6D:
                Byte(isNull ? 0 : 8);
                if (!isNull) output.Write(BitConverter.GetBytes(Convert.ToDouble(value)));
                break;
            case 0x6F:
                Byte(isNull ? 0 : 8);
                if (isNull) break;
                var time = Convert.ToDateTime(value) - new DateTime(1900, 1, 1);
                Int(time.Days);
                Int((int)((time - TimeSpan.FromDays(time.Days)).TotalMilliseconds * 3 / 10));
                break;
            case 0x6A:
                Byte(isNull ? 0 : 17);
                if (isNull) break;
                var d = Math.Round(Convert.ToDecimal(value, System.Globalization.CultureInfo.InvariantCulture), type.scale);
                Byte(d < 0 ? 0 : 1);
                var bits = decimal.GetBits(decimal.Truncate(Math.Abs(d) * (decimal)Math.Pow(10, type.scale)));
                Int(bits[0]); Int(bits[1]); Int(bits[2]); Int(0);
                break;
            default:
                if (isNull) { Long(-1); break; }
                var text = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                Long(text.Length);
                if (text.Length > 0) { Int(text.Length); output.Write(text); }
                Int(0);
                break;
        }
    }
}
