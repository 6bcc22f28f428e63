/*
 * Passes chart calls from a Windows Forms host control to the ActiveX chart object held in ocx,
 * one public virtual method per call. Every method first checks that ocx is non-null and throws
 * InvalidActiveXStateException with its own name if it is not; otherwise it passes its arguments
 * on unchanged and returns the object's result. Three methods do a little more than that.
 * get_ObjectColor converts the returned color to a System.Drawing.Color, get_SeriesType casts its
 * result to the SeriesType enum, and Update also invalidates the host control. Besides ocx there
 * is no shared state, so calls may come in any order once ocx is set.
 */
namespace AxSTOCKCHARTXLib
{
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using STOCKCHARTXLib;

    public partial class AxStockChartX : AxHost
    {
        /// <summary>
        /// The guard shared by every method: when ocx is null, the call throws before any argument
        /// is used. Otherwise panel and value go to the object as given, and its pixel result is
        /// returned unchanged, with no range check on this side.
        /// </summary>
        public virtual int GetYPixel(int panel, double value)
        {
            if (this.ocx == null)
            {
                // Throwing here, rather than letting this.ocx.GetYPixel fail with a
                // NullReferenceException, tells the caller which wrapper method ran without a live
                // object. All methods pass MethodInvoke as the invoke kind, even the get_ and set_
                // pairs.
                throw new AxHost.InvalidActiveXStateException("GetYPixel", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetYPixel(panel, value);
        }

        /// <summary>
        /// A get_/set_ pair stands for one COM property that takes extra arguments. Apart from
        /// indexers, C# properties cannot take arguments, so reading and writing are two methods.
        /// The color comes back as a raw int, without the Color conversion that get_ObjectColor
        /// applies.
        /// </summary>
        public virtual int get_BarColor(int record, string name)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_BarColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_BarColor(record, name);
        }

        /// <summary>
        /// param0 is the new value. record and name pick the target in the same way as in
        /// get_BarColor.
        /// </summary>
        public virtual void set_BarColor(int record, string name, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_BarColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_BarColor(record, name, param0);
        }

        /// <summary>
        /// Each end point is a record paired with a value. The wrapper neither orders the two ends
        /// nor checks that leftRecord is below rightRecord, so reversed ends reach the object as
        /// they were given.
        /// </summary>
        public virtual void DrawTrendLine(int panel, double leftValue, int leftRecord, double rightValue, int rightRecord, string key)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("DrawTrendLine", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DrawTrendLine(panel, leftValue, leftRecord, rightValue, rightRecord, key);
        }

        /// <summary>
        /// The object's bool is returned as it is. A false result is not turned into an exception
        /// here, so a caller that ignores it gets no other signal from this layer.
        /// </summary>
        public virtual bool AddIndicatorSeries(STOCKCHARTXLib.Indicator indicatorType, string key, int panel, bool userParams)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddIndicatorSeries", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddIndicatorSeries(indicatorType, key, panel, userParams);
        }

        /// <summary>
        /// paramNum is a short, so an int argument needs an explicit cast. In the default unchecked
        /// context, values above 32767 wrap: (short)40000 becomes -25536 before it reaches the
        /// object.
        /// </summary>
        public virtual string get_IndPropStr(string key, short paramNum)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_IndPropStr", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_IndPropStr(key, paramNum);
        }

        /// <summary>
        /// The string, double and short setters all take the same key and paramNum pair. The
        /// wrapper does not check which one fits a given parameter; it forwards to whichever setter
        /// is called.
        /// </summary>
        public virtual void set_IndPropStr(string key, short paramNum, string param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_IndPropStr", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_IndPropStr(key, paramNum, param0);
        }

        /// <summary>
        /// The double is returned as the object gives it. No rounding or NaN handling is done here.
        /// </summary>
        public virtual double get_IndPropDbl(string key, short paramNum)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_IndPropDbl", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_IndPropDbl(key, paramNum);
        }

        public virtual void set_IndPropDbl(string key, short paramNum, double param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_IndPropDbl", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_IndPropDbl(key, paramNum, param0);
        }

        /// <summary>
        /// The parameter number and the returned value are both short, so widening the result to
        /// int loses nothing.
        /// </summary>
        public virtual short get_IndPropInt(string key, short paramNum)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_IndPropInt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_IndPropInt(key, paramNum);
        }

        /// <summary>
        /// param0 is also a short, so the same wrap applies to it: (short)70000 gives 4464.
        /// </summary>
        public virtual void set_IndPropInt(string key, short paramNum, short param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_IndPropInt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_IndPropInt(key, paramNum, param0);
        }

        /// <summary>
        /// Both arguments reach the object unchanged. The file name is not checked for existence
        /// and is not resolved against any folder here.
        /// </summary>
        public virtual void ShowHelp(string chmFileName, int helpTopic)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowHelp", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ShowHelp(chmFileName, helpTopic);
        }

        /// <summary>
        /// Nothing is added around the call, so the caller continues only after the object's method
        /// returns.
        /// </summary>
        public virtual void ShowIndicatorDialog(string key)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowIndicatorDialog", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ShowIndicatorDialog(key);
        }

        /// <summary>
        /// The line is given by panel and value alone, with no key, unlike the object methods
        /// further down.
        /// </summary>
        public virtual void AddHorizontalLine(int panel, double value)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddHorizontalLine", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddHorizontalLine(panel, value);
        }

        /// <summary>
        /// The line is named only by panel and value, so the caller has to pass the same double
        /// again. No rounding happens here: 0.1 + 0.2 arrives as 0.30000000000000004, not 0.3.
        /// </summary>
        public virtual void RemoveHorizontalLine(int panel, double value)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RemoveHorizontalLine", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveHorizontalLine(panel, value);
        }

        /// <summary>
        /// index is passed as given. Negative or too large indices are not rejected on this side.
        /// </summary>
        public virtual double get_PriceStyleParam(int index)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_PriceStyleParam", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_PriceStyleParam(index);
        }

        /// <summary>
        /// The setter uses the same index as get_PriceStyleParam, with the new double in param0.
        /// </summary>
        public virtual void set_PriceStyleParam(int index, double param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_PriceStyleParam", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_PriceStyleParam(index, param0);
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so nothing comes back through this wrapper from
        /// the call.
        /// </summary>
        public virtual void EnumIndicators()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EnumIndicators", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnumIndicators();
        }

        /// <summary>
        /// max comes before min. The wrapper does not compare them, so a call with the two swapped
        /// reaches the object as it is.
        /// </summary>
        public virtual void SetYScale(int panel, double max, double min)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetYScale", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetYScale(panel, max, min);
        }

        /// <summary>
        /// Only the panel number is sent. No scale values are kept in this class, so nothing on the
        /// managed side needs clearing.
        /// </summary>
        public virtual void ResetYScale(int panel)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ResetYScale", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ResetYScale(panel);
        }

        /// <summary>
        /// Like EnumIndicators, it takes no arguments and passes nothing back.
        /// </summary>
        public virtual void EnumPriceStyles()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EnumPriceStyles", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EnumPriceStyles();
        }

        /// <summary>
        /// The series is named by string alone, and the double result is returned unchanged.
        /// </summary>
        public virtual double GetMaxValue(string series)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetMaxValue", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetMaxValue(series);
        }

        /// <summary>
        /// fileName is forwarded as a plain string with no path check. The other arguments keep the
        /// order of the object's own method.
        /// </summary>
        public virtual void AddSymbolObjectFromFile(int panel, double value, int record, string fileName, string key, string text)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddSymbolObjectFromFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddSymbolObjectFromFile(panel, value, record, fileName, key, text);
        }

        /// <summary>
        /// Counterpart of GetMaxValue, with the same single series argument and an unchanged double
        /// result.
        /// </summary>
        public virtual double GetMinValue(string series)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetMinValue", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetMinValue(series);
        }

        /// <summary>
        /// The four GetObject* readers, SetObjectPosition, RemoveObject and the object property
        /// pairs all address an object by objectType together with a string. The same string under
        /// a different ObjectType is a different pair of arguments.
        /// </summary>
        public virtual int GetObjectStartRecord(STOCKCHARTXLib.ObjectType objectType, string key)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetObjectStartRecord", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectStartRecord(objectType, key);
        }

        /// <summary>
        /// Same lookup as GetObjectStartRecord, returning the end record.
        /// </summary>
        public virtual int GetObjectEndRecord(STOCKCHARTXLib.ObjectType objectType, string key)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetObjectEndRecord", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectEndRecord(objectType, key);
        }

        /// <summary>
        /// Returns the start value as a double, with no conversion.
        /// </summary>
        public virtual double GetObjectStartValue(STOCKCHARTXLib.ObjectType objectType, string key)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetObjectStartValue", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectStartValue(objectType, key);
        }

        /// <summary>
        /// Returns the end value as a double, with no conversion.
        /// </summary>
        public virtual double GetObjectEndValue(STOCKCHARTXLib.ObjectType objectType, string key)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetObjectEndValue", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetObjectEndValue(objectType, key);
        }

        /// <summary>
        /// Takes the same three arguments as AppendValue; only the object method called is
        /// different.
        /// </summary>
        public virtual void AppendValueAsTick(string name, double jDate, double value)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AppendValueAsTick", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AppendValueAsTick(name, jDate, value);
        }

        /// <summary>
        /// The double is passed unchanged. Since ToJulianDate also returns a double, its result can
        /// be passed straight in.
        /// </summary>
        public virtual int GetRecordByJDate(double jDate)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetRecordByJDate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetRecordByJDate(jDate);
        }

        /// <summary>
        /// The colors here are uint, while set_SeriesColor and set_BarColor take int.
        /// ColorTranslator.ToOle turns a Color into an int, for example Color.Red gives 255, which
        /// then needs a cast to uint.
        /// </summary>
        public virtual void SetSeriesUpDownColors(string name, uint upColor, uint downColor)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetSeriesUpDownColors", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetSeriesUpDownColors(name, upColor, downColor);
        }

        /// <summary>
        /// The arguments follow the order of the readers: start record, start value, end record,
        /// end value. Values read back through GetObjectStartRecord, GetObjectStartValue,
        /// GetObjectEndRecord and GetObjectEndValue can be passed in again in that order.
        /// </summary>
        public virtual void SetObjectPosition(STOCKCHARTXLib.ObjectType objectType, string key, int startRecord, double startValue, int endRecord, double endValue)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetObjectPosition", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetObjectPosition(objectType, key, startRecord, startValue, endRecord, endValue);
        }

        /// <summary>
        /// color is a uint, like the other object colors here. x and y are ints passed without any
        /// bounds check.
        /// </summary>
        public virtual void AddStaticText(int panel, string text, string key, uint color, bool selectable, int x, int y)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddStaticText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddStaticText(panel, text, key, color, selectable, x, y);
        }

        /// <summary>
        /// Only a key is sent; no position or text is passed from here.
        /// </summary>
        public virtual void AddUserDefinedText(string key)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddUserDefinedText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddUserDefinedText(key);
        }

        /// <summary>
        /// Uses the same objectType and key pair as the object readers. The wrapper does not check
        /// that the key exists before forwarding.
        /// </summary>
        public virtual void RemoveObject(STOCKCHARTXLib.ObjectType objectType, string key)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RemoveObject", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveObject(objectType, key);
        }

        /// <summary>
        /// Like AddUserDefinedText, it sends only the key.
        /// </summary>
        public virtual void AddUserTrendLine(string key)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddUserTrendLine", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AddUserTrendLine(key);
        }

        /// <summary>
        /// The file name is neither checked nor changed here, so any I/O failure can only come from
        /// the object's call.
        /// </summary>
        public virtual void SaveChartBitmap(string fileName)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveChartBitmap", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SaveChartBitmap(fileName);
        }

        /// <summary>
        /// Takes the series name and a record, the reverse of GetRecordByJDate, which takes only
        /// the date.
        /// </summary>
        public virtual double GetJDate(string name, int record)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetJDate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetJDate(name, record);
        }

        /// <summary>
        /// Unlike Update, this does not call Invalidate afterwards; only the object's own method
        /// runs.
        /// </summary>
        public virtual void ForcePaint()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ForcePaint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ForcePaint();
        }

        /// <summary>
        /// Takes only a record, while GetYPixel also needs a panel.
        /// </summary>
        public virtual int GetXPixel(int record)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetXPixel", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetXPixel(record);
        }

        /// <summary>
        /// The weight is an int, passed back without change.
        /// </summary>
        public virtual int get_SeriesWeight(string name)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_SeriesWeight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_SeriesWeight(name);
        }

        /// <summary>
        /// param0 is forwarded as the new weight, with no range check.
        /// </summary>
        public virtual void set_SeriesWeight(string name, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_SeriesWeight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_SeriesWeight(name, param0);
        }

        /// <summary>
        /// Reads one int per panel. The Y1 and Y2 pairs are separate calls, so reading both means
        /// two round trips to the object.
        /// </summary>
        public virtual int get_PanelY1(int panel)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_PanelY1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_PanelY1(panel);
        }

        /// <summary>
        /// The value is written without comparing it to PanelY2.
        /// </summary>
        public virtual void set_PanelY1(int panel, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_PanelY1", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_PanelY1(panel, param0);
        }

        /// <summary>
        /// Counterpart of get_PanelY1, with the same panel argument.
        /// </summary>
        public virtual int get_PanelY2(int panel)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_PanelY2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_PanelY2(panel);
        }

        /// <summary>
        /// Like set_PanelY1, the new value is not compared to the other edge.
        /// </summary>
        public virtual void set_PanelY2(int panel, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_PanelY2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_PanelY2(panel, param0);
        }

        /// <summary>
        /// The only getter here that converts its result. The object's value goes through
        /// AxHost.GetColorFromOleColor, so an OLE value of 255 comes back as a Color with red 255,
        /// green 0 and blue 0.
        /// </summary>
        public virtual Color get_ObjectColor(STOCKCHARTXLib.ObjectType objectType, string key)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ObjectColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return GetColorFromOleColor(this.ocx.get_ObjectColor(objectType, key));
        }

        /// <summary>
        /// Takes a raw uint rather than a Color, so a value read from get_ObjectColor has to be
        /// turned back before it is passed here. ColorTranslator.ToOle gives an int, which needs a
        /// cast to uint.
        /// </summary>
        public virtual void set_ObjectColor(STOCKCHARTXLib.ObjectType objectType, string key, uint param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ObjectColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ObjectColor(objectType, key, param0);
        }

        /// <summary>
        /// Same objectType and key addressing as the other object properties, returning a bool.
        /// </summary>
        public virtual bool get_ObjectSelectable(STOCKCHARTXLib.ObjectType objectType, string key)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ObjectSelectable", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ObjectSelectable(objectType, key);
        }

        /// <summary>
        /// param0 is the new selectable flag.
        /// </summary>
        public virtual void set_ObjectSelectable(STOCKCHARTXLib.ObjectType objectType, string key, bool param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ObjectSelectable", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ObjectSelectable(objectType, key, param0);
        }

        /// <summary>
        /// Like the other getters, it returns the object's value as it is apart from the cast.
        /// </summary>
        public virtual STOCKCHARTXLib.SeriesType get_SeriesType(string name)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_SeriesType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The explicit cast keeps any integer value. A number with no named SeriesType member
            // comes through as it is rather than throwing.
            STOCKCHARTXLib.SeriesType seriesType = (STOCKCHARTXLib.SeriesType)this.ocx.get_SeriesType(name);
            return seriesType;
        }

        /// <summary>
        /// Takes the enum directly, with no cast needed on the way in.
        /// </summary>
        public virtual void set_SeriesType(string name, STOCKCHARTXLib.SeriesType param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_SeriesType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_SeriesType(name, param0);
        }

        /// <summary>
        /// The style is a plain int, with no enum applied on this side.
        /// </summary>
        public virtual int get_SeriesStyle(string name)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_SeriesStyle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_SeriesStyle(name);
        }

        /// <summary>
        /// param0 is forwarded as an int style, with no validation.
        /// </summary>
        public virtual void set_SeriesStyle(string name, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_SeriesStyle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_SeriesStyle(name, param0);
        }

        /// <summary>
        /// The second argument is called name here and key in most other object methods. Either way
        /// it is a plain string passed unchanged.
        /// </summary>
        public virtual string get_ObjectText(STOCKCHARTXLib.ObjectType objectType, string name)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ObjectText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ObjectText(objectType, name);
        }

        /// <summary>
        /// The text is sent as it is; null or empty strings are not checked here.
        /// </summary>
        public virtual void set_ObjectText(STOCKCHARTXLib.ObjectType objectType, string name, string param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ObjectText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ObjectText(objectType, name, param0);
        }

        /// <summary>
        /// Weight is an int, as it is for series.
        /// </summary>
        public virtual int get_ObjectWeight(STOCKCHARTXLib.ObjectType objectType, string name)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ObjectWeight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ObjectWeight(objectType, name);
        }

        /// <summary>
        /// param0 is the new weight.
        /// </summary>
        public virtual void set_ObjectWeight(STOCKCHARTXLib.ObjectType objectType, string name, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ObjectWeight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ObjectWeight(objectType, name, param0);
        }

        /// <summary>
        /// The style comes back as a raw int.
        /// </summary>
        public virtual int get_ObjectStyle(STOCKCHARTXLib.ObjectType objectType, string name)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ObjectStyle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ObjectStyle(objectType, name);
        }

        /// <summary>
        /// param0 is forwarded as the new style.
        /// </summary>
        public virtual void set_ObjectStyle(STOCKCHARTXLib.ObjectType objectType, string name, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ObjectStyle", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ObjectStyle(objectType, name, param0);
        }

        /// <summary>
        /// Read per series name, returning a bool.
        /// </summary>
        public virtual bool get_ShareScale(string series)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ShareScale", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ShareScale(series);
        }

        /// <summary>
        /// param0 sets the flag for the named series.
        /// </summary>
        public virtual void set_ShareScale(string series, bool param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ShareScale", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ShareScale(series, param0);
        }

        /// <summary>
        /// The series color is a raw int, not a Color, unlike get_ObjectColor.
        /// </summary>
        public virtual int get_SeriesColor(string name)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_SeriesColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_SeriesColor(name);
        }

        /// <summary>
        /// Takes an int, while SetSeriesUpDownColors takes uint for its colors.
        /// </summary>
        public virtual void set_SeriesColor(string name, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_SeriesColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_SeriesColor(name, param0);
        }

        /// <summary>
        /// Each call sends one name, date and value, so appending many points means one call, and
        /// one null check, per point.
        /// </summary>
        public virtual void AppendValue(string name, double jDate, double value)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AppendValue", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AppendValue(name, jDate, value);
        }

        /// <summary>
        /// Addresses the point by jDate rather than by record.
        /// </summary>
        public virtual void EditValue(string name, double jDate, double value)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EditValue", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.EditValue(name, jDate, value);
        }

        /// <summary>
        /// Takes only the series name, the same argument that RemoveSeries takes.
        /// </summary>
        public virtual void ClearValues(string name)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ClearValues", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClearValues(name);
        }

        /// <summary>
        /// Adds one step after forwarding: the host control is invalidated.
        /// </summary>
        public virtual void Update()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Update", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The object updates first, then this control and its child controls are invalidated,
            // so the repaint that follows comes after the object's Update. If ocx.Update throws,
            // Invalidate is skipped.
            this.ocx.Update();
            // The stand-in's picture is drawn again.
            this.Invalidate(true);
        }

        /// <summary>
        /// The series is named by string, like ClearValues.
        /// </summary>
        public virtual void RemoveSeries(string name)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RemoveSeries", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveSeries(name);
        }

        /// <summary>
        /// records is an int. Zero or negative counts are not rejected here.
        /// </summary>
        public virtual void ScrollLeft(int records)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ScrollLeft", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ScrollLeft(records);
        }

        /// <summary>
        /// Mirror of ScrollLeft, with the same unchecked int.
        /// </summary>
        public virtual void ScrollRight(int records)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ScrollRight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ScrollRight(records);
        }

        /// <summary>
        /// records is passed as given, with no lower bound applied.
        /// </summary>
        public virtual void ZoomIn(int records)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ZoomIn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ZoomIn(records);
        }

        /// <summary>
        /// Same as ZoomIn; the count is not checked.
        /// </summary>
        public virtual void ZoomOut(int records)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ZoomOut", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ZoomOut(records);
        }

        /// <summary>
        /// Looks up a value by record number.
        /// </summary>
        public virtual double GetValue(string name, int record)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetValue", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetValue(name, record);
        }

        /// <summary>
        /// The same lookup as GetValue, but by date as a double.
        /// </summary>
        public virtual double GetValueByJDate(string name, double jDate)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetValueByJDate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetValueByJDate(name, jDate);
        }

        /// <summary>
        /// The six ints go to the object as given. No range check on month, day or time parts
        /// happens here, so month 13 reaches the object unchanged.
        /// </summary>
        public virtual double ToJulianDate(int nYear, int nMonth, int nDay, int nUHour, int nUMinute, int nUSecond)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ToJulianDate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ToJulianDate(nYear, nMonth, nDay, nUHour, nUMinute, nUSecond);
        }

        /// <summary>
        /// Returns a string rather than a DateTime, and it is not parsed on this side.
        /// </summary>
        public virtual string FromJulianDate(double julianDate)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("FromJulianDate", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.FromJulianDate(julianDate);
        }

        /// <summary>
        /// The object's int result is returned as it is.
        /// </summary>
        public virtual int AddSeries(string name, STOCKCHARTXLib.SeriesType type, int panel)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddSeries", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddSeries(name, type, panel);
        }

        /// <summary>
        /// Takes no arguments and returns the object's int.
        /// </summary>
        public virtual int AddChartPanel()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddChartPanel", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddChartPanel();
        }

        /// <summary>
        /// No arguments; the call is only forwarded.
        /// </summary>
        public virtual void ResetZoom()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ResetZoom", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ResetZoom();
        }

        /// <summary>
        /// No arguments; unlike RemoveSeries, no name is sent.
        /// </summary>
        public virtual void RemoveAllSeries()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RemoveAllSeries", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.RemoveAllSeries();
        }

        /// <summary>
        /// No arguments are sent.
        /// </summary>
        public virtual void ZoomUserDefined()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ZoomUserDefined", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ZoomUserDefined();
        }

        /// <summary>
        /// The int status is returned as it is and never turned into an exception, so callers need
        /// to check it themselves.
        /// </summary>
        public virtual int SaveFile(string fileName)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SaveFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SaveFile(fileName);
        }

        /// <summary>
        /// As with SaveFile, the int result is passed back unchanged.
        /// </summary>
        public virtual int LoadFile(string fileName)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("LoadFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.LoadFile(fileName);
        }

        /// <summary>
        /// No arguments are sent.
        /// </summary>
        public virtual void ClearDrawings()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ClearDrawings", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ClearDrawings();
        }

        /// <summary>
        /// The series name and a double are forwarded unchanged.
        /// </summary>
        public virtual void ShowLastTick(string series, double value)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ShowLastTick", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ShowLastTick(series, value);
        }

        /// <summary>
        /// Only the panel number is sent, like ResetYScale.
        /// </summary>
        public virtual void ReDrawYScale(int panel)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ReDrawYScale", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.ReDrawYScale(panel);
        }

        /// <summary>
        /// The object's int is returned as it is, and no not-found result is translated here.
        /// </summary>
        public virtual int GetPanelBySeriesName(string series)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetPanelBySeriesName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetPanelBySeriesName(series);
        }
    }
}
