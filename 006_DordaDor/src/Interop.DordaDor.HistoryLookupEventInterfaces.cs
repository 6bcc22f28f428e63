/*
 * Declares the IDispatch-only event interfaces that COM sources call back on, each imported by its
 * GUID, plus a delegate type per event so managed code can attach handlers. Calls reach a sink by
 * DispId rather than by method name, so the numbers must stay as declared. The v3 and v4 history
 * interfaces share DispIds 1 to 5 with the same meanings and differ only in names and GUID. Every
 * event hands over one batch of messages as a BSTR passed by reference, and every delegate repeats
 * that signature exactly.
 */
namespace DordaDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// History lookup replies come as tick, interval and day/week/month messages, each under its own
    /// DispId. The version 3 names keep the Fire_ prefix; version 4 drops it.
    /// </summary>
    [ComImport]
    [Guid("F3A728ED-02FD-4878-BD12-0BF39A5846EB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IHistoryLookup3Events
    {
        /// <summary>
        /// InternalCall marks a method with no managed body; the call is dispatched through COM, so
        /// no implementation belongs here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Fire_OnTickMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrTickMessages);

        /// <summary>
        /// DispId 2 carries interval messages; a sink answering Invoke for this id receives the
        /// whole batch as one string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Fire_OnIntervalMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrIntervalMessages);

        /// <summary>
        /// Because the string is passed by ref, a handler that assigns to it sends the new value
        /// back to the calling source.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void Fire_OnDWMMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrDWMMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Fire_OnOtherMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrOtherMessages);

        /// <summary>
        /// Errors arrive on their own DispId 5, separate from the data batches, in both history
        /// interface versions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Fire_OnErrorMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);
    }

    /// <summary>
    /// ComVisible(false) keeps the delegate out of what COM sees; its parameter must match the
    /// event method, including ref and the BStr marshaling, or handlers cannot be bound.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IHistoryLookup3Events_Fire_OnDWMMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrDWMMessages);

    [ComVisible(false)]
    public delegate void _IHistoryLookup3Events_Fire_OnErrorMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

    [ComVisible(false)]
    public delegate void _IHistoryLookup3Events_Fire_OnIntervalMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrIntervalMessages);

    [ComVisible(false)]
    public delegate void _IHistoryLookup3Events_Fire_OnOtherMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrOtherMessages);

    [ComVisible(false)]
    public delegate void _IHistoryLookup3Events_Fire_OnTickMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrTickMessages);

    /// <summary>
    /// Same five events and DispIds as _IHistoryLookup3Events under a different GUID, so a source
    /// advising this interface calls the unprefixed names.
    /// </summary>
    [ComImport]
    [Guid("58740A5F-EA63-401E-94F7-8B23476658F4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IHistoryLookup4Events
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnTickMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrTickMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnIntervalMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrIntervalMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnDWMMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrDWMMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnOtherMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrOtherMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnErrorMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);
    }

    [ComVisible(false)]
    public delegate void _IHistoryLookup4Events_OnDWMMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrDWMMessages);

    [ComVisible(false)]
    public delegate void _IHistoryLookup4Events_OnErrorMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

    [ComVisible(false)]
    public delegate void _IHistoryLookup4Events_OnIntervalMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrIntervalMessages);

    [ComVisible(false)]
    public delegate void _IHistoryLookup4Events_OnOtherMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrOtherMessages);

    [ComVisible(false)]
    public delegate void _IHistoryLookup4Events_OnTickMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrTickMessages);

    /// <summary>
    /// Same nine messages and DispIds as _ILevelOneEvents, without the Fire_ prefix and under its
    /// own GUID.
    /// </summary>
    [ComImport]
    [Guid("00AE2007-0F27-4B76-A947-2E33F6401319")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ILevelOne2Events
    {
        /// <summary>
        /// DispIds 1 to 9 here must line up with the source's numbering, from OnFundamentalMsg at 1
        /// to OnNewsMsg at 9.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnFundamentalMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrFundamentalMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnSummaryMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrSummaryMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnSystemMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrSystemMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void OnOtherMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrOtherMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void OnErrorMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

        /// <summary>
        /// Timestamp messages have their own DispId 6 rather than riding with updates on 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void OnTimestampMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrTimestampMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void OnUpdateMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrUpdateMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void OnRegionalMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrRegionalMessages);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void OnNewsMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrNewsMessages);
    }

    [ComVisible(false)]
    public delegate void _ILevelOne2Events_OnErrorMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

    /// <summary>
    /// Carries a single event, DispId 1, whose payload is one BSTR of data rather than a message
    /// category.
    /// </summary>
    [ComImport]
    [Guid("64A854DD-0192-45C1-A311-DCA3A2230EAF")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IDerivativeGeneral2Events
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnReceiveData([MarshalAs(UnmanagedType.BStr)] ref string bstrData);
    }

    /// <summary>
    /// Matches OnReceiveData exactly so a handler can be attached to that one event.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IDerivativeGeneral2Events_OnReceiveDataEventHandler([MarshalAs(UnmanagedType.BStr)] ref string bstrData);

    /// <summary>
    /// Declares no event methods, so a sink advised on it never receives a call.
    /// </summary>
    [ComImport]
    [Guid("60643016-60B4-4EA5-A09E-A34361422EF6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ISystemInfoEvents
    {
    }
}
