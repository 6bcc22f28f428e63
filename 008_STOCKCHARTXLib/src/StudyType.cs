/*
 * Twenty-one line study kinds, lsEllipse 0 through lsVerticalLine 20. The numbers follow list
 * position, so existing kinds keep their numbers only if new kinds are added at the end.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("F24289D1-3AD6-436D-7355-74EF8CCE07D7")]
	public enum StudyType
	{
		lsEllipse,
		lsRectangle,
		lsTrendLine,
		lsSpeedLines,
		lsGannFan,
		lsFibonacciArcs,
		lsFibonacciFan,
		lsFibonacciRetracements,
		lsFibonacciTimeZones,
		lsTironeLevels,
		lsQuadrantLines,
		lsRaffRegression,
		lsErrorChannel,
		lsFreehand,
		lsHorisontalLine,
		lsFibonacciExtensions,
		lsCallOut,
		lsFakeTextObject,
		lsTrendChannel,
		lsElliotWaveLabels,
		lsVerticalLine
	}
}
