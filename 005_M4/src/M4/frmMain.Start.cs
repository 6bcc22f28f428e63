using System;
using System.Collections.Generic;
using System.ComponentModel;
using Telerik.WinControls.UI;

namespace M4
{
    public partial class frmMain : RadForm
    {
        /// <summary>
        /// How this program names itself to the licence service (ValidateLicenseKey2); the licence
        /// key itself is the user's (Settings.LSTR).
        /// </summary>
        private const string ClientID = "M4";
        private const string ClientPassword = "";

        public frmMain()
        {
            _tradePanelData = new BindingList<TradePanelData>();
            _customIndicators = new List<ItemWrapper>();
            _chartLinesDefaultSelections = new Dictionary<Type, object>();
            Init();
        }

        /// <summary>
        /// The main window of a program started with a chart file to open (Load opens it last).
        /// </summary>
        public frmMain(string cmdArg) : this()
        {
            _cmdArg = cmdArg;
        }
    }
}
