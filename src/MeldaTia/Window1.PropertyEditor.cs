using System;
using System.Data;
using System.IO.Ports;
using System.Text;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MeldaTia
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        //Meter Span
        private void BMeterEdit_Click(object sender, RoutedEventArgs e)
        {
            // Each Edit handler opens one setting for input and arms its Set button. The matching
            // Set handler reverses both after queuing the write.
            TBMeterSpan.IsReadOnly = false;

            BMeterEdit.IsEnabled = false;
            BMeterSpanSet.IsEnabled = true;
            // ModbusStatus is 0 while a setting is open for editing. The Set handler puts it back
            // to 1 once the value is queued.
            ModbusStatus = 0;

            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            // Click bubbles up the element tree, so marking it handled keeps handlers on ancestor
            // elements from running for this click.
            e.Handled = true; // Mark the event as handled   

            TBMeterSpan.Focus();
            // Selecting all text lets the first keystroke replace the value shown.
            TBMeterSpan.SelectAll();

        }

        private void BMeterSpanSet_Click(object sender, RoutedEventArgs e)
        {
            // Convert the float to a byte array to write to the modbus register
            // An empty box or non-numeric text does not parse, and the handler returns before
            // WriteValues or any flag is touched. Nothing is queued and the setting stays in set
            // mode. The decimal separator follows the current culture.
            if (!float.TryParse(TBMeterSpan.Text, out float floatValue)) return;
            // BitConverter returns the float in the machine's byte order, which is little-endian
            // wherever .NET Framework runs. The four lines below reverse it so the most
            // significant byte goes first. For 1.0f, the bytes 00 00 80 3F become 3F 80 00 00 in
            // WriteValues[0..3].
            byte[] floatBytes = BitConverter.GetBytes(floatValue);
            // Assuming values are written as signed shorts, assign the float bytes in the correct order

            WriteValues[0] = floatBytes[3]; // Last byte first
            WriteValues[1] = floatBytes[2];
            WriteValues[2] = floatBytes[1];
            WriteValues[3] = floatBytes[0]; // First byte last

            // WriteValues already holds the payload. The flag, start register and register count
            // set here describe the queued write. A count of 2 means the four bytes fill two
            // 16-bit registers, here 31 and 32.
            ModbusWriteFlag = 1;
            ModbusWriteStart = 31;
            ModbusWriteLength = 2;

            // Reached only when the parse above succeeded, so a bad entry leaves the box editable.
            TBMeterSpan.IsReadOnly = true;
            BMeterSpanSet.IsEnabled = false;
            BMeterEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();


        }

        //Meter Size
        private void BMeterSizeEdit_Click(object sender, RoutedEventArgs e)
        {
            TBMeterSize.IsReadOnly = false;

            BMeterSizeEdit.IsEnabled = false;
            BMeterSizeSet.IsEnabled = true;
            ModbusStatus = 0;

            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true; // Mark the event as handled   

            TBMeterSize.Focus();
            TBMeterSize.SelectAll();
        }

        private void BMeterSizeSet_Click(object sender, RoutedEventArgs e)
        {
            // Convert the float to a byte array to write to the modbus register
            if (!float.TryParse(TBMeterSize.Text, out float floatValue)) return;
            byte[] floatBytes = BitConverter.GetBytes(floatValue);
            // Assuming values are written as signed shorts, assign the float bytes in the correct order

            WriteValues[0] = floatBytes[3]; // Last byte first
            WriteValues[1] = floatBytes[2];
            WriteValues[2] = floatBytes[1];
            WriteValues[3] = floatBytes[0]; // First byte last

            ModbusWriteFlag = 1;
            // Size takes registers 24 and 25.
            ModbusWriteStart = 24;
            ModbusWriteLength = 2;

            TBMeterSize.IsReadOnly = true;
            BMeterSizeSet.IsEnabled = false;
            BMeterSizeEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        //Sensor Factor
        private void BSensorFactorEdit_Click(object sender, RoutedEventArgs e)
        {
            TBSensorFactor.IsReadOnly = false;

            BSensorFactorEdit.IsEnabled = false;
            BSensorFactorSet.IsEnabled = true;
            ModbusStatus = 0;

            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true; // Mark the event as handled   

            TBSensorFactor.Focus();
            TBSensorFactor.SelectAll();
        }

        private void BSensorFactorSet_Click(object sender, RoutedEventArgs e)
        {
            // Convert the float to a byte array to write to the modbus register
            if (!float.TryParse(TBSensorFactor.Text, out float floatValue)) return;
            byte[] floatBytes = BitConverter.GetBytes(floatValue);
            // Assuming values are written as signed shorts, assign the float bytes in the correct order

            WriteValues[0] = floatBytes[3]; // Last byte first
            WriteValues[1] = floatBytes[2];
            WriteValues[2] = floatBytes[1];
            WriteValues[3] = floatBytes[0]; // First byte last

            ModbusWriteFlag = 1;
            // Sensor factor takes registers 52 and 53.
            ModbusWriteStart = 52;
            ModbusWriteLength = 2;

            TBSensorFactor.IsReadOnly = true;
            BSensorFactorSet.IsEnabled = false;
            BSensorFactorEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        //Transducer Factor
        private void BTransducerFactorEdit_Click(object sender, RoutedEventArgs e)
        {
            TBTransducerFactor.IsReadOnly = false;

            BTransducerFactorEdit.IsEnabled = false;
            BTransducerFactorSet.IsEnabled = true;
            ModbusStatus = 0;

            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true; // Mark the event as handled   

            TBTransducerFactor.Focus();
            TBTransducerFactor.SelectAll();

        }

        private void BTransducerFactorSet_Click(object sender, RoutedEventArgs e)
        {
            // Convert the float to a byte array to write to the modbus register
            if (!float.TryParse(TBTransducerFactor.Text, out float floatValue)) return;
            byte[] floatBytes = BitConverter.GetBytes(floatValue);
            // Assuming values are written as signed shorts, assign the float bytes in the correct order
            WriteValues[0] = floatBytes[3]; // Last byte first
            WriteValues[1] = floatBytes[2];
            WriteValues[2] = floatBytes[1];
            WriteValues[3] = floatBytes[0]; // First byte last

            ModbusWriteFlag = 1;
            // Transducer factor takes registers 90 and 91.
            ModbusWriteStart = 90;
            ModbusWriteLength = 2;

            TBTransducerFactor.IsReadOnly = true;
            BTransducerFactorSet.IsEnabled = false;
            BTransducerFactorEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();

        }

        //User Factor
        private void BUserFactorEdit_Click(object sender, RoutedEventArgs e)
        {
            TBUserFactor.IsReadOnly = false;

            BUserFactorEdit.IsEnabled = false;
            BUserFactorSet.IsEnabled = true;
            ModbusStatus = 0;

            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true; // Mark the event as handled   
            TBUserFactor.Focus();
            TBUserFactor.SelectAll();
        }

        private void BUserFactorSet_Click(object sender, RoutedEventArgs e)
        {
            // Convert the float to a byte array to write to the modbus register

            if (!float.TryParse(TBUserFactor.Text, out float floatValue)) return;
            byte[] floatBytes = BitConverter.GetBytes(floatValue);
            // Assuming values are written as signed shorts, assign the float bytes in the correct order
            WriteValues[0] = floatBytes[3]; // Last byte first
            WriteValues[1] = floatBytes[2];
            WriteValues[2] = floatBytes[1];
            WriteValues[3] = floatBytes[0]; // First byte last

            ModbusWriteFlag = 1;
            // User factor takes registers 54 and 55.
            ModbusWriteStart = 54;
            ModbusWriteLength = 2;
            TBUserFactor.IsReadOnly = true;
            BUserFactorSet.IsEnabled = false;
            BUserFactorEdit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        //Sensor Zero
        private void BSensorZeroEdit_Click(object sender, RoutedEventArgs e)
        {
            TBSensorZero.IsReadOnly = false;

            BSensorZeroEdit.IsEnabled = false;
            BSensorZeroSet.IsEnabled = true;
            ModbusStatus = 0;

            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true; // Mark the event as handled   
            TBSensorZero.Focus();
            TBSensorZero.SelectAll();
        }

        private void BSensorZeroSet_Click(object sender, RoutedEventArgs e)
        {
            // Convert the float to a byte array to write to the modbus register

            if (!float.TryParse(TBSensorZero.Text, out float floatValue)) return;
            byte[] floatBytes = BitConverter.GetBytes(floatValue);
            // Assuming values are written as signed shorts, assign the float bytes in the correct order
            WriteValues[0] = floatBytes[3]; // Last byte first
            WriteValues[1] = floatBytes[2];
            WriteValues[2] = floatBytes[1];
            WriteValues[3] = floatBytes[0]; // First byte last

            ModbusWriteFlag = 1;
            // Sensor zero takes registers 34 and 35.
            ModbusWriteStart = 34;
            ModbusWriteLength = 2;
            TBSensorZero.IsReadOnly = true;
            BSensorZeroSet.IsEnabled = false;
            BSensorZeroEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        //Zero Cutoff
        private void BZeroCutoffEdit_Click(object sender, RoutedEventArgs e)
        {
            TBZeroCut_off.IsReadOnly = false;

            BZeroCutoffEdit.IsEnabled = false;
            BZeroCutoffSet.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";

            e.Handled = true; // Mark the event as handled   
            TBZeroCut_off.Focus();
            TBZeroCut_off.SelectAll();
        }

        private void BZeroCutoffSet_Click(object sender, RoutedEventArgs e)
        {
            // Convert the float to a byte array to write to the modbus register

            if (!float.TryParse(TBZeroCut_off.Text, out float floatValue)) return;
            byte[] floatBytes = BitConverter.GetBytes(floatValue);
            // Assuming values are written as signed shorts, assign the float bytes in the correct order
            WriteValues[0] = floatBytes[3]; // Last byte first
            WriteValues[1] = floatBytes[2];
            WriteValues[2] = floatBytes[1];
            WriteValues[3] = floatBytes[0]; // First byte last

            ModbusWriteFlag = 1;
            // Zero cutoff takes registers 36 and 37.
            ModbusWriteStart = 36;
            ModbusWriteLength = 2;

            TBZeroCut_off.IsReadOnly = true;
            BZeroCutoffSet.IsEnabled = false;
            BZeroCutoffEdit.IsEnabled = true;
            ModbusStatus = 1;
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        //Damping
        private void BDampingEdit_Click(object sender, RoutedEventArgs e)
        {
            TBDamping.IsReadOnly = false;

            BDampingEdit.IsEnabled = false;
            BDampingSet.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true; // Mark the event as handled   

            TBDamping.Focus();
            TBDamping.SelectAll();
        }

        private void BDampingSet_Click(object sender, RoutedEventArgs e)
        {

            // Damping is one 16-bit register, so the value must fit a short. Text outside -32768
            // to 32767, or non-numeric text, does not parse and nothing is queued.
            if (!short.TryParse(TBDamping.Text, out short floatValue)) return;
            byte[] floatBytes = BitConverter.GetBytes(floatValue);
            // The two bytes are swapped to send the high byte first, so 10 goes out as 00 0A.
            WriteValues[0] = floatBytes[1]; // Last byte first
            WriteValues[1] = floatBytes[0]; // First byte last

            ModbusWriteFlag = 1;
            ModbusWriteStart = 38;
            // A single register, 38.
            ModbusWriteLength = 1;

            TBDamping.IsReadOnly = true;
            BDampingSet.IsEnabled = false;
            BDampingEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        //Empty Pipe
        private void BEmptyPipeEdit_Click(object sender, RoutedEventArgs e)
        {
            // IsReadOnly does not stop a non-editable ComboBox from changing its selection. The
            // IsEnabled toggle below is what locks and unlocks the choice.
            CBEmptyPipeSwitch.IsReadOnly = false;

            BEmptyPipeEdit.IsEnabled = false;
            BEmptyPipeSet.IsEnabled = true;
            CBEmptyPipeSwitch.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";

        }

        private void BEmptyPipeSet_Click(object sender, RoutedEventArgs e)
        {
            WriteValues[0] = 0; // Last byte first
            // With nothing selected, SelectedIndex is -1 and that value is written as is.
            // Otherwise the index is the low byte under a zero high byte, so index 3 is sent as 00
            // 03.
            WriteValues[1] = (short)CBEmptyPipeSwitch.SelectedIndex;
            // Selections from a list are queued with flag 2, while typed values use flag 1.
            ModbusWriteFlag = 2;
            // A single register, 101.
            ModbusWriteStart = 101;
            ModbusWriteLength = 1;

            // Disabling the list again is what stops further changes once the selection is queued.
            CBEmptyPipeSwitch.IsEnabled = false;
            CBEmptyPipeSwitch.IsReadOnly = true;
            BEmptyPipeSet.IsEnabled = false;
            BEmptyPipeEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }


        //EPD Threshold
        private void BEPDThreEdit_Click(object sender, RoutedEventArgs e)
        {
            TBEPDThreshold.IsReadOnly = false;

            BEPDThreEdit.IsEnabled = false;
            BEPDThreSet.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";

            e.Handled = true; // Mark the event as handled   

            TBEPDThreshold.Focus();
            TBEPDThreshold.SelectAll();
        }

        private void BEPDThreSet_Click(object sender, RoutedEventArgs e)
        {
            // Convert the float to a byte array to write to the modbus register
            if (!float.TryParse(TBEPDThreshold.Text, out float floatValue)) return;
            byte[] floatBytes = BitConverter.GetBytes(floatValue);
            // Assuming values are written as signed shorts, assign the float bytes in the correct order
            WriteValues[0] = floatBytes[3]; // Last byte first
            WriteValues[1] = floatBytes[2];
            WriteValues[2] = floatBytes[1];
            WriteValues[3] = floatBytes[0]; // First byte last

            ModbusWriteFlag = 1;
            // EPD threshold takes registers 50 and 51.
            ModbusWriteStart = 50;
            ModbusWriteLength = 2;

            TBEPDThreshold.IsReadOnly = true;
            BEPDThreSet.IsEnabled = false;
            BEPDThreEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }


        //Flow Rate Units
        private void BFlowRateUnitsEdit_Click(object sender, RoutedEventArgs e)
        {
            CBFlowRateUnits.IsReadOnly = false;

            BFlowRateUnitsEdit.IsEnabled = false;
            BFlowRateUnitsSet.IsEnabled = true;
            CBFlowRateUnits.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";


        }

        private void BFlowRateUnitsSet_Click(object sender, RoutedEventArgs e)
        {
            WriteValues[0] = 0; // Last byte first
            WriteValues[1] = (short)CBFlowRateUnits.SelectedIndex;
            ModbusWriteFlag = 2;
            // A single register, 30.
            ModbusWriteStart = 30;
            ModbusWriteLength = 1;

            CBFlowRateUnits.IsEnabled = false;
            CBFlowRateUnits.IsReadOnly = true;
            BFlowRateUnitsSet.IsEnabled = false;
            BFlowRateUnitsEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }


        //Flow Direction
        private void BFlowDirectionEdit_Click(object sender, RoutedEventArgs e)
        {
            CBFlowDirection.IsReadOnly = false;

            BFlowDirectionEdit.IsEnabled = false;
            BFlowDirectionSet.IsEnabled = true;
            CBFlowDirection.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";


        }

        private void BFlowDirectionSet_Click(object sender, RoutedEventArgs e)
        {
            WriteValues[0] = 0; // Last byte first
            WriteValues[1] = (short)CBFlowDirection.SelectedIndex;

            ModbusWriteFlag = 2;
            // A single register, 33.
            ModbusWriteStart = 33;
            ModbusWriteLength = 1;

            CBFlowDirection.IsEnabled = false;
            CBFlowDirection.IsReadOnly = true;
            BFlowDirectionSet.IsEnabled = false;
            BFlowDirectionEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }


        //Reverse Flow Enable
        private void BReverseFlowEnableEdit_Click(object sender, RoutedEventArgs e)
        {
            CBReverseFlowEnable.IsReadOnly = false;

            BReverseFlowEnableEdit.IsEnabled = false;
            BReverseFlowEnableSet.IsEnabled = true;
            CBReverseFlowEnable.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";


        }

        private void BReverseFlowEnableSet_Click(object sender, RoutedEventArgs e)
        {
            WriteValues[0] = 0; // Last byte first
            WriteValues[1] = (short)CBReverseFlowEnable.SelectedIndex;
            ModbusWriteFlag = 2;
            // A single register, 40.
            ModbusWriteStart = 40;
            ModbusWriteLength = 1;

            CBReverseFlowEnable.IsEnabled = false;
            CBReverseFlowEnable.IsReadOnly = true;
            BReverseFlowEnableSet.IsEnabled = false;
            BReverseFlowEnableEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        //Measure Interval
        private void BMeasureIntervalEdit_Click(object sender, RoutedEventArgs e)
        {
            TBMeasureInterval.IsReadOnly = false;
            BMeasureIntervalEdit.IsEnabled = false;
            BMeasureIntervalSet.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true; // Mark the event as handled   

            TBMeasureInterval.Focus();
            TBMeasureInterval.SelectAll();
        }

        private void BMeasureIntervalSet_Click(object sender, RoutedEventArgs e)
        {
            // As with damping, the value must fit a short or nothing is queued.
            if (!short.TryParse(TBMeasureInterval.Text, out short floatValue)) return;
            byte[] floatBytes = BitConverter.GetBytes(floatValue);
            WriteValues[0] = floatBytes[1]; // Last byte first
            WriteValues[1] = floatBytes[0]; // First byte last
            ModbusWriteFlag = 1;
            ModbusWriteStart = 87;
            // A single register, 87.
            ModbusWriteLength = 1;

            TBMeasureInterval.IsReadOnly = true;
            BMeasureIntervalSet.IsEnabled = false;
            BMeasureIntervalEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        //Flow Totalizer Unit
        private void BFlowTotalizerUnitEdit_Click(object sender, RoutedEventArgs e)
        {
            CBFlowTotalizerUnit.IsReadOnly = false;

            BFlowTotalizerUnitEdit.IsEnabled = false;
            BFlowTotalizerUnitSet.IsEnabled = true;
            CBFlowTotalizerUnit.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";

        }

        private void BFlowTotalizerUnitSet_Click(object sender, RoutedEventArgs e)
        {
            WriteValues[0] = 0; // Last byte first
            WriteValues[1] = (short)CBFlowTotalizerUnit.SelectedIndex;

            ModbusWriteFlag = 2;
            // A single register, 39.
            ModbusWriteStart = 39;
            ModbusWriteLength = 1;

            CBFlowTotalizerUnit.IsEnabled = false;
            CBFlowTotalizerUnit.IsReadOnly = true;
            BFlowTotalizerUnitSet.IsEnabled = false;
            BFlowTotalizerUnitEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }


        //Forward Flow
        private void BForwardFlowTotalizerEdit_Click(object sender, RoutedEventArgs e)
        {
            TBForwardFlowTotalizer.IsReadOnly = false;

            BForwardFlowTotalizerEdit.IsEnabled = false;
            BForwardFlowTotalizerSet.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true; // Mark the event as handled   
            TBForwardFlowTotalizer.Focus();
            TBForwardFlowTotalizer.SelectAll();

        }

        private void BForwardFlowTotalizerSet_Click(object sender, RoutedEventArgs e)
        {


            // Text that is not a whole number in the Int32 range fails the parse. The message is
            // shown, no flag is raised, and the box still drops back to read mode below, so the
            // entry is discarded.
            if (int.TryParse(TBForwardFlowTotalizer.Text, out int floatValue))
            {


                // The Int32 goes out as two registers, high byte first. 100000 is 0x000186A0 and
                // is sent as 00 01 86 A0.
                byte[] floatBytes = BitConverter.GetBytes(floatValue);

                WriteValues[0] = floatBytes[3]; // Last byte first
                WriteValues[1] = floatBytes[2];
                WriteValues[2] = floatBytes[1];
                WriteValues[3] = floatBytes[0]; // First byte last

                ModbusWriteFlag = 1;
                // Forward totalizer takes registers 83 and 84.
                ModbusWriteStart = 83;
                ModbusWriteLength = 2;
            }
            else
            {
                MessageBox.Show("Invalid input. Please enter a valid value.", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            // These lines run whether or not the parse succeeded.
            TBForwardFlowTotalizer.IsReadOnly = true;
            BForwardFlowTotalizerSet.IsEnabled = false;
            BForwardFlowTotalizerEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        //Reverse Flow
        private void BReverseFlowTotalizerEdit_Click(object sender, RoutedEventArgs e)
        {
            TBReverseFlowTotalizer.IsReadOnly = false;

            BReverseFlowTotalizerEdit.IsEnabled = false;
            BReverseFlowTotalizerSet.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true; // Mark the event as handled   
            TBReverseFlowTotalizer.Focus();
            TBReverseFlowTotalizer.SelectAll();

        }

        private void BReverseFlowTotalizerSet_Click(object sender, RoutedEventArgs e)
        {


            if (int.TryParse(TBReverseFlowTotalizer.Text, out int floatValue))
            {


                byte[] floatBytes = BitConverter.GetBytes(floatValue);

                WriteValues[0] = floatBytes[3]; // Last byte first
                WriteValues[1] = floatBytes[2];
                WriteValues[2] = floatBytes[1];
                WriteValues[3] = floatBytes[0]; // First byte last

                ModbusWriteFlag = 1;
                // Reverse totalizer takes registers 85 and 86.
                ModbusWriteStart = 85;
                ModbusWriteLength = 2;
            }
            else
            {
                MessageBox.Show("Invalid input. Please enter a valid value.", "Invalid Input", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            TBReverseFlowTotalizer.IsReadOnly = true;
            BReverseFlowTotalizerSet.IsEnabled = false;
            BReverseFlowTotalizerEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        //Digital Output Type
        private void BDigitalOutputTypeEdit_Click(object sender, RoutedEventArgs e)
        {
            CBDigitalOutputType.IsReadOnly = false;

            BDigitalOutputTypeEdit.IsEnabled = false;
            BDigitalOutputTypeSet.IsEnabled = true;
            CBDigitalOutputType.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";


        }

        private void BDigitalOutputTypeSet_Click(object sender, RoutedEventArgs e)
        {
            WriteValues[0] = 0; // Last byte first
            WriteValues[1] = (short)CBDigitalOutputType.SelectedIndex;

            ModbusWriteFlag = 2;
            // A single register, 41.
            ModbusWriteStart = 41;
            ModbusWriteLength = 1;

            CBDigitalOutputType.IsEnabled = false;
            CBDigitalOutputType.IsReadOnly = true;
            BDigitalOutputTypeSet.IsEnabled = false;
            BDigitalOutputTypeEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        //Output Pulse D1
        private void BOutputPulseD1_Click(object sender, RoutedEventArgs e)
        {
            TBOutputPulseD1.IsReadOnly = false;

            BOutputPulseD1Edit.IsEnabled = false;
            BOutputPulseD1Set.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true; // Mark the event as handled   
            TBOutputPulseD1.Focus();
            TBOutputPulseD1.SelectAll();

        }

        private void BOutputPulseD1Set_Click(object sender, RoutedEventArgs e)
        {
            // Convert the float to a byte array to write to the modbus register
            if (!float.TryParse(TBOutputPulseD1.Text, out float floatValue)) return;
            byte[] floatBytes = BitConverter.GetBytes(floatValue);
            // Assuming values are written as signed shorts, assign the float bytes in the correct order
            WriteValues[0] = floatBytes[3]; // Last byte first
            WriteValues[1] = floatBytes[2];
            WriteValues[2] = floatBytes[1];
            WriteValues[3] = floatBytes[0]; // First byte last

            ModbusWriteFlag = 1;
            // Output pulse takes registers 42 and 43.
            ModbusWriteStart = 42;
            ModbusWriteLength = 2;

            TBOutputPulseD1.IsReadOnly = true;
            BOutputPulseD1Set.IsEnabled = false;
            BOutputPulseD1Edit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        //Freq OP Span
        private void BFreqOPSpanEdit_Click(object sender, RoutedEventArgs e)
        {
            TBFreqOPSpan.IsReadOnly = false;

            BFreqOPSpanEdit.IsEnabled = false;
            BFreqOPSpanSet.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true; // Mark the event as handled   
            TBFreqOPSpan.Focus();
            TBFreqOPSpan.SelectAll();

        }

        private void BFreqOPSpanSet_Click(object sender, RoutedEventArgs e)
        {
            // Convert the float to a byte array to write to the modbus register
            if (!float.TryParse(TBFreqOPSpan.Text, out float floatValue)) return;
            byte[] floatBytes = BitConverter.GetBytes(floatValue);
            // Assuming values are written as signed shorts, assign the float bytes in the correct order
            WriteValues[0] = floatBytes[3]; // Last byte first
            WriteValues[1] = floatBytes[2];
            WriteValues[2] = floatBytes[1];
            WriteValues[3] = floatBytes[0]; // First byte last

            ModbusWriteFlag = 1;
            // Frequency span takes registers 46 and 47.
            ModbusWriteStart = 46;
            ModbusWriteLength = 2;

            TBFreqOPSpan.IsReadOnly = true;
            BFreqOPSpanSet.IsEnabled = false;
            BFreqOPSpanEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        //Pulse Width
        private void BPulseWidthEdit_Click(object sender, RoutedEventArgs e)
        {
            TBPulseWidth.IsReadOnly = false;

            BPulseWidthEdit.IsEnabled = false;
            BPulseWidthSet.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true; // Mark the event as handled   
            TBPulseWidth.Focus();
            TBPulseWidth.SelectAll();

        }

        private void BPulseWidthSet_Click(object sender, RoutedEventArgs e)
        {
            // The value must fit the Int32 range even though it is held in a long. BitConverter.GetBytes(long) returns eight bytes, and only the low four are
            // sent, high byte first. So 1000 goes out as 00 00 03 E8.
            if (!int.TryParse(TBPulseWidth.Text, out int intValue)) return;
            long floatValue = intValue;
            byte[] floatBytes = BitConverter.GetBytes(floatValue);
            WriteValues[0] = floatBytes[3]; // Last byte first
            WriteValues[1] = floatBytes[2];
            WriteValues[2] = floatBytes[1];
            WriteValues[3] = floatBytes[0]; // First byte last

            ModbusWriteFlag = 1;
            // Pulse width takes registers 44 and 45.
            ModbusWriteStart = 44;
            ModbusWriteLength = 2;

            TBPulseWidth.IsReadOnly = true;
            BPulseWidthSet.IsEnabled = false;
            BPulseWidthEdit.IsEnabled = true;
            ModbusStatus = 1;

            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }

        private void BDutyCycleEdit_Click(object sender, RoutedEventArgs e)
        {
            TBDutyCycle.IsReadOnly = false;

            BDutyCycleEdit.IsEnabled = false;
            BDutyCycleSet.IsEnabled = true;
            ModbusStatus = 0;
            BPropertyMode.BorderBrush = Brushes.IndianRed;
            BPropertyMode.Foreground = Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            e.Handled = true; // Mark the event as handled   

            TBDutyCycle.Focus();
            TBDutyCycle.SelectAll();
        }
    }
}
