using System;
using System.Collections.Generic;
using CefSharp.WinForms.Internals;
using M4.Chart;
using NLog;
using NLog.Fluent;

namespace M4
{
    public class RelativeStrengthFormula
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public string Formula { get; set; }

        public LineSeriesStyle ResultStyle { get; set; }
        public LineSeriesStyle ReverseStyle { get; set; }

        public List<Variable> CustomVariables { get; set; }

        public bool AddToNewPanel { get; set; }
    }

    public class Variable    // variable for running command
    {
        public string Name { get; set; }
        public string Alias { get; set; }
        public string Period { get; set; }
        public string Price { get; set; }
        public string OverBought { get; set; }
        public string OverSold { get; set; }
        public string Width { get; set; }
        public string Integer { get; set; }
        public string Lookback { get; set; }
        public string Operator { get; set; }
        public string Fast { get; set; }
        public string Slow { get; set; }
        public string Type { get; set; }
        public string PlotType { get; set; }
        public string DashStyle { get; set; }
        public string Description { get; set; }

        public string NameAndPeriod
        {
            get
            {
                if (string.IsNullOrEmpty(Period))
                {
                    return Name;
                }
                else
                {
                    return Name + "(" + Period + ")";
                }
            }
        }

        public string GenerateScript
        {
            get
            {
                string script = string.Empty;
                if (Type == VariableTypes.Input)
                {
                    script = $"input {Name} = {{default {Period}}};" + "\r\n";
                }

                if (Type == VariableTypes.Averages)
                {
                    script += $"#property \"subchart\" \"0\"" + "\r\n";
                    script += $"input period=({Period});" + "\r\n";
                    script += $"input price = {{default close, close, open, high, low}};" + "\r\n";
                    script += $"input MAtype = {{default \"EMA\", \"SMA\", \"EMA\", \"DEMA\", \"TEMA\", \"TRIMA\", \"WMA\", \"WEMA\", \"VIDYA\"}};" + "\r\n";
                    script += $"input Acceleration = 0.02 {{Default 0.02; LowerLimit .01; UpperLimit .99}};" + "\r\n";

                    script += $"vector newarr[100] = {Price.ToLower()};" + "\r\n";
                    script += $"vector MA" + "\r\n";
                    script += "{" + "\r\n";
                    script += $"\"SMA\":MA=SMA(newarr,period);" + "\r\n";
                    script += $"\"EMA\":MA=EMA(newarr,period);" + "\r\n";
                    script += $"\"DEMA\":MA=DEMA(newarr,period);" + "\r\n";
                    script += $"\"TEMA\":MA=TEMA(newarr,period);" + "\r\n";
                    script += $"\"TRIMA\":MA=TRIMA(newarr,period);" + "\r\n";
                    script += $"\"WMA\":MA=WMA(newarr,period);" + "\r\n";
                    script += $"\"WEMA\":MA=WEMA(newarr,period);" + "\r\n";
                    script += $"\"VIDYA\":MA=VIDYA(newarr,period,Acceleration);" + "\r\n";
                    script += "}" + "\r\n";
                }
                if (Type == VariableTypes.Moving)
                {
                    script += $"vector {Alias} = {Name}(array1={Price}, period=({Period}));" + "\r\n";
                }
                if (Type == VariableTypes.Plot)
                {
                    if ("Reverse_Result" == Alias)
                    {
                        script += $"#property \"subchart\" \"0\";" + "\r\n";     //Subchart name =0 add it to price panel
                        script += $"#property \"subpriority\" \"0\";" + "\r\n";
                        script += $"#property \"cplabel\" \"{Alias}\";" + "\r\n";   //Price label, shown for last bar (different than "label" which is shown for all bars)
                        script += $"AddPlot (0 - { Alias }, 'Reverse_Result',open, '{PlotType}', '{DashStyle}',255,180,180,255);" + "\r\n";
                    }
                    if ("Result" == Alias)
                    {
                        script += $"#property \"subchart\" \"0\";" + "\r\n";  //Subchart name =0 add it to price panel
                        script += $"#property \"subpriority\" \"0\";" + "\r\n";
                        script += $"#property \"cplabel\" \"{Alias}\";" + "\r\n";   //Price label, shown for last bar (different than "label" which is shown for all bars)
                        script += $"AddPlot ({ Alias }, 'Result',open, '{PlotType}', '{DashStyle}',0,180,0,255);" + "\r\n";
                    }
                }
                return script;
            }
        }

        public string GenerateParams
        {
            get
            {
                var script = string.Empty;
                if (Type == VariableTypes.Input)
                {
                    script = $"#input {Name} = {{d 5}}, {{l 1}}, {{u 10}};" + "\r\n";
                }
                if (Type == VariableTypes.Averages)
                {
                    script += $"#input period = {{d {Period}}}, {{ l 1}}, {{u 8}};" + "\r\n";

                    script += $"#input price = {{d close}}, {{itemsL open, high, low, close}};" + "\r\n";

                    script += $"#input Acceleration = {{d 0.02}}, {{l 0.01}}, {{u 0.99}};" + "\r\n";

                    script += $"#input MAtype={{d EMA}}, {{itemsL SMA, EMA, DEMA, TEMA, TRIMA, WMA, WEMA, VIDYA}}" + "\r\n";
                }
                if (Type == VariableTypes.Moving) //Moving average.
                {
                    script += $"#param {{ type:\"int\", title:\"period\", defval:{Period}, minval:1, maxval:10, step:1 }}" + "\r\n" +
                              "#param" + "\r\n" +
                              $"#param {{ type:\"vector\", title:\"array1\", defval:\"{Price}\", namemod:\"1\", systemvar:true, attachedstudy:false, hidden:true }}" + "\r\n" +
                              $"#param {{ type:\"vector\", title:\"{Alias}\", attachedstudy:false, hidden:true }}" + "\r\n" +
                              "fillvector(1, array1);" + "\r\n" +
                              $"{Alias} = {Name}(array1, period);" + "\r\n";
                }
                if (Type == VariableTypes.Plot)
                {
                    if ("Reverse_Result" == Alias)
                    {
                        script += $"#property \"subchart\" \"0\";" + "\r\n";     //Subchart name =0 add it to price panel
                        script += $"#property \"subpriority\" \"0\";" + "\r\n";
                        script += $"#property \"chartscale\" \"1\";" + "\r\n";   //Chart min/max will be based on this series: value set to 1 for checkbox checked, 0 for checkbox not checked
                        script += $"#property \"cplabel\" \"1\";" + "\r\n";   //Price label, shown for last bar (different than "label" which is shown for all bars); value set to 1 for checkbox checked, 0 for checkbox not checked

                        script += $"#property \"Label\" \"Reverse_Result\";" + "\r\n";
                        script += $"#property \"Type\" \"open\";" + "\r\n";
                        script += $"#property \"type\" \"{PlotType}\";" + "\r\n";
                        script += $"#property \"dash\" \"{DashStyle}\";" + "\r\n";
                        script += $"#property \"width\" \"{Width}\";";
                        script += "\r\n";
                    }
                    if ("Result" == Alias)
                    {
                        script += $"#property \"subchart\" \"0\";" + "\r\n";  //Subchart name =0 add it to price panel
                        script += $"#property \"subpriority\" \"0\";" + "\r\n";
                        script += $"#property \"cplabel\" \"0\";" + "\r\n";   //Price label, shown for last bar (different than "label" which is shown for all bars); value set to 1 for checkbox checked, 0 for checkbox not checked

                        script += $"#property \"chartscale\" \"0\";" + "\r\n";    //Chart min/max will be based on this series: value set to 1 for checkbox checked, 0 for checkbox not checked

                        script += $"#property \"Label\" \"{Alias}\";" + "\r\n";
                        script += $"#property \"Type\" \"open\";" + "\r\n";
                        script += $"#property \"type\" \"{PlotType}\";" + "\r\n";
                        script += $"#property \"dash\" \"{DashStyle}\";" + "\r\n";
                        script += $"#property \"width\" \"{Width}\";" + "\r\n";
                        script += "\r\n";
                    }
                }
                return script;
            }
        }
    }
}
