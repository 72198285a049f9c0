/*
 * Pairs of Edit and Set button handlers that let the user change one meter setting at a time, plus
 * helpers that load column and filter names from XML. An Edit handler unlocks its field, sets
 * ModbusStatus to 0 and shows "SET MODE" in red on BPropertyMode. The matching Set handler relocks
 * the field, sets ModbusStatus back to 1 and calls BackToReadMode. Most Set handlers, and the
 * clear, check and clock buttons, first stage a write by filling WriteValues and the shared
 * ModbusWriteFlag, ModbusWriteStart and ModbusWriteLength fields. None of these handlers sends
 * anything on the bus itself.
 */
using System;
using System.Text;
using System.Xml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Npgsql;
using System.Windows.Shell;
using Modbus;

namespace MeldaTia
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        private void BDutyCycleSet_Click(object sender, RoutedEventArgs e)
        {
            
            // On a parse failure the handler returns before touching anything, so the text box
            // stays editable, the Set button stays enabled and the label still reads "SET MODE".
            // TryParse follows the current culture's decimal separator.
            if (!float.TryParse(TBDutyCycle.Text, out float DutyCycleValue)) return;
            // Reversing BitConverter's bytes puts the most significant byte first on a
            // little-endian machine, one byte per WriteValues element. For example, 1.0f gives
            // bytes {00,00,80,3F}, so WriteValues becomes {0x3F,0x80,0x00,0x00}.
            byte[] tempbyte = BitConverter.GetBytes(DutyCycleValue);
            WriteValues[0] = tempbyte[3];
            WriteValues[1] = tempbyte[2];
            WriteValues[2] = tempbyte[1];
            WriteValues[3] = tempbyte[0];
            // Flag 1 goes with the byte-per-element layout above. Length 2 counts registers, so
            // the four bytes cover registers 48 and 49.
            ModbusWriteFlag = 1;
            ModbusWriteStart = 48;
            ModbusWriteLength = 2;
            TBDutyCycle.IsReadOnly = true;
            BDutyCycleSet.IsEnabled = false;
            BDutyCycleEdit.IsEnabled = true;
            // Status and label go back to read mode only after the write has been staged, so the
            // staged fields are complete before ModbusStatus changes.
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();

        }

        /// <summary>
        /// Combo-box edits also set IsEnabled, because the matching Set handler disables the box as
        /// well as making it read-only.
        /// </summary>
        private void BLoraRegionEdit_Click(object sender, RoutedEventArgs e)
        {
            CBLoraRegion.IsReadOnly = false;
            BLoraRegionEdit.IsEnabled = false;
            BLoraRegionSet.IsEnabled = true;
            CBLoraRegion.IsEnabled = true;
            ModbusStatus = 0;
            // Only the Edit handlers change the label's colours. The Set handlers change the text
            // alone.
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
        }

        /// <summary>
        /// Unlike the float and filter setters, none of the LoRa Set handlers fills WriteValues or
        /// the ModbusWrite fields. They only relock the field and return to read mode.
        /// </summary>
        private void BLoraRegionSet_Click(object sender, RoutedEventArgs e)
        {
            CBLoraRegion.IsEnabled = false;
            CBLoraRegion.IsReadOnly = true;
            BLoraRegionSet.IsEnabled = false;
            BLoraRegionEdit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        private void BLoradevuiEdit_Click(object sender, RoutedEventArgs e)
        {
            TBLoraAdevui.IsReadOnly = false;
            BLoradevuiEdit.IsEnabled = false;
            BLoradevuiSet.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            // The click is marked handled before focus moves, then SelectAll makes the first
            // keystroke replace the shown value instead of appending to it.
            e.Handled = true;
            TBLoraAdevui.Focus();
            TBLoraAdevui.SelectAll();
            
        }

        /// <summary>
        /// Locks the device EUI box again without staging a write, then goes back to read mode.
        /// </summary>
        private void BLoradevuiSet_Click(object sender, RoutedEventArgs e)
        {
            TBLoraAdevui.IsReadOnly = true;
            BLoradevuiSet.IsEnabled = false;
            BLoradevuiEdit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Same unlock, focus and select-all sequence as the other text-box Edit handlers, applied
        /// to the app key box.
        /// </summary>
        private void BLoraAppKeyEdit_Click(object sender, RoutedEventArgs e)
        {
            TBLoraAppKey.IsReadOnly = false;
            BLoraAppKeyEdit.IsEnabled = false;
            BLoraAppKeySet.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true;
            TBLoraAppKey.Focus();
            TBLoraAppKey.SelectAll();
        }

        /// <summary>
        /// Relocks the app key box. No write is staged here.
        /// </summary>
        private void BLoraAppKeySet_Click(object sender, RoutedEventArgs e)
        {
            TBLoraAppKey.IsReadOnly = true;
            BLoraAppKeySet.IsEnabled = false;
            BLoraAppKeyEdit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Enables the command combo box and switches the label to set mode.
        /// </summary>
        private void BLoraCommandEdit_Click(object sender, RoutedEventArgs e)
        {
            CBLoraCommand.IsReadOnly = false;
            BLoraCommandEdit.IsEnabled = false;
            BLoraCommandSet.IsEnabled = true;
            CBLoraCommand.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
        }

        /// <summary>
        /// Disables the command box again and returns to read mode without staging a write.
        /// </summary>
        private void BLoraCommandSet_Click(object sender, RoutedEventArgs e)
        {
            CBLoraCommand.IsEnabled = false;
            CBLoraCommand.IsReadOnly = true;
            BLoraCommandSet.IsEnabled = false;
            BLoraCommandEdit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Unlocks the interval box and selects its text for overwriting.
        /// </summary>
        private void BLoraIntervalEdit_Click(object sender, RoutedEventArgs e)
        {
            TBLoraInterval.IsReadOnly = false;
            BLoraIntervalEdit.IsEnabled = false;
            BLoraIntervalSet.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true;
            TBLoraInterval.Focus();
            TBLoraInterval.SelectAll();
        }

        /// <summary>
        /// Relocks the interval box. Nothing is written to WriteValues here.
        /// </summary>
        private void BLoraIntervalSet_Click(object sender, RoutedEventArgs e)
        {
            TBLoraInterval.IsReadOnly = true;
            BLoraIntervalSet.IsEnabled = false;
            BLoraIntervalEdit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Edit side of the linear-filter switch, which lives in bit 0 of register 102.
        /// </summary>
        private void BLinearFilterEnEdit_Click(object sender, RoutedEventArgs e)
        {
            CBLinearFilterEn.IsReadOnly = false;
            BLinearFilterEnEdit.IsEnabled = false;
            BLinearFilterEnSet.IsEnabled = true;
            CBLinearFilterEn.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
        }

        private void BLinearFilterEnSet_Click(object sender, RoutedEventArgs e)
        {
            // Register 102 holds the linear (bit 0), display (bit 1) and damping (bit 2) filter
            // switches: the meter's other bits are written back as they are.
            WriteValues[0] = 0;
            // Since & binds tighter than |, this is (FilterSwich with bit 0 cleared) OR the
            // selected index. For example, a FilterSwich of 6 (binary 110) with index 1 gives 7,
            // and with index 0 gives 6. The combo box's item order must therefore be off then on.
            WriteValues[1] = (short)(GARROVEX.FlowPrameter.FilterSwich & ~0x1 | CBLinearFilterEn.SelectedIndex);
            // Flag 2 goes with the one-register layout, where element 0 stays 0 and element 1
            // carries the whole register value.
            ModbusWriteFlag = 2;
            ModbusWriteStart = 102;
            ModbusWriteLength = 1;
            CBLinearFilterEn.IsEnabled = false;
            CBLinearFilterEn.IsReadOnly = true;
            BLinearFilterEnSet.IsEnabled = false;
            BLinearFilterEnEdit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Edit side of the display-filter switch in bit 1 of register 102.
        /// </summary>
        private void BLDisplayFilterEnEdit_Click(object sender, RoutedEventArgs e)
        {
            CBLDisplayFilterEn.IsReadOnly = false;
            BLDisplayFilterEnEdit.IsEnabled = false;
            BLDisplayFilterEnSet.IsEnabled = true;
            CBLDisplayFilterEn.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
        }

        private void BLDisplayFilterEnSet_Click(object sender, RoutedEventArgs e)
        {
            WriteValues[0] = 0;
            // Clears bit 1 and keeps the others from the last value read from the meter. For
            // example, FilterSwich 3 with index 0 gives 1, and with index 1 the next step restores
            // it to 3.
            WriteValues[1] = (short)(GARROVEX.FlowPrameter.FilterSwich & ~0x2);
            // Any index other than 1 leaves the bit cleared, so the box's second item means
            // enabled.
            if(CBLDisplayFilterEn.SelectedIndex==1)
            {
                WriteValues[1] |= 2;
            }
            ModbusWriteFlag = 2;
            ModbusWriteStart = 102;
            ModbusWriteLength = 1;
            CBLDisplayFilterEn.IsEnabled = false;
            CBLDisplayFilterEn.IsReadOnly = true;
            BLDisplayFilterEnSet.IsEnabled = false;
            BLDisplayFilterEnEdit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Edit side of the damping switch in bit 2 of register 102.
        /// </summary>
        private void BLDampingEnEdit_Click(object sender, RoutedEventArgs e)
        {
            CBLDampingEn.IsReadOnly = false;
            BLDampingEnEdit.IsEnabled = false;
            BLDampingEnSet.IsEnabled = true;
            CBLDampingEn.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
        }

        private void BLDampingEnSet_Click(object sender, RoutedEventArgs e)
        {
            WriteValues[0] = 0;
            // Same read-modify-write as the other two filter switches, on bit 2. For example,
            // FilterSwich 1 with index 1 gives 5.
            WriteValues[1] = (short)(GARROVEX.FlowPrameter.FilterSwich & ~0x4);
            if (CBLDampingEn.SelectedIndex == 1)
            {
                WriteValues[1] |= 4;
            }
            ModbusWriteFlag = 2;
            ModbusWriteStart = 102;
            ModbusWriteLength = 1;
            CBLDampingEn.IsEnabled = false;
            CBLDampingEn.IsReadOnly = true;
            BLDampingEnSet.IsEnabled = false;
            BLDampingEnEdit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Unlocks the linearization combo box for a new choice.
        /// </summary>
        private void BLinearizationSWEdit_Click(object sender, RoutedEventArgs e)
        {
            CBLinearizationSW.IsReadOnly = false;
            BLinearizationSWEdit.IsEnabled = false;
            BLinearizationSWSet.IsEnabled = true;
            CBLinearizationSW.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
        }

        private void BLinearizationSWSet_Click(object sender, RoutedEventArgs e)
        {
            WriteValues[0] = 0;
            // The selected index is written as the register value unchanged, so the box's item
            // order defines the codes sent to register 62.
            WriteValues[1] = (short)CBLinearizationSW.SelectedIndex;
            ModbusWriteFlag = 2;
            ModbusWriteStart = 62;
            ModbusWriteLength = 1;
            CBLinearizationSW.IsEnabled = false;
            CBLinearizationSW.IsReadOnly = true;
            BLinearizationSWSet.IsEnabled = false;
            BLinearizationSWEdit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Scope and K text boxes follow the same unlock, focus and select-all sequence.
        /// </summary>
        private void BScope0Edit_Click(object sender, RoutedEventArgs e)
        {
            TBScope0.IsReadOnly = false;
            BScope0Edit.IsEnabled = false;
            BScope0Set.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true;
            TBScope0.Focus();
            TBScope0.SelectAll();
        }

        private void BScope0Set_Click(object sender, RoutedEventArgs e)
        {
            // Same byte-reversed float staging as the duty cycle handler. The scope and K values
            // interleave in pairs of two registers: Scope0 at 63, K0 at 65, Scope1 at 67, and so
            // on up to K4 at 81.
            if (!float.TryParse(TBScope0.Text, out float Scope0Value)) return;
            byte[] tempbyte = BitConverter.GetBytes(Scope0Value);
            WriteValues[0] = tempbyte[3];
            WriteValues[1] = tempbyte[2];
            WriteValues[2] = tempbyte[1];
            WriteValues[3] = tempbyte[0];
            ModbusWriteFlag = 1;
            ModbusWriteStart = 63;
            ModbusWriteLength = 2;
            TBScope0.IsReadOnly = true;
            BScope0Set.IsEnabled = false;
            BScope0Edit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Unlocks the Scope1 text box for editing.
        /// </summary>
        private void BScope1Edit_Click(object sender, RoutedEventArgs e)
        {
            TBScope1.IsReadOnly = false;
            BScope1Edit.IsEnabled = false;
            BScope1Set.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true;
            TBScope1.Focus();
            TBScope1.SelectAll();
        }

        private void BScope1Set_Click(object sender, RoutedEventArgs e)
        {
            // Writes Scope1 to registers 67 and 68, between K0 and K1.
            if (!float.TryParse(TBScope1.Text, out float Scope1Value)) return;
            byte[] tempbyte = BitConverter.GetBytes(Scope1Value);
            WriteValues[0] = tempbyte[3];
            WriteValues[1] = tempbyte[2];
            WriteValues[2] = tempbyte[1];
            WriteValues[3] = tempbyte[0];
            ModbusWriteFlag = 1;
            ModbusWriteStart = 67;
            ModbusWriteLength = 2;
            TBScope1.IsReadOnly = true;
            BScope1Set.IsEnabled = false;
            BScope1Edit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Unlocks the Scope2 text box for editing.
        /// </summary>
        private void BScope2Edit_Click(object sender, RoutedEventArgs e)
        {
            TBScope2.IsReadOnly = false;
            BScope2Edit.IsEnabled = false;
            BScope2Set.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true;
            TBScope2.Focus();
            TBScope2.SelectAll();
        }

        private void BScope2Set_Click(object sender, RoutedEventArgs e)
        {
            // Writes Scope2 to registers 71 and 72.
            if (!float.TryParse(TBScope2.Text, out float Scope2Value)) return;
            byte[] tempbyte = BitConverter.GetBytes(Scope2Value);
            WriteValues[0] = tempbyte[3];
            WriteValues[1] = tempbyte[2];
            WriteValues[2] = tempbyte[1];
            WriteValues[3] = tempbyte[0];
            ModbusWriteFlag = 1;
            ModbusWriteStart = 71;
            ModbusWriteLength = 2;
            TBScope2.IsReadOnly = true;
            BScope2Set.IsEnabled = false;
            BScope2Edit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Unlocks the Scope3 text box for editing.
        /// </summary>
        private void BScope3Edit_Click(object sender, RoutedEventArgs e)
        {
            TBScope3.IsReadOnly = false;
            BScope3Edit.IsEnabled = false;
            BScope3Set.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true;
            TBScope3.Focus();
            TBScope3.SelectAll();
        }

        private void BScope3Set_Click(object sender, RoutedEventArgs e)
        {
            // Writes Scope3 to registers 75 and 76.
            if (!float.TryParse(TBScope3.Text, out float Scope3Value)) return;
            byte[] tempbyte = BitConverter.GetBytes(Scope3Value);
            WriteValues[0] = tempbyte[3];
            WriteValues[1] = tempbyte[2];
            WriteValues[2] = tempbyte[1];
            WriteValues[3] = tempbyte[0];
            ModbusWriteFlag = 1;
            ModbusWriteStart = 75;
            ModbusWriteLength = 2;
            TBScope3.IsReadOnly = true;
            BScope3Set.IsEnabled = false;
            BScope3Edit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Unlocks the Scope4 text box for editing.
        /// </summary>
        private void BScope4Edit_Click(object sender, RoutedEventArgs e)
        {
            TBScope4.IsReadOnly = false;
            BScope4Edit.IsEnabled = false;
            BScope4Set.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true;
            TBScope4.Focus();
            TBScope4.SelectAll();
        }

        private void BScope4Set_Click(object sender, RoutedEventArgs e)
        {
            // Writes Scope4 to registers 79 and 80, the last scope slot before K4.
            if (!float.TryParse(TBScope4.Text, out float Scope4Value)) return;
            byte[] tempbyte = BitConverter.GetBytes(Scope4Value);
            WriteValues[0] = tempbyte[3];
            WriteValues[1] = tempbyte[2];
            WriteValues[2] = tempbyte[1];
            WriteValues[3] = tempbyte[0];
            ModbusWriteFlag = 1;
            ModbusWriteStart = 79;
            ModbusWriteLength = 2;
            TBScope4.IsReadOnly = true;
            BScope4Set.IsEnabled = false;
            BScope4Edit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Unlocks the K0 text box for editing.
        /// </summary>
        private void BK0Edit_Click(object sender, RoutedEventArgs e)
        {
            TBK0.IsReadOnly = false;
            BK0Edit.IsEnabled = false;
            BK0Set.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true;
            TBK0.Focus();
            TBK0.SelectAll();
        }

        private void BK0Set_Click(object sender, RoutedEventArgs e)
        {
            // Writes K0 to registers 65 and 66, just after Scope0.
            if (!float.TryParse(TBK0.Text, out float K0Value)) return;
            byte[] tempbyte = BitConverter.GetBytes(K0Value);
            WriteValues[0] = tempbyte[3];
            WriteValues[1] = tempbyte[2];
            WriteValues[2] = tempbyte[1];
            WriteValues[3] = tempbyte[0];
            ModbusWriteFlag = 1;
            ModbusWriteStart = 65;
            ModbusWriteLength = 2;
            TBK0.IsReadOnly = true;
            BK0Set.IsEnabled = false;
            BK0Edit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Unlocks the K1 text box for editing.
        /// </summary>
        private void BK1Edit_Click(object sender, RoutedEventArgs e)
        {
            TBK1.IsReadOnly = false;
            BK1Edit.IsEnabled = false;
            BK1Set.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true;
            TBK1.Focus();
            TBK1.SelectAll();
        }

        private void BK1Set_Click(object sender, RoutedEventArgs e)
        {
            // Writes K1 to registers 69 and 70.
            if (!float.TryParse(TBK1.Text, out float K1Value)) return;
            byte[] tempbyte = BitConverter.GetBytes(K1Value);
            WriteValues[0] = tempbyte[3];
            WriteValues[1] = tempbyte[2];
            WriteValues[2] = tempbyte[1];
            WriteValues[3] = tempbyte[0];
            ModbusWriteFlag = 1;
            ModbusWriteStart = 69;
            ModbusWriteLength = 2;
            TBK1.IsReadOnly = true;
            BK1Set.IsEnabled = false;
            BK1Edit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Unlocks the K2 text box for editing.
        /// </summary>
        private void BK2Edit_Click(object sender, RoutedEventArgs e)
        {
            TBK2.IsReadOnly = false;
            BK2Edit.IsEnabled = false;
            BK2Set.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true;
            TBK2.Focus();
            TBK2.SelectAll();
        }

        private void BK2Set_Click(object sender, RoutedEventArgs e)
        {
            // Writes K2 to registers 73 and 74.
            if (!float.TryParse(TBK2.Text, out float K2Value)) return;
            byte[] tempbyte = BitConverter.GetBytes(K2Value);
            WriteValues[0] = tempbyte[3];
            WriteValues[1] = tempbyte[2];
            WriteValues[2] = tempbyte[1];
            WriteValues[3] = tempbyte[0];
            ModbusWriteFlag = 1;
            ModbusWriteStart = 73;
            ModbusWriteLength = 2;
            TBK2.IsReadOnly = true;
            BK2Set.IsEnabled = false;
            BK2Edit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Unlocks the K3 text box for editing.
        /// </summary>
        private void BK3Edit_Click(object sender, RoutedEventArgs e)
        {
            TBK3.IsReadOnly = false;
            BK3Edit.IsEnabled = false;
            BK3Set.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true;
            TBK3.Focus();
            TBK3.SelectAll();
        }

        private void BK3Set_Click(object sender, RoutedEventArgs e)
        {
            // Writes K3 to registers 77 and 78.
            if (!float.TryParse(TBK3.Text, out float K3Value)) return;
            byte[] tempbyte = BitConverter.GetBytes(K3Value);
            WriteValues[0] = tempbyte[3];
            WriteValues[1] = tempbyte[2];
            WriteValues[2] = tempbyte[1];
            WriteValues[3] = tempbyte[0];
            ModbusWriteFlag = 1;
            ModbusWriteStart = 77;
            ModbusWriteLength = 2;
            TBK3.IsReadOnly = true;
            BK3Set.IsEnabled = false;
            BK3Edit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Unlocks the K4 text box for editing.
        /// </summary>
        private void BK4Edit_Click(object sender, RoutedEventArgs e)
        {
            TBK4.IsReadOnly = false;
            BK4Edit.IsEnabled = false;
            BK4Set.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true;
            TBK4.Focus();
            TBK4.SelectAll();
        }

        private void BK4Set_Click(object sender, RoutedEventArgs e)
        {
            // Writes K4 to registers 81 and 82, the highest of the interleaved pairs.
            if (!float.TryParse(TBK4.Text, out float K4Value)) return;
            byte[] tempbyte = BitConverter.GetBytes(K4Value);
            WriteValues[0] = tempbyte[3];
            WriteValues[1] = tempbyte[2];
            WriteValues[2] = tempbyte[1];
            WriteValues[3] = tempbyte[0];
            ModbusWriteFlag = 1;
            ModbusWriteStart = 81;
            ModbusWriteLength = 2;
            TBK4.IsReadOnly = true;
            BK4Set.IsEnabled = false;
            BK4Edit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        /// <summary>
        /// Delegates entirely to SaveParameter. No Modbus fields are touched here.
        /// </summary>
        private void BSaveData_Click(object sender, RoutedEventArgs e)
        {
            SaveParameter();
        }

        /// <summary>
        /// Stages the value 1 for register 198. It does not change ModbusStatus or the mode label,
        /// so it can be pressed in either mode.
        /// </summary>
        private void BClearSum_Click(object sender, RoutedEventArgs e)
        {
            WriteValues[0] = 0;
            WriteValues[1] = 1;
            ModbusWriteFlag = 2;
            ModbusWriteStart = 198;
            ModbusWriteLength = 1;
        }

        /// <summary>
        /// Same register as the clear button but with the value 2, so register 198 acts as a
        /// command code.
        /// </summary>
        private void BCheckSum_Click(object sender, RoutedEventArgs e)
        {
            WriteValues[0] = 0;
            WriteValues[1] = 2;
            ModbusWriteFlag = 2;
            ModbusWriteStart = 198;
            ModbusWriteLength = 1;
        }

        private void BSETTime_Click(object sender, RoutedEventArgs e)
        {
            // The PC's local time is captured once, so every field below comes from the same
            // instant.
            DateTime tempTime = DateTime.Now;
            System.UInt16 WriteTimeStart = 0;
            // The year takes two elements, high byte first, matching the byte order of the float
            // setters.
            byte[] year = BitConverter.GetBytes(Convert.ToInt16(tempTime.Year));
            WriteValues[WriteTimeStart] = year[1];
            WriteValues[WriteTimeStart+1]=year[0];
            // The remaining fields take one element each: month, day, hour, minute, second, then
            // DayOfWeek, where Sunday is 0 in .NET's enum. Together with the two year bytes that
            // makes eight elements, which is the four registers in ModbusWriteLength.
            WriteValues[WriteTimeStart + 2] = Convert.ToInt16(tempTime.Month);
            WriteValues[WriteTimeStart + 3] =Convert.ToInt16(tempTime.Day);
            WriteValues[WriteTimeStart + 4] = Convert.ToInt16(tempTime.Hour);
            WriteValues[WriteTimeStart + 5] = Convert.ToInt16(tempTime.Minute);
            WriteValues[WriteTimeStart + 6] = Convert.ToInt16(tempTime.Second);
            WriteValues[WriteTimeStart + 7] = Convert.ToInt16(tempTime.DayOfWeek);
            ModbusWriteFlag = 1;
            ModbusWriteStart = 514;
            ModbusWriteLength = 4;
        }

        // Data_Config.xml names the logged columns; Filter_Config.xml holds three cells a filter
        // (name, unit, value) for six filters.
        private string[] Data_Name = new string[4];
        /// <summary>
        /// Filter_Name holds the cells in file order, so the cell at index 3k+2 is the value of
        /// filter k. For example, filter 0 uses cells 0, 1 and 2.
        /// </summary>
        private string[] Filter_Name = new string[18];
        /// <summary>
        /// Stage1Filter keeps the two first-stage values (peak, rate) and Stage2Filter the three
        /// second-stage values (damping, first, peak), filled by GetFilterConfig.
        /// </summary>
        private string[] Stage1Filter = new string[2];
        private string[] Stage2Filter = new string[3];

        /// <summary>
        /// Fills Data_Name with the text of each Cell element of Data_Config.xml in document order.
        /// More than four Cell elements throw IndexOutOfRangeException, and fewer leave the
        /// remaining slots null.
        /// </summary>
        private void GetName()
        {
            using XmlTextReader textReader = new XmlTextReader("Data_Config.xml");
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            textReader.XmlResolver = null;
            int i = 0;
            while(textReader.Read())
            {
                if(textReader.NodeType==XmlNodeType.Element)
                {
                    if(textReader.Name=="Cell")
                    {
                        // ReadElementString returns the element's text and moves the reader past
                        // its end tag. Trim drops the indentation whitespace around the text.
                        Data_Name[i] = textReader.ReadElementString().Trim();
                        i++;
                    }
                }
                
            }
        }

        /// <summary>
        /// Reads Filter_Config.xml the same way into Filter_Name, then copies the value cells to
        /// the screen. More than eighteen Cell elements throw IndexOutOfRangeException, and fewer
        /// leave null entries that end up as empty text.
        /// </summary>
        private void GetFilterConfig()
        {
            using XmlTextReader textReader = new XmlTextReader("Filter_Config.xml");
            textReader.XmlResolver = null;
            int i = 0;
            while (textReader.Read())
            {
                if (textReader.NodeType == XmlNodeType.Element)
                {
                    if (textReader.Name == "Cell")
                    {
                        Filter_Name[i] = textReader.ReadElementString().Trim();
                        i++;
                    }
                }
            }
            // Each chained assignment sets the text box first, then stores the same string in the
            // stage array.
            Stage1Filter[0] = FSTBS1Peak.Text = Filter_Name[2];
            Stage1Filter[1] = FSTBS1Rate.Text = Filter_Name[5];
            Stage2Filter[0] = FSTBS2Damping.Text = Filter_Name[8];
            Stage2Filter[1] = FSTBS21st.Text = Filter_Name[11];
            Stage2Filter[2] = FSTBS2Peak.Text = Filter_Name[14];
            // Index 17 is the value cell of the sixth filter, which goes only to the total box and
            // not to any stage array.
            FSTBTotal1.Text = Filter_Name[17];
            // The stage labels show the first-stage peak and the second-stage damping values read
            // from the file.
            FLStage1Data.Content = FSTBS1Peak.Text;
            FLStage2Data.Content = FSTBS2Damping.Text;
        }
    }
}
