// Stand-in for the StockChartX ActiveX chart control (the native renderer behind 001's AxStockChartX
// and 008's _DStockChartX), which can't be had here and which Mono could not host. It is plain:
// it keeps the panels, series, values, settings and order/position objects the program puts in and
// gives them back (record counts, values, dates, series names and types, colours, quantities).
// Records count from 1; a missing value reads as -987654321, the chart's "no value" that the program
// checks for. Its picture (on screen through 001's AxStockChartX, and SaveChartBitmap's file) is
// plain: each panel a band, each of its series a line over the records. Drawing objects, scrolling,
// printing and the members the program does not call do nothing and return defaults. Chart files
// (SaveFile/LoadFile) are in the stand-in's own XML format: the symbol, the panel count, every series
// with its records, and the per-series and per-object settings.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using STOCKCHARTXLib;

namespace StockChartX
{
    public class StockChartXControl : _DStockChartX
    {
        private const double NullValue = -987654321.0;

        private class Series
        {
            public string Name;
            public SeriesType Type;
            public int Panel;
            public List<double> JDates = new List<double>();
            public List<double> Values = new List<double>();
        }

        private readonly List<Series> series = new List<Series>();

        // What the per-series and per-object setters put in, keyed "member|...|series or object key".
        private readonly Dictionary<string, object> settings = new Dictionary<string, object>();

        private Series Find(string name) => series.Find(s => s.Name == name);

        private T Get<T>(string key, T otherwise = default) => settings.TryGetValue(key, out object value) ? (T)value : otherwise;

        private void Set(string key, object value) => settings[key] = value;

        private void Forget(string key)
        {
            foreach (string k in settings.Keys.Where(k => k.EndsWith("|" + key)).ToList())
                settings.Remove(k);
        }

        private static void Insert(Series s, double jDate, double value)
        {
            int i = s.JDates.FindIndex(d => d >= jDate);
            if (i < 0) { s.JDates.Add(jDate); s.Values.Add(value); }
            else if (s.JDates[i] == jDate) s.Values[i] = value;
            else { s.JDates.Insert(i, jDate); s.Values.Insert(i, value); }
        }

        private void Insert(string name, object jDates, object values)
        {
            Series s = Find(name);
            if (s == null) return;
            double[] dates = ((Array)jDates).Cast<object>().Select(Convert.ToDouble).ToArray();
            double[] vals = ((Array)values).Cast<object>().Select(Convert.ToDouble).ToArray();
            for (int i = 0; i < dates.Length && i < vals.Length; i++) Insert(s, dates[i], vals[i]);
        }

        // Panels and series

        public int PanelCount { get; set; }

        public int AddChartPanel() => PanelCount++;

        public int AddSeries(string Name, SeriesType Type, int Panel)
        {
            if (PanelCount == 0) PanelCount = 1;
            if (Panel < 0 || Panel >= PanelCount) Panel = PanelCount - 1;
            RemoveSeries(Name);
            series.Add(new Series { Name = Name, Type = Type, Panel = Panel });
            return series.Count - 1;
        }

        public void RemoveSeries(string Name) { series.RemoveAll(s => s.Name == Name); Forget(Name); }

        public int SeriesCount => series.Count;

        public string get_SeriesName(int Index) => Index >= 0 && Index < series.Count ? series[Index].Name : "";

        public int GetPanelBySeriesName(string Series) => Find(Series)?.Panel ?? -1;

        public SeriesType get_SeriesType(string Name) => Find(Name)?.Type ?? default(SeriesType);

        public void set_SeriesType(string Name, SeriesType value) { Series s = Find(Name); if (s != null) s.Type = value; }

        public bool get_SeriesVisible(string Name) => Get("SeriesVisible|" + Name, true);

        public void set_SeriesVisible(string Name, bool value) => Set("SeriesVisible|" + Name, value);

        // Values

        public void AppendValue(string Name, double JDate, double Value)
        {
            Series s = Find(Name);
            if (s == null) return;
            s.JDates.Add(JDate);
            s.Values.Add(Value);
        }

        public void EditValue(string Name, double JDate, double Value)
        {
            Series s = Find(Name);
            int i = s?.JDates.LastIndexOf(JDate) ?? -1;
            if (i >= 0) s.Values[i] = Value;
        }

        public void ClearValues(string Name) { Series s = Find(Name); s?.JDates.Clear(); s?.Values.Clear(); }

        public void InsertSeriesValues(string Series, ref object JDate, ref object val) => Insert(Series, JDate, val);

        public void InsertOHLCValues(string Symbol, ref object JDate, ref object high, ref object low, ref object open, ref object close, ref object volume)
        {
            Insert(Symbol + ".open", JDate, open);
            Insert(Symbol + ".high", JDate, high);
            Insert(Symbol + ".low", JDate, low);
            Insert(Symbol + ".close", JDate, close);
            Insert(Symbol + ".volume", JDate, volume);
        }

        public double GetValue(string Name, int Record)
        {
            Series s = Find(Name);
            return s != null && Record >= 1 && Record <= s.Values.Count ? s.Values[Record - 1] : NullValue;
        }

        public double GetJDate(string Name, int Record)
        {
            Series s = Find(Name);
            return s != null && Record >= 1 && Record <= s.JDates.Count ? s.JDates[Record - 1] : NullValue;
        }

        public double GetMaxValue(string Series) => Find(Series)?.Values.DefaultIfEmpty(0).Max() ?? 0;

        public double GetMinValue(string Series) => Find(Series)?.Values.DefaultIfEmpty(0).Min() ?? 0;

        public int RecordCount => series.Count == 0 ? 0 : series.Max(s => s.Values.Count);

        public int FirstVisibleRecord { get; set; }

        public int LastVisibleRecord { get; set; }

        public int VisibleRecordCount => LastVisibleRecord > 0 ? LastVisibleRecord - FirstVisibleRecord + 1 : RecordCount;

        // Julian day numbers (days since noon 1 January 4713 BC); an OLE date counts from 30 December 1899.
        public double ToJulianDate(int nYear, int nMonth, int nDay, int nUHour, int nUMinute, int nUSecond) => ToJulianDateEx(nYear, nMonth, nDay, nUHour, nUMinute, nUSecond, 0);

        public double ToJulianDateEx(int nYear, int nMonth, int nDay, int nUHour, int nUMinute, int nUSecond, int nUMilliSecond) => new DateTime(nYear, nMonth, nDay, nUHour, nUMinute, nUSecond, nUMilliSecond).ToOADate() + 2415018.5;

        // Series styles

        public int get_SeriesColor(string Name) => Get("SeriesColor|" + Name, 0);

        public void set_SeriesColor(string Name, int value) => Set("SeriesColor|" + Name, value);

        public uint get_SeriesPriceColor(string Name) => Get("SeriesPriceColor|" + Name, 0u);

        public void set_SeriesPriceColor(string Name, uint value) => Set("SeriesPriceColor|" + Name, value);

        public void SetSeriesUpDownColors(string Name, uint UpColor, uint DownColor) { Set("UpColor|" + Name, UpColor); Set("DownColor|" + Name, DownColor); }

        public uint GetSerieCandlesUpColor(string Name) => Get("UpColor|" + Name, 0u);

        public uint GetSerieCandlesDownColor(string Name) => Get("DownColor|" + Name, 0u);

        public int get_SerieCandlesUpOutlineColor(string Name) => Get("UpOutlineColor|" + Name, 0);

        public void set_SerieCandlesUpOutlineColor(string Name, int value) => Set("UpOutlineColor|" + Name, value);

        public int get_SerieCandlesDownOutlineColor(string Name) => Get("DownOutlineColor|" + Name, 0);

        public void set_SerieCandlesDownOutlineColor(string Name, int value) => Set("DownOutlineColor|" + Name, value);

        public int get_SerieCandlesUpperColor(string Name) => Get("UpperColor|" + Name, 0);

        public void set_SerieCandlesUpperColor(string Name, int value) => Set("UpperColor|" + Name, value);

        public int get_SerieCandlesLowerColor(string Name) => Get("LowerColor|" + Name, 0);

        public void set_SerieCandlesLowerColor(string Name, int value) => Set("LowerColor|" + Name, value);

        public int get_SeriesStyle(string Name) => Get("SeriesStyle|" + Name, 0);

        public void set_SeriesStyle(string Name, int value) => Set("SeriesStyle|" + Name, value);

        public int get_SeriesPlotType(string Name) => Get("SeriesPlotType|" + Name, 0);

        public void set_SeriesPlotType(string Name, int value) => Set("SeriesPlotType|" + Name, value);

        public int get_SeriesWeight(string Name) => Get("SeriesWeight|" + Name, 1);

        public void set_SeriesWeight(string Name, int value) => Set("SeriesWeight|" + Name, value);

        // Orders, positions and other objects

        public void AddOrder(string Key, int PanelIndex, double Price, int Quantity, string OrderSide, string OrderType) { Set("Price|" + Key, Price); Set("OrderQuantity|" + Key, Quantity); }

        public void AddPosition(string Key, int PanelIndex, double Price, int Quantity, double PL) { Set("Price|" + Key, Price); Set("PositionQuantity|" + Key, Quantity); Set("PL|" + Key, PL); }

        public void AddExecuteOrder(string Key, int Panel, int Record, double Price, bool isBuy, string Text) => Set("Price|" + Key, Price);

        public void RemoveObject(ObjectType ObjectType, string Key) => Forget(Key);

        public void SetOrderPositionPrice(string Key, double Price) => Set("Price|" + Key, Price);

        public void SetPositionPL(string Key, double PL) => Set("PL|" + Key, PL);

        public void SetOrderTIF(string Key, string TIF) => Set("TIF|" + Key, TIF);

        public void SetGroupOrdersName(string Key, string GroupOrdersName) => Set("GroupOrdersName|" + Key, GroupOrdersName);

        public int get_OrderQuantity(string Key) => Get("OrderQuantity|" + Key, 0);

        public void set_OrderQuantity(string Key, int value) => Set("OrderQuantity|" + Key, value);

        public int get_PositionQuantity(string Key) => Get("PositionQuantity|" + Key, 0);

        public void set_PositionQuantity(string Key, int value) => Set("PositionQuantity|" + Key, value);

        public uint get_OrderColor(string Key, OrderPositionColorType parameter) => Get("OrderColor|" + parameter + "|" + Key, 0u);

        public void set_OrderColor(string Key, OrderPositionColorType parameter, uint value) => Set("OrderColor|" + parameter + "|" + Key, value);

        public uint get_PositionColor(string Key, OrderPositionColorType parameter) => Get("PositionColor|" + parameter + "|" + Key, 0u);

        public void set_PositionColor(string Key, OrderPositionColorType parameter, uint value) => Set("PositionColor|" + parameter + "|" + Key, value);

        public int get_OrderDecimalsCount(string Name) => Get("OrderDecimalsCount|" + Name, 0);

        public void set_OrderDecimalsCount(string Name, int value) => Set("OrderDecimalsCount|" + Name, value);

        public int get_PositionDecimalsCount(string Name) => Get("PositionDecimalsCount|" + Name, 0);

        public void set_PositionDecimalsCount(string Name, int value) => Set("PositionDecimalsCount|" + Name, value);

        public bool get_ShowPLPosition(string Key) => Get("ShowPLPosition|" + Key, false);

        public void set_ShowPLPosition(string Key, bool value) => Set("ShowPLPosition|" + Key, value);

        public bool get_ShowGroupOrders(string Key) => Get("ShowGroupOrders|" + Key, false);

        public void set_ShowGroupOrders(string Key, bool value) => Set("ShowGroupOrders|" + Key, value);

        public bool get_ObjectSelectable(ObjectType ObjectType, string Key) => Get("ObjectSelectable|" + ObjectType + "|" + Key, true);

        public void set_ObjectSelectable(ObjectType ObjectType, string Key, bool value) => Set("ObjectSelectable|" + ObjectType + "|" + Key, value);

        // Chart template: the series layout (name, type, panel), one series a line

        public int SaveFileWithoutData(string FileName)
        {
            File.WriteAllLines(FileName, series.Select(s => s.Name + "\t" + (int)s.Type + "\t" + s.Panel));
            return 0;
        }

        public int LoadFileWithoutData(string FileName)
        {
            series.Clear();
            foreach (string[] f in File.ReadAllLines(FileName).Select(l => l.Split('\t')).Where(f => f.Length == 3))
            {
                PanelCount = Math.Max(PanelCount, int.Parse(f[2]) + 1);
                AddSeries(f[0], (SeriesType)int.Parse(f[1]), int.Parse(f[2]));
            }
            return 0;
        }

        // Chart file: the symbol, the panels, the series with their records and the settings kept above.
        // The status is 0, or -1 when the file can't be written or read (the chart is then unchanged).

        public int SaveFile(string FileName)
        {
            try
            {
                new XElement("Chart", new XAttribute("Symbol", Symbol ?? ""), new XAttribute("PanelCount", PanelCount),
                    series.Select(s => new XElement("Series", new XAttribute("Name", s.Name), new XAttribute("Type", (int)s.Type), new XAttribute("Panel", s.Panel),
                        s.JDates.Select((d, i) => new XElement("Record", new XAttribute("JDate", d), new XAttribute("Value", s.Values[i]))))),
                    settings.Where(p => p.Value != null).Select(p => new XElement("Setting", new XAttribute("Key", p.Key), new XAttribute("Type", p.Value.GetType().FullName), new XAttribute("Value", p.Value))))
                    .Save(FileName);
                return 0;
            }
            catch (Exception) { return -1; }
        }

        public int LoadFile(string FileName)
        {
            try
            {
                XElement chart = XElement.Load(FileName);
                List<Series> loaded = chart.Elements("Series").Select(e => new Series
                {
                    Name = (string)e.Attribute("Name"),
                    Type = (SeriesType)(int)e.Attribute("Type"),
                    Panel = (int)e.Attribute("Panel"),
                    JDates = e.Elements("Record").Select(r => (double)r.Attribute("JDate")).ToList(),
                    Values = e.Elements("Record").Select(r => (double)r.Attribute("Value")).ToList()
                }).ToList();
                Dictionary<string, object> kept = chart.Elements("Setting").ToDictionary(e => (string)e.Attribute("Key"),
                    e => Convert.ChangeType((string)e.Attribute("Value"), Type.GetType((string)e.Attribute("Type")), CultureInfo.InvariantCulture));
                series.Clear();
                series.AddRange(loaded);
                settings.Clear();
                foreach (var p in kept) settings.Add(p.Key, p.Value);
                Symbol = (string)chart.Attribute("Symbol");
                PanelCount = (int)chart.Attribute("PanelCount");
                return 0;
            }
            catch (Exception) { return -1; }
        }

        // Chart-wide settings, kept as put in

        public string Symbol { get; set; } = "";
        public int ScalePrecision { get; set; }
        public ScaleType ScaleType { get; set; } = ScaleType.stLinearScale;
        public uint ChartBackColor { get; set; }
        public uint ChartForeColor { get; set; }
        public uint Gridcolor { get; set; }
        public uint UpColor { get; set; }
        public uint DownColor { get; set; }
        public int Alignment { get; set; }
        public bool AntialiasLines { get; set; }
        public uint BackGradientBottom { get; set; }
        public uint BackGradientTop { get; set; }
        public int BarInterval { get; set; }
        public double BarStartTime { get; set; }
        public uint CandlesLowerShadow { get; set; }
        public uint CandlesUpperShadow { get; set; }
        public bool CrossHairs { get; set; }
        public short CurrentPanel { get; set; }
        public bool DisplayInfoText { get; set; }
        public bool UserEditing { get; set; }
        public string VolumePostfixLetter { get; set; }
        public uint CandleDownOutlineColor { get; set; }
        public uint CandleUpOutlineColor { get; set; }
        public string SelectedKey { get; set; }
        public ObjectType SelectedType { get; set; }
        public MousePointer MousePointer { get; set; }
        public int MaxDisplayRecords { get; set; }
        public bool IgnoreSeriesLengthErrors { get; set; }
        public bool ExtraTimePrecision { get; set; }
        public string License { get; set; }
        public double OrderLineMinChange { get; set; }
        public PriceStyle PriceStyle { get; set; }
        public StudyType SelectedStudyType { get; set; }
        public string TextAreaFontName { get; set; }
        public int TextAreaFontSize { get; set; }
        public bool UseVolumeUpDownColors { get; set; }
        public int XAxisFontSize { get; set; }
        public bool XAxisBold { get; set; }
        public string XAxisFontName { get; set; }
        public bool XGrid { get; set; }
        public uint ValueViewGradientBottom { get; set; }
        public uint ValueViewGradientTop { get; set; }
        public bool YGrid { get; set; }
        public double YScaleMinTick { get; set; }

        // Drawing, scrolling, printing, files, indicators and the rest: nothing to keep

        public void Update() { }
        public void ScrollLeft(int Records) { }
        public void ScrollRight(int Records) { }
        public void ZoomIn(int Records) { }
        public void ZoomOut(int Records) { }
        /// <summary>
        /// This always returns 0 rather than the series' value at that date. Callers that compare
        /// it with -987654321 to test for a missing value never see that value here.
        /// </summary>
        public double GetValueByJDate(string Name, double JDate) => default;
        /// <summary>
        /// This returns null instead of the date text that the chart's FromJulianDate gives for a
        /// Julian date.
        /// </summary>
        public string FromJulianDate(double JulianDate) => default;
        public void ResetZoom() { }
        /// <summary>
        /// Nothing is removed here: the series and their values and settings stay. RemoveSeries,
        /// one name at a time, is the call that drops a series in this stub.
        /// </summary>
        public void RemoveAllSeries() { }
        public void ZoomUserDefined() { }
        public void ClearDrawings() { }
        public void ShowLastTick(string Series, double Value) { }
        public void ReDrawYScale(int Panel) { }
        public void PrintChart() { }
        public void RemoveSymbolObject(string Key) { }
        public void AddSymbolObject(int Panel, double Value, int Record, SymbolType Type, string Key, string Text) { }
        public void AddUserSymbolObject(SymbolType Type, string Key, string Text) { }
        public void AddStaticText(int Panel, string Text, string Key, uint Color, bool Selectable, int X, int Y) { }
        public void AddUserDefinedText(string Key) { }
        public void AddUserTrendLine(string Key) { }
        public void SaveChartBitmap(string FileName)
        {
            using (var bitmap = new Bitmap(800, 450))
            {
                using (var g = Graphics.FromImage(bitmap))
                    Draw(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                bitmap.Save(FileName);
            }
        }

        /// <summary>The chart's picture: a band per panel, each series of the panel a line scaled
        /// to the panel's values (linear or semi-log, as ScaleType says).</summary>
        public void Draw(Graphics g, Rectangle area)
        {
            g.Clear(Color.White);
            int panels = Math.Max(1, PanelCount), records = RecordCount;
            foreach (var panel in series.GroupBy(s => s.Panel))
            {
                var band = new Rectangle(area.X, area.Y + area.Height * panel.Key / panels, area.Width, area.Height / panels - 1);
                g.DrawLine(Pens.Gray, band.Left, band.Bottom, band.Right, band.Bottom);
                var values = panel.SelectMany(s => s.Values).Where(v => v != NullValue).ToList();
                if (values.Count == 0) continue;
                // Semi-log: the values' logarithms, where every value of the panel is above zero.
                Func<double, double> y = ScaleType == ScaleType.stSemiLogScale && values.All(v => v > 0) ? (Func<double, double>)Math.Log : v => v;
                double min = values.Min(y), span = Math.Max(values.Max(y) - min, 1e-9);
                foreach (var s in panel)
                {
                    var points = s.Values.Select((v, i) => new { v, i }).Where(p => p.v != NullValue)
                        .Select(p => new PointF(band.X + band.Width * (p.i + 0.5f) / records, band.Bottom - 4 - (float)((y(p.v) - min) / span * (band.Height - 8)))).ToArray();
                    if (points.Length > 1) g.DrawLines(Pens.Black, points);
                }
            }
        }
        public void ForcePaint() { }
        public int GetXPixel(int Record) => default;
        public int get_PanelY1(int Panel) => default;
        public void set_PanelY1(int Panel, int value) { }
        public int get_PanelY2(int Panel) => default;
        public void set_PanelY2(int Panel, int value) { }
        public uint get_ObjectColor(ObjectType ObjectType, string Key) => default;
        public void set_ObjectColor(ObjectType ObjectType, string Key, uint value) { }
        public string get_ObjectText(ObjectType ObjectType, string Name) => default;
        public void set_ObjectText(ObjectType ObjectType, string Name, string value) { }
        public int get_ObjectWeight(ObjectType ObjectType, string Name) => default;
        public void set_ObjectWeight(ObjectType ObjectType, string Name, int value) { }
        public int get_ObjectStyle(ObjectType ObjectType, string Name) => default;
        public void set_ObjectStyle(ObjectType ObjectType, string Name, int value) { }
        public bool get_ShareScale(string Series) => default;
        public void set_ShareScale(string Series, bool value) { }
        public int GetYPixel(int Panel, double Value) => default;
        public int get_BarColor(int Record, string Name) => default;
        public void set_BarColor(int Record, string Name, int value) { }
        public void DrawTrendLine(int Panel, double LeftValue, int LeftRecord, double RightValue, int RightRecord, string Key) { }
        public bool AddIndicatorSeries(Indicator IndicatorType, string Key, int Panel, bool UserParams) => default;
        public string get_IndPropStr(string Key, short ParamNum) => default;
        public void set_IndPropStr(string Key, short ParamNum, string value) { }
        public double get_IndPropDbl(string Key, short ParamNum) => default;
        public void set_IndPropDbl(string Key, short ParamNum, double value) { }
        public short get_IndPropInt(string Key, short ParamNum) => default;
        public void set_IndPropInt(string Key, short ParamNum, short value) { }
        public void ShowHelp(string chmFileName, int helpTopic) { }
        public void ShowIndicatorDialog(string Key) { }
        public void AddHorizontalLine(int Panel, double Value) { }
        public void RemoveHorizontalLine(int Panel, double Value) { }
        public double get_PriceStyleParam(int Index) => default;
        public void set_PriceStyleParam(int Index, double value) { }
        public void EnumIndicators() { }
        public void SetYScale(int Panel, double Max, double Min) { }
        public void ResetYScale(int Panel) { }
        public void EnumPriceStyles() { }
        public void AddSymbolObjectFromFile(int Panel, double Value, int Record, string FileName, string Key, string Text) { }
        public int GetObjectStartRecord(ObjectType ObjectType, string Key) => default;
        public int GetObjectEndRecord(ObjectType ObjectType, string Key) => default;
        public double GetObjectStartValue(ObjectType ObjectType, string Key) => default;
        public double GetObjectEndValue(ObjectType ObjectType, string Key) => default;
        /// <summary>
        /// This does nothing, so a tick passed here neither adds a record nor changes the last one.
        /// AppendValue and EditValue are the calls that change values in this stub.
        /// </summary>
        public void AppendValueAsTick(string Name, double JDate, double Value) { }
        /// <summary>
        /// This always returns 0, which is no record number here because records count from 1. The
        /// chart's GetRecordByJDate gives the record of that date.
        /// </summary>
        public int GetRecordByJDate(double JDate) => default;
        public void SetObjectPosition(ObjectType ObjectType, string Key, int StartRecord, double StartValue, int EndRecord, double EndValue) { }
        public double GetYValueByPixel(int Pixel) => default;
        public int GetIndicatorCountByType(Indicator IndicatorType) => default;
        public void ResetBarColors() { }
        public double GetPriceStyleValueByJDate2(double JDate) => default;
        public double GetPriceStyleValue1(int Record) => default;
        public double GetPriceStyleValue2(int Record) => default;
        public double GetPriceStyleValueByJDate1(double JDate) => default;
        public double GetPriceStyleValueByJDate3(double JDate) => default;
        public double GetPriceStyleValue3(int Record) => default;
        public void EnumSeries() { }
        /// <summary>
        /// This leaves the series on its panel. Only AddSeries, LoadFileWithoutData and LoadFile
        /// set a series' panel in this stub.
        /// </summary>
        public void MoveSeries(string Name, int FromPanel, int ToPanel) { }
        /// <summary>
        /// This does nothing, unlike EditValue, which changes the value at a date. The value at
        /// that record stays as it was.
        /// </summary>
        public void EditValueByRecord(string Name, int Record, double Value) { }
        public void RecalculateIndicators() { }
        public void DrawLineStudy(StudyType Type, string Key) { }
        public int CrossOverRecord(int Record, string Series1, string Series2) => default;
        public double CrossOverValue(int Record, string Series1, string Series2) => default;
        public double get_LineStudyParam(string Key, LineStudyCustomParameterType ParamNum) => default;
        public void set_LineStudyParam(string Key, LineStudyCustomParameterType ParamNum, double value) { }
        public bool IsSelected(string Key) => default;
        public int SaveGeneralTemplate(string FileName) => default;
        public int LoadGeneralTemplate(string FileName) => default;
        public int SaveObjectTemplate(string FileName) => default;
        public int LoadObjectTemplate(string FileName) => default;
        public int GetObjectCount(ObjectType Type) => default;
        /// <summary>
        /// Nothing is cleared here: every series keeps its records. ClearValues empties one series
        /// in this stub.
        /// </summary>
        public void ClearAllSeries() { }
        public short AddCustomIndDlgIndPropStr(string IndicatorName, ParamType ParamType, string DefValue) => default;
        public short AddCustomIndDlgIndPropInt(string IndicatorName, ParamType ParamType, int DefValue) => default;
        public short AddCustomIndDlgIndPropDbl(string IndicatorName, ParamType ParamType, double DefValue) => default;
        public int SetCustomIndicatorData(string IndicatorName, object Data, bool Append) => default;
        public ZOrder get_ObjectZOrder(string Key, ObjectType ObjectType) => default;
        public void set_ObjectZOrder(string Key, ObjectType ObjectType, ZOrder value) { }
        public FillStyle get_ObjectFillStyle(string Key, ObjectType ObjectType) => default;
        public void set_ObjectFillStyle(string Key, ObjectType ObjectType, FillStyle value) { }
        public double GetVisibleMaxValue(string Series) => default;
        public double GetVisibleMinValue(string Series) => default;
        public void AddTrendLineWatch(string TrendLineName, string SeriesName) { }
        public void RemoveTrendLineWatch(string TrendLineName, string SeriesName) { }
        public Indicator GetIndicatorType(string SeriesName) => default;
        public void EditJDate(int Record, double JDate) { }
        public void SetObjectFont(ObjectType ObjectType, string Key, uint textColor, string fontName, int fontSize, bool bold, bool italic, bool underline) { }
        public short get_ObjectLevelCount(string Key) => default;
        public void set_ObjectLevelCount(string Key, short value) { }
        public void SetObjectLevel(string Key, short Index, bool display, double Value, uint LineColor, int lineStyle, int lineWeight) { }
        public void SetObjectLevelFont(string Key, short Index, string Text, uint textColor, string fontName, int fontSize, bool bold, bool italic, bool underline) { }
        public void SetDefaultObjectSettings(StudyType Type, uint Color, int style, int weight) { }
        public void SetDefaultObjectParam(StudyType Type, LineStudyCustomParameterType ParamNumber, double newValue) { }
        public void SetDefaultObjectLevelCount(StudyType Type, short count) { }
        public void SetDefaultObjectLevel(StudyType Type, short Index, bool display, double Value, uint LineColor, int lineStyle, int lineWeight) { }
        public void SetDefaultObjectLevelFont(StudyType Type, short Index, string Text, uint textColor, string fontName, int fontSize, bool bold, bool italic, bool underline) { }
        public void SetDefaultObjectFont(StudyType Type, uint textColor, string fontName, int fontSize, bool bold, bool italic, bool underline) { }
        public uint GetObjectFontColor(ObjectType Type, string Key) => default;
        public string GetObjectFontName(ObjectType Type, string Key) => default;
        public int GetObjectFontSize(ObjectType Type, string Key) => default;
        public bool GetObjectFontBold(ObjectType Type, string Key) => default;
        public bool GetObjectFontItalic(ObjectType Type, string Key) => default;
        public bool GetObjectFontUnderline(ObjectType Type, string Key) => default;
        public bool GetObjectLevelDisplay(string Key, short Index) => default;
        public double GetObjectLevelValue(string Key, short Index) => default;
        public uint GetObjectLevelLineColor(string Key, short Index) => default;
        public int GetObjectLevelLineStyle(string Key, short Index) => default;
        public int GetObjectLevelLineWeight(string Key, short Index) => default;
        public string GetObjectLevelText(string Key, short Index) => default;
        public uint GetObjectLevelFontColor(string Key, short Index) => default;
        public string GetObjectLevelFontName(string Key, short Index) => default;
        public int GetObjectLevelFontSize(string Key, short Index) => default;
        public bool GetObjectLevelFontBold(string Key, short Index) => default;
        public bool GetObjectLevelFontItalic(string Key, short Index) => default;
        public bool GetObjectLevelFontUnderline(string Key, short Index) => default;
        public bool get_ObjectHighlight(string Name) => default;
        public void set_ObjectHighlight(string Name, bool value) { }
        public int get_ObjectDecimalsCount(string Name) => default;
        public void set_ObjectDecimalsCount(string Name, int value) { }
        public void SetDefaultObjectDecimalsCount(StudyType Type, int decimals) { }
        public void DrawLines(int Panel, double LeftValue, int LeftRecord, double RightValue, int RightRecord, StudyType DrawingType, string Key) { }
        public LabelType get_SeriesLabelType(string Name) => default;
        public void set_SeriesLabelType(string Name, LabelType value) { }
        public NumeralsType get_SeriesNumeralsType(string Name) => default;
        public void set_SeriesNumeralsType(string Name, NumeralsType value) { }
        public Case get_SeriesLabelsCase(string Name) => default;
        public void set_SeriesLabelsCase(string Name, Case value) { }
        public int AdditionalPointCount(string Key) => default;
        public double get_AdditionalValue(string Key, int Index) => default;
        public void set_AdditionalValue(string Key, int Index, double value) { }
        public int get_AdditionalRecord(string Key, int Index) => default;
        public void set_AdditionalRecord(string Key, int Index, int value) { }
        public void UnSelect() { }
        public bool get_InvertScale(short Index) => default;
        public void set_InvertScale(short Index, bool value) { }
        public bool get_VerticalLineToAllPanels(string Key) => default;
        public void set_VerticalLineToAllPanels(string Key, bool value) { }
        public bool get_ShowVerticalLabel(string Key) => default;
        public void set_ShowVerticalLabel(string Key, bool value) { }
        public int get_VerticalValue(string Key) => default;
        public void set_VerticalValue(string Key, int value) { }
        public void SetOrderType(string Key, string OrderType) { }
        public void SetAllowMoveOrder(string Key, bool allowMove) { }
        public void AddTriggeredOrder(string Key, int PanelIndex, double Price) { }
        public int get_BannerColor(int Record, string Name) => default;
        public void set_BannerColor(int Record, string Name, int value) { }
        public uint get_ForeColorVerticalLabel(string Key) => default;
        public void set_ForeColorVerticalLabel(string Key, uint value) { }
        public uint get_BackgroundColorVerticalLabel(string Key) => default;
        public void set_BackgroundColorVerticalLabel(string Key, uint value) { }
        public bool get_DisplayYAxisHorizontalLineLabel(string Key) => default;
        public void set_DisplayYAxisHorizontalLineLabel(string Key, bool value) { }
        public uint get_ForeColorHorizontalLabel(string Key) => default;
        public void set_ForeColorHorizontalLabel(string Key, uint value) { }
        public bool get_ObjectLevelDisplayYAxisLabel(string Key, short Index) => default;
        public void set_ObjectLevelDisplayYAxisLabel(string Key, short Index, bool value) { }
        public uint get_ObjectLevelForeColorLabel(string Key, short Index) => default;
        public void set_ObjectLevelForeColorLabel(string Key, short Index, uint value) { }
        public uint get_ObjectLevelBackgroundColorLabel(string Key, short Index) => default;
        public void set_ObjectLevelBackgroundColorLabel(string Key, short Index, uint value) { }
        public bool get_TrendLineDisplayYAxisTipLabel(string Key, LineStudyCustomParameterType LeftOrRightTextPositionParamNum) => default;
        public void set_TrendLineDisplayYAxisTipLabel(string Key, LineStudyCustomParameterType LeftOrRightTextPositionParamNum, bool value) { }
        public uint get_TrendLineForeColorTipLabel(string Key, LineStudyCustomParameterType LeftOrRightTextPositionParamNum) => default;
        public void set_TrendLineForeColorTipLabel(string Key, LineStudyCustomParameterType LeftOrRightTextPositionParamNum, uint value) { }
        public bool get_TrendChannelDisplayYAxisLabel(string Key, short Index, LineStudyCustomParameterType LeftOrRightTextPositionParamNum) => default;
        public void set_TrendChannelDisplayYAxisLabel(string Key, short Index, LineStudyCustomParameterType LeftOrRightTextPositionParamNum, bool value) { }
        public uint get_TrendChannelForeColorLabel(string Key, short Index, LineStudyCustomParameterType LeftOrRightTextPositionParamNum) => default;
        public void set_TrendChannelForeColorLabel(string Key, short Index, LineStudyCustomParameterType LeftOrRightTextPositionParamNum, uint value) { }
        public uint get_BarBorderColor(int Record, string Key) => default;
        public void set_BarBorderColor(int Record, string Key, int value) { }
        public uint get_BarWickColor(int Record, string Key) => default;
        public void set_BarWickColor(int Record, string Key, int value) { }
        public int GetStudyType(string Key) => default;
        public void RestoreLinesRecordByJDate() { }
        public void AboutBox() { }
        public void Freeze(bool Freeze) { }
    }
}
