/*
 * Shows custodial data folders as a checkable tree and exports the files under the checked
 * folders, within a date range, as one zip saved to a folder the user picks. LoadStructure builds
 * the tree from the current DirectoryData. It then turns each entry of _filenodeList into a
 * CustodialDataPathWithLevel row and removes that file node, so only folders stay visible. On
 * Export, checked folder names are matched against those rows, and the matching paths are
 * XML-serialized and sent to the service asynchronously. The completion handler writes the
 * returned zip to disk, and StartLoading toggles the busy state on the UI thread.
 */
using CutomUI;
using Ionic.Zip;
using M4.Forms.Data_input_forms;
using M4.FormulasService;
using M4.Trading.Forms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers;

public class CustodialDataDownloadDialog : RadForm
{
    private Font DirectoryFont;

    private CustodialDataDownload _custodialData;

    private CustodialDataDownload _archivedData;

    private List<MainAndArchivedPath> _mainAndArchivedPathes;

    private List<FileType> _fileTypes;

    /// <summary>
    /// Pairs of (date, file node) filled from outside; LoadStructure reads them, so they must be
    /// set before it runs.
    /// </summary>
    public List<(DateTime, ExxNode)> _filenodeList { get; set; } = new List<(DateTime, ExxNode)>();

    private DateTime initialDate;

    private DateTime finalDate;

    /// <summary>
    /// The caller's list is kept by reference, so the rows that LoadStructure appends are visible
    /// to the caller as well.
    /// </summary>
    private List<CustodialDataPathWithLevel> _custodialDataPathesWithLevels;

    private string _folderPath;

    /// <summary>
    /// Kept in step with expand and collapse events by TrvStructure_NodeExpandedChanged; each node
    /// is stored at most once.
    /// </summary>
    private readonly List<RadTreeNode> _expandedNodes = new List<RadTreeNode>();

    private readonly List<RadTreeNode> _checkedNodes = new List<RadTreeNode>();

    /// <summary>
    /// Collects every folder node that DirectoryToNodes creates; cleared on each rebuild.
    /// </summary>
    private readonly List<ExxNode> directoryNodes = new List<ExxNode>();

    private List<string> _dateFormats = new List<string>();

    private Service _service = new Service();

    private IContainer components;

    internal RadLabel radLabel1;

    internal SearchTextBox txtInitialDate;

    internal RadLabel radLabel2;

    internal SearchTextBox txtFinalDate;

    private CorrectTreeView trvStructure;

    private RadButton btnExport;

    private ImageList imageList1;

    private RadWaitingBar radWaitingBar1;

    private SegmentedRingWaitingBarIndicatorElement segmentedRingWaitingBarIndicatorElement2;

    public event Action DeletePage;

    public CustodialDataDownloadDialog(CustodialDataDownload CustodialData, CustodialDataDownload ArchivedData, List<MainAndArchivedPath> MainAndArchivedPathes, List<string> DateFormats, List<FileType> FileTypes, List<CustodialDataPathWithLevel> CustodialDataPathesWithLevels)
    {
        InitializeComponent();
        _custodialDataPathesWithLevels = CustodialDataPathesWithLevels;
        _service.Timeout = -1;
        // The export call only starts the request; its zip bytes arrive later in this handler.
        _service.GetZipFileCompleted += _service_GetZipFileCompleted;
        txtInitialDate.searchButton.Image = M4.Properties.Resources._4_Calendar;
        txtFinalDate.searchButton.Image = M4.Properties.Resources._4_Calendar;
        // Default range runs from a fixed early date to today.
        txtInitialDate.Text = new DateTime(1950, 1, 1).ToShortDateString();
        txtFinalDate.Text = DateTime.Now.ToShortDateString();
        ((RadControl)trvStructure).ImageList = new ImageList
        {
            ColorDepth = ColorDepth.Depth32Bit
        };
        ((RadControl)trvStructure).ImageList.Images.Add(IconHelper.GetFolderIcon(IconHelper.IconSize.Small, IconHelper.FolderType.Closed, "C:\\Windows"));
        trvStructure.NodeExpandedChanged += TrvStructure_NodeExpandedChanged;
        if (DirectoryFont == null)
        {
            // Bold copy of the tree font, used for every folder node built later.
            DirectoryFont = new Font(trvStructure.Font, FontStyle.Bold);
        }

        _custodialData = CustodialData;
        _archivedData = ArchivedData;
        _mainAndArchivedPathes = MainAndArchivedPathes;
        _dateFormats = DateFormats;
        _fileTypes = FileTypes;
        txtInitialDate.Search += TxtInitialDate_Search;
        txtFinalDate.Search += TxtFinalDate_Search;
        // Checking a folder leaves its children unchecked; export resolves each checked node on
        // its own, by its level.
        trvStructure.AutoCheckChildNodes = false;
        btnExport.Click += BtnExport_Click;
    }

    /// <summary>
    /// Reads e.Result as a zip archive from memory and saves it in _folderPath under a timestamped
    /// name. Any exception from reading or saving is logged.
    /// </summary>
    private void _service_GetZipFileCompleted(object sender, GetZipFileCompletedEventArgs e)
    {
        try
        {
            byte[] result = e.Result;
            ZipFile.Read(new MemoryStream(result)
            {
                Position = 0L
            }).Save(Path.Combine(_folderPath, "ExportCustodialData_" + DateTime.Now.ToString("MMddyyyyyHHmmss") + ".zip"));
        }
        catch (Exception exc)
        {
            frmMain.GInstance.WriteOutput(exc);
        }

        // Placed after the try/catch so the controls come back even when saving fails.
        StartLoading(startEnd: false);
    }

    /// <summary>
    /// True shows and spins the waiting bar and disables input; false reverses this. Called off the
    /// UI thread, it re-invokes itself there and ignores any exception from that invoke.
    /// </summary>
    private void StartLoading(bool startEnd)
    {
        if (this.InvokeRequired)
        {
            try
            {
                this.Invoke(new Action<bool>(StartLoading), startEnd);
            }
            catch (Exception)
            {
            }
        }
        else
        {
            if (startEnd)
            {
                radWaitingBar1.StartWaiting();
                radWaitingBar1.Visible = true;
            }
            else
            {
                radWaitingBar1.StopWaiting();
                radWaitingBar1.Visible = false;
            }

            // The export button, the tree and both date boxes follow the flag together, so no new
            // request or selection change can start while one is running.
            btnExport.Enabled = !startEnd;
            trvStructure.Enabled = !startEnd;
            txtInitialDate.Enabled = !startEnd;
            txtFinalDate.Enabled = !startEnd;
        }
    }

    private void BtnExport_Click(object sender, EventArgs e)
    {
        if (trvStructure.CheckedNodes.Count == 0)
        {
            RadMessageBox.Show("You should select minimum 1 folder before export", "Error dialog", MessageBoxButtons.OK, RadMessageIcon.Error);
            return;
        }

        // If either date fails to parse, the click ends with no message; the parsed values go into
        // the fields the filters below read.
        if (!DateTime.TryParse(txtInitialDate.Text, out initialDate) || !DateTime.TryParse(txtFinalDate.Text, out finalDate))
        {
            return;
        }

        using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                // Read later by the completion handler, so it has to be set before the async call.
                _folderPath = folderBrowserDialog.SelectedPath;
            }
            else
            {
                return;
            }
        }

        StartLoading(startEnd: true);
        btnExport.Enabled = false;
        List<string> list = new List<string>();
        // The "Current custodial data" node matches Level1, a node with children matches Level2,
        // and a leaf folder matches Level3. Dates are inclusive at both ends: a checked leaf "X"
        // adds every row with Level3 "X" dated in range. Paths are not deduplicated, so a folder
        // checked together with its parent is added twice.
        foreach (RadTreeNode checkedNode in trvStructure.CheckedNodes)
        {
            if (checkedNode.Text == "Current custodial data")
            {
                list.AddRange(_custodialDataPathesWithLevels.Where((CustodialDataPathWithLevel x) => x.Level1 == checkedNode.Text && x.Date >= initialDate && x.Date <= finalDate).Select((CustodialDataPathWithLevel x) => x.Path));
            }
            else if (checkedNode.Nodes.Count > 0)
            {
                list.AddRange(_custodialDataPathesWithLevels.Where((CustodialDataPathWithLevel x) => x.Level2 == checkedNode.Text && x.Date >= initialDate && x.Date <= finalDate).Select((CustodialDataPathWithLevel x) => x.Path));
            }
            else
            {
                list.AddRange(_custodialDataPathesWithLevels.Where((CustodialDataPathWithLevel x) => x.Level3 == checkedNode.Text && x.Date >= initialDate && x.Date <= finalDate).Select((CustodialDataPathWithLevel x) => x.Path));
            }
        }

        using MemoryStream memoryStream = new MemoryStream();
        try
        {
            // Serialization errors are ignored, and whatever is in the stream is still sent.
            new XmlSerializer(typeof(List<string>)).Serialize(memoryStream, list);
        }
        catch (Exception)
        {
        }

        // Rewind after writing so the whole XML document is copied into the array.
        memoryStream.Position = 0L;
        byte[] array = new byte[memoryStream.Length];
        memoryStream.Read(array, 0, (int)memoryStream.Length);
        // Returns at once; the busy state stays on until the completion handler runs.
        _service.GetZipFileAsync(array);
    }

    /// <summary>
    /// Adds a node to _expandedNodes on expand and drops it on collapse. Expanding a node also
    /// expands its parent if that parent is collapsed.
    /// </summary>
    private void TrvStructure_NodeExpandedChanged(object sender, RadTreeViewEventArgs e)
    {
        if (e.Node.Expanded)
        {
            if (!_expandedNodes.Contains(e.Node))
            {
                _expandedNodes.Add(e.Node);
            }

            if (e.Node.Parent != null && !e.Node.Parent.Expanded)
            {
                e.Node.Parent.Expand();
            }
        }
        else if (_expandedNodes.Contains(e.Node))
        {
            _expandedNodes.Remove(e.Node);
        }
    }

    /// <summary>
    /// Presets the calendar to the box text when it parses and writes the picked day back in short
    /// date form. A cancelled dialog changes nothing; the calendar's fixed sentinel day counts as
    /// no pick and shows an error.
    /// </summary>
    private void TxtFinalDate_Search(object sender, SearchTextBox.SearchBoxEventArgs e)
    {
        using frmCalendar frmCalendar = new frmCalendar();
        if (DateTime.TryParse(txtFinalDate.Text, out DateTime selectDay))
        {
            frmCalendar.SelectDay = selectDay;
        }
        if (!DialogExtensions.IsOk(frmCalendar.ShowDialog()))
        {
            return;
        }

        if (frmCalendar.SelectDay != new DateTime(1900, 1, 1))
        {
            txtFinalDate.Text = frmCalendar.SelectDay.Date.ToShortDateString();
        }
        else
        {
            RadMessageBox.Show("You should choose day of the calendar", "Account", MessageBoxButtons.OK, RadMessageIcon.Error);
        }
    }

    /// <summary>
    /// Same flow as TxtFinalDate_Search, for the initial date box.
    /// </summary>
    private void TxtInitialDate_Search(object sender, SearchTextBox.SearchBoxEventArgs e)
    {
        using frmCalendar frmCalendar = new frmCalendar();
        if (DateTime.TryParse(txtInitialDate.Text, out DateTime selectDay))
        {
            frmCalendar.SelectDay = selectDay;
        }
        if (!DialogExtensions.IsOk(frmCalendar.ShowDialog()))
        {
            return;
        }

        if (frmCalendar.SelectDay != new DateTime(1900, 1, 1))
        {
            txtInitialDate.Text = frmCalendar.SelectDay.Date.ToShortDateString();
        }
        else
        {
            RadMessageBox.Show("You should choose day of the calendar", "Account", MessageBoxButtons.OK, RadMessageIcon.Error);
        }
    }

    /// <summary>
    /// Rebuilds the tree from scratch between BeginUpdate and EndUpdate, clearing the nodes and the
    /// tracking lists first. A build error is logged, and EndUpdate and StartLoading(false) still
    /// run.
    /// </summary>
    public void LoadStructure(object state)
    {
        StartLoading(startEnd: true);
        trvStructure.BeginUpdate();
        trvStructure.Nodes.Clear();
        trvStructure.ShowNodeToolTips = true;
        directoryNodes.Clear();
        _expandedNodes.Clear();
        _checkedNodes.Clear();
        try
        {
            ExxNode exxNode = new ExxNode("My Custodial Feeds", InstrumentPanelEntityType.Custom)
            {
                Font = DirectoryFont,
                CheckType = CheckType.None,
                Image = M4.Properties.Resources.LiveData_DefaultLists,
                Tag = "custom"
            };
            // Row height is the root image height plus 6, so a 16-pixel image gives 22.
            exxNode.ItemHeight = exxNode.Image.Height + 6;
            ExxNode currentDataNode = new ExxNode("Current custodial data", InstrumentPanelEntityType.Directory)
            {
                Font = DirectoryFont,
                ImageIndex = 0,
                Tag = "d",
                CheckType = CheckType.CheckBox
            };
            // Added to Childs, the list ShowNodes and DirectoryToNodes walk, and to Nodes, the
            // tree's own collection.
            exxNode.Childs.Add(currentDataNode);
            exxNode.Nodes.Add(currentDataNode);
            // With no show names the folder stays empty and DeletePage is raised for any
            // subscriber.
            if (_custodialData != null && _custodialData.ShowNames.Count > 0)
            {
                DirectoryToNodes(_custodialData.Data, currentDataNode.Childs, currentDataNode.Nodes);
            }
            else
            {
                this.DeletePage?.Invoke();
            }

            trvStructure.Nodes.Add(exxNode);
            ShowNodes(exxNode);
            // Each file node must sit exactly three ExtendedParent levels below its top folder,
            // whose texts become Level3, Level2 and Level1. Name keeps the text before the first
            // "(", untrimmed: "f.txt (3)" gives "f.txt ".
            foreach (var fileEntry in _filenodeList)
            {
                _custodialDataPathesWithLevels.Add(new CustodialDataPathWithLevel
                {
                    Date = fileEntry.Item1,
                    Path = GetCheckedFilePath(fileEntry.Item2),
                    Name = fileEntry.Item2.Text.Split('(')[0],
                    Level3 = fileEntry.Item2.ExtendedParent.Text,
                    Level2 = fileEntry.Item2.ExtendedParent.ExtendedParent.Text,
                    Level1 = fileEntry.Item2.ExtendedParent.ExtendedParent.ExtendedParent.Text
                });
                // After its row is built, the file node leaves both Childs and Nodes, so the tree
                // shows folders only.
                fileEntry.Item2.ExtendedParent.Childs.Remove(fileEntry.Item2);
                fileEntry.Item2.ExtendedParent.Nodes.Remove(fileEntry.Item2);
            }
        }
        catch (Exception exc)
        {
            frmMain.GInstance.WriteOutput(exc);
        }

        try
        {
            // EndUpdate goes through Invoke and pairs with the BeginUpdate above, even when the
            // build threw.
            trvStructure.Invoke((Action)delegate
            {
                trvStructure.EndUpdate();
            });
            StartLoading(startEnd: false);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Depth-first: processes the node, then each child in Childs, so a parent is always handled
    /// before its subtree.
    /// </summary>
    private void ShowNodes(ExxNode node)
    {
        node.ShowNodes();
        foreach (ExxNode child in node.Childs)
        {
            ShowNodes(child);
        }
    }

    /// <summary>
    /// Recursively mirrors DirectoryData as checkable bold folder nodes, filling each node with its
    /// own children before attaching it. A directory with a Custodian goes under one node per
    /// custodian name, created on first use; others go straight into nodes. radTreeNodes is only
    /// passed down the recursion. A null directory or list returns without doing anything.
    /// </summary>
    private void DirectoryToNodes(DirectoryData directory, ExxNodeList nodes, RadTreeNodeCollection radTreeNodes)
    {
        if (directory == null || nodes == null)
        {
            return;
        }

        if (directory.ChildDirectories != null && directory.ChildDirectories.Count > 0)
        {
            using List<DirectoryData>.Enumerator enumerator = directory.ChildDirectories.GetEnumerator();
            while (enumerator.MoveNext())
            {
                DirectoryData childDirectory = enumerator.Current;
                ExxNode exxNode = new ExxNode(childDirectory.ShowName, InstrumentPanelEntityType.Directory)
                {
                    Font = DirectoryFont,
                    ImageIndex = 0,
                    Tag = "d",
                    CheckType = CheckType.CheckBox,
                    TextHelp = childDirectory.Custodian
                };
                directoryNodes.Add(exxNode);
                DirectoryToNodes(childDirectory, exxNode.Childs, exxNode.Nodes);
                if (!string.IsNullOrEmpty(childDirectory.Custodian))
                {
                    // Matched by text, so two directories with Custodian "A" share one "A" node.
                    ExxNode custodianNode = nodes.FirstOrDefault((ExxNode x) => x.Text == childDirectory.Custodian);
                    if (custodianNode != null)
                    {
                        custodianNode.Childs.Add(exxNode);
                    }
                    else
                    {
                        ExxNode newCustodianNode = new ExxNode(childDirectory.Custodian, InstrumentPanelEntityType.Directory)
                        {
                            Font = DirectoryFont,
                            ImageIndex = 0,
                            Tag = "d",
                            CheckType = CheckType.CheckBox
                        };
                        nodes.Add(newCustodianNode);
                        newCustodianNode.Childs.Add(exxNode);
                    }
                }
                else
                {
                    nodes.Add(exxNode);
                }
            }
        }
    }

    /// <summary>
    /// Takes the mapping whose ST_Show_Name equals the parent folder's text. It uses Main when the
    /// node three levels up is "Current custodial data", and Archived otherwise. Then it appends a
    /// backslash and the node text cut at the first "(" and right-trimmed. Main "R" with node
    /// "f.txt (3)" gives "R\f.txt".
    /// </summary>
    public string GetCheckedFilePath(ExxNode node)
    {
        if (node.ExtendedParent.ExtendedParent.ExtendedParent.Text == "Current custodial data")
        {
            return _mainAndArchivedPathes.FirstOrDefault((MainAndArchivedPath x) => x.ST_Show_Name == node.ExtendedParent.Text).Main + "\\" + node.Text.Split('(')[0].TrimEnd();
        }

        return _mainAndArchivedPathes.FirstOrDefault((MainAndArchivedPath x) => x.ST_Show_Name == node.ExtendedParent.Text).Archived + "\\" + node.Text.Split('(')[0].TrimEnd();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Places the date boxes, the export button and a hidden waiting bar along the top and docks
    /// the checkbox tree at the bottom.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(M4.M4Components.Portfolio_Panel.Helpers.CustodialDataDownloadDialog));
        this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
        this.txtInitialDate = new M4.Trading.Forms.SearchTextBox();
        this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
        this.txtFinalDate = new M4.Trading.Forms.SearchTextBox();
        this.trvStructure = new CutomUI.CorrectTreeView();
        this.btnExport = new Telerik.WinControls.UI.RadButton();
        this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
        this.segmentedRingWaitingBarIndicatorElement2 = new Telerik.WinControls.UI.SegmentedRingWaitingBarIndicatorElement();
        ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtInitialDate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtFinalDate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.trvStructure)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnExport)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // radLabel1
        // 
        this.radLabel1.Location = new System.Drawing.Point(0, 12);
        this.radLabel1.Name = "radLabel1";
        this.radLabel1.Size = new System.Drawing.Size(30, 32);
        this.radLabel1.TabIndex = 22;
        this.radLabel1.Text = "<html><p>Initial</p><p>Date</p></html>";
        this.radLabel1.ThemeName = "VisualStudio2012Dark";
        // 
        // txtInitialDate
        // 
        this.txtInitialDate.Location = new System.Drawing.Point(36, 20);
        this.txtInitialDate.Name = "txtInitialDate";
        this.txtInitialDate.Size = new System.Drawing.Size(80, 24);
        this.txtInitialDate.TabIndex = 23;
        this.txtInitialDate.ThemeName = "VisualStudio2012Dark";
        // 
        // radLabel2
        // 
        this.radLabel2.Location = new System.Drawing.Point(122, 12);
        this.radLabel2.Name = "radLabel2";
        this.radLabel2.Size = new System.Drawing.Size(26, 32);
        this.radLabel2.TabIndex = 24;
        this.radLabel2.Text = "<html><p>Final</p><p>Date</p></html>";
        this.radLabel2.ThemeName = "VisualStudio2012Dark";
        // 
        // txtFinalDate
        // 
        this.txtFinalDate.Location = new System.Drawing.Point(154, 20);
        this.txtFinalDate.Name = "txtFinalDate";
        this.txtFinalDate.Size = new System.Drawing.Size(80, 24);
        this.txtFinalDate.TabIndex = 25;
        this.txtFinalDate.ThemeName = "VisualStudio2012Dark";
        // 
        // trvStructure
        // 
        this.trvStructure.AllowArbitraryItemHeight = true;
        this.trvStructure.CheckBoxes = true;
        this.trvStructure.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.trvStructure.EnableAnalytics = false;
        this.trvStructure.ItemHeight = 19;
        this.trvStructure.Location = new System.Drawing.Point(0, 64);
        this.trvStructure.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.trvStructure.Name = "trvStructure";
        // 
        // 
        // 
        this.trvStructure.RootElement.MinSize = new System.Drawing.Size(0, 0);
        this.trvStructure.ShowNodeToolTips = true;
        this.trvStructure.Size = new System.Drawing.Size(485, 315);
        this.trvStructure.SpacingBetweenNodes = -1;
        this.trvStructure.TabIndex = 26;
        // 
        // btnExport
        // 
        this.btnExport.Location = new System.Drawing.Point(428, 17);
        this.btnExport.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
        this.btnExport.Name = "btnExport";
        this.btnExport.Size = new System.Drawing.Size(57, 27);
        this.btnExport.TabIndex = 27;
        this.btnExport.Text = "Export";
        this.btnExport.ThemeName = "VisualStudio2012Dark";
        // 
        // imageList1
        // 
        this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
        this.imageList1.TransparentColor = System.Drawing.Color.Black;
        this.imageList1.Images.SetKeyName(0, "add_all_icon_market_lists.png");
        // 
        // radWaitingBar1
        // 
        this.radWaitingBar1.BackColor = System.Drawing.Color.Transparent;
        this.radWaitingBar1.Location = new System.Drawing.Point(302, 12);
        this.radWaitingBar1.Name = "radWaitingBar1";
        this.radWaitingBar1.Size = new System.Drawing.Size(48, 49);
        this.radWaitingBar1.TabIndex = 28;
        this.radWaitingBar1.Text = "radWaitingBar1";
        this.radWaitingBar1.Visible = false;
        this.radWaitingBar1.WaitingIndicators.Add(this.segmentedRingWaitingBarIndicatorElement2);
        this.radWaitingBar1.WaitingSpeed = 20;
        this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.SegmentedRing;
        // 
        // segmentedRingWaitingBarIndicatorElement2
        // 
        this.segmentedRingWaitingBarIndicatorElement2.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
        this.segmentedRingWaitingBarIndicatorElement2.Name = "segmentedRingWaitingBarIndicatorElement2";
        this.segmentedRingWaitingBarIndicatorElement2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
        this.segmentedRingWaitingBarIndicatorElement2.UseCompatibleTextRendering = false;
        // 
        // CustodialDataDownloadDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(485, 379);
        this.Controls.Add(this.radWaitingBar1);
        this.Controls.Add(this.btnExport);
        this.Controls.Add(this.trvStructure);
        this.Controls.Add(this.radLabel1);
        this.Controls.Add(this.txtInitialDate);
        this.Controls.Add(this.radLabel2);
        this.Controls.Add(this.txtFinalDate);
        this.Name = "CustodialDataDownloadDialog";
        // 
        // 
        // 
        this.RootElement.ApplyShapeToControl = true;
        this.Text = "CustodialDataDownloadDialog";
        this.ThemeName = "VisualStudio2012Dark";
        ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtInitialDate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtFinalDate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.trvStructure)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.btnExport)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
