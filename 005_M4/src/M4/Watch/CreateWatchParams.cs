using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Localization;
using M4.Annotations;
using M4.Forms.Cells;
using M4.Forms.Compilance.DialogForms;
using M4.Forms.IxreTia;
using M4.Forms.Ownerdraws;
using M4.Forms.Portfolio;
using M4.Forms.Symbols;
using M4.Forms.Symbols.Operations;
using M4.Forms.Watch;
using M4.Forms.Watch.PortfolioWatch;
using Telerik.WinControls.UI;
using M4.Forms.HashManagement;
using M4.Forms.MessageBox;
using M4.Forms.Watch.DialogForms;
using M4.Forms.Watch.Groups;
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
