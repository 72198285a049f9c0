/*
 * Builds and feeds the window's three line charts: live velocity on plotter, loaded raw values on
 * OriginData, and their filtered copy on FilterData. Each chart pairs a timestamp list with a
 * value list through a composite source, and the origin and filter series share the DisplayOriginX
 * timestamps, so DrawOriginData keeps one filtered value per loaded value. An Excel sheet loads
 * into the origin lists only while RealTimeFilter is 0, and the filter is then rerun over it.
 * UpdateData copies GARROVEX readings and parameters into the measurement and editor pages when
 * ModbusStatus is 1. The remaining handlers lock or unlock filter-stage text boxes in Set/Edit
 * pairs, mirror the chosen stage value into a label, and move between tab pages.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.IO;
using System.Linq;
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.Windows.Threading;
using System.Net.NetworkInformation;
using System.Data.OleDb;
using System.Data;
using Microsoft.Win32;
using MeldaTia;
using Microsoft.Win32.SafeHandles;
using System.Security.Cryptography;

namespace MeldaTia
{
    public partial class Window1 : Window
    {


        /// <summary>
        /// Creates every data source and graph that the other members refresh, so it has to run
        /// before DrawOriginData, OpenOriginDataFile or the marker and single-chart toggles touch
        /// them. Any exception is caught without a message, and whatever was built up to that point
        /// stays as it is.
        /// </summary>
        private void InitialDraw()
        {
            try
            {

                // One timestamp goes into both X lists, matching the single 0 that each Y list
                // gets below, so every series starts with one point at the current time.
                DateTime dateTime = DateTime.Now;
                vardatetime.Add(dateTime);
                DisplayOriginX.Add(dateTime);

                // The velocity series runs on vardatetime. The origin and filter series run on
                // DisplayOriginX, which also takes the timestamps of a loaded data file.
                datesDataSource = new EnumerableDataSource<DateTime>(vardatetime);
                // The date axis turns each DateTime into the double that the plotter positions
                // points by.
                datesDataSource.SetXMapping(x => dateAxis.ConvertToDouble(x));

                datesDataSourceFO = new EnumerableDataSource<DateTime>(DisplayOriginX);
                datesDataSourceFO.SetXMapping(x => dateAxis.ConvertToDouble(x));


                // The filter series reads the same DisplayOriginX list as the origin series, so
                // the two charts line up point for point as long as DisplayFilterData has as many
                // items as DisplayOriginData.
                datesDataSourceFF = new EnumerableDataSource<DateTime>(DisplayOriginX);
                datesDataSourceFF.SetXMapping(x => dateAxis.ConvertToDouble(x));

                // A composite source pairs X and Y by index, so each Y list has to grow in step
                // with its X list. Here both hold one item.
                DisplayData.Add(0f);
                // The float list itself is wrapped, so values added later are shown once
                // RaiseDataChanged is called on this source.
                DisplayDataSource = new EnumerableDataSource<float>(DisplayData);

                DisplayDataSource.SetYMapping(y => y);
                // Point markers show this text as a tooltip, for example "Velocity:" and then 0 on
                // the next line for the first point.
                DisplayDataSource.AddMapping(ShapeElementPointMarker.ToolTipTextProperty,
                                       y => "Velocity:\r\n" + y);
                //*------------------originData-----------------------------------------------------

                DisplayOriginData.Add(0f);
                DisplayOriginDataSource = new EnumerableDataSource<float>(DisplayOriginData);

                DisplayOriginDataSource.SetYMapping(y => y);

                DisplayOriginDataSource.AddMapping(ShapeElementPointMarker.ToolTipTextProperty,
                                          y => "OriginData:\r\n" + y);
                //*------------------filterData-----------------------------------------------------------
                DisplayFilterData.Add(0f);
                DisplayFilterDataSource = new EnumerableDataSource<float>(DisplayFilterData);

                DisplayFilterDataSource.SetYMapping(y => (y));

                DisplayFilterDataSource.AddMapping(ShapeElementPointMarker.ToolTipTextProperty,
                                          y => "FilterData:\r\n" + y);


                // ds is kept in a field because CBMarker_Click hands it to the marker graph to
                // show or hide the markers.
                ds = new CompositeDataSource(datesDataSource, DisplayDataSource);
                compositeDataSourceFO = new CompositeDataSource(datesDataSourceFO, DisplayOriginDataSource);
                compositeDataSourceFF = new CompositeDataSource(datesDataSourceFF, DisplayFilterDataSource);

                //*-----------------------Draw------------------------------------------

                chartOrigin = plotter.AddLineGraph(ds,
                            new Pen(Brushes.Green, 1),
                            new CircleElementPointMarker
                            { Size = 3.0, Fill = Brushes.Red },
                            new Microsoft.Research.DynamicDataDisplay.PenDescription("Original Data"));

                // The header text begins at 0.00 and is added to the plotter's children, so it is
                // drawn inside the velocity chart.
                headerContents.FontSize = 24;
                headerContents.Text = "Velocity = 0.00";
                headerContents.HorizontalAlignment = HorizontalAlignment.Center;
                chartHeader.Content = headerContents;
                plotter.Children.Add(chartHeader);
                // Fitting now sizes each viewport around the single starting point, since no other
                // data has been added yet.
                plotter.Viewport.FitToView();

                //*-----------------------InitialDraw data path--------------------------------------
                graphOrigin = OriginData.AddLineGraph(compositeDataSourceFO, Colors.Green, 2, "Original Data");
                OriginData.Viewport.FitToView();

                //*---------------------------------------------------------------

                graphFilter = FilterData.AddLineGraph(compositeDataSourceFF, Colors.Red, 2, "Filter Data");
                FilterData.Viewport.FitToView();


                //datalog

                (this.FindName("Data") as DataGrid).ItemsSource = DataList;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs the loaded values through GetFilterData in order and shows the filtered series.
        /// The first positions, where the first-order rule does not apply yet, pass unfiltered.
        /// </summary>
        private void DrawOriginData()
        {
            // Clearing first means the filtered list is rebuilt from scratch, so its count ends up
            // equal to DisplayOriginData's, which the shared X list needs.
            DisplayFilterData.Clear();
            // Resetting the position makes the filter treat the first loaded value as its first
            // sample instead of continuing from an earlier run.
            GetFilterData.FilterPosition = 0;
            foreach (float value in DisplayOriginData)
            {
                // Values are filtered in list order, one output per input: three loaded values
                // give three filtered values.
                DisplayFilterData.Add(FilterNext(value));
            }
            // Only the filter source is notified here; the origin source is notified by the
            // caller.
            DisplayFilterDataSource.RaiseDataChanged();
        }



        /// <summary>
        /// Runs on a DataContext change rather than on a selection change. Each call adds another
        /// "Flow" line graph from dataSource to the plotter and resets the poll counter. Index 0
        /// labels the data as Velocity and any other index, including -1, as Flow Rate.
        /// </summary>
        private void CBParameters_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            DataloggingType = CBParameters.SelectedIndex;
            plotter.AddLineGraph(dataSource, Colors.Green, 2, "Flow");
            CountPollCount = 0;
            if (CBParameters.SelectedIndex == 0)
            {
                LDataParameterDisplay.Content = "Velocity";
            }
            else
            {
                LDataParameterDisplay.Content = "Flow Rate";
            }

        }

        /// <summary>
        /// Updates only the logging type and the poll counter; the LDataParameterDisplay label is
        /// set by BFilteringNext_Click and the DataContext handler instead.
        /// </summary>
        private void CBParameters_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataloggingType = CBParameters.SelectedIndex;
            CountPollCount = 0;


        }


        private void MarkSelect_Click(object sender, RoutedEventArgs e)
        {

        }
        private void SingleSelect_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void TabControl_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Checked merges both series into OriginData, which spans 5 grid columns while the filter
        /// chart and its group box are hidden. Unchecked restores the 3-column layout and the
        /// separate filter chart.
        /// </summary>
        private void SingleSelect_Click(object sender, RoutedEventArgs e)
        {

            if (SingleSelect.IsChecked == true)
            {
                FilterData.Visibility = Visibility.Hidden;
                GBFilterData.Visibility = Visibility.Hidden;
                Grid.SetColumnSpan(OriginData, 5);
                OriginData.VerticalAxis.Plotter.Content = "Origin & Filter Data";
                // graphFilter now refers to this second graph in OriginData, which is the one the
                // unchecked branch removes. Both graphs read compositeDataSourceFF, so they show
                // the same values.
                graphFilter = OriginData.AddLineGraph(compositeDataSourceFF, Colors.Red, 2, "Filter Data");
            }
            else
            {
                FilterData.Visibility = Visibility.Visible;
                GBFilterData.Visibility = Visibility.Visible;
                Grid.SetColumnSpan(OriginData, 3);
                // Only the graph added by the checked branch is removed; the graph built in
                // InitialDraw stays in FilterData.
                OriginData.Children.Remove(graphFilter);
                OriginData.VerticalAxis.Plotter.Content = "OriginData";
                OriginData.Visibility = Visibility.Visible;

            }

        }

        /// <summary>
        /// Only the marker layer changes: with ds attached the red circles are drawn at each
        /// velocity point, and with null they disappear while the green line stays.
        /// </summary>
        private void CBMarker_Click(object sender, RoutedEventArgs e)
        {
            if (CBMarker.IsChecked == true)
            {
                chartOrigin.MarkerGraph.DataSource = ds;
            }
            else
            {
                chartOrigin.MarkerGraph.DataSource = null;
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {


        }

        private void dataLoggerButton_Click(object sender, RoutedEventArgs e)
        {

            SaveLogData();

        }

        /// <summary>
        /// Copies the text box picked by FCBStage1 into the stage 1 label: index 0 takes the peak
        /// box and 1 the rate box. Any other index, such as -1 with nothing selected, leaves the
        /// label as it was.
        /// </summary>
        private void SetStage1Value()
        {
            switch (FCBStage1.SelectedIndex)
            {
                case 0:
                    FLStage1Data.Content = FSTBS1Peak.Text;
                    break;
                case 1:
                    FLStage1Data.Content = FSTBS1Rate.Text;
                    break;
            }

        }

        /// <summary>
        /// Same rule for stage 2: index 0 shows the damping box, 1 the first-order box and 2 the
        /// peak box.
        /// </summary>
        private void SetStage2Value()
        {
            switch (FCBStage2.SelectedIndex)
            {
                case 0:
                    FLStage2Data.Content = FSTBS2Damping.Text;
                    break;
                case 1:
                    FLStage2Data.Content = FSTBS21st.Text;
                    break;
                case 2:
                    FLStage2Data.Content = FSTBS2Peak.Text;
                    break;

            }
        }

        private void CBPort_DropDownOpened(object sender, EventArgs e)
        {
            GetSerialPorts();
        }

        /// <summary>
        /// DataFileName is stored even when no file is loaded. A file is read only while real-time
        /// filtering is off (RealTimeFilter == 0).
        /// </summary>
        private void BTOpenOrigin_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog DataOpenFile = new OpenFileDialog();

            // Set filter for file extension and default file extension
            DataOpenFile.Title = "Open File..";
            // FilterIndex is 1-based, so the Excel entry is preselected over "All file".
            DataOpenFile.Filter = "Excel(*.xlsx,*.xls)|*.xlsx;*.xls|All file|*.*";
            DataOpenFile.FilterIndex = 1;
            // The dialog opens in the folder of the running executable.
            DataOpenFile.InitialDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            DataOpenFile.Multiselect = false;
            // Get the selected file name
            if (DataOpenFile.ShowDialog() == true)
            {
                //Open document
                DataFileName = DataOpenFile.FileName;
                if (RealTimeFilter == 0)
                {
                    OpenOriginDataFile();

                }


            }

        }



        /// <summary>
        /// Reads Sheet1 of the chosen workbook through the ACE OLE DB 12.0 provider. Column 1 of
        /// each row must hold a date and column 2 a number; column 0 is not read. If the provider
        /// is missing, the file cannot be opened or any cell fails to parse, the catch empties the
        /// origin and filter series and shows the exception message.
        /// </summary>
        private void OpenOriginDataFile()
        {
            try
            {
                DataTable dt = new DataTable();

                string strConnExcel = "Provider=Microsoft.ACE.OLEDB.12.0;Extended Properties=Excel 12.0;Data Source=" + DataFileName;
                using OleDbConnection connExcel = new OleDbConnection(strConnExcel);
                string strCmdText = "select * from [Sheet1$]";
                connExcel.Open();
                // The adapter is built from the connection string, so Fill opens and closes a
                // connection of its own instead of using connExcel.
                OleDbDataAdapter myCommand = new OleDbDataAdapter(strCmdText, strConnExcel);
                myCommand.Fill(dt);
                // Both lists are cleared before parsing starts. If a row fails to parse, the catch
                // below empties them again, so no part of the file is shown.
                DisplayOriginX.Clear();
                DisplayOriginData.Clear();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // DateTime.Parse and float.Parse use the current culture, so a cell such as
                    // "2,5" parses only where the comma is the decimal separator.
                    string strdt = dt.Rows[i][1].ToString();
                    DisplayOriginX.Add(DateTime.Parse(strdt));
                    DisplayOriginData.Add(float.Parse(dt.Rows[i][2].ToString()));
                    // The chart is notified after every row, so a sheet of 500 rows raises 1000
                    // change events.
                    datesDataSourceFO.RaiseDataChanged();
                    DisplayOriginDataSource.RaiseDataChanged();
                }
                // Rebuilds the filtered series to the same length as the rows just read.
                DrawOriginData();
                connExcel.Close();

            }
            catch (Exception ex)
            {
                // Rows read before the failure are dropped too, so the chart never shows part of a
                // file.
                DisplayOriginX.Clear();
                DisplayOriginData.Clear();
                DisplayOriginDataSource.RaiseDataChanged();
                // With the origin list empty, DrawOriginData leaves the filtered list empty as
                // well and notifies its chart.
                DrawOriginData();
                MessageBox.Show("Error: " + ex.Message, "Open File Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Real-time mode sets RealTimeFilter to 1 and disables loading a file. Turning it off
        /// allows loading again.
        /// </summary>
        private void CBRealTime_Click(object sender, RoutedEventArgs e)
        {
            if (CBRealTime.IsChecked == true)
            {
                RealTimeFilter = 1;
                BTOpenOrigin.IsEnabled = false;
            }
            else
            {
                RealTimeFilter = 0;
                BTOpenOrigin.IsEnabled = true;
            }
        }

        private void SetFirstOrder_Click(object sender, RoutedEventArgs e)
        {
            // Empty or non-integer text does not parse, and the label and the buttons stay as
            // they are.
            if (!int.TryParse(FSTBS21st.Text, out int firstOrder)) return;
            // The parsed constant is stored before the label refresh. For input "abc" nothing is
            // stored or locked; for "8" the constant becomes 8.
            GetFilterData.FirstOrderConstant = firstOrder;
            // The label changes only if FCBStage2 has index 1 selected; with index 0 it keeps
            // showing the damping value.
            SetStage2Value();

            // Each Set button locks its text box and hands control to its Edit partner. The
            // matching Edit handler below reverses all three steps.
            FSTBS21st.IsReadOnly = true;
            SetFirstOrder.IsEnabled = false;
            EditFirstOrder.IsEnabled = true;

        }

        /// <summary>
        /// Unlike SetFirstOrder_Click, the text is not parsed or stored anywhere here; it only goes
        /// into the label when stage 2 index 2 is selected.
        /// </summary>
        private void SetStage2Peak_Click(object sender, RoutedEventArgs e)
        {
            SetStage2Value();

            FSTBS2Peak.IsReadOnly = true;
            SetStage2Peak.IsEnabled = false;
            EditStage2Peak.IsEnabled = true;
        }

        private void SetStage1Peak_Click(object sender, RoutedEventArgs e)
        {
            SetStage1Value();

            FSTBS1Peak.IsReadOnly = true;
            SetStage1Peak.IsEnabled = false;
            EditStage1Peak.IsEnabled = true;


        }
        private void SetDamping_Click(object sender, RoutedEventArgs e)
        {
            SetStage2Value();

            FSTBS2Damping.IsReadOnly = true;
            SetDamping.IsEnabled = false;
            EditDamping.IsEnabled = true;
        }

        private void SetRate_Click(object sender, RoutedEventArgs e)
        {
            SetStage1Value();

            FSTBS1Rate.IsReadOnly = true;
            SetRate.IsEnabled = false;
            EditRate.IsEnabled = true;
        }

        /// <summary>
        /// Only locks the totals box; no label shows this value.
        /// </summary>
        private void SetTotal_Click(object sender, RoutedEventArgs e)
        {
            FSTBTotal1.IsReadOnly = true;
            SetTotal.IsEnabled = false;
            EditTotal.IsEnabled = true;
        }

        /// <summary>
        /// Unlocks the box, focuses it and selects its text, so typing replaces the old value at
        /// once.
        /// </summary>
        private void EditStage1Peak_Click(object sender, RoutedEventArgs e)
        {
            FSTBS1Peak.IsReadOnly = false;
            SetStage1Peak.IsEnabled = true;
            EditStage1Peak.IsEnabled = false;
            // Marking the click handled stops the routed event from bubbling to parent elements.
            e.Handled = true;
            FSTBS1Peak.Focus();
            FSTBS1Peak.SelectAll();
        }

        private void EditRate_Click(object sender, RoutedEventArgs e)
        {
            FSTBS1Rate.IsReadOnly = false;
            SetRate.IsEnabled = true;
            EditRate.IsEnabled = false;
            e.Handled = true;
            FSTBS1Rate.Focus();
            FSTBS1Rate.SelectAll();
        }

        private void EditDamping_Click(object sender, RoutedEventArgs e)
        {
            FSTBS2Damping.IsReadOnly = false;
            SetDamping.IsEnabled = true;
            EditDamping.IsEnabled = false;
            e.Handled = true;
            FSTBS2Damping.Focus();
            FSTBS2Damping.SelectAll();
        }

        private void EditFirstOrder_Click(object sender, RoutedEventArgs e)
        {
            FSTBS21st.IsReadOnly = false;
            SetFirstOrder.IsEnabled = true;
            EditFirstOrder.IsEnabled = false;
            e.Handled = true;
            FSTBS21st.Focus();
            FSTBS21st.SelectAll();
        }

        private void EditStage2Peak_Click(object sender, RoutedEventArgs e)
        {
            FSTBS2Peak.IsReadOnly = false;
            SetStage2Peak.IsEnabled = true;
            EditStage2Peak.IsEnabled = false;
            e.Handled = true;
            FSTBS2Peak.Focus();
            FSTBS2Peak.SelectAll();
        }

        private void EditTotal_Click(object sender, RoutedEventArgs e)
        {
            FSTBTotal1.IsReadOnly = false;
            SetTotal.IsEnabled = true;
            EditTotal.IsEnabled = false;
            e.Handled = true;
            FSTBTotal1.Focus();
            FSTBTotal1.SelectAll();

        }

        /// <summary>
        /// Repeats the stage 2 mapping of SetStage2Value, but runs when the combo box's DataContext
        /// changes.
        /// </summary>
        private void FCBStage2_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            switch (FCBStage2.SelectedIndex)
            {
                case 0:
                    FLStage2Data.Content = FSTBS2Damping.Text;
                    break;
                case 1:
                    FLStage2Data.Content = FSTBS21st.Text;
                    break;
                case 2:
                    FLStage2Data.Content = FSTBS2Peak.Text;
                    break;

            }

        }

        private void FCBStage1_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Shows the stage 1 value that matches the newly selected index.
        /// </summary>
        private void FCBStage1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while the window is still being built from XAML, before
            // the label field is assigned; without this check that first call would throw.
            if (FLStage1Data != null)
                switch (FCBStage1.SelectedIndex)
                {
                    case 0:
                        FLStage1Data.Content = FSTBS1Peak.Text;
                        break;
                    case 1:
                        FLStage1Data.Content = FSTBS1Rate.Text;
                        break;
                }

        }

        private void FCBStage2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (FLStage2Data != null)
                switch (FCBStage2.SelectedIndex)
                {
                    case 0:
                        FLStage2Data.Content = FSTBS2Damping.Text;
                        break;
                    case 1:
                        FLStage2Data.Content = FSTBS21st.Text;
                        break;
                    case 2:
                        FLStage2Data.Content = FSTBS2Peak.Text;
                        break;

                }
        }

        /// <summary>
        /// Refreshes the measurement and editor pages from the GARROVEX buffers when ModbusStatus
        /// is 1, and does nothing otherwise. An exception on any line, such as a unit index outside
        /// its name table, skips every field after it with no message.
        /// </summary>
        void UpdateData()
        {
            float tempData;
            try
            {
                if (ModbusStatus == 1)
                {

                    tempData = GARROVEX.Flow_Data.rate;
                    // Each reading is rounded to 3 decimal places before display.
                    tempData = (float)Math.Round(tempData, 3);


                    // A negative rate shows as "0.00" while reverse flow is disabled (index 0).
                    // For example, -1.23456 rounds to -1.235 and shows as "0.00", or as "-1.235"
                    // when reverse flow is enabled.
                    if (tempData < 0)
                    {
                        if (CBReverseFlowEnable.SelectedIndex == 0)
                        {
                            TBVelocity.Text = "0.00";

                        }
                        else
                        {
                            TBVelocity.Text = tempData.ToString();
                        }
                    }
                    else
                        TBVelocity.Text = tempData.ToString();



                    // TBFlowRate keeps the signed value at 3 decimals, while the picture readout
                    // shows the magnitude at 2: a flow of -12.3456 gives -12.346 and 12.35.
                    tempData = GARROVEX.Flow_Data.flow;
                    tempData = (float)Math.Round(tempData, 3);
                    float tempData1 = 0;
                    tempData1 = Math.Abs(tempData);
                    float tempData2 = 0;
                    tempData2 = (float)Math.Round(tempData1, 2);

                    // The backward icon follows the sign of the flow, whatever the reverse-flow
                    // setting.
                    if (tempData < 0)
                    {
                        PicBackwardIcon1.Visibility = Visibility.Visible;

                        if (CBReverseFlowEnable.SelectedIndex == 0)
                        {
                            TBFlowRate.Text = "0.00";
                            PicFlowRate.Text = "0.00";
                        }
                        else
                        {
                            TBFlowRate.Text = tempData.ToString();
                            PicFlowRate.Text = tempData2.ToString();
                        }
                    }
                    else
                    {
                        PicBackwardIcon1.Visibility = Visibility.Hidden;
                        TBFlowRate.Text = tempData.ToString();
                        PicFlowRate.Text = tempData2.ToString();
                    }

                    // The forward total fills three boxes on different pages with the same rounded
                    // value.
                    tempData = GARROVEX.Flow_Data.totalFlowDot;
                    tempData = (float)Math.Round(tempData, 3);
                    TBForwardVolume.Text = tempData.ToString();
                    PicForwardVolume.Text = tempData.ToString();
                    TBForwardFlowTotalizer.Text = tempData.ToString();

                    tempData = GARROVEX.Flow_Data.netFlowDot;
                    tempData = (float)Math.Round(tempData, 3);
                    TBNetVolume.Text = tempData.ToString();

                    tempData = GARROVEX.Flow_Data.ReverseTotalFlowDot;
                    tempData = (float)Math.Round(tempData, 3);
                    TBReverseVolume.Text = tempData.ToString();
                    TBReverseFlowTotalizer.Text = tempData.ToString();

                    // The meter's clock, as the last read of the logger-time block (0x200) gave it.
                    PicDate.Text = GARROVEX.Flow_Datalog_Settime.Year + "-" + GARROVEX.Flow_Datalog_Settime.Month.ToString("00") +
                        "-" + GARROVEX.Flow_Datalog_Settime.Day.ToString("00");
                    PicTime.Text = GARROVEX.Flow_Datalog_Settime.Hour.ToString("00") + ":" +
                        GARROVEX.Flow_Datalog_Settime.Minute.ToString("00") + ":" + GARROVEX.Flow_Datalog_Settime.Second.ToString("00");
                    // The chained assignment puts the same date and time text in both the
                    // meter-time and current-time boxes.
                    TBMeterTime.Text = TBCurrentTime.Text = PicDate.Text + " " + PicTime.Text;


                    // The unit codes index the name tables, so a code past the end of a table
                    // throws and ends the refresh here.
                    TBUFlowRate.Text = PicFlowRateUnit.Text = GARROVEX.LOW_UNIT_Type[GARROVEX.Flow_Unit.flow];
                    TBUReverseVolume.Text =
                    TBUForwardVolume.Text =
                    PicForwardVolumeUnit.Text = TBUNetVolume.Text = GARROVEX.TotalUnit[GARROVEX.Flow_Unit.totalFlow];

                    TBMeterConduct.Text = GARROVEX.Flow_Data.conR.ToString();
                    // Liner and Electrode always show "x"; no value is read for them.
                    TBLiner.Text = "x";
                    TBElectrode.Text = "x";


                    int tempInt;
                    // For each alarm flag 0 means normal and any other value shows the alarm text.
                    tempInt = GARROVEX.Flow_Data.exitationAlarm;

                    if (tempInt == 0)
                        TBExcitation.Text = "Normal";
                    else
                        TBExcitation.Text = "Error";
                    tempInt = GARROVEX.Flow_Data.emptyPipeAlarm;
                    if (tempInt == 0)
                        TBEmptyPipe.Text = "No";
                    else
                        TBEmptyPipe.Text = "Yes";
                    tempInt = GARROVEX.Flow_Data.lowBatteryAlarm;

                    if (tempInt == 0)
                        TBBatteryStatus.Text = "Normal Battery";
                    else
                        TBBatteryStatus.Text = "Low Battery";




                    // The unit combo boxes take the meter's unit codes directly as item indexes.
                    CBFlowTotalizerUnit.SelectedIndex = GARROVEX.Flow_Unit.totalFlow;
                    CBFlowRateUnits.SelectedIndex = GARROVEX.Flow_Unit.flow;


                    TBMeterAddress.Text =
                    GARROVEX.FlowPrameter.Address.ToString();

                    TBOutputPulseD1.Text =
                        GARROVEX.FlowPrameter.outPulseD1.ToString();


                    TBMeterSpan.Text =
                        GARROVEX.FlowPrameter.Span.ToString();


                    TBMeterSize.Text =
                        GARROVEX.FlowPrameter.MeterSize.ToString();

                    TBUserMeterSize.Text =
                        GARROVEX.FlowPrameter.MeterSize.ToString();

                    TBMeterSize1.Text =
                        GARROVEX.FlowPrameter.MeterSize.ToString();


                    TBFreqOPSpan.Text =
                        GARROVEX.FlowPrameter.outFreqT.ToString();


                    TBEPDThreshold.Text =
                        GARROVEX.FlowPrameter.EPDThreshold.ToString();


                    TBDamping.Text =
                        GARROVEX.FlowPrameter.transRC.ToString();


                    TBUserFactor.Text =
                        GARROVEX.FlowPrameter.UserFactor.ToString();

                    TBSensorFactor.Text =
                        GARROVEX.FlowPrameter.SensorFactor.ToString();

                    TBUserSensorFactor.Text =
                                                GARROVEX.FlowPrameter.SensorFactor.ToString();

                    TBPulseWidth.Text =
                        GARROVEX.FlowPrameter.outPulseWide.ToString();
                    TBDutyCycle.Text =
                        GARROVEX.FlowPrameter.outFreqDC.ToString();

                    CBFlowDirection.SelectedIndex =
                        GARROVEX.FlowPrameter.Direction;


                    TBSensorSerial.Text =
                                GARROVEX.FlowPrameter.sensorSn;

                    TBAdminSensorSerial.Text =
                                GARROVEX.FlowPrameter.sensorSn;

                    TBMeterID.Text =
                                GARROVEX.FlowPrameter.sensorSn;


                    TBSensorZero.Text =
                                GARROVEX.FlowPrameter.sensorZero.ToString();

                    TBUserSensorZero.Text =
                                GARROVEX.FlowPrameter.sensorZero.ToString();



                    TBZeroCut_off.Text =
                                GARROVEX.FlowPrameter.transCutoff.ToString();


                    TBTransducerSerial.Text =
                                GARROVEX.FlowPrameter.transSn;
                    TBAdminTransducerSerial.Text =
                                GARROVEX.FlowPrameter.transSn;



                    TBTransducerFactor.Text =
                                GARROVEX.FlowPrameter.transK.ToString();

                    TBUserTransducerFactor.Text =
                                GARROVEX.FlowPrameter.transK.ToString();

                    TBMeasureInterval.Text =
                                GARROVEX.FlowPrameter.runPauseTim.ToString();



                    CBDigitalOutputType.SelectedIndex =
                                GARROVEX.FlowPrameter.pulseType;

                    // The reverse-flow checks near the top read this combo box before it is set
                    // here, so they use the setting from the previous refresh, or the user's
                    // choice on the first one.
                    CBReverseFlowEnable.SelectedIndex =
                                GARROVEX.FlowPrameter.ReverseEnable;

                    CBEmptyPipeSwitch.SelectedIndex =
                                GARROVEX.FlowPrameter.condEn;

                    // FilterSwich packs three switches: bit 0 for the linear filter, bit 1 for the
                    // display filter and bit 2 for damping. Each is masked and shifted down to a 0
                    // or 1 combo index, so a value of 5 (binary 101) gives 1, 0 and 1.
                    CBLinearFilterEn.SelectedIndex =
                         GARROVEX.FlowPrameter.FilterSwich & 0X1;
                    CBLDisplayFilterEn.SelectedIndex =
                           (GARROVEX.FlowPrameter.FilterSwich & 0x2) >> 1;

                    CBLDampingEn.SelectedIndex =
                           (GARROVEX.FlowPrameter.FilterSwich & 0x4) >> 2;

                    // Five scope values and five K factors are shown in matching pairs, 0 through
                    // 4.
                    TBScope0.Text = GARROVEX.FlowPrameter.nonlinearScope0.ToString();
                    TBScope1.Text = GARROVEX.FlowPrameter.nonlinearScope1.ToString();
                    TBScope2.Text = GARROVEX.FlowPrameter.nonlinearScope2.ToString();
                    TBScope3.Text =
                           GARROVEX.FlowPrameter.nonlinearScope3.ToString();
                    TBScope4.Text =
                           GARROVEX.FlowPrameter.nonlinearScope4.ToString();

                    TBK0.Text =
                           GARROVEX.FlowPrameter.nonlinearK0.ToString();
                    TBK1.Text =
                           GARROVEX.FlowPrameter.nonlinearK1.ToString();
                    TBK2.Text =
                           GARROVEX.FlowPrameter.nonlinearK2.ToString();
                    TBK3.Text =
                           GARROVEX.FlowPrameter.nonlinearK3.ToString();
                    TBK4.Text =
                           GARROVEX.FlowPrameter.nonlinearK4.ToString();


                    CBLinearizationSW.SelectedIndex =
                           GARROVEX.FlowPrameter.nonlinearSw;


                }
            }
            catch
            {
            }


        }


        /// <summary>
        /// DragMove works only while the left button is down, which this event ensures, and lets
        /// the window be dragged by its custom title bar.
        /// </summary>
        private void TitleBar_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Polling stops before the window closes. ShowDialog then blocks here until the starting
        /// window is closed.
        /// </summary>
        private void CloseApp_Click(object sender, RoutedEventArgs e)
        {
            StopPoll();
            Close();

            new StartingWindow().ShowDialog();
        }

        private void PBSWAbout_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

            new AlroLia.About().ShowDialog();
        }

        private void MinimizeApp_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;

        }

        /// <summary>
        /// Tab pages by index: 0 login, 1 communication setup, 2 measurements, 3 property editor, 4
        /// data logging, 5 filtering.
        /// </summary>
        private void LoginNextButton_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedIndex = 1;
        }

        private void BCommSetupBack_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedIndex = 0;
        }

        private void BCommunicationSetup_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedIndex = 1;
        }

        private void BMeasurements_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedIndex = 2;
        }

        private void BPropertyEditor_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedIndex = 3;
        }

        private void BDataLogging_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedIndex = 4;
        }

        private void BCommSetupNext_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedIndex = 2; //Measurements
        }

        private void BMeasurementsBack_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedIndex = 1; // Comm Setup
        }

        private void BDataLoggerNext_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedIndex = 4;
        }

        private void BPropertyEditorNext_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedIndex = 3; // Propert Editor
        }

        /// <summary>
        /// Opens the filtering page and resets it: the label takes the parameter name, both stage
        /// selectors go back to their first item, SET is disabled and the filter file is read.
        /// </summary>
        private void BFilteringNext_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedIndex = 5; // Filtering Path
            LDataParameterDisplay.Content = CBParameters.Text;

            // Setting SelectedIndex raises SelectionChanged only when the index actually changes,
            // so the stage labels refresh only if another item was selected before.
            FCBStage1.SelectedIndex = 0;
            FCBStage2.SelectedIndex = 0;
            /*一阶低通滤波状态初始化*/
            SetFirstOrder.IsEnabled = false;
            SetFirstOrder.Content = "SET";
            UploadSymbol = false;
            readFilterFileFirst();

            // At first only the stage 1 value label is visible.
            FLStage1Data.Visibility = Visibility.Visible;
            FLStage2Data.Visibility = Visibility.Hidden;
        }

        private void BPropertyEditorBack_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedIndex = 2; // Measurement Back
        }
    }
}
