/*
 * Transparent-or-opaque fill choice, numbered 0 and 1, under a fixed COM GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("F14217D5-3AD4-436D-9535-74EF8CCE00D2")]
	public enum FillStyle
	{
		fsTransparent,
		fsOpaque
	}
}
