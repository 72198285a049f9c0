using System.Collections.Generic;

namespace NL3ASCIIDecoder
{
    /// <summary>
    /// Decodes the NL3 logger's ASCII replies that NL3Window.NL3Communication gathers.
    ///
    /// A reply reports each setting as KEY:value between '#' marks, under the key that its set
    /// command uses, for example "#ST:12345678901234567890#TM:240115103000#SA:1#". A key that the
    /// reply lacks gives an empty string; a trailing '!' (the end mark of the free-text set
    /// commands) is not part of a value. Keys read:
    ///   ST  site number             SB  second site number       TM  date and time, YYMMDDhhmmss
    ///   SA  data retention          DY  DC power supply delay    STT start code,accept time,group
    ///   NEX network type            DNS APN entry                INA user name
    ///   IWD password                IY1 domain name              IP1 IP address, dotted
    ///   IH1 port number             IT1 heartbeat cycle          IR1 redraw cycle
    ///   IU1 TCP or UDP              IC1 GPRS enable              AD01-AD04 analog channel lines
    ///   AIN1, AIN2 length,lower,start                            AXS1, AXS2 coefficients
    ///   DI1, DI2 digital inputs     INP1-INP3 pulse channels     ADBJ1 mode,limit1,limit2,upper,lower
    ///   BJTMH alarm interval        MWAY pulse counting mode     PDL01, PDL02 pulse equivalents
    ///   LP1, LP2 pulse bases
    /// Values with no set command of their own:
    ///   CYC IP1 centre send cycle,data format,data duplication (set together by the 75' page)
    ///   H13 13 hours                STA five GPRS status flags, 0 or 1
    ///   CSQ GSM strength            CON connection method        BAT battery voltage
    ///   IMEI, IMSI, CCID modem identities                        SIP1, SIH1 remote IP and port
    ///   Real-time data: RAD1-RAD4 analog channels, RPIN1, RPIN2 pulse totals, RDIN1, RDIN2
    ///   switch states
    /// A reply that reports a refusal carries ERROR. The AT:DISC? reply is not in this form: it
    /// gives one Bluetooth device a line and ends with OK.
    /// </summary>
    public static class NL3Decoder
    {
        private static Dictionary<string, string> Fields(string reply)
        {
            var fields = new Dictionary<string, string>();
            foreach (string part in reply.Split('#'))
            {
                int colon = part.IndexOf(':');
                if (colon <= 0)
                    continue;
                string key = part.Substring(0, colon).Trim();
                if (!fields.ContainsKey(key))
                    fields[key] = part.Substring(colon + 1).Trim().TrimEnd('!');
            }
            return fields;
        }

        private static string Get(Dictionary<string, string> fields, string key)
        {
            return fields.TryGetValue(key, out string value) ? value : string.Empty;
        }

        /// <summary>The comma-separated part at index, or an empty string.</summary>
        private static string Part(Dictionary<string, string> fields, string key, int index)
        {
            string[] parts = Get(fields, key).Split(',');
            return index < parts.Length ? parts[index].Trim() : string.Empty;
        }

        /// <summary>The two characters at index of TM (YYMMDDhhmmss), or an empty string.</summary>
        private static string Time(Dictionary<string, string> fields, int index)
        {
            string time = Get(fields, "TM");
            return time.Length >= index + 2 ? time.Substring(index, 2) : string.Empty;
        }

        /// <summary>"True" or "False" for flag index of STA, or an empty string.</summary>
        private static string Flag(Dictionary<string, string> fields, int index)
        {
            string flags = Get(fields, "STA");
            return index < flags.Length ? (flags[index] == '1').ToString() : string.Empty;
        }

        /// <summary>False only when the reply reports a refusal.</summary>
        public static bool StatusDecoder(string reply)
        {
            return !reply.Contains("ERROR");
        }

        /// <summary>75' CHEACK1: SB, ST, year, month, day, hour, minute, second, SA, the three
        /// CYC parts, H13, DY.</summary>
        public static (string, string, string, string, string, string, string, string, string, string, string, string, string, string) _75Decoder1(string reply)
        {
            var f = Fields(reply);
            return (Get(f, "SB"), Get(f, "ST"), Time(f, 0), Time(f, 2), Time(f, 4), Time(f, 6), Time(f, 8), Time(f, 10),
                Get(f, "SA"), Part(f, "CYC", 0), Part(f, "CYC", 1), Part(f, "CYC", 2), Get(f, "H13"), Get(f, "DY"));
        }

        /// <summary>75' CHEACK2: SIP1, SIH1, NEX, DNS, INA, IWD, IP1, IY1, IH1, IT1, IR1, IU1,
        /// IC1, the five STA flags, CSQ, CON.</summary>
        public static (string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string) _75Decoder2(string reply)
        {
            var f = Fields(reply);
            return (Get(f, "SIP1"), Get(f, "SIH1"), Get(f, "NEX"), Get(f, "DNS"), Get(f, "INA"), Get(f, "IWD"), Get(f, "IP1"),
                Get(f, "IY1"), Get(f, "IH1"), Get(f, "IT1"), Get(f, "IR1"), Get(f, "IU1"), Get(f, "IC1"),
                Flag(f, 0), Flag(f, 1), Flag(f, 2), Flag(f, 3), Flag(f, 4), Get(f, "CSQ"), Get(f, "CON"));
        }

        /// <summary>CHEACK3 of both protocols: LP1, LP2, AD01-AD04, AIN1 parts, AXS1, AIN2 parts,
        /// AXS2, DI1, DI2, INP1, INP2, INP3, ADBJ1 parts, BJTMH, MWAY, PDL01, PDL02.</summary>
        public static (string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string) Decoder3(string reply)
        {
            var f = Fields(reply);
            return (Get(f, "LP1"), Get(f, "LP2"), Get(f, "AD01"), Get(f, "AD02"), Get(f, "AD03"), Get(f, "AD04"),
                Part(f, "AIN1", 0), Part(f, "AIN1", 1), Part(f, "AIN1", 2), Get(f, "AXS1"),
                Part(f, "AIN2", 0), Part(f, "AIN2", 1), Part(f, "AIN2", 2), Get(f, "AXS2"),
                Get(f, "DI1"), Get(f, "DI2"), Get(f, "INP1"), Get(f, "INP2"), Get(f, "INP3"),
                Part(f, "ADBJ1", 0), Part(f, "ADBJ1", 1), Part(f, "ADBJ1", 2), Part(f, "ADBJ1", 3), Part(f, "ADBJ1", 4),
                Get(f, "BJTMH"), Get(f, "MWAY"), Get(f, "PDL01"), Get(f, "PDL02"));
        }

        /// <summary>73' CHEACK1: ST, SB, the three STT parts, year, month, day, hour, minute, SA,
        /// DY.</summary>
        public static (string, string, string, string, string, string, string, string, string, string, string, string) _73Decoder1(string reply)
        {
            var f = Fields(reply);
            return (Get(f, "ST"), Get(f, "SB"), Part(f, "STT", 0), Part(f, "STT", 1), Part(f, "STT", 2),
                Time(f, 0), Time(f, 2), Time(f, 4), Time(f, 6), Time(f, 8), Get(f, "SA"), Get(f, "DY"));
        }

        /// <summary>73' CHEACK2: IY1, NEX, DNS, INA, IWD, IP1, IH1, IT1, IR1, IU1, IC1, the five
        /// STA flags, CSQ, CON, IMEI, IMSI, CCID, SIP1, SIH1.</summary>
        public static (string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string, string) _73Decoder2(string reply)
        {
            var f = Fields(reply);
            return (Get(f, "IY1"), Get(f, "NEX"), Get(f, "DNS"), Get(f, "INA"), Get(f, "IWD"), Get(f, "IP1"), Get(f, "IH1"),
                Get(f, "IT1"), Get(f, "IR1"), Get(f, "IU1"), Get(f, "IC1"),
                Flag(f, 0), Flag(f, 1), Flag(f, 2), Flag(f, 3), Flag(f, 4), Get(f, "CSQ"), Get(f, "CON"),
                Get(f, "IMEI"), Get(f, "IMSI"), Get(f, "CCID"), Get(f, "SIP1"), Get(f, "SIH1"));
        }

        /// <summary>75' STATUS: site number, date and time, battery voltage.</summary>
        public static (string, string, string) _75ManualQueryDecoder(string reply)
        {
            var f = Fields(reply);
            return (Get(f, "ST"), DateAndTime(f), Get(f, "BAT"));
        }

        /// <summary>73' STATUS: site number, date and time, battery voltage.</summary>
        public static (string, string, string) _73ManualQueryDecoder(string reply)
        {
            return _75ManualQueryDecoder(reply);
        }

        /// <summary>STATUL of both protocols: site number, date and time.</summary>
        public static (string, string) QueryDecoder(string reply)
        {
            var f = Fields(reply);
            return (Get(f, "ST"), DateAndTime(f));
        }

        /// <summary>Real-time values of both protocols: RAD1-RAD4, RPIN1, RPIN2, RDIN1, RDIN2.</summary>
        public static string[] RealTimeDecoder(string reply)
        {
            var f = Fields(reply);
            return new[] { Get(f, "RAD1"), Get(f, "RAD2"), Get(f, "RAD3"), Get(f, "RAD4"),
                Get(f, "RPIN1"), Get(f, "RPIN2"), Get(f, "RDIN1"), Get(f, "RDIN2") };
        }

        /// <summary>AT:DISC? of both protocols: each non-empty line other than OK is one device.</summary>
        public static List<string> BluetoothDecoder(string reply)
        {
            var devices = new List<string>();
            foreach (string line in reply.Split('\r', '\n'))
            {
                string device = line.Trim();
                if (device != string.Empty && device != "OK")
                    devices.Add(device);
            }
            return devices;
        }

        /// <summary>TM shown as YY-MM-DD hh:mm:ss, or as it came when it is not twelve digits.</summary>
        private static string DateAndTime(Dictionary<string, string> fields)
        {
            string time = Get(fields, "TM");
            return time.Length == 12
                ? $"{Time(fields, 0)}-{Time(fields, 2)}-{Time(fields, 4)} {Time(fields, 6)}:{Time(fields, 8)}:{Time(fields, 10)}"
                : time;
        }
    }
}
