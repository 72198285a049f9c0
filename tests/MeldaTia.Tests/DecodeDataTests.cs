/*
 * Pins down how DecodeData turns one CETUS field, given as hex text, into numbers, unit names and
 * status words, with each expected value worked out from the input bytes. Flow fields are a
 * four-byte count read lowest byte first, then a one-byte unit code that picks both a power of ten
 * and a unit name. Memory fields are read with their bytes reversed, and settings fields give one
 * number per byte in the order the bytes arrive. Each test calls one method and compares its
 * result, so no call order is needed.
 */
using System;
using Xunit;

namespace MeldaTia.Tests
{
    /// <summary>
    /// The CETUS field decoding that CetusWindow rests on, one field given as hex text.
    /// </summary>
    public class DecodeDataTests
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for each test, so each test gets its own
        /// DecodeData.
        /// </summary>
        private readonly DecodeData decode = new DecodeData();

        /// <summary>
        /// The count 05000000 reads as 5, lowest byte first. Within each unit family the code steps
        /// the value by ten, so 26 gives 5 ml and 28 gives 500 ml. Code 45 falls outside the table
        /// and leaves 5 with an empty name.
        /// </summary>
        [Theory]
        [InlineData("26", 5f, "ml")]
        [InlineData("27", 50f, "ml")]
        [InlineData("28", 500f, "ml")]
        [InlineData("29", 5f, "l")]
        [InlineData("2A", 50f, "l")]
        [InlineData("2B", 500f, "l")]
        [InlineData("2C", 5f, "m3")]
        [InlineData("45", 5f, "")]
        public void ForwardFlowScalesByItsUnitCode(string unit, float value, string name)
        {
            Assert.Equal((value, name), decode.ForwardFlow("05000000" + unit));
        }

        [Fact]
        public void ReverseFlowReadsTheCountLowestByteFirst()
        {
            // Bytes 78 56 34 12 reversed give 12345678. Unit 2A multiplies by ten into litres,
            // giving 123456780, while code 00 leaves the count as it is with no name.
            Assert.Equal((123456780f, "l"), decode.ReverseFlow("78563412" + "2A"));
            Assert.Equal((12345678f, ""), decode.ReverseFlow("78563412" + "00"));
        }

        /// <summary>
        /// The rate codes 2F to 35 step by one, ten and a hundred like the volume codes. 2C is a
        /// volume code, so it names no rate unit and leaves 7 unscaled.
        /// </summary>
        [Theory]
        [InlineData("2F", 7f, "ml/h")]
        [InlineData("30", 70f, "ml/h")]
        [InlineData("31", 700f, "ml/h")]
        [InlineData("32", 7f, "l/h")]
        [InlineData("33", 70f, "l/h")]
        [InlineData("34", 700f, "l/h")]
        [InlineData("35", 7f, "m3/h")]
        [InlineData("2C", 7f, "")]
        public void InstantaneousFlowHasRateUnits(string unit, float value, string name)
        {
            Assert.Equal((value, name), decode.InstantaneousFlow("07000000" + unit));
        }

        /// <summary>
        /// Each set bit adds its name plus a trailing space to the first or the second string. So
        /// 13 gives one name in each group, 00 gives two empty strings, and 01 and 02 land on the
        /// same second-group name.
        /// </summary>
        [Theory]
        [InlineData("F0", "Overflow Low Pressure Leaked Reverse Flow ", "")]
        [InlineData("13", "Overflow ", "Temperature Circuit ")]
        [InlineData("01", "", "Temperature Circuit ")]
        [InlineData("02", "", "Temperature Circuit ")]
        [InlineData("4C", "Leaked ", "Empty Unfunctional ")]
        [InlineData("00", "", "")]
        public void MeterStatusNamesTheBitsOfBothGroups(string status, string first, string second)
        {
            Assert.Equal((first, second), decode.MeterStatus(status));
        }

        [Fact]
        public void ValveStatusIsNotApplicableForAnyCode()
        {
            // A zero code and a non-zero code both give the same text.
            Assert.Equal("Not Applicable", decode.ValveStatus("00"));
            Assert.Equal("Not Applicable", decode.ValveStatus("01"));
        }

        [Fact]
        public void TimeDateSplitsItsParts()
        {
            // The fourteen digits split two at a time into year, month, date, hour, minute and
            // second, all kept as text.
            var time = decode.TimeDate("24011510304500");

            Assert.Equal(("24", "01", "15", "10", "30"), (time.year, time.month, time.date, time.hour, time.minute));
            Assert.Equal("45", time.second);
        }

        [Fact]
        public void VoltageIsTheHexCountTimesTwoHundredths()
        {
            // 00FA is 250, and 250 times 0.02 is 5.00. 00B5 is 181, which gives 3.62.
            Assert.Equal(5.00f, decode.Voltage("00FA"));
            Assert.Equal(3.62f, decode.Voltage("00B5"));
        }

        [Fact]
        public void MemoryValuesReadTheirBytesReversed()
        {
            // Static, Temperature and ReadMemoryParameter read the reversed bytes as decimal
            // digits, so 7856341290 becomes 9012345678 and 5021000000 becomes 2150.
            Assert.Equal(9012345678f, decode.Static("7856341290"));
            Assert.Equal(2150f, decode.Temperature("5021000000"));
            // ForwardError and ReverseError read the reversed bytes as hex instead: 3412 becomes
            // 0x1234, which is 4660.
            Assert.Equal(4660f, decode.ForwardError("3412"));
            Assert.Equal(255f, decode.ReverseError("FF00"));
            Assert.Equal(123456f, decode.ReadMemoryParameter("563412"));
            // 56341A reverses to 1A3456, and its A makes the result 0.
            Assert.Equal(0f, decode.ReadMemoryParameter("56341A"));
        }

        [Fact]
        public void SettingsComeInTheirDeclaredOrder()
        {
            // One value per byte: 0A is 10.
            Assert.Equal((10, 0, 0, 1), decode.GPRSSettings("0A000001"));

            // The bytes 01 to 0C are read in order, but the first five come back together as
            // Item8. Then come the interval (6), power saving (7) and the four retry values 8 to
            // 12.
            var at = decode.ATSettings("0102030405060708090A0B0C");
            Assert.Equal((6, 8, 9, 10, 11, 12), (at.AT_Command_Interval, at.Number_of_message_send, at.Number_of_signal_strength_retrial,
                at.ATT_NetworkAttempt, at.server_retrial_attempt, at.Time_between_retries));
            Assert.Equal(7, at.Power_Saving_Mode);
            Assert.Equal((1, 2, 3, 4, 5), at.Item8);

            Assert.Equal((1, 2, 3, 4, 5, 6, 7, 8), decode.SetNewNB("0102030405060708"));
        }

        [Fact]
        public void HexToDecimalRejectsEmptyAndNonHexText()
        {
            // Empty text is refused like null, with ArgumentNullException, while non-hex text
            // gives ArgumentException.
            Assert.Throws<ArgumentNullException>(() => DecodeData.HexToDecimal(null));
            Assert.Throws<ArgumentNullException>(() => DecodeData.HexToDecimal(""));
            Assert.Throws<ArgumentException>(() => DecodeData.HexToDecimal("XY"));
            // Values wrap as 32-bit two's complement: 80000000 gives int.MinValue and FFFFFFFF
            // gives -1.
            Assert.Equal(int.MinValue, DecodeData.HexToDecimal("80000000"));
            Assert.Equal(-1, DecodeData.HexToDecimal("FFFFFFFF"));
        }
    }
}
