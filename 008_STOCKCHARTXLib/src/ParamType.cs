/*
 * Indicator parameter kinds, numbered implicitly from ptMAType 0 to ptBool 36. ptSource through
 * ptSource3 sit at 3 to 6 and ptPeriods at 9, so inserting a member renumbers every later one.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("1AC919F8-0FAB-4098-A289-878EF8B41F5F")]
	public enum ParamType
	{
		ptMAType,
		ptPctDMAType,
		ptSymbol,
		ptSource,
		ptSource1,
		ptSource2,
		ptSource3,
		ptVolume,
		ptPointsOrPercent,
		ptPeriods,
		ptCycle1,
		ptCycle2,
		ptCycle3,
		ptShortTerm,
		ptLongTerm,
		ptRateOfChange,
		ptPctKPeriods,
		ptPctKSlowing,
		ptPctDSmooth,
		ptPctKSmooth,
		ptPctDDblSmooth,
		ptPctDPeriods,
		ptPctKDblSmooth,
		ptShortCycle,
		ptLongCycle,
		ptStandardDeviations,
		ptR2Scale,
		ptMinAF,
		ptMaxAF,
		ptShift,
		ptFactor,
		ptSignalPeriods,
		ptLimitMoveValue,
		ptMinTickVal,
		ptLevels,
		ptBarHistory,
		ptBool
	}
}
