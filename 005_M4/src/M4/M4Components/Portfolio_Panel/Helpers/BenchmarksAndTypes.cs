/*
 * Serializable container pairing a list of benchmark types with a list of benchmarks. Both lists
 * start empty rather than null, so a new instance can be enumerated or appended to at once.
 */
using Ionic.Zip;
using M4.Forms.Data_input_forms;
using M4.FormulasService;
using M4.Properties;
using M4.Trading.Forms;
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;

namespace M4.M4Components.Portfolio_Panel.Helpers;

[Serializable]
public class BenchmarksAndTypes
{
    public List<BenchmarkType> Types = new List<BenchmarkType>();

    public List<Benchmark> Benchmarks = new List<Benchmark>();

    public BenchmarksAndTypes()
    {
    }
}
