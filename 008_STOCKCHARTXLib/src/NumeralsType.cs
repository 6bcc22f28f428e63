/*
 * Four numbering styles, ntRoman 0 through ntletterW 3, numbered by position.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("80EEFAFD-7F2A-4D1B-AC18-34F7A7D97261")]
	public enum NumeralsType
	{
		ntRoman,
		ntArabic,
		ntletterA,
		ntletterW
	}
}
