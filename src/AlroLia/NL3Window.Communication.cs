/*
 * Sends one command string to the data logger over the serial port and turns the reply into
 * on-screen values for one of two protocol modes. NL3Communication empties the shared receivedText
 * buffer, writes the command as ASCII, and blocks for a wait chosen by the QueryStatus and
 * SpecialParameterChange flags. It then reads the buffer under the same lock. A non-empty reply is
 * checked by StatusDecoder and shown in a query or receive box. If the command matches one of the
 * known strings, the reply also goes to a decoder in NL3ASCIIDecoder.NL3Decoder, whose tuple items
 * fill that mode's controls. An empty reply shows one error message chosen by the status flags,
 * which callers set before the call and which the method resets afterward, except
 * SpecialParameterChange.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Windows;
using System.Windows.Controls;


namespace AlroLia
{
    /// <summary>
    /// Interaction logic for NL3Window.xaml
    /// </summary>
    public partial class NL3Window : Window
    {
        /// <summary>
        /// Sends one command to the logger, waits a fixed time, then shows and decodes whatever
        /// reply has gathered in receivedText. It sets control text directly, so it must run on
        /// the UI thread, and the window does not respond during the wait. The flags QueryStatus,
        /// SpecialParameterChange, DecodeStatus, ParameterChange and BluetoothStatus choose the
        /// wait and the error message, and all of them are cleared before a normal return.
        /// </summary>
        private void NL3Communication(string Message)
        {
            // Only four exception types are caught. Any other exception, such as
            // IndexOutOfRangeException from the address splits below, leaves the method. The flag
            // resets sit at the end of this try block, so any exception, caught or not, leaves the
            // flags as they were.
            try
            {
                // The buffer is emptied before sending so that the text read after the wait holds
                // only what arrived for this command. Locking on receivedText itself means other
                // code that uses the same lock can't interleave with the clear.
                lock (receivedText) receivedText.Clear();

                TBSend1.Text = "";
                // The command appears in the send box before it is written, so it stays visible
                // even if the write throws.
                TBSend1.Text = Message;

                // Encoding.ASCII maps each character to one byte and turns any non-ASCII character
                // into '?', so "PPPPPP#STATUS#" becomes 14 bytes.
                byte[] dataBuffer = Encoding.ASCII.GetBytes(Message);
                // If the write throws, control jumps straight to the matching catch below: there
                // is no wait, no decoding and no flag reset.
                port.Write(dataBuffer, 0, dataBuffer.Length);

                // The sleep is the only link to the reply, and nothing checks whether the reply is
                // complete, so whatever has arrived by the end of the wait is treated as the whole
                // reply. QueryStatus is tested before SpecialParameterChange, so a query with both
                // flags set gets the query wait.
                if (QueryStatus == 2)
                {
                    // Thread.Sleep blocks the calling thread for the full 11 seconds, even if the
                    // reply arrives sooner.
                    System.Threading.Thread.Sleep(11000);
                }

                else if (QueryStatus == 1)
                {
                    // A QueryStatus of 1 waits 7.5 seconds.
                    System.Threading.Thread.Sleep(7500);
                }
                else if (SpecialParameterChange ==1)
                {
                    // SpecialParameterChange is not reset by this method, so while it stays 1,
                    // every call without a query flag waits 4000 ms.
                    System.Threading.Thread.Sleep(4000);
                }
                else
                {
                    // Any other command waits 2.5 seconds.
                    System.Threading.Thread.Sleep(2500);
                }

                string reply;
                // Copying the text under the lock gives a fixed snapshot. Bytes that arrive after
                // this point are thrown away by the Clear at the start of the next call.
                lock (receivedText) reply = receivedText.ToString();


                // Only an exactly empty string counts as no reply. A reply of only whitespace or
                // line endings still goes through display and decoding.
                if (reply != "")
                {
                    // A failed status check only shows a message. It doesn't stop the same reply
                    // from being displayed and decoded below, so the user can see both the failure
                    // box and freshly filled fields.
                    if (!NL3ASCIIDecoder.NL3Decoder.StatusDecoder(reply))
                    {

                        MessageBox.Show("Parameter Change Failed", "Status", MessageBoxButton.OK, MessageBoxImage.Hand);

                    }




                    // ProtocolMode is compared as a string. A value other than "75" or "73"
                    // displays and decodes nothing, though the flags are still reset below.
                    if (ProtocolMode == "75")
                    {
                        // Query replies pile up in TBQuery across calls, while any other reply
                        // replaces TBReceive1. For example, two query replies A and then B leave
                        // the text "A\rB".
                        if (QueryStatus == 1 || QueryStatus == 2)
                        {
                            if (TBQuery.Text == String.Empty)
                            {
                                // The first reply is added with no separator, so the box never
                                // begins with a carriage return.
                                TBQuery.Text += reply;
                            }
                            else
                            {
                                TBQuery.Text += "\r" + reply;
                            }

                        }
                        else
                        {
                            // A non-query reply overwrites the box, so only the latest command's
                            // reply is shown.
                            TBReceive1.Text = reply;
                        }
                        



                        // Decoding depends on the exact command that was sent, not on the reply's
                        // content. A command that differs in any way from these literals, even
                        // only in letter case, falls to default.
                        switch (Message)
                        {
                            case "PPPPPP#CHEACK1#":
                                {
                                    // Tuple items map to controls by position. The item numbers
                                    // used here must match the order in which _75Decoder1 fills
                                    // its tuple, so a change on either side needs the same change
                                    // on the other.
                                    var DecodedDataBase1 = NL3ASCIIDecoder.NL3Decoder._75Decoder1(reply);

                                    TBSiteNumber.Text = DecodedDataBase1.Item2;
                                    CBYear.Text = DecodedDataBase1.Item3;
                                    CBMonth.Text = DecodedDataBase1.Item4;
                                    CBDay.Text = DecodedDataBase1.Item5;
                                    CBHour.Text = DecodedDataBase1.Item6;
                                    CBMinute.Text = DecodedDataBase1.Item7;
                                    CBDataRetentionPeriod.Text = DecodedDataBase1.Item9;
                                    CBIP1Center.Text = DecodedDataBase1.Item10;
                                    CBDataFormat.Text = DecodedDataBase1.Item11;
                                    CBDataDuplication.Text = DecodedDataBase1.Item12;
                                    CB13Hours.Text = DecodedDataBase1.Item13;
                                    TBDcPowerSupplyDelay.Text = DecodedDataBase1.Item14;

                                }
                                break;
                            case "PPPPPP#CHEACK2#":
                                {
                                    var DecodedDataBase2 = NL3ASCIIDecoder.NL3Decoder._75Decoder2(reply);
                                    
                                    CBNetworkType.Text = DecodedDataBase2.Item3;
                                    TBAPNEntry.Text = DecodedDataBase2.Item4;
                                    TBUsername1.Text = DecodedDataBase2.Item5;
                                    TBPassword1.Text = DecodedDataBase2.Item6;
                                    // The address is expected as four dot-separated parts. Fewer
                                    // than four throws IndexOutOfRangeException, which none of the
                                    // catch clauses handle, and any parts after the fourth are
                                    // ignored.
                                    string[] SplittedIP4 = DecodedDataBase2.Item7.Split('.');
                                    TBIP1.Text = SplittedIP4[0];
                                    TBIP2.Text = SplittedIP4[1];
                                    TBIP3.Text = SplittedIP4[2];
                                    TBIP4.Text = SplittedIP4[3];
                                    TBDomainName.Text = DecodedDataBase2.Item8;
                                    TBPortNumber.Text = DecodedDataBase2.Item9;
                                    TBHeartPackCycle.Text = DecodedDataBase2.Item10;
                                    TBRedrawCycle.Text = DecodedDataBase2.Item11;
                                    CBTCP_UDP.Text = DecodedDataBase2.Item12;
                                    CBGPRSEnable.Text = DecodedDataBase2.Item13;

                                    // Only the exact strings "False" and "True" set the checkbox.
                                    // Any other value, including a different letter case, leaves
                                    // its earlier state, and the same rule holds for the four
                                    // checkboxes below.
                                    if (DecodedDataBase2.Item14 == "False")
                                    {
                                        ChBStatus1.IsChecked = false;
                                    }
                                    else if (DecodedDataBase2.Item14 == "True")
                                    {
                                        ChBStatus1.IsChecked = true;
                                    }

                                    if (DecodedDataBase2.Item15 == "False")
                                    {
                                        ChBStatus2.IsChecked = false;
                                    }
                                    else if (DecodedDataBase2.Item15 == "True")
                                    {
                                        ChBStatus2.IsChecked = true;
                                    }

                                    if (DecodedDataBase2.Item16 == "False")
                                    {
                                        ChBStatus3.IsChecked = false;
                                    }
                                    else if (DecodedDataBase2.Item16 == "True")
                                    {
                                        ChBStatus3.IsChecked = true;
                                    }

                                    if (DecodedDataBase2.Item17 == "False")
                                    {
                                        ChBStatus4.IsChecked = false;
                                    }
                                    else if (DecodedDataBase2.Item17 == "True")
                                    {
                                        ChBStatus4.IsChecked = true;
                                    }

                                    if (DecodedDataBase2.Item18 == "False")
                                    {
                                        ChBStatus5.IsChecked = false;
                                    }
                                    else if (DecodedDataBase2.Item18 == "True")
                                    {
                                        ChBStatus5.IsChecked = true;
                                    }

                                    TBGSMStrength.Text = DecodedDataBase2.Item19;
                                    CBConnectionMethod.Text = DecodedDataBase2.Item20;
                                }
                                break;
                            case "PPPPPP#CHEACK3#":
                                {
                                    // Decoder3 is shared by both protocol modes, and the "73"
                                    // branch reads the same item positions into its own controls.
                                    var DecodedDataBase3 = NL3ASCIIDecoder.NL3Decoder.Decoder3(reply);

                                    CBAD01Line.Text = DecodedDataBase3.Item3;
                                    CBAD02Line.Text = DecodedDataBase3.Item4;
                                    CBAD03Line.Text = DecodedDataBase3.Item5;
                                    CBAD04Line.Text = DecodedDataBase3.Item6;
                                    TBAnalogLengthLimit1.Text = DecodedDataBase3.Item7;
                                    TBAnalogLowerLimit1.Text = DecodedDataBase3.Item8;
                                    TBStartPoint1.Text = DecodedDataBase3.Item9;
                                    TBCoeff1.Text = DecodedDataBase3.Item10;
                                    TBAnalogLengthLimit2.Text = DecodedDataBase3.Item11;
                                    TBAnalogLowerLimit2.Text = DecodedDataBase3.Item12;
                                    TBStartPoint2.Text = DecodedDataBase3.Item13;
                                    TBCoeff2.Text = DecodedDataBase3.Item14;
                                    CBDIN1.Text = DecodedDataBase3.Item15;
                                    CBDIN2.Text = DecodedDataBase3.Item16;
                                    CBP01Channel.Text = DecodedDataBase3.Item17;
                                    CBP02Channel.Text = DecodedDataBase3.Item18;
                                    CBP03Channel.Text = DecodedDataBase3.Item19;
                                    CBAlarmEnable.Text = DecodedDataBase3.Item20;
                                    TBAlarmLimit1.Text = DecodedDataBase3.Item21;
                                    TBAlarmLimit2.Text = DecodedDataBase3.Item22;
                                    TBAlarmUpperLimit.Text = DecodedDataBase3.Item23;
                                    TBAlarmLowerLimit.Text = DecodedDataBase3.Item24;
                                    TBAlarmInterval.Text = DecodedDataBase3.Item25;
                                    CBPulseCountingMode.Text = DecodedDataBase3.Item26;
                                    TBPIN1.Text = DecodedDataBase3.Item27;
                                    TBPIN2.Text = DecodedDataBase3.Item28;


                                }
                                break;

                            // STATUS and STATUL fill the same three read boxes but use different
                            // decoders.
                            case "PPPPPP#STATUS#":
                                {
                                    // The mode-specific manual query decoder returns three values,
                                    // the third of which goes to the battery voltage box.
                                    var Decoded = NL3ASCIIDecoder.NL3Decoder._75ManualQueryDecoder(reply);

                                    TBReadSiteNumber.Text = Decoded.Item1;
                                    TBReadDateTime.Text = Decoded.Item2;
                                    TBBatteryVoltage.Text = Decoded.Item3;
                                    
                                }
                                break;

                            case "PPPPPP#STATUL#":
                                {
                                    var Decoded = NL3ASCIIDecoder.NL3Decoder.QueryDecoder(reply);

                                    TBReadSiteNumber.Text = Decoded.Item1;
                                    TBReadDateTime.Text = Decoded.Item2;
                                    // QueryDecoder supplies no battery voltage, so the box is
                                    // blanked rather than left holding a value from an earlier
                                    // STATUS command.
                                    TBBatteryVoltage.Text = String.Empty;

                                }
                                break;
                            case "AT:DISC?":
                                {
                                    // The list holds the devices of this reply only.
                                    LBBluetoothList.Items.Clear();
                                    // Each entry from BluetoothDecoder becomes one list item, in
                                    // the order returned.
                                    foreach (string device in NL3ASCIIDecoder.NL3Decoder.BluetoothDecoder(reply))
                                    {
                                        LBBluetoothList.Items.Add(device);
                                    }
                                }
                                break;
                            default:

                                {
                                    // The "75" branch reports undecodable replies in
                                    // TBReceiveStatus, and the "73" branch uses TBReceiveStatus1.
                                    TBReceiveStatus.Text = "Recieved Data Cannot be decoded...";

                                }

                                break;

                        }
                    }
                    else if (ProtocolMode == "73")
                    {
                        // Same accumulate-or-replace rule as the "75" branch, but using TB73Query
                        // and TBReceive2.
                        if (QueryStatus == 1 || QueryStatus == 2)
                        {
                            if (TB73Query.Text == String.Empty)
                            {
                                TB73Query.Text += reply;
                            }
                            else
                            {
                                TB73Query.Text += "\r" + reply;
                            }

                        }
                        else
                        {
                            TBReceive2.Text = reply;
                        }




                        switch (Message)
                        {
                            case "PPPPPP#CHEACK1#":
                                {
                                    // _73Decoder1 starts its layout at Item1, unlike _75Decoder1,
                                    // so item numbers cannot be copied between the two mode
                                    // branches.
                                    var DecodedDataBase1 = NL3ASCIIDecoder.NL3Decoder._73Decoder1(reply);

                                    TB73SiteNumber.Text = DecodedDataBase1.Item1;
                                    TB73SiteNumber1.Text = DecodedDataBase1.Item2;
                                    CB73StartingTime.Text = DecodedDataBase1.Item3;
                                    TB73AcceptTime.Text = DecodedDataBase1.Item4;
                                    TB73Group.Text = DecodedDataBase1.Item5;
                                    CB73Year.Text = DecodedDataBase1.Item6;
                                    CB73Month.Text = DecodedDataBase1.Item7;
                                    CB73Day.Text = DecodedDataBase1.Item8;
                                    CB73Hour.Text = DecodedDataBase1.Item9;
                                    CB73Minute.Text = DecodedDataBase1.Item10;
                                    CB73DataRetentionPeriod.Text = DecodedDataBase1.Item11;
                                    TB73DcPowerSupplyDelay.Text = DecodedDataBase1.Item12;

                                }
                                break;
                            case "PPPPPP#CHEACK2#":
                                {
                                    // For matching fields, the "73" layout puts each item one
                                    // position earlier than _75Decoder2, for example network type
                                    // at Item2 versus Item3. It also adds identity and remote
                                    // address items from Item19 to Item23.
                                    var DecodedDataBase2 = NL3ASCIIDecoder.NL3Decoder._73Decoder2(reply);

                                    CB73NetworkType.Text = DecodedDataBase2.Item2;
                                    TB73APNEntry.Text = DecodedDataBase2.Item3;
                                    TB73Username2.Text = DecodedDataBase2.Item4;
                                    TB73Password2.Text = DecodedDataBase2.Item5;
                                    string[] SplittedIP4 = DecodedDataBase2.Item6.Split('.');
                                    TB73IP1.Text = SplittedIP4[0];
                                    TB73IP2.Text = SplittedIP4[1];
                                    TB73IP3.Text = SplittedIP4[2];
                                    TB73IP4.Text = SplittedIP4[3];
                                    TB73PortNumber.Text = DecodedDataBase2.Item7;
                                    TB73HeartPackCycle.Text = DecodedDataBase2.Item8;
                                    TB73RedrawCycle.Text = DecodedDataBase2.Item9;
                                    CB73TCP_UDP.Text = DecodedDataBase2.Item10;
                                    CB73GPRSEnable.Text = DecodedDataBase2.Item11;

                                    if (DecodedDataBase2.Item12 == "False")
                                    {
                                        ChB73Status1.IsChecked = false;
                                    }
                                    else if (DecodedDataBase2.Item12 == "True")
                                    {
                                        ChB73Status1.IsChecked = true;
                                    }

                                    if (DecodedDataBase2.Item13 == "False")
                                    {
                                        ChB73Status2.IsChecked = false;
                                    }
                                    else if (DecodedDataBase2.Item13 == "True")
                                    {
                                        ChB73Status2.IsChecked = true;
                                    }

                                    if (DecodedDataBase2.Item14 == "False")
                                    {
                                        ChB73Status3.IsChecked = false;
                                    }
                                    else if (DecodedDataBase2.Item14 == "True")
                                    {
                                        ChB73Status3.IsChecked = true;
                                    }

                                    if (DecodedDataBase2.Item15 == "False")
                                    {
                                        ChB73Status4.IsChecked = false;
                                    }
                                    else if (DecodedDataBase2.Item15 == "True")
                                    {
                                        ChB73Status4.IsChecked = true;
                                    }

                                    if (DecodedDataBase2.Item16 == "False")
                                    {
                                        ChB73Status5.IsChecked = false;
                                    }
                                    else if (DecodedDataBase2.Item16 == "True")
                                    {
                                        ChB73Status5.IsChecked = true;
                                    }

                                    TB73GSMStrength.Text = DecodedDataBase2.Item17;
                                    CB73ConnectionMethod.Text = DecodedDataBase2.Item18;

                                    // The identity values are shown exactly as the decoder returns
                                    // them, with no format check here.
                                    TB73IMEI.Text = DecodedDataBase2.Item19;
                                    TB73IMSI.Text = DecodedDataBase2.Item20;
                                    TB73CCID.Text = DecodedDataBase2.Item21;

                                    // The remote address follows the same four-part split rule, so
                                    // a short remote address throws before the remote port box is
                                    // set.
                                    var SplittedRemoteIP4 = DecodedDataBase2.Item22.Split('.');
                                    TB73RemoteIP1.Text = SplittedRemoteIP4[0];
                                    TB73RemoteIP2.Text = SplittedRemoteIP4[1];
                                    TB73RemoteIP3.Text = SplittedRemoteIP4[2];
                                    TB73RemoteIP4.Text = SplittedRemoteIP4[3];

                                    TB73RemotePort.Text = DecodedDataBase2.Item23;
                                    
                                }
                                break;
                            case "PPPPPP#CHEACK3#":
                                {
                                    var DecodedDataBase3 = NL3ASCIIDecoder.NL3Decoder.Decoder3(reply);

                                    CB73AD01Line.Text = DecodedDataBase3.Item3;
                                    CB73AD02Line.Text = DecodedDataBase3.Item4;
                                    CB73AD03Line.Text = DecodedDataBase3.Item5;
                                    CB73AD04Line.Text = DecodedDataBase3.Item6;
                                    TB73AnalogLengthLimit1.Text = DecodedDataBase3.Item7;
                                    TB73AnalogLowerLimit1.Text = DecodedDataBase3.Item8;
                                    TB73StartPoint1.Text = DecodedDataBase3.Item9;
                                    TB73Coeff1.Text = DecodedDataBase3.Item10;
                                    TB73AnalogLengthLimit2.Text = DecodedDataBase3.Item11;
                                    TB73AnalogLowerLimit2.Text = DecodedDataBase3.Item12;
                                    TB73StartPoint2.Text = DecodedDataBase3.Item13;
                                    TB73Coeff2.Text = DecodedDataBase3.Item14;
                                    CB73DIN1.Text = DecodedDataBase3.Item15;
                                    CB73DIN2.Text = DecodedDataBase3.Item16;
                                    CB73P01Channel.Text = DecodedDataBase3.Item17;
                                    CB73P02Channel.Text = DecodedDataBase3.Item18;
                                    CB73P03Channel.Text = DecodedDataBase3.Item19;
                                    CB73AlarmEnable.Text = DecodedDataBase3.Item20;
                                    TB73AlarmLimit1.Text = DecodedDataBase3.Item21;
                                    TB73AlarmLimit2.Text = DecodedDataBase3.Item22;
                                    TB73AlarmUpperLimit.Text = DecodedDataBase3.Item23;
                                    TB73AlarmLowerLimit.Text = DecodedDataBase3.Item24;
                                    TB73AlarmInterval.Text = DecodedDataBase3.Item25;
                                    CB73PulseCountingMode.Text = DecodedDataBase3.Item26;
                                    TB73PIN1.Text = DecodedDataBase3.Item27;
                                    TB73PIN2.Text = DecodedDataBase3.Item28;
                                }
                                break;

                            case "PPPPPP#STATUS#":
                                {
                                    // _73ManualQueryDecoder replaces the "75" manual decoder but
                                    // fills the matching three TB73 read boxes.
                                    var Decoded = NL3ASCIIDecoder.NL3Decoder._73ManualQueryDecoder(reply);

                                    TB73ReadSiteNumber.Text = Decoded.Item1;
                                    TB73ReadDateTime.Text = Decoded.Item2;
                                    TB73BatteryVoltage.Text = Decoded.Item3;

                                }
                                break;

                            case "PPPPPP#STATUL#":
                                {
                                    var Decoded = NL3ASCIIDecoder.NL3Decoder.QueryDecoder(reply);

                                    TB73ReadSiteNumber.Text = Decoded.Item1;
                                    TB73ReadDateTime.Text = Decoded.Item2;
                                    // As in the "75" branch, the battery box is blanked because
                                    // QueryDecoder gives no voltage.
                                    TB73BatteryVoltage.Text = String.Empty;

                                }
                                break;
                            case "AT:DISC?":
                                {
                                    // The list holds the devices of this reply only.
                                    LBBluetoothList1.Items.Clear();
                                    // The "73" branch fills LBBluetoothList1 instead of
                                    // LBBluetoothList.
                                    foreach (string device in NL3ASCIIDecoder.NL3Decoder.BluetoothDecoder(reply))
                                    {
                                        LBBluetoothList1.Items.Add(device);
                                    }
                                }
                                break;
                            default:

                                {
                                    // Undecodable "73" replies are reported in TBReceiveStatus1.
                                    TBReceiveStatus1.Text = "Recieved Data Cannot be decoded...";

                                }

                                break;

                        }
                    }

                }

                else 
                {

                    // Only one message is shown, picked by the first flag set, in this order:
                    // DecodeStatus, QueryStatus, ParameterChange, BluetoothStatus. For example, a
                    // query sent while DecodeStatus is 1 shows the "No Data Received" text, not
                    // the query text.
                    if (DecodeStatus == 1)
                    {
                        // Each branch here resets only the flag that chose it. All four are reset
                        // together again after this else block.
                        MessageBox.Show("No Data Received. \rData Logger might be still initialized", "Status", MessageBoxButton.OK, MessageBoxImage.Hand);
                        DecodeStatus = 0;

                    }
                    else if ( QueryStatus == 1 || QueryStatus == 2)
                    {
                        // QueryStatus 1 and 2 share this message, whichever wait was used.
                        MessageBox.Show("Query Cannot be Created. \rData Logger might be still initialized", "Status", MessageBoxButton.OK, MessageBoxImage.Hand);
                        QueryStatus = 0;
                    }
                    else if (ParameterChange == 1)
                    {
                        MessageBox.Show("Parameter Change Failed. \rData Logger is not responding", "Status", MessageBoxButton.OK, MessageBoxImage.Hand);
                        ParameterChange = 0;

                    }
                    else if (BluetoothStatus == 1)
                    {
                        MessageBox.Show("Bluetooth Devices cannot be found.", "Status", MessageBoxButton.OK, MessageBoxImage.Hand);
                        BluetoothStatus = 0;

                    }
                    else
                    {
                        // Reached only when no flag is set, so a plain command that got no reply
                        // is reported as a failed parameter change.
                        MessageBox.Show("Parameter Change Failed", "Status", MessageBoxButton.OK, MessageBoxImage.Hand);
                        BluetoothStatus = 0;
                        ParameterChange = 0;
                        QueryStatus = 0;
                        DecodeStatus = 0;

                    }


                    // The no-reply text always goes to TBReceiveStatus, whichever ProtocolMode is
                    // active.
                    TBReceiveStatus.Text = "No Data Received...";
                }
                // These resets run after both the reply and the no-reply paths, so the next call
                // starts with these four flags cleared unless the caller sets them again.
                // SpecialParameterChange is not among them.
                BluetoothStatus = 0;
                ParameterChange = 0;
                QueryStatus = 0;
                DecodeStatus = 0;
            }
            catch (UnauthorizedAccessException ex)
            {

                // Caught exceptions are only reported in a message box. The reply boxes keep their
                // earlier content, and only TBSend1 already shows the new command.
                MessageBox.Show("UnauthorizedAccessException: " + ex.Message);


            }
            catch (System.IO.IOException ex)
            {

                // Covers I/O errors raised during the port write. As with the other catches, the
                // flags stay as they were.
                MessageBox.Show("IOException: " + ex.Message);
            }
            catch (ArgumentException ex)
            {
                // This clause also catches subclasses of ArgumentException, such as
                // ArgumentOutOfRangeException.
                MessageBox.Show("ArgumentException: " + ex.Message);

            }
            catch (InvalidOperationException ex)
            {
                // SerialPort.Write throws this when the port is not open, so sending on a closed
                // port ends up here.
                MessageBox.Show("InvalidOperationException: " + ex.Message);

            }
           




        }




    }
}
