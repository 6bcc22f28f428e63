/*
 * Loads, caches and serves SVA lines for charts and scripts. GetBreakpoints fetches the breakpoint
 * list from the formulas service, and LoadSVAStudies fetches compressed XML metrics for a symbol
 * and turns them into one study per breakpoint or tag. GetSVALines keeps those results in a cache
 * per symbol and data feed, guarded by a lock. Find looks studies up in that cache by acronym, and
 * SetSVAScripts uses both to feed values into script output. Public entry points that reach the
 * service check the main form's SVA access flag first, and failures while loading are reported to
 * the main form's output rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using M4.Chart.ChartTools.SVAIndicators.Helpers;
using M4.FormulasService;
using Modulus.TradeScript;

namespace M4.Chart.ChartTools.SVAIndicators
{
    public class SVAIndicatorsManager
    {
        private frmMain _frmMain;
        /// <summary>
        /// Created on first access to Manager and shared afterwards.
        /// </summary>
        private static SVAIndicatorsManager _manager;

        private bool? _hasAccess;

        public static SVAIndicatorsManager Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new SVAIndicatorsManager();
                }
                return _manager;
            }
        }

        /// <summary>
        /// Cache of loaded studies per symbol and data feed; GetSVALines replaces an entry whole
        /// and Find reads it, both under _svaLocker.
        /// </summary>
        Dictionary<SVARequest, Dictionary<Breakpoint, SVAStudy>> _svaStudies = new Dictionary<SVARequest, Dictionary<Breakpoint, SVAStudy>>();

        private object _svaLocker = new object();

        public SVAIndicatorsManager()
        {
            _frmMain = frmMain.GInstance;
        }

        public string[] GetBreakpointsNames()
        {
            // Produces labels made of the acronym with line breaks removed, then " - ", then the
            // name.
            return GetBreakpoints().Select(x => x.Acronym.Replace("\n", "") + " - " + x.Name).ToArray();
        }

        public List<Breakpoint> GetBreakpoints()
        {
            List<Breakpoint> l = new List<Breakpoint>();
            // Without access, or when the request or parsing fails, an empty list is returned.
            if (CheckSVAAccess())
            {
                MemoryStream stream = null;
                try
                {
                    Service service = new Service();
                    byte[] data = service.GetBreakpoints();
                    service.Dispose();
                    // The service returns compressed bytes, which are expanded before XML
                    // deserialization.
                    stream = new MemoryStream(Utils.Decompress(data));
                    stream.Position = 0;

                    XmlSerializer serializer = new XmlSerializer(typeof(List<Breakpoint>));
                    List<Breakpoint> breakpoints = serializer.Deserialize(stream) as List<Breakpoint>;
                    if (breakpoints != null)
                    {
                        l = breakpoints;
                    }
                }
                catch (Exception ex)
                {
                    string strData = "";
                    if (stream != null)
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            strData = reader.ReadToEnd();
                        }
                    }
                    // The response text is kept in the warning only when it is at most 250
                    // characters or mentions an exception.
                    if (strData.Length > 250 && !strData.Contains("Exception"))
                    {
                        strData = "";
                    }
                    _frmMain.WriteWarningOutput(string.Format("{0}{1}{2}", ex, Environment.NewLine, strData),
                        OutputIcon.Warning, OutputType.Alerts);
                }
                finally
                {
                    if (stream != null)
                    {
                        stream.Dispose();
                    }
                }
            }
            return l;
        }

        public Dictionary<Breakpoint, SVAStudy> GetSVALines(string symbol, string dataProvider, DateTime startDate, DateTime endDate)
        {
            Dictionary<Breakpoint, SVAStudy> dict = new Dictionary<Breakpoint, SVAStudy>();

            if (CheckSVAAccess())
            {
                lock (_svaLocker)
                {
                    SVARequest request = new SVARequest { Symbol = symbol, DataFeed = dataProvider };
                    // Reloads when nothing is cached, the entry is empty, or any study has no
                    // values or does not cover the requested range by date. For example, a cache
                    // starting one day after startDate triggers a full reload for all breakpoints.
                    if (!_svaStudies.ContainsKey(request) || _svaStudies[request].Count == 0 ||
                        _svaStudies[request].Values.Any(x => x.Values.Count == 0 || (startDate.Date < x.Values.Keys.Min().Date) || (endDate.Date > x.Values.Keys.Max().Date)))
                    {
                        _svaStudies[request] = LoadSVAStudies(symbol, dataProvider, startDate, endDate);
                    }
                    // The cached dictionary itself is returned, so callers see later changes made
                    // to it.
                    dict = _svaStudies[request];
                }
            }
            return dict;
        }

        public SVAStudy Find(string symbol, string dataProvider, string acronym)
        {
            SVAStudy study = null;
            lock (_svaLocker)
            {
                SVARequest request = new SVARequest { Symbol = symbol, DataFeed = dataProvider };
                if (_svaStudies.ContainsKey(request))
                {
                    // Matches the acronym with line breaks removed. Only cached studies are
                    // searched, so GetSVALines must have run for this symbol and feed; otherwise
                    // null is returned.
                    study = _svaStudies[request].FirstOrDefault(x => Equals(x.Key.Acronym.Replace("\n", ""), acronym)).Value;
                }
            }
            return study;
        }

        public bool CheckSVAAccess()
        {
            return _frmMain.SVAIndicators;
        }

        /// <summary>
        /// Returns an empty string when every SVA parameter was filled or the script has none;
        /// otherwise it returns an error message.
        /// </summary>
        public string SetSVAScripts(string symbol, string dataProvider, DateTime startDate, DateTime endDate, string script, ScriptOutput scriptOutput)
        {
            string error = string.Empty;
            var svaParams = scriptOutput.GetSVA(script);
            if (svaParams.Count() > 0)
            {
                if (CheckSVAAccess())
                {
                    // Loads or refreshes the cache for the date range so that Find below can see
                    // the studies.
                    Dictionary<Breakpoint, SVAStudy> dict = GetSVALines(symbol, dataProvider, startDate, endDate);

                    // Stops at the first parameter with no study or with no values, so earlier
                    // parameters may already have been given values.
                    foreach (string param in svaParams)
                    {
                        SVAStudy study = Find(symbol, dataProvider, param);
                        if (study != null)
                        {
                            if (study.Values.Count > 0)
                            {
                                // Dates and values are passed as two parallel lists in the
                                // dictionary's enumeration order, with the values converted to
                                // double.
                                scriptOutput.SetSVAValues(param, study.Values.Keys.ToList(),
                                    study.Values.Values.Select(x => (double)x).ToList());
                            }
                            else
                            {
                                error = "No records loaded for symbol " + symbol;
                                break;
                            }
                        }
                        else
                        {
                            error = "Undefined SVA function '" + param + "'";
                            break;
                        }
                    }
                }
                else
                {
                    error = "You don't have permissions to SVA Lines.";
                }
            }
            return error;
        }

        private Dictionary<Breakpoint, SVAStudy> LoadSVAStudies(string symbol, string dataProvider, DateTime startDate, DateTime endDate)
        {
            Dictionary<Breakpoint, SVAStudy> result = new Dictionary<Breakpoint, SVAStudy>();
            // A missing symbol or feed, or a start not before the end, yields an empty result
            // without a service call.
            if (!string.IsNullOrEmpty(symbol) && !string.IsNullOrEmpty(dataProvider) && startDate < endDate)
            {
                try
                {
                    List<Breakpoint> breakpoints = GetBreakpoints();
                    Service service = new Service();
                    // The Eikon feed name is replaced according to which Eikon stream the main
                    // form uses; with neither flag set it stays "Eikon".
                    if (dataProvider == "Eikon")
                    {
                        if (frmMain.GInstance.EikonStream)
                        {
                            dataProvider = "Refinitiv Eikon";
                        }
                        else if (frmMain.GInstance.EikonMetastockStream)
                        {
                            dataProvider = "Metastock Xenith";
                        }
                    }
                    byte[] data = service.GetSVAMetrics(symbol, dataProvider, startDate, endDate);
                    service.Dispose();
                    MemoryStream stream = null;
                    try
                    {
                        data = Utils.Decompress(data);
                        stream = new MemoryStream(data);
                        stream.Position = 0;

                        XmlSerializer serializer = new XmlSerializer(typeof(List<SVAStudyParams>));
                        List<SVAStudyParams> props = serializer.Deserialize(stream) as List<SVAStudyParams>;
                        if (props != null)
                        {
                            foreach (SVAStudyParams param in props)
                            {
                                // A tagged entry becomes a single study. Its key is a new
                                // Breakpoint whose acronym is the tag's first word, so "SR Line"
                                // gives "SR".
                                if (!string.IsNullOrEmpty(param.Tag))
                                {
                                    SVAStudy study = new SVAStudy
                                    {
                                        Name = param.Tag,
                                        Tag = param.Tag,
                                        Symbol = symbol
                                    };
                                    if (param.Dates != null && param.Dates.Count > 0)
                                    {
                                        int count = param.Dates.Count;
                                        for (int i = 0; i < count; i++)
                                        {
                                            // Dates and Values are read in parallel by index, so
                                            // both lists must have the same length.
                                            DateTime dt = param.ToDate(param.Dates[i]);
                                            study.Values[dt] = param.Values[i];
                                        }
                                        ExtendDates(study.Values);
                                    }
                                    // SR Line goes to panel index 1, while other studies keep 0.
                                    if (param.Tag == "SR Line")
                                    {
                                        study.PanelIndex = 1;
                                    }
                                    string acronym = param.Tag.Split(' ')[0];
                                    Breakpoint breakpoint = new Breakpoint
                                    {
                                        Name = param.Tag,
                                        Acronym = acronym
                                    };
                                    // Breakpoint compares by reference, so each new key is
                                    // distinct, and lookups rely on Find's acronym scan.
                                    result[breakpoint] = study;
                                }
                                else
                                {
                                    // An untagged entry is expanded into one study per breakpoint,
                                    // with each value scaled by that breakpoint's Multiply; for
                                    // example, 100 with Multiply 1.5 gives 150.
                                    for (int j = 0; j < breakpoints.Count; j++)
                                    {
                                        Breakpoint bp = breakpoints[j];
                                        SVAStudy study = new SVAStudy
                                        {
                                            Tag = "SVA " + bp.Acronym + " (" + bp.Name + ")",
                                            Name = bp.Name,
                                            Symbol = symbol
                                        };

                                        if (param.Dates != null && param.Dates.Count > 0)
                                        {
                                            int count = param.Dates.Count;
                                            for (int i = 0; i < count; i++)
                                            {
                                                DateTime dt = param.ToDate(param.Dates[i]);
                                                study.Values[dt] = param.Values[i] * bp.Multiply;
                                            }
                                            ExtendDates(study.Values);
                                        }
                                        result[bp] = study;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        string strData = "";
                        if (stream != null)
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                strData = reader.ReadToEnd();
                            }
                        }
                        if (strData.Length > 250 && !strData.Contains("Exception"))
                        {
                            strData = "";
                        }
                        _frmMain.WriteWarningOutput(string.Format("{0}{1}{2}", ex, Environment.NewLine, strData),
                            OutputIcon.Warning, OutputType.Alerts);
                    }
                    finally
                    {
                        if (stream != null)
                        {
                            stream.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors outside parsing, such as a failing metrics call, go to the general
                    // output instead of a warning.
                    _frmMain.WriteOutput(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Pads the values forward one day at a time with the last value until one day past today.
        /// For example, a last key two days before today adds yesterday, today and tomorrow.
        /// </summary>
        private void ExtendDates(Dictionary<DateTime, decimal> target)
        {
            if (target.Count > 0)
            {
                DateTime dt = target.Keys.Max().Date;
                decimal val = target[dt];
                DateTime date = DateTime.Now.Date;
                while (dt <= date)
                {
                    dt = dt.AddDays(1);
                    target.Add(dt, val);
                }
            }
        }

        /// <summary>
        /// Each new date later than the current latest key gets the value that is last in the
        /// dictionary's enumeration order; earlier or equal dates are ignored.
        /// </summary>
        public void UpdateDates(SVAStudy study, params DateTime[] newDates)
        {
            if (study != null && study.Values.Count > 0)
            {
                DateTime max = study.Values.Keys.Max();
                DateTime min = study.Values.Keys.Min();
                foreach (DateTime val in newDates.Where(x => x > max))
                {
                    decimal lastValue = study.Values.Values.Last();
                    study.Values[val] = lastValue;
                }
            }
        }

        public void CompressDates(SVAStudy study, List<DateTime> dates)
        {
            // Runs only when the number of dates differs from the number of values.
            if (study != null && study.Values.Count > 0 && dates.Count != study.Values.Count)
            {
                // First and Last follow the dictionary's enumeration order and are treated below
                // as the earliest and latest keys.
                DateTime min = study.Values.Keys.First();
                DateTime max = study.Values.Keys.Last();
                Dictionary<DateTime, decimal> dictRes = new Dictionary<DateTime, decimal>();

                foreach (DateTime dt in dates)
                {
                    decimal val = default(decimal);
                    // Matching is by calendar day, but the result keeps each given date, with its
                    // time, as the key.
                    DateTime key = dt.Date;
                    if (study.Values.ContainsKey(key))
                    {
                        val = study.Values[key];
                    }
                    else if (key < min)
                    {
                        // Dates before the first key take the first value, and any other unmatched
                        // date takes the last one.
                        val = study.Values[min];
                    }
                    else
                    {
                        val = study.Values[max];
                    }

                    // Values of zero or below are stored as -987654321.
                    dictRes[dt] = val > 0 ? val : -987654321;
                }
                // The study's dictionary is replaced, so its keys become exactly the given dates.
                study.Values = dictRes;
            }
        }
    }
}
