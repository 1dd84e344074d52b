using System;

namespace CommonHelpers.Models
{
    /// <summary>
    /// One point of the line chart: the chart reads Date and Value by name.
    /// </summary>
    public class ChartDataPoint
    {
        public DateTime Date { get; set; }

        public double Value { get; set; }
    }
}
