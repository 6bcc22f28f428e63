/*
 * Seven line-end marks, taNone 0 through taDiamond 6, numbered by position.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("A19E80F0-C6D1-48C2-8A3E-FB630F021FCA")]
	public enum TrendLineArrowType
	{
		taNone,
		taLineArrow,
		taLineAndFillArrow,
		taFillArrow,
		taRectangle,
		taDot,
		taDiamond
	}
}
