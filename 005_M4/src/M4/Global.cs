/*
 * Keeps a map from symbol to time-zone name. The map is saved as comma-separated lines in
 * SymbolInfo.dat, and unknown symbols are filled in by an HTTP lookup against the configured
 * BarChart URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using CommonObjects;

namespace M4
{
    internal static class Global
    {
        public const string EstTimeZone = "Eastern Standard Time";
        public const string CstTimeZone = "Central Standard Time";
        static string SymbolInfoFile = Path.Combine(PathConstants.AppPath, "SymbolInfo.dat");
        internal static Dictionary<string, string> SymbolTimeZones = new Dictionary<string, string>();

        /// <summary>
        /// Reloads the map from file. Any failure, such as a missing file, a line without a comma
        /// or a repeated symbol, silently ends loading and keeps the entries read so far.
        /// </summary>
        internal static void LoadTimeZones()
        {
            try
            {
                SymbolTimeZones.Clear();

                var sr = new StreamReader(SymbolInfoFile);
                while (!sr.EndOfStream)
                {
                    var sl = sr.ReadLine().Split(',');
                    SymbolTimeZones.Add(sl[0], sl[1]);
                }
                sr.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes each entry as "symbol,zone", the format LoadTimeZones reads back. Errors are
        /// swallowed.
        /// </summary>
        internal static void SaveTimeZones()
        {
            try
            {
                var sr = new StreamWriter(SymbolInfoFile);
                foreach (var sym in SymbolTimeZones.Keys)
                {
                    sr.WriteLine($"{sym},{SymbolTimeZones[sym]}");
                }
                sr.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the response body as text, or an empty string when no stream is returned or a
        /// WebException occurs. Other exceptions propagate.
        /// </summary>
        public static string OpenURL(string url)
        {
            var result = "";
            try
            {
                var wc = new WebClient() { Proxy = null };
                var stream = wc.OpenRead(url);
                if (stream == null)
                    return "";
                result = new StreamReader(stream).ReadToEnd();
            }
            catch (WebException)
            {
                return result;
            }
            return result;
        }

        /// <summary>
        /// Only queries symbols not already mapped. A response mentioning Chicago gives Central,
        /// otherwise Eastern, and any name containing "^" is forced to Central. An empty response
        /// adds nothing, so that symbol is looked up again next time.
        /// </summary>
        public static void AddSymbol(ManagerSymbol symbol)
        {
            if (!SymbolTimeZones.ContainsKey(symbol.Name))
            {
                var result = OpenURL(Properties.BarChartSettings.Default.WebUrl + "instruments/?lookup=" + symbol.Name);
                if (result != "")
                {
                    var symtz = EstTimeZone;
                    if (result.Contains("Chicago"))
                        symtz = CstTimeZone;
                    else if (result.Contains("New_York"))
                        symtz = EstTimeZone;

                    if (symbol.Name.Contains("^"))
                        symtz = CstTimeZone;

                    SymbolTimeZones.Add(symbol.Name, symtz);
                }
            }
        }
    }
}
