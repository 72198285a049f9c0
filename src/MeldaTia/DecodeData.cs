/*
 * Decodes the fields of a meter reply frame, each passed in as hex-digit text, into strings,
 * numbers and status labels, with one method per field. The methods share no state, so the caller
 * cuts the frame into fields and may call them in any order. Several fields are returned
 * unchanged. The numeric fields are decoded in one of two ways: some are byte-swapped and read as
 * decimal digits (flows, Static, Temperature, ReadMemoryParameter), others are read as hexadecimal
 * (Voltage, the error fields, the settings). Input shorter than a method indexes throws
 * IndexOutOfRangeException, and text the parsers reject throws from them.
 */
using System;
using System.Linq;

namespace MeldaTia
{
    public class DecodeData
    {
        /// <summary>
        /// Decode Data for CETUS Specific
        /// </summary>
        #region CETUS
        //1.Header 2bytes
        public string Header(string CetusHeader)
        {
            // Returns the argument unchanged, with no length or content check. FixedCode1,
            // MeterID, FixedCode2, ControlCode1, Length, ControlCode2, ControlCode3, CheckSum and
            // EndBit below work the same way, so any validation of these fields is left to the
            // caller.
            return CetusHeader;
        }

        //2.FixedCode1 2bytes
        public string FixedCode1(string CetusFixedCode1)
        {
            return CetusFixedCode1;
        }

        //3.MeterID 13bytes
        public string MeterID(string CetusMeterID)
        {
            return CetusMeterID;
        }

        //4.FixedCode2 2bytes
        public string FixedCode2(string CetusFixedCode2)
        {
            return CetusFixedCode2;
        }

        //5.ControlCode1 2bytes
        public string ControlCode1(string CetusControlCode1)
        {
            return CetusControlCode1;
        }


        //6.Length 1bytes
        public string Length(string CetusLength)
        {
            // Returned as text and not converted to a number, even though it is a length field.
            return CetusLength;
        }

        //7.ControlCode2 1bytes
        public string ControlCode2(string CetusControlCode2)
        {
            return CetusControlCode2;
        }

        //8.ControlCode3 1bytes
        public string ControlCode3(string CetusControlCode3)
        {
            return CetusControlCode3;
        }

        //9.Voltage 2bytes 
        public float Voltage(string CetusVoltage)
        {
            Int64 result;
            // The text is read as one hexadecimal number in the order given, without the byte swap
            // used by the flow fields. A 2-byte field gives 0 to 65535. Non-hex characters or a 0x
            // prefix throw FormatException, and more than 16 hex digits throw OverflowException.
            result = Int64.Parse(CetusVoltage, System.Globalization.NumberStyles.HexNumber);

            float a = result;
            float resultVoltage;
            // Each count is worth 0.02. For example "0159" is 345, and 345 × 0.02 gives 6.9.
            // Rounding to two decimals trims float noise from the product. The largest 2-byte
            // value, 65535, gives 1310.7.
            resultVoltage = a * 0.02F;
            resultVoltage = (float)Math.Round(resultVoltage, 2);
            return resultVoltage;
        }

        //10.ForwardFlow 5bytes
        public (float ResultForwardFlow, string UnitForwardFlow) ForwardFlow(string CetusForwardFlow)
        {
            string FlowForward = "";
            string unit = "";
            string UnitForwardFlow = "";

            // Characters 8–9, the fifth byte, are a unit code kept as text. The switch below
            // compares it case-sensitively, so lowercase hex such as "2a" matches no case.
            unit += CetusForwardFlow[8].ToString();
            unit += CetusForwardFlow[9].ToString();

            // The first four bytes are stored low byte first, so they are put back in reverse byte
            // order and the digits are read as decimal, not hex. For "5634120029" the pairs 00,
            // 12, 34, 56 give "00123456", which parses to 123456, with unit code 29.
            FlowForward += CetusForwardFlow[6].ToString();
            FlowForward += CetusForwardFlow[7].ToString();
            FlowForward += CetusForwardFlow[4].ToString();
            FlowForward += CetusForwardFlow[5].ToString();
            FlowForward += CetusForwardFlow[2].ToString();
            FlowForward += CetusForwardFlow[3].ToString();
            FlowForward += CetusForwardFlow[0].ToString();
            FlowForward += CetusForwardFlow[1].ToString();

            // float.Parse accepts the decimal digits expected here, but a hex letter in the first
            // four bytes throws FormatException. Eight-digit values above 16777216 may not be held
            // exactly in a float.
            float ffFlow = float.Parse(FlowForward);


            // Codes 26–28 give ml, 29–2B give l and 2C gives m3. Within ml and within l, the
            // second and third codes multiply the value by 10 and 100, so 123456 with code 2A
            // becomes 1234560 l. Any other code leaves the value unscaled and the unit an empty
            // string.
            switch (unit)
            {
                case "26":
                    UnitForwardFlow = "ml";
                    break;
                case "27":
                    ffFlow = ffFlow * 10;
                    UnitForwardFlow = "ml";
                    break;
                case "28":
                    ffFlow = ffFlow * 100;
                    UnitForwardFlow = "ml";
                    break;

                case "29":
                    UnitForwardFlow = "l";
                    break;
                case "2A":
                    ffFlow = ffFlow * 10;
                    UnitForwardFlow = "l";
                    break;
                case "2B":
                    ffFlow = ffFlow * 100;
                    UnitForwardFlow = "l";
                    break;


                case "2C":
                    UnitForwardFlow = "m3";
                    break;


            }
            // An empty unit string in the result marks a unit code that the switch does not list.
            return (ffFlow, UnitForwardFlow);
        }

        //11.ReverseFlow 5bytes
        public (float ResultReverseFlow, string UnitReverseFlow) ReverseFlow(string CetusReverseFlow)
        {
            string FlowReverse = "";
            string unit = "";
            string UnitReverseFlow = "";

            // Decoded exactly like ForwardFlow, with the same byte swap, unit codes and scaling.
            // The only difference is the console line written before returning.
            unit += CetusReverseFlow[8].ToString();
            unit += CetusReverseFlow[9].ToString();

            FlowReverse += CetusReverseFlow[6].ToString();
            FlowReverse += CetusReverseFlow[7].ToString();
            FlowReverse += CetusReverseFlow[4].ToString();
            FlowReverse += CetusReverseFlow[5].ToString();
            FlowReverse += CetusReverseFlow[2].ToString();
            FlowReverse += CetusReverseFlow[3].ToString();
            FlowReverse += CetusReverseFlow[0].ToString();
            FlowReverse += CetusReverseFlow[1].ToString();

            float reverseFlow = float.Parse(FlowReverse);

            switch (unit)
            {
                case "26":
                    UnitReverseFlow = "ml";
                    break;
                case "27":
                    reverseFlow = reverseFlow * 10;
                    UnitReverseFlow = "ml";
                    break;
                case "28":
                    reverseFlow = reverseFlow * 100;
                    UnitReverseFlow = "ml";
                    break;

                case "29":
                    UnitReverseFlow = "l";
                    break;
                case "2A":
                    reverseFlow = reverseFlow * 10;
                    UnitReverseFlow = "l";
                    break;
                case "2B":
                    reverseFlow = reverseFlow * 100;
                    UnitReverseFlow = "l";
                    break;


                case "2C":
                    UnitReverseFlow = "m3";
                    break;
            }
            // Writes the decoded value and unit to standard output on every call, for example
            // "ReverseFlow: 123456 l".
            Console.WriteLine("ReverseFlow: " + reverseFlow.ToString() + " " + UnitReverseFlow);
            return (reverseFlow, UnitReverseFlow);
        }

        //12.Instantaneous Flow 5bytes
        public (float ResultInstantaneousFlow, string UnitInstantaneousFlow) InstantaneousFlow(string CetusInstantaneousFlow)
        {
            string FlowInstantaneous = "";
            string unit = "";
            string UnitInstantaneousFlow = "";

            // Uses the same byte swap and decimal reading as ForwardFlow, but the unit codes are a
            // separate range, 2F–35, and they name rates per hour.
            unit += CetusInstantaneousFlow[8].ToString();
            unit += CetusInstantaneousFlow[9].ToString();

            FlowInstantaneous += CetusInstantaneousFlow[6].ToString();
            FlowInstantaneous += CetusInstantaneousFlow[7].ToString();
            FlowInstantaneous += CetusInstantaneousFlow[4].ToString();
            FlowInstantaneous += CetusInstantaneousFlow[5].ToString();
            FlowInstantaneous += CetusInstantaneousFlow[2].ToString();
            FlowInstantaneous += CetusInstantaneousFlow[3].ToString();
            FlowInstantaneous += CetusInstantaneousFlow[0].ToString();
            FlowInstantaneous += CetusInstantaneousFlow[1].ToString();

            float instantaneousFlow = float.Parse(FlowInstantaneous);

            // 2F–31 give ml/h scaled by 1, 10 and 100, 32–34 give l/h scaled the same way, and 35
            // gives m3/h. A total-flow code such as 29 matches nothing here, so the value is
            // unscaled and the unit stays empty.
            switch (unit)
            {
                case "2F":
                    UnitInstantaneousFlow = "ml/h";
                    break;
                case "30":
                    instantaneousFlow = instantaneousFlow * 10;
                    UnitInstantaneousFlow = "ml/h";
                    break;
                case "31":
                    instantaneousFlow = instantaneousFlow * 100;
                    UnitInstantaneousFlow = "ml/h";
                    break;

                case "32":
                    UnitInstantaneousFlow = "l/h";
                    break;
                case "33":
                    instantaneousFlow = instantaneousFlow * 10;
                    UnitInstantaneousFlow = "l/h";
                    break;
                case "34":
                    instantaneousFlow = instantaneousFlow * 100;
                    UnitInstantaneousFlow = "l/h";
                    break;


                case "35":
                    UnitInstantaneousFlow = "m3/h";
                    break;

            }
            return (instantaneousFlow, UnitInstantaneousFlow);
        }

        //13.TimeDate 7bytes
        public (string second, string minute, string hour, string date, string month, string year) TimeDate(string CetusTimeDate)
        {
            // The parts are returned as raw text and never parsed. Year is characters 0–1, month
            // 2–3, date 4–5, hour 6–7, minute 8–9 and second 10–11. The field's seventh byte,
            // characters 12–13, is not read.
            string second = "";
            string minute = "";
            string hour = "";
            string date = "";
            string month = "";
            string year = "";

            // The input needs at least 12 characters. The tuple returns the second first, the
            // reverse of the order in which the parts appear in the text.
            second += CetusTimeDate[10].ToString();
            second += CetusTimeDate[11].ToString();

            minute += CetusTimeDate[8].ToString();
            minute += CetusTimeDate[9].ToString();

            hour += CetusTimeDate[6].ToString();
            hour += CetusTimeDate[7].ToString();

            date += CetusTimeDate[4].ToString();
            date += CetusTimeDate[5].ToString();

            month += CetusTimeDate[2].ToString();
            month += CetusTimeDate[3].ToString();

            year += CetusTimeDate[0].ToString();
            year += CetusTimeDate[1].ToString();


            return (second, minute, hour, date, month, year);
        }

        //14.MeterStatus 2bytes
        public (string ResultBytes0, string ResultBytes1) MeterStatus(string CetusMeterStatus)
        {

            string Byte0 = "";
            string Byte1 = "";

            // Convert each characters to binary format 
            string binaryChar = string.Join("", CetusMeterStatus.Select(c => Convert.ToString(Convert.ToByte(c.ToString(), 16), 2).PadLeft(4, '0')));

            //get result
            Byte0 += binaryChar[3].ToString();
            Byte0 += binaryChar[2].ToString();
            Byte0 += binaryChar[1].ToString();
            Byte0 += binaryChar[0].ToString();

            Byte1 += binaryChar[7].ToString();
            Byte1 += binaryChar[6].ToString();
            Byte1 += binaryChar[5].ToString();
            Byte1 += binaryChar[4].ToString();



            string ResultBytes0 = "";
            string ResultBytes1 = "";

            // In the first character, bit values 1, 2, 4 and 8 map to Overflow, Low Pressure,
            // Leaked and Reverse Flow. For "93" the 9 gives "Overflow Reverse Flow " with a
            // trailing space, and a character with no set bit gives an empty string.
            if (Byte0[0] == '1')
            {
                ResultBytes0 += "Overflow ";
            }
            if (Byte0[1] == '1')
            {
                ResultBytes0 += "Low Pressure ";
            }
            if (Byte0[2] == '1')
            {
                ResultBytes0 += "Leaked ";
            }
            if (Byte0[3] == '1')
            {
                ResultBytes0 += "Reverse Flow ";
            }

            // In the second character, bit 1 or bit 2 (or both) gives a single Temperature Circuit
            // label, bit 4 gives Empty and bit 8 gives Unfunctional. The 3 in "93" sets bits 1 and
            // 2, so it yields just "Temperature Circuit ".
            if (Byte1[0] == '1' || Byte1[1] == '1')
            {
                ResultBytes1 += "Temperature Circuit ";
            }

            if (Byte1[2] == '1')
            {
                ResultBytes1 += "Empty ";
            }

            if (Byte1[3] == '1')
            {
                ResultBytes1 += "Unfunctional ";
            }

            return (ResultBytes0, ResultBytes1);
        }

        //15.ValveStatus 1bytes
        public string ValveStatus(string CetusValveStatus)
        {
            string result = "";

            // Every input, "00" or any other text, returns "Not Applicable".
            switch (CetusValveStatus)
            {
                case "00":
                    result = "Not Applicable";
                    break;
                default:
                    result = "Not Applicable";
                    break;
            }

            return result;
        }

        //16.Static 5bytes 
        public float Static(string CetusReadMemoryParameter)
        {
            string staticinaTemperature = "";

            // All five bytes are swapped back and read as decimal digits, with no unit byte as in
            // the flow fields. "7856341200" becomes "0012345678", which parses to 12345678.
            staticinaTemperature += CetusReadMemoryParameter[8].ToString();
            staticinaTemperature += CetusReadMemoryParameter[9].ToString();

            staticinaTemperature += CetusReadMemoryParameter[6].ToString();
            staticinaTemperature += CetusReadMemoryParameter[7].ToString();
            staticinaTemperature += CetusReadMemoryParameter[4].ToString();
            staticinaTemperature += CetusReadMemoryParameter[5].ToString();
            staticinaTemperature += CetusReadMemoryParameter[2].ToString();
            staticinaTemperature += CetusReadMemoryParameter[3].ToString();
            staticinaTemperature += CetusReadMemoryParameter[0].ToString();
            staticinaTemperature += CetusReadMemoryParameter[1].ToString();

            float result = float.Parse(staticinaTemperature);

            return result;
        }

        //17.Temperature 5bytes    
        public float Temperature(string CetusReadMemoryParameter)
        {
            string TemperaturePV = "";

            // Decoded the same way as Static: ten decimal digits from five swapped bytes. A hex
            // letter throws FormatException.
            TemperaturePV += CetusReadMemoryParameter[8].ToString();
            TemperaturePV += CetusReadMemoryParameter[9].ToString();

            TemperaturePV += CetusReadMemoryParameter[6].ToString();
            TemperaturePV += CetusReadMemoryParameter[7].ToString();
            TemperaturePV += CetusReadMemoryParameter[4].ToString();
            TemperaturePV += CetusReadMemoryParameter[5].ToString();
            TemperaturePV += CetusReadMemoryParameter[2].ToString();
            TemperaturePV += CetusReadMemoryParameter[3].ToString();
            TemperaturePV += CetusReadMemoryParameter[0].ToString();
            TemperaturePV += CetusReadMemoryParameter[1].ToString();


            float result = float.Parse(TemperaturePV);

            return result;
        }

        //18. Forward Error 
        public float ForwardError(string CetusReadMemoryParameter)
        {
            string ErrorForward = "";
            // The two bytes are swapped and then, unlike the flow fields, read as hexadecimal
            // through HexToDecimal. "3412" becomes "1234", which is 4660, and four hex digits keep
            // the result within 0 to 65535.
            ErrorForward += CetusReadMemoryParameter[2].ToString();
            ErrorForward += CetusReadMemoryParameter[3].ToString();
            ErrorForward += CetusReadMemoryParameter[0].ToString();
            ErrorForward += CetusReadMemoryParameter[1].ToString();

            int ForwardErrorHextoDec = HexToDecimal(ErrorForward);

            float result = ForwardErrorHextoDec;

            return result;
        }

        // 19. Reverse Error
        public float ReverseError(string CetusReadMemoryParameter)
        {
            string ErrorReverse = "";
            // Decoded the same way as ForwardError.
            ErrorReverse += CetusReadMemoryParameter[2].ToString();
            ErrorReverse += CetusReadMemoryParameter[3].ToString();
            ErrorReverse += CetusReadMemoryParameter[0].ToString();
            ErrorReverse += CetusReadMemoryParameter[1].ToString();

            int ReverseErrorHextoDec = HexToDecimal(ErrorReverse);

            float result = ReverseErrorHextoDec;

            return result;
        }

        //20.Read Memory Parameter Value 3bytes
        public float ReadMemoryParameter(string CetusReadMemoryParameter)
        {
            try
            {
                string ReadMemoryParameterValue = "";

                // Three bytes are swapped back and read as decimal, so "563412" becomes "123456"
                // and parses to 123456.
                ReadMemoryParameterValue += CetusReadMemoryParameter[4].ToString();
                ReadMemoryParameterValue += CetusReadMemoryParameter[5].ToString();
                ReadMemoryParameterValue += CetusReadMemoryParameter[2].ToString();
                ReadMemoryParameterValue += CetusReadMemoryParameter[3].ToString();
                ReadMemoryParameterValue += CetusReadMemoryParameter[0].ToString();
                ReadMemoryParameterValue += CetusReadMemoryParameter[1].ToString();


                float result = float.Parse(ReadMemoryParameterValue);

                return result;
            }
            catch (FormatException)
            {
                // Text that float.Parse rejects, such as a hex letter, yields 0 instead of an
                // exception, so a returned 0 may be a real zero or an unreadable field. Input
                // shorter than six characters still throws, since only FormatException is caught.
                return 0;
            }
        }

        //21.Check Sum 1byte
        public string CheckSum(string CetusCheckSum)
        {
            // Returned as received. Nothing in this class computes or compares a checksum.
            return CetusCheckSum;
        }

        //22.EndBit 1byte
        public string EndBit(string CetusEndBit)
        {
            return CetusEndBit;
        }

        //GPRS SETTINGS INFO

        public (int ServerIP1, int ServerIP2, int ServerIP3, int ServerIP4) GPRSSettings(string CetusReadMemoryParameter)
        {
            string ReadMemoryParameterValue4 = "";
            string ReadMemoryParameterValue5 = "";
            string ReadMemoryParameterValue6 = "";
            string ReadMemoryParameterValue7 = "";

            // Four single bytes are read in the order given, with no byte swap, and each is
            // converted from hex on its own. Each part is therefore 0 to 255; for example "FF" in
            // the first pair gives 255.
            ReadMemoryParameterValue4 += CetusReadMemoryParameter[0].ToString();
            ReadMemoryParameterValue4 += CetusReadMemoryParameter[1].ToString();

            ReadMemoryParameterValue5 += CetusReadMemoryParameter[2].ToString();
            ReadMemoryParameterValue5 += CetusReadMemoryParameter[3].ToString();

            ReadMemoryParameterValue6 += CetusReadMemoryParameter[4].ToString();
            ReadMemoryParameterValue6 += CetusReadMemoryParameter[5].ToString();

            ReadMemoryParameterValue7 += CetusReadMemoryParameter[6].ToString();
            ReadMemoryParameterValue7 += CetusReadMemoryParameter[7].ToString();

            int ServerIP1 = HexToDecimal(ReadMemoryParameterValue4);

            int ServerIP2 = HexToDecimal(ReadMemoryParameterValue5);

            int ServerIP3 = HexToDecimal(ReadMemoryParameterValue6);

            int ServerIP4 = HexToDecimal(ReadMemoryParameterValue7);

            return (ServerIP1, ServerIP2, ServerIP3, ServerIP4);
        }

        //AT SETTINGS INFO
        public (int AT_Command_Interval, int Number_of_message_send, int Number_of_signal_strength_retrial, int ATT_NetworkAttempt, int server_retrial_attempt,
             int Time_between_retries,int Power_Saving_Mode, (int ScheduledWakeUpMinutes_PSM, int ScheduledWakeUpDays_PSM, int ScheduledWakeUpHours_PSM, int ScheduledWakeUpMonths_PSM, 
             int ScheduledWakeWeeks_PSM)) ATSettings(string CetusReadMemoryParameter)
        {

            string ReadMemoryParameterValue10 = "";
            string ReadMemoryParameterValue11 = "";
            string ReadMemoryParameterValue12 = "";
            string ReadMemoryParameterValue13 = "";
            string ReadMemoryParameterValue14 = "";
            string ReadMemoryParameterValue15 = "";
            string ReadMemoryParameterValue16 = "";
            string ReadMemoryParameterValue17 = "";
            string ReadMemoryParameterValue18 = "";
            string ReadMemoryParameterValue19 = "";
            string ReadMemoryParameterValue20 = "";
            string ReadMemoryParameterValue21 = "";

            // The twelve one-byte fields are not taken in text order. Characters 0–9 fill the
            // nested wake-up tuple (minutes, days, hours, months, weeks), 10–11 the command
            // interval, 12–13 Power_Saving_Mode, and 14–23 the five retry and message counts. The
            // input therefore needs at least 24 characters, and each value is hex in the range 0
            // to 255.
            ReadMemoryParameterValue10 += CetusReadMemoryParameter[10].ToString();
            ReadMemoryParameterValue10 += CetusReadMemoryParameter[11].ToString();

            ReadMemoryParameterValue11 += CetusReadMemoryParameter[14].ToString();
            ReadMemoryParameterValue11 += CetusReadMemoryParameter[15].ToString();

            ReadMemoryParameterValue12 += CetusReadMemoryParameter[16].ToString();
            ReadMemoryParameterValue12 += CetusReadMemoryParameter[17].ToString();

            ReadMemoryParameterValue13 += CetusReadMemoryParameter[18].ToString();
            ReadMemoryParameterValue13 += CetusReadMemoryParameter[19].ToString();

            ReadMemoryParameterValue14 += CetusReadMemoryParameter[20].ToString();
            ReadMemoryParameterValue14 += CetusReadMemoryParameter[21].ToString();

            ReadMemoryParameterValue15 += CetusReadMemoryParameter[22].ToString();
            ReadMemoryParameterValue15 += CetusReadMemoryParameter[23].ToString();

            ReadMemoryParameterValue16 += CetusReadMemoryParameter[0].ToString();
            ReadMemoryParameterValue16 += CetusReadMemoryParameter[1].ToString();

            ReadMemoryParameterValue17 += CetusReadMemoryParameter[2].ToString();
            ReadMemoryParameterValue17 += CetusReadMemoryParameter[3].ToString();

            ReadMemoryParameterValue18 += CetusReadMemoryParameter[4].ToString();
            ReadMemoryParameterValue18 += CetusReadMemoryParameter[5].ToString();

            ReadMemoryParameterValue19 += CetusReadMemoryParameter[6].ToString();
            ReadMemoryParameterValue19 += CetusReadMemoryParameter[7].ToString();

            ReadMemoryParameterValue20 += CetusReadMemoryParameter[8].ToString();
            ReadMemoryParameterValue20 += CetusReadMemoryParameter[9].ToString();

            ReadMemoryParameterValue21 += CetusReadMemoryParameter[12].ToString();
            ReadMemoryParameterValue21 += CetusReadMemoryParameter[13].ToString();

            int AT_Command_Interval = HexToDecimal(ReadMemoryParameterValue10);

            int Number_of_message_send = HexToDecimal(ReadMemoryParameterValue11);

            int Number_of_signal_strength_retrial = HexToDecimal(ReadMemoryParameterValue12);

            int ATT_NetworkAttempt = HexToDecimal(ReadMemoryParameterValue13);

            int server_retrial_attempt = HexToDecimal(ReadMemoryParameterValue14);

            int Time_between_retries = HexToDecimal(ReadMemoryParameterValue15);

            int ScheduledWakeUpMinutes_PSM = HexToDecimal(ReadMemoryParameterValue16);

            int ScheduledWakeUpDays_PSM = HexToDecimal(ReadMemoryParameterValue17);

            int ScheduledWakeUpHours_PSM = HexToDecimal(ReadMemoryParameterValue18);

            int ScheduledWakeUpMonths_PSM = HexToDecimal(ReadMemoryParameterValue19);

            int ScheduledWakeWeeks_PSM = HexToDecimal(ReadMemoryParameterValue20);

            int Power_Saving_Mode = HexToDecimal(ReadMemoryParameterValue21);

            // Power_Saving_Mode, from characters 12–13, comes after Time_between_retries in the
            // returned tuple, even though it sits before those counts in the input.
            return (AT_Command_Interval, Number_of_message_send, Number_of_signal_strength_retrial, ATT_NetworkAttempt, server_retrial_attempt, Time_between_retries
               , Power_Saving_Mode, (ScheduledWakeUpMinutes_PSM, ScheduledWakeUpDays_PSM, ScheduledWakeUpHours_PSM, ScheduledWakeUpMonths_PSM, ScheduledWakeWeeks_PSM));
        }

        /// <summary>
        /// Reads eight one-byte fields in text order, two characters each from positions 0–15. Each
        /// is read as hex with no byte swap, so every value is 0 to 255, and input shorter than 16
        /// characters throws IndexOutOfRangeException.
        /// </summary>
        public (int FModeLowTempMultiplier, int FModeMediumTempMultiplier, int FModeHighTempMultiplier, int LowTempFactor, int HighTempFactor, int FModeMediumMultiplier, int FModeHighMultiplier, int HighFlowMultiplier) SetNewNB(string CetusReadMemoryParameter)
        {
            string ReadMemoryParameterValue22 = "";
            string ReadMemoryParameterValue23 = "";
            string ReadMemoryParameterValue24 = "";
            string ReadMemoryParameterValue25 = "";
            string ReadMemoryParameterValue26 = "";
            string ReadMemoryParameterValue27 = "";
            string ReadMemoryParameterValue28 = "";
            string ReadMemoryParameterValue29 = "";

            ReadMemoryParameterValue22 += CetusReadMemoryParameter[0].ToString();
            ReadMemoryParameterValue22 += CetusReadMemoryParameter[1].ToString();

            ReadMemoryParameterValue23 += CetusReadMemoryParameter[2].ToString();
            ReadMemoryParameterValue23 += CetusReadMemoryParameter[3].ToString();

            ReadMemoryParameterValue24 += CetusReadMemoryParameter[4].ToString();
            ReadMemoryParameterValue24 += CetusReadMemoryParameter[5].ToString();

            ReadMemoryParameterValue25 += CetusReadMemoryParameter[6].ToString();
            ReadMemoryParameterValue25 += CetusReadMemoryParameter[7].ToString();

            ReadMemoryParameterValue26 += CetusReadMemoryParameter[8].ToString();
            ReadMemoryParameterValue26 += CetusReadMemoryParameter[9].ToString();

            ReadMemoryParameterValue27 += CetusReadMemoryParameter[10].ToString();
            ReadMemoryParameterValue27 += CetusReadMemoryParameter[11].ToString();

            ReadMemoryParameterValue28 += CetusReadMemoryParameter[12].ToString();
            ReadMemoryParameterValue28 += CetusReadMemoryParameter[13].ToString();

            ReadMemoryParameterValue29 += CetusReadMemoryParameter[14].ToString();
            ReadMemoryParameterValue29 += CetusReadMemoryParameter[15].ToString();

            int FModeLowTempMultiplier = HexToDecimal(ReadMemoryParameterValue22);

            int FModeMediumTempMultiplier = HexToDecimal(ReadMemoryParameterValue23);

            int FModeHighTempMultiplier = HexToDecimal(ReadMemoryParameterValue24);

            int LowTempFactor = HexToDecimal(ReadMemoryParameterValue25);

            int HighTempFactor = HexToDecimal(ReadMemoryParameterValue26);

            int FModeMediumMultiplier = HexToDecimal(ReadMemoryParameterValue27);

            int FModeHighMultiplier = HexToDecimal(ReadMemoryParameterValue28);

            int HighFlowMultiplier = HexToDecimal(ReadMemoryParameterValue29);

            return (FModeLowTempMultiplier, FModeMediumTempMultiplier, FModeHighTempMultiplier, LowTempFactor, HighTempFactor, FModeMediumMultiplier, FModeHighMultiplier, HighFlowMultiplier);
        }

        /// <summary>
        /// Used by the error and settings decoders. Being static, it needs no instance. An empty
        /// string throws ArgumentNullException, just as null does.
        /// </summary>
        public static int HexToDecimal(string hex)
        {
            if (String.IsNullOrEmpty(hex))
                throw new ArgumentNullException("hex");

            int decValue;
            // HexNumber allows leading and trailing white space but no 0x prefix or sign. Eight
            // hex digits with the top bit set, such as "FFFFFFFF", read as a negative int (-1),
            // and more than eight digits fail and throw ArgumentException.
            if (int.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out decValue))
                return decValue;
            else
                throw new ArgumentException("Invalid hexadecimal number", "hex");
        }
        #endregion




    }
}
