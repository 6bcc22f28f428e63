/*
 * Two event sink classes turn calls on event interfaces into calls on public delegate fields. Each
 * interface method checks its matching delegate and, if one is set, passes the string argument on
 * by reference. If none is set, the call is silently dropped. The constructors are internal, so
 * instances can only be created inside this assembly, and other code then fills in the delegate
 * and cookie fields.
 */
namespace DordaDor { 
	/// <summary>
	/// ClassInterfaceType.None stops COM from generating a class interface, so callers see the
	/// object only through the event interface it implements. FHidden hides the type in type
	/// library browsers.
	/// </summary>
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class _IOptionChains4Events_SinkHelper : _IOptionChains4Events
	{
		/// <summary>
		/// Null until assigned. A multicast delegate here lets one event reach every attached
		/// handler in order.
		/// </summary>
		public _IOptionChains4Events_OnChainMsgEventHandler m_OnChainMsgDelegate = null;
		public _IOptionChains4Events_OnErrorMsgEventHandler m_OnErrorMsgDelegate = null;
		/// <summary>
		/// Nothing in these classes reads the cookie after it is stored.
		/// </summary>
		public int m_dwCookie = 0;
		public void OnChainMsg(ref string a)
		{
			// Since the argument is passed by ref, a handler that assigns a new string also
			// changes the caller's variable. If a handler throws, later handlers don't run and the
			// exception reaches the caller.
			if (m_OnChainMsgDelegate != null)
			{
				m_OnChainMsgDelegate(ref a); return;
			}
		}
		public void OnErrorMsg(ref string a)
		{
			if (m_OnErrorMsgDelegate != null)
			{
				m_OnErrorMsgDelegate(ref a); return;
			}
		}
		internal _IOptionChains4Events_SinkHelper()
		{
		}
	}
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	public sealed class _ILevelOne2Events_SinkHelper : _ILevelOne2Events
	{
		/// <summary>
		/// Each of these nine fields maps to the method of the same name below. An unset field
		/// makes its method a no-op.
		/// </summary>
		public _ILevelOne2Events_OnFundamentalMsgEventHandler m_OnFundamentalMsgDelegate = null;
		public _ILevelOne2Events_OnSummaryMsgEventHandler m_OnSummaryMsgDelegate = null;
		public _ILevelOne2Events_OnSystemMsgEventHandler m_OnSystemMsgDelegate = null;
		public _ILevelOne2Events_OnOtherMsgEventHandler m_OnOtherMsgDelegate = null;
		public _ILevelOne2Events_OnErrorMsgEventHandler m_OnErrorMsgDelegate = null;
		public _ILevelOne2Events_OnTimestampMsgEventHandler m_OnTimestampMsgDelegate = null;
		public _ILevelOne2Events_OnUpdateMsgEventHandler m_OnUpdateMsgDelegate = null;
		public _ILevelOne2Events_OnRegionalMsgEventHandler m_OnRegionalMsgDelegate = null;
		public _ILevelOne2Events_OnNewsMsgEventHandler m_OnNewsMsgDelegate = null;
		public int m_dwCookie = 0;
		public void OnFundamentalMsg(ref string a)
		{
			if (m_OnFundamentalMsgDelegate != null)
			{
				m_OnFundamentalMsgDelegate(ref a); return;
			}
		}
		public void OnSummaryMsg(ref string a)
		{
			if (m_OnSummaryMsgDelegate != null)
			{
				m_OnSummaryMsgDelegate(ref a); return;
			}
		}
		public void OnSystemMsg(ref string a)
		{
			if (m_OnSystemMsgDelegate != null)
			{
				m_OnSystemMsgDelegate(ref a); return;
			}
		}
		public void OnOtherMsg(ref string a)
		{
			if (m_OnOtherMsgDelegate != null)
			{
				m_OnOtherMsgDelegate(ref a); return;
			}
		}
		public void OnErrorMsg(ref string a)
		{
			if (m_OnErrorMsgDelegate != null)
			{
				m_OnErrorMsgDelegate(ref a); return;
			}
		}
		public void OnTimestampMsg(ref string a)
		{
			if (m_OnTimestampMsgDelegate != null)
			{
				m_OnTimestampMsgDelegate(ref a); return;
			}
		}
		public void OnUpdateMsg(ref string a)
		{
			if (m_OnUpdateMsgDelegate != null)
			{
				m_OnUpdateMsgDelegate(ref a); return;
			}
		}
		public void OnRegionalMsg(ref string a)
		{
			if (m_OnRegionalMsgDelegate != null)
			{
				m_OnRegionalMsgDelegate(ref a); return;
			}
		}
		/// <summary>
		/// As in the other methods, exceptions from a handler are not caught here.
		/// </summary>
		public void OnNewsMsg(ref string a)
		{
			if (m_OnNewsMsgDelegate != null)
			{
				m_OnNewsMsgDelegate(ref a); return;
			}
		}
		/// <summary>
		/// Does no setup: all delegate fields start null and the cookie starts at 0.
		/// </summary>
		internal _ILevelOne2Events_SinkHelper()
		{
		}
	}
}
