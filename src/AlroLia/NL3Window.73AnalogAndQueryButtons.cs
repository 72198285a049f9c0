/*
 * Click handlers that turn values typed or picked on the analog, alarm, pulse and digital-input
 * controls into command strings, and pass each one to NL3Communication. Each save handler checks
 * its text boxes first: an empty box shows "Empty Input", a failed IsNumeric check shows "Enter a
 * Numeric Value", and in either case nothing is sent. When the checks pass, it sets
 * ParameterChange to 1 and then sends a "JXSMDZ#" command whose fields are the raw box texts
 * joined by commas and closed with "#". The query handlers instead set QueryStatus to 1 or 2 and
 * send a "PPPPPP#" command. One handler only clears the query text box.
 */
using System.IO.Ports;
using System.Windows;
using System.Windows.Threading;

namespace AlroLia
{
    public partial class NL3Window : Window
    {
        //
        // Save Buttons and its functions..
        // 

        private void B73SaveAlarm_Click(object sender, RoutedEventArgs e)
        {
            // All four boxes must be non-empty before any numeric check runs, so one blank box
            // gives "Empty Input" even if another box holds text that is not a number.
            if ((TB73AlarmLimit1.Text != "") && (TB73AlarmLimit2.Text != "") && (TB73AlarmUpperLimit.Text != "") && (TB73AlarmLowerLimit.Text != ""))
            {
                // IsNumeric is applied to each box separately, and the first failure stops the
                // chain through short-circuit evaluation, so a single bad value blocks the whole
                // send.
                if ((IsNumeric(TB73AlarmLimit1.Text)) && (IsNumeric(TB73AlarmLimit2.Text)) && (IsNumeric(TB73AlarmUpperLimit.Text))
                    && (IsNumeric(TB73AlarmLowerLimit.Text)))
                {
                    // The flag is set before the command goes out, so NL3Communication already
                    // sees it when it runs; a rejected input never reaches this line and leaves
                    // the flag as it was.
                    ParameterChange = 1;
                    string CB73AlarmSend = string.Empty;
                    // The selected index maps straight to the same digit. With no selection (index
                    // -1), CB73AlarmSend stays empty and the first field is sent blank.
                    switch (CB73AlarmEnable.SelectedIndex)
                    {
                        case 0:
                            CB73AlarmSend = "0";
                            break;
                        case 1:
                            CB73AlarmSend = "1";
                            break;
                        case 2:
                            CB73AlarmSend = "2";
                            break;
                    }
                    // Box texts go out exactly as typed, with no trimming or reformatting. For
                    // example, enable index 1 with limits 10, 20, 80 and 5 produces
                    // "JXSMDZ#ADBJ1:1,10,20,80,5#".
                    NL3Communication("JXSMDZ#ADBJ1:" + CB73AlarmSend + "," + TB73AlarmLimit1.Text + "," + TB73AlarmLimit2.Text + "," + TB73AlarmUpperLimit.Text + "," + TB73AlarmLowerLimit.Text + "#");
                }
                else
                    MessageBox.Show("Enter a Numeric Value", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
        }
        private void B73SaveAlarmInterval_Click(object sender, RoutedEventArgs e)
        {
            // A single-value command follows the same order as the alarm save: first the empty
            // check, then the numeric check, then the flag, then the send.
            if (TB73AlarmInterval.Text != "")
            {
                if (IsNumeric(TB73AlarmInterval.Text))
                {
                    ParameterChange = 1;
                    // With an interval of 30 the command is "JXSMDZ#BJTMH:30#".
                    NL3Communication("JXSMDZ#BJTMH:" + TB73AlarmInterval.Text + "#");
                }
                else
                    MessageBox.Show("Enter a Numeric Value", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
        }
        private void B73SaveAnalogChannel1_Click(object sender, RoutedEventArgs e)
        {
            // The channel 1 analog save needs all three of its boxes filled in. Their order in the
            // command is length limit, lower limit, then start point.
            if ((TB73AnalogLengthLimit1.Text != "") && (TB73AnalogLowerLimit1.Text != "") && (TB73StartPoint1.Text != ""))
            {
                if ((IsNumeric(TB73AnalogLengthLimit1.Text)) && (IsNumeric(TB73AnalogLowerLimit1.Text)) && (IsNumeric(TB73StartPoint1.Text)))
                {
                    ParameterChange = 1;
                    // For example, boxes holding 100, 0 and 4 produce "JXSMDZ#AIN1:100,0,4#".
                    NL3Communication("JXSMDZ#AIN1:" + TB73AnalogLengthLimit1.Text + "," + TB73AnalogLowerLimit1.Text + "," + TB73StartPoint1.Text + "#");
                }
                else
                    MessageBox.Show("Enter a Numeric Value", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
        }
        private void B73SaveAnalogChannel2_Click(object sender, RoutedEventArgs e)
        {
            // This is the same check as channel 1, applied to the boxes ending in 2, and the
            // result is sent under the AIN2 key.
            if ((TB73AnalogLengthLimit2.Text != "") && (TB73AnalogLowerLimit2.Text != "") && (TB73StartPoint2.Text != ""))
            {
                if ((IsNumeric(TB73AnalogLengthLimit2.Text)) && (IsNumeric(TB73AnalogLowerLimit2.Text)) && (IsNumeric(TB73StartPoint2.Text)))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#AIN2:" + TB73AnalogLengthLimit2.Text + "," + TB73AnalogLowerLimit2.Text + "," + TB73StartPoint2.Text + "#");
                }
                else
                    MessageBox.Show("Enter a Numeric Value", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
        }
        private void B73SaveCoeff1_Click(object sender, RoutedEventArgs e)
        {
            // The coefficient is sent exactly as typed, so a value such as 1.5 goes out as
            // "JXSMDZ#AXS1:1.5#" if IsNumeric accepts it.
            if (TB73Coeff1.Text != "")
            {
                if (IsNumeric(TB73Coeff1.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#AXS1:" + TB73Coeff1.Text + "#");
                }
                else
                    MessageBox.Show("Enter a Numeric Value", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
        }
        private void B73SaveCoeff2_Click(object sender, RoutedEventArgs e)
        {
            // This mirrors the channel 1 coefficient save, using the AXS2 key and the TB73Coeff2
            // box.
            if (TB73Coeff2.Text != "")
            {
                if (IsNumeric(TB73Coeff2.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#AXS2:" + TB73Coeff2.Text + "#");
                }
                else
                    MessageBox.Show("Enter a Numeric Value", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
        }
        private void B73SavePulseCounting_Click(object sender, RoutedEventArgs e)
        {
            // This handler has no input check, so the flag is set and a command is sent on every
            // click.
            ParameterChange = 1;
            string CB73PulseCountingModeSend = string.Empty;
            // Indexes 0 to 2 map to the same digit. With no selection, the value after "MWAY:" is
            // sent empty, giving "JXSMDZ#MWAY:#".
            switch (CB73PulseCountingMode.SelectedIndex)
            {
                case 0:
                    CB73PulseCountingModeSend = "0";
                    break;
                case 1:
                    CB73PulseCountingModeSend = "1";
                    break;
                case 2:
                    CB73PulseCountingModeSend = "2";
                    break;
            }
            NL3Communication("JXSMDZ#MWAY:" + CB73PulseCountingModeSend + "#");
        }
        private void B73SaveDIN1_Click(object sender, RoutedEventArgs e)
        {
            // Like the pulse-counting save, this sends on every click without any check on the
            // input.
            ParameterChange = 1;
            string CB73DIN1Send = string.Empty;
            // Only indexes 0 and 1 are mapped. Any other index, including -1 for no selection,
            // leaves the value empty and sends "JXSMDZ#DI1:#".
            switch (CB73DIN1.SelectedIndex)
            {
                case 0:
                    CB73DIN1Send = "0";
                    break;
                case 1:
                    CB73DIN1Send = "1";
                    break;
            }
            NL3Communication("JXSMDZ#DI1:" + CB73DIN1Send + "#");
        }
        private void B73SaveDIN2_Click(object sender, RoutedEventArgs e)
        {
            ParameterChange = 1;
            string CB73DIN2Send = string.Empty;
            // This uses the same two-way mapping as DIN1; an unmapped index sends "JXSMDZ#DI2:#".
            switch (CB73DIN2.SelectedIndex)
            {
                case 0:
                    CB73DIN2Send = "0";
                    break;
                case 1:
                    CB73DIN2Send = "1";
                    break;
            }
            NL3Communication("JXSMDZ#DI2:" + CB73DIN2Send + "#");
        }
        private void B73SavePIN1_Click(object sender, RoutedEventArgs e)
        {
            // The empty and numeric checks here match the other single-value saves, and the value
            // is sent under the PDL01 key.
            if (TB73PIN1.Text != "")
            {
                if (IsNumeric(TB73PIN1.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#PDL01:" + TB73PIN1.Text + "#");
                }
                else
                    MessageBox.Show("Enter a Numeric Value", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
        }
        private void B73SavePIN2_Click(object sender, RoutedEventArgs e)
        {
            // This follows the PIN1 pattern, using the PDL02 key and the TB73PIN2 box.
            if (TB73PIN2.Text != "")
            {
                if (IsNumeric(TB73PIN2.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#PDL02:" + TB73PIN2.Text + "#");
                }
                else
                    MessageBox.Show("Enter a Numeric Value", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
        }
        private void B73SavePIN1Base_Click(object sender, RoutedEventArgs e)
        {
            // The base value goes out under the LP1 key after the usual empty and numeric checks.
            if (TB73PIN1Base.Text != "")
            {
                if (IsNumeric(TB73PIN1Base.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#LP1:" + TB73PIN1Base.Text + "#");
                }
                else
                    MessageBox.Show("Enter a Numeric Value", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
        }
        private void B73SavePIN2Base_Click(object sender, RoutedEventArgs e)
        {
            // This is the same as the PIN1 base save, but for the TB73PIN2Base box and the LP2
            // key.
            if (TB73PIN2Base.Text != "")
            {
                if (IsNumeric(TB73PIN2Base.Text))
                {
                    ParameterChange = 1;
                    NL3Communication("JXSMDZ#LP2:" + TB73PIN2Base.Text + "#");
                }
                else
                    MessageBox.Show("Enter a Numeric Value", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                MessageBox.Show("Empty Input", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        //
        // Query Buttons and its functions..
        // 

        //Query -> To search new data from sensors
        private void B73ManualQuery_Click(object sender, RoutedEventArgs e)
        {
            // QueryStatus is set before the send, just as ParameterChange is for the saves. Both
            // this query and the next one use the value 1.
            QueryStatus = 1;
            NL3Communication("PPPPPP#STATUS#");
        }
        private void B73Query_Click(object sender, RoutedEventArgs e)
        {
            // The only difference from the manual query is the command text: "STATUL" here instead
            // of "STATUS".
            QueryStatus = 1;
            NL3Communication("PPPPPP#STATUL#");
        }
        private void B73HistoryQuery_Click(object sender, RoutedEventArgs e)
        {
            // The history query is the only handler that sets QueryStatus to 2.
            QueryStatus = 2;
            // The combo boxes' Text values are appended with no separators and no checks, in the
            // order year, month, day, hour, minute, then CB73NoData. Whatever each box shows runs
            // straight into the next one after "REDEEM".
            NL3Communication("PPPPPP#REDEEM" + CB73YearRead.Text + CB73MonthRead.Text + CB73DayRead.Text + CB73HourRead.Text +
                CB73MinuteRead.Text + CB73NoData.Text + "#");
        }
        private void B73ClearQuery_Click(object sender, RoutedEventArgs e)
        {
            // This touches only the local text box; it sends nothing and changes neither
            // QueryStatus nor ParameterChange.
            TB73Query.Text = string.Empty; //Clears Query textbox
        }
    }
}
