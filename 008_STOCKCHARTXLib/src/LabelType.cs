/*
 * Five label decorations, ltCircled 0 through ltPlain 4, numbered by position.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("C07C7619-4128-4BD0-A533-A173C25DFE73")]
	public enum LabelType
	{
		ltCircled,
		ltRoundBrackets,
		ltSquareBrackets,
		ltDotted,
		ltPlain
	}
}
