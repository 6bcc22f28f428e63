/*
 * Tabbed symbol picker: a RadPageView with up to four pages, each holding a ctlSymbolsTreePanel in
 * Live, Local, LocalComposites or Downloaded mode. Init creates the chosen trees and removes the
 * unused pages. The other public members pass the same call to every tree, or merge the trees'
 * results in the order Live, Local, LocalComposites, Downloaded. Check events from all trees go
 * through one handler, which can limit checking to a single tree and then raises
 * CheckedSymbolsUpdated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using CustomUi.Components;
using Telerik.WinControls.UI;


namespace M4
{
	public class ctlSymbolsPanel : M4Component
	{
		readonly List < ctlSymbolsTreePanel > _symbolTrees = new List<ctlSymbolsTreePanel>( );

		bool _allowCheckFolders;
		int? _maxCheckedSymbols;
		bool _canShowDefault;

		/// <summary>
		/// The setter pushes the value only to trees that already exist; trees created by a later
		/// Init do not receive it, so set it after Init.
		/// </summary>
		public bool AllowCheckFolders
		{
			get => _allowCheckFolders;

			set
			{
				_allowCheckFolders = value;

				foreach ( ctlSymbolsTreePanel tree in _symbolTrees )
				{
					tree.AllowCheckFolders = value;
				}
			}
		}

		public int? MaxCheckedSymbols
		{
			get => _maxCheckedSymbols;

			set
			{
				_maxCheckedSymbols = value;

				foreach ( ctlSymbolsTreePanel tree in _symbolTrees )
				{
					tree.MaxCheckedSymbols = value;
				}
			}
		}
		/// <summary>
		/// Reads from the first tree only and is empty when there are no trees; the setter writes
		/// the value to every tree.
		/// </summary>
		public string DataProviderName
		{
			get
			{
				string dataProviderName = string.Empty;
				if ( _symbolTrees.Count > 0 )
				{
					dataProviderName = _symbolTrees [ 0 ].DataProviderName;
				}

				return dataProviderName;
			}

			set
			{
				string newname = value;
				for ( int i = 0; i < _symbolTrees.Count; i++ )
				{
					_symbolTrees [ i ].DataProviderName = newname;
				}
			}
		}

		/// <summary>
		/// The tree that raised the most recent check event; it is cleared when another tree takes
		/// over under a one-symbol limit.
		/// </summary>
		ctlSymbolsTreePanel _lastUpdated;

		/// <summary>
		///     Raised when a Symbols in any of the treeviews is checked or unchecked.
		/// </summary>
		public event Action CheckedSymbolsUpdated;

		#region Public

		/// <summary>
		/// Creates no trees. Until Init runs, the aggregate methods return empty lists, FindSymbol
		/// returns null and DataProviderName is empty.
		/// </summary>
		public ctlSymbolsPanel()
		{
			InitializeComponent( );
		}

		public ctlSymbolsPanel(bool showLive, bool showLocal, bool showDownloaded, bool showLocalComposites, List<TimePeriod> allowedTimeFrames, Action<ctlSymbolsTreePanel> btnWatchSymbolsClick = null, ctlPanel ctlPanel = null)
		{
			InitializeComponent( );
			Init(showLive, showLocal, showDownloaded, showLocalComposites, allowedTimeFrames, btnWatchSymbolsClick, ctlPanel);
		}

		/// <summary>
		/// Each enabled mode gets a tree that is subscribed, docked to fill its page and, when
		/// ctlPanel is given, registered with it under the matching PanelTab. Each disabled mode
		/// has its page removed from pgView.
		/// </summary>
		public void Init(bool showLive, bool showLocal, bool showDownloaded, bool showLocalComposites, List<TimePeriod> allowedTimeFrames, Action<ctlSymbolsTreePanel> btnWatchSymbolsClick = null, ctlPanel ctlPanel = null)
		{

			// Showing default portfolios follows showLive here, so SetShowDefaultPortfolios must
			// be called after Init to override it.
			_canShowDefault = showLive;


			if ( showLive )
			{
				var tree = new ctlSymbolsTreePanel(SymbolsTreePanelMode.Live, allowedTimeFrames, btnWatchSymbolsClick, false);
				tree.CheckedSymbolsUpdated += SymbolsTree_CheckedSymbolsUpdated;
				_symbolTrees.Add(tree); pgLive.Controls.Add(tree);
				tree.Dock = DockStyle.Fill;
				if (ctlPanel != null)
				{
					ctlPanel.AddDataToTab((UserControl) tree, (int) PanelTab.LiveData);
				}
			}
			else
			{
				pgView.Pages.Remove(pgLive);
			}

			if ( showLocal )
			{
				var tree = new ctlSymbolsTreePanel(SymbolsTreePanelMode.Local, allowedTimeFrames, btnWatchSymbolsClick, false);
				tree.CheckedSymbolsUpdated += SymbolsTree_CheckedSymbolsUpdated;
				_symbolTrees.Add(tree); pgLocal.Controls.Add(tree);
				tree.Dock = DockStyle.Fill;
				if (ctlPanel != null)
				{
					ctlPanel.AddDataToTab((UserControl) tree, (int) PanelTab.LocalData);
				}
			}
			else
			{
				pgView.Pages.Remove( pgLocal );
			}
			if (showLocalComposites)
			{
				var tree = new ctlSymbolsTreePanel(SymbolsTreePanelMode.LocalComposites, allowedTimeFrames, btnWatchSymbolsClick, false);
				tree.CheckedSymbolsUpdated += SymbolsTree_CheckedSymbolsUpdated;
				_symbolTrees.Add(tree); pgLocalComposite.Controls.Add(tree);
				tree.Dock = DockStyle.Fill;
				if (ctlPanel != null)
				{
					ctlPanel.AddDataToTab((UserControl) tree, (int) PanelTab.LocalCompositesData);
				}
			}
			else
			{
				pgView.Pages.Remove(pgLocalComposite);
			}
			if ( showDownloaded )
			{
				var tree = new ctlSymbolsTreePanel(SymbolsTreePanelMode.Downloaded, allowedTimeFrames, btnWatchSymbolsClick, false);
				tree.CheckedSymbolsUpdated += SymbolsTree_CheckedSymbolsUpdated;
				_symbolTrees.Add(tree); pgDownloaded.Controls.Add(tree);
				tree.Dock = DockStyle.Fill;
				if (ctlPanel != null)
				{
					ctlPanel.AddDataToTab((UserControl) tree, (int) PanelTab.DownloadedData);
				}
			}
			else
			{
				pgView.Pages.Remove( pgDownloaded );
			}
		}

		public void SetShowDefaultPortfolios(bool value)
		{
			_canShowDefault = value;
		}
		#endregion

		#region Private

		/// <summary>
		/// When MaxCheckedSymbols is 1, checking in a different tree clears the checks of the tree
		/// used before, so checked symbols stay within one tree.
		/// </summary>
		void SymbolsTree_CheckedSymbolsUpdated(ctlSymbolsTreePanel.CheckedSymbolsUpdatedArgs checkedSymbolsUpdatedArgs)
		{
			//UnCheck All the nodes in the last updated 
			if ( _lastUpdated != null && MaxCheckedSymbols.HasValue && MaxCheckedSymbols == 1 && !_lastUpdated.Equals( checkedSymbolsUpdatedArgs.Sender ) )
			{
				// Copied to a local so the lambda keeps this tree after _lastUpdated is
				// overwritten just below.
				ctlSymbolsTreePanel previous = _lastUpdated;
				ThreadManager.Manager.StartNewBackgroundThread( ( ) => previous.ClearCheckedExpandedNodes( true, false ) );
			}

			_lastUpdated = checkedSymbolsUpdatedArgs.Sender;

			// Raise the event.
			CheckedSymbolsUpdated?.Invoke( );
		}

		protected override Point ScrollToControl(Control activeControl)
		{
			// Returning the current location prevents the panel from
			// scrolling to the active control when the panel loses and regains focus
			return Point.Empty;
		}
		#endregion

		#region Public Trees Method's

		public void LoadSymbols(List<StructuredSymbol> symbols)
		{
			foreach ( ctlSymbolsTreePanel tree in _symbolTrees )
			{
				tree.LoadSymbols(symbols);
			}
		}

		/// <summary>
		/// When called off the UI thread, it re-invokes itself on the UI thread. Any exception from
		/// Invoke, for example once the handle is gone, is swallowed and nothing is cleared.
		/// </summary>
		public void ClearCheckedExpandedNodes(bool checkedNodes, bool expandedNodes)
		{
			if ( InvokeRequired )
			{
				try
				{
					this.Invoke(new Action<bool, bool>(ClearCheckedExpandedNodes), checkedNodes, expandedNodes);
				}
				catch
				{
				}
			}
			else
			{
				foreach ( ctlSymbolsTreePanel tree in _symbolTrees )
				{
					tree.ClearCheckedExpandedNodes(checkedNodes, expandedNodes);
				}
			}
		}

		public void SetSymbolsToAdd(List<PortfolioSymbol> symbols)
		{
			foreach ( ctlSymbolsTreePanel tree in _symbolTrees )
			{
				tree.SetSymbolsToAdd(symbols);
			}
		}

		/// <summary>
		/// Every tree receives the current _canShowDefault value.
		/// </summary>
		public void LoadPortfolios(bool refresh, bool showLoadAnimation)
		{
			foreach ( ctlSymbolsTreePanel tree in _symbolTrees )
			{
				tree.LoadPortfolios(refresh, showLoadAnimation, _canShowDefault);
			}
		}

		/// <summary>
		/// Results are concatenated in tree order, with no duplicates removed.
		/// </summary>
		public List <ManagerSymbol> GetCheckedSymbols()
		{
			var checked_symbols = new List <ManagerSymbol>();

			foreach ( ctlSymbolsTreePanel tree in _symbolTrees )
			{
				checked_symbols.AddRange(tree.GetCheckedSymbols());
			}

			return checked_symbols;
		}

		public List <StructuredSymbol> GetCheckedStructuredSymbolsSymbols()
		{
			var checked_symbols = new List <StructuredSymbol>();

			foreach ( ctlSymbolsTreePanel tree in _symbolTrees )
			{
				checked_symbols.AddRange(tree.GetCheckedStructuredSymbolsSymbols());
			}

			return checked_symbols;
		}

		/// <summary>
		/// Searches all tree panes for a certain symbol, returning the first.
		/// This will result in an unexpected output when the symbol appears in both the live and local trees with a different structure
		/// </summary>
		public StructuredSymbol FindSymbol(string symbol, bool includeStructure = false)
		{
			// Select is lazy, so trees after the first match are never searched.
			var first= _symbolTrees.Select(tree => tree.FindSymbol(symbol, includeStructure)).FirstOrDefault(symb => symb != null);
			return first;
		}

		/// <summary>
		/// Concatenates each tree's matches, so a symbol found in several trees appears once per
		/// tree.
		/// </summary>
		public List<StructuredSymbol> FindSymbols(string[] symbols)
		{
			return _symbolTrees.SelectMany(x => x.FindSymbols(symbols)).ToList();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
				for (int i = 0; i < _symbolTrees.Count; i++)
				{
					_symbolTrees[i].CheckedSymbolsUpdated -= SymbolsTree_CheckedSymbolsUpdated;
					_symbolTrees[i].Dispose();
				}
				_symbolTrees.Clear();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Code from Windows Form Designer

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		IContainer components = null;

		/// <summary>
		/// Pages that Init removes are no longer in pgView, but their fields still refer to them.
		/// </summary>
		RadPageView pgView;
		RadPageViewPage pgLive;
		RadPageViewPage pgLocal;
		RadPageViewPage pgDownloaded;
		RadPageViewPage pgLocalComposite;
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pgView = new Telerik.WinControls.UI.RadPageView();
			this.pgLive = new Telerik.WinControls.UI.RadPageViewPage();
			this.pgLocal = new Telerik.WinControls.UI.RadPageViewPage();
			this.pgDownloaded = new Telerik.WinControls.UI.RadPageViewPage();
			this.pgLocalComposite = new Telerik.WinControls.UI.RadPageViewPage();
			((System.ComponentModel.ISupportInitialize)(this.pgView)).BeginInit();
			this.pgView.SuspendLayout();
			this.SuspendLayout();
			// 
			// pgView
			// 
			this.pgView.Controls.Add(this.pgLive);
			this.pgView.Controls.Add(this.pgLocal);
			this.pgView.Controls.Add(this.pgDownloaded);
			this.pgView.Controls.Add(this.pgLocalComposite);
			this.pgView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgView.Location = new System.Drawing.Point(0, 0);
			this.pgView.Name = "pgView";
			this.pgView.SelectedPage = this.pgLive;
			this.pgView.Size = new System.Drawing.Size(380, 90);
			this.pgView.TabIndex = 0;
			this.pgView.Text = "radPageView1";
			((Telerik.WinControls.UI.RadPageViewStripElement)(this.pgView.GetChildAt(0))).StripButtons = Telerik.WinControls.UI.StripViewButtons.All;
			((Telerik.WinControls.UI.RadPageViewStripElement)(this.pgView.GetChildAt(0))).ItemFitMode = Telerik.WinControls.UI.StripViewItemFitMode.Fill;
			// 
			// pgLive
			// 
			this.pgLive.Image = global::M4.Properties.Resources.LiveData;
			this.pgLive.ItemSize = new System.Drawing.SizeF(82F, 32F);
			this.pgLive.Location = new System.Drawing.Point(10, 41);
			this.pgLive.Name = "pgLive";
			this.pgLive.Size = new System.Drawing.Size(359, 38);
			this.pgLive.Text = "Live Data";
			// 
			// pgLocal
			// 
			this.pgLocal.Image = global::M4.Properties.Resources.LocalData;
			this.pgLocal.ItemSize = new System.Drawing.SizeF(88F, 32F);
			this.pgLocal.Location = new System.Drawing.Point(10, 41);
			this.pgLocal.Name = "pgLocal";
			this.pgLocal.Size = new System.Drawing.Size(359, 38);
			this.pgLocal.Text = "Local Data";
			// 
			// pgDownloaded
			// 
			this.pgDownloaded.Image = global::M4.Properties.Resources.DownloadedData;
			this.pgDownloaded.ItemSize = new System.Drawing.SizeF(126F, 32F);
			this.pgDownloaded.Location = new System.Drawing.Point(10, 41);
			this.pgDownloaded.Name = "pgDownloaded";
			this.pgDownloaded.Size = new System.Drawing.Size(359, 38);
			this.pgDownloaded.Text = "Downloaded Data";
			// 
			// pgLocalComposite
			// 
			this.pgLocalComposite.Image = global::M4.Properties.Resources.LocalData_Composite_Instruments;
			this.pgLocalComposite.ItemSize = new System.Drawing.SizeF(145F, 32F);
			this.pgLocalComposite.Location = new System.Drawing.Point(10, 41);
			this.pgLocalComposite.Name = "pgLocalComposite";
			this.pgLocalComposite.Size = new System.Drawing.Size(359, 38);
			this.pgLocalComposite.Text = "Local Composite Data";
			// 
			// ctlSymbolsPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.pgView);
			this.MinimumSize = new System.Drawing.Size(380, 90);
			this.Name = "ctlSymbolsPanel";
			this.Size = new System.Drawing.Size(380, 90);
			((System.ComponentModel.ISupportInitialize)(this.pgView)).EndInit();
			this.pgView.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
