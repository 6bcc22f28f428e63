/*
 * Serializable price point holding a RIC string, a date and a decimal close, with the empty
 * constructor serializers need to create it.
 */
using Ionic.Zip;
using M4.Forms.Data_input_forms;
using M4.FormulasService;
using M4.Properties;
using M4.Trading.Forms;
using System;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers;

[Serializable]
public class BenchmarkPrice
{
    public string RIC;

    public DateTime Date;

    public decimal Close;

    public BenchmarkPrice()
    {
    }
}
