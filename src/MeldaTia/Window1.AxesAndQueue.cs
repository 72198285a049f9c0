/*
 * Converts DateTime values to the double coordinates of the OriginX, FOriginX and FFilterX chart
 * axes, and defines ModbusQueue, which pairs a start address with a length.
 */
using MeldaTia;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Npgsql;
using System;
using System.IO.Ports;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using static MeldaTia.GARROVEX;

namespace MeldaTia
{
    public partial class Window1 : Window
    {
        /// <summary>
        /// Each helper casts its axis to AxisBase&lt;DateTime&gt; and calls its ConvertToDouble
        /// delegate; an axis of any other type throws InvalidCastException.
        /// </summary>
        private double OriginXToDouble(DateTime x) => ((AxisBase<DateTime>)OriginX).ConvertToDouble.Invoke(x);
        private double FOriginXToDouble(DateTime x) => ((AxisBase<DateTime>)FOriginX).ConvertToDouble.Invoke(x);
        private double FFilterXToDouble(DateTime x) => ((AxisBase<DateTime>)FFilterX).ConvertToDouble.Invoke(x);

        private struct ModbusQueue
        {
            public ushort StartAddress;
            public ushort Length;
        }
    }
}
