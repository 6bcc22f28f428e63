/*
 * Three cursor choices, mpNormal 0 through mpIndicator 2, numbered by position.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("F24237D5-3AD4-436D-9251-94EF8CCE00D7")]
	public enum MousePointer
	{
		mpNormal,
		mpHourGlass,
		mpIndicator
	}
}
