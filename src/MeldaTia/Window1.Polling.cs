using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Modbus;

namespace MeldaTia
{
    public partial class Window1 : Window
    {
        #region Modbus Polling

        /// <summary>
        /// Ticks every TBSampleRate ms while the port is open: a queued write goes out first,
        /// otherwise the next block of Queue is read.
        /// </summary>
        private DispatcherTimer PollTimer = new DispatcherTimer();
        private ModbusRtuMaster master;
        private ModbusQueue[] Queue;

        /// <summary>
        /// The blocks DataAnalyze decodes: first the main block from TBStartAdd and TBRegQty, then
        /// the sensor serial and linearisation, the totals, the transducer serial and the logger
        /// time. Polling cycles through them.
        /// </summary>
        private void StartPoll()
        {
            PollStart = Convert.ToUInt16(TBStartAdd.Text);
            PollLength = Convert.ToUInt16(TBRegQty.Text);
            Queue = new[]
            {
                new ModbusQueue { StartAddress = PollStart, Length = PollLength },
                new ModbusQueue { StartAddress = 56, Length = 27 },
                new ModbusQueue { StartAddress = 83, Length = 9 },
                new ModbusQueue { StartAddress = 94, Length = 9 },
                new ModbusQueue { StartAddress = 0x200, Length = 6 },
            };
            QueueSize = Queue.Length;
            QueuePosition = 0;
            QueueFlag = 1;
            StartTime = default;

            serialPort1.ReadTimeout = 1000;
            master = new ModbusRtuMaster(serialPort1.BaseStream);
            ModbusStatus = 1;
            PollTimer.Interval = TimeSpan.FromMilliseconds(Convert.ToInt32(TBSampleRate.Text));
            PollTimer.Start();
        }

        private void PollTimer_Tick(object sender, EventArgs e)
        {
            if (QueueFlag == 0)
            {
                return;
            }
            try
            {
                byte slaveId = Convert.ToByte(TBSlaveID.Text);
                // Bytes of a reply that came too late would shift this one.
                serialPort1.DiscardInBuffer();
                if (ModbusWriteFlag != 0)
                {
                    // Register k of the write is WriteValues[2k] << 8 | WriteValues[2k + 1]. The
                    // flag is cleared as the write goes out, so a refused write is not repeated.
                    ushort[] registers = new ushort[ModbusWriteLength];
                    for (int k = 0; k < registers.Length; k++)
                    {
                        registers[k] = (ushort)(WriteValues[2 * k] << 8 | WriteValues[2 * k + 1]);
                    }
                    ushort flag = ModbusWriteFlag;
                    ModbusWriteFlag = 0;
                    if (flag == 1)
                        master.WriteMultipleRegisters(slaveId, ModbusWriteStart, registers);
                    else
                        master.WriteSingleRegister(slaveId, ModbusWriteStart, registers[0]);
                }
                else
                {
                    int position = QueuePosition;
                    QueuePosition = (QueuePosition + 1) % QueueSize;
                    ModbusQueue block = Queue[position];
                    byte[] data = master.ReadHoldingRegisters(slaveId, block.StartAddress, block.Length);
                    // DataAnalyze takes the reply's data one byte a element.
                    GARROVEX.DataAnalyze(block.StartAddress, block.Length, Array.ConvertAll(data, b => (ushort)b));
                    if (position == 0)
                    {
                        UpdateData();
                        LogPoint();
                    }
                }
                TBMeterConStatus.Foreground = Brushes.GreenYellow;
                TBMeterConStatus.Text = "Meter Connected.";
            }
            catch (Exception ex)
            {
                TBMeterConStatus.Foreground = Brushes.Red;
                TBMeterConStatus.Text = "Meter Error: " + ex.Message;
            }
        }

        /// <summary>
        /// Adds one point to the data log after a read of the main block: velocity or flow rate by
        /// DataloggingType, through GetFilterData when real-time filtering is on. The chart series
        /// grow in step, the header shows the value, and the labels show the record's start, end
        /// and duration.
        /// </summary>
        private void LogPoint()
        {
            CountPollCount++;
            float measurement = DataloggingType == 0 ? GARROVEX.Flow_Data.rate : GARROVEX.Flow_Data.flow;
            float filtered = RealTimeFilter == 1 ? FilterNext(measurement) : measurement;
            DateTime now = DateTime.Now;
            // StartTime is cleared by Start and by Reset Record: the next point starts the record.
            if (StartTime == default)
            {
                StartTime = now;
            }
            NowTime = now;
            Period = NowTime - StartTime;
            LTStartTime.Content = StartTime.ToString("yyyy-MM-dd HH:mm:ss");
            LTEndTime.Content = NowTime.ToString("yyyy-MM-dd HH:mm:ss");
            LTDuration.Content = ((int)Period.TotalHours).ToString("00") + Period.ToString(@"\:mm\:ss");

            DataList.Add(new DisplayData { Number = CountPollCount, RealTime = now, Measurement = measurement, FilterData = filtered });
            vardatetime.Add(now);
            DisplayOriginX.Add(now);
            DisplayData.Add(measurement);
            DisplayOriginData.Add(measurement);
            DisplayFilterData.Add(filtered);
            datesDataSource.RaiseDataChanged();
            DisplayDataSource.RaiseDataChanged();
            DisplayOriginDataSource.RaiseDataChanged();
            DisplayFilterDataSource.RaiseDataChanged();

            headerContents.Text = (DataloggingType == 0 ? "Velocity = " : "Flow Rate = ") + measurement.ToString("0.00");
        }

        /// <summary>
        /// Feeds one value to GetFilterData at its next position and gives the filtered value:
        /// the first positions pass unfiltered, then the first-order rule applies.
        /// </summary>
        private float FilterNext(float value)
        {
            int position = GetFilterData.FilterPosition;
            GetFilterData.OriginData[position] = value;
            GetFilterData.NoFilter();
            GetFilterData.FirstOrder();
            GetFilterData.FilterPosition++;
            return GetFilterData.FilterData[position];
        }

        #endregion
    }
}
