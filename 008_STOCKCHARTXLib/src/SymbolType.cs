/*
 * Trade signal symbol kinds with explicit values 1, 2, 3, 5, 6 and 7; no member has 4. Each value
 * equals its ObjectType twin.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("F24289D5-3AD6-436D-9355-92EF8CCE00D1")]
	public enum SymbolType
	{
		soBuySymbolObject = 1,
		soSellSymbolObject = 2,
		soExitSymbolObject = 3,
		soExitLongSymbolObject = 5,
		soExitShortSymbolObject = 6,
		soSignalSymbolObject = 7
	}
}
