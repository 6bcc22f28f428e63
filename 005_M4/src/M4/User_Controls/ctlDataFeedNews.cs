/*
 * Shows news from an INewsSupported feed in three parts: a filter tree, a headline list and a
 * read-only text pane. The constructor hooks the feed's four response events and asks for filters.
 * Clicking a tree node tagged with a string requests headers, and double-clicking a headline
 * requests its text. The control disables itself while a request is pending, and the response
 * handlers enable it again. Every handler checks InvokeRequired and re-enters itself through
 * Invoke so that controls are only touched on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CustomUi.Components;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace M4.User_Controls
{
    
    public class ctlDataFeedNews : CustomUi.Components.M4Component
    {
        private readonly INewsSupported _newsFeed;
        /// <summary>
        /// True only while the outermost AddNodes call of a filter response is running, so that the
        /// nested calls can tell they are not the root.
        /// </summary>
        private bool first = false;

        /// <summary>
        /// With a null feed, InitializeComponent never runs, so no child controls are created and
        /// the control stays disabled.
        /// </summary>
        public ctlDataFeedNews(INewsSupported newsFeed)
        {
            Enabled = false;
            if (newsFeed != null)
            {
                InitializeComponent();
                txtNews.Text = "";
                _newsFeed = newsFeed;
                _newsFeed.NewsErrorResponse += _dataFeed_NewsErrorResponse;
                _newsFeed.NewsFiltersResponse += _dataFeed_NewsFiltersResponse;
                _newsFeed.NewsHeadersResponse += _dataFeed_NewsHeadersResponse;
                _newsFeed.NewsTextResponse += _dataFeed_NewsTextResponse;
                // The handlers are attached before the request, so a response raised during
                // GetNewsFilters is still received.
                _newsFeed.GetNewsFilters();
            }
        }
        
        private void _dataFeed_NewsErrorResponse(string obj)
        {
            if (InvokeRequired)
            {
                // Any exception thrown by Invoke, for example once the handle is gone, is
                // swallowed and the response is dropped.
                try { Invoke(new Action<string>(_dataFeed_NewsErrorResponse), obj); }
                catch (Exception) { }
            }
            else
            {
                RadMessageBox.Show("Error: " + Environment.NewLine + obj, "Error", MessageBoxButtons.OK, RadMessageIcon.Error);
                // Enabling here lets the user pick another filter or headline after an error.
                Enabled = true;
            }
        }


        private void _dataFeed_NewsTextResponse(string obj)
        {
            if (InvokeRequired)
            {
                try { Invoke(new Action<string>(_dataFeed_NewsTextResponse), obj); }
                catch (Exception) { }
            }
            else
            {
                txtNews.Text = "";
                txtNews.Text = obj;
                Enabled = true;
            }
        }

        private void _dataFeed_NewsHeadersResponse(List<NewsHeader> obj)
        {
            if (InvokeRequired)
            {
                try { Invoke(new Action<List<NewsHeader>>(_dataFeed_NewsHeadersResponse), obj); }
                catch (Exception) { }
            }
            else
            {
                // Grouping is turned off so the headers appear as flat rows under the Title and
                // Time/Date columns.
                if (lstTitles.ShowGroups)
                    lstTitles.ShowGroups = false;
                lstTitles.Items.Clear();
                foreach (var item in obj)
                {
                    // ViewItem supplies the column texts, and the header is kept in Tag for the
                    // double-click handler.
                    lstTitles.Items.Add(item.ViewItem.ToArray());
                    lstTitles.Items.Last().Tag = item;
                }
                Enabled = true;
            }
        }

        private void _dataFeed_NewsFiltersResponse(List<NodeStructure> nodes)
        {
            // Top-level filters go straight into the tree root, and AddNodes does the thread
            // marshalling.
            AddNodes(nodes, trvFilter.Nodes);
        }

        private void AddNodes(List<NodeStructure> nodes, RadTreeNodeCollection parent)
        {
            if (InvokeRequired)
            {
                try {Invoke(new Action<List<NodeStructure>, RadTreeNodeCollection>(AddNodes), nodes, parent);}
                catch (Exception) {}
            }
            else
            {
                // Only the root call finds first false, so only it sets setEnable. Nested calls
                // for child nodes see first as true and leave setEnable false, so Enabled is set
                // once, after the whole tree is built, and first is reset for the next response.
                var setEnable = false;
                if (!first)
                {
                    first = true;
                    setEnable = true;
                }
                foreach (var item in nodes)
                {
                    var node = new RadTreeNode(item.Name);
                    node.Tag = item.Tag;
                    parent.Add(node);
                    // Nested calls already run on the UI thread, so they add nodes directly
                    // without Invoke.
                    AddNodes(item.Childs, node.Nodes);
                }
                if (setEnable)
                {
                    first = false; 
                    Enabled = true;
                }
            }
        }

        private void trvFilter_NodeMouseClick(object sender, RadTreeViewEventArgs e)
        {
            // Nodes with any other tag do nothing when clicked.
            if (e.Node.Tag is string)
            {
                Enabled = false;
                _newsFeed.GetNewsHeaders(e.Node.Tag.ToString());
            }
        }

        private void lstTitles_ItemMouseDoubleClick(object sender, ListViewItemEventArgs e)
        {
            var header = e.Item.Tag as NewsHeader;
            if (header != null)
            {
                // The control stays disabled until the text or error handler enables it.
                Enabled = false;
                _newsFeed.GetNewsText(header);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void numFontSize_ValueChanged(object sender, EventArgs e)
        {
            // Each control gets a new Font at the spinner's size, keeping its own family and
            // style. The spinner's minimum is 4.
            trvFilter.Font = new System.Drawing.Font(trvFilter.Font.FontFamily, (float)numFontSize.Value, trvFilter.Font.Style);
            lstTitles.Font = new System.Drawing.Font(lstTitles.Font.FontFamily, (float)numFontSize.Value, lstTitles.Font.Style);
            txtNews.Font = new System.Drawing.Font(txtNews.Font.FontFamily, (float)numFontSize.Value, txtNews.Font.Style);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ListViewDetailColumn detailListViewDataColumn3 = new ListViewDetailColumn("Column 0", "Title");
            ListViewDetailColumn detailListViewDataColumn4 = new ListViewDetailColumn("Column 1", "Time/Date");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlDataFeedNews));
            visualStudio2012DarkTheme1 = new VisualStudio2012DarkTheme();
            layoutControlItem1 = new LayoutControlItem();
            trvFilter = new RadTreeView();
            splitNews = new RadSplitContainer();
            splitPanel3 = new SplitPanel();
            lstTitles = new RadListView();
            splitPanel4 = new SplitPanel();
            txtNews = new RadTextBoxControl();
            splitMain = new RadSplitContainer();
            splitPanel1 = new SplitPanel();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            tlpFont_Etc = new System.Windows.Forms.TableLayoutPanel();
            numFontSize = new RadSpinEditor();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            splitPanel2 = new SplitPanel();
            ((ISupportInitialize)(trvFilter)).BeginInit();
            ((ISupportInitialize)(splitNews)).BeginInit();
            splitNews.SuspendLayout();
            ((ISupportInitialize)(splitPanel3)).BeginInit();
            splitPanel3.SuspendLayout();
            ((ISupportInitialize)(lstTitles)).BeginInit();
            ((ISupportInitialize)(splitPanel4)).BeginInit();
            splitPanel4.SuspendLayout();
            ((ISupportInitialize)(txtNews)).BeginInit();
            ((ISupportInitialize)(splitMain)).BeginInit();
            splitMain.SuspendLayout();
            ((ISupportInitialize)(splitPanel1)).BeginInit();
            splitPanel1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tlpFont_Etc.SuspendLayout();
            ((ISupportInitialize)(numFontSize)).BeginInit();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            ((ISupportInitialize)(splitPanel2)).BeginInit();
            splitPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.AssociatedControl = null;
            layoutControlItem1.Bounds = new Rectangle(0, 0, 46, 26);
            layoutControlItem1.DisabledTextRenderingHint = TextRenderingHint.SystemDefault;
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.TextRenderingHint = TextRenderingHint.SystemDefault;
            // 
            // trvFilter
            // 
            trvFilter.Dock = DockStyle.Fill;
            trvFilter.Location = new Point(3, 35);
            trvFilter.Name = "trvFilter";
            trvFilter.Size = new Size(214, 451);
            trvFilter.TabIndex = 0;
            trvFilter.Text = "radTreeView1";
            trvFilter.ThemeName = "VisualStudio2012Dark";
            trvFilter.NodeMouseClick += trvFilter_NodeMouseClick;
            // 
            // splitNews
            // 
            splitNews.Controls.Add(splitPanel3);
            splitNews.Controls.Add(splitPanel4);
            splitNews.Dock = DockStyle.Fill;
            splitNews.Location = new Point(0, 0);
            splitNews.Name = "splitNews";
            splitNews.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // 
            // 
            splitNews.RootElement.MinSize = new Size(0, 0);
            splitNews.Size = new Size(705, 489);
            splitNews.SplitterWidth = 3;
            splitNews.TabIndex = 0;
            splitNews.TabStop = false;
            splitNews.Text = "radSplitContainer1";
            splitNews.ThemeName = "VisualStudio2012Dark";
            // 
            // splitPanel3
            // 
            splitPanel3.Controls.Add(lstTitles);
            splitPanel3.Location = new Point(0, 0);
            splitPanel3.Name = "splitPanel3";
            // 
            // 
            // 
            splitPanel3.RootElement.MinSize = new Size(0, 0);
            splitPanel3.Size = new Size(705, 201);
            splitPanel3.SizeInfo.AutoSizeScale = new SizeF(0F, -0.08641975F);
            splitPanel3.SizeInfo.SplitterCorrection = new Size(0, -42);
            splitPanel3.TabIndex = 0;
            splitPanel3.TabStop = false;
            splitPanel3.Text = "splitPanel3";
            splitPanel3.ThemeName = "VisualStudio2012Dark";
            // 
            // lstTitles
            // 
            lstTitles.AllowEdit = false;
            lstTitles.AllowRemove = false;
            detailListViewDataColumn3.HeaderText = "Title";
            detailListViewDataColumn3.MinWidth = 200F;
            detailListViewDataColumn3.Width = 500F;
            detailListViewDataColumn4.HeaderText = "Time/Date";
            detailListViewDataColumn4.MinWidth = 100F;
            lstTitles.Columns.AddRange(new ListViewDetailColumn[] { detailListViewDataColumn3, detailListViewDataColumn4 });
            lstTitles.Dock = DockStyle.Fill;
            lstTitles.ItemSpacing = -1;
            lstTitles.Location = new Point(0, 0);
            lstTitles.Name = "lstTitles";
            lstTitles.SelectLastAddedItem = false;
            lstTitles.Size = new Size(705, 201);
            lstTitles.TabIndex = 0;
            lstTitles.Text = "radListView1";
            lstTitles.ThemeName = "VisualStudio2012Dark";
            lstTitles.ViewType = ListViewType.DetailsView;
            lstTitles.ItemMouseDoubleClick += lstTitles_ItemMouseDoubleClick;
            // 
            // splitPanel4
            // 
            splitPanel4.Controls.Add(txtNews);
            splitPanel4.Location = new Point(0, 204);
            splitPanel4.Name = "splitPanel4";
            // 
            // 
            // 
            splitPanel4.RootElement.MinSize = new Size(0, 0);
            splitPanel4.Size = new Size(705, 285);
            splitPanel4.SizeInfo.AutoSizeScale = new SizeF(0F, 0.08641975F);
            splitPanel4.SizeInfo.SplitterCorrection = new Size(0, 42);
            splitPanel4.TabIndex = 1;
            splitPanel4.TabStop = false;
            splitPanel4.Text = "splitPanel4";
            splitPanel4.ThemeName = "VisualStudio2012Dark";
            // 
            // txtNews
            // 
            txtNews.Dock = DockStyle.Fill;
            txtNews.Font = new Font("Consolas", 9F);
            txtNews.IsReadOnly = true;
            txtNews.Location = new Point(0, 0);
            txtNews.Multiline = true;
            txtNews.Name = "txtNews";
            txtNews.Size = new Size(705, 285);
            txtNews.TabIndex = 0;
            txtNews.Text = resources.GetString("txtNews.Text");
            txtNews.ThemeName = "VisualStudio2012Dark";
            // 
            // splitMain
            // 
            splitMain.Controls.Add(splitPanel1);
            splitMain.Controls.Add(splitPanel2);
            splitMain.Dock = DockStyle.Fill;
            splitMain.Location = new Point(0, 0);
            splitMain.Name = "splitMain";
            // 
            // 
            // 
            splitMain.RootElement.MinSize = new Size(0, 0);
            splitMain.Size = new Size(928, 489);
            splitMain.SplitterWidth = 3;
            splitMain.TabIndex = 3;
            splitMain.TabStop = false;
            splitMain.Text = "radSplitContainer2";
            splitMain.ThemeName = "VisualStudio2012Dark";
            // 
            // splitPanel1
            // 
            splitPanel1.Controls.Add(tableLayoutPanel1);
            splitPanel1.Location = new Point(0, 0);
            splitPanel1.Name = "splitPanel1";
            // 
            // 
            // 
            splitPanel1.RootElement.MinSize = new Size(0, 0);
            splitPanel1.Size = new Size(220, 489);
            splitPanel1.SizeInfo.AutoSizeScale = new SizeF(-0.2621621F, 0F);
            splitPanel1.SizeInfo.SplitterCorrection = new Size(-242, 0);
            splitPanel1.TabIndex = 0;
            splitPanel1.TabStop = false;
            splitPanel1.Text = "splitPanel1";
            splitPanel1.ThemeName = "VisualStudio2012Dark";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tlpFont_Etc, 0, 0);
            tableLayoutPanel1.Controls.Add(trvFilter, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(220, 489);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // tlpFont_Etc
            // 
            tlpFont_Etc.ColumnCount = 2;
            tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            tlpFont_Etc.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tlpFont_Etc.Controls.Add(numFontSize, 1, 0);
            tlpFont_Etc.Controls.Add(pictureBox1, 0, 0);
            tlpFont_Etc.Dock = DockStyle.Fill;
            tlpFont_Etc.Location = new Point(3, 3);
            tlpFont_Etc.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
            tlpFont_Etc.Name = "tlpFont_Etc";
            tlpFont_Etc.RowCount = 1;
            tlpFont_Etc.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpFont_Etc.Size = new Size(214, 27);
            tlpFont_Etc.TabIndex = 37;
            // 
            // numFontSize
            // 
            numFontSize.DecimalPlaces = 2;
            numFontSize.Dock = DockStyle.Fill;
            numFontSize.Location = new Point(31, 1);
            numFontSize.Margin = new System.Windows.Forms.Padding(0, 1, 3, 3);
            numFontSize.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            numFontSize.MinimumSize = new Size(0, 24);
            numFontSize.Name = "numFontSize";
            numFontSize.NullableValue = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // 
            // 
            numFontSize.RootElement.MinSize = new Size(0, 24);
            numFontSize.Size = new Size(180, 24);
            numFontSize.TabIndex = 1;
            numFontSize.TabStop = false;
            numFontSize.ThemeName = "VisualStudio2012Dark";
            numFontSize.Value = new decimal(new int[] { 4, 0, 0, 0 });
            numFontSize.ValueChanged += numFontSize_ValueChanged;
            // 
            // pictureBox1
            // 
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new Point(3, 0);
            pictureBox1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(28, 27);
            pictureBox1.TabIndex = 9;
            pictureBox1.TabStop = false;
            // 
            // splitPanel2
            // 
            splitPanel2.Controls.Add(splitNews);
            splitPanel2.Location = new Point(223, 0);
            splitPanel2.Name = "splitPanel2";
            // 
            // 
            // 
            splitPanel2.RootElement.MinSize = new Size(0, 0);
            splitPanel2.Size = new Size(705, 489);
            splitPanel2.SizeInfo.AutoSizeScale = new SizeF(0.2621621F, 0F);
            splitPanel2.SizeInfo.SplitterCorrection = new Size(242, 0);
            splitPanel2.TabIndex = 1;
            splitPanel2.TabStop = false;
            splitPanel2.Text = "splitPanel2";
            splitPanel2.ThemeName = "VisualStudio2012Dark";
            // 
            // ctlDataFeedNews
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(splitMain);
            Name = "ctlDataFeedNews";
            Size = new Size(928, 489);
            ((ISupportInitialize)(trvFilter)).EndInit();
            ((ISupportInitialize)(splitNews)).EndInit();
            splitNews.ResumeLayout(false);
            ((ISupportInitialize)(splitPanel3)).EndInit();
            splitPanel3.ResumeLayout(false);
            ((ISupportInitialize)(lstTitles)).EndInit();
            ((ISupportInitialize)(splitPanel4)).EndInit();
            splitPanel4.ResumeLayout(false);
            ((ISupportInitialize)(txtNews)).EndInit();
            ((ISupportInitialize)(splitMain)).EndInit();
            splitMain.ResumeLayout(false);
            ((ISupportInitialize)(splitPanel1)).EndInit();
            splitPanel1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tlpFont_Etc.ResumeLayout(false);
            tlpFont_Etc.PerformLayout();
            ((ISupportInitialize)(numFontSize)).EndInit();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ((ISupportInitialize)(splitPanel2)).EndInit();
            splitPanel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        private IContainer components;
        private VisualStudio2012DarkTheme visualStudio2012DarkTheme1;
        private LayoutControlItem layoutControlItem1;
        private RadTreeView trvFilter;
        private RadSplitContainer splitNews;
        private SplitPanel splitPanel3;
        private SplitPanel splitPanel4;
        private RadSplitContainer splitMain;
        private SplitPanel splitPanel1;
        private SplitPanel splitPanel2;
        private RadListView lstTitles;
        private RadTextBoxControl txtNews;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tlpFont_Etc;
        private RadSpinEditor numFontSize;
        private PictureBox pictureBox1;

        #endregion

    }
}
