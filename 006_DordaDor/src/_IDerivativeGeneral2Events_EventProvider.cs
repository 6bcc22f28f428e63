/*
 * Lets .NET handlers subscribe to the OnReceiveData event of a COM object. The first add looks up
 * the connection point on the container passed to the constructor, and each add then advises a new
 * sink helper that carries the delegate and keeps it in a list. A remove finds the first helper
 * holding an equal delegate and unadvises its cookie. When that helper was the only one, the
 * connection point is also released. Both paths lock on the instance, and the point and the list
 * are always set or cleared together.
 */
namespace DordaDor
{
	internal sealed partial class _IDerivativeGeneral2Events_EventProvider : _IDerivativeGeneral2Events_Event, System.IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			System.Guid eventInterfaceId = new System.Guid(new byte[]
			{
				0xdd,
				0x54,
				0xa8,
				0x64,
				0x92,
				0x01,
				0xc1,
				0x45,
				0xa3,
				0x11,
				0xdc,
				0xa3,
				0xa2,
				0x23,
				0x0e,
				0xaf
			});
			// If the container has no point for this interface, the failing HRESULT surfaces as an
			// exception, and m_ConnectionPoint stays null.
			m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out pCP);
			m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_OnReceiveData(_IDerivativeGeneral2Events_OnReceiveDataEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);

			try
			{
				if (m_ConnectionPoint == null)
					Init();

				_IDerivativeGeneral2Events_SinkHelper helper = new _IDerivativeGeneral2Events_SinkHelper();
				int cookie = 0;
				// Advise runs before the helper joins the list, so if Advise throws, the list is
				// unchanged. The cookie it returns is the only handle Unadvise accepts later.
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

		public void remove_OnReceiveData(_IDerivativeGeneral2Events_OnReceiveDataEventHandler handler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int count = m_aEventSinkHelpers.Count;
					for (int i = 0; i < count; i++)
					{
						_IDerivativeGeneral2Events_SinkHelper cur;
						cur = (_IDerivativeGeneral2Events_SinkHelper)m_aEventSinkHelpers[i];
						if (cur.m_OnReceiveDataDelegate != null)
						{
							if (cur.m_OnReceiveDataDelegate.Equals(handler))
							{
								m_aEventSinkHelpers.RemoveAt(i);
								m_ConnectionPoint.Unadvise(cur.m_dwCookie);

								// count was read before RemoveAt, so 1 means the list is now
								// empty. The next add then runs Init again.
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

		public _IDerivativeGeneral2Events_EventProvider(object container)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container);
		}


		public void Dispose()
		{
			// Finalize is invoked through reflection, and then the runtime is told not to finalize
			// this object again.
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
}
