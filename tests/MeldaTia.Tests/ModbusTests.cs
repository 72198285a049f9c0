/*
 * Runs ModbusRtuMaster against SlaveStream, an in-memory RTU slave, and checks that register reads
 * and writes travel as correct frames. It also checks that a bad CRC, an exception reply or
 * silence each surface as an exception. SlaveStream handles one request at a time: Write checks
 * the request's CRC, builds the whole reply and queues it, and the master's later Read calls drain
 * that queue. A second class feeds GARROVEX.DataAnalyze hand-built byte blocks for four register
 * ranges. DataAnalyze leaves its results in members reached through GARROVEX, so each test reads
 * them back after the call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Modbus;
using Xunit;

namespace MeldaTia.Tests
{
    /// <summary>
    /// A Modbus RTU slave in memory: it answers each request frame written to it from its
    /// register map, or with an exception reply, a wrong CRC, or nothing at all.
    /// </summary>
    internal class SlaveStream : Stream
    {
        /// <summary>
        /// Maps a register address to its 16-bit value. Reading an address that is not in the map
        /// throws from the dictionary indexer.
        /// </summary>
        public readonly Dictionary<int, ushort> Registers = new Dictionary<int, ushort>();
        /// <summary>
        /// When set, each answered request gets an exception reply with this code and the register
        /// map is left unchanged.
        /// </summary>
        public byte? ExceptionCode;
        public bool BadCrc;
        /// <summary>
        /// When set, no reply is queued, so the master's reads find nothing.
        /// </summary>
        public bool Silent;
        /// <summary>
        /// Holds the reply bytes the master has not read yet; Write fills it with a whole frame at
        /// a time.
        /// </summary>
        private readonly Queue<byte> reply = new Queue<byte>();

        public override void Write(byte[] buffer, int offset, int count)
        {
            byte[] request = buffer.Skip(offset).Take(count).ToArray();
            // The CRC covers all but the last two bytes and must arrive low byte first, so a
            // malformed request fails the test here before any reply is built.
            ushort crc = ModbusRtuMaster.Crc16(request, count - 2);
            Assert.Equal(new[] { (byte)crc, (byte)(crc >> 8) }, request.Skip(count - 2).ToArray());
            // Silent returns only after the CRC check, so requests are still checked even though
            // nothing is answered.
            if (Silent)
                return;

            // Bytes 2-3 are the start address, high byte first. Bytes 4-5 are the register count
            // for a read or a multiple write, but the value itself for function 06.
            int start = request[2] << 8 | request[3];
            int word = request[4] << 8 | request[5];
            var frame = new List<byte> { request[0], request[1] };
            if (ExceptionCode.HasValue)
            {
                // An exception reply is the function code with its top bit set, followed by the
                // code; for example, 06 becomes 86.
                frame[1] |= 0x80;
                frame.Add(ExceptionCode.Value);
            }
            else if (request[1] == 0x03)
            {
                // The byte count is two per register, so reading 3 registers gives 6, and each
                // register follows high byte first.
                frame.Add((byte)(word * 2));
                for (int r = start; r < start + word; r++)
                    frame.AddRange(new[] { (byte)(Registers[r] >> 8), (byte)Registers[r] });
            }
            else
            {
                // Any function code other than 03 and 06 is handled as a multiple write. Its data
                // starts at byte 7, after the byte count in byte 6.
                if (request[1] == 0x06)
                    Registers[start] = (ushort)word;
                else
                    for (int k = 0; k < word; k++)
                        Registers[start + k] = (ushort)(request[7 + 2 * k] << 8 | request[8 + 2 * k]);
                // Write replies echo the request's address and its value or count.
                frame.AddRange(request.Skip(2).Take(4));
            }
            // The reply CRC covers the frame built so far and is appended low byte first, like the
            // request's CRC. BadCrc flips the lowest bit of its first byte.
            ushort replyCrc = ModbusRtuMaster.Crc16(frame.ToArray(), frame.Count);
            frame.AddRange(new[] { (byte)(BadCrc ? replyCrc ^ 1 : replyCrc), (byte)(replyCrc >> 8) });
            frame.ForEach(reply.Enqueue);
        }

        /// <summary>
        /// Hands out up to count queued bytes and returns 0 once the queue is empty, without
        /// waiting, so with Silent set every read gives 0.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int read = 0;
            while (read < count && reply.Count > 0)
                buffer[offset + read++] = reply.Dequeue();
            return read;
        }

        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        /// <summary>
        /// Only reading and writing are used; the other stream members throw.
        /// </summary>
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
    }

    public class ModbusTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts with a fresh slave that
        /// holds only registers 10 to 12.
        /// </summary>
        private readonly SlaveStream slave = new SlaveStream();
        private readonly ModbusRtuMaster master;

        public ModbusTests()
        {
            master = new ModbusRtuMaster(slave);
            slave.Registers[10] = 0x1234;
            slave.Registers[11] = 0xABCD;
            slave.Registers[12] = 0x0001;
        }

        [Fact]
        public void ReadGivesTheRegistersBytesHighByteFirst()
        {
            // 0x1234, 0xABCD and 0x0001 come back as six bytes, high byte first.
            Assert.Equal(new byte[] { 0x12, 0x34, 0xAB, 0xCD, 0x00, 0x01 }, master.ReadHoldingRegisters(1, 10, 3));
        }

        [Fact]
        public void WritesReachTheRegisterMap()
        {
            // A multiple write to registers 20-21, then a single write to 12, which overwrites the
            // value set in the constructor.
            master.WriteMultipleRegisters(1, 20, new ushort[] { 0x3F80, 0x0000 });
            master.WriteSingleRegister(1, 12, 7);

            Assert.Equal((0x3F80, 0x0000, 7), (slave.Registers[20], slave.Registers[21], slave.Registers[12]));
        }

        [Fact]
        public void FaultyRepliesRaise()
        {
            // A reply whose CRC does not match is reported as ModbusException.
            slave.BadCrc = true;
            Assert.Throws<ModbusException>(() => master.ReadHoldingRegisters(1, 10, 1));

            slave.BadCrc = false;
            // BadCrc is cleared first so the exception reply passes its CRC check. Register 99 is
            // not in the map, but an exception reply never touches the map.
            slave.ExceptionCode = 2;
            Assert.Equal(2, Assert.Throws<ModbusException>(() => master.WriteSingleRegister(1, 99, 1)).ExceptionCode);

            // ExceptionCode is still set here, but Silent returns before it is used, so only the
            // missing reply matters.
            slave.Silent = true;
            Assert.Throws<TimeoutException>(() => master.ReadHoldingRegisters(1, 10, 1));
        }
    }

    /// <summary>
    /// GARROVEX.DataAnalyze on blocks as Window1's polling hands them over: the reply's data one
    /// byte an element.
    /// </summary>
    public class DataAnalyzeTests
    {
        /// <summary>
        /// Writes each byte into its own element, the one-byte-per-element form the blocks take.
        /// </summary>
        private static void Put(ushort[] block, int offset, params byte[] bytes)
        {
            for (int i = 0; i < bytes.Length; i++)
                block[offset + i] = bytes[i];
        }

        /// <summary>
        /// BitConverter gives the host's byte order, so reversing it puts the float's bytes high
        /// byte first on a little-endian host.
        /// </summary>
        private static byte[] Float(float value) => BitConverter.GetBytes(value).Reverse().ToArray();

        [Fact]
        public void MainBlockGivesFlowTotalsUnitsAlarmsAndSize()
        {
            // 56 registers as 112 bytes, for the main block starting at register 0.
            var block = new ushort[112];
            Put(block, 0, Float(12.5f));
            Put(block, 4, 0, 7, 0, 0);          // flow unit code in byte 5
            Put(block, 6, 0, 0, 0x01, 0x00);    // forward total, whole part 256
            Put(block, 10, Float(0.25f));       // forward total, fraction
            Put(block, 14, 0, 3, 0, 0);         // total unit code in byte 15
            Put(block, 16, 0, 0, 0, 2);         // reverse total, whole part 2
            Put(block, 20, Float(0.5f));        // reverse total, fraction
            Put(block, 26, 0, 1);               // excitation alarm
            Put(block, 28, 0, 0);               // low battery alarm
            Put(block, 30, 0, 1);               // empty pipe alarm
            Put(block, 36, Float(1.75f));       // velocity
            Put(block, 48, Float(50f));         // meter size

            GARROVEX.DataAnalyze(0, 56, block);

            Assert.Equal(12.5f, GARROVEX.Flow_Data.flow);
            // Whole parts and fractions add up: 256 + 0.25 and 2 + 0.5. The net is 256.25 - 2.5 =
            // 253.75.
            Assert.Equal(256.25f, GARROVEX.Flow_Data.totalFlowDot);
            Assert.Equal(2.5f, GARROVEX.Flow_Data.ReverseTotalFlowDot);
            Assert.Equal(253.75f, GARROVEX.Flow_Data.netFlowDot);
            // Unit code 7 names m3/h in the flow table, and code 3 names gal in the totals table.
            Assert.Equal(("m3/h", "gal"), (GARROVEX.LOW_UNIT_Type[GARROVEX.Flow_Unit.flow], GARROVEX.TotalUnit[GARROVEX.Flow_Unit.totalFlow]));
            Assert.Equal((1, 0, 1), (GARROVEX.Flow_Data.exitationAlarm, GARROVEX.Flow_Data.lowBatteryAlarm, GARROVEX.Flow_Data.emptyPipeAlarm));
            Assert.Equal(1.75f, GARROVEX.Flow_Data.rate);
            Assert.Equal(50f, GARROVEX.FlowPrameter.MeterSize);

            Put(block, 4, 0, 20, 0, 0);         // a code past the table's end shows as 15
            GARROVEX.DataAnalyze(0, 56, block);
            Assert.Equal(15, GARROVEX.Flow_Unit.flow);
        }

        [Fact]
        public void SensorBlockGivesTheSerialAndLinearisation()
        {
            // 27 registers from 56. The serial is 11 ASCII bytes and the linearisation switch sits
            // in bytes 12-13. The first and last scope and K pairs are floats at 14, 18, 46 and
            // 50.
            var block = new ushort[54];
            Put(block, 0, System.Text.Encoding.ASCII.GetBytes("SN123456789"));
            Put(block, 12, 0, 1);
            Put(block, 14, Float(0.5f));
            Put(block, 18, Float(1.02f));
            Put(block, 46, Float(9.5f));
            Put(block, 50, Float(0.98f));

            GARROVEX.DataAnalyze(56, 27, block);

            Assert.Equal("SN123456789", GARROVEX.FlowPrameter.sensorSn);
            Assert.Equal(1, GARROVEX.FlowPrameter.nonlinearSw);
            Assert.Equal((0.5f, 1.02f), (GARROVEX.FlowPrameter.nonlinearScope0, GARROVEX.FlowPrameter.nonlinearK0));
            Assert.Equal((9.5f, 0.98f), (GARROVEX.FlowPrameter.nonlinearScope4, GARROVEX.FlowPrameter.nonlinearK4));
        }

        [Fact]
        public void TotalsBlockGivesTheCountersAndFactor()
        {
            // Registers 83 to 91: 0x000186A0 is 100000 and 0x000003E8 is 1000, followed by the
            // value 60 and two floats.
            var block = new ushort[18];
            Put(block, 0, 0, 1, 0x86, 0xA0);
            Put(block, 4, 0, 0, 0x03, 0xE8);
            Put(block, 8, 0, 60);
            Put(block, 10, Float(2.5f));
            Put(block, 14, Float(1.25f));

            GARROVEX.DataAnalyze(83, 9, block);

            Assert.Equal((100000L, 1000L, 60), (GARROVEX.FlowPrameter.total_PQ, GARROVEX.FlowPrameter.total_NQ, GARROVEX.FlowPrameter.runPauseTim));
            Assert.Equal((2.5f, 1.25f), (GARROVEX.FlowPrameter.changeTh, GARROVEX.FlowPrameter.transK));
        }

        [Fact]
        public void TimeBlockGivesTheLoggerTime()
        {
            // Registers from 0x200. The interval is a four-byte count, 0x0E10 = 3600, and the year
            // takes two bytes, 0x07E8 = 2024. Month through day of week take one byte each.
            var block = new ushort[12];
            Put(block, 0, 0, 0, 0x0E, 0x10);
            Put(block, 4, 0x07, 0xE8, 12, 13, 16, 29, 45, 0);

            GARROVEX.DataAnalyze(0x200, 6, block);

            Assert.Equal(3600L, GARROVEX.Flow_Datalog_Settime.Interval);
            Assert.Equal(2024, GARROVEX.Flow_Datalog_Settime.Year);
            Assert.Equal(new ushort[] { 12, 13, 16, 29, 45, 0 }, new[] { GARROVEX.Flow_Datalog_Settime.Month, GARROVEX.Flow_Datalog_Settime.Day,
                GARROVEX.Flow_Datalog_Settime.Hour, GARROVEX.Flow_Datalog_Settime.Minute, GARROVEX.Flow_Datalog_Settime.Second,
                GARROVEX.Flow_Datalog_Settime.DayofWeek });
        }
    }
}
