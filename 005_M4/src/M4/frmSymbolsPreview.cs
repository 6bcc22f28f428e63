/*
 * Dialog that shows the given symbols as a tree, grouped by the first two segments of each
 * symbol's slash-separated Structure. Both group levels are expanded as they are filled.
 */
using System.ComponentModel;
using System.Collections.Generic;
using CommonObjects;
using Telerik.WinControls.Themes;

namespace M4
{
    public class frmSymbolsPreview : Telerik.WinControls.UI.RadForm
    {
        private readonly List<StructuredSymbol> _symbols;
        
        public frmSymbolsPreview(List<StructuredSymbol> Symbols)
        {
            _symbols = Symbols;
            InitializeComponent();
            Icon = IconHelper.ProgramIcon;
            
            foreach (var structuredSymbol in _symbols)
            {
                // Only symbols with at least two segments appear; a structure "A/B/C" files the
                // symbol under A > B and ignores C. Group nodes are looked up and created by their
                // text, so equal segment text shares one node.
                var structure = structuredSymbol.Structure.Split(new[] { '/' });
                if (structure.Length > 1)
                {
                    for (var j = 0; j < 2; j++)
                    {
                        var s = structure[j];
                        if (j == 0)
                            if (!trvSymbols.Nodes.Contains(s))
                                trvSymbols.Nodes.Add(s);
                        if (j == 1)
                            if (!trvSymbols.Nodes[structure[0]].Nodes.Contains(s))
                                trvSymbols.Nodes[structure[0]].Nodes.Add(s);
                    }
                    // Leaf text is "Name - FullName", for example "XYZ - Example Corp" under its
                    // two groups. Expanding both levels makes every leaf visible when the dialog
                    // opens.
                    trvSymbols.Nodes[structure[0]].Nodes[structure[1]].Nodes.Add(structuredSymbol.Name + " - " + structuredSymbol.FullName);
                    if (!trvSymbols.Nodes[structure[0]].Expanded)
                        trvSymbols.Nodes[structure[0]].Expand();
                    if (!trvSymbols.Nodes[structure[0]].Nodes[structure[1]].Expanded)
                        trvSymbols.Nodes[structure[0]].Nodes[structure[1]].Expand();
                }
            }
        }

        #region InitializeComponent
        private IContainer components = null;
        private Telerik.WinControls.UI.RadTreeView trvSymbols;
        private VisualStudio2012DarkTheme visualStudio2012DarkTheme1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmSymbolsPreview));
            this.trvSymbols = new Telerik.WinControls.UI.RadTreeView();
            this.visualStudio2012DarkTheme1 = new Telerik.WinControls.Themes.VisualStudio2012DarkTheme();
            ((System.ComponentModel.ISupportInitialize)(this.trvSymbols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // trvSymbols
            // 
            this.trvSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvSymbols.Location = new System.Drawing.Point(0, 0);
            this.trvSymbols.Name = "trvSymbols";
            this.trvSymbols.Size = new System.Drawing.Size(467, 476);
            this.trvSymbols.TabIndex = 0;
            this.trvSymbols.Text = "radTreeView1";
            this.trvSymbols.ThemeName = "VisualStudio2012Dark";
            // 
            // frmSymbolsPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(467, 476);
            this.Controls.Add(this.trvSymbols);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSymbolsPreview";
            this.RootElement.ApplyShapeToControl = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Symbols Preview";
            this.ThemeName = "VisualStudio2012Dark";
            ((System.ComponentModel.ISupportInitialize)(this.trvSymbols)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
