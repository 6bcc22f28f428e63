/*
 * Scale kind and alignment share one enum, so stLinearScale equals stAlignLeft (1) and
 * stSemiLogScale equals stAlignRight (2).
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("F24289D5-3AD6-436D-7355-94EF8CCE00D6")]
	public enum ScaleType
	{
		stLinearScale = 1,
		stSemiLogScale = 2,
		stAlignLeft = 1,
		stAlignRight = 2
	}
}
