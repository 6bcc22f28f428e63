/*
 * Handlers on the main form that apply add, delete and rename edits to two in-memory trees of
 * portfolio directories, keep the chart-line default selections in a binary file under the user's
 * documents folder, and run the main menu commands. Both tree handlers first walk an index path
 * from the root to find the target node, then change it and raise their own change event so other
 * listeners can follow. The first tree is written to storage after each change that reaches a save
 * call; the second changes only in memory. Chart opening and Excel import move themselves onto the
 * UI thread with Invoke before they build a chart control and dock it through CreateChart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using CommonObjects;
using System.IO;
using System.Linq;
using System.Web;
using M4.Forms;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using Telerik.WinControls.NativeControls.SplitPanel;

namespace M4
{
    public partial class frmMain : RadForm
    {
        #region Custom Portfolios

        /// <summary>
        /// Applies one edit to the CustomSymbolPortfolios tree and then raises
        /// CustomSymbolPortfoliosChanged with the same arguments. Because the method is async void,
        /// the caller gets control back at the first await, so the event fires only after
        /// SaveCustomPortfoliosDirectory has finished. portfolioObject carries the payload, and its
        /// runtime type decides which branch can use it: a Portfolio or PortfolioCategory for Add,
        /// a PortfolioSymbol for symbol Add and Edit, and a string for new names.
        /// </summary>
        public async void OnCustomSymbolPortfoliosChanged(Object portfolioObject, Operations operation, List<Tuple<int, InstrumentPanelEntityType>> path, InstrumentPanelEntityType type)
        {

            // Each cast gives null unless the payload has that exact kind, so at most one of these
            // four locals is non-null; the branches below test the one they need.
            Portfolio portfolio = portfolioObject as Portfolio;
            PortfolioCategory portfolioCategory = portfolioObject as PortfolioCategory;
            PortfolioSymbol portfolioSymbol = portfolioObject as PortfolioSymbol;
            string name = portfolioObject as string;

            PortfoliosDirectory currentDirectory = CustomSymbolPortfolios;

            // parentDirectory trails currentDirectory by one step so that a directory Delete can
            // remove the node the path ends on from its owner. With an empty path both point at
            // the root.
            PortfoliosDirectory parentDirectory = CustomSymbolPortfolios;
            Portfolio currentPortfolio = null;
            PortfolioCategory currentCategory = null;
            PortfolioSymbol currentSymbol = null;
            // Each tuple is (index into the current level's list, kind of node). For example, the
            // path [(2, Directory|Custom), (0, Portfolio|Custom), (1, Category|Custom)] selects
            // root.ChildDirectories[2], then that directory's Portfolios[0], then that portfolio's
            // Categories[1]. An index out of range throws here before any change is made.
            for (int i = 0; i < path.Count; i++)
            {
                var p = path[i];
                // Kinds not listed here, such as a Portfolio without the Custom flag, match no
                // case and are passed over without moving.
                switch (p.Item2)
                {
                    case InstrumentPanelEntityType.Directory:
                    case InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.Custom:
                        parentDirectory = currentDirectory;
                        currentDirectory = currentDirectory.ChildDirectories[p.Item1];
                        break;
                    case InstrumentPanelEntityType.Portfolio | InstrumentPanelEntityType.Custom:
                        currentPortfolio = currentDirectory.Portfolios[p.Item1];
                        break;
                    case InstrumentPanelEntityType.Category | InstrumentPanelEntityType.Custom:
                        // A category step that comes before any portfolio step has nothing to
                        // index into and is skipped; the symbol case below uses the same rule for
                        // a missing category.
                        if (currentPortfolio == null)
                            continue;
                        currentCategory = currentPortfolio.Categories[p.Item1];
                        break;
                    case InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Custom:
                        if (currentCategory == null) continue;
                        currentSymbol = currentCategory.Symbols[p.Item1];
                        break;
                }
            }

            // type names the kind of node being edited, which can differ from the last step of the
            // path. Adding a portfolio, for example, uses a path that ends at the directory that
            // will receive it.
            switch (type)
            {
                case InstrumentPanelEntityType.Directory:
                case InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.Custom:
                    // Every directory operation needs a name string, including Delete, which does
                    // not read it. Any other payload makes the whole directory branch do nothing.
                    if (name == null) break;
                    switch (operation)
                    {
                        case Operations.Add:
                            if (currentDirectory.ChildDirectories == null)
                                currentDirectory.ChildDirectories = new List<PortfoliosDirectory>();
                            // The new directory starts with empty child and portfolio lists so
                            // later walks and Adds can index into them without null checks.
                            currentDirectory.ChildDirectories.Add(new PortfoliosDirectory { Name = name, ChildDirectories = new List<PortfoliosDirectory>(), Portfolios = new List<Portfolio>() });

                            await SaveCustomPortfoliosDirectory();

                            break;
                        case Operations.Delete:
                            // The path ends at the directory being deleted, so it is removed from
                            // the directory one level up. With an empty path the root is removed
                            // from its own children list; List.Remove finds nothing and the tree
                            // stays as it was.
                            parentDirectory.ChildDirectories.Remove(currentDirectory);

                            await SaveCustomPortfoliosDirectory();

                            break;
                        case Operations.Edit:
                            currentDirectory.Name = name;

                            await SaveCustomPortfoliosDirectory();

                            break;
                    }
                    break;
                case InstrumentPanelEntityType.Portfolio | InstrumentPanelEntityType.Custom:

                    switch (operation)
                    {
                        case Operations.Add:
                            if (currentDirectory.Portfolios == null)
                                currentDirectory.Portfolios = new List<Portfolio>();
                            currentDirectory.Portfolios.Add(portfolio);

                            await SaveCustomPortfoliosDirectory();

                            break;
                        case Operations.Delete:
                            // The last index in the path is taken as the position of the portfolio
                            // in the directory reached by the walk, so the path must end with that
                            // portfolio's step. Given the path [(0, Directory|Custom), (3,
                            // Portfolio|Custom)], this removes Portfolios[3] of the first child
                            // directory.
                            currentDirectory.Portfolios.RemoveAt(path.Last().Item1);

                            await SaveCustomPortfoliosDirectory();

                            break;
                        case Operations.Edit:
                            // A rename goes ahead only when the path reached a portfolio and the
                            // payload is a string. The save below runs in either case.
                            if (currentPortfolio != null && name != null)
                            {
                                currentPortfolio.Name = name;
                            }

                            await SaveCustomPortfoliosDirectory();

                            break;
                    }
                    break;
                case InstrumentPanelEntityType.Category | InstrumentPanelEntityType.Custom:
                    switch (operation)
                    {
                        case Operations.Add:
                            // A category is added to the portfolio the path reached, so the path
                            // ends at that portfolio.
                            if (currentPortfolio != null && portfolioCategory != null)
                            {
                                currentPortfolio.Categories.Add(portfolioCategory);
                            }

                            await SaveCustomPortfoliosDirectory();

                            break;
                        case Operations.Delete:
                            if (currentPortfolio != null)
                            {
                                // As with portfolio Delete, the last index in the path is the
                                // position of the category within the portfolio reached by the
                                // walk.
                                currentPortfolio.Categories.RemoveAt(path.Last().Item1);
                            }

                            await SaveCustomPortfoliosDirectory();

                            break;
                        case Operations.Edit:
                            if (currentCategory != null && name != null)
                            {
                                currentCategory.Name = name;
                            }

                            await SaveCustomPortfoliosDirectory();

                            break;
                    }
                    break;
                case InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Custom:

                    switch (operation)
                    {
                        case Operations.Add:
                            if (portfolioSymbol != null && currentCategory != null)
                            {
                                // A symbol whose Name already appears in the category is dropped,
                                // and the method returns at once, so the change event below is not
                                // raised for it. For example, adding a second symbol named like
                                // one already listed leaves the list and listeners as they were.
                                if (currentCategory.Symbols.Exists(s => s.Name == portfolioSymbol.Name))
                                    return;
                                currentCategory.Symbols.Add(portfolioSymbol);
                            }
                            break;
                        case Operations.Delete:
                            if (currentCategory != null)
                            {
                                currentCategory.Symbols.RemoveAt(path.Last().Item1);
                            }

                            await SaveCustomPortfoliosDirectory();

                            break;
                        case Operations.Edit:
                            if (portfolioSymbol != null && currentSymbol != null)
                            {
                                // CopyParams updates the existing symbol object in its place
                                // rather than swapping the list entry, so any references other
                                // code holds to that object stay valid.
                                currentSymbol.CopyParams(portfolioSymbol);
                            }

                            await SaveCustomPortfoliosDirectory();

                            break;
                    }
                    break;
            }
            // Listeners get the same payload, path and type that came in, so they can replay the
            // edit on their own copy of the tree.
            if (CustomSymbolPortfoliosChanged != null)
                CustomSymbolPortfoliosChanged(portfolioObject,operation,path,type);
        }

        /// <summary>
        /// Applies the same edits as the handler above to the CustomPortfolios tree, using the same
        /// path walk and the same payload rules. It neither saves nor awaits, so it runs
        /// synchronously and raises CustomPortfoliosChanged before it returns.
        /// </summary>
        public void OnCustomPortfoliosChanged(Object portfolioObject, Operations operation,
            List<Tuple<int, InstrumentPanelEntityType>> path, InstrumentPanelEntityType type)
        {
            Portfolio portfolio = portfolioObject as Portfolio;
            PortfolioCategory portfolioCategory = portfolioObject as PortfolioCategory;
            PortfolioSymbol portfolioSymbol = portfolioObject as PortfolioSymbol;
            string name = portfolioObject as string;

            PortfoliosDirectory currentDirectory = CustomPortfolios;

            PortfoliosDirectory parentDirectory = CustomPortfolios;
            Portfolio currentPortfolio = null;
            PortfolioCategory currentCategory = null;
            PortfolioSymbol currentSymbol = null;
            // The walk follows the same rules as before: directory steps move down and track the
            // parent, while category and symbol steps are skipped when their owning node was not
            // reached first.
            for (int i = 0; i < path.Count; i++)
            {
                var p = path[i];
                switch (p.Item2)
                {
                    case InstrumentPanelEntityType.Directory:
                    case InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.Custom:
                        parentDirectory = currentDirectory;
                        currentDirectory = currentDirectory.ChildDirectories[p.Item1];
                        break;
                    case InstrumentPanelEntityType.Portfolio | InstrumentPanelEntityType.Custom:
                        currentPortfolio = currentDirectory.Portfolios[p.Item1];
                        break;
                    case InstrumentPanelEntityType.Category | InstrumentPanelEntityType.Custom:
                        if (currentPortfolio == null)
                            continue;
                        currentCategory = currentPortfolio.Categories[p.Item1];
                        break;
                    case InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Custom:
                        if (currentCategory == null) continue;
                        currentSymbol = currentCategory.Symbols[p.Item1];
                        break;
                }
            }

            switch (type)
            {
                case InstrumentPanelEntityType.Directory:
                case InstrumentPanelEntityType.Directory | InstrumentPanelEntityType.Custom:
                    // As in the other handler, directory operations do nothing unless the payload
                    // is a name string.
                    if (name == null) break;
                    switch (operation)
                    {
                        case Operations.Add:
                            if (currentDirectory.ChildDirectories == null)
                                currentDirectory.ChildDirectories = new List<PortfoliosDirectory>();
                            currentDirectory.ChildDirectories.Add(new PortfoliosDirectory { Name = name, ChildDirectories = new List<PortfoliosDirectory>(), Portfolios = new List<Portfolio>() });

                            break;
                        case Operations.Delete:
                            parentDirectory.ChildDirectories.Remove(currentDirectory);

                            break;
                        case Operations.Edit:
                            currentDirectory.Name = name;

                            break;
                    }
                    break;
                case InstrumentPanelEntityType.Portfolio | InstrumentPanelEntityType.Custom:

                    switch (operation)
                    {
                        case Operations.Add:
                            if (currentDirectory.Portfolios == null)
                                currentDirectory.Portfolios = new List<Portfolio>();
                            currentDirectory.Portfolios.Add(portfolio);

                            break;
                        case Operations.Delete:
                            // The last path index is the position of the portfolio to remove in
                            // the directory where the walk ended.
                            currentDirectory.Portfolios.RemoveAt(path.Last().Item1);

                            break;
                        case Operations.Edit:
                            if (currentPortfolio != null && name != null)
                            {
                                currentPortfolio.Name = name;
                            }

                            break;
                    }
                    break;
                case InstrumentPanelEntityType.Category | InstrumentPanelEntityType.Custom:
                    switch (operation)
                    {
                        case Operations.Add:
                            if (currentPortfolio != null && portfolioCategory != null)
                            {
                                currentPortfolio.Categories.Add(portfolioCategory);
                            }


                            break;
                        case Operations.Delete:
                            if (currentPortfolio != null)
                            {
                                currentPortfolio.Categories.RemoveAt(path.Last().Item1);
                            }


                            break;
                        case Operations.Edit:
                            if (currentCategory != null && name != null)
                            {
                                currentCategory.Name = name;
                            }


                            break;
                    }
                    break;
                case InstrumentPanelEntityType.Symbol | InstrumentPanelEntityType.Custom:

                    switch (operation)
                    {
                        case Operations.Add:
                            if (portfolioSymbol != null && currentCategory != null)
                            {
                                // A duplicate symbol name leaves the method early, so no change
                                // event is raised for it.
                                if (currentCategory.Symbols.Exists(s => s.Name == portfolioSymbol.Name))
                                    return;
                                currentCategory.Symbols.Add(portfolioSymbol);
                            }

                            break;
                        case Operations.Delete:
                            if (currentCategory != null)
                            {
                                currentCategory.Symbols.RemoveAt(path.Last().Item1);
                            }


                            break;
                        case Operations.Edit:
                            if (portfolioSymbol != null && currentSymbol != null)
                            {
                                currentSymbol.CopyParams(portfolioSymbol);
                            }


                            break;
                    }
                    break;
            }
            if (CustomPortfoliosChanged != null)
                CustomPortfoliosChanged(portfolioObject, operation,path,type);
        }
        #endregion


        /// <summary>
        /// Asks frmCreateLocalDataCharts for its symbols and starts a local-data chart load for
        /// each one. The returned tasks are not awaited, so the loads run on their own and this
        /// handler returns right away.
        /// </summary>
        private void mnuCreateLocalDataCharts_Click(object sender, EventArgs e)
        {
            var form = new frmCreateLocalDataCharts();

            foreach (var symbol in form.GetSymbols())
            {
                this.DataManager.LoadLocalChartAsync(new ChartCreateParams("No Feed (Local Data)"), symbol);
            }
        }

        private void mnuCustomLists_Click(object sender, EventArgs e)
        {
            new frmXMLGenerator().ShowDialog();
        }

        private void mnuLocalData_Click(object sender, EventArgs e)
        {
            ShowLocalDataDialog();
        }

        /// <summary>
        /// Opens frmLocalData modally, so the main form waits until that dialog closes.
        /// </summary>
        public void ShowLocalDataDialog()
        {
            var frm = new frmLocalData();
            frm.ShowDialog();
        }

        private void mnuPredefinedIndicators_Click(object sender, EventArgs e)
        {
            // Any exception from OpenURL is sent to the output log and does not reach the menu
            // system.
            try
            {
                OpenURL("http://www.chartsuite.example/ourcustomstudies.aspx", "Our Custom Indicators");
            }
            catch (Exception ex)
            {
                WriteOutput(ex);
            }
        }


        /// <summary>
        /// Writes the whole _chartLinesDefaultSelections dictionary to one binary file in the
        /// documents folder. FileMode.Create replaces any earlier file, and FileShare.None keeps
        /// other readers out while it is written.
        /// </summary>
        private void SaveChartLinesDefaultSelections()
        {

            // The folder is created first so that opening the FileStream does not fail on a first
            // run.
            Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);

            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var stream = new FileStream(Path.Combine(PathConstants.MyDocuments, _chartLinesDefaultSelectionsFolder),
                FileMode.Create, FileAccess.Write, FileShare.None))
            {
                formatter.Serialize(stream, _chartLinesDefaultSelections);
            }

        }

        /// <summary>
        /// Loads the saved selections into the existing dictionary. When no user file matches
        /// _chartLinesDefaultSelectionsFolder, which is used as the search pattern, the shipped
        /// defaults are loaded and saved straight away, so the next start finds a user file.
        /// </summary>
        private void LoadChartLinesDefaultSelections()
        {
            Utils.CreateDirectoryIfNotExist(PathConstants.MyDocuments);

            var chartLinesDefaultSelectionsFolder = Directory.GetFiles(PathConstants.MyDocuments,
                _chartLinesDefaultSelectionsFolder).FirstOrDefault();

            if (chartLinesDefaultSelectionsFolder == null)
            {
                LoadSelections(PathConstants.DefaultDrawingsChartTemplates);
                SaveChartLinesDefaultSelections();
            }
            else
            {
                LoadSelections(chartLinesDefaultSelectionsFolder);
            }
        }

        /// <summary>
        /// Merges a serialized Dictionary&lt;Type, object&gt; into _chartLinesDefaultSelections. A
        /// file that is missing, empty or of another type leaves the current values alone.
        /// </summary>
        private void LoadSelections(string fileName)
        {

            if (!File.Exists(fileName)) return;

            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var fileStream = FileManager.CreateReadStream(fileName))
            {
                try
                {
                    var loadedchartLinesDefaultSelections =
                        formatter.Deserialize(fileStream) as Dictionary<Type, object>;
                    if (loadedchartLinesDefaultSelections != null && loadedchartLinesDefaultSelections.Count > 0)
                    {
                        // Only types already present as keys are overwritten, so the file can
                        // change values but never add or remove entries. A type that is in the
                        // file but not in the dictionary is ignored.
                        foreach (var key in loadedchartLinesDefaultSelections.Keys)
                        {
                            if (_chartLinesDefaultSelections.ContainsKey(key))
                            {
                                _chartLinesDefaultSelections[key] = loadedchartLinesDefaultSelections[key];
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteOutput(ex);
                }
            }
        }

        /// <summary>
        /// Gives null when the type has no entry. Callers cannot tell that apart from an entry
        /// whose stored value is null.
        /// </summary>
        public object GetDefaultChartLineSelection(Type type)
        {
            if (!_chartLinesDefaultSelections.ContainsKey(type)) return null;
            return _chartLinesDefaultSelections[type];
        }

        /// <summary>
        /// The type check gives default(T) both when the key is missing and when the stored object
        /// is not a T. For a value type such as an int, that result is zero.
        /// </summary>
        public T GetDefaultChartLineSelection<T>()
        {
            var type = typeof(T);
            _chartLinesDefaultSelections.TryGetValue(type, out var selection);
            if (selection is T)
            {
                return (T)selection;
            }
            return default(T);
        }

        /// <summary>
        /// Stores a selection under its runtime type, then saves the whole dictionary and notifies
        /// listeners. The selection must not be null, since GetType is called on it. A type with no
        /// entry yet is ignored completely: nothing is stored, saved or raised.
        /// </summary>
        public void SaveDefaultChartLineSelection(object selection)
        {
            if (_chartLinesDefaultSelections.ContainsKey(selection.GetType()))
            {
                _chartLinesDefaultSelections[selection.GetType()] = selection;
                SaveChartLinesDefaultSelections();
                ChartLinesDefaultSelectionUpdated.Invoke(selection.GetType(), selection);
            }
        }

        /// <summary>
        /// Shows or hides a modal-style wait window from any thread. While it is shown the main
        /// form is disabled, so calls to show and hide must come in pairs.
        /// </summary>
        public void ShowWaitForm(bool show)
        {

          if (InvokeRequired)
            {
              try
              {

                  // Calls itself again on the UI thread. Invoke blocks the calling thread until
                  // that call has finished.
                  Invoke(new Action<bool>(ShowWaitForm), show);
              }
              catch (Exception e)
              {

              }
            }
            else
            {
                if (show)
                {
                    // Each show creates a new frmWaitOperation and replaces the field, so a hide
                    // closes only the most recent window.
                    _waitForm = new M4.Forms.frmWaitOperation();
                    _waitForm.TopMost = true;

                    Enabled = false;
                    // Passing this as the owner keeps the wait window above the main form while
                    // the form is disabled.
                    _waitForm.Show(this);
                                }
                else
                {
                    Enabled = true;
                    _waitForm.Close();
                }
            }
        }

        #region Main Menu

        private void mnuSymbolSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Process.Start with a URL hands it to the shell's default handler. Any failure,
                // for example no handler being registered, is logged.
                System.Diagnostics.Process.Start("http://www.feedvendor.example/data-feeds.html");
            }
            catch (Exception ex)
            {
                WriteOutput(ex);
            }
        }

        private void mnuVideoTutorials_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.chartsuite.example/platformtutorials.aspx");
            }
            catch (Exception ex)
            {
                WriteOutput(ex);
            }
        }



        /// <summary>
        /// Close raises the form's closing events first; Application.Exit then ends the message
        /// loop for any other open forms.
        /// </summary>
        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            Close();

            Application.Exit();
        }

        /// <summary>
        /// The print, image, save, export and pattern commands all do nothing when there is no
        /// active chart or its chart control has been disposed.
        /// </summary>
        private void mnuFilePrint_Click(object sender, EventArgs e)
        {
            if (ActiveChart == null || ActiveChart.StockChartX1.IsDisposed)
                return;
            ActiveChart.StockChartX1.PrintChart();
        }

        private void mnuFileSaveImage_Click(object sender, EventArgs e)
        {
            if (ActiveChart == null || ActiveChart.StockChartX1.IsDisposed)
                return;
            ActiveChart.SaveChartImage();
        }

        /// <summary>
        /// If the active docking window holds a RadDock as its first control and the user agrees,
        /// the loaded chart is docked inside that module. Otherwise dock stays null and the chart
        /// goes wherever CreateChart puts it.
        /// </summary>
        private void mnuFileLoadChart_Click(object sender, EventArgs e)
        {
            Telerik.WinControls.UI.Docking.RadDock dock = null;
            if (DockingManager.ActiveWindow != null && DockingManager.ActiveWindow.Controls.Count > 0 && DockingManager.ActiveWindow.Controls[0] is Telerik.WinControls.UI.Docking.RadDock &&
                RadMessageBox.Show("Add window to selected module - " + DockingManager.ActiveWindow.Text + " ?", "", MessageBoxButtons.YesNo,RadMessageIcon.Question) == DialogResult.Yes)
            {
                dock = DockingManager.ActiveWindow.Controls[0] as Telerik.WinControls.UI.Docking.RadDock;
            }
            this.LoadChartFileFromDisk(new ChartCreateParams("No Feed (Local Data)", dock));
        }

        /// <summary>
        /// Opens a saved chart file into a new chart window. When path is blank the user picks a
        /// file through OpenDialog. The call moves itself to the UI thread because it creates
        /// controls.
        /// </summary>
        public void LoadChartFileFromDisk(ChartCreateParams param, string path = null)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<ChartCreateParams, string>(LoadChartFileFromDisk), param, path);
                }
                catch (Exception e)
                {

                }

                // Returning after Invoke means the code below only ever runs on the UI thread.
                return;
            }

            var filePath = path;
            if (string.IsNullOrWhiteSpace(filePath))
            {
                filePath = OpenDialog();
            }
            // A cancelled dialog or a path that does not exist ends here. If the target container
            // is a DockWindow, a red message label is put in it so the empty window explains
            // itself.
            if (!File.Exists(filePath))
            {
                DockWindow dw = param.Container as DockWindow;
                if (dw != null)
                {
                    Label lbl = new Label() { AutoSize = true, ForeColor = Color.Red, };
                    lbl.Text = "Failed to Load Chart - File" + filePath + " doesn't exist!".ToUpper();
                    lbl.Font = new Font(lbl.Font.FontFamily, 18, FontStyle.Bold);
                    dw.Controls.Add(lbl);
                }
                return;
            }

            var connectionId = "No Feed (Local Data)";


            // The chart is built for the local-data connection and given a null third argument;
            // the chart's data then comes from the loaded file.
            var chart = new ctlChart(new ChartInitParams(connectionId, this, null)) { 
                Dock = DockStyle.Fill
            };
            chart.Dock = DockStyle.Fill;
            chart.LoadChartFile(filePath);

            // Context menu events are bound after the file is loaded and before the chart is
            // handed to CreateChart for docking.
            chart.BindContextMenuEvents();
            this.CreateChart(chart, chart.Title, param);
        }

        private void mnuFileSaveChart_Click(object sender, EventArgs e)
        {
            if (ActiveChart == null || ActiveChart.StockChartX1.IsDisposed)
                return;

            // An empty string is passed as the file name to SaveChart.
            ActiveChart.SaveChart("");
        }

        private void mnuFileExport_Click(object sender, EventArgs e)
        {
            if (ActiveChart == null || ActiveChart.StockChartX1.IsDisposed)
                return;
            ActiveChart.ExportToExcel();
        }

        /// <summary>
        /// Uses the same active-module prompt as loading a chart, then starts an Excel import with
        /// a blank path.
        /// </summary>
        private void mnuFileImportExcel_Click(object sender, EventArgs e)
        {

            RadDock dock = null;
            if (DockingManager.ActiveWindow != null && DockingManager.ActiveWindow.Controls.Count > 0 && DockingManager.ActiveWindow.Controls[0] is RadDock &&
                RadMessageBox.Show("Add window to selected module - " + DockingManager.ActiveWindow.Text + " ?", "", MessageBoxButtons.YesNo,RadMessageIcon.Question) == DialogResult.Yes)
            {
                dock = DockingManager.ActiveWindow.Controls[0] as RadDock;
            }
            this.ImportChartFromExcel("", new ChartCreateParams("", dock));
        }

        /// <summary>
        /// Builds a chart from an Excel file and docks it. A blank filePath is passed through to
        /// the ctlChart constructor along with the DataManager. The method does nothing when
        /// DataManager is null.
        /// </summary>
        public void ImportChartFromExcel(string filePath, ChartCreateParams param)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<string, ChartCreateParams>(ImportChartFromExcel), filePath, param);
                }
                catch (Exception e)
                {

                }

                return;
            }
            if (DataManager == null) return;

                // The existence check applies only when a path was given, so a blank path always
                // goes on to the constructor.
                if (!string.IsNullOrWhiteSpace(filePath) && !File.Exists(filePath))
                {
                    DockWindow dw = param.Container as DockWindow;
                    if (dw != null)
                    {
                        Label lbl = new Label() { AutoSize = true, ForeColor = Color.Red, };
                        lbl.Text = "Failed to Load Chart - File" + filePath + " doesn't exist!".ToUpper();
                        lbl.Font = new Font(lbl.Font.FontFamily, 18, FontStyle.Bold);
                        dw.Controls.Add(lbl);
                        return;
                    }
                }

            var chart = new ctlChart(new ChartInitParams("No Feed (Local Data)", this, this.DataManager), filePath, true);

            // A result with fewer than three records is disposed of and never docked. For example,
            // a sheet that yields two rows opens no window.
            if (chart.StockChartX1.RecordCount < 3)
            {
                chart.DisposeEx();
                return;
            }

                chart.Dock = DockStyle.Fill;

                this.CreateChart(chart, chart.Title, param);
        }

        /// <summary>
        /// Each template menu item keeps its template file path in Tag. Items without a string Tag
        /// do nothing.
        /// </summary>
        private void template_Click(object sender, EventArgs e)
        {
            if (ActiveChart == null || ActiveChart.StockChartX1.IsDisposed)
                return;
            RadMenuItem mnu = sender as RadMenuItem;
            if (mnu != null)
            {
                var file = mnu.Tag as string;
                if (file == null)
                    return;
                // The active chart is checked again right before use; the code is the same as the
                // check at the top.
                if (ActiveChart == null || ActiveChart.StockChartX1.IsDisposed)
                    return;
                ActiveChart.LoadTemplate(file);
            }
        }

        private void mnuPatternRecognition_Click(object sender, EventArgs e)
        {
            if (ActiveChart == null || ActiveChart.StockChartX1.IsDisposed)
                return;
            ActiveChart.RunPatternRecognition();
        }



        private void mnuFindSymbol_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.chartsuite.example/symbollookup.aspx");
            }
            catch (Exception ex)
            {
                WriteOutput(ex);
            }
        }

        /// <summary>
        /// Opens the help contents as a document tab that hosts ctlNewsLetterStore in its own
        /// RadDock. Users without CustomIndicatorAcess get the not-entitled message instead.
        /// </summary>
        private void mnuContents_Click(object sender, EventArgs e)
        {
            if (CustomIndicatorAcess)
            {
                var newsLetterDock = new Telerik.WinControls.UI.Docking.RadDock();
                newsLetterDock.Dock = DockStyle.Fill;
                newsLetterDock.Name = "newsLetterStore";
                newsLetterDock.BackColor = WindowDefaultBackColor;
                newsLetterDock.ForeColor = Color.Black;
                newsLetterDock.DragDropMode = Telerik.WinControls.UI.Docking.DragDropMode.Preview;
                var ctl = new M4.User_Controls.ctlNewsLetterStore(newsLetterDock, null, null);
                var dwNewsletters = new Telerik.WinControls.UI.Docking.DocumentWindow("Help Contents");
                dwNewsletters.Image = Properties.Resources.Newsletter_Store;
                dwNewsletters.ToolCaptionButtons = Telerik.WinControls.UI.Docking.ToolStripCaptionButtons.Close | Telerik.WinControls.UI.Docking.ToolStripCaptionButtons.SystemMenu;
                dwNewsletters.DocumentButtons = Telerik.WinControls.UI.Docking.DocumentStripButtons.Close | Telerik.WinControls.UI.Docking.DocumentStripButtons.ActiveWindowList;
                dwNewsletters.Controls.Add(ctl);
                ctl.Dock = DockStyle.Fill;
                DockingManager.AddDocument(dwNewsletters);
                // The new tab is moved to position 6 in the tab strip.
                MoveTabToIndex(dwNewsletters, 6);

                // The new tab is made active only after _loaded is set, so a call made during
                // startup adds the tab without taking focus.
                if (_loaded)
                    DockingManager.ActiveWindow = dwNewsletters;
            }
            else
                ExceptionsHelper.NotEntitled.Show();
        }



        /// <summary>
        /// Opens the community help site through OpenURL, with "System Help" as the title.
        /// </summary>
        private void DisplayHelp()
        {
            OpenURL("http://community.chartsuite.example", "System Help");
        }

        private void mnuAbout_Click(object sender, EventArgs e)
        {
            new frmHelp().ShowDialog();
        }

        /// <summary>
        /// The custom indicators dialog receives this form and opens modally.
        /// </summary>
        private void mnuCustomStudies_Click(object sender, EventArgs e)
        {
            new frmCustomIndicators(this).ShowDialog();
        }




        #endregion

    }
}
