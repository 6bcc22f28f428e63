// Stand-in for Telerik UI for WinForms: namespaces that the program imports but takes no type from.
// A using line needs its namespace to exist in the referenced assembly, and a namespace exists there only
// through a type in it, so each gets one internal marker type.
namespace Telerik.WinControls.XmlSerialization { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Localization { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Export { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.Styles { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.Design { internal static class NamespaceMarker { } }
namespace Telerik.WindowsForms.Controls { internal static class NamespaceMarker { } }
namespace Telerik.Windows.Documents.Fixed.FormatProviders.Pdf.Native { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.TreeView.Dom { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.TouchVisualization { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.TouchVirtualKeyboard { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.TabStrip { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Menu { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.JsonSerialization { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Gauge { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Gallery { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.ExportSettings { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Export.ExcelML.Abstractions.SheetParts { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Export.ExcelML.Abstractions { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Export.ExcelML { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Editors { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Docking.PropertyGrid { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Docking.DockEditor { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Commands { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.UI.Chat { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.Tokenizer { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.RenderTree { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.RadDragHelpers { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.RadDock { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.NativeInterop { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.NativeControls.SplitPanel { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.Interfaces { internal static class NamespaceMarker { } }
namespace Telerik.WinControls.Elements { internal static class NamespaceMarker { } }
