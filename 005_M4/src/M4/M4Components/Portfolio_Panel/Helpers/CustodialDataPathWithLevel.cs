/*
 * One exportable custodial file: its path, name and date, plus the texts of its three ancestor
 * folders. The download dialog matches these against checked nodes to pick files within a date
 * range.
 */
using Ionic.Zip;
using M4.Forms.Data_input_forms;
using M4.FormulasService;
using M4.Properties;
using M4.Trading.Forms;
using System;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers;

public class CustodialDataPathWithLevel
{
    public string Path { get; set; }

    public string Name { get; set; }

    public DateTime Date { get; set; }

    public string Level1 { get; set; }

    public string Level2 { get; set; }

    public string Level3 { get; set; }
}
