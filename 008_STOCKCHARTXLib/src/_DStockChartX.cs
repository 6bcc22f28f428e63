/*
 * Declares the late-bound dispatch interface through which managed code drives a COM charting
 * object. It covers series data, panels, scrolling and zoom, drawn objects and their styling,
 * indicators, line studies, order and position markers, and file and template storage. Being
 * ComImport with InterfaceIsIDispatch, it has no managed body. The runtime's wrapper packs each
 * call's arguments into VARIANTs and sends them through IDispatch::Invoke under the member's
 * DispId, so the DispIds and the argument order must match the server's type library, while the
 * declaration order does not matter. Parameterised properties appear as get_/set_ method pairs
 * sharing one DispId, with leading arguments acting as indices and the setter's final argument
 * carrying the new value. Most members pick their target by a string name or key plus integer
 * panel, record or index arguments, which callers keep to reach the same target across calls.
 */
namespace STOCKCHARTXLib {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("68A22D73-5C59-47A3-96A0-978E141AACA3")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public partial interface _DStockChartX {
        
        /// <summary>
        /// Name, JDate and Value travel as VT_BSTR, VT_R8 and VT_R8, in that positional order. Only
        /// DispId 99 is used to find the member, so renaming the method or its parameters changes
        /// nothing on the wire. Changing the number sends the call to another member, or to none,
        /// which comes back as DISP_E_MEMBERNOTFOUND and is raised as a COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        void AppendValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, double JDate, double Value);

        /// <summary>
        /// Has exactly the same argument types as AppendValue, and only DispId 63 versus 99 tells
        /// the server which member runs. A call written against the wrong one of the two still
        /// compiles and type-checks, so the choice has to be made by name alone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        void EditValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, double JDate, double Value);

        /// <summary>
        /// Takes only the series name. A null managed string is marshaled as a null BSTR, which COM
        /// convention treats like an empty string; whether the server tells the two apart is up to
        /// the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        void ClearValues([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Takes no arguments and returns nothing. A failure the server reports through its HRESULT
        /// or dispatch exception info is raised by the runtime as a COMException rather than
        /// returned, which holds for every void member here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        void Update();

        /// <summary>
        /// DispIds in this interface are not in declaration order (99, 63, 64, 65, 100, ...). Under
        /// IDispatch that has no effect, because each call is looked up by its number and not by
        /// its slot position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        void RemoveSeries([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Records goes out as a 32-bit VT_I4. The declaration itself does no range checking, so
        /// zero or negative counts reach the server unchanged and its own handling decides the
        /// outcome.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        void ScrollLeft(int Records);

        /// <summary>
        /// Has the same single-int shape as ScrollLeft and differs only in DispId (67 versus 66).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        void ScrollRight(int Records);

        /// <summary>
        /// ZoomIn and ZoomOut (DispIds 68 and 69) share the one-int signature of the scroll
        /// members. The count is forwarded as given, with no clamping on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        void ZoomIn(int Records);

        [System.Runtime.InteropServices.DispIdAttribute(69)]
        void ZoomOut(int Records);

        /// <summary>
        /// The result comes back as the Invoke return VARIANT and is converted to double. The
        /// signature defines no sentinel for an unknown name or an out-of-range Record, so what
        /// such a call yields, a value or a COMException, depends on the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        double GetValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int Record);

        /// <summary>
        /// Takes the same series name as GetValue, but the second argument is a double date key
        /// instead of an int record. Doubles are passed bit for bit, so the key must be the exact
        /// double the server holds for a lookup to address that entry.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        double GetValueByJDate([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, double JDate);

        /// <summary>
        /// Six int fields go out as VT_I4 in year, month, day, hour, minute, second order. The
        /// result is a double, the same type every JDate parameter here takes, so it can be passed
        /// straight to AppendValue, EditValue or GetValueByJDate without conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        double ToJulianDate(int nYear, int nMonth, int nDay, int nUHour, int nUMinute, int nUSecond);

        /// <summary>
        /// Returns a BSTR that the marshaler copies into a managed string and then frees, so the
        /// caller receives an ordinary string it owns. The text format is fixed by the server, not
        /// by this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string FromJulianDate(double JulianDate);

        /// <summary>
        /// The SeriesType enum goes out as its underlying integer, so any integer cast to
        /// SeriesType is sent without validation. The int result is returned exactly as the server
        /// produced it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        int AddSeries([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, STOCKCHARTXLib.SeriesType Type, int Panel);

        /// <summary>
        /// Takes nothing and returns an int, the same type as the Panel argument of AddSeries,
        /// AddSymbolObject, AddStaticText, SetYScale and the other panel-indexed members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        int AddChartPanel();

        /// <summary>
        /// No arguments; DispId 75. The zoom state it touches lives entirely in the COM object,
        /// since the wrapper keeps no managed copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        void ResetZoom();

        /// <summary>
        /// No arguments, DispId 76. ClearAllSeries (DispId 143) has the same empty signature, so
        /// the two are distinguished only by their numbers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        void RemoveAllSeries();

        /// <summary>
        /// No arguments and no result, so nothing about the zoom it applies is returned to the
        /// caller through this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        void ZoomUserDefined();

        /// <summary>
        /// FileName crosses as a BSTR. The int result is handed back untouched: a failure the
        /// server signals through this value does not become an exception, so callers must check
        /// it. A failing HRESULT still throws a COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        int SaveFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// Same shape as SaveFile: one BSTR in, one int out, DispId 79 instead of 78. All state
        /// loaded or saved lives in the COM object behind the wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        int LoadFile([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// No arguments. Drawn objects added by the Add* members are not tracked on the managed
        /// side, so nothing here needs updating after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        void ClearDrawings();

        /// <summary>
        /// Names its string parameter Series rather than Name, but the wire format is identical.
        /// Dispatch arguments are passed by position, so parameter names never reach the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        void ShowLastTick([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Series, double Value);

        /// <summary>
        /// Only a Panel int is sent, the same panel numbering SetYScale and ResetYScale take.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        void ReDrawYScale(int Panel);

        /// <summary>
        /// Maps a series name to an int of the same type as every Panel argument. The declaration
        /// fixes no value for an unknown name, so the result in that case is whatever the server
        /// returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        int GetPanelBySeriesName([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Series);

        /// <summary>
        /// No arguments and no result, so any printing outcome is visible to managed code only as a
        /// thrown COMException on failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        void PrintChart();

        /// <summary>
        /// Takes only a key, while RemoveObject (DispId 90) takes an ObjectType plus a key. Here
        /// the key string alone selects the target.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        void RemoveSymbolObject([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        /// <summary>
        /// Six positional arguments: Panel, Value, Record, Type, Key, Text. Value is a double and
        /// Record an int, the same types GetObjectStartValue and GetObjectStartRecord return. Key
        /// and Text are both BSTRs side by side, so swapping them compiles without complaint.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        void AddSymbolObject(int Panel, double Value, int Record, STOCKCHARTXLib.SymbolType Type, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

        /// <summary>
        /// Takes the same SymbolType, Key and Text as AddSymbolObject but no Panel, Value or
        /// Record, so the caller supplies no position with this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        void AddUserSymbolObject(STOCKCHARTXLib.SymbolType Type, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

        /// <summary>
        /// Color carries the OLE_COLOR alias over uint. ComAliasName only records the alias, so the
        /// value is sent as a plain 32-bit unsigned number. In the usual 0x00BBGGRR layout, pure
        /// red is 0x000000FF (255) and pure blue 0x00FF0000 (16711680). Selectable is a
        /// VARIANT_BOOL, and X and Y are ints whose unit is not stated here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        void AddStaticText(int Panel, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint Color, bool Selectable, int X, int Y);

        /// <summary>
        /// Takes only a Key string, with no panel, position or text, unlike AddStaticText.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        void AddUserDefinedText([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        /// <summary>
        /// ObjectType comes before Key here and in most Object accessors, but get_ObjectZOrder and
        /// get_ObjectFillStyle reverse that order. Because the two types differ, the compiler
        /// rejects a call written in the wrong order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        void RemoveObject(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        /// <summary>
        /// Key only, like AddUserDefinedText. DrawTrendLine (DispId 97) is the form that takes
        /// explicit endpoints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        void AddUserTrendLine([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        /// <summary>
        /// Returns nothing, unlike SaveFile's int. A failure here can therefore reach the caller
        /// only as a COMException raised from a failing HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        void SaveChartBitmap([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// Mirrors GetRecordByJDate in shape. This one takes a series name and an int Record and
        /// returns a double, while GetRecordByJDate takes only a double and returns an int, with no
        /// series name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        double GetJDate([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int Record);

        /// <summary>
        /// No arguments; DispId 94. Update (65) has the same empty signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        void ForcePaint();

        /// <summary>
        /// Maps an int Record to an int pixel with no Panel argument, whereas GetYPixel takes a
        /// Panel and a double Value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        int GetXPixel(int Record);

        /// <summary>
        /// get_PanelY1 and set_PanelY1 both carry DispId 156, so together they address one
        /// parameterised property: Panel is its index. SpecialName marks them as accessor methods,
        /// but with no C# property declared, callers invoke them as ordinary methods, for example
        /// set_PanelY1(0, 40) followed by get_PanelY1(0).
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(156)]
        int get_PanelY1(int Panel);

        /// <summary>
        /// The new value is always the last argument, after the index arguments. That layout holds
        /// for every set_ method in this interface.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(156)]
        void set_PanelY1(int Panel, int value);

        /// <summary>
        /// DispId 157 pairs this getter with set_PanelY2 the same way 156 pairs the PanelY1
        /// accessors. Nothing in the interface ties the Y1 and Y2 values to each other, so any
        /// ordering rule between them is enforced, if at all, by the server.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(157)]
        int get_PanelY2(int Panel);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(157)]
        void set_PanelY2(int Panel, int value);

        /// <summary>
        /// The return is aliased OLE_COLOR but still marshaled as a plain uint. A value read here
        /// has the same type set_ObjectColor takes for the same ObjectType and Key, so it can be
        /// written back unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(158)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint get_ObjectColor(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(158)]
        void set_ObjectColor(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint value);

        /// <summary>
        /// A bool crosses a dispatch interface as VARIANT_BOOL, where true is -1 (0xFFFF) and false
        /// is 0. The wrapper converts in both directions, so managed code sees an ordinary bool.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(159)]
        bool get_ObjectSelectable(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        /// <summary>
        /// The setter takes ObjectType, Key, then the bool, again with the value in the last
        /// position.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(159)]
        void set_ObjectSelectable(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, bool value);

        /// <summary>
        /// Returns the same SeriesType enum AddSeries takes, so a type read here can be passed to
        /// set_SeriesType or AddSeries without conversion.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(160)]
        STOCKCHARTXLib.SeriesType get_SeriesType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(160)]
        void set_SeriesType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, STOCKCHARTXLib.SeriesType value);

        /// <summary>
        /// Style is a raw int with no enum behind it, so valid values are not expressed in the
        /// type. Any int compiles and is forwarded.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(161)]
        int get_SeriesStyle([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(161)]
        void set_SeriesStyle([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);

        /// <summary>
        /// Indexed by ObjectType and a string named Name rather than Key. The parameter names
        /// differ between accessors, but what the server reads is the position and type: string
        /// second.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(162)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ObjectText(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(162)]
        void set_ObjectText(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string value);

        /// <summary>
        /// ObjectWeight (163) and ObjectStyle (164) are separate int properties on the same
        /// ObjectType-plus-string index, so changing both takes two setter calls.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(163)]
        int get_ObjectWeight(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(163)]
        void set_ObjectWeight(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);

        /// <summary>
        /// Same two-part index as get_ObjectWeight. The int is forwarded without any range
        /// checking.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(164)]
        int get_ObjectStyle(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(164)]
        void set_ObjectStyle(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);

        /// <summary>
        /// A per-series bool indexed by a single string, pairing with set_ShareScale under DispId
        /// 165.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(165)]
        bool get_ShareScale([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Series);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(165)]
        void set_ShareScale([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Series, bool value);

        /// <summary>
        /// Typed int rather than the OLE_COLOR uint used elsewhere. A color such as 0x00FF0000 is
        /// 16711680 and fits, but a value with the top bit set would need an unchecked cast to int
        /// before it could be passed to set_SeriesColor.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(166)]
        int get_SeriesColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(166)]
        void set_SeriesColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);

        /// <summary>
        /// Takes a Panel and a double value and returns an int pixel. GetYValueByPixel goes the
        /// other way with only a pixel and no panel, so the two are not symmetric in their
        /// arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        int GetYPixel(int Panel, double Value);

        /// <summary>
        /// Indexed by Record first and series Name second, the reverse of the name-first order of
        /// most series accessors. Getter and setter share DispId 167, and the setter's int value
        /// comes third.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(167)]
        int get_BarColor(int Record, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(167)]
        void set_BarColor(int Record, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);

        /// <summary>
        /// Endpoints are given as value/record pairs in the order LeftValue, LeftRecord,
        /// RightValue, RightRecord, with the key last. DrawLines (DispId 217) uses the same order
        /// and inserts a StudyType before the key.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        void DrawTrendLine(int Panel, double LeftValue, int LeftRecord, double RightValue, int RightRecord, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        /// <summary>
        /// Returns a bool (VARIANT_BOOL on the wire) instead of an int status. UserParams is also a
        /// bool and reaches the server as -1 or 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        bool AddIndicatorSeries(STOCKCHARTXLib.Indicator IndicatorType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int Panel, bool UserParams);

        /// <summary>
        /// ParamNum is a 16-bit short (VT_I2), so indexes above 32767 cannot be expressed: an
        /// unchecked (short)40000 becomes -25536 before it is sent. The Str, Dbl and Int families
        /// (DispIds 168, 169, 170) share this Key/ParamNum index but carry different value types.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(168)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_IndPropStr([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short ParamNum);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(168)]
        void set_IndPropStr([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short ParamNum, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string value);

        /// <summary>
        /// Same Key and short ParamNum index as get_IndPropStr, with a double value under DispId
        /// 169.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(169)]
        double get_IndPropDbl([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short ParamNum);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(169)]
        void set_IndPropDbl([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short ParamNum, double value);

        /// <summary>
        /// Both the index and the value are shorts here, so an int value must be narrowed first;
        /// for example, an unchecked (short)70000 gives 4464.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(170)]
        short get_IndPropInt([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short ParamNum);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(170)]
        void set_IndPropInt([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short ParamNum, short value);

        /// <summary>
        /// Takes a file name string and an int topic. Both are passed unchanged, and the
        /// declaration does not check that the file exists.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        void ShowHelp([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string chmFileName, int helpTopic);

        /// <summary>
        /// Key only. Any dialog result is not returned through this void signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(103)]
        void ShowIndicatorDialog([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        /// <summary>
        /// A horizontal line is given only a Panel and a double Value, with no key.
        /// RemoveHorizontalLine takes the same two arguments, so those are the only handle a caller
        /// has to address the line again.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(104)]
        void AddHorizontalLine(int Panel, double Value);

        [System.Runtime.InteropServices.DispIdAttribute(105)]
        void RemoveHorizontalLine(int Panel, double Value);

        /// <summary>
        /// Indexed by a single int with no series, key or panel, so as far as the signature shows
        /// these parameters are chart-wide. Getter and setter pair under DispId 171.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(171)]
        double get_PriceStyleParam(int Index);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(171)]
        void set_PriceStyleParam(int Index, double value);

        /// <summary>
        /// Returns nothing, so no enumeration results come back through the return value of this
        /// call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(106)]
        void EnumIndicators();

        /// <summary>
        /// The argument order is Panel, Max, Min, with the maximum before the minimum. Swapping
        /// them still compiles because both are doubles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        void SetYScale(int Panel, double Max, double Min);

        /// <summary>
        /// Takes only the panel; the Max and Min values given to SetYScale are not needed here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        void ResetYScale(int Panel);

        /// <summary>
        /// No arguments, no result. EnumIndicators (106) and EnumSeries (130) have the same empty
        /// signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        void EnumPriceStyles();

        /// <summary>
        /// GetMaxValue and GetMinValue (DispIds 110 and 112) take only a series name.
        /// GetVisibleMaxValue and GetVisibleMinValue (148 and 149) have the identical signature, so
        /// only the DispId picks which of the four runs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        double GetMaxValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Series);

        /// <summary>
        /// Takes the same Panel, Value, Record, Key and Text as AddSymbolObject, but a FileName
        /// string replaces the SymbolType. That puts three BStr arguments in a row (FileName, Key,
        /// Text), so their order matters and the compiler cannot check it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        void AddSymbolObjectFromFile(int Panel, double Value, int Record, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

        [System.Runtime.InteropServices.DispIdAttribute(112)]
        double GetMinValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Series);

        /// <summary>
        /// The start and end record and value getters (DispIds 113 to 116) return, one at a time,
        /// the four numbers SetObjectPosition takes in one call. Records come back as int and
        /// values as double.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(113)]
        int GetObjectStartRecord(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.InteropServices.DispIdAttribute(114)]
        int GetObjectEndRecord(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.InteropServices.DispIdAttribute(115)]
        double GetObjectStartValue(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.InteropServices.DispIdAttribute(116)]
        double GetObjectEndValue(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        /// <summary>
        /// Same argument shape as AppendValue. Only DispId 117 versus 99 selects which server
        /// member runs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        void AppendValueAsTick([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, double JDate, double Value);

        /// <summary>
        /// Takes a double date with no series name and returns an int, the same type as every
        /// Record argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        int GetRecordByJDate(double JDate);

        /// <summary>
        /// Two OLE_COLOR uints in up-then-down order after the series name. Both are unsigned
        /// 32-bit values passed as given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        void SetSeriesUpDownColors([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint UpColor, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint DownColor);

        /// <summary>
        /// ObjectType and Key select the object, then StartRecord, StartValue, EndRecord, EndValue
        /// follow. This is record before value, the reverse of the value-before-record order in
        /// DrawTrendLine and DrawLines, so a port between the two must reorder the arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        void SetObjectPosition(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int StartRecord, double StartValue, int EndRecord, double EndValue);

        /// <summary>
        /// A per-series bool under DispId 172, getter and setter sharing that number.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(172)]
        bool get_SeriesVisible([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(172)]
        void set_SeriesVisible([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, bool value);

        [System.Runtime.InteropServices.DispIdAttribute(121)]
        double GetYValueByPixel(int Pixel);

        /// <summary>
        /// Has a getter but no setter under DispId 173, so this property is read-only from managed
        /// code. Index is an int position, not a name.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(173)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_SeriesName(int Index);

        /// <summary>
        /// Takes the Indicator enum, the same type AddIndicatorSeries takes and GetIndicatorType
        /// returns, and returns an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        int GetIndicatorCountByType(STOCKCHARTXLib.Indicator IndicatorType);

        [System.Runtime.InteropServices.DispIdAttribute(123)]
        void ResetBarColors();

        /// <summary>
        /// The six price-style readers come in by-record and by-date forms for slots 1, 2 and 3
        /// (DispIds 124 to 129), declared out of slot order. Slot 2 by date is 124 while slot 2 by
        /// record is 126, so the slot digit, not the DispId order, identifies each.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        double GetPriceStyleValueByJDate2(double JDate);

        /// <summary>
        /// By-record reader for slot 1. It takes an int Record, where the ByJDate forms take a
        /// double.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        double GetPriceStyleValue1(int Record);

        [System.Runtime.InteropServices.DispIdAttribute(126)]
        double GetPriceStyleValue2(int Record);

        [System.Runtime.InteropServices.DispIdAttribute(127)]
        double GetPriceStyleValueByJDate1(double JDate);

        [System.Runtime.InteropServices.DispIdAttribute(128)]
        double GetPriceStyleValueByJDate3(double JDate);

        [System.Runtime.InteropServices.DispIdAttribute(129)]
        double GetPriceStyleValue3(int Record);

        /// <summary>
        /// No arguments and no result, like EnumIndicators and EnumPriceStyles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(130)]
        void EnumSeries();

        /// <summary>
        /// Takes the source and then the destination panel. These are two ints in a row, so
        /// swapping them compiles and sends the series the other way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(131)]
        void MoveSeries([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int FromPanel, int ToPanel);

        /// <summary>
        /// Like EditValue, but addresses the entry by an int Record instead of a double JDate. The
        /// new value stays the last argument in both.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(132)]
        void EditValueByRecord([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int Record, double Value);

        /// <summary>
        /// No arguments. Indicator state lives in the COM object, so the call needs nothing from
        /// the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(133)]
        void RecalculateIndicators();

        /// <summary>
        /// Takes a StudyType enum and a key. Unlike DrawLines, it carries no coordinates.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(134)]
        void DrawLineStudy(STOCKCHARTXLib.StudyType Type, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        /// <summary>
        /// CrossOverRecord and CrossOverValue take the same Record, Series1, Series2 arguments and
        /// differ only in return type, int versus double. Getting both results for one triple
        /// therefore takes two calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(135)]
        int CrossOverRecord(int Record, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Series1, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Series2);

        [System.Runtime.InteropServices.DispIdAttribute(136)]
        double CrossOverValue(int Record, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Series1, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Series2);

        /// <summary>
        /// The index is the LineStudyCustomParameterType enum rather than a plain number.
        /// SetDefaultObjectParam takes the same enum with a StudyType in place of a Key.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(174)]
        double get_LineStudyParam([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, STOCKCHARTXLib.LineStudyCustomParameterType ParamNum);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(174)]
        void set_LineStudyParam([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, STOCKCHARTXLib.LineStudyCustomParameterType ParamNum, double value);

        /// <summary>
        /// Returns a VARIANT_BOOL for a key, converted by the wrapper to a managed bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(137)]
        bool IsSelected([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        /// <summary>
        /// The four template calls (DispIds 138 to 141) each take one file name and return an int,
        /// the same shape as SaveFile and LoadFile. The int is returned unchanged, not turned into
        /// an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(138)]
        int SaveGeneralTemplate([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);

        [System.Runtime.InteropServices.DispIdAttribute(139)]
        int LoadGeneralTemplate([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);

        [System.Runtime.InteropServices.DispIdAttribute(140)]
        int SaveObjectTemplate([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);

        [System.Runtime.InteropServices.DispIdAttribute(141)]
        int LoadObjectTemplate([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// Takes an ObjectType and returns an int; the parameter is named Type here but is the same
        /// enum the other Object members take.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(142)]
        int GetObjectCount(STOCKCHARTXLib.ObjectType Type);

        /// <summary>
        /// No arguments, DispId 143, kept distinct from RemoveAllSeries at 76 only by that number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(143)]
        void ClearAllSeries();

        /// <summary>
        /// The three AddCustomIndDlgIndProp members differ only in DefValue's type (string, int,
        /// double) and DispId (144 to 146). Each returns a short, the same width as the ParamNum
        /// index the IndProp accessors take.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(144)]
        short AddCustomIndDlgIndPropStr([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string IndicatorName, STOCKCHARTXLib.ParamType ParamType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string DefValue);

        [System.Runtime.InteropServices.DispIdAttribute(145)]
        short AddCustomIndDlgIndPropInt([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string IndicatorName, STOCKCHARTXLib.ParamType ParamType, int DefValue);

        [System.Runtime.InteropServices.DispIdAttribute(146)]
        short AddCustomIndDlgIndPropDbl([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string IndicatorName, STOCKCHARTXLib.ParamType ParamType, double DefValue);

        /// <summary>
        /// Data is marshaled as a VARIANT (UnmanagedType.Struct). A managed double[] travels as a
        /// SAFEARRAY of VT_R8 inside it, and a boxed scalar as the matching scalar variant. Which
        /// element types the server accepts is decided on its side. Append is a VARIANT_BOOL, and
        /// the int result is returned unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(147)]
        int SetCustomIndicatorData([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string IndicatorName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Data, bool Append);

        /// <summary>
        /// Key comes before ObjectType here, the reverse of get_ObjectColor. Since the two differ
        /// in type, the compiler rejects a call written in the other order.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(175)]
        STOCKCHARTXLib.ZOrder get_ObjectZOrder([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, STOCKCHARTXLib.ObjectType ObjectType);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(175)]
        void set_ObjectZOrder([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, STOCKCHARTXLib.ObjectType ObjectType, STOCKCHARTXLib.ZOrder value);

        /// <summary>
        /// Uses the same Key-then-ObjectType order as the ZOrder accessors, with a FillStyle enum
        /// value under DispId 176.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(176)]
        STOCKCHARTXLib.FillStyle get_ObjectFillStyle([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, STOCKCHARTXLib.ObjectType ObjectType);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(176)]
        void set_ObjectFillStyle([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, STOCKCHARTXLib.ObjectType ObjectType, STOCKCHARTXLib.FillStyle value);

        [System.Runtime.InteropServices.DispIdAttribute(148)]
        double GetVisibleMaxValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Series);

        [System.Runtime.InteropServices.DispIdAttribute(149)]
        double GetVisibleMinValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Series);

        /// <summary>
        /// Takes a trend line name and a series name, both strings, in that order.
        /// RemoveTrendLineWatch takes the identical pair, so swapping the two names compiles but
        /// addresses a different pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(150)]
        void AddTrendLineWatch([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TrendLineName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SeriesName);

        [System.Runtime.InteropServices.DispIdAttribute(151)]
        void RemoveTrendLineWatch([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TrendLineName, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SeriesName);

        /// <summary>
        /// Returns the same Indicator enum AddIndicatorSeries and GetIndicatorCountByType take, so
        /// the result can be compared directly against those values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(152)]
        STOCKCHARTXLib.Indicator GetIndicatorType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SeriesName);

        /// <summary>
        /// Takes the Record first and the new JDate second, with no series name, unlike
        /// EditValueByRecord, which names the series.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(153)]
        void EditJDate(int Record, double JDate);

        /// <summary>
        /// Adds a seventh int for milliseconds after the six ToJulianDate takes. With nUMilliSecond
        /// set to 0, the arguments match a ToJulianDate call field for field.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(154)]
        double ToJulianDateEx(int nYear, int nMonth, int nDay, int nUHour, int nUMinute, int nUSecond, int nUMilliSecond);

        /// <summary>
        /// The font is set in one eight-argument call, while reading it back takes six single-field
        /// getters, GetObjectFontColor through GetObjectFontUnderline (DispIds 190 to 195), each
        /// keyed by the same ObjectType and Key. The three style flags go out as VARIANT_BOOLs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(180)]
        void SetObjectFont(STOCKCHARTXLib.ObjectType ObjectType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint textColor, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fontName, int fontSize, bool bold, bool italic, bool underline);

        /// <summary>
        /// The count is a short, the same width as the Index of SetObjectLevel and the level
        /// getters, so level indexes and the count share the range -32768 to 32767.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(181)]
        short get_ObjectLevelCount([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(181)]
        void set_ObjectLevelCount([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short value);

        /// <summary>
        /// Seven arguments: Key, short Index, display flag, level Value, LineColor, lineStyle,
        /// lineWeight. There are matching single-field getters for display, value, line color,
        /// style and weight (DispIds 196 to 200), each taking the same Key and Index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(182)]
        void SetObjectLevel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index, bool display, double Value, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint LineColor, int lineStyle, int lineWeight);

        /// <summary>
        /// The level font and text are set together here, and read back field by field through
        /// GetObjectLevelText and the GetObjectLevelFont getters (DispIds 201 to 207) using the
        /// same Key and short Index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(183)]
        void SetObjectLevelFont([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint textColor, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fontName, int fontSize, bool bold, bool italic, bool underline);

        /// <summary>
        /// The SetDefaultObject family (DispIds 184 to 189 and 211) is keyed by a StudyType instead
        /// of a Key. Each member follows the shape of a per-object setter with StudyType in place
        /// of the key.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(184)]
        void SetDefaultObjectSettings(STOCKCHARTXLib.StudyType Type, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint Color, int style, int weight);

        [System.Runtime.InteropServices.DispIdAttribute(185)]
        void SetDefaultObjectParam(STOCKCHARTXLib.StudyType Type, STOCKCHARTXLib.LineStudyCustomParameterType ParamNumber, double newValue);

        /// <summary>
        /// The count is a short, matching the value type of set_ObjectLevelCount.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(186)]
        void SetDefaultObjectLevelCount(STOCKCHARTXLib.StudyType Type, short count);

        /// <summary>
        /// Same trailing arguments as SetObjectLevel, with StudyType replacing Key.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(187)]
        void SetDefaultObjectLevel(STOCKCHARTXLib.StudyType Type, short Index, bool display, double Value, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint LineColor, int lineStyle, int lineWeight);

        [System.Runtime.InteropServices.DispIdAttribute(188)]
        void SetDefaultObjectLevelFont(STOCKCHARTXLib.StudyType Type, short Index, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint textColor, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fontName, int fontSize, bool bold, bool italic, bool underline);

        [System.Runtime.InteropServices.DispIdAttribute(189)]
        void SetDefaultObjectFont(STOCKCHARTXLib.StudyType Type, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint textColor, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string fontName, int fontSize, bool bold, bool italic, bool underline);

        /// <summary>
        /// The return is a uint OLE_COLOR, the same type SetObjectFont's textColor takes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(190)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint GetObjectFontColor(STOCKCHARTXLib.ObjectType Type, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.InteropServices.DispIdAttribute(191)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetObjectFontName(STOCKCHARTXLib.ObjectType Type, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.InteropServices.DispIdAttribute(192)]
        int GetObjectFontSize(STOCKCHARTXLib.ObjectType Type, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.InteropServices.DispIdAttribute(193)]
        bool GetObjectFontBold(STOCKCHARTXLib.ObjectType Type, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.InteropServices.DispIdAttribute(194)]
        bool GetObjectFontItalic(STOCKCHARTXLib.ObjectType Type, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.InteropServices.DispIdAttribute(195)]
        bool GetObjectFontUnderline(STOCKCHARTXLib.ObjectType Type, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        /// <summary>
        /// Keyed by Key and short Index, with no ObjectType, like every ObjectLevel getter here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(196)]
        bool GetObjectLevelDisplay([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        [System.Runtime.InteropServices.DispIdAttribute(197)]
        double GetObjectLevelValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        [System.Runtime.InteropServices.DispIdAttribute(198)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint GetObjectLevelLineColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        [System.Runtime.InteropServices.DispIdAttribute(199)]
        int GetObjectLevelLineStyle([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        [System.Runtime.InteropServices.DispIdAttribute(200)]
        int GetObjectLevelLineWeight([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        [System.Runtime.InteropServices.DispIdAttribute(201)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetObjectLevelText([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        [System.Runtime.InteropServices.DispIdAttribute(202)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint GetObjectLevelFontColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        [System.Runtime.InteropServices.DispIdAttribute(203)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetObjectLevelFontName([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        [System.Runtime.InteropServices.DispIdAttribute(204)]
        int GetObjectLevelFontSize([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        [System.Runtime.InteropServices.DispIdAttribute(205)]
        bool GetObjectLevelFontBold([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        [System.Runtime.InteropServices.DispIdAttribute(206)]
        bool GetObjectLevelFontItalic([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        [System.Runtime.InteropServices.DispIdAttribute(207)]
        bool GetObjectLevelFontUnderline([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        /// <summary>
        /// A bool indexed by a single string under DispId 208. The getter and the setter share that
        /// number.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        bool get_ObjectHighlight([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(208)]
        void set_ObjectHighlight([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, bool value);

        /// <summary>
        /// An int count indexed by one string. SetDefaultObjectDecimalsCount takes the same int for
        /// a StudyType instead.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(210)]
        int get_ObjectDecimalsCount([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(210)]
        void set_ObjectDecimalsCount([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);

        [System.Runtime.InteropServices.DispIdAttribute(211)]
        void SetDefaultObjectDecimalsCount(STOCKCHARTXLib.StudyType Type, int decimals);

        /// <summary>
        /// A raw int with no enum, so, as with SeriesStyle, any integer compiles and is forwarded.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(212)]
        int get_SeriesPlotType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(212)]
        void set_SeriesPlotType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);

        /// <summary>
        /// Symbol is declared LPWStr, not BStr like the other strings, and the six data arguments
        /// are by-reference VARIANTs. Because they are ref object, C# requires each to be a
        /// variable of static type object, for example object high = highs where highs is a
        /// double[]. After the call, those variables may hold what the server wrote back. The order
        /// is JDate, high, low, open, close, volume: high and low come before open.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(215)]
        void InsertOHLCValues([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string Symbol, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object JDate, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object high, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object low, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object open, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object close, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object volume);

        /// <summary>
        /// Uses the same by-reference VARIANT scheme as InsertOHLCValues, with only dates and
        /// values. Nothing in the declaration relates the lengths of the two arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(216)]
        void InsertSeriesValues([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string Series, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object JDate, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object val);

        /// <summary>
        /// Uses DrawTrendLine's endpoint order, then a StudyType and the key. That gives seven
        /// positional arguments with two double/int pairs that must not be interleaved differently.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(217)]
        void DrawLines(int Panel, double LeftValue, int LeftRecord, double RightValue, int RightRecord, STOCKCHARTXLib.StudyType DrawingType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        /// <summary>
        /// OLE_COLOR uint in both directions under DispId 218, unlike the int-typed
        /// get_SeriesColor.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(218)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint get_SeriesPriceColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(218)]
        void set_SeriesPriceColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint value);

        /// <summary>
        /// SeriesLabelType, SeriesNumeralsType and SeriesLabelsCase (DispIds 231 to 233) are
        /// enum-valued per-series properties, so each setter takes the matching enum, not an int.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(231)]
        STOCKCHARTXLib.LabelType get_SeriesLabelType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(231)]
        void set_SeriesLabelType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, STOCKCHARTXLib.LabelType value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(232)]
        STOCKCHARTXLib.NumeralsType get_SeriesNumeralsType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(232)]
        void set_SeriesNumeralsType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, STOCKCHARTXLib.NumeralsType value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(233)]
        STOCKCHARTXLib.Case get_SeriesLabelsCase([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(233)]
        void set_SeriesLabelsCase([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, STOCKCHARTXLib.Case value);

        /// <summary>
        /// Returns an int for a key. The Additional accessors below take an int Index of the same
        /// type together with the same Key.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(236)]
        int AdditionalPointCount([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        /// <summary>
        /// The value and the record of an additional point are separate properties (DispIds 237 and
        /// 238), so setting a point's position takes two setter calls.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(237)]
        double get_AdditionalValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int Index);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(237)]
        void set_AdditionalValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int Index, double value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(238)]
        int get_AdditionalRecord([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int Index);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(238)]
        void set_AdditionalRecord([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int Index, int value);

        /// <summary>
        /// No arguments; any selection IsSelected reports is state held in the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(239)]
        void UnSelect();

        /// <summary>
        /// Indexed by a short Index, not an int Panel like SetYScale and ResetYScale, so an int
        /// panel number must be cast, for example (short)2.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(240)]
        bool get_InvertScale(short Index);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(240)]
        void set_InvertScale(short Index, bool value);

        /// <summary>
        /// A per-key bool under DispId 241.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(241)]
        bool get_VerticalLineToAllPanels([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(241)]
        void set_VerticalLineToAllPanels([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, bool value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(242)]
        bool get_ShowVerticalLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(242)]
        void set_ShowVerticalLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, bool value);

        /// <summary>
        /// The value is an int here, not the double used for value arguments elsewhere, so
        /// fractional values cannot be expressed through this property.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(243)]
        int get_VerticalValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(243)]
        void set_VerticalValue([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int value);

        /// <summary>
        /// OrderSide and OrderType are free strings, not enums, so the compiler accepts any text
        /// and only the server decides which spellings it recognises. Price is a double and
        /// Quantity an int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(244)]
        void AddOrder([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int PanelIndex, double Price, int Quantity, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string OrderSide, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string OrderType);

        /// <summary>
        /// PL is a double passed last. SetPositionPL (DispId 249) takes the same Key and a double
        /// PL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(245)]
        void AddPosition([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int PanelIndex, double Price, int Quantity, double PL);

        /// <summary>
        /// Indexed by Key and an OrderPositionColorType selector, so one key holds one color per
        /// selector value. get_OrderColor (DispId 280) has the identical shape.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(246)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint get_PositionColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, STOCKCHARTXLib.OrderPositionColorType parameter);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(246)]
        void set_PositionColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, STOCKCHARTXLib.OrderPositionColorType parameter, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint value);

        /// <summary>
        /// An int quantity per key. get_OrderQuantity (281) has the same shape.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(247)]
        int get_PositionQuantity([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(247)]
        void set_PositionQuantity([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int value);

        /// <summary>
        /// Takes the order type as a string again, with the same lack of compile-time checking as
        /// AddOrder.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(248)]
        void SetOrderType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string OrderType);

        [System.Runtime.InteropServices.DispIdAttribute(249)]
        void SetPositionPL([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, double PL);

        /// <summary>
        /// Key and a VARIANT_BOOL; there is no getter, so the flag cannot be read back through this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(250)]
        void SetAllowMoveOrder([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, bool allowMove);

        [System.Runtime.InteropServices.DispIdAttribute(251)]
        void SetOrderPositionPrice([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, double Price);

        /// <summary>
        /// Unlike AddOrder and AddPosition, it takes a Record as well as a Panel, and isBuy is a
        /// bool rather than a side string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(253)]
        void AddExecuteOrder([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int Panel, int Record, double Price, bool isBuy, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);

        /// <summary>
        /// Takes only Key, panel and price, with no quantity or side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(254)]
        void AddTriggeredOrder([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int PanelIndex, double Price);

        /// <summary>
        /// ShowPLPosition (255) and ShowGroupOrders (256) are per-key bool properties with paired
        /// getter and setter.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(255)]
        bool get_ShowPLPosition([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(255)]
        void set_ShowPLPosition([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, bool value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(256)]
        bool get_ShowGroupOrders([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(256)]
        void set_ShowGroupOrders([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, bool value);

        /// <summary>
        /// Both arguments are BSTRs, Key first, so the compiler does not catch a swap.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(257)]
        void SetGroupOrdersName([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string GroupOrdersName);

        /// <summary>
        /// Takes the TIF value as a free string, like OrderSide and OrderType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(258)]
        void SetOrderTIF([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string TIF);

        /// <summary>
        /// The candle outline, upper and lower colors (DispIds 259, 260, 263, 264) are int-typed
        /// properties. GetSerieCandlesDownColor and GetSerieCandlesUpColor (261, 262) are uint
        /// OLE_COLOR methods with no setter here.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(259)]
        int get_SerieCandlesDownOutlineColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(259)]
        void set_SerieCandlesDownOutlineColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(260)]
        int get_SerieCandlesUpOutlineColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(260)]
        void set_SerieCandlesUpOutlineColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);

        [System.Runtime.InteropServices.DispIdAttribute(261)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint GetSerieCandlesDownColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.InteropServices.DispIdAttribute(262)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint GetSerieCandlesUpColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(263)]
        int get_SerieCandlesUpperColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(263)]
        void set_SerieCandlesUpperColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(264)]
        int get_SerieCandlesLowerColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(264)]
        void set_SerieCandlesLowerColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);

        /// <summary>
        /// Indexed Record-then-Name like get_BarColor, under DispId 265.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(265)]
        int get_BannerColor(int Record, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(265)]
        void set_BannerColor(int Record, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);

        /// <summary>
        /// The vertical-label fore and background colors (266, 267) are uint OLE_COLOR properties
        /// indexed by key.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(266)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint get_ForeColorVerticalLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(266)]
        void set_ForeColorVerticalLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(267)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint get_BackgroundColorVerticalLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(267)]
        void set_BackgroundColorVerticalLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint value);

        /// <summary>
        /// A per-key bool, paired with the horizontal label fore color at 269.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(268)]
        bool get_DisplayYAxisHorizontalLineLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(268)]
        void set_DisplayYAxisHorizontalLineLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, bool value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(269)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint get_ForeColorHorizontalLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(269)]
        void set_ForeColorHorizontalLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint value);

        /// <summary>
        /// A two-part index of Key and short level Index. The level label color accessors (271 and
        /// 272) use the same pair.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(270)]
        bool get_ObjectLevelDisplayYAxisLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(270)]
        void set_ObjectLevelDisplayYAxisLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index, bool value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(271)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint get_ObjectLevelForeColorLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(271)]
        void set_ObjectLevelForeColorLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(272)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint get_ObjectLevelBackgroundColorLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(272)]
        void set_ObjectLevelBackgroundColorLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint value);

        /// <summary>
        /// A LineStudyCustomParameterType value serves as an index here, the same enum
        /// get_LineStudyParam takes, so the property holds one flag per enum value for each key.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(273)]
        bool get_TrendLineDisplayYAxisTipLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, STOCKCHARTXLib.LineStudyCustomParameterType LeftOrRightTextPositionParamNum);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(273)]
        void set_TrendLineDisplayYAxisTipLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, STOCKCHARTXLib.LineStudyCustomParameterType LeftOrRightTextPositionParamNum, bool value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(274)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint get_TrendLineForeColorTipLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, STOCKCHARTXLib.LineStudyCustomParameterType LeftOrRightTextPositionParamNum);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(274)]
        void set_TrendLineForeColorTipLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, STOCKCHARTXLib.LineStudyCustomParameterType LeftOrRightTextPositionParamNum, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint value);

        /// <summary>
        /// A three-part index: Key, short level Index, then the LineStudyCustomParameterType
        /// selector. The setter appends the bool value as a fourth argument.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(275)]
        bool get_TrendChannelDisplayYAxisLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index, STOCKCHARTXLib.LineStudyCustomParameterType LeftOrRightTextPositionParamNum);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(275)]
        void set_TrendChannelDisplayYAxisLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index, STOCKCHARTXLib.LineStudyCustomParameterType LeftOrRightTextPositionParamNum, bool value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(276)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint get_TrendChannelForeColorLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index, STOCKCHARTXLib.LineStudyCustomParameterType LeftOrRightTextPositionParamNum);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(276)]
        void set_TrendChannelForeColorLabel([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, short Index, STOCKCHARTXLib.LineStudyCustomParameterType LeftOrRightTextPositionParamNum, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint value);

        /// <summary>
        /// Indexed Record-then-Key like get_BarColor and get_BannerColor.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(277)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint get_BarBorderColor(int Record, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(277)]
        void set_BarBorderColor(int Record, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(278)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint get_BarWickColor(int Record, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(278)]
        void set_BarWickColor(int Record, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int value);

        /// <summary>
        /// Returns a plain int, not the StudyType enum that DrawLineStudy and the SetDefaultObject
        /// members take, so comparing it with a StudyType value needs a cast such as
        /// (int)someStudyType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(279)]
        int GetStudyType([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(280)]
        [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
        uint get_OrderColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, STOCKCHARTXLib.OrderPositionColorType parameter);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(280)]
        void set_OrderColor([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, STOCKCHARTXLib.OrderPositionColorType parameter, [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(281)]
        int get_OrderQuantity([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(281)]
        void set_OrderQuantity([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Key, int value);

        /// <summary>
        /// Decimal counts exist separately for objects (210), positions (282) and orders (283).
        /// Each is an int keyed by one string.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(282)]
        int get_PositionDecimalsCount([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(282)]
        void set_PositionDecimalsCount([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(283)]
        int get_OrderDecimalsCount([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.InteropServices.DispIdAttribute(283)]
        void set_OrderDecimalsCount([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, int value);

        /// <summary>
        /// Same shape as SaveFile, one BSTR in and an int out, under DispId 284.
        /// LoadFileWithoutData pairs with it at 285.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(284)]
        int SaveFileWithoutData([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);

        [System.Runtime.InteropServices.DispIdAttribute(285)]
        int LoadFileWithoutData([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName);

        /// <summary>
        /// No arguments; any records it adjusts are held by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(286)]
        void RestoreLinesRecordByJDate();

        /// <summary>
        /// DispId -552 is the standard DISPID_ABOUTBOX that OLE controls use, so containers can
        /// invoke this member by that well-known number without this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-552)]
        void AboutBox();

        /// <summary>
        /// The parameter shares the method's name, which C# allows. A single VARIANT_BOOL goes out
        /// under DispId 177, though the member is declared last.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(177)]
        void Freeze(bool Freeze);
    }
}
