/*
 * Holds three strings: a formula, a destination column name and a condition. It has no behaviour.
 */
using System;
namespace CommonObjects
{
    [Serializable]
    public class FormulaForTemplate
    {
        public string Formula { get; set; }

        public string DestinationColumn { get; set; }

        public string Condition { get; set; }
    }
}
