/*
 * Pairs a date and a value with X and Y positions, which are both zero after construction.
 */
using System;

namespace CustomUi.JALVANEX.Helpers
{
    public class DateData
    {
        public DateTime Date;
        public float Value;
        public float YPos, XPos;

        public DateData(DateTime date, float value)
        {
            Date = date;
            Value = value;
            XPos = 0;
            YPos = 0;
        }
    }
}
