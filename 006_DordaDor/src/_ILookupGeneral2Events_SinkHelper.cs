/*
 * Relays OnReceiveData calls of _ILookupGeneral2Events to one public delegate field; the cookie
 * field starts at 0 and nothing in this class reads or changes it.
 */
namespace DordaDor
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _ILookupGeneral2Events_SinkHelper : _ILookupGeneral2Events
    {
        public _ILookupGeneral2Events_OnReceiveDataEventHandler m_OnReceiveDataDelegate;
        public int m_dwCookie = 0;

        internal _ILookupGeneral2Events_SinkHelper()
        {
            this.m_OnReceiveDataDelegate = null;
        }

        public void OnReceiveData(ref string a)
        {
            // A null delegate makes the event a no-op instead of throwing a
            // NullReferenceException.
            if (this.m_OnReceiveDataDelegate != null)
            {
                this.m_OnReceiveDataDelegate(ref a);
            }
        }
    }
}
