// Stand-in for Microsoft SQL Server used for tests and runs in this repository; not part of the product.
// TDS packets and tokens (MS-TDS, version 7.4): reading requests and writing responses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>The kinds of result column the stand-in sends.</summary>
    public enum ColType { TinyInt, SmallInt, Int, BigInt, Bit, Money, Decimal, Float, DateTime, NVarChar, VarBinary, Guid }

    public class Column
    {
        public string Name;
        public ColType Type;
        public byte Scale;
    }

    public static class Tds
    {
        public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18;
        public const byte StatusEndOfMessage = 0x01, StatusResetConnection = 0x08;
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        public const byte TokenDone = 0xFD, TokenDoneProc = 0xFE, TokenDoneInProc = 0xFF;
        /// <summary>Latin1_General_CI_AS (LCID 0x0409, code page 1252).</summary>
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        /// <summary>Reads one message (possibly several packets). Returns null when the client has gone.</summary>
        public static byte[] ReadMessage(Stream s, out byte type, out byte firstStatus)
        {
            type = 0; firstStatus = 0;
            var body = new MemoryStream();
            var header = new byte[8];
            for (bool first = true; ; first = false)
            {
                if (!ReadFully(s, header, 8)) return null;
                int length = (header[2] << 8) | header[3];
                if (first) { type = header[0]; firstStatus = header[1]; }
                var data = new byte[length - 8];
                if (!ReadFully(s, data, data.Length)) return null;
                body.Write(data, 0, data.Length);
                if ((header[1] & StatusEndOfMessage) != 0) return body.ToArray();
            }
        }

        static bool ReadFully(Stream s, byte[] buf, int count)
        {
            for (int got = 0; got < count;)
            {
                int n = s.Read(buf, got, count - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }

        /// <summary>Sends a message, split into packets of at most packetSize bytes.</summary>
        public static void WriteMessage(Stream s, byte type, byte[] payload, int packetSize)
        {
            int chunk = packetSize - 8, offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(chunk, payload.Length - offset);
                bool last = offset + n >= payload.Length;
                int length = n + 8;
                var packet = new byte[length];
                packet[0] = type;
                packet[1] = last ? StatusEndOfMessage : (byte)0;
                packet[2] = (byte)(length >> 8); packet[3] = (byte)length;
                // The process id is always 51, where SQL Server sends the id of the session
                // itself.
                packet[4] = 0; packet[5] = 51; // server process id
                packet[6] = packetId++;
                Array.Copy(payload, offset, packet, 8, n);
                s.Write(packet, 0, length);
                offset += n;
            } while (offset < payload.Length);
            s.Flush();
        }
    }

    /// <summary>Reads the little-endian fields of a request message.</summary>
    public class TdsReader
    {
        readonly byte[] buf;
        public int Pos;
        public TdsReader(byte[] data) { buf = data; }
        public int Remaining => buf.Length - Pos;
        public byte Byte() => buf[Pos++];
        public byte PeekByte() => buf[Pos];
        public ushort UShort() { Pos += 2; return BitConverter.ToUInt16(buf, Pos - 2); }
        public int Int() { Pos += 4; return BitConverter.ToInt32(buf, Pos - 4); }
        public uint UInt() { Pos += 4; return BitConverter.ToUInt32(buf, Pos - 4); }
        public long Long() { Pos += 8; return BitConverter.ToInt64(buf, Pos - 8); }
        public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(buf, Pos, b, 0, n); Pos += n; return b; }
        public string Unicode(int chars) { Pos += chars * 2; return Encoding.Unicode.GetString(buf, Pos - chars * 2, chars * 2); }
        public string BVarChar() => Unicode(Byte());
        public void SkipAllHeaders() { int length = Int(); Pos += length - 4; }

        /// <summary>Reads a parameter's TYPE_INFO and value (RPC), returning a .NET value or DBNull.</summary>
        public object TypedValue()
        {
            byte type = Byte();
            switch (type)
            {
                case 0x1F: return DBNull.Value;                                     // NULLTYPE
                case 0x30: return (long)Byte();                                     // tinyint
                case 0x34: return (long)BitConverter.ToInt16(Bytes(2), 0);          // smallint
                case 0x38: return (long)Int();                                      // int
                case 0x7F: return Long();                                           // bigint
                case 0x32: return Byte() != 0;                                      // bit
                case 0x3B: return (double)BitConverter.ToSingle(Bytes(4), 0);       // real
                case 0x3E: return BitConverter.ToDouble(Bytes(8), 0);               // float
                case 0x3C: case 0x7A: case 0x3D: case 0x3A: return FixedLength(type, type == 0x3C || type == 0x3D ? 8 : 4);
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:  // INTN BITN FLTN MONEYN DATETIMN GUID
                    {
                        Byte(); // max length
                        int len = Byte();
                        return len == 0 ? DBNull.Value : FixedLength(type, len);
                    }
                case 0x6A: case 0x6C: // decimal, numeric
                    {
                        Byte(); Byte(); // max length, precision
                        byte scale = Byte();
                        int len = Byte();
                        if (len == 0) return DBNull.Value;
                        bool positive = Byte() == 1;
                        var b = Bytes(len - 1);
                        var w = new int[4];
                        Buffer.BlockCopy(b, 0, w, 0, Math.Min(b.Length, 12));
                        return new decimal(w[0], w[1], w[2], !positive, scale);
                    }
                case 0x28: // date
                    {
                        int len = Byte();
                        return len == 0 ? DBNull.Value : (object)new DateTime(1, 1, 1).AddDays(Int24());
                    }
                case 0x29: case 0x2A: case 0x2B: // time, datetime2, datetimeoffset
                    {
                        int scale = Byte(), len = Byte();
                        if (len == 0) return DBNull.Value;
                        int timeLen = len - (type == 0x29 ? 0 : 3) - (type == 0x2B ? 2 : 0);
                        long units = 0;
                        for (int i = 0; i < timeLen; i++) units |= (long)Byte() << (8 * i);
                        long ticks = units; for (int i = scale; i < 7; i++) ticks *= 10;
                        if (type == 0x29) return new DateTime(ticks);
                        var value = new DateTime(1, 1, 1).AddDays(Int24()).AddTicks(ticks);
                        if (type == 0x2B) value = value.AddMinutes(BitConverter.ToInt16(Bytes(2), 0));
                        return value;
                    }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD: // var/char, nvar/nchar, var/binary
                    {
                        ushort max = UShort();
                        if (type != 0xA5 && type != 0xAD) Bytes(5); // collation
                        byte[] data;
                        if (max == 0xFFFF) data = Plp();
                        else { ushort len = UShort(); data = len == 0xFFFF ? null : Bytes(len); }
                        return Decode(type, data);
                    }
                case 0x22: case 0x23: case 0x63: // image, text, ntext
                    {
                        Int(); // max length
                        if (type != 0x22) Bytes(5);
                        int len = Int();
                        return Decode(type, len == -1 ? null : Bytes(len));
                    }
                default:
                    throw new NotSupportedException($"parameter type 0x{type:X2} is not supported by the SQL Server stand-in");
            }
        }

        int Int24() { var b = Bytes(3); return b[0] | (b[1] << 8) | (b[2] << 16); }

        byte[] Plp()
        {
            ulong total = (ulong)Long();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (uint len; (len = UInt()) != 0;) ms.Write(Bytes((int)len), 0, (int)len);
            return ms.ToArray();
        }

        static object Decode(byte type, byte[] data)
        {
            if (data == null) return DBNull.Value;
            if (type == 0xE7 || type == 0xEF || type == 0x63) return Encoding.Unicode.GetString(data);
            if (type == 0xA7 || type == 0xAF || type == 0x23) return Encoding.Latin1.GetString(data);
            return data;
        }

        object FixedLength(byte type, int len)
        {
            switch (type)
            {
                case 0x26: return len == 1 ? Byte() : len == 2 ? BitConverter.ToInt16(Bytes(2), 0) : len == 4 ? Int() : Long();
                case 0x68: return Byte() != 0;
                case 0x6D: return len == 4 ? BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0);
                case 0x24: return new Guid(Bytes(16));
                case 0x6E: case 0x3C: case 0x7A: // money: high 4 bytes first; smallmoney: 4 bytes
                    {
                        long units = len == 4 ? Int() : ((long)Int() << 32) | UInt();
                        return units / 10000m;
                    }
                default: // DATETIMN, datetime, smalldatetime
                    if (len == 4) return new DateTime(1900, 1, 1).AddDays(UShort()).AddMinutes(UShort());
                    int days = Int();
                    uint ticks300 = UInt();
                    return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks300 * 10000000.0 / 300 / 10000) * 10000);
            }
        }
    }

    /// <summary>Builds the token stream of a response message.</summary>
    public class TdsWriter
    {
        readonly MemoryStream ms = new MemoryStream();
        public long Mark => ms.Length;
        public void Truncate(long mark) => ms.SetLength(mark);
        public byte[] ToArray() => ms.ToArray();

        public void Byte(int b) => ms.WriteByte((byte)b);
        public void Bytes(byte[] b) => ms.Write(b, 0, b.Length);
        public void UShort(int v) => Bytes(BitConverter.GetBytes((ushort)v));
        public void Int(int v) => Bytes(BitConverter.GetBytes(v));
        public void Long(long v) => Bytes(BitConverter.GetBytes(v));
        public void BVarChar(string s) { Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void USVarChar(string s) { UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        /// <summary>ENVCHANGE; a string value goes as B_VARCHAR, a byte[] value as B_VARBYTE.</summary>
        public void EnvChange(int type, object newValue, object oldValue)
        {
            byte[] n = Prefixed(newValue), o = Prefixed(oldValue);
            Byte(0xE3); UShort(1 + n.Length + o.Length); Byte(type); Bytes(n); Bytes(o);
        }

        static byte[] Prefixed(object value)
        {
            byte[] data = value is string s ? Encoding.Unicode.GetBytes(s) : (byte[])value;
            var result = new byte[data.Length + 1];
            result[0] = (byte)(value is string t ? t.Length : data.Length);
            data.CopyTo(result, 1);
            return result;
        }

        public void LoginAck(string progName)
        {
            Byte(0xAD);
            UShort(1 + 4 + 1 + progName.Length * 2 + 4);
            Byte(1);                                  // interface: T-SQL
            // TDS 7.4 and server version 15.0.2000 are always announced, whatever version the
            // client asked for. SQL Server negotiates the TDS version with the client.
            Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4, sent high byte first
            BVarChar(progName);
            Bytes(new byte[] { 15, 0, 0x07, 0xD0 });   // server version 15.0.2000
        }

        public void Done(byte token, int status, int curCmd, long rowCount)
        {
            Byte(token); UShort(status); UShort(curCmd); Long(rowCount);
        }

        public void ReturnStatus(int value) { Byte(0x79); Int(value); }

        public void Error(int number, string message, string server)
        {
            if (message.Length > 4000) message = message.Substring(0, 4000);
            Byte(0xAA);
            UShort(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4);
            Int(number);
            Byte(1);   // state
            Byte(16);  // class: user error
            USVarChar(message);
            BVarChar(server);
            BVarChar("");
            Int(1);    // line
        }

        public void ColMetadata(IList<Column> cols)
        {
            Byte(0x81);
            UShort(cols.Count);
            foreach (var c in cols)
            {
                Int(0);        // user type
                // Every column is flagged nullable, with no other flags, whatever the table
                // declares. SQL Server reports each column's real nullability, identity and
                // updatability.
                UShort(0x0001); // flags: nullable
                switch (c.Type)
                {
                    case ColType.TinyInt: Byte(0x26); Byte(1); break;
                    case ColType.SmallInt: Byte(0x26); Byte(2); break;
                    case ColType.Int: Byte(0x26); Byte(4); break;
                    case ColType.BigInt: Byte(0x26); Byte(8); break;
                    case ColType.Bit: Byte(0x68); Byte(1); break;
                    case ColType.Money: Byte(0x6E); Byte(8); break;
                    // Decimal columns always claim precision 38, where SQL Server sends the
                    // precision the column declares.
                    case ColType.Decimal: Byte(0x6A); Byte(17); Byte(38); Byte(c.Scale); break;
                    case ColType.Float: Byte(0x6D); Byte(8); break;
                    case ColType.DateTime: Byte(0x6F); Byte(8); break;
                    case ColType.Guid: Byte(0x24); Byte(16); break;
                    // Every text column goes out as nvarchar(max) with the one fixed collation,
                    // and every binary column as varbinary(max). SQL Server sends each column's
                    // declared type, length and collation.
                    case ColType.NVarChar: Byte(0xE7); UShort(0xFFFF); Bytes(Tds.Collation); break; // nvarchar(max)
                    case ColType.VarBinary: Byte(0xA5); UShort(0xFFFF); break;                      // varbinary(max)
                }
                string name = c.Name.Length > 128 ? c.Name.Substring(0, 128) : c.Name;
                BVarChar(name);
            }
        }

        /// <summary>ROW token; values are as SQLite returned them (long, double, string, byte[] or DBNull).</summary>
        public void Row(IList<Column> cols, object[] values)
        {
            Byte(0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i], values[i]);
        }

        void Value(Column c, object v)
        {
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            bool isNull = v == null || v is DBNull;
            if (c.Type == ColType.NVarChar || c.Type == ColType.VarBinary)
            {
                if (isNull) { Long(-1); return; }
                byte[] data = c.Type == ColType.VarBinary
                    ? (v as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(v, inv)))
                    : Encoding.Unicode.GetBytes(v is byte[] b ? Convert.ToHexString(b) : v is double d ? d.ToString("R", inv) : Convert.ToString(v, inv));
                Long(data.Length);
                if (data.Length > 0) { Int(data.Length); Bytes(data); }
                Int(0); // PLP terminator
                return;
            }
            if (isNull) { Byte(0); return; }
            switch (c.Type)
            {
                case ColType.TinyInt: Byte(1); Byte(Convert.ToByte(v, inv)); break;
                case ColType.SmallInt: Byte(2); UShort(Convert.ToInt16(v, inv)); break;
                case ColType.Int: Byte(4); Int(Convert.ToInt32(v, inv)); break;
                case ColType.BigInt: Byte(8); Long(Convert.ToInt64(v, inv)); break;
                case ColType.Bit: Byte(1); Byte(ToBool(v) ? 1 : 0); break;
                case ColType.Float: Byte(8); Bytes(BitConverter.GetBytes(Convert.ToDouble(v, inv))); break;
                case ColType.Money:
                    {
                        long units = (long)Math.Round(Convert.ToDecimal(v, inv) * 10000m);
                        Byte(8); Int((int)(units >> 32)); Int((int)units);
                        break;
                    }
                case ColType.Decimal:
                    {
                        // Rounding, then adding a zero of the column's scale, gives exactly that scale.
                        decimal d = Math.Round(Convert.ToDecimal(v, inv), c.Scale) + new decimal(0, 0, 0, false, c.Scale);
                        int[] bits = decimal.GetBits(d);
                        Byte(17); Byte(d < 0 ? 0 : 1);
                        Int(bits[0]); Int(bits[1]); Int(bits[2]); Int(0);
                        break;
                    }
                case ColType.DateTime:
                    {
                        DateTime t = v is string s ? DateTime.Parse(s, inv) : Convert.ToDateTime(v, inv);
                        int days = (t.Date - new DateTime(1900, 1, 1)).Days;
                        long ticks300 = (long)Math.Round(t.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                        if (ticks300 >= 300L * 86400) { days++; ticks300 = 0; }
                        Byte(8); Int(days); Int((int)ticks300);
                        break;
                    }
                case ColType.Guid:
                    Byte(16);
                    Bytes(v is byte[] g && g.Length == 16 ? g : Guid.Parse(Convert.ToString(v, inv)).ToByteArray());
                    break;
            }
        }

        static bool ToBool(object v)
        {
            if (v is string s) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            return Convert.ToDouble(v, System.Globalization.CultureInfo.InvariantCulture) != 0;
        }
    }
}
