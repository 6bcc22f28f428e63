/*
 * Lets .NET handlers subscribe to the OnReceiveData event of a COM object. It keeps one lazily
 * looked-up connection point and a list of advised sink helpers, one per add. Each add advises a
 * new helper holding the delegate. Each remove unadvises the first helper with an equal delegate,
 * and when that empties the list, it releases the point and resets both fields to null.
 */
namespace DordaDor
{
	internal sealed partial class _IMarketDepthGeneral2Events_EventProvider : _IMarketDepthGeneral2Events_Event, System.IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			System.Guid eventInterfaceId = new System.Guid(new byte[]
			{
				0xc5,
				0xe3,
				0xcf,
				0xcd,
				0x49,
				0x22,
				0x12,
				0x4e,
				0x9b,
				0xeb,
				0x86,
				0x4f,
				0x15,
				0x38,
				0x68,
				0x37
			});
			// A missing connection point makes this call throw, so the add fails before any helper
			// is created.
			m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out pCP);
			m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_OnReceiveData(_IMarketDepthGeneral2Events_OnReceiveDataEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_ConnectionPoint == null)
					Init();

				_IMarketDepthGeneral2Events_SinkHelper helper = new _IMarketDepthGeneral2Events_SinkHelper();
				int cookie = 0;
				// Advise comes before the helper is added to the list, so a failed advise records
				// nothing. Two adds of the same delegate give two cookies and two callbacks per
				// event.
				m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;

				helper.m_OnReceiveDataDelegate = handler;
				m_aEventSinkHelpers.Add(helper);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_OnReceiveData(_IMarketDepthGeneral2Events_OnReceiveDataEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IMarketDepthGeneral2Events_SinkHelper cur;
						cur = (_IMarketDepthGeneral2Events_SinkHelper)m_aEventSinkHelpers[i];
						if (cur.m_OnReceiveDataDelegate != null)
						{
							if (cur.m_OnReceiveDataDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(cur.m_dwCookie);

								// count was taken before RemoveAt, so 1 means the last helper just
								// left. The next add then repeats Init.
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

		public _IMarketDepthGeneral2Events_EventProvider(object container)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container);
		}


		public void Dispose()
		{
			// Finalize is invoked through reflection, and finalization is then suppressed.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
}
