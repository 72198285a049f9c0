/*
 * Builds a borderless meter window in code, opens a serial port through Window1's static helpers
 * and decodes the meter's frames as they arrive. Port_DataReceived runs on the port's thread,
 * turns each read into hex text and hands it to the window's thread. There DecodeFrames appends
 * the text to the shared buffer, cuts it into 106-character frames and splits each frame by
 * FieldBytes into seventeen fields. Each field is decoded by DecodeData and shown in the read-only
 * text box at the same position. Start clears the buffer before opening, so a frame is counted
 * from the first byte received after it.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using static AlroLia.NL3Window;

namespace MeldaTia
{
    /// <summary>
    /// Reads CETUS meter frames from a serial port and shows each field decoded by DecodeData.
    /// Built in code like NL3Window.
    /// </summary>
    public class CetusWindow : Window
    {
        /// <summary>
        /// The title bar rectangle is the drag handle: pressing on it calls DragMove, which a
        /// borderless window needs because it has no system title bar.
        /// </summary>
        internal Rectangle TitleBarCetus = new Rectangle { Height = 30, Fill = new SolidColorBrush(Color.FromArgb(255, 30, 58, 95)) };
        internal Button MinimizeApp = new Button { Content = "_", Width = 30 };
        internal Button CloseApp = new Button { Content = "X", Width = 30 };
        internal ComboBox COMPort = new ComboBox { Width = 100 };
        internal ComboBox ComBaud = new ComboBox { Width = 100 };
        internal ComboBox ComParity = new ComboBox { Width = 100 };
        internal Button StartBtn = new Button { Content = "Start", Width = 80 };
        internal Button EndBtn = new Button { Content = "End", Width = 80 };
        internal TextBlock TBMeterConStatus = new TextBlock();
        /// <summary>
        /// The seventeen field boxes, listed in the constructor in the same order as FieldBytes and
        /// filled by DecodeFrames at the same index.
        /// </summary>
        internal TextBox TBHeader = new TextBox();
        internal TextBox TBFixedCode1 = new TextBox();
        internal TextBox TBMeterID = new TextBox();
        internal TextBox TBFixedCode2 = new TextBox();
        internal TextBox TBControlCode1 = new TextBox();
        internal TextBox TBLength = new TextBox();
        internal TextBox TBControlCode2 = new TextBox();
        internal TextBox TBControlCode3 = new TextBox();
        internal TextBox TBVoltage = new TextBox();
        internal TextBox TBForwardFlow = new TextBox();
        internal TextBox TBReverseFlow = new TextBox();
        internal TextBox TBInstantaneousFlow = new TextBox();
        internal TextBox TBTimeDate = new TextBox();
        internal TextBox TBMeterStatus = new TextBox();
        internal TextBox TBValveStatus = new TextBox();
        internal TextBox TBCheckSum = new TextBox();
        internal TextBox TBEndBit = new TextBox();

        private readonly SerialPort port = new SerialPort();
        private readonly DecodeData decode = new DecodeData();
        /// <summary>Received bytes as hex text, two characters a byte, until a whole frame is in.</summary>
        private readonly StringBuilder received = new StringBuilder();

        /// <summary>
        /// A frame's fields in DecodeData's numbered order (1 to 15, then 21 and 22) with their
        /// byte counts: 53 bytes, 106 hex characters.
        /// </summary>
        private static readonly int[] FieldBytes = { 2, 2, 13, 2, 2, 1, 1, 1, 2, 5, 5, 5, 7, 2, 1, 1, 1 };
        /// <summary>
        /// Twice the 53 bytes that FieldBytes adds up to, because each byte arrives as two hex
        /// characters; it must change whenever FieldBytes changes.
        /// </summary>
        private const int FrameLength = 106;

        public CetusWindow()
        {
            Title = "Cetus Meter";
            Width = 640;
            Height = 720;
            WindowStyle = WindowStyle.None;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            StackPanel root = new StackPanel();
            Content = root;
            // RightToLeft puts the first child at the right edge, so CloseApp, added first, sits
            // rightmost with MinimizeApp to its left.
            WrapPanel titleBar = new WrapPanel { FlowDirection = FlowDirection.RightToLeft };
            WrapPanel portSetup = new WrapPanel();
            AddTo(root, TitleBarCetus, titleBar, portSetup, TBMeterConStatus);
            AddTo(titleBar, CloseApp, MinimizeApp);
            AddTo(portSetup, COMPort, ComBaud, ComParity, StartBtn, EndBtn);

            TextBox[] fields = { TBHeader, TBFixedCode1, TBMeterID, TBFixedCode2, TBControlCode1, TBLength, TBControlCode2,
                TBControlCode3, TBVoltage, TBForwardFlow, TBReverseFlow, TBInstantaneousFlow, TBTimeDate, TBMeterStatus,
                TBValveStatus, TBCheckSum, TBEndBit };
            string[] names = { "Header", "Fixed Code 1", "Meter ID", "Fixed Code 2", "Control Code 1", "Length", "Control Code 2",
                "Control Code 3", "Voltage", "Forward Flow", "Reverse Flow", "Instantaneous Flow", "Time and Date", "Meter Status",
                "Valve Status", "Check Sum", "End" };
            // fields and names are read with the same index, so both arrays must keep the same
            // length and order.
            for (int i = 0; i < fields.Length; i++)
            {
                fields[i].IsReadOnly = true;
                fields[i].Width = 400;
                WrapPanel row = new WrapPanel();
                AddTo(row, new Label { Content = names[i], Width = 160 }, fields[i]);
                AddTo(root, row);
            }

            TitleBarCetus.MouseLeftButtonDown += (sender, e) => DragMove();
            MinimizeApp.Click += (sender, e) => WindowState = WindowState.Minimized;
            CloseApp.Click += CloseApp_Click;
            COMPort.DropDownOpened += (sender, e) => Window1.FillPorts(COMPort);
            StartBtn.Click += (sender, e) => OpenPort();
            EndBtn.Click += (sender, e) => ClosePort();
            // DataReceived is attached once, in the constructor, so the port keeps the same
            // handler when it is closed and reopened.
            port.DataReceived += Port_DataReceived;

            Window1.FillPorts(COMPort);
            Window1.FillBaudAndParity(ComBaud, ComParity);
        }

        private void OpenPort()
        {
            // Clearing leftover text here stops an unfinished frame from an earlier session from
            // being joined to new data, which would shift every field.
            received.Clear();
            Window1.OpenPort(port, COMPort, ComBaud, ComParity, TBMeterConStatus, () => { });
        }

        private void ClosePort()
        {
            port.Close();
            TBMeterConStatus.Foreground = Brushes.Black;
            TBMeterConStatus.Text = "Press Start to Open the Port.";
        }

        /// <summary>
        /// Runs on the port's thread: the bytes go to the window's thread as hex text.
        /// </summary>
        private void Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // BytesToRead is read once, and Read may return fewer bytes, so only count bytes are
            // converted. The bytes 0x0A and 0xFF become "0AFF": upper case, with BitConverter's
            // hyphens removed.
            byte[] bytes = new byte[port.BytesToRead];
            int count = port.Read(bytes, 0, bytes.Length);
            string hex = BitConverter.ToString(bytes, 0, count).Replace("-", "");
            // Invoke blocks the port thread until the append and the decoding finish on the
            // window's thread, so received is only changed there.
            Dispatcher.Invoke(() =>
            {
                received.Append(hex);
                DecodeFrames();
            });
        }

        /// <summary>
        /// Decodes each whole frame that has arrived and takes it off the gathered text.
        /// </summary>
        private void DecodeFrames()
        {
            // Frames are cut by position alone: each pass takes the first 106 characters, and
            // anything shorter waits for more data. With 250 characters gathered, two frames are
            // decoded and 38 characters remain.
            while (received.Length >= FrameLength)
            {
                string frame = received.ToString(0, FrameLength);
                received.Remove(0, FrameLength);
                string[] field = new string[FieldBytes.Length];
                // at advances by twice each field's byte count. Field 0 is characters 0 to 3,
                // field 2 (13 bytes) starts at 8 and spans 26 characters, and field 16 is the last
                // two of the 106.
                for (int i = 0, at = 0; i < FieldBytes.Length; at += FieldBytes[i] * 2, i++)
                {
                    field[i] = frame.Substring(at, FieldBytes[i] * 2);
                }
                // A FormatException stops the frame partway. Boxes filled before it show this
                // frame, the rest keep the previous one, and the loop goes on to the next frame.
                try
                {
                    TBHeader.Text = decode.Header(field[0]);
                    TBFixedCode1.Text = decode.FixedCode1(field[1]);
                    TBMeterID.Text = decode.MeterID(field[2]);
                    TBFixedCode2.Text = decode.FixedCode2(field[3]);
                    TBControlCode1.Text = decode.ControlCode1(field[4]);
                    TBLength.Text = decode.Length(field[5]);
                    TBControlCode2.Text = decode.ControlCode2(field[6]);
                    TBControlCode3.Text = decode.ControlCode3(field[7]);
                    TBVoltage.Text = decode.Voltage(field[8]).ToString();
                    var forward = decode.ForwardFlow(field[9]);
                    TBForwardFlow.Text = forward.ResultForwardFlow + " " + forward.UnitForwardFlow;
                    var reverse = decode.ReverseFlow(field[10]);
                    TBReverseFlow.Text = reverse.ResultReverseFlow + " " + reverse.UnitReverseFlow;
                    var instantaneous = decode.InstantaneousFlow(field[11]);
                    TBInstantaneousFlow.Text = instantaneous.ResultInstantaneousFlow + " " + instantaneous.UnitInstantaneousFlow;
                    var time = decode.TimeDate(field[12]);
                    // The parts are joined exactly as DecodeData returns them; no padding is added
                    // here.
                    TBTimeDate.Text = time.year + "-" + time.month + "-" + time.date + " " + time.hour + ":" + time.minute + ":" + time.second;
                    var status = decode.MeterStatus(field[13]);
                    TBMeterStatus.Text = status.ResultBytes0 + status.ResultBytes1;
                    TBValveStatus.Text = decode.ValveStatus(field[14]);
                    TBCheckSum.Text = decode.CheckSum(field[15]);
                    TBEndBit.Text = decode.EndBit(field[16]);
                    TBMeterConStatus.Text = "Frame Decoded.";
                }
                catch (FormatException)
                {
                    TBMeterConStatus.Text = "Recieved Data Cannot be decoded...";
                }
            }
        }

        private void CloseApp_Click(object sender, RoutedEventArgs e)
        {
            ClosePort();
            Close();

            // ShowDialog blocks, so this handler returns only after the starting window is closed.
            new StartingWindow().ShowDialog();
        }
    }
}
