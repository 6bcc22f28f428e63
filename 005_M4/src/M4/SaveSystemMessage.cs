namespace M4
{
    /// <summary>
    /// The part of a loop trading system whose setup asks to be saved: the number of steps, a step
    /// or a leg.
    /// </summary>
    public enum SaveSystemMessage
    {
        StepCount,
        Step,
        Leg
    }
}
