/*
 * Chart object kinds with explicit numbers that match other enums. The chart entries equal
 * SeriesType's values; for example, otLineChart 0x1F6 is 502, the same as stLineChart. The symbol
 * entries 1 to 7 equal SymbolType's values.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("F24289D5-3AD6-436D-9355-94EF8CCE00D6")]
	public enum ObjectType
	{
		otTextObject = 0x1F8,
		otStaticTextObject = 0x1FE,
		otSymbolObject = 0x1F9,
		otTrendLineObject = 0x25C,
		/// <summary>
		/// Shares 0x25C with otTrendLineObject, so a switch cannot list both as separate cases, and
		/// turning 0x25C into a name yields only one of them.
		/// </summary>
		otLineStudyObject = 0x25C,
		otOrderLine = 0x25D,
		otPositionLine = 0x25E,
		otLineObject = 0x259,
		otBuySymbolObject = 1,
		otSellSymbolObject = 2,
		otExitSymbolObject = 3,
		otExitLongSymbolObject = 5,
		otExitShortSymbolObject = 6,
		otSignalSymbolObject = 7,
		otLineChart = 0x1F6,
		otVolumeChart = 0x1F7,
		otStockBarChart = 500,
		otStockBarChartHLC = 0x1FA,
		otCandleChart = 0x1F5,
		otIndicator = 0x1F1
	}
}
