/*
 * Manages user-scripted chart indicators. Each one turns a wrapped formula into a CustomIndicator,
 * calculates it over a symbol's bars, plots its non-zero series and keeps them current as quotes
 * arrive. Every add, edit, restore and recalculate path ends in the private Add(symbol,
 * formulaItem, chartFormula, prevId). That method finds or creates the entry in the shared
 * _indicators list, calculates and plots it, and on any exception removes it and shows an error
 * box. Series names follow "{name}_#{id}_{suffix}": GetNextIndicatorId and FormatSeries build
 * them, and ParseSeriesName reads the id and suffix back when saved formulas are restored. Readers
 * copy _indicators under its lock and then work on the copy, so chart calls run outside the lock.
 */
using M4.Chart.ChartComponent.Indicators;
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.Chart.ChartTools.TSIndicators.Forms;
using M4.ChartTools.CustomIndicatorMenu;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace M4.Chart.ChartTools
{
	public class CustomIndicatorsManager
	{
		private const double xNull = -987654321;
		public const string RESULT_SERIES = "RESULT";
		/// <summary>
		/// Produces names such as "MyScript_#3_RESULT": the indicator name, then the numeric id,
		/// then the series suffix.
		/// </summary>
		private const string SERIES_FORMAT = "{0}_#{1}_{2}";
		public const string REVERSE_RESULT_SERIES = "REVERSE_RESULT";

		private DefaultSettingsManager _defaultSettingsManager;
		/// <summary>
		/// Shared by every method and locked on itself; an entry is identified by its Name plus Id,
		/// not by its reference.
		/// </summary>
		private List<M4.Chart.ChartComponent.Indicators.CustomIndicator> _indicators = new List<M4.Chart.ChartComponent.Indicators.CustomIndicator>();
		private ChartManager _chartManager;
		private IChartUiHelper _chartUiHelper;
		private ChartSymbolsManager _symbolsManager;

		/// <summary>
		/// Returns a fresh list of all current formulas, because FindAll treats a null predicate as
		/// "match everything".
		/// </summary>
		public List<ChartFormula> Formulas
		{
			get => FindAll(null);
		}

		public CustomIndicatorsManager(ChartManager chartManager)
		{
			_chartManager = chartManager;
			_chartUiHelper = chartManager.ChartHelper;
			_symbolsManager = chartManager.SymbolsManager;
			_defaultSettingsManager = chartManager.DefaultSettingsManager;
		}

		/// <summary>
		/// Opens the settings dialog for a new indicator; a cancelled dialog yields null and
		/// nothing is added. The styles chosen in the dialog are then applied, by position, to the
		/// series that were actually plotted.
		/// </summary>
		public async Task Add(ItemWrapper itemWrapper)
		{
			TSIndicator indicator = GetIndicator(itemWrapper.Name);
			if (indicator == null) return;

			// GetIndicator fills the first parameter with the symbol list, so after the dialog it
			// holds the chosen symbol name.
			string symbol = indicator.Parameters[0].Value as string;
			List<string> result = await Add(symbol, itemWrapper);
			
			if (result != null && result.Count > 0)
				ApplySeriesStyle(indicator.Series, result);
		}

		/// <summary>
		/// Reopens the dialog with the current symbol and styles of the indicator that owns the
		/// series. It then re-adds the indicator under its existing Id, so the private Add finds
		/// and reuses that entry and replots its series instead of allocating a new id.
		/// </summary>
		public async Task Edit(string seriesName)
		{
			CustomIndicator indicator = Get(seriesName);
			if (indicator == null) return;

			TSIndicator tsIndicator = GetIndicator(indicator.Name, indicator.ChartFormula);
			if (tsIndicator == null) return;

			string symbol = tsIndicator.Parameters[0].Value as string;
			List<string> result = await Add(symbol, indicator.ChartFormula.Formula, indicator.ChartFormula, indicator.Id);

			if (result != null && result.Count > 0)
				ApplySeriesStyle(tsIndicator.Series, result);
		}

		/// <summary>
		/// Pairs plotted names with dialog series by index: series[i] takes the style of
		/// indicatorSeries[i]. Callers must not pass more names than there are dialog series.
		/// </summary>
		private void ApplySeriesStyle(List<CustomIndicatorSeries> indicatorSeries, List<string> series)
		{
			for (int i = 0; i < series.Count; i++)
			{
				CustomIndicatorSeries cSeries = indicatorSeries[i];
				LineSeriesStyle style = new LineSeriesStyle
				{
					LineColor = cSeries.Color,
					LabelColor = cSeries.FontColor,
					Width = cSeries.Thickness,
					DashStyle = (DashStyle)cSeries.Style,
					PlotType = cSeries.PlotType
				};

				string seriesName = series[i];
				ChangeLineStyle(seriesName, style);
			}
		}

		/// <summary>
		/// Builds a two-series dialog model (RESULT and REVERSE_RESULT) and shows it modally. It
		/// returns null if the user does not confirm. Callers read the chosen symbol and styles
		/// back from the returned object.
		/// </summary>
		private TSIndicator GetIndicator(string name, ChartFormula chartFormula = null)
		{
			TSIndicator indicator = new TSIndicator(name);
			indicator.Parameters[0].Items = _chartManager.SymbolsManager.GetSymbols()
				.Select(x => new ComboboxParameterItem(x.Name)).ToList();
			indicator.Parameters[0].Value = chartFormula != null ? chartFormula.Symbol : null;

			// For a new indicator both names are null, so both styles come from the default
			// settings.
			var (resultSeriesStyle, reverseResultSeriesStyle) = GetSeriesStyle(chartFormula?.ResultSeria, chartFormula?.ReverseResultSeria);
			indicator.Series.Add(GetSeries(RESULT_SERIES, resultSeriesStyle));
			indicator.Series.Add(GetSeries(REVERSE_RESULT_SERIES, reverseResultSeriesStyle));

			using (UpdateIndicatorDialog td = new UpdateIndicatorDialog(indicator, false))
			{
				if (td.ShowDialog().IsOk() is false)
					return null;
			}
			return indicator;
		}

		/// <summary>
		/// Starts from the stored default for each suffix and switches to the live chart style only
		/// when a name is given and the chart reports a LineSeriesStyle for it. For example, if
		/// RESULT is already plotted with a width of 3, the tuple carries width 3 instead of the
		/// default.
		/// </summary>
		public Tuple<LineSeriesStyle, LineSeriesStyle> GetSeriesStyle(
			string resultSeriesName = null, string reverseResultSeriesName = null)
		{
			LineSeriesStyle resultSeriesStyle = _defaultSettingsManager.Get(RESULT_SERIES);
			if (resultSeriesName != null)
				if (_chartUiHelper.GetSeriesStyle(resultSeriesName) is LineSeriesStyle seriesStyle)
					resultSeriesStyle = seriesStyle;

			LineSeriesStyle reverseResultSeriesStyle = _defaultSettingsManager.Get(REVERSE_RESULT_SERIES);
			if (reverseResultSeriesName != null)
				if (_chartUiHelper.GetSeriesStyle(reverseResultSeriesName) is LineSeriesStyle seriesStyle)
					reverseResultSeriesStyle = seriesStyle;

			return new Tuple<LineSeriesStyle, LineSeriesStyle>(resultSeriesStyle, reverseResultSeriesStyle);
		}

		/// <summary>
		/// The dash style is converted by numeric value into IndicatorDashStyle; ApplySeriesStyle
		/// casts it back the same way.
		/// </summary>
		private CustomIndicatorSeries GetSeries(string seriesName, LineSeriesStyle seriesStyle)
		{
			return new CustomIndicatorSeries
			{
				Name = seriesName,
				Color = seriesStyle.LineColor, 
				FontColor = seriesStyle.LabelColor, 
				Thickness = seriesStyle.Width, 
				Style = (IndicatorDashStyle)seriesStyle.DashStyle,
				PlotType = seriesStyle.PlotType
			};
		}

		/// <summary>
		/// Styles are applied only when there are at least as many as plotted series. With two
		/// plotted series and one style, none are applied. If DeserializedData is not a
		/// ChartFormula, the formula is passed as null and a new one is built.
		/// </summary>
		public async Task Add(string symbol, ItemWrapper itemWrapper, params LineSeriesStyle[] seriesStyle)
		{
			ChartFormula chartFormula = itemWrapper.DeserializedData as ChartFormula;
			List<string> result = await Add(symbol, itemWrapper, chartFormula);
			
			if (result != null && seriesStyle != null && result.Count <= seriesStyle.Length)
			{
				for (int i = 0; i < result.Count; i++)
				{
					string seriesName = result[i];
					ChangeLineStyle(seriesName, seriesStyle[i]);
				}
			}
		}

		/// <summary>
		/// Restores a saved formula. If its symbol has no loaded data, the first symbol in the
		/// manager is used instead.
		/// </summary>
		public async Task Add(ChartFormula chartFormula)
		{
			string symbol = chartFormula.Symbol;
			if (_chartManager.GetDataBySymbol(symbol) == null)
				symbol = _chartManager.SymbolsManager[0].Name;

			ItemWrapper formula = null;
			// When neither series name was saved, formula stays null, and the private Add returns
			// at once without adding anything.
			if (chartFormula.ResultSeria != null || chartFormula.ReverseResultSeria != null)
				formula = chartFormula.Formula;

			int? id = null;
			// Recovers the saved id so restored series keep their names; for example "X_#2_RESULT"
			// gives id 2. The RESULT name is preferred over the reverse name.
			if (string.IsNullOrWhiteSpace(chartFormula.ResultSeria) is false)
				id = ParseSeriesName(chartFormula.ResultSeria).Item3;
			else if (string.IsNullOrWhiteSpace(chartFormula.ReverseResultSeria) is false)
				id = ParseSeriesName(chartFormula.ReverseResultSeria).Item3;

			await Add(symbol, formula, chartFormula, id);
		}

		/// <summary>
		/// Rebuilds a formula from saved info, and after the add re-applies each saved line style
		/// by name, because plotting creates the series with default styles.
		/// </summary>
		public async Task Add(CustomIndicatorInfo customIndicator)
		{
			if (customIndicator == null || customIndicator.SeriesStyle == null)
				return;

			var resultSeriesStyle = customIndicator.SeriesStyle
				.Find(x => ParseSeriesName(x.Name).Item2 == RESULT_SERIES);
			var reverseResultSeriesStyle = customIndicator.SeriesStyle
				.Find(x => ParseSeriesName(x.Name).Item2 == REVERSE_RESULT_SERIES);

			var chartFormula = new ChartFormula(customIndicator.Symbol, customIndicator.Formula, null, null);
			if (resultSeriesStyle != null)
			{
				chartFormula.ResultSeria = resultSeriesStyle.Name;
				chartFormula.ResultSeriaPanel = resultSeriesStyle.Panel;
			}
			if (reverseResultSeriesStyle != null)
			{
				chartFormula.ReverseResultSeria = reverseResultSeriesStyle.Name;
				chartFormula.ReverseResultSeriaPanel = reverseResultSeriesStyle.Panel;
			}

			await Add(chartFormula);

			if (resultSeriesStyle != null)
				ChangeLineStyle(resultSeriesStyle.Name, resultSeriesStyle.Style);
			if (reverseResultSeriesStyle != null)
				ChangeLineStyle(reverseResultSeriesStyle.Name, reverseResultSeriesStyle.Style);
		}

		/// <summary>
		/// Advances every indicator by comparing the chart's record count with the bar count each
		/// one was last calculated to (SeriesCount). With 100 records and SeriesCount 99 on a new
		/// bar, nothing is reset: index 99 is appended and indexes 97–98 are edited. On a mid-bar
		/// tick with SeriesCount 100, indexes 98–99 are edited.
		/// </summary>
		public void Update(QuoteUpdate update)
		{
			List<CustomIndicator> indicators;
			lock (_indicators)
				indicators = _indicators.ToList();

			if (indicators.Count == 0)
				return;

			int recordsCount = _symbolsManager.RecordsCount;

			foreach (M4.Chart.ChartComponent.Indicators.CustomIndicator indicator in indicators)
			{
				ChartFormula chartFormula = indicator.ChartFormula;
				// A negative gap means the chart holds fewer records than were calculated, so this
				// indicator is skipped for this quote.
				int missingQuotes = recordsCount - chartFormula.SeriesCount;
				if (missingQuotes < 0)
					continue;

				List<CommonObjects.BarData> list = _chartManager.GetDataBySymbol(indicator.Symbol);

				try
				{
					//Update script if missing more than one quotes or for mid bar
					if (missingQuotes > 1 || (missingQuotes == 1 && !update.isNewBar))
						indicator.Reset(list);

					QuoteUpdate indicatorUpdate = update;
					// An indicator on another symbol advances only on new bars. It receives a
					// placeholder bar that carries the quote's time with zero values.
					if (indicator.Symbol != update.Symbol?.Name)
					{
						if (!update.isNewBar)
							continue;
						indicatorUpdate = new QuoteUpdate
						{
							isNewBar = true,
							Bar = CommonObjects.BarFactory.Create(update.Bar.TradeDate, 0, 0)
						};
					}

					indicator.UpdateSeries(indicatorUpdate);
					// Recalculation starts two bars before the last calculated count, so the last
					// two values, which the edit loop rewrites, are fresh.
					indicator.Calculate(chartFormula.SeriesCount - 2, recordsCount);

					foreach (var series in indicator.GetSeriesData())
					{
						string seriesName = series.SeriesName;

						for (int i = missingQuotes; i > 0; i--)
							UpdateSeries(seriesName, list[recordsCount - i].TradeDate, series.Data[recordsCount - i], true);

						// Always edits the two bars just before the appended ones, or the last two
						// bars when no bar was appended.
						for (int i = missingQuotes + 2; i > missingQuotes; i--)
							UpdateSeries(seriesName, list[recordsCount - i].TradeDate, series.Data[recordsCount - i], false);
					}

					// Only reached on success, which is why the catch can use a mismatch to detect
					// a failed catch-up.
					chartFormula.SeriesCount = recordsCount;
				}
				catch (Exception e)
				{
					// A failure while bars were missing removes both series. A failure on a pure
					// mid-bar update (no missing bars) leaves the indicator plotted and only
					// writes a warning.
					if (chartFormula.SeriesCount != recordsCount)
					{
						Remove(chartFormula.ResultSeria);
						Remove(chartFormula.ReverseResultSeria);
					}

					frmMain.GInstance.WriteOutput("Indicator \"" + chartFormula.Name + "\" calculation error. " + e.Message,
						OutputIcon.Warning, OutputType.Messages);
				}
			}
		}

		private void UpdateSeries(string seriesName, DateTime time, double value, bool isNewBar)
		{
			if (isNewBar)
				_chartUiHelper.AddValue(seriesName, time, value);
			else
				_chartUiHelper.EditValue(seriesName, time, value);
		}

		/// <summary>
		/// Re-runs the full add for each indicator on the symbol, one after another. Passing the
		/// existing Id makes each run replace its own entry.
		/// </summary>
		public async Task Recalculate(string smb)
		{
			List<CustomIndicator> indicators;
			lock (_indicators)
				indicators = _indicators.Where(x => x.Symbol == smb).ToList();

			if (indicators.Count == 0)
				return;

			foreach (CustomIndicator indicator in indicators)
				await Add(indicator.Symbol, indicator.ChartFormula.Formula, indicator.ChartFormula, indicator.Id);
		}

		/// <summary>
		/// Returns the first formula matching both symbol and name, or null.
		/// </summary>
		public ChartFormula Get(string symbol, string formulaName)
		{
			CustomIndicator[] indicators;
			lock (_indicators)
				indicators = _indicators.ToArray();

			ChartFormula formula = null;
			foreach (CustomIndicator indicator in indicators)
			{
				if (indicator.Symbol == symbol && indicator.Name == formulaName)
				{
					formula = indicator.ChartFormula;
					break;
				}
			}
			return formula;
		}

		/// <summary>
		/// Returns the first indicator whose calculated series include the given name, or null.
		/// </summary>
		public CustomIndicator Get(string seriesName)
		{
			CustomIndicator[] indicators;
			lock (_indicators)
				indicators = _indicators.ToArray();

			CustomIndicator indicator = null;
			foreach (CustomIndicator ind in indicators)
			{
				if (ind.GetSeriesData().Exists(x => x.SeriesName == seriesName))
				{
					indicator = ind;
					break;
				}
			}
			return indicator;
		}

		public List<ChartFormula> FindAll(Func<CustomIndicator, bool> func = null)
		{
			CustomIndicator[] indicators;
			lock (_indicators)
				indicators = _indicators.ToArray();

			var formulas = new List<ChartFormula>();
			foreach (CustomIndicator indicator in indicators)
			{
				if (func is null || func(indicator))
					formulas.Add(indicator.ChartFormula);
			}
			return formulas;
		}

		/// <summary>
		/// Removes at most one indicator, the first that owns the series, together with all of its
		/// series.
		/// </summary>
		public void Remove(string seriesName)
		{
			CustomIndicator[] indicators;
			lock (_indicators)
				indicators = _indicators.ToArray();

			foreach (CustomIndicator indicator in indicators)
			{
				if (indicator.GetSeriesData().Exists(x => x.SeriesName == seriesName))
				{
					RemoveIndicator(indicator);
					break;
				}
			}
		}

		public void RemoveAll(Func<CustomIndicator, bool> func = null)
		{
			CustomIndicator[] indicators;
			lock (_indicators)
				indicators = _indicators.ToArray();

			foreach (CustomIndicator indicator in indicators)
			{
				if (func is null || func(indicator))
					RemoveIndicator(indicator);
			}
		}

		/// <summary>
		/// The id is the caller's, or the next free one. A cloned formula always gets a fresh id,
		/// and its flag is cleared so later re-adds keep that id. The new entry is listed before
		/// Init, so the catch's RemoveAll by name and id also drops an existing entry being edited.
		/// The method returns null, or an empty list, when it fails.
		/// </summary>
		private async Task<List<string>> Add(string symbol, ItemWrapper formulaItem, ChartFormula chartFormula = null, int? prevId = null)
		{
			if (formulaItem == null)
				return null;

			int id = prevId ?? GetNextIndicatorId(formulaItem.Name, RESULT_SERIES);
			if (chartFormula != null && chartFormula.IsClone)
			{
				id = GetNextIndicatorId(formulaItem.Name, RESULT_SERIES);
				chartFormula.IsClone = false;
			}

			List<string> plottedSeries = null;
			try
			{
				List<CommonObjects.BarData> data = _chartManager.GetDataBySymbol(symbol);
				if (data == null)
				{
					NotifyError("Can't insert custom indicator " + formulaItem.Name + ". Symbol " + symbol + " not found.");
					return null;
				}

				RelativeStrengthFormula rsFormula = StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(formulaItem);
				if (rsFormula == null)
					throw new ArgumentException("Can't create custom indicator.", "formula");

				CustomIndicator indicator;
				lock (_indicators)
					indicator = _indicators.Find(x => x.Name == formulaItem.Name && x.Id == id);

				if (indicator == null)
				{
					ChartFormula newChartFormula = GetChartFormula(symbol, formulaItem, chartFormula, rsFormula.AddToNewPanel, id);
					indicator = new CustomIndicator(id, symbol, newChartFormula);

					lock (_indicators)
						_indicators.Add(indicator);
				}

				indicator.SetSymbol(symbol);
				await indicator.Init(_chartManager.FeedName, data);
				// Calculates the whole range, from 0 to the bar count, before anything is plotted.
				indicator.Calculate(0, data.Count);

				List<SeriesData> series = indicator.GetSeriesData();
				if (series == null || series.Count == 0)
					throw new InvalidOperationException(indicator.Name + " calculation failed!"
						+ " Script generated no series." + Environment.NewLine + "Probably not enough data for calculation.");

				plottedSeries = PlotIndicatorSeries(series);

				if (plottedSeries == null || plottedSeries.Count == 0)
					throw new InvalidOperationException(indicator.Name + " calculation failed! Plotting error.");

				// Sets the baseline that Update compares with the chart's record count.
				indicator.ChartFormula.SeriesCount = data.Count;
			}
			catch (Exception exception)
			{
				RemoveAll(x => x.Name == formulaItem.Name && x.Id == id);
				NotifyError("Exception, please check your script! \r\n " + exception.Message);
			}

			return plottedSeries;
		}

		/// <summary>
		/// Skips null series and series whose values are all zero. Names come back in the order of
		/// the calculated series, so callers pairing styles by index see only the plotted ones.
		/// </summary>
		private List<string> PlotIndicatorSeries(IList<SeriesData> series)
		{
			List<string> list = new List<string>();

			for (int i = 0; i < series.Count; i++)
			{
				SeriesData seriesData = series[i];

				if (seriesData == null)
					continue;

				if (seriesData.Data.Any(x => x != 0))
				{
					AddSeries(seriesData.SeriesName, seriesData.Data, seriesData.PanelIndex);
					list.Add(seriesData.SeriesName);
				}
			}

			return list;
		}

		/// <summary>
		/// Creates the line series only if it is missing, then replaces all its values so they line
		/// up with the symbols manager's dates. The panel index is looked up by name even when the
		/// name is empty.
		/// </summary>
		private int AddSeries(string seriesName, IList<double> seriesData, int panel = -1)
		{
			if (!string.IsNullOrEmpty(seriesName))
			{
				if (!_chartUiHelper.IsSeriesPloted(seriesName))
					_chartUiHelper.AddLineSeries(seriesName, panel);

				_chartUiHelper.ClearValues(seriesName);
				_chartUiHelper.AddRange(seriesName, _symbolsManager.Dates, seriesData.ToArray());
			}

			panel = _chartUiHelper.GetPanelIndex(seriesName);
			return panel;
		}

		/// <summary>
		/// Chart series are removed before the list entry, using the names from the indicator's
		/// current series data.
		/// </summary>
		private void RemoveIndicator(CustomIndicator indicator)
		{
			List<SeriesData> list = indicator.GetSeriesData();
			for (int i = 0; i < list.Count; i++)
				RemoveSeries(list[i].SeriesName);

			lock (_indicators)
				_indicators.Remove(indicator);
		}

		private void RemoveSeries(string seriesName)
		{
			if (seriesName != null)
				_chartUiHelper.RemoveSeries(seriesName);
		}

		public void ChangeLineStyle(string seriesName, LineSeriesStyle lineStyle)
		{
			_chartUiHelper.ChangeLineSeriesStyle(seriesName, lineStyle);
		}

		/// <summary>
		/// Always overwrites the series names, the symbol and SeriesCount, which is reset to 0,
		/// even on a passed-in formula. Unless the script asks for a new panel, and only while
		/// neither series is plotted yet, both series go on the panel of the symbol's close series.
		/// </summary>
		private ChartFormula GetChartFormula(string symbol, ItemWrapper formulaItem,
			ChartFormula chartFormula, bool addToNewPanel, int indicatorId)
		{
			ChartFormula formula = chartFormula;
			string resultSeria = FormatSeries(formulaItem.Name, RESULT_SERIES, indicatorId);
			string reverseResultSeria = FormatSeries(formulaItem.Name, REVERSE_RESULT_SERIES, indicatorId);

			if (formula == null)
			{
				// The initial panel is looked up by the formula's own name, not by a formatted
				// series name.
				int panel = _chartUiHelper.GetPanelIndex(formulaItem.Name);
				formula = new ChartFormula(symbol, formulaItem, resultSeria, reverseResultSeria, panel, panel);
			}
			formula.ResultSeria = resultSeria;
			formula.ReverseResultSeria = reverseResultSeria;
			formula.Symbol = symbol;
			formula.SeriesCount = 0;

			if (!addToNewPanel)
			{
				if (!_chartUiHelper.IsSeriesPloted(formula.ResultSeria)
					&& !_chartUiHelper.IsSeriesPloted(formula.ReverseResultSeria))
				{
					string symbolBarsSeries = StockChartXHelper.GetSeriesName(symbol, OhlcType.Close);
					int panelIndex = _chartUiHelper.GetPanelIndex(symbolBarsSeries);
					formula.ResultSeriaPanel = panelIndex;
					formula.ReverseResultSeriaPanel = panelIndex;
				}
			}
			return formula;
		}

		private void NotifyError(string message)
		{
			Telerik.WinControls.RadMessageBox.Show(message, "Script Error",
				MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
		}

		/// <summary>
		/// Returns the smallest id, counting up from 0, that no listed indicator with this name
		/// uses and that no plotted series name uses. For example, if ids 0 and 1 are taken, the
		/// result is 2.
		/// </summary>
		private int GetNextIndicatorId(string indicatorName, string seriesName)
		{
			int nextId = -1;
			string seriesNameWithId = string.Empty;

			do
			{
				seriesNameWithId = FormatSeries(indicatorName, seriesName, ++nextId);
			}
			while (_indicators.Any(x => x.Name == indicatorName && x.Id == nextId) || 
				_chartUiHelper.IsSeriesPloted(seriesNameWithId));

			return nextId;
		}

		private string FormatSeries(string indicatorName, string seriesName, int id)
		{
			return string.Format(SERIES_FORMAT, indicatorName, id, seriesName);
		}

		/// <summary>
		/// Splits once on "_#" and then once on '_'. For example, "A_B_#12_REVERSE_RESULT" gives
		/// ("A_B", "REVERSE_RESULT", 12). A non-numeric id becomes 0, and a name missing either
		/// separator gives null.
		/// </summary>
		private Tuple<string, string, int> ParseSeriesName(string seriesName)
		{
			Tuple<string, string, int> result = null;
			if (!string.IsNullOrWhiteSpace(seriesName))
			{
				var splits = seriesName.Split(new string[] { "_#" }, 2, StringSplitOptions.None);
				if (splits.Length == 2)
				{
					string indName = splits[0];
					var additional = splits[1].Split(new[] { '_' }, 2);
					if (additional.Length == 2)
					{
						int.TryParse(additional[0], out int id);
						string sName = additional[1];

						result = new Tuple<string, string, int>(indName, sName, id);
					}
				}
			}
			return result;
		}
	}
}
