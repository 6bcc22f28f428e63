/*
 * Adapter classes that receive calls on event interfaces and pass each call's string argument, by
 * reference, to a delegate held in a public field. Outside code fills the delegate fields and the
 * int cookie field, and the classes keep no other state. A handler may replace the string, and
 * because the parameter is ref, the new value goes back to the caller. When no delegate is set, a
 * call does nothing.
 */
namespace DordaDor { 
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ClassInterfaceType.None stops .NET from generating a class interface, so COM sees only the
    /// implemented event interface, and FHidden hides the type in type library browsers.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IMarketDepthGeneralEvents_SinkHelper : _IMarketDepthGeneralEvents {
        
        public _IMarketDepthGeneralEvents_Fire_OnReceiveDataEventHandler m_Fire_OnReceiveDataDelegate;
        
        /// <summary>
        /// This is set to 0 at construction, and nothing in this class reads or changes it after
        /// that.
        /// </summary>
        public int m_dwCookie;
        
        public void Fire_OnReceiveData(ref string a) {
            // The null check turns the event into a no-op instead of a NullReferenceException, so
            // an event raised before a handler is attached is dropped.
            if ((this.m_Fire_OnReceiveDataDelegate != null)) {
                this.m_Fire_OnReceiveDataDelegate(ref a);
            }
        }
        
        /// <summary>
        /// The constructor is internal, so only code in the same assembly can create the helper.
        /// </summary>
        internal _IMarketDepthGeneralEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_Fire_OnReceiveDataDelegate = null;
        }
    }

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ISystemInfoEvents_SinkHelper : _ISystemInfoEvents {
        
        /// <summary>
        /// This helper implements no event methods and carries only the cookie, which starts at 0.
        /// </summary>
        public int m_dwCookie;

        internal _ISystemInfoEvents_SinkHelper() {
            this.m_dwCookie = 0;
        }
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IMarketDepthGeneral2Events_SinkHelper : _IMarketDepthGeneral2Events {
        
        public _IMarketDepthGeneral2Events_OnReceiveDataEventHandler m_OnReceiveDataDelegate;
        
        public int m_dwCookie;
        
        /// <summary>
        /// The handler sees the caller's string, and any reassignment of it flows back through ref.
        /// </summary>
        public void OnReceiveData(ref string a) {
            if ((this.m_OnReceiveDataDelegate != null)) {
                this.m_OnReceiveDataDelegate(ref a);
            }
        }
        
        internal _IMarketDepthGeneral2Events_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnReceiveDataDelegate = null;
        }
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IDerivativeGeneral2Events_SinkHelper : _IDerivativeGeneral2Events {
        
        public _IDerivativeGeneral2Events_OnReceiveDataEventHandler m_OnReceiveDataDelegate;
        
        public int m_dwCookie;
        
        public void OnReceiveData(ref string a) {
            if ((this.m_OnReceiveDataDelegate != null)) {
                this.m_OnReceiveDataDelegate(ref a);
            }
        }
        
        internal _IDerivativeGeneral2Events_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnReceiveDataDelegate = null;
        }
    }
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IStreamingIntervalBarEvents_SinkHelper : _IStreamingIntervalBarEvents {
        
        /// <summary>
        /// There is one delegate per event method, and each is checked on its own, so attaching
        /// only some handlers leaves the other events silently ignored.
        /// </summary>
        public _IStreamingIntervalBarEvents_OnSystemMsgEventHandler m_OnSystemMsgDelegate;
        
        public _IStreamingIntervalBarEvents_OnOtherMsgEventHandler m_OnOtherMsgDelegate;

        public _IStreamingIntervalBarEvents_OnIntervalBarHistoryMsgEventHandler m_OnIntervalBarHistoryMsgDelegate;

        public _IStreamingIntervalBarEvents_OnIntervalBarUpdateMsgEventHandler m_OnIntervalBarUpdateMsgDelegate;
        
        public _IStreamingIntervalBarEvents_OnIntervalBarCompleteMsgEventHandler m_OnIntervalBarCompleteMsgDelegate;
        
        public int m_dwCookie;
        
        public void OnSystemMsg(ref string a) {
            if ((this.m_OnSystemMsgDelegate != null)) {
                this.m_OnSystemMsgDelegate(ref a);
            }
        }
        
        public void OnOtherMsg(ref string a) {
            if ((this.m_OnOtherMsgDelegate != null)) {
                this.m_OnOtherMsgDelegate(ref a);
            }
        }
        
        public void OnIntervalBarHistoryMsg(ref string a) {
            if ((this.m_OnIntervalBarHistoryMsgDelegate != null)) {
                this.m_OnIntervalBarHistoryMsgDelegate(ref a);
            }
        }
        
        public void OnIntervalBarUpdateMsg(ref string a) {
            if ((this.m_OnIntervalBarUpdateMsgDelegate != null)) {
                this.m_OnIntervalBarUpdateMsgDelegate(ref a);
            }
        }
        
        /// <summary>
        /// For example, if only the update delegate is set, a call here returns at once with a
        /// unchanged.
        /// </summary>
        public void OnIntervalBarCompleteMsg(ref string a) {
            if ((this.m_OnIntervalBarCompleteMsgDelegate != null)) {
                this.m_OnIntervalBarCompleteMsgDelegate(ref a);
            }
        }

        /// <summary>
        /// Every delegate starts null, so no event reaches a handler until outside code assigns
        /// one.
        /// </summary>
        internal _IStreamingIntervalBarEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_OnSystemMsgDelegate = null;
            this.m_OnOtherMsgDelegate = null;
            this.m_OnIntervalBarHistoryMsgDelegate = null;
            this.m_OnIntervalBarUpdateMsgDelegate = null;
            this.m_OnIntervalBarCompleteMsgDelegate = null;
        }
    }
}
