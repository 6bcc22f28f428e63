/*
 * Holds one dated sample with a ratio and a momentum value; Clone builds a new point with the same
 * values.
 */
using System;

namespace CustomUi.JALVANEX.Helpers
{
    public class DataPoint
    {
        public DateTime DataDate { get; set; }
        public float Ratio { get; set; }
        public float Momentum { get; set; }

        public DataPoint(DateTime date, float ratio, float momentum)
        {
            DataDate = date;
            Ratio = ratio;
            Momentum = momentum;
        }

        public DataPoint Clone()
        {
            return new DataPoint(DataDate, Ratio, Momentum);
        }
    }
}
