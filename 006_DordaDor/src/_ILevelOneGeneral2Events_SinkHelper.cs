/*
 * Forwards OnReceiveData calls of the _ILevelOneGeneral2Events interface to a public delegate
 * field that outside code assigns.
 */
namespace DordaDor
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _ILevelOneGeneral2Events_SinkHelper : _ILevelOneGeneral2Events
    {
        public _ILevelOneGeneral2Events_OnReceiveDataEventHandler m_OnReceiveDataDelegate;
        public int m_dwCookie = 0;

        internal _ILevelOneGeneral2Events_SinkHelper()
        {
            this.m_OnReceiveDataDelegate = null;
        }

        public void OnReceiveData(ref string a)
        {
            // With no delegate set, the call is dropped; ref lets the handler replace the string
            // the caller sees.
            if (this.m_OnReceiveDataDelegate != null)
            {
                this.m_OnReceiveDataDelegate(ref a);
            }
        }
    }
}
