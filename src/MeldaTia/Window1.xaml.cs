/*
 * Handles exit confirmation and two tab-navigation buttons, and declares the window's
 * communication state: polling and Modbus write ranges, queue counters, the serial port and a
 * buffer of values to write. The exit button ends the whole application only on confirmation. The
 * navigation buttons just set TabControl1's selected page.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Numerics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xaml;
using System.Windows.Markup;
using System.Windows.Interop;
using System.Security.AccessControl;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Media.TextFormatting;
using Npgsql;

namespace MeldaTia
{
    /// <summary>
    /// Window1.xaml 的交互逻辑
    /// </summary>
    public partial class Window1 : Window
    {
        //*************************用户首界面
        #region 用户管理类

        private void BExit_Click(object sender, RoutedEventArgs e)
        {
            // MessageBox.Show blocks until the user answers. Only Yes leads to Shutdown, while No
            // closes the dialog and leaves the window open.
            MessageBoxResult result = MessageBox.Show("Are you sure to Exit?","Question",MessageBoxButton.YesNo,MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                Application.Current.Shutdown();
            }
            else
                return;
            
        }


        #endregion 
       //**************************通讯设置界面
        #region  通讯设置的全局变量

        private ushort PollStart;
        /// <summary>
        /// These are ushort fields, so each holds 0 to 65535, and they all start at 0 until
        /// assigned.
        /// </summary>
        private ushort PollLength;
        private ushort ModbusWriteFlag;
        private ushort ModbusWriteStart;
        private ushort ModbusWriteLength;
        private ushort ModbusStatus;
        private int QueueSize;
        private int QueueFlag;
        private int QueuePosition;
        /// <summary>
        /// The meter's port, and the queued write: one byte a element, high byte first, for
        /// ModbusWriteLength registers from ModbusWriteStart.
        /// </summary>
        private System.IO.Ports.SerialPort serialPort1 = new System.IO.Ports.SerialPort();
        /// <summary>
        /// The buffer has a fixed 64 entries, so at most 64 values can be held for a write.
        /// </summary>
        private short[] WriteValues = new short[64];
        private int CountPollCount;

        //注意：用于实例化的委托对象引用
        private delegate void UpdateUiTextDelegate(string text);

        #endregion
        #region  通讯设置类函数


        #endregion

        #region //数据库读取及展示
        private void Property_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedItem = TabItemPropertyEditor;
        }

        #endregion

        #region  外观及界面转换

        private void TabItemCommunicationSetup_Loaded(object sender, RoutedEventArgs e)
        {
           
        }


        #endregion


        //*************************数据处理界面
        #region  数据记录类函数

        #endregion
        //****************************数据滤波器***

        #region 属性介绍页
        #endregion


        private void BFilteringBack_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedItem = TabItemDataLogger;
        }



        #region 一阶低通滤波状态
        /// <summary>
        /// The flag starts false and keeps its value for the window's lifetime.
        /// </summary>
        private bool UploadSymbol = false;



        #endregion
    }
}
