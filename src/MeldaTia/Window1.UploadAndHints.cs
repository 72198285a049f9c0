#pragma warning disable 1591

using System;
using System.Windows;
using Npgsql;

namespace MeldaTia {
    
    
    /// <summary>
    /// Window1
    /// </summary>
    public partial class Window1 : System.Windows.Window {
        /// <summary>
        /// Saves every field on this window as one row of tbl_properties, keyed by the sensor
        /// serial number. If a row with that serial exists, it is overwritten, but only after the
        /// user confirms. Otherwise a new row is inserted. Every outcome, including any failure, is
        /// reported in a message box, and the method never throws to its caller.
        /// </summary>
        private void UpdateOrInsertProperties()
        {
            // All parsing happens inside this try, before the connection opens. One blank or
            // non-numeric box therefore aborts the whole upload with nothing sent to the database.
            try
            {
                // Text fields and combo box selections go through CleanseData. Numeric boxes are
                // parsed directly and do not.
                string SensorSerialNumber = CleanseData(TBSensorSerial.Text);
                string TransducerSerialNumber = CleanseData(TBTransducerSerial.Text);
                // float.Parse uses the current thread culture, so the decimal separator follows
                // the machine's regional settings. For example, "1.5" parses on one locale and
                // "1,5" on another. Empty text throws FormatException, which the catch below
                // reports.
                float MeterSpan = float.Parse(TBMeterSpan.Text);
                float MeterSize = float.Parse(TBMeterSize.Text);
                float SensorFactor = float.Parse(TBSensorFactor.Text);
                float TransducerFactor = float.Parse(TBTransducerFactor.Text);
                float UserFactor = float.Parse(TBUserFactor.Text);
                float SensorZero = float.Parse(TBSensorZero.Text);
                float zero_cutOff = float.Parse(TBZeroCut_off.Text);
                float Damping = float.Parse(TBDamping.Text);
                string EmptyPipeSwitch = CleanseData(CBEmptyPipeSwitch.Text);
                float EDPThreshold = float.Parse(TBEPDThreshold.Text);
                string FlowRateUnit = CleanseData(CBFlowRateUnits.Text);
                string Direction = CleanseData(CBFlowDirection.Text);
                string ReverseFlowEnable = CleanseData(CBReverseFlowEnable.Text);
                // int.Parse rejects fractional text such as "10.5" and values outside the Int32
                // range. Either case ends in the error dialog before the database is touched.
                int MeasurementInterval = int.Parse(TBMeasureInterval.Text);
                string FlowTotalizerUnit = CleanseData(CBFlowTotalizerUnit.Text);
                float ForwardFlowTotalizer = float.Parse(TBForwardFlowTotalizer.Text);
                float ReverseFlowTotalizer = float.Parse(TBReverseFlowTotalizer.Text);
                string DigitalOutputType = CleanseData(CBDigitalOutputType.Text);
                float OutPulse = float.Parse(TBOutputPulseD1.Text);
                float FreOPSpan = float.Parse(TBFreqOPSpan.Text);
                float PulseWidth = float.Parse(TBPulseWidth.Text);
                float DutyCycle = float.Parse(TBDutyCycle.Text);
                string LoraRegion = CleanseData(CBLoraRegion.Text);
                string Loradevui = CleanseData(TBLoraAdevui.Text);
                string LoraAPPKEY = CleanseData(TBLoraAppKey.Text);
                string LoraCMD = CleanseData(CBLoraCommand.Text);
                // The LoRa interval is parsed as an int, like the measurement interval, so it is
                // sent as an integer parameter rather than a real.
                int LoraInterval = int.Parse(TBLoraInterval.Text);
                string Linear_filter_en = CleanseData(CBLinearFilterEn.Text);
                string L_display_filter_en = CleanseData(CBLDisplayFilterEn.Text);
                string L_damping_en = CleanseData(CBLDampingEn.Text);
                string LinearizationSW = CleanseData(CBLinearizationSW.Text);
                float SCOPE0 = float.Parse(TBScope0.Text);
                float K0 = float.Parse(TBK0.Text);
                float SCOPE1 = float.Parse(TBScope1.Text);
                float K1 = float.Parse(TBK1.Text);
                float SCOPE2 = float.Parse(TBScope2.Text);
                float K2 = float.Parse(TBK2.Text);
                float SCOPE3 = float.Parse(TBScope3.Text);
                float K3 = float.Parse(TBK3.Text);
                float SCOPE4 = float.Parse(TBScope4.Text);
                // By this point every box has parsed. All 43 values are ready before any database
                // work starts, so even fields the user did not change must hold valid numbers.
                float K4 = float.Parse(TBK4.Text);

                // The using block disposes the connection on every exit path, including the
                // exception path into the catch below.
                using (NpgsqlConnection connection = new NpgsqlConnection(connstring))
                {
                    // An unreachable server or a bad connstring throws here. That surfaces through
                    // the same error dialog as a parse failure.
                    connection.Open();

                    // Check if the device already exists
                    string selectQuery = "SELECT COUNT(*) FROM tbl_properties WHERE SensorSerialNumber = @SensorSerialNumber";
                    // The existence check and the later write are separate commands on the same
                    // open connection.
                    using (NpgsqlCommand command = new NpgsqlCommand(selectQuery, connection))
                    {
                        // Npgsql matches this name to the @SensorSerialNumber placeholder; the
                        // leading "@" is optional when adding the parameter.
                        command.Parameters.AddWithValue("SensorSerialNumber", SensorSerialNumber);
                        // PostgreSQL returns COUNT(*) as bigint, which arrives as Int64.
                        // Convert.ToInt32 narrows it to an int for the comparison.
                        int existingRowCount = Convert.ToInt32(command.ExecuteScalar());

                        // Any count above zero takes the update path. If several rows share this
                        // serial, the UPDATE below rewrites all of them, because it filters only
                        // on SensorSerialNumber.
                        if (existingRowCount > 0)
                        {
                            // Display a confirmation dialog
                            MessageBoxResult result = MessageBox.Show("Uploading the data to Garrovex Meter Database will erase the factory meter information, are you sure?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Warning);

                            // Answering No skips the update entirely. The existing row stays as it
                            // was and no further message is shown.
                            if (result == MessageBoxResult.Yes)
                            {
                                // Update the existing row
                                string updateQuery = "UPDATE tbl_properties SET TransducerSerialNumber = @TransducerSerialNumber,MeterSpan = @MeterSpan,MeterSize = @MeterSize,SensorFactor = @SensorFactor,TransducerFactor = @TransducerFactor,UserFactor = @UserFactor,SensorZero = @SensorZero,Zero_Cutoff = @Zero_Cutoff,Dampling = @Dampling,EmptyPipeSwitch = @EmptyPipeSwitch,EDPThreshold = @EDPThreshold,FlowRateUnit = @FlowRateUnit,UserFlowDirection = @UserFlowDirection,ReverseFlowEnable = @ReverseFlowEnable,MeasurementInterval = @MeasurementInterval,FlowTotalizerUnit = @FlowTotalizerUnit,ForwardFlowTotalizer = @ForwardFlowTotalizer,ReverseFlowTotalizer = @ReverseFlowTotalizer,DigitalOutputType = @DigitalOutputType,OutPulseD1 = @OutPulseD1,FrequnecyOutputSpan = @FrequnecyOutputSpan,PulseWidth = @PulseWidth,DutyCycle = @DutyCycle,LORARegion = @LORARegion,LORAAdevui = @LORAAdevui,LORAAppKey = @LORAAppKey,LORACommand = @LORACommand,LORAInterval = @LORAInterval,InterFilterEnable = @InterFilterEnable,DisplayFilterEnable = @DisplayFilterEnable,DamplingEnable = @DamplingEnable,LinearizationSwitch = @LinearizationSwitch,SCOPE0 = @SCOPE0,K0 = @K0,SCOPE1 = @SCOPE1,K1 = @K1,SCOPE2 = @SCOPE2,K2 = @K2,SCOPE3 = @SCOPE3,K3 = @K3,SCOPE4 = @SCOPE4,K4 = @K4 WHERE SensorSerialNumber = @SensorSerialNumber";
                                // Every @name in updateQuery needs a matching AddWithValue call
                                // below, spelled exactly as in the query, such as "Dampling" and
                                // "FrequnecyOutputSpan". A placeholder without a parameter makes
                                // the command fail at execution.
                                using (NpgsqlCommand updateCommand = new NpgsqlCommand(updateQuery, connection))
                                {
                                    // The parameters are named, so the order of these calls does
                                    // not have to follow the order of the SET list.
                                    updateCommand.Parameters.AddWithValue("TransducerSerialNumber", TransducerSerialNumber);
                                    // AddWithValue infers the database type from the CLR type:
                                    // float becomes real, int becomes integer and string becomes
                                    // text. The matching table columns must accept those types, or
                                    // the statement fails.
                                    updateCommand.Parameters.AddWithValue("MeterSpan", MeterSpan);
                                    updateCommand.Parameters.AddWithValue("MeterSize", MeterSize);
                                    updateCommand.Parameters.AddWithValue("SensorFactor", SensorFactor);
                                    updateCommand.Parameters.AddWithValue("TransducerFactor", TransducerFactor);
                                    updateCommand.Parameters.AddWithValue("UserFactor", UserFactor);
                                    updateCommand.Parameters.AddWithValue("SensorZero", SensorZero);
                                    // The local is zero_cutOff, but the parameter and column are
                                    // Zero_Cutoff.
                                    updateCommand.Parameters.AddWithValue("Zero_Cutoff", zero_cutOff);
                                    updateCommand.Parameters.AddWithValue("Dampling", Damping);
                                    updateCommand.Parameters.AddWithValue("EmptyPipeSwitch", EmptyPipeSwitch);
                                    updateCommand.Parameters.AddWithValue("EDPThreshold", EDPThreshold);
                                    updateCommand.Parameters.AddWithValue("FlowRateUnit", FlowRateUnit);
                                    // The Direction value is stored in the UserFlowDirection
                                    // column.
                                    updateCommand.Parameters.AddWithValue("UserFlowDirection", Direction);
                                    updateCommand.Parameters.AddWithValue("ReverseFlowEnable", ReverseFlowEnable);
                                    updateCommand.Parameters.AddWithValue("MeasurementInterval", MeasurementInterval);
                                    updateCommand.Parameters.AddWithValue("FlowTotalizerUnit", FlowTotalizerUnit);
                                    updateCommand.Parameters.AddWithValue("ForwardFlowTotalizer", ForwardFlowTotalizer);
                                    updateCommand.Parameters.AddWithValue("ReverseFlowTotalizer", ReverseFlowTotalizer);
                                    updateCommand.Parameters.AddWithValue("DigitalOutputType", DigitalOutputType);
                                    updateCommand.Parameters.AddWithValue("OutPulseD1", OutPulse);
                                    updateCommand.Parameters.AddWithValue("FrequnecyOutputSpan", FreOPSpan);
                                    updateCommand.Parameters.AddWithValue("PulseWidth", PulseWidth);
                                    updateCommand.Parameters.AddWithValue("DutyCycle", DutyCycle);
                                    updateCommand.Parameters.AddWithValue("LORARegion", LoraRegion);
                                    updateCommand.Parameters.AddWithValue("LORAAdevui", Loradevui);
                                    updateCommand.Parameters.AddWithValue("LORAAppKey", LoraAPPKEY);
                                    updateCommand.Parameters.AddWithValue("LORACommand", LoraCMD);
                                    updateCommand.Parameters.AddWithValue("LORAInterval", LoraInterval);
                                    // The three enable flags are stored under differently named
                                    // columns. Linear_filter_en goes to InterFilterEnable,
                                    // L_display_filter_en to DisplayFilterEnable, and L_damping_en
                                    // to DamplingEnable.
                                    updateCommand.Parameters.AddWithValue("InterFilterEnable", Linear_filter_en);
                                    updateCommand.Parameters.AddWithValue("DisplayFilterEnable", L_display_filter_en);
                                    updateCommand.Parameters.AddWithValue("DamplingEnable", L_damping_en);
                                    updateCommand.Parameters.AddWithValue("LinearizationSwitch", LinearizationSW);
                                    updateCommand.Parameters.AddWithValue("SCOPE0", SCOPE0);
                                    updateCommand.Parameters.AddWithValue("K0", K0);
                                    updateCommand.Parameters.AddWithValue("SCOPE1", SCOPE1);
                                    updateCommand.Parameters.AddWithValue("K1", K1);
                                    updateCommand.Parameters.AddWithValue("SCOPE2", SCOPE2);
                                    updateCommand.Parameters.AddWithValue("K2", K2);
                                    updateCommand.Parameters.AddWithValue("SCOPE3", SCOPE3);
                                    updateCommand.Parameters.AddWithValue("K3", K3);
                                    updateCommand.Parameters.AddWithValue("SCOPE4", SCOPE4);
                                    updateCommand.Parameters.AddWithValue("K4", K4);
                                    // The serial number is added last because it appears only in
                                    // the WHERE clause. It is the key, so it is never updated
                                    // here.
                                    updateCommand.Parameters.AddWithValue("SensorSerialNumber", SensorSerialNumber);
                                    // The affected-row count is discarded. The success message
                                    // below relies only on this call returning without an
                                    // exception.
                                    updateCommand.ExecuteNonQuery();
                                }

                                MessageBox.Show("Data Updated Successfully", "Confirmation", MessageBoxButton.OK, MessageBoxImage.Information);
                            }
                        }
                        else
                        {
                            // Insert a new row
                            string insertQuery = "INSERT INTO tbl_properties (SensorSerialNumber, TransducerSerialNumber, MeterSpan, MeterSize, SensorFactor, TransducerFactor, UserFactor, SensorZero, Zero_Cutoff, Dampling, EmptyPipeSwitch, EDPThreshold, FlowRateUnit, UserFlowDirection, ReverseFlowEnable, MeasurementInterval, FlowTotalizerUnit, ForwardFlowTotalizer, ReverseFlowTotalizer, DigitalOutputType, OutPulseD1, FrequnecyOutputSpan, PulseWidth, DutyCycle, LORARegion, LORAAdevui, LORAAppKey, LORACommand, LORAInterval, InterFilterEnable, DisplayFilterEnable, DamplingEnable, LinearizationSwitch, SCOPE0, K0, SCOPE1, K1, SCOPE2, K2, SCOPE3, K3, SCOPE4, K4)" +
                                " VALUES (@SensorSerialNumber, @TransducerSerialNumber, @MeterSpan, @MeterSize, @SensorFactor, @TransducerFactor, @UserFactor, @SensorZero, @Zero_Cutoff, @Dampling, @EmptyPipeSwitch, @EDPThreshold, @FlowRateUnit, @UserFlowDirection, @ReverseFlowEnable, @MeasurementInterval, @FlowTotalizerUnit, @ForwardFlowTotalizer, @ReverseFlowTotalizer, @DigitalOutputType, @OutPulseD1, @FrequnecyOutputSpan, @PulseWidth, @DutyCycle, @LORARegion, @LORAAdevui, @LORAAppKey, @LORACommand, @LORAInterval, @InterFilterEnable, @DisplayFilterEnable, @DamplingEnable, @LinearizationSwitch, @SCOPE0, @K0, @SCOPE1, @K1, @SCOPE2, @K2, @SCOPE3, @K3, @SCOPE4, @K4)";
                            // The column list and the VALUES list in insertQuery must stay in the
                            // same order and length, 43 entries each. Inserting a column means
                            // adding it at the same position in both lists and adding a parameter
                            // below.
                            using (NpgsqlCommand insertCommand = new NpgsqlCommand(insertQuery, connection))
                            {
                                // Unlike the update, the serial number is a value column here, so
                                // it is bound like every other field.
                                insertCommand.Parameters.AddWithValue("SensorSerialNumber", SensorSerialNumber);
                                insertCommand.Parameters.AddWithValue("TransducerSerialNumber", TransducerSerialNumber);
                                insertCommand.Parameters.AddWithValue("MeterSpan", MeterSpan);
                                insertCommand.Parameters.AddWithValue("MeterSize", MeterSize);
                                insertCommand.Parameters.AddWithValue("SensorFactor", SensorFactor);
                                insertCommand.Parameters.AddWithValue("TransducerFactor", TransducerFactor);
                                insertCommand.Parameters.AddWithValue("UserFactor", UserFactor);
                                insertCommand.Parameters.AddWithValue("SensorZero", SensorZero);
                                insertCommand.Parameters.AddWithValue("Zero_Cutoff", zero_cutOff);
                                insertCommand.Parameters.AddWithValue("Dampling", Damping);
                                insertCommand.Parameters.AddWithValue("EmptyPipeSwitch", EmptyPipeSwitch);
                                insertCommand.Parameters.AddWithValue("EDPThreshold", EDPThreshold);
                                insertCommand.Parameters.AddWithValue("FlowRateUnit", FlowRateUnit);
                                insertCommand.Parameters.AddWithValue("UserFlowDirection", Direction);
                                insertCommand.Parameters.AddWithValue("ReverseFlowEnable", ReverseFlowEnable);
                                insertCommand.Parameters.AddWithValue("MeasurementInterval", MeasurementInterval);
                                insertCommand.Parameters.AddWithValue("FlowTotalizerUnit", FlowTotalizerUnit);
                                insertCommand.Parameters.AddWithValue("ForwardFlowTotalizer", ForwardFlowTotalizer);
                                insertCommand.Parameters.AddWithValue("ReverseFlowTotalizer", ReverseFlowTotalizer);
                                insertCommand.Parameters.AddWithValue("DigitalOutputType", DigitalOutputType);
                                insertCommand.Parameters.AddWithValue("OutPulseD1", OutPulse);
                                insertCommand.Parameters.AddWithValue("FrequnecyOutputSpan", FreOPSpan);
                                insertCommand.Parameters.AddWithValue("PulseWidth", PulseWidth);
                                insertCommand.Parameters.AddWithValue("DutyCycle", DutyCycle);
                                insertCommand.Parameters.AddWithValue("LORARegion", LoraRegion);
                                insertCommand.Parameters.AddWithValue("LORAAdevui", Loradevui);
                                insertCommand.Parameters.AddWithValue("LORAAppKey", LoraAPPKEY);
                                insertCommand.Parameters.AddWithValue("LORACommand", LoraCMD);
                                insertCommand.Parameters.AddWithValue("LORAInterval", LoraInterval);
                                insertCommand.Parameters.AddWithValue("InterFilterEnable", Linear_filter_en);
                                insertCommand.Parameters.AddWithValue("DisplayFilterEnable", L_display_filter_en);
                                insertCommand.Parameters.AddWithValue("DamplingEnable", L_damping_en);
                                insertCommand.Parameters.AddWithValue("LinearizationSwitch", LinearizationSW);
                                insertCommand.Parameters.AddWithValue("SCOPE0", SCOPE0);
                                insertCommand.Parameters.AddWithValue("K0", K0);
                                insertCommand.Parameters.AddWithValue("SCOPE1", SCOPE1);
                                insertCommand.Parameters.AddWithValue("K1", K1);
                                insertCommand.Parameters.AddWithValue("SCOPE2", SCOPE2);
                                insertCommand.Parameters.AddWithValue("K2", K2);
                                insertCommand.Parameters.AddWithValue("SCOPE3", SCOPE3);
                                insertCommand.Parameters.AddWithValue("K3", K3);
                                insertCommand.Parameters.AddWithValue("SCOPE4", SCOPE4);
                                insertCommand.Parameters.AddWithValue("K4", K4);
                                // One INSERT is a single atomic statement. If it fails, no partial
                                // row is left, and the exception goes straight to the catch.
                                insertCommand.ExecuteNonQuery();
                            }

                            // The create message is shown only when the earlier count was zero and
                            // the INSERT returned normally.
                            MessageBox.Show("Data Created Successfully.", "Confirmation", MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse errors, connection failures and SQL errors all end here. Only ex.Message
                // is shown, and no retry happens. Each branch issues at most one write statement,
                // so there is never a half-applied update or insert to undo.
                MessageBox.Show("Error: " + ex.Message, "Database Update Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// The upload button only delegates; confirmation, feedback and error handling all live in
        /// UpdateOrInsertProperties.
        /// </summary>
        private void UploadToDatabase_Click(object sender, RoutedEventArgs e)
        {
            // Call the function to update or insert properties into the database
            UpdateOrInsertProperties();
        }

        /// <summary>
        /// The MouseEnter/MouseLeave pairs below show a floating hint label while the pointer is
        /// over the matching Set button. Collapsed, rather than Hidden, makes the label take no
        /// layout space once the pointer leaves.
        /// </summary>
        private void BSensorSerialSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Each hint label is tied to exactly one button. The enter and leave handlers of a
            // pair must name the same LFloatText label, or a hint would be left visible.
            LFloatText1.Visibility = Visibility.Visible;
        }

        private void BSensorSerialSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText1.Visibility = Visibility.Collapsed;
        }

        private void BTransducerSerialSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText2.Visibility = Visibility.Visible;
        }

        private void BTransducerSerialSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText2.Visibility = Visibility.Collapsed;
        }

        private void BMeterSpanSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText3.Visibility = Visibility.Visible;
        }

        private void BMeterSpanSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText3.Visibility = Visibility.Collapsed;
        }

        private void BMeterSizeSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText4.Visibility = Visibility.Visible;
        }

        private void BMeterSizeSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText4.Visibility = Visibility.Collapsed;
        }

        private void BSensorFactorSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText5.Visibility = Visibility.Visible;
        }

        private void BSensorFactorSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText5.Visibility = Visibility.Collapsed;
        }

        private void BTransducerFactorSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText6.Visibility = Visibility.Visible;
        }

        private void BTransducerFactorSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText6.Visibility = Visibility.Collapsed;
        }

        private void BUserFactorSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText7.Visibility = Visibility.Visible;
        }

        private void BUserFactorSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText7.Visibility = Visibility.Collapsed;
        }

        private void BSensorZeroSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText8.Visibility = Visibility.Visible;
        }

        private void BSensorZeroSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText8.Visibility = Visibility.Collapsed;
        }

        private void BZeroCutoffSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText9.Visibility = Visibility.Visible;
        }

        private void BZeroCutoffSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText9.Visibility = Visibility.Collapsed;
        }

        private void BDampingSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText10.Visibility = Visibility.Visible;
        }

        private void BDampingSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText10.Visibility = Visibility.Collapsed;
        }

        private void BEmptyPipeSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText11.Visibility = Visibility.Visible;
        }

        private void BEmptyPipeSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText11.Visibility = Visibility.Collapsed;
        }

        private void BEPDThreSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText12.Visibility = Visibility.Visible;
        }

        private void BEPDThreSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText12.Visibility = Visibility.Collapsed;
        }

        private void BFlowRateUnitsSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText13.Visibility = Visibility.Visible;
        }

        private void BFlowRateUnitsSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText13.Visibility = Visibility.Collapsed;
        }

        private void BFlowDirectionSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText14.Visibility = Visibility.Visible;
        }

        private void BFlowDirectionSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText14.Visibility = Visibility.Collapsed;
        }

        private void BReverseFlowEnableSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText15.Visibility = Visibility.Visible;
        }

        private void BReverseFlowEnableSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText15.Visibility = Visibility.Collapsed;
        }

        private void BMeasureIntervalSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText16.Visibility = Visibility.Visible;
        }

        private void BMeasureIntervalSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText16.Visibility = Visibility.Collapsed;
        }

        private void BFlowTotalizerUnitSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText17.Visibility = Visibility.Visible;
        }

        private void BFlowTotalizerUnitSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText17.Visibility = Visibility.Collapsed;
        }

        private void BForwardFlowTotalizerSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText18.Visibility = Visibility.Visible;
        }

        private void BForwardFlowTotalizerSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText18.Visibility = Visibility.Collapsed;
        }

        private void BReverseFlowTotalizerSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText19.Visibility = Visibility.Visible;
        }

        private void BReverseFlowTotalizerSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText19.Visibility = Visibility.Collapsed;
        }

        private void BDigitalOutputTypeSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText20.Visibility = Visibility.Visible;
        }

        private void BDigitalOutputTypeSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText20.Visibility = Visibility.Collapsed;
        }

        private void BOutputPulseD1Set_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText21.Visibility = Visibility.Visible;
        }

        private void BOutputPulseD1Set_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText21.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The pulse width button uses LFloatText22, while the frequency span button below uses
        /// LFloatText23. That is the reverse of the order in which these fields are read and saved
        /// above.
        /// </summary>
        private void BPulseWidthSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText22.Visibility = Visibility.Visible;
        }

        private void BPulseWidthSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText22.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The frequency span hint is LFloatText23, even though the frequency span is read before
        /// the pulse width in the upload code.
        /// </summary>
        private void BFreqOPSpanSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText23.Visibility = Visibility.Visible;
        }

        private void BFreqOPSpanSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText23.Visibility = Visibility.Collapsed;
        }

        private void BDutyCycleSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText24.Visibility = Visibility.Visible;
        }

        private void BDutyCycleSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText24.Visibility = Visibility.Collapsed;
        }

        private void BLoraRegionSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText25.Visibility = Visibility.Visible;
        }

        private void BLoraRegionSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText25.Visibility = Visibility.Collapsed;
        }

        private void BLoradevuiSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText26.Visibility = Visibility.Visible;
        }

        private void BLoradevuiSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText26.Visibility = Visibility.Collapsed;
        }

        private void BLoraAppKeySet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText27.Visibility = Visibility.Visible;
        }

        private void BLoraAppKeySet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText27.Visibility = Visibility.Collapsed;
        }

        private void BLoraCommandSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText28.Visibility = Visibility.Visible;
        }

        private void BLoraCommandSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText28.Visibility = Visibility.Collapsed;
        }

        private void BLoraIntervalSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText29.Visibility = Visibility.Visible;
        }

        private void BLoraIntervalSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText29.Visibility = Visibility.Collapsed;
        }

        private void BLinearFilterEnSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText30.Visibility = Visibility.Visible;
        }

        private void BLinearFilterEnSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText30.Visibility = Visibility.Collapsed;
        }

        private void BLDisplayFilterEnSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText31.Visibility = Visibility.Visible;
        }

        private void BLDisplayFilterEnSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText31.Visibility = Visibility.Collapsed;
        }

        private void BLDampingEnSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText32.Visibility = Visibility.Visible;
        }

        private void BLDampingEnSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText32.Visibility = Visibility.Collapsed;
        }

        private void BLinearizationSWSet_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText33.Visibility = Visibility.Visible;
        }

        private void BLinearizationSWSet_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText33.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// From here on, each SCOPE/K pair takes two consecutive labels. SCOPE0 uses 34 and K0 uses
        /// 35, on up to SCOPE4 with 42 and K4 with 43.
        /// </summary>
        private void BScope0Set_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText34.Visibility = Visibility.Visible;
        }

        private void BScope0Set_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText34.Visibility = Visibility.Collapsed;
        }

        private void BK0Set_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText35.Visibility = Visibility.Visible;
        }

        private void BK0Set_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText35.Visibility = Visibility.Collapsed;
        }

        private void BScope1Set_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText36.Visibility = Visibility.Visible;
        }

        private void BScope1Set_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText36.Visibility = Visibility.Collapsed;
        }

        private void BK1Set_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText37.Visibility = Visibility.Visible;
        }

        private void BK1Set_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText37.Visibility = Visibility.Collapsed;
        }

        private void BScope2Set_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText38.Visibility = Visibility.Visible;
        }

        private void BScope2Set_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText38.Visibility = Visibility.Collapsed;
        }

        private void BK2Set_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText39.Visibility = Visibility.Visible;
        }

        private void BK2Set_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText39.Visibility = Visibility.Collapsed;
        }

        private void BScope3Set_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText40.Visibility = Visibility.Visible;
        }

        private void BScope3Set_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText40.Visibility = Visibility.Collapsed;
        }

        private void BK3Set_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText41.Visibility = Visibility.Visible;
        }

        private void BK3Set_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText41.Visibility = Visibility.Collapsed;
        }

        private void BScope4Set_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText42.Visibility = Visibility.Visible;
        }

        private void BScope4Set_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText42.Visibility = Visibility.Collapsed;
        }

        private void BK4Set_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText43.Visibility = Visibility.Visible;
        }

        private void BK4Set_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            LFloatText43.Visibility = Visibility.Collapsed;
        }
    }
}
