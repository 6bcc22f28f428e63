/*
 * Implements _INewsLookup2Events by routing each of its six callbacks to its own public delegate
 * field, passing the string argument by reference. A callback whose delegate is null does nothing,
 * so a caller can set only the handlers it needs. The class is sealed and its constructor
 * internal, so only code in this assembly creates instances.
 */
namespace DordaDor
{
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _INewsLookup2Events_SinkHelper : global::DordaDor._INewsLookup2Events
    {
        /// <summary>
        /// Public and zeroed by the constructor. No member of this class reads or changes it
        /// afterwards.
        /// </summary>
        public int m_dwCookie;
        public global::DordaDor._INewsLookup2Events_OnNewsHeadlinesMsgEventHandler m_OnNewsHeadlinesMsgDelegate;
        public void OnNewsHeadlinesMsg(ref string a)
        {
            // This guard keeps unassigned callbacks harmless. Calling a null delegate would throw
            // NullReferenceException.
            if (m_OnNewsHeadlinesMsgDelegate != null)
            {
                // Because a is passed by ref, any value the handler assigns replaces the caller's
                // string.
                m_OnNewsHeadlinesMsgDelegate(ref a);
            }

            return;
        }

        public global::DordaDor._INewsLookup2Events_OnNewsConfigMsgEventHandler m_OnNewsConfigMsgDelegate;
        public void OnNewsConfigMsg(ref string a)
        {
            if (m_OnNewsConfigMsgDelegate != null)
            {
                m_OnNewsConfigMsgDelegate(ref a);
            }

            return;
        }

        public global::DordaDor._INewsLookup2Events_OnNewsStoryMsgEventHandler m_OnNewsStoryMsgDelegate;
        public void OnNewsStoryMsg(ref string a)
        {
            if (m_OnNewsStoryMsgDelegate != null)
            {
                m_OnNewsStoryMsgDelegate(ref a);
            }

            return;
        }

        public global::DordaDor._INewsLookup2Events_OnNewsStoryCountsMsgEventHandler m_OnNewsStoryCountsMsgDelegate;
        public void OnNewsStoryCountsMsg(ref string a)
        {
            if (m_OnNewsStoryCountsMsgDelegate != null)
            {
                m_OnNewsStoryCountsMsgDelegate(ref a);
            }

            return;
        }

        public global::DordaDor._INewsLookup2Events_OnOtherMsgEventHandler m_OnOtherMsgDelegate;
        public void OnOtherMsg(ref string a)
        {
            if (m_OnOtherMsgDelegate != null)
            {
                m_OnOtherMsgDelegate(ref a);
            }

            return;
        }

        public global::DordaDor._INewsLookup2Events_OnErrorEventHandler m_OnErrorDelegate;
        /// <summary>
        /// Follows the same guarded forwarding. With m_OnErrorDelegate unset, the call is dropped
        /// silently rather than raised.
        /// </summary>
        public void OnError(ref string a)
        {
            if (m_OnErrorDelegate != null)
            {
                m_OnErrorDelegate(ref a);
            }

            return;
        }

        /// <summary>
        /// Leaves all six delegates null, so every callback is a no-op until its field is assigned.
        /// </summary>
        internal _INewsLookup2Events_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnNewsHeadlinesMsgDelegate = null;
            m_OnNewsConfigMsgDelegate = null;
            m_OnNewsStoryMsgDelegate = null;
            m_OnNewsStoryCountsMsgDelegate = null;
            m_OnOtherMsgDelegate = null;
            m_OnErrorDelegate = null;
        }
    }
}
