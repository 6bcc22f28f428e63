/*
 * Keys for a line study's custom settings. The nine lcpBt members repeat the first nine in the
 * same order, so each lies 9 above its plain twin: lcpExtendLeft is 0 and lcpBtExtendLeft is 9.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("E740D121-C85E-4DA8-A50D-3E32EBBBDC79")]
	public enum LineStudyCustomParameterType
	{
		lcpExtendLeft,
		lcpExtendRight,
		lcpArrowTypeLeft,
		lcpArrowTypeRight,
		lcpShowLeftText,
		lcpShowRightText,
		lcpLeftTextPosition,
		lcpRightTextPosition,
		lcpHorisontalLinePercent,
		lcpBtExtendLeft,
		lcpBtExtendRight,
		lcpBtArrowTypeLeft,
		lcpBtArrowTypeRight,
		lcpBtShowLeftText,
		lcpBtShowRightText,
		lcpBtLeftTextPosition,
		lcpBtRightTextPosition,
		lcpBtHorisontalLinePercent
	}
}
