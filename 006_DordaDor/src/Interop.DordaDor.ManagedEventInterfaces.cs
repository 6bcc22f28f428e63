/*
 * Declares the managed event interfaces through which .NET code subscribes to the outgoing COM
 * interfaces of the DordaDor components. Each interface is tied by ComEventInterface to one source
 * interface and one event provider class. When code adds a handler to one of these events on a COM
 * object, the runtime creates that provider. The provider connects to the object's connection
 * point and hands each incoming source call to the delegates added here. FHidden keeps the
 * interfaces out of type-library browsing, and ComVisible(false) keeps them from being exported
 * back to COM.
 */
namespace DordaDor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The managed face of each outgoing interface: one event per message kind. The runtime routes
    /// += and -= on a coclass through the provider named in ComEventInterface.
    /// </summary>
    [ComEventInterface(typeof(_IDerivativeGeneral2Events), typeof(_IDerivativeGeneral2Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IDerivativeGeneral2Events_Event
    {
        /// <summary>
        /// One event carries every message of _IDerivativeGeneral2Events. Its delegate type has to
        /// take the same parameters as the matching source method, because the provider passes
        /// those arguments straight through to the handlers.
        /// </summary>
        event _IDerivativeGeneral2Events_OnReceiveDataEventHandler OnReceiveData;
    }

    /// <summary>
    /// Version 3 and version 4 of the history lookup carry the same five message kinds under
    /// different event names. Their delegate types are different too, so a handler written for one
    /// version cannot be added to the other without a new delegate.
    /// </summary>
    [ComEventInterface(typeof(_IHistoryLookup3Events), typeof(_IHistoryLookup3Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IHistoryLookup3Events_Event
    {
        event _IHistoryLookup3Events_Fire_OnTickMsgEventHandler Fire_OnTickMsg;
        event _IHistoryLookup3Events_Fire_OnIntervalMsgEventHandler Fire_OnIntervalMsg;
        event _IHistoryLookup3Events_Fire_OnDWMMsgEventHandler Fire_OnDWMMsg;
        event _IHistoryLookup3Events_Fire_OnOtherMsgEventHandler Fire_OnOtherMsg;
        /// <summary>
        /// Error messages arrive on their own event, apart from the other kinds, so a client that
        /// adds no handler here never sees them.
        /// </summary>
        event _IHistoryLookup3Events_Fire_OnErrorMsgEventHandler Fire_OnErrorMsg;
    }

    /// <summary>
    /// The event names and delegate types here have to stay in step with those the provider
    /// implements, since the runtime routes += and -= on this interface to that provider.
    /// </summary>
    [ComEventInterface(typeof(_IHistoryLookup4Events), typeof(_IHistoryLookup4Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IHistoryLookup4Events_Event
    {
        event _IHistoryLookup4Events_OnTickMsgEventHandler OnTickMsg;
        event _IHistoryLookup4Events_OnIntervalMsgEventHandler OnIntervalMsg;
        event _IHistoryLookup4Events_OnDWMMsgEventHandler OnDWMMsg;
        event _IHistoryLookup4Events_OnOtherMsgEventHandler OnOtherMsg;
        event _IHistoryLookup4Events_OnErrorMsgEventHandler OnErrorMsg;
    }

    /// <summary>
    /// Version 2 of the level one interface has the same nine message kinds, in the same order, as
    /// _ILevelOneEvents_Event below. Only the names (On versus Fire_On) and the delegate types
    /// differ.
    /// </summary>
    [ComEventInterface(typeof(_ILevelOne2Events), typeof(_ILevelOne2Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ILevelOne2Events_Event
    {
        event _ILevelOne2Events_OnFundamentalMsgEventHandler OnFundamentalMsg;
        event _ILevelOne2Events_OnSummaryMsgEventHandler OnSummaryMsg;
        event _ILevelOne2Events_OnSystemMsgEventHandler OnSystemMsg;
        event _ILevelOne2Events_OnOtherMsgEventHandler OnOtherMsg;
        event _ILevelOne2Events_OnErrorMsgEventHandler OnErrorMsg;
        event _ILevelOne2Events_OnTimestampMsgEventHandler OnTimestampMsg;
        event _ILevelOne2Events_OnUpdateMsgEventHandler OnUpdateMsg;
        event _ILevelOne2Events_OnRegionalMsgEventHandler OnRegionalMsg;
        event _ILevelOne2Events_OnNewsMsgEventHandler OnNewsMsg;
    }

    /// <summary>
    /// Each message kind has its own delegate type, so a single method cannot be added to two of
    /// these events unless it is wrapped in a new delegate of each type.
    /// </summary>
    [ComEventInterface(typeof(_ILevelOneEvents), typeof(_ILevelOneEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ILevelOneEvents_Event
    {
        event _ILevelOneEvents_Fire_OnFundamentalMsgEventHandler Fire_OnFundamentalMsg;
        event _ILevelOneEvents_Fire_OnSummaryMsgEventHandler Fire_OnSummaryMsg;
        event _ILevelOneEvents_Fire_OnSystemMsgEventHandler Fire_OnSystemMsg;
        event _ILevelOneEvents_Fire_OnOtherMsgEventHandler Fire_OnOtherMsg;
        event _ILevelOneEvents_Fire_OnErrorMsgEventHandler Fire_OnErrorMsg;
        event _ILevelOneEvents_Fire_OnTimestampMsgEventHandler Fire_OnTimestampMsg;
        event _ILevelOneEvents_Fire_OnUpdateMsgEventHandler Fire_OnUpdateMsg;
        event _ILevelOneEvents_Fire_OnRegionalMsgEventHandler Fire_OnRegionalMsg;
        event _ILevelOneEvents_Fire_OnNewsMsgEventHandler Fire_OnNewsMsg;
    }

    /// <summary>
    /// The general variants raise just one OnReceiveData event. Any splitting by message kind is
    /// left to the handler.
    /// </summary>
    [ComEventInterface(typeof(_ILevelOneGeneral2Events), typeof(_ILevelOneGeneral2Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ILevelOneGeneral2Events_Event
    {
        event _ILevelOneGeneral2Events_OnReceiveDataEventHandler OnReceiveData;
    }

    [ComEventInterface(typeof(_ILookupGeneral2Events), typeof(_ILookupGeneral2Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ILookupGeneral2Events_Event
    {
        event _ILookupGeneral2Events_OnReceiveDataEventHandler OnReceiveData;
    }

    /// <summary>
    /// This general lookup variant names its single event with the Fire_ prefix, while version 2
    /// above does not. The two are not interchangeable for handler code.
    /// </summary>
    [ComEventInterface(typeof(_ILookupGeneralEvents), typeof(_ILookupGeneralEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ILookupGeneralEvents_Event
    {
        event _ILookupGeneralEvents_Fire_OnReceiveDataEventHandler Fire_OnReceiveData;
    }

    /// <summary>
    /// Version 2 of market depth has the same five message kinds as version 1 below, under the On
    /// prefix rather than Fire_On.
    /// </summary>
    [ComEventInterface(typeof(_IMarketDepth2Events), typeof(_IMarketDepth2Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IMarketDepth2Events_Event
    {
        event _IMarketDepth2Events_OnUpdateMsgEventHandler OnUpdateMsg;
        event _IMarketDepth2Events_OnSystemMsgEventHandler OnSystemMsg;
        event _IMarketDepth2Events_OnOtherMsgEventHandler OnOtherMsg;
        event _IMarketDepth2Events_OnErrorMsgEventHandler OnErrorMsg;
        event _IMarketDepth2Events_OnTimestampMsgEventHandler OnTimestampMsg;
    }

    [ComEventInterface(typeof(_IMarketDepthEvents), typeof(_IMarketDepthEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IMarketDepthEvents_Event
    {
        event _IMarketDepthEvents_Fire_OnUpdateMsgEventHandler Fire_OnUpdateMsg;
        event _IMarketDepthEvents_Fire_OnSystemMsgEventHandler Fire_OnSystemMsg;
        event _IMarketDepthEvents_Fire_OnOtherMsgEventHandler Fire_OnOtherMsg;
        event _IMarketDepthEvents_Fire_OnErrorMsgEventHandler Fire_OnErrorMsg;
        event _IMarketDepthEvents_Fire_OnTimestampMsgEventHandler Fire_OnTimestampMsg;
    }

    /// <summary>
    /// Like the other general interfaces, this one delivers all market-depth data through a single
    /// event.
    /// </summary>
    [ComEventInterface(typeof(_IMarketDepthGeneral2Events), typeof(_IMarketDepthGeneral2Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IMarketDepthGeneral2Events_Event
    {
        event _IMarketDepthGeneral2Events_OnReceiveDataEventHandler OnReceiveData;
    }

    [ComEventInterface(typeof(_IMarketDepthGeneralEvents), typeof(_IMarketDepthGeneralEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IMarketDepthGeneralEvents_Event
    {
        event _IMarketDepthGeneralEvents_Fire_OnReceiveDataEventHandler Fire_OnReceiveData;
    }

    /// <summary>
    /// The news lookup names its error event OnError, not OnErrorMsg. Code that handles errors
    /// across several interfaces has to use this name here.
    /// </summary>
    [ComEventInterface(typeof(_INewsLookup2Events), typeof(_INewsLookup2Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _INewsLookup2Events_Event
    {
        event _INewsLookup2Events_OnNewsHeadlinesMsgEventHandler OnNewsHeadlinesMsg;
        event _INewsLookup2Events_OnNewsConfigMsgEventHandler OnNewsConfigMsg;
        event _INewsLookup2Events_OnNewsStoryMsgEventHandler OnNewsStoryMsg;
        event _INewsLookup2Events_OnNewsStoryCountsMsgEventHandler OnNewsStoryCountsMsg;
        event _INewsLookup2Events_OnOtherMsgEventHandler OnOtherMsg;
        event _INewsLookup2Events_OnErrorEventHandler OnError;
    }

    /// <summary>
    /// Chain results and errors are the only two events, so every non-error reply reaches
    /// OnChainMsg.
    /// </summary>
    [ComEventInterface(typeof(_IOptionChains4Events), typeof(_IOptionChains4Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IOptionChains4Events_Event
    {
        event _IOptionChains4Events_OnChainMsgEventHandler OnChainMsg;
        event _IOptionChains4Events_OnErrorMsgEventHandler OnErrorMsg;
    }

    /// <summary>
    /// The bar history, bar update and bar complete messages each have their own event. A client
    /// must add handlers to each kind it wants.
    /// </summary>
    [ComEventInterface(typeof(_IStreamingIntervalBarEvents), typeof(_IStreamingIntervalBarEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IStreamingIntervalBarEvents_Event
    {
        event _IStreamingIntervalBarEvents_OnSystemMsgEventHandler OnSystemMsg;
        event _IStreamingIntervalBarEvents_OnOtherMsgEventHandler OnOtherMsg;
        event _IStreamingIntervalBarEvents_OnIntervalBarHistoryMsgEventHandler OnIntervalBarHistoryMsg;
        event _IStreamingIntervalBarEvents_OnIntervalBarUpdateMsgEventHandler OnIntervalBarUpdateMsg;
        event _IStreamingIntervalBarEvents_OnIntervalBarCompleteMsgEventHandler OnIntervalBarCompleteMsg;
    }

    /// <summary>
    /// Each kind of symbol search (by filter, SIC code and NAICS code) reports on its own event. A
    /// handler added to one event never receives results from the other searches.
    /// </summary>
    [ComEventInterface(typeof(_ISymbolLookup4Events), typeof(_ISymbolLookup4Events_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ISymbolLookup4Events_Event
    {
        event _ISymbolLookup4Events_OnSymbolByFilterMsgEventHandler OnSymbolByFilterMsg;
        event _ISymbolLookup4Events_OnSymbolBySICCodeMsgEventHandler OnSymbolBySICCodeMsg;
        event _ISymbolLookup4Events_OnSymbolByNAICSCodeMsgEventHandler OnSymbolByNAICSCodeMsg;
        event _ISymbolLookup4Events_OnErrorMsgEventHandler OnErrorMsg;
    }

    /// <summary>
    /// This interface declares no events, so nothing can be added through it. The attributes still
    /// pair it with its source interface and provider.
    /// </summary>
    [ComEventInterface(typeof(_ISystemInfoEvents), typeof(_ISystemInfoEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ISystemInfoEvents_Event
    {
    }
}
