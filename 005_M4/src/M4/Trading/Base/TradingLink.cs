/*
 * A process-wide hub that owns the trading setting managers and keeps track of open order dialogs
 * and trading panels. It loads every manager on construction and saves them on Dispose. It relays
 * link-colour changes so that order dialog components sharing a colour with a panel take that
 * panel's broker and symbol. It also broadcasts trading-type and ticker-template changes to every
 * panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using M4.Chart;
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.M4Components.Chart;
using M4.M4Components.Chart.Base;
using M4.M4Components.Chart.Base.ControlsTradingChart;
using M4.Trading.Base.Helpers;
using M4.Trading.Controls;
using M4.Trading.Forms;

namespace M4.Trading.Base
{
    public class TradingLink : IDisposable
    {
        #region Feilds

        /// <summary>
        /// Backing field of the lazily created shared instance returned by Manager.
        /// </summary>
        private static TradingLink _manager;
        private TickerTemplatesManager _tickerTemplatesManager = null;
        private PegManager _pegManager = null;
        private List<TradingAndOrderRouting> _tradingPanels = new List<TradingAndOrderRouting>();
        private List<OrderDialog> _orderDialogs = new List<OrderDialog>();
        private TickerInfoManager _tickerInfoManager;
        private TemplatesManagement.ExecutionProfileManager _executionProfileManager;
        private DefaultSettingsManager _defaultSettingsManager;

        #endregion

        #region Properties

        /// <summary>
        /// White means not linked; link events with this colour clear links or are ignored.
        /// </summary>
        public static Color UnlinkedColor
        {
            get { return Color.White; }
        }

        /// <summary>
        /// Creates the shared instance on first access; the constructor stays public, so separate
        /// instances can also be built.
        /// </summary>
        public static TradingLink Manager
        {
            get
            {
                if (_manager == null)
                    _manager = new TradingLink();
                return _manager;
            }
        }

        public PegManager PegManager => _pegManager;

        public TickerTemplatesManager TickerTemplatesManager => _tickerTemplatesManager;

        public TickerInfoManager TickerInfoManager => _tickerInfoManager;

        public TemplatesManagement.ExecutionProfileManager ExecutionProfileManager => _executionProfileManager;

        public DefaultSettingsManager DefaultSettingsManager => _defaultSettingsManager;

        #endregion

        #region Constructors

        public TradingLink()
        {
            // Pegging manager
            _pegManager = new PegManager(new FileManager(PathConstants.PegSymbolsPath));
            _pegManager.Load();

            // Templates manager
            _tickerTemplatesManager = new TickerTemplatesManager(
                new FileManager(PathConstants.LastTickerTemplate), new FileManager(PathConstants.TickerTemplates));
            // Subscribed before LoadLastTemplate. While the panel list is still empty, the handler
            // applies and saves nothing.
            _tickerTemplatesManager.TickerTemplateChanged += OnTickerTemplateChanged;

            _tickerTemplatesManager.Load();
            _tickerTemplatesManager.LoadLastTemplate();

            // TickerInfo manager
            _tickerInfoManager = new TickerInfoManager(new FileManager(PathConstants.TickersInfoFileName));
            _tickerInfoManager.Load();

            _executionProfileManager = new TemplatesManagement.ExecutionProfileManager(new FileManager(PathConstants.ExecutionProfilesPath));
            _executionProfileManager.Load();

            // DefaultSettings
            _defaultSettingsManager = new DefaultSettingsManager(new FileManager(PathConstants.DefaultSettings));
            _defaultSettingsManager.Load();
        }

        #endregion

        #region Public methods

        public void ShowOrderDialog(TradingManager manager, IWin32Window owner = null)
        {
            var orderDialog = new OrderDialog(manager);
            orderDialog.LinkColorChanged += OrderDialog_LinkColorChanged;
            orderDialog.FormClosed += OrderDialog_FormClosed;
            orderDialog.Show(owner);
            // Tracked until the dialog's FormClosed handler removes it.
            _orderDialogs.Add(orderDialog);
        }

        /// <summary>
        /// Creates a trading panel for a chart. The parent is passed as a ctlChart when it is one,
        /// and otherwise as a ctlTradingChart, which is null for any other control type. The panel
        /// is then subscribed to the feed symbol, wired to the link and trading-type events, and
        /// tracked.
        /// </summary>
        public TradingAndOrderRouting AddTradablePanel(
            string feedName, string symbol, IDataManager dataManager, TradingManager tradingManager, Control parent)
        {
            TradingAndOrderRouting tradable = null;
            if (parent is ctlChart)
            {
                tradable = new TradingAndOrderRouting(dataManager, tradingManager, parent as ctlChart, null);
            }
            else
            {
                tradable = new TradingAndOrderRouting(dataManager, tradingManager, null, parent as ctlTradingChart);
            }

            tradable.Parent = parent;
            tradable.Subscribe(feedName, symbol);
            tradable.LinkColorChanged += TradingPanel_LinkColorChanged;
            tradable.TradingTypeChanged += TradingPanel_TradingTypeChanged;
            _tradingPanels.Add(tradable);

            return tradable;
        }

        /// <summary>
        /// Unhooks and forgets every panel hosted by parent; the panels are not disposed here.
        /// </summary>
        public void RemoveTradablePanel(Control parent)
        {
            var tradingPanels = _tradingPanels.FindAll(x => x.Parent == parent).ToList();
            if (tradingPanels != null && tradingPanels.Count > 0)
            {
                foreach (var tradingPanel in tradingPanels)
                {
                    tradingPanel.LinkColorChanged -= TradingPanel_LinkColorChanged;
                    tradingPanel.TradingTypeChanged -= TradingPanel_TradingTypeChanged;
                    _tradingPanels.Remove(tradingPanel);
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Points every dialog component linked with linkColor at the panel's broker and symbol, or
        /// clears them to null when tradingPanel is null.
        /// </summary>
        private void UpdateLink(TradingAndOrderRouting tradingPanel, OrderDialog orderDialog, Color linkColor)
        {
            var linkedComponents = orderDialog[linkColor];
            if (linkedComponents.Count > 0)
            {
                foreach (var item in linkedComponents)
                {
                    item.LinkBroker = tradingPanel?.BrokerName;
                    item.LinkSymbol = tradingPanel?.BrokerSymbol;
                }
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Drops a closed dialog so that link updates no longer reach it.
        /// </summary>
        private void OrderDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            var orderDialog = sender as OrderDialog;
            _orderDialogs.Remove(orderDialog);
        }

        private void OrderDialog_LinkColorChanged(OrderDialog sender, Color color)
        {
            if (color == UnlinkedColor)
            {
                UpdateLink(null, sender, color);
            }
            else
            {
                // Colours are compared by ARGB value, so a named colour and an equal colour built
                // from ARGB values still match; the first matching panel is used.
                var argbColor = color.ToArgb();

                var tradingPanel = _tradingPanels.Find(x => x.LinkColor.ToArgb() == argbColor);

                if (tradingPanel != null)
                    UpdateLink(tradingPanel, sender, color);
            }
        }

        /// <summary>
        /// A panel unlinking does not clear existing dialog links; a real colour is pushed to every
        /// open dialog.
        /// </summary>
        private void TradingPanel_LinkColorChanged(TradingAndOrderRouting sender, Color color)
        {
            if (color == UnlinkedColor) return;

            lock (_orderDialogs)
            {
                if (_orderDialogs.Count > 0)
                {
                    foreach (var orderDialog in _orderDialogs)
                        UpdateLink(sender, orderDialog, color);
                }
            }
        }

        /// <summary>
        /// Applies one-click mode to all panels, including the one that raised the change.
        /// </summary>
        private void TradingPanel_TradingTypeChanged(bool isOneClick)
        {
            if (_tradingPanels.Count > 0)
            {
                foreach (var tradable in _tradingPanels)
                {
                    tradable.ChangeTradingType(isOneClick);
                }
            }
        }

        /// <summary>
        /// Applies the new template to each panel and persists it as the last template, but only
        /// when at least one panel is open.
        /// </summary>
        private void OnTickerTemplateChanged(TickerTemplate template)
        {
            if (_tradingPanels.Count > 0)
            {
                foreach (var tradable in _tradingPanels)
                {
                    tradable.ChangeTickerTemplate(template);
                }
                _tickerTemplatesManager.SaveLastTemplate();
            }
        }

        #endregion

        /// <summary>
        /// Saves every manager first, then unhooks and disposes dialogs and panels. Copies of the
        /// lists are iterated because items are removed from the originals inside the loops.
        /// </summary>
        public void Dispose()
        {
            _pegManager.Save();
            _tickerTemplatesManager.Save();
            _tickerInfoManager.Save();
            _executionProfileManager.Save();
            _defaultSettingsManager.Save();

            var orderDialogs = new List<OrderDialog>(_orderDialogs);

            foreach (var od in orderDialogs)
            {
                od.LinkColorChanged -= this.OrderDialog_LinkColorChanged;
                od.Dispose();
                _orderDialogs.Remove(od);
            }
            var tradingPanels = new List<TradingAndOrderRouting>(_tradingPanels);
            foreach (var tp in tradingPanels)
            {
                tp.LinkColorChanged -= TradingPanel_LinkColorChanged;
                tp.TradingTypeChanged -= TradingPanel_TradingTypeChanged;
                tp.Dispose();
                _tradingPanels.Remove(tp);
            }
        }
    }
}
