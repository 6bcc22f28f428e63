/*
 * A plain bag of settable properties handed over when a watch is created. It holds a feed key
 * string and an IDataManager, plus a dock control and several dock-window references kept in a
 * separate backward-compatibility group. Nothing is checked or given a default, so any property
 * left unset stays null or false.
 */
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Localization;
using M4.Annotations;
using Telerik.WinControls.UI;
using TelerikResources = System.Resources;

namespace M4.Watch
{
    public class CreateWatchParams
    {
        #region public Properties

        public string FeedKey { get; set; }

        public IDataManager DataManager { get; set; }

        #endregion public Properties

        #region passing for backward compatibility

        public RadDock DataManagerRadDock { get; set; }

        public bool IsIxreTia { get; set; }

        public DockWindow SymbolsWindow { get; set; }

        public DockWindow PortfolioWindow { get; set; }

        public DockWindow CompilanceWindow { get; set; }

        public DockWindow WatchWindow { get; set; }

        public DockWindow PortfolioWatchWindow { get; set; }

        public DockWindow LoopsWindow { get; set; }

        #endregion
    }
}
