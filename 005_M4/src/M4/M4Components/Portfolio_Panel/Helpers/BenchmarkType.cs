/*
 * Serializable benchmark category record with an Id, a ParentId and a Name as public fields, plus
 * an empty constructor for serializers.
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
public class BenchmarkType
{
    public int Id;

    public int ParentId;

    public string Name;

    public BenchmarkType()
    {
    }
}
