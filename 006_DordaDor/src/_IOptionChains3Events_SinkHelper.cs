/*
 * Implements _IOptionChains3Events by forwarding each of its two calls to a matching public
 * delegate field and returning without effect while that field is null. The string goes by
 * reference, so a handler that reassigns it changes the caller's value.
 */
using global::System;
using global::System.Runtime.InteropServices;

namespace DordaDor
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IOptionChains3Events_SinkHelper : _IOptionChains3Events
	{
		/// <summary>
		/// Starts at zero; this class never reads or changes it.
		/// </summary>
		public int m_dwCookie;

		public _IOptionChains3Events_Fire_OnChainMsgEventHandler m_Fire_OnChainMsgDelegate;

		public _IOptionChains3Events_Fire_OnErrorMsgEventHandler m_Fire_OnErrorMsgDelegate;

		public void Fire_OnChainMsg(ref string a)
		{
			if (m_Fire_OnChainMsgDelegate != null)
			{
				m_Fire_OnChainMsgDelegate(ref a);
			}
		}

		public void Fire_OnErrorMsg(ref string a)
		{
			if (m_Fire_OnErrorMsgDelegate != null)
			{
				m_Fire_OnErrorMsgDelegate(ref a);
			}
		}

		internal _IOptionChains3Events_SinkHelper()
		{
			m_dwCookie = 0;
			m_Fire_OnChainMsgDelegate = null;
			m_Fire_OnErrorMsgDelegate = null;
		}
	}
}
