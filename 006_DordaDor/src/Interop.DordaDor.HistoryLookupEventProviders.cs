/*
 * Bridges COM connection-point events from a runtime-callable wrapper to .NET delegates for two
 * event source interfaces, with one provider class for each. Each provider casts the wrapped
 * object to IConnectionPointContainer when it is built, and looks up the connection point through
 * Init only when a handler is added while none is held. Every add creates a new sink helper,
 * advises it on the connection point and keeps it, with its cookie, in a list shared by all of
 * that provider's events. Every remove unadvises the first helper holding an equal delegate for
 * that event, and releases the connection point and list once the last helper is gone. All add and
 * remove accessors lock on the provider instance, so they are serialized against that shared
 * state.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace DordaDor
{
	internal sealed partial class _IHistoryLookup3Events_EventProvider : _IHistoryLookup3Events_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and kept for the provider's lifetime, so Init can run again
		/// after a full teardown.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Holds one sink helper per subscription across all five events. It is null before the
		/// first add and again after the last remove, and Init recreates it.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means no live subscription; the add accessors test this field, not the list, to
		/// decide whether Init must run.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// The cast throws InvalidCastException at construction if the object does not implement
		/// IConnectionPointContainer, so a bad object fails before any event is used.
		/// </summary>
		public _IHistoryLookup3Events_EventProvider(object RCWObject)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWObject;
		}

		/// <summary>
		/// Called only from the add accessors while holding the lock; it resets the helper list, so
		/// it must run only when no helpers exist.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ppCP = null;
			// The interface ID of the outgoing event interface is built from a fixed 16-byte array
			// and passed by reference, as FindConnectionPoint requires.
			Guid riid = new Guid(new byte[16]
			{
				237,
				40,
				167,
				243,
				253,
				2,
				120,
				72,
				189,
				18,
				11,
				243,
				154,
				88,
				70,
				235
			});
			// A failing lookup surfaces as an exception from the COM call, and the fields are then
			// left unchanged.
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
			m_ConnectionPoint = ppCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Each subscription gets its own sink helper and its own Advise call, so adding the same
		/// delegate twice yields two helpers and two cookies, and the handler is invoked twice per
		/// event.
		/// </summary>
		public void add_Fire_OnTickMsg(_IHistoryLookup3Events_Fire_OnTickMsgEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				// Only the delegate field for this event is set on the helper; the others stay
				// null, and that is how the remove accessors tell which event a helper belongs to.
				_IHistoryLookup3Events_SinkHelper item = new _IHistoryLookup3Events_SinkHelper();
				int pdwCookie = 0;
				// If Advise throws, the helper is never added to the list, so no stale cookie is
				// kept.
				m_ConnectionPoint.Advise(item, out pdwCookie);
				// The cookie is stored so the matching remove can pass it to Unadvise.
				item.m_dwCookie = pdwCookie;
				item.m_Fire_OnTickMsgDelegate = value;
				m_aEventSinkHelpers.Add(item);
			}
		}

		/// <summary>
		/// Does nothing when nothing is subscribed (null list) or when no helper holds an equal
		/// delegate. Equality is Delegate.Equals, so a handler must be removed with the same target
		/// and method it was added with.
		/// </summary>
		public void remove_Fire_OnTickMsg(_IHistoryLookup3Events_Fire_OnTickMsgEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					// Count is read before RemoveAt, so it is the size before removal. The loop is
					// safe only because it breaks right after removing one item.
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IHistoryLookup3Events_SinkHelper sinkHelper = (_IHistoryLookup3Events_SinkHelper)m_aEventSinkHelpers[i];
						// The null check skips helpers created for the other four events, since
						// they share this list.
						if (sinkHelper.m_Fire_OnTickMsgDelegate != null && sinkHelper.m_Fire_OnTickMsgDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							// Count 1 means this was the only helper for any event. For example,
							// with two helpers, a tick and an error subscription, removing the
							// tick one keeps the connection point alive for the error one.
							if (count <= 1)
							{
								// Releasing the RCW and nulling both fields returns the provider
								// to its initial state, so the next add calls Init and looks the
								// connection point up again.
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Only the first match is removed, so a delegate added twice needs two
							// removes.
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as the tick accessor: a new helper and cookie per add, with only the
		/// interval delegate set.
		/// </summary>
		public void add_Fire_OnIntervalMsg(_IHistoryLookup3Events_Fire_OnIntervalMsgEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IHistoryLookup3Events_SinkHelper item = new _IHistoryLookup3Events_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(item, out pdwCookie);
				item.m_dwCookie = pdwCookie;
				item.m_Fire_OnIntervalMsgDelegate = value;
				m_aEventSinkHelpers.Add(item);
			}
		}

		/// <summary>
		/// Matches on the interval delegate field only, removes at most one helper, and tears down
		/// the connection when it was the last helper in the shared list.
		/// </summary>
		public void remove_Fire_OnIntervalMsg(_IHistoryLookup3Events_Fire_OnIntervalMsgEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IHistoryLookup3Events_SinkHelper sinkHelper = (_IHistoryLookup3Events_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_Fire_OnIntervalMsgDelegate != null && sinkHelper.m_Fire_OnIntervalMsgDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same add pattern for the DWM event; it shares the connection point and list with the
		/// other events.
		/// </summary>
		public void add_Fire_OnDWMMsg(_IHistoryLookup3Events_Fire_OnDWMMsgEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IHistoryLookup3Events_SinkHelper item = new _IHistoryLookup3Events_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(item, out pdwCookie);
				item.m_dwCookie = pdwCookie;
				item.m_Fire_OnDWMMsgDelegate = value;
				m_aEventSinkHelpers.Add(item);
			}
		}

		/// <summary>
		/// Only helpers whose DWM delegate equals the argument are candidates; helpers for other
		/// events are skipped by the null check.
		/// </summary>
		public void remove_Fire_OnDWMMsg(_IHistoryLookup3Events_Fire_OnDWMMsgEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IHistoryLookup3Events_SinkHelper sinkHelper = (_IHistoryLookup3Events_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_Fire_OnDWMMsgDelegate != null && sinkHelper.m_Fire_OnDWMMsgDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same add pattern, filling only the other-message delegate on the new helper.
		/// </summary>
		public void add_Fire_OnOtherMsg(_IHistoryLookup3Events_Fire_OnOtherMsgEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IHistoryLookup3Events_SinkHelper item = new _IHistoryLookup3Events_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(item, out pdwCookie);
				item.m_dwCookie = pdwCookie;
				item.m_Fire_OnOtherMsgDelegate = value;
				m_aEventSinkHelpers.Add(item);
			}
		}

		/// <summary>
		/// Same removal and last-helper teardown as the tick accessor, keyed on the other-message
		/// delegate.
		/// </summary>
		public void remove_Fire_OnOtherMsg(_IHistoryLookup3Events_Fire_OnOtherMsgEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IHistoryLookup3Events_SinkHelper sinkHelper = (_IHistoryLookup3Events_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_Fire_OnOtherMsgDelegate != null && sinkHelper.m_Fire_OnOtherMsgDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same add pattern, filling only the error delegate on the new helper.
		/// </summary>
		public void add_Fire_OnErrorMsg(_IHistoryLookup3Events_Fire_OnErrorMsgEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IHistoryLookup3Events_SinkHelper item = new _IHistoryLookup3Events_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(item, out pdwCookie);
				item.m_dwCookie = pdwCookie;
				item.m_Fire_OnErrorMsgDelegate = value;
				m_aEventSinkHelpers.Add(item);
			}
		}

		/// <summary>
		/// Same removal and last-helper teardown as the tick accessor, keyed on the error delegate.
		/// </summary>
		public void remove_Fire_OnErrorMsg(_IHistoryLookup3Events_Fire_OnErrorMsgEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IHistoryLookup3Events_SinkHelper sinkHelper = (_IHistoryLookup3Events_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_Fire_OnErrorMsgDelegate != null && sinkHelper.m_Fire_OnErrorMsgDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs the class's Finalize cleanup directly and then suppresses the garbage collector's
		/// finalizer call, so that cleanup is not repeated later.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
	internal sealed partial class _IHistoryLookup4Events_EventProvider : _IHistoryLookup4Events_Event, IDisposable
	{
		/// <summary>
		/// Same role as in the provider for the other interface: set once by the constructor and
		/// reused on every Init.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// One helper per subscription for all five events of this interface. It is null whenever
		/// no connection point is held.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Throws at construction when the wrapped object does not expose connection points.
		/// </summary>
		public _IHistoryLookup4Events_EventProvider(object RCWObject)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWObject;
		}

		/// <summary>
		/// Looks up the connection point for this provider's own event interface ID and starts an
		/// empty helper list; it runs only from an add that finds no connection point.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ppCP = null;
			Guid riid = new Guid(new byte[16]
			{
				95,
				10,
				116,
				88,
				99,
				234,
				30,
				64,
				148,
				247,
				139,
				35,
				71,
				102,
				88,
				244
			});
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
			m_ConnectionPoint = ppCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Advises a new helper per call; the cookie is stored before the delegate, and the helper
		/// joins the list only after Advise succeeds.
		/// </summary>
		public void add_OnTickMsg(_IHistoryLookup4Events_OnTickMsgEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IHistoryLookup4Events_SinkHelper item = new _IHistoryLookup4Events_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(item, out pdwCookie);
				item.m_dwCookie = pdwCookie;
				item.m_OnTickMsgDelegate = value;
				m_aEventSinkHelpers.Add(item);
			}
		}

		/// <summary>
		/// Removes the first helper whose tick delegate equals the argument, unadvises its cookie,
		/// and releases the connection point when the list held just that one helper.
		/// </summary>
		public void remove_OnTickMsg(_IHistoryLookup4Events_OnTickMsgEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IHistoryLookup4Events_SinkHelper sinkHelper = (_IHistoryLookup4Events_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_OnTickMsgDelegate != null && sinkHelper.m_OnTickMsgDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same add pattern, filling only the interval delegate on the new helper.
		/// </summary>
		public void add_OnIntervalMsg(_IHistoryLookup4Events_OnIntervalMsgEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IHistoryLookup4Events_SinkHelper item = new _IHistoryLookup4Events_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(item, out pdwCookie);
				item.m_dwCookie = pdwCookie;
				item.m_OnIntervalMsgDelegate = value;
				m_aEventSinkHelpers.Add(item);
			}
		}

		/// <summary>
		/// Same removal rule, keyed on the interval delegate; calling it with nothing subscribed is
		/// a no-op.
		/// </summary>
		public void remove_OnIntervalMsg(_IHistoryLookup4Events_OnIntervalMsgEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IHistoryLookup4Events_SinkHelper sinkHelper = (_IHistoryLookup4Events_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_OnIntervalMsgDelegate != null && sinkHelper.m_OnIntervalMsgDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same add pattern, filling only the DWM delegate on the new helper.
		/// </summary>
		public void add_OnDWMMsg(_IHistoryLookup4Events_OnDWMMsgEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IHistoryLookup4Events_SinkHelper item = new _IHistoryLookup4Events_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(item, out pdwCookie);
				item.m_dwCookie = pdwCookie;
				item.m_OnDWMMsgDelegate = value;
				m_aEventSinkHelpers.Add(item);
			}
		}

		/// <summary>
		/// Same removal rule, keyed on the DWM delegate; a remove for a delegate never added leaves
		/// everything unchanged.
		/// </summary>
		public void remove_OnDWMMsg(_IHistoryLookup4Events_OnDWMMsgEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IHistoryLookup4Events_SinkHelper sinkHelper = (_IHistoryLookup4Events_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_OnDWMMsgDelegate != null && sinkHelper.m_OnDWMMsgDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same add pattern, filling only the other-message delegate on the new helper.
		/// </summary>
		public void add_OnOtherMsg(_IHistoryLookup4Events_OnOtherMsgEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IHistoryLookup4Events_SinkHelper item = new _IHistoryLookup4Events_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(item, out pdwCookie);
				item.m_dwCookie = pdwCookie;
				item.m_OnOtherMsgDelegate = value;
				m_aEventSinkHelpers.Add(item);
			}
		}

		/// <summary>
		/// Same removal rule, keyed on the other-message delegate.
		/// </summary>
		public void remove_OnOtherMsg(_IHistoryLookup4Events_OnOtherMsgEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IHistoryLookup4Events_SinkHelper sinkHelper = (_IHistoryLookup4Events_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_OnOtherMsgDelegate != null && sinkHelper.m_OnOtherMsgDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same add pattern, filling only the error delegate on the new helper.
		/// </summary>
		public void add_OnErrorMsg(_IHistoryLookup4Events_OnErrorMsgEventHandler value)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_IHistoryLookup4Events_SinkHelper item = new _IHistoryLookup4Events_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(item, out pdwCookie);
				item.m_dwCookie = pdwCookie;
				item.m_OnErrorMsgDelegate = value;
				m_aEventSinkHelpers.Add(item);
			}
		}

		/// <summary>
		/// Same removal rule, keyed on the error delegate. After the last helper is removed, the
		/// next add goes through Init again.
		/// </summary>
		public void remove_OnErrorMsg(_IHistoryLookup4Events_OnErrorMsgEventHandler value)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IHistoryLookup4Events_SinkHelper sinkHelper = (_IHistoryLookup4Events_SinkHelper)m_aEventSinkHelpers[i];
						if (sinkHelper.m_OnErrorMsgDelegate != null && sinkHelper.m_OnErrorMsgDelegate.Equals(value))
						{
							m_aEventSinkHelpers.RemoveAt(i);
							m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same disposal sequence as the other provider: it runs Finalize, then suppresses
		/// finalization.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			GC.SuppressFinalize(this);
		}
	}
}
