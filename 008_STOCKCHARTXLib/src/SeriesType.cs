/*
 * Series chart kinds with explicit numbers from 500 to 506, each equal to its ObjectType chart
 * twin.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("F24289D5-3AD6-436D-9555-94EF8CCE00D6")]
	public enum SeriesType
	{
		stLineChart = 502,
		stVolumeChart = 503,
		stStockBarChart = 500,
		stStockBarChartHLC = 506,
		stCandleChart = 501
	}
}
