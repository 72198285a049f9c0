/*
 * Exports device parameters and logged samples to Excel, and handles login and the login form's
 * input controls. SaveParameter and SaveLogData each start Excel through COM interop, fill the
 * first worksheet, ask for a path with a save dialog, and close Excel and release the COM objects
 * in a finally block. Login calls a PostgreSQL function through the shared conn, cmd and sql
 * fields. If anything in that path throws, it checks the credentials against a local user
 * repository instead. Both paths pass an integer to LoginLogic, which switches tabs and shows
 * either the admin or the user set of controls.
 */
using Microsoft.Office.Interop.Excel;
using Npgsql;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace MeldaTia
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : System.Windows.Window
    {
        /// <summary>
        /// Builds a two-column sheet with a label string in column A and the matching current value
        /// in column B of the same row. Rows 29 to 31 are left empty. The values are read at export
        /// time from the static GARROVEX members, not from the on-screen text boxes.
        /// </summary>
        private void SaveParameter()
        {
            {
                Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();

                // This return comes before the try block, so the finally cleanup is not reached
                // here. No workbook or sheet exists yet at this point.
                if (excelApp == null)
                {
                    System.Windows.MessageBox.Show("Excel is not installed.");
                    return;
                }

                Workbooks workbooks = excelApp.Workbooks;
                // The xlWBATWorksheet template creates a workbook with a single sheet. Excel
                // collections are one-based, so Worksheets[1] is that sheet.
                Workbook workbook = workbooks.Add(XlWBATemplate.xlWBATWorksheet);
                Worksheet worksheet = (Worksheet)workbook.Worksheets[1];

                // Cells takes a one-based [row, column] pair, so [1, 1] is cell A1.
                worksheet.Cells[1, 1] = "Flow_Unit";
                worksheet.Cells[2, 1] = "CBFlowRateUnit";
                worksheet.Cells[3, 1] = "TBMeterAdd";
                worksheet.Cells[4, 1] = "outPulseD1";
                worksheet.Cells[5, 1] = "TBKFactor";
                worksheet.Cells[6, 1] = "TBMeterSpan";
                worksheet.Cells[7, 1] = "TBMeterSize";
                worksheet.Cells[8, 1] = "outPulseD1";
                worksheet.Cells[9, 1] = "TBEPDThr";
                worksheet.Cells[10, 1] = "TBDampling";
                worksheet.Cells[11, 1] = "TBUserFactor";
                worksheet.Cells[12, 1] = "TBSensorFactor";
                worksheet.Cells[13, 1] = "TBPulseWidth";
                worksheet.Cells[14, 1] = "TBFrequencyDuty";
                worksheet.Cells[15, 1] = "CBFlowDir";
                worksheet.Cells[16, 1] = "TBSensorSerial";
                worksheet.Cells[17, 1] = "TBSensorZero";
                worksheet.Cells[18, 1] = "TBZeroCutOff";
                worksheet.Cells[19, 1] = "TBTransducerSerial";
                worksheet.Cells[20, 1] = "TBTransducerFactor";
                worksheet.Cells[21, 1] = "TBMeasurementinterval";
                worksheet.Cells[22, 1] = "TBFlowTotalizer";
                worksheet.Cells[23, 1] = "TBReverseFlowTotalize";
                worksheet.Cells[24, 1] = "TBThreshold5S";
                worksheet.Cells[25, 1] = "CBDOutType";
                worksheet.Cells[26, 1] = "CBRevFEn";
                worksheet.Cells[27, 1] = "CBEmptyEnable";
                worksheet.Cells[28, 1] = "TBThreshold5S";
                worksheet.Cells[32, 1] = "LInterFilterEn";
                worksheet.Cells[33, 1] = "LDisplayFilterEn";
                worksheet.Cells[34, 1] = "LDamplingEn";
                worksheet.Cells[35, 1] = "LLinearizationSwitch";
                worksheet.Cells[36, 1] = "SCOPE0";
                worksheet.Cells[37, 1] = "K0";
                worksheet.Cells[38, 1] = "SCOPE1";
                worksheet.Cells[39, 1] = "K1";
                worksheet.Cells[40, 1] = "SCOPE2";
                worksheet.Cells[41, 1] = "K2";
                worksheet.Cells[42, 1] = "SCOPE3";
                worksheet.Cells[43, 1] = "K3";
                worksheet.Cells[44, 1] = "SCOPE4";
                worksheet.Cells[45, 1] = "K4";



                // The wait cursor is reset to the arrow in finally, so it is restored whether the
                // save succeeds, is cancelled or throws.
                this.Cursor = System.Windows.Input.Cursors.Wait;

                try
                {
                    // Most values go through ToString before being stored. Direction, sensorSn and
                    // transSn are assigned as they are.
                    worksheet.Cells[1, 2] = GARROVEX.Flow_Unit.flow.ToString();
                    worksheet.Cells[2, 2] = GARROVEX.Flow_Unit.flow.ToString();
                    worksheet.Cells[3, 2] = GARROVEX.FlowPrameter.Address.ToString();
                    worksheet.Cells[4, 2] = GARROVEX.FlowPrameter.outPulseD1.ToString();
                    worksheet.Cells[5, 2] = GARROVEX.FlowPrameter.KFactor.ToString();
                    worksheet.Cells[6, 2] = GARROVEX.FlowPrameter.Span.ToString();
                    worksheet.Cells[7, 2] = GARROVEX.FlowPrameter.MeterSize.ToString();
                    worksheet.Cells[8, 2] = GARROVEX.FlowPrameter.outFreqT.ToString();
                    worksheet.Cells[9, 2] = GARROVEX.FlowPrameter.EPDThreshold.ToString();
                    worksheet.Cells[10, 2] = GARROVEX.FlowPrameter.transRC.ToString();
                    worksheet.Cells[11, 2] = GARROVEX.FlowPrameter.UserFactor.ToString();
                    worksheet.Cells[12, 2] = GARROVEX.FlowPrameter.SensorFactor.ToString();
                    worksheet.Cells[13, 2] = GARROVEX.FlowPrameter.outPulseWide.ToString();
                    worksheet.Cells[14, 2] = GARROVEX.FlowPrameter.outFreqDC.ToString();
                    worksheet.Cells[15, 2] = GARROVEX.FlowPrameter.Direction;
                    worksheet.Cells[16, 2] = GARROVEX.FlowPrameter.sensorSn;
                    worksheet.Cells[17, 2] = GARROVEX.FlowPrameter.sensorZero.ToString();
                    worksheet.Cells[18, 2] = GARROVEX.FlowPrameter.transCutoff.ToString();
                    worksheet.Cells[19, 2] = GARROVEX.FlowPrameter.transSn;
                    worksheet.Cells[20, 2] = GARROVEX.FlowPrameter.transK.ToString();
                    worksheet.Cells[21, 2] = GARROVEX.FlowPrameter.runPauseTim.ToString();
                    worksheet.Cells[22, 2] = GARROVEX.FlowPrameter.total_PQ.ToString();
                    worksheet.Cells[23, 2] = GARROVEX.Flow_Data.ReverseTotalFlowDot.ToString();
                    worksheet.Cells[24, 2] = GARROVEX.FlowPrameter.changeTh.ToString();
                    worksheet.Cells[25, 2] = GARROVEX.FlowPrameter.pulseType.ToString();
                    worksheet.Cells[26, 2] = GARROVEX.FlowPrameter.ReverseEnable.ToString();
                    worksheet.Cells[27, 2] = GARROVEX.FlowPrameter.condEn.ToString();
                    worksheet.Cells[28, 2] = GARROVEX.FlowPrameter.changeTh.ToString();
                    worksheet.Cells[32, 2] = GARROVEX.FlowPrameter.changeTh.ToString();
                    worksheet.Cells[33, 2] = GARROVEX.FlowPrameter.pulseType.ToString();
                    worksheet.Cells[34, 2] = GARROVEX.FlowPrameter.ReverseEnable.ToString();
                    worksheet.Cells[35, 2] = GARROVEX.FlowPrameter.condEn.ToString();
                    worksheet.Cells[36, 2] = GARROVEX.FlowPrameter.nonlinearScope0.ToString();
                    worksheet.Cells[37, 2] = GARROVEX.FlowPrameter.nonlinearK0.ToString();
                    worksheet.Cells[38, 2] = GARROVEX.FlowPrameter.nonlinearScope1.ToString();
                    worksheet.Cells[39, 2] = GARROVEX.FlowPrameter.nonlinearK1.ToString();
                    worksheet.Cells[40, 2] = GARROVEX.FlowPrameter.nonlinearScope2.ToString();
                    worksheet.Cells[41, 2] = GARROVEX.FlowPrameter.nonlinearK2.ToString();
                    worksheet.Cells[42, 2] = GARROVEX.FlowPrameter.nonlinearScope3.ToString();
                    worksheet.Cells[43, 2] = GARROVEX.FlowPrameter.nonlinearK3.ToString();
                    worksheet.Cells[44, 2] = GARROVEX.FlowPrameter.nonlinearScope4.ToString();
                    worksheet.Cells[45, 2] = GARROVEX.FlowPrameter.nonlinearK4.ToString();






                    // Prompt the user to save the parameters to an XLSX file

                    string dtSerialNumber = TBTransducerSerial.Text;
                    // NUL characters are not allowed in Windows file names, so they become spaces.
                    // For example, "AB12\0\0" becomes "AB12  " before it goes into the default
                    // file name.
                    dtSerialNumber = dtSerialNumber.Replace('\0', ' ');
                    // The format uses hyphens and an underscore instead of colons, which file
                    // names cannot contain. A time of 14:05:09 appears as "14-05-09".
                    string time_stamp = DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
                    // The default name has the form prefix_serial_timestamp.xlsx. The user can
                    // still change it in the dialog.
                    string defaultFileName = "Norverel_ParameterSetup_" + dtSerialNumber + "_" + time_stamp + ".xlsx";
                    Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog
                    {
                        Filter = "Excel Workbook (*.xlsx)|*.xlsx",
                        DefaultExt = ".xlsx",
                        AddExtension = true,
                        FileName = defaultFileName
                    };

                    // ShowDialog returns a bool?, so comparing with true treats both false and
                    // null as a cancel.
                    if (saveFileDialog.ShowDialog() == true)
                    {
                        string filePath = saveFileDialog.FileName;
                        // The in-memory workbook is written only here. Every other path discards
                        // it when finally closes it.
                        workbook.SaveAs(filePath);

                        System.Windows.MessageBox.Show("File saved successfully.", "Confirmation", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show("Save operation was cancelled.", "Save Cancelled", MessageBoxButton.OK, MessageBoxImage.Information);
                    }


                }
                catch (Exception ex)
                {
                    // An exception from reading values, from the dialog or from SaveAs is shown as
                    // a message box. The cleanup in finally still runs afterwards.
                    System.Windows.MessageBox.Show(ex.Message, "Save Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    // Close the Excel application and release resources
                    workbook.Close(false);
                    // The earlier Close(false) discards the workbook without a save prompt,
                    // because a successful SaveAs has already written the file. Quit then ends the
                    // Excel instance started above.
                    excelApp.Quit();

                    Cursor = System.Windows.Input.Cursors.Arrow;

                    // Release the Excel COM objects (the stand-in of stubs/ holds none)
                    if (Marshal.IsComObject(worksheet)) Marshal.ReleaseComObject(worksheet);
                    // Objects are released from the innermost (sheet) out to the application, so
                    // no child wrapper outlives its parent.
                    if (Marshal.IsComObject(workbook)) Marshal.ReleaseComObject(workbook);
                    if (Marshal.IsComObject(workbooks)) Marshal.ReleaseComObject(workbooks);
                    if (Marshal.IsComObject(excelApp)) Marshal.ReleaseComObject(excelApp);

                    worksheet = null;
                    workbook = null;
                    workbooks = null;
                    excelApp = null;
                    // The Range wrappers created by each Cells[...] access are not released one by
                    // one. Dropping the references and forcing a collection plus finalization
                    // releases those wrappers too, so the Excel process can exit.
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();
                }
            }
        }








        /// <summary>
        /// Resets the sample log, exporting it first when auto-save is ticked. SaveLogData runs
        /// synchronously with its own dialogs, so clearing waits until the user has saved or
        /// cancelled. After a cancel, the data is still cleared.
        /// </summary>
        private void BResetRecord_Click(object sender, RoutedEventArgs e)
        {
            if (CBAutoSave.IsChecked == true)
            {
                SaveLogData();
            }

            // The clear has to come after SaveLogData. In the reverse order the export would hold
            // only the header row.
            DataList.Clear();
            CountPollCount = 0;



            ClearData();















        }




        /// <summary>
        /// Writes a header in row 1 and then one row per DataList entry. The Excel setup, save
        /// dialog and COM cleanup match SaveParameter.
        /// </summary>
        private void SaveLogData()
        {
            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();

            if (excelApp == null)

            {
                System.Windows.MessageBox.Show("Excel is not installed.");
                return;
            }

            Workbooks workbooks = excelApp.Workbooks;
            Workbook workbook = workbooks.Add(XlWBATemplate.xlWBATWorksheet);
            Worksheet worksheet = (Worksheet)workbook.Worksheets[1]; // Use index 1 to target the first worksheet

            worksheet.Cells[1, 1] = "Number";
            worksheet.Cells[1, 2] = "Time";
            worksheet.Cells[1, 3] = "Measurement";
            worksheet.Cells[1, 4] = "Filtered Data";


            // Set the cursor to a wait cursor (e.g., hourglass)
            this.Cursor = System.Windows.Input.Cursors.Wait;

            try
            {
                // Write the log data to the worksheet
                for (int row = 2; row < DataList.Count + 2; row++)
                {
                    // Row r holds element r - 2. With three entries, rows 2 to 4 are filled and
                    // the loop stops when row reaches Count + 2 = 5. An empty list produces a
                    // sheet with only the header.
                    worksheet.Cells[row, 1] = DataList.ElementAt(row - 2).Number.ToString();
                    // RealTime is stored as it is, while the numeric fields go through ToString.
                    worksheet.Cells[row, 2] = DataList.ElementAt(row - 2).RealTime;
                    worksheet.Cells[row, 3] = DataList.ElementAt(row - 2).Measurement.ToString();
                    worksheet.Cells[row, 4] = DataList.ElementAt(row - 2).FilterData.ToString();
                }

                // Prompt the user to save the log data to an XLSX file

                string dtSerialNumber = TBTransducerSerial.Text;
                // As in SaveParameter, NULs become spaces so the serial number can be part of a
                // file name.
                dtSerialNumber = dtSerialNumber.Replace('\0', ' ');
                string time_stamp = System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
                string defaultFileName = "Norverel_logdata_" + dtSerialNumber + "_" + time_stamp + ".xlsx";
                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog
                {
                    Filter = "Excel Workbook (*.xlsx)|*.xlsx",
                    DefaultExt = ".xlsx",
                    AddExtension = true,
                    FileName = defaultFileName
                };

                // A false or null result from the dialog counts as a cancel, and the workbook is
                // discarded unsaved.
                if (saveFileDialog.ShowDialog() == true)
                {
                    string filePath = saveFileDialog.FileName;
                    workbook.SaveAs(filePath);

                    System.Windows.MessageBox.Show("File saved successfully.", "Confirmation", MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    System.Windows.MessageBox.Show("Save operation was cancelled.", "Save Cancelled", MessageBoxButton.OK, MessageBoxImage.Information);
                }



            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "Save Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // Close the Excel application and release resources
                workbook.Close(false);
                excelApp.Quit();

                // Reset the cursor to the default arrow
                Cursor = System.Windows.Input.Cursors.Arrow;

                // Release the Excel COM objects (the stand-in of stubs/ holds none)
                if (Marshal.IsComObject(worksheet)) Marshal.ReleaseComObject(worksheet);
                if (Marshal.IsComObject(workbook)) Marshal.ReleaseComObject(workbook);
                if (Marshal.IsComObject(workbooks)) Marshal.ReleaseComObject(workbooks);
                if (Marshal.IsComObject(excelApp)) Marshal.ReleaseComObject(excelApp);

                worksheet = null;
                workbook = null;
                workbooks = null;
                excelApp = null;
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }


        }




        /// <summary>
        /// Acts on the code from either login path. 1 grants user access, 2 grants admin access,
        /// and any other value reports a failed login. LoginCount rises on each success, so only
        /// the first success opens tab 1 and every later one opens tab 3.
        /// </summary>
        private void LoginLogic(int result)
        {
            if (result == 1 || result == 2)
            {
                LoginCount++;


               
                // A user who returns to the login tab through BUserModeEdit and signs in again has
                // LoginCount 2 and so lands on tab 3.
                if (LoginCount == 1)
                {
                    TabControl1.SelectedIndex = 1;
                }

               
                else
                {
                    TabControl1.SelectedIndex = 3;
                }

                // All three credential boxes are cleared, so the password stays in neither the
                // masked box nor the plain-text box.
                TBUserName.Clear();
                TBPassword.Clear();
                TBPasswordshow.Clear();
                // Admin mode shows the upload button and hides the admin-request control, and user
                // mode does the opposite. AdminAccess or UserAccess then switches the editable
                // field set.
                if (result == 2)
                {
                    LPAccessLevelUser.Visibility = Visibility.Hidden;
                    LPAccessLevelAdmin.Visibility = Visibility.Visible;
                    UploadToDatabase.Visibility = Visibility.Visible;
                    AdminAcess.Visibility = Visibility.Collapsed;
                    UploadToDatabase.IsEnabled = true;
                    AdminAccess();
                    // Login closes conn again after this returns. Calling Close on an already
                    // closed ADO.NET connection is allowed, so the repeated calls do not throw.
                    conn.Close();
                }
                else
                {
                    LPAccessLevelUser.Visibility = Visibility.Visible;
                    LPAccessLevelAdmin.Visibility = Visibility.Hidden;
                    AdminAcess.Visibility = Visibility.Visible;
                    UploadToDatabase.Visibility = Visibility.Collapsed;
                    UploadToDatabase.IsEnabled = false;
                    UserAccess();
                    conn.Close();
                }

            }
            else
            {
                System.Windows.MessageBox.Show("Please check your username or password", "Login Failed", MessageBoxButton.OK, MessageBoxImage.Error);
                // On the offline path conn was already closed in the catch block. This call then
                // has nothing left to close.
                conn.Close();
            }
        }


        /// <summary>
        /// Opens the shared connection and calls the u_login database function with the typed name
        /// and password. The catch block handles any exception, whether from the network, the query
        /// or the cast, by trying the local repository instead.
        /// </summary>
        private void Login()
        {


            try
            {
                conn.Open();
                // The :_username and :_password placeholders are bound by the AddWithValue calls,
                // so user text is sent as parameters and not spliced into the SQL.
                sql = "select * from u_login(:_username,:_password)";
                cmd = new NpgsqlCommand(sql, conn);
                cmd.Parameters.AddWithValue("_username", TBUserName.Text);
                cmd.Parameters.AddWithValue("_password", TBPassword.Password);
                 // ExecuteScalar returns the first column of the first row. The unboxing cast
                 // needs a boxed Int32, so a null, DBNull or other numeric type throws and sends
                 // control to the offline path.
                 int result = (int)cmd.ExecuteScalar();
                

                LoginLogic(result);
                conn.Close();
            }
        
                catch (Exception)
            {
                // If there's a network error or any other exception, attempt offline login
                conn.Close();
                // The offline check runs for every exception type, not only network failures.
                AlroLia.LocalUserRepository localUserRepository = new AlroLia.LocalUserRepository();
                
                
                    // The result goes to LoginLogic, which reads 1 and 2 as access levels, the
                    // same as for the database result.
                    int result = localUserRepository.AuthenticateUser(TBUserName.Text, TBPassword.Password);
                    LoginLogic(result);
                
            }


        }



        private void BLogin_Click(object sender, RoutedEventArgs e)
        {
            Login();
        }

        /// <summary>
        /// Only shows an informational message and changes no state.
        /// </summary>
        private void TBHelp_MouseDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.MessageBox.Show("Please contact your sales representative or send email to contact@vendor.example to request your account log in information", "Login Help", MessageBoxButton.OK, MessageBoxImage.Question);

        }

        /// <summary>
        /// Return submits the login. Tab is marked handled to stop the default focus move, and
        /// focus goes back to the user-name box with its text selected.
        /// </summary>
        private void TBPassword_PreviewKeyDown(object sender, KeyEventArgs e)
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

        /// <summary>
        /// Same as the masked box's handler, for when the password is shown as plain text.
        /// </summary>
        private void TBPasswordshow_PreviewKeyDown(object sender, KeyEventArgs e)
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

        /// <summary>
        /// Tab goes to whichever password box is in use. A visible BHidePassword means the masked
        /// box is showing, and a visible BPasswordShower means the plain box is. If neither is
        /// visible, Tab is left unhandled and WPF's default navigation applies.
        /// </summary>
        private void TBUserName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                Login();
            }
            if (e.Key == Key.Tab)
            {
                if (BHidePassword.IsVisible == true)
                {
                    e.Handled = true;
                    TBPassword.Focus();
                    TBPassword.SelectAll();
                }
                else if (BPasswordShower.IsVisible == true)
                {
                    e.Handled = true;
                    TBPasswordshow.Focus();
                    TBPasswordshow.SelectAll();
                }
            }
        }



        /// <summary>
        /// Handling the preview event stops the click from placing a caret, so a click always
        /// selects the whole content.
        /// </summary>
        private void TBUserName_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            TBUserName.Focus();
            TBUserName.SelectAll();
        }

        private void TBPassword_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            TBPassword.Focus();
            TBPassword.SelectAll();
        }

        private void TBPasswordshow_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            TBPasswordshow.Focus();
            TBPasswordshow.SelectAll();
        }

        /// <summary>
        /// Returns to the login tab (index 0) and calls UserProfileLoaded before focusing the
        /// user-name box. Setting Handled stops the Click event from bubbling further.
        /// </summary>
        private void BUserModeEdit_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedIndex = 0;
            UserProfileLoaded();
            e.Handled = true;
            TBUserName.Focus();
            TBUserName.SelectAll();
        }

        /// <summary>
        /// Switches from the masked PasswordBox to the plain TextBox. BPasswordShower_Click
        /// reverses the switch.
        /// </summary>
        private void BHidePassword_Click(object sender, RoutedEventArgs e)
        {
            // The text is copied before the swap, so the plain box shows the current password at
            // once.
            TBPasswordshow.Text = TBPassword.Password;
            TBPasswordshow.Visibility = Visibility.Visible;
            TBPassword.Visibility = Visibility.Collapsed;
            BHidePassword.Visibility = Visibility.Collapsed;
            BPasswordShower.Visibility = Visibility.Visible;
        }

        private void BPasswordShower_Click(object sender, RoutedEventArgs e)
        {
            // The text is copied back, so edits made while the password was visible are kept in
            // the PasswordBox.
            TBPassword.Password = TBPasswordshow.Text;
            TBPasswordshow.Visibility = Visibility.Collapsed;
            TBPassword.Visibility = Visibility.Visible;
            BHidePassword.Visibility = Visibility.Visible;
            BPasswordShower.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Keeps the PasswordBox in step on every keystroke in the plain box. Login reads
        /// TBPassword.Password even when the plain box is the one in use.
        /// </summary>
        private void PasswordTextChanged(object sender, TextChangedEventArgs e)
        {
            TBPassword.Password = TBPasswordshow.Text;
        }
        /// <summary>
        /// For each of six fields (sensor serial, transducer serial, meter size, sensor factor,
        /// transducer factor, sensor zero), this hides the read-only user box and shows the
        /// editable box with its Edit and Set buttons. UserAccess sets every one of these controls
        /// to the opposite state.
        /// </summary>
        private void AdminAccess()
        {
            TBSensorSerial.Visibility = Visibility.Collapsed;
            TBAdminSensorSerial.Visibility = Visibility.Visible;
            BSensorSerialSet.Visibility = Visibility.Visible;
            BSensorSerialEdit.Visibility = Visibility.Visible;
            TBTransducerSerial.Visibility = Visibility.Collapsed;
            TBAdminTransducerSerial.Visibility = Visibility.Visible;
            BTransducerSerialSet.Visibility = Visibility.Visible;
            BTransducerSerialEdit.Visibility = Visibility.Visible;
            TBUserMeterSize.Visibility = Visibility.Collapsed;
            TBMeterSize.Visibility = Visibility.Visible;
            BMeterSizeEdit.Visibility = Visibility.Visible;
            BMeterSizeSet.Visibility = Visibility.Visible;
            TBUserSensorFactor.Visibility = Visibility.Collapsed;
            TBSensorFactor.Visibility = Visibility.Visible;
            BSensorFactorEdit.Visibility = Visibility.Visible;
            BSensorFactorSet.Visibility = Visibility.Visible;
            TBUserTransducerFactor.Visibility = Visibility.Collapsed;
            TBTransducerFactor.Visibility = Visibility.Visible;
            BTransducerFactorEdit.Visibility = Visibility.Visible;
            BTransducerFactorSet.Visibility = Visibility.Visible;
            TBUserSensorZero.Visibility = Visibility.Collapsed;
            TBSensorZero.Visibility = Visibility.Visible;
            BSensorZeroEdit.Visibility = Visibility.Visible;
            BSensorZeroSet.Visibility = Visibility.Visible;

        }

        private void UserAccess()
        {
            TBSensorSerial.Visibility = Visibility.Visible;
            TBAdminSensorSerial.Visibility = Visibility.Collapsed;
            BSensorSerialSet.Visibility = Visibility.Collapsed;
            BSensorSerialEdit.Visibility = Visibility.Collapsed;
            TBTransducerSerial.Visibility = Visibility.Visible;
            TBAdminTransducerSerial.Visibility = Visibility.Collapsed;
            BTransducerSerialSet.Visibility = Visibility.Collapsed;
            BTransducerSerialEdit.Visibility = Visibility.Collapsed;
            TBUserMeterSize.Visibility = Visibility.Visible;
            TBMeterSize.Visibility = Visibility.Collapsed;
            BMeterSizeEdit.Visibility = Visibility.Collapsed;
            BMeterSizeSet.Visibility = Visibility.Collapsed;
            TBUserSensorFactor.Visibility = Visibility.Visible;
            TBSensorFactor.Visibility = Visibility.Collapsed;
            BSensorFactorEdit.Visibility = Visibility.Collapsed;
            BSensorFactorSet.Visibility = Visibility.Collapsed;
            TBUserTransducerFactor.Visibility = Visibility.Visible;
            TBTransducerFactor.Visibility = Visibility.Collapsed;
            BTransducerFactorEdit.Visibility = Visibility.Collapsed;
            BTransducerFactorSet.Visibility = Visibility.Collapsed;
            TBUserSensorZero.Visibility = Visibility.Visible;
            TBSensorZero.Visibility = Visibility.Collapsed;
            BSensorZeroEdit.Visibility = Visibility.Collapsed;
            BSensorZeroSet.Visibility = Visibility.Collapsed;
        }




        // Define a method to cleanse the data by removing the null character
        string CleanseData(string input)
        {
        
            // Unlike the file-name code, this removes NUL characters entirely, so "AB\0\0" becomes
            // "AB". A null input returns null through the ?. operator.
            return input?.Replace("\0", "");
        }
    }
}
