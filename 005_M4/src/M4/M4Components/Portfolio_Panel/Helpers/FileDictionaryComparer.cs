/*
 * Treats two column-to-value dictionaries as equal by their content, in any key order, so rows can
 * be matched in hashed collections. Equals checks the counts and then each key's inner Value.
 * GetHashCode sorts the keys first, so equal content hashes alike.
 */
using System.Collections.Generic;
using System.Linq;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// Two file rows are equal when they have the same columns with the same values.
    /// </summary>
    public class FileDictionaryComparer : IEqualityComparer<Dictionary<string, ValueAndTalnetorProperty>>
    {
        public bool Equals(Dictionary<string, ValueAndTalnetorProperty> x, Dictionary<string, ValueAndTalnetorProperty> y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null || x.Count != y.Count)
                return false;

            foreach (var pair in x)
            {
                // A null entry and an entry whose Value is null count as equal, because both sides
                // reduce to null.
                if (!y.TryGetValue(pair.Key, out var other) || pair.Value?.Value != other?.Value)
                    return false;
            }
            return true;
        }

        public int GetHashCode(Dictionary<string, ValueAndTalnetorProperty> obj)
        {
            int hash = 17;
            foreach (var pair in obj.OrderBy(p => p.Key))
            {
                hash = hash * 31 + pair.Key.GetHashCode();
                hash = hash * 31 + (pair.Value?.Value?.GetHashCode() ?? 0);
            }
            return hash;
        }
    }
}
