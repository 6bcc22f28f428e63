/*
 * Builds a small fixed-size dialog in code with an Individual/Average radio pair above a checked
 * list of benchmark names, both prefilled from the caller's current settings. PlotType and
 * BenchmarksToPlot are computed from the controls each time they are read, so they give the state
 * at the moment of reading. That state is readable whether the dialog closed with OK or Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonObjects;
using Telerik.WinControls.UI;

namespace M4.JALVANEX.Baskets.Forms
{
    /// <summary>
    /// How an RRG plots its basket: each benchmark's rotation on its own (Individual) or their
    /// average (Average), and which benchmarks are plotted. OK keeps the choice in PlotType and
    /// BenchmarksToPlot.
    /// </summary>
    public class PlotTypeDialog : RadForm
    {
        private readonly RadRadioButton rdoIndividual;
        private readonly RadRadioButton rdoAverage;
        private readonly CheckedListBox lstBenchmarks;
        /// <summary>
        /// Kept in the order received; list item i is always the name of _benchmarks[i], and
        /// BenchmarksToPlot depends on that pairing.
        /// </summary>
        private readonly List<StructuredSymbol> _benchmarks;

        public PlotTypeDialog(JALVANEXPlotType plotType, List<StructuredSymbol> benchmarks, List<StructuredSymbol> plottedBenchmarks)
        {
            // A null list becomes an empty one, so the form opens with no items and
            // BenchmarksToPlot returns an empty list.
            _benchmarks = benchmarks ?? new List<StructuredSymbol>();
            Text = "Plot Type";
            Icon = IconHelper.ProgramIcon;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(240, 230);
            rdoIndividual = new RadRadioButton { Text = "Individual", Location = new Point(12, 10), Size = new Size(100, 18) };
            rdoAverage = new RadRadioButton { Text = "Average", Location = new Point(120, 10), Size = new Size(100, 18) };
            lstBenchmarks = new CheckedListBox { Location = new Point(12, 36), Size = new Size(216, 150), CheckOnClick = true };
            var btnOk = new RadButton { Text = "OK", Location = new Point(72, 196), Size = new Size(75, 24) };
            var btnCancel = new RadButton { Text = "Cancel", Location = new Point(153, 196), Size = new Size(75, 24) };
            btnOk.Click += (s, e) => { DialogResult = DialogResult.OK; Close(); };
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
            Controls.AddRange(new Control[] { rdoIndividual, rdoAverage, lstBenchmarks, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            // Any value other than Average, including values added to the enum later, selects
            // Individual.
            if (plotType == JALVANEXPlotType.Average)
                rdoAverage.IsChecked = true;
            else
                rdoIndividual.IsChecked = true;
            // A null plottedBenchmarks checks every item. Otherwise an item starts checked only if
            // some plotted symbol has the same Name: plotted [A] with benchmarks [A, B] checks A
            // and leaves B clear.
            foreach (var benchmark in _benchmarks)
                lstBenchmarks.Items.Add(benchmark.Name, plottedBenchmarks == null || plottedBenchmarks.Any(p => p.Name == benchmark.Name));
        }

        public JALVANEXPlotType PlotType => rdoAverage.IsChecked ? JALVANEXPlotType.Average : JALVANEXPlotType.Individual;

        public List<StructuredSymbol> BenchmarksToPlot
        {
            // The index overload of Where gives each benchmark's list position, which matches the
            // item index only because items were added in the same order. Two benchmarks with
            // equal names stay separate entries.
            get { return _benchmarks.Where((b, i) => lstBenchmarks.GetItemChecked(i)).ToList(); }
        }
    }
}
