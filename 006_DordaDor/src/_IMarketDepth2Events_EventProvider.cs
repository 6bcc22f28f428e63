/*
 * Lets .NET handlers subscribe to five events of a COM object: OnUpdateMsg, OnSystemMsg,
 * OnOtherMsg, OnErrorMsg and OnTimestampMsg. All five share one connection point and one list of
 * sink helpers. Every add makes its own helper, sets only the delegate field for its event,
 * advises it, and stores it. Every remove scans the shared list, unadvises the first helper whose
 * field for that event equals the handler, and drops the connection point once no helper remains.
 * Each add and remove holds the instance's monitor for its whole body.
 */
namespace DordaDor
{
	internal sealed partial class _IMarketDepth2Events_EventProvider : _IMarketDepth2Events_Event, System.IDisposable
	{
		/// <summary>
		/// This is the COM object passed to the constructor, and it is kept so that Init can be
		/// rerun after a teardown.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// One entry per successful add, across all five events. It is null before the first add
		/// and after the last remove.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// This is null until the first add. It is reset to null when the list empties, and that
		/// null value is what triggers Init.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			// eventInterfaceId names the outgoing interface whose connection point the container is asked for.
			// Init runs lazily on the first add, and again after a full teardown.
			System.Guid eventInterfaceId = new System.Guid(new byte[]
			{
				0xaf,
				0x45,
				0x67,
				0x91,
				0x1d,
				0x40,
				0x3a,
				0x4b,
				0xa6,
				0x02,
				0x1c,
				0x88,
				0xe1,
				0x79,
				0xb2,
				0x93
			});
			// A container without this connection point makes the call throw. Nothing is stored
			// and the add fails before Advise.
			m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out pCP);
			m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_OnUpdateMsg(_IMarketDepth2Events_OnUpdateMsgEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				// A fresh instance, or one torn down by a remove, has no point yet, so the lookup
				// is done here under the lock.
				if (m_ConnectionPoint == null)
					Init();

				_IMarketDepth2Events_SinkHelper helper = new _IMarketDepth2Events_SinkHelper();
				int cookie = 0;
				// Each handler gets its own advise and cookie, even when the same delegate is
				// added twice. Adding A twice means A is called twice per event until it is
				// removed twice.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;

				// The helper is advised before its delegate is set. It has to be constructed and
				// advised within the lock so that a concurrent remove cannot see it half-built.
				helper.m_OnUpdateMsgDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OnUpdateMsg(_IMarketDepth2Events_OnUpdateMsgEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// A null list means nothing was ever added, or everything was removed. The call is
				// then a no-op, and so is a handler that is never found.
				if (m_aEventSinkHelpers != null)
				{
					// The count is read once. That is safe because the loop breaks right after the
					// single RemoveAt, so it never indexes past the shrunken list.
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IMarketDepth2Events_SinkHelper cur;
						cur = (_IMarketDepth2Events_SinkHelper)m_aEventSinkHelpers[i];
						// Helpers added for the other four events have a null field here and are
						// skipped. So an OnSystemMsg helper is never removed by this method.
						if (cur.m_OnUpdateMsgDelegate != null)
						{
							// The match uses delegate equality, so a new delegate built from the
							// same target and method matches one added earlier.
							if (cur.m_OnUpdateMsgDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								// Unadvise takes the cookie kept on the helper. The helper has
								// already left the list, so an exception here still leaves it
								// gone.
								m_ConnectionPoint.Unadvise(cur.m_dwCookie);

								// If the list held a single helper of any event, for example one
								// OnErrorMsg handler, this removal empties it and the whole
								// connection is released.
								if (count == 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(
										m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								// Only one helper is removed per call, even if the same handler
								// was added several times.
								break;
							}
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Follows the same steps as add_OnUpdateMsg, but sets only the OnSystemMsg delegate on the
		/// new helper.
		/// </summary>
		public void add_OnSystemMsg(_IMarketDepth2Events_OnSystemMsgEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_ConnectionPoint == null)
					Init();

				_IMarketDepth2Events_SinkHelper helper = new _IMarketDepth2Events_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;

				helper.m_OnSystemMsgDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Follows the same steps as remove_OnUpdateMsg, but matches only helpers that carry an
		/// OnSystemMsg delegate.
		/// </summary>
		public void remove_OnSystemMsg(_IMarketDepth2Events_OnSystemMsgEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IMarketDepth2Events_SinkHelper cur;
						cur = (_IMarketDepth2Events_SinkHelper)m_aEventSinkHelpers[i];
						if (cur.m_OnSystemMsgDelegate != null)
						{
							if (cur.m_OnSystemMsgDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(cur.m_dwCookie);

								if (count == 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(
										m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Follows the same steps as add_OnUpdateMsg, but sets only the OnOtherMsg delegate.
		/// </summary>
		public void add_OnOtherMsg(_IMarketDepth2Events_OnOtherMsgEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_ConnectionPoint == null)
					Init();

				_IMarketDepth2Events_SinkHelper helper = new _IMarketDepth2Events_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;

				helper.m_OnOtherMsgDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OnOtherMsg(_IMarketDepth2Events_OnOtherMsgEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IMarketDepth2Events_SinkHelper cur;
						cur = (_IMarketDepth2Events_SinkHelper)m_aEventSinkHelpers[i];
						if (cur.m_OnOtherMsgDelegate != null)
						{
							if (cur.m_OnOtherMsgDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(cur.m_dwCookie);

								// The helper being removed may be the last survivor of several
								// events. Its event type does not matter for the teardown.
								if (count == 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(
										m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Follows the same steps as add_OnUpdateMsg, but sets only the OnErrorMsg delegate.
		/// </summary>
		public void add_OnErrorMsg(_IMarketDepth2Events_OnErrorMsgEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_ConnectionPoint == null)
					Init();

				_IMarketDepth2Events_SinkHelper helper = new _IMarketDepth2Events_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;

				helper.m_OnErrorMsgDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OnErrorMsg(_IMarketDepth2Events_OnErrorMsgEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IMarketDepth2Events_SinkHelper cur;
						cur = (_IMarketDepth2Events_SinkHelper)m_aEventSinkHelpers[i];
						if (cur.m_OnErrorMsgDelegate != null)
						{
							if (cur.m_OnErrorMsgDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(cur.m_dwCookie);

								if (count == 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(
										m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Follows the same steps as add_OnUpdateMsg, but sets only the OnTimestampMsg delegate.
		/// </summary>
		public void add_OnTimestampMsg(_IMarketDepth2Events_OnTimestampMsgEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_ConnectionPoint == null)
					Init();

				_IMarketDepth2Events_SinkHelper helper = new _IMarketDepth2Events_SinkHelper();
				int cookie = 0;
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;

				helper.m_OnTimestampMsgDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OnTimestampMsg(_IMarketDepth2Events_OnTimestampMsgEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IMarketDepth2Events_SinkHelper cur;
						cur = (_IMarketDepth2Events_SinkHelper)m_aEventSinkHelpers[i];
						if (cur.m_OnTimestampMsgDelegate != null)
						{
							if (cur.m_OnTimestampMsgDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(cur.m_dwCookie);

								// After teardown, a later add of any of the five events starts
								// over through Init.
								if (count == 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(
										m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public _IMarketDepth2Events_EventProvider(object container)
		{
			// The cast goes through COM's interface query. An object without
			// IConnectionPointContainer makes it throw here rather than at the first add.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container);
		}


		public void Dispose()
		{
			// Finalize is invoked by reflection, and finalization is then suppressed so that the
			// runtime does not repeat it.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
}
