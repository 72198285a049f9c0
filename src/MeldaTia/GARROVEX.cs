/*
 * Decodes Modbus register replies into flow-related static fields and holds lookup tables of unit
 * labels. DataAnalyze picks a layout from the block's start address. It then pulls each field out
 * of the values array at a fixed offset through the GetShortData, GetIntData, GetLongData,
 * GetFloatData and GetCharData helpers. These helpers read one byte per element, high byte first.
 * The results land in the static fields of the nested structs Flow_Data, Flow_Unit, FlowPrameter
 * and Flow_Datalog_Settime, so every reader sees the most recently decoded values. Modbus_03
 * separately records a byte length in DataLength.
 */
using System;
using static MeldaTia.GARROVEX;

namespace MeldaTia
{
    public static class GARROVEX
    {
        /// <summary>
        /// Written only by Modbus_03, so it holds the byte length chosen by the most recent call.
        /// </summary>
        public static int DataLength;
        /// <summary>
        /// The argument's compile-time type picks the overload, and that alone decides DataLength:
        /// a float gives 4 here and an int gives 2 below, whatever the value passed.
        /// </summary>
        public static void Modbus_03(float Reg)
        {
            DataLength = 4;
        }
        public static void Modbus_03(int Reg)
        {
            DataLength=2;
        }
        

        /// <summary>
        /// Every offset counts elements of values, and each element is expected to hold one byte,
        /// so a 32-bit field spans four elements. A start that matches no branch changes nothing.
        /// An array shorter than a branch's highest offset throws IndexOutOfRangeException partway
        /// through, and the fields already written before the throw stay overwritten.
        /// </summary>
        public static void DataAnalyze(ushort start, ushort registers, ushort[] values)
        {
            // Shared by the two serial-number branches; only one branch runs per call, so it is
            // always empty when a loop starts.
            string temp = "";
            

            // The start >= 0 test always holds for a ushort. Any start from 0 to 36 uses the same
            // offsets as start 0. The last float at offset 108 reaches index 111, so values needs
            // at least 112 elements.
            if (start >= 0 && start < 37)
            {
                Flow_Data.flow = GetFloatData(0, values);
                FlowPrameter.Unit = GetIntData(4, values);
                int temp1 = GetIntData(6, values);
                Flow_Data.totalFlow = temp1;
                // The forward total is the integer at offset 6 plus the float at offset 10; for
                // example, 1200 and 0.25 give 1200.25.
                Flow_Data.totalFlowDot = GetFloatData(10, values) + (float)Flow_Data.totalFlow;
                temp1 = GetIntData(16, values);
                FlowPrameter.Totalizerunit = GetIntData(14, values);
                // The reverse total is built the same way from the integer at 16 (reloaded into
                // temp1 above) and the float at 20.
                Flow_Data.ReverseTotalFlowDot = GetFloatData(20, values) + temp1;
                // Must come after both totals, since it subtracts the reverse total from the
                // forward one.
                Flow_Data.netFlowDot = Flow_Data.totalFlowDot - Flow_Data.ReverseTotalFlowDot;
                // These take single elements: index 5 is the second byte of the integer read at 4,
                // and index 15 is the second byte of the integer read at 14.
                Flow_Unit.flow = values[5];
                Flow_Unit.totalFlow = values[15];
                // Unit codes above 14 are clamped to 15, so 20 becomes 15 while 14 stays 14, and
                // Flow_Unit.flow always ends in the range 0 to 15.
                if (Flow_Unit.flow > 14)
                {
                    Flow_Unit.flow = 15;
                }
                Flow_Data.exitationAlarm = GetShortData(26, values);
                Flow_Data.lowBatteryAlarm = GetShortData(28, values);
                Flow_Data.emptyPipeAlarm = GetShortData(30, values);
                Flow_Data.rate = GetFloatData(36, values);
                Flow_Data.flowPercent = GetFloatData(40, values);
                Flow_Data.conR = GetFloatData(44, values);
                // DN and MeterSize are both read from the same float at offset 48.
                FlowPrameter.DN = GetFloatData(48, values);
                FlowPrameter.MeterSize = GetFloatData(48, values);
                FlowPrameter.language = GetShortData(52, values);
                FlowPrameter.Address = GetShortData(54, values);
                FlowPrameter.baundSn = GetShortData(56, values);
                FlowPrameter.protoPause = GetShortData(58, values);
                // This overwrites the Unit read at offset 4, so the later assignment wins;
                // Totalizerunit at offset 78 likewise replaces the value read from offset 14.
                FlowPrameter.Unit = GetShortData(60, values);
                FlowPrameter.Span = GetFloatData(62, values);
                FlowPrameter.Direction = GetShortData(66, values);
                FlowPrameter.sensorZero = GetFloatData(68, values);
                FlowPrameter.transCutoff = GetFloatData(72, values);
                FlowPrameter.transRC = GetShortData(76, values);
                FlowPrameter.Totalizerunit = GetIntData(78, values);
                FlowPrameter.ReverseEnable = GetShortData(80, values);
                FlowPrameter.pulseType = GetShortData(82, values);
                FlowPrameter.outPulseD1 = GetFloatData(84, values);
                FlowPrameter.outPulseWide = GetIntData(88, values);
                FlowPrameter.outFreqT = GetFloatData(92, values);
                FlowPrameter.outFreqDC = GetFloatData(96, values);
                FlowPrameter.EPDThreshold = GetFloatData(100, values);
                FlowPrameter.SensorFactor = GetFloatData(104, values);
                FlowPrameter.UserFactor = GetFloatData(108, values);
                // KFactor reads offset 84, the same four bytes as outPulseD1.
                FlowPrameter.KFactor = GetFloatData(84, values);
            }
            else if (start == 83)
            {
                // This block holds two 32-bit totals widened to Int64, one 16-bit value and two
                // floats, so values needs at least 18 elements.
                FlowPrameter.total_PQ = GetLongData(0, values);
                FlowPrameter.total_NQ = GetLongData(4, values);
                FlowPrameter.runPauseTim = GetShortData(8, values);
                FlowPrameter.changeTh = GetFloatData(10, values);
                FlowPrameter.transK = GetFloatData(14, values);
            }
            else if (start == 0x200)
            {
                // Year joins offsets 4 and 5 into one 16-bit value, while each field from Month to
                // DayofWeek takes a single element from offsets 6 to 11 unchanged.
                Flow_Datalog_Settime.Interval = GetLongData(0, values);
                Flow_Datalog_Settime.Year = GetShortData(4, values);
                Flow_Datalog_Settime.Month = values[6];
                Flow_Datalog_Settime.Day = values[7];
                Flow_Datalog_Settime.Hour = values[8];
                Flow_Datalog_Settime.Minute = values[9];
                Flow_Datalog_Settime.Second = values[10];
                Flow_Datalog_Settime.DayofWeek = values[11];
            }
            else if (start == 56)
            {
                // A one-byte buffer is reused so that each element decodes to exactly one
                // character.
                byte[] bytes = new byte[1];

                // Read each byte and convert to ASCII character
                for (int i = 0; i < 11; i++)
                {
                    // The cast keeps only the low 8 bits, and ASCII decoding turns any byte above
                    // 127 into '?'.
                    bytes[0] = (byte)values[i];
                    temp += System.Text.Encoding.ASCII.GetString(bytes);
                }

                // The loop always builds exactly 11 characters, so Substring keeps the whole
                // string.
                FlowPrameter.sensorSn = temp.Substring(0, 11) ;
                // Reading resumes at offset 12, so index 11 is skipped. The five scope and K pairs
                // follow as floats every 4 elements from 14 through 53.
                FlowPrameter.nonlinearSw = GetShortData(12, values);

                FlowPrameter.nonlinearScope0 = GetFloatData(14, values);
                FlowPrameter.nonlinearK0 = GetFloatData(18, values);

                FlowPrameter.nonlinearScope1 = GetFloatData(22, values);
                FlowPrameter.nonlinearK1 = GetFloatData(26, values);

                FlowPrameter.nonlinearScope2 = GetFloatData(30, values);
                FlowPrameter.nonlinearK2 = GetFloatData(34, values);

                FlowPrameter.nonlinearScope3 =  GetFloatData(38, values);
                FlowPrameter.nonlinearK3 = GetFloatData(42, values);

                FlowPrameter.nonlinearScope4 = GetFloatData(46, values);
                FlowPrameter.nonlinearK4= GetFloatData(50, values);
            }
            else if (start == 94)
            {
                byte[] bytes = new byte[1];

                // Read each byte and convert to ASCII character
                for (int i = 0; i < 11; i++)
                {
                    bytes[0] = (byte)values[i];
                    temp += System.Text.Encoding.ASCII.GetString(bytes);
                }

                // Built by the same 11-character decoding as the start 56 branch.
                FlowPrameter.transSn = temp.Substring(0, 11) ;
                // condEn and FilterSwich each take one element as it stands, at offsets 15 and 17.
                FlowPrameter.condEn = GetCharData(15, values);

                FlowPrameter.FilterSwich = GetCharData(17, values);
            }
        }

        /// <summary>
        /// Joins four elements as bytes, most significant first, into a 32-bit pattern and
        /// reinterprets those bits as a float. BitConverter writes and reads in the same machine
        /// byte order, so only the bits carry over; for example, 0x3F, 0x80, 0x00, 0x00 give
        /// 0x3F800000, which is 1.0f. An element above 0xFF spills into the neighbouring byte.
        /// </summary>
        private static float GetFloatData(ushort start, ushort[] values)
        {
            float retVal = 0;
            int temp = 0;

            temp = values[start];
            temp <<= 8;
            temp += values[start + 1];
            temp <<= 16;
            temp += values[start + 2] << 8;
            temp += values[start + 3];

            retVal = BitConverter.ToSingle(BitConverter.GetBytes(temp), 0);
            return retVal;
        }

        private static void GetStringData(ushort start, byte[] values)
        {
        }
        public enum DTYPE
        {
            T_ZERO = 0,
            T_CHAR = 1,
            T_INT16 = 2,
            T_INT32 = 3,
            T_INT64 = 4,
            T_FLOAT = 5,
            T_DOUBLE = 6,
        }
        /// <summary>
        /// Joins bytes the same way as GetFloatData but keeps the result as an int. For example,
        /// 0x00, 0x00, 0x01, 0x02 give 258, and a first byte of 0x80 or more gives a negative
        /// value.
        /// </summary>
        private static int GetIntData(ushort start, ushort[] values)
        {
            int retVal = 0;
            retVal = values[start];
            retVal <<= 8;
            retVal += values[start + 1];
            retVal <<= 16;
            retVal += values[start + 2] << 8;
            retVal += values[start + 3];

            return retVal;
        }
        /// <summary>
        /// Returns one element unchanged, with no joining.
        /// </summary>
        private static int GetCharData(ushort start, ushort[] values)
        {
            int retVal = 0;
            retVal = values[start];

            return retVal;
        }
        /// <summary>
        /// Joins two elements, high byte first; for example, 0x01, 0x02 give 258.
        /// </summary>
        private static int GetShortData(ushort start, ushort[] values)
        {
            int retVal = 0;
            retVal = values[start];
            retVal <<= 8;
            retVal += values[start + 1];

            return retVal;
        }
        /// <summary>
        /// Joins in Int64 so a high first byte cannot make the result negative; four bytes of 0xFF
        /// give 4294967295 rather than -1.
        /// </summary>
        private static Int64 GetLongData(ushort start, ushort[] values)
        {
            Int64 retVal = 0;
            retVal = values[start];
            retVal <<= 8;
            retVal += values[start + 1];
            retVal <<= 16;
            retVal += values[start + 2] << 8;
            retVal += values[start + 3];

            return retVal;
        }

        /// <summary>
        /// Flow-rate unit labels, 20 entries indexed from 0; from index 8 onward the table repeats
        /// MGD, MLD and MI.
        /// </summary>
        public static string[] LOW_UNIT_Type = new string[]
        {
            "l/S","l/min","gal/s","gal/m","Ft/s","Ft/m","m3/m","m3/h","MGD","MLD","MI ",
            "MGD","MLD","MI ","MGD","MLD","MI ","MGD","MLD","MI "
        };

        /// <summary>
        /// Total-volume unit labels, 21 entries indexed from 0.
        /// </summary>
        public static string[] TotalUnit = new string[]
        {
            "l","kl","Ml","gal","kgal","Mgal","m3","km3","Mm3","Acre Ft","k Acre Ft","M Acre Ft",
            "Ft","kFt","MFt","Acre In","k Acre In","M Acre In","MID","k MID","M MID"
        };

        /// <summary>
        /// Every member is static, so a value of this struct carries no data and all code shares
        /// one set of fields; the same holds for the structs below.
        /// </summary>
        public struct Flow_Datalog_Record
        {
            public static Int64 Position;
            public static int Year;
            public static ushort Month;
            public static ushort Day;
            public static ushort Hour;
            public static ushort Minute;
            public static ushort Second;
            public static ushort DayofWeek;
            public static float Flow;
            public static double ForwardFlow;
            public static double ReverseFlow;
        }

        /// <summary>
        /// Filled by the start 0x200 branch of DataAnalyze.
        /// </summary>
        public struct Flow_Datalog_Settime
        {
            public static Int64 Interval; //间隔秒
            public static int Year;
            public static ushort Month;
            public static ushort Day;
            public static ushort Hour;
            public static ushort Minute;
            public static ushort Second;
            public static ushort DayofWeek;
        }

        public struct Flow_Datalog_LORA
        {
            public static int command;
            public static int parameter;
            public static string[] appEUI = new string[] { "<APP_EUI>" };
            public static string[] AppKey = new string[] { "<APP_KEY>" };


        }

        public struct Flow_Unit
        {
            public static ushort flow;
            public static ushort totalFlow;
        }

        /// <summary>
        /// totalFlow keeps the integer part as a double, while totalFlowDot and ReverseTotalFlowDot
        /// hold the integer part plus the fraction as floats.
        /// </summary>
        public struct Flow_Data
        {
            public static float flow;
            public static int flowUnit;
            public static double totalFlow;
            public static float totalFlowDot;
            public static int totalUnit;
            public static double ReverseTotalFlow;
            public static float ReverseTotalFlowDot;
            public static int err1;
            public static int err2;
            public static int err0;
            public static float rate;
            public static float flowPercent;
            public static float conR;
            public static float netFlowDot;
            public static int exitationAlarm;
            public static int emptyPipeAlarm;
            public static int lowBatteryAlarm;
        }

        /// <summary>
        /// Written by the start 0–36, 83, 56 and 94 branches of DataAnalyze; any field a given
        /// reply does not cover keeps its earlier value.
        /// </summary>
        public struct FlowPrameter
        {
            public static float DN;
            public static int language;
            public static int Address;
            public static int baundSn;
            public static int protoPause;
            public static int Unit;
            public static float Span;
            public static int Direction;
            public static float sensorZero;
            public static float transCutoff;
            public static int transRC;
            public static int Totalizerunit;
            public static int ReverseEnable;
            public static int pulseType;
            public static float outPulseD1;
            public static Int64 outPulseWide;
            public static Int64 outPulseSpan;
            public static float outFreqT;
            public static float outFreqDC;
            public static float EPDThreshold;
            public static float KFactor;
            public static float UserFactor;
            public static int fieldMode;
            public static string sensorSn;
            public static int nonlinearSw;
            public static float nonlinearScope0;
            public static float nonlinearK0;
            public static float nonlinearScope1;
            public static float nonlinearK1;
            public static float nonlinearScope2;
            public static float nonlinearK2;
            public static float nonlinearScope3;
            public static float nonlinearK3;
            public static float nonlinearScope4;
            public static float nonlinearK4;
            public static Int64 total_PQ;
            public static Int64 total_NQ;
            public static int runPauseTim;
            public static float changeTh;
            public static float transK;
            public static int devSta;
            public static int runPauseTime;
            public static string transSn;
            public static int parity;
            public static int condEn;
            public static int DigitalOutput;
            public static float SensorFactor;
            public static int FrequencySpan;
            public static float MeterSize;
            public static int Damping;
            public static int FilterSwich;
        }
        public static class PressureData
        {
            public static float pressure;
            public static int alarm;
        }
    }
}
