/*
 * Styles the main window's six section buttons and runs the Edit-then-Set workflow for the
 * property panel and two serial-number fields. Selecting a tab restyles all six section buttons
 * and leaves only the matching highlight rectangle visible. UserProfileLoaded applies the same
 * scheme for the user profile section. For each serial field, Edit unlocks the text box, clears
 * ModbusStatus and turns the mode indicator red with "SET MODE". Set stages the typed text as six
 * ASCII bytes in WriteValues, fills ModbusWriteFlag, ModbusWriteStart and ModbusWriteLength, sets
 * ModbusStatus back to 0x01, and calls BackToReadMode to lock the property controls.
 */
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MeldaTia
{
    public partial class Window1 : Window
    {
		/// <summary>
		/// Puts the section buttons into the user-profile state. BUserProfile gets the active look:
		/// ExtraBlack, size 16, white text on 18,35,56. The other five get the inactive look: Bold,
		/// size 13, 225,229,232 text on 7,20,32. TabControl1_SelectionChanged has no branch for a
		/// user profile tab, so in this file only this method produces that state.
		/// </summary>
		private void UserProfileLoaded()
        {
            //Login mode
            this.BUserProfile.FontWeight = FontWeights.ExtraBlack;
            this.BUserProfile.FontSize = 16;
            this.BUserProfile.Foreground = Brushes.White;
            // The active background here, 18,35,56, is the same one the Communication Setup branch
            // uses; the other active tabs use 7,29,47.
            this.BUserProfile.Background = new SolidColorBrush(Color.FromArgb(255, 18, 35, 56));
            // All five remaining buttons are reset explicitly, so the result does not depend on
            // which section was styled before.
            this.BFiltering.FontWeight = FontWeights.Bold;
            this.BFiltering.FontSize = 13;
            this.BFiltering.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
            this.BFiltering.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
            this.BDataLogging.FontWeight = FontWeights.Bold;
            this.BDataLogging.FontSize = 13;
            this.BDataLogging.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
            this.BDataLogging.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
            this.BPropertyEditor.FontWeight = FontWeights.Bold;
            this.BPropertyEditor.FontSize = 13;
            this.BPropertyEditor.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
            this.BPropertyEditor.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
            this.BMeasurements.FontWeight = FontWeights.Bold;
            this.BMeasurements.FontSize = 13;
            this.BMeasurements.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
            this.BMeasurements.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
            this.BCommunicationSetup.FontWeight = FontWeights.Bold;
            this.BCommunicationSetup.FontSize = 13;
            this.BCommunicationSetup.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
            this.BCommunicationSetup.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
            // Exactly one highlight rectangle stays visible. Hidden, unlike Collapsed, keeps each
            // hidden rectangle's layout space reserved, so switching sections does not shift the
            // layout.
            this.RectUserProfile.Visibility = Visibility.Visible;
            this.RectCommunicationSetup.Visibility = Visibility.Hidden;
            this.RectMeasurements.Visibility = Visibility.Hidden;
            this.RectPropertyEditor.Visibility = Visibility.Hidden;
            this.RectDataLogging.Visibility = Visibility.Hidden;
            this.RectFiltering.Visibility = Visibility.Hidden;
		}
		/// <summary>
		/// Restyles the section buttons to match TabControl1.SelectedItem. The five if statements
		/// are independent reference comparisons against the tab items, and at most one can match.
		/// If the selection is none of them, including null, nothing changes and the previous
		/// styling stays. The tests read TabControl1 rather than e, so running the handler again
		/// for the same selection just reapplies the same state.
		/// </summary>
		private void TabControl1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Filtering branch: BFiltering gets the active look on 7,29,47, every other button
            // gets the inactive look, and RectFiltering is the only visible rectangle.
            if (TabControl1.SelectedItem == TabItemFiltering)
            {
                //Filtering tab button GUI update
                this.BFiltering.FontWeight = FontWeights.ExtraBlack;
                this.BFiltering.FontSize = 16;
                this.BFiltering.Foreground = Brushes.White;
                this.BFiltering.Background = new SolidColorBrush(Color.FromArgb(255, 7, 29, 47));
                // Every branch resets the other five buttons one by one. Adding a section means
                // adding its reset to each branch and to UserProfileLoaded, or its button keeps a
                // stale active look.
                this.BDataLogging.FontWeight = FontWeights.Bold;
                this.BDataLogging.FontSize = 13;
                this.BDataLogging.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BDataLogging.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BPropertyEditor.FontWeight = FontWeights.Bold;
                this.BPropertyEditor.FontSize = 13;
                this.BPropertyEditor.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BPropertyEditor.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BMeasurements.FontWeight = FontWeights.Bold;
                this.BMeasurements.FontSize = 13;
                this.BMeasurements.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BMeasurements.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BCommunicationSetup.FontWeight = FontWeights.Bold;
                this.BCommunicationSetup.FontSize = 13;
                this.BCommunicationSetup.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BCommunicationSetup.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BUserProfile.FontWeight = FontWeights.Bold;
                this.BUserProfile.FontSize = 13;
                this.BUserProfile.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BUserProfile.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));

                // Visibility is written for all six rectangles, not only the chosen one, so no
                // highlight from the previous tab survives the switch.
                this.RectUserProfile.Visibility = Visibility.Hidden;
                this.RectCommunicationSetup.Visibility = Visibility.Hidden;
                this.RectMeasurements.Visibility = Visibility.Hidden;
                this.RectPropertyEditor.Visibility = Visibility.Hidden;
                this.RectDataLogging.Visibility = Visibility.Hidden;
                this.RectFiltering.Visibility = Visibility.Visible;
            }
            // Same pattern for the data logger tab item; its button and rectangle are named
            // BDataLogging and RectDataLogging.
            if (TabControl1.SelectedItem == TabItemDataLogger)
            {
                //Datalogging tab button GUI update
                this.BDataLogging.FontWeight = FontWeights.ExtraBlack;
                this.BDataLogging.FontSize = 16;
                this.BDataLogging.Foreground = Brushes.White;
                this.BDataLogging.Background = new SolidColorBrush(Color.FromArgb(255, 7, 29, 47));
                this.BFiltering.FontWeight = FontWeights.Bold;
                this.BFiltering.FontSize = 13;
                this.BFiltering.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BFiltering.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BPropertyEditor.FontWeight = FontWeights.Bold;
                this.BPropertyEditor.FontSize = 13;
                this.BPropertyEditor.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BPropertyEditor.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BMeasurements.FontWeight = FontWeights.Bold;
                this.BMeasurements.FontSize = 13;
                this.BMeasurements.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BMeasurements.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BCommunicationSetup.FontWeight = FontWeights.Bold;
                this.BCommunicationSetup.FontSize = 13;
                this.BCommunicationSetup.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BCommunicationSetup.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BUserProfile.FontWeight = FontWeights.Bold;
                this.BUserProfile.FontSize = 13;
                this.BUserProfile.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BUserProfile.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));

                //Datalogging mode
                this.RectUserProfile.Visibility = Visibility.Hidden;
                this.RectCommunicationSetup.Visibility = Visibility.Hidden;
                this.RectMeasurements.Visibility = Visibility.Hidden;
                this.RectPropertyEditor.Visibility = Visibility.Hidden;
                this.RectDataLogging.Visibility = Visibility.Visible;
                this.RectFiltering.Visibility = Visibility.Hidden;
            }
            // Property editor branch: same inactive reset for the other five buttons, with
            // RectPropertyEditor left visible.
            if (TabControl1.SelectedItem == TabItemPropertyEditor)
            {
                //Property Editor tab button GUI update
                this.BPropertyEditor.FontWeight = FontWeights.ExtraBlack;
                this.BPropertyEditor.FontSize = 16;
                this.BPropertyEditor.Foreground = Brushes.White;
                this.BPropertyEditor.Background = new SolidColorBrush(Color.FromArgb(255, 7, 29, 47));
                this.BFiltering.FontWeight = FontWeights.Bold;
                this.BFiltering.FontSize = 13;
                this.BFiltering.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BFiltering.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BDataLogging.FontWeight = FontWeights.Bold;
                this.BDataLogging.FontSize = 13;
                this.BDataLogging.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BDataLogging.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BMeasurements.FontWeight = FontWeights.Bold;
                this.BMeasurements.FontSize = 13;
                this.BMeasurements.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BMeasurements.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BCommunicationSetup.FontWeight = FontWeights.Bold;
                this.BCommunicationSetup.FontSize = 13;
                this.BCommunicationSetup.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BCommunicationSetup.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BUserProfile.FontWeight = FontWeights.Bold;
                this.BUserProfile.FontSize = 13;
                this.BUserProfile.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BUserProfile.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));

                //Property Editor mode
                this.RectUserProfile.Visibility = Visibility.Hidden;
                this.RectCommunicationSetup.Visibility = Visibility.Hidden;
                this.RectMeasurements.Visibility = Visibility.Hidden;
                this.RectPropertyEditor.Visibility = Visibility.Visible;
                this.RectDataLogging.Visibility = Visibility.Hidden;
                this.RectFiltering.Visibility = Visibility.Hidden;
            }
            // Measurements branch. Here the visible rectangle is set before the others are hidden,
            // but all six are set before the handler returns, so the order has no visible effect.
            if (TabControl1.SelectedItem == TabItemMeasurements)
            {
                //Measurements tab button GUI update
                this.BMeasurements.FontWeight = FontWeights.ExtraBlack;
                this.BMeasurements.FontSize = 16;
                this.BMeasurements.Foreground = Brushes.White;
                this.BMeasurements.Background = new SolidColorBrush(Color.FromArgb(255, 7, 29, 47));
                this.BFiltering.FontWeight = FontWeights.Bold;
                this.BFiltering.FontSize = 13;
                this.BFiltering.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BFiltering.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BDataLogging.FontWeight = FontWeights.Bold;
                this.BDataLogging.FontSize = 13;
                this.BDataLogging.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BDataLogging.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BPropertyEditor.FontWeight = FontWeights.Bold;
                this.BPropertyEditor.FontSize = 13;
                this.BPropertyEditor.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BPropertyEditor.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BCommunicationSetup.FontWeight = FontWeights.Bold;
                this.BCommunicationSetup.FontSize = 13;
                this.BCommunicationSetup.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BCommunicationSetup.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BUserProfile.FontWeight = FontWeights.Bold;
                this.BUserProfile.FontSize = 13;
                this.BUserProfile.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BUserProfile.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));

                //Measurements mode
                this.RectMeasurements.Visibility = Visibility.Visible;
                this.RectUserProfile.Visibility = Visibility.Hidden;
                this.RectCommunicationSetup.Visibility = Visibility.Hidden;
                this.RectPropertyEditor.Visibility = Visibility.Hidden;
                this.RectDataLogging.Visibility = Visibility.Hidden;
                this.RectFiltering.Visibility = Visibility.Hidden;
            }
            // Communication Setup branch. It uses the 18,35,56 active background shared with
            // UserProfileLoaded rather than the 7,29,47 of the other tabs.
            if (TabControl1.SelectedItem == TabItemCommunicationSetup)
            {
                //Communication Setup tab button GUI update
                this.BCommunicationSetup.FontWeight = FontWeights.ExtraBlack;
                this.BCommunicationSetup.FontSize = 16;
                this.BCommunicationSetup.Foreground = Brushes.White;
                this.BCommunicationSetup.Background = new SolidColorBrush(Color.FromArgb(255, 18, 35, 56));
                this.BFiltering.FontWeight = FontWeights.Bold;
                this.BFiltering.FontSize = 13;
                this.BFiltering.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BFiltering.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BDataLogging.FontWeight = FontWeights.Bold;
                this.BDataLogging.FontSize = 13;
                this.BDataLogging.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BDataLogging.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BPropertyEditor.FontWeight = FontWeights.Bold;
                this.BPropertyEditor.FontSize = 13;
                this.BPropertyEditor.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BPropertyEditor.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BMeasurements.FontWeight = FontWeights.Bold;
                this.BMeasurements.FontSize = 13;
                this.BMeasurements.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BMeasurements.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));
                this.BUserProfile.FontWeight = FontWeights.Bold;
                this.BUserProfile.FontSize = 13;
                this.BUserProfile.Foreground = new SolidColorBrush(Color.FromArgb(255, 225, 229, 232));
                this.BUserProfile.Background = new SolidColorBrush(Color.FromArgb(255, 7, 20, 32));

                //Communication Setup mode
                this.RectCommunicationSetup.Visibility = Visibility.Visible;
                this.RectUserProfile.Visibility = Visibility.Hidden;
                this.RectMeasurements.Visibility = Visibility.Hidden;
                this.RectPropertyEditor.Visibility = Visibility.Hidden;
                this.RectDataLogging.Visibility = Visibility.Hidden;
                this.RectFiltering.Visibility = Visibility.Hidden;
            }
        }

        
        //---------------------------------------Admin tab settings-----------------------------------------------------
        private void BPropertyMode_Click(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Returns the property panel to its locked state. It disables the listed Set buttons,
        /// disables the combo boxes and makes them read-only, and re-enables the matching Edit
        /// buttons so a new edit can start. It recolours BPropertyMode green-yellow but leaves its
        /// Content alone, so callers set the "READ MODE" text themselves before calling. The serial
        /// text boxes and their Edit/Set buttons are not touched here; both serial Set handlers
        /// restore those before calling in.
        /// </summary>
        private void BackToReadMode()
        {
            //Back to read mode
            BMeterSpanSet.IsEnabled = false;
            BMeterSizeSet.IsEnabled = false;
            BSensorFactorSet.IsEnabled = false;
            BTransducerFactorSet.IsEnabled = false;
            BUserFactorSet.IsEnabled = false;
            BSensorZeroSet.IsEnabled = false;
            BZeroCutoffSet.IsEnabled = false;
            BDampingSet.IsEnabled = false;
            BEmptyPipeSet.IsEnabled = false;
            BEPDThreSet.IsEnabled = false;
            BFlowRateUnitsSet.IsEnabled = false;
            BFlowDirectionSet.IsEnabled = false;
            BReverseFlowEnableSet.IsEnabled = false;
            BMeasureIntervalSet.IsEnabled = false;
            BFlowTotalizerUnitSet.IsEnabled = false;
            BForwardFlowTotalizerSet.IsEnabled = false;
            BReverseFlowTotalizerSet.IsEnabled = false;
            BDigitalOutputTypeSet.IsEnabled = false;
            BOutputPulseD1Set.IsEnabled = false;
            BFreqOPSpanSet.IsEnabled = false;
            BPulseWidthSet.IsEnabled = false;
            BDutyCycleSet.IsEnabled = false;
            BLoraRegionSet.IsEnabled = false;
            BLoradevuiSet.IsEnabled = false;
            BLoraAppKeySet.IsEnabled = false;
            BLoraCommandSet.IsEnabled = false;
            BLoraIntervalSet.IsEnabled = false;
            BLinearFilterEnSet.IsEnabled = false;
            BLDisplayFilterEnSet.IsEnabled = false;
            BLDampingEnSet.IsEnabled = false;
            BLinearizationSWSet.IsEnabled = false;
            BK0Set.IsEnabled = false;
            BK1Set.IsEnabled = false;
            BK2Set.IsEnabled = false;
            BK3Set.IsEnabled = false;
            BK4Set.IsEnabled = false;
            BScope0Set.IsEnabled = false;
            BScope1Set.IsEnabled = false;
            BScope2Set.IsEnabled = false;
            BScope3Set.IsEnabled = false;
            BScope4Set.IsEnabled = false;
            CBEmptyPipeSwitch.IsEnabled = false;
            CBFlowRateUnits.IsEnabled = false;
            CBFlowDirection.IsEnabled = false;
            CBReverseFlowEnable.IsEnabled = false;
            CBFlowTotalizerUnit.IsEnabled = false;
            CBDigitalOutputType.IsEnabled = false;
            CBLoraRegion.IsEnabled = false;
            CBLoraCommand.IsEnabled = false;
            CBLinearFilterEn.IsEnabled = false;
            CBLDisplayFilterEn.IsEnabled = false;
            CBLDampingEn.IsEnabled = false;
            CBLinearizationSW.IsEnabled = false;
            // For a WPF ComboBox, IsReadOnly only restricts text entry when the box is editable.
            // The IsEnabled = false above is what blocks choosing a value.
            CBEmptyPipeSwitch.IsReadOnly = true;
            CBFlowRateUnits.IsReadOnly = true;
            CBFlowDirection.IsReadOnly = true;
            CBReverseFlowEnable.IsReadOnly = true;
            CBFlowTotalizerUnit.IsReadOnly = true;
            CBDigitalOutputType.IsReadOnly = true;
            CBLoraRegion.IsReadOnly = true;
            CBLoraCommand.IsReadOnly = true;
            CBLinearFilterEn.IsReadOnly = true;
            CBLDisplayFilterEn.IsReadOnly = true;
            CBLDampingEn.IsReadOnly = true;
            CBLinearizationSW.IsReadOnly = true;

            // After this block, every listed property ends with its Edit button enabled and its
            // Set button disabled.
            BMeterEdit.IsEnabled = true;
            BMeterSizeEdit.IsEnabled = true;
            BSensorFactorEdit.IsEnabled = true;
            BTransducerFactorEdit.IsEnabled = true;
            BUserFactorEdit.IsEnabled = true;
            BSensorZeroEdit.IsEnabled = true;
            BZeroCutoffEdit.IsEnabled = true;
            BDampingEdit.IsEnabled = true;
            BEmptyPipeEdit.IsEnabled = true;
            BEPDThreEdit.IsEnabled = true;
            BFlowRateUnitsEdit.IsEnabled = true;
            BFlowDirectionEdit.IsEnabled = true;
            BReverseFlowEnableEdit.IsEnabled = true;
            BMeasureIntervalEdit.IsEnabled = true;
            BFlowTotalizerUnitEdit.IsEnabled = true;
            BForwardFlowTotalizerEdit.IsEnabled = true;
            BReverseFlowTotalizerEdit.IsEnabled = true;
            BDigitalOutputTypeEdit.IsEnabled = true;
            BOutputPulseD1Edit.IsEnabled = true;
            BFreqOPSpanEdit.IsEnabled = true;
            BPulseWidthEdit.IsEnabled = true;
            BDutyCycleEdit.IsEnabled = true;
            BLoraRegionEdit.IsEnabled = true;
            BLoradevuiEdit.IsEnabled = true;
            BLoraAppKeyEdit.IsEnabled = true;
            BLoraCommandEdit.IsEnabled = true;
            BLoraIntervalEdit.IsEnabled = true;
            BLinearFilterEnEdit.IsEnabled = true;
            BLDisplayFilterEnEdit.IsEnabled = true;
            BLDampingEnEdit.IsEnabled = true;
            BLinearizationSWEdit.IsEnabled = true;
            BK0Edit.IsEnabled = true;
            BK1Edit.IsEnabled = true;
            BK2Edit.IsEnabled = true;
            BK3Edit.IsEnabled = true;
            BK4Edit.IsEnabled = true;
            BScope0Edit.IsEnabled = true;
            BScope1Edit.IsEnabled = true;
            BScope2Edit.IsEnabled = true;
            BScope3Edit.IsEnabled = true;
            BScope4Edit.IsEnabled = true;
            // Green-yellow marks read mode; both serial Edit handlers switch the same two brushes
            // to IndianRed for set mode.
            BPropertyMode.BorderBrush = System.Windows.Media.Brushes.GreenYellow;
            BPropertyMode.Foreground = System.Windows.Media.Brushes.GreenYellow;
        }

        /// <summary>
        /// First half of the sensor serial sequence. It unlocks TBAdminSensorSerial and swaps which
        /// of Edit and Set can be pressed, so the edit can only end through BSensorSerialSet_Click.
        /// </summary>
        private void BSensorSerialEdit_Click(object sender, RoutedEventArgs e)
        {
            TBAdminSensorSerial.IsReadOnly = false;
            BSensorSerialEdit.IsEnabled = false;
            BSensorSerialSet.IsEnabled = true;
            // ModbusStatus is cleared here and set back to 0x01 by the Set handler. Both serial
            // pairs use this one field.
            ModbusStatus = 0x00;
            // The indicator turns IndianRed; BackToReadMode later returns it to green-yellow.
            BPropertyMode.BorderBrush =  System.Windows.Media.Brushes.IndianRed;
            BPropertyMode.Foreground = System.Windows.Media.Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            // Marks the routed Click as handled, which stops it bubbling further up the element
            // tree.
            e.Handled = true;
            // Focus followed by SelectAll highlights the current serial, so the first keystroke
            // replaces it instead of appending to it.
            TBAdminSensorSerial.Focus();
            TBAdminSensorSerial.SelectAll();


        }

        /// <summary>
        /// Stages the typed sensor serial for a six-byte write and returns the panel to read mode.
        /// It runs in this order: pad the buffer, copy the text, describe the write, then relock
        /// the controls.
        /// </summary>
        private void BSensorSerialSet_Click(object sender, RoutedEventArgs e)
        {
            byte[] AsciiToByte;
            int j;

            // WriteValues[0..5] are first filled with the ASCII space byte. A serial shorter than
            // six characters is then space-padded rather than keeping bytes left from an earlier
            // write. Example: "AB12" ends as 'A','B','1','2',' ',' '.
            AsciiToByte = System.Text.Encoding.ASCII.GetBytes(" ");
            for (j = 0; j < 6; j++)
            {
                WriteValues[j] = AsciiToByte[0];
            }
            // The text is copied over the padding one byte per character, index for index; an
            // empty text box leaves all six spaces in place.
            AsciiToByte = System.Text.Encoding.ASCII.GetBytes(TBAdminSensorSerial.Text);
            for (j = 0; j < TBAdminSensorSerial.Text.Length; j++)
            {
                WriteValues[j] = AsciiToByte[j];
            }
            // The flag marks a pending write, with start 56 and length 6 matching the six staged
            // bytes. The transducer handler sets the same three fields but uses start 94.
            ModbusWriteFlag = 0x01;
            ModbusWriteStart = 56;
            ModbusWriteLength = 6;



            // These lines reverse BSensorSerialEdit_Click: the text box locks, Set is disabled,
            // Edit is re-enabled, and ModbusStatus returns to 0x01.
            TBAdminSensorSerial.IsReadOnly = true;
            BSensorSerialSet.IsEnabled = false;
            BSensorSerialEdit.IsEnabled = true;
            ModbusStatus = 0x01;

            // Content has to be set here because BackToReadMode only recolours BPropertyMode.
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }



        /// <summary>
        /// Same unlock sequence as BSensorSerialEdit_Click, applied to TBAdminTransducerSerial and
        /// its Edit/Set buttons.
        /// </summary>
        private void BTransducerSerialEdit_Click(object sender, RoutedEventArgs e)
        {
            TBAdminTransducerSerial.IsReadOnly = false;
            BTransducerSerialEdit.IsEnabled = false;
            BTransducerSerialSet.IsEnabled = true;
            // Clears the same ModbusStatus field the sensor serial edit clears; the transducer Set
            // handler sets it back to 0x01.
            ModbusStatus = 0x00;
            BPropertyMode.BorderBrush = System.Windows.Media.Brushes.IndianRed;
            BPropertyMode.Foreground = System.Windows.Media.Brushes.IndianRed;
            BPropertyMode.Content = "SET MODE";
            // Marks the routed Click as handled so it does not bubble further up the element tree.
            e.Handled = true;
            // Focus and SelectAll let the first keystroke overwrite the existing transducer
            // serial.
            TBAdminTransducerSerial.Focus();
            TBAdminTransducerSerial.SelectAll();

        }

        /// <summary>
        /// Mirror of BSensorSerialSet_Click for the transducer serial. It does the same six-byte
        /// space padding and copy into WriteValues, then sets the write start to 94 instead of 56.
        /// </summary>
        private void BTransducerSerialSet_Click(object sender, RoutedEventArgs e)
        {
            byte[] AsciiToByte;
            int j;

            //Maunal Input
            AsciiToByte = System.Text.Encoding.ASCII.GetBytes(" ");
            // Spaces fill WriteValues[0..5] first. For example, "T7" ends as 'T','7' followed by
            // four spaces once the copy below runs.
            for (j = 0; j < 6; j++)
            {
                WriteValues[j] = AsciiToByte[0];
            }
            // Each character of the text box overwrites the padding at the same index; an empty
            // box sends six spaces.
            AsciiToByte = System.Text.Encoding.ASCII.GetBytes(TBAdminTransducerSerial.Text);
            for (j = 0; j < TBAdminTransducerSerial.Text.Length; j++)
            {
                WriteValues[j] = AsciiToByte[j];
            }
            // The flag, start 94 and length 6 describe the pending write. These are the same
            // shared fields the sensor serial handler fills, so the last Set pressed determines
            // their values.
            ModbusWriteFlag = 0x01;
            ModbusWriteStart = 94;
            ModbusWriteLength = 6;


            // Relocks the transducer text box and swaps its Set and Edit buttons back, reversing
            // BTransducerSerialEdit_Click.
            TBAdminTransducerSerial.IsReadOnly = true;
            BTransducerSerialSet.IsEnabled = false;
            BTransducerSerialEdit.IsEnabled = true;
            ModbusStatus = 0x01;

            // The text has to be written before BackToReadMode runs, since that method changes
            // only the indicator's colours.
            BPropertyMode.Content = "READ MODE";
            BackToReadMode();
        }
    }
}
