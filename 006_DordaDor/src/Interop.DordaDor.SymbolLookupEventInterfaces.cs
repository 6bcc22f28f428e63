/*
 * Declares the COM-facing shapes for receiving text messages from a native component: two
 * dispatch-only event interfaces, each with four methods keyed by DispIds 1 to 4, plus delegate
 * types that match those methods and five further message kinds. Every callback takes one BSTR by
 * reference, marshaled as a .NET string. The delegates are marked invisible to COM, so they serve
 * as handler types for managed subscribers only.
 */
namespace DordaDor
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComVisible(false) keeps these delegate types out of any type library exported from this
    /// assembly; because the string is passed by reference, a handler can assign a new value to it.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IStreamingIntervalBarEvents_OnIntervalBarCompleteMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrCompleteBarMsg);

    [ComVisible(false)]
    public delegate void _IStreamingIntervalBarEvents_OnIntervalBarHistoryMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrHistoryBarMsg);

    [ComVisible(false)]
    public delegate void _IStreamingIntervalBarEvents_OnIntervalBarUpdateMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrUpdateBarMsg);

    [ComVisible(false)]
    public delegate void _IStreamingIntervalBarEvents_OnOtherMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrOtherMsg);

    [ComVisible(false)]
    public delegate void _IStreamingIntervalBarEvents_OnSystemMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrSystemMsg);

    /// <summary>
    /// ComImport with InterfaceIsIDispatch makes the runtime route calls through IDispatch using
    /// each method's DispId, so the DispIds, not the declaration order, must match the component's
    /// event interface, which the Guid identifies.
    /// </summary>
    [ComImport, Guid("bb2aa88f-e151-4b73-a6f6-978d0a9121c5"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ISymbolLookup3Events
    {
        /// <summary>
        /// InternalCall leaves these methods without a managed body; the runtime supplies the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Fire_OnSymbolByFilterMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrSymbolByFilterMessages);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Fire_OnSymbolBySICCodeMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrSymbolBySICCodeMessages);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void Fire_OnSymbolByNAICSCodeMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrSymbolByNAICSCodeMessages);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void Fire_OnErrorMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);
    }

    /// <summary>
    /// These four delegates mirror the _ISymbolLookup3Events methods one for one and keep the Fire_
    /// prefix in their names.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISymbolLookup3Events_Fire_OnErrorMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

    [ComVisible(false)]
    public delegate void _ISymbolLookup3Events_Fire_OnSymbolByFilterMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrSymbolByFilterMessages);

    [ComVisible(false)]
    public delegate void _ISymbolLookup3Events_Fire_OnSymbolByNAICSCodeMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrSymbolByNAICSCodeMessages);

    [ComVisible(false)]
    public delegate void _ISymbolLookup3Events_Fire_OnSymbolBySICCodeMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrSymbolBySICCodeMessages);

    /// <summary>
    /// The same four messages under the same DispIds as _ISymbolLookup3Events, but a different Guid
    /// and names without the Fire_ prefix, so COM treats the two as distinct interfaces despite
    /// their identical dispatch layout.
    /// </summary>
    [ComImport, Guid("62b09e7b-c108-4222-b19f-7ebd0e74714b"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ISymbolLookup4Events
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void OnSymbolByFilterMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrSymbolByFilterMessages);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void OnSymbolBySICCodeMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrSymbolBySICCodeMessages);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void OnSymbolByNAICSCodeMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrSymbolByNAICSCodeMessages);
        /// <summary>
        /// DispId 4 carries error text in both interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void OnErrorMsg([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);
    }

    /// <summary>
    /// These four delegates mirror the _ISymbolLookup4Events methods one for one.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISymbolLookup4Events_OnErrorMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrErrorMessages);

    [ComVisible(false)]
    public delegate void _ISymbolLookup4Events_OnSymbolByFilterMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrSymbolByFilterMessages);

    [ComVisible(false)]
    public delegate void _ISymbolLookup4Events_OnSymbolByNAICSCodeMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrSymbolByNAICSCodeMessages);

    [ComVisible(false)]
    public delegate void _ISymbolLookup4Events_OnSymbolBySICCodeMsgEventHandler([MarshalAs(UnmanagedType.BStr)] ref string pbstrSymbolBySICCodeMessages);
}
