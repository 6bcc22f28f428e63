/*
 * Adds the chart control's display, font, color, scaling and record-window properties, and a
 * per-series weight, to the partial _DStockChartX interface. Where a DispIdAttribute is given,
 * late-bound calls reach the control by that number, so the number must match the control's own
 * member. A number that points at another member would read or write the wrong setting.
 */
namespace STOCKCHARTXLib {
    
    
    /// <summary>
    /// Members of the control's dispatch interface that AxStockChartX and the program call but that
    /// _DStockChartX.cs does not declare. The properties take the DispIds that AxStockChartX gives
    /// them; the members without a DispIdAttribute have none in this repository.
    /// </summary>
    public partial interface _DStockChartX {
        
        /// <summary>
        /// Alignment is passed as a plain 32-bit integer, and no enum limits which values the
        /// control receives.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        int Alignment { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        bool AntialiasLines { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        uint BackGradientBottom { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        uint BackGradientTop { get; set; }
        
        /// <summary>
        /// BarInterval and BarStartTime travel unchanged as an int and a double. Their units come
        /// only from the control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(179)]
        int BarInterval { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        double BarStartTime { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(214)]
        uint CandlesLowerShadow { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(213)]
        uint CandlesUpperShadow { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        bool CrossHairs { get; set; }
        
        /// <summary>
        /// CurrentPanel is a 16-bit short, so a panel index above 32767 cannot be passed. Code
        /// holding an int has to cast it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        short CurrentPanel { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        bool DisplayInfoText { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        bool UserEditing { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        string VolumePostfixLetter { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        uint CandleDownOutlineColor { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        uint CandleUpOutlineColor { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        string SelectedKey { get; set; }
        
        /// <summary>
        /// Enum-typed properties such as SelectedType cross the interface as their underlying
        /// integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        STOCKCHARTXLib.ObjectType SelectedType { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        STOCKCHARTXLib.MousePointer MousePointer { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        int MaxDisplayRecords { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        bool IgnoreSeriesLengthErrors { get; set; }
        
        /// <summary>
        /// PanelCount is settable as well as readable, unlike RecordCount and SeriesCount further
        /// down.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        int PanelCount { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        bool ExtraTimePrecision { get; set; }
        
        /// <summary>
        /// Like the other string properties, License is marshalled as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(178)]
        string License { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(252)]
        double OrderLineMinChange { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        STOCKCHARTXLib.PriceStyle PriceStyle { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(209)]
        STOCKCHARTXLib.StudyType SelectedStudyType { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        string TextAreaFontName { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        int TextAreaFontSize { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        bool UseVolumeUpDownColors { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(220)]
        int XAxisFontSize { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(221)]
        bool XAxisBold { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(219)]
        string XAxisFontName { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        bool XGrid { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        uint ValueViewGradientBottom { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        uint ValueViewGradientTop { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        bool YGrid { get; set; }
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        double YScaleMinTick { get; set; }
        
        /// <summary>
        /// The series weight is an indexed property keyed by series name. It is declared as a pair
        /// of get_ and set_ methods because C# cannot declare a named property that takes a
        /// parameter.
        /// </summary>
        int get_SeriesWeight([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// The series name comes first and the new weight second, the order of parameters for the
        /// indexed setter.
        /// </summary>
        void set_SeriesWeight([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);
        
        /// <summary>
        /// Colors are passed as raw uint values, so no conversion happens here.
        /// </summary>
        uint ChartBackColor { get; set; }
        
        uint ChartForeColor { get; set; }
        
        uint Gridcolor { get; set; }
        
        uint UpColor { get; set; }
        
        uint DownColor { get; set; }
        
        /// <summary>
        /// FirstVisibleRecord and LastVisibleRecord can both be set, while VisibleRecordCount is
        /// read-only.
        /// </summary>
        int FirstVisibleRecord { get; set; }
        
        int LastVisibleRecord { get; set; }
        
        /// <summary>
        /// RecordCount, SeriesCount and VisibleRecordCount have no setter, so assigning them fails
        /// at compile time.
        /// </summary>
        int RecordCount { get; }
        
        int ScalePrecision { get; set; }
        
        ScaleType ScaleType { get; set; }
        
        int SeriesCount { get; }
        
        string Symbol { get; set; }
        
        int VisibleRecordCount { get; }
    }
}
