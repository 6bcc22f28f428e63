/*
 * Implements _ISymbolLookup3Events: each of its four calls looks up its own public delegate field
 * and invokes it with the string by reference, or returns without effect while that field is null.
 * The fields are independent, so setting one handler leaves the other three calls as no-ops.
 */
using global::System;
using global::System.Runtime.InteropServices;

namespace DordaDor
{
	/// <summary>
	/// ClassInterface None exposes only the implemented event interface to COM, and FHidden marks
	/// the type as hidden in its type library.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _ISymbolLookup3Events_SinkHelper : _ISymbolLookup3Events
	{
		public int m_dwCookie;

		public _ISymbolLookup3Events_Fire_OnSymbolByFilterMsgEventHandler m_Fire_OnSymbolByFilterMsgDelegate;

		public _ISymbolLookup3Events_Fire_OnSymbolBySICCodeMsgEventHandler m_Fire_OnSymbolBySICCodeMsgDelegate;

		public _ISymbolLookup3Events_Fire_OnSymbolByNAICSCodeMsgEventHandler m_Fire_OnSymbolByNAICSCodeMsgDelegate;

		public _ISymbolLookup3Events_Fire_OnErrorMsgEventHandler m_Fire_OnErrorMsgDelegate;

		public void Fire_OnSymbolByFilterMsg(ref string a)
		{
			// Skipping a null delegate keeps an unhandled event from throwing
			// NullReferenceException back to its caller.
			if (m_Fire_OnSymbolByFilterMsgDelegate != null)
			{
				m_Fire_OnSymbolByFilterMsgDelegate(ref a);
			}
		}

		public void Fire_OnSymbolBySICCodeMsg(ref string a)
		{
			if (m_Fire_OnSymbolBySICCodeMsgDelegate != null)
			{
				m_Fire_OnSymbolBySICCodeMsgDelegate(ref a);
			}
		}

		public void Fire_OnSymbolByNAICSCodeMsg(ref string a)
		{
			if (m_Fire_OnSymbolByNAICSCodeMsgDelegate != null)
			{
				m_Fire_OnSymbolByNAICSCodeMsgDelegate(ref a);
			}
		}

		public void Fire_OnErrorMsg(ref string a)
		{
			if (m_Fire_OnErrorMsgDelegate != null)
			{
				m_Fire_OnErrorMsgDelegate(ref a);
			}
		}

		internal _ISymbolLookup3Events_SinkHelper()
		{
			m_dwCookie = 0;
			m_Fire_OnSymbolByFilterMsgDelegate = null;
			m_Fire_OnSymbolBySICCodeMsgDelegate = null;
			m_Fire_OnSymbolByNAICSCodeMsgDelegate = null;
			m_Fire_OnErrorMsgDelegate = null;
		}
	}
}
