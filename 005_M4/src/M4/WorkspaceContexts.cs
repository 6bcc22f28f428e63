/*
 * Records the state of a docking panel's windows so a workspace can be saved. Each window with a
 * child control gets a new Guid, and its name, tag, dock state and caption are stored under that
 * Guid. Browser windows also get their URL stored under the same Guid. The window is then renamed
 * to the Guid, so the layout XML written afterwards points back to these entries.
 */
using Telerik.WinControls.UI.Docking;
using M4.WorkspaceSaveLoad.Contexts;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System;

namespace M4
{
    [Serializable]
    public class WebBrowserTabContext
    {

        public Stream Stream;

       
    public Dictionary<Guid, WebContext> WebContexts = new Dictionary<Guid, WebContext>();

       

        public Dictionary<Guid, ObjectInfo> ObjectInfos = new Dictionary<Guid, ObjectInfo>();

        public WebBrowserTabContext(RadDock managerPanel)
        {


            // With a null panel, Stream stays null and both dictionaries stay empty.
            if (managerPanel != null)
            {
                DockWindow[] source = new DockWindow[managerPanel.DockWindows.Count];
                managerPanel.DockWindows.CopyTo(source, 0);
                foreach (var dokwin in source)
                {
                    // Windows without a first child control are skipped: they keep their name and
                    // get no entry.
                    if (dokwin.Controls.Count != 0 && dokwin.Controls[0] != null)
                    {
                        var controlTmp = dokwin.Controls[0];

                                var guid = System.Guid.NewGuid();
                                ObjectInfos.Add(guid, new ObjectInfo(dokwin.Name, dokwin.Tag, dokwin.DockState, dokwin.Text));
                                // The rename must come after the ObjectInfo is built, or the
                                // original name would be lost; the saved layout then carries the
                                // Guid string as the window name.
                                dokwin.Name = guid.ToString();

                        try

                                { 
                                // Only browser windows add a WebContext, so WebContexts holds a
                                // subset of the ObjectInfos keys.
                                if (controlTmp is CustomBrowser)

               
                {
                    var x = controlTmp as CustomBrowser;
                                        WebContexts.Add(guid, new WebContext(x.URL));
                }
                }
                        catch (Exception ex)
                        {

                        }
                    }
                }



                    var mem = new MemoryStream();
                    managerPanel.XmlSerializationInfo.SerializeDefaultValues = true;
                    // Index 0 requires SerializationMetadata to hold at least one entry. With
                    // SerializeDefaultValues set, properties at their default values are written
                    // too.
                    managerPanel.XmlSerializationInfo.SerializationMetadata[0].ShouldSerializeProperty = true;
                    managerPanel.SaveToXml(mem);
                    this.Stream = mem;

            }
        }
    }

    [Serializable]
    public class WebContext

    {
        public string URL;
        public WebContext(string url)
        {
            this.URL = url;
        }

    }
}
