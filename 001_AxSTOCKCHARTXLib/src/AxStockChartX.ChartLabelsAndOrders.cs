/*
 * Exposes label, bar-colour, order, position, series-label and per-level settings of a hosted
 * ActiveX chart control as methods of an AxHost wrapper. Every member follows one path: it checks
 * the ocx reference, throws InvalidActiveXStateException with its own name and MethodInvoke when
 * ocx is null, and otherwise passes its arguments unchanged to the same-named member of ocx.
 * Colour getters run the control's OLE colour through GetColorFromOleColor to return a
 * System.Drawing.Color. Colour setters take the raw numeric value and forward it untouched. A
 * Color read here must therefore be turned back into its numeric OLE form, for example with
 * ColorTranslator.ToOle and a cast, before it goes to the matching setter. Nothing is stored by
 * these members, and compiler warning 1591 for missing XML doc comments is switched off for the
 * file and restored at its end.
 */
#pragma warning disable 1591

namespace AxSTOCKCHARTXLib {
    public partial class AxStockChartX : System.Windows.Forms.AxHost {

        /// <summary>
        /// Reads the foreground colour of the vertical label of the object named by key.
        /// GetColorFromOleColor maps the OLE value to a Color, so an OLE system-colour value comes
        /// back as the matching system Color rather than a plain RGB.
        /// </summary>
        public virtual System.Drawing.Color get_ForeColorVerticalLabel(string key) {
            // The null check runs on every call, so a call made while ocx is null fails here with
            // a managed exception naming this member instead of a NullReferenceException further
            // in.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ForeColorVerticalLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_ForeColorVerticalLabel(key));
        }
        
        /// <summary>
        /// param0 is a numeric OLE colour in BGR order and is passed on without conversion. For
        /// example, red as an OLE value is 255 (0x0000FF), not the ARGB value that
        /// Color.Red.ToArgb() returns.
        /// </summary>
        public virtual void set_ForeColorVerticalLabel(string key, uint param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_ForeColorVerticalLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ForeColorVerticalLabel(key, param0);
        }

        /// <summary>
        /// Reads the vertical label's background colour for key, converted from OLE to Color
        /// exactly as the foreground getter does.
        /// </summary>
        public virtual System.Drawing.Color get_BackgroundColorVerticalLabel(string key) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_BackgroundColorVerticalLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_BackgroundColorVerticalLabel(key));
        }
        
        /// <summary>
        /// Writes the background colour. The value is a uint OLE colour forwarded unchanged, so the
        /// caller must convert from Color first.
        /// </summary>
        public virtual void set_BackgroundColorVerticalLabel(string key, uint param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_BackgroundColorVerticalLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BackgroundColorVerticalLabel(key, param0);
        }

        /// <summary>
        /// Returns the control's flag for key without conversion. The wrapper does not check key,
        /// so the control decides what an unknown or empty key gives.
        /// </summary>
        public virtual bool get_DisplayYAxisHorizontalLineLabel(string key) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_DisplayYAxisHorizontalLineLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_DisplayYAxisHorizontalLineLabel(key);
        }
        
        /// <summary>
        /// Forwards the flag for key as given; true and false are the only values a bool can carry,
        /// so no range checking is needed here.
        /// </summary>
        public virtual void set_DisplayYAxisHorizontalLineLabel(string key, bool param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_DisplayYAxisHorizontalLineLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_DisplayYAxisHorizontalLineLabel(key, param0);
        }

        /// <summary>
        /// Reads the horizontal label foreground colour for key and converts it from OLE to Color.
        /// </summary>
        public virtual System.Drawing.Color get_ForeColorHorizontalLabel(string key) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ForeColorHorizontalLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_ForeColorHorizontalLabel(key));
        }
        
        /// <summary>
        /// Writes that colour as a raw uint OLE value; no conversion is done on the way in.
        /// </summary>
        public virtual void set_ForeColorHorizontalLabel(string key, uint param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_ForeColorHorizontalLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ForeColorHorizontalLabel(key, param0);
        }

        /// <summary>
        /// Object-level members address one level of an object by key plus a short index. Because
        /// index is a short, only values from -32768 to 32767 can reach the control, and any bounds
        /// check beyond that is left to ocx.
        /// </summary>
        public virtual bool get_ObjectLevelDisplayYAxisLabel(string key, short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ObjectLevelDisplayYAxisLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ObjectLevelDisplayYAxisLabel(key, index);
        }
        
        /// <summary>
        /// Sets the display flag for the level at index of key; both parts of the address are
        /// forwarded unchanged.
        /// </summary>
        public virtual void set_ObjectLevelDisplayYAxisLabel(string key, short index, bool param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_ObjectLevelDisplayYAxisLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ObjectLevelDisplayYAxisLabel(key, index, param0);
        }

        /// <summary>
        /// Returns the level's label foreground colour, converted from the control's OLE value to
        /// Color.
        /// </summary>
        public virtual System.Drawing.Color get_ObjectLevelForeColorLabel(string key, short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ObjectLevelForeColorLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_ObjectLevelForeColorLabel(key, index));
        }
        
        /// <summary>
        /// Writes the level's label foreground colour as a raw uint OLE value, so it mirrors the
        /// getter only after the caller converts the Color.
        /// </summary>
        public virtual void set_ObjectLevelForeColorLabel(string key, short index, uint param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_ObjectLevelForeColorLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ObjectLevelForeColorLabel(key, index, param0);
        }

        /// <summary>
        /// Reads the level's label background colour and converts it from OLE to Color.
        /// </summary>
        public virtual System.Drawing.Color get_ObjectLevelBackgroundColorLabel(string key, short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ObjectLevelBackgroundColorLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_ObjectLevelBackgroundColorLabel(key, index));
        }
        
        /// <summary>
        /// Writes the level's label background colour, forwarding param0 as the uint OLE number it
        /// was given.
        /// </summary>
        public virtual void set_ObjectLevelBackgroundColorLabel(string key, short index, uint param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_ObjectLevelBackgroundColorLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ObjectLevelBackgroundColorLabel(key, index, param0);
        }

        /// <summary>
        /// The flag is addressed by key plus a LineStudyCustomParameterType value. The enum is
        /// forwarded as is, so an undefined cast integer is not rejected by this wrapper.
        /// </summary>
        public virtual bool get_TrendLineDisplayYAxisTipLabel(string key, STOCKCHARTXLib.LineStudyCustomParameterType leftOrRightTextPositionParamNum) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_TrendLineDisplayYAxisTipLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_TrendLineDisplayYAxisTipLabel(key, leftOrRightTextPositionParamNum);
        }
        
        /// <summary>
        /// Writes the flag at the same key-and-enum address the getter reads.
        /// </summary>
        public virtual void set_TrendLineDisplayYAxisTipLabel(string key, STOCKCHARTXLib.LineStudyCustomParameterType leftOrRightTextPositionParamNum, bool param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_TrendLineDisplayYAxisTipLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_TrendLineDisplayYAxisTipLabel(key, leftOrRightTextPositionParamNum, param0);
        }

        /// <summary>
        /// Reads the tip-label foreground colour at the key-and-enum address and converts it from
        /// OLE to Color.
        /// </summary>
        public virtual System.Drawing.Color get_TrendLineForeColorTipLabel(string key, STOCKCHARTXLib.LineStudyCustomParameterType leftOrRightTextPositionParamNum) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_TrendLineForeColorTipLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_TrendLineForeColorTipLabel(key, leftOrRightTextPositionParamNum));
        }
        
        /// <summary>
        /// Writes the tip-label foreground colour as an unconverted uint OLE value.
        /// </summary>
        public virtual void set_TrendLineForeColorTipLabel(string key, STOCKCHARTXLib.LineStudyCustomParameterType leftOrRightTextPositionParamNum, uint param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_TrendLineForeColorTipLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_TrendLineForeColorTipLabel(key, leftOrRightTextPositionParamNum, param0);
        }

        /// <summary>
        /// Trend-channel members use a three-part address: key, a short index and a
        /// LineStudyCustomParameterType value, all passed to ocx in that order.
        /// </summary>
        public virtual bool get_TrendChannelDisplayYAxisLabel(string key, short index, STOCKCHARTXLib.LineStudyCustomParameterType leftOrRightTextPositionParamNum) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_TrendChannelDisplayYAxisLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_TrendChannelDisplayYAxisLabel(key, index, leftOrRightTextPositionParamNum);
        }
        
        /// <summary>
        /// param0 comes last, after the three address parts; callers must keep the same order as
        /// the getter's arguments.
        /// </summary>
        public virtual void set_TrendChannelDisplayYAxisLabel(string key, short index, STOCKCHARTXLib.LineStudyCustomParameterType leftOrRightTextPositionParamNum, bool param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_TrendChannelDisplayYAxisLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_TrendChannelDisplayYAxisLabel(key, index, leftOrRightTextPositionParamNum, param0);
        }

        /// <summary>
        /// Reads the label foreground colour at the three-part address and converts it from OLE to
        /// Color.
        /// </summary>
        public virtual System.Drawing.Color get_TrendChannelForeColorLabel(string key, short index, STOCKCHARTXLib.LineStudyCustomParameterType leftOrRightTextPositionParamNum) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_TrendChannelForeColorLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_TrendChannelForeColorLabel(key, index, leftOrRightTextPositionParamNum));
        }
        
        /// <summary>
        /// Writes that colour as a raw uint, forwarded with the same three-part address.
        /// </summary>
        public virtual void set_TrendChannelForeColorLabel(string key, short index, STOCKCHARTXLib.LineStudyCustomParameterType leftOrRightTextPositionParamNum, uint param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_TrendChannelForeColorLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_TrendChannelForeColorLabel(key, index, leftOrRightTextPositionParamNum, param0);
        }

        /// <summary>
        /// Bar colours take record before key, the reverse of the key-first order used elsewhere in
        /// this class. The getter converts the OLE result to Color.
        /// </summary>
        public virtual System.Drawing.Color get_BarBorderColor(int record, string key) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_BarBorderColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_BarBorderColor(record, key));
        }
        
        /// <summary>
        /// Unlike the uint colour setters above, param0 here is an int. For example,
        /// set_BarBorderColor(10, key, ColorTranslator.ToOle(Color.Red)) sends 255 for record 10
        /// with no cast needed.
        /// </summary>
        public virtual void set_BarBorderColor(int record, string key, int param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_BarBorderColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarBorderColor(record, key, param0);
        }

        /// <summary>
        /// Reads the wick colour for one record, with the same record-then-key order and
        /// OLE-to-Color conversion as the border getter.
        /// </summary>
        public virtual System.Drawing.Color get_BarWickColor(int record, string key) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_BarWickColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_BarWickColor(record, key));
        }
        
        /// <summary>
        /// Writes the wick colour as an int OLE value, again with record first and key second.
        /// </summary>
        public virtual void set_BarWickColor(int record, string key, int param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_BarWickColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarWickColor(record, key, param0);
        }

        /// <summary>
        /// Addressed only by a short index, with no key, so the setting belongs to whatever the
        /// control numbers by that index rather than to a keyed object.
        /// </summary>
        public virtual bool get_InvertScale(short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_InvertScale", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_InvertScale(index);
        }
        
        /// <summary>
        /// Forwards the invert flag for that index; the wrapper does not validate the index.
        /// </summary>
        public virtual void set_InvertScale(short index, bool param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_InvertScale", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_InvertScale(index, param0);
        }

        /// <summary>
        /// Returns the control's flag for the keyed object unchanged.
        /// </summary>
        public virtual bool get_VerticalLineToAllPanels(string key) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_VerticalLineToAllPanels", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_VerticalLineToAllPanels(key);
        }
        
        /// <summary>
        /// Forwards the flag for key; the wrapper keeps no copy, so the getter always asks the
        /// control again.
        /// </summary>
        public virtual void set_VerticalLineToAllPanels(string key, bool param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_VerticalLineToAllPanels", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_VerticalLineToAllPanels(key, param0);
        }

        /// <summary>
        /// Reads the flag that controls the vertical label for key.
        /// </summary>
        public virtual bool get_ShowVerticalLabel(string key) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ShowVerticalLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ShowVerticalLabel(key);
        }
        
        /// <summary>
        /// Writes that flag as given.
        /// </summary>
        public virtual void set_ShowVerticalLabel(string key, bool param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_ShowVerticalLabel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ShowVerticalLabel(key, param0);
        }

        /// <summary>
        /// Returns the int the control holds for key, with no conversion or bounds check here.
        /// </summary>
        public virtual int get_VerticalValue(string key) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_VerticalValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_VerticalValue(key);
        }
        
        /// <summary>
        /// Forwards the int for key unchanged; any meaning or range of the value is enforced, if at
        /// all, by the control.
        /// </summary>
        public virtual void set_VerticalValue(string key, int param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_VerticalValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_VerticalValue(key, param0);
        }

        /// <summary>
        /// Asks the control to add an order under the caller-chosen key on panelIndex at price and
        /// quantity. orderSide and orderType are free strings that this wrapper does not check.
        /// Later per-key calls must reuse the same key string to address the same object, since the
        /// wrapper passes no other identifier.
        /// </summary>
        public virtual void AddOrder(string key, int panelIndex, double price, int quantity, string orderSide, string orderType) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddOrder", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddOrder(key, panelIndex, price, quantity, orderSide, orderType);
        }

        /// <summary>
        /// Adds a position under key on panelIndex; pL is a double passed unchanged, and
        /// SetPositionPL below takes a value of the same form for the same key.
        /// </summary>
        public virtual void AddPosition(string key, int panelIndex, double price, int quantity, double pL) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddPosition", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddPosition(key, panelIndex, price, quantity, pL);
        }

        /// <summary>
        /// One key can carry several colours, chosen by the OrderPositionColorType value. The
        /// result is converted from OLE to Color.
        /// </summary>
        public virtual System.Drawing.Color get_PositionColor(string key, STOCKCHARTXLib.OrderPositionColorType parameter) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_PositionColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_PositionColor(key, parameter));
        }
        
        /// <summary>
        /// Writes the colour chosen by parameter as a raw uint OLE value.
        /// </summary>
        public virtual void set_PositionColor(string key, STOCKCHARTXLib.OrderPositionColorType parameter, uint param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_PositionColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_PositionColor(key, parameter, param0);
        }

        /// <summary>
        /// Returns the quantity the control reports for key.
        /// </summary>
        public virtual int get_PositionQuantity(string key) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_PositionQuantity", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_PositionQuantity(key);
        }
        
        /// <summary>
        /// Forwards the new quantity; negative or zero values are not rejected by this wrapper.
        /// </summary>
        public virtual void set_PositionQuantity(string key, int param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_PositionQuantity", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_PositionQuantity(key, param0);
        }

        /// <summary>
        /// Replaces the order type string for key, a string of the same kind AddOrder takes as
        /// orderType.
        /// </summary>
        public virtual void SetOrderType(string key, string orderType) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetOrderType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetOrderType(key, orderType);
        }

        /// <summary>
        /// Updates the pL value for key, a double of the same form AddPosition receives.
        /// </summary>
        public virtual void SetPositionPL(string key, double pL) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPositionPL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetPositionPL(key, pL);
        }

        /// <summary>
        /// Passes allowMove for key straight to the control; the wrapper itself enforces nothing
        /// about moving.
        /// </summary>
        public virtual void SetAllowMoveOrder(string key, bool allowMove) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetAllowMoveOrder", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetAllowMoveOrder(key, allowMove);
        }

        /// <summary>
        /// Sends a new price for the object under key as a double, with no rounding or range check.
        /// </summary>
        public virtual void SetOrderPositionPrice(string key, double price) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetOrderPositionPrice", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetOrderPositionPrice(key, price);
        }

        /// <summary>
        /// Here the panel is named panel rather than panelIndex, and a record number and an isBuy
        /// flag are added. text is forwarded as given, null included.
        /// </summary>
        public virtual void AddExecuteOrder(string key, int panel, int record, double price, bool isBuy, string text) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddExecuteOrder", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddExecuteOrder(key, panel, record, price, isBuy, text);
        }

        /// <summary>
        /// Takes only key, panelIndex and price, fewer values than AddOrder, and forwards them
        /// unchanged.
        /// </summary>
        public virtual void AddTriggeredOrder(string key, int panelIndex, double price) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddTriggeredOrder", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddTriggeredOrder(key, panelIndex, price);
        }

        /// <summary>
        /// Returns the control's flag for key.
        /// </summary>
        public virtual bool get_ShowPLPosition(string key) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ShowPLPosition", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ShowPLPosition(key);
        }
        
        /// <summary>
        /// Writes the flag for key as given.
        /// </summary>
        public virtual void set_ShowPLPosition(string key, bool param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_ShowPLPosition", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ShowPLPosition(key, param0);
        }

        /// <summary>
        /// Reads the flag for key from the control.
        /// </summary>
        public virtual bool get_ShowGroupOrders(string key) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_ShowGroupOrders", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ShowGroupOrders(key);
        }
        
        /// <summary>
        /// Forwards the flag for key unchanged.
        /// </summary>
        public virtual void set_ShowGroupOrders(string key, bool param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_ShowGroupOrders", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ShowGroupOrders(key, param0);
        }

        /// <summary>
        /// Forwards the group name string for key without checking it for null or empty.
        /// </summary>
        public virtual void SetGroupOrdersName(string key, string groupOrdersName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetGroupOrdersName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetGroupOrdersName(key, groupOrdersName);
        }

        /// <summary>
        /// tIF is a free string passed to the control as is.
        /// </summary>
        public virtual void SetOrderTIF(string key, string tIF) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetOrderTIF", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetOrderTIF(key, tIF);
        }

        /// <summary>
        /// Unlike the other colour getters, this returns the control's int unconverted, so the
        /// caller receives the OLE number and must apply ColorTranslator.FromOle to get a Color.
        /// Series members are addressed by name rather than key.
        /// </summary>
        public virtual int get_SerieCandlesDownOutlineColor(string name) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_SerieCandlesDownOutlineColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_SerieCandlesDownOutlineColor(name);
        }
        
        /// <summary>
        /// Writes the down-candle outline colour as an int OLE value for the series name.
        /// </summary>
        public virtual void set_SerieCandlesDownOutlineColor(string name, int param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_SerieCandlesDownOutlineColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_SerieCandlesDownOutlineColor(name, param0);
        }

        /// <summary>
        /// Returns the up-candle outline colour as a raw int, with no Color conversion, like its
        /// down counterpart.
        /// </summary>
        public virtual int get_SerieCandlesUpOutlineColor(string name) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_SerieCandlesUpOutlineColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_SerieCandlesUpOutlineColor(name);
        }
        
        /// <summary>
        /// Writes the up-candle outline colour as the int given.
        /// </summary>
        public virtual void set_SerieCandlesUpOutlineColor(string name, int param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_SerieCandlesUpOutlineColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_SerieCandlesUpOutlineColor(name, param0);
        }

        /// <summary>
        /// This is a plain method rather than a get_ accessor, but it converts the control's OLE
        /// value to Color like the colour getters do.
        /// </summary>
        public virtual System.Drawing.Color GetSerieCandlesDownColor(string name) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSerieCandlesDownColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.GetSerieCandlesDownColor(name));
        }

        /// <summary>
        /// Returns the up-candle colour for name, converted from OLE to Color.
        /// </summary>
        public virtual System.Drawing.Color GetSerieCandlesUpColor(string name) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSerieCandlesUpColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.GetSerieCandlesUpColor(name));
        }

        /// <summary>
        /// Enum results are returned as the control gives them, with no mapping layer in between.
        /// </summary>
        public virtual STOCKCHARTXLib.LabelType get_SeriesLabelType(string name) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_SeriesLabelType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_SeriesLabelType(name);
        }
        
        /// <summary>
        /// Forwards the LabelType value for name; an undefined value cast into the enum is not
        /// rejected here.
        /// </summary>
        public virtual void set_SeriesLabelType(string name, STOCKCHARTXLib.LabelType param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_SeriesLabelType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_SeriesLabelType(name, param0);
        }

        /// <summary>
        /// Returns the NumeralsType the control reports for name.
        /// </summary>
        public virtual STOCKCHARTXLib.NumeralsType get_SeriesNumeralsType(string name) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_SeriesNumeralsType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_SeriesNumeralsType(name);
        }
        
        /// <summary>
        /// Forwards the NumeralsType value for name unchanged.
        /// </summary>
        public virtual void set_SeriesNumeralsType(string name, STOCKCHARTXLib.NumeralsType param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_SeriesNumeralsType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_SeriesNumeralsType(name, param0);
        }

        /// <summary>
        /// Returns the Case value the control holds for name.
        /// </summary>
        public virtual STOCKCHARTXLib.Case get_SeriesLabelsCase(string name) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_SeriesLabelsCase", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_SeriesLabelsCase(name);
        }
        
        /// <summary>
        /// Forwards the Case value for name unchanged.
        /// </summary>
        public virtual void set_SeriesLabelsCase(string name, STOCKCHARTXLib.Case param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_SeriesLabelsCase", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_SeriesLabelsCase(name, param0);
        }

        /// <summary>
        /// Returns the control's count for key. The wrapper adds no range check, so the index
        /// arguments of the Additional accessors below are not tested against this count.
        /// </summary>
        public virtual int AdditionalPointCount(string key) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AdditionalPointCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AdditionalPointCount(key);
        }

        /// <summary>
        /// Reads the double at index for key, with index as an int here rather than the short used
        /// by the object-level members.
        /// </summary>
        public virtual double get_AdditionalValue(string key, int index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_AdditionalValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_AdditionalValue(key, index);
        }
        
        /// <summary>
        /// Writes param0 as the double at index for key.
        /// </summary>
        public virtual void set_AdditionalValue(string key, int index, double param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_AdditionalValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_AdditionalValue(key, index, param0);
        }

        /// <summary>
        /// Reads the int record stored at index for key, addressed the same way as the value
        /// accessor.
        /// </summary>
        public virtual int get_AdditionalRecord(string key, int index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_AdditionalRecord", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_AdditionalRecord(key, index);
        }
        
        /// <summary>
        /// Writes param0 as the int record at index for key.
        /// </summary>
        public virtual void set_AdditionalRecord(string key, int index, int param0) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_AdditionalRecord", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_AdditionalRecord(key, index, param0);
        }

        /// <summary>
        /// Takes no arguments and returns nothing, yet still throws when ocx is null, like every
        /// other member.
        /// </summary>
        public virtual void UnSelect() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("UnSelect", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.UnSelect();
        }

        /// <summary>
        /// The object-level Get methods from here to the end are read-only and share the
        /// key-plus-short-index address used by the object-level accessors above.
        /// </summary>
        public virtual int GetObjectLevelLineWeight(string key, short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectLevelLineWeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectLevelLineWeight(key, index);
        }

        /// <summary>
        /// Returns the text string from the control unchanged, so the caller should be ready for
        /// whatever the control returns, including an empty string.
        /// </summary>
        public virtual string GetObjectLevelText(string key, short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectLevelText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectLevelText(key, index);
        }

        /// <summary>
        /// The only font getter with a conversion: the control's OLE value is mapped to a Color.
        /// </summary>
        public virtual System.Drawing.Color GetObjectLevelFontColor(string key, short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectLevelFontColor", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.GetObjectLevelFontColor(key, index));
        }

        /// <summary>
        /// Returns the font name string as the control reports it.
        /// </summary>
        public virtual string GetObjectLevelFontName(string key, short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectLevelFontName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectLevelFontName(key, index);
        }

        /// <summary>
        /// Returns the font size as a plain int; its unit is whatever the control uses.
        /// </summary>
        public virtual int GetObjectLevelFontSize(string key, short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectLevelFontSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectLevelFontSize(key, index);
        }

        /// <summary>
        /// Returns the bold flag for the level at index of key.
        /// </summary>
        public virtual bool GetObjectLevelFontBold(string key, short index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetObjectLevelFontBold", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectLevelFontBold(key, index);
        }
    }
}

#pragma warning restore 1591
