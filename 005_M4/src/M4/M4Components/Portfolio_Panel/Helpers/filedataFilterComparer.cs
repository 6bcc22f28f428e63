using System.Collections.Generic;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// Two file rows are equal when the columns named in Properties hold the same values; the
    /// other columns are not compared. Properties is static, so set it before Distinct runs.
    /// </summary>
    public class filedataFilterComparer : IEqualityComparer<Dictionary<string, ValueAndTalnetorProperty>>
    {
        public static List<string> Properties { get; set; } = new List<string>();

        public bool Equals(Dictionary<string, ValueAndTalnetorProperty> x, Dictionary<string, ValueAndTalnetorProperty> y)
        {
            if (ReferenceEquals(x, y))
                return true;
            if (x == null || y == null)
                return false;

            foreach (string property in Properties)
            {
                if (GetValue(x, property) != GetValue(y, property))
                    return false;
            }
            return true;
        }

        public int GetHashCode(Dictionary<string, ValueAndTalnetorProperty> obj)
        {
            int hash = 17;
            foreach (string property in Properties)
            {
                hash = hash * 31 + (GetValue(obj, property)?.GetHashCode() ?? 0);
            }
            return hash;
        }

        private static string GetValue(Dictionary<string, ValueAndTalnetorProperty> row, string property)
        {
            return row.TryGetValue(property, out var value) ? value?.Value : null;
        }
    }
}
