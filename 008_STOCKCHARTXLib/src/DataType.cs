/*
 * Points-or-percent choice, plus a negative marker member far outside the 1 and 2.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("F24237D5-3AD4-436D-9555-94EF8CCE00D6")]
	public enum DataType
	{
		dtNullValue = -987654321,
		dtPoints = 1,
		dtPercent = 2
	}
}
