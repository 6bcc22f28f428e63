/*
 * Lets the user choose which chart series are shown by ticking benchmark and basket-constituent
 * nodes in two Telerik trees, where each series belongs to one benchmark and one constituent.
 * SetSeriesData stores the shared series list and hooks both trees. Node formatting copies each
 * series' visibility and line colour onto the constituent nodes, and check changes write
 * visibility back into the list. The _syncingChecks flag stops the first direction from feeding
 * the second.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using CommonObjects;
using CustomUi.JALVANEX.Helpers;

namespace M4.JALVANEX.Baskets.Controls
{
	public partial class BasketStructureFilterControl : BasketStructureControl
	{
		#region Private Variables

		/// <summary>
		/// Null until SetSeriesData runs, and both handlers return early while it is null.
		/// </summary>
		private BindingList<SeriesData> _seriesData;

		/// <summary>
		/// Set while formatting copies the series visibility onto the ticks, so the raised check
		/// handler does not write visibility back.
		/// </summary>
		private bool _syncingChecks;

		#endregion

		#region Constructor

		public BasketStructureFilterControl()
		{
			InitializeComponent();
			ShowCheckBoxes = true;
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Each call subscribes the handlers again, so a second call would run every handler twice
		/// per event. Swapping in CustomTreeNodeElement gives nodes the CustomContentElement that
		/// OnNodeFormatting needs.
		/// </summary>
		public void SetSeriesData(BindingList<SeriesData> seriesData)
		{
			_seriesData = seriesData;

			trvBenchmarks.CreateNodeElement += OnCreateNodeElement;
			trvBenchmarks.NodeFormatting += OnNodeFormatting;
			trvBenchmarks.NodeCheckedChanged += OnNodeCheckedChanged;

			trvBasketConstituents.CreateNodeElement += OnCreateNodeElement;
			trvBasketConstituents.NodeFormatting += OnNodeFormatting;
			trvBasketConstituents.NodeCheckedChanged += OnNodeCheckedChanged;

			trvBasketConstituents.ExpandAll();
		}

		#endregion

		#region Private Methods

		private void OnNodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e)
		{
			if (_seriesData == null || _syncingChecks)
				return;

			if (!(e.Node.Tag is StructuredSymbol))
				return;

			var basketConstituents = trvBasketConstituents.FindNodes(n => (n.Tag is StructuredSymbol));

			var selectedBenchmarks = trvBenchmarks.SelectedNodes;

			foreach (RadTreeNode benchmarkNode in selectedBenchmarks)
			{
				StructuredSymbol benchmark = benchmarkNode.Tag as StructuredSymbol;

				foreach (RadTreeNode m4Node in basketConstituents)
				{
					// Only pairs that include the node just toggled are updated, whether that node
					// is the constituent or the benchmark.
					if (e.Node == m4Node || e.Node == benchmarkNode)
					{
						StructuredSymbol m4 = m4Node.Tag as StructuredSymbol;

						// Series names take the form "benchmark - constituent", so benchmark A and
						// constituent B match the series named "A - B".
						string key = benchmark.Name + " - " + m4.Name;

						// loop on the series
						for (int i = 0; i < _seriesData.Count; i++)
						{
							var data = _seriesData[i];
							if (data.Name == key)
							{
								// A series is shown only while both its constituent and its
								// benchmark are ticked. ResetItem raises ListChanged so views
								// bound to the list redraw it.
								data.IsVisible = m4Node.Checked && benchmarkNode.Checked;

								int index = _seriesData.IndexOf(data);
								_seriesData.ResetItem(index);
							}
						}
					}
				}
			}
		}

		private void OnCreateNodeElement(object sender, CreateTreeNodeElementEventArgs e)
		{
			e.NodeElement = new CustomTreeNodeElement();
		}

		private void OnNodeFormatting(object sender, TreeNodeFormattingEventArgs e)
		{
			var contentElement = e.NodeElement.ContentElement as CustomContentElement;
			if (contentElement == null)
				return;

			if (_seriesData == null)
				return;

			var basketConstituents = trvBasketConstituents.FindNodes(n => (n.Tag is StructuredSymbol));

			var selectedBenchmarks = trvBenchmarks.SelectedNodes;

			foreach (RadTreeNode benchmarkNode in selectedBenchmarks)
			{
				StructuredSymbol benchmark = benchmarkNode.Tag as StructuredSymbol;

				foreach (RadTreeNode m4Node in basketConstituents)
				{
					// Only constituent nodes get a colour button, and benchmark nodes fall through
					// to the hidden-button path at the end.
					if (e.Node == m4Node)
					{
						StructuredSymbol m4 = m4Node.Tag as StructuredSymbol;

						string key = benchmark.Name + " - " + m4.Name;
						SeriesData data = null;

						// loop on the series
						for (int i = 0; i < _seriesData.Count; i++)
						{
							data = _seriesData[i];
							if (data.Name == key)
							{
								contentElement.ShowButton = true;
								// Writing Checked from inside formatting keeps the ticks in step
								// with the series visibility. The raised NodeCheckedChanged is
								// ignored, so formatting never changes the visibility.
								bool visible = data.IsVisible;
								_syncingChecks = true;
								if (visible)
									benchmarkNode.Checked = true;
								// A visible series also ticks its benchmark, but a hidden one
								// leaves the benchmark tick as it is.
								m4Node.Checked = visible;
								_syncingChecks = false;
								contentElement.ButtonBackColor = data.LineColor;
								contentElement.Synchronize();
								// The first matching series across the selected benchmarks decides
								// the node's look.
								return;
							}
						}
					}
				}
			}

			// Reached when the node has no series for any selected benchmark.
			contentElement.ShowButton = false;
			contentElement.ButtonBackColor = Color.Empty;
			contentElement.Synchronize();
		}

		#endregion
	}
}
