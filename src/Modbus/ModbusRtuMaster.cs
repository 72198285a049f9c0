using System;
using System.IO;

namespace Modbus
{
    /// <summary>
    /// A Modbus RTU master over a stream (the meter's serial port): read holding registers (03),
    /// write single register (06) and write multiple registers (16). Each call sends one request
    /// frame and reads its reply. An exception reply or a reply with a wrong CRC raises
    /// ModbusException; a reply that never comes raises TimeoutException.
    /// </summary>
    public class ModbusRtuMaster
    {
        private readonly Stream stream;

        public ModbusRtuMaster(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>Function 03: the registers' data bytes, high byte first.</summary>
        public byte[] ReadHoldingRegisters(byte slaveId, ushort start, ushort count)
        {
            Send(slaveId, 0x03, Word(start), Word(count));
            byte[] reply = Receive(0x03, head => 5 + head[2]);
            byte[] data = new byte[reply[2]];
            Array.Copy(reply, 3, data, 0, data.Length);
            return data;
        }

        /// <summary>Function 06.</summary>
        public void WriteSingleRegister(byte slaveId, ushort address, ushort value)
        {
            Send(slaveId, 0x06, Word(address), Word(value));
            Receive(0x06, head => 8);
        }

        /// <summary>Function 16.</summary>
        public void WriteMultipleRegisters(byte slaveId, ushort start, ushort[] values)
        {
            byte[] data = new byte[5 + values.Length * 2];
            Array.Copy(Word(start), 0, data, 0, 2);
            Array.Copy(Word((ushort)values.Length), 0, data, 2, 2);
            data[4] = (byte)(values.Length * 2);
            for (int i = 0; i < values.Length; i++)
                Array.Copy(Word(values[i]), 0, data, 5 + i * 2, 2);
            Send(slaveId, 0x10, data);
            Receive(0x10, head => 8);
        }

        /// <summary>CRC-16 (Modbus): polynomial 0xA001, starting at 0xFFFF; sent low byte first.</summary>
        public static ushort Crc16(byte[] data, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        private static byte[] Word(ushort value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        private void Send(byte slaveId, byte function, params byte[][] parts)
        {
            var frame = new MemoryStream();
            frame.WriteByte(slaveId);
            frame.WriteByte(function);
            foreach (byte[] part in parts)
                frame.Write(part, 0, part.Length);
            ushort crc = Crc16(frame.ToArray(), (int)frame.Length);
            frame.WriteByte((byte)crc);
            frame.WriteByte((byte)(crc >> 8));
            stream.Write(frame.ToArray(), 0, (int)frame.Length);
        }

        /// <summary>Reads one reply; frameLength gives its whole length from its first three bytes.</summary>
        private byte[] Receive(byte function, Func<byte[], int> frameLength)
        {
            byte[] head = ReadExactly(3);
            int length = (head[1] & 0x80) != 0 ? 5 : frameLength(head);
            byte[] frame = new byte[length];
            Array.Copy(head, frame, 3);
            Array.Copy(ReadExactly(length - 3), 0, frame, 3, length - 3);

            ushort crc = Crc16(frame, length - 2);
            if (frame[length - 2] != (byte)crc || frame[length - 1] != (byte)(crc >> 8))
                throw new ModbusException("CRC error in the reply", 0);
            if (frame[1] == (function | 0x80))
                throw new ModbusException("Exception reply " + frame[2] + " to function " + function, frame[2]);
            return frame;
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int got = stream.Read(buffer, read, count - read);
                if (got == 0)
                    throw new TimeoutException("No reply from the slave");
                read += got;
            }
            return buffer;
        }
    }

    public class ModbusException : Exception
    {
        public ModbusException(string message, byte exceptionCode) : base(message)
        {
            ExceptionCode = exceptionCode;
        }

        /// <summary>The slave's exception code, or 0 for a reply that failed its CRC.</summary>
        public byte ExceptionCode { get; }
    }
}
