namespace Evmeria.Orpheus.Stubs.SqlServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using Microsoft.Data.Sqlite;

    /// <summary>
    /// One client connection: reads TDS messages, runs their statements on the shared SQLite connection
    /// (one request at a time) and writes the answers back as TDS tokens.
    /// </summary>
    internal sealed class TdsSession
    {
        private const int PacketSize = 4096;
        private const byte Batch = 0x01, Rpc = 0x03, Reply = 0x04, Login = 0x10, PreLogin = 0x12;
        private const byte DoneToken = 0xFD, DoneProcToken = 0xFE, DoneInProcToken = 0xFF;
        private const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;
        private const ushort SelectCommand = 0xC1;
        private const ushort ExecuteSqlProcId = 10;
        private const string ServerName = "SQL Server stand-in";

        // Collation of the text columns: Latin1_General, code page 1252, case-insensitive.
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        // The server version told to the client: 16.0.1000.
        private static readonly byte[] Version = { 16, 0, 0x03, 0xE8 };

        private readonly TcpClient client;
        private readonly NetworkStream stream;
        private readonly SqliteConnection database;

        /// <summary>
        /// Makes the session of an accepted client on the shared database connection.
        /// </summary>
        public TdsSession(TcpClient client, SqliteConnection database)
        {
            this.client = client;
            this.stream = client.GetStream();
            this.database = database;
        }

        /// <summary>
        /// Answers the client's messages until it closes the connection.
        /// </summary>
        public void Run()
        {
            try
            {
                using (this.client)
                {
                    while (true)
                    {
                        byte type;
                        byte[] message = this.Receive(out type);
                        if (type == PreLogin)
                        {
                            this.Send(PreLoginReply());
                        }
                        else if (type == Login)
                        {
                            this.Send(LoginReply());
                        }
                        else if (type == Batch)
                        {
                            int headers = BitConverter.ToInt32(message, 0);
                            string sql = Encoding.Unicode.GetString(message, headers, message.Length - headers);
                            this.Send(this.Execute(sql, new List<SqliteParameter>(), false));
                        }
                        else if (type == Rpc)
                        {
                            this.Send(this.ExecuteRpc(message));
                        }
                        else
                        {
                            throw new NotSupportedException(string.Format("TDS message type 0x{0:X2} is not supported", type));
                        }
                    }
                }
            }
            catch (EndOfStreamException)
            {
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(string.Format("Connection closed: {0}", e.Message));
            }
        }

        /// <summary>
        /// Reads the packets of one message up to the one marked end of message and returns their data.
        /// </summary>
        private byte[] Receive(out byte type)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            do
            {
                this.stream.ReadExactly(header);
                type = header[0];
                byte[] data = new byte[(header[2] << 8 | header[3]) - header.Length];
                this.stream.ReadExactly(data);
                message.Write(data);
            }
            while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        /// <summary>
        /// Sends a reply message split into packets of at most the packet size.
        /// </summary>
        private void Send(byte[] data)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(PacketSize - 8, data.Length - offset);
                byte[] packet = new byte[length + 8];
                packet[0] = Reply;
                packet[1] = (byte)(offset + length == data.Length ? 0x01 : 0x00);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, length);
                this.stream.Write(packet);
                offset += length;
            }
            while (offset < data.Length);
        }

        /// <summary>
        /// The PRELOGIN reply: the server version and encryption not supported, so nothing is encrypted.
        /// </summary>
        private static byte[] PreLoginReply()
        {
            // Option table (token, offset, length; big-endian), terminator, then the option data.
            return new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, Version[0], Version[1], Version[2], Version[3], 0, 0, 0x02 };
        }

        /// <summary>
        /// The LOGIN7 reply: LOGINACK for TDS 7.4, the collation and DONE; the login itself is not checked.
        /// </summary>
        private static byte[] LoginReply()
        {
            MemoryStream buffer = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(buffer);
            byte[] name = Encoding.Unicode.GetBytes(ServerName);
            writer.Write((byte)0xAD);
            writer.Write((ushort)(1 + 4 + 1 + name.Length + 4));
            writer.Write((byte)1);
            writer.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            writer.Write((byte)(name.Length / 2));
            writer.Write(name);
            writer.Write(Version);

            // ENVCHANGE of the SQL collation: SqlClient writes it into each nvarchar parameter it sends.
            writer.Write((byte)0xE3);
            writer.Write((ushort)(1 + 1 + Collation.Length + 1));
            writer.Write((byte)7);
            writer.Write((byte)Collation.Length);
            writer.Write(Collation);
            writer.Write((byte)0);
            WriteDone(writer, DoneToken, 0, 0, 0);
            return buffer.ToArray();
        }

        /// <summary>
        /// Runs an RPC request: sp_executesql with its statement, its parameter declarations (not needed
        /// by SQLite) and its parameters, bound to the statement by name.
        /// </summary>
        private byte[] ExecuteRpc(byte[] message)
        {
            BinaryReader reader = new BinaryReader(new MemoryStream(message));
            reader.ReadBytes(reader.ReadInt32() - 4);
            ushort nameLength = reader.ReadUInt16();
            string procedure = nameLength == 0xFFFF ? reader.ReadUInt16().ToString() : ReadString(reader, nameLength);
            if (procedure != ExecuteSqlProcId.ToString() && !string.Equals(procedure, "sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                return ErrorReply(string.Format("Procedure {0} is not supported", procedure), true);
            }

            reader.ReadUInt16();
            string sql = null;
            List<SqliteParameter> parameters = new List<SqliteParameter>();
            for (int i = 0; reader.BaseStream.Position < message.Length; i++)
            {
                string name = ReadString(reader, reader.ReadByte());
                reader.ReadByte();
                object value;
                try
                {
                    value = ReadValue(reader);
                }
                catch (NotSupportedException e)
                {
                    return ErrorReply(e.Message, true);
                }

                if (i == 0)
                {
                    sql = value as string;
                }
                else if (i > 1)
                {
                    parameters.Add(new SqliteParameter(name, value ?? DBNull.Value));
                }
            }
            return this.Execute(sql, parameters, true);
        }

        /// <summary>
        /// Reads one RPC parameter value of type TYPE_INFO: int (INTN) or nvarchar, null included.
        /// </summary>
        private static object ReadValue(BinaryReader reader)
        {
            byte type = reader.ReadByte();
            if (type == 0x26)
            {
                reader.ReadByte();
                switch (reader.ReadByte())
                {
                    case 0: return null;
                    case 1: return (long)reader.ReadByte();
                    case 2: return (long)reader.ReadInt16();
                    case 4: return (long)reader.ReadInt32();
                    default: return reader.ReadInt64();
                }
            }
            if (type != 0xE7)
            {
                throw new NotSupportedException(string.Format("Parameter type 0x{0:X2} is not supported", type));
            }

            ushort maxLength = reader.ReadUInt16();
            reader.ReadBytes(Collation.Length);
            if (maxLength != 0xFFFF)
            {
                ushort length = reader.ReadUInt16();
                return length == 0xFFFF ? null : Encoding.Unicode.GetString(reader.ReadBytes(length));
            }

            // nvarchar(max): a PLP value, its total length then chunks up to one of length 0.
            if (reader.ReadUInt64() == ulong.MaxValue)
            {
                return null;
            }
            MemoryStream text = new MemoryStream();
            for (uint chunk = reader.ReadUInt32(); chunk != 0; chunk = reader.ReadUInt32())
            {
                text.Write(reader.ReadBytes((int)chunk));
            }
            return Encoding.Unicode.GetString(text.ToArray());
        }

        /// <summary>
        /// Runs SQL on SQLite and returns the reply: each result set as COLMETADATA, ROW and DONE tokens, then
        /// a final DONE with the rows affected; an SQLite error as ERROR and DONE with the error bit.
        /// </summary>
        private byte[] Execute(string sql, List<SqliteParameter> parameters, bool rpc)
        {
            MemoryStream buffer = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(buffer);
            try
            {
                lock (this.database)
                {
                    using (SqliteCommand command = this.database.CreateCommand())
                    {
                        command.CommandText = sql;
                        command.Parameters.AddRange(parameters);
                        using (SqliteDataReader reader = command.ExecuteReader())
                        {
                            do
                            {
                                if (reader.FieldCount > 0)
                                {
                                    WriteResult(writer, reader, rpc ? DoneInProcToken : DoneToken);
                                }
                            }
                            while (reader.NextResult());
                            int affected = reader.RecordsAffected;
                            WriteDone(writer, rpc ? DoneProcToken : DoneToken, (ushort)(affected >= 0 ? DoneCount : 0), 0, Math.Max(affected, 0));
                        }
                    }
                }
                return buffer.ToArray();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(string.Format("Error: {0} in: {1}", e.Message, sql));
                return ErrorReply(e.Message, rpc);
            }
        }

        /// <summary>
        /// An error reply: an ERROR token of severity 16 (so that the client throws SqlException) and a DONE with the error bit.
        /// </summary>
        private static byte[] ErrorReply(string error, bool rpc)
        {
            MemoryStream buffer = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(buffer);
            byte[] message = Encoding.Unicode.GetBytes(error);
            writer.Write((byte)0xAA);
            writer.Write((ushort)(4 + 1 + 1 + 2 + message.Length + 1 + ServerName.Length * 2 + 1 + 4));
            writer.Write(50000);
            writer.Write((byte)1);
            writer.Write((byte)16);
            writer.Write((ushort)(message.Length / 2));
            writer.Write(message);
            WriteString(writer, ServerName);
            WriteString(writer, string.Empty);
            writer.Write(1);
            WriteDone(writer, rpc ? DoneProcToken : DoneToken, DoneError, 0, 0);
            return buffer.ToArray();
        }

        /// <summary>
        /// Writes the current result set: its rows are read first so that each column gets the type of its
        /// values (int or bigint for integers as they fit, nvarchar(max) for all else).
        /// </summary>
        private static void WriteResult(BinaryWriter writer, SqliteDataReader reader, byte done)
        {
            int count = reader.FieldCount;
            Type[] types = new Type[count];
            for (int i = 0; i < count; i++)
            {
                // The type of the declared column, for a column of no values.
                types[i] = reader.GetFieldType(i);
            }
            List<object[]> rows = new List<object[]>();
            while (reader.Read())
            {
                object[] row = new object[count];
                reader.GetValues(row);
                rows.Add(row);
            }

            writer.Write((byte)0x81);
            writer.Write((ushort)count);
            bool[] wide = new bool[count];
            for (int i = 0; i < count; i++)
            {
                Type type = null;
                foreach (object[] row in rows)
                {
                    object value = row[i];
                    if (value is DBNull)
                    {
                        continue;
                    }
                    type = type == null || type == value.GetType() ? value.GetType() : typeof(string);
                    wide[i] |= value is long && ((long)value < int.MinValue || (long)value > int.MaxValue);
                }
                types[i] = type ?? types[i];

                writer.Write(0u);
                writer.Write((ushort)0x0001);
                if (types[i] == typeof(long))
                {
                    writer.Write((byte)0x26);
                    writer.Write((byte)(wide[i] ? 8 : 4));
                }
                else
                {
                    types[i] = typeof(string);
                    writer.Write((byte)0xE7);
                    writer.Write((ushort)0xFFFF);
                    writer.Write(Collation);
                }
                WriteString(writer, reader.GetName(i));
            }

            foreach (object[] row in rows)
            {
                writer.Write((byte)0xD1);
                for (int i = 0; i < count; i++)
                {
                    WriteValue(writer, types[i], wide[i], row[i]);
                }
            }
            WriteDone(writer, done, DoneMore | DoneCount, SelectCommand, rows.Count);
        }

        /// <summary>
        /// Writes one column value of a ROW in the type chosen for its column.
        /// </summary>
        private static void WriteValue(BinaryWriter writer, Type type, bool wide, object value)
        {
            bool isNull = value is DBNull;
            if (type == typeof(long))
            {
                writer.Write((byte)(isNull ? 0 : wide ? 8 : 4));
                if (!isNull && wide)
                {
                    writer.Write((long)value);
                }
                else if (!isNull)
                {
                    writer.Write((int)(long)value);
                }
            }
            else if (isNull)
            {
                writer.Write(ulong.MaxValue);
            }
            else
            {
                // A PLP value: total length, one chunk, then the terminating chunk of length 0.
                byte[] data = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                writer.Write((ulong)data.Length);
                if (data.Length > 0)
                {
                    writer.Write((uint)data.Length);
                    writer.Write(data);
                }
                writer.Write(0u);
            }
        }

        /// <summary>
        /// Writes a DONE, DONEINPROC or DONEPROC token.
        /// </summary>
        private static void WriteDone(BinaryWriter writer, byte token, ushort status, ushort command, long count)
        {
            writer.Write(token);
            writer.Write(status);
            writer.Write(command);
            writer.Write(count);
        }

        /// <summary>
        /// Writes a B_VARCHAR (byte length) string.
        /// </summary>
        private static void WriteString(BinaryWriter writer, string value)
        {
            byte[] data = Encoding.Unicode.GetBytes(value);
            writer.Write((byte)(data.Length / 2));
            writer.Write(data);
        }

        /// <summary>
        /// Reads a string of the given number of UTF-16 characters.
        /// </summary>
        private static string ReadString(BinaryReader reader, int length)
        {
            return Encoding.Unicode.GetString(reader.ReadBytes(length * 2));
        }
    }
}
