/*
 * Lists the TASDK indicators grouped by category, plus a fixed Chart-Only Studies group holding
 * the correlation study, and acts on the chosen entry. With a chart, Insert adds the selected
 * indicator by name or adds the correlation study, and IndicatorName records the chosen
 * indicator's name either way. GetFormula reloads the list, shows the dialog modally with
 * CloseOnInsert set, and returns the picked indicator type, or Customer when none was picked.
 */
using Telerik.WinControls.UI;
using TASDK;
using M4.ChartTools.CustomIndicatorMenu;
using System.Drawing;
using System;

namespace M4.Chart.ChartTools.TSIndicators.Forms
{
    public partial class InsertIndicatorDialog : RadForm
    {
        private const string ChartOnlyStudies = "Chart-Only Studies";
        private const string Correlation = "Correlation Analysis ST";
        public bool CloseOnInsert { get; set; }

        public string IndicatorName { get; set; }
        private readonly ctlChart _chart;
        public InsertIndicatorDialog(ctlChart chart = null, bool isTemplatesIndicators = false)
        {
            InitializeComponent();
            FormElement.TitleBar.TitlePrimitive.ForeColor = Color.White;
            Icon = IconHelper.ProgramIcon;
            _chart = chart;
            // Insert is hidden when there is neither a chart nor template mode.
            if (chart == null && !isTemplatesIndicators)
            {
                btnInsert.Visible = false;
            }
            LoadIndicators();
        }

        private void btnInsert_Click(object sender, EventArgs e)
        {
            var item = lbIndicators.SelectedItem;
            if (_chart != null && item != null)
            {
                // Indicator entries carry an IndicatorItem tag; the correlation entry has no tag
                // and is recognised by its group and text.
                if (item.Tag is IndicatorItem)
                {
                    var indicatorModel = (IndicatorItem)item.Tag;
                    _chart.AddTSIndicator(indicatorModel.Name);
                }
                else if (item.Group.Text == ChartOnlyStudies && item.Text == Correlation)
                    _chart.AddCorrelationIndicator();
            }

            if (item != null && item.Tag is IndicatorItem)
            {
                IndicatorName = ((IndicatorItem)item.Tag).Name;
            }

            // When closing on insert, _indicatorType takes the selected tag only if it is an
            // IndicatorType; otherwise it keeps the value GetFormula set.
            if (CloseOnInsert)
            {
                if (item != null)
                {
                    object tag;
                    if ((tag = item.Tag) is IndicatorType) _indicatorType = (IndicatorType)tag;
                }
                Close();
            }
        }

        private void LoadIndicators()
        {
            // Clears items and groups first, because GetFormula calls this again on a dialog that
            // is already loaded.
            lbIndicators.Items.Clear();
            lbIndicators.Groups.Clear();
            lbIndicators.EnableCustomGrouping = true;
            lbIndicators.ShowGroups = true;
            lbIndicators.EnableSorting = true;
            lbIndicators.EnableColumnSort = true;

            var indicators = TASDKHelper.Indicators;
            // Orders by the category's numeric enum value, then by name within a category, so the
            // loop creates groups in category order.
            indicators.Sort((x, y) => (x.Category == y.Category) ? string.Compare(x.Name, y.Name) : ((int)x.Category > (int)y.Category) ? 1 : -1);
            foreach (var item in indicators)
            {
                var text = item.Name.ToString();
                var lvitem = new ListViewDataItem { Text = text, Tag = item };
                string groupName = item.Category.GetDescription();
                // Groups are keyed by the category's description text and created the first time
                // that text appears.
                var group = lbIndicators.Groups.Find(x => x.Text == groupName);
                if (group == null)
                {
                    group = new ListViewDataItemGroup(groupName);
                    lbIndicators.Groups.Add(group);
                }
                lvitem.Group = group;
                lbIndicators.Items.Add(lvitem);
            }

            // Collapses the category groups; the Chart-Only Studies group is added after this
            // call.
            lbIndicators.CollapseAll();
            var realtimeGroup = new ListViewDataItemGroup(ChartOnlyStudies);
            lbIndicators.Groups.Add(realtimeGroup);
            var correlationItem = new ListViewDataItem(Correlation) { Group = realtimeGroup };
            lbIndicators.Items.Add(correlationItem);
        }


        private IndicatorType _indicatorType;
        public IndicatorType GetFormula()
        {
            LoadIndicators();
            btnInsert.Visible = true;
            _indicatorType = IndicatorType.Customer;
            CloseOnInsert = true;
            ShowDialog();
            return _indicatorType;
        }
    }
}
