/*
 * Text placement for line studies: ltTop is 0 and ltBottom is 1.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("31E86DCB-1FDB-49F2-9265-67EDB981374A")]
	public enum LineStudyTextPositionType
	{
		ltTop,
		ltBottom
	}
}
