/*
 * Builds the whole NL3Window interface in code rather than markup. Every control is an internal
 * field created by its initializer, so all of them exist before any constructor body runs and
 * InitializeComponent can use them. InitializeComponent puts the title bar pieces and TabControl1
 * into a bare root Grid. It then builds ten tab pages through AddTab, each a WrapPanel holding
 * that page's controls in argument order, and adds the navigation grid and logo last. It
 * subscribes each interactive control to a handler defined in another part of the partial class.
 * It must run only once per window, because WPF refuses to add an element that already has a
 * parent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace AlroLia
{
    public partial class NL3Window : Window
    {
        #region 标题栏
        /// <summary>
        /// TitleBarCetus, the two window buttons and TabControl1 go straight into the root Grid.
        /// That Grid is given no rows or columns, so every child shares one cell and later children
        /// draw over earlier ones. TabControl1 is added before SelectGrid and PBNWLogo, so both of
        /// those sit above it. The rectangle handles only MouseLeftButtonDown.
        /// </summary>
        internal Rectangle TitleBarCetus = new Rectangle();
        internal Button MinimizeApp = new Button();
        internal Button CloseApp = new Button();
        /// <summary>
        /// Receives all ten TabItems through AddTab. Its SelectionChanged handler is subscribed as
        /// soon as it is placed, before any tab has been added to it.
        /// </summary>
        internal TabControl TabControl1 = new TabControl();
        #endregion

        #region 个人中心
        /// <summary>
        /// The first page built. Its handlers are subscribed right after AddTab, so the controls
        /// are already inside the page's WrapPanel when they are wired.
        /// </summary>
        internal TabItem TabItemUserProfile = new TabItem();
        /// <summary>
        /// Both TBPasswordshow, a plain TextBox, and TBPassword, a PasswordBox, get PreviewKeyDown
        /// and PreviewMouseDown handlers. Only the TextBox also gets a text handler,
        /// PasswordTextChanged; no PasswordChanged handler is subscribed for TBPassword in this
        /// file.
        /// </summary>
        internal TextBox TBPasswordshow = new TextBox();
        internal TextBox TBUserName = new TextBox();
        /// <summary>
        /// BLogin has a single Click handler, BLogin_Click. The user name and password fields are
        /// not passed to it here.
        /// </summary>
        internal Button BLogin = new Button();
        internal Label LUserName = new Label();
        internal Label LPassword = new Label();
        internal TextBlock LTitle = new TextBlock();
        internal PasswordBox TBPassword = new PasswordBox();
        /// <summary>
        /// BHidePassword and BPasswordShower each get their own Click handler. Nothing in this file
        /// sets which of the two password fields is visible.
        /// </summary>
        internal Button BHidePassword = new Button();
        internal Button BPasswordShower = new Button();
        /// <summary>
        /// TBHelp is a TextBlock, which has no Click event, so it reacts through MouseDown.
        /// </summary>
        internal TextBlock TBHelp = new TextBlock();
        internal TextBlock LTitle2 = new TextBlock();
        /// <summary>
        /// TBSWAbout and PBSWAbout share PBSWAbout_MouseDown with the navigation logo PBNWLogo, so
        /// a change to that one handler affects all three elements.
        /// </summary>
        internal TextBlock TBSWAbout = new TextBlock();
        internal Image PBSWAbout = new Image();
        #endregion

        #region 通信设置
        /// <summary>
        /// The communication setup page. COMPort handles DropDownOpened as well as
        /// SelectionChanged. The first is raised each time the list is opened, before the user
        /// picks an entry; the second is raised after a pick.
        /// </summary>
        internal TabItem TabItemCommunicationSetup = new TabItem();
        internal Label LPort = new Label();
        internal Label LBaudRate = new Label();
        internal Label LParity = new Label();
        internal Label LDataBits = new Label();
        internal Label LStopBits = new Label();
        internal Label LDataLogger = new Label();
        internal ComboBox COMPort = new ComboBox();
        internal ComboBox ComBaud = new ComboBox();
        internal ComboBox ComParity = new ComboBox();
        /// <summary>
        /// The data-bits value is a free TextBox, unlike the port, baud, parity and stop-bit
        /// ComboBoxes, and it gets no handler here.
        /// </summary>
        internal TextBox TBDataBits = new TextBox();
        /// <summary>
        /// StartBtn, EndBtn and BCommSetupNext each have a separate Click handler.
        /// </summary>
        internal Button StartBtn = new Button();
        internal TextBlock TBMeterConStatus = new TextBlock();
        internal Label LNL3 = new Label();
        internal ComboBox CBStopBits = new ComboBox();
        internal Button EndBtn = new Button();
        internal Button BCommSetupNext = new Button();
        internal Label LProtocol = new Label();
        /// <summary>
        /// COMProtocol is the only ComboBox on this page besides COMPort that gets a
        /// SelectionChanged handler.
        /// </summary>
        internal ComboBox COMProtocol = new ComboBox();
        #endregion

        #region 基本参数
        /// <summary>
        /// The basic parameters page. Eleven of its twelve buttons get Click handlers;
        /// BBluetoothConnect gets none in this file. None of its ComboBoxes or text boxes get a
        /// handler.
        /// </summary>
        internal TabItem TabItemBasicParameters = new TabItem();
        internal TextBox TestSend = new TextBox();
        internal TextBox TestReceive = new TextBox();
        /// <summary>
        /// GBSystemParameters and GBBluetoothSettings are passed to AddTab as ordinary WrapPanel
        /// children beside the other controls, not as their parents. Their Content is never set in
        /// this file, so they enclose nothing here.
        /// </summary>
        internal GroupBox GBSystemParameters = new GroupBox();
        /// <summary>
        /// BParametersBack_Click also serves BParametersBack73 on the second basic-parameters page,
        /// so that handler runs for a click on either page.
        /// </summary>
        internal Button BParametersBack = new Button();
        internal Button BCheckCommunication = new Button();
        internal Button BReadSystemPara = new Button();
        internal Button BSaveSiteNumber = new Button();
        internal TextBlock TBSend1 = new TextBlock();
        internal TextBlock TBReceive1 = new TextBlock();
        internal GroupBox GBBluetoothSettings = new GroupBox();
        internal Button BBluetoothLookup = new Button();
        internal Label LModuleType = new Label();
        internal ComboBox CBModuleType1 = new ComboBox();
        internal ComboBox CBModuleType2 = new ComboBox();
        internal Label LSiteNumber = new Label();
        internal TextBox TBSiteNumber = new TextBox();
        internal Label LDateTime = new Label();
        internal Label LYear = new Label();
        /// <summary>
        /// The date and time are split across five ComboBoxes, one per field. No items are added to
        /// them in this file.
        /// </summary>
        internal ComboBox CBYear = new ComboBox();
        internal Label LMonth = new Label();
        internal ComboBox CBMonth = new ComboBox();
        internal Label LDay = new Label();
        internal ComboBox CBDay = new ComboBox();
        internal Label LHour = new Label();
        internal ComboBox CBHour = new ComboBox();
        internal Label LMinute = new Label();
        internal ComboBox CBMinute = new ComboBox();
        internal Button BSaveDateTime = new Button();
        internal Label LIP1CenterSendCycle = new Label();
        internal ComboBox CBIP1Center = new ComboBox();
        internal Label LDataFormat = new Label();
        internal ComboBox CBDataFormat = new ComboBox();
        internal Label LMeterType_Copy13 = new Label();
        internal Label LMeterType_Copy14 = new Label();
        internal Label LMeterType_Copy15 = new Label();
        internal Label LDataDuplication = new Label();
        internal ComboBox CBDataDuplication = new ComboBox();
        internal Button BSaveDataCycle = new Button();
        internal Label LDataRetentionPeriod = new Label();
        internal ComboBox CBDataRetentionPeriod = new ComboBox();
        internal Button BSaveDataRetentionPeriod = new Button();
        internal Label L13hours = new Label();
        internal ComboBox CB13Hours = new ComboBox();
        internal Label LMeterType_Copy19 = new Label();
        internal Button BSave13Hours = new Button();
        internal Label LDcPowerSupplyDelay = new Label();
        internal Label LNote1 = new Label();
        internal Button BSaveDcPowerSupplyDelay = new Button();
        internal TextBox TBDcPowerSupplyDelay = new TextBox();
        /// <summary>
        /// Neither BBluetoothConnect nor LBBluetoothList gets a handler here, although
        /// BBluetoothLookup next to them does.
        /// </summary>
        internal Button BBluetoothConnect = new Button();
        internal ListBox LBBluetoothList = new ListBox();
        internal Button BResetSystemPara = new Button();
        /// <summary>
        /// Passed last to AddTab, so TBReceiveStatus follows every other control of the page in the
        /// WrapPanel flow.
        /// </summary>
        internal TextBlock TBReceiveStatus = new TextBlock();
        #endregion

        #region GPRS参数
        /// <summary>
        /// The GPRS parameters page. Every one of its sixteen buttons gets its own Click handler.
        /// Its ComboBoxes, text boxes and CheckBoxes get none.
        /// </summary>
        internal TabItem TabItemGPRSParameters = new TabItem();
        internal GroupBox GBGPRSStatus = new GroupBox();
        internal GroupBox GBRemoteSettings = new GroupBox();
        internal Label LMeterIDSet_Copy = new Label();
        internal Label LMeterIDSet_Copy1 = new Label();
        internal GroupBox GBReadGPRSPara = new GroupBox();
        internal Label LNetworkType = new Label();
        internal Label LAPNEntry = new Label();
        internal Label LUsername1 = new Label();
        internal Label LPassword1 = new Label();
        internal Label LDomainName = new Label();
        internal Label LMeterType_Copy26 = new Label();
        internal Label LPortNumber = new Label();
        internal Label LHeartPackCycle = new Label();
        internal Label LRedrawCycle = new Label();
        internal Label LTCP_UDP = new Label();
        internal Label LGPRSEnable = new Label();
        internal ComboBox CBNetworkType = new ComboBox();
        internal TextBox TBAPNEntry = new TextBox();
        internal TextBox TBUsername1 = new TextBox();
        internal TextBox TBPassword1 = new TextBox();
        internal TextBox TBDomainName = new TextBox();
        /// <summary>
        /// The IP address is split across TBIP1 to TBIP4, with LDot1 to LDot3 as separators. In the
        /// AddTab argument list TBIP1 sits between TBDomainName and TBPortNumber, while TBIP2 to
        /// TBIP4 and the dots come after BSaveGPRSEnable, so the flow layout does not place them
        /// side by side.
        /// </summary>
        internal TextBox TBIP1 = new TextBox();
        internal TextBox TBPortNumber = new TextBox();
        internal TextBox TBHeartPackCycle = new TextBox();
        internal TextBox TBRedrawCycle = new TextBox();
        internal ComboBox CBTCP_UDP = new ComboBox();
        internal ComboBox CBGPRSEnable = new ComboBox();
        internal Label LUnit1 = new Label();
        internal Label LUnit2 = new Label();
        internal Button BSaveNetworkType = new Button();
        internal Button BSaveAPNEntry = new Button();
        internal Button BSaveUsername1 = new Button();
        internal Button BSavePassword1 = new Button();
        internal Button BSaveDomainName = new Button();
        internal Button BSaveIPAddress = new Button();
        internal Button BSavePortNumber = new Button();
        internal Button BSaveHeartPackCycle = new Button();
        internal Button BSaveRedrawCycle = new Button();
        internal Button BSaveTCP_UDP = new Button();
        internal Button BSaveGPRSEnable = new Button();
        internal TextBox TBIP2 = new TextBox();
        internal TextBox TBIP3 = new TextBox();
        internal TextBox TBIP4 = new TextBox();
        internal Label LIPAddress = new Label();
        internal Label LDot1 = new Label();
        internal Label LDot2 = new Label();
        internal Label LDot3 = new Label();
        internal Button BReadGPRSPara = new Button();
        internal Label LGPRSStatus1 = new Label();
        internal Label LGPRSStatus2 = new Label();
        internal Label LGPRSStatus3 = new Label();
        internal Label LGPRSStatus4 = new Label();
        internal Label LGPRSStatus5 = new Label();
        /// <summary>
        /// ChBStatus4 is declared and passed before ChBStatus3, so the WrapPanel lays the boxes out
        /// as 1, 2, 4, 3, 5. None of them has a handler.
        /// </summary>
        internal CheckBox ChBStatus1 = new CheckBox();
        internal CheckBox ChBStatus2 = new CheckBox();
        internal CheckBox ChBStatus4 = new CheckBox();
        internal CheckBox ChBStatus3 = new CheckBox();
        internal CheckBox ChBStatus5 = new CheckBox();
        /// <summary>
        /// TBGSMStrength is a display-only TextBlock with no handler.
        /// </summary>
        internal Label LGSMStrength = new Label();
        internal TextBlock TBGSMStrength = new TextBlock();
        internal Label LConnectionMethod = new Label();
        internal ComboBox CBConnectionMethod = new ComboBox();
        internal Label LRemoteIP = new Label();
        internal ComboBox CBRemoteIP = new ComboBox();
        internal Label LRemotePort = new Label();
        internal ComboBox CBRemotePort = new ComboBox();
        internal Button BSaveRemoteIPPort = new Button();
        /// <summary>
        /// TBRemoteIP1 is passed between BSaveRemoteIPPort and BSaveRemoteIP, apart from
        /// TBRemoteIP2 to TBRemoteIP4, which follow BSaveRemoteIP.
        /// </summary>
        internal TextBox TBRemoteIP1 = new TextBox();
        internal Button BSaveRemoteIP = new Button();
        internal TextBox TBRemoteIP2 = new TextBox();
        internal TextBox TBRemoteIP3 = new TextBox();
        internal TextBox TBRemoteIP4 = new TextBox();
        internal Label LRemoteIP1 = new Label();
        internal Label LDot4 = new Label();
        internal Label LDot5 = new Label();
        internal Label LDot6 = new Label();
        internal Label LRemotePort1 = new Label();
        internal TextBox TBRemotePort = new TextBox();
        internal Button BSaveRemotePort = new Button();
        internal Button BResetRemoteSettings = new Button();
        #endregion

        #region 模拟通道设置
        /// <summary>
        /// The analog and digital channel page. Each of its 21 buttons gets its own Click handler,
        /// from BReadAnalogChannel through BSavePIN2Base.
        /// </summary>
        internal TabItem TabItemADDISettings = new TabItem();
        internal Button BReadAnalogChannel = new Button();
        internal GroupBox GBADChannelAlarm = new GroupBox();
        internal GroupBox GBADChannelAcquisition = new GroupBox();
        internal Label LAD02Line = new Label();
        internal Label LAD03Line = new Label();
        internal Label LAD04Line = new Label();
        /// <summary>
        /// LAD01Line is declared apart from LAD02Line to LAD04Line and passed after CBAlarmEnable,
        /// so in the flow it does not sit with the other three line labels.
        /// </summary>
        internal ComboBox CBAD01Line = new ComboBox();
        internal ComboBox CBAD02Line = new ComboBox();
        internal ComboBox CBAD03Line = new ComboBox();
        internal ComboBox CBAD04Line = new ComboBox();
        internal Button BSaveAD01Line = new Button();
        internal Button BSaveAD02Line = new Button();
        internal Button BSaveAD03Line = new Button();
        internal Button BSaveAD04Line = new Button();
        internal Label LAlarmEnable = new Label();
        internal ComboBox CBAlarmEnable = new ComboBox();
        internal Label LAD01Line = new Label();
        /// <summary>
        /// TBAlarmLimit1 is passed before its label LAlarmLimit1, which comes only after
        /// TBAlarmUpperLimit. Argument order alone decides where each one lands.
        /// </summary>
        internal TextBox TBAlarmLimit1 = new TextBox();
        internal Label LAlarmLimit2 = new Label();
        internal TextBox TBAlarmLimit2 = new TextBox();
        internal Label LAlarmUpperLimit = new Label();
        internal TextBox TBAlarmUpperLimit = new TextBox();
        internal Label LAlarmLimit1 = new Label();
        internal Label LAlarmLowerLimit = new Label();
        internal TextBox TBAlarmLowerLimit = new TextBox();
        internal Button BSaveAlarm = new Button();
        internal Label LAlarmInterval = new Label();
        internal TextBox TBAlarmInterval = new TextBox();
        internal Button BSaveAlarmInterval = new Button();
        internal Label LFact1 = new Label();
        internal Label LUnit3 = new Label();
        internal GroupBox GBSpectralChannelDisplay = new GroupBox();
        internal Label LP02Channel = new Label();
        internal Label LP03Channel = new Label();
        internal ComboBox CBP01Channel = new ComboBox();
        internal ComboBox CBP02Channel = new ComboBox();
        internal ComboBox CBP03Channel = new ComboBox();
        internal Button BSaveCBP01Channel = new Button();
        internal Button BSaveCBP02Channel = new Button();
        internal Button BSaveCBP03Channel = new Button();
        internal Label LP01Channel = new Label();
        /// <summary>
        /// GBPulseCountMode, GBDINPara, GBAnalogChannelPara and the pulse-equivalent group boxes
        /// are flow siblings here, just like the group boxes on the other pages.
        /// </summary>
        internal GroupBox GBPulseCountMode = new GroupBox();
        internal ComboBox CBPulseCountingMode = new ComboBox();
        internal Button BSavePulseCounting = new Button();
        internal GroupBox GBDINPara = new GroupBox();
        internal GroupBox GBAnalogChannelPara = new GroupBox();
        internal Label LAnalogChannel1 = new Label();
        /// <summary>
        /// Each analog channel has two save buttons. BSaveAnalogChannel1 follows the length-limit,
        /// lower-limit and start-point fields, and BSaveCoeff1 follows TBCoeff1; channel 2 repeats
        /// the pattern.
        /// </summary>
        internal TextBox TBAnalogLengthLimit1 = new TextBox();
        internal Label LAnalogLowerLimit1 = new Label();
        internal Label LStartPoint1 = new Label();
        internal Button BSaveAnalogChannel1 = new Button();
        internal Label LCoeff1 = new Label();
        internal TextBox TBAnalogLowerLimit1 = new TextBox();
        internal TextBox TBStartPoint1 = new TextBox();
        internal TextBox TBCoeff1 = new TextBox();
        internal Button BSaveCoeff1 = new Button();
        internal Label LAnalogChannel2 = new Label();
        internal TextBox TBAnalogLengthLimit2 = new TextBox();
        internal Label LAnalogLowerLimit2 = new Label();
        internal Label LStartPoint2 = new Label();
        internal Button BSaveAnalogChannel2 = new Button();
        internal Label LCoeff2 = new Label();
        internal TextBox TBAnalogLowerLimit2 = new TextBox();
        internal TextBox TBStartPoint2 = new TextBox();
        internal TextBox TBCoeff2 = new TextBox();
        internal Button BSaveCoeff2 = new Button();
        internal Label LDIN1 = new Label();
        internal ComboBox CBDIN1 = new ComboBox();
        internal Button BSaveDIN1 = new Button();
        internal Label LDIN2 = new Label();
        internal ComboBox CBDIN2 = new ComboBox();
        internal Button BSaveDIN2 = new Button();
        /// <summary>
        /// TBPIN1 and TBPIN2 and their Base counterparts each have a dedicated save button and
        /// handler.
        /// </summary>
        internal GroupBox GBPulseEquivalent = new GroupBox();
        internal Label LPIN1 = new Label();
        internal Button BSavePIN1 = new Button();
        internal Button BSavePIN2 = new Button();
        internal Label LPIN2 = new Label();
        internal TextBox TBPIN1 = new TextBox();
        internal TextBox TBPIN2 = new TextBox();
        internal GroupBox GBPulseEquivalentBase = new GroupBox();
        internal Label LPIN1Base = new Label();
        internal Button BSavePIN1Base = new Button();
        internal Button BSavePIN2Base = new Button();
        internal Label LPIN2Base = new Label();
        internal TextBox TBPIN1Base = new TextBox();
        internal TextBox TBPIN2Base = new TextBox();
        #endregion

        #region 实时数据
        /// <summary>
        /// The real-time data page. Only its four buttons get handlers; the TextBlocks named TB*
        /// here have none and are display fields.
        /// </summary>
        internal TabItem TabItemRealTimeData = new TabItem();
        internal GroupBox GBCurrentSimulation = new GroupBox();
        /// <summary>
        /// TBAD01 is declared and passed before any of the AD labels, so it leads the page's flow.
        /// </summary>
        internal TextBlock TBAD01 = new TextBlock();
        internal Label LAD02 = new Label();
        internal Label LAD03 = new Label();
        internal Label LAD04 = new Label();
        internal Label LAD01 = new Label();
        internal TextBlock TBAD02 = new TextBlock();
        internal TextBlock TBAD03 = new TextBlock();
        internal TextBlock TBAD04 = new TextBlock();
        internal GroupBox GBAccumulatedQuantity = new GroupBox();
        internal GroupBox GBInputSwitchStatus = new GroupBox();
        internal TextBlock TBReadPIN1 = new TextBlock();
        internal Label LReadPIN2 = new Label();
        internal Label LReadPIN1 = new Label();
        internal TextBlock TBReadPIN2 = new TextBlock();
        internal TextBlock TBReadDIN1 = new TextBlock();
        internal Label LReadDIN2 = new Label();
        internal Label LReadDIN1 = new Label();
        internal TextBlock TBReadDIN2 = new TextBlock();
        internal GroupBox GBBasicData = new GroupBox();
        internal TextBlock TBReadSiteNumber = new TextBlock();
        internal Label LReadDateTime = new Label();
        internal Label LBatteryVoltage = new Label();
        internal Label LReadSiteNumber = new Label();
        internal TextBlock TBReadDateTime = new TextBlock();
        internal TextBlock TBBatteryVoltage = new TextBlock();
        internal Button BManualQuery = new Button();
        internal Button BQuery = new Button();
        internal GroupBox GBDataHistory = new GroupBox();
        internal Label LDataSaveCycle = new Label();
        internal Label LNoData = new Label();
        internal Label LStartTime = new Label();
        internal Label LYearRead = new Label();
        /// <summary>
        /// Five ComboBoxes hold the history start time, one per field, matching the layout of the
        /// date editor on the basic parameters page.
        /// </summary>
        internal ComboBox CBYearRead = new ComboBox();
        internal Label LMonthRead = new Label();
        internal ComboBox CBMonthRead = new ComboBox();
        internal Label LDayRead = new Label();
        internal ComboBox CBDayRead = new ComboBox();
        internal Label LHourRead = new Label();
        internal ComboBox CBHourRead = new ComboBox();
        internal Label LMinuteRead = new Label();
        internal ComboBox CBMinuteRead = new ComboBox();
        internal Label LMeterType_Copy = new Label();
        internal Label LMeterType_Copy1 = new Label();
        internal Label LMeterType_Copy2 = new Label();
        internal ComboBox CBDataSaveCycle = new ComboBox();
        internal ComboBox CBNoData = new ComboBox();
        /// <summary>
        /// TBQuery is an editable TextBox on a mostly read-only page, and it gets no handler here.
        /// </summary>
        internal TextBox TBQuery = new TextBox();
        internal Button BHistoryQuery = new Button();
        internal Button BClearQuery = new Button();
        #endregion

        #region 73-基本参数
        /// <summary>
        /// The basic parameters page of the 73 set. It has its own fields and handlers, except that
        /// BParametersBack73 reuses BParametersBack_Click. Fourteen of its fifteen buttons are
        /// wired; BBluetoothConnect1 is not.
        /// </summary>
        internal TabItem TabItem73BasicParameters = new TabItem();
        internal TextBox TestSend1 = new TextBox();
        internal TextBox TestReceive1 = new TextBox();
        internal GroupBox GB73SystemParameters = new GroupBox();
        internal Button BParametersBack73 = new Button();
        internal Button B73CheckCommunication = new Button();
        internal Button B73ReadSystemPara = new Button();
        internal Button B73SaveSiteNumber = new Button();
        internal TextBlock TBSend2 = new TextBlock();
        internal TextBlock TBReceive2 = new TextBlock();
        /// <summary>
        /// GB73BluetoothSettings1 is a flow sibling of the other controls, like the group boxes on
        /// the other pages.
        /// </summary>
        internal GroupBox GB73BluetoothSettings1 = new GroupBox();
        internal Button B73BluetoothLookup1 = new Button();
        internal Label L73SiteNumber = new Label();
        internal TextBox TB73SiteNumber = new TextBox();
        internal Label L73DateTime = new Label();
        internal Label L73Year = new Label();
        internal ComboBox CB73Year = new ComboBox();
        internal Label L73Month = new Label();
        internal ComboBox CB73Month = new ComboBox();
        internal Label L73Day = new Label();
        internal ComboBox CB73Day = new ComboBox();
        internal Label L73Hour = new Label();
        internal ComboBox CB73Hour = new ComboBox();
        internal Label L73Minute = new Label();
        internal ComboBox CB73Minute = new ComboBox();
        internal Button B73SaveDateTime = new Button();
        internal Label L73Dot1 = new Label();
        internal Label L73Dot2 = new Label();
        internal Label L73Dot3 = new Label();
        internal Label L73DataRetentionPeriod = new Label();
        internal ComboBox CB73DataRetentionPeriod = new ComboBox();
        internal Button B73SaveDataRetentionPeriod = new Button();
        internal Label L73DcPowerSupplyDelay = new Label();
        internal Label L73Note2 = new Label();
        internal Button B73SaveDcPowerSupplyDelay = new Button();
        internal TextBox TB73DcPowerSupplyDelay = new TextBox();
        internal Button BBluetoothConnect1 = new Button();
        internal ListBox LBBluetoothList1 = new ListBox();
        internal Button B73ResetSystemPara = new Button();
        internal TextBlock TBReceiveStatus1 = new TextBlock();
        internal Label L73SiteNumber1 = new Label();
        /// <summary>
        /// A second site number field with its own save button and handler,
        /// B73SaveSiteNumber1_Click, separate from TB73SiteNumber and B73SaveSiteNumber.
        /// </summary>
        internal TextBox TB73SiteNumber1 = new TextBox();
        internal Button B73SaveSiteNumber1 = new Button();
        internal Label L73StartingTime = new Label();
        internal ComboBox CB73StartingTime = new ComboBox();
        internal Label L73AcceptTime = new Label();
        internal TextBox TB73AcceptTime = new TextBox();
        internal Label L73Group = new Label();
        internal TextBox TB73Group = new TextBox();
        internal Label L73Unit2 = new Label();
        internal Button B73SaveStart = new Button();
        /// <summary>
        /// B73ManualLogin, B73ManualTrigger6 and B73ManualTrigger12 are the last children of this
        /// page, and each has its own handler.
        /// </summary>
        internal Button B73ManualLogin = new Button();
        internal Button B73ManualTrigger6 = new Button();
        internal Button B73ManualTrigger12 = new Button();
        #endregion

        #region 73-GPRS参数
        /// <summary>
        /// The GPRS page of the 73 set, with the same sixteen button handlers as the first GPRS
        /// page under B73 names. It adds IMEI, IMSI and CCID display fields at the end.
        /// </summary>
        internal TabItem TabItem73GPRSParameters = new TabItem();
        internal GroupBox GB73GPRSStatus = new GroupBox();
        internal GroupBox GB73RemoteSettings = new GroupBox();
        internal GroupBox GB73ReadGPRSPara = new GroupBox();
        internal Label L73NetworkType = new Label();
        internal Label L73APNEntry = new Label();
        internal Label L73Username2 = new Label();
        internal Label L73Password2 = new Label();
        internal Label L73DomainName = new Label();
        internal Label L73PortNumber = new Label();
        internal Label L73HeartPackCycle = new Label();
        internal Label L73RedrawCycle = new Label();
        internal Label L73TCP_UDP = new Label();
        internal Label L73GPRSEnable = new Label();
        internal ComboBox CB73NetworkType = new ComboBox();
        internal TextBox TB73APNEntry = new TextBox();
        internal TextBox TB73Username2 = new TextBox();
        internal TextBox TB73Password2 = new TextBox();
        internal TextBox TB73DomainName = new TextBox();
        internal TextBox TB73IP1 = new TextBox();
        internal TextBox TB73PortNumber = new TextBox();
        internal TextBox TB73HeartPackCycle = new TextBox();
        internal TextBox TB73RedrawCycle = new TextBox();
        internal ComboBox CB73TCP_UDP = new ComboBox();
        internal ComboBox CB73GPRSEnable = new ComboBox();
        internal Label LUnit5 = new Label();
        internal Label LUnit6 = new Label();
        internal Button B73SaveNetworkType = new Button();
        internal Button B73SaveAPNEntry = new Button();
        /// <summary>
        /// The save buttons are named B73SaveUsername and B73SavePassword, while their text boxes
        /// are TB73Username2 and TB73Password2.
        /// </summary>
        internal Button B73SaveUsername = new Button();
        internal Button B73SavePassword = new Button();
        internal Button B73SaveDomainName = new Button();
        internal Button B73SaveIPAddress = new Button();
        internal Button B73SavePortNumber = new Button();
        internal Button B73SaveHeartPackCycle = new Button();
        internal Button B73SaveRedrawCycle = new Button();
        internal Button B73SaveTCP_UDP = new Button();
        internal Button B73SaveGPRSEnable = new Button();
        internal TextBox TB73IP2 = new TextBox();
        internal TextBox TB73IP3 = new TextBox();
        internal TextBox TB73IP4 = new TextBox();
        internal Label L73IPAddress = new Label();
        internal Label LDot7 = new Label();
        internal Label LDot8 = new Label();
        internal Label LDot9 = new Label();
        internal Button B73ReadGPRSPara = new Button();
        internal Label L73GPRSStatus1 = new Label();
        internal Label L73GPRSStatus2 = new Label();
        internal Label L73GPRSStatus3 = new Label();
        internal Label L73GPRSStatus4 = new Label();
        internal Label L73GPRSStatus5 = new Label();
        /// <summary>
        /// ChB73Status4 again precedes ChB73Status3 in both declaration and argument order, giving
        /// the same 1, 2, 4, 3, 5 layout.
        /// </summary>
        internal CheckBox ChB73Status1 = new CheckBox();
        internal CheckBox ChB73Status2 = new CheckBox();
        internal CheckBox ChB73Status4 = new CheckBox();
        internal CheckBox ChB73Status3 = new CheckBox();
        internal CheckBox ChB73Status5 = new CheckBox();
        internal Label L73GSMStrength = new Label();
        internal TextBlock TB73GSMStrength = new TextBlock();
        internal Label L73ConnectionMethod = new Label();
        internal ComboBox CB73ConnectionMethod = new ComboBox();
        internal Label L73RemoteIP = new Label();
        internal ComboBox CB73RemoteIP = new ComboBox();
        internal Label L73RemotePort = new Label();
        internal ComboBox CB73RemotePort = new ComboBox();
        internal Button B73SaveRemoteIPPort = new Button();
        internal TextBox TB73RemoteIP1 = new TextBox();
        internal Button B73SaveRemoteIP = new Button();
        internal TextBox TB73RemoteIP2 = new TextBox();
        internal TextBox TB73RemoteIP3 = new TextBox();
        internal TextBox TB73RemoteIP4 = new TextBox();
        internal Label L73RemoteIP1 = new Label();
        internal Label LDot10 = new Label();
        internal Label LDot11 = new Label();
        internal Label LDot12 = new Label();
        internal Label L73RemotePort1 = new Label();
        internal TextBox TB73RemotePort = new TextBox();
        internal Button B73SaveRemotePort = new Button();
        internal Button B73ResetRemoteSettings = new Button();
        /// <summary>
        /// TB73IMEI, TB73IMSI and TB73CCID are passed before their labels, so each value precedes
        /// its label in the flow. None of them has a handler.
        /// </summary>
        internal TextBlock TB73IMEI = new TextBlock();
        internal Label L73IMEI = new Label();
        internal TextBlock TB73IMSI = new TextBlock();
        internal Label L73IMSI = new Label();
        internal TextBlock TB73CCID = new TextBlock();
        internal Label L73CCID = new Label();
        #endregion

        #region 73-模拟通道设置
        /// <summary>
        /// The analog and digital channel page of the 73 set. It mirrors the first one control for
        /// control, with 21 B73 button handlers.
        /// </summary>
        internal TabItem TabItem73ADDISettings = new TabItem();
        internal Button B73ReadAnalogChannel = new Button();
        /// <summary>
        /// GB73ADChannelAlarm1 carries a trailing 1 that its counterpart GBADChannelAlarm lacks.
        /// </summary>
        internal GroupBox GB73ADChannelAlarm1 = new GroupBox();
        internal GroupBox GB73ADChannelAcquisition = new GroupBox();
        internal Label L73AD02Line = new Label();
        internal Label L73AD03Line = new Label();
        internal Label L73AD04Line = new Label();
        internal ComboBox CB73AD01Line = new ComboBox();
        internal ComboBox CB73AD02Line = new ComboBox();
        internal ComboBox CB73AD03Line = new ComboBox();
        internal ComboBox CB73AD04Line = new ComboBox();
        internal Button B73SaveAD01Line = new Button();
        internal Button B73SaveAD02Line = new Button();
        internal Button B73SaveAD03Line = new Button();
        internal Button B73SaveAD04Line = new Button();
        internal Label L73AlarmEnable = new Label();
        internal ComboBox CB73AlarmEnable = new ComboBox();
        internal Label L73AD01Line = new Label();
        internal TextBox TB73AlarmLimit1 = new TextBox();
        internal Label L73AlarmLimit2 = new Label();
        internal TextBox TB73AlarmLimit2 = new TextBox();
        internal Label L73AlarmUpperLimit = new Label();
        internal TextBox TB73AlarmUpperLimit = new TextBox();
        internal Label L73AlarmLimit1 = new Label();
        internal Label L73AlarmLowerLimit = new Label();
        internal TextBox TB73AlarmLowerLimit = new TextBox();
        internal Button B73SaveAlarm = new Button();
        internal Label L73AlarmInterval = new Label();
        internal TextBox TB73AlarmInterval = new TextBox();
        internal Button B73SaveAlarmInterval = new Button();
        internal Label LFact2 = new Label();
        internal Label LUnit4 = new Label();
        internal GroupBox GB73SpectralChannelDisplay = new GroupBox();
        internal Label L73P02Channel = new Label();
        internal Label L73P03Channel = new Label();
        internal ComboBox CB73P01Channel = new ComboBox();
        internal ComboBox CB73P02Channel = new ComboBox();
        internal ComboBox CB73P03Channel = new ComboBox();
        internal Button B73SaveCBP01Channel = new Button();
        internal Button B73SaveCBP02Channel = new Button();
        internal Button B73SaveCBP03Channel = new Button();
        internal Label L73P01Channel = new Label();
        internal GroupBox GB73PulseCountMode = new GroupBox();
        internal ComboBox CB73PulseCountingMode = new ComboBox();
        internal Button B73SavePulseCounting = new Button();
        internal GroupBox GB73DINPara = new GroupBox();
        internal GroupBox GB73AnalogChannelPara = new GroupBox();
        internal Label L73AnalogChannel1 = new Label();
        internal TextBox TB73AnalogLengthLimit1 = new TextBox();
        internal Label L73AnalogLowerLimit1 = new Label();
        internal Label L73StartPoint1 = new Label();
        internal Button B73SaveAnalogChannel1 = new Button();
        internal Label L73Coeff1 = new Label();
        internal TextBox TB73AnalogLowerLimit1 = new TextBox();
        internal TextBox TB73StartPoint1 = new TextBox();
        internal TextBox TB73Coeff1 = new TextBox();
        internal Button B73SaveCoeff1 = new Button();
        internal Label L73AnalogChannel2 = new Label();
        internal TextBox TB73AnalogLengthLimit2 = new TextBox();
        internal Label L73AnalogLowerLimit2 = new Label();
        internal Label L73StartPoint2 = new Label();
        internal Button B73SaveAnalogChannel2 = new Button();
        internal Label L73Coeff2 = new Label();
        internal TextBox TB73AnalogLowerLimit2 = new TextBox();
        internal TextBox TB73StartPoint2 = new TextBox();
        internal TextBox TB73Coeff2 = new TextBox();
        internal Button B73SaveCoeff2 = new Button();
        internal Label L73DIN1 = new Label();
        internal ComboBox CB73DIN1 = new ComboBox();
        internal Button B73SaveDIN1 = new Button();
        internal Label L73DIN2 = new Label();
        internal ComboBox CB73DIN2 = new ComboBox();
        internal Button B73SaveDIN2 = new Button();
        internal GroupBox GB73PulseEquivalent = new GroupBox();
        internal Label L73PIN1 = new Label();
        internal Button B73SavePIN1 = new Button();
        internal Button B73SavePIN2 = new Button();
        internal Label L73PIN2 = new Label();
        internal TextBox TB73PIN1 = new TextBox();
        internal TextBox TB73PIN2 = new TextBox();
        internal GroupBox GB73PulseEquivalentBase = new GroupBox();
        internal Label L73PIN1Base = new Label();
        internal Button B73SavePIN1Base = new Button();
        internal Button B73SavePIN2Base = new Button();
        internal Label L73PIN2Base = new Label();
        internal TextBox TB73PIN1Base = new TextBox();
        internal TextBox TB73PIN2Base = new TextBox();
        #endregion

        #region 73-实时数据
        /// <summary>
        /// The real-time data page of the 73 set. It has the same four buttons as the first one
        /// plus B73IDCheck, giving five handlers.
        /// </summary>
        internal TabItem TabItem73RealTimeData = new TabItem();
        internal GroupBox GB73CurrentSimulation = new GroupBox();
        internal TextBlock TB73AD1 = new TextBlock();
        internal Label L73AD2 = new Label();
        internal Label L73AD3 = new Label();
        internal Label L73AD4 = new Label();
        internal Label L73AD1 = new Label();
        internal TextBlock TB73AD2 = new TextBlock();
        internal TextBlock TB73AD3 = new TextBlock();
        internal TextBlock TB73AD4 = new TextBlock();
        internal GroupBox GB73AccumulatedQuantity = new GroupBox();
        internal GroupBox GB73InputSwitchStatus = new GroupBox();
        internal TextBlock TB73ReadPIN1 = new TextBlock();
        internal Label L73ReadPIN2 = new Label();
        internal Label L73ReadPIN1 = new Label();
        internal TextBlock TB73ReadPIN2 = new TextBlock();
        internal TextBlock TB73ReadDIN1 = new TextBlock();
        internal Label L73ReadDIN2 = new Label();
        internal Label L73ReadDIN1 = new Label();
        internal TextBlock TB73ReadDIN2 = new TextBlock();
        internal GroupBox GB73BasicData = new GroupBox();
        internal TextBlock TB73ReadSiteNumber = new TextBlock();
        internal Label L73ReadDateTime = new Label();
        internal Label L73BatteryVoltage = new Label();
        internal Label L73ReadSiteNumber = new Label();
        internal TextBlock TB73ReadDateTime = new TextBlock();
        internal TextBlock TB73BatteryVoltage = new TextBlock();
        internal Button B73ManualQuery = new Button();
        internal Button B73Query = new Button();
        internal GroupBox GB73DataHistory = new GroupBox();
        internal Label L73DataSaveCycle = new Label();
        internal Label L73NoData = new Label();
        internal Label L73StartTime = new Label();
        internal Label L73YearRead = new Label();
        internal ComboBox CB73YearRead = new ComboBox();
        internal Label L73MonthRead = new Label();
        internal ComboBox CB73MonthRead = new ComboBox();
        internal Label L73DayRead = new Label();
        internal ComboBox CB73DayRead = new ComboBox();
        internal Label L73HourRead = new Label();
        internal ComboBox CB73HourRead = new ComboBox();
        internal Label L73MinuteRead = new Label();
        internal ComboBox CB73MinuteRead = new ComboBox();
        internal Label LMeterType_Copy7 = new Label();
        internal Label LMeterType_Copy8 = new Label();
        internal Label LMeterType_Copy9 = new Label();
        internal ComboBox CB73DataSaveCycle = new ComboBox();
        internal ComboBox CB73NoData = new ComboBox();
        internal TextBox TB73Query = new TextBox();
        internal Button B73HistoryQuery = new Button();
        internal Button B73ClearQuery = new Button();
        /// <summary>
        /// B73IDCheck is the last child passed to this page and the only button with no counterpart
        /// on the first real-time page.
        /// </summary>
        internal Button B73IDCheck = new Button();
        #endregion

        #region 导航栏
        /// <summary>
        /// SelectGrid holds six navigation buttons and six rectangles, one pair per page of the
        /// first set. None of these buttons is named for a 73 page. With no rows or columns set
        /// here, all twelve share a single cell.
        /// </summary>
        internal Grid SelectGrid = new Grid();
        /// <summary>
        /// BUserProfile is wired to BUserModeEdit_Click, whose name does not follow the button's
        /// name.
        /// </summary>
        internal Button BUserProfile = new Button();
        internal Button BCommunicationSetup = new Button();
        internal Button BBasicParameters = new Button();
        internal Button BGPRSParameters = new Button();
        internal Button BADDISettings = new Button();
        /// <summary>
        /// The rectangles get no handlers. RectADDISettings1 and RectRealTimeData1 are added after
        /// BRealTimeData, so wherever they overlap that button they draw on top of it.
        /// </summary>
        internal Rectangle RectUserProfile1 = new Rectangle();
        internal Rectangle RectCommunicationSetup1 = new Rectangle();
        internal Rectangle RectBasicParameters1 = new Rectangle();
        internal Rectangle RectGPRSParameters1 = new Rectangle();
        internal Button BRealTimeData = new Button();
        internal Rectangle RectADDISettings1 = new Rectangle();
        internal Rectangle RectRealTimeData1 = new Rectangle();
        /// <summary>
        /// Added to root after SelectGrid, so it is the last root child and draws above everything
        /// else. It shares PBSWAbout_MouseDown with the two about controls.
        /// </summary>
        internal Image PBNWLogo = new Image();
        #endregion

        //把控件依次放入容器
        internal static void AddTo(Panel panel, params UIElement[] elements)
        {
            // Adds elements in the order given, so argument order becomes child order. That order
            // sets each element's position in a WrapPanel and its drawing order in the root Grid.
            // An empty list adds nothing. A WPF element can have only one parent, so passing an
            // element that is already placed, or the same element twice, throws.
            foreach (UIElement element in elements)
            {
                // Appended at the end of Children, after anything already there. This is why the
                // root's later calls place SelectGrid and PBNWLogo above TabControl1.
                panel.Children.Add(element);
            }
        }

        //页面: 控件放入选项卡
        internal static void AddTab(TabControl tabControl, TabItem tabItem, params UIElement[] elements)
        {
            // A new WrapPanel for each page, left at its default horizontal orientation. Controls
            // flow left to right and wrap to a new line when the row is full, so their positions
            // depend on the page width rather than on fixed coordinates.
            WrapPanel panel = new WrapPanel();
            // Fills the panel before it is attached to anything, so the whole page is assembled
            // off-tree.
            AddTo(panel, elements);
            // The page's content is set before the tab joins the TabControl, so the tab never
            // appears empty.
            tabItem.Content = panel;
            // Tab order is the order of the AddTab calls in InitializeComponent. UserProfile is 0,
            // CommunicationSetup 1, BasicParameters 2, GPRSParameters 3, ADDISettings 4 and
            // RealTimeData 5. The 73 tabs follow as 6 to 9 in the same sequence. Moving a call
            // renumbers every tab after it.
            tabControl.Items.Add(tabItem);
        }

        //界面布局和事件
        public void InitializeComponent()
        {
            Loaded += Window_Loaded;

            Grid root = new Grid();
            Content = root;

            #region 标题栏
            AddTo(root, TitleBarCetus, MinimizeApp, CloseApp, TabControl1);
            TitleBarCetus.MouseLeftButtonDown += TitleBarCetus_MouseLeftButtonDown;
            MinimizeApp.Click += MinimizeApp_Click;
            CloseApp.Click += CloseApp_Click;
            TabControl1.SelectionChanged += TabControl1_SelectionChanged;
            #endregion

            #region 个人中心
            AddTab(TabControl1, TabItemUserProfile,
                TBPasswordshow, TBUserName, BLogin, LUserName, LPassword, LTitle, TBPassword,
                BHidePassword, BPasswordShower, TBHelp, LTitle2, TBSWAbout, PBSWAbout);
            TBPasswordshow.TextChanged += PasswordTextChanged;
            TBPasswordshow.PreviewKeyDown += TBPasswordshow_PreviewKeyDown;
            TBPasswordshow.PreviewMouseDown += TBPasswordshow_PreviewMouseDown;
            TBUserName.PreviewKeyDown += TBUserName_PreviewKeyDown;
            TBUserName.PreviewMouseDown += TBUserName_PreviewMouseDown;
            BLogin.Click += BLogin_Click;
            TBPassword.PreviewKeyDown += TBPassword_PreviewKeyDown;
            TBPassword.PreviewMouseDown += TBPassword_PreviewMouseDown;
            BHidePassword.Click += BHidePassword_Click;
            BPasswordShower.Click += BPasswordShower_Click;
            TBHelp.MouseDown += TBHelp_MouseDown;
            TBSWAbout.MouseDown += PBSWAbout_MouseDown;
            PBSWAbout.MouseDown += PBSWAbout_MouseDown;
            #endregion

            #region 通信设置
            AddTab(TabControl1, TabItemCommunicationSetup,
                LPort, LBaudRate, LParity, LDataBits, LStopBits, LDataLogger, COMPort, ComBaud,
                ComParity, TBDataBits, StartBtn, TBMeterConStatus, LNL3, CBStopBits, EndBtn,
                BCommSetupNext, LProtocol, COMProtocol);
            COMPort.DropDownOpened += COMPort_DropDownOpened;
            COMPort.SelectionChanged += COMPort_SelectionChanged;
            StartBtn.Click += StartBtn_Click;
            EndBtn.Click += EndBtn_Click;
            BCommSetupNext.Click += BCommSetupNext_Click;
            COMProtocol.SelectionChanged += COMProtocol_SelectionChanged;
            #endregion

            #region 基本参数
            AddTab(TabControl1, TabItemBasicParameters,
                TestSend, TestReceive, GBSystemParameters, BParametersBack, BCheckCommunication,
                BReadSystemPara, BSaveSiteNumber, TBSend1, TBReceive1, GBBluetoothSettings,
                BBluetoothLookup, LModuleType, CBModuleType1, CBModuleType2, LSiteNumber, TBSiteNumber,
                LDateTime, LYear, CBYear, LMonth, CBMonth, LDay, CBDay, LHour, CBHour, LMinute, CBMinute,
                BSaveDateTime, LIP1CenterSendCycle, CBIP1Center, LDataFormat, CBDataFormat,
                LMeterType_Copy13, LMeterType_Copy14, LMeterType_Copy15, LDataDuplication,
                CBDataDuplication, BSaveDataCycle, LDataRetentionPeriod, CBDataRetentionPeriod,
                BSaveDataRetentionPeriod, L13hours, CB13Hours, LMeterType_Copy19, BSave13Hours,
                LDcPowerSupplyDelay, LNote1, BSaveDcPowerSupplyDelay, TBDcPowerSupplyDelay,
                BBluetoothConnect, LBBluetoothList, BResetSystemPara, TBReceiveStatus);
            BParametersBack.Click += BParametersBack_Click;
            BCheckCommunication.Click += BCheckCommunication_Click;
            BReadSystemPara.Click += BReadSystemPara_Click;
            BSaveSiteNumber.Click += BSaveSiteNumber_Click;
            BBluetoothLookup.Click += BBluetoothLookup_Click;
            BSaveDateTime.Click += BSaveDateTime_Click;
            BSaveDataCycle.Click += BSaveDataCycle_Click;
            BSaveDataRetentionPeriod.Click += BSaveDataRetentionPeriod_Click;
            BSave13Hours.Click += BSave13Hours_Click;
            BSaveDcPowerSupplyDelay.Click += BSaveDcPowerSupplyDelay_Click;
            BResetSystemPara.Click += BResetSystemPara_Click;
            #endregion

            #region GPRS参数
            AddTab(TabControl1, TabItemGPRSParameters,
                GBGPRSStatus, GBRemoteSettings, LMeterIDSet_Copy, LMeterIDSet_Copy1, GBReadGPRSPara,
                LNetworkType, LAPNEntry, LUsername1, LPassword1, LDomainName, LMeterType_Copy26,
                LPortNumber, LHeartPackCycle, LRedrawCycle, LTCP_UDP, LGPRSEnable, CBNetworkType,
                TBAPNEntry, TBUsername1, TBPassword1, TBDomainName, TBIP1, TBPortNumber,
                TBHeartPackCycle, TBRedrawCycle, CBTCP_UDP, CBGPRSEnable, LUnit1, LUnit2,
                BSaveNetworkType, BSaveAPNEntry, BSaveUsername1, BSavePassword1, BSaveDomainName,
                BSaveIPAddress, BSavePortNumber, BSaveHeartPackCycle, BSaveRedrawCycle, BSaveTCP_UDP,
                BSaveGPRSEnable, TBIP2, TBIP3, TBIP4, LIPAddress, LDot1, LDot2, LDot3, BReadGPRSPara,
                LGPRSStatus1, LGPRSStatus2, LGPRSStatus3, LGPRSStatus4, LGPRSStatus5,
                ChBStatus1, ChBStatus2, ChBStatus4, ChBStatus3, ChBStatus5, LGSMStrength, TBGSMStrength,
                LConnectionMethod, CBConnectionMethod, LRemoteIP, CBRemoteIP, LRemotePort, CBRemotePort,
                BSaveRemoteIPPort, TBRemoteIP1, BSaveRemoteIP, TBRemoteIP2, TBRemoteIP3, TBRemoteIP4,
                LRemoteIP1, LDot4, LDot5, LDot6, LRemotePort1, TBRemotePort, BSaveRemotePort,
                BResetRemoteSettings);
            BSaveNetworkType.Click += BSaveNetworkType_Click;
            BSaveAPNEntry.Click += BSaveAPNEntry_Click;
            BSaveUsername1.Click += BSaveUsername1_Click;
            BSavePassword1.Click += BSavePassword1_Click;
            BSaveDomainName.Click += BSaveDomainName_Click;
            BSaveIPAddress.Click += BSaveIPAddress_Click;
            BSavePortNumber.Click += BSavePortNumber_Click;
            BSaveHeartPackCycle.Click += BSaveHeartPackCycle_Click;
            BSaveRedrawCycle.Click += BSaveRedrawCycle_Click;
            BSaveTCP_UDP.Click += BSaveTCP_UDP_Click;
            BSaveGPRSEnable.Click += BSaveGPRSEnable_Click;
            BReadGPRSPara.Click += BReadGPRSPara_Click;
            BSaveRemoteIPPort.Click += BSaveRemoteIPPort_Click;
            BSaveRemoteIP.Click += BSaveRemoteIP_Click;
            BSaveRemotePort.Click += BSaveRemotePort_Click;
            BResetRemoteSettings.Click += BResetRemoteSettings_Click;
            #endregion

            #region 模拟通道设置
            AddTab(TabControl1, TabItemADDISettings,
                BReadAnalogChannel, GBADChannelAlarm, GBADChannelAcquisition, LAD02Line, LAD03Line,
                LAD04Line, CBAD01Line, CBAD02Line, CBAD03Line, CBAD04Line, BSaveAD01Line, BSaveAD02Line,
                BSaveAD03Line, BSaveAD04Line, LAlarmEnable, CBAlarmEnable, LAD01Line, TBAlarmLimit1,
                LAlarmLimit2, TBAlarmLimit2, LAlarmUpperLimit, TBAlarmUpperLimit, LAlarmLimit1,
                LAlarmLowerLimit, TBAlarmLowerLimit, BSaveAlarm, LAlarmInterval, TBAlarmInterval,
                BSaveAlarmInterval, LFact1, LUnit3, GBSpectralChannelDisplay, LP02Channel, LP03Channel,
                CBP01Channel, CBP02Channel, CBP03Channel, BSaveCBP01Channel, BSaveCBP02Channel,
                BSaveCBP03Channel, LP01Channel, GBPulseCountMode, CBPulseCountingMode, BSavePulseCounting,
                GBDINPara, GBAnalogChannelPara, LAnalogChannel1, TBAnalogLengthLimit1, LAnalogLowerLimit1,
                LStartPoint1, BSaveAnalogChannel1, LCoeff1, TBAnalogLowerLimit1, TBStartPoint1, TBCoeff1,
                BSaveCoeff1, LAnalogChannel2, TBAnalogLengthLimit2, LAnalogLowerLimit2, LStartPoint2,
                BSaveAnalogChannel2, LCoeff2, TBAnalogLowerLimit2, TBStartPoint2, TBCoeff2, BSaveCoeff2,
                LDIN1, CBDIN1, BSaveDIN1, LDIN2, CBDIN2, BSaveDIN2, GBPulseEquivalent, LPIN1, BSavePIN1,
                BSavePIN2, LPIN2, TBPIN1, TBPIN2, GBPulseEquivalentBase, LPIN1Base, BSavePIN1Base,
                BSavePIN2Base, LPIN2Base, TBPIN1Base, TBPIN2Base);
            BReadAnalogChannel.Click += BReadAnalogChannel_Click;
            BSaveAD01Line.Click += BSaveAD01Line_Click;
            BSaveAD02Line.Click += BSaveAD02Line_Click;
            BSaveAD03Line.Click += BSaveAD03Line_Click;
            BSaveAD04Line.Click += BSaveAD04Line_Click;
            BSaveAlarm.Click += BSaveAlarm_Click;
            BSaveAlarmInterval.Click += BSaveAlarmInterval_Click;
            BSaveCBP01Channel.Click += BSaveCBP01Channel_Click;
            BSaveCBP02Channel.Click += BSaveCBP02Channel_Click;
            BSaveCBP03Channel.Click += BSaveCBP03Channel_Click;
            BSavePulseCounting.Click += BSavePulseCounting_Click;
            BSaveAnalogChannel1.Click += BSaveAnalogChannel1_Click;
            BSaveCoeff1.Click += BSaveCoeff1_Click;
            BSaveAnalogChannel2.Click += BSaveAnalogChannel2_Click;
            BSaveCoeff2.Click += BSaveCoeff2_Click;
            BSaveDIN1.Click += BSaveDIN1_Click;
            BSaveDIN2.Click += BSaveDIN2_Click;
            BSavePIN1.Click += BSavePIN1_Click;
            BSavePIN2.Click += BSavePIN2_Click;
            BSavePIN1Base.Click += BSavePIN1Base_Click;
            BSavePIN2Base.Click += BSavePIN2Base_Click;
            #endregion

            #region 实时数据
            AddTab(TabControl1, TabItemRealTimeData,
                GBCurrentSimulation, TBAD01, LAD02, LAD03, LAD04, LAD01, TBAD02, TBAD03, TBAD04,
                GBAccumulatedQuantity, GBInputSwitchStatus, TBReadPIN1, LReadPIN2, LReadPIN1, TBReadPIN2,
                TBReadDIN1, LReadDIN2, LReadDIN1, TBReadDIN2, GBBasicData, TBReadSiteNumber,
                LReadDateTime, LBatteryVoltage, LReadSiteNumber, TBReadDateTime, TBBatteryVoltage,
                BManualQuery, BQuery, GBDataHistory, LDataSaveCycle, LNoData, LStartTime, LYearRead,
                CBYearRead, LMonthRead, CBMonthRead, LDayRead, CBDayRead, LHourRead, CBHourRead,
                LMinuteRead, CBMinuteRead, LMeterType_Copy, LMeterType_Copy1, LMeterType_Copy2,
                CBDataSaveCycle, CBNoData, TBQuery, BHistoryQuery, BClearQuery);
            BManualQuery.Click += BManualQuery_Click;
            BQuery.Click += BQuery_Click;
            BHistoryQuery.Click += BHistoryQuery_Click;
            BClearQuery.Click += BClearQuery_Click;
            #endregion

            #region 73-基本参数
            AddTab(TabControl1, TabItem73BasicParameters,
                TestSend1, TestReceive1, GB73SystemParameters, BParametersBack73, B73CheckCommunication,
                B73ReadSystemPara, B73SaveSiteNumber, TBSend2, TBReceive2, GB73BluetoothSettings1,
                B73BluetoothLookup1, L73SiteNumber, TB73SiteNumber, L73DateTime, L73Year, CB73Year,
                L73Month, CB73Month, L73Day, CB73Day, L73Hour, CB73Hour, L73Minute, CB73Minute,
                B73SaveDateTime, L73Dot1, L73Dot2, L73Dot3, L73DataRetentionPeriod,
                CB73DataRetentionPeriod, B73SaveDataRetentionPeriod, L73DcPowerSupplyDelay, L73Note2,
                B73SaveDcPowerSupplyDelay, TB73DcPowerSupplyDelay, BBluetoothConnect1, LBBluetoothList1,
                B73ResetSystemPara, TBReceiveStatus1, L73SiteNumber1, TB73SiteNumber1, B73SaveSiteNumber1,
                L73StartingTime, CB73StartingTime, L73AcceptTime, TB73AcceptTime, L73Group, TB73Group,
                L73Unit2, B73SaveStart, B73ManualLogin, B73ManualTrigger6, B73ManualTrigger12);
            BParametersBack73.Click += BParametersBack_Click;
            B73CheckCommunication.Click += B73CheckCommunication_Click;
            B73ReadSystemPara.Click += B73ReadSystemPara_Click;
            B73SaveSiteNumber.Click += B73SaveSiteNumber_Click;
            B73BluetoothLookup1.Click += B73BluetoothLookup1_Click;
            B73SaveDateTime.Click += B73SaveDateTime_Click;
            B73SaveDataRetentionPeriod.Click += B73SaveDataRetentionPeriod_Click;
            B73SaveDcPowerSupplyDelay.Click += B73SaveDcPowerSupplyDelay_Click;
            B73ResetSystemPara.Click += B73ResetSystemPara_Click;
            B73SaveSiteNumber1.Click += B73SaveSiteNumber1_Click;
            B73SaveStart.Click += B73SaveStart_Click;
            B73ManualLogin.Click += B73ManualLogin_Click;
            B73ManualTrigger6.Click += B73ManualTrigger6_Click;
            B73ManualTrigger12.Click += B73ManualTrigger12_Click;
            #endregion

            #region 73-GPRS参数
            AddTab(TabControl1, TabItem73GPRSParameters,
                GB73GPRSStatus, GB73RemoteSettings, GB73ReadGPRSPara, L73NetworkType, L73APNEntry,
                L73Username2, L73Password2, L73DomainName, L73PortNumber, L73HeartPackCycle,
                L73RedrawCycle, L73TCP_UDP, L73GPRSEnable, CB73NetworkType, TB73APNEntry, TB73Username2,
                TB73Password2, TB73DomainName, TB73IP1, TB73PortNumber, TB73HeartPackCycle,
                TB73RedrawCycle, CB73TCP_UDP, CB73GPRSEnable, LUnit5, LUnit6, B73SaveNetworkType,
                B73SaveAPNEntry, B73SaveUsername, B73SavePassword, B73SaveDomainName, B73SaveIPAddress,
                B73SavePortNumber, B73SaveHeartPackCycle, B73SaveRedrawCycle, B73SaveTCP_UDP,
                B73SaveGPRSEnable, TB73IP2, TB73IP3, TB73IP4, L73IPAddress, LDot7, LDot8, LDot9,
                B73ReadGPRSPara, L73GPRSStatus1, L73GPRSStatus2, L73GPRSStatus3, L73GPRSStatus4,
                L73GPRSStatus5, ChB73Status1, ChB73Status2, ChB73Status4, ChB73Status3, ChB73Status5,
                L73GSMStrength, TB73GSMStrength, L73ConnectionMethod, CB73ConnectionMethod, L73RemoteIP,
                CB73RemoteIP, L73RemotePort, CB73RemotePort, B73SaveRemoteIPPort, TB73RemoteIP1,
                B73SaveRemoteIP, TB73RemoteIP2, TB73RemoteIP3, TB73RemoteIP4, L73RemoteIP1, LDot10,
                LDot11, LDot12, L73RemotePort1, TB73RemotePort, B73SaveRemotePort, B73ResetRemoteSettings,
                TB73IMEI, L73IMEI, TB73IMSI, L73IMSI, TB73CCID, L73CCID);
            B73SaveNetworkType.Click += B73SaveNetworkType_Click;
            B73SaveAPNEntry.Click += B73SaveAPNEntry_Click;
            B73SaveUsername.Click += B73SaveUsername_Click;
            B73SavePassword.Click += B73SavePassword_Click;
            B73SaveDomainName.Click += B73SaveDomainName_Click;
            B73SaveIPAddress.Click += B73SaveIPAddress_Click;
            B73SavePortNumber.Click += B73SavePortNumber_Click;
            B73SaveHeartPackCycle.Click += B73SaveHeartPackCycle_Click;
            B73SaveRedrawCycle.Click += B73SaveRedrawCycle_Click;
            B73SaveTCP_UDP.Click += B73SaveTCP_UDP_Click;
            B73SaveGPRSEnable.Click += B73SaveGPRSEnable_Click;
            B73ReadGPRSPara.Click += B73ReadGPRSPara_Click;
            B73SaveRemoteIPPort.Click += B73SaveRemoteIPPort_Click;
            B73SaveRemoteIP.Click += B73SaveRemoteIP_Click;
            B73SaveRemotePort.Click += B73SaveRemotePort_Click;
            B73ResetRemoteSettings.Click += B73ResetRemoteSettings_Click;
            #endregion

            #region 73-模拟通道设置
            AddTab(TabControl1, TabItem73ADDISettings,
                B73ReadAnalogChannel, GB73ADChannelAlarm1, GB73ADChannelAcquisition, L73AD02Line,
                L73AD03Line, L73AD04Line, CB73AD01Line, CB73AD02Line, CB73AD03Line, CB73AD04Line,
                B73SaveAD01Line, B73SaveAD02Line, B73SaveAD03Line, B73SaveAD04Line, L73AlarmEnable,
                CB73AlarmEnable, L73AD01Line, TB73AlarmLimit1, L73AlarmLimit2, TB73AlarmLimit2,
                L73AlarmUpperLimit, TB73AlarmUpperLimit, L73AlarmLimit1, L73AlarmLowerLimit,
                TB73AlarmLowerLimit, B73SaveAlarm, L73AlarmInterval, TB73AlarmInterval,
                B73SaveAlarmInterval, LFact2, LUnit4, GB73SpectralChannelDisplay, L73P02Channel,
                L73P03Channel, CB73P01Channel, CB73P02Channel, CB73P03Channel, B73SaveCBP01Channel,
                B73SaveCBP02Channel, B73SaveCBP03Channel, L73P01Channel, GB73PulseCountMode,
                CB73PulseCountingMode, B73SavePulseCounting, GB73DINPara, GB73AnalogChannelPara,
                L73AnalogChannel1, TB73AnalogLengthLimit1, L73AnalogLowerLimit1, L73StartPoint1,
                B73SaveAnalogChannel1, L73Coeff1, TB73AnalogLowerLimit1, TB73StartPoint1, TB73Coeff1,
                B73SaveCoeff1, L73AnalogChannel2, TB73AnalogLengthLimit2, L73AnalogLowerLimit2,
                L73StartPoint2, B73SaveAnalogChannel2, L73Coeff2, TB73AnalogLowerLimit2, TB73StartPoint2,
                TB73Coeff2, B73SaveCoeff2, L73DIN1, CB73DIN1, B73SaveDIN1, L73DIN2, CB73DIN2, B73SaveDIN2,
                GB73PulseEquivalent, L73PIN1, B73SavePIN1, B73SavePIN2, L73PIN2, TB73PIN1, TB73PIN2,
                GB73PulseEquivalentBase, L73PIN1Base, B73SavePIN1Base, B73SavePIN2Base, L73PIN2Base,
                TB73PIN1Base, TB73PIN2Base);
            B73ReadAnalogChannel.Click += B73ReadAnalogChannel_Click;
            B73SaveAD01Line.Click += B73SaveAD01Line_Click;
            B73SaveAD02Line.Click += B73SaveAD02Line_Click;
            B73SaveAD03Line.Click += B73SaveAD03Line_Click;
            B73SaveAD04Line.Click += B73SaveAD04Line_Click;
            B73SaveAlarm.Click += B73SaveAlarm_Click;
            B73SaveAlarmInterval.Click += B73SaveAlarmInterval_Click;
            B73SaveCBP01Channel.Click += B73SaveCBP01Channel_Click;
            B73SaveCBP02Channel.Click += B73SaveCBP02Channel_Click;
            B73SaveCBP03Channel.Click += B73SaveCBP03Channel_Click;
            B73SavePulseCounting.Click += B73SavePulseCounting_Click;
            B73SaveAnalogChannel1.Click += B73SaveAnalogChannel1_Click;
            B73SaveCoeff1.Click += B73SaveCoeff1_Click;
            B73SaveAnalogChannel2.Click += B73SaveAnalogChannel2_Click;
            B73SaveCoeff2.Click += B73SaveCoeff2_Click;
            B73SaveDIN1.Click += B73SaveDIN1_Click;
            B73SaveDIN2.Click += B73SaveDIN2_Click;
            B73SavePIN1.Click += B73SavePIN1_Click;
            B73SavePIN2.Click += B73SavePIN2_Click;
            B73SavePIN1Base.Click += B73SavePIN1Base_Click;
            B73SavePIN2Base.Click += B73SavePIN2Base_Click;
            #endregion

            #region 73-实时数据
            AddTab(TabControl1, TabItem73RealTimeData,
                GB73CurrentSimulation, TB73AD1, L73AD2, L73AD3, L73AD4, L73AD1, TB73AD2, TB73AD3, TB73AD4,
                GB73AccumulatedQuantity, GB73InputSwitchStatus, TB73ReadPIN1, L73ReadPIN2, L73ReadPIN1,
                TB73ReadPIN2, TB73ReadDIN1, L73ReadDIN2, L73ReadDIN1, TB73ReadDIN2, GB73BasicData,
                TB73ReadSiteNumber, L73ReadDateTime, L73BatteryVoltage, L73ReadSiteNumber,
                TB73ReadDateTime, TB73BatteryVoltage, B73ManualQuery, B73Query, GB73DataHistory,
                L73DataSaveCycle, L73NoData, L73StartTime, L73YearRead, CB73YearRead, L73MonthRead,
                CB73MonthRead, L73DayRead, CB73DayRead, L73HourRead, CB73HourRead, L73MinuteRead,
                CB73MinuteRead, LMeterType_Copy7, LMeterType_Copy8, LMeterType_Copy9, CB73DataSaveCycle,
                CB73NoData, TB73Query, B73HistoryQuery, B73ClearQuery, B73IDCheck);
            B73ManualQuery.Click += B73ManualQuery_Click;
            B73Query.Click += B73Query_Click;
            B73HistoryQuery.Click += B73HistoryQuery_Click;
            B73ClearQuery.Click += B73ClearQuery_Click;
            B73IDCheck.Click += B73IDCheck_Click;
            #endregion

            #region 导航栏
            AddTo(SelectGrid,
                BUserProfile, BCommunicationSetup, BBasicParameters, BGPRSParameters, BADDISettings,
                RectUserProfile1, RectCommunicationSetup1, RectBasicParameters1, RectGPRSParameters1,
                BRealTimeData, RectADDISettings1, RectRealTimeData1);
            AddTo(root, SelectGrid, PBNWLogo);
            BUserProfile.Click += BUserModeEdit_Click;
            BCommunicationSetup.Click += BCommunicationSetup_Click;
            BBasicParameters.Click += BBasicParameters_Click;
            BGPRSParameters.Click += BGPRSParameters_Click;
            BADDISettings.Click += BADDISettings_Click;
            BRealTimeData.Click += BRealTimeData_Click;
            PBNWLogo.MouseDown += PBSWAbout_MouseDown;
            #endregion
        }
    }
}
