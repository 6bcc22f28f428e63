/*
 * Fourteen color slots for parts of order and position lines, numbered 0 to 13 by position. Twelve
 * of them form back-and-fore pairs for one part, leaving the border and the tick.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("C55D814E-229E-4701-A468-1AEF1C4F9136")]
	public enum OrderPositionColorType
	{
		opcBorderColor,
		opcCloseButtonBackColor,
		opcCloseButtonForeColor,
		opcTIFBackColor,
		opcTIFForeColor,
		opcGroupOrdersNameBackColor,
		opcGroupOrdersNameForeColor,
		opcOrderTypeBackColor,
		opcOrderTypeForeColor,
		opcDifferencePriceBackColor,
		opcDifferencePriceForeColor,
		opcTextBackColor,
		opcTextForeColor,
		opcTickForeColor
	}
}
