namespace M4.Forms.Styling
{
    /// <summary>
    /// The condition under which a cell takes one of its style's value styles: any value, a value
    /// equal to, at most or at least the first number, or one between the two numbers. The values
    /// run 0, 1, 2 ... because the styling control lists them in this order and stores the index.
    /// </summary>
    public enum ValueFormattingType
    {
        Any,
        EqualTo,
        LessThanOrEqualTo,
        GreaterThanOrEqualTo,
        Between
    }
}
