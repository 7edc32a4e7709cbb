// Stands in for Microsoft SQL Server, which cannot be had on these machines: a loopback TCP
// listener that speaks as much of SQL Server's wire protocol (TDS 7.4) as SqlClient needs for the
// library's SQL (pre-login without TLS, login, SQL batches and sp_executesql RPCs) and hands the
// SQL to SqlEngine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    public class TdsServer : IDisposable
    {
        const byte PreLogin = 0x12, Login7 = 0x10, SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04;
        const byte ColMetadata = 0x81, Row = 0xD1, Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF,
                   ReturnStatus = 0x79, EnvChange = 0xE3, LoginAck = 0xAD, Error = 0xAA;
        const ushort More = 0x01, ErrorBit = 0x02, CountBit = 0x10;
        const int PacketSize = 4096;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS
        static readonly Encoding CodePage = Encoding.GetEncoding(1252);
        static readonly DateTime BaseDate = new DateTime(1900, 1, 1);

        readonly TcpListener listener;
        readonly SqlEngine engine;

        public TdsServer(int port, string database)
        {
            engine = new SqlEngine(database);
            listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
        }

        void Accept()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }       // the listener was stopped
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        BinaryReader input = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
                        MemoryStream output = new MemoryStream();
                        BinaryWriter w = new BinaryWriter(output, Encoding.Unicode);
                        if (type == PreLogin) WritePreLogin(w);
                        else if (type == Login7) WriteLogin(w, input);
                        else if (type == SqlBatch) RunBatch(w, input);
                        else if (type == Rpc) RunRpc(w, input);
                        else WriteError(w, "Message type " + type + " is not served", Done);
                        WriteMessage(stream, output.ToArray());
                    }
                }
                catch (IOException) { }
            }
        }

        #region packets
        static byte[] ReadMessage(Stream stream, out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!ReadFully(stream, header, 8)) return null;
                type = header[0];
                int length = (header[2] << 8 | header[3]) - 8;
                byte[] body = new byte[length];
                if (!ReadFully(stream, body, length)) return null;
                message.Write(body, 0, length);
            } while ((header[1] & 0x01) == 0);      // until end of message
            return message.ToArray();
        }

        static bool ReadFully(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) <= 0) return false;
            return true;
        }

        static void WriteMessage(Stream stream, byte[] data)
        {
            int offset = 0;
            byte id = 1;
            do
            {
                int length = Math.Min(PacketSize - 8, data.Length - offset);
                bool last = offset + length == data.Length;
                int total = length + 8;
                stream.Write(new byte[] { Reply, (byte)(last ? 1 : 0), (byte)(total >> 8), (byte)total, 0, 0, id++, 0 }, 0, 8);
                stream.Write(data, offset, length);
                offset += length;
            } while (offset < data.Length);
        }
        #endregion

        #region login
        /// <summary>Version, encryption (not supported, so no TLS), instance and MARS options.</summary>
        static void WritePreLogin(BinaryWriter w)
        {
            byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[] { 0 } };
            byte[] tokens = { 0x00, 0x01, 0x02, 0x04 };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                w.Write(tokens[i]);
                w.Write(BigEndian((ushort)offset));
                w.Write(BigEndian((ushort)options[i].Length));
                offset += options[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (byte[] option in options) w.Write(option);
        }

        static void WriteLogin(BinaryWriter w, BinaryReader login)
        {
            // Only the packet size is read from the login. The user, password and database are
            // never looked at, so any login succeeds, where SQL Server checks the credentials.
            login.ReadBytes(8);
            string packetSize = login.ReadInt32().ToString();
            // The database is always reported as master, whatever the connection string names,
            // where SQL Server switches to the requested database.
            WriteEnvChange(w, 1, "master", "master");
            WriteToken(w, EnvChange, b => { b.Write((byte)7); b.Write((byte)Collation.Length); b.Write(Collation); b.Write((byte)0); });
            WriteEnvChange(w, 2, "us_english", "");
            // The client's requested packet size is answered with a fixed 4096, which WriteMessage
            // uses for every reply, where SQL Server normally grants the size that was asked for.
            WriteEnvChange(w, 4, packetSize, PacketSize.ToString());
            WriteToken(w, LoginAck, b =>
            {
                b.Write((byte)1);
                b.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
                BVarChar(b, "SqlServerStandIn");
                b.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            });
            WriteDone(w, Done, 0, 0, 0);
        }

        static void WriteEnvChange(BinaryWriter w, byte kind, string value, string old)
        {
            WriteToken(w, EnvChange, b => { b.Write(kind); BVarChar(b, value); BVarChar(b, old); });
        }

        /// <summary>A token with a two-byte length in front of its body.</summary>
        static void WriteToken(BinaryWriter w, byte token, Action<BinaryWriter> body)
        {
            MemoryStream data = new MemoryStream();
            body(new BinaryWriter(data, Encoding.Unicode));
            w.Write(token);
            w.Write((ushort)data.Length);
            w.Write(data.ToArray());
        }
        #endregion

        #region requests
        static void SkipAllHeaders(BinaryReader input)
        {
            input.ReadBytes(input.ReadInt32() - 4);
        }

        void RunBatch(BinaryWriter w, BinaryReader input)
        {
            SkipAllHeaders(input);
            int length = (int)(input.BaseStream.Length - input.BaseStream.Position);
            string sql = Encoding.Unicode.GetString(input.ReadBytes(length));
            try
            {
                Result result = engine.Execute(sql, new Dictionary<string, object>());
                WriteResult(w, result);
                WriteDone(w, Done, CountBit, result.Command, result.Count);
            }
            catch (Exception ex)
            {
                WriteError(w, ex.Message, Done);
            }
        }

        /// <summary>
        /// sp_executesql: the statement and its declarations come as the first two parameters,
        /// then the named values.
        /// </summary>
        void RunRpc(BinaryWriter w, BinaryReader input)
        {
            try
            {
                SkipAllHeaders(input);
                ushort nameLength = input.ReadUInt16();
                string procedure = nameLength == 0xFFFF ? "#" + input.ReadUInt16() : new string(input.ReadChars(nameLength));
                // Procedures other than sp_executesql are refused with an error, where SQL Server
                // would run them.
                if (procedure != "#10" && !procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                    throw new NotSupportedException("Procedure " + procedure + " is not served");
                input.ReadUInt16();     // option flags

                List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();
                while (input.BaseStream.Position < input.BaseStream.Length)
                {
                    string name = new string(input.ReadChars(input.ReadByte()));
                    input.ReadByte();   // status flags
                    values.Add(new KeyValuePair<string, object>(name, ReadValue(input)));
                }
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                for (int i = 2; i < values.Count; i++) parameters[values[i].Key] = values[i].Value;

                Result result = engine.Execute((string)values[0].Value, parameters);
                WriteResult(w, result);
                WriteDone(w, DoneInProc, More | CountBit, result.Command, result.Count);
                w.Write(ReturnStatus);
                w.Write(0);
                WriteDone(w, DoneProc, 0, 0xE0, 0);
            }
            catch (Exception ex)
            {
                WriteError(w, ex.Message, DoneProc);
            }
        }

        /// <summary>A parameter's type info and value, as the client sends it.</summary>
        static object ReadValue(BinaryReader input)
        {
            byte type = input.ReadByte();
            switch (type)
            {
                case SqlEngine.NChar:
                case SqlEngine.NVarChar:
                case SqlEngine.Char:
                case SqlEngine.VarChar:
                {
                    ushort max = input.ReadUInt16();
                    input.ReadBytes(5);     // collation
                    Encoding encoding = type == SqlEngine.NChar || type == SqlEngine.NVarChar ? Encoding.Unicode : CodePage;
                    if (max == 0xFFFF) return ReadPlp(input, encoding);
                    ushort length = input.ReadUInt16();
                    return length == 0xFFFF ? null : encoding.GetString(input.ReadBytes(length));
                }
                case SqlEngine.NText:
                {
                    input.ReadInt32();      // maximum length
                    input.ReadBytes(5);     // collation
                    int length = input.ReadInt32();
                    return length == -1 ? null : Encoding.Unicode.GetString(input.ReadBytes(length));
                }
                case SqlEngine.DateTimeN:
                {
                    input.ReadByte();
                    byte length = input.ReadByte();
                    if (length == 0) return null;
                    if (length == 4) return BaseDate.AddDays(input.ReadUInt16()).AddMinutes(input.ReadUInt16());
                    return BaseDate.AddDays(input.ReadInt32()).AddMilliseconds(Math.Round(input.ReadUInt32() * 10 / 3.0));
                }
                case SqlEngine.DecimalN:
                case SqlEngine.NumericN:
                {
                    input.ReadBytes(2);     // maximum length, precision
                    byte scale = input.ReadByte();
                    byte length = input.ReadByte();
                    if (length == 0) return null;
                    bool positive = input.ReadByte() == 1;
                    byte[] mantissa = new byte[length];     // one more byte than the value, so it reads as unsigned
                    Array.Copy(input.ReadBytes(length - 1), mantissa, length - 1);
                    decimal value = (decimal)new BigInteger(mantissa) / (decimal)BigInteger.Pow(10, scale);
                    return positive ? value : -value;
                }
                case SqlEngine.BitN:
                {
                    input.ReadByte();
                    return input.ReadByte() == 0 ? null : (object)(input.ReadByte() != 0);
                }
                default:
                    // Only character, ntext, datetime, decimal, numeric and bit parameters are
                    // read. An int or any other parameter type is refused, though SQL Server
                    // accepts it.
                    throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not served");
            }
        }

        static string ReadPlp(BinaryReader input, Encoding encoding)
        {
            if (input.ReadUInt64() == ulong.MaxValue) return null;
            MemoryStream data = new MemoryStream();
            for (int chunk; (chunk = input.ReadInt32()) > 0; )
                data.Write(input.ReadBytes(chunk), 0, chunk);
            return encoding.GetString(data.ToArray());
        }
        #endregion

        #region results
        static void WriteResult(BinaryWriter w, Result result)
        {
            if (result.Columns == null) return;
            w.Write(ColMetadata);
            w.Write((ushort)result.Columns.Count);
            foreach (Column col in result.Columns)
            {
                w.Write(0);                 // user type
                w.Write((ushort)0x0001);    // nullable
                w.Write(col.Type);
                switch (col.Type)
                {
                    case SqlEngine.NText:
                        w.Write(col.Size); w.Write(Collation);
                        // The table name sent for an ntext column is always "T", not the table the
                        // column came from.
                        w.Write((byte)1); UsVarChar(w, "T");     // the table name
                        break;
                    case SqlEngine.DecimalN:
                        w.Write((byte)col.Size); w.Write(col.Precision); w.Write(col.Scale);
                        break;
                    case SqlEngine.DateTimeN:
                    case SqlEngine.BitN:
                    case SqlEngine.IntN:
                        w.Write((byte)col.Size);
                        break;
                    default:
                        w.Write((ushort)col.Size); w.Write(Collation);
                        break;
                }
                BVarChar(w, col.Name);
            }
            foreach (object[] row in result.Rows)
            {
                w.Write(Row);
                for (int i = 0; i < row.Length; i++) WriteValue(w, result.Columns[i], row[i] == DBNull.Value ? null : row[i]);
            }
        }

        static void WriteValue(BinaryWriter w, Column col, object value)
        {
            switch (col.Type)
            {
                case SqlEngine.NText:
                    if (value == null) { w.Write((byte)0); break; }
                    byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value));
                    w.Write((byte)16); w.Write(new byte[16 + 8]);       // text pointer, timestamp
                    w.Write(text.Length); w.Write(text);
                    break;
                case SqlEngine.DateTimeN:
                    if (value == null) { w.Write((byte)0); break; }
                    DateTime date = Convert.ToDateTime(value);
                    w.Write((byte)8);
                    w.Write((date.Date - BaseDate).Days);
                    w.Write((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                case SqlEngine.DecimalN:
                    if (value == null) { w.Write((byte)0); break; }
                    decimal number = Math.Round(Convert.ToDecimal(value), col.Scale);
                    byte[] mantissa = new BigInteger(Math.Abs(number) * (decimal)BigInteger.Pow(10, col.Scale)).ToByteArray();
                    w.Write((byte)17); w.Write((byte)(number < 0 ? 0 : 1));
                    w.Write(mantissa, 0, Math.Min(16, mantissa.Length)); w.Write(new byte[16 - Math.Min(16, mantissa.Length)]);
                    break;
                case SqlEngine.BitN:
                    if (value == null) { w.Write((byte)0); break; }
                    w.Write((byte)1); w.Write((byte)(Convert.ToBoolean(value) ? 1 : 0));
                    break;
                case SqlEngine.IntN:
                    if (value == null) { w.Write((byte)0); break; }
                    w.Write((byte)4); w.Write(Convert.ToInt32(value));
                    break;
                default:
                    if (value == null) { w.Write((ushort)0xFFFF); break; }
                    Encoding encoding = col.Type == SqlEngine.Char || col.Type == SqlEngine.VarChar ? CodePage : Encoding.Unicode;
                    byte[] bytes = encoding.GetBytes(Convert.ToString(value));
                    w.Write((ushort)bytes.Length); w.Write(bytes);
                    break;
            }
        }

        static void WriteDone(BinaryWriter w, byte token, ushort status, ushort command, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write(command);
            w.Write(count);
        }

        static void WriteError(BinaryWriter w, string message, byte done)
        {
            WriteToken(w, Error, b =>
            {
                // Every error goes out with the same number, state, class and line, whatever
                // failed, where SQL Server sends each error with its own number.
                b.Write(50000);             // number
                b.Write((byte)1);           // state
                b.Write((byte)16);          // class
                UsVarChar(b, message);
                BVarChar(b, "SqlServerStandIn");
                BVarChar(b, "");
                b.Write(1);                 // line
            });
            WriteDone(w, done, ErrorBit, 0, 0);
        }
        #endregion

        static byte[] BigEndian(ushort value)
        {
            return new byte[] { (byte)(value >> 8), (byte)value };
        }

        static void BVarChar(BinaryWriter w, string value)
        {
            w.Write((byte)value.Length);
            w.Write(Encoding.Unicode.GetBytes(value));
        }

        static void UsVarChar(BinaryWriter w, string value)
        {
            w.Write((ushort)value.Length);
            w.Write(Encoding.Unicode.GetBytes(value));
        }
    }
}
