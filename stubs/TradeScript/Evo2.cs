// Stand-in for Modulus Evo2 (the genetic optimiser of TradeScript strategies): the GA and its
// karyogram and error-graph controls.
// Plain stand-in, written from the callers in 005_M4: the GA creates its population of genomes
// but, with no script engine to score them, its run finds nothing; the controls draw a frame.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Modulus.Evo2
{
    public class Genome
    {
    }

    public class TradeScriptGA
    {
        /// <summary>The owner is the control that runs the back tests of the genomes.</summary>
        public TradeScriptGA(object owner) { }
        public bool Stop { get; set; }
        public string LicenseKey { get; set; }
        public int InbreedingDistance { get; set; }
        public int PopulationSize { get; set; }
        public List<Genome> Genomes { get; } = new List<Genome>();

        public void CreateGenomes()
        {
            Genomes.Clear();
            for (int i = 0; i < PopulationSize; i++)
                Genomes.Add(new Genome());
        }

        /// <summary>Evolves the population: nothing can be scored here, so it ends at once.</summary>
        public void Run() { }
    }

    public class Karyogram : Control
    {
        public enum DisplayModel { Chromosomes, Genes }

        public DisplayModel DisplayType { get; set; }
        public TradeScriptGA GA { get; set; }
        public int KaryotypeHeight { get; set; }
        public BorderStyle BorderStyle { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (BorderStyle != BorderStyle.None)
                e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Math.Max(0, Width - 1), Math.Max(0, Height - 1));
        }
    }

    public class ErrorGraph : Control
    {
        private List<List<double>> _values = new List<List<double>>();

        public string Title { get; set; }

        /// <summary>The error curves; a null (missing resource) keeps the empty list.</summary>
        public List<List<double>> Values { get => _values; set { if (value != null) _values = value; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Math.Max(0, Width - 1), Math.Max(0, Height - 1));
            if (!string.IsNullOrEmpty(Title))
                TextRenderer.DrawText(e.Graphics, Title, Font, new Point(4, 4), ForeColor);
        }
    }
}
