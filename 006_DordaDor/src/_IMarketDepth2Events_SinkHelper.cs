/*
 * Receives five kinds of string messages through _IMarketDepth2Events and hands each kind to its
 * own public delegate field, so outside code can subscribe to update, system, other, error and
 * timestamp messages separately. Each method checks only its own field, so an unset handler drops
 * that kind of message without affecting the others.
 */
namespace DordaDor
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IMarketDepth2Events_SinkHelper : _IMarketDepth2Events
    {
        public _IMarketDepth2Events_OnUpdateMsgEventHandler m_OnUpdateMsgDelegate;
        public _IMarketDepth2Events_OnSystemMsgEventHandler m_OnSystemMsgDelegate;
        public _IMarketDepth2Events_OnOtherMsgEventHandler m_OnOtherMsgDelegate;
        public _IMarketDepth2Events_OnErrorMsgEventHandler m_OnErrorMsgDelegate;
        public _IMarketDepth2Events_OnTimestampMsgEventHandler m_OnTimestampMsgDelegate;
        public int m_dwCookie = 0;

        /// <summary>
        /// All five handlers start unset, so no message reaches anyone until a delegate is
        /// assigned.
        /// </summary>
        internal _IMarketDepth2Events_SinkHelper()
        {
            this.m_OnUpdateMsgDelegate = null;
            this.m_OnSystemMsgDelegate = null;
            this.m_OnOtherMsgDelegate = null;
            this.m_OnErrorMsgDelegate = null;
            this.m_OnTimestampMsgDelegate = null;
        }

        public void OnUpdateMsg(ref string a)
        {
            if (this.m_OnUpdateMsgDelegate != null)
            {
                // Passing a by reference lets the handler overwrite the message text the caller
                // sees afterwards.
                this.m_OnUpdateMsgDelegate(ref a);
            }
        }

        public void OnSystemMsg(ref string a)
        {
            if (this.m_OnSystemMsgDelegate != null)
            {
                this.m_OnSystemMsgDelegate(ref a);
            }
        }

        public void OnOtherMsg(ref string a)
        {
            if (this.m_OnOtherMsgDelegate != null)
            {
                this.m_OnOtherMsgDelegate(ref a);
            }
        }

        public void OnErrorMsg(ref string a)
        {
            if (this.m_OnErrorMsgDelegate != null)
            {
                this.m_OnErrorMsgDelegate(ref a);
            }
        }

        public void OnTimestampMsg(ref string a)
        {
            if (this.m_OnTimestampMsgDelegate != null)
            {
                // Like the other four methods, this returns nothing, so a handler can pass
                // anything back only through a.
                this.m_OnTimestampMsgDelegate(ref a);
            }
        }
    }
}
