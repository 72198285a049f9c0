/*
 * Declares the window's WPF controls as fields of the partial Window1 class and, in
 * InitializeLayout, subscribes the event handlers that other parts of the class define. The fields
 * come in runs, each following a TabItem field: login, serial setup, measurement read-outs, a
 * property editor built from Edit/Set button pairs, a data logger with a chart and a DataGrid, and
 * filtering with two more charts. Field initializers run before any constructor body, so every
 * control exists before InitializeLayout subscribes to it. InitializeLayout has to run once,
 * before the window is shown, for Loaded to reach Window_Loaded. Several buttons with unrelated
 * names share one handler, so the wiring, not the name, decides what a button does.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

using System.IO.Ports;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using Npgsql;


namespace MeldaTia
{
    /// <summary>
    /// Window1.xaml 的互動邏輯
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// Each control is created by its field initializer when Window1 is constructed, so
        /// InitializeLayout can never subscribe to a null field. This file sets no layout property
        /// and adds no control to any parent, so where each control appears is not decided here.
        /// </summary>
        internal TabControl TabControl1 = new TabControl();
        /// <summary>
        /// TabItemUserProfile starts the login fields, which run up to the about image.
        /// </summary>
        internal TabItem TabItemUserProfile = new TabItem();
        /// <summary>
        /// TBPasswordshow is a plain TextBox with TextChanged, PreviewKeyDown and PreviewMouseDown
        /// handlers. TextChanged also fires when code assigns Text, so PasswordTextChanged runs for
        /// programmatic writes as well as for typing.
        /// </summary>
        internal TextBox TBPasswordshow = new TextBox();
        internal TextBox TBUserName = new TextBox();
        /// <summary>
        /// BLogin's Click fires on a mouse release over it and also from the keyboard while it has
        /// focus, as Button does by default.
        /// </summary>
        internal Button BLogin = new Button();
        internal Label LUserName = new Label();
        internal Label LPassword = new Label();
        internal TextBlock LTitle = new TextBlock();
        /// <summary>
        /// PasswordBox has no Text property and no TextChanged event; its content lives in Password
        /// and changes raise PasswordChanged. That is why TBPassword gets only preview key and
        /// mouse handlers here, and any code reading its content must use Password.
        /// </summary>
        internal PasswordBox TBPassword = new PasswordBox();
        /// <summary>
        /// BHidePassword and BPasswordShower each run their own Click handler.
        /// </summary>
        internal Button BHidePassword = new Button();
        internal Button BPasswordShower = new Button();
        /// <summary>
        /// TBHelp is a TextBlock, which has no Click event, so InitializeLayout hooks MouseDown
        /// instead.
        /// </summary>
        internal TextBlock TBHelp = new TextBlock();
        internal TextBlock LTitle2 = new TextBlock();
        internal TextBlock TBSWAbout = new TextBlock();
        internal Image PBSWAbout = new Image();
        /// <summary>
        /// TabItemCommunicationSetup starts the serial setup fields. Of its combo boxes, only
        /// COMPort gets a handler in this file.
        /// </summary>
        internal TabItem TabItemCommunicationSetup = new TabItem();
        /// <summary>
        /// COMPort runs COMPort_DropDownOpened every time its list opens, not once at start, so
        /// whatever that handler loads reflects the moment of opening.
        /// </summary>
        internal ComboBox COMPort = new ComboBox();
        internal ComboBox ComBaud = new ComboBox();
        internal ComboBox ComParity = new ComboBox();
        /// <summary>
        /// TBSlaveID, TBStartAdd, TBRegQty and TBSampleRate are free-text TextBoxes with no handler
        /// attached here. Parsing or range checks on what the user types can happen only where
        /// their Text is read.
        /// </summary>
        internal TextBox TBSlaveID = new TextBox();
        internal TextBox TBStartAdd = new TextBox();
        internal TextBox TBRegQty = new TextBox();
        internal TextBox TBSampleRate = new TextBox();
        /// <summary>
        /// StartBtn and EndBtn run separate Click handlers, so any state shared between starting
        /// and ending has to be kept in fields those handlers both use.
        /// </summary>
        internal Button StartBtn = new Button();
        internal Button EndBtn = new Button();
        /// <summary>
        /// TBMeterConStatus and TBMeterType_Copy are TextBlocks, which the user cannot edit. They
        /// change only when code sets their Text.
        /// </summary>
        internal TextBlock TBMeterConStatus = new TextBlock();
        internal Button BCommSetupBack = new Button();
        internal Button BCommSetupNext = new Button();
        internal Label LMeterType_Copy = new Label();
        internal TextBlock TBMeterType_Copy = new TextBlock();
        /// <summary>
        /// TabItemMeasurements starts the read-out fields. The values are TextBlocks paired with
        /// Label captions, so they are display-only and change only through code.
        /// </summary>
        internal TabItem TabItemMeasurements = new TabItem();
        internal GroupBox GBFlowMeasurement = new GroupBox();
        internal Label LVelocity = new Label();
        internal TextBlock TBVelocity = new TextBlock();
        internal Label LFlowRate = new Label();
        internal TextBlock TBFlowRate = new TextBlock();
        internal TextBlock TBUVelocity = new TextBlock();
        internal TextBlock TBUFlowRate = new TextBlock();
        internal GroupBox GBVolumeTotalizer = new GroupBox();
        internal Label LForwardVolume = new Label();
        internal Label LReverseVolume = new Label();
        internal Label LNetVolume = new Label();
        internal TextBlock TBForwardVolume = new TextBlock();
        internal TextBlock TBUForwardVolume = new TextBlock();
        internal TextBlock TBReverseVolume = new TextBlock();
        internal TextBlock TBUReverseVolume = new TextBlock();
        internal TextBlock TBNetVolume = new TextBlock();
        internal TextBlock TBUNetVolume = new TextBlock();
        internal GroupBox GBMeterDescription = new GroupBox();
        internal Label LMeterType = new Label();
        internal TextBlock TBMeterType = new TextBlock();
        internal Label LMeterID = new Label();
        internal Label LMeterTime = new Label();
        internal Label LMeterConduct = new Label();
        internal TextBlock TBMeterID = new TextBlock();
        internal TextBlock TBMeterTime = new TextBlock();
        internal TextBlock TBMeterConduct = new TextBlock();
        internal Label LMPosition = new Label();
        internal GroupBox GBMeterDescription_Copy = new GroupBox();
        /// <summary>
        /// PicPowerIcon1 through PicTime are Labels, TextBlocks and one Rectangle with no handlers
        /// attached. They react to nothing and show only what code writes into them.
        /// </summary>
        internal Label PicPowerIcon1 = new Label();
        internal TextBlock PicForwardVolume = new TextBlock();
        internal TextBlock PicForwardVolumeUnit = new TextBlock();
        internal TextBlock PicFlowRate = new TextBlock();
        internal TextBlock PicFlowRateUnit = new TextBlock();
        internal Label PicBackwardIcon = new Label();
        internal Rectangle RECT3 = new Rectangle();
        internal Label PicPowerIcon = new Label();
        internal Label PicBackwardIcon1 = new Label();
        /// <summary>
        /// Several copy buttons further down also run BDataLoggerNext_Click,
        /// BPropertyEditorNext_Click and BFilteringNext_Click. A change to one of these handlers
        /// therefore changes every button wired to it.
        /// </summary>
        internal Button BDataLoggerNext = new Button();
        internal Button BPropertyEditorNext = new Button();
        internal Button BFilteringNext = new Button();
        internal Button BMeasurementsBack = new Button();
        internal TextBlock PicDate = new TextBlock();
        internal TextBlock PicTime = new TextBlock();
        /// <summary>
        /// GBMeterStatus holds eight Label and TextBlock pairs, all display-only.
        /// </summary>
        internal GroupBox GBMeterStatus = new GroupBox();
        internal Label LExcitation = new Label();
        internal TextBlock TBExcitation = new TextBlock();
        internal Label LPowerSource = new Label();
        internal TextBlock TBPowerSource = new TextBlock();
        internal Label LEmptyPipe = new Label();
        internal TextBlock TBEmptyPipe = new TextBlock();
        internal Label LProcessResistance = new Label();
        internal TextBlock TBProcessResistance = new TextBlock();
        internal Label LMeterSize1 = new Label();
        internal TextBlock TBMeterSize1 = new TextBlock();
        internal Label LLiner = new Label();
        internal TextBlock TBLiner = new TextBlock();
        internal Label LElectrode = new Label();
        internal TextBlock TBElectrode = new TextBlock();
        internal Label LBatteryStatus = new Label();
        internal TextBlock TBBatteryStatus = new TextBlock();
        /// <summary>
        /// TabItemPropertyEditor starts the editable meter settings. Most settings are a TextBox or
        /// ComboBox plus an Edit button and a Set button, and only the Set buttons also get
        /// MouseEnter and MouseLeave handlers.
        /// </summary>
        internal TabItem TabItemPropertyEditor = new TabItem();
        internal GroupBox GBDeviceInfo_Copy = new GroupBox();
        internal GroupBox GBDeviceInfo = new GroupBox();
        internal Label LMeterAddress = new Label();
        internal Label LSensorSerial = new Label();
        internal Label LTransducerSerial = new Label();
        internal TextBlock TBMeterAddress = new TextBlock();
        internal GroupBox GBFlowSetting = new GroupBox();
        internal Label LFlowRateUnits = new Label();
        internal Label LFlowDirection = new Label();
        internal TextBox TBMeasureInterval = new TextBox();
        internal Label LReverseFlowEnable = new Label();
        internal Label LMeasurementInterval = new Label();
        /// <summary>
        /// CBFlowRateUnits, CBFlowDirection and CBReverseFlowEnable have no SelectionChanged
        /// handler here, so picking an item runs no code by itself. Their Edit and Set buttons are
        /// the only wired path.
        /// </summary>
        internal ComboBox CBFlowRateUnits = new ComboBox();
        internal ComboBox CBFlowDirection = new ComboBox();
        internal ComboBox CBReverseFlowEnable = new ComboBox();
        internal GroupBox GBVolumeTotalizerSett = new GroupBox();
        internal Label LFlowTotalizerUnit = new Label();
        internal Label LForwardFlowTotalizer = new Label();
        internal Label LReverseFlowTotalizer = new Label();
        internal TextBox TBForwardFlowTotalizer = new TextBox();
        internal ComboBox CBFlowTotalizerUnit = new ComboBox();
        internal GroupBox GBCaliFiltering = new GroupBox();
        internal Label LInterFilterEn = new Label();
        internal Label LDisplayFilterEn = new Label();
        internal Label LDampingEn = new Label();
        internal ComboBox CBLDisplayFilterEn = new ComboBox();
        internal ComboBox CBLDampingEn = new ComboBox();
        internal ComboBox CBLinearFilterEn = new ComboBox();
        internal GroupBox GBDigiOpSettings = new GroupBox();
        internal Label LDigitalOutputType = new Label();
        internal Label LOutPulseD1 = new Label();
        internal Label FrequnecyOutputSpan = new Label();
        internal TextBox TBDutyCycle = new TextBox();
        internal Label LPulseWidth = new Label();
        internal Label LDutyCycle = new Label();
        internal ComboBox CBDigitalOutputType = new ComboBox();
        internal GroupBox GBCaliLinearization = new GroupBox();
        internal Label LK1 = new Label();
        internal Label LSCOPE2 = new Label();
        internal Label LK2 = new Label();
        /// <summary>
        /// TBScope0 to TBScope4 and TBK0 to TBK4 form five Scope/K pairs of TextBoxes. Each of the
        /// ten boxes has its own Edit and Set button, subscribed in InitializeLayout in the order
        /// Scope0, K0, Scope1, K1 and so on.
        /// </summary>
        internal TextBox TBScope0 = new TextBox();
        internal Label LSCOPE3 = new Label();
        internal Label LK3 = new Label();
        internal ComboBox CBLinearizationSW = new ComboBox();
        internal Label LLinearizationSwitch = new Label();
        internal Label LScope0 = new Label();
        internal Label LK0 = new Label();
        internal Label LSCOPE1 = new Label();
        internal TextBox TBK0 = new TextBox();
        internal TextBox TBScope1 = new TextBox();
        internal TextBox TBK1 = new TextBox();
        internal TextBox TBScope2 = new TextBox();
        internal TextBox TBK2 = new TextBox();
        internal TextBox TBScope3 = new TextBox();
        internal TextBox TBK3 = new TextBox();
        internal TextBox TBReverseFlowTotalizer = new TextBox();
        internal TextBox TBOutputPulseD1 = new TextBox();
        internal TextBox TBFreqOPSpan = new TextBox();
        internal TextBox TBPulseWidth = new TextBox();
        internal GroupBox GBEmptyPipe = new GroupBox();
        internal Label LEmptySwitch = new Label();
        internal Label LEPDThreshold = new Label();
        internal TextBox TBEPDThreshold = new TextBox();
        internal ComboBox CBEmptyPipeSwitch = new ComboBox();
        internal GroupBox GBCaliSettings = new GroupBox();
        internal Label LSensorFactor = new Label();
        internal Label LTransducerFactor = new Label();
        internal Label LUserFactor = new Label();
        /// <summary>
        /// TBZeroCut_off sits beside BZeroCutoffEdit and BZeroCutoffSet, whose names drop the
        /// underscore, so a search on one spelling misses the other.
        /// </summary>
        internal TextBox TBZeroCut_off = new TextBox();
        internal Label LSensorZero = new Label();
        internal Label LZeroCutt_off = new Label();
        internal TextBox TBDamping = new TextBox();
        internal Label LDamping = new Label();
        internal GroupBox GBTime = new GroupBox();
        internal Label LCurrentTime = new Label();
        /// <summary>
        /// BSETTime gets only a Click handler, without the hover handlers that the per-setting Set
        /// buttons receive.
        /// </summary>
        internal Button BSETTime = new Button();
        internal Button BPropertyEditorBack = new Button();
        internal TextBox TBMeterSpan = new TextBox();
        internal Label LMeterSpan = new Label();
        internal Label LMeterSize = new Label();
        internal TextBox TBMeterSize = new TextBox();
        internal Label LPPAcessLevel = new Label();
        internal Button BPropertyMode = new Button();
        internal Label LSCOPE4 = new Label();
        internal TextBox TBScope4 = new TextBox();
        internal Label LK4 = new Label();
        internal TextBox TBK4 = new TextBox();
        /// <summary>
        /// TBSensorFactor, TBTransducerFactor, TBUserFactor and TBSensorZero are editable
        /// TextBoxes. TBUserSensorFactor, TBUserTransducerFactor and TBUserSensorZero further down
        /// are TextBlocks that cannot be typed into.
        /// </summary>
        internal TextBox TBSensorFactor = new TextBox();
        internal TextBox TBTransducerFactor = new TextBox();
        internal TextBox TBUserFactor = new TextBox();
        internal TextBox TBSensorZero = new TextBox();
        internal TextBlock TBCurrentTime = new TextBlock();
        /// <summary>
        /// BMeterEdit is subscribed right before BMeterSpanSet and has no Span in its name. The
        /// TextBox declared near them is TBMeterSpan.
        /// </summary>
        internal Button BMeterEdit = new Button();
        internal Button BMeterSpanSet = new Button();
        internal Button BMeterSizeEdit = new Button();
        internal Button BMeterSizeSet = new Button();
        internal Button BSensorFactorEdit = new Button();
        internal Button BSensorFactorSet = new Button();
        internal Button BTransducerFactorEdit = new Button();
        internal Button BTransducerFactorSet = new Button();
        internal Button BUserFactorEdit = new Button();
        internal Button BUserFactorSet = new Button();
        internal Button BSensorZeroEdit = new Button();
        internal Button BSensorZeroSet = new Button();
        internal Button BZeroCutoffEdit = new Button();
        internal Button BZeroCutoffSet = new Button();
        internal Button BDampingEdit = new Button();
        internal Button BDampingSet = new Button();
        /// <summary>
        /// CB1 and each CB1_Copy field are TextBoxes, and no handler is attached to any of them in
        /// this file.
        /// </summary>
        internal TextBox CB1 = new TextBox();
        internal Button BEmptyPipeEdit = new Button();
        internal Button BEmptyPipeSet = new Button();
        internal Button BEPDThreEdit = new Button();
        internal Button BEPDThreSet = new Button();
        internal TextBox CB1_Copy1 = new TextBox();
        internal TextBox CB1_Copy2 = new TextBox();
        internal TextBox CB1_Copy3 = new TextBox();
        internal TextBox CB1_Copy4 = new TextBox();
        internal TextBox CB1_Copy5 = new TextBox();
        internal TextBox CB1_Copy7 = new TextBox();
        internal TextBox CB1_Copy8 = new TextBox();
        internal TextBox CB1_Copy9 = new TextBox();
        internal TextBox CB1_Copy10 = new TextBox();
        internal Button BFlowRateUnitsEdit = new Button();
        internal Button BFlowRateUnitsSet = new Button();
        internal Button BFlowDirectionEdit = new Button();
        internal Button BFlowDirectionSet = new Button();
        internal Button BReverseFlowEnableEdit = new Button();
        internal Button BReverseFlowEnableSet = new Button();
        internal Button BMeasureIntervalEdit = new Button();
        internal Button BMeasureIntervalSet = new Button();
        internal Button BFlowTotalizerUnitEdit = new Button();
        internal Button BFlowTotalizerUnitSet = new Button();
        internal Button BForwardFlowTotalizerEdit = new Button();
        internal Button BForwardFlowTotalizerSet = new Button();
        internal Button BReverseFlowTotalizerEdit = new Button();
        internal Button BReverseFlowTotalizerSet = new Button();
        internal Button BDigitalOutputTypeEdit = new Button();
        internal Button BDigitalOutputTypeSet = new Button();
        /// <summary>
        /// BOutputPulseD1Edit runs BOutputPulseD1_Click, a handler whose name lacks Edit.
        /// BOutputPulseD1Set runs BOutputPulseD1Set_Click.
        /// </summary>
        internal Button BOutputPulseD1Edit = new Button();
        internal Button BOutputPulseD1Set = new Button();
        internal Button BFreqOPSpanEdit = new Button();
        internal Button BFreqOPSpanSet = new Button();
        internal Button BPulseWidthEdit = new Button();
        internal Button BPulseWidthSet = new Button();
        internal Button BDutyCycleEdit = new Button();
        internal Button BDutyCycleSet = new Button();
        internal Button BLinearFilterEnEdit = new Button();
        internal Button BLinearFilterEnSet = new Button();
        internal Button BLDampingEnEdit = new Button();
        internal Button BLDampingEnSet = new Button();
        internal Button BLDisplayFilterEnEdit = new Button();
        internal Button BLDisplayFilterEnSet = new Button();
        internal Button BLinearizationSWEdit = new Button();
        internal Button BLinearizationSWSet = new Button();
        internal Button BScope0Edit = new Button();
        internal Button BScope0Set = new Button();
        internal Button BK0Edit = new Button();
        internal Button BK0Set = new Button();
        internal Button BScope1Edit = new Button();
        internal Button BScope1Set = new Button();
        internal Button BK1Edit = new Button();
        internal Button BK1Set = new Button();
        internal Button BScope2Edit = new Button();
        internal Button BScope2Set = new Button();
        internal Button BK2Edit = new Button();
        internal Button BK2Set = new Button();
        internal Button BScope3Edit = new Button();
        internal Button BScope3Set = new Button();
        internal Button BK3Edit = new Button();
        internal Button BK3Set = new Button();
        internal Button BScope4Edit = new Button();
        internal Button BScope4Set = new Button();
        internal Button BK4Edit = new Button();
        /// <summary>
        /// BK4Set is the Set button that pairs with BK4Edit and TBK4. It is wired next to them
        /// below, despite the 0 in its name.
        /// </summary>
        internal Button BK4Set = new Button();
        /// <summary>
        /// BPropertyEditorBack_Copy2 runs BDataLoggerNext_Click and BPropertyEditorBack_Copy3 runs
        /// BFilteringNext_Click, not BPropertyEditorBack_Click.
        /// </summary>
        internal Button BPropertyEditorBack_Copy2 = new Button();
        internal Button BPropertyEditorBack_Copy3 = new Button();
        internal Label LTransducerSerial_Copy1 = new Label();
        /// <summary>
        /// LPAccessLevelAdmin and LPAccessLevelUser are TextBlocks and AdminAcess is a Rectangle.
        /// None gets a handler, so they change only when code sets their properties.
        /// </summary>
        internal TextBlock LPAccessLevelAdmin = new TextBlock();
        internal TextBlock LPAccessLevelUser = new TextBlock();
        /// <summary>
        /// BUserModeEdit has a Click handler, but no Set button for it appears among these fields.
        /// </summary>
        internal Button BUserModeEdit = new Button();
        internal Rectangle AdminAcess = new Rectangle();
        /// <summary>
        /// TBAdminSensorSerial and TBAdminTransducerSerial are TextBoxes with their own Edit and
        /// Set buttons. TBSensorSerial and TBTransducerSerial further down are TextBlocks.
        /// </summary>
        internal TextBox TBAdminSensorSerial = new TextBox();
        internal Button BSensorSerialEdit = new Button();
        internal Button BSensorSerialSet = new Button();
        internal TextBox TBAdminTransducerSerial = new TextBox();
        internal Button BTransducerSerialEdit = new Button();
        internal Button BTransducerSerialSet = new Button();
        internal TextBlock TBUserMeterSize = new TextBlock();
        internal TextBlock TBUserSensorFactor = new TextBlock();
        internal TextBlock TBUserTransducerFactor = new TextBlock();
        internal TextBlock TBUserSensorZero = new TextBlock();
        internal GroupBox GBDigiOpSettings_Copy = new GroupBox();
        /// <summary>
        /// Only this button runs UploadToDatabase_Click. UploadToDatabase_Copy and
        /// UploadToDatabase_Copy1 are subscribed to BFilteringNext_Click and BDataLoggerNext_Click.
        /// </summary>
        internal Button UploadToDatabase = new Button();
        internal Label LDigitalOutputType_Copy = new Label();
        internal Label LOutPulseD1_Copy = new Label();
        /// <summary>
        /// Each Lora setting has an Edit and a Set button. The TextBox is TBLoraAdevui while its
        /// buttons are BLoradevuiEdit and BLoradevuiSet.
        /// </summary>
        internal ComboBox CBLoraRegion = new ComboBox();
        internal TextBox TBLoraAdevui = new TextBox();
        internal Button BLoradevuiEdit = new Button();
        internal Button BLoradevuiSet = new Button();
        internal Label LOutPulseD1_Copy1 = new Label();
        internal TextBox TBLoraAppKey = new TextBox();
        internal Label LDigitalOutputType_Copy1 = new Label();
        internal ComboBox CBLoraCommand = new ComboBox();
        internal Label LOutPulseD1_Copy2 = new Label();
        internal TextBox TBLoraInterval = new TextBox();
        internal Button BLoraIntervalEdit = new Button();
        internal TextBox CB1_Copy = new TextBox();
        internal Button BLoraIntervalSet = new Button();
        internal Button BLoraRegionSet = new Button();
        internal Button BLoraRegionEdit = new Button();
        internal TextBox CB1_Copy6 = new TextBox();
        internal TextBox CB1_Copy11 = new TextBox();
        internal Button BLoraAppKeyEdit = new Button();
        internal Button BLoraAppKeySet = new Button();
        internal Button BLoraCommandEdit = new Button();
        internal Button BLoraCommandSet = new Button();
        internal TextBlock TBTransducerSerial = new TextBlock();
        internal TextBlock TBSensorSerial = new TextBlock();
        internal TextBox CB1_Copy12 = new TextBox();
        /// <summary>
        /// BCheckSum and BClearSum run handlers named after them, while BSaveData_Copy1 runs
        /// BSaveData_Click.
        /// </summary>
        internal Button BCheckSum = new Button();
        internal Button BSaveData_Copy1 = new Button();
        internal Button BClearSum = new Button();
        /// <summary>
        /// LFloatText1 to LFloatText43 are 43 Labels with no handlers attached.
        /// </summary>
        internal Label LFloatText1 = new Label();
        internal Label LFloatText2 = new Label();
        internal Label LFloatText3 = new Label();
        internal Label LFloatText4 = new Label();
        internal Label LFloatText5 = new Label();
        internal Label LFloatText6 = new Label();
        internal Label LFloatText7 = new Label();
        internal Label LFloatText8 = new Label();
        internal Label LFloatText9 = new Label();
        internal Label LFloatText10 = new Label();
        internal Label LFloatText11 = new Label();
        internal Label LFloatText12 = new Label();
        internal Label LFloatText13 = new Label();
        internal Label LFloatText14 = new Label();
        internal Label LFloatText15 = new Label();
        internal Label LFloatText16 = new Label();
        internal Label LFloatText17 = new Label();
        internal Label LFloatText18 = new Label();
        internal Label LFloatText19 = new Label();
        internal Label LFloatText20 = new Label();
        internal Label LFloatText21 = new Label();
        internal Label LFloatText22 = new Label();
        internal Label LFloatText23 = new Label();
        internal Label LFloatText24 = new Label();
        internal Label LFloatText25 = new Label();
        internal Label LFloatText26 = new Label();
        internal Label LFloatText27 = new Label();
        internal Label LFloatText28 = new Label();
        internal Label LFloatText29 = new Label();
        internal Label LFloatText30 = new Label();
        internal Label LFloatText31 = new Label();
        internal Label LFloatText32 = new Label();
        internal Label LFloatText33 = new Label();
        internal Label LFloatText34 = new Label();
        internal Label LFloatText35 = new Label();
        internal Label LFloatText36 = new Label();
        internal Label LFloatText37 = new Label();
        internal Label LFloatText38 = new Label();
        internal Label LFloatText39 = new Label();
        internal Label LFloatText40 = new Label();
        internal Label LFloatText41 = new Label();
        internal Label LFloatText42 = new Label();
        internal Label LFloatText43 = new Label();
        /// <summary>
        /// TabItemDataLogger starts the logging fields: a parameter picker, a record period picker,
        /// start, end and duration labels, two check boxes, a chart and a DataGrid.
        /// </summary>
        internal TabItem TabItemDataLogger = new TabItem();
        internal Label LDataParameter = new Label();
        internal ComboBox CBParameters = new ComboBox();
        internal CheckBox CBMarker = new CheckBox();
        internal Label LRecordPeriod = new Label();
        internal ComboBox CBRecord = new ComboBox();
        internal Label LRecordPeriodTime = new Label();
        internal Label LStartTime = new Label();
        internal Label LEndTime = new Label();
        internal Label LDuration = new Label();
        internal Label LTStartTime = new Label();
        internal Label LTEndTime = new Label();
        internal Label LTDuration = new Label();
        internal CheckBox CBAutoSave = new CheckBox();
        /// <summary>
        /// dataLoggerButton is the one private field in this list. Because Window1 is partial,
        /// every other part of the class can still reach it.
        /// </summary>
        private Button dataLoggerButton = new Button();
        internal Button BResetRecord = new Button();
        /// <summary>
        /// plotter, OriginData and FilterData each have their own HorizontalDateTimeAxis field. A
        /// WPF element can have only one parent, so one axis instance cannot serve two plotters.
        /// </summary>
        internal ChartPlotter plotter = new ChartPlotter();
        internal HorizontalDateTimeAxis OriginX = new HorizontalDateTimeAxis();
        internal Button Property = new Button();
        internal Button UploadToDatabase_Copy = new Button();
        internal Button Property_Copy1 = new Button();
        /// <summary>
        /// Data is a DataGrid and therefore a Selector, so its SelectionChanged bubbles up the
        /// element tree the same way a ComboBox's does.
        /// </summary>
        internal DataGrid Data = new DataGrid();
        internal Label LFilterDisplay = new Label();
        /// <summary>
        /// TabItemFiltering starts the filter settings. FCBStage1 and FCBStage2 get
        /// DataContextChanged and SelectionChanged handlers, while the four CBFilterEn check boxes
        /// get none here.
        /// </summary>
        internal TabItem TabItemFiltering = new TabItem();
        internal CheckBox CBFilterEn = new CheckBox();
        internal CheckBox CBFilterEn_Copy = new CheckBox();
        internal CheckBox CBFilterEn_Copy1 = new CheckBox();
        internal CheckBox CBFilterEn_Copy2 = new CheckBox();
        internal ComboBox FCBStage1 = new ComboBox();
        internal ComboBox FCBStage2 = new ComboBox();
        internal Label FLStage1Data = new Label();
        internal Label FLStage2Data = new Label();
        /// <summary>
        /// SingleSelect is the only control given both a Checked and a Click handler.
        /// InitializeLayout explains the order they run in.
        /// </summary>
        internal CheckBox SingleSelect = new CheckBox();
        internal CheckBox CBRealTime = new CheckBox();
        internal Label lab = new Label();
        internal Label lab_Copy = new Label();
        internal Label lab_Copy1 = new Label();
        internal Label lab_Copy2 = new Label();
        internal Label lab_Copy3 = new Label();
        internal Label lab_Copy4 = new Label();
        internal Label lab_Copy5 = new Label();
        internal Label lab_Copy6 = new Label();
        internal Label lab_Copy7 = new Label();
        internal Label lab_Copy8 = new Label();
        internal Label lab_Copy9 = new Label();
        internal Label lab_Copy10 = new Label();
        /// <summary>
        /// The FSTB TextBoxes hold the filter values typed by the user. Six Set buttons and six
        /// Edit buttons below act on them through their own handlers.
        /// </summary>
        internal TextBox FSTBS1Peak = new TextBox();
        internal TextBox FSTBS1Rate = new TextBox();
        internal TextBox FSTBS2Damping = new TextBox();
        internal TextBox FSTBS21st = new TextBox();
        internal TextBox FSTBS2Peak = new TextBox();
        internal Button SetStage1Peak = new Button();
        internal Button SetRate = new Button();
        internal Button SetDamping = new Button();
        internal Button SetFirstOrder = new Button();
        internal Button SetStage2Peak = new Button();
        internal Label lab_Copy11 = new Label();
        internal Label lab_Copy12 = new Label();
        internal TextBox FSTBTotal1 = new TextBox();
        internal Button SetTotal = new Button();
        /// <summary>
        /// OriginData and FilterData are two more plotters, each with its own date-time axis field,
        /// FOriginX and FFilterX.
        /// </summary>
        internal ChartPlotter OriginData = new ChartPlotter();
        internal HorizontalDateTimeAxis FOriginX = new HorizontalDateTimeAxis();
        internal ChartPlotter FilterData = new ChartPlotter();
        internal HorizontalDateTimeAxis FFilterX = new HorizontalDateTimeAxis();
        /// <summary>
        /// BTOpenOrigin has its own handler. Property_Copy, UploadToDatabase_Copy1 and
        /// Property_Copy2 reuse BPropertyEditorNext_Click, BDataLoggerNext_Click and
        /// BPropertyEditorBack_Click.
        /// </summary>
        internal Button BTOpenOrigin = new Button();
        internal Button Property_Copy = new Button();
        internal Button UploadToDatabase_Copy1 = new Button();
        internal Button Property_Copy2 = new Button();
        internal GroupBox GBFilterData = new GroupBox();
        internal Button EditStage1Peak = new Button();
        internal Button EditRate = new Button();
        internal Button EditDamping = new Button();
        internal Button EditFirstOrder = new Button();
        internal Button EditStage2Peak = new Button();
        internal Button EditTotal = new Button();
        internal Label LDataParameter_Copy = new Label();
        internal Label LDataParameterDisplay = new Label();
        internal Grid SelectGrid = new Grid();
        /// <summary>
        /// Each side button has a matching Rectangle field below with the same suffix, for example
        /// RectUserProfile for BUserProfile.
        /// </summary>
        internal Button BUserProfile = new Button();
        internal Button BCommunicationSetup = new Button();
        internal Button BMeasurements = new Button();
        internal Button BPropertyEditor = new Button();
        internal Button BDataLogging = new Button();
        internal Button BFiltering = new Button();
        internal Rectangle RectUserProfile = new Rectangle();
        internal Rectangle RectCommunicationSetup = new Rectangle();
        internal Rectangle RectMeasurements = new Rectangle();
        internal Rectangle RectPropertyEditor = new Rectangle();
        internal Rectangle RectDataLogging = new Rectangle();
        internal Rectangle RectFiltering = new Rectangle();
        /// <summary>
        /// TitleBar is a Rectangle, which has no Click, so InitializeLayout hooks
        /// MouseLeftButtonDown to react to a left press on it.
        /// </summary>
        internal Rectangle TitleBar = new Rectangle();
        /// <summary>
        /// MinimizeApp and CloseApp are ordinary Buttons with their own Click handlers.
        /// </summary>
        internal Button MinimizeApp = new Button();
        internal Button CloseApp = new Button();
        internal Rectangle RECT1 = new Rectangle();
        internal Image PBNWLogo = new Image();
        /// <summary>
        /// Used only by BUserProfile_Click and ScreenAdjust, which nothing wires.
        /// </summary>
        internal Label LPasswordChange = new Label();
        internal Button UserModify = new Button();
        internal GroupBox UserModifybox = new GroupBox();
        internal Label NowScreenTime = new Label();

        /// <summary>
        /// Only subscribes handlers and sets no property. Each += adds one more delegate, so
        /// calling this twice would make every handler run twice per event. It must therefore run
        /// exactly once, after the field initializers and before the window is shown.
        /// </summary>
        private void InitializeLayout()
        {
            // Loaded is raised when the window is first laid out for display. If this subscription
            // came after that point, Window_Loaded would never run.
            Loaded += Window_Loaded;
            // SelectionChanged is a bubbling routed event. If CBParameters, FCBStage1, FCBStage2
            // or the DataGrid sit inside TabControl1, their selection changes also reach
            // TabControl1_SelectionChanged unless something marks them handled first, so that
            // handler has to check the event source to tell a tab switch apart.
            TabControl1.SelectionChanged += TabControl1_SelectionChanged;

            // TextChanged runs after every change to TBPasswordshow, including assignments from
            // code. If PasswordTextChanged sets Text on this same box, the event fires again.
            TBPasswordshow.TextChanged += PasswordTextChanged;
            // PreviewKeyDown and PreviewMouseDown tunnel and run before the box handles the input.
            // A handler that sets e.Handled keeps the key or click from reaching the TextBox at
            // all.
            TBPasswordshow.PreviewKeyDown += TBPasswordshow_PreviewKeyDown;
            TBPasswordshow.PreviewMouseDown += TBPasswordshow_PreviewMouseDown;
            TBUserName.PreviewKeyDown += TBUserName_PreviewKeyDown;
            TBUserName.PreviewMouseDown += TBUserName_PreviewMouseDown;
            BLogin.Click += BLogin_Click;
            // TBPassword gets the same two preview events as the TextBoxes above, which
            // PasswordBox also supports.
            TBPassword.PreviewKeyDown += TBPassword_PreviewKeyDown;
            TBPassword.PreviewMouseDown += TBPassword_PreviewMouseDown;
            BHidePassword.Click += BHidePassword_Click;
            BPasswordShower.Click += BPasswordShower_Click;
            // MouseDown fires for the left, right and middle buttons alike, so TBHelp_MouseDown
            // runs on a right-click too unless it checks the button.
            TBHelp.MouseDown += TBHelp_MouseDown;
            // TBSWAbout, PBSWAbout and, further down, PBNWLogo all share PBSWAbout_MouseDown. Its
            // sender can be a TextBlock or either of two Images, and clicking any of the three has
            // the same effect.
            TBSWAbout.MouseDown += PBSWAbout_MouseDown;
            PBSWAbout.MouseDown += PBSWAbout_MouseDown;

            // Runs on every opening of the drop-down, not only the first one.
            COMPort.DropDownOpened += COMPort_DropDownOpened;
            // Each button here has one Click handler, and a second click while work is running
            // calls the same handler again.
            StartBtn.Click += StartBtn_Click;
            EndBtn.Click += EndBtn_Click;
            BCommSetupBack.Click += BCommSetupBack_Click;
            BCommSetupNext.Click += BCommSetupNext_Click;

            // These Next and Back handlers are reused by copy buttons subscribed further down, so
            // the same handler runs for buttons on different tabs.
            BDataLoggerNext.Click += BDataLoggerNext_Click;
            BPropertyEditorNext.Click += BPropertyEditorNext_Click;
            BFilteringNext.Click += BFilteringNext_Click;
            BMeasurementsBack.Click += BMeasurementsBack_Click;

            // BSETTime has Click only, while the property buttons that follow also track hover.
            BSETTime.Click += BSETTime_Click;
            BPropertyEditorBack.Click += BPropertyEditorBack_Click;
            BPropertyMode.Click += BPropertyMode_Click;

            // From here on most settings follow one pattern: the Edit button has only Click, and
            // the Set button has Click plus MouseEnter and MouseLeave. A disabled button raises no
            // mouse events, so the hover handlers run only while the Set button is enabled.
            BMeterEdit.Click += BMeterEdit_Click;
            BMeterSpanSet.Click += BMeterSpanSet_Click;
            BMeterSpanSet.MouseEnter += BMeterSpanSet_MouseEnter;
            BMeterSpanSet.MouseLeave += BMeterSpanSet_MouseLeave;
            BMeterSizeEdit.Click += BMeterSizeEdit_Click;
            BMeterSizeSet.Click += BMeterSizeSet_Click;
            BMeterSizeSet.MouseEnter += BMeterSizeSet_MouseEnter;
            BMeterSizeSet.MouseLeave += BMeterSizeSet_MouseLeave;
            BSensorFactorEdit.Click += BSensorFactorEdit_Click;
            BSensorFactorSet.Click += BSensorFactorSet_Click;
            BSensorFactorSet.MouseEnter += BSensorFactorSet_MouseEnter;
            BSensorFactorSet.MouseLeave += BSensorFactorSet_MouseLeave;
            BTransducerFactorEdit.Click += BTransducerFactorEdit_Click;
            BTransducerFactorSet.Click += BTransducerFactorSet_Click;
            BTransducerFactorSet.MouseEnter += BTransducerFactorSet_MouseEnter;
            BTransducerFactorSet.MouseLeave += BTransducerFactorSet_MouseLeave;
            BUserFactorEdit.Click += BUserFactorEdit_Click;
            BUserFactorSet.Click += BUserFactorSet_Click;
            BUserFactorSet.MouseEnter += BUserFactorSet_MouseEnter;
            BUserFactorSet.MouseLeave += BUserFactorSet_MouseLeave;
            BSensorZeroEdit.Click += BSensorZeroEdit_Click;
            BSensorZeroSet.Click += BSensorZeroSet_Click;
            BSensorZeroSet.MouseEnter += BSensorZeroSet_MouseEnter;
            BSensorZeroSet.MouseLeave += BSensorZeroSet_MouseLeave;
            BZeroCutoffEdit.Click += BZeroCutoffEdit_Click;
            BZeroCutoffSet.Click += BZeroCutoffSet_Click;
            BZeroCutoffSet.MouseEnter += BZeroCutoffSet_MouseEnter;
            BZeroCutoffSet.MouseLeave += BZeroCutoffSet_MouseLeave;
            BDampingEdit.Click += BDampingEdit_Click;
            BDampingSet.Click += BDampingSet_Click;
            BDampingSet.MouseEnter += BDampingSet_MouseEnter;
            BDampingSet.MouseLeave += BDampingSet_MouseLeave;
            BEmptyPipeEdit.Click += BEmptyPipeEdit_Click;
            BEmptyPipeSet.Click += BEmptyPipeSet_Click;
            BEmptyPipeSet.MouseEnter += BEmptyPipeSet_MouseEnter;
            BEmptyPipeSet.MouseLeave += BEmptyPipeSet_MouseLeave;
            BEPDThreEdit.Click += BEPDThreEdit_Click;
            BEPDThreSet.Click += BEPDThreSet_Click;
            BEPDThreSet.MouseEnter += BEPDThreSet_MouseEnter;
            BEPDThreSet.MouseLeave += BEPDThreSet_MouseLeave;
            BFlowRateUnitsEdit.Click += BFlowRateUnitsEdit_Click;
            BFlowRateUnitsSet.Click += BFlowRateUnitsSet_Click;
            BFlowRateUnitsSet.MouseEnter += BFlowRateUnitsSet_MouseEnter;
            BFlowRateUnitsSet.MouseLeave += BFlowRateUnitsSet_MouseLeave;
            BFlowDirectionEdit.Click += BFlowDirectionEdit_Click;
            BFlowDirectionSet.Click += BFlowDirectionSet_Click;
            BFlowDirectionSet.MouseEnter += BFlowDirectionSet_MouseEnter;
            BFlowDirectionSet.MouseLeave += BFlowDirectionSet_MouseLeave;
            BReverseFlowEnableEdit.Click += BReverseFlowEnableEdit_Click;
            BReverseFlowEnableSet.Click += BReverseFlowEnableSet_Click;
            BReverseFlowEnableSet.MouseEnter += BReverseFlowEnableSet_MouseEnter;
            BReverseFlowEnableSet.MouseLeave += BReverseFlowEnableSet_MouseLeave;
            BMeasureIntervalEdit.Click += BMeasureIntervalEdit_Click;
            BMeasureIntervalSet.Click += BMeasureIntervalSet_Click;
            BMeasureIntervalSet.MouseEnter += BMeasureIntervalSet_MouseEnter;
            BMeasureIntervalSet.MouseLeave += BMeasureIntervalSet_MouseLeave;
            BFlowTotalizerUnitEdit.Click += BFlowTotalizerUnitEdit_Click;
            BFlowTotalizerUnitSet.Click += BFlowTotalizerUnitSet_Click;
            BFlowTotalizerUnitSet.MouseEnter += BFlowTotalizerUnitSet_MouseEnter;
            BFlowTotalizerUnitSet.MouseLeave += BFlowTotalizerUnitSet_MouseLeave;
            BForwardFlowTotalizerEdit.Click += BForwardFlowTotalizerEdit_Click;
            BForwardFlowTotalizerSet.Click += BForwardFlowTotalizerSet_Click;
            BForwardFlowTotalizerSet.MouseEnter += BForwardFlowTotalizerSet_MouseEnter;
            BForwardFlowTotalizerSet.MouseLeave += BForwardFlowTotalizerSet_MouseLeave;
            BReverseFlowTotalizerEdit.Click += BReverseFlowTotalizerEdit_Click;
            BReverseFlowTotalizerSet.Click += BReverseFlowTotalizerSet_Click;
            BReverseFlowTotalizerSet.MouseEnter += BReverseFlowTotalizerSet_MouseEnter;
            BReverseFlowTotalizerSet.MouseLeave += BReverseFlowTotalizerSet_MouseLeave;
            BDigitalOutputTypeEdit.Click += BDigitalOutputTypeEdit_Click;
            BDigitalOutputTypeSet.Click += BDigitalOutputTypeSet_Click;
            BDigitalOutputTypeSet.MouseEnter += BDigitalOutputTypeSet_MouseEnter;
            BDigitalOutputTypeSet.MouseLeave += BDigitalOutputTypeSet_MouseLeave;
            // The Edit button of this pair runs BOutputPulseD1_Click rather than a handler ending
            // in Edit_Click.
            BOutputPulseD1Edit.Click += BOutputPulseD1_Click;
            BOutputPulseD1Set.Click += BOutputPulseD1Set_Click;
            BOutputPulseD1Set.MouseEnter += BOutputPulseD1Set_MouseEnter;
            BOutputPulseD1Set.MouseLeave += BOutputPulseD1Set_MouseLeave;
            BFreqOPSpanEdit.Click += BFreqOPSpanEdit_Click;
            BFreqOPSpanSet.Click += BFreqOPSpanSet_Click;
            BFreqOPSpanSet.MouseEnter += BFreqOPSpanSet_MouseEnter;
            BFreqOPSpanSet.MouseLeave += BFreqOPSpanSet_MouseLeave;
            BPulseWidthEdit.Click += BPulseWidthEdit_Click;
            BPulseWidthSet.Click += BPulseWidthSet_Click;
            BPulseWidthSet.MouseEnter += BPulseWidthSet_MouseEnter;
            BPulseWidthSet.MouseLeave += BPulseWidthSet_MouseLeave;
            BDutyCycleEdit.Click += BDutyCycleEdit_Click;
            BDutyCycleSet.Click += BDutyCycleSet_Click;
            BDutyCycleSet.MouseEnter += BDutyCycleSet_MouseEnter;
            BDutyCycleSet.MouseLeave += BDutyCycleSet_MouseLeave;
            BLinearFilterEnEdit.Click += BLinearFilterEnEdit_Click;
            BLinearFilterEnSet.Click += BLinearFilterEnSet_Click;
            BLinearFilterEnSet.MouseEnter += BLinearFilterEnSet_MouseEnter;
            BLinearFilterEnSet.MouseLeave += BLinearFilterEnSet_MouseLeave;
            BLDampingEnEdit.Click += BLDampingEnEdit_Click;
            BLDampingEnSet.Click += BLDampingEnSet_Click;
            BLDampingEnSet.MouseEnter += BLDampingEnSet_MouseEnter;
            BLDampingEnSet.MouseLeave += BLDampingEnSet_MouseLeave;
            BLDisplayFilterEnEdit.Click += BLDisplayFilterEnEdit_Click;
            BLDisplayFilterEnSet.Click += BLDisplayFilterEnSet_Click;
            BLDisplayFilterEnSet.MouseEnter += BLDisplayFilterEnSet_MouseEnter;
            BLDisplayFilterEnSet.MouseLeave += BLDisplayFilterEnSet_MouseLeave;
            BLinearizationSWEdit.Click += BLinearizationSWEdit_Click;
            BLinearizationSWSet.Click += BLinearizationSWSet_Click;
            BLinearizationSWSet.MouseEnter += BLinearizationSWSet_MouseEnter;
            BLinearizationSWSet.MouseLeave += BLinearizationSWSet_MouseLeave;
            // The five Scope and five K settings repeat the Edit/Set pattern in order 0 to 4, with
            // each Scope before its K.
            BScope0Edit.Click += BScope0Edit_Click;
            BScope0Set.Click += BScope0Set_Click;
            BScope0Set.MouseEnter += BScope0Set_MouseEnter;
            BScope0Set.MouseLeave += BScope0Set_MouseLeave;
            BK0Edit.Click += BK0Edit_Click;
            BK0Set.Click += BK0Set_Click;
            BK0Set.MouseEnter += BK0Set_MouseEnter;
            BK0Set.MouseLeave += BK0Set_MouseLeave;
            BScope1Edit.Click += BScope1Edit_Click;
            BScope1Set.Click += BScope1Set_Click;
            BScope1Set.MouseEnter += BScope1Set_MouseEnter;
            BScope1Set.MouseLeave += BScope1Set_MouseLeave;
            BK1Edit.Click += BK1Edit_Click;
            BK1Set.Click += BK1Set_Click;
            BK1Set.MouseEnter += BK1Set_MouseEnter;
            BK1Set.MouseLeave += BK1Set_MouseLeave;
            BScope2Edit.Click += BScope2Edit_Click;
            BScope2Set.Click += BScope2Set_Click;
            BScope2Set.MouseEnter += BScope2Set_MouseEnter;
            BScope2Set.MouseLeave += BScope2Set_MouseLeave;
            BK2Edit.Click += BK2Edit_Click;
            BK2Set.Click += BK2Set_Click;
            BK2Set.MouseEnter += BK2Set_MouseEnter;
            BK2Set.MouseLeave += BK2Set_MouseLeave;
            BScope3Edit.Click += BScope3Edit_Click;
            BScope3Set.Click += BScope3Set_Click;
            BScope3Set.MouseEnter += BScope3Set_MouseEnter;
            BScope3Set.MouseLeave += BScope3Set_MouseLeave;
            BK3Edit.Click += BK3Edit_Click;
            BK3Set.Click += BK3Set_Click;
            BK3Set.MouseEnter += BK3Set_MouseEnter;
            BK3Set.MouseLeave += BK3Set_MouseLeave;
            BScope4Edit.Click += BScope4Edit_Click;
            BScope4Set.Click += BScope4Set_Click;
            BScope4Set.MouseEnter += BScope4Set_MouseEnter;
            BScope4Set.MouseLeave += BScope4Set_MouseLeave;
            BK4Edit.Click += BK4Edit_Click;
            BK4Set.Click += BK4Set_Click;
            BK4Set.MouseEnter += BK4Set_MouseEnter;
            BK4Set.MouseLeave += BK4Set_MouseLeave;
            // These two copies run the Data Logger and Filtering Next handlers, not a Property
            // Editor Back handler, despite their names.
            BPropertyEditorBack_Copy2.Click += BDataLoggerNext_Click;
            BPropertyEditorBack_Copy3.Click += BFilteringNext_Click;

            // BUserModeEdit has only a Click handler, with no Set partner.
            BUserModeEdit.Click += BUserModeEdit_Click;
            // The two serial-number settings use the same Edit/Set pattern as the other
            // properties, hover handlers included.
            BSensorSerialEdit.Click += BSensorSerialEdit_Click;
            BSensorSerialSet.Click += BSensorSerialSet_Click;
            BSensorSerialSet.MouseEnter += BSensorSerialSet_MouseEnter;
            BSensorSerialSet.MouseLeave += BSensorSerialSet_MouseLeave;
            BTransducerSerialEdit.Click += BTransducerSerialEdit_Click;
            BTransducerSerialSet.Click += BTransducerSerialSet_Click;
            BTransducerSerialSet.MouseEnter += BTransducerSerialSet_MouseEnter;
            BTransducerSerialSet.MouseLeave += BTransducerSerialSet_MouseLeave;
            // Only this button runs UploadToDatabase_Click, while its two copies go to the Next
            // handlers further down.
            UploadToDatabase.Click += UploadToDatabase_Click;

            BLoradevuiEdit.Click += BLoradevuiEdit_Click;
            BLoradevuiSet.Click += BLoradevuiSet_Click;
            BLoradevuiSet.MouseEnter += BLoradevuiSet_MouseEnter;
            BLoradevuiSet.MouseLeave += BLoradevuiSet_MouseLeave;
            BLoraIntervalEdit.Click += BLoraIntervalEdit_Click;
            BLoraIntervalSet.Click += BLoraIntervalSet_Click;
            BLoraIntervalSet.MouseEnter += BLoraIntervalSet_MouseEnter;
            BLoraIntervalSet.MouseLeave += BLoraIntervalSet_MouseLeave;
            // Here the Set button is subscribed before the Edit button. Order matters only between
            // handlers on the same event of the same control, so this has no effect.
            BLoraRegionSet.Click += BLoraRegionSet_Click;
            BLoraRegionSet.MouseEnter += BLoraRegionSet_MouseEnter;
            BLoraRegionSet.MouseLeave += BLoraRegionSet_MouseLeave;
            BLoraRegionEdit.Click += BLoraRegionEdit_Click;
            BLoraAppKeyEdit.Click += BLoraAppKeyEdit_Click;
            BLoraAppKeySet.Click += BLoraAppKeySet_Click;
            BLoraAppKeySet.MouseEnter += BLoraAppKeySet_MouseEnter;
            BLoraAppKeySet.MouseLeave += BLoraAppKeySet_MouseLeave;
            BLoraCommandEdit.Click += BLoraCommandEdit_Click;
            BLoraCommandSet.Click += BLoraCommandSet_Click;
            BLoraCommandSet.MouseEnter += BLoraCommandSet_MouseEnter;
            BLoraCommandSet.MouseLeave += BLoraCommandSet_MouseLeave;

            // BSaveData_Copy1 runs BSaveData_Click, and BCheckSum and BClearSum run handlers named
            // after them.
            BCheckSum.Click += BCheckSum_Click;
            BSaveData_Copy1.Click += BSaveData_Click;
            BClearSum.Click += BClearSum_Click;

            // DataContextChanged fires whenever the effective DataContext of CBParameters changes,
            // including one it inherits when an ancestor's DataContext is set. The handler can
            // therefore run without any code touching CBParameters itself.
            CBParameters.DataContextChanged += CBParameters_DataContextChanged;
            // SelectionChanged fires for user picks, for code that sets SelectedIndex or
            // SelectedItem, and can fire when the items are replaced while something is selected.
            CBParameters.SelectionChanged += CBParameters_SelectionChanged;
            // CBMarker and CBAutoSave share one Click handler, so it has to use the sender to know
            // which box changed. Click fires only on user interaction; setting IsChecked in code
            // does not raise it.
            CBMarker.Click += CBMarker_Click;
            CBAutoSave.Click += CBMarker_Click;
            // dataLoggerButton is private but is subscribed here like the internal buttons.
            dataLoggerButton.Click += dataLoggerButton_Click;
            BResetRecord.Click += BResetRecord_Click;
            // Property, UploadToDatabase_Copy and Property_Copy1 reuse handlers subscribed above:
            // BPropertyEditorNext_Click, BFilteringNext_Click and BPropertyEditorBack_Click.
            Property.Click += BPropertyEditorNext_Click;
            UploadToDatabase_Copy.Click += BFilteringNext_Click;
            Property_Copy1.Click += BPropertyEditorBack_Click;

            // Both stage combo boxes get the same two events as CBParameters, with a separate
            // handler for each box.
            FCBStage1.DataContextChanged += FCBStage1_DataContextChanged;
            FCBStage1.SelectionChanged += FCBStage1_SelectionChanged;
            FCBStage2.DataContextChanged += FCBStage2_DataContextChanged;
            FCBStage2.SelectionChanged += FCBStage2_SelectionChanged;
            // When the user checks SingleSelect, ToggleButton raises Checked while toggling and
            // then Click, so SingleSelect_Checked runs before SingleSelect_Click. Unchecking runs
            // only SingleSelect_Click, because Unchecked is not subscribed. Setting IsChecked to
            // true in code runs only SingleSelect_Checked.
            SingleSelect.Checked += SingleSelect_Checked;
            SingleSelect.Click += SingleSelect_Click;
            // CBRealTime reacts only to user clicks, so setting its IsChecked from code runs no
            // handler.
            CBRealTime.Click += CBRealTime_Click;
            // The six Set buttons of the filter tab have Click only, without the hover handlers
            // that the property editor's Set buttons get.
            SetStage1Peak.Click += SetStage1Peak_Click;
            SetRate.Click += SetRate_Click;
            SetDamping.Click += SetDamping_Click;
            SetFirstOrder.Click += SetFirstOrder_Click;
            // Each filter parameter has an Edit button and a Set button.
            SetStage2Peak.Click += SetStage2Peak_Click;
            SetTotal.Click += SetTotal_Click;
            // BTOpenOrigin has a handler of its own and shares nothing with the chart fields
            // above.
            BTOpenOrigin.Click += BTOpenOrigin_Click;
            // Property_Copy, UploadToDatabase_Copy1 and Property_Copy2 run
            // BPropertyEditorNext_Click, BDataLoggerNext_Click and BPropertyEditorBack_Click.
            Property_Copy.Click += BPropertyEditorNext_Click;
            UploadToDatabase_Copy1.Click += BDataLoggerNext_Click;
            Property_Copy2.Click += BPropertyEditorBack_Click;
            // The six Edit buttons are subscribed in the same order as their Set partners:
            // Stage1Peak, Rate, Damping, FirstOrder, Stage2Peak, Total.
            EditStage1Peak.Click += EditStage1Peak_Click;
            EditRate.Click += EditRate_Click;
            EditDamping.Click += EditDamping_Click;
            EditFirstOrder.Click += EditFirstOrder_Click;
            EditStage2Peak.Click += EditStage2Peak_Click;
            EditTotal.Click += EditTotal_Click;

            // Each of these side buttons runs a handler named after it.
            BCommunicationSetup.Click += BCommunicationSetup_Click;
            BMeasurements.Click += BMeasurements_Click;
            BPropertyEditor.Click += BPropertyEditor_Click;
            BDataLogging.Click += BDataLogging_Click;
            // A Rectangle has no Click event, so the title bar reacts to a left-button press
            // instead.
            TitleBar.MouseLeftButtonDown += TitleBar_MouseLeftButtonDown;
            // MinimizeApp and CloseApp each run a handler named after them.
            MinimizeApp.Click += MinimizeApp_Click;
            CloseApp.Click += CloseApp_Click;
            // PBNWLogo is the third subscriber to PBSWAbout_MouseDown, so that handler cannot
            // assume its sender is PBSWAbout.
            PBNWLogo.MouseDown += PBSWAbout_MouseDown;
        }
    }
}
