/*
 * Exposes the settings of a hosted ActiveX chart control as typed .NET properties on a Windows
 * Forms AxHost subclass, and each property forwards its get and set straight to the ocx field.
 * Every accessor first checks that ocx is non-null. If it is null, the accessor throws
 * InvalidActiveXStateException, naming the property and whether a get or a set was tried.
 * Color-typed properties convert between System.Drawing.Color and the OLE color integer in both
 * directions with AxHost's GetColorFromOleColor and GetOleColorFromColor, while every other value
 * passes through unchanged. Nothing is cached, so each read goes to ocx again.
 */
namespace AxSTOCKCHARTXLib
{
    using STOCKCHARTXLib;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class AxStockChartX : AxHost
    {
        /// <summary>
        /// DispId 0x39 (57) is the COM dispatch ID the property is bound to. Hidden stops the
        /// Windows Forms designer from writing the value into generated initialization code, so any
        /// value is applied by code at run time. Every property here is virtual, so a subclass can
        /// override one and still call base to reach ocx.
        /// </summary>
        [DispId(0x39), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Alignment
        {
            get
            {
                // This guard runs before any use of ocx, so touching the property while ocx is
                // null fails with a descriptive ActiveX-state error instead of a
                // NullReferenceException.
                if (this.ocx == null)
                {
                    // The name is a string literal, so renaming the property leaves the message
                    // showing the old name unless the literal is changed too.
                    throw new InvalidActiveXStateException("Alignment", ActiveXInvokeKind.PropertyGet);
                }
                // The int comes straight from ocx with no translation, so whatever the control
                // reports is what the caller sees.
                return this.ocx.Alignment;
            }
            set
            {
                if (this.ocx == null)
                {
                    // Setters use ActiveXInvokeKind.PropertySet, so the exception tells a failed
                    // write apart from a failed read of the same property.
                    throw new InvalidActiveXStateException("Alignment", ActiveXInvokeKind.PropertySet);
                }
                // No range check happens in this wrapper: the control alone decides what an
                // out-of-range value does.
                this.ocx.Alignment = value;
            }
        }

        /// <summary>
        /// DispId 0x3a follows Alignment's 0x39. The bool is forwarded as-is, because the interop
        /// layer handles the COM boolean representation.
        /// </summary>
        [DispId(0x3a), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool AntialiasLines
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("AntialiasLines", ActiveXInvokeKind.PropertyGet);
                }
                // Reads go to ocx every time, so a value the control changes on its own shows up
                // on the next get.
                return this.ocx.AntialiasLines;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("AntialiasLines", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.AntialiasLines = value;
            }
        }

        /// <summary>
        /// ComAliasName("System.UInt32") records that the COM side carries this color as an
        /// unsigned 32-bit OLE color, while the .NET side exposes it as Color.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x16), ComAliasName("System.UInt32")]
        public virtual Color BackGradientBottom
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BackGradientBottom", ActiveXInvokeKind.PropertyGet);
                }
                // GetColorFromOleColor turns the OLE integer back into a Color. For example,
                // 0x000000FF comes back as red, because the low byte holds red in OLE's BGR order.
                return GetColorFromOleColor(this.ocx.BackGradientBottom);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BackGradientBottom", ActiveXInvokeKind.PropertySet);
                }
                // GetOleColorFromColor drops the alpha channel. Setting Color.Red stores
                // 0x000000FF, and a half-transparent color reads back fully opaque.
                this.ocx.BackGradientBottom = GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// DispId 0x15 sits just below BackGradientBottom's 0x16. Both colors of the pair go
        /// through the same two conversions.
        /// </summary>
        [ComAliasName("System.UInt32"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x15)]
        public virtual Color BackGradientTop
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BackGradientTop", ActiveXInvokeKind.PropertyGet);
                }
                // Same OLE-to-Color translation as the bottom gradient color, applied on every
                // read.
                return GetColorFromOleColor(this.ocx.BackGradientTop);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BackGradientTop", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BackGradientTop = GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// DispId 0xb3. The int is forwarded with no check for zero or negative values.
        /// </summary>
        [DispId(0xb3), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int BarInterval
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BarInterval", ActiveXInvokeKind.PropertyGet);
                }
                // Returned raw from ocx, with no unit conversion in this wrapper.
                return this.ocx.BarInterval;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BarInterval", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BarInterval = value;
            }
        }

        /// <summary>
        /// The value is a plain double. No DateTime conversion happens here, so callers must pass
        /// the numeric form the control expects.
        /// </summary>
        [DispId(0x1b), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double BarStartTime
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BarStartTime", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BarStartTime;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("BarStartTime", ActiveXInvokeKind.PropertySet);
                }
                // Fractional parts are kept: the double reaches ocx untouched.
                this.ocx.BarStartTime = value;
            }
        }

        /// <summary>
        /// DispId 0xd6 pairs with CandlesUpperShadow at 0xd5. Both are OLE colors behind the UInt32
        /// alias.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ComAliasName("System.UInt32"), DispId(0xd6)]
        public virtual Color CandlesLowerShadow
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CandlesLowerShadow", ActiveXInvokeKind.PropertyGet);
                }
                // Converted from the OLE integer on each get, so two reads give equal Color values
                // but not the same named Color instance.
                return GetColorFromOleColor(this.ocx.CandlesLowerShadow);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CandlesLowerShadow", ActiveXInvokeKind.PropertySet);
                }
                // Alpha is lost on the way in, like every other color setter in this class.
                this.ocx.CandlesLowerShadow = GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// DispId 0xd5. The getter and setter mirror CandlesLowerShadow, using the same color
        /// conversion in both directions.
        /// </summary>
        [ComAliasName("System.UInt32"), DispId(0xd5), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color CandlesUpperShadow
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CandlesUpperShadow", ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.CandlesUpperShadow);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CandlesUpperShadow", ActiveXInvokeKind.PropertySet);
                }
                // A system color is turned into its OLE system-color code rather than its current
                // RGB value before reaching ocx.
                this.ocx.CandlesUpperShadow = GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// DispId 0x14 (20). The bool is forwarded both ways with no extra logic.
        /// </summary>
        [DispId(0x14), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool CrossHairs
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CrossHairs", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CrossHairs;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CrossHairs", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CrossHairs = value;
            }
        }

        /// <summary>
        /// The type is short, so callers holding an int must cast it, and only values from -32768
        /// to 32767 can be expressed.
        /// </summary>
        [DispId(0x3e), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short CurrentPanel
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CurrentPanel", ActiveXInvokeKind.PropertyGet);
                }
                // The Int16 from ocx is returned as-is, without widening or validation.
                return this.ocx.CurrentPanel;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CurrentPanel", ActiveXInvokeKind.PropertySet);
                }
                // This wrapper does not compare the value with PanelCount, so any index check is
                // left to the control.
                this.ocx.CurrentPanel = value;
            }
        }

        /// <summary>
        /// DispId(15) is written in decimal here, where most neighbors use hex. It is the same as
        /// 0x0f.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(15)]
        public virtual bool DisplayInfoText
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("DisplayInfoText", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DisplayInfoText;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("DisplayInfoText", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DisplayInfoText = value;
            }
        }

        /// <summary>
        /// DispId 0x3b sits beside SelectedKey (0x3c) and SelectedType (0x3d). Each of the three
        /// forwards independently, and nothing here ties them together.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x3b)]
        public virtual bool UserEditing
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("UserEditing", ActiveXInvokeKind.PropertyGet);
                }
                // Returned directly from ocx.
                return this.ocx.UserEditing;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("UserEditing", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UserEditing = value;
            }
        }

        /// <summary>
        /// DispId 0x1f. The string is forwarded with no length check, so null, empty or
        /// multi-character values all reach ocx unchanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x1f)]
        public virtual string VolumePostfixLetter
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("VolumePostfixLetter", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VolumePostfixLetter;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("VolumePostfixLetter", ActiveXInvokeKind.PropertySet);
                }
                // Whatever ocx does with a null or long string decides the outcome, because this
                // setter passes the reference straight through.
                this.ocx.VolumePostfixLetter = value;
            }
        }

        /// <summary>
        /// DispId 0x18, next to CandleUpOutlineColor at 0x19. The UInt32 alias marks the OLE color
        /// carried over COM.
        /// </summary>
        [ComAliasName("System.UInt32"), DispId(0x18), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color CandleDownOutlineColor
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CandleDownOutlineColor", ActiveXInvokeKind.PropertyGet);
                }
                // Converted from OLE form on read, so only red, green and blue survive the round
                // trip.
                return GetColorFromOleColor(this.ocx.CandleDownOutlineColor);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CandleDownOutlineColor", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.CandleDownOutlineColor = GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// DispId 0x19. The same pattern as CandleDownOutlineColor.
        /// </summary>
        [ComAliasName("System.UInt32"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x19)]
        public virtual Color CandleUpOutlineColor
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CandleUpOutlineColor", ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.CandleUpOutlineColor);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("CandleUpOutlineColor", ActiveXInvokeKind.PropertySet);
                }
                // GetOleColorFromColor turns Color.Blue into 0x00FF0000: blue lands in the high
                // byte of the BGR layout.
                this.ocx.CandleUpOutlineColor = GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// DispId 0x3c. The key string is read and written as-is, and null is passed through.
        /// </summary>
        [DispId(0x3c), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string SelectedKey
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("SelectedKey", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SelectedKey;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("SelectedKey", ActiveXInvokeKind.PropertySet);
                }
                // The wrapper does not check whether the key exists, so any mismatch surfaces only
                // from the control.
                this.ocx.SelectedKey = value;
            }
        }

        /// <summary>
        /// ObjectType is an enum from STOCKCHARTXLib. C# lets any integer be cast to an enum, and
        /// such values reach ocx unchecked.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x3d)]
        public virtual ObjectType SelectedType
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("SelectedType", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SelectedType;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("SelectedType", ActiveXInvokeKind.PropertySet);
                }
                // Forwarded without Enum.IsDefined or any other check.
                this.ocx.SelectedType = value;
            }
        }

        /// <summary>
        /// The property has the same name as its enum type. C# resolves each use by context, so
        /// code in this class can still name the enum's members.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x17)]
        public virtual MousePointer MousePointer
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("MousePointer", ActiveXInvokeKind.PropertyGet);
                }
                // The MousePointer value comes back from ocx exactly as the control stores it.
                return this.ocx.MousePointer;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("MousePointer", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MousePointer = value;
            }
        }

        /// <summary>
        /// DispId 0x10 (16). The int is forwarded with no lower bound, so zero or negative counts
        /// go to ocx unchanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x10)]
        public virtual int MaxDisplayRecords
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("MaxDisplayRecords", ActiveXInvokeKind.PropertyGet);
                }
                // Read fresh from ocx each time.
                return this.ocx.MaxDisplayRecords;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("MaxDisplayRecords", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.MaxDisplayRecords = value;
            }
        }

        /// <summary>
        /// DispId 0x11 (17). The bool is forwarded. This wrapper neither checks nor acts on series
        /// lengths itself.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x11)]
        public virtual bool IgnoreSeriesLengthErrors
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("IgnoreSeriesLengthErrors", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.IgnoreSeriesLengthErrors;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("IgnoreSeriesLengthErrors", ActiveXInvokeKind.PropertySet);
                }
                // Assigned directly. Any effect on later operations happens inside the control.
                this.ocx.IgnoreSeriesLengthErrors = value;
            }
        }

        /// <summary>
        /// DispId 0x38. Unlike CurrentPanel, which is short, this count is an int, so the two are
        /// not range-matched here.
        /// </summary>
        [DispId(0x38), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int PanelCount
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("PanelCount", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PanelCount;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("PanelCount", ActiveXInvokeKind.PropertySet);
                }
                // Settable as well as readable. The new count goes straight to ocx with no check
                // against CurrentPanel.
                this.ocx.PanelCount = value;
            }
        }

        /// <summary>
        /// DispId 0x20 (32). The bool is forwarded both ways.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x20)]
        public virtual bool ExtraTimePrecision
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ExtraTimePrecision", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ExtraTimePrecision;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ExtraTimePrecision", ActiveXInvokeKind.PropertySet);
                }
                // This setter does not change BarStartTime or any other property here. Only ocx
                // sees the new flag.
                this.ocx.ExtraTimePrecision = value;
            }
        }

        /// <summary>
        /// DispId 0xb2, beside BarInterval's 0xb3. The string is forwarded without inspection in
        /// either direction.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0xb2)]
        public virtual string License
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("License", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.License;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("License", ActiveXInvokeKind.PropertySet);
                }
                // No validation or storage in this class: the value exists only inside ocx after
                // the call.
                this.ocx.License = value;
            }
        }

        /// <summary>
        /// DispId 0xfc. The double is forwarded as-is, including NaN, infinities and negative
        /// values.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0xfc)]
        public virtual double OrderLineMinChange
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("OrderLineMinChange", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.OrderLineMinChange;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("OrderLineMinChange", ActiveXInvokeKind.PropertySet);
                }
                // Passed unchanged to ocx.
                this.ocx.OrderLineMinChange = value;
            }
        }

        /// <summary>
        /// DispId(13), written in decimal. PriceStyle is a STOCKCHARTXLib enum and, like the
        /// property's name, is forwarded without conversion.
        /// </summary>
        [DispId(13), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual PriceStyle PriceStyle
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("PriceStyle", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PriceStyle;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("PriceStyle", ActiveXInvokeKind.PropertySet);
                }
                // Out-of-range enum values cast from integers are not filtered here.
                this.ocx.PriceStyle = value;
            }
        }

        /// <summary>
        /// DispId 0xd1. StudyType values go straight through, like SelectedType's.
        /// </summary>
        [DispId(0xd1), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual StudyType SelectedStudyType
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("SelectedStudyType", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SelectedStudyType;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("SelectedStudyType", ActiveXInvokeKind.PropertySet);
                }
                // Setting this does not touch SelectedKey or SelectedType in this wrapper.
                this.ocx.SelectedStudyType = value;
            }
        }

        /// <summary>
        /// DispId 0x1e. The font name string is not checked against installed fonts here, and null
        /// is forwarded.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x1e)]
        public virtual string TextAreaFontName
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("TextAreaFontName", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TextAreaFontName;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("TextAreaFontName", ActiveXInvokeKind.PropertySet);
                }
                // Any fallback for an unknown font name happens inside the control, not in this
                // setter.
                this.ocx.TextAreaFontName = value;
            }
        }

        /// <summary>
        /// DispId 0x1d. The size is an int, so fractional point sizes cannot be expressed through
        /// this property.
        /// </summary>
        [DispId(0x1d), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int TextAreaFontSize
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("TextAreaFontSize", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.TextAreaFontSize;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("TextAreaFontSize", ActiveXInvokeKind.PropertySet);
                }
                // Zero or negative sizes are forwarded unchanged.
                this.ocx.TextAreaFontSize = value;
            }
        }

        /// <summary>
        /// DispId 0x1a. The bool is forwarded. Which colors apply is decided by the control, not by
        /// this wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x1a)]
        public virtual bool UseVolumeUpDownColors
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("UseVolumeUpDownColors", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UseVolumeUpDownColors;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("UseVolumeUpDownColors", ActiveXInvokeKind.PropertySet);
                }
                // Assigned directly to ocx.
                this.ocx.UseVolumeUpDownColors = value;
            }
        }

        /// <summary>
        /// DispId(220) is decimal for 0xdc. It fills the gap between XAxisFontName at 0xdb and
        /// XAxisBold at 0xdd.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(220)]
        public virtual int XAxisFontSize
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("XAxisFontSize", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.XAxisFontSize;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("XAxisFontSize", ActiveXInvokeKind.PropertySet);
                }
                // Like TextAreaFontSize, this int size is forwarded with no bounds check.
                this.ocx.XAxisFontSize = value;
            }
        }

        /// <summary>
        /// DispId 0xdd. A bool, read and written directly through ocx.
        /// </summary>
        [DispId(0xdd), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool XAxisBold
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("XAxisBold", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.XAxisBold;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("XAxisBold", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.XAxisBold = value;
            }
        }

        /// <summary>
        /// DispId 0xdb. The same string pass-through as TextAreaFontName, with null forwarded.
        /// </summary>
        [DispId(0xdb), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string XAxisFontName
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("XAxisFontName", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.XAxisFontName;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("XAxisFontName", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.XAxisFontName = value;
            }
        }

        /// <summary>
        /// DispId(14), decimal for 0x0e. It pairs with YGrid at DispId(12), and each flag is
        /// forwarded separately.
        /// </summary>
        [DispId(14), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool XGrid
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("XGrid", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.XGrid;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("XGrid", ActiveXInvokeKind.PropertySet);
                }
                // Setting this has no effect on YGrid in this class.
                this.ocx.XGrid = value;
            }
        }

        /// <summary>
        /// DispId 0x13, paired with ValueViewGradientTop at 0x12. Both colors use the UInt32 OLE
        /// alias.
        /// </summary>
        [DispId(0x13), ComAliasName("System.UInt32"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color ValueViewGradientBottom
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ValueViewGradientBottom", ActiveXInvokeKind.PropertyGet);
                }
                return GetColorFromOleColor(this.ocx.ValueViewGradientBottom);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ValueViewGradientBottom", ActiveXInvokeKind.PropertySet);
                }
                // As in the other color setters, alpha is dropped when the Color becomes an OLE
                // integer.
                this.ocx.ValueViewGradientBottom = GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// DispId 0x12. Mirrors ValueViewGradientBottom, with the same conversions in both
        /// directions.
        /// </summary>
        [ComAliasName("System.UInt32"), DispId(0x12), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color ValueViewGradientTop
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ValueViewGradientTop", ActiveXInvokeKind.PropertyGet);
                }
                // Translated from OLE form on every read.
                return GetColorFromOleColor(this.ocx.ValueViewGradientTop);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("ValueViewGradientTop", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ValueViewGradientTop = GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// DispId(12), decimal for 0x0c. The bool is forwarded like XGrid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(12)]
        public virtual bool YGrid
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("YGrid", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.YGrid;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("YGrid", ActiveXInvokeKind.PropertySet);
                }
                this.ocx.YGrid = value;
            }
        }

        /// <summary>
        /// DispId 0x1c. The double is forwarded unchanged, so zero or negative ticks reach ocx
        /// without a check.
        /// </summary>
        [DispId(0x1c), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual double YScaleMinTick
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("YScaleMinTick", ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.YScaleMinTick;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new InvalidActiveXStateException("YScaleMinTick", ActiveXInvokeKind.PropertySet);
                }
                // The last forwarding setter. Like the rest, it only guards against a null ocx
                // before assigning.
                this.ocx.YScaleMinTick = value;
            }
        }
    }
}
