/*
 * Lets .NET code subscribe to and unsubscribe from a COM object's Fire_OnReceiveData notifications
 * through an ordinary C# event. The first add looks up the connection point in Init. Every add
 * registers a new sink helper with Advise and keeps it together with its cookie. Remove finds the
 * helper that holds the same delegate and calls Unadvise. When that helper was the last one,
 * remove also releases the connection point, so a later add starts over with Init.
 */
#pragma warning disable 1591

namespace DordaDor
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;

    internal sealed partial class _ILookupGeneralEvents_EventProvider : _ILookupGeneralEvents_Event, IDisposable
    {

        /// <summary>
        /// Called only from add while the connection point is null. It sets the connection point
        /// and an empty helper list together, so the two fields are either both set or both null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pIConnectionPoint = null;
            // The 16 bytes form the identifier of the event interface whose connection point is
            // requested from the container.
            Guid eventInterfaceId = new Guid(new byte[] {
                    52,
                    202,
                    204,
                    59,
                    176,
                    143,
                    236,
                    75,
                    146,
                    74,
                    29,
                    80,
                    111,
                    53,
                    81,
                    76});
            m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out pIConnectionPoint);
            m_ConnectionPoint = pIConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        #region _ILookupGeneralEvents_Event Members

        public event _ILookupGeneralEvents_Fire_OnReceiveDataEventHandler Fire_OnReceiveData
        {
            add
            {
                // Locking the provider keeps the lazy Init, the Advise and the list update from
                // interleaving with another add or remove on the same instance.
                lock (this)
                {
                    if ((m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    DordaDor._ILookupGeneralEvents_SinkHelper _ILookupGeneralEvents_SinkHelper = new DordaDor._ILookupGeneralEvents_SinkHelper();
                    int tempCookie = 0;
                    // Advise runs before the helper is stored, so if it throws, the list stays
                    // unchanged. The returned cookie is what Unadvise needs later.
                    m_ConnectionPoint.Advise(_ILookupGeneralEvents_SinkHelper, out tempCookie);
                    _ILookupGeneralEvents_SinkHelper.m_dwCookie = tempCookie;
                    _ILookupGeneralEvents_SinkHelper.m_Fire_OnReceiveDataDelegate = value;
                    m_aEventSinkHelpers.Add(_ILookupGeneralEvents_SinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    // A null list means nothing was added yet or the last handler was already
                    // removed, so the call does nothing.
                    if ((m_aEventSinkHelpers != null))
                    {
                        int Count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if ((0 < Count))
                        {
                            do
                            {
                                DordaDor._ILookupGeneralEvents_SinkHelper _ILookupGeneralEvents_SinkHelper = ((DordaDor._ILookupGeneralEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                                // Only the first helper whose delegate equals the value is
                                // removed, so a handler added twice needs two removes. If nothing
                                // matches, the loop ends with no change.
                                if (((_ILookupGeneralEvents_SinkHelper.m_Fire_OnReceiveDataDelegate != null)
                                            && _ILookupGeneralEvents_SinkHelper.m_Fire_OnReceiveDataDelegate.Equals(value)))
                                {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(_ILookupGeneralEvents_SinkHelper.m_dwCookie);
                                    // Count was read before RemoveAt. With Count 2, the other
                                    // helper stays advised. With Count 1 the list is now empty, so
                                    // the connection point is released and both fields are
                                    // cleared.
                                    if ((Count > 1))
                                    {
                                        break;
                                    }
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < Count));
                        }
                    }
                }
            }
        }

        #endregion

        #region Constructor
        public _ILookupGeneralEvents_EventProvider(object container)
        {
            // A container that is not an IConnectionPointContainer makes this cast throw. A null
            // container is accepted and fails only when Init first uses it.
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        #endregion

        #region Fields
        private IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Calls Finalize directly, then SuppressFinalize keeps the garbage collector from calling
        /// the finalizer again for this object.
        /// </summary>
        public void Dispose() {
            Finalize();
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
#pragma warning restore 1591
