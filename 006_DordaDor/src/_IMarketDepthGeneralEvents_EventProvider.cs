/*
 * Lets .NET handlers subscribe to the Fire_OnReceiveData event of a COM object. A connection point
 * is found lazily on the container given to the constructor. Each add advises its own sink helper
 * and stores it. Each remove unadvises the first helper whose delegate equals the handler, and
 * when no helper remains, it releases the point and nulls the fields so that the next add starts
 * over. Both paths run under the instance's monitor.
 */
namespace DordaDor
{
	internal sealed partial class _IMarketDepthGeneralEvents_EventProvider : _IMarketDepthGeneralEvents_Event, System.IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			// eventInterfaceId names the outgoing interface that is looked up on the container.
			System.Guid eventInterfaceId = new System.Guid(new byte[]
			{
				0x1d,
				0xda,
				0xf0,
				0xca,
				0x7c,
				0x65,
				0x2d,
				0x4f,
				0xa1,
				0x64,
				0x64,
				0x34,
				0x54,
				0x34,
				0x7f,
				0x1c
			});
			// If the container lacks this connection point, the call throws and m_ConnectionPoint
			// stays null.
			m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out pCP);
			m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_Fire_OnReceiveData(_IMarketDepthGeneralEvents_Fire_OnReceiveDataEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_ConnectionPoint == null)
					Init();

				_IMarketDepthGeneralEvents_SinkHelper helper = new _IMarketDepthGeneralEvents_SinkHelper();
				int cookie = 0;
				// The returned cookie identifies this single subscription and is stored on the
				// helper for Unadvise.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;

				helper.m_Fire_OnReceiveDataDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_Fire_OnReceiveData(_IMarketDepthGeneralEvents_Fire_OnReceiveDataEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// A null list means nothing is subscribed, so removing any handler does nothing.
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IMarketDepthGeneralEvents_SinkHelper cur;
						cur = (_IMarketDepthGeneralEvents_SinkHelper)m_aEventSinkHelpers[i];
						if (cur.m_Fire_OnReceiveDataDelegate != null)
						{
							if (cur.m_Fire_OnReceiveDataDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(cur.m_dwCookie);

								// The count comes from before RemoveAt, so the value 1 means the
								// list is now empty.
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

		public _IMarketDepthGeneralEvents_EventProvider(object container)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container);
		}


		public void Dispose()
		{
			// Finalize is invoked through reflection, and then finalization is suppressed.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
}
