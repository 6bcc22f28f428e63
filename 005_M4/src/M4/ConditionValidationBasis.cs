namespace M4
{
    /// <summary>
    /// When a loop system's condition is checked: on each print (tick), or on the close of a bar. The
    /// values follow the order of the condition's Validation Basis combo box.
    /// </summary>
    public enum ConditionValidationBasis
    {
        Print,
        Close
    }
}
