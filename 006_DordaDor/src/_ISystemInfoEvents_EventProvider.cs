/*
 * Holds the COM connection-point container passed to the constructor. Init can look up one
 * outgoing interface's connection point on it and pair that point with an empty sink-helper list.
 * Dispose runs Finalize through reflection and then suppresses finalization.
 */
namespace DordaDor
{
	internal sealed partial class _ISystemInfoEvents_EventProvider : _ISystemInfoEvents_Event, System.IDisposable
	{
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			// eventInterfaceId names the outgoing interface that is looked up on the container. The point and an
			// empty helper list are set together.
			System.Guid eventInterfaceId = new System.Guid(new byte[]
			{
				0x16,
				0x30,
				0x64,
				0x60,
				0xb4,
				0x60,
				0xa5,
				0x4e,
				0xa0,
				0x9e,
				0xa3,
				0x43,
				0x61,
				0x42,
				0x2e,
				0xf6
			});
			// A container that does not offer this connection point makes the call throw, and
			// neither field is set.
			m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out pCP);
			m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public _ISystemInfoEvents_EventProvider(object container)
		{
			// The cast queries the COM object for IConnectionPointContainer, and it throws if the
			// object does not implement it.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container);
		}


		public void Dispose()
		{
			typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
			System.GC.SuppressFinalize(this);
		}
	}
}
