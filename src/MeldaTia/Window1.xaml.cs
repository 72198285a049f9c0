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
using GFLOW_V3;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using System.Deployment.Application;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Common;
using System.Windows.Media.TextFormatting;
using MeldaTia.Dataloggerch1;
using MeldaTia.FlowmeterData;
using Npgsql;
using Microsoft.EntityFrameworkCore;
using MeldaTia.Database;
using System.Windows.Controls.DataVisualization;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Research.DynamicDataDisplay.Filters;
using MathNet.Filtering.FIR;
using Microsoft.Research.DynamicDataDisplay.Charts.Axes.HorizontalAxis;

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
            MessageBoxResult result = MessageBox.Show("Are you sure to Exit?","Question",MessageBoxButton.YesNo,MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                Application.Current.Shutdown();
            }
            else
                return;
            
        }

        private void BLogin_Click(object sender, RoutedEventArgs e)
        {
            while (TBUserName.Text == string.Empty)
            {
                MessageBox.Show("User name can't be empty!");
                return;
            }

            string sql = "select * from sys_user where Userinfo = @userinfo and Password = @password";
            conn.Open();
            
            cmd = new NpgsqlCommand(sql, conn);
            cmd.Parameters.AddWithValue("userinfo", TBUserName.Text);
            cmd.Parameters.AddWithValue("password", TBPassword.Password);
            NpgsqlDataReader dr = cmd.ExecuteReader();
            
            if (dr.Read())
            {
                if (TBUserName.Text == dr[0].ToString())
                {
                    if (TBPassword.Password == dr[1].ToString())
                    {
                        TabControl1.SelectedItem = TabItemCommunicationSetup;
                    }
                }
                else
                    MessageBox.Show("Password is wrong!");
            }
            else
                MessageBox.Show("Password is wrong!");
        }

        #endregion 
       //**************************通讯设置界面
        #region  通讯设置的全局变量

        private ushort PollStart;
        private ushort PollLength;
        private ushort ModbusWriteFlag;
        private ushort ModubsWriteStart;
        private ushort ModubsWriteLength;
        private ushort ModbusStatus;
        private int QuequeSize;
        private int QuequeFlag;
        private int QuequePosition;

        //注意：用于实例化的委托对象引用
        private delegate void UpdateUiTextDelegate(string text);

        #endregion
        #region  通讯设置类函数

        private void BCommSetupNext_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedItem = TabItemMeasurements;
        }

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

        private void UploadToDatabase_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedItem = TabItemFiltering;

            FCBStage1.SelectedIndex = 0;
            FCBStage2.SelectedIndex = 0;
            /*一阶低通滤波状态初始化*/
            SetFirstOrder.IsEnabled = false;
            SetFirstOrder.Content = "SET";
            UploadSymbol = false;
            readFilterFileFirst();

            FLStage1Data.Visibility = Visibility.Visible;
            FLStage2Data.Visibility = Visibility.Hidden;

        }

        private void BFilteringBack_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedItem = TabItemDataLogger;
        }

        private void SingleSelect_Click(object sender, RoutedEventArgs e)
        {
            if (this.SingleSelect.IsChecked == true)
            {
                SelectGrid.Visibility = Visibility.Hidden;
                CBMarket.Visibility = Visibility.Hidden;
                this.CBTimeSelect.Content = "High Resolution";
                this.OriginX.GetAxisGridLines().Visibility = Visibility.Visible;
                DateTimeAxis.SetIsMinorEnabled(OriginX, true);
                CBRecord.SelectedIndex = 0;
                this.RectUserProfile.Visibility = Visibility.Hidden;
                this.RectCommunicationSetup.Visibility = Visibility.Hidden;
                this.RectPropertyEditor.Visibility = Visibility.Hidden;
                this.RectDataLogging.Visibility = Visibility.Hidden;
                this.RectFiltering.Visibility = Visibility.Hidden;
                this.BUserProfile.IsEnabled = false;
                this.BCommunicationSetup.IsEnabled = false;
                this.BPropertyEditor.IsEnabled = false;
                this.BDataLogging.IsEnabled = false;
                this.BFiltering.IsEnabled = false;

                this.GBDataSelect.Visibility = Visibility.Visible;
            }

            else
            {
                SelectGrid.Visibility = Visibility.Visible;
                CBMarket.Visibility = Visibility.Visible;
                this.CBTimeSelect.Content = "Coarse";
                this.OriginX.GetAxisGridLines().Visibility = Visibility.Hidden;
                DateTimeAxis.SetIsMinorEnabled(OriginX, false);
                this.RectUserProfile.Visibility = Visibility.Visible;
                this.RectCommunicationSetup.Visibility = Visibility.Visible;
                this.RectPropertyEditor.Visibility = Visibility.Visible;
                this.RectDataLogging.Visibility = Visibility.Visible;
                this.RectFiltering.Visibility = Visibility.Visible;
                this.BUserProfile.IsEnabled = true;
                this.BCommunicationSetup.IsEnabled = true;
                this.BPropertyEditor.IsEnabled = true;
                this.BDataLogging.IsEnabled = true;
                this.BFiltering.IsEnabled = true;
                this.GBDataSelect.Visibility = Visibility.Hidden;
            }
        }


        #region 一阶低通滤波状态
        private bool UploadSymbol = false;

        private void EditFirstOrder_Click(object sender, RoutedEventArgs e)
        {
            EditFirstOrder.IsEnabled = false;
            EditFirstOrder.Cursor = Cursors.IBeam;
            SetFirstOrder.IsEnabled = true;
            SetFirstOrder.Content = "SET";
            FSTBS21st.IsEnabled = true;
        }

        private void SetFirstOrder_Click(object sender, RoutedEventArgs e)
        {
            UploadSymbol = !UploadSymbol;
            if (UploadSymbol)
            {
                if (string.IsNullOrEmpty(FSTBS21st.Text))
                {
                    MessageBox.Show("Please enter the appropriate data!");
                }
                else
                {
                    string data0 = FSTBS21st.Text;

                    int[] num0 = new int[data0.Length];
                    for (int i0 = 0; i0 < data0.Length; i0++)
                    {
                        string tempdata0 = data0.Substring((data0.Length - 1 - i0), 1);
                        num0[i0] = Convert.ToInt32(tempdata0, 16) * ((int)Math.Pow(16, i0));
                    }

                    int count0 = 0;
                    for (int i0 = 0; i0 < data0.Length; i0++)
                    {
                        count0 += num0[i0];
                    }

                    if ((count0 <= 0xFFFF) && (count0 >= 0))
                    {
                        if (!this.serialPort1.IsOpen)
                        {
                            MessageBox.Show("Please open the serial port!");
                            return;
                        }
                        else
                        {
                            ushort[] wData_OS = new ushort[6];

                            wData_OS[0] = 0xAB;
                            wData_OS[1] = 0x03;
                            wData_OS[2] = 0x04;
                            wData_OS[3] = (ushort)count0;
                            wData_OS[5] = 0xDD;
                            checkdataDisplay60 = (ushort)(wData_OS[0] + wData_OS[1] + wData_OS[2] + wData_OS[3]);
                            wData_OS[4] = checkdataDisplay60;

                            serialPort1.Write(wData_OS, 0, wData_OS.Length);


                            this.FSTBTotal1.Text = "";
                            FSTBS21st.IsEnabled = false;
                            EditFirstOrder.IsEnabled = true;
                            EditFirstOrder.Cursor = Cursors.Pen;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Input range above 0~FFFF!");
                    }
                }
            }
            else
            {
                SetFirstOrder.IsEnabled = false;
                SetFirstOrder.Content = "SET";
                EditFirstOrder.IsEnabled = true;
                FSTBS21st.IsEnabled = true;
                MessageBox.Show("Exit the input state!");
            }
        }

        #endregion
    }
}
