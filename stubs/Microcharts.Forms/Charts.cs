// Stand-in for Microcharts (not served here): the data of a donut chart. On a phone a renderer draws it.
using System.Collections.Generic;
using SkiaSharp;

namespace Microcharts
{
    public class Entry
    {
        public Entry(float value)
        {
            Value = value;
        }

        public float Value { get; }
        public SKColor Color { get; set; }
        public string Label { get; set; }
        public string ValueLabel { get; set; }
    }

    public class DonutChart
    {
        public IEnumerable<Entry> Entries { get; set; }
        public float LabelTextSize { get; set; }
    }
}
