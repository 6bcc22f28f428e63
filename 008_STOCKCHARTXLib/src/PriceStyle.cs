/*
 * Nine price display styles, psStandard 0 through psHeikinAshi 8, numbered by position.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("F24289D5-3AD6-436D-9555-91EF3CCE00D6")]
	public enum PriceStyle
	{
		psStandard,
		psPointAndFigure,
		psRenko,
		psKagi,
		psThreeLineBreak,
		psEquiVolume,
		psEquiVolumeShadow,
		psCandleVolume,
		psHeikinAshi
	}
}
