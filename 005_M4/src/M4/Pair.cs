using System;

namespace M4
{
    /// <summary>
    /// Three values kept together (the portfolio watch's price, value and change of one currency,
    /// or the three columns that show them).
    /// </summary>
    [Serializable]
    public class Pair<T1, T2, T3>
    {
        public Pair()
        {
        }

        public Pair(T1 first, T2 second, T3 third)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public T1 First { get; set; }

        public T2 Second { get; set; }

        public T3 Third { get; set; }
    }
}
