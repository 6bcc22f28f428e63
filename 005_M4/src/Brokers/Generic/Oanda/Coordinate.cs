/*
 * Holds two integers, File and Row, which the constructor sets and which callers can change later.
 */
namespace Brokers.Generic.Oanda
{
    public class Coordinate
    {
        public int File { get; set; }

        public int Row { get; set; }

        public Coordinate(int file, int row)
        {
            this.File = file;
            this.Row = row;
        }
    }
}
