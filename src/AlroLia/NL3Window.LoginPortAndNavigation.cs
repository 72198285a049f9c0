/*
 * Runs the login, serial-port setup and page navigation for the NL3 window. A login first tries
 * the database function u_login and, if anything in that attempt throws, falls back to
 * LocalUserRepository; a result of 1 or 2 moves the TabControl1 pages on. The setup page fills the
 * port combos, opens or closes the shared SerialPort field from their selections, and uses the
 * Start button's hit-test state as the "port is open" flag. ProtocolMode ("75", "73" or "00") is
 * set by the protocol combo and decides which set of parameter tabs the navigation buttons open,
 * so it must be set before Next or any navigation button is used.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.IO.Ports;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Diagnostics;
using MeldaTia;
using System.Threading;
using Npgsql;

namespace AlroLia
{
    /// <summary>
    /// NL3Window.xaml 的交互逻辑
    /// </summary>
    public partial class NL3Window : Window
    {
        #region Variables

        /// <summary>
        /// Timer set up by InitialTimer, which the constructor calls and Window_Loaded calls again.
        /// </summary>
        private DispatcherTimer TNL3 = new DispatcherTimer();

        /// <summary>
        /// Read once when the window is created; Window_Loaded builds the conn connection from it,
        /// so Login can only work after the window has loaded.
        /// </summary>
        private string connstring = NetworkHelper.ConnectionString;

        private string sql = null;
        /// <summary>
        /// Counts successful logins made in this window; only the first one lands on the
        /// communication setup tab.
        /// </summary>
        private int LoginCount = 0;


        private string SampleRate = "200";

        /// <summary>
        /// The single SerialPort used for the life of the window. OpenPort and ClosePort close and
        /// dispose it but never replace it, so the DataReceived handler attached in the constructor
        /// stays attached.
        /// </summary>
        System.IO.Ports.SerialPort port = new SerialPort();
        /// <summary>
        /// "00" means no protocol is chosen; COMProtocol_SelectionChanged sets "75" for combo index
        /// 0 and "73" for index 1.
        /// </summary>
        public string ProtocolMode = "00";

        public int QueryStatus = 0;
        public int DecodeStatus = 0;
        public int ParameterChange = 0;
        public int SpecialParameterChange = 0;
        public int BluetoothStatus = 0;
        #endregion
        public NL3Window()
        {
            InitializeComponent();
            // The reply handler is attached once, for the life of the window and its port.
            port.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);
            // InitializeComponent has to run first, because InitialComm fills the named combo
            // boxes that it creates.
            InitialComm();
            InitialTimer();
            InitialParameter();
        }

        #region Window Loaded

        /// <summary>
        /// Initial the Timer, the Database Connection and the hidden controls
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Initial the Timer;
            InitialTimer();

            //Database Connection
            conn = new NpgsqlConnection(connstring);

            //ReceiveStatus
            TBReceiveStatus.Visibility = Visibility.Hidden;
            TBReceiveStatus1.Visibility = Visibility.Hidden;

            //Send Command
            TBSend1.Visibility = Visibility.Hidden;
            TBSend2.Visibility = Visibility.Hidden;

            //Receive Command
            TBReceive1.Visibility = Visibility.Hidden;
            TBReceive2.Visibility = Visibility.Hidden;

            //COM
            LMeterIDSet_Copy.Visibility = Visibility.Hidden;
            LMeterIDSet_Copy1.Visibility = Visibility.Hidden;
        }

        #endregion

        #region Login Process

        //Login Logic

        private void LoginLogic(int result)
        {
            // 1 or 2 means login successfully
            if (result == 1 || result == 2)
            {
                // Only results 1 and 2 count as success; any other value from the database or the
                // local repository, such as 0, takes the failure branch.
                LoginCount++;

                // Login page disappear
                // Show Data Page

                if (LoginCount == 1)
                {
                    // The first success goes to tab 1, the setup page; with LoginCount at 2 or
                    // more, for example after BUserModeEdit sends the user back to tab 0 and they
                    // log in again, it goes to tab 3 instead.
                    TabControl1.SelectedIndex = 1;

                }
                else
                {
                    TabControl1.SelectedIndex = 3;
                }


                //Clear the log in info
                //Clear User Input
                TBUserName.Clear();
                // Both the masked and the plain password boxes are cleared, so neither keeps the
                // old password after a login.
                TBPassword.Clear();
                TBPasswordshow.Clear();

                if (result == 2)
                {
                    conn.Close();
                }
                else
                {
                    conn.Close();
                }
            }
            else
            {
                // A failed login leaves the user on the login page with their input untouched, and
                // closes the connection.
                System.Windows.MessageBox.Show("Please check your username or password", "Login Failed",
                    MessageBoxButton.OK, MessageBoxImage.Error);

                conn.Close();
            }
        }

        #region BLogin_Click
        //Login in
        private void Login()
        {

            // Anything thrown in this block, whether opening the connection, running the query,
            // unboxing the result or inside LoginLogic, sends control to the local-repository
            // check in the catch.
            try
            {
                // conn is only created in Window_Loaded; if the window has not loaded, the
                // exception falls through to the local check.
                conn.Open();

                // u_login is a database function called with named parameters, so the user name
                // and password are bound as values and not pasted into the SQL text.
                sql = @"select * from u_login(:_username,:_password)";
                cmd = new NpgsqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("_username", TBUserName.Text);
                cmd.Parameters.AddWithValue("_password", TBPassword.Password);
                //1,2 means correct and user type
                var result = cmd.ExecuteScalar();

                // The unboxing cast needs a boxed Int32. A null, DBNull or other numeric type
                // throws here and goes to the local check.
                LoginLogic((int)result);
                conn.Close();


                return;
            }

            catch (System.Exception)
            {
                // The connection is closed before the fallback so that a failed or half-finished
                // database attempt does not leave it open.
                conn.Close();

                LocalUserRepository LUR = new LocalUserRepository();
                // The local check returns an int that LoginLogic reads the same way, so 1 or 2
                // again means success.
                int result = LUR.AuthenticateUser(TBUserName.Text, TBPassword.Password);

                LoginLogic(result);

                return;
            }
        }

        private void BLogin_Click(object sender, RoutedEventArgs e)
        {
            Login();
        }
        #endregion


        #region TBHelp_MouseDown

        private void TBHelp_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.MessageBox.Show("Please contact your sales representative or send email to contact@meter-vendor.example to request your account log in information", "Login Help",
                    MessageBoxButton.OK, MessageBoxImage.Question);
        }

        #endregion

        #region Logic Of Change account

        private void TBPassword_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Enter in any of the three login boxes starts the login directly, with no need for
            // the button.
            if (e.Key == Key.Return)
            {
                Login();
            }

            if (e.Key == Key.Tab)
            {
                // Marking Tab handled stops the default focus move, so Tab from the password box
                // always goes back to the user name box with its text selected.
                e.Handled = true;
                TBUserName.Focus();
                TBUserName.SelectAll();
            }
        }

        private void TBPasswordshow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Login();
            }

            if (e.Key == Key.Tab)
            {
                e.Handled = true;
                TBUserName.Focus();
                TBUserName.SelectAll();
            }
        }

        private void TBUserName_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Login();
            }

            if (e.Key == Key.Tab)
            {
                // Tab goes to whichever password box is showing. BHidePassword is visible in
                // masked mode and BPasswordShower in plain mode; if neither is visible, Tab is
                // left to its default handling.
                if (BHidePassword.IsVisible)
                {
                    e.Handled = true;
                    TBPassword.Focus();
                    TBPassword.SelectAll();
                }
                else
                {
                    if (BPasswordShower.IsVisible)
                    {
                        e.Handled = true;
                        TBPasswordshow.Focus();
                        TBPasswordshow.SelectAll();
                    }
                }
            }
        }

        private void TBUserName_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Handling the preview mouse-down keeps the click from placing the caret, which would
            // undo SelectAll; a click therefore selects the whole field. The two password handlers
            // below do the same.
            e.Handled = true;
            TBUserName.Focus();
            TBUserName.SelectAll();
        }

        private void TBPassword_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
            TBPassword.Focus();
            TBPassword.SelectAll();
        }

        private void TBPasswordshow_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            e.Handled = true;
            TBPasswordshow.Focus();
            TBPasswordshow.SelectAll();
        }
        #endregion

        #region Hide Password

        private void BUserModeEdit_Click(object sender, RoutedEventArgs e)
        {
            // Returns to the login page at tab 0. The next successful login then raises LoginCount
            // above 1 and goes to tab 3.
            TabControl1.SelectedIndex = 0;
            e.Handled = true;
            TBUserName.Focus();
            TBUserName.SelectAll();
        }

        private void BHidePassword_Click(object sender, RoutedEventArgs e)
        {
            // Copies the masked password into the plain text box and then swaps which box and
            // which button are visible; BPasswordShower_Click copies back and swaps again.
            TBPasswordshow.Text = TBPassword.Password;

            TBPasswordshow.Visibility = Visibility.Visible;
            TBPassword.Visibility = Visibility.Hidden;
            BHidePassword.Visibility = Visibility.Hidden;
            BPasswordShower.Visibility = Visibility.Visible;
        }

        private void BPasswordShower_Click(object sender, RoutedEventArgs e)
        {
            // Copying back before showing the masked box keeps any edits made in plain mode.
            // PasswordTextChanged already keeps the two boxes in step while typing.
            TBPassword.Password = TBPasswordshow.Text;

            TBPasswordshow.Visibility = Visibility.Hidden;
            TBPassword.Visibility = Visibility.Visible;
            BHidePassword.Visibility = Visibility.Visible;
            BPasswordShower.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Login always reads TBPassword.Password, even when the plain box is shown. This keeps
        /// the masked box in step with every edit made in the plain one.
        /// </summary>
        private void PasswordTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            TBPassword.Password = TBPasswordshow.Text;
        }
        #endregion

        #endregion

        #region Communication Setup Page

        #region Get Serial Port
        /// <summary>
        /// Get Serial Ports
        /// </summary>

        private void GetSerialPorts()
        {
            // Rebuilt on each call. The list holds only the names present at that moment, so a
            // port that has been unplugged drops out the next time the drop-down opens.
            string[] portnames = System.IO.Ports.SerialPort.GetPortNames();
            //Get Com Port
            COMPort.Items.Clear();
            //Get communication ports from port device
            foreach (string port in portnames)
            {
                // Inside this loop, port is the string name and hides the SerialPort field of the
                // same name.
                COMPort.Items.Add(port);
            }
            if (COMPort.Items.Count != 0)
            {
                // With no ports found, nothing is selected, and OpenPort then shows the "No
                // Communication Ports" message instead of opening anything.
                COMPort.SelectedIndex = 0;
            }
        }

        #endregion

        #region Open or Close Port
        /// <summary>
        /// Items are appended to the combos without clearing them first, so this is meant to run
        /// once, from the constructor.
        /// </summary>
        private void InitialComm()
        {
            //Initial Communication
            GetSerialPorts();

            //Com Protocol
            string[] Protocols = { "75' Protocol", "73' Protocol" };
            foreach (string protocol in Protocols)
            {
                COMProtocol.Items.Add(protocol);
            }
            // Index 0 is the 75 protocol; COMProtocol_SelectionChanged maps the index to
            // ProtocolMode.
            COMProtocol.SelectedIndex = 0;

            //Com Baud
            string[] CBArray = { "2400", "4800", "9600" };
            foreach (string cb in CBArray)
            {
                ComBaud.Items.Add(cb);
            }
            // Index 2 selects "9600" as the default baud rate.
            ComBaud.SelectedIndex = 2;

            //Com Parity
            string[] CPArray = { "None", "Odd", "Even" };
            foreach (string cp in CPArray)
            {
                ComParity.Items.Add(cp);
            }
            ComParity.SelectedIndex = 0;

            //Com Databits
            TBDataBits.Text = "8";

            //Com Stopbits
            string[] CSBArray = { "None", "One", "OnePointFive", "Two" };
            foreach (string csb in CSBArray)
            {
                CBStopBits.Items.Add(csb);
            }
            // These strings match the StopBits enum names, so OpenPort can use Enum.Parse on them;
            // index 1 is "One". Choosing "None" makes the SerialPort StopBits setter throw, which
            // lands in OpenPort's catch.
            CBStopBits.SelectedIndex = 1;
        }

        /// <summary>
        /// Every setting is read from the setup page. Any failure, such as a non-numeric data-bits
        /// text or a rejected setting, is shown in a message box and turns the status text red, and
        /// the buttons keep their closed-port state.
        /// </summary>
        private void OpenPort()
        {
            if (COMPort.Items.Count != 0)
            {
                try
                {
                    //Initial the Port
                    port.PortName = COMPort.SelectedItem.ToString();

                    //Set Parity
                    if (ComParity.SelectedIndex == 0)
                    {
                        // The parity mapping follows the order of CPArray in InitialComm, so the
                        // array and these indexes must change together.
                        port.Parity = Parity.None;
                    }
                    else if (ComParity.SelectedIndex == 1)
                    {
                        port.Parity = Parity.Odd;
                    }
                    else if (ComParity.SelectedIndex == 2)
                    {
                        port.Parity = Parity.Even;
                    }

                    //Set BaudRate
                    port.BaudRate = Convert.ToInt32(ComBaud.SelectedItem.ToString());
                    // Convert.ToInt32 throws a FormatException on text that is not a number, which
                    // the catch reports.
                    port.DataBits = Convert.ToInt32(TBDataBits.Text);
                    port.StopBits = (StopBits)Enum.Parse(typeof(StopBits), CBStopBits.SelectedItem.ToString());

                    // A port that is already open is closed before Open is called again with the
                    // new settings.
                    if (port.IsOpen)
                    {
                        port.Close();
                        port.Dispose();
                    }

                    //Open the Port
                    port.Open();

                    //Starting Port Remind
                    TBMeterConStatus.Foreground = Brushes.GreenYellow;

                    // The status text names the protocol chosen at the moment the port opens;
                    // COMProtocol_SelectionChanged rewrites it if the protocol changes while the
                    // port is open.
                    switch (COMProtocol.SelectedIndex)
                    {
                        case 0:
                            TBMeterConStatus.Text = "Communication Port is Opened! \rYou have Selected 75' Protocol";
                            break;
                        case 1:
                            TBMeterConStatus.Text = "Communication Port is Opened! \rYou have Selected 73' Protocol";
                            break;
                    }

                    //Enable Next Button
                    BCommSetupNext.IsHitTestVisible = true;
                    // Next is enabled only once the port has opened; ClosePort disables it again.
                    BCommSetupNext.Opacity = 1;

                    //Start End Button
                    EndBtn.Background = new SolidColorBrush(Color.FromArgb(255, 5, 19, 35));
                    EndBtn.IsHitTestVisible = true;
                    EndBtn.Opacity = 1;

                    StartBtn.Background = new SolidColorBrush(Color.FromArgb(255, 84, 90, 98));
                    // A Start button that cannot be hit doubles as the "port is open" flag that
                    // COMProtocol_SelectionChanged checks.
                    StartBtn.IsHitTestVisible = false;
                    StartBtn.Opacity = 0.5;
                }
                catch (Exception ex)
                {
                    // The port settings applied before the failure stay on the SerialPort object,
                    // but the buttons stay as they were, so the user can fix the settings and
                    // press Start again.
                    System.Windows.MessageBox.Show("Error opening port: " + ex.Message, "Communication Setup Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);

                    //Starting Port Remind
                    TBMeterConStatus.Foreground = Brushes.Red;
                    TBMeterConStatus.Text = "Communication Port Opening Failed!";
                }
            }
            else
            {
                // Reached when GetSerialPorts found no port names.
                System.Windows.MessageBox.Show("No Communication Ports In Master", "Communication Setup Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Puts the setup page back into its closed state. It also makes the navigation buttons
        /// unusable, so the pages past setup stay unreachable until Next is pressed again.
        /// </summary>
        private void ClosePort()
        {
            TBMeterConStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 159, 211, 222));
            TBMeterConStatus.Text = "Please Select the Correct Protocol (75' or 73') and \rPress Connect to Open the Port.";

            // Called even when the port was never opened, for example from
            // COMPort_SelectionChanged or CloseApp_Click.
            port.Close();
            port.Dispose();

            BCommSetupNext.IsHitTestVisible = false;
            BCommSetupNext.Opacity = 0.5;

            EndBtn.Background = new SolidColorBrush(Color.FromArgb(255, 84, 90, 98));
            EndBtn.Opacity = 0.5;
            EndBtn.IsHitTestVisible = false;

            StartBtn.Background = new SolidColorBrush(Color.FromArgb(255, 5, 19, 35));
            StartBtn.Opacity = 1;
            StartBtn.IsHitTestVisible = true;

            // Only BCommSetupNext_Click makes these buttons usable again.
            BBasicParameters.IsHitTestVisible = false;
            BGPRSParameters.IsHitTestVisible = false;
            BCommunicationSetup.IsHitTestVisible = false;
            BADDISettings.IsHitTestVisible = false;
            BRealTimeData.IsHitTestVisible = false;
        }
        #endregion

        #region Port Event

        //Com Port drop down open
        private void COMPort_DropDownOpened(object sender, EventArgs e)
        {
            // Refreshing the list every time the drop-down opens picks up ports that appeared
            // after the window was created.
            GetSerialPorts();
        }

        /// <summary>
        /// Start button click event to open port.
        /// </summary>
        private void StartBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenPort();
        }

        /// <summary>
        /// End button click event to close port.
        /// </summary>
        private void EndBtn_Click(object sender, RoutedEventArgs e)
        {
            ClosePort();
        }

        private void COMPort_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Picking a different port name closes the current port, so the new choice takes
            // effect only after Start is pressed again.
            ClosePort();
        }

        private void COMProtocol_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any index other than 0 or 1, including -1 for an empty selection, gives "00", which
            // the navigation handlers reject with a message.
            switch (COMProtocol.SelectedIndex)
            {
                case 0:
                    ProtocolMode = "75";
                    break;
                case 1:
                    ProtocolMode = "73";
                    break;
                default:
                    ProtocolMode = "00";
                    break;
            }

            // Runs only while the port is open, so the open-port status text names the newly
            // chosen protocol.
            if (StartBtn.IsHitTestVisible == false)
            {
                switch (COMProtocol.SelectedIndex)
                {
                    case 0:
                        TBMeterConStatus.Text = "Communication Port is Opened! \rYou have Selected 75' Protocol";
                        break;
                    case 1:
                        TBMeterConStatus.Text = "Communication Port is Opened! \rYou have Selected 73' Protocol";
                        break;
                }
            }
        }
        #endregion

        #endregion

        #region Window Effect

        //Change Window
        private void TitleBarCetus_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the user move the window by dragging the title bar with the left
            // button held down.
            DragMove();
        }

        private void PBSWAbout_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            new About().ShowDialog();
        }

        //Close the Config software
        private void CloseApp_Click(object sender, RoutedEventArgs e)
        {
            // The port is released before the window closes.
            ClosePort();
            Close();

            // The code after Close still runs; ShowDialog then blocks this handler until the
            // starting window is closed.
            new StartingWindow().ShowDialog();
        }

        //Minimize win
        private void MinimizeApp_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }
        #endregion

        #region Tab Navigation

        /// <summary>
        /// Enables the navigation buttons and then opens the basic-parameters tab for the current
        /// protocol. The 75 pages occupy tabs 2 to 5 and the 73 pages tabs 6 to 9, so each 73 tab
        /// is its 75 tab plus 4.
        /// </summary>
        private void BCommSetupNext_Click(object sender, RoutedEventArgs e)
        {
            BBasicParameters.IsHitTestVisible = true;
            BGPRSParameters.IsHitTestVisible = true;
            BCommunicationSetup.IsHitTestVisible = true;
            BADDISettings.IsHitTestVisible = true;
            BRealTimeData.IsHitTestVisible = true;

            // Example: with ProtocolMode "73", tab 6 is selected; with "75", tab 2.
            switch (ProtocolMode)
            {
                case "75":
                    if (TabControl1.SelectedIndex != 2)
                    {
                        TabControl1.SelectedIndex = 2;
                    }
                    break;
                case "73":
                    if (TabControl1.SelectedIndex != 6)
                    {
                        TabControl1.SelectedIndex = 6;
                    }
                    break;
                // No protocol is chosen, so the tab stays as it is, but the navigation buttons
                // enabled above stay usable.
                case "00":
                    {
                        System.Windows.MessageBox.Show("Please Select a NL3 Protocol", "Protocol Not Selected",
                                MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    break;
                default:
                    {
                        System.Windows.MessageBox.Show("Please Select a NL3 Protocol", "Protocol Not Selected",
                                MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    break;
            }
        }

        private void BParametersBack_Click(object sender, RoutedEventArgs e)
        {
            // Tab 1 is the communication setup page, the same page BCommunicationSetup_Click
            // opens.
            TabControl1.SelectedIndex = 1;
        }
        #region NavigationBar

        private void BCommunicationSetup_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedIndex = 1;
        }

        /// <summary>
        /// Uses the same protocol mapping as BCommSetupNext_Click: 75 gives tab 2 and 73 gives tab
        /// 6.
        /// </summary>
        private void BBasicParameters_Click(object sender, RoutedEventArgs e)
        {
            switch (ProtocolMode)
            {
                case "75":
                    if (TabControl1.SelectedIndex != 2)
                    {
                        TabControl1.SelectedIndex = 2;
                    }
                    break;
                case "73":
                    if (TabControl1.SelectedIndex != 6)
                    {
                        TabControl1.SelectedIndex = 6;
                    }
                    break;
                case "00":
                    {
                        System.Windows.MessageBox.Show("Please Select a NL3 Protocol", "Protocol Not Selected",
                                MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    break;
                default:
                    {
                        System.Windows.MessageBox.Show("Please Select a NL3 Protocol", "Protocol Not Selected",
                                MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// GPRS parameters open tab 3 for 75 and tab 7 for 73.
        /// </summary>
        private void BGPRSParameters_Click(object sender, RoutedEventArgs e)
        {
            switch (ProtocolMode)
            {
                case "75":
                    if (TabControl1.SelectedIndex != 3)
                    {
                        TabControl1.SelectedIndex = 3;
                    }
                    break;
                case "73":
                    if (TabControl1.SelectedIndex != 7)
                    {
                        TabControl1.SelectedIndex = 7;
                    }
                    break;
                case "00":
                    {
                        System.Windows.MessageBox.Show("Please Select a NL3 Protocol", "Protocol Not Selected",
                                MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    break;
                default:
                    {
                        System.Windows.MessageBox.Show("Please Select a NL3 Protocol", "Protocol Not Selected",
                                MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// ADDI settings open tab 4 for 75 and tab 8 for 73.
        /// </summary>
        private void BADDISettings_Click(object sender, RoutedEventArgs e)
        {
            switch (ProtocolMode)
            {
                case "75":
                    if (TabControl1.SelectedIndex != 4)
                    {
                        TabControl1.SelectedIndex = 4;
                    }
                    break;
                case "73":
                    if (TabControl1.SelectedIndex != 8)
                    {
                        TabControl1.SelectedIndex = 8;
                    }
                    break;
                case "00":
                    {
                        System.Windows.MessageBox.Show("Please Select a NL3 Protocol", "Protocol Not Selected",
                                MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    break;
                default:
                    {
                        System.Windows.MessageBox.Show("Please Select a NL3 Protocol", "Protocol Not Selected",
                                MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    break;
            }
        }

        /// <summary>
        /// Real-time data opens tab 5 for 75 and tab 9 for 73.
        /// </summary>
        private void BRealTimeData_Click(object sender, RoutedEventArgs e)
        {
            switch (ProtocolMode)
            {
                case "75":
                    if (TabControl1.SelectedIndex != 5)
                    {
                        TabControl1.SelectedIndex = 5;
                    }
                    break;
                case "73":
                    if (TabControl1.SelectedIndex != 9)
                    {
                        TabControl1.SelectedIndex = 9;
                    }
                    break;
                case "00":
                    {
                        System.Windows.MessageBox.Show("Please Select a NL3 Protocol", "Protocol Not Selected",
                               MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    break;
                default:
                    {
                        System.Windows.MessageBox.Show("Please Select a NL3 Protocol", "Protocol Not Selected",
                               MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    break;
            }
            
        }
        #endregion

        #region Navigation Sytle
        /// <summary>
        /// Gives BUserProfile the highlighted style and puts each of the other navigation buttons
        /// back to the normal bold, size 13 style.
        /// </summary>
        private void UserProfileLoaded()
        {
            //Send Word Style
            BUserProfile.FontWeight = FontWeights.ExtraBlack;
            BUserProfile.FontSize = 16;
            BUserProfile.Foreground = System.Windows.Media.Brushes.White;
            BUserProfile.Background = new SolidColorBrush(Color.FromArgb(255, 18, 35, 56));

            //ReadSentence
            BRealTimeData.FontWeight = FontWeights.Bold;
            BRealTimeData.FontSize = 13;
            BRealTimeData.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
            BRealTimeData.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));

            BADDISettings.FontWeight = FontWeights.Bold;
            BADDISettings.FontSize = 13;
            BADDISettings.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
            BADDISettings.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));

            BGPRSParameters.FontWeight = FontWeights.Bold;
            BGPRSParameters.FontSize = 13;
            BGPRSParameters.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
            BGPRSParameters.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));

            BBasicParameters.FontWeight = FontWeights.Bold;
            BBasicParameters.FontSize = 13;
            BBasicParameters.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
            BBasicParameters.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));

            BCommunicationSetup.FontWeight = FontWeights.Bold;
            BCommunicationSetup.FontSize = 13;
            BCommunicationSetup.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
            BCommunicationSetup.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));

            //RectAllCommand
            RectUserProfile1.Visibility = Visibility.Visible;
            // Only the marker rectangle next to the user profile button stays visible; the five
            // other markers are hidden so that one entry at a time is marked.
            RectCommunicationSetup1.Visibility = Visibility.Hidden;
            RectBasicParameters1.Visibility = Visibility.Hidden;

            RectGPRSParameters1.Visibility = Visibility.Hidden;
            RectADDISettings1.Visibility = Visibility.Hidden;
            RectRealTimeData1.Visibility = Visibility.Hidden;
        }
        #endregion
        #endregion
    }
}
