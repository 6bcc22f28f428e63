/*
 * Receives OnReceiveData calls through the _ILevelOneGeneralEvents interface and forwards each one
 * to the delegate stored in a public field, doing nothing when that field is null.
 */
using System.Runtime.InteropServices;

namespace DordaDor
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _ILevelOneGeneralEvents_SinkHelper : _ILevelOneGeneralEvents
	{
		public int m_dwCookie;

		public _ILevelOneGeneralEvents_Fire_OnReceiveDataEventHandler m_Fire_OnReceiveDataDelegate;

		public void Fire_OnReceiveData(ref string a)
		{
			if (m_Fire_OnReceiveDataDelegate != null)
			{
				m_Fire_OnReceiveDataDelegate(ref a);
			}
		}

		internal _ILevelOneGeneralEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_Fire_OnReceiveDataDelegate = null;
		}
	}
}
