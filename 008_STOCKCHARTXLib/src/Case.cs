/*
 * Letter case choice, cUpper as 0 and cLower as 1, under a fixed COM GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("68A36893-5CEF-4110-9F7D-C5A2EBC73CA2")]
	public enum Case
	{
		cUpper,
		cLower
	}
}
