/*
 * Lets the user pick one indicator for a row, either a custom formula or a built-in indicator
 * created through the shared LightningChartTSIndicatorsManager. The two setters keep the type
 * drop-down and the label in step with whichever kind is set, and btnIndicator_Click opens the
 * dialog matching the drop-down, stores the result through a setter and clears the other kind's
 * field.
 */
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.Chart.ChartTools.TSIndicators.Forms;
using System;
using System.Windows.Forms;
using M4.M4Components.Chart.ChartComponent.Indicators.TradeScript.BuiltIn;

namespace M4.M4Components.Chart.Base.ControlsLightningChartSingleSymbol
{
	public partial class IndicatorRow : UserControl
	{
		private ItemWrapper _customIndicator;
		private TSIndicator _builIndicator;
		private LightningChartTSIndicatorsManager _TSIndicatorsManager;
		

		public ItemWrapper customIndicator
		{
			get { return _customIndicator; }
			set
			{
				_customIndicator = value;
				cmbTypeIndicator.SelectedIndex = 0;
				lblIndicator.Text = _customIndicator?.Name;
			}
		}
		public TSIndicator builIndicator
		{
			get { return _builIndicator; }
			set
			{
				_builIndicator = value;
				cmbTypeIndicator.SelectedIndex = 1;
				WriteLabel();
			}
		}

		public IndicatorRow(int i, LightningChartTSIndicatorsManager TSIndicatorsManager)
		{
			InitializeComponent();
			lblValue.Text += " " + i;
			_TSIndicatorsManager = TSIndicatorsManager;
			cmbTypeIndicator.SelectedIndex = 1;
		}
		public IndicatorRow(string i, LightningChartTSIndicatorsManager TSIndicatorsManager)
		{
			InitializeComponent();
			lblValue.Text = i + " Value";
			_TSIndicatorsManager = TSIndicatorsManager;
		}

		/// <summary>
		/// Builds "Name (p1, p2)" from the parameter values, e.g. values 14 and 2 give "Name (14,
		/// 2)"; Substring(2) drops the leading ", ", and no parameters give "Name ()".
		/// </summary>
		private void WriteLabel()
		{
			var parameters = "";
			if (builIndicator == null)
				return;
			foreach (var a in builIndicator.Parameters)
			{
				parameters += ", " + a.Value;
			}
			if (parameters.Length >= 2)
				parameters = parameters.Substring(2);
			lblIndicator.Text  = builIndicator.Name + " (" + parameters + ")";
		}
		private void btnIndicator_Click(object sender, EventArgs e)
		{
			if (cmbTypeIndicator.SelectedIndex == 0)
			{
				using (var frm = new frmCustomIndicators(frmMain.GInstance,null,null,null,true))
				{
					frm.CloseOnInsert = true;
					frm.ShowDialog();
					lblIndicator.Text = frm.FormulaItem != null ? frm.FormulaItem.Name : "";
					customIndicator = frm.FormulaItem;
					// The backing field is cleared directly so the drop-down stays on custom
					// instead of being switched by the builIndicator setter.
					_builIndicator = null;
				}
			}
			else
			{
				using (var frm = new InsertIndicatorDialog(null, true))
				{
					frm.CloseOnInsert = true;
					frm.ShowDialog();
					// An empty indicator name leaves the row unchanged.
					if (string.IsNullOrEmpty(frm.IndicatorName))
						return;
					// Re-picking the current indicator passes the existing instance to the manager
					// instead of the name.
					if (builIndicator!=null&&builIndicator.Name == frm.IndicatorName)
					{
						builIndicator = _TSIndicatorsManager.AddTSIndicator(builIndicator);
					}
					else
					{
						builIndicator = _TSIndicatorsManager.AddTSIndicator(frm.IndicatorName);
					}
					// Cleared through the field so the drop-down stays on built-in.
					_customIndicator = null;
				}
			}
		}
	}
}
