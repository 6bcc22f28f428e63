/*
 * Displays a basket's symbols in two Telerik tree views: a flat list of benchmarks, and a
 * constituent tree nested by each symbol's slash-separated structure path. Callers pass whole
 * symbol lists to the two update methods. Each method reuses existing nodes by name, creates the
 * missing ones and records every node that should stay. It then hands that list to RemoveNodes,
 * which prunes everything else at every depth. ShowCheckBoxes turns check boxes and tri-state mode
 * on or off for both trees together.
 */
namespace M4.JALVANEX
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;
    using CommonObjects;

    public class BasketStructureControl : UserControl
    {
        #region Fields

        private bool _showCheckBoxes;
        private IContainer components;
        protected TableLayoutPanel tlpMain;
        protected RadGroupBox grpBasketConstituents;
        protected RadTreeView trvBasketConstituents;
        protected RadGroupBox grpBenchmark;
        protected RadTreeView trvBenchmarks;

        #endregion Fields

        #region Properties

        public bool ShowCheckBoxes
        {
            get => _showCheckBoxes;
            set
            {
                // Assigning the value the property already has does nothing, so the trees are only
                // reconfigured on a real change.
                if (_showCheckBoxes != value)
                {
                    _showCheckBoxes = value;

                    trvBasketConstituents.CheckBoxes = value;
                    trvBenchmarks.CheckBoxes = value;
                    trvBasketConstituents.TriStateMode = value;
                    trvBenchmarks.TriStateMode = value;
                }
            }
        }

        #endregion Properties

        #region Constructors

        public BasketStructureControl()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        public void UpdateBenchmarksNodes(List<StructuredSymbol> symbols)
        {
            // BeginUpdate and EndUpdate bracket the rebuild so the tree redraws once, not once for
            // each added or removed node.
            trvBenchmarks.BeginUpdate();

            var list = new List<RadTreeNode>();
            if (symbols != null && symbols.Count > 0)
            {
                foreach (var item in symbols)
                {
                    // Forces the full-name text, so a symbol produces the same node name on every
                    // call; that name is the key used to find and reuse its node.
                    item.ToStringShowFullName = true;
                    var text = item.ToString();
                    // An existing node with this name is kept as the same object rather than
                    // recreated. Repeated symbols with the same text map to one node.
                    var node = trvBenchmarks.GetNodeByName(text);
                    if (node == null)
                    {
                        node = new RadTreeNode()
                        {
                            Name = text,
                            Text = text,
                            Tag = item,
                        };
                        trvBenchmarks.Nodes.Add(node);
                    }
                    list.Add(node);
                }
            }

            // Every benchmark node not recorded above is removed; a null or empty symbol list
            // clears the tree.
            RemoveNodes(trvBenchmarks.Nodes, list);

            trvBenchmarks.EndUpdate();
        }

        public void UpdateBasketConstituentsNodes(List<StructuredSymbol> symbols)
        {
            this.trvBasketConstituents.BeginUpdate();

            var list = new List<RadTreeNode>();
            if (symbols != null && symbols.Count > 0)
            {
                foreach (var item in symbols)
                {
                    item.ToStringShowFullName = true;
                    // For a Structure of "Equity/US", the path is ["Equity", "US"]. "Equity"
                    // becomes or reuses a root node, "US" becomes or reuses its child, and the
                    // symbol's leaf goes under "US". A null Structure throws here.
                    var path = item.Structure.Split('/');
                    var text = path[0];
                    var node = trvBasketConstituents.GetNodeByName(text);
                    if (node == null)
                    {
                        node = new RadTreeNode()
                        {
                            Name = text,
                            Text = text,
                        };
                        trvBasketConstituents.Nodes.Add(node);
                    }

                    // Ancestors are recorded as well, because RemoveNodes checks every level and
                    // would otherwise prune the branch above a kept leaf.
                    if (!list.Contains(node))
                    {
                        list.Add(node);
                    }

                    for (var i = 1; i < path.Length; i++)
                    {
                        text = path[i];
                        // The search is scoped to the current node, so the same segment name can
                        // sit under different parents.
                        var childNode = trvBasketConstituents.GetNodeByName(text, node);
                        if (childNode == null)
                        {
                            childNode = new RadTreeNode()
                            {
                                Name = text,
                                Text = text,
                            };
                            node.Nodes.Add(childNode);
                        }
                        if (!list.Contains(childNode))
                        {
                            list.Add(childNode);
                        }
                        node = childNode;
                    }

                    // The leaf is always a new node, so the leaf from the previous call is not in
                    // the list and RemoveNodes drops it; leaves are rebuilt on each call.
                    var finalNode = new RadTreeNode()
                    {
                        Name = item.ToString(),
                        Text = item.ToString(),
                        Tag = item,
                    };

                    node.Nodes.Add(finalNode);
                    if (!list.Contains(finalNode))
                    {
                        list.Add(finalNode);
                    }
                }
            }

            RemoveNodes(trvBasketConstituents.Nodes, list);

            this.trvBasketConstituents.EndUpdate();
        }

        /// <summary>
        /// Removes every node not in allowedNodes from nodes and all their descendants. A node
        /// survives only if it and each of its ancestors are listed.
        /// </summary>
        private void RemoveNodes(RadTreeNodeCollection nodes, List<RadTreeNode> allowedNodes)
        {
            if (nodes == null || nodes.Count == 0)
            {
                return;
            }

            if (allowedNodes == null || allowedNodes.Count == 0)
            {
                // An empty allowed list means nothing at this level is kept.
                nodes.Clear();
                return;
            }

            for (var i = 0; i < nodes.Count; i++)
            {
                var node = nodes[i];
                if (!allowedNodes.Contains(node))
                {
                    nodes.RemoveAt(i);
                    // Steps back because RemoveAt shifts the next node into index i; without this,
                    // that node would be skipped.
                    i--;
                }
                // Recurses into the children of each node visited, whether or not it was kept.
                RemoveNodes(node.Nodes, allowedNodes);
            }
        }

        #endregion Methods

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components; child controls are disposed separately
            // by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BasketStructureControl));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.grpBasketConstituents = new Telerik.WinControls.UI.RadGroupBox();
            this.trvBasketConstituents = new Telerik.WinControls.UI.RadTreeView();
            this.grpBenchmark = new Telerik.WinControls.UI.RadGroupBox();
            this.trvBenchmarks = new Telerik.WinControls.UI.RadTreeView();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpBasketConstituents)).BeginInit();
            this.grpBasketConstituents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvBasketConstituents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBenchmark)).BeginInit();
            this.grpBenchmark.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trvBenchmarks)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.grpBasketConstituents, 0, 1);
            this.tlpMain.Controls.Add(this.grpBenchmark, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpMain.Size = new System.Drawing.Size(408, 386);
            this.tlpMain.TabIndex = 1;
            // 
            // grpBasketConstituents
            // 
            this.grpBasketConstituents.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpBasketConstituents.Controls.Add(this.trvBasketConstituents);
            this.grpBasketConstituents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBasketConstituents.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.grpBasketConstituents.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Office;
            this.grpBasketConstituents.HeaderImage = global::M4.Properties.Resources.BasketConstituents_30x30;
            this.grpBasketConstituents.HeaderImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.grpBasketConstituents.HeaderText = "Basket Constituents";
            this.grpBasketConstituents.HeaderTextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.grpBasketConstituents.Location = new System.Drawing.Point(0, 115);
            this.grpBasketConstituents.Margin = new System.Windows.Forms.Padding(0);
            this.grpBasketConstituents.Name = "grpBasketConstituents";
            this.grpBasketConstituents.Size = new System.Drawing.Size(408, 271);
            this.grpBasketConstituents.TabIndex = 6;
            this.grpBasketConstituents.Text = "Basket Constituents";
            this.grpBasketConstituents.ThemeName = "VisualStudio2012Dark";
            // 
            // trvBasketConstituents
            // 
            this.trvBasketConstituents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trvBasketConstituents.BackColor = System.Drawing.SystemColors.Control;
            this.trvBasketConstituents.Cursor = System.Windows.Forms.Cursors.Default;
            this.trvBasketConstituents.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.trvBasketConstituents.ForeColor = System.Drawing.Color.Black;
            this.trvBasketConstituents.Location = new System.Drawing.Point(3, 42);
            this.trvBasketConstituents.Name = "trvBasketConstituents";
            this.trvBasketConstituents.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.trvBasketConstituents.Size = new System.Drawing.Size(400, 229);
            this.trvBasketConstituents.SpacingBetweenNodes = -1;
            this.trvBasketConstituents.TabIndex = 9;
            this.trvBasketConstituents.ThemeName = "VisualStudio2012Dark";
            // 
            // grpBenchmark
            // 
            this.grpBenchmark.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpBenchmark.AutoSize = true;
            this.grpBenchmark.Controls.Add(this.trvBenchmarks);
            this.grpBenchmark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBenchmark.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.grpBenchmark.GroupBoxStyle = Telerik.WinControls.UI.RadGroupBoxStyle.Office;
            this.grpBenchmark.HeaderImage = global::M4.Properties.Resources.Benchmark_30x30;
            this.grpBenchmark.HeaderImageAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.grpBenchmark.HeaderText = "Benchmark";
            this.grpBenchmark.HeaderTextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.grpBenchmark.Location = new System.Drawing.Point(0, 0);
            this.grpBenchmark.Margin = new System.Windows.Forms.Padding(0);
            this.grpBenchmark.Name = "grpBenchmark";
            this.grpBenchmark.Size = new System.Drawing.Size(408, 115);
            this.grpBenchmark.TabIndex = 5;
            this.grpBenchmark.Text = "Benchmark";
            this.grpBenchmark.ThemeName = "VisualStudio2012Dark";
            // 
            // trvBenchmarks
            // 
            this.trvBenchmarks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.trvBenchmarks.BackColor = System.Drawing.SystemColors.Control;
            this.trvBenchmarks.Cursor = System.Windows.Forms.Cursors.Default;
            this.trvBenchmarks.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.trvBenchmarks.ForeColor = System.Drawing.Color.Black;
            this.trvBenchmarks.Location = new System.Drawing.Point(4, 44);
            this.trvBenchmarks.Name = "trvBenchmarks";
            this.trvBenchmarks.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.trvBenchmarks.Size = new System.Drawing.Size(402, 69);
            this.trvBenchmarks.SpacingBetweenNodes = -1;
            this.trvBenchmarks.TabIndex = 10;
            this.trvBenchmarks.ThemeName = "VisualStudio2012Dark";
            // 
            // BasketStructureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.tlpMain);
            this.Name = "BasketStructureControl";
            this.Size = new System.Drawing.Size(408, 386);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpBasketConstituents)).EndInit();
            this.grpBasketConstituents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trvBasketConstituents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBenchmark)).EndInit();
            this.grpBenchmark.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trvBenchmarks)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
