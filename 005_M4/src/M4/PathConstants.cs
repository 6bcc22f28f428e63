/*
 * Builds every file and folder path the program uses from two roots: bundled resources under the
 * startup folder, and user data under a per-product folder inside the personal documents folder.
 * Static initializers run in the order they are written, so each path is declared after the paths
 * it combines. GetChartTemplates lists chart template files from the bundled default folder and
 * the user's template folder, using LoadChartTemplates for each.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace M4
{
    class PathConstants
    {
        public static readonly string AppName = Application.ProductName;
        public static readonly string MyDocuments = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), AppName).Replace("\\OneDrive", "");
        public static readonly string AppPath = Application.StartupPath;
        /// <summary>
        /// Built by plain concatenation, so unlike the Path.Combine values it ends with a
        /// separator, and callers can append a file name directly.
        /// </summary>
        public static readonly string ChartsPath = AppPath + "\\Charts\\";

        public static readonly string Res = Path.Combine(Application.StartupPath, "Res");
        /// <summary>
        /// UserSettings must stay declared after MyDocuments; a reordered field would read null
        /// during static initialization.
        /// </summary>
        public static readonly string UserSettings = Path.Combine(MyDocuments, "UserSettings");
        public static readonly string Exported = Path.Combine(MyDocuments, "Exported");
        public static readonly string Defaults = Path.Combine(Res, "Default");

        public static readonly string DefaultChartTemplates = Path.Combine(Defaults, "ChartTemplates");
        /// <summary>
        /// Points to a single selection file rather than a folder.
        /// </summary>
        public static readonly string DefaultDrawingsChartTemplates = Path.Combine(DefaultChartTemplates, "Drawings", "ChartLinesDefaultSelections.sel");
        public static readonly string DefaultTickerTemplates = Path.Combine(Defaults, "TickerTemplates");

        public static readonly string PegSymbolsPath = Path.Combine(UserSettings, "PegSymbol.xml");
        public static readonly string UnitsOrAmountsFileName = Path.Combine(UserSettings, "UnitsOrAmounts.txt");
        public static readonly string TickersInfoFileName = Path.Combine(UserSettings, "TickersInfo.xml");
        public static readonly string LastTickerTemplate = Path.Combine(UserSettings, "LastTickerTemplate.xml");

        public static readonly string TickerTemplates = Path.Combine(UserSettings, "AllTickerTemplate.xml");
        public static readonly string ExecutionProfilesPath = Path.Combine(UserSettings, "ExecutionProfiles.xml");

        public static readonly string DefaultSettings = Path.Combine(UserSettings, "DefaultSettings.xml");
        public static readonly string BrokersSettings = Path.Combine(MyDocuments, "BrokersSettings.txt");

        public static readonly string WorkSpaces = Path.Combine(MyDocuments, "WorkSpaces");

        public static readonly string ChartTemplates = Path.Combine(MyDocuments, "Templates");
        public static readonly string IxreTia = Path.Combine(MyDocuments, "IxreTia");
        public static readonly string RS_PortfolioSelectionsPath = Path.Combine(MyDocuments, "RS_PortfoliosData");

        public static readonly string Profiles = Path.Combine(MyDocuments, "Profiles");
        public static readonly string RICErrors = Path.Combine(MyDocuments, "RICErrors");
        public static readonly string Templates = Path.Combine(MyDocuments, "Templates");
        public static readonly string CurrencyReporting = Path.Combine(MyDocuments, "Currency_Reporting");
        public static readonly string AllocationSuitabilityFiles = Path.Combine(MyDocuments, "AllocationSuitabilityFiles");
        public static readonly string Scheduler = Path.Combine(MyDocuments, "Scheduler");
        public static readonly string DataTemplates = Path.Combine(MyDocuments, "DataTemplates");

        public static readonly string AlertSoundFile = Path.Combine(Res, "ScriptAlert.wav");
        public static readonly string DefaultSoundsPath = Path.Combine(Res, "Sounds", "Default_M4");

        public static readonly string CustomIndicatorsFile = Path.Combine(MyDocuments, "RelativeStrengthFormulaItems.frm");

        public const string CHART_TEMPLATE_EXTENSION = ".sct";

        /// <summary>
        /// Returns (display name, full path) pairs, defaults first and then the user's own
        /// templates. A default "Trend.sct" appears as ("Trend (Default)", its path). Duplicate
        /// names in the two folders are both kept.
        /// </summary>
        public static List<(string name, string path)> GetChartTemplates(bool includeDefault = true)
        {
            var templates = new List<(string name, string path)>();

            if (includeDefault)
            {
                var defaultTemplate = LoadChartTemplates(DefaultChartTemplates);
                // Tuples in a List are copies, so each entry is replaced by index rather than
                // edited in place or through foreach.
                for (int i = 0; i < defaultTemplate.Count; i++)
                    defaultTemplate[i] = (defaultTemplate[i].name + " (Default)", defaultTemplate[i].path);
                templates.AddRange(defaultTemplate);
            }

            // ChartTemplates and Templates resolve to the same "Templates" folder.
            var myTemplate = LoadChartTemplates(ChartTemplates);
            templates.AddRange(myTemplate);

            return templates;
        }

        private static List<(string name, string path)> LoadChartTemplates(string path)
        {
            List<(string name, string path)> templates = new List<(string name, string path)>();

            // A missing folder is not an error and yields an empty list.
            if (Directory.Exists(path))
            {
                // Makes the search pattern "*.sct"; the name keeps no extension, the path keeps
                // the full file path.
                string pattern = "*" + CHART_TEMPLATE_EXTENSION;
                try
                {
                    foreach (string file in Directory.GetFiles(path, pattern))
                    {
                        string name = Path.GetFileNameWithoutExtension(file);
                        templates.Add((name, file));
                    }
                }
                catch (System.Exception ex)
                {
                    // Failures are reported as a warning in the main window's alert output instead
                    // of being thrown. The list is still returned, empty when the directory
                    // listing itself failed.
                    frmMain.GInstance.WriteWarningOutput($"Chart templates load error: {ex.Message}", OutputIcon.Warning, OutputType.Alerts);
                }
            }

            return templates;
        }
    }
}
