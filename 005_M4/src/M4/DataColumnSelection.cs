/*
 * Holds one formula column chosen for a data view: the formula wrapper, periodicity, bar interval,
 * maximum bar count and two display flags. Equality and hashing use only Formula, Periodicity,
 * Interval and MaxBars. Two selections that differ only in ShowResult or ShowReverseResult
 * therefore compare equal and hash alike.
 */
using System;
using System.Collections.Generic;

namespace M4
{
    [Serializable]
    public class DataColumnSelection : IEquatable<DataColumnSelection>
    {
        public ItemWrapper Formula;
        public ManagerPeriodicity Periodicity;
        public int Interval;
        public int MaxBars;
        /// <summary>
        /// The column shows the plain result unless this is cleared.
        /// </summary>
        public bool ShowResult = true;
        public bool ShowReverseResult;

        /// <summary>
        /// The names of the custom indicators the column's formula uses.
        /// </summary>
        public List<string> CustomIndicators => Formula == null ? new List<string>() : new List<string> { Formula.Name };
        
        public override bool Equals(object obj)
        {
            return Equals(obj as DataColumnSelection);
        }

        public bool Equals(DataColumnSelection other)
        {
            // A null argument gives false. Formula is compared through the default comparer, so
            // two null formulas count as equal.
            return other != null &&
                   EqualityComparer<ItemWrapper>.Default.Equals(Formula, other.Formula) &&
                   Periodicity == other.Periodicity && 
                   Interval == other.Interval &&
                   MaxBars == other.MaxBars;
        }

        public override int GetHashCode()
        {
            // The hash combines exactly the fields that Equals compares, so equal selections
            // always produce equal hashes.
            int hashCode = -1636556908;
            hashCode = hashCode * -1521134295 + EqualityComparer<ItemWrapper>.Default.GetHashCode(Formula);
            hashCode = hashCode * -1521134295 + Periodicity.GetHashCode();
            hashCode = hashCode * -1521134295 + Interval.GetHashCode();
            hashCode = hashCode * -1521134295 + MaxBars.GetHashCode();
            return hashCode;
        }

        public static bool operator ==(DataColumnSelection selection1, DataColumnSelection selection2)
        {
            // The default comparer returns true when both sides are null and false when only one
            // is. Otherwise it calls Equals, which avoids recursing back into this operator.
            return EqualityComparer<DataColumnSelection>.Default.Equals(selection1, selection2);
        }

        public static bool operator !=(DataColumnSelection selection1, DataColumnSelection selection2)
        {
            return !(selection1 == selection2);
        }
    }
}
