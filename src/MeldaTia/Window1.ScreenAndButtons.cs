/*
 * Adapts the header icons and readouts to the window's size, mirrors the visible password text
 * into the password box, and switches TabControl1 between pages from button clicks. The filtering
 * button also builds a fixed 20-byte frame and writes it to serialPort1 when that port is open.
 * The remote access button starts an external program, and a left mouse press drags the window.
 * ScreenAdjust writes the current time into NowScreenTime, so each call refreshes the clock as
 * well as the layout.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.Xaml;
using System.Windows.Markup;
using System.Windows.Interop;
using System.Security.AccessControl;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

namespace MeldaTia
{
    public partial class Window1 : Window
    {
      
        /// <summary>
        /// These are Win32 imports from user32.dll for finding, placing and showing windows and for
        /// setting system colours.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        private static extern System.IntPtr FindWindow(string cls, string win);
        [DllImportAttribute("user32.dll")]
        private static extern long SetWindowPos(int hwnd, int after, int x, int y, int w, int h, int flags);
        [DllImportAttribute("user32.dll")]
        private static extern long ShowWindow(int hwnd, int ncmdshow);
        [DllImport("user32")]
        public static extern int SetSysColors(int cElements, ref   int lpaElements, ref int lpRgbValues);

        //显示器的判定
        private void ScreenAdjust()
        {
            // The format tt hh:mm:ss gives a 12-hour clock with the culture's AM/PM designator,
            // e.g. PM 03:07:09. The clock is rewritten on every call.
            NowScreenTime.Content = DateTime.Now.ToString("tt hh:mm:ss");
       

            // There are three layouts. A window up to 1440 wide picks by height, while a wider
            // window gets the largest set whatever its height. E.g. 1366 by 768 takes the 104 by
            // 45 icons, 1440 by 900 takes 130 by 53, and 1920 by 1080 takes 165 by 70.
            if (this.ActualWidth <= 1440)
            {
                if (this.ActualHeight <= 800)
                {
                    PicPowerIcon.Width = 104;
                    PicPowerIcon1.Width = 104;
                    PicBackwardIcon.Width = 104;
                    PicBackwardIcon1.Width = 104;

                    PicPowerIcon.Height = 45;
                    PicPowerIcon1.Height = 45;
                    PicBackwardIcon.Height = 45;
                    PicBackwardIcon1.Height = 45;

                    // Only the left and top margins are set, so each position is an offset from
                    // the parent's top-left. The two icon columns sit 121 apart here (847 and
                    // 968), 140 apart in the middle layout and 135 apart in the large one.
                    PicPowerIcon.Margin = new Thickness(847, 42, 0, 0);
                    PicPowerIcon1.Margin = new Thickness(968, 42, 0, 0);
                    PicBackwardIcon.Margin = new Thickness(847, 95, 0, 0);
                    PicBackwardIcon1.Margin = new Thickness(968, 95, 0, 0);

                    // Each unit label shares its value's top offset and sits to its right: 35
                    // further in this layout, 47 in the others.
                    PicForwardVolume.Margin = new Thickness(207, -1, 0, 0);
                    PicForwardVolumeUnit.Margin = new Thickness(242, -1, 0, 0);

                    PicFlowRate.Margin = new Thickness(207, 37, 0, 0);
                    PicFlowRateUnit.Margin = new Thickness(242, 37, 0, 0);

                    PicDate.Margin = new Thickness(847, 10, 0, 0);
                    PicTime.Margin = new Thickness(968, 10, 0, 0);
                }
                else
                {
                    PicPowerIcon.Width = 130;
                    PicPowerIcon1.Width = 130;
                    PicBackwardIcon.Width = 130;
                    PicBackwardIcon1.Width = 130;

                    PicPowerIcon.Height = 53;
                    PicPowerIcon1.Height = 53;
                    PicBackwardIcon.Height = 53;
                    PicBackwardIcon1.Height = 53;

                    PicPowerIcon.Margin = new Thickness(850, 46, 0, 0);
                    PicPowerIcon1.Margin = new Thickness(990, 46, 0, 0);
                    PicBackwardIcon.Margin = new Thickness(850, 103, 0, 0);
                    PicBackwardIcon1.Margin = new Thickness(990, 103, 0, 0);

                    PicForwardVolume.Margin = new Thickness(208, 0, 0, 0);
                    PicForwardVolumeUnit.Margin = new Thickness(255, -1, 0, 0);

                    PicFlowRate.Margin = new Thickness(208, 44, 0, 0);
                    PicFlowRateUnit.Margin = new Thickness(255, 43, 0, 0);

                    PicDate.Margin = new Thickness(850, 12, 0, 0);
                    PicTime.Margin = new Thickness(990, 12, 0, 0);
                }
            }
            else
            {
                PicPowerIcon.Width = 165;
                PicPowerIcon1.Width = 165;
                PicBackwardIcon.Width = 165;
                PicBackwardIcon1.Width = 165;

                PicPowerIcon.Height = 70;
                PicPowerIcon1.Height = 70;
                PicBackwardIcon.Height = 70;
                PicBackwardIcon1.Height = 70;

                PicPowerIcon.Margin = new Thickness(900, 51, 0, 0);
                PicPowerIcon1.Margin = new Thickness(1035, 51, 0, 0);
                PicBackwardIcon.Margin = new Thickness(900, 115, 0, 0);
                PicBackwardIcon1.Margin = new Thickness(1035, 115, 0, 0);

                PicForwardVolume.Margin = new Thickness(215, 0, 0, 0);
                PicForwardVolumeUnit.Margin = new Thickness(262, -1, 0, 0);

                PicFlowRate.Margin = new Thickness(215, 44, 0, 0);
                PicFlowRateUnit.Margin = new Thickness(262, 43, 0, 0);

                PicDate.Margin = new Thickness(900, 18, 0, 0);
                PicTime.Margin = new Thickness(1035, 18, 0, 0);
            }
            
        }


        private void TBPasswordshow_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This is a one-way copy: text typed in the visible box replaces the PasswordBox
            // content, so TBPassword.Password reflects it. Nothing here copies the other way.
            TBPassword.Password = TBPasswordshow.Text;
        }



        private void LaunchToSite(object sender, RoutedEventArgs e)
        {
        }
        private void TabItemMeasurements_Loaded(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedItem = TabItemMeasurements;//数据采集首先载入;
        }


        #region  界面模块的切换
        //***********模块界面*********


        private void BFiltering_Click(object sender, RoutedEventArgs e)
        {
            TabControl1.SelectedItem = TabItemFiltering;
            // The tab switch and the filter file read happen before the frame is built, so both
            // run even when the port is closed.
            readFilterFileFirst();


            // The 16-bit value is split high byte first. 0x20A2 puts 0x20 in byte 5 and 0xA2 in
            // byte 6.
            ushort wData60 = 0x20A2;
            byte[] wData_SINi = new byte[20];
            wData_SINi[0] = 0xAB;
            wData_SINi[1] = 0x09;
            wData_SINi[2] = 0x00;
            wData_SINi[3] = 0x46;
            wData_SINi[4] = 0x46;
            wData_SINi[5] = Convert.ToByte((wData60 >> 8) & 0x00FF);
            wData_SINi[6] = Convert.ToByte((wData60) & 0x00FF);
            wData_SINi[7] = 0x00;
            wData_SINi[8] = 0x00;
            wData_SINi[9] = 0x00;
            wData_SINi[10] = 0x00;
            // The check sum is the low byte of the bytes' sum.
            wData_SINi[11] = Convert.ToByte((wData_SINi[0] + wData_SINi[1] + wData_SINi[2] + wData_SINi[3] + wData_SINi[4] + wData_SINi[5] + wData_SINi[6] + wData_SINi[7] + wData_SINi[8] + wData_SINi[9] + wData_SINi[10]) & 0xFF);
            // With these bytes the sum is 0xAB+0x09+0x46+0x46+0x20+0xA2 = 514 (0x202), so byte 11
            // holds 0x02. Byte 12 is fixed, and bytes 13 to 19 stay zero.
            wData_SINi[12] = 0xDD;
            
            if (serialPort1.IsOpen)
            {
                // The whole 20-byte array is written, zero tail included. When the port is closed,
                // nothing is sent and no error is raised.
                serialPort1.Write(wData_SINi, 0, wData_SINi.Length);
            }
        }

        private void BUserProfile_Click(object sender, RoutedEventArgs e)
        {
            // The password and user controls are reset only while AdminAcess is hidden. When it is
            // visible, their current state is left as it is and only the tab changes.
            if (AdminAcess.Visibility == Visibility.Hidden)
            {
                LPasswordChange.Visibility = Visibility.Visible;
                UserModify.Visibility = Visibility.Visible;
                LPasswordChange.IsEnabled = true;
                UserModify.IsEnabled = true;
                UserModifybox.Visibility = Visibility.Hidden;
            }
            TabControl1.SelectedItem = TabItemUserProfile;
        }

        private void BRemoteAccess_Click(object sender, RoutedEventArgs e)
        {
            Process p = new Process();
            // The path is relative, so it resolves against the process's current directory. Start
            // throws if the file cannot be launched, and this handler does not catch the
            // exception.
            p.StartInfo = new ProcessStartInfo(@"Lib\Bluetooth\Bluetooth.exe");
            p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
            p.Start();
        }

        #endregion

        #region Windows按钮

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {

            // 扫描按下鼠标时间，如果是鼠标左键被按下，允许拖拽整个窗体
            if (e.ChangedButton == MouseButton.Left)
            {
                // Window.DragMove throws when the left button is not pressed, so presses of other
                // buttons must not reach this call.
                this.DragMove();
            }

        }




        #endregion

       

        #region ComBox下拉菜单选择按钮

        #endregion




        #region 页面过渡转换视觉效果
        #endregion
    }
}
