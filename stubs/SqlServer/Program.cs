// Stand-in for SQL Server (no SQL Server runs on these machines): a small TDS 7.4 server on
// 127.0.0.1 that hands every SQL batch and procedure call of Back end's SqlClient code to MariaDB.
// Settings (environment): SQLSERVER_PORT (1433), MARIADB_HOST (127.0.0.1), MARIADB_PORT (3306).
// The login's user, password and database open the MariaDB connection of each client connection.
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
int port = int.Parse(Environment.GetEnvironmentVariable("SQLSERVER_PORT") ?? "1433");
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
}

/// <summary>The type of a column or parameter as TDS describes it, and how its values are written.</summary>
class TypeInfo
{
    public byte Type;
    public int MaxLen;
    public byte Prec, Scale;
    public byte[] Collation;
    public static readonly byte[] ServerCollation = { 0x04, 0x08, 0xD0, 0x00, 0x00 }; // Chinese_PRC_CI_AS

    bool Plp => MaxLen == 0xFFFF && (Type == 0xE7 || Type == 0xA7 || Type == 0xA5);
    bool IsText => Type == 0xE7 || Type == 0xA7 || Type == 0x63;

    Encoding TextEncoding()
    {
        if (Type == 0xE7 || Type == 0x63) return Encoding.Unicode;
        int lcid = Collation[0] | Collation[1] << 8 | (Collation[2] & 0x0F) << 16;
        // Non-Unicode text uses code page 936 or else 1252, whereas SQL Server uses the code page
        // of each collation.
        return Encoding.GetEncoding(Collation[4] == 0 && lcid == 0x0804 ? 936 : 1252);
    }

    public static TypeInfo ForColumn(DbColumn c)
    {
        Type t = c.DataType;
        if (t == typeof(bool)) return new TypeInfo { Type = 0x68, MaxLen = 1 };
        if (t == typeof(byte)) return new TypeInfo { Type = 0x26, MaxLen = 1 };
        if (t == typeof(sbyte) || t == typeof(short)) return new TypeInfo { Type = 0x26, MaxLen = 2 };
        if (t == typeof(ushort) || t == typeof(int)) return new TypeInfo { Type = 0x26, MaxLen = 4 };
        if (t == typeof(uint) || t == typeof(long) || t == typeof(ulong)) return new TypeInfo { Type = 0x26, MaxLen = 8 };
        if (t == typeof(float)) return new TypeInfo { Type = 0x6D, MaxLen = 4 };
        if (t == typeof(double)) return new TypeInfo { Type = 0x6D, MaxLen = 8 };
        // Precision is always 38, where SQL Server reports the column's declared precision.
        if (t == typeof(decimal)) return new TypeInfo { Type = 0x6C, MaxLen = 17, Prec = 38, Scale = (byte)Math.Min(c.NumericScale ?? 0, 38) };
        if (t == typeof(DateTime)) return new TypeInfo { Type = 0x6F, MaxLen = 8 };
        if (t == typeof(byte[])) return new TypeInfo { Type = 0xA5, MaxLen = 0xFFFF };
        // nvarchar(4000) where it fits, since SqlCommandBuilder takes no long column as a key.
        int max = c.ColumnSize > 0 && c.ColumnSize <= 4000 ? 8000 : 0xFFFF;
        return new TypeInfo { Type = 0xE7, MaxLen = max, Collation = ServerCollation };
    }

    public static TypeInfo Read(TdsReader r)
    {
        var ti = new TypeInfo { Type = r.Byte() };
        switch (ti.Type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: ti.MaxLen = r.Byte(); break;
            case 0x6A: case 0x6C: ti.MaxLen = r.Byte(); ti.Prec = r.Byte(); ti.Scale = r.Byte(); break;
            case 0xE7: case 0xA7: ti.MaxLen = r.U16(); ti.Collation = r.Bytes(5); break;
            case 0xA5: ti.MaxLen = r.U16(); break;
            case 0x63: ti.MaxLen = r.I32(); ti.Collation = r.Bytes(5); break;
            default: throw new NotSupportedException("TDS type 0x" + ti.Type.ToString("X2"));
        }
        return ti;
    }

    public void Write(TdsWriter w)
    {
        w.Byte(Type);
        switch (Type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: w.Byte((byte)MaxLen); break;
            case 0x6A: case 0x6C: w.Byte((byte)MaxLen); w.Byte(Prec); w.Byte(Scale); break;
            case 0xE7: case 0xA7: w.U16(MaxLen); w.Bytes(Collation); break;
            case 0xA5: w.U16(MaxLen); break;
        }
    }

    public object ReadValue(TdsReader r)
    {
        if (Plp) return Decode(r.Plp());
        if (Type == 0xE7 || Type == 0xA7 || Type == 0xA5)
        {
            int len = r.U16();
            return len == 0xFFFF ? null : Decode(r.Bytes(len));
        }
        if (Type == 0x63)
        {
            int len = r.I32();
            return len == -1 ? null : Decode(r.Bytes(len));
        }
        int n = r.Byte();
        if (n == 0) return null;
        byte[] b = r.Bytes(n);
        switch (Type)
        {
            case 0x26: return n == 1 ? b[0] : n == 2 ? BitConverter.ToInt16(b) : n == 4 ? BitConverter.ToInt32(b) : (object)BitConverter.ToInt64(b);
            case 0x68: return b[0] != 0;
            case 0x6D: return n == 4 ? BitConverter.ToSingle(b) : (object)BitConverter.ToDouble(b);
            case 0x6F:
                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
            case 0x6A: case 0x6C:
                var mag = new BigInteger(b.AsSpan(1), isUnsigned: true);
                decimal d = decimal.Parse(mag.ToString(), CultureInfo.InvariantCulture) / (decimal)BigInteger.Pow(10, Scale);
                return b[0] == 1 ? d : -d;
        }
        throw new NotSupportedException("TDS type 0x" + Type.ToString("X2"));
    }

    object Decode(byte[] b) => IsText ? TextEncoding().GetString(b) : b;

    public void WriteValue(TdsWriter w, object v)
    {
        if (v == DBNull.Value) v = null;
        if (Plp) { w.Plp(v == null ? null : Encode(v)); return; }
        if (Type == 0xE7 || Type == 0xA7 || Type == 0xA5)
        {
            if (v == null) { w.U16(0xFFFF); return; }
            byte[] b = Encode(v);
            if (b.Length > MaxLen) Array.Resize(ref b, MaxLen);
            w.U16(b.Length); w.Bytes(b);
            return;
        }
        if (v == null) { w.Byte(0); return; }
        var inv = CultureInfo.InvariantCulture;
        switch (Type)
        {
            case 0x26:
                long l = v is ulong u ? unchecked((long)u) : Convert.ToInt64(v, inv);
                w.Byte((byte)MaxLen); w.Bytes(BitConverter.GetBytes(l).AsSpan(0, MaxLen).ToArray());
                break;
            case 0x68: w.Byte(1); w.Byte((byte)(Convert.ToBoolean(v, inv) ? 1 : 0)); break;
            case 0x6D:
                w.Byte((byte)MaxLen);
                w.Bytes(MaxLen == 4 ? BitConverter.GetBytes(Convert.ToSingle(v, inv)) : BitConverter.GetBytes(Convert.ToDouble(v, inv)));
                break;
            case 0x6F:
                DateTime t = Convert.ToDateTime(v, inv);
                var day = new DateTime(1900, 1, 1);
                w.Byte(8); w.I32((t.Date - day).Days);
                // Times after the day's last tick are clamped, so 23:59:59.999 becomes
                // 23:59:59.997 on the same day, where SQL Server rounds it up to the next
                // midnight.
                w.Bytes(BitConverter.GetBytes((uint)Math.Min(Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3), 25919999)));
                break;
            case 0x6A: case 0x6C:
                decimal d = Math.Round(Convert.ToDecimal(v, inv), Scale);
                var mag = BigInteger.Parse(Math.Abs(d).ToString("F" + Scale, inv).Replace(".", ""), inv);
                var m = new byte[16];
                mag.TryWriteBytes(m, out _, isUnsigned: true);
                w.Byte(17); w.Byte((byte)(d < 0 ? 0 : 1)); w.Bytes(m);
                break;
            default: throw new NotSupportedException("TDS type 0x" + Type.ToString("X2"));
        }
    }

    byte[] Encode(object v) => v is byte[] b ? b : TextEncoding().GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
}

class TdsReader
{
    readonly byte[] buf;
    public int Pos;
    public TdsReader(byte[] b, int pos = 0) { buf = b; Pos = pos; }
    public bool More => Pos < buf.Length;
    public byte Byte() => buf[Pos++];
    public int U16() { int v = BitConverter.ToUInt16(buf, Pos); Pos += 2; return v; }
    public int I32() { int v = BitConverter.ToInt32(buf, Pos); Pos += 4; return v; }
    public byte[] Bytes(int n) { var b = buf.AsSpan(Pos, n).ToArray(); Pos += n; return b; }
    public string Chars(int n) => Encoding.Unicode.GetString(Bytes(n * 2));
    public string BVarChar() => Chars(Byte());
    public byte[] Plp()
    {
        ulong total = BitConverter.ToUInt64(buf, Pos); Pos += 8;
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        for (int len = I32(); len != 0; len = I32()) ms.Write(Bytes(len));
        return ms.ToArray();
    }
}

class TdsWriter
{
    readonly MemoryStream ms = new MemoryStream();
    public byte[] ToArray() => ms.ToArray();
    public void Byte(byte b) => ms.WriteByte(b);
    public void Bytes(byte[] b) => ms.Write(b);
    public void U16(int v) => ms.Write(BitConverter.GetBytes((ushort)v));
    public void I32(int v) => ms.Write(BitConverter.GetBytes(v));
    public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void Plp(byte[] b)
    {
        if (b == null) { ms.Write(BitConverter.GetBytes(ulong.MaxValue)); return; }
        ms.Write(BitConverter.GetBytes((ulong)b.Length));
        if (b.Length > 0) { I32(b.Length); Bytes(b); }
        I32(0);
    }
    /// <summary>A token whose body is preceded by its 2-byte length.</summary>
    public void Token(byte token, Action<TdsWriter> body)
    {
        var inner = new TdsWriter();
        body(inner);
        byte[] b = inner.ToArray();
        Byte(token); U16(b.Length); Bytes(b);
    }
    public void EnvChange(byte type, string newValue, string oldValue) =>
        Token(0xE3, t => { t.Byte(type); t.BVarChar(newValue); t.BVarChar(oldValue); });
    public void Done(byte token, int status, int curCmd, long count)
    {
        Byte(token); U16(status); U16(curCmd); ms.Write(BitConverter.GetBytes(count));
    }
    public void Error(int number, byte severity, string message) => Token(0xAA, t =>
    {
        t.I32(number); t.Byte(1); t.Byte(severity); t.UsVarChar(message); t.BVarChar("127.0.0.1"); t.BVarChar(""); t.I32(1);
    });
}

class RpcParam
{
    public string Name;
    public bool Output;
    public TypeInfo Type;
    public object Value;
    public MySqlParameter Sent;
}

class Session
{
    const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    readonly TcpClient client;
    readonly NetworkStream stream;
    MySqlConnection db;
    byte packetId;

    public Session(TcpClient c) { client = c; stream = c.GetStream(); }

    public void Run()
    {
        try
        {
            while (true)
            {
                byte type;
                byte[] msg = ReadMessage(out type);
                if (msg == null) break;
                var w = new TdsWriter();
                bool keep = true;
                switch (type)
                {
                    case 0x12: PreLogin(w); break;
                    case 0x10: keep = Login(msg, w); break;
                    case 0x01: Batch(msg, w); break;
                    case 0x03: Rpc(msg, w); break;
                    // Each request finishes before the next is read, so an attention only gets its
                    // DONE, whereas SQL Server would cancel the running request.
                    case 0x06: w.Done(Done, 0x20, 0, 0); break;
                    // Other request types, transaction manager requests among them, get a bare
                    // DONE and are not carried out, unlike in SQL Server.
                    default: w.Done(Done, 0, 0, 0); break;
                }
                Send(w.ToArray());
                if (!keep) break;
            }
        }
        catch (IOException) { }
        catch (SocketException) { }
        finally
        {
            db?.Dispose();
            client.Dispose();
        }
    }

    byte[] ReadMessage(out byte type)
    {
        var ms = new MemoryStream();
        var header = new byte[8];
        type = 0;
        while (true)
        {
            if (!ReadFull(header)) return null;
            type = header[0];
            var body = new byte[(header[2] << 8 | header[3]) - 8];
            if (!ReadFull(body)) return null;
            ms.Write(body);
            if ((header[1] & 0x01) != 0) return ms.ToArray();
        }
    }

    bool ReadFull(byte[] b)
    {
        for (int got = 0, n; got < b.Length; got += n)
            if ((n = stream.Read(b, got, b.Length - got)) == 0) return false;
        return true;
    }

    void Send(byte[] data)
    {
        // Packets are always at most 4096 bytes and their SPID bytes stay zero, whatever packet
        // size the login echoed; SQL Server uses the agreed size.
        const int max = 4096 - 8;
        int pos = 0;
        do
        {
            int n = Math.Min(max, data.Length - pos);
            bool last = pos + n == data.Length;
            var p = new byte[n + 8];
            p[0] = 0x04; p[1] = (byte)(last ? 1 : 0); p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = ++packetId;
            Array.Copy(data, pos, p, 8, n);
            stream.Write(p);
            pos += n;
        } while (pos < data.Length);
    }

    static void PreLogin(TdsWriter w)
    {
        // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; then their data.
        byte[][] data = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
        int offset = data.Length * 5 + 1;
        for (int i = 0; i < data.Length; i++)
        {
            w.Byte((byte)i); w.Byte((byte)(offset >> 8)); w.Byte((byte)offset); w.Byte(0); w.Byte((byte)data[i].Length);
            offset += data[i].Length;
        }
        w.Byte(0xFF);
        foreach (var d in data) w.Bytes(d);
    }

    bool Login(byte[] msg, TdsWriter w)
    {
        string Field(int at)
        {
            var r = new TdsReader(msg, at);
            int off = r.U16(), len = r.U16();
            return new TdsReader(msg, off).Chars(len);
        }
        int packetSize = BitConverter.ToInt32(msg, 8);
        string user = Field(40), database = Field(68);
        byte[] pw = new TdsReader(msg, BitConverter.ToUInt16(msg, 44)).Bytes(BitConverter.ToUInt16(msg, 46) * 2);
        for (int i = 0; i < pw.Length; i++)
        {
            int b = pw[i] ^ 0xA5;
            pw[i] = (byte)((b << 4 | b >> 4) & 0xFF);
        }
        var csb = new MySqlConnectionStringBuilder
        {
            Server = Environment.GetEnvironmentVariable("MARIADB_HOST") ?? "127.0.0.1",
            Port = uint.Parse(Environment.GetEnvironmentVariable("MARIADB_PORT") ?? "3306"),
            UserID = user,
            Password = Encoding.Unicode.GetString(pw),
            Database = database,
            AllowUserVariables = true,
            GuidFormat = MySqlGuidFormat.None,
        };
        // MariaDB checks the credentials; a refusal gives error 18456 as in SQL Server, but with
        // MariaDB's message appended.
        try
        {
            db = new MySqlConnection(csb.ConnectionString);
            db.Open();
        }
        catch (MySqlException ex)
        {
            w.Error(18456, 14, "Login failed for user '" + user + "'. " + ex.Message);
            w.Done(Done, 0x02, 0, 0);
            return false;
        }
        w.EnvChange(1, database, "");
        w.Token(0xE3, t => { t.Byte(7); t.Byte(5); t.Bytes(TypeInfo.ServerCollation); t.Byte(0); });
        w.EnvChange(2, "us_english", "");
        w.Token(0xAD, t => { t.Byte(1); t.Bytes(new byte[] { 0x74, 0, 0, 0x04 }); t.BVarChar("Microsoft SQL Server"); t.Bytes(new byte[] { 15, 0, 0x07, 0xD0 }); });
        w.EnvChange(4, packetSize.ToString(), "4096");
        w.Done(Done, 0, 0, 0);
        return true;
    }

    static readonly Regex SessionSet = new Regex(@"SET\s+(FMTONLY|NO_BROWSETABLE)\s+(ON|OFF)\s*;?", RegexOptions.IgnoreCase);

    void Batch(byte[] msg, TdsWriter w)
    {
        int headers = BitConverter.ToInt32(msg, 0);
        string sql = Encoding.Unicode.GetString(msg, headers, msg.Length - headers);
        // SqlCommandBuilder's schema query: FMTONLY sends no rows, NO_BROWSETABLE asks for base-table information.
        bool fmtOnly = false, browse = false;
        // These options apply only to this batch, not to the session as in SQL Server; under
        // FMTONLY the statements still run and only their rows are withheld, whereas SQL Server
        // runs nothing.
        sql = SessionSet.Replace(sql, m =>
        {
            bool on = m.Groups[2].Value.Equals("ON", StringComparison.OrdinalIgnoreCase);
            if (m.Groups[1].Value.Equals("FMTONLY", StringComparison.OrdinalIgnoreCase)) fmtOnly |= on; else browse |= on;
            return "";
        });
        if (sql.Trim() == "") { w.Done(Done, 0, 0, 0); return; }
        try
        {
            // Only brackets are translated, so MariaDB syntax passes and T-SQL-only syntax fails,
            // unlike in SQL Server.
            long affected = Execute(new MySqlCommand(Translate(sql), db), w, Done, fmtOnly, browse);
            w.Done(Done, affected >= 0 ? 0x10 : 0, affected >= 0 ? 0xC3 : 0, Math.Max(affected, 0));
        }
        catch (Exception ex)
        {
            // Error numbers are 50000 plus MariaDB's number, not SQL Server's own numbers.
            w.Error(ex is MySqlException me ? 50000 + me.Number : 50000, 16, ex.Message);
            w.Done(Done, 0x02, 0, 0);
        }
    }

    void Rpc(byte[] msg, TdsWriter w)
    {
        var r = new TdsReader(msg, BitConverter.ToInt32(msg, 0));
        int nameLen = r.U16();
        // Of the procedures given by id, only sp_executesql is known; any other id leaves an empty
        // name, which the lookup below reports as not found.
        string proc = nameLen == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "") : r.Chars(nameLen);
        r.U16();
        var ps = new List<RpcParam>();
        while (r.More && msg[r.Pos] != 0xFF && msg[r.Pos] != 0x80)
        {
            var p = new RpcParam { Name = r.BVarChar(), Output = (r.Byte() & 0x01) != 0 };
            p.Type = TypeInfo.Read(r);
            p.Value = p.Type.ReadValue(r);
            ps.Add(p);
        }
        try
        {
            MySqlCommand cmd;
            MySqlParameter ret = null;
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                cmd = new MySqlCommand(Translate((string)ps[0].Value), db);
                // Skip(2) drops the statement and its declarations; sp_executesql output
                // parameters are never returned here, unlike in SQL Server.
                foreach (var p in ps.Skip(2)) cmd.Parameters.AddWithValue(p.Name, p.Value ?? DBNull.Value);
            }
            else
            {
                // Only a dbo prefix and brackets are removed, so other schema prefixes stay in the
                // name, where SQL Server would resolve any schema.
                proc = Regex.Replace(proc, @"^(\[?dbo\]?\.)|[\[\]]", "", RegexOptions.IgnoreCase);
                var kind = new MySqlCommand("SELECT ROUTINE_TYPE FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE() AND ROUTINE_NAME = @name", db);
                kind.Parameters.AddWithValue("@name", proc);
                string routineType = kind.ExecuteScalar() as string;
                if (routineType == null) throw new InvalidOperationException("Could not find stored procedure '" + proc + "'.");
                cmd = new MySqlCommand(proc, db) { CommandType = CommandType.StoredProcedure };
                foreach (var p in ps)
                {
                    p.Sent = new MySqlParameter(p.Name.TrimStart('@'), p.Value ?? DBNull.Value) { Direction = p.Output ? ParameterDirection.InputOutput : ParameterDirection.Input };
                    cmd.Parameters.Add(p.Sent);
                }
                if (routineType == "FUNCTION")
                    cmd.Parameters.Add(ret = new MySqlParameter { ParameterName = "return_value", Direction = ParameterDirection.ReturnValue });
            }
            long affected = Execute(cmd, w, DoneInProc, false, false);
            // MariaDB procedures have no return status, so it is 0 unless a function's result
            // fills it.
            w.Byte(0x79); w.I32(ret == null || ret.Value == DBNull.Value ? 0 : Convert.ToInt32(ret.Value));
            for (int i = 0; i < ps.Count; i++)
            {
                var p = ps[i];
                if (!p.Output || p.Sent == null) continue;
                w.Byte(0xAC); w.U16(i); w.BVarChar(p.Name); w.Byte(0x01); w.I32(0); w.U16(0x0009);
                p.Type.Write(w);
                p.Type.WriteValue(w, p.Sent.Value);
            }
            w.Done(DoneProc, affected >= 0 ? 0x10 : 0, 0xE0, Math.Max(affected, 0));
        }
        catch (Exception ex)
        {
            w.Error(ex is MySqlException me ? 50000 + me.Number : 2812, 16, ex.Message);
            w.Done(DoneProc, 0x02, 0, 0);
        }
    }

    /// <summary>
    /// Runs the command and writes each result set, with base-table information in browse mode;
    /// returns the rows that non-select statements affected, -1 when none ran.
    /// </summary>
    static long Execute(MySqlCommand cmd, TdsWriter w, byte doneToken, bool fmtOnly, bool browse)
    {
        using var reader = cmd.ExecuteReader();
        do
        {
            if (reader.FieldCount == 0) continue;
            var schema = reader.GetColumnSchema();
            var types = schema.Select(TypeInfo.ForColumn).ToArray();
            w.Byte(0x81); w.U16(schema.Count);
            // Each column is reported as nullable and non-identity whatever MariaDB says, unlike
            // SQL Server, which reports each column's real flags.
            for (int i = 0; i < schema.Count; i++)
            {
                w.I32(0); w.U16(0x0009); // nullable, updatability unknown
                types[i].Write(w);
                w.BVarChar(schema[i].ColumnName);
            }
            if (browse) WriteBrowseInfo(w, schema);
            long rows = 0;
            while (!fmtOnly && reader.Read())
            {
                w.Byte(0xD1);
                for (int i = 0; i < types.Length; i++) types[i].WriteValue(w, reader.GetValue(i));
                rows++;
            }
            w.Done(doneToken, 0x11, 0xC1, rows);
        } while (reader.NextResult());
        reader.Close();
        return reader.RecordsAffected;
    }

    static void WriteBrowseInfo(TdsWriter w, IReadOnlyList<DbColumn> schema)
    {
        // Only the selected columns are described; SQL Server's browse mode also appends
        // unselected key columns as hidden ones, so here SqlCommandBuilder finds a key only if the
        // query selects it.
        var tables = schema.Select(c => c.BaseTableName).Where(t => !string.IsNullOrEmpty(t)).Distinct().ToList();
        w.Token(0xA4, t => { foreach (var name in tables) { t.Byte(1); t.UsVarChar(name); } });
        w.Token(0xA5, t =>
        {
            for (int i = 0; i < schema.Count; i++)
            {
                var c = schema[i];
                int table = tables.IndexOf(c.BaseTableName) + 1;
                bool renamed = table > 0 && c.BaseColumnName != c.ColumnName;
                t.Byte((byte)(i + 1)); t.Byte((byte)table);
                t.Byte((byte)((c.IsKey == true ? 0x08 : 0) | (table == 0 ? 0x04 : 0) | (renamed ? 0x20 : 0)));
                if (renamed) t.BVarChar(c.BaseColumnName);
            }
        });
    }

    /// <summary>Writes T-SQL's bracketed names in MariaDB's back quotes, leaving string literals alone.</summary>
    static string Translate(string sql)
    {
        var sb = new StringBuilder(sql.Length);
        bool literal = false;
        foreach (char ch in sql)
        {
            if (ch == '\'') literal = !literal;
            sb.Append(!literal && (ch == '[' || ch == ']') ? '`' : ch);
        }
        return sb.ToString();
    }
}
