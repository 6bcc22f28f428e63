/*
 * Declares the COM event interfaces for level one, lookup, market depth, news lookup, option chain
 * and streaming interval bar sources, along with delegates whose signatures match those events so
 * managed handlers can have a typed shape. Every interface is dispatch-only. A source raises an
 * event by calling IDispatch::Invoke with a DispId, and the runtime routes that call to the method
 * that carries the same DispId. Every event method shown takes exactly one string, passed by
 * reference and marshaled as a BSTR, and returns nothing. Nothing in this file connects a delegate
 * to an interface; they are related only by matching signatures and by naming.
 */
namespace DordaDor
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// These delegates mirror one-string events: void return, a single BSTR passed by ref.
    /// ComVisible(false) keeps them out of any exported type library, so COM callers never see them
    /// and they serve only as managed handler signatures. The ref modifier has to stay, because a
    /// handler must accept the argument exactly as the event method receives it.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ILevelOne2Events_OnFundamentalMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrFundamentalMessages);

    [ComVisible(false)]
    public delegate void _ILevelOne2Events_OnNewsMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrNewsMessages);

    [ComVisible(false)]
    public delegate void _ILevelOne2Events_OnOtherMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrOtherMessages);

    [ComVisible(false)]
    public delegate void _ILevelOne2Events_OnRegionalMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrRegionalMessages);

    [ComVisible(false)]
    public delegate void _ILevelOne2Events_OnSummaryMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrSummaryMessages);

    [ComVisible(false)]
    public delegate void _ILevelOne2Events_OnSystemMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrSystemMessages);

    [ComVisible(false)]
    public delegate void _ILevelOne2Events_OnTimestampMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrTimestampMessages);

    [ComVisible(false)]
    public delegate void _ILevelOne2Events_OnUpdateMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrUpdateMessages);

    /// <summary>
    /// InterfaceIsIDispatch makes the runtime treat this as a pure dispinterface, so incoming calls
    /// arrive only through IDispatch::Invoke, keyed by DispId. The Guid is the IID that a COM
    /// connection point is looked up by, so it must equal the IID the server publishes for this
    /// outgoing interface. If it does not match, no events reach the sink.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("D7B4D66B-4291-4A21-BC2C-575B2C44BBC6")]
    public interface _ILevelOneEvents
    {
        /// <summary>
        /// InternalCall means there is no managed body here; the runtime supplies the COM call
        /// path. The DispId, not the position in the declaration, picks the method. For example, an
        /// Invoke with DispId 5 lands on Fire_OnErrorMsg. Reordering these members is harmless, but
        /// renumbering them sends events to the wrong handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Fire_OnFundamentalMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrFundementalMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Fire_OnSummaryMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrSummaryMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Fire_OnSystemMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrSystemMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Fire_OnOtherMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrOtherMessages);

        /// <summary>
        /// In this interface error events use DispId 5, but the market depth interfaces put errors
        /// at 4. Ids belong to each interface separately and cannot be copied from one interface to
        /// another.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Fire_OnErrorMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void Fire_OnTimestampMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrTimestampMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void Fire_OnUpdateMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrUpdateMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void Fire_OnRegionalMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrRegionalMessages);

        /// <summary>
        /// DispId 9 is the highest id in this interface. The nine ids run 1 to 9 with no gaps, each
        /// assigned once.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void Fire_OnNewsMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrNewsMessages);
    }

    /// <summary>
    /// Each of these delegates copies one _ILevelOneEvents method signature, including the ref
    /// string and BStr marshaling. A handler built from one of them gets the same single argument
    /// the source passed to Invoke.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ILevelOneEvents_Fire_OnErrorMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

    [ComVisible(false)]
    public delegate void _ILevelOneEvents_Fire_OnFundamentalMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrFundementalMessages);

    [ComVisible(false)]
    public delegate void _ILevelOneEvents_Fire_OnNewsMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrNewsMessages);

    [ComVisible(false)]
    public delegate void _ILevelOneEvents_Fire_OnOtherMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrOtherMessages);

    [ComVisible(false)]
    public delegate void _ILevelOneEvents_Fire_OnRegionalMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrRegionalMessages);

    [ComVisible(false)]
    public delegate void _ILevelOneEvents_Fire_OnSummaryMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrSummaryMessages);

    [ComVisible(false)]
    public delegate void _ILevelOneEvents_Fire_OnSystemMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrSystemMessages);

    [ComVisible(false)]
    public delegate void _ILevelOneEvents_Fire_OnTimestampMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrTimestampMessages);

    [ComVisible(false)]
    public delegate void _ILevelOneEvents_Fire_OnUpdateMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrUpdateMessages);

    /// <summary>
    /// This interface has its own IID, so a sink advised for _ILevelOneGeneralEvents does not
    /// receive calls made through this one, even though both use DispId 1 with one string.
    /// </summary>
    [ComImport]
    [Guid("4B2A64BA-17C3-4A87-9DAB-C52C8CCC0B8B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ILevelOneGeneral2Events
    {
        /// <summary>
        /// The string is passed by reference. If a handler assigns a new value, the interop
        /// marshaler writes that value back to the caller of Invoke as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnReceiveData([MarshalAs(UnmanagedType.BStr)] ref string pbstrReceiveData);
    }

    [ComVisible(false)]
    public delegate void _ILevelOneGeneral2Events_OnReceiveDataEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrReceiveData);

    /// <summary>
    /// This single-event interface differs from _ILevelOneGeneral2Events only in its IID and in the
    /// Fire_ prefix on its method name. The prefix has no effect on dispatch, which depends only on
    /// DispId 1.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("4CD93881-EB15-43A5-BAAE-2ECF9EF61C7C")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ILevelOneGeneralEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Fire_OnReceiveData([MarshalAs(UnmanagedType.BStr)] ref string pbstrReceiveData);
    }

    [ComVisible(false)]
    public delegate void _ILevelOneGeneralEvents_Fire_OnReceiveDataEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrReceiveData);

    /// <summary>
    /// This is a lookup counterpart of the general level one interfaces: one event at DispId 1
    /// carrying a single BSTR, under its own IID.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("BDFEFE50-4D49-483F-A4D7-319AEDD9D84E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ILookupGeneral2Events
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnReceiveData([MarshalAs(UnmanagedType.BStr)] ref string pbstrReceiveData);
    }

    [ComVisible(false)]
    public delegate void _ILookupGeneral2Events_OnReceiveDataEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrReceiveData);

    [ComImport]
    [Guid("3BCCCA34-8FB0-4BEC-924A-1D506F35514C")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ILookupGeneralEvents
    {
        /// <summary>
        /// The parameter here is named bstrData, while the matching interface uses
        /// pbstrReceiveData. Routing uses the DispId and the argument position, so the parameter
        /// name does not affect delivery.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Fire_OnReceiveData([MarshalAs(UnmanagedType.BStr)] ref string bstrData);
    }

    [ComVisible(false)]
    public delegate void _ILookupGeneralEvents_Fire_OnReceiveDataEventHandler([MarshalAs(UnmanagedType.BStr)] ref string bstrData);

    /// <summary>
    /// Market depth events are numbered Update 1, System 2, Other 3, Error 4, Timestamp 5. This
    /// differs from the level one numbering, where Fundamental is 1 and Update is 7.
    /// </summary>
    [ComImport]
    [Guid("916745AF-401D-4B3A-A602-1C88E179B293")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMarketDepth2Events
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnUpdateMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrUpdateMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnSystemMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrSystemMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnOtherMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrOtherMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnErrorMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

        /// <summary>
        /// The timestamp event carries its value as a string like the others. Nothing here parses
        /// or converts it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnTimestampMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrTimestamp);
    }

    /// <summary>
    /// These delegates match _IMarketDepth2Events one for one: Error, Other, System, Timestamp and
    /// Update. Each has the same ref BSTR parameter as its event.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IMarketDepth2Events_OnErrorMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

    [ComVisible(false)]
    public delegate void _IMarketDepth2Events_OnOtherMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrOtherMessages);

    [ComVisible(false)]
    public delegate void _IMarketDepth2Events_OnSystemMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrSystemMessages);

    [ComVisible(false)]
    public delegate void _IMarketDepth2Events_OnTimestampMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrTimestamp);

    [ComVisible(false)]
    public delegate void _IMarketDepth2Events_OnUpdateMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrUpdateMessages);

    /// <summary>
    /// This interface uses the same five DispIds, in the same order, as _IMarketDepth2Events. Only
    /// the IID and the Fire_ prefix on the method names tell the two apart.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("ED0E4E8B-C690-41BA-9CF6-21F84645F43E")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IMarketDepthEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Fire_OnUpdateMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrUpdateMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Fire_OnSystemMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrSystemMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Fire_OnOtherMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrOtherMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Fire_OnErrorMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

        /// <summary>
        /// DispId 5 delivers the timestamp string, matching the timestamp slot in
        /// _IMarketDepth2Events.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Fire_OnTimestampMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrTimestamp);
    }

    [ComVisible(false)]
    public delegate void _IMarketDepthEvents_Fire_OnErrorMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

    [ComVisible(false)]
    public delegate void _IMarketDepthEvents_Fire_OnOtherMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrOtherMessages);

    [ComVisible(false)]
    public delegate void _IMarketDepthEvents_Fire_OnSystemMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrSystemMessages);

    [ComVisible(false)]
    public delegate void _IMarketDepthEvents_Fire_OnTimestampMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrTimestamp);

    [ComVisible(false)]
    public delegate void _IMarketDepthEvents_Fire_OnUpdateMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrUpdateMessages);

    /// <summary>
    /// This single-event market depth interface under its own IID uses DispId 1 with a string named
    /// bstrData.
    /// </summary>
    [ComImport]
    [Guid("CDCFE3C5-2249-4E12-9BEB-864F15386837")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IMarketDepthGeneral2Events
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnReceiveData([MarshalAs(UnmanagedType.BStr)] ref string bstrData);
    }

    [ComVisible(false)]
    public delegate void _IMarketDepthGeneral2Events_OnReceiveDataEventHandler([MarshalAs(UnmanagedType.BStr)] ref string bstrData);

    /// <summary>
    /// This interface has the same shape as _IMarketDepthGeneral2Events. Only the IID and the Fire_
    /// prefix differ.
    /// </summary>
    [ComImport]
    [Guid("CAF0DA1D-657C-4F2D-A164-643454347F1C")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IMarketDepthGeneralEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Fire_OnReceiveData([MarshalAs(UnmanagedType.BStr)] ref string bstrData);
    }

    [ComVisible(false)]
    public delegate void _IMarketDepthGeneralEvents_Fire_OnReceiveDataEventHandler([MarshalAs(UnmanagedType.BStr)] ref string bstrData);

    /// <summary>
    /// The news lookup events are numbered Headlines 1, Config 2, Story 3, Story counts 4, Other 5
    /// and Error 6. The error event here is named OnError, without a Msg suffix, but it still takes
    /// one ref BSTR.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("DA523038-5916-40AB-B6F5-CFC6B229D37B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _INewsLookup2Events
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnNewsHeadlinesMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrReqNewsHeadlinesMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnNewsConfigMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrReqNewsConfigMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnNewsStoryMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrReqNewsStoryMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnNewsStoryCountsMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrReqNewsStoryCountsMessages);

        /// <summary>
        /// The parameter name bstrOtherMessages has no effect on marshaling. The argument is still
        /// an in/out BSTR because of ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnOtherMsg([MarshalAs(UnmanagedType.BStr)] ref string bstrOtherMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void OnError([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);
    }

    /// <summary>
    /// Each of these delegates matches one _INewsLookup2Events method, including the parameter
    /// name. That gives six delegates for six events.
    /// </summary>
    [ComVisible(false)]
    public delegate void _INewsLookup2Events_OnErrorEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

    [ComVisible(false)]
    public delegate void _INewsLookup2Events_OnNewsConfigMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrReqNewsConfigMessages);

    [ComVisible(false)]
    public delegate void _INewsLookup2Events_OnNewsHeadlinesMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrReqNewsHeadlinesMessages);

    [ComVisible(false)]
    public delegate void _INewsLookup2Events_OnNewsStoryCountsMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrReqNewsStoryCountsMessages);

    [ComVisible(false)]
    public delegate void _INewsLookup2Events_OnNewsStoryMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrReqNewsStoryMessages);

    [ComVisible(false)]
    public delegate void _INewsLookup2Events_OnOtherMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string bstrOtherMessages);

    /// <summary>
    /// Option chain events use only two ids: chain data at 1 and errors at 2.
    /// </summary>
    [ComImport]
    [Guid("2615DE07-F565-4874-B124-ACE94AA982D3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IOptionChains3Events
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Fire_OnChainMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrChainMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Fire_OnErrorMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);
    }

    [ComVisible(false)]
    public delegate void _IOptionChains3Events_Fire_OnChainMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrChainMessages);

    [ComVisible(false)]
    public delegate void _IOptionChains3Events_Fire_OnErrorMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

    /// <summary>
    /// This interface keeps the _IOptionChains3Events DispIds but has a different IID and drops the
    /// Fire_ prefix. Because the IIDs differ, a sink for one interface does not receive the other's
    /// events.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("AC4EFE43-D19F-4DC5-96B7-E05C7548BD0D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IOptionChains4Events
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnChainMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrChainMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnErrorMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);
    }

    /// <summary>
    /// These delegates follow the _IOptionChains4Events signatures, one ref BSTR each, for the
    /// chain and error events.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IOptionChains4Events_OnChainMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrChainMessages);

    [ComVisible(false)]
    public delegate void _IOptionChains4Events_OnErrorMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

    /// <summary>
    /// Streaming interval bar events put System at 1 and Other at 2, then the three bar events at 3
    /// through 5. No error method is declared, so any DispId without a method here has nothing to
    /// route to.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("2C5FD91A-CCBD-4A93-9A53-9F91B910C2FC")]
    public interface _IStreamingIntervalBarEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnSystemMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrSystemMsg);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnOtherMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrOtherMsg);

        /// <summary>
        /// The history, update and complete bar events each carry one ref BSTR. They can be told
        /// apart only by DispId 3, 4 and 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnIntervalBarHistoryMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrHistoryBarMsg);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnIntervalBarUpdateMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrUpdateBarMsg);

        /// <summary>
        /// DispId 5 is the last event in this interface and the last declaration in this file.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnIntervalBarCompleteMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrCompleteBarMsg);
    }
}
