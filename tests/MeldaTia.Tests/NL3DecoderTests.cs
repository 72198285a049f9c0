/*
 * Checks that NL3Decoder pulls the values out of the NL3's #KEY:value# replies and returns them as
 * tuples or arrays of strings. Some values are reshaped on the way: times are split into two-digit
 * parts and comma lists into separate items. A status digit string becomes True and False words,
 * and a manual query's time becomes a formatted date and time. A key the reply lacks gives an
 * empty string rather than an error.
 */
using NL3ASCIIDecoder;
using Xunit;

namespace MeldaTia.Tests
{
    /// <summary>
    /// The NL3 replies as NL3Communication decodes them, one per command it sends, written in the
    /// KEY:value form that NL3Decoder's header sets out.
    /// </summary>
    public class NL3DecoderTests
    {
        [Fact]
        public void Cheack1Of75FillsSiteTimeAndCycles()
        {
            // TM splits into year to minute as Items 3 to 7, and CYC's three comma parts become
            // Items 10 to 12.
            var d = NL3Decoder._75Decoder1("#ST:12345678901234567890#TM:240115103045#SA:1#CYC:3,1,0#H13:1#DY:30#");

            Assert.Equal("12345678901234567890", d.Item2);
            Assert.Equal(("24", "01", "15", "10", "30"), (d.Item3, d.Item4, d.Item5, d.Item6, d.Item7));
            Assert.Equal(("1", "3", "1", "0", "1", "30"), (d.Item9, d.Item10, d.Item11, d.Item12, d.Item13, d.Item14));
        }

        [Fact]
        public void Cheack2Of75SplitsItsAddressAndFlags()
        {
            // DNS cmnet! comes back as cmnet, and IP1 keeps its three-digit groups with their
            // leading zeros.
            var d = NL3Decoder._75Decoder2("#NEX:2#DNS:cmnet!#INA:user#IWD:secret#IP1:192.168.001.010#IY1:example.org#" +
                                           "IH1:05001#IT1:60#IR1:30#IU1:1#IC1:0#STA:10100#CSQ:25#CON:1#");

            Assert.Equal(("2", "cmnet", "user", "secret"), (d.Item3, d.Item4, d.Item5, d.Item6));
            Assert.Equal(new[] { "192", "168", "001", "010" }, d.Item7.Split('.'));
            Assert.Equal(("example.org", "05001", "60", "30", "1", "0"), (d.Item8, d.Item9, d.Item10, d.Item11, d.Item12, d.Item13));
            // Each digit of STA 10100 becomes one item, 1 as True and 0 as False.
            Assert.Equal(("True", "False", "True", "False", "False"), (d.Item14, d.Item15, d.Item16, d.Item17, d.Item18));
            Assert.Equal(("25", "1"), (d.Item19, d.Item20));
        }

        [Fact]
        public void Cheack3SplitsTheChannelAndAlarmLists()
        {
            // Each AIN list splits into three items followed by its AXS value, and ADBJ1 splits
            // into five items.
            var d = NL3Decoder.Decoder3("#AD01:00#AD02:01#AD03:05#AD04:06#AIN1:100,4,0#AXS1:1.5#AIN2:200,8,1#AXS2:2.5#DI1:0#DI2:1#" +
                                        "INP1:02#INP2:03#INP3:04#ADBJ1:1,10,20,90,5#BJTMH:30#MWAY:2#PDL01:7#PDL02:8#");

            Assert.Equal(("00", "01", "05", "06"), (d.Item3, d.Item4, d.Item5, d.Item6));
            Assert.Equal(("100", "4", "0", "1.5", "200", "8", "1", "2.5"), (d.Item7, d.Item8, d.Item9, d.Item10, d.Item11, d.Item12, d.Item13, d.Item14));
            Assert.Equal(("0", "1", "02", "03", "04"), (d.Item15, d.Item16, d.Item17, d.Item18, d.Item19));
            Assert.Equal(("1", "10", "20", "90", "5"), (d.Item20, d.Item21, d.Item22, d.Item23, d.Item24));
            Assert.Equal(("30", "2", "7", "8"), (d.Item25, d.Item26, d.Item27, d.Item28));
        }

        [Fact]
        public void Cheack1Of73FillsBothSiteNumbersAndTheStart()
        {
            // STT 03,15,2 splits into three items, and SB comes back alongside ST.
            var d = NL3Decoder._73Decoder1("#ST:12345678901234567890#SB:1234567890123456#STT:03,15,2#TM:991231235900#SA:0#DY:45#");

            Assert.Equal(("12345678901234567890", "1234567890123456", "03", "15", "2"), (d.Item1, d.Item2, d.Item3, d.Item4, d.Item5));
            Assert.Equal(("99", "12", "31", "23", "59"), (d.Item6, d.Item7, d.Item8, d.Item9, d.Item10));
            Assert.Equal(("0", "45"), (d.Item11, d.Item12));
        }

        [Fact]
        public void Cheack2Of73FillsTheModemAndTheRemoteAddress()
        {
            var d = NL3Decoder._73Decoder2("#NEX:1#DNS:apn#INA:u#IWD:p#IP1:010.000.000.001#IH1:05002#IT1:60#IR1:30#IU1:0#IC1:1#" +
                                           "STA:01011#CSQ:18#CON:0#IMEI:867530900000001#IMSI:460001234567890#" +
                                           "CCID:89860000000000000001#SIP1:172.016.000.002#SIH1:06000#");

            Assert.Equal(("1", "apn", "u", "p", "05002", "60", "30", "0", "1"), (d.Item2, d.Item3, d.Item4, d.Item5, d.Item7, d.Item8, d.Item9, d.Item10, d.Item11));
            Assert.Equal(new[] { "010", "000", "000", "001" }, d.Item6.Split('.'));
            // STA 01011 gives False, True, False, True, True, one item per digit.
            Assert.Equal(("False", "True", "False", "True", "True"), (d.Item12, d.Item13, d.Item14, d.Item15, d.Item16));
            Assert.Equal(("867530900000001", "460001234567890", "89860000000000000001"), (d.Item19, d.Item20, d.Item21));
            Assert.Equal(new[] { "172", "016", "000", "002" }, d.Item22.Split('.'));
            Assert.Equal("06000", d.Item23);
        }

        [Fact]
        public void StatusAndStatulGiveSiteTimeAndVoltage()
        {
            // The same reply serves all three decoders. TM 240115103045 comes back as 24-01-15
            // 10:30:45, and QueryDecoder leaves out the battery voltage.
            string reply = "#ST:12345678901234567890#TM:240115103045#BAT:3.62#";

            Assert.Equal(("12345678901234567890", "24-01-15 10:30:45", "3.62"), NL3Decoder._75ManualQueryDecoder(reply));
            Assert.Equal(("12345678901234567890", "24-01-15 10:30:45", "3.62"), NL3Decoder._73ManualQueryDecoder(reply));
            Assert.Equal(("12345678901234567890", "24-01-15 10:30:45"), NL3Decoder.QueryDecoder(reply));
        }

        [Fact]
        public void RealTimeGivesTheAnalogPulseAndSwitchValues()
        {
            // Items come back as text in the order RAD1 to RAD4, RPIN1, RPIN2, RDIN1, RDIN2.
            var d = NL3Decoder.RealTimeDecoder("#RAD1:4.01#RAD2:12.50#RAD3:0.00#RAD4:19.99#RPIN1:1024#RPIN2:77#RDIN1:1#RDIN2:0#");

            Assert.Equal(new[] { "4.01", "12.50", "0.00", "19.99", "1024", "77", "1", "0" }, d);
        }

        [Fact]
        public void BluetoothGivesOneDeviceALineWithoutTheOk()
        {
            // Lines split on CR LF, and the blank line and the closing OK are dropped.
            var devices = NL3Decoder.BluetoothDecoder("NL3-0042 98:D3:31:F5:12:0A\r\nMETER-7 00:1A:7D:DA:71:13\r\n\r\nOK\r\n");

            Assert.Equal(new[] { "NL3-0042 98:D3:31:F5:12:0A", "METER-7 00:1A:7D:DA:71:13" }, devices);
        }

        [Fact]
        public void StatusIsFalseOnlyForARefusal()
        {
            // A reply holding SA:1 and OK counts as accepted, and one holding SA:ERROR as refused.
            Assert.True(NL3Decoder.StatusDecoder("#SA:1#OK#"));
            Assert.False(NL3Decoder.StatusDecoder("#SA:ERROR#"));
        }

        [Fact]
        public void AMissingKeyGivesAnEmptyItem()
        {
            // Only NEX is present, so its item is filled and the rest come back empty. This
            // includes STA's flags, which come back empty rather than False.
            var d = NL3Decoder._75Decoder2("#NEX:2#");

            Assert.Equal("2", d.Item3);
            Assert.Equal(("", "", ""), (d.Item7, d.Item14, d.Item20));
            // A reply without ST and TM gives two empty strings, and one without any RAD, RPIN or
            // RDIN key gives eight.
            Assert.Equal(("", ""), NL3Decoder.QueryDecoder("#BAT:3.6#"));
            Assert.Equal(new[] { "", "", "", "", "", "", "", "" }, NL3Decoder.RealTimeDecoder("#ST:12345678901234567890#SA:1#"));
        }
    }
}
