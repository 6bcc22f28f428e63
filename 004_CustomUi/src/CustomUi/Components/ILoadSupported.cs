/*
 * Lets a type expose an OnLoaded event whose handlers, typed by LoadComponentHandler, each receive
 * an M4Component argument.
 */
using CutomUI;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Styles;
using Telerik.WinControls.UI;

namespace CustomUi.Components
{
    internal interface ILoadSupported
    {
        event LoadComponentHandler OnLoaded;
    }

    public delegate void LoadComponentHandler(M4Component component);
}
