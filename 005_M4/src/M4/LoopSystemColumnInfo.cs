namespace M4
{
    /// <summary>
    /// The Tag of a loop trading system's condition column in a quote list: which step, leg (stops
    /// follow the legs) and condition the column shows.
    /// </summary>
    public class LoopSystemColumnInfo
    {
        public LoopSystemColumnInfo(int stepIndex, int legIndex, int conditionIndex)
        {
            StepIndex = stepIndex;
            LegIndex = legIndex;
            ConditionIndex = conditionIndex;
        }

        public int StepIndex { get; }

        public int LegIndex { get; }

        public int ConditionIndex { get; }
    }
}
