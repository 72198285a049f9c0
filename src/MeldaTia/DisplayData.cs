/*
 * Plain data holder pairing a sequence number and timestamp with two float values.
 */
using System;

namespace MeldaTia
{
    public class DisplayData
    {
        public int Number { get; set; }
        public DateTime RealTime { get; set; }
        public float Measurement { get; set; }
        public float FilterData { get; set; }
    }
}
