/*
 * Three sink classes receive callbacks through the event interfaces they implement and pass each
 * one, with its single string argument, to a matching delegate field. Code that creates a sink
 * assigns handlers to its public delegate fields. Each interface method then checks its own field
 * and either returns or invokes that field. The classes follow one pattern, share no state, and
 * differ only in which interface and callback names they carry.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace DordaDor
{
	/// <summary>
	/// ClassInterfaceType.None keeps COM from generating a class interface, so only the implemented
	/// event interface is exposed. FHidden marks the type as hidden in type library browsers.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IHistoryLookup3Events_SinkHelper : _IHistoryLookup3Events
	{
		/// <summary>
		/// A field left null means the matching callback is dropped. A combined delegate runs each
		/// handler in turn.
		/// </summary>
		public _IHistoryLookup3Events_Fire_OnTickMsgEventHandler m_Fire_OnTickMsgDelegate;

		public _IHistoryLookup3Events_Fire_OnIntervalMsgEventHandler m_Fire_OnIntervalMsgDelegate;

		public _IHistoryLookup3Events_Fire_OnDWMMsgEventHandler m_Fire_OnDWMMsgDelegate;

		public _IHistoryLookup3Events_Fire_OnOtherMsgEventHandler m_Fire_OnOtherMsgDelegate;

		public _IHistoryLookup3Events_Fire_OnErrorMsgEventHandler m_Fire_OnErrorMsgDelegate;

		/// <summary>
		/// Public, so code outside the class can store a value in it. The constructor starts it at
		/// 0, and nothing in these classes reads it.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// The null check returns early because invoking a null delegate would throw
		/// NullReferenceException.
		/// </summary>
		public void Fire_OnTickMsg(ref string a)
		{
			if (this.m_Fire_OnTickMsgDelegate == null)
			{
				return;
			}
			// a is passed by reference. A value a handler assigns to it is written back to the
			// caller of Fire_OnTickMsg. With several combined handlers, each one sees the string
			// left by the one before.
			this.m_Fire_OnTickMsgDelegate(ref a);
		}

		public void Fire_OnIntervalMsg(ref string a)
		{
			if (this.m_Fire_OnIntervalMsgDelegate == null)
			{
				return;
			}
			this.m_Fire_OnIntervalMsgDelegate(ref a);
		}

		public void Fire_OnDWMMsg(ref string a)
		{
			if (this.m_Fire_OnDWMMsgDelegate == null)
			{
				return;
			}
			this.m_Fire_OnDWMMsgDelegate(ref a);
		}

		public void Fire_OnOtherMsg(ref string a)
		{
			if (this.m_Fire_OnOtherMsgDelegate == null)
			{
				return;
			}
			this.m_Fire_OnOtherMsgDelegate(ref a);
		}

		public void Fire_OnErrorMsg(ref string a)
		{
			if (this.m_Fire_OnErrorMsgDelegate == null)
			{
				return;
			}
			this.m_Fire_OnErrorMsgDelegate(ref a);
		}

		/// <summary>
		/// Internal, so only code in the same assembly can create a sink. The explicit nulls and
		/// zero match the field defaults, leaving every callback disconnected until handlers are
		/// assigned.
		/// </summary>
		internal _IHistoryLookup3Events_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_Fire_OnTickMsgDelegate = null;
			this.m_Fire_OnIntervalMsgDelegate = null;
			this.m_Fire_OnDWMMsgDelegate = null;
			this.m_Fire_OnOtherMsgDelegate = null;
			this.m_Fire_OnErrorMsgDelegate = null;
		}
	}
}
namespace DordaDor
{
	/// <summary>
	/// Same pattern as the sink above, for _IHistoryLookup4Events, whose callback names carry no
	/// Fire_ prefix.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IHistoryLookup4Events_SinkHelper : _IHistoryLookup4Events
	{
		public _IHistoryLookup4Events_OnTickMsgEventHandler m_OnTickMsgDelegate;

		public _IHistoryLookup4Events_OnIntervalMsgEventHandler m_OnIntervalMsgDelegate;

		public _IHistoryLookup4Events_OnDWMMsgEventHandler m_OnDWMMsgDelegate;

		public _IHistoryLookup4Events_OnOtherMsgEventHandler m_OnOtherMsgDelegate;

		public _IHistoryLookup4Events_OnErrorMsgEventHandler m_OnErrorMsgDelegate;

		public int m_dwCookie;

		public void OnTickMsg(ref string a)
		{
			if (this.m_OnTickMsgDelegate == null)
			{
				return;
			}
			this.m_OnTickMsgDelegate(ref a);
		}

		public void OnIntervalMsg(ref string a)
		{
			if (this.m_OnIntervalMsgDelegate == null)
			{
				return;
			}
			this.m_OnIntervalMsgDelegate(ref a);
		}

		public void OnDWMMsg(ref string a)
		{
			if (this.m_OnDWMMsgDelegate == null)
			{
				return;
			}
			this.m_OnDWMMsgDelegate(ref a);
		}

		public void OnOtherMsg(ref string a)
		{
			if (this.m_OnOtherMsgDelegate == null)
			{
				return;
			}
			this.m_OnOtherMsgDelegate(ref a);
		}

		public void OnErrorMsg(ref string a)
		{
			if (this.m_OnErrorMsgDelegate == null)
			{
				return;
			}
			this.m_OnErrorMsgDelegate(ref a);
		}

		internal _IHistoryLookup4Events_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnTickMsgDelegate = null;
			this.m_OnIntervalMsgDelegate = null;
			this.m_OnDWMMsgDelegate = null;
			this.m_OnOtherMsgDelegate = null;
			this.m_OnErrorMsgDelegate = null;
		}
	}
}
namespace DordaDor
{
	/// <summary>
	/// Same pattern again, for the five market depth callbacks.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IMarketDepthEvents_SinkHelper : _IMarketDepthEvents
	{
		public _IMarketDepthEvents_Fire_OnUpdateMsgEventHandler m_Fire_OnUpdateMsgDelegate;

		public _IMarketDepthEvents_Fire_OnSystemMsgEventHandler m_Fire_OnSystemMsgDelegate;

		public _IMarketDepthEvents_Fire_OnOtherMsgEventHandler m_Fire_OnOtherMsgDelegate;

		public _IMarketDepthEvents_Fire_OnErrorMsgEventHandler m_Fire_OnErrorMsgDelegate;

		public _IMarketDepthEvents_Fire_OnTimestampMsgEventHandler m_Fire_OnTimestampMsgDelegate;

		public int m_dwCookie;

		public void Fire_OnUpdateMsg(ref string a)
		{
			if (this.m_Fire_OnUpdateMsgDelegate == null)
			{
				return;
			}
			this.m_Fire_OnUpdateMsgDelegate(ref a);
		}

		public void Fire_OnSystemMsg(ref string a)
		{
			if (this.m_Fire_OnSystemMsgDelegate == null)
			{
				return;
			}
			this.m_Fire_OnSystemMsgDelegate(ref a);
		}

		public void Fire_OnOtherMsg(ref string a)
		{
			if (this.m_Fire_OnOtherMsgDelegate == null)
			{
				return;
			}
			this.m_Fire_OnOtherMsgDelegate(ref a);
		}

		public void Fire_OnErrorMsg(ref string a)
		{
			if (this.m_Fire_OnErrorMsgDelegate == null)
			{
				return;
			}
			this.m_Fire_OnErrorMsgDelegate(ref a);
		}

		/// <summary>
		/// As in the other methods, when no handler is set the string comes back to the caller
		/// unchanged.
		/// </summary>
		public void Fire_OnTimestampMsg(ref string a)
		{
			if (this.m_Fire_OnTimestampMsgDelegate == null)
			{
				return;
			}
			this.m_Fire_OnTimestampMsgDelegate(ref a);
		}

		internal _IMarketDepthEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_Fire_OnUpdateMsgDelegate = null;
			this.m_Fire_OnSystemMsgDelegate = null;
			this.m_Fire_OnOtherMsgDelegate = null;
			this.m_Fire_OnErrorMsgDelegate = null;
			this.m_Fire_OnTimestampMsgDelegate = null;
		}
	}
}
