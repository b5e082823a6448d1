// Stand-in for Microsoft SQL Server (which can't be had here): the TDS 7.4 side. It answers
// PRELOGIN (no encryption), LOGIN7, SQL batches and RPC sp_executesql as sent by System.Data.SqlClient,
// and hands every statement to Engine, which runs it on SQLite.
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// Serves one client connection: Run reads each message, answers prelogin and login, passes batch
/// text and sp_executesql calls to Engine.Execute, and writes results as tokens through
/// TokenWriter, split by SendRaw into packets of the negotiated size. The current database starts
/// as master and follows login and use.
/// </summary>
sealed class TdsSession
{
    const byte PreLogin = 0x12, Login7 = 0x10, SqlBatch = 0x01, Rpc = 0x03, Attention = 0x06, Reply = 0x04;
    // Chinese_PRC_CI_AS: LCID 0x0804, code page 936
    internal static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
    static readonly Encoding Gbk;

    static TdsSession()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Gbk = Encoding.GetEncoding(936);
    }

    readonly NetworkStream stream;
    readonly Engine engine;
    string database = "master";
    int packetSize = 4096;

    public TdsSession(TcpClient client, Engine engine)
    {
        stream = client.GetStream();
        this.engine = engine;
    }

    public void Run()
    {
        while (true)
        {
            var (type, data) = ReadMessage();
            if (data == null) return;
            var reply = new TokenWriter();
            switch (type)
            {
                case PreLogin: SendRaw(PreLoginReply()); continue;
                case Login7: LoginReply(data, reply); break;
                case SqlBatch:
                    int start = BinaryPrimitives.ReadInt32LittleEndian(data);
                    Execute(Encoding.Unicode.GetString(data, start, data.Length - start), null, reply, false);
                    break;
                case Rpc: RpcReply(data, reply); break;
                case Attention: reply.Done(0x20, 0, 0xFD); break;
                default: reply.Done(0, 0, 0xFD); break;
            }
            SendRaw(reply.ToArray());
        }
    }

    (byte, byte[]) ReadMessage()
    {
        var body = new MemoryStream();
        byte type = 0;
        var header = new byte[8];
        while (true)
        {
            if (!ReadExactly(header)) return (0, null);
            type = header[0];
            var part = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
            if (!ReadExactly(part)) return (0, null);
            body.Write(part);
            if ((header[1] & 0x01) != 0) return (type, body.ToArray());
        }
    }

    bool ReadExactly(byte[] buffer)
    {
        try { stream.ReadExactly(buffer); return true; }
        catch (Exception) { return false; }
    }

    void SendRaw(byte[] payload)
    {
        int max = packetSize - 8, offset = 0;
        byte id = 1;
        do
        {
            int len = Math.Min(max, payload.Length - offset);
            var packet = new byte[len + 8];
            packet[0] = Reply;
            packet[1] = (byte)(offset + len >= payload.Length ? 1 : 0);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)packet.Length);
            packet[6] = id++;
            Array.Copy(payload, offset, packet, 8, len);
            stream.Write(packet);
            offset += len;
        } while (offset < payload.Length);
    }

    static byte[] PreLoginReply()
    {
        // options: VERSION (6 bytes), ENCRYPTION (1: not supported), INSTOPT (1), MARS (1)
        byte[] tokens = { 0x00, 0x01, 0x04 };
        // Encryption is always refused here, where SQL Server can offer it.
        byte[][] values = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 } };
        var ms = new MemoryStream();
        int offset = tokens.Length * 5 + 1;
        for (int i = 0; i < tokens.Length; i++)
        {
            ms.WriteByte(tokens[i]);
            ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
            ms.WriteByte(0); ms.WriteByte((byte)values[i].Length);
            offset += values[i].Length;
        }
        ms.WriteByte(0xFF);
        foreach (var v in values) ms.Write(v);
        return ms.ToArray();
    }

    void LoginReply(byte[] data, TokenWriter reply)
    {
        // The user name and password are never read, so every login succeeds, where SQL Server
        // checks them.
        int requested = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(8));
        if (requested >= 512 && requested <= 32767) packetSize = requested;
        int dbOffset = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(68));
        int dbLength = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(70));
        if (dbLength > 0) database = Encoding.Unicode.GetString(data, dbOffset, dbLength * 2);
        engine.Open(database);
        reply.EnvChange(1, database, "master");
        reply.EnvChangeBytes(7, Collation);
        // LOGINACK: interface SQL, TDS 7.4 (big-endian), program name, version
        var ack = new TokenWriter();
        ack.Byte(1);
        ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        ack.BVarChar("Microsoft SQL Server");
        ack.Bytes(new byte[] { 15, 0, 0x07, 0xD0 });
        reply.Byte(0xAD);
        reply.UShort((ushort)ack.Length);
        reply.Bytes(ack.ToArray());
        reply.EnvChange(4, packetSize.ToString(), "4096");
        reply.Done(0, 0, 0xFD);
    }

    void RpcReply(byte[] data, TokenWriter reply)
    {
        var r = new Reader(data, BinaryPrimitives.ReadInt32LittleEndian(data));
        int nameLength = r.UShort();
        if (nameLength == 0xFFFF) r.UShort(); else r.Skip(nameLength * 2);
        r.UShort();
        string sql = null;
        var parameters = new Dictionary<string, object>();
        for (int i = 0; r.More; i++)
        {
            string name = r.Unicode(r.Byte());
            r.Byte();
            object value = r.Value();
            // The declaration string is skipped and parameter status flags are ignored, so output
            // parameters never get values back, unlike SQL Server.
            if (i == 0) sql = (string)value;
            else if (i > 1) parameters[name] = value;
        }
        Execute(sql, parameters, reply, true);
        reply.Byte(0x79);
        reply.Int(0);
        reply.Done(0, 0, 0xFE);
    }

    void Execute(string sql, Dictionary<string, object> parameters, TokenWriter reply, bool inProc)
    {
        byte doneToken = inProc ? (byte)0xFF : (byte)0xFD;
        try
        {
            var results = engine.Execute(ref database, sql, parameters);
            for (int i = 0; i < results.Count; i++)
            {
                var result = results[i];
                if (result.Columns != null) reply.Result(result);
                ushort more = (ushort)(i < results.Count - 1 || inProc ? 0x01 : 0);
                reply.Done((ushort)(0x10 | more), result.Columns != null ? result.Rows.Count : result.RecordsAffected, doneToken, result.Columns != null);
            }
            if (results.Count == 0) reply.Done((ushort)(inProc ? 0x01 : 0), 0, doneToken);
            if (results.Database != null) reply.EnvChange(1, results.Database, database);
        }
        catch (Exception e)
        {
            reply.Error(e.Message);
            reply.Done((ushort)(0x02 | (inProc ? 0x01 : 0)), 0, doneToken);
        }
    }

    sealed class Reader(byte[] data, int position)
    {
        public bool More => position < data.Length;
        public byte Byte() => data[position++];
        public ushort UShort() { var v = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(position)); position += 2; return v; }
        public void Skip(int n) => position += n;
        public string Unicode(int chars) { var s = Encoding.Unicode.GetString(data, position, chars * 2); position += chars * 2; return s; }
        ReadOnlySpan<byte> Take(int n) { var s = data.AsSpan(position, n); position += n; return s; }

        // one parameter's TYPE_INFO and value, for the types SqlClient sends here
        public object Value()
        {
            byte type = Byte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F:
                    {
                        Byte();
                        int len = Byte();
                        if (len == 0) return DBNull.Value;
                        var v = Take(len);
                        return type switch
                        {
                            0x26 => len switch { 1 => (long)v[0], 2 => BinaryPrimitives.ReadInt16LittleEndian(v), 4 => BinaryPrimitives.ReadInt32LittleEndian(v), _ => BinaryPrimitives.ReadInt64LittleEndian(v) },
                            0x68 => (long)v[0],
                            0x6D => len == 4 ? BinaryPrimitives.ReadSingleLittleEndian(v) : BinaryPrimitives.ReadDoubleLittleEndian(v),
                            _ => Engine.FormatDate(new DateTime(1900, 1, 1).AddDays(BinaryPrimitives.ReadInt32LittleEndian(v)).AddMilliseconds(BinaryPrimitives.ReadUInt32LittleEndian(v[4..]) / 0.3)),
                        };
                    }
                case 0xE7: case 0xA7:
                    {
                        int max = UShort();
                        Skip(5);
                        var bytes = max == 0xFFFF ? Plp() : ShortBytes();
                        if (bytes == null) return DBNull.Value;
                        return (type == 0xE7 ? Encoding.Unicode : Gbk).GetString(bytes);
                    }
                // Parameter types beyond those listed are refused with an error, while SQL Server
                // accepts every TDS type.
                default: throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
            }
        }

        byte[] ShortBytes()
        {
            int len = UShort();
            return len == 0xFFFF ? null : Take(len).ToArray();
        }

        byte[] Plp()
        {
            ulong total = BinaryPrimitives.ReadUInt64LittleEndian(Take(8));
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (int chunk; (chunk = BinaryPrimitives.ReadInt32LittleEndian(Take(4))) > 0;) ms.Write(Take(chunk));
            return ms.ToArray();
        }
    }
}

sealed class TokenWriter
{
    readonly MemoryStream ms = new();
    public int Length => (int)ms.Length;
    public byte[] ToArray() => ms.ToArray();
    public void Byte(byte b) => ms.WriteByte(b);
    public void Bytes(byte[] b) => ms.Write(b);
    public void UShort(ushort v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, v); ms.Write(b); }
    public void Int(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); ms.Write(b); }
    public void Long(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); ms.Write(b); }
    public void BVarChar(string s) { Byte((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { UShort((ushort)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(byte type, string newValue, string oldValue)
    {
        Byte(0xE3);
        UShort((ushort)(3 + 2 * (newValue.Length + oldValue.Length)));
        Byte(type);
        BVarChar(newValue);
        BVarChar(oldValue);
    }

    public void EnvChangeBytes(byte type, byte[] newValue)
    {
        Byte(0xE3);
        UShort((ushort)(3 + newValue.Length));
        Byte(type);
        Byte((byte)newValue.Length);
        Bytes(newValue);
        Byte(0);
    }

    // curCmd 0xC1 marks a select, whose count SqlClient does not take as rows affected
    public void Done(ushort status, long count, byte token, bool select = false)
    {
        Byte(token);
        UShort(status);
        UShort((ushort)(select ? 0xC1 : 0));
        Long(count);
    }

    public void Error(string message)
    {
        var body = new TokenWriter();
        // Every error carries number 50000, state 1 and class 16 whatever went wrong, where SQL
        // Server sends each error's own number.
        body.Int(50000);
        body.Byte(1);
        body.Byte(16);
        body.UsVarChar(message);
        body.BVarChar("sqlite");
        body.BVarChar("");
        body.Int(1);
        Byte(0xAA);
        UShort((ushort)body.Length);
        Bytes(body.ToArray());
    }

    // COLMETADATA and ROW tokens: int (INTN 4 or 8), bit (BITN), float (FLTN), datetime (DATETIMEN), text (NVARCHAR(max))
    public void Result(Result result)
    {
        Byte(0x81);
        UShort((ushort)result.Columns.Count);
        foreach (var c in result.Columns)
        {
            Int(0);
            UShort(0x0001);
            switch (c.Type)
            {
                case ColumnType.Int: Byte(0x26); Byte(4); break;
                case ColumnType.BigInt: Byte(0x26); Byte(8); break;
                case ColumnType.Bit: Byte(0x68); Byte(1); break;
                case ColumnType.Float: Byte(0x6D); Byte(8); break;
                case ColumnType.DateTime: Byte(0x6F); Byte(8); break;
                // Every text column is described as NVARCHAR(max) with the fixed collation,
                // whatever its declared type and length, where SQL Server describes each column as
                // declared.
                default: Byte(0xE7); UShort(0xFFFF); Bytes(TdsSession.Collation); break;
            }
            BVarChar(c.Name);
        }
        foreach (var row in result.Rows)
        {
            Byte(0xD1);
            for (int i = 0; i < row.Length; i++)
            {
                object v = row[i];
                switch (result.Columns[i].Type)
                {
                    case ColumnType.Int: if (v == null) Byte(0); else { Byte(4); Int((int)(long)v); } break;
                    case ColumnType.BigInt: if (v == null) Byte(0); else { Byte(8); Long((long)v); } break;
                    case ColumnType.Bit: if (v == null) Byte(0); else { Byte(1); Byte((byte)((long)v != 0 ? 1 : 0)); } break;
                    case ColumnType.Float: if (v == null) Byte(0); else { Byte(8); Long(BitConverter.DoubleToInt64Bits((double)v)); } break;
                    case ColumnType.DateTime:
                        if (v == null) Byte(0);
                        else
                        {
                            var d = (DateTime)v;
                            Byte(8);
                            Int((d.Date - new DateTime(1900, 1, 1)).Days);
                            Int((int)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                        }
                        break;
                    default:
                        if (v == null) { Long(-1); break; }
                        var bytes = Encoding.Unicode.GetBytes((string)v);
                        Long(bytes.Length);
                        if (bytes.Length > 0) { Int(bytes.Length); Bytes(bytes); }
                        Int(0);
                        break;
                }
            }
        }
    }
}
