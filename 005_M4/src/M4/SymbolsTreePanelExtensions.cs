/*
 * Shorthand predicates on SymbolsTreePanelMode, each true for exactly one mode value: Live, Local,
 * Downloaded or LocalComposites.
 */
using CommonObjects;
using Telerik.WinControls.UI;
using System.Windows.Forms;
namespace M4
{
        public static class SymbolsTreePanelExtensions
        {
            public static bool IsLive(this SymbolsTreePanelMode mode)
            {
                return (mode == SymbolsTreePanelMode.Live);
            }

            public static bool IsLocal(this SymbolsTreePanelMode mode)
            {
                return (mode == SymbolsTreePanelMode.Local);
            }

            public static bool IsDownloaded(this SymbolsTreePanelMode mode)
            {
                return (mode == SymbolsTreePanelMode.Downloaded);
            }

            /// <summary>
            /// LocalComposites is a separate mode, so IsLocal returns false for it.
            /// </summary>
            public static bool IsLocalComposites(this SymbolsTreePanelMode mode)
            {
                return (mode == SymbolsTreePanelMode.LocalComposites);
            }
        }
    }
