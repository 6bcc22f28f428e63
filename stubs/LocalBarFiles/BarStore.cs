// Stand-in helper, not part of M4: the market data that every feed, broker and server stand-in in
// stubs/ answers with. One SYMBOL.csv per symbol (Date,Open,High,Low,Close,Volume, a header line
// first) in one folder: the setting M4_BAR_FILES (environment), else BarFiles beside the program.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace LocalBarFiles
{
    public class Bar
    {
        public DateTime Date;
        public double Open;
        public double High;
        public double Low;
        public double Close;
        public double Volume;
    }

    public static class BarStore
    {
        public const string FolderSetting = "M4_BAR_FILES";

        public static string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable(FolderSetting);
                return string.IsNullOrEmpty(folder) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BarFiles") : folder;
            }
        }

        /// <summary>The symbols that have a bar file, sorted.</summary>
        public static List<string> Symbols()
        {
            if (!Directory.Exists(Folder)) return new List<string>();
            return Directory.GetFiles(Folder, "*.csv").Select(Path.GetFileNameWithoutExtension)
                .OrderBy(s => s, StringComparer.OrdinalIgnoreCase).ToList();
        }

        public static bool Exists(string symbol)
        {
            return !string.IsNullOrWhiteSpace(symbol) && File.Exists(PathOf(symbol));
        }

        /// <summary>The bars of a symbol, oldest first; null for a symbol without a file.</summary>
        public static List<Bar> Read(string symbol)
        {
            if (!Exists(symbol)) return null;
            var bars = new List<Bar>();
            foreach (var line in File.ReadAllLines(PathOf(symbol)))
            {
                var f = line.Split(',');
                DateTime date;
                if (f.Length < 6 || !DateTime.TryParse(f[0].Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    continue;
                bars.Add(new Bar
                {
                    Date = date,
                    Open = Num(f[1]), High = Num(f[2]), Low = Num(f[3]), Close = Num(f[4]), Volume = Num(f[5])
                });
            }
            return bars.OrderBy(b => b.Date).ToList();
        }

        /// <summary>The latest bar of a symbol; null for a symbol without a file or bars.</summary>
        public static Bar Last(string symbol)
        {
            var bars = Read(symbol);
            return bars == null || bars.Count == 0 ? null : bars[bars.Count - 1];
        }

        private static string PathOf(string symbol)
        {
            return Path.Combine(Folder, symbol.Trim() + ".csv");
        }

        private static double Num(string text)
        {
            return double.Parse(text.Trim(), CultureInfo.InvariantCulture);
        }
    }
}
