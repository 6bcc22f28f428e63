namespace M4
{
    /// <summary>
    /// The operator that combines two symbols' values (relative strength formulas, currency
    /// translations).
    /// </summary>
    public enum MathOperator
    {
        Plus,
        Minus,
        Multiple,
        Devide
    }
}
