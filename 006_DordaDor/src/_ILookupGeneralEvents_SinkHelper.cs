/*
 * Routes Fire_OnReceiveData calls, made through the _ILookupGeneralEvents interface it implements,
 * to one public delegate field. The string goes by reference, so the handler's changes reach the
 * caller.
 */
namespace DordaDor
{
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _ILookupGeneralEvents_SinkHelper : global::DordaDor._ILookupGeneralEvents
    {
        public int m_dwCookie;
        public global::DordaDor._ILookupGeneralEvents_Fire_OnReceiveDataEventHandler m_Fire_OnReceiveDataDelegate;
        public void Fire_OnReceiveData(ref string a)
        {
            // Without a handler, the call returns with no effect. Invoking a null delegate would
            // throw NullReferenceException.
            if (m_Fire_OnReceiveDataDelegate != null)
            {
                m_Fire_OnReceiveDataDelegate(ref a);
            }

            return;
        }

        internal _ILookupGeneralEvents_SinkHelper()
        {
            // The constructor clears both fields, so a new instance ignores every call until a
            // delegate is assigned.
            m_dwCookie = 0;
            m_Fire_OnReceiveDataDelegate = null;
        }
    }
}
