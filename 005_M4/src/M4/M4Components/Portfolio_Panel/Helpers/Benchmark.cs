/*
 * Serializable benchmark record with public fields and an empty constructor, so serializers can
 * build it. It holds ids, symbol, name, optional from/to dates, a feed symbol and an hour offset.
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
public class Benchmark
{
    public int BenchmarkId;

    /// <summary>
    /// Nullable, so a benchmark can exist without an instrument id.
    /// </summary>
    public int? InstrumentId;

    public int CategoryId;

    public string Symbol;

    public string Name;

    /// <summary>
    /// Both bounds are nullable, so either one may be absent.
    /// </summary>
    public DateTime? FromDate;

    public DateTime? ToDate;

    public string DataFeedSymbol;

    public int OffsetHours;

    public Benchmark()
    {
    }
}
