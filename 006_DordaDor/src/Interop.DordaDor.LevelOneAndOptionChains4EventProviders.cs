namespace DordaDor
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    ///Helper class containing an implementation of a connectable object. Connectable objects are often used as an
    /// alternative to .NET events in COM interop scenarios. The _EventProvider classes implement both the typed
    /// connection point interfaces and the necessary COM infrastructure in a consumable event interface which
    /// allows clients to easily wire/unwire typed delegates without the need for manual sink management.
    /// </summary>
    [GeneratedCodeAttribute("TlbImp", "14.0.25431.0")]
    [CLSCompliant(false)]
    internal sealed partial class _ILevelOneEvents_EventProvider : _ILevelOneEvents_Event, IDisposable
    {
        
        /// <summary>
        /// Connection point container object for this event provider instance. This provider is only able to
        /// manage connections on a single connection point, so we can cache it at the class level.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Array of managed sink helpers which hook up typed managed events to the corresponding connection
        /// points.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point corresponding to the managed typed interface we are sourcing. We usually get this
        /// lazily the first time somebody attempts to hook up an event, but we could also do it in the consturctor
        /// if an event had to be fired in the absence of a managed client sink. 
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Lazy initialization of CLR event provider, done while holding a lock
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid eventInterfaceId = new System.Guid(new byte[] {
                        107,
                        214,
                        180,
                        215,
                        145,
                        66,
                        33,
                        74,
                        188,
                        44,
                        87,
                        91,
                        44,
                        68,
                        187,
                        198});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out pCP);
            this.m_ConnectionPoint = pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        public void add_Fire_OnFundamentalMsg(_ILevelOneEvents_Fire_OnFundamentalMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _ILevelOneEvents_SinkHelper oSinkHelper = new _ILevelOneEvents_SinkHelper();
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out iCookie);
                oSinkHelper.m_dwCookie = iCookie;
                oSinkHelper.m_Fire_OnFundamentalMsgDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Fire_OnFundamentalMsg(_ILevelOneEvents_Fire_OnFundamentalMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iIndex = 0;
                    if ((0 < iEventCount))
                    {
                        do
                        {
                            _ILevelOneEvents_SinkHelper oSinkHelper = ((_ILevelOneEvents_SinkHelper)(this.m_aEventSinkHelpers[iIndex]));
                            if (((oSinkHelper.m_Fire_OnFundamentalMsgDelegate != null)
                                        && ((oSinkHelper.m_Fire_OnFundamentalMsgDelegate.Equals(oDelegate) == true)
                                        && (oSinkHelper.m_Fire_OnFundamentalMsgDelegate.GetType() == oDelegate.GetType()))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(iIndex);
                                this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                                if ((iEventCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            iIndex = (iIndex + 1);
                        }
                        while ((iIndex < iEventCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void add_Fire_OnSummaryMsg(_ILevelOneEvents_Fire_OnSummaryMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _ILevelOneEvents_SinkHelper oSinkHelper = new _ILevelOneEvents_SinkHelper();
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out iCookie);
                oSinkHelper.m_dwCookie = iCookie;
                oSinkHelper.m_Fire_OnSummaryMsgDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Fire_OnSummaryMsg(_ILevelOneEvents_Fire_OnSummaryMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iIndex = 0;
                    if ((0 < iEventCount))
                    {
                        do
                        {
                            _ILevelOneEvents_SinkHelper oSinkHelper = ((_ILevelOneEvents_SinkHelper)(this.m_aEventSinkHelpers[iIndex]));
                            if (((oSinkHelper.m_Fire_OnSummaryMsgDelegate != null)
                                        && ((oSinkHelper.m_Fire_OnSummaryMsgDelegate.Equals(oDelegate) == true)
                                        && (oSinkHelper.m_Fire_OnSummaryMsgDelegate.GetType() == oDelegate.GetType()))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(iIndex);
                                this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                                if ((iEventCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            iIndex = (iIndex + 1);
                        }
                        while ((iIndex < iEventCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void add_Fire_OnSystemMsg(_ILevelOneEvents_Fire_OnSystemMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _ILevelOneEvents_SinkHelper oSinkHelper = new _ILevelOneEvents_SinkHelper();
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out iCookie);
                oSinkHelper.m_dwCookie = iCookie;
                oSinkHelper.m_Fire_OnSystemMsgDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Fire_OnSystemMsg(_ILevelOneEvents_Fire_OnSystemMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iIndex = 0;
                    if ((0 < iEventCount))
                    {
                        do
                        {
                            _ILevelOneEvents_SinkHelper oSinkHelper = ((_ILevelOneEvents_SinkHelper)(this.m_aEventSinkHelpers[iIndex]));
                            if (((oSinkHelper.m_Fire_OnSystemMsgDelegate != null)
                                        && ((oSinkHelper.m_Fire_OnSystemMsgDelegate.Equals(oDelegate) == true)
                                        && (oSinkHelper.m_Fire_OnSystemMsgDelegate.GetType() == oDelegate.GetType()))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(iIndex);
                                this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                                if ((iEventCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            iIndex = (iIndex + 1);
                        }
                        while ((iIndex < iEventCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void add_Fire_OnOtherMsg(_ILevelOneEvents_Fire_OnOtherMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _ILevelOneEvents_SinkHelper oSinkHelper = new _ILevelOneEvents_SinkHelper();
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out iCookie);
                oSinkHelper.m_dwCookie = iCookie;
                oSinkHelper.m_Fire_OnOtherMsgDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Fire_OnOtherMsg(_ILevelOneEvents_Fire_OnOtherMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iIndex = 0;
                    if ((0 < iEventCount))
                    {
                        do
                        {
                            _ILevelOneEvents_SinkHelper oSinkHelper = ((_ILevelOneEvents_SinkHelper)(this.m_aEventSinkHelpers[iIndex]));
                            if (((oSinkHelper.m_Fire_OnOtherMsgDelegate != null)
                                        && ((oSinkHelper.m_Fire_OnOtherMsgDelegate.Equals(oDelegate) == true)
                                        && (oSinkHelper.m_Fire_OnOtherMsgDelegate.GetType() == oDelegate.GetType()))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(iIndex);
                                this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                                if ((iEventCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            iIndex = (iIndex + 1);
                        }
                        while ((iIndex < iEventCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void add_Fire_OnErrorMsg(_ILevelOneEvents_Fire_OnErrorMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _ILevelOneEvents_SinkHelper oSinkHelper = new _ILevelOneEvents_SinkHelper();
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out iCookie);
                oSinkHelper.m_dwCookie = iCookie;
                oSinkHelper.m_Fire_OnErrorMsgDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Fire_OnErrorMsg(_ILevelOneEvents_Fire_OnErrorMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iIndex = 0;
                    if ((0 < iEventCount))
                    {
                        do
                        {
                            _ILevelOneEvents_SinkHelper oSinkHelper = ((_ILevelOneEvents_SinkHelper)(this.m_aEventSinkHelpers[iIndex]));
                            if (((oSinkHelper.m_Fire_OnErrorMsgDelegate != null)
                                        && ((oSinkHelper.m_Fire_OnErrorMsgDelegate.Equals(oDelegate) == true)
                                        && (oSinkHelper.m_Fire_OnErrorMsgDelegate.GetType() == oDelegate.GetType()))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(iIndex);
                                this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                                if ((iEventCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            iIndex = (iIndex + 1);
                        }
                        while ((iIndex < iEventCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void add_Fire_OnTimestampMsg(_ILevelOneEvents_Fire_OnTimestampMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _ILevelOneEvents_SinkHelper oSinkHelper = new _ILevelOneEvents_SinkHelper();
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out iCookie);
                oSinkHelper.m_dwCookie = iCookie;
                oSinkHelper.m_Fire_OnTimestampMsgDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Fire_OnTimestampMsg(_ILevelOneEvents_Fire_OnTimestampMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iIndex = 0;
                    if ((0 < iEventCount))
                    {
                        do
                        {
                            _ILevelOneEvents_SinkHelper oSinkHelper = ((_ILevelOneEvents_SinkHelper)(this.m_aEventSinkHelpers[iIndex]));
                            if (((oSinkHelper.m_Fire_OnTimestampMsgDelegate != null)
                                        && ((oSinkHelper.m_Fire_OnTimestampMsgDelegate.Equals(oDelegate) == true)
                                        && (oSinkHelper.m_Fire_OnTimestampMsgDelegate.GetType() == oDelegate.GetType()))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(iIndex);
                                this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                                if ((iEventCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            iIndex = (iIndex + 1);
                        }
                        while ((iIndex < iEventCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void add_Fire_OnUpdateMsg(_ILevelOneEvents_Fire_OnUpdateMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _ILevelOneEvents_SinkHelper oSinkHelper = new _ILevelOneEvents_SinkHelper();
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out iCookie);
                oSinkHelper.m_dwCookie = iCookie;
                oSinkHelper.m_Fire_OnUpdateMsgDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Fire_OnUpdateMsg(_ILevelOneEvents_Fire_OnUpdateMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iIndex = 0;
                    if ((0 < iEventCount))
                    {
                        do
                        {
                            _ILevelOneEvents_SinkHelper oSinkHelper = ((_ILevelOneEvents_SinkHelper)(this.m_aEventSinkHelpers[iIndex]));
                            if (((oSinkHelper.m_Fire_OnUpdateMsgDelegate != null)
                                        && ((oSinkHelper.m_Fire_OnUpdateMsgDelegate.Equals(oDelegate) == true)
                                        && (oSinkHelper.m_Fire_OnUpdateMsgDelegate.GetType() == oDelegate.GetType()))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(iIndex);
                                this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                                if ((iEventCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            iIndex = (iIndex + 1);
                        }
                        while ((iIndex < iEventCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void add_Fire_OnRegionalMsg(_ILevelOneEvents_Fire_OnRegionalMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _ILevelOneEvents_SinkHelper oSinkHelper = new _ILevelOneEvents_SinkHelper();
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out iCookie);
                oSinkHelper.m_dwCookie = iCookie;
                oSinkHelper.m_Fire_OnRegionalMsgDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Fire_OnRegionalMsg(_ILevelOneEvents_Fire_OnRegionalMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iIndex = 0;
                    if ((0 < iEventCount))
                    {
                        do
                        {
                            _ILevelOneEvents_SinkHelper oSinkHelper = ((_ILevelOneEvents_SinkHelper)(this.m_aEventSinkHelpers[iIndex]));
                            if (((oSinkHelper.m_Fire_OnRegionalMsgDelegate != null)
                                        && ((oSinkHelper.m_Fire_OnRegionalMsgDelegate.Equals(oDelegate) == true)
                                        && (oSinkHelper.m_Fire_OnRegionalMsgDelegate.GetType() == oDelegate.GetType()))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(iIndex);
                                this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                                if ((iEventCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            iIndex = (iIndex + 1);
                        }
                        while ((iIndex < iEventCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void add_Fire_OnNewsMsg(_ILevelOneEvents_Fire_OnNewsMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _ILevelOneEvents_SinkHelper oSinkHelper = new _ILevelOneEvents_SinkHelper();
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out iCookie);
                oSinkHelper.m_dwCookie = iCookie;
                oSinkHelper.m_Fire_OnNewsMsgDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Fire_OnNewsMsg(_ILevelOneEvents_Fire_OnNewsMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iIndex = 0;
                    if ((0 < iEventCount))
                    {
                        do
                        {
                            _ILevelOneEvents_SinkHelper oSinkHelper = ((_ILevelOneEvents_SinkHelper)(this.m_aEventSinkHelpers[iIndex]));
                            if (((oSinkHelper.m_Fire_OnNewsMsgDelegate != null)
                                        && ((oSinkHelper.m_Fire_OnNewsMsgDelegate.Equals(oDelegate) == true)
                                        && (oSinkHelper.m_Fire_OnNewsMsgDelegate.GetType() == oDelegate.GetType()))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(iIndex);
                                this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                                if ((iEventCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            iIndex = (iIndex + 1);
                        }
                        while ((iIndex < iEventCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Constructor that takes a reference to the RCW for the connection point container. We store this member
        /// so that we can reliably call ReleaseComObject on it when we clean up. This is
        /// necessary to make sure the Rcw wrapper is disconnected from the COM object in a deterministic way.
        /// </summary>
        public _ILevelOneEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Clears up any resources associated with this event provider. The event provider cannot be used again after
        /// calling this method.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}

namespace DordaDor
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    ///Helper class containing an implementation of a connectable object. Connectable objects are often used as an
    /// alternative to .NET events in COM interop scenarios. The _EventProvider classes implement both the typed
    /// connection point interfaces and the necessary COM infrastructure in a consumable event interface which
    /// allows clients to easily wire/unwire typed delegates without the need for manual sink management.
    /// </summary>
    [GeneratedCodeAttribute("TlbImp", "14.0.25431.0")]
    [CLSCompliant(false)]
    internal sealed partial class _IOptionChains4Events_EventProvider : _IOptionChains4Events_Event, IDisposable
    {
        
        /// <summary>
        /// Connection point container object for this event provider instance. This provider is only able to
        /// manage connections on a single connection point, so we can cache it at the class level.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Array of managed sink helpers which hook up typed managed events to the corresponding connection
        /// points.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point corresponding to the managed typed interface we are sourcing. We usually get this
        /// lazily the first time somebody attempts to hook up an event, but we could also do it in the consturctor
        /// if an event had to be fired in the absence of a managed client sink. 
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Lazy initialization of CLR event provider, done while holding a lock
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid eventInterfaceId = new System.Guid(new byte[] {
                        67,
                        254,
                        78,
                        172,
                        159,
                        209,
                        197,
                        77,
                        150,
                        183,
                        224,
                        92,
                        117,
                        72,
                        189,
                        13});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out pCP);
            this.m_ConnectionPoint = pCP;
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        public void add_OnChainMsg(_IOptionChains4Events_OnChainMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IOptionChains4Events_SinkHelper oSinkHelper = new _IOptionChains4Events_SinkHelper();
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out iCookie);
                oSinkHelper.m_dwCookie = iCookie;
                oSinkHelper.m_OnChainMsgDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_OnChainMsg(_IOptionChains4Events_OnChainMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iIndex = 0;
                    if ((0 < iEventCount))
                    {
                        do
                        {
                            _IOptionChains4Events_SinkHelper oSinkHelper = ((_IOptionChains4Events_SinkHelper)(this.m_aEventSinkHelpers[iIndex]));
                            if (((oSinkHelper.m_OnChainMsgDelegate != null)
                                        && ((oSinkHelper.m_OnChainMsgDelegate.Equals(oDelegate) == true)
                                        && (oSinkHelper.m_OnChainMsgDelegate.GetType() == oDelegate.GetType()))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(iIndex);
                                this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                                if ((iEventCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            iIndex = (iIndex + 1);
                        }
                        while ((iIndex < iEventCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void add_OnErrorMsg(_IOptionChains4Events_OnErrorMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IOptionChains4Events_SinkHelper oSinkHelper = new _IOptionChains4Events_SinkHelper();
                int iCookie = 0;
                this.m_ConnectionPoint.Advise(oSinkHelper, out iCookie);
                oSinkHelper.m_dwCookie = iCookie;
                oSinkHelper.m_OnErrorMsgDelegate = oDelegate;
                this.m_aEventSinkHelpers.Add(oSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_OnErrorMsg(_IOptionChains4Events_OnErrorMsgEventHandler oDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int iEventCount = this.m_aEventSinkHelpers.Count;
                    int iIndex = 0;
                    if ((0 < iEventCount))
                    {
                        do
                        {
                            _IOptionChains4Events_SinkHelper oSinkHelper = ((_IOptionChains4Events_SinkHelper)(this.m_aEventSinkHelpers[iIndex]));
                            if (((oSinkHelper.m_OnErrorMsgDelegate != null)
                                        && ((oSinkHelper.m_OnErrorMsgDelegate.Equals(oDelegate) == true)
                                        && (oSinkHelper.m_OnErrorMsgDelegate.GetType() == oDelegate.GetType()))))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(iIndex);
                                this.m_ConnectionPoint.Unadvise(oSinkHelper.m_dwCookie);
                                if ((iEventCount == 1))
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            iIndex = (iIndex + 1);
                        }
                        while ((iIndex < iEventCount));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Constructor that takes a reference to the RCW for the connection point container. We store this member
        /// so that we can reliably call ReleaseComObject on it when we clean up. This is
        /// necessary to make sure the Rcw wrapper is disconnected from the COM object in a deterministic way.
        /// </summary>
        public _IOptionChains4Events_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Clears up any resources associated with this event provider. The event provider cannot be used again after
        /// calling this method.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
