/*
 * Implements _ISymbolLookup4Events by routing each of its four calls, named without a Fire_
 * prefix, to the delegate field of the same name, and ignoring the call while that field is null.
 */
using System.Runtime.InteropServices;

namespace DordaDor
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _ISymbolLookup4Events_SinkHelper : _ISymbolLookup4Events
	{
		/// <summary>
		/// Set to zero by the constructor and otherwise untouched here, so any other value is
		/// assigned from outside this class.
		/// </summary>
		public int m_dwCookie;

		public _ISymbolLookup4Events_OnSymbolByFilterMsgEventHandler m_OnSymbolByFilterMsgDelegate;

		public _ISymbolLookup4Events_OnSymbolBySICCodeMsgEventHandler m_OnSymbolBySICCodeMsgDelegate;

		public _ISymbolLookup4Events_OnSymbolByNAICSCodeMsgEventHandler m_OnSymbolByNAICSCodeMsgDelegate;

		public _ISymbolLookup4Events_OnErrorMsgEventHandler m_OnErrorMsgDelegate;

		public void OnSymbolByFilterMsg(ref string a)
		{
			if (m_OnSymbolByFilterMsgDelegate != null)
			{
				m_OnSymbolByFilterMsgDelegate(ref a);
			}
		}

		public void OnSymbolBySICCodeMsg(ref string a)
		{
			if (m_OnSymbolBySICCodeMsgDelegate != null)
			{
				m_OnSymbolBySICCodeMsgDelegate(ref a);
			}
		}

		public void OnSymbolByNAICSCodeMsg(ref string a)
		{
			if (m_OnSymbolByNAICSCodeMsgDelegate != null)
			{
				m_OnSymbolByNAICSCodeMsgDelegate(ref a);
			}
		}

		public void OnErrorMsg(ref string a)
		{
			if (m_OnErrorMsgDelegate != null)
			{
				m_OnErrorMsgDelegate(ref a);
			}
		}

		/// <summary>
		/// Being internal, it can only be called inside this assembly; every handler starts null,
		/// so all four calls do nothing until their fields are assigned.
		/// </summary>
		internal _ISymbolLookup4Events_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnSymbolByFilterMsgDelegate = null;
			m_OnSymbolBySICCodeMsgDelegate = null;
			m_OnSymbolByNAICSCodeMsgDelegate = null;
			m_OnErrorMsgDelegate = null;
		}
	}
}
