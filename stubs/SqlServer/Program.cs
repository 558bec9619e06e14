// A stand-in for Microsoft SQL Server, for running the library and its tests here (SQL Server cannot run
// on these machines). It is a small TDS server on 127.0.0.1 that executes the SQL it receives on SQLite
// through Microsoft.Data.Sqlite, rewriting the few T-SQL forms the library uses (select top N, getdate(),
// int identity(1,1) primary key, (max) types, SET ... ON|OFF, table-qualified columns in UPDATE ... SET).
// It speaks only the part of TDS 7.4 that Mono's System.Data.SqlClient needs: PRELOGIN without TLS, LOGIN7, SQL batches,
// sp_executesql RPCs and the begin, commit and rollback of a transaction (which holds the database for its connection).
// Usage: dotnet run --project stubs/SqlServer -- <port> <database file> [schema file]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

static class Program
{
    const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
    const int PacketSize = 4096;
    const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20, CmdSelect = 0xC1;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly DateTime Epoch = new DateTime(1900, 1, 1);
    static readonly object Gate = new object();
    static SqliteConnection db;

    enum Kind { Int1, Int2, Int4, Int8, Bit, Float4, Float8, Guid, DateTime, Decimal, NVarChar, VarBinary }

    static void Main(string[] args)
    {
        int port = int.Parse(args[0]);
        db = new SqliteConnection("Data Source=" + args[1]);
        db.Open();
        db.CreateFunction("getdate", () => DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture));
        db.CreateFunction("newid", () => Guid.NewGuid().ToString());
        if (args.Length > 2)
        {
            using var schema = db.CreateCommand();
            schema.CommandText = Rewrite(File.ReadAllText(args[2]));
            schema.ExecuteNonQuery();
        }
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        client.NoDelay = true;
        using NetworkStream stream = client.GetStream();
        bool inTransaction = false;
        try
        {
            while (true)
            {
                byte[] msg = ReadMessage(stream, out byte type);
                if (msg == null) return;
                // An attention is answered with a DONE marked as acknowledged but cancels nothing,
                // since each request is finished before the next message is read. SQL Server, by
                // contrast, stops the request that is still running.
                byte[] reply = type switch
                {
                    0x12 => Prelogin(),
                    0x10 => Login(),
                    0x01 => Batch(msg),
                    0x03 => Rpc(msg),
                    0x0E => Transaction(msg, ref inTransaction),
                    0x06 => Tokens(w => Done(w, 0xFD, DoneAttention, 0, 0)),
                    _ => Tokens(w => Error(w, "unsupported TDS packet type " + type)),
                };
                Send(stream, reply);
            }
        }
        catch (IOException) { }
        finally
        {
            if (inTransaction) EndTransaction("rollback", ref inTransaction);
            client.Close();
        }
    }

    // a transaction manager request: 5 begins (ENVCHANGE 8 with a descriptor), 7 commits (ENVCHANGE 9), 8 rolls back (ENVCHANGE 10);
    // the connection holds the gate from its begin to its commit or rollback, so no other connection's SQL runs in between
    static byte[] Transaction(byte[] msg, ref bool inTransaction)
    {
        int request = BitConverter.ToUInt16(msg, BitConverter.ToInt32(msg, 0));
        if (request == 5 && !inTransaction)
        {
            // Unlike SQL Server, which locks only what a transaction touches, all other
            // connections wait here, even for reads.
            Monitor.Enter(Gate);
            inTransaction = true;
            using (SqliteCommand begin = db.CreateCommand()) { begin.CommandText = "begin"; begin.ExecuteNonQuery(); }
        }
        else if ((request == 7 || request == 8) && inTransaction) EndTransaction(request == 7 ? "commit" : "rollback", ref inTransaction);
        else return Tokens(w => Error(w, "unsupported transaction request " + request));
        return Tokens(w =>
        {
            w.Write((byte)0xE3); w.Write((ushort)11); w.Write((byte)(request == 5 ? 8 : request == 7 ? 9 : 10));
            if (request != 5) w.Write((byte)0);
            // Every transaction gets descriptor 1, unlike SQL Server, which gives each transaction
            // its own.
            w.Write((byte)8); w.Write(1L);
            if (request == 5) w.Write((byte)0);
            Done(w, 0xFD, 0, 0, 0);
        });
    }

    static void EndTransaction(string sql, ref bool inTransaction)
    {
        using (SqliteCommand end = db.CreateCommand()) { end.CommandText = sql; end.ExecuteNonQuery(); }
        inTransaction = false;
        Monitor.Exit(Gate);
    }

    // reads packets until the end-of-message bit (0x01); other status bits (0x04, reset 0x08) are ignored
    static byte[] ReadMessage(Stream s, out byte type)
    {
        var body = new MemoryStream();
        type = 0;
        while (true)
        {
            byte[] header = ReadExactly(s, 8);
            if (header == null) return null;
            type = header[0];
            int length = header[2] << 8 | header[3];
            byte[] payload = ReadExactly(s, length - 8);
            if (payload == null) return null;
            body.Write(payload, 0, payload.Length);
            // The reset bit clears no session state, unlike SQL Server, which resets the session
            // when a pooled connection is reused; here the open-transaction flag is the only state
            // kept per connection.
            if ((header[1] & 0x01) != 0) return body.ToArray();
        }
    }

    static byte[] ReadExactly(Stream s, int count)
    {
        byte[] buffer = new byte[count];
        for (int read = 0; read < count;)
        {
            int n = s.Read(buffer, read, count - read);
            if (n == 0) return null;
            read += n;
        }
        return buffer;
    }

    // each packet goes out in one write
    static void Send(Stream s, byte[] data)
    {
        byte id = 1;
        for (int offset = 0; offset < data.Length || offset == 0; id++)
        {
            int size = Math.Min(PacketSize - 8, data.Length - offset);
            bool last = offset + size >= data.Length;
            byte[] packet = new byte[size + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)((size + 8) >> 8);
            packet[3] = (byte)(size + 8);
            packet[6] = id;
            Array.Copy(data, offset, packet, 8, size);
            s.Write(packet, 0, packet.Length);
            offset += size;
            if (last) break;
        }
    }

    static byte[] Tokens(Action<BinaryWriter> write)
    {
        var ms = new MemoryStream();
        using (var w = new BinaryWriter(ms)) write(w);
        return ms.ToArray();
    }

    // VERSION, ENCRYPTION = 0x02 (not supported, so no TLS), INSTOPT, MARS
    static byte[] Prelogin()
    {
        byte[] data = { 0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0x00 };
        (byte token, int offset, int length)[] options = { (0, 0, 6), (1, 6, 1), (2, 7, 1), (4, 8, 1) };
        int head = options.Length * 5 + 1;
        var result = new List<byte>();
        foreach (var o in options)
            result.AddRange(new[] { o.token, (byte)((head + o.offset) >> 8), (byte)(head + o.offset), (byte)0, (byte)o.length });
        result.Add(0xFF);
        result.AddRange(data);
        return result.ToArray();
    }

    // ENVCHANGE collation, LOGINACK for TDS 7.4, DONE
    static byte[] Login() => Tokens(w =>
    {
        w.Write((byte)0xE3); w.Write((ushort)8); w.Write((byte)7); w.Write((byte)5); w.Write(Collation); w.Write((byte)0);
        byte[] name = Encoding.Unicode.GetBytes("SQL Server stand-in");
        w.Write((byte)0xAD); w.Write((ushort)(10 + name.Length)); w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        w.Write((byte)(name.Length / 2)); w.Write(name);
        w.Write(new byte[] { 15, 0, 0, 0 });
        Done(w, 0xFD, 0, 0, 0);
    });

    static byte[] Batch(byte[] msg)
    {
        int start = BitConverter.ToInt32(msg, 0);
        return Execute(Encoding.Unicode.GetString(msg, start, msg.Length - start), new List<(string, object)>(), false);
    }

    static byte[] Rpc(byte[] msg)
    {
        int p = BitConverter.ToInt32(msg, 0);
        int nameLength = BitConverter.ToUInt16(msg, p);
        p += 2;
        string proc = "sp_executesql";
        if (nameLength == 0xFFFF)
        {
            int procId = BitConverter.ToUInt16(msg, p);
            p += 2;
            if (procId != 10) proc = "procedure " + procId;
        }
        else
        {
            proc = Encoding.Unicode.GetString(msg, p, nameLength * 2);
            p += nameLength * 2;
        }
        p += 2;
        var parameters = new List<(string name, object value)>();
        while (p < msg.Length)
        {
            int length = msg[p++];
            string name = Encoding.Unicode.GetString(msg, p, length * 2);
            p += length * 2 + 1;
            parameters.Add((name, ReadValue(msg, ref p)));
        }
        if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || parameters.Count == 0)
            return Tokens(w => Error(w, "unsupported RPC " + proc));
        // Only sp_executesql runs, unlike SQL Server, which runs any procedure. The statement and
        // the declaration list are skipped from the parameters, and the declared types are not
        // applied, so each value keeps the type it arrived with.
        return Execute((string)parameters[0].value, parameters.Skip(2).ToList(), true);
    }

    static object ReadValue(byte[] m, ref int p)
    {
        byte type = m[p++];
        switch (type)
        {
            case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6F:
            {
                p++;
                int length = m[p++];
                int at = p;
                p += length;
                if (length == 0) return null;
                if (type == 0x24) return new Guid(m.AsSpan(at, 16));
                if (type == 0x68) return m[at] != 0;
                if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(m, at) : BitConverter.ToDouble(m, at);
                if (type == 0x6F)
                    return length == 4
                        ? Epoch.AddDays(BitConverter.ToUInt16(m, at)).AddMinutes(BitConverter.ToUInt16(m, at + 2))
                        : Epoch.AddDays(BitConverter.ToInt32(m, at)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(m, at + 4) * 10 / 3.0));
                return length switch { 1 => m[at], 2 => BitConverter.ToInt16(m, at), 4 => BitConverter.ToInt32(m, at), _ => (object)BitConverter.ToInt64(m, at) };
            }
            case 0x6A: case 0x6C:
            {
                byte scale = m[p + 2];
                p += 3;
                int length = m[p++];
                int at = p;
                p += length;
                if (length == 0) return null;
                var bits = new int[3];
                for (int i = 0; i < 3 && 4 * i + 4 < length; i++) bits[i] = BitConverter.ToInt32(m, at + 1 + 4 * i);
                return new decimal(bits[0], bits[1], bits[2], m[at] == 0, scale);
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
            {
                int max = BitConverter.ToUInt16(m, p);
                p += 2;
                bool text = type != 0xA5 && type != 0xAD;
                if (text) p += 5;
                byte[] data;
                if (max == 0xFFFF)
                {
                    ulong total = BitConverter.ToUInt64(m, p);
                    p += 8;
                    if (total == ulong.MaxValue) return null;
                    var chunks = new MemoryStream();
                    for (int chunk; (chunk = BitConverter.ToInt32(m, p)) != 0; p += chunk) chunks.Write(m, p += 4, chunk);
                    p += 4;
                    data = chunks.ToArray();
                }
                else
                {
                    int length = BitConverter.ToUInt16(m, p);
                    p += 2;
                    if (length == 0xFFFF) return null;
                    data = m.AsSpan(p, length).ToArray();
                    p += length;
                }
                if (!text) return data;
                return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(data) : Encoding.Latin1.GetString(data);
            }
            default:
                throw new NotSupportedException($"parameter type 0x{type:X2}");
        }
    }

    // the one form in which values go into SQLite, so that a value written by one command is found by another
    static object ToDb(object v) => v switch
    {
        null => DBNull.Value,
        Guid g => g.ToString(),
        DateTime d => d.ToString(DateFormat, CultureInfo.InvariantCulture),
        bool b => b ? 1L : 0L,
        decimal d => (double)d,
        _ => v,
    };

    static string Rewrite(string sql)
    {
        sql = Regex.Replace(sql, @"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)\s+primary\s+key", "integer primary key autoincrement", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\(\s*max\s*\)", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"^\s*set\s+\w+(\s*,\s*\w+)*\s+(on|off)\s*;?", "", RegexOptions.IgnoreCase | RegexOptions.Multiline);
        Match update = Regex.Match(sql, @"^\s*update\s+(\w+)\s+set\s", RegexOptions.IgnoreCase);
        if (update.Success) sql = Regex.Replace(sql, @"\b" + update.Groups[1].Value + @"\.", "", RegexOptions.IgnoreCase);
        // Only a top at the very start of the text becomes limit; a top elsewhere, such as in a
        // subquery, reaches SQLite unchanged, whereas SQL Server accepts it there.
        Match top = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s+(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        return top.Success ? "select " + top.Groups[2].Value + " limit " + top.Groups[1].Value : sql;
    }

    static byte[] Execute(string sql, List<(string name, object value)> parameters, bool rpc)
    {
        byte done = (byte)(rpc ? 0xFF : 0xFD);
        lock (Gate)
        {
            try
            {
                return Tokens(w =>
                {
                    using SqliteCommand cmd = db.CreateCommand();
                    cmd.CommandText = Rewrite(sql);
                    // Through ToDb, decimals are stored as double and Guids and dates as text. A
                    // decimal therefore loses digits beyond double precision, and no column type
                    // is enforced, unlike SQL Server's typed columns.
                    foreach (var (name, value) in parameters) cmd.Parameters.AddWithValue(name, ToDb(value));
                    using SqliteDataReader r = cmd.ExecuteReader();
                    do
                    {
                        if (r.FieldCount == 0) continue;
                        var rows = new List<object[]>();
                        string[] declared = null;
                        while (r.Read())
                        {
                            declared ??= Enumerable.Range(0, r.FieldCount).Select(r.GetDataTypeName).ToArray();
                            var row = new object[r.FieldCount];
                            r.GetValues(row);
                            rows.Add(row);
                        }
                        declared ??= Enumerable.Range(0, r.FieldCount).Select(r.GetDataTypeName).ToArray();
                        // An expression column of integers is sent as int while every value fits
                        // and as bigint otherwise, so its type can change from one result to the
                        // next. SQL Server reports an expression's type regardless of its values.
                        Kind[] kinds = Enumerable.Range(0, r.FieldCount).Select(i => KindOf(declared[i], rows.Select(x => x[i]))).ToArray();
                        w.Write((byte)0x81); w.Write((ushort)kinds.Length);
                        for (int i = 0; i < kinds.Length; i++) ColumnMetadata(w, kinds[i], r.GetName(i));
                        foreach (object[] row in rows)
                        {
                            w.Write((byte)0xD1);
                            for (int i = 0; i < kinds.Length; i++) Value(w, kinds[i], row[i]);
                        }
                        Done(w, done, DoneMore | DoneCount, CmdSelect, rows.Count);
                    } while (r.NextResult());
                    int affected = r.RecordsAffected;
                    if (rpc)
                    {
                        if (affected >= 0) Done(w, 0xFF, DoneMore | DoneCount, 0, affected);
                        w.Write((byte)0x79); w.Write(0);
                        Done(w, 0xFE, 0, 0, 0);
                    }
                    else Done(w, 0xFD, (ushort)(affected >= 0 ? DoneCount : 0), 0, Math.Max(affected, 0));
                });
            }
            catch (Exception e) when (e is SqliteException || e is FormatException || e is InvalidOperationException)
            {
                return Tokens(w => Error(w, e.Message));
            }
        }
    }

    // a type SQLite reports in upper case was taken from the value (an expression column); the schema's own
    // declared types are written in lower case
    static Kind KindOf(string declared, IEnumerable<object> values)
    {
        if (declared is "INTEGER" or "REAL" or "TEXT" or "BLOB")
        {
            object v = values.FirstOrDefault(x => x is not DBNull);
            return v switch
            {
                long => values.All(x => x is DBNull || (long)x is >= int.MinValue and <= int.MaxValue) ? Kind.Int4 : Kind.Int8,
                double => Kind.Float8,
                byte[] => Kind.VarBinary,
                _ => Kind.NVarChar,
            };
        }
        string d = declared.ToLowerInvariant();
        if (d.Contains("uniqueidentifier")) return Kind.Guid;
        if (d.StartsWith("bit")) return Kind.Bit;
        if (d.Contains("date")) return Kind.DateTime;
        if (d.Contains("tinyint")) return Kind.Int1;
        if (d.Contains("smallint")) return Kind.Int2;
        if (d.Contains("bigint")) return Kind.Int8;
        if (d.Contains("int")) return Kind.Int4;
        if (d.Contains("float") || d.Contains("double")) return Kind.Float8;
        if (d.Contains("real")) return Kind.Float4;
        if (d.Contains("decimal") || d.Contains("numeric") || d.Contains("money")) return Kind.Decimal;
        if (d.Contains("binary") || d.Contains("image") || d.Contains("blob")) return Kind.VarBinary;
        return Kind.NVarChar;
    }

    const byte DecimalScale = 4;

    static void ColumnMetadata(BinaryWriter w, Kind k, string name)
    {
        w.Write(0); w.Write((ushort)0x0001);
        switch (k)
        {
            case Kind.Int1: case Kind.Int2: case Kind.Int4: case Kind.Int8:
                w.Write((byte)0x26); w.Write((byte)IntSize(k)); break;
            case Kind.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
            case Kind.Float4: w.Write((byte)0x6D); w.Write((byte)4); break;
            case Kind.Float8: w.Write((byte)0x6D); w.Write((byte)8); break;
            case Kind.Guid: w.Write((byte)0x24); w.Write((byte)16); break;
            case Kind.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
            // Every decimal column is announced as precision 38, scale 4, and Value rounds to
            // match, e.g. 1.23456 reads back as 1.2346. SQL Server instead sends each column's
            // declared precision and scale.
            case Kind.Decimal: w.Write((byte)0x6C); w.Write((byte)17); w.Write((byte)38); w.Write(DecimalScale); break;
            case Kind.NVarChar: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); break;
            case Kind.VarBinary: w.Write((byte)0xA5); w.Write((ushort)0xFFFF); break;
        }
        BVarChar(w, name);
    }

    static int IntSize(Kind k) => k switch { Kind.Int1 => 1, Kind.Int2 => 2, Kind.Int4 => 4, _ => 8 };

    static void Value(BinaryWriter w, Kind k, object v)
    {
        if (v is DBNull)
        {
            if (k == Kind.NVarChar || k == Kind.VarBinary) w.Write(ulong.MaxValue);
            else w.Write((byte)0);
            return;
        }
        switch (k)
        {
            case Kind.Int1: case Kind.Int2: case Kind.Int4: case Kind.Int8:
                w.Write((byte)IntSize(k));
                w.Write(BitConverter.GetBytes(Convert.ToInt64(v, CultureInfo.InvariantCulture)), 0, IntSize(k));
                break;
            case Kind.Bit: w.Write((byte)1); w.Write((byte)(Convert.ToInt64(v, CultureInfo.InvariantCulture) != 0 ? 1 : 0)); break;
            case Kind.Float4: w.Write((byte)4); w.Write(Convert.ToSingle(v, CultureInfo.InvariantCulture)); break;
            case Kind.Float8: w.Write((byte)8); w.Write(Convert.ToDouble(v, CultureInfo.InvariantCulture)); break;
            case Kind.Guid:
                w.Write((byte)16);
                w.Write((v is byte[] b ? new Guid(b) : Guid.Parse(Convert.ToString(v, CultureInfo.InvariantCulture))).ToByteArray());
                break;
            case Kind.DateTime:
            {
                DateTime d = DateTime.Parse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                uint ticks = (uint)Math.Min(Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3), 300 * 86400 - 1);
                w.Write((byte)8); w.Write((d.Date - Epoch).Days); w.Write(ticks);
                break;
            }
            case Kind.Decimal:
            {
                decimal scaled = decimal.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture) * 10000m, 0);
                int[] bits = decimal.GetBits(scaled);
                w.Write((byte)17); w.Write((byte)(scaled < 0 ? 0 : 1));
                w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                break;
            }
            default:
            {
                byte[] data = k == Kind.VarBinary && v is byte[] bytes ? bytes : Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                w.Write((ulong)data.Length);
                if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
                w.Write(0);
                break;
            }
        }
    }

    static void BVarChar(BinaryWriter w, string s)
    {
        w.Write((byte)s.Length);
        w.Write(Encoding.Unicode.GetBytes(s));
    }

    static void Done(BinaryWriter w, byte token, ushort status, ushort command, long count)
    {
        w.Write(token); w.Write(status); w.Write(command); w.Write(count);
    }

    // an ERROR token, then DONE with the error bit: SqlClient throws SqlException and the connection stays usable
    static void Error(BinaryWriter w, string message)
    {
        byte[] text = Encoding.Unicode.GetBytes(message);
        byte[] server = Encoding.Unicode.GetBytes("stand-in");
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + text.Length + 1 + server.Length + 1 + 4));
        // Every error has number 50000, state 1 and class 16, unlike SQL Server, which reports
        // each error's own number and severity; code that branches on SqlException.Number sees
        // only 50000.
        w.Write(50000); w.Write((byte)1); w.Write((byte)16);
        w.Write((ushort)(text.Length / 2)); w.Write(text);
        w.Write((byte)(server.Length / 2)); w.Write(server);
        w.Write((byte)0);
        w.Write(0);
        Done(w, 0xFD, DoneError, 0, 0);
    }
}
