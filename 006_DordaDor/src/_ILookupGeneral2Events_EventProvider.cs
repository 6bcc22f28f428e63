/*
 * Links .NET handlers of one receive-data event to a COM object's connection point. The first add
 * finds the connection point, and every add Advises its own sink helper and records the cookie and
 * delegate. A remove Unadvises the first helper with an equal delegate; once none remain, the
 * connection point is released and both fields are reset, so a later add calls Init again. Adds
 * and removes are serialised by a lock on the provider.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace DordaDor
{
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed partial class _ILookupGeneral2Events_EventProvider : _ILookupGeneral2Events_Event, IDisposable
    {
        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Stores the container only; the connection point is looked up on the first add.
        /// </summary>
        public _ILookupGeneral2Events_EventProvider(Object RCWObj)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)RCWObj;
        }

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // The interface id selects which connection point the container returns.
            Guid eventInterfaceId = new Guid(new byte[] { 80, 254, 254, 189, 73, 77, 63, 72, 164, 215, 49, 154, 237, 217, 216, 78 });
            m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_OnReceiveData(_ILookupGeneral2Events_OnReceiveDataEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();

                _ILookupGeneral2Events_SinkHelper EventSinkHelper = new _ILookupGeneral2Events_SinkHelper();
                int tmp_Cookie;
                // The returned cookie is kept on the helper because Unadvise needs it to end this
                // exact registration.
                m_ConnectionPoint.Advise(EventSinkHelper, out tmp_Cookie);
                EventSinkHelper.m_dwCookie = tmp_Cookie;
                EventSinkHelper.m_OnReceiveDataDelegate = TheDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnReceiveData(_ILookupGeneral2Events_OnReceiveDataEventHandler TheDelegate)
        {
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    // Read once; safe because the loop breaks right after removing a helper.
                    int Count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < Count; index++)
                    {
                        _ILookupGeneral2Events_SinkHelper EventSinkHelper = (_ILookupGeneral2Events_SinkHelper)m_aEventSinkHelpers[index];
                        if (EventSinkHelper.m_OnReceiveDataDelegate != null
                                        && EventSinkHelper.m_OnReceiveDataDelegate.Equals(TheDelegate))
                        {
                            m_aEventSinkHelpers.RemoveAt(index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // Example: with two handlers added, the first remove sees Count 2 and
                            // keeps the connection point; the second sees 1 and releases it.
                            if (Count <= 1)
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
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Runs Finalize immediately, then suppresses the garbage collector's own finalization of
        /// this object.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
