/*
 * Builds the window's controls in code and prepares its serial link to the meter. The constructor
 * calls InitializeComponent to build the tree and attach the handlers. Window_Loaded then fills
 * the port, baud and parity lists, the request defaults and the combo boxes, and draws the chart
 * last. StartBtn opens serialPort1 through OpenPort, which calls StartPoll only if the port opens;
 * EndBtn stops the poll timer and closes the port. The static port helpers take their controls as
 * arguments, so another window can use them with its own controls.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Npgsql;
using static AlroLia.NL3Window;

namespace MeldaTia
{
    public partial class Window1 : Window
    {
        /// <summary>
        /// The tick handler is attached once here. Starting and stopping polling again later does
        /// not add more handlers, so each tick calls PollTimer_Tick once.
        /// </summary>
        public Window1()
        {
            InitializeComponent();
            PollTimer.Tick += PollTimer_Tick;
        }

        /// <summary>
        /// Builds the window from its control fields as NL3Window does: the title bar, the six
        /// tabs in page order (0 login, 1 communication, 2 measurements, 3 property editor, 4 data
        /// logger, 5 filtering) and the navigation grid. Then InitializeLayout attaches the
        /// handlers, once.
        /// </summary>
        public void InitializeComponent()
        {
            Grid root = new Grid();
            Content = root;
            // InitialDraw finds the data grid by name, as it would in a XAML window.
            NameScope.SetNameScope(this, new NameScope());
            RegisterName("Data", Data);

            AddTo(root, TitleBar, MinimizeApp, CloseApp, NowScreenTime, TabControl1);
            AddTab(TabControl1, TabItemUserProfile,
                TBPasswordshow, TBUserName, BLogin, LUserName, LPassword, LTitle, TBPassword, BHidePassword,
                BPasswordShower, TBHelp, LTitle2, TBSWAbout, PBSWAbout, LPasswordChange, UserModify,
                UserModifybox);
            AddTab(TabControl1, TabItemCommunicationSetup,
                COMPort, ComBaud, ComParity, TBSlaveID, TBStartAdd, TBRegQty, TBSampleRate, StartBtn, EndBtn,
                TBMeterConStatus, BCommSetupBack, BCommSetupNext, LMeterType_Copy, TBMeterType_Copy);
            AddTab(TabControl1, TabItemMeasurements,
                GBFlowMeasurement, LVelocity, TBVelocity, LFlowRate, TBFlowRate, TBUVelocity, TBUFlowRate,
                GBVolumeTotalizer, LForwardVolume, LReverseVolume, LNetVolume, TBForwardVolume,
                TBUForwardVolume, TBReverseVolume, TBUReverseVolume, TBNetVolume, TBUNetVolume,
                GBMeterDescription, LMeterType, TBMeterType, LMeterID, LMeterTime, LMeterConduct, TBMeterID,
                TBMeterTime, TBMeterConduct, LMPosition, GBMeterDescription_Copy, PicPowerIcon1,
                PicForwardVolume, PicForwardVolumeUnit, PicFlowRate, PicFlowRateUnit, PicBackwardIcon, RECT3,
                PicPowerIcon, PicBackwardIcon1, BDataLoggerNext, BPropertyEditorNext, BFilteringNext,
                BMeasurementsBack, PicDate, PicTime, GBMeterStatus, LExcitation, TBExcitation, LPowerSource,
                TBPowerSource, LEmptyPipe, TBEmptyPipe, LProcessResistance, TBProcessResistance, LMeterSize1,
                TBMeterSize1, LLiner, TBLiner, LElectrode, TBElectrode, LBatteryStatus, TBBatteryStatus);
            AddTab(TabControl1, TabItemPropertyEditor,
                GBDeviceInfo_Copy, GBDeviceInfo, LMeterAddress, LSensorSerial, LTransducerSerial,
                TBMeterAddress, GBFlowSetting, LFlowRateUnits, LFlowDirection, TBMeasureInterval,
                LReverseFlowEnable, LMeasurementInterval, CBFlowRateUnits, CBFlowDirection,
                CBReverseFlowEnable, GBVolumeTotalizerSett, LFlowTotalizerUnit, LForwardFlowTotalizer,
                LReverseFlowTotalizer, TBForwardFlowTotalizer, CBFlowTotalizerUnit, GBCaliFiltering,
                LInterFilterEn, LDisplayFilterEn, LDampingEn, CBLDisplayFilterEn, CBLDampingEn,
                CBLinearFilterEn, GBDigiOpSettings, LDigitalOutputType, LOutPulseD1, FrequnecyOutputSpan,
                TBDutyCycle, LPulseWidth, LDutyCycle, CBDigitalOutputType, GBCaliLinearization, LK1, LSCOPE2,
                LK2, TBScope0, LSCOPE3, LK3, CBLinearizationSW, LLinearizationSwitch, LScope0, LK0, LSCOPE1,
                TBK0, TBScope1, TBK1, TBScope2, TBK2, TBScope3, TBK3, TBReverseFlowTotalizer, TBOutputPulseD1,
                TBFreqOPSpan, TBPulseWidth, GBEmptyPipe, LEmptySwitch, LEPDThreshold, TBEPDThreshold,
                CBEmptyPipeSwitch, GBCaliSettings, LSensorFactor, LTransducerFactor, LUserFactor,
                TBZeroCut_off, LSensorZero, LZeroCutt_off, TBDamping, LDamping, GBTime, LCurrentTime,
                BSETTime, BPropertyEditorBack, TBMeterSpan, LMeterSpan, LMeterSize, TBMeterSize,
                LPPAcessLevel, BPropertyMode, LSCOPE4, TBScope4, LK4, TBK4, TBSensorFactor,
                TBTransducerFactor, TBUserFactor, TBSensorZero, TBCurrentTime, BMeterEdit, BMeterSpanSet,
                BMeterSizeEdit, BMeterSizeSet, BSensorFactorEdit, BSensorFactorSet, BTransducerFactorEdit,
                BTransducerFactorSet, BUserFactorEdit, BUserFactorSet, BSensorZeroEdit, BSensorZeroSet,
                BZeroCutoffEdit, BZeroCutoffSet, BDampingEdit, BDampingSet, CB1, BEmptyPipeEdit,
                BEmptyPipeSet, BEPDThreEdit, BEPDThreSet, CB1_Copy1, CB1_Copy2, CB1_Copy3, CB1_Copy4,
                CB1_Copy5, CB1_Copy7, CB1_Copy8, CB1_Copy9, CB1_Copy10, BFlowRateUnitsEdit, BFlowRateUnitsSet,
                BFlowDirectionEdit, BFlowDirectionSet, BReverseFlowEnableEdit, BReverseFlowEnableSet,
                BMeasureIntervalEdit, BMeasureIntervalSet, BFlowTotalizerUnitEdit, BFlowTotalizerUnitSet,
                BForwardFlowTotalizerEdit, BForwardFlowTotalizerSet, BReverseFlowTotalizerEdit,
                BReverseFlowTotalizerSet, BDigitalOutputTypeEdit, BDigitalOutputTypeSet, BOutputPulseD1Edit,
                BOutputPulseD1Set, BFreqOPSpanEdit, BFreqOPSpanSet, BPulseWidthEdit, BPulseWidthSet,
                BDutyCycleEdit, BDutyCycleSet, BLinearFilterEnEdit, BLinearFilterEnSet, BLDampingEnEdit,
                BLDampingEnSet, BLDisplayFilterEnEdit, BLDisplayFilterEnSet, BLinearizationSWEdit,
                BLinearizationSWSet, BScope0Edit, BScope0Set, BK0Edit, BK0Set, BScope1Edit, BScope1Set,
                BK1Edit, BK1Set, BScope2Edit, BScope2Set, BK2Edit, BK2Set, BScope3Edit, BScope3Set, BK3Edit,
                BK3Set, BScope4Edit, BScope4Set, BK4Edit, BK4Set, BPropertyEditorBack_Copy2,
                BPropertyEditorBack_Copy3, LTransducerSerial_Copy1, LPAccessLevelAdmin, LPAccessLevelUser,
                BUserModeEdit, AdminAcess, TBAdminSensorSerial, BSensorSerialEdit, BSensorSerialSet,
                TBAdminTransducerSerial, BTransducerSerialEdit, BTransducerSerialSet, TBUserMeterSize,
                TBUserSensorFactor, TBUserTransducerFactor, TBUserSensorZero, GBDigiOpSettings_Copy,
                UploadToDatabase, LDigitalOutputType_Copy, LOutPulseD1_Copy, CBLoraRegion, TBLoraAdevui,
                BLoradevuiEdit, BLoradevuiSet, LOutPulseD1_Copy1, TBLoraAppKey, LDigitalOutputType_Copy1,
                CBLoraCommand, LOutPulseD1_Copy2, TBLoraInterval, BLoraIntervalEdit, CB1_Copy,
                BLoraIntervalSet, BLoraRegionSet, BLoraRegionEdit, CB1_Copy6, CB1_Copy11, BLoraAppKeyEdit,
                BLoraAppKeySet, BLoraCommandEdit, BLoraCommandSet, TBTransducerSerial, TBSensorSerial,
                CB1_Copy12, BCheckSum, BSaveData_Copy1, BClearSum, LFloatText1, LFloatText2, LFloatText3,
                LFloatText4, LFloatText5, LFloatText6, LFloatText7, LFloatText8, LFloatText9, LFloatText10,
                LFloatText11, LFloatText12, LFloatText13, LFloatText14, LFloatText15, LFloatText16,
                LFloatText17, LFloatText18, LFloatText19, LFloatText20, LFloatText21, LFloatText22,
                LFloatText23, LFloatText24, LFloatText25, LFloatText26, LFloatText27, LFloatText28,
                LFloatText29, LFloatText30, LFloatText31, LFloatText32, LFloatText33, LFloatText34,
                LFloatText35, LFloatText36, LFloatText37, LFloatText38, LFloatText39, LFloatText40,
                LFloatText41, LFloatText42, LFloatText43);
            AddTab(TabControl1, TabItemDataLogger,
                LDataParameter, CBParameters, CBMarker, LRecordPeriod, CBRecord, LRecordPeriodTime,
                LStartTime, LEndTime, LDuration, LTStartTime, LTEndTime, LTDuration, CBAutoSave,
                dataLoggerButton, BResetRecord, plotter, Property, UploadToDatabase_Copy, Property_Copy1,
                Data, LFilterDisplay);
            AddTab(TabControl1, TabItemFiltering,
                CBFilterEn, CBFilterEn_Copy, CBFilterEn_Copy1, CBFilterEn_Copy2, FCBStage1, FCBStage2,
                FLStage1Data, FLStage2Data, SingleSelect, CBRealTime, lab, lab_Copy, lab_Copy1, lab_Copy2,
                lab_Copy3, lab_Copy4, lab_Copy5, lab_Copy6, lab_Copy7, lab_Copy8, lab_Copy9, lab_Copy10,
                FSTBS1Peak, FSTBS1Rate, FSTBS2Damping, FSTBS21st, FSTBS2Peak, SetStage1Peak, SetRate,
                SetDamping, SetFirstOrder, SetStage2Peak, lab_Copy11, lab_Copy12, FSTBTotal1, SetTotal,
                OriginData, FilterData, BTOpenOrigin, Property_Copy, UploadToDatabase_Copy1, Property_Copy2,
                GBFilterData, EditStage1Peak, EditRate, EditDamping, EditFirstOrder, EditStage2Peak,
                EditTotal, LDataParameter_Copy, LDataParameterDisplay);
            AddTo(SelectGrid,
                BUserProfile, BCommunicationSetup, BMeasurements, BPropertyEditor, BDataLogging, BFiltering,
                RectUserProfile, RectCommunicationSetup, RectMeasurements, RectPropertyEditor,
                RectDataLogging, RectFiltering);
            AddTo(root, SelectGrid, RECT1, PBNWLogo);

            InitializeLayout();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Database Connection
            conn = new NpgsqlConnection(connstring);

            GetSerialPorts();
            // AddItems appends rather than replaces, so this relies on Window_Loaded running once;
            // a second call would list each baud rate twice.
            FillBaudAndParity(ComBaud, ComParity);
            // The meter's slave id, its main block (start and register count) and the poll interval.
            TBSlaveID.Text = "1";
            TBStartAdd.Text = "0";
            TBRegQty.Text = "56";
            TBSampleRate.Text = "1000";

            // Each combo box whose index the code reads or writes holds one item per index.
            AddItems(CBFlowRateUnits, GARROVEX.LOW_UNIT_Type);
            AddItems(CBFlowTotalizerUnit, GARROVEX.TotalUnit);
            AddItems(CBFlowDirection, "Forward", "Reverse");
            AddItems(CBReverseFlowEnable, "Disable", "Enable");
            AddItems(CBEmptyPipeSwitch, "Off", "On");
            AddItems(CBDigitalOutputType, "Pulse", "Frequency");
            AddItems(CBLinearFilterEn, "Disable", "Enable");
            AddItems(CBLDisplayFilterEn, "Disable", "Enable");
            AddItems(CBLDampingEn, "Disable", "Enable");
            AddItems(CBLinearizationSW, "Off", "On");
            AddItems(CBParameters, "Velocity", "Flow Rate");
            AddItems(FCBStage1, "Peak Suppression", "Rate Change Limit");
            AddItems(FCBStage2, "Dampling", "First Order", "Peak Suppression");
            // This is set after the items are added, so index 0 selects "Velocity".
            CBParameters.SelectedIndex = 0;

            // This runs last, after every list above is filled and the parameter selection is set.
            InitialDraw();
        }

        private static void AddItems(ComboBox box, params string[] items)
        {
            foreach (string item in items)
            {
                box.Items.Add(item);
            }
        }

        #region Communication Setup Page

        private void GetSerialPorts()
        {
            FillPorts(COMPort);
        }

        /// <summary>
        /// The list is refilled each time it opens, so a port plugged in after loading shows up.
        /// Because FillPorts clears the list, the selection goes back to the first port.
        /// </summary>
        private void COMPort_DropDownOpened(object sender, EventArgs e)
        {
            GetSerialPorts();
        }

        /// <summary>
        /// Opens serialPort1 with the chosen port, baud and parity, and starts polling.
        /// </summary>
        private void StartBtn_Click(object sender, RoutedEventArgs e)
        {
            OpenPort(serialPort1, COMPort, ComBaud, ComParity, TBMeterConStatus, StartPoll);
        }

        /// <summary>
        /// The port list, shared with CetusWindow: the first port is chosen.
        /// </summary>
        internal static void FillPorts(ComboBox ports)
        {
            // Clearing first keeps repeated fills from duplicating entries; it also drops the
            // previous selection.
            ports.Items.Clear();
            foreach (string port in SerialPort.GetPortNames())
            {
                ports.Items.Add(port);
            }
            // With no ports, SelectedIndex stays -1 and OpenPort refuses through its own
            // empty-list check.
            if (ports.Items.Count != 0)
            {
                ports.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The baud and parity lists of NL3Window, shared with CetusWindow: 9600 and no parity.
        /// </summary>
        internal static void FillBaudAndParity(ComboBox baud, ComboBox parity)
        {
            AddItems(baud, "2400", "4800", "9600");
            // Index 2 is "9600" in the list just added.
            baud.SelectedIndex = 2;
            AddItems(parity, "None", "Odd", "Even");
            parity.SelectedIndex = 0;
        }

        /// <summary>
        /// Opens a port with the chosen settings, as NL3Window's OpenPort does, then runs opened.
        /// A failure is shown in a message and in the status text. Shared with CetusWindow.
        /// </summary>
        internal static void OpenPort(SerialPort port, ComboBox ports, ComboBox baud, ComboBox parity, TextBlock status, Action opened)
        {
            if (ports.Items.Count == 0)
            {
                MessageBox.Show("No Communication Ports In Master", "Communication Setup Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            try
            {
                // SerialPort rejects a PortName change while open, so an open port is closed
                // before it is reconfigured.
                if (port.IsOpen)
                {
                    port.Close();
                }
                // If the list has items but none is selected, SelectedItem is null. The resulting
                // exception is caught below and reported as a failed opening.
                port.PortName = ports.SelectedItem.ToString();
                // The item order matches the Parity enum: "Odd" is index 1, which casts to
                // Parity.Odd (1).
                port.Parity = (Parity)parity.SelectedIndex;
                port.BaudRate = Convert.ToInt32(baud.SelectedItem.ToString());
                port.DataBits = 8;
                port.StopBits = StopBits.One;
                port.Open();

                status.Foreground = Brushes.GreenYellow;
                status.Text = "Communication Port is Opened!";
                // This runs only after Open succeeds. An exception thrown by opened is caught too
                // and shown as a failed opening.
                opened();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error opening port: " + ex.Message, "Communication Setup Error",
                    MessageBoxButton.OK, MessageBoxImage.Error);
                status.Foreground = Brushes.Red;
                status.Text = "Communication Port Opening Failed!";
            }
        }

        private void EndBtn_Click(object sender, RoutedEventArgs e)
        {
            StopPoll();
        }

        /// <summary>
        /// Stops polling and closes serialPort1, as NL3Window's ClosePort does.
        /// </summary>
        private void StopPoll()
        {
            // The timer is stopped before the port closes, so no later tick starts on a closed
            // port.
            PollTimer.Stop();
            QueueFlag = 0;
            // SerialPort.Close on a port that is not open does nothing, so pressing End without
            // Start only resets the status text.
            serialPort1.Close();
            TBMeterConStatus.Foreground = new SolidColorBrush(Color.FromArgb(255, 159, 211, 222));
            TBMeterConStatus.Text = "Press Start to Open the Port.";
        }

        #endregion

        #region Data Logger and Filtering Pages

        /// <summary>
        /// Empties the chart series after the data log is cleared, so that a new recording starts
        /// from its first point and the filter from its first position.
        /// </summary>
        private void ClearData()
        {
            vardatetime.Clear();
            DisplayOriginX.Clear();
            DisplayData.Clear();
            DisplayOriginData.Clear();
            DisplayFilterData.Clear();
            // Resetting the position makes the filter begin again from the first point of the new
            // recording.
            GetFilterData.FilterPosition = 0;
            StartTime = default;
            // Each source raises its change notice so every bound chart redraws with the emptied
            // series.
            datesDataSource.RaiseDataChanged();
            DisplayDataSource.RaiseDataChanged();
            DisplayOriginDataSource.RaiseDataChanged();
            DisplayFilterDataSource.RaiseDataChanged();
        }

        /// <summary>
        /// Loads the filter values that the Filtering page shows.
        /// </summary>
        private void readFilterFileFirst()
        {
            GetFilterConfig();
        }

        #endregion
    }
}
