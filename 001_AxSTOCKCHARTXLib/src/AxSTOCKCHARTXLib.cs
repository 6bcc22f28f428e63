/*
 * Wraps an ActiveX charting control for Windows Forms. Each public method checks that the hosted
 * interface in ocx is present and then hands its arguments to the member of the same name on that
 * interface, returning that member's result. The wrapper keeps no state of its own: all chart
 * state lives in the control reached through ocx, so calls take effect in the order the caller
 * makes them. Where the control returns a color as an OLE color value, the wrapper converts it to
 * System.Drawing.Color, but the setters take the raw uint. C# cannot declare a named property that
 * takes parameters, so each such property appears as a pair of get_ and set_ methods.
 */
namespace AxSTOCKCHARTXLib {
    
    
    public partial class AxStockChartX : System.Windows.Forms.AxHost {
        /// <summary>
        /// Reads the italic flag of one level's font on the object named by key. The level index is
        /// a short, as in every level method here, so it must fit in -32768 to 32767 before the
        /// call. It reaches the control without any range check.
        /// </summary>
        public virtual bool GetObjectLevelFontItalic(string key, short index) {
            // Every wrapper starts with this guard. While ocx is null there is no control to
            // forward to, so the call fails here instead of with a NullReferenceException on the
            // next line.
            if ((ocx == null)) {
                // The exception carries the method name and MethodInvoke as the invoke kind, so a
                // handler can tell which call failed. The get_ and set_ wrappers report
                // MethodInvoke too, because here they are plain methods rather than property
                // accessors.
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectLevelFontItalic", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The control's bool is returned unchanged. Nothing is cached, so each call asks the
            // control again.
            return this.ocx.GetObjectLevelFontItalic(key, index);
        }
        /// <summary>
        /// Follows the same path as GetObjectLevelFontItalic, but for the underline flag of the
        /// level at index.
        /// </summary>
        public virtual bool GetObjectLevelFontUnderline(string key, short index) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectLevelFontUnderline", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectLevelFontUnderline(key, index);
        }
        /// <summary>
        /// Reads a flag keyed by object name. The matching set_ method takes the name first and the
        /// new value last.
        /// </summary>
        public virtual bool get_ObjectHighlight(string name) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ObjectHighlight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ObjectHighlight(name);
        }
        /// <summary>
        /// In every set_ method here, param0 is the new value, and it follows the arguments that
        /// pick the target.
        /// </summary>
        public virtual void set_ObjectHighlight(string name, bool param0) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_ObjectHighlight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ObjectHighlight(name, param0);
        }
        /// <summary>
        /// The int goes back to the caller exactly as the control produced it. This side applies no
        /// range check.
        /// </summary>
        public virtual int get_ObjectDecimalsCount(string name) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ObjectDecimalsCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ObjectDecimalsCount(name);
        }
        /// <summary>
        /// param0 is not validated. A negative or very large count reaches the control as given,
        /// and any rejection comes from the control, not from this wrapper.
        /// </summary>
        public virtual void set_ObjectDecimalsCount(string name, int param0) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_ObjectDecimalsCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ObjectDecimalsCount(name, param0);
        }
        /// <summary>
        /// Unlike set_ObjectDecimalsCount, which targets one object by name, this call is keyed by
        /// StudyType. It carries no object name at all.
        /// </summary>
        public virtual void SetDefaultObjectDecimalsCount(STOCKCHARTXLib.StudyType type, int decimals) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDefaultObjectDecimalsCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDefaultObjectDecimalsCount(type, decimals);
        }
        /// <summary>
        /// The plot type travels as a plain int rather than an enum. The caller must use the
        /// control's own numbering, because nothing here maps or checks the value.
        /// </summary>
        public virtual int get_SeriesPlotType(string name) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_SeriesPlotType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_SeriesPlotType(name);
        }
        /// <summary>
        /// Sets the plot-type int for the named series. It is handed on with no translation,
        /// matching the getter above.
        /// </summary>
        public virtual void set_SeriesPlotType(string name, int param0) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_SeriesPlotType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_SeriesPlotType(name, param0);
        }
        /// <summary>
        /// The six value arguments are objects passed by ref and forwarded by ref. Any value the
        /// control assigns to them is therefore visible in the caller's variables after the call.
        /// Only symbol is passed by value.
        /// </summary>
        public virtual void InsertOHLCValues(string symbol, ref object jDate, ref object high, ref object low, ref object open, ref object close, ref object volume) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InsertOHLCValues", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.InsertOHLCValues(symbol, ref jDate, ref high, ref low, ref open, ref close, ref volume);
        }
        /// <summary>
        /// Works like InsertOHLCValues with a single value: jDate and val go by ref, so the
        /// control's writes to them reach the caller. The series name is passed by value.
        /// </summary>
        public virtual void InsertSeriesValues(string series, ref object jDate, ref object val) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InsertSeriesValues", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.InsertSeriesValues(series, ref jDate, ref val);
        }
        /// <summary>
        /// Each end of the line is given as a value paired with a record number: leftValue with
        /// leftRecord, and rightValue with rightRecord. panel picks where the line is drawn.
        /// drawingType and key are passed through unchanged.
        /// </summary>
        public virtual void DrawLines(int panel, double leftValue, int leftRecord, double rightValue, int rightRecord, STOCKCHARTXLib.StudyType drawingType, string key) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawLines", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DrawLines(panel, leftValue, leftRecord, rightValue, rightRecord, drawingType, key);
        }
        /// <summary>
        /// Returns a System.Drawing.Color instead of the uint the control produces. This makes it
        /// asymmetric with set_SeriesPriceColor, which takes the raw uint.
        /// </summary>
        public virtual System.Drawing.Color get_SeriesPriceColor(string name) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_SeriesPriceColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // GetColorFromOleColor converts the control's OLE color to a Color. For example,
            // 0x000000FF holds red in its low byte and comes back as R 255, G 0, B 0.
            return GetColorFromOleColor(this.ocx.get_SeriesPriceColor(name));
        }
        /// <summary>
        /// Takes a raw uint OLE color. A Color read from get_SeriesPriceColor must first be
        /// converted back, for example with ColorTranslator.ToOle cast to uint, before it is passed
        /// here.
        /// </summary>
        public virtual void set_SeriesPriceColor(string name, uint param0) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_SeriesPriceColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_SeriesPriceColor(name, param0);
        }
        /// <summary>
        /// The target is identified by key together with objectType. Both are passed on, so the
        /// control receives the pair rather than key alone.
        /// </summary>
        public virtual STOCKCHARTXLib.ZOrder get_ObjectZOrder(string key, STOCKCHARTXLib.ObjectType objectType) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ObjectZOrder", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ObjectZOrder(key, objectType);
        }
        /// <summary>
        /// Uses the same key and objectType pair as the getter, with the new ZOrder value last.
        /// </summary>
        public virtual void set_ObjectZOrder(string key, STOCKCHARTXLib.ObjectType objectType, STOCKCHARTXLib.ZOrder param0) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_ObjectZOrder", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ObjectZOrder(key, objectType, param0);
        }
        /// <summary>
        /// Reads the fill style for the key and objectType pair. The control's enum value is
        /// returned without conversion.
        /// </summary>
        public virtual STOCKCHARTXLib.FillStyle get_ObjectFillStyle(string key, STOCKCHARTXLib.ObjectType objectType) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ObjectFillStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ObjectFillStyle(key, objectType);
        }
        /// <summary>
        /// Sets the fill style for the same key and objectType pair. param0 is the FillStyle value.
        /// </summary>
        public virtual void set_ObjectFillStyle(string key, STOCKCHARTXLib.ObjectType objectType, STOCKCHARTXLib.FillStyle param0) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_ObjectFillStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ObjectFillStyle(key, objectType, param0);
        }
        /// <summary>
        /// Returns whatever double the control computes for the named series. No check is made here
        /// for an empty or unknown name.
        /// </summary>
        public virtual double GetVisibleMaxValue(string series) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVisibleMaxValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetVisibleMaxValue(series);
        }
        /// <summary>
        /// Works like GetVisibleMaxValue but returns the minimum. Both take only the series name.
        /// </summary>
        public virtual double GetVisibleMinValue(string series) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVisibleMinValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetVisibleMinValue(series);
        }
        /// <summary>
        /// Takes the trend line name first and the series name second, the same order
        /// RemoveTrendLineWatch uses.
        /// </summary>
        public virtual void AddTrendLineWatch(string trendLineName, string seriesName) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddTrendLineWatch", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddTrendLineWatch(trendLineName, seriesName);
        }
        /// <summary>
        /// Takes the same two names, in the same order, as AddTrendLineWatch.
        /// </summary>
        public virtual void RemoveTrendLineWatch(string trendLineName, string seriesName) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RemoveTrendLineWatch", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveTrendLineWatch(trendLineName, seriesName);
        }
        /// <summary>
        /// Returns the control's Indicator enum value for the named series. Nothing here maps or
        /// checks it.
        /// </summary>
        public virtual STOCKCHARTXLib.Indicator GetIndicatorType(string seriesName) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetIndicatorType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetIndicatorType(seriesName);
        }
        /// <summary>
        /// Sends a record number and a new jDate to the control. jDate is a double, the type
        /// ToJulianDateEx returns.
        /// </summary>
        public virtual void EditJDate(int record, double jDate) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EditJDate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EditJDate(record, jDate);
        }
        /// <summary>
        /// The seven int parts are passed through without range checks on this side. A month of 13
        /// or a negative hour reaches the control unchanged, and the returned double comes straight
        /// from the control.
        /// </summary>
        public virtual double ToJulianDateEx(int nYear, int nMonth, int nDay, int nUHour, int nUMinute, int nUSecond, int nUMilliSecond) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ToJulianDateEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ToJulianDateEx(nYear, nMonth, nDay, nUHour, nUMinute, nUSecond, nUMilliSecond);
        }
        /// <summary>
        /// textColor is a raw uint OLE color, while GetObjectFontColor returns a Color. The other
        /// font parts, such as name, size and the three style flags, are set together in this one
        /// call.
        /// </summary>
        public virtual void SetObjectFont(STOCKCHARTXLib.ObjectType objectType, string key, uint textColor, string fontName, int fontSize, bool bold, bool italic, bool underline) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetObjectFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetObjectFont(objectType, key, textColor, fontName, fontSize, bold, italic, underline);
        }
        /// <summary>
        /// The level count is a short, the same type used for level indexes in the level methods.
        /// </summary>
        public virtual short get_ObjectLevelCount(string key) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ObjectLevelCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ObjectLevelCount(key);
        }
        /// <summary>
        /// Writes the level count for key. No check compares it with the indexes used by
        /// SetObjectLevel or the level getters.
        /// </summary>
        public virtual void set_ObjectLevelCount(string key, short param0) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_ObjectLevelCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ObjectLevelCount(key, param0);
        }
        /// <summary>
        /// Sets one level at index in a single call: the display flag, the value, the line color as
        /// a uint OLE color, and the style and weight as ints. The per-part level getters below
        /// take the same key and index.
        /// </summary>
        public virtual void SetObjectLevel(string key, short index, bool display, double value, uint lineColor, int lineStyle, int lineWeight) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetObjectLevel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetObjectLevel(key, index, display, value, lineColor, lineStyle, lineWeight);
        }
        /// <summary>
        /// Sets the text and font of one level in a single call. textColor is a raw uint, while
        /// GetObjectLevelLineColor returns a Color.
        /// </summary>
        public virtual void SetObjectLevelFont(string key, short index, string text, uint textColor, string fontName, int fontSize, bool bold, bool italic, bool underline) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetObjectLevelFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetObjectLevelFont(key, index, text, textColor, fontName, fontSize, bold, italic, underline);
        }
        /// <summary>
        /// This and the other SetDefault methods take a StudyType where the per-object methods take
        /// a key. No object key is involved.
        /// </summary>
        public virtual void SetDefaultObjectSettings(STOCKCHARTXLib.StudyType type, uint color, int style, int weight) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDefaultObjectSettings", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDefaultObjectSettings(type, color, style, weight);
        }
        /// <summary>
        /// paramNumber uses the same LineStudyCustomParameterType enum as get_LineStudyParam and
        /// set_LineStudyParam, and newValue is a double like their values.
        /// </summary>
        public virtual void SetDefaultObjectParam(STOCKCHARTXLib.StudyType type, STOCKCHARTXLib.LineStudyCustomParameterType paramNumber, double newValue) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDefaultObjectParam", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDefaultObjectParam(type, paramNumber, newValue);
        }
        /// <summary>
        /// Sets a level count keyed by StudyType. Like set_ObjectLevelCount it takes a short, but
        /// it has no key.
        /// </summary>
        public virtual void SetDefaultObjectLevelCount(STOCKCHARTXLib.StudyType type, short count) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDefaultObjectLevelCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDefaultObjectLevelCount(type, count);
        }
        /// <summary>
        /// Takes the same level arguments as SetObjectLevel, with a StudyType in place of the key.
        /// </summary>
        public virtual void SetDefaultObjectLevel(STOCKCHARTXLib.StudyType type, short index, bool display, double value, uint lineColor, int lineStyle, int lineWeight) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDefaultObjectLevel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDefaultObjectLevel(type, index, display, value, lineColor, lineStyle, lineWeight);
        }
        /// <summary>
        /// Takes the same arguments as SetObjectLevelFont, with a StudyType in place of the key.
        /// The color is again a raw uint.
        /// </summary>
        public virtual void SetDefaultObjectLevelFont(STOCKCHARTXLib.StudyType type, short index, string text, uint textColor, string fontName, int fontSize, bool bold, bool italic, bool underline) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDefaultObjectLevelFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDefaultObjectLevelFont(type, index, text, textColor, fontName, fontSize, bold, italic, underline);
        }
        /// <summary>
        /// Takes the same font arguments as SetObjectFont, but keyed by StudyType and without an
        /// object type.
        /// </summary>
        public virtual void SetDefaultObjectFont(STOCKCHARTXLib.StudyType type, uint textColor, string fontName, int fontSize, bool bold, bool italic, bool underline) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetDefaultObjectFont", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetDefaultObjectFont(type, textColor, fontName, fontSize, bold, italic, underline);
        }
        /// <summary>
        /// Takes the object type first and the key second, the same order SetObjectFont uses. The
        /// uint from the control is converted to a Color before it is returned.
        /// </summary>
        public virtual System.Drawing.Color GetObjectFontColor(STOCKCHARTXLib.ObjectType type, string key) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectFontColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.GetObjectFontColor(type, key));
        }
        /// <summary>
        /// Returns the font name string from the control unchanged. No null or empty check is made
        /// on this side.
        /// </summary>
        public virtual string GetObjectFontName(STOCKCHARTXLib.ObjectType type, string key) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectFontName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectFontName(type, key);
        }
        /// <summary>
        /// The font size is an int, the same type SetObjectFont takes.
        /// </summary>
        public virtual int GetObjectFontSize(STOCKCHARTXLib.ObjectType type, string key) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectFontSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectFontSize(type, key);
        }
        /// <summary>
        /// Reads the bold flag for the type and key pair. It is returned without change.
        /// </summary>
        public virtual bool GetObjectFontBold(STOCKCHARTXLib.ObjectType type, string key) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectFontBold", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectFontBold(type, key);
        }
        /// <summary>
        /// Reads the italic flag for the type and key pair. It is returned without change.
        /// </summary>
        public virtual bool GetObjectFontItalic(STOCKCHARTXLib.ObjectType type, string key) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectFontItalic", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectFontItalic(type, key);
        }
        /// <summary>
        /// Reads the underline flag for the type and key pair. This completes the per-part readers
        /// of what SetObjectFont sets in one call.
        /// </summary>
        public virtual bool GetObjectFontUnderline(STOCKCHARTXLib.ObjectType type, string key) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectFontUnderline", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectFontUnderline(type, key);
        }
        /// <summary>
        /// Reads the display flag of the level at index on the object named by key.
        /// </summary>
        public virtual bool GetObjectLevelDisplay(string key, short index) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectLevelDisplay", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectLevelDisplay(key, index);
        }
        /// <summary>
        /// Returns the level's double value as the control reports it.
        /// </summary>
        public virtual double GetObjectLevelValue(string key, short index) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectLevelValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectLevelValue(key, index);
        }
        /// <summary>
        /// Converts the level's OLE line color to a Color, while SetObjectLevel takes the raw uint.
        /// </summary>
        public virtual System.Drawing.Color GetObjectLevelLineColor(string key, short index) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectLevelLineColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.GetObjectLevelLineColor(key, index));
        }
        /// <summary>
        /// The line style is a plain int, the same type SetObjectLevel takes for lineStyle.
        /// </summary>
        public virtual int GetObjectLevelLineStyle(string key, short index) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectLevelLineStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectLevelLineStyle(key, index);
        }
        /// <summary>
        /// Reads the visibility flag for a series by name.
        /// </summary>
        public virtual bool get_SeriesVisible(string name) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_SeriesVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_SeriesVisible(name);
        }
        /// <summary>
        /// Sets the visibility flag for a series. The name comes first and the new value second, as
        /// in the other set_ methods.
        /// </summary>
        public virtual void set_SeriesVisible(string name, bool param0) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_SeriesVisible", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_SeriesVisible(name, param0);
        }
        /// <summary>
        /// Takes only a pixel coordinate and returns a double. No panel or series argument is
        /// passed.
        /// </summary>
        public virtual double GetYValueByPixel(int pixel) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetYValueByPixel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetYValueByPixel(pixel);
        }
        /// <summary>
        /// index is passed unchecked, so how an out-of-range index is handled is up to the control.
        /// The name string is returned as given.
        /// </summary>
        public virtual string get_SeriesName(int index) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_SeriesName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_SeriesName(index);
        }
        /// <summary>
        /// Returns an int count for one Indicator value. The wrapper does not filter or cache it.
        /// </summary>
        public virtual int GetIndicatorCountByType(STOCKCHARTXLib.Indicator indicatorType) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetIndicatorCountByType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetIndicatorCountByType(indicatorType);
        }
        /// <summary>
        /// Takes no arguments and returns nothing. The whole effect happens inside the control.
        /// </summary>
        public virtual void ResetBarColors() {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ResetBarColors", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ResetBarColors();
        }
        /// <summary>
        /// Each numbered GetPriceStyleValue getter comes in two forms: one by record number and one
        /// by jDate. The wrapper does not relate the two forms; it forwards each to its own control
        /// member.
        /// </summary>
        public virtual double GetPriceStyleValueByJDate2(double jDate) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPriceStyleValueByJDate2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetPriceStyleValueByJDate2(jDate);
        }
        /// <summary>
        /// Gets the first price-style value by record number. The int record is passed unchecked.
        /// </summary>
        public virtual double GetPriceStyleValue1(int record) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPriceStyleValue1", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetPriceStyleValue1(record);
        }
        /// <summary>
        /// Gets the second price-style value by record number. It uses the same record form as
        /// GetPriceStyleValue1.
        /// </summary>
        public virtual double GetPriceStyleValue2(int record) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPriceStyleValue2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetPriceStyleValue2(record);
        }
        /// <summary>
        /// Gets the first price-style value by jDate, a double.
        /// </summary>
        public virtual double GetPriceStyleValueByJDate1(double jDate) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPriceStyleValueByJDate1", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetPriceStyleValueByJDate1(jDate);
        }
        /// <summary>
        /// Gets the third price-style value by jDate.
        /// </summary>
        public virtual double GetPriceStyleValueByJDate3(double jDate) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPriceStyleValueByJDate3", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetPriceStyleValueByJDate3(jDate);
        }
        /// <summary>
        /// Gets the third price-style value by record number.
        /// </summary>
        public virtual double GetPriceStyleValue3(int record) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPriceStyleValue3", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetPriceStyleValue3(record);
        }
        /// <summary>
        /// Returns void, so nothing comes back through this call itself.
        /// </summary>
        public virtual void EnumSeries() {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnumSeries", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnumSeries();
        }
        /// <summary>
        /// Passes both the source and destination panel numbers along with the series name. This
        /// side does not check that the series is on fromPanel.
        /// </summary>
        public virtual void MoveSeries(string name, int fromPanel, int toPanel) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MoveSeries", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.MoveSeries(name, fromPanel, toPanel);
        }
        /// <summary>
        /// Edits one value of a named series at a record. This wrapper does not trigger
        /// RecalculateIndicators, which is a separate call.
        /// </summary>
        public virtual void EditValueByRecord(string name, int record, double value) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EditValueByRecord", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EditValueByRecord(name, record, value);
        }
        /// <summary>
        /// Takes no arguments and returns nothing. This is the call that EditValueByRecord does not
        /// make on its own.
        /// </summary>
        public virtual void RecalculateIndicators() {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RecalculateIndicators", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RecalculateIndicators();
        }
        /// <summary>
        /// Takes a StudyType and a key string and forwards both unchanged.
        /// </summary>
        public virtual void DrawLineStudy(STOCKCHARTXLib.StudyType type, string key) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DrawLineStudy", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DrawLineStudy(type, key);
        }
        /// <summary>
        /// Takes the same three arguments as CrossOverValue but returns an int record rather than a
        /// double value.
        /// </summary>
        public virtual int CrossOverRecord(int record, string series1, string series2) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CrossOverRecord", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CrossOverRecord(record, series1, series2);
        }
        /// <summary>
        /// Takes the same arguments as CrossOverRecord but returns a double.
        /// </summary>
        public virtual double CrossOverValue(int record, string series1, string series2) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CrossOverValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CrossOverValue(record, series1, series2);
        }
        /// <summary>
        /// Identifies the parameter by key plus a LineStudyCustomParameterType value. The double is
        /// returned unchanged.
        /// </summary>
        public virtual double get_LineStudyParam(string key, STOCKCHARTXLib.LineStudyCustomParameterType paramNum) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_LineStudyParam", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_LineStudyParam(key, paramNum);
        }
        /// <summary>
        /// Uses the same key and parameter pair as the getter, with the new double value last.
        /// </summary>
        public virtual void set_LineStudyParam(string key, STOCKCHARTXLib.LineStudyCustomParameterType paramNum, double param0) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_LineStudyParam", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_LineStudyParam(key, paramNum, param0);
        }
        /// <summary>
        /// Asks the control whether the object named by key is selected, and returns its bool
        /// unchanged.
        /// </summary>
        public virtual bool IsSelected(string key) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsSelected", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.IsSelected(key);
        }
        /// <summary>
        /// The int result is the control's own. The wrapper neither opens fileName nor checks it,
        /// so that int is the only outcome this call reports.
        /// </summary>
        public virtual int SaveGeneralTemplate(string fileName) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveGeneralTemplate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SaveGeneralTemplate(fileName);
        }
        /// <summary>
        /// Passes fileName through unchecked and returns the control's int as is, in the same way
        /// as SaveGeneralTemplate.
        /// </summary>
        public virtual int LoadGeneralTemplate(string fileName) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadGeneralTemplate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadGeneralTemplate(fileName);
        }
        /// <summary>
        /// Passes fileName through unchecked and returns the control's int as is, in the same way
        /// as SaveGeneralTemplate.
        /// </summary>
        public virtual int SaveObjectTemplate(string fileName) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveObjectTemplate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SaveObjectTemplate(fileName);
        }
        /// <summary>
        /// Passes fileName through unchecked and returns the control's int as is, in the same way
        /// as SaveGeneralTemplate.
        /// </summary>
        public virtual int LoadObjectTemplate(string fileName) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadObjectTemplate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadObjectTemplate(fileName);
        }
        /// <summary>
        /// Returns the control's count for one ObjectType value.
        /// </summary>
        public virtual int GetObjectCount(STOCKCHARTXLib.ObjectType type) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectCount(type);
        }
        /// <summary>
        /// Takes no arguments and returns nothing. The clearing happens inside the control.
        /// </summary>
        public virtual void ClearAllSeries() {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ClearAllSeries", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClearAllSeries();
        }
        /// <summary>
        /// These three methods differ by name suffix and by the type of defValue: string, int or
        /// double. Each passes indicatorName and paramType unchanged and returns the control's
        /// short.
        /// </summary>
        public virtual short AddCustomIndDlgIndPropStr(string indicatorName, STOCKCHARTXLib.ParamType paramType, string defValue) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddCustomIndDlgIndPropStr", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddCustomIndDlgIndPropStr(indicatorName, paramType, defValue);
        }
        /// <summary>
        /// The int variant of the suffix-named group, in the same form as
        /// AddCustomIndDlgIndPropStr.
        /// </summary>
        public virtual short AddCustomIndDlgIndPropInt(string indicatorName, STOCKCHARTXLib.ParamType paramType, int defValue) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddCustomIndDlgIndPropInt", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddCustomIndDlgIndPropInt(indicatorName, paramType, defValue);
        }
        /// <summary>
        /// The double variant of the suffix-named group, in the same form as
        /// AddCustomIndDlgIndPropStr.
        /// </summary>
        public virtual short AddCustomIndDlgIndPropDbl(string indicatorName, STOCKCHARTXLib.ParamType paramType, double defValue) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddCustomIndDlgIndPropDbl", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddCustomIndDlgIndPropDbl(indicatorName, paramType, defValue);
        }
        /// <summary>
        /// data is typed object and passed by value, so the wrapper places no constraint on its
        /// shape. append is handed on as given, and the int result comes back unchanged.
        /// </summary>
        public virtual int SetCustomIndicatorData(string indicatorName, object data, bool append) {
            if ((ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCustomIndicatorData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetCustomIndicatorData(indicatorName, data, append);
        }
    }
}
