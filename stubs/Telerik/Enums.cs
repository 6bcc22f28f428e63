// Stand-in for Telerik UI for WinForms: the enumerations the program names. The first value of each
// is its default.
using System;

namespace Telerik.WinControls
{
    public enum BorderBoxStyle { SingleBorder, FourBorders, OuterInnerBorders }
    public enum BorderDrawModes { Default, HorizontalOverVertical, VerticalOverHorizontal, LeftOverTop, RightOverTop }
    public enum ClickMode { Release, Press, Hover }
    public enum DisplayStyle { None, Text, Image, ImageAndText }
    public enum ElementState { Constructed, Loaded, Disposed }
    public enum ElementVisibility { Visible, Hidden, Collapsed }
    public enum GradientStyles { Solid, Linear, Radial, Glass, OfficeGlass, Gel, Vista }
    public enum RadAutoSizeMode { Auto, FitToAvailableSize, WrapAroundChildren }
    public enum RadDropDownStyle { DropDown, DropDownList }
    public enum RadEasingType { Linear, InOutBounce }
    public enum RadFitToSizeMode { FitToParentBounds, FitToParentContent, FitToParentPadding }
    public enum RadHorizontalAlignment { Left, Center, Right, Stretch }
    public enum RadMessageIcon { None, Info, Question, Exclamation, Error }
    public enum RadVerticalAlignment { Top, Center, Bottom, Stretch }
    public enum SepOrientation { Horizontal, Vertical }
    public enum ValueResetFlags { None, Local }
}

namespace Telerik.WinControls.Data
{
    public enum FilterLogicalOperator { And, Or }
    public enum FilterOperator { None, IsEqualTo, IsNotEqualTo, IsGreaterThan, IsGreaterThanOrEqualTo, IsLessThan, IsLessThanOrEqualTo, Contains, NotContains, StartsWith, EndsWith, IsNull, IsNotNull }
    public enum NotifyCollectionChangedAction { Add, Remove, Replace, Move, Reset, ItemChanging, ItemChanged, Batch }
}

namespace Telerik.WinControls.Enumerations
{
    public enum ImageScaling { None, SizeToFit }
    public enum TickStyles { None, TopLeft, BottomRight, Both }
    public enum ToggleState { Off, On, Indeterminate }
    public enum WaitingBarStyles { Indeterminate, Throbber, Dash, LineRing, SegmentedRing, SegmentedRing2, RingCircle, DotsRing }
}

namespace Telerik.WinControls.UI
{
    public enum AlertScreenPosition { BottomRight, BottomLeft, BottomCenter, TopRight, TopLeft, TopCenter, Center, Manual }
    public enum BestFitColumnMode { None, HeaderCells, DisplayedDataCells, DisplayedCells, AllCells }
    public enum CheckBoxesAlignment { Near, Center, Far }
    public enum CheckBoxesPosition { Left, Right, Top, Bottom }
    public enum CheckOnClickMode { Off, FirstClick, SecondClick }
    public enum CheckType { None, NoCheckBox, CheckBox, RadioButton }
    public enum EditMode { OnValueChange, OnEdit }
    public enum GridUINotifyAction { DataChanged, StateChanged, ValueChanged, ScrollRangeChanged, Reset }
    public enum GridViewAutoSizeColumnsMode { None, Fill }
    public enum GridViewClipboardCopyMode { Enable, EnableWithoutHeaderText, EnableAlwaysIncludeHeaderText, Disable, Disabled = Disable }
    public enum ListViewType { ListView, IconsView, DetailsView }
    public enum PageViewItemSizeMode { Individual, EqualWidth, EqualHeight, EqualSize }
    public enum PageViewItemType { Page, NewPage }
    public enum PageViewMode { Strip, Stack, Outlook, ExplorerBar, Backstage }
    public enum PinnedColumnPosition { None, Left, Right }
    public enum RadDirection { Left, Right, Up, Down }
    public enum RadGroupBoxStyle { Standard, Office }
    public enum RadPopupCloseReason { CloseCalled, Mouse, Keyboard, AppFocusChange, ParentClosed }
    public enum ScrollState { AutoHide, AlwaysShow, AlwaysHide }
    public enum SizingMode { None, RightBottom, UpDown, UpDownAndRightBottom }
    public enum StripViewAlignment { Top, Bottom, Left, Right }
    [Flags] public enum StripViewButtons { None = 0, LeftScroll = 1, RightScroll = 2, Scroll = 3, Close = 4, ItemList = 8, Auto = 16, All = 15 }
    public enum StripViewItemFitMode { None, Fill, FillHeight, Shrink, ShrinkAndFill }
    public enum SystemRowPosition { Top, Bottom }
    public enum TrackBarRangeMode { SingleThumb, StartFromTheBeginning, Range }
    public enum TrackBarSnapModes { None, SnapToTicks }
    public enum VirtualGridAutoSizeColumnsMode { None, Fill }
    public enum VirtualGridSelectionMode { CellSelect, FullRowSelect }
}

namespace Telerik.WinControls.UI.Docking
{
    [Flags] public enum AllowedDockState { None = 0, Docked = 1, TabbedDocument = 2, AutoHide = 4, AutoHidden = 4, Floating = 8, Hidden = 16, All = 31 }
    public enum AutoHidePosition { Left, Top, Right, Bottom, Auto }
    public enum DockPosition { Left, Top, Right, Bottom, Fill }
    public enum DockState { Docked, TabbedDocument, Hidden, AutoHide, AutoHidden = AutoHide, Floating }
    public enum DockWindowCloseAction { Hide, Close, CloseAndDispose }
    public enum DockWindowInsertOrder { Default, InFront, ToBack }
    [Flags] public enum DocumentStripButtons { None = 0, Close = 1, ActiveWindowList = 2, SystemMenu = 4, All = 7 }
    public enum DragDropMode { Auto, Immediate, Preview }
    public enum RedockTransactionReason { Explicit, TabItemDoubleClick, ToolTabStripCaptionDoubleClick, FloatingWindowCaptionDoubleClick }
    public enum SplitPanelSizeMode { Auto, Absolute, Relative, Fill }
    [Flags] public enum ToolStripCaptionButtons { None = 0, Close = 1, AutoHide = 2, SystemMenu = 4, All = 7 }
}
