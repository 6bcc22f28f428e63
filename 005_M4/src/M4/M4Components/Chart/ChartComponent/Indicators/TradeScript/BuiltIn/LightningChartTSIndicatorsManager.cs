/*
 * Keeps a registry of TradeScript-style indicators that wrap TASDK indicator objects, calculates
 * them over per-symbol lists of DataRecord, and writes their output into the chart UI helper. The
 * output goes into the X, Y, Z, dot-size or spider-chart collections, chosen by the Chart2D3D
 * mode. Adding an indicator goes AddIndicator → UpdateParameters (which binds TASDK sources to
 * cached records) → AddToChart → PlotIndicator → PlotSeries, and ends with registration in
 * _indicators. On each quote, Update first refreshes the cached records through UpdateRecords,
 * then recalculates that symbol's indicators and pushes the new values. SVA studies are fetched
 * from a remote formulas service, decompressed, XML-deserialized and cached per symbol and feed
 * under _svaLocker; _indicators and _records are locked on themselves where shared.
 */
using CommonObjects;
using M4.Chart;
using M4.ChartTools.CustomIndicatorMenu;
using M4.M4Components.Chart.ChartComponent.Base;
using M4.Chart.ChartTools.SVAIndicators;
using M4.Chart.ChartTools.SVAIndicators.Helpers;
using M4.Chart.ChartTools.TSIndicators;
using M4.Chart.ChartTools.TSIndicators.Base;
using M4.Chart.ChartTools.TSIndicators.Forms;
using M4.M4Components.Chart.ChartComponent.Base.Interfaces;
using M4.M4Components.Chart.ChartComponent.Indicators;
using M4.M4Components.Chart.ChartComponent.MultiSymbol;
using M4.M4Components.Chart.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Telerik.WinControls;
using TASDK;
using System.ServiceModel;
using System.Xml.Serialization;



namespace M4.M4Components.Chart.ChartComponent.Indicators.TradeScript.BuiltIn
{
	using Variable = TASDK.Variable;
	public class LightningChartTSIndicatorsManager
	{
		#region Fields

		/// <summary>
		/// Sentinel for an absent price. Bars whose close equals it are dropped when records are
		/// built, GetValidValue maps it to 0, and ExtendIndicatorValue writes it into unmatched
		/// slots.
		/// </summary>
		private const double INVALID_DOUBLE_VALUE = -987654321d;

		private ILightningChartUIHelper _chartUiHelper;
		private LightningChartManager _chartManager;
		private LightningChartSymbolManager _symbolsManager;
		private frmMain _frmMain;
		private Chart2D3D _chart2D3D;
		/// <summary>
		/// Plotted indicators, identified by Name plus Id. Ids count from 0 for each name (see
		/// GetNextIndicatorId), so two instances of one indicator can coexist.
		/// </summary>
		private List<TSIndicator> _indicators = new List<TSIndicator>();
		private object _svaLocker = new object();
		/// <summary>
		/// SVA cache: for each symbol/feed request, a map from breakpoint to its study. Filled by
		/// GetSVALines and read by Find, both under _svaLocker.
		/// </summary>
		private Dictionary<SVARequest, Dictionary<Breakpoint, SVAStudy>> _svaStudies = new Dictionary<SVARequest, Dictionary<Breakpoint, SVAStudy>>();
		//<Symbol,DataRecords>
		private Dictionary<string, List<DataRecord>> _records = new Dictionary<string, List<DataRecord>>();

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Takes the UI helper and symbol manager from the chart manager, and the main form from
		/// its static instance, so those must be set before construction.
		/// </summary>
		public LightningChartTSIndicatorsManager(LightningChartManager chartManager, Chart2D3D chart2D3D)
		{
			_chartManager = chartManager;
			_chartUiHelper = chartManager.ChartHelper;
			_symbolsManager = chartManager.SymbolsManager;
			_frmMain = frmMain.GInstance;
			_chart2D3D = chart2D3D;
		}

		#endregion Constructor

		#region PublicMethods

		/// <summary>
		/// Only drops the indicator registry, without taking its lock; the cached records and SVA
		/// studies are kept.
		/// </summary>
		public void Clear()
        {
			_indicators.Clear();
        }

		public void Update(QuoteUpdate update)
		{
			TSIndicator[] indicators;

			// Takes a snapshot under the lock so the slow calculation below runs without holding
			// it. Only indicators whose Symbol equals the quote's symbol are recalculated.
			lock (_indicators) indicators = _indicators.Where(x => x.Symbol == update.Symbol.Name).ToArray();
			// Records are refreshed before calculating so that the incoming bar is part of the
			// calculation range.
			UpdateRecords(update);

			foreach (var indicator in indicators.Where(x => x.Symbol == update.Symbol.Name))
			{
				int indicatorId = indicator.Id;
				string indSymbol = indicator.GetSymbol();
				List<DataRecord> indiRecords = null;
				if (!string.IsNullOrWhiteSpace(indSymbol))
				{
					lock (_records) _records.TryGetValue(indSymbol, out indiRecords);
				}

				// Range length is the cached record count for the indicator's symbol, or the
				// symbol manager's count when none is cached. For example, 500 cached records give
				// Calculate(0, 500).
				int recordsCount = indiRecords?.Count ?? _symbolsManager.RecordsCount;


				Dictionary<string, List<double>> result = null;
				try
				{
					// The first failure triggers UpdateParameters, which rebuilds the TASDK object
					// and re-binds its sources to the current record lists, and then one retry. A
					// second failure falls through to the outer catch.
					try
					{
						result = indicator.Calculate(0, recordsCount);
					}
					catch
					{
						UpdateParameters(indicator);
						result = indicator.Calculate(0, recordsCount);
					}


					foreach (var series in indicator.Series.Where(x => x.isSerieNeed))
					{
						//Формат серии

						FormatSeries(indicator.Name, series.Name, indicatorId);

						//изменить серии в событии

						string serieName = series.DisplayName;
						var date = update.Bar.TradeDate;

						//serie update



						var list = result[serieName];
						// Series lists are keyed by DisplayName. The last value is read at
						// recordsCount - 1, so a shorter list throws here and is handled by the
						// outer catch.
						var lastValueInList = list[recordsCount - 1];
						if (_chart2D3D == Chart2D3D.SpiderChart)
                        {

							// Replaces the list of an entry that PlotSeries created. If that entry
							// is missing, the indexer throws into the outer catch.
							_chartUiHelper.DictionarySpiderChart[indicator.Name][indicator.Symbol].List = list;
							continue;
						}

						// In Undefined or Single3D mode only the latest value is pushed as a
						// scalar; other modes replace the whole per-symbol list. For Z the scalar
						// path is taken only in Single3D, so Undefined writes to DictionaryValueZ.
						switch (indicator.Parameter3D)
						{
							case Parameter3D.X:
								if (_chart2D3D == Chart2D3D.Undefined || _chart2D3D == Chart2D3D.Single3D)
								{
									_chartUiHelper.ValueX = lastValueInList;
									continue;
								}
								else
								{
									_chartUiHelper.DictionaryValueX[indicator.Symbol].List = list;
									continue;
								}
							case Parameter3D.Y:
								if (_chart2D3D == Chart2D3D.Undefined || _chart2D3D == Chart2D3D.Single3D)
								{
									_chartUiHelper.ValueY = lastValueInList;
									continue;
								}
								else
								{
									_chartUiHelper.DictionaryValueY[indicator.Symbol].List = list;
									continue;
								}
							case Parameter3D.Z:
								if (_chart2D3D == Chart2D3D.Single3D)
								{
									_chartUiHelper.ValueZ = lastValueInList;
									continue;
								}
								else
								{
									_chartUiHelper.DictionaryValueZ[indicator.Symbol].List = list;
									continue;
								}
							case Parameter3D.DotSize:
								if (_chart2D3D == Chart2D3D.Undefined || _chart2D3D == Chart2D3D.Single3D)
								{
									_chartUiHelper.ValueDotSize = lastValueInList;
									continue;
								}
								else
								{
									_chartUiHelper.DictionaryDotSize[indicator.Symbol].List = list;
									continue;
								}
						}
						
					}
				}
				catch (Exception ex)
				{
					// The indicator, with its direct dependents, is taken off the chart only if it
					// had calculated before and its result is missing or any series length differs
					// from recordsCount. For example, a 499-value series against 500 records
					// removes it. Either way a warning is written.
					if (indicator.CalculatedRecordCount > 0)
					{
						if (result == null || result.Values.Any(x => x.Count != recordsCount))
						{
							RemoveFromChart(indicator.Name, indicatorId);
						}
					}

					frmMain.GInstance.WriteOutput("Indicator \"" + indicator.Name + "\" calculation error. " + ex.Message, OutputIcon.Warning, OutputType.Messages);
				}
			}
		}

		private void UpdateSeries(string seriesName, DateTime time, double value, bool isNewBar)
		{

		}

		/// <summary>
		/// Brings every cached record list in line with the chart data after a quote, choosing
		/// between a full rebuild and an incremental append or replace.
		/// </summary>
		private void UpdateRecords(QuoteUpdate update)
		{
			string[] symbols;
			lock (_records) symbols = _records.Keys.ToArray();

			// Keys were copied under the lock so the loop can run while other threads add symbols.
			foreach (var symbol in symbols)
			{

				var qu = update;
				// The quote's own symbol uses the quote as is. Other cached symbols react only to
				// new-bar quotes, so that all lists gain a bar at the same date.
				if (symbol != update.Symbol?.Name)
				{
					if (!update.isNewBar) continue;
					// if quote is new bar and quote symbol is not current symbol
					// use an empty bar with the new bar's date
					qu = new QuoteUpdate()
					{
						isNewBar = true,
						Bar = BarFactory.Create(update.Bar.TradeDate, 0, 0)
					};
				}

				List<DataRecord> records;
				// The symbol may have been removed since the key snapshot; it is then skipped.
				lock (_records)
				{
					if (!_records.TryGetValue(symbol, out records))
						continue;
				}

				var beforeCount = records.Count;

				var data = _chartManager.GetDataBySymbol(symbol);
				if (data == null)
				{
					continue;
				}

				// Counts how many chart bars are newer than the last cached record by scanning
				// from the end. For example, with cached last 10:05 and data ending 10:04, 10:05,
				// 10:06, the result is 1.
				int ofsdiff = 0;
				if (records.Any())
				{
					DateTime lastRecord = records.Last().DateTime;
					for (int i = data.Count-1; i >= 0; --i)
					{
						if (data[i].TradeDate <= lastRecord) break; // found
						ofsdiff++;
					}
				}
				else
                {
					// With an empty cache every chart bar counts as missing, so data with more
					// than one bar forces the full rebuild below.
					ofsdiff = data.Count - beforeCount;
				}

				// если в данные пришли более новые чем рассчитанный индикатор или
				// последний в списке рассчитаный был новым, но пришел обновленный бар, а не новый
				// то нужно пересоздать список дат для SVA
				if ((ofsdiff > 1) || (ofsdiff == 1 && !qu.isNewBar))
				{
					//обновить весь список
					records.Clear();
					records.AddRange(data.Where(bar => bar.ClosePrice != INVALID_DOUBLE_VALUE).Select(item => GetDataRecord(item)));
				}
				else
				{
					// Incremental path: a new bar is appended unless its close is 0 (which drops a
					// zero-priced placeholder), and an updated bar overwrites the last record.
					int last = records.Count - 1;

					var updated = qu.Bar;
					if (qu.isNewBar)
					{
						if (updated.ClosePrice != 0)
							records.Add(GetDataRecord(updated));
					}
					else
					{
						records[last] = GetDataRecord(updated);
					}
				}
			}
		}

		/// <summary>
		/// Removes the named instance together with every indicator whose Source parameter points
		/// at one of its series. Dependents are collected only one level deep, because
		/// GetDependencies is called only with the removed indicator's own series names.
		/// </summary>
		private void RemoveFromChart(string indicatorName, int id)
		{
			TSIndicator indicator;

			lock (_indicators) indicator = _indicators.Find(x => x.Name == indicatorName && x.Id == id);

			if (indicator != null)
			{
				List<TSIndicator> combinedIndicators = new List<TSIndicator>() { indicator };
				foreach (var item in indicator.Series)
				{
					string seriesName = FormatSeries(indicator.Name, item.Name, id);
					List<TSIndicator> dependencies = GetDependencies(seriesName);
					combinedIndicators.AddRange(dependencies);
				};

				foreach (TSIndicator item in combinedIndicators)
				{
					GetIndicatorSeries(item, item.Id);
					lock (_indicators) _indicators.Remove(item);

				}
			}
		}

		/// <summary>
		/// A dependent is an indicator with a Source parameter whose value equals the formatted
		/// series name exactly, as built by FormatSeries (for example "BollingerBands 2 Top").
		/// </summary>
		public List<TSIndicator> GetDependencies(string seriesName)
		{
			List<TSIndicator> result;
			lock (_indicators)
			{
				result = _indicators.FindAll(x => x.Parameters.Any(p => p.Type == ParameterType.Source && object.Equals(p.Value, seriesName)));
			}
			return result;
		}

		/// <summary>
		/// Добавление созданного существующим алгоритмом индикатора
		/// </summary>
		/// <param name="indicator"></param>
		/// <param name="parameter3D"></param>
		/// <param name="symbolName"></param>
		public void AddIndicator(TSIndicator indicator, Parameter3D parameter3D, string symbolName)
		{
			TASDK.IndicatorItem item = GetTASDKIndicatorByName(indicator.Name);

			indicator.TASDKIndicator = item.IndciatorObject;
			indicator.Parameter3D = parameter3D;

			var source = indicator.Parameters.FirstOrDefault(p => p.Type == ParameterType.Source);
			if (source != null)
			{
				source.Value = symbolName + source.Value.ToString();
			}
			var symbol = indicator.Parameters.FirstOrDefault(p => p.Type == ParameterType.Symbol);
			if (symbol != null)
			{
				symbol.Value = symbolName;
			}
			// обновить параметры
			UpdateParameters(indicator);

			// вставка индикатора на график
			AddToChart(indicator);
		}

		/// <summary>
		/// Creates an instance with the next free id, fills its combo lists, enables only the first
		/// series and shows the settings dialog. It returns the indicator only on OK; nothing is
		/// plotted or registered here.
		/// </summary>
		public TSIndicator AddTSIndicator(string indicatorName)
		{
			TASDK.IndicatorItem item = GetTASDKIndicatorByName(indicatorName);
			if (item != null)
			{
				TSIndicator tsi = new TSIndicator(GetNextIndicatorId(item.Name), item);
				InitSource(tsi);  // поставить первым доступным источником
				tsi.Series[0].isSerieNeed = true;

				using (var f = new UpdateIndicatorDialog(tsi, true))
				{
					if (f.ShowDialog().IsOk())
					{
						return tsi;
					}	
				}
			}

			return null;
		}

		/// <summary>
		/// Shows the settings dialog for an existing indicator and returns it unchanged on OK, or
		/// null otherwise.
		/// </summary>
		public TSIndicator AddTSIndicator(TSIndicator indicator)
		{
			using (var f = new UpdateIndicatorDialog(indicator, true))
			{
				if (f.ShowDialog().IsOk())
				{
					return indicator;
				}
				else
				{
					return null;
				}
			}
		}

		#endregion PublicMethods

		#region PrivateMethods

		//вставка индикатора на график, создание новой серии
		private void AddToChart(TSIndicator indicator, int id = -1, List<IndicatorSeriesInfo> indicatorSeries = null)
		{
			// A non-empty symbol without chart data aborts with an alert. An empty symbol skips
			// the check and plots against the default record count.
			string symbol = indicator.GetSymbol();
			if (!string.IsNullOrWhiteSpace(symbol) && _chartManager.GetDataBySymbol(symbol) == null)
			{
				frmMain.GInstance.WriteWarningOutput("Can't insert TS indicator " + indicator.Name + ". Symbol " + symbol + " not found.", OutputIcon.Warning, OutputType.Alerts);
				return;
			}

			PlotIndicator(indicator, id, indicatorSeries);
		}

		/// <summary>
		/// Calculates the indicator over its whole record range, plots each needed series, then
		/// stores the indicator in the registry under its id.
		/// </summary>
		private void PlotIndicator(TSIndicator indicator, int id = -1, List<IndicatorSeriesInfo> indicatorSeries = null)
		{
			int panelIndex = -1;

			if (id == -1)
			{
				// Id -1 means a new instance: it takes the next id for this name, so the series
				// names it plots are unique.
				id = GetNextIndicatorId(indicator.Name);
			}

			try
			{
				Dictionary<string, List<double>> curveValues = null;
				int recordsCount = GetIndicatorRecordCount(indicator);
				// Nothing to calculate: returning here, like the calculation-error return below,
				// leaves the indicator unregistered.
				if (recordsCount == 0) return;

				try
				{
					curveValues = indicator.Calculate(0, recordsCount);
				}
				catch (Exception ex)
				{
					RadMessageBox.Show("Symbol " + indicator.Symbol + " " + "Indicator " + "\"" + indicator.Name + "\"" + " calculation error. " + ex.Message, "Error dialog", System.Windows.Forms.MessageBoxButtons.OK, RadMessageIcon.Error);
					return;
				}


				foreach (var series in indicator.Series.Where(x => x.isSerieNeed))
				{
					if (indicatorSeries != null)
					{
						// Saved series info (for example from a restored layout) supplies the
						// panel by series name; without it the panel defaults to 0.
						var serieInfo = indicatorSeries.Find(x => x.Name == series.Name);
						if (serieInfo != null)
						{
							panelIndex = serieInfo.Panel;
						}
					}

					if (panelIndex == -1 && panelIndex < 0)
					{
						panelIndex = 0;
					}

					var serieName = series.DisplayName;
					var dates = _symbolsManager.GetDate(indicator.Symbol);
					var values = curveValues[serieName].ToArray();

					var indicatorRecords = GetDataRecords(indicator);

                    var recordsCountInDataSet = indicatorRecords?.Count ?? _symbolsManager.RecordsCount;
                    var seriesName = FormatSeries(indicator.Name, series.Name, id);

                    // The flag passed is true when the value count differs from the indicator's
                    // record count, for example 499 values against 500 records.
                    if (!PlotSeries(seriesName, panelIndex, dates, values, indicator.Parameter3D,
						values.Length != recordsCountInDataSet, indicator.Symbol, indicator.Name))
					{
						break;
					}
				}
			}
			catch (Exception ex)
			{
				RadMessageBox.Show(ex.Message, "Error dialog", System.Windows.Forms.MessageBoxButtons.OK, RadMessageIcon.Error);
			}
			// Reached after any plotting exception too, so the indicator is registered even if
			// some series failed to draw.
			indicator.SetId(id);

			lock (_indicators)
			{
				// Re-plotting an existing name and id replaces the entry instead of adding a
				// duplicate.
				int index = _indicators.FindIndex(x => x.Name == indicator.Name && x.Id == id);
				if (index >= 0)
				{
					_indicators[index] = indicator;
				}
				else
				{
					_indicators.Add(indicator);
				}
			}
		}

		/// <summary>
		/// Same count rule as in Update: the cached list length for the indicator's symbol, or the
		/// symbol manager's count.
		/// </summary>
		private int GetIndicatorRecordCount(TSIndicator indicator)
		{
			return GetDataRecords(indicator)?.Count ?? _symbolsManager.RecordsCount;
		}
		/// <summary>
		/// Returns null when the indicator has no symbol or its symbol has no cached list yet.
		/// </summary>
		private List<DataRecord> GetDataRecords(TSIndicator indicator)
		{
			string indSymbol = indicator.GetSymbol();
			if (string.IsNullOrEmpty(indSymbol)) return null;

			lock (_records) return _records.TryGetValue(indSymbol, out List<DataRecord> res) ? res : null;
        }

		// РАСЧИТАННЫЙ ИНДИКАТОР по набору данных А
		// В наборе данных Б есть еще записи, которых нет у А
		// в таком случае мы не знаем как их стыковать с рассчитанным инликатоором по набору Б
		private double[] ExtendIndicatorValue(List<DataRecord> indicatorDate, double[] indicatorValue, List<DateTime> symbolDate)
        {
			// Places values computed on indicatorDate onto the symbolDate timeline. Both date
			// lists are walked forward together, so both must be ascending, and dates match only
			// when exactly equal. For example, dates [d1, d3] with values [5, 7] on the timeline
			// [d1, d2, d3] give [5, sentinel, 7]. Equal lengths return the input as is.
			if (indicatorValue.Length == symbolDate.Count)
				return indicatorValue;

			// With no indicator dates every slot becomes the sentinel.
			if (!indicatorDate.Any())
				return Enumerable.Repeat(INVALID_DOUBLE_VALUE, symbolDate.Count).ToArray();

			int idx = 0;
			var curDate = indicatorDate[idx].DateTime;

			var res = new double[symbolDate.Count];

			for (int i = 0; i < symbolDate.Count; i++)
            {
				if (symbolDate[i] == curDate)
                {
					res[i] = indicatorValue[idx];
					if (++idx < indicatorDate.Count)
						curDate = indicatorDate[idx].DateTime;
				}
				else
				{ // заглушка
					res[i] = INVALID_DOUBLE_VALUE;
				}
			}

			return res;
        }

		/// <summary>
		/// Publishes one series into the UI helper collection chosen by chart mode and 3D role. An
		/// existing per-symbol entry is removed before the add, so Dictionary.Add does not throw on
		/// a duplicate key.
		/// </summary>
		private bool PlotSeries(string seriesName, int panel, IList<DateTime> dates, double[] values,
			Parameter3D parameter3D, bool replaceZeroToNull = false, string symbol = null, string IndicatorName = null)
		{
			var list = values.ToList();

			if (_chart2D3D == Chart2D3D.SpiderChart)
            {
				if (_chartUiHelper.DictionarySpiderChart.ContainsKey(IndicatorName))
				{
					_chartUiHelper.DictionarySpiderChart[IndicatorName].Remove(symbol);
					// Decimals is the scale byte of the last value as a decimal: GetBits()[3]
					// keeps the scale in bits 16–23, and byte 2 of it on a little-endian machine
					// is that scale. For example, 1.25 gives 2. An empty list makes Last() throw.
					_chartUiHelper.DictionarySpiderChart[IndicatorName].Add(symbol, new NameWithListDoubleAndDecimals() { Name = symbol, List = list, Decimals = BitConverter.GetBytes(decimal.GetBits((decimal)list.Last())[3])[2] });
				}
				else
				{
					_chartUiHelper.DictionarySpiderChart.Add(IndicatorName, new Dictionary<string, NameWithListDoubleAndDecimals>());
					_chartUiHelper.DictionarySpiderChart[IndicatorName].Add(symbol, new NameWithListDoubleAndDecimals() { Name = symbol, List = list, Decimals = BitConverter.GetBytes(decimal.GetBits((decimal)list.Last())[3])[2] });
				}

				return true;
			}



			// Undefined and Single3D replace the single list for the role; other modes keep one
			// list per symbol. Z uses the single list only in Single3D.
			switch (parameter3D)
			{
				case Parameter3D.X:
					if (_chart2D3D == Chart2D3D.Undefined || _chart2D3D == Chart2D3D.Single3D)
					{
						_chartUiHelper.ListX = values.ToList();
						break;
					}
					else
					{
						if (_chartUiHelper.DictionaryValueX.ContainsKey(symbol))
						{
							_chartUiHelper.DictionaryValueX.Remove(symbol);
						}
						_chartUiHelper.DictionaryValueX.Add(symbol, new NameWithListDouble() { Name = symbol, List = list });
						break;
					}
				case Parameter3D.Y:
					if (_chart2D3D == Chart2D3D.Undefined || _chart2D3D == Chart2D3D.Single3D)
					{
						_chartUiHelper.ListY = values.ToList();
						break;
					}
					else
					{
						if (_chartUiHelper.DictionaryValueY.ContainsKey(symbol))
						{
							_chartUiHelper.DictionaryValueY.Remove(symbol);
						}
						_chartUiHelper.DictionaryValueY.Add(symbol, new NameWithListDouble() { Name = symbol, List = list });
						break;
					}
				case Parameter3D.Z:
					if (_chart2D3D == Chart2D3D.Single3D)
					{
						_chartUiHelper.ListZ = values.ToList();
						break;
					}
					else
					{
						if (_chartUiHelper.DictionaryValueZ.ContainsKey(symbol))
						{
							_chartUiHelper.DictionaryValueZ.Remove(symbol);
						}
						_chartUiHelper.DictionaryValueZ.Add(symbol, new NameWithListDouble() { Name = symbol, List = list });
						break;
					}
				case Parameter3D.DotSize:
					if (_chart2D3D == Chart2D3D.Undefined || _chart2D3D == Chart2D3D.Single3D)
					{
						_chartUiHelper.ListDotSize = values.ToList();
						break;
					}
					else
					{
						if (_chartUiHelper.DictionaryDotSize.ContainsKey(symbol))
						{
							_chartUiHelper.DictionaryDotSize.Remove(symbol);
						}
						_chartUiHelper.DictionaryDotSize.Add(symbol, new NameWithListDouble() { Name = symbol, List = list });
						break;
					}
			}

			return true;
		}

		private bool CheckReplaceZero(IList<double> values)
		{
			// True when any value lies outside [-1, 1]. For example, [0.2, -0.7] gives false and
			// [0.2, 3] gives true; null gives false.
			return values != null && values.Any(v => v > 1 || v < -1);
		}

		/// <summary>
		/// Обновить параметры: пересоздать TSI, проставить источники, вызвать обновление параметров
		/// </summary>
		/// <param name="indicator"></param>
		private void UpdateParameters(TSIndicator indicator)
		{
			// Order matters: sources are attached to the rebuilt TASDK object, and only after that
			// are the parameters pushed and the indicator initialised.
			indicator.Rebuild();
			SetIndicatorSources(indicator);
			indicator.UpdateParams();
			indicator.Init();
		}



		/// <summary>
		/// Установка источника для индикатора.
		/// Если индикатор принимает символ, а не поток данных, то ищется месятб истонка.
		/// Иначе определяется список входных потоков.
		/// </summary>
		/// <param name="indicator"></param>
		private void SetIndicatorSources(TSIndicator indicator)
		{
			if (indicator.TASDKIndicator == null) return;

			// если символ пустой, то определяем символ
			if (string.IsNullOrEmpty(indicator.Symbol))
			{
				var sources = indicator.Parameters.Where(p => p.Type == ParameterType.Source).ToList();
				foreach (var source in sources)
				{
					string sourceValue = source.Value?.ToString();
					if (!string.IsNullOrEmpty(sourceValue))
					{
						// The indicator inherits the symbol of the first source that names a
						// plotted TS indicator's series, or else a custom indicator known to
						// IndicatorsManager. If none matches, Symbol stays empty.
						TSIndicator indic = _indicators.FirstOrDefault(ind => ind.Series.Any(s => FormatSeries(ind.Name, s.Name, ind.Id) == sourceValue));
						if (!string.IsNullOrEmpty(indic?.Symbol))
						{
							indicator.Symbol = indic.Symbol;
							// нашли символ из источника
							break;
						}

						var customIndicator = _chartManager.IndicatorsManager.Get(sourceValue);
						if (!string.IsNullOrEmpty(customIndicator?.Symbol))
						{
							indicator.Symbol = customIndicator.Symbol;
							break;
						}
					}
				}
			}

			// Only TASDK parameters of type Source or SVAStudy need a Variable; all others are set
			// through UpdateParams.
			var source0Parameters = TASDKHelper.GetIndicatorParameters(indicator.TASDKIndicator as VariableIndicator)
				.FindAll(x => x.Type == IndicatorParameterType.Source || x.Type == IndicatorParameterType.SVAStudy);

			if (source0Parameters != null && source0Parameters.Count > 0)
			{
				foreach (IndicatorParameter parameter in source0Parameters)
				{
					if (!string.IsNullOrEmpty(parameter.DefaultSource) || parameter.Type == IndicatorParameterType.SVAStudy)
					{
						if (parameter.Type == IndicatorParameterType.SVAStudy)
						{ // sva study
							string symbol = indicator.Parameters.Find(x => x.Type == ParameterType.Symbol)?.Value as string;
							// Loads or reuses cached SVA lines over the symbol manager's full date
							// range, so Dates must not be empty here.
							GetSVALines(symbol, _chartManager.FeedName, _symbolsManager.Dates[0], _symbolsManager.Dates.Last());

							// The breakpoint acronym comes from the SVAName parameter that shares
							// this TASDK parameter's name, and Find matches it with newlines
							// stripped.
							string breakpoint = indicator.Parameters.Find(x => x.Type == ParameterType.SVAName && x.Name == parameter.Name)?.Value as string;
							var sva = Find(symbol, _chartManager.FeedName, breakpoint);
							var variableSVAIndicator = indicator.TASDKIndicator as VariableSVAIndicator;
							var vsva = new VariableSVA();
							if (sva != null)
							{
								List<DataRecord> records = GetRecords(symbol);

								//symbol

								vsva.BarsDate = new VariableDate(records);

								//symbol values

								vsva.SVADate = sva?.Values.Keys.ToList();
								vsva.SVAValue = sva?.Values.Values.Select(x => (double)x).ToList();
							}
							// Set even when no study was found, in which case the indicator gets
							// an empty VariableSVA.
							variableSVAIndicator.SetSVAVariable(vsva);
						}
						else
						{

							string symbol = indicator.Parameters.Find(x => x.Type == ParameterType.Symbol)?.Value as string;

							if (!string.IsNullOrEmpty(symbol))
							{
								// A fixed default source such as "close" is built from the
								// symbol's records. The type is chosen by suffix, and an unknown
								// name gives a null type for Activator.
								string source = parameter.DefaultSource.ToLower();
								Type type = GetSourceTypeByName(source);

								var records = GetRecords(symbol);

								Variable variable = Activator.CreateInstance(type, new object[] { records }) as Variable;
								indicator.SetSource(parameter.PropertyName, variable);
							}
						}
					}
					else
					{
						string sourceValue = indicator.Parameters.Find(x => x.Type == ParameterType.Source && x.Name == parameter.Name)?.Value as string;
						if (!string.IsNullOrEmpty(sourceValue))
						{
							Variable source = null;
							if (StockChartXHelper.IsOHLCSeries(sourceValue))
							{
								// An OHLC source string such as "XYZ.close" is split at the dots
								// and its last part picks the Variable type. The records come from
								// the indicator's own Symbol.
								string[] names = sourceValue.Split('.');
								string name = names[names.Length - 1];
								Type type = GetSourceTypeByName(name);

								var records = GetRecords(indicator.Symbol);

								source = Activator.CreateInstance(type, new object[] { records }) as Variable;
							}
							else
							{
								// Any other source string names another indicator's series, which
								// the chart manager resolves to a Variable.
								source = _chartManager.GetIndicatorSource(sourceValue);
							}

							if (source == null)
							{
								throw new ArgumentException("Invalid source", sourceValue);
							}
							indicator.SetSource(parameter.PropertyName, source);
						}
					}
				}
			}
		}

		/// <summary>
		/// Поиск SVAStudy
		/// </summary>
		/// <param name="symbol"></param>
		/// <param name="dataProvider"></param>
		/// <param name="acronym"></param>
		/// <returns></returns>
		public SVAStudy Find(string symbol, string dataProvider, string acronym)
		{
			SVAStudy result;
			lock (_svaLocker)
			{
				var r = new SVARequest() { Symbol = symbol, DataFeed = dataProvider };
				if (_svaStudies.ContainsKey(r))
				{
					result = _svaStudies[r].FirstOrDefault(x => object.Equals(x.Key.Acronym.Replace("\n", ""), acronym)).Value;
				}
				else
				{
					result = null;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the shared cached record list for a symbol, creating it from chart data without
		/// sentinel bars on first use. A null or empty symbol returns null silently; a symbol
		/// without chart data returns null with a warning.
		/// </summary>
		private List<DataRecord> GetRecords(string symbol)
		{
			List<DataRecord> records = null;
			if (!string.IsNullOrEmpty(symbol))
			{
				var quotes = _chartManager.GetDataBySymbol(symbol)?.Where(bar => bar.ClosePrice != INVALID_DOUBLE_VALUE).ToList();
				if (quotes == null)
				{
					frmMain.GInstance.WriteWarningOutput("No data found for symbol " + symbol + ".", OutputIcon.Warning, OutputType.Alerts);
					return null;
				}

				lock (_records)
				{
					if (!_records.TryGetValue(symbol, out records))
					{
						records = quotes.Select(item => GetDataRecord(item)).ToList();
						_records.Add(symbol, records);
					}
					else
					{
						// Rebuilt in place only when the bar count changed. A list of the same
						// count is returned as is, so changes inside existing bars reach it only
						// through UpdateRecords.
						if (records.Count != quotes.Count)
						{
							records.Clear();
							records.AddRange(quotes.Select(item => GetDataRecord(item)));
						}
					}
				}
			}

			return records;

		}

		/// <summary>
		/// Возвращает тип переменной по названию на основе
		/// шаблона - последнее слово в названии.
		///  //OHLC/high
		///  //SYMBOL/high
		/// 
		/// PriceScript API может не поддерживать эти источники.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private Type GetSourceTypeByName(string name)
		{
			// Checks are case-sensitive suffix tests made in this order; for example "xyz.high"
			// gives VariableHigh. An unmatched name gives null.
			if (name.EndsWith("open"))
				return typeof(VariableOpen);
			if (name.EndsWith("high"))
				return typeof(VariableHigh);
			if (name.EndsWith("low"))
				return typeof(VariableLow);
			if (name.EndsWith("close"))
				return typeof(VariableClose);
			if (name.EndsWith("volume"))
				return typeof(VariableVolume);

			return null;
		}

		/// <summary>
		/// Returns the SVA studies for a symbol and feed, reloading them from the service when the
		/// cache cannot cover the range. Without SVA access the result is an empty map.
		/// </summary>
		public Dictionary<Breakpoint, SVAStudy> GetSVALines(string symbol, string dataProvider, DateTime startDate, DateTime endDate)
		{
			var symbolBreakPoints = new Dictionary<Breakpoint, SVAStudy>();
			if (CheckSVAAccess())
			{
				lock (_svaLocker)
				{
					var r = new SVARequest() { Symbol = symbol, DataFeed = dataProvider };
					// A reload happens when nothing is cached, or any study is empty, or the
					// requested dates fall outside a study's dates (compared by calendar day).
					// ExtendDates carries studies through tomorrow, so an end date up to today
					// does not force a reload, but an earlier start date does.
					if (!_svaStudies.ContainsKey(r) || _svaStudies[r].Count == 0
						|| _svaStudies[r].Values.Any(x => x.Values.Count == 0
						 || (startDate.Date < x.Values.Keys.Min().Date)
						 || (endDate.Date > x.Values.Keys.Max().Date)))
					{
						// The load runs while _svaLocker is held, so concurrent callers wait for
						// it.
						_svaStudies[r] = LoadSVAStudies(symbol, dataProvider, startDate, endDate);
					}
					symbolBreakPoints = _svaStudies[r];
				}
			}

			return symbolBreakPoints;
		}

		private Dictionary<Breakpoint, SVAStudy> LoadSVAStudies(string symbol, string dataProvider, DateTime startDate, DateTime endDate)
		{
			var output = new Dictionary<Breakpoint, SVAStudy>();
			// Requires a symbol, a provider and startDate strictly before endDate; otherwise the
			// result is empty.
			if (!string.IsNullOrEmpty(symbol) && !string.IsNullOrEmpty(dataProvider) && startDate < endDate)
			{
				try
				{
					var breakpoints = GetBreakpoints();
					var service = new FormulasService.Service();
					// One provider name is replaced by one of two service-side names depending on
					// the main form's stream flags. If neither flag is set it is sent unchanged.
					if (dataProvider == "Eikon")
					{
						if (frmMain.GInstance.EikonStream)
						{
							dataProvider = "Refinitiv Eikon";
						}
						else if (frmMain.GInstance.EikonMetastockStream)
						{
							dataProvider = "Metastock Xenith";
						}
					}
					byte[] bytes = service.GetSVAMetrics(symbol, dataProvider, startDate, endDate);
					// close the connection
					service.Dispose();

					MemoryStream stream = null;
					try
					{
						bytes = Utils.Decompress(bytes);
						stream = new MemoryStream(bytes);
						stream.Position = 0;
						XmlSerializer x = new XmlSerializer(typeof(List<SVAStudyParams>));
						List<SVAStudyParams> allMetrics = (x.Deserialize(stream)) as List<SVAStudyParams>;

						if (allMetrics != null)
						{
							foreach (var singleMetrics in allMetrics)
							{
								// A tagged metric becomes one study whose breakpoint acronym is
								// the first word of the tag; "SR Line" is assigned panel 1.
								if (!string.IsNullOrEmpty(singleMetrics.Tag))
								{
									var study = new SVAStudy() { Name = singleMetrics.Tag, Tag = singleMetrics.Tag, Symbol = symbol };
									if (singleMetrics.Dates != null && singleMetrics.Dates.Count > 0)
									{
										int count = singleMetrics.Dates.Count;
										for (int i = 0; i < count; i++)
										{
											DateTime datetime = singleMetrics.ToDate(singleMetrics.Dates[i]);
											// Assigned through the indexer, so a later entry with
											// the same date overwrites an earlier one.
											study.Values[datetime] = singleMetrics.Values[i];
										}

										ExtendDates(study.Values);
									}

									if (singleMetrics.Tag == "SR Line") study.PanelIndex = 1;

									string acronym = singleMetrics.Tag.Split(' ')[0];

									var breakpoint = new Breakpoint() { Name = singleMetrics.Tag, Acronym = acronym };
									output[breakpoint] = study;
								}
								else
								{
									// An untagged metric is expanded into one study per
									// breakpoint, each value scaled by that breakpoint's Multiply.
									// For example, 10 with Multiply 1.5 becomes 15.
									for(int i=0; i<breakpoints.Count; i++)
									{
										var breakpoint = breakpoints[i];

										var study = new SVAStudy { Tag = "SVA " + breakpoint.Acronym + " (" + breakpoint.Name + ")", Name = breakpoint.Name, Symbol = symbol };
										if (singleMetrics.Dates != null && singleMetrics.Dates.Count > 0)
										{
											int count = singleMetrics.Dates.Count;
											for (int i1 = 0; i1 < count; i1++)
											{
												DateTime date = singleMetrics.ToDate(singleMetrics.Dates[i1]);
												study.Values[date] = singleMetrics.Values[i1] * breakpoint.Multiply;
											}

											ExtendDates(study.Values);
										}
										output[breakpoint] = study;
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						string badData = "";
						if (stream != null)
						{
							using (StreamReader sr = new StreamReader(stream))
							{
								badData = sr.ReadToEnd();
							}
						}
						// The stream text is attached to the warning only when it is at most 250
						// characters or mentions "Exception".
						if ((badData.Length > 250) && !badData.Contains("Exception"))
						{
							badData = "";
						}
						_frmMain.WriteWarningOutput(string.Format("{0}{1}{2}", ex, Environment.NewLine, badData), OutputIcon.Warning, OutputType.Alerts);
					}
					finally
					{
						if (stream != null)
						{
							stream.Dispose();
						}
					}
				}
				catch (Exception ex)
				{
					// Failures before parsing, such as the service calls, are logged and leave the
					// output empty or partial.
					_frmMain.WriteOutput(ex);
				}

			}
			return output;
		}



		/// <summary>
		/// Продлить даты до текущей
		/// </summary>
		/// <param name="target"></param>
		private void ExtendDates(Dictionary<DateTime, decimal> target)
		{
			if (target.Count > 0)
			{
				var dt = target.Keys.Max().Date;
				var value = target[dt];
				var now = DateTime.Now.Date;
				while (dt <= now)
				{
					dt = dt.AddDays(1);
					target.Add(dt, value);
				}
			}
		}

		private TASDK.IndicatorItem GetTASDKIndicatorByName(string name)
		{
			// Clones the catalog entry so each TSIndicator owns its TASDK object; the result is
			// null when no catalog entry has that name.
			return TASDKHelper.Indicators.Find(indicator => indicator.Name == name)?.Clone();
		}

		/// <summary>
		/// Получить id нового индикатора
		/// </summary>
		/// <param name="indicatorName"></param>
		/// <returns></returns>
		private int GetNextIndicatorId(string indicatorName)
		{
			List<TSIndicator> indicators;
			lock (_indicators)
			{
				indicators = _indicators.FindAll(x => x.Name == indicatorName);
			}

			int result = -1;
			if (indicators.Count > 0)
			{
				result = indicators.Max(x => x.Id);
			}
			result++;
			return result;
		}

		/// <summary>
		/// Инициализация источников индикатора
		/// </summary>
		/// <param name="indicator"></param>
		/// <param name="id"></param>
		private void InitSource(TSIndicator indicator, int id = -1)
		{

			for (int i = 0; i < indicator.Parameters.Count; i++)
			{
				var item = indicator.Parameters[i];

				List<string> list = null;

				if (item.Type == ParameterType.MaType)
				{
					list = Field.GetMaType();
				}
				else if (item.Type == ParameterType.PointOrPercent)
				{
					list = Field.GetPersentOrPoint();
				}
				else if (item.Type == ParameterType.Source)
				{
					list = GetSeries(indicator, id);
				}
				else if (item.Type == ParameterType.Symbol)
				{
					list = new List<string>() { "Default" };
				}
				else if (item.Type == ParameterType.SVAName)
				{
					if (string.IsNullOrEmpty(item.Value as string))
					{
						list = GetBreakpointsNames().ToList();
					}
				}


				if (list != null)
				{
					item.Items = new List<ComboboxParameterItem>(list.Select(x => new ComboboxParameterItem(x)));
				}
			}
		}

		/// <summary>
		/// Список источников для индикатора
		/// </summary>
		/// <param name="indicator"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		private List<string> GetSeries(TSIndicator indicator, int id)
		{
			List<string> series = null;

			if (id == -1)
			{
				series = new List<string>();
				series.Add(".high");
				series.Add(".low");
				series.Add(".close");
				series.Add(".volume");
			}
			else
			{
				GetIndicatorSeries(indicator, id);
			}

			return series;
		}

		/// <summary>
		/// Полный список имен серий
		/// </summary>
		/// <param name="indicator"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		private List<string> GetIndicatorSeries(TSIndicator indicator, int id)
		{
			return indicator.Series.Select(x => FormatSeries(indicator.Name, x.Name, id)).ToList();
		}

		/// <summary>
		/// Имя с учетом _id и игнорированием пробелов
		/// </summary>
		/// <param name="indicatorName"></param>
		/// <param name="seriesName"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		private string FormatSeries(string indicatorName, string seriesName, int id)
		{
			if (indicatorName == seriesName) seriesName = string.Empty;

			string index = id.ToString();
			if (id == 0)
				index = string.Empty;

			string indicator = GetIndicatorName(indicatorName);

			return indicator + " " + index + " " + seriesName;
		}

		/// <summary>
		/// Имя индикатора для серии
		/// </summary>
		/// <param name="indicatorName"></param>
		/// <returns></returns>
		private string GetIndicatorName(string indicatorName)
		{
			// Spaces are removed so that the first space in a formatted series name always ends
			// the indicator part, which ParseSeriesName relies on.
			return indicatorName.Replace(" ", "");
		}

		public string[] GetBreakpointsNames()
		{
			// Produces entries like "ACR - Name", with newlines stripped from the acronym.
			return GetBreakpoints().Select(x => x.Acronym.Replace("\n", "") + " - " + x.Name).ToArray();
		}

		/// <summary>
		/// Calls the service and deserializes the breakpoint list on every call, with no caching.
		/// The list is empty without SVA access or on any failure.
		/// </summary>
		public List<Breakpoint> GetBreakpoints()
		{
			List<Breakpoint> breakPoints = new List<Breakpoint>();
			if (CheckSVAAccess())
			{
				MemoryStream stream = null;
				try
				{
					var service = new FormulasService.Service();
					// get metrics
					byte[] bytes = service.GetBreakpoints();
					// close the connection
					service.Dispose();
					stream = new MemoryStream(Utils.Decompress(bytes));
					stream.Position = 0;
					XmlSerializer x = new XmlSerializer(typeof(List<Breakpoint>));
					List<Breakpoint> allMetrics = (x.Deserialize(stream)) as List<Breakpoint>;
					if (allMetrics != null)
					{
						breakPoints = allMetrics;
					}
				}
				catch (Exception ex)
				{
					string badData = "";
					if (stream != null)
					{
						using (StreamReader sr = new StreamReader(stream))
						{
							badData = sr.ReadToEnd();
						}
					}
					if ((badData.Length > 250) && !badData.Contains("Exception"))
					{
						badData = "";
					}
					_frmMain.WriteWarningOutput(string.Format("{0}{1}{2}", ex, Environment.NewLine, badData), OutputIcon.Warning, OutputType.Alerts);
				}
				finally
				{
					if (stream != null)
					{
						stream.Dispose();
					}
				}
			}
			return breakPoints;
		}

		/// <summary>
		/// Проверка доступа к SVA метрикам
		/// </summary>
		/// <returns></returns>
		public bool CheckSVAAccess()
		{
			// SVA features are switched by a flag on the main form.
			return _frmMain.SVAIndicators;
		}


		/// <summary>
		/// Поиск источника по названию
		/// </summary>
		/// <param name="indicator"></param>
		/// <param name="sourceName"></param>
		/// <returns></returns>
		public Variable GetSourceByName(TSIndicator indicator, string sourceName)
		{
			if (indicator != null)
			{
				var seriesTuple = ParseSeriesName(sourceName);
				return indicator.GetSourceBySeriesName(seriesTuple.Item2);
			}
			return null;
		}

		private Tuple<string, string, int> ParseSeriesName(string seriesName)
		{
			Tuple<string, string, int> item = null;
			if (!string.IsNullOrWhiteSpace(seriesName))
			{
				// Splits into at most three parts, so a series name containing spaces stays whole.
				// A blank middle part means id 0, so "BollingerBands  Top" gives
				// ("BollingerBands", "Top", 0). Names with fewer than three parts give null.
				var parts = seriesName.Split(new[] { ' ' }, 3);
				if (parts.Length == 3)
				{
					var name = parts[0];
					var id = string.IsNullOrWhiteSpace(parts[1]) ? 0 : int.Parse(parts[1]);
					var series = parts[2];
					item = new Tuple<string, string, int>(name, series, id);
				}
			}
			return item;
		}

		/// <summary>
		/// Поиск индикатора по серии
		/// </summary>
		/// <param name="seriesName"></param>
		/// <returns></returns>
		public TSIndicator FindIndicator(string seriesName)
		{
			TSIndicator result = null;

			try
			{
				Tuple<string, string, int> item = ParseSeriesName(seriesName);
				string indicatorName = item.Item1;
				int id = item.Item3;

				lock (_indicators)
				{
					result = _indicators.Find(x => GetIndicatorName(x.Name) == indicatorName && x.Id == id);
				}
			}
			catch
			{ }

			return result;
		}

		/// <summary>
		/// Every price field and the volume map the sentinel to 0, so records never carry the
		/// sentinel.
		/// </summary>
		private DataRecord GetDataRecord(BarData bar)
		{
			return new DataRecord()
			{
				DateTime = bar.TradeDate,
				Open = GetValidValue(bar.OpenPrice),
				High = GetValidValue(bar.HighPrice),
				Low = GetValidValue(bar.LowPrice),
				Close = GetValidValue(bar.ClosePrice),
				Volume = (long)GetValidValue(bar.Volume)
			};
		}

		private double GetValidValue(double value)
		{
			return value == INVALID_DOUBLE_VALUE ? 0 : value;
		}

		#endregion PrivateMethods

		/// <summary>
		/// Returns how many indicators were removed for the symbol; its cached records stay in
		/// _records.
		/// </summary>
		public int RemoveIndicators(string symbol)
        {
			lock (_indicators)
			{
				return _indicators.RemoveAll(x => x.Symbol == symbol);
			}
		}
	}
}
