/*
 * Stacking direction, with front as 1 and back as -1, so the sign gives the direction.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("F24217D5-3AD4-436D-9555-74EF8CCE00D6")]
	public enum ZOrder
	{
		zOrderFront = 1,
		zOrderBack = -1
	}
}
