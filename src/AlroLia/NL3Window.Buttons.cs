/*
 * Handles the window's button clicks by turning each setting or query control into one text
 * command and passing it to NL3Communication. Each handler sends at most one command per click.
 * Handlers that write settings first set a flag, usually ParameterChange, and query or read
 * handlers set QueryStatus, DecodeStatus or BluetoothStatus instead; the flag is set before the
 * send. Typed values are checked for emptiness and then with IsNumeric or a digit-count validator,
 * and a failed check shows a message box and sends nothing. Dropdown choices are mapped from
 * SelectedIndex to fixed digit codes, and the value is framed between a prefix such as "JXSMDZ#",
 * "SDXZST#" or "PPPPPP#" and a closing "#".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Timers;

using System.IO.Ports;

using Microsoft.Win32;



using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Data.SQLite;
using System.Collections.ObjectModel;           //For Observable Collection


namespace AlroLia
{
    /// <summary>
    /// NL3Window.xaml 的交互逻辑
    /// </summary>
    public partial class NL3Window
    {
        //Only sends partial parameters
        void BSaveCBP02Channel_Click(object sender, RoutedEventArgs e)
        {
            // ParameterChange is set to 1 ahead of the send, the same step most save handlers here
            // take; the retention-period handler sets SpecialParameterChange instead.
            ParameterChange = 1;
            string CBP02Send = string.Empty;

            // The seven dropdown entries map by index to two-digit codes "00" through "06", so
            // index 4 sends "04". A SelectedIndex outside 0–6, such as -1 when nothing is
            // selected, matches no case and leaves the code empty, so the frame goes out as
            // "JXSMDZ#INP2:#".
            switch (CBP02Channel.SelectedIndex)
            {
                case 0:
                    CBP02Send = "00";
                    break;
                case 1:
                    CBP02Send = "01";
                    break;
                case 2:
                    CBP02Send = "02";
                    break;
                case 3:
                    CBP02Send = "03";
                    break;
                case 4:
                    CBP02Send = "04";
                    break;
                case 5:
                    CBP02Send = "05";
                    break;
                case 6:
                    CBP02Send = "06";
                    break;
            }

            NL3Communication("JXSMDZ#INP2:" + CBP02Send + "#");
        }

        /// <summary>
        /// Uses the same index-to-code mapping as the INP2 handler above, but reads CBP03Channel
        /// and writes key INP3; the two handlers differ only in the control read and the key.
        /// </summary>
        private void BSaveCBP03Channel_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CBP03Send = string.Empty;

            switch (CBP03Channel.SelectedIndex)
            {
                case 0:
                    CBP03Send = "00";
                    break;
                case 1:
                    CBP03Send = "01";
                    break;
                case 2:
                    CBP03Send = "02";
                    break;
                case 3:
                    CBP03Send = "03";
                    break;
                case 4:
                    CBP03Send = "04";
                    break;
                case 5:
                    CBP03Send = "05";
                    break;
                case 6:
                    CBP03Send = "06";
                    break;
            }

            NL3Communication("JXSMDZ#INP3:" + CBP03Send + "#");
        }

        void BSaveAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Validation runs in two stages: all four boxes must be non-empty first, then all four
            // must pass IsNumeric. The first failing stage picks the single message box shown, and
            // nothing is sent.
            if (TBAlarmLimit1.Text != "" && TBAlarmLimit2.Text != "" && TBAlarmUpperLimit.Text != "" && TBAlarmLowerLimit.Text != "")
            {
                if (IsNumeric(TBAlarmLimit1.Text) && IsNumeric(TBAlarmLimit2.Text) && IsNumeric(TBAlarmUpperLimit.Text) && IsNumeric(TBAlarmLowerLimit.Text))
                {
                    ParameterChange = 1;
                    string CBAlarmSend = string.Empty;

                    // The enable dropdown has three entries mapped to single digits "0", "1" and
                    // "2", unlike the two-digit channel codes. With no selection the first field
                    // of the frame is empty.
                    switch (CBAlarmEnable.SelectedIndex)
                    {
                        case 0:
                            CBAlarmSend = "0";
                            break;
                        case 1:
                            CBAlarmSend = "1";
                            break;
                        case 2:
                            CBAlarmSend = "2";
                            break;
                    }

                    // Fields are joined with commas in the order enable, limit 1, limit 2, upper,
                    // lower, each exactly as typed. Enable index 1 with boxes "10", "20", "90",
                    // "5" gives "JXSMDZ#ADBJ1:1,10,20,90,5#".
                    NL3Communication("JXSMDZ#ADBJ1:" + CBAlarmSend + "," + TBAlarmLimit1.Text + "," + TBAlarmLimit2.Text + "," + TBAlarmUpperLimit.Text + "," + TBAlarmLowerLimit.Text + "#");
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

        /// <summary>
        /// One-box form of the same check-then-send pattern. Empty text shows "Empty Input", text
        /// failing IsNumeric shows the numeric prompt, and otherwise the text goes into the BJTMH
        /// frame unchanged.
        /// </summary>
        void BSaveAlarmInterval_Click(object sender, RoutedEventArgs e)
        {
            if (TBAlarmInterval.Text != "")
            {
                if (IsNumeric(TBAlarmInterval.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#BJTMH:" + TBAlarmInterval.Text + "#");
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

        void BSaveAnalogChannel1_Click(object sender, RoutedEventArgs e)
        {
            // All three channel-1 boxes must be filled before any of them is tested with
            // IsNumeric, so one empty box reports "Empty Input" even if another holds letters.
            if (TBAnalogLengthLimit1.Text != "" && TBAnalogLowerLimit1.Text != "" && TBStartPoint1.Text != "")
            {
                if (IsNumeric(TBAnalogLengthLimit1.Text) && IsNumeric(TBAnalogLowerLimit1.Text) && IsNumeric(TBStartPoint1.Text))
                {
                    ParameterChange = 1;
                    // The three values are joined by commas in the order length limit, lower
                    // limit, start point. "100", "0", "4" gives "JXSMDZ#AIN1:100,0,4#".
                    NL3Communication("JXSMDZ#AIN1:" + TBAnalogLengthLimit1.Text + "," + TBAnalogLowerLimit1.Text + "," + TBStartPoint1.Text + "#");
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

        /// <summary>
        /// Mirrors the channel-1 handler with the channel-2 boxes and key AIN2, so a change to the
        /// frame layout has to be made in both.
        /// </summary>
        private void BSaveAnalogChannel2_Click(object sender, RoutedEventArgs e)
        {
            if (TBAnalogLengthLimit2.Text != "" && TBAnalogLowerLimit2.Text != "" && TBStartPoint2.Text != "")
            {
                if (IsNumeric(TBAnalogLengthLimit2.Text) && IsNumeric(TBAnalogLowerLimit2.Text) && IsNumeric(TBStartPoint2.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#AIN2:" + TBAnalogLengthLimit2.Text + "," + TBAnalogLowerLimit2.Text + "," + TBStartPoint2.Text + "#");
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

        /// <summary>
        /// The coefficient text only has to pass IsNumeric and is then placed in the AXS1 frame as
        /// typed, so any formatting the check accepts is sent unchanged.
        /// </summary>
        private void BSaveCoeff1_Click(object sender, RoutedEventArgs e)
        {
            if (TBCoeff1.Text != "")
            {
                if (IsNumeric(TBCoeff1.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#AXS1:" + TBCoeff1.Text + "#");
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

        /// <summary>
        /// Same as the coefficient-1 handler but reads TBCoeff2 and writes key AXS2.
        /// </summary>
        private void BSaveCoeff2_Click(object sender, RoutedEventArgs e)
        {
            if (TBCoeff2.Text != "")
            {
                if (IsNumeric(TBCoeff2.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#AXS2:" + TBCoeff2.Text + "#");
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

        void BSavePulseCounting_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CBPulseCountingModeSend = string.Empty;

            // The three modes map to "0"–"2". With no selection the value is empty, giving
            // "JXSMDZ#MWAY:#".
            switch (CBPulseCountingMode.SelectedIndex)
            {
                case 0:
                    CBPulseCountingModeSend = "0";
                    break;
                case 1:
                    CBPulseCountingModeSend = "1";
                    break;
                case 2:
                    CBPulseCountingModeSend = "2";
                    break;
            }

            NL3Communication("JXSMDZ#MWAY:" + CBPulseCountingModeSend + "#");
        }

        void BSaveDIN1_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CBDIN1Send = string.Empty;

            // Two-state dropdown: index 0 or 1 becomes "0" or "1", and any other index leaves the
            // DI1 value empty.
            switch (CBDIN1.SelectedIndex)
            {
                case 0:
                    CBDIN1Send = "0";
                    break;
                case 1:
                    CBDIN1Send = "1";
                    break;
            }

            NL3Communication("JXSMDZ#DI1:" + CBDIN1Send + "#");
        }

        /// <summary>
        /// Same as the DIN1 handler but reads CBDIN2 and writes key DI2.
        /// </summary>
        void BSaveDIN2_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CBDIN2Send = string.Empty;

            switch (CBDIN2.SelectedIndex)
            {
                case 0:
                    CBDIN2Send = "0";
                    break;
                case 1:
                    CBDIN2Send = "1";
                    break;
            }

            NL3Communication("JXSMDZ#DI2:" + CBDIN2Send + "#");
        }

        /// <summary>
        /// Sends the input-1 value under key PDL01 after the same empty-then-numeric check used
        /// above.
        /// </summary>
        void BSavePIN1_Click(object sender, RoutedEventArgs e)
        {
            if (TBPIN1.Text != "")
            {
                if (IsNumeric(TBPIN1.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#PDL01:" + TBPIN1.Text + "#");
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

        /// <summary>
        /// Same as the PIN1 handler but reads TBPIN2 and writes key PDL02.
        /// </summary>
        void BSavePIN2_Click(object sender, RoutedEventArgs e)
        {
            if (TBPIN2.Text != "")
            {
                if (IsNumeric(TBPIN2.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#PDL02:" + TBPIN2.Text + "#");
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

        /// <summary>
        /// Sends the input-1 base value under key LP1. The empty check comes first, so IsNumeric is
        /// never called on empty text.
        /// </summary>
        void BSavePIN1Base_Click(object sender, RoutedEventArgs e)
        {
            if (TBPIN1Base.Text != "")
            {
                if (IsNumeric(TBPIN1Base.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#LP1:" + TBPIN1Base.Text + "#");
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

        /// <summary>
        /// Same as the PIN1 base handler but reads TBPIN2Base and writes key LP2.
        /// </summary>
        void BSavePIN2Base_Click(object sender, RoutedEventArgs e)
        {
            if (TBPIN2Base.Text != "")
            {
                if (IsNumeric(TBPIN2Base.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#LP2:" + TBPIN2Base.Text + "#");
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

        /// <summary>
        /// Both status buttons set QueryStatus to 1 before sending, while the history query sets it
        /// to 2. The flag therefore holds a different value for a status request than for a history
        /// request.
        /// </summary>
        void BManualQuery_Click(object sender, RoutedEventArgs e)
        {
            QueryStatus = 1;

            NL3Communication("PPPPPP#STATUS#");
        }


        /// <summary>
        /// Differs from the manual query only in the command word, STATUL instead of STATUS. Both
        /// use the PPPPPP prefix and leave ParameterChange untouched.
        /// </summary>
        void BQuery_Click(object sender, RoutedEventArgs e)
        {
            QueryStatus = 1;

            NL3Communication("PPPPPP#STATUL#");
        }

        //Query
        void BHistoryQuery_Click(object sender, RoutedEventArgs e)
        {
            // QueryStatus 2 marks a history request, unlike the value 1 set by the status and
            // ID-check buttons.
            QueryStatus = 2;

            // The six dropdown texts are appended straight after REDEEM with no separator and no
            // "#" between them, so each field's width decides where the next one starts. The
            // displayed texts are sent, not the selected indexes, and nothing is validated.
            NL3Communication("PPPPPP#REDEEM" + CBYearRead.Text + CBMonthRead.Text + CBDayRead.Text + CBHourRead.Text + CBMinuteRead.Text + CBNoData.Text + "#");
        }

        /// <summary>
        /// Only clears the query text box; no command is sent and no flag changes.
        /// </summary>
        void BClearQuery_Click(object sender, RoutedEventArgs e)
        {
            TBQuery.Text = string.Empty;
        }

        /// <summary>
        /// Sends the VAR request without setting any flag, as do the login button and both manual
        /// trigger buttons below.
        /// </summary>
        void B73CheckCommunication_Click(object sender, RoutedEventArgs e)
        {
            NL3Communication("PPPPPP#VAR#");
        }
        void B73ReadSystemPara_Click(object sender, RoutedEventArgs e)
        {
            // DecodeStatus is set to 1 before the CHEACK1 request, as it is for CHEACK2 and
            // CHEACK3. The CHEACK0 ID check sets QueryStatus instead, so the four read buttons do
            // not share one flag. The flag is set first so its value is already in place when
            // NL3Communication runs.
            DecodeStatus = 1;
            NL3Communication("PPPPPP#CHEACK1#");
        }
        void B73ManualLogin_Click(object sender, RoutedEventArgs e)
        {
            NL3Communication("PPPPPP#DENLU#");
        }
        /// <summary>
        /// The SENDA and SENDB handlers differ only in the command word, and neither touches a
        /// status flag.
        /// </summary>
        void B73ManualTrigger6_Click(object sender, RoutedEventArgs e)
        {
            NL3Communication("PPPPPP#SENDA#");
        }
        void B73ManualTrigger12_Click(object sender, RoutedEventArgs e)
        {
            NL3Communication("PPPPPP#SENDB#");
        }
        void B73ReadGPRSPara_Click(object sender, RoutedEventArgs e)
        {
            DecodeStatus = 1;
            NL3Communication("PPPPPP#CHEACK2#");
        }
        void B73ReadAnalogChannel_Click(object sender, RoutedEventArgs e)
        {
            DecodeStatus = 1;
            NL3Communication("PPPPPP#CHEACK3#");
        }
        void B73IDCheck_Click(object sender, RoutedEventArgs e)
        {
            QueryStatus = 1;
            NL3Communication("PPPPPP#CHEACK0#");
        }

        //Bluetooth Settings
        void B73BluetoothLookup1_Click(object sender, RoutedEventArgs e)
        {
            // BluetoothStatus is set to 1 before the lookup. This command uses an "AT:" form with
            // no "#" framing, unlike every other command in these handlers.
            BluetoothStatus = 1;
            NL3Communication("AT:DISC?");
        }

        void B73ResetSystemPara_Click(object sender, RoutedEventArgs e)
        {
            // Sends RESET as soon as the button is clicked; there is no input to check, but
            // ParameterChange is still set first.
            ParameterChange = 1;
            NL3Communication("JXSMDZ#RESET#");
        }

        void B73SaveSiteNumber_Click(object sender, RoutedEventArgs e)
        {
            // A failed check is signalled by throwing ArgumentException inside the try and
            // catching it just below, so the message box shows the text given at the throw. An
            // ArgumentException raised by IsValidTwentyDigitNumber or NL3Communication lands in
            // the same catch and shows its own message.
            try
            {
                if (IsValidTwentyDigitNumber(TB73SiteNumber.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#ST:" + TB73SiteNumber.Text + "#");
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

        /// <summary>
        /// Same throw-and-catch pattern as the twenty-digit handler, but checks the second
        /// site-number box with IsValidSixteenDigitNumber and writes key SB.
        /// </summary>
        void B73SaveSiteNumber1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsValidSixteenDigitNumber(TB73SiteNumber1.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#SB:" + TB73SiteNumber1.Text + "#");
                }
                else
                {
                    throw new ArgumentException("Please enter a 16 digits number as the site number");
                }
            }
            catch (ArgumentException b)
            {
                MessageBox.Show(b.Message, "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// No validation: the five dropdown texts are joined with no separators, and a fixed "00"
        /// is added after the minute text before the closing "#". The frame is built from exactly
        /// what the dropdowns display.
        /// </summary>
        void B73SaveDateTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            NL3Communication("JXSMDZ#TM:" + CB73Year.Text + CB73Month.Text + CB73Day.Text + CB73Hour.Text + CB73Minute.Text + "00" + "#");
        }

        void B73SaveDataRetentionPeriod_Click(object sender, RoutedEventArgs e)
        {
            // The only handler here that sets SpecialParameterChange rather than ParameterChange.
            SpecialParameterChange = 1;
            string CB73DataRetentionPeriodSend = string.Empty;

            // Two entries map to "0" and "1", so index 1 builds "JXSMDZ#SA:1#". With no selection
            // the SA value is empty.
            switch (CB73DataRetentionPeriod.SelectedIndex)
            {
                case 0:
                    CB73DataRetentionPeriodSend = "0";
                    break;
                case 1:
                    CB73DataRetentionPeriodSend = "1";
                    break;
            }

            // The command is built once into a local so the same string can be shown in TBSend2
            // and then sent. No other handler in this set writes its outgoing text to TBSend2.
            string retentionCommand = "JXSMDZ#SA:" + CB73DataRetentionPeriodSend + "#";
            TBSend2.Text = retentionCommand;

            NL3Communication(retentionCommand);
        }

        void B73SaveDcPowerSupplyDelay_Click(object sender, RoutedEventArgs e)
        {
            // The delay value goes through the usual empty-then-numeric check before it is placed
            // in the DY frame.
            if (TB73DcPowerSupplyDelay.Text != "")
            {
                if (IsNumeric(TB73DcPowerSupplyDelay.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#DY:" + TB73DcPowerSupplyDelay.Text + "#");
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

        void B73SaveStart_Click(object sender, RoutedEventArgs e)
        {
            // Both boxes must be non-empty and then numeric before the starting-time code is read,
            // so a bad box stops the handler before ParameterChange is set.
            if (TB73AcceptTime.Text != "" && TB73Group.Text != "")
            {
                if (IsNumeric(TB73AcceptTime.Text) && IsNumeric(TB73Group.Text))
                {
                    ParameterChange = 1;
                    string CB73StartingTimeSend = string.Empty;

                    // The six starting-time entries map to "00"–"05". That code, the accept time
                    // and the group are then concatenated with no separator.
                    switch (CB73StartingTime.SelectedIndex)
                    {
                        case 0:
                            CB73StartingTimeSend = "00";
                            break;
                        case 1:
                            CB73StartingTimeSend = "01";
                            break;
                        case 2:
                            CB73StartingTimeSend = "02";
                            break;
                        case 3:
                            CB73StartingTimeSend = "03";
                            break;
                        case 4:
                            CB73StartingTimeSend = "04";
                            break;
                        case 5:
                            CB73StartingTimeSend = "05";
                            break;
                    }

                    // Index 2 with accept time "30" and group "4" gives "JXSMDZ#STT:02304#".
                    NL3Communication("JXSMDZ#STT:" + CB73StartingTimeSend + TB73AcceptTime.Text + TB73Group.Text + "#");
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

        void B73SaveNetworkType_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CB73NetworkTypeSend = string.Empty;

            // The five network types map to single digits "0"–"4"; any other index sends an empty
            // NEX value.
            switch (CB73NetworkType.SelectedIndex)
            {
                case 0:
                    CB73NetworkTypeSend = "0";
                    break;
                case 1:
                    CB73NetworkTypeSend = "1";
                    break;
                case 2:
                    CB73NetworkTypeSend = "2";
                    break;
                case 3:
                    CB73NetworkTypeSend = "3";
                    break;
                case 4:
                    CB73NetworkTypeSend = "4";
                    break;
            }

            NL3Communication("JXSMDZ#NEX:" + CB73NetworkTypeSend + "#");
        }

        void B73SaveAPNEntry_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;

            // The free-text handlers for APN, user name, password and domain name reject only
            // empty text and do not check the content. The value is followed by "!" and then "#",
            // so "abc" gives "JXSMDZ#DNS:abc!#".
            if (TB73APNEntry.Text != "")
            {
                NL3Communication("JXSMDZ#DNS:" + TB73APNEntry.Text + "!#");
            }
            else
            {
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Same as the APN handler but reads TB73Username2 and writes key INA, with the same "!"
        /// before the closing "#".
        /// </summary>
        void B73SaveUsername_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;

            if (TB73Username2.Text != "")
            {
                NL3Communication("JXSMDZ#INA:" + TB73Username2.Text + "!#");
            }
            else
            {
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }


        /// <summary>
        /// Same as the APN handler but reads TB73Password2 and writes key IWD.
        /// </summary>
        void B73SavePassword_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;

            if (TB73Password2.Text != "")
            {
                NL3Communication("JXSMDZ#IWD:" + TB73Password2.Text + "!#");
            }
            else
            {
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Same as the APN handler but reads TB73DomainName and writes key IY1.
        /// </summary>
        void B73SaveDomainName_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;

            if (TB73DomainName.Text != "")
            {
                NL3Communication("JXSMDZ#IY1:" + TB73DomainName.Text + "!#");
            }
            else
            {
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void B73SaveIPAddress_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsValidThreeDigitNumber(TB73IP1.Text) && IsValidThreeDigitNumber(TB73IP2.Text) && IsValidThreeDigitNumber(TB73IP3.Text) && IsValidThreeDigitNumber(TB73IP4.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#IP1:" + TB73IP1.Text + "." + TB73IP2.Text + "." + TB73IP3.Text + "." + TB73IP4.Text + "#");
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

        /// <summary>
        /// The port text must pass IsValidFiveDigitNumber before it goes into the IH1 frame; a
        /// failure uses the same throw-and-catch message path as the site number.
        /// </summary>
        void B73SavePortNumber_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (IsValidFiveDigitNumber(TB73PortNumber.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#IH1:" + TB73PortNumber.Text + "#");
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

        /// <summary>
        /// Sends the heartbeat cycle under key IT1 after the empty-then-numeric check.
        /// </summary>
        void B73SaveHeartPackCycle_Click(object sender, RoutedEventArgs e)
        {
            if (TB73HeartPackCycle.Text != "")
            {
                if (IsNumeric(TB73HeartPackCycle.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#IT1:" + TB73HeartPackCycle.Text + "#");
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

        /// <summary>
        /// Sends the redraw cycle under key IR1 after the empty-then-numeric check.
        /// </summary>
        void B73SaveRedrawCycle_Click(object sender, RoutedEventArgs e)
        {
            if (TB73RedrawCycle.Text != "")
            {
                if (IsNumeric(TB73RedrawCycle.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#IR1:" + TB73RedrawCycle.Text + "#");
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

        void B73SaveTCP_UDP_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CB73TCP_UDPSend = string.Empty;

            // The two protocol entries map to "0" and "1"; with no selection the IU1 value is
            // empty.
            switch (CB73TCP_UDP.SelectedIndex)
            {
                case 0:
                    CB73TCP_UDPSend = "0";
                    break;
                case 1:
                    CB73TCP_UDPSend = "1";
                    break;
            }

            NL3Communication("JXSMDZ#IU1:" + CB73TCP_UDPSend + "#");
        }

        void B73SaveGPRSEnable_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CB73GPRSEnableSend = string.Empty;

            // The two enable entries map to "0" and "1"; with no selection the IC1 value is empty.
            switch (CB73GPRSEnable.SelectedIndex)
            {
                case 0:
                    CB73GPRSEnableSend = "0";
                    break;
                case 1:
                    CB73GPRSEnableSend = "1";
                    break;
            }

            NL3Communication("JXSMDZ#IC1:" + CB73GPRSEnableSend + "#");
        }

        /// <summary>
        /// Remote settings use the SDXZST prefix rather than JXSMDZ, while keeping the same
        /// "key:value#" layout.
        /// </summary>
        void B73SaveRemoteIPPort_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CB73RemoteIPSend = string.Empty;

            switch (CB73RemoteIP.SelectedIndex)
            {
                case 0:
                    CB73RemoteIPSend = "0";
                    break;
                case 1:
                    CB73RemoteIPSend = "1";
                    break;
            }

            string CB73RemotePortSend = string.Empty;

            switch (CB73RemotePort.SelectedIndex)
            {
                case 0:
                    CB73RemotePortSend = "0";
                    break;
                case 1:
                    CB73RemotePortSend = "1";
                    break;
            }

            // The two single-digit codes are joined with no separator, so IP index 1 and port
            // index 0 give "SDXZST#IPE:10#". An unselected dropdown contributes nothing, which
            // shortens the value to one digit or none.
            NL3Communication("SDXZST#IPE:" + CB73RemoteIPSend + CB73RemotePortSend + "#");
        }

        void B73SaveRemoteIP_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Builds the same dotted four-field value as the local IP handler, but under the
                // SDXZST prefix.
                if (IsValidThreeDigitNumber(TB73RemoteIP1.Text) && IsValidThreeDigitNumber(TB73RemoteIP2.Text) && IsValidThreeDigitNumber(TB73RemoteIP3.Text) && IsValidThreeDigitNumber(TB73RemoteIP4.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("SDXZST#IP1:" + TB73RemoteIP1.Text + "." + TB73RemoteIP2.Text + "." + TB73RemoteIP3.Text + "." + TB73RemoteIP4.Text + "#");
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

        void B73SaveRemotePort_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uses the same IH1 key as the local port handler; only the SDXZST prefix tells
                // the two frames apart.
                if (IsValidFiveDigitNumber(TB73RemotePort.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("SDXZST#IH1:" + TB73RemotePort.Text + "#");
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


        void B73ResetRemoteSettings_Click(object sender, RoutedEventArgs e)
        {
            // Sends RESTART under the SDXZST prefix; there is no input to check.
            ParameterChange = 1;
            NL3Communication("SDXZST#RESTART#");
        }

        /// <summary>
        /// The AD01–AD04 handlers share the seven-entry "00"–"06" mapping and differ only in the
        /// dropdown read and the key written.
        /// </summary>
        void B73SaveAD01Line_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CB73AD01LineSend = string.Empty;

            switch (CB73AD01Line.SelectedIndex)
            {
                case 0:
                    CB73AD01LineSend = "00";
                    break;
                case 1:
                    CB73AD01LineSend = "01";
                    break;
                case 2:
                    CB73AD01LineSend = "02";
                    break;
                case 3:
                    CB73AD01LineSend = "03";
                    break;
                case 4:
                    CB73AD01LineSend = "04";
                    break;
                case 5:
                    CB73AD01LineSend = "05";
                    break;
                case 6:
                    CB73AD01LineSend = "06";
                    break;

            }

            NL3Communication("JXSMDZ#AD01:" + CB73AD01LineSend + "#");
        }

        /// <summary>
        /// Same as the AD01 handler but reads CB73AD02Line and writes key AD02.
        /// </summary>
        void B73SaveAD02Line_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CB73AD02LineSend = string.Empty;

            switch (CB73AD02Line.SelectedIndex)
            {
                case 0:
                    CB73AD02LineSend = "00";
                    break;
                case 1:
                    CB73AD02LineSend = "01";
                    break;
                case 2:
                    CB73AD02LineSend = "02";
                    break;
                case 3:
                    CB73AD02LineSend = "03";
                    break;
                case 4:
                    CB73AD02LineSend = "04";
                    break;
                case 5:
                    CB73AD02LineSend = "05";
                    break;
                case 6:
                    CB73AD02LineSend = "06";
                    break;

            }

            NL3Communication("JXSMDZ#AD02:" + CB73AD02LineSend + "#");
        }

        /// <summary>
        /// Same as the AD01 handler but reads CB73AD03Line and writes key AD03.
        /// </summary>
        void B73SaveAD03Line_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CB73AD03LineSend = string.Empty;

            switch (CB73AD03Line.SelectedIndex)
            {
                case 0:
                    CB73AD03LineSend = "00";
                    break;
                case 1:
                    CB73AD03LineSend = "01";
                    break;
                case 2:
                    CB73AD03LineSend = "02";
                    break;
                case 3:
                    CB73AD03LineSend = "03";
                    break;
                case 4:
                    CB73AD03LineSend = "04";
                    break;
                case 5:
                    CB73AD03LineSend = "05";
                    break;
                case 6:
                    CB73AD03LineSend = "06";
                    break;

            }
            NL3Communication("JXSMDZ#AD03:" + CB73AD03LineSend + "#");
        }

        /// <summary>
        /// Same as the AD01 handler but reads CB73AD04Line and writes key AD04.
        /// </summary>
        void B73SaveAD04Line_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CB73AD04LineSend = string.Empty;

            switch (CB73AD04Line.SelectedIndex)
            {
                case 0:
                    CB73AD04LineSend = "00";
                    break;
                case 1:
                    CB73AD04LineSend = "01";
                    break;
                case 2:
                    CB73AD04LineSend = "02";
                    break;
                case 3:
                    CB73AD04LineSend = "03";
                    break;
                case 4:
                    CB73AD04LineSend = "04";
                    break;
                case 5:
                    CB73AD04LineSend = "05";
                    break;
                case 6:
                    CB73AD04LineSend = "06";
                    break;

            }
            NL3Communication("JXSMDZ#AD04:" + CB73AD04LineSend + "#");
        }

        /// <summary>
        /// Writes INP1 from CB73P01Channel. With the two handlers below it covers INP1–INP3 for
        /// this group of controls, while the CBP02 and CBP03 handlers at the top send INP2 and INP3
        /// from other dropdowns.
        /// </summary>
        void B73SaveCBP01Channel_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CB73P01ChannelSend = string.Empty;

            switch (CB73P01Channel.SelectedIndex)
            {
                case 0:
                    CB73P01ChannelSend = "00";
                    break;
                case 1:
                    CB73P01ChannelSend = "01";
                    break;
                case 2:
                    CB73P01ChannelSend = "02";
                    break;
                case 3:
                    CB73P01ChannelSend = "03";
                    break;
                case 4:
                    CB73P01ChannelSend = "04";
                    break;
                case 5:
                    CB73P01ChannelSend = "05";
                    break;
                case 6:
                    CB73P01ChannelSend = "06";
                    break;

            }

            NL3Communication("JXSMDZ#INP1:" + CB73P01ChannelSend + "#");
        }

        //Only sends partial parameters
        void B73SaveCBP02Channel_Click(object sender, RoutedEventArgs e)
        {
            // Sends the same INP2 key as BSaveCBP02Channel_Click, read from CB73P02Channel
            // instead.
            ParameterChange = 1;
            string CB73P02ChannelSend = string.Empty;

            switch (CB73P02Channel.SelectedIndex)
            {
                case 0:
                    CB73P02ChannelSend = "00";
                    break;
                case 1:
                    CB73P02ChannelSend = "01";
                    break;
                case 2:
                    CB73P02ChannelSend = "02";
                    break;
                case 3:
                    CB73P02ChannelSend = "03";
                    break;
                case 4:
                    CB73P02ChannelSend = "04";
                    break;
                case 5:
                    CB73P02ChannelSend = "05";
                    break;
                case 6:
                    CB73P02ChannelSend = "06";
                    break;
            }

            NL3Communication("JXSMDZ#INP2:" + CB73P02ChannelSend + "#");
        }

        void B73SaveCBP03Channel_Click(object sender, RoutedEventArgs e)
        {
            // Mirrors BSaveCBP03Channel_Click, writing INP3 from CB73P03Channel with the same
            // "00"–"06" mapping.
            ParameterChange = 1;
            string CB73P03ChannelSend = string.Empty;

            switch (CB73P03Channel.SelectedIndex)
            {
                case 0:
                    CB73P03ChannelSend = "00";
                    break;
                case 1:
                    CB73P03ChannelSend = "01";
                    break;
                case 2:
                    CB73P03ChannelSend = "02";
                    break;
                case 3:
                    CB73P03ChannelSend = "03";
                    break;
                case 4:
                    CB73P03ChannelSend = "04";
                    break;
                case 5:
                    CB73P03ChannelSend = "05";
                    break;
                case 6:
                    CB73P03ChannelSend = "06";
                    break;
            }

            NL3Communication("JXSMDZ#INP3:" + CB73P03ChannelSend + "#");

        }
    }
}
