/*
 * Opens one PDF file in a Chromium browser control that fills an 800 by 900 client area, centered
 * on its parent and titled with the file name.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CefSharp;
using CefSharp.WinForms;
using Telerik.WinControls.UI;

namespace M4.M4Components.Compilance_Panel
{
    /// <summary>
    /// Shows one compliance document (a PDF file) in the program's browser control.
    /// </summary>
    public class mfPDFViewer : RadForm
    {
        private ChromiumWebBrowser Chromium;

        public mfPDFViewer(string filePath)
        {
            // CEF can be initialized only once per process. The check lets the first viewer start
            // it and later viewers reuse it.
            if (!Cef.IsInitialized)
            {
                Cef.Initialize(new CefSettings());
            }

            // GetFullPath makes a relative path absolute, and AbsoluteUri turns it into a file:
            // URI with characters such as spaces percent-encoded.
            Chromium = new ChromiumWebBrowser(new Uri(Path.GetFullPath(filePath)).AbsoluteUri);
            Chromium.Dock = DockStyle.Fill;

            Controls.Add(Chromium);
            ClientSize = new Size(800, 900);
            Name = "mfPDFViewer";
            StartPosition = FormStartPosition.CenterParent;
            Text = Path.GetFileName(filePath);
        }
    }
}
