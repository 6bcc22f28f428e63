namespace M4
{
    /// <summary>
    /// How a currency report converts a value into another currency: divided or multiplied by the
    /// rate. The names equal the texts of the report row's operation list.
    /// </summary>
    public enum MathOperation
    {
        Divide,
        Multiply
    }
}
