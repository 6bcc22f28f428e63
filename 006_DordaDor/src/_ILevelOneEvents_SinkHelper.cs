/*
 * Routes each of the nine _ILevelOneEvents callbacks to a matching public delegate field. Each
 * Fire_ method reads its field once, calls the delegate with the string passed by reference when
 * one is set, and does nothing otherwise. The internal constructor starts every delegate as null
 * and m_dwCookie as zero, so a message is handled only once code in the same assembly has built
 * the helper and assigned that event's field.
 */
namespace DordaDor
{
    /// <summary>
    /// FHidden keeps the type out of view in type library browsers, and ClassInterfaceType.None
    /// means COM gets no generated class interface, so only the implemented _ILevelOneEvents
    /// interface is exposed.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden), System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ILevelOneEvents_SinkHelper : _ILevelOneEvents
    {
        
        /// <summary>
        /// One field per event; a null field means that event is dropped silently rather than
        /// raising an error.
        /// </summary>
        public _ILevelOneEvents_Fire_OnFundamentalMsgEventHandler m_Fire_OnFundamentalMsgDelegate;
        
        public _ILevelOneEvents_Fire_OnSummaryMsgEventHandler m_Fire_OnSummaryMsgDelegate;
        
        public _ILevelOneEvents_Fire_OnSystemMsgEventHandler m_Fire_OnSystemMsgDelegate;
        
        public _ILevelOneEvents_Fire_OnOtherMsgEventHandler m_Fire_OnOtherMsgDelegate;
        
        public _ILevelOneEvents_Fire_OnErrorMsgEventHandler m_Fire_OnErrorMsgDelegate;
        
        public _ILevelOneEvents_Fire_OnTimestampMsgEventHandler m_Fire_OnTimestampMsgDelegate;
        
        public _ILevelOneEvents_Fire_OnUpdateMsgEventHandler m_Fire_OnUpdateMsgDelegate;
        
        public _ILevelOneEvents_Fire_OnRegionalMsgEventHandler m_Fire_OnRegionalMsgDelegate;
        
        public _ILevelOneEvents_Fire_OnNewsMsgEventHandler m_Fire_OnNewsMsgDelegate;
        
        /// <summary>
        /// Public value set to zero by the constructor; no method of this class reads or changes
        /// it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Invokes the fundamental-message handler, or returns at once when none is assigned.
        /// </summary>
        public void Fire_OnFundamentalMsg(ref string a)
        {
            // Reading the field into a local first means a null assigned by another thread between
            // the check and the call cannot cause a NullReferenceException.
            _ILevelOneEvents_Fire_OnFundamentalMsgEventHandler handler = this.m_Fire_OnFundamentalMsgDelegate;
            if ((handler != null))
            {
                // The string goes by reference, so a handler that reassigns it changes the
                // caller's value too.
                handler(ref a);
            }
            else
            {
                return;
            }
        }
        
        /// <summary>
        /// Same pattern as Fire_OnFundamentalMsg, using the summary-message delegate.
        /// </summary>
        public void Fire_OnSummaryMsg(ref string a)
        {
            _ILevelOneEvents_Fire_OnSummaryMsgEventHandler handler = this.m_Fire_OnSummaryMsgDelegate;
            if ((handler != null))
            {
                handler(ref a);
            }
            else
            {
                return;
            }
        }
        
        public void Fire_OnSystemMsg(ref string a)
        {
            _ILevelOneEvents_Fire_OnSystemMsgEventHandler handler = this.m_Fire_OnSystemMsgDelegate;
            if ((handler != null))
            {
                handler(ref a);
            }
            else
            {
                return;
            }
        }
        
        /// <summary>
        /// Invokes the other-message delegate; like the rest, a missing handler makes this a no-op.
        /// </summary>
        public void Fire_OnOtherMsg(ref string a)
        {
            _ILevelOneEvents_Fire_OnOtherMsgEventHandler handler = this.m_Fire_OnOtherMsgDelegate;
            if ((handler != null))
            {
                handler(ref a);
            }
            else
            {
                return;
            }
        }
        
        /// <summary>
        /// Error messages get no special treatment; they reach their delegate the same way as every
        /// other event.
        /// </summary>
        public void Fire_OnErrorMsg(ref string a)
        {
            _ILevelOneEvents_Fire_OnErrorMsgEventHandler handler = this.m_Fire_OnErrorMsgDelegate;
            if ((handler != null))
            {
                handler(ref a);
            }
            else
            {
                return;
            }
        }
        
        public void Fire_OnTimestampMsg(ref string a)
        {
            _ILevelOneEvents_Fire_OnTimestampMsgEventHandler handler = this.m_Fire_OnTimestampMsgDelegate;
            if ((handler != null))
            {
                handler(ref a);
            }
            else
            {
                return;
            }
        }
        
        public void Fire_OnUpdateMsg(ref string a)
        {
            _ILevelOneEvents_Fire_OnUpdateMsgEventHandler handler = this.m_Fire_OnUpdateMsgDelegate;
            if ((handler != null))
            {
                handler(ref a);
            }
            else
            {
                return;
            }
        }
        
        public void Fire_OnRegionalMsg(ref string a)
        {
            _ILevelOneEvents_Fire_OnRegionalMsgEventHandler handler = this.m_Fire_OnRegionalMsgDelegate;
            if ((handler != null))
            {
                handler(ref a);
            }
            else
            {
                return;
            }
        }
        
        /// <summary>
        /// Last of the nine forwarders, using the news-message delegate.
        /// </summary>
        public void Fire_OnNewsMsg(ref string a)
        {
            _ILevelOneEvents_Fire_OnNewsMsgEventHandler handler = this.m_Fire_OnNewsMsgDelegate;
            if ((handler != null))
            {
                handler(ref a);
            }
            else
            {
                return;
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can create a helper; every field starts empty
        /// until assigned.
        /// </summary>
        internal _ILevelOneEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_Fire_OnFundamentalMsgDelegate = null;
            this.m_Fire_OnSummaryMsgDelegate = null;
            this.m_Fire_OnSystemMsgDelegate = null;
            this.m_Fire_OnOtherMsgDelegate = null;
            this.m_Fire_OnErrorMsgDelegate = null;
            this.m_Fire_OnTimestampMsgDelegate = null;
            this.m_Fire_OnUpdateMsgDelegate = null;
            this.m_Fire_OnRegionalMsgDelegate = null;
            this.m_Fire_OnNewsMsgDelegate = null;
        }
    }
}
