/*
 * Checks the user's entries and turns the window's 75' buttons into logger commands, each passed
 * to NL3Communication. Query buttons send PPPPPP-prefixed commands or the AT:DISC? query, some
 * after setting DecodeStatus or BluetoothStatus. Save and reset buttons build JXSMDZ or SDXZST
 * commands of the form prefix#KEY:value#, setting ParameterChange or SpecialParameterChange before
 * sending. A combo box value is taken either straight from the box's Text or from its
 * SelectedIndex mapped to a code, and both rely on InitialParameter having filled each box with
 * one item per code in index order. Typed entries are checked first with the Input Checks helpers,
 * and a failed check shows a message box and sends nothing.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace AlroLia
{
    public partial class NL3Window : Window
    {
        /// <summary>
        /// The logger's reply as DataReceivedHandler gathers it on the port's thread, read by
        /// NL3Communication and GetRealTime on the UI thread. Each use takes its lock.
        /// </summary>
        private static StringBuilder receivedText = new StringBuilder();

        #region Input Checks

        /// <summary>
        /// Accepts what double.TryParse takes under NumberStyles.Float with the invariant culture:
        /// optional surrounding spaces, a sign, a '.' decimal point and an exponent. So "-2", "1.5"
        /// and "1e3" pass, while "1,5" and "" fail. The parse is used only for the check; callers
        /// send the text as typed.
        /// </summary>
        private static bool IsNumeric(string text)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out _);
        }

        private static bool IsValidDigits(string text, int count)
        {
            // Builds a pattern such as ^[0-9]{5}$ for count 5, so the whole text must be exactly
            // that many ASCII digits: "08080" passes, while "8080" and "080800" fail. Only the
            // form is checked, so any three digits from 000 to 999 pass as an address field.
            return Regex.IsMatch(text, "^[0-9]{" + count + "}$");
        }

        /// <summary>
        /// The lengths the save handlers require: three digits for each dotted address field, five
        /// for a port and twenty for the site number.
        /// </summary>
        private static bool IsValidThreeDigitNumber(string text) => IsValidDigits(text, 3);
        private static bool IsValidFiveDigitNumber(string text) => IsValidDigits(text, 5);
        private static bool IsValidSixteenDigitNumber(string text) => IsValidDigits(text, 16);
        private static bool IsValidTwentyDigitNumber(string text) => IsValidDigits(text, 20);

        #endregion

        #region Initial Parameter

        /// <summary>
        /// Each combo box whose SelectedIndex a Save handler maps to a code holds one item per code,
        /// in index order, so a decoded code put into its Text selects the matching item. The date
        /// and time boxes hold two-digit values, and the history record count boxes 01 to 99.
        /// </summary>
        private void InitialParameter()
        {
            // A box gets last - first + 1 items, so each of these boxes holds "0" and "1". Their
            // Save handlers map SelectedIndex 0 and 1 to those same codes, or send the Text, which
            // is the code itself.
            AddCodes("0", 0, 1, CBDIN1, CBDIN2, CBDataRetentionPeriod, CBTCP_UDP, CBGPRSEnable, CBRemoteIP, CBRemotePort,
                CBDataFormat, CBDataDuplication, CB13Hours, CB73DIN1, CB73DIN2, CB73DataRetentionPeriod, CB73TCP_UDP,
                CB73GPRSEnable, CB73RemoteIP, CB73RemotePort, CBConnectionMethod, CB73ConnectionMethod);
            AddCodes("0", 0, 2, CBAlarmEnable, CBPulseCountingMode, CB73AlarmEnable, CB73PulseCountingMode);
            // Five items, "0" to "4", one for each case of BSaveNetworkType_Click.
            AddCodes("0", 0, 4, CBNetworkType, CB73NetworkType);
            AddCodes("0", 0, 5, CBIP1Center);
            AddCodes("00", 0, 5, CB73StartingTime);
            // Seven two-digit items, "00" to "06", one for each case of the AD line and P channel
            // handlers, which send the selected index in the same two-digit form.
            AddCodes("00", 0, 6, CBAD01Line, CBAD02Line, CBAD03Line, CBAD04Line, CBP01Channel, CBP02Channel, CBP03Channel,
                CB73AD01Line, CB73AD02Line, CB73AD03Line, CB73AD04Line, CB73P01Channel, CB73P02Channel, CB73P03Channel);
            // Two-digit items keep every date and time piece at two characters, which
            // BSaveDateTime_Click relies on when it joins them without separators.
            AddCodes("00", 0, 99, CBYear, CB73Year, CBYearRead, CB73YearRead);
            // Boxes that start at 1 are offset by one: item 0 is "01", so SelectedIndex is the
            // code minus one, while Text still shows the code.
            AddCodes("00", 1, 99, CBNoData, CB73NoData);
            AddCodes("00", 1, 12, CBMonth, CB73Month, CBMonthRead, CB73MonthRead);
            AddCodes("00", 1, 31, CBDay, CB73Day, CBDayRead, CB73DayRead);
            AddCodes("00", 0, 23, CBHour, CB73Hour, CBHourRead, CB73HourRead);
            AddCodes("00", 0, 59, CBMinute, CB73Minute, CBMinuteRead, CB73MinuteRead);
        }

        /// <summary>
        /// For each box, appends the codes first to last in the given format: "0" gives 0, 1, 2,
        /// and "00" with 1 to 12 gives twelve items, "01" to "12". Items are added after whatever
        /// the box already holds, so a second call adds a second run after the first.
        /// </summary>
        private static void AddCodes(string format, int first, int last, params ComboBox[] boxes)
        {
            foreach (ComboBox box in boxes)
            {
                for (int code = first; code <= last; code++)
                {
                    box.Items.Add(code.ToString(format, CultureInfo.InvariantCulture));
                }
            }
        }

        #endregion

        #region 75' Buttons

        // The IP1 centre send cycle, data format and data duplication go out together, under the
        // key that the CHEACK1 reply carries them in (see NL3Decoder).
        void BSaveDataCycle_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            // With CBIP1Center on "2", data format "1" and duplication "0", this sends
            // JXSMDZ#CYC:2,1,0#. Each box's shown Text is sent as it is, so an empty box leaves an
            // empty slot between the commas.
            NL3Communication("JXSMDZ#CYC:" + CBIP1Center.Text + "," + CBDataFormat.Text + "," + CBDataDuplication.Text + "#");
        }

        void BSave13Hours_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            // The box's shown text, "0" or "1", is sent as the value.
            NL3Communication("JXSMDZ#H13:" + CB13Hours.Text + "#");
        }

        void BCheckCommunication_Click(object sender, RoutedEventArgs e)
        {
            // The only button in this region that sets no flag before sending.
            NL3Communication("PPPPPP#VAR#");
        }

        void BReadSystemPara_Click(object sender, RoutedEventArgs e)
        {
            // DecodeStatus is set before the call, so it is already 1 while NL3Communication
            // handles the CHEACK1 exchange. The CHEACK2 and CHEACK3 buttons below work the same
            // way.
            DecodeStatus = 1;
            NL3Communication("PPPPPP#CHEACK1#");
        }

        void BReadGPRSPara_Click(object sender, RoutedEventArgs e)
        {
            DecodeStatus = 1;
            NL3Communication("PPPPPP#CHEACK2#");
        }

        void BReadAnalogChannel_Click(object sender, RoutedEventArgs e)
        {
            DecodeStatus = 1;
            NL3Communication("PPPPPP#CHEACK3#");
        }

        void BBluetoothLookup_Click(object sender, RoutedEventArgs e)
        {
            // This exchange is marked by BluetoothStatus instead of DecodeStatus. The query has no
            // PPPPPP# prefix and no closing '#'.
            BluetoothStatus = 1;
            NL3Communication("AT:DISC?");
        }

        void BResetSystemPara_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            // RESET is sent under the JXSMDZ prefix, while RESTART below uses SDXZST, the prefix
            // the remote IP and port commands also use.
            NL3Communication("JXSMDZ#RESET#");
        }

        void BResetRemoteSettings_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            NL3Communication("SDXZST#RESTART#");
        }

        void BSaveSiteNumber_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The text must be exactly twenty digits. Otherwise an ArgumentException is
                // thrown, but it never leaves the method: it only carries the message to the catch
                // below, so nothing is sent and ParameterChange is left unchanged.
                if (IsValidTwentyDigitNumber(TBSiteNumber.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#ST:" + TBSiteNumber.Text + "#");
                }
                else
                {
                    throw new ArgumentException("Please enter a 20 digits number as the site number");
                }
            }
            catch (ArgumentException b)
            {
                MessageBox.Show(b.Message, "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void BSaveDateTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            // Each piece is a two-digit item from InitialParameter: year, month, day, hour and
            // minute, then seconds fixed at 00, twelve digits in all. A box with nothing selected
            // adds nothing, which moves the later pieces left.
            NL3Communication("JXSMDZ#TM:" + CBYear.Text + CBMonth.Text + CBDay.Text + CBHour.Text + CBMinute.Text + "00" + "#");
        }

        void BSaveDataRetentionPeriod_Click(object sender, RoutedEventArgs e)
        {
            // The one handler here that sets SpecialParameterChange instead of ParameterChange.
            SpecialParameterChange = 1;
            string CBDataRetentionPeriodSend = string.Empty;
            // When nothing is chosen, SelectedIndex is -1 and matches no case, so the value stays
            // empty and JXSMDZ#SA:# is sent. The other switch-based handlers behave the same way.
            switch (CBDataRetentionPeriod.SelectedIndex)
            {
                case 0:
                    CBDataRetentionPeriodSend = "0";
                    break;
                case 1:
                    CBDataRetentionPeriodSend = "1";
                    break;
            }
            NL3Communication("JXSMDZ#SA:" + CBDataRetentionPeriodSend + "#");
        }

        void BSaveDcPowerSupplyDelay_Click(object sender, RoutedEventArgs e)
        {
            // Empty text and non-numeric text get separate messages. Text made only of spaces is
            // not empty, so it goes on to IsNumeric and fails there.
            if (TBDcPowerSupplyDelay.Text != "")
            {
                if (IsNumeric(TBDcPowerSupplyDelay.Text))
                {
                    ParameterChange = 1;
                    // The text is sent as typed, so "5", " 5" and "5.0" all pass IsNumeric but
                    // send different commands.
                    NL3Communication("JXSMDZ#DY:" + TBDcPowerSupplyDelay.Text + "#");
                }
                else
                {
                    MessageBox.Show("Enter a Numeric Value", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            else
            {
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void BSaveNetworkType_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CBNetworkTypeSend = string.Empty;
            switch (CBNetworkType.SelectedIndex)
            {
                case 0:
                    CBNetworkTypeSend = "0";
                    break;
                case 1:
                    CBNetworkTypeSend = "1";
                    break;
                case 2:
                    CBNetworkTypeSend = "2";
                    break;
                case 3:
                    CBNetworkTypeSend = "3";
                    break;
                case 4:
                    CBNetworkTypeSend = "4";
                    break;
            }
            // The five cases only repeat the index as text, matching the items "0" to "4" that
            // InitialParameter put in the box.
            NL3Communication("JXSMDZ#NEX:" + CBNetworkTypeSend + "#");
        }

        void BSaveAPNEntry_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            if (TBAPNEntry.Text != "")
            {
                // String values end with '!' before the closing '#', unlike the numeric ones. Only
                // emptiness is checked, and the text is sent unchanged.
                NL3Communication("JXSMDZ#DNS:" + TBAPNEntry.Text + "!#");
            }
            else
            {
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void BSaveUsername1_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            if (TBUsername1.Text != "")
            {
                // Same '!#' ending and same empty check as the APN entry.
                NL3Communication("JXSMDZ#INA:" + TBUsername1.Text + "!#");
            }
            else
            {
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void BSavePassword1_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            if (TBPassword1.Text != "")
            {
                NL3Communication("JXSMDZ#IWD:" + TBPassword1.Text + "!#");
            }
            else
            {
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void BSaveDomainName_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            if (TBDomainName.Text != "")
            {
                // Same '!#' ending as the other text entries, under key IY1.
                NL3Communication("JXSMDZ#IY1:" + TBDomainName.Text + "!#");
            }
            else
            {
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void BSaveIPAddress_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Each of the four fields must be exactly three digits, so short values are typed
                // zero-padded: a field of 1 is entered as 001 and sent that way, with dots added
                // between the fields.
                if (IsValidThreeDigitNumber(TBIP1.Text) && IsValidThreeDigitNumber(TBIP2.Text) && IsValidThreeDigitNumber(TBIP3.Text) && IsValidThreeDigitNumber(TBIP4.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#IP1:" + TBIP1.Text + "." + TBIP2.Text + "." + TBIP3.Text + "." + TBIP4.Text + "#");
                }
                else
                {
                    throw new ArgumentException("Please enter a valid IP Address. 3 digits number each field");
                }
            }
            catch (ArgumentException b)
            {
                MessageBox.Show(b.Message, "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void BSavePortNumber_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Exactly five digits, so a port below 10000 needs leading zeros: 80 is typed as
                // 00080 and sent that way.
                if (IsValidFiveDigitNumber(TBPortNumber.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#IH1:" + TBPortNumber.Text + "#");
                }
                else
                {
                    throw new ArgumentException("Please enter a 5 digits number as the port number");
                }
            }
            catch (ArgumentException b)
            {
                MessageBox.Show(b.Message, "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void BSaveHeartPackCycle_Click(object sender, RoutedEventArgs e)
        {
            if (TBHeartPackCycle.Text != "")
            {
                if (IsNumeric(TBHeartPackCycle.Text))
                {
                    ParameterChange = 1;
                    // Same empty and numeric checks as the DC power supply delay, under key IT1.
                    NL3Communication("JXSMDZ#IT1:" + TBHeartPackCycle.Text + "#");
                }
                else
                {
                    MessageBox.Show("Enter a Numeric Value", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            else
            {
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void BSaveRedrawCycle_Click(object sender, RoutedEventArgs e)
        {
            if (TBRedrawCycle.Text != "")
            {
                if (IsNumeric(TBRedrawCycle.Text))
                {
                    ParameterChange = 1;
                    // Same checks again, under key IR1.
                    NL3Communication("JXSMDZ#IR1:" + TBRedrawCycle.Text + "#");
                }
                else
                {
                    MessageBox.Show("Enter a Numeric Value", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
            }
            else
            {
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void BSaveTCP_UDP_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CBTCP_UDPSend = string.Empty;
            switch (CBTCP_UDP.SelectedIndex)
            {
                case 0:
                    CBTCP_UDPSend = "0";
                    break;
                case 1:
                    CBTCP_UDPSend = "1";
                    break;
            }
            NL3Communication("JXSMDZ#IU1:" + CBTCP_UDPSend + "#");
        }

        void BSaveGPRSEnable_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CBGPRSEnableSend = string.Empty;
            switch (CBGPRSEnable.SelectedIndex)
            {
                case 0:
                    CBGPRSEnableSend = "0";
                    break;
                case 1:
                    CBGPRSEnableSend = "1";
                    break;
            }
            NL3Communication("JXSMDZ#IC1:" + CBGPRSEnableSend + "#");
        }

        void BSaveRemoteIPPort_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CBRemoteIPSend = string.Empty;
            switch (CBRemoteIP.SelectedIndex)
            {
                case 0:
                    CBRemoteIPSend = "0";
                    break;
                case 1:
                    CBRemoteIPSend = "1";
                    break;
            }
            string CBRemotePortSend = string.Empty;
            switch (CBRemotePort.SelectedIndex)
            {
                case 0:
                    CBRemotePortSend = "0";
                    break;
                case 1:
                    CBRemotePortSend = "1";
                    break;
            }
            // The two one-character codes are joined with no separator: remote IP on index 1 and
            // remote port on index 0 send SDXZST#IPE:10#.
            NL3Communication("SDXZST#IPE:" + CBRemoteIPSend + CBRemotePortSend + "#");
        }

        void BSaveRemoteIP_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsValidThreeDigitNumber(TBRemoteIP1.Text) && IsValidThreeDigitNumber(TBRemoteIP2.Text) && IsValidThreeDigitNumber(TBRemoteIP3.Text) && IsValidThreeDigitNumber(TBRemoteIP4.Text))
                {
                    ParameterChange = 1;
                    // Same three-digit check per field as the local address, but sent under SDXZST
                    // with key IP1.
                    NL3Communication("SDXZST#IP1:" + TBRemoteIP1.Text + "." + TBRemoteIP2.Text + "." + TBRemoteIP3.Text + "." + TBRemoteIP4.Text + "#");
                }
                else
                {
                    throw new ArgumentException("Please enter a valid IP Address. 3 digits number each field");
                }
            }
            catch (ArgumentException b)
            {
                MessageBox.Show(b.Message, "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void BSaveRemotePort_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsValidFiveDigitNumber(TBRemotePort.Text))
                {
                    ParameterChange = 1;
                    // Same five-digit rule as the local port, sent under SDXZST.
                    NL3Communication("SDXZST#IH1:" + TBRemotePort.Text + "#");
                }
                else
                {
                    throw new ArgumentException("Please enter a 5 digits number as the port number");
                }
            }
            catch (ArgumentException b)
            {
                MessageBox.Show(b.Message, "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void BSaveAD01Line_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CBAD01LineSend = string.Empty;
            // Index i maps to i as two digits, the same text that item i of the box shows. The
            // AD02 to AD04 and P01 channel handlers repeat this with their own keys.
            switch (CBAD01Line.SelectedIndex)
            {
                case 0:
                    CBAD01LineSend = "00";
                    break;
                case 1:
                    CBAD01LineSend = "01";
                    break;
                case 2:
                    CBAD01LineSend = "02";
                    break;
                case 3:
                    CBAD01LineSend = "03";
                    break;
                case 4:
                    CBAD01LineSend = "04";
                    break;
                case 5:
                    CBAD01LineSend = "05";
                    break;
                case 6:
                    CBAD01LineSend = "06";
                    break;
            }
            NL3Communication("JXSMDZ#AD01:" + CBAD01LineSend + "#");
        }

        void BSaveAD02Line_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CBAD02LineSend = string.Empty;
            switch (CBAD02Line.SelectedIndex)
            {
                case 0:
                    CBAD02LineSend = "00";
                    break;
                case 1:
                    CBAD02LineSend = "01";
                    break;
                case 2:
                    CBAD02LineSend = "02";
                    break;
                case 3:
                    CBAD02LineSend = "03";
                    break;
                case 4:
                    CBAD02LineSend = "04";
                    break;
                case 5:
                    CBAD02LineSend = "05";
                    break;
                case 6:
                    CBAD02LineSend = "06";
                    break;
            }
            NL3Communication("JXSMDZ#AD02:" + CBAD02LineSend + "#");
        }

        void BSaveAD03Line_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CBAD03LineSend = string.Empty;
            switch (CBAD03Line.SelectedIndex)
            {
                case 0:
                    CBAD03LineSend = "00";
                    break;
                case 1:
                    CBAD03LineSend = "01";
                    break;
                case 2:
                    CBAD03LineSend = "02";
                    break;
                case 3:
                    CBAD03LineSend = "03";
                    break;
                case 4:
                    CBAD03LineSend = "04";
                    break;
                case 5:
                    CBAD03LineSend = "05";
                    break;
                case 6:
                    CBAD03LineSend = "06";
                    break;
            }
            NL3Communication("JXSMDZ#AD03:" + CBAD03LineSend + "#");
        }

        void BSaveAD04Line_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CBAD04LineSend = string.Empty;
            switch (CBAD04Line.SelectedIndex)
            {
                case 0:
                    CBAD04LineSend = "00";
                    break;
                case 1:
                    CBAD04LineSend = "01";
                    break;
                case 2:
                    CBAD04LineSend = "02";
                    break;
                case 3:
                    CBAD04LineSend = "03";
                    break;
                case 4:
                    CBAD04LineSend = "04";
                    break;
                case 5:
                    CBAD04LineSend = "05";
                    break;
                case 6:
                    CBAD04LineSend = "06";
                    break;
            }
            NL3Communication("JXSMDZ#AD04:" + CBAD04LineSend + "#");
        }

        void BSaveCBP01Channel_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CBP01ChannelSend = string.Empty;
            switch (CBP01Channel.SelectedIndex)
            {
                case 0:
                    CBP01ChannelSend = "00";
                    break;
                case 1:
                    CBP01ChannelSend = "01";
                    break;
                case 2:
                    CBP01ChannelSend = "02";
                    break;
                case 3:
                    CBP01ChannelSend = "03";
                    break;
                case 4:
                    CBP01ChannelSend = "04";
                    break;
                case 5:
                    CBP01ChannelSend = "05";
                    break;
                case 6:
                    CBP01ChannelSend = "06";
                    break;
            }
            // The pulse channel is sent under key INP1.
            NL3Communication("JXSMDZ#INP1:" + CBP01ChannelSend + "#");
        }

        #endregion
    }
}
