using System;
using System.IO;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using Telerik.WinControls.UI.Docking;

namespace M4.User_Controls
{
    /// <summary>
    /// The Help Contents and Newsletter Store tab: a "Browse Panel" with the tree of documents the
    /// service offers (ctlNewsLetterStoreTreeView) and a "Pdf" window that shows the checked
    /// document, downloaded from the service into a temporary folder. Its first control is the
    /// RadDock that holds both windows; a saved workspace gives the windows back to it.
    /// </summary>
    public class ctlNewsLetterStore : UserControl
    {
        private const string TEMP_DIRECTORY = "NewsLetterStore";

        private readonly RadDock _dock;
        private readonly DockWindow _webHost;
        private readonly DockWindow _pdfHost;
        private readonly ctlNewsLetterStoreTreeView _tree;
        private ChromiumWebBrowser _browser;

        public ctlNewsLetterStore(RadDock dock, DockWindow webHost = null, DockWindow pdfHost = null)
        {
            _dock = dock;
            _dock.Dock = DockStyle.Fill;
            Controls.Add(_dock);

            _tree = new ctlNewsLetterStoreTreeView(ShowCheckedPdf) { Dock = DockStyle.Fill };
            _webHost = webHost;
            if (_webHost == null)
            {
                _webHost = new ToolWindow("Browse Panel") { ToolCaptionButtons = ToolStripCaptionButtons.AutoHide, DocumentButtons = DocumentStripButtons.None };
                _dock.DockWindow(_webHost, DockPosition.Left);
                // Absolute size mode keeps the panel wide enough for the 380-pixel store tree.
                _webHost.TabStrip.SizeInfo.SizeMode = SplitPanelSizeMode.Absolute;
                _webHost.TabStrip.SizeInfo.AbsoluteSize = new System.Drawing.Size(400, 0);
            }
            _webHost.Controls.Add(_tree);

            _pdfHost = pdfHost;
            if (_pdfHost == null)
            {
                _pdfHost = new DocumentWindow("Pdf") { ToolCaptionButtons = ToolStripCaptionButtons.AutoHide, DocumentButtons = DocumentStripButtons.None };
                _dock.AddDocument(_pdfHost);
            }

            if (webHost == null && pdfHost == null)
                InitComponent(this);
        }

        /// <summary>
        /// Fills the browse panel's tree with the documents of the service.
        /// </summary>
        public void InitComponent(Control host)
        {
            _tree.LoadStructure();
        }

        private static string TempPath
        {
            get
            {
                string path = Path.Combine(PathConstants.MyDocuments, TEMP_DIRECTORY);
                Utils.CreateDirectoryIfNotExist(path);
                return path;
            }
        }

        private void ShowCheckedPdf()
        {
            var filePath = _tree.GetCheckedFilePath();
            if (string.IsNullOrWhiteSpace(filePath))
                return;
            try
            {
                var destFile = Path.Combine(TempPath, filePath.Replace("\\", "_"));
                if (!File.Exists(destFile))
                {
                    byte[] data;
                    using (var service = new FormulasService.Service())
                        data = service.DownloadHelpContentsFile(filePath);
                    if (data == null || data.Length == 0)
                    {
                        frmMain.GInstance.WriteWarningOutput("Failed to load pdf file: " + filePath, OutputIcon.Warning, OutputType.Alerts);
                        return;
                    }
                    File.WriteAllBytes(destFile, Utils.Decompress(data));
                }

                if (!Cef.IsInitialized)
                    Cef.Initialize(new CefSettings());
                var address = new Uri(Path.GetFullPath(destFile)).AbsoluteUri;
                if (_browser == null)
                {
                    _browser = new ChromiumWebBrowser(address) { Dock = DockStyle.Fill };
                    _pdfHost.Controls.Add(_browser);
                }
                else
                    _browser.Load(address);
                _pdfHost.Text = Path.GetFileName(filePath);
                _dock.ActiveWindow = _pdfHost;
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteOutput(ex);
            }
        }
    }
}
