// Dispose in the other parts calls Finalize() by name, so those parts get a method of that name.
#pragma warning disable 0465

namespace DordaDor
{
    using System.Runtime.InteropServices;

    // The _Event interfaces' events map onto the add_/remove_ methods of the other parts; each
    // provider also gets the cleanup that its Dispose runs.
    internal sealed partial class _IDerivativeGeneral2Events_EventProvider
    {
        event _IDerivativeGeneral2Events_OnReceiveDataEventHandler _IDerivativeGeneral2Events_Event.OnReceiveData
        {
            add { add_OnReceiveData(value); }
            remove { remove_OnReceiveData(value); }
        }

        /// <summary>
        /// Reached by Dispose through object.Finalize: unadvises every sink still connected and
        /// releases the connection point.
        /// </summary>
        ~_IDerivativeGeneral2Events_EventProvider()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_IDerivativeGeneral2Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _IHistoryLookup3Events_EventProvider
    {
        event _IHistoryLookup3Events_Fire_OnTickMsgEventHandler _IHistoryLookup3Events_Event.Fire_OnTickMsg
        {
            add { add_Fire_OnTickMsg(value); }
            remove { remove_Fire_OnTickMsg(value); }
        }

        event _IHistoryLookup3Events_Fire_OnIntervalMsgEventHandler _IHistoryLookup3Events_Event.Fire_OnIntervalMsg
        {
            add { add_Fire_OnIntervalMsg(value); }
            remove { remove_Fire_OnIntervalMsg(value); }
        }

        event _IHistoryLookup3Events_Fire_OnDWMMsgEventHandler _IHistoryLookup3Events_Event.Fire_OnDWMMsg
        {
            add { add_Fire_OnDWMMsg(value); }
            remove { remove_Fire_OnDWMMsg(value); }
        }

        event _IHistoryLookup3Events_Fire_OnOtherMsgEventHandler _IHistoryLookup3Events_Event.Fire_OnOtherMsg
        {
            add { add_Fire_OnOtherMsg(value); }
            remove { remove_Fire_OnOtherMsg(value); }
        }

        event _IHistoryLookup3Events_Fire_OnErrorMsgEventHandler _IHistoryLookup3Events_Event.Fire_OnErrorMsg
        {
            add { add_Fire_OnErrorMsg(value); }
            remove { remove_Fire_OnErrorMsg(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_IHistoryLookup3Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _IHistoryLookup4Events_EventProvider
    {
        event _IHistoryLookup4Events_OnTickMsgEventHandler _IHistoryLookup4Events_Event.OnTickMsg
        {
            add { add_OnTickMsg(value); }
            remove { remove_OnTickMsg(value); }
        }

        event _IHistoryLookup4Events_OnIntervalMsgEventHandler _IHistoryLookup4Events_Event.OnIntervalMsg
        {
            add { add_OnIntervalMsg(value); }
            remove { remove_OnIntervalMsg(value); }
        }

        event _IHistoryLookup4Events_OnDWMMsgEventHandler _IHistoryLookup4Events_Event.OnDWMMsg
        {
            add { add_OnDWMMsg(value); }
            remove { remove_OnDWMMsg(value); }
        }

        event _IHistoryLookup4Events_OnOtherMsgEventHandler _IHistoryLookup4Events_Event.OnOtherMsg
        {
            add { add_OnOtherMsg(value); }
            remove { remove_OnOtherMsg(value); }
        }

        event _IHistoryLookup4Events_OnErrorMsgEventHandler _IHistoryLookup4Events_Event.OnErrorMsg
        {
            add { add_OnErrorMsg(value); }
            remove { remove_OnErrorMsg(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_IHistoryLookup4Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _ILevelOne2Events_EventProvider
    {
        event _ILevelOne2Events_OnFundamentalMsgEventHandler _ILevelOne2Events_Event.OnFundamentalMsg
        {
            add { add_OnFundamentalMsg(value); }
            remove { remove_OnFundamentalMsg(value); }
        }

        event _ILevelOne2Events_OnSummaryMsgEventHandler _ILevelOne2Events_Event.OnSummaryMsg
        {
            add { add_OnSummaryMsg(value); }
            remove { remove_OnSummaryMsg(value); }
        }

        event _ILevelOne2Events_OnSystemMsgEventHandler _ILevelOne2Events_Event.OnSystemMsg
        {
            add { add_OnSystemMsg(value); }
            remove { remove_OnSystemMsg(value); }
        }

        event _ILevelOne2Events_OnOtherMsgEventHandler _ILevelOne2Events_Event.OnOtherMsg
        {
            add { add_OnOtherMsg(value); }
            remove { remove_OnOtherMsg(value); }
        }

        event _ILevelOne2Events_OnErrorMsgEventHandler _ILevelOne2Events_Event.OnErrorMsg
        {
            add { add_OnErrorMsg(value); }
            remove { remove_OnErrorMsg(value); }
        }

        event _ILevelOne2Events_OnTimestampMsgEventHandler _ILevelOne2Events_Event.OnTimestampMsg
        {
            add { add_OnTimestampMsg(value); }
            remove { remove_OnTimestampMsg(value); }
        }

        event _ILevelOne2Events_OnUpdateMsgEventHandler _ILevelOne2Events_Event.OnUpdateMsg
        {
            add { add_OnUpdateMsg(value); }
            remove { remove_OnUpdateMsg(value); }
        }

        event _ILevelOne2Events_OnRegionalMsgEventHandler _ILevelOne2Events_Event.OnRegionalMsg
        {
            add { add_OnRegionalMsg(value); }
            remove { remove_OnRegionalMsg(value); }
        }

        event _ILevelOne2Events_OnNewsMsgEventHandler _ILevelOne2Events_Event.OnNewsMsg
        {
            add { add_OnNewsMsg(value); }
            remove { remove_OnNewsMsg(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_ILevelOne2Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _ILevelOneEvents_EventProvider
    {
        event _ILevelOneEvents_Fire_OnFundamentalMsgEventHandler _ILevelOneEvents_Event.Fire_OnFundamentalMsg
        {
            add { add_Fire_OnFundamentalMsg(value); }
            remove { remove_Fire_OnFundamentalMsg(value); }
        }

        event _ILevelOneEvents_Fire_OnSummaryMsgEventHandler _ILevelOneEvents_Event.Fire_OnSummaryMsg
        {
            add { add_Fire_OnSummaryMsg(value); }
            remove { remove_Fire_OnSummaryMsg(value); }
        }

        event _ILevelOneEvents_Fire_OnSystemMsgEventHandler _ILevelOneEvents_Event.Fire_OnSystemMsg
        {
            add { add_Fire_OnSystemMsg(value); }
            remove { remove_Fire_OnSystemMsg(value); }
        }

        event _ILevelOneEvents_Fire_OnOtherMsgEventHandler _ILevelOneEvents_Event.Fire_OnOtherMsg
        {
            add { add_Fire_OnOtherMsg(value); }
            remove { remove_Fire_OnOtherMsg(value); }
        }

        event _ILevelOneEvents_Fire_OnErrorMsgEventHandler _ILevelOneEvents_Event.Fire_OnErrorMsg
        {
            add { add_Fire_OnErrorMsg(value); }
            remove { remove_Fire_OnErrorMsg(value); }
        }

        event _ILevelOneEvents_Fire_OnTimestampMsgEventHandler _ILevelOneEvents_Event.Fire_OnTimestampMsg
        {
            add { add_Fire_OnTimestampMsg(value); }
            remove { remove_Fire_OnTimestampMsg(value); }
        }

        event _ILevelOneEvents_Fire_OnUpdateMsgEventHandler _ILevelOneEvents_Event.Fire_OnUpdateMsg
        {
            add { add_Fire_OnUpdateMsg(value); }
            remove { remove_Fire_OnUpdateMsg(value); }
        }

        event _ILevelOneEvents_Fire_OnRegionalMsgEventHandler _ILevelOneEvents_Event.Fire_OnRegionalMsg
        {
            add { add_Fire_OnRegionalMsg(value); }
            remove { remove_Fire_OnRegionalMsg(value); }
        }

        event _ILevelOneEvents_Fire_OnNewsMsgEventHandler _ILevelOneEvents_Event.Fire_OnNewsMsg
        {
            add { add_Fire_OnNewsMsg(value); }
            remove { remove_Fire_OnNewsMsg(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_ILevelOneEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _ILevelOneGeneral2Events_EventProvider
    {
        event _ILevelOneGeneral2Events_OnReceiveDataEventHandler _ILevelOneGeneral2Events_Event.OnReceiveData
        {
            add { add_OnReceiveData(value); }
            remove { remove_OnReceiveData(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_ILevelOneGeneral2Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _ILookupGeneral2Events_EventProvider
    {
        event _ILookupGeneral2Events_OnReceiveDataEventHandler _ILookupGeneral2Events_Event.OnReceiveData
        {
            add { add_OnReceiveData(value); }
            remove { remove_OnReceiveData(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_ILookupGeneral2Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _ILookupGeneralEvents_EventProvider
    {
        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_ILookupGeneralEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _IMarketDepth2Events_EventProvider
    {
        event _IMarketDepth2Events_OnUpdateMsgEventHandler _IMarketDepth2Events_Event.OnUpdateMsg
        {
            add { add_OnUpdateMsg(value); }
            remove { remove_OnUpdateMsg(value); }
        }

        event _IMarketDepth2Events_OnSystemMsgEventHandler _IMarketDepth2Events_Event.OnSystemMsg
        {
            add { add_OnSystemMsg(value); }
            remove { remove_OnSystemMsg(value); }
        }

        event _IMarketDepth2Events_OnOtherMsgEventHandler _IMarketDepth2Events_Event.OnOtherMsg
        {
            add { add_OnOtherMsg(value); }
            remove { remove_OnOtherMsg(value); }
        }

        event _IMarketDepth2Events_OnErrorMsgEventHandler _IMarketDepth2Events_Event.OnErrorMsg
        {
            add { add_OnErrorMsg(value); }
            remove { remove_OnErrorMsg(value); }
        }

        event _IMarketDepth2Events_OnTimestampMsgEventHandler _IMarketDepth2Events_Event.OnTimestampMsg
        {
            add { add_OnTimestampMsg(value); }
            remove { remove_OnTimestampMsg(value); }
        }

        /// <summary>
        /// Reached by Dispose through object.Finalize: unadvises every sink still connected and
        /// releases the connection point.
        /// </summary>
        ~_IMarketDepth2Events_EventProvider()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_IMarketDepth2Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _IMarketDepthEvents_EventProvider
    {
        event _IMarketDepthEvents_Fire_OnUpdateMsgEventHandler _IMarketDepthEvents_Event.Fire_OnUpdateMsg
        {
            add { add_Fire_OnUpdateMsg(value); }
            remove { remove_Fire_OnUpdateMsg(value); }
        }

        event _IMarketDepthEvents_Fire_OnSystemMsgEventHandler _IMarketDepthEvents_Event.Fire_OnSystemMsg
        {
            add { add_Fire_OnSystemMsg(value); }
            remove { remove_Fire_OnSystemMsg(value); }
        }

        event _IMarketDepthEvents_Fire_OnOtherMsgEventHandler _IMarketDepthEvents_Event.Fire_OnOtherMsg
        {
            add { add_Fire_OnOtherMsg(value); }
            remove { remove_Fire_OnOtherMsg(value); }
        }

        event _IMarketDepthEvents_Fire_OnErrorMsgEventHandler _IMarketDepthEvents_Event.Fire_OnErrorMsg
        {
            add { add_Fire_OnErrorMsg(value); }
            remove { remove_Fire_OnErrorMsg(value); }
        }

        event _IMarketDepthEvents_Fire_OnTimestampMsgEventHandler _IMarketDepthEvents_Event.Fire_OnTimestampMsg
        {
            add { add_Fire_OnTimestampMsg(value); }
            remove { remove_Fire_OnTimestampMsg(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_IMarketDepthEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _IMarketDepthGeneral2Events_EventProvider
    {
        event _IMarketDepthGeneral2Events_OnReceiveDataEventHandler _IMarketDepthGeneral2Events_Event.OnReceiveData
        {
            add { add_OnReceiveData(value); }
            remove { remove_OnReceiveData(value); }
        }

        /// <summary>
        /// Reached by Dispose through object.Finalize: unadvises every sink still connected and
        /// releases the connection point.
        /// </summary>
        ~_IMarketDepthGeneral2Events_EventProvider()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_IMarketDepthGeneral2Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _IMarketDepthGeneralEvents_EventProvider
    {
        event _IMarketDepthGeneralEvents_Fire_OnReceiveDataEventHandler _IMarketDepthGeneralEvents_Event.Fire_OnReceiveData
        {
            add { add_Fire_OnReceiveData(value); }
            remove { remove_Fire_OnReceiveData(value); }
        }

        /// <summary>
        /// Reached by Dispose through object.Finalize: unadvises every sink still connected and
        /// releases the connection point.
        /// </summary>
        ~_IMarketDepthGeneralEvents_EventProvider()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_IMarketDepthGeneralEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _INewsLookup2Events_EventProvider
    {
        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_INewsLookup2Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _IOptionChains4Events_EventProvider
    {
        event _IOptionChains4Events_OnChainMsgEventHandler _IOptionChains4Events_Event.OnChainMsg
        {
            add { add_OnChainMsg(value); }
            remove { remove_OnChainMsg(value); }
        }

        event _IOptionChains4Events_OnErrorMsgEventHandler _IOptionChains4Events_Event.OnErrorMsg
        {
            add { add_OnErrorMsg(value); }
            remove { remove_OnErrorMsg(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_IOptionChains4Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _IStreamingIntervalBarEvents_EventProvider
    {
        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_IStreamingIntervalBarEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }

    internal sealed partial class _ISymbolLookup4Events_EventProvider
    {
        event _ISymbolLookup4Events_OnSymbolByFilterMsgEventHandler _ISymbolLookup4Events_Event.OnSymbolByFilterMsg
        {
            add { add_OnSymbolByFilterMsg(value); }
            remove { remove_OnSymbolByFilterMsg(value); }
        }

        event _ISymbolLookup4Events_OnSymbolBySICCodeMsgEventHandler _ISymbolLookup4Events_Event.OnSymbolBySICCodeMsg
        {
            add { add_OnSymbolBySICCodeMsg(value); }
            remove { remove_OnSymbolBySICCodeMsg(value); }
        }

        event _ISymbolLookup4Events_OnSymbolByNAICSCodeMsgEventHandler _ISymbolLookup4Events_Event.OnSymbolByNAICSCodeMsg
        {
            add { add_OnSymbolByNAICSCodeMsg(value); }
            remove { remove_OnSymbolByNAICSCodeMsg(value); }
        }

        event _ISymbolLookup4Events_OnErrorMsgEventHandler _ISymbolLookup4Events_Event.OnErrorMsg
        {
            add { add_OnErrorMsg(value); }
            remove { remove_OnErrorMsg(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the connection point.
        /// </summary>
        private void Finalize()
        {
            lock (this)
            {
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        return;
                    }
                    foreach (_ISymbolLookup4Events_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
                // The source may already be gone; cleanup must not throw, least of all on the
                // finalizer thread.
                catch (System.Exception)
                {
                }
            }
        }
    }
}
