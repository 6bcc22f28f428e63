/*
 * Captures a RadDock panel's layout so it can be stored. Each docked window that holds a first
 * child control is given a fresh GUID. Its original name, tag, dock state and text are recorded
 * under that GUID, and the window is renamed to it. Child RadDocks also get a ScannerContext under
 * the same key. The whole panel is then written as XML into an in-memory stream, so the layout and
 * both dictionaries share the GUID keys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;

namespace M4.WorkspaceSaveLoad.Contexts
{
    [Serializable()]
    public class MarkerScannersTabContext
    {
        /// <summary>
        /// Scanners Workspace in Stream
        /// </summary>
        public Stream Stream = null;
        /// <summary>
        /// Gets all stored scanners contexts.
        /// </summary>
        public Dictionary<Guid, ScannerContext> ScannersContexts = new Dictionary<Guid, ScannerContext>();

        /// <summary>
        /// Gets all stored ObjectInfo indexed by GUID.
        /// </summary>
        public Dictionary<Guid, ObjectInfo> ObjectInfos = new Dictionary<Guid, ObjectInfo>();

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkerScannersTabContext"/> class.
        /// </summary>
        public MarkerScannersTabContext(RadDock managerPanel, string tempFile)
        {
            // With a null panel or a blank or whitespace tempFile, nothing is captured: Stream
            // stays null and both dictionaries stay empty.
            if (managerPanel != null && !String.IsNullOrWhiteSpace(tempFile))
            {
                // The loop runs over an array copy of the panel's windows rather than over the
                // live collection.
                DockWindow[] dockWindowsCopy = new DockWindow[managerPanel.DockWindows.Count];
                managerPanel.DockWindows.CopyTo(dockWindowsCopy, 0);
                for (int i = 0; i < dockWindowsCopy.Length; i++)
                {
                    var dw = dockWindowsCopy[i];
                    if (dw.Controls.Count != 0 && dw.Controls[0] != null)
                    {
                        var c = dw.Controls[0];
                        // This GUID becomes the window's saved name, so the original name survives
                        // only in ObjectInfos.
                        Guid guid = Guid.NewGuid();

                        //Add ObjectInfo
                        ObjectInfos.Add(guid, new ObjectInfo(dw.Name, dw.Tag, dw.DockState, dw.Text));

                        //Set current name of DockWindow as guid
                        dw.Name = guid.ToString();
                        // If building a ScannerContext throws, the error is ignored: the window
                        // keeps its ObjectInfo and GUID name but gets no ScannersContexts entry.
                        try
                        {
                            if (c is RadDock radDock)
                            {
                                //Save context if it scanners tab
                                var extractedTab = new ScannerContext(radDock, tempFile);
                                ScannersContexts.Add(guid, extractedTab);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                var memoryStream = new MemoryStream();
                managerPanel.XmlSerializationInfo.SerializeDefaultValues = true;
                // This expects at least one metadata entry; an empty collection makes this index
                // throw.
                managerPanel.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true;
                managerPanel.SaveToXml(memoryStream);
                this.Stream = memoryStream;
            }
        }
    }
}
