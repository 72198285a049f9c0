/*
 * Drives two parts of the NL3 window: how the tab strip looks and the live display of device
 * readings. TabControl1_SelectionChanged restyles the six section buttons and shows one marker
 * rectangle to match the selected tab, treating most tabs and their 73-named twins alike. For
 * readings, InitialTimer starts a periodic tick that calls GetRealTime, which takes complete
 * '#'-terminated text out of the shared receivedText buffer. DataReceivedHandler fills that buffer
 * from the serial port on another thread. The two sides meet only through receivedText and its
 * lock, so the buffer works as a queue: the port appends at the tail and each tick cuts from the
 * head.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
namespace AlroLia
{
    /// <summary>
    /// Interaction logic for NL3Window.xaml
    /// </summary>
    public partial class NL3Window : Window
    {
        /// <summary>
        /// Every branch follows the same pattern. The selected section's button gets ExtraBlack
        /// weight, size 16, white text and an opaque dark background. The other five buttons are
        /// reset to Bold, size 13, a light grey foreground and the darkest background. Then only
        /// that section's rectangle is made Visible. Because each branch writes all six buttons and
        /// all six rectangles, the result does not depend on the previous selection. A selection
        /// that matches no branch changes nothing and leaves the last styling in place.
        /// </summary>
        private void TabControl1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The handler reads TabControl1.SelectedItem rather than e.AddedItems. A
            // SelectionChanged event that bubbles up from a ComboBox or ListBox inside a tab
            // therefore just reapplies the styling for the tab that is already selected.
            if (TabControl1.SelectedItem == TabItemRealTimeData ||
                TabControl1.SelectedItem == TabItem73RealTimeData)
            {
                this.BRealTimeData.FontWeight = System.Windows.FontWeights.ExtraBlack;
                this.BRealTimeData.FontSize = 16;
                this.BRealTimeData.Foreground = System.Windows.Media.Brushes.White;
                // A new SolidColorBrush is built on each selection change. An alpha of 255 makes
                // every background set here fully opaque, so nothing behind the button shows
                // through.
                this.BRealTimeData.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 29, 47));

                // Reset styling shared by every unselected button: Bold, 13, foreground (225, 229,
                // 232) and background (7, 20, 32). Keep these values in step across all five
                // branches, or a button's look will depend on which tab was chosen last.
                this.BADDISettings.FontWeight = System.Windows.FontWeights.Bold;
                this.BADDISettings.FontSize = 13;
                this.BADDISettings.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BADDISettings.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BGPRSParameters.FontWeight = System.Windows.FontWeights.Bold;
                this.BGPRSParameters.FontSize = 13;
                this.BGPRSParameters.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BGPRSParameters.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BBasicParameters.FontWeight = System.Windows.FontWeights.Bold;
                this.BBasicParameters.FontSize = 13;
                this.BBasicParameters.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BBasicParameters.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BCommunicationSetup.FontWeight = System.Windows.FontWeights.Bold;
                this.BCommunicationSetup.FontSize = 13;
                this.BCommunicationSetup.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BCommunicationSetup.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BUserProfile.FontWeight = System.Windows.FontWeights.Bold;
                this.BUserProfile.FontSize = 13;
                this.BUserProfile.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BUserProfile.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                // Exactly one marker rectangle is shown. Hidden, unlike Collapsed, keeps the
                // layout space of the others, so the surrounding buttons do not shift when the
                // selection moves.
                RectRealTimeData1.Visibility = Visibility.Visible;
                RectUserProfile1.Visibility = Visibility.Hidden;
                RectCommunicationSetup1.Visibility = Visibility.Hidden;
                RectBasicParameters1.Visibility = Visibility.Hidden;
                RectGPRSParameters1.Visibility = Visibility.Hidden;
                RectADDISettings1.Visibility = Visibility.Hidden;
            }
            // Same pattern, with BADDISettings and RectADDISettings1 as the highlighted pair.
            if (TabControl1.SelectedItem == TabItemADDISettings ||
                TabControl1.SelectedItem == TabItem73ADDISettings)
            {
                this.BADDISettings.FontWeight = System.Windows.FontWeights.ExtraBlack;
                this.BADDISettings.FontSize = 16;
                this.BADDISettings.Foreground = System.Windows.Media.Brushes.White;
                this.BADDISettings.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 29, 47));

                this.BRealTimeData.FontWeight = System.Windows.FontWeights.Bold;
                this.BRealTimeData.FontSize = 13;
                this.BRealTimeData.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BRealTimeData.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BGPRSParameters.FontWeight = System.Windows.FontWeights.Bold;
                this.BGPRSParameters.FontSize = 13;
                this.BGPRSParameters.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BGPRSParameters.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BBasicParameters.FontWeight = System.Windows.FontWeights.Bold;
                this.BBasicParameters.FontSize = 13;
                this.BBasicParameters.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BBasicParameters.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BCommunicationSetup.FontWeight = System.Windows.FontWeights.Bold;
                this.BCommunicationSetup.FontSize = 13;
                this.BCommunicationSetup.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BCommunicationSetup.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BUserProfile.FontWeight = System.Windows.FontWeights.Bold;
                this.BUserProfile.FontSize = 13;
                this.BUserProfile.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BUserProfile.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));


                RectUserProfile1.Visibility = Visibility.Hidden;
                RectCommunicationSetup1.Visibility = Visibility.Hidden;
                RectBasicParameters1.Visibility = Visibility.Hidden;
                RectGPRSParameters1.Visibility = Visibility.Hidden;
                RectADDISettings1.Visibility = Visibility.Visible;
                RectRealTimeData1.Visibility = Visibility.Hidden;
            }
            // Same pattern, with BGPRSParameters and RectGPRSParameters1 as the highlighted pair.
            if (TabControl1.SelectedItem == TabItemGPRSParameters ||
                TabControl1.SelectedItem == TabItem73GPRSParameters)
            {
                this.BGPRSParameters.FontWeight = System.Windows.FontWeights.ExtraBlack;
                this.BGPRSParameters.FontSize = 16;
                this.BGPRSParameters.Foreground = System.Windows.Media.Brushes.White;
                this.BGPRSParameters.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 29, 47));

                this.BRealTimeData.FontWeight = System.Windows.FontWeights.Bold;
                this.BRealTimeData.FontSize = 13;
                this.BRealTimeData.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BRealTimeData.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BADDISettings.FontWeight = System.Windows.FontWeights.Bold;
                this.BADDISettings.FontSize = 13;
                this.BADDISettings.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BADDISettings.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BBasicParameters.FontWeight = System.Windows.FontWeights.Bold;
                this.BBasicParameters.FontSize = 13;
                this.BBasicParameters.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BBasicParameters.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BCommunicationSetup.FontWeight = System.Windows.FontWeights.Bold;
                this.BCommunicationSetup.FontSize = 13;
                this.BCommunicationSetup.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BCommunicationSetup.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BUserProfile.FontWeight = System.Windows.FontWeights.Bold;
                this.BUserProfile.FontSize = 13;
                this.BUserProfile.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BUserProfile.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));


                RectUserProfile1.Visibility = Visibility.Hidden;
                RectCommunicationSetup1.Visibility = Visibility.Hidden;
                RectBasicParameters1.Visibility = Visibility.Hidden;
                RectGPRSParameters1.Visibility = Visibility.Visible;
                RectADDISettings1.Visibility = Visibility.Hidden;
                RectRealTimeData1.Visibility = Visibility.Hidden;
            }
            // Same pattern, with BBasicParameters and RectBasicParameters1 as the highlighted
            // pair.
            if (TabControl1.SelectedItem == TabItemBasicParameters ||
                TabControl1.SelectedItem == TabItem73BasicParameters)
            {
                this.BBasicParameters.FontWeight = System.Windows.FontWeights.ExtraBlack;
                this.BBasicParameters.FontSize = 16;
                this.BBasicParameters.Foreground = System.Windows.Media.Brushes.White;
                this.BBasicParameters.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 29, 47));

                this.BRealTimeData.FontWeight = System.Windows.FontWeights.Bold;
                this.BRealTimeData.FontSize = 13;
                this.BRealTimeData.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BRealTimeData.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BADDISettings.FontWeight = System.Windows.FontWeights.Bold;
                this.BADDISettings.FontSize = 13;
                this.BADDISettings.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BADDISettings.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BGPRSParameters.FontWeight = System.Windows.FontWeights.Bold;
                this.BGPRSParameters.FontSize = 13;
                this.BGPRSParameters.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BGPRSParameters.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BCommunicationSetup.FontWeight = System.Windows.FontWeights.Bold;
                this.BCommunicationSetup.FontSize = 13;
                this.BCommunicationSetup.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BCommunicationSetup.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BUserProfile.FontWeight = System.Windows.FontWeights.Bold;
                this.BUserProfile.FontSize = 13;
                this.BUserProfile.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BUserProfile.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));


                RectBasicParameters1.Visibility = Visibility.Visible;
                RectUserProfile1.Visibility = Visibility.Hidden;
                RectCommunicationSetup1.Visibility = Visibility.Hidden;
                RectGPRSParameters1.Visibility = Visibility.Hidden;
                RectADDISettings1.Visibility = Visibility.Hidden;
                RectRealTimeData1.Visibility = Visibility.Hidden;
            }
            // There is no 73-named communication tab, so this branch matches only
            // TabItemCommunicationSetup. No branch tests for a user-profile tab, so this handler
            // only ever resets BUserProfile and never highlights it.
            if (TabControl1.SelectedItem == TabItemCommunicationSetup)
            {
                this.BCommunicationSetup.FontWeight = System.Windows.FontWeights.ExtraBlack;
                this.BCommunicationSetup.FontSize = 16;
                this.BCommunicationSetup.Foreground = System.Windows.Media.Brushes.White;
                // Unlike the other four highlight branches, this one uses the background (18, 35,
                // 56) instead of (7, 29, 47).
                this.BCommunicationSetup.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 18, 35, 56));

                this.BRealTimeData.FontWeight = System.Windows.FontWeights.Bold;
                this.BRealTimeData.FontSize = 13;
                this.BRealTimeData.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BRealTimeData.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BADDISettings.FontWeight = System.Windows.FontWeights.Bold;
                this.BADDISettings.FontSize = 13;
                this.BADDISettings.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BADDISettings.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BGPRSParameters.FontWeight = System.Windows.FontWeights.Bold;
                this.BGPRSParameters.FontSize = 13;
                this.BGPRSParameters.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BGPRSParameters.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BBasicParameters.FontWeight = System.Windows.FontWeights.Bold;
                this.BBasicParameters.FontSize = 13;
                this.BBasicParameters.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BBasicParameters.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));

                this.BUserProfile.FontWeight = System.Windows.FontWeights.Bold;
                this.BUserProfile.FontSize = 13;
                this.BUserProfile.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 225, 229, 232));
                this.BUserProfile.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 07, 20, 32));
                RectCommunicationSetup1.Visibility = Visibility.Visible;
                RectUserProfile1.Visibility = Visibility.Hidden;
                RectBasicParameters1.Visibility = Visibility.Hidden;
                RectGPRSParameters1.Visibility = Visibility.Hidden;
                RectADDISettings1.Visibility = Visibility.Hidden;
                RectRealTimeData1.Visibility = Visibility.Hidden;
            }
        }
        #region Get Real Time Data
        /// <summary>
        /// Starts polling the receive buffer. The timer's pace is independent of when bytes arrive,
        /// so a tick may find nothing, a partial message or several messages waiting.
        /// </summary>
        private void InitialTimer()
        {
            // The Tick handler is attached before Start, so even the first tick reaches TNL3_Tick.
            TNL3.Tick += new EventHandler(TNL3_Tick);
            // SampleRate is taken as a whole number of milliseconds. For example, 500 gives two
            // ticks per second. The interval is fixed here, so a later change to SampleRate has no
            // effect until Interval is set again.
            TNL3.Interval = TimeSpan.FromMilliseconds(Convert.ToInt32(SampleRate));//采集频率
            TNL3.Start();
        }
        private void TNL3_Tick(object sender, EventArgs e)
        {
            // GetRealTime writes TextBlock.Text directly, so this timer's ticks must arrive on the
            // UI thread.
            GetRealTime();
        }
        /// <summary>
        /// Takes the gathered text up to its last '#' out of receivedText (the rest waits for
        /// the next tick) and puts each real-time value it carries into the Real Time Data box of
        /// the protocol in use. A value the text lacks leaves its box as it is.
        /// </summary>
        private void GetRealTime()
        {
            // gathered is a snapshot of the buffer, and end is the length of its complete part:
            // everything up to and including the last '#'.
            string gathered;
            int end;
            // The copy and the removal happen under one lock. Any text DataReceivedHandler appends
            // is therefore either fully in the snapshot or left in the buffer, never removed
            // unseen. Decoding happens after the lock is released, so the serial thread is not
            // held up.
            lock (receivedText)
            {
                gathered = receivedText.ToString();
                // Example: if the buffer holds "A1,B2#C3", LastIndexOf gives 5 and end becomes 6.
                // "A1,B2#" is decoded now and "C3" waits for the next tick.
                end = gathered.LastIndexOf('#') + 1;
                // When the text has no '#', LastIndexOf returns -1, so end is 0 and nothing is
                // removed. A partial message stays until a later tick sees its terminator. Text
                // before an earlier '#' is passed along in the same chunk.
                receivedText.Remove(0, end);
            }
            // Only the complete part reaches the decoder; when there is no '#' it receives an
            // empty string. The loop below reads values[0] through values[7], so for either known
            // mode the decoder must return at least eight entries.
            string[] values = NL3ASCIIDecoder.NL3Decoder.RealTimeDecoder(gathered.Substring(0, end));
            // Both eight-box lists are in the same order, so decoder entry i lands in the matching
            // box for modes "75" and "73". Any other ProtocolMode yields an empty array: the text
            // is still consumed from the buffer, but nothing is shown.
            TextBlock[] boxes = ProtocolMode == "75"
                ? new[] { TBAD01, TBAD02, TBAD03, TBAD04, TBReadPIN1, TBReadPIN2, TBReadDIN1, TBReadDIN2 }
                : ProtocolMode == "73"
                ? new[] { TB73AD1, TB73AD2, TB73AD3, TB73AD4, TB73ReadPIN1, TB73ReadPIN2, TB73ReadDIN1, TB73ReadDIN2 }
                : new TextBlock[0];
            // The loop runs over the boxes, not the values, so extra decoder entries beyond eight
            // are ignored.
            for (int i = 0; i < boxes.Length; i++)
            {
                // An empty entry means the message did not carry that reading. Skipping it keeps
                // the last shown value on screen instead of blanking the box.
                if (values[i] != string.Empty)
                {
                    boxes[i].Text = values[i];
                }
            }
        }
        #endregion

        /// <summary>
        /// 当一个字节到达端口py时触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            // The cast assumes this handler is attached only to SerialPort objects; any other
            // sender throws InvalidCastException. Because the method is static and locks
            // receivedText, that buffer must itself be static, so all NL3Window instances share
            // it.
            SerialPort serialPort = (SerialPort)sender;
            // SerialPort raises DataReceived on a secondary thread, not the UI thread, so every
            // use of receivedText takes its lock. One event can carry several bytes, and a
            // message can be split across events.
            // ReadExisting can also return an empty string when the buffer was already drained.
            string received = serialPort.ReadExisting();
            // Text is appended in arrival order and never cleared here, so whatever consumes
            // receivedText must find message boundaries itself and remove what it has
            // processed.
            lock (receivedText) receivedText.Append(received);
        }
    }
}
