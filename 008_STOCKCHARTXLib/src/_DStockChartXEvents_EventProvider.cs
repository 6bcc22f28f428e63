/*
 * Connects .NET event handlers to a COM control's outgoing event interface through the standard
 * connection-point mechanism. The constructor keeps the control's IConnectionPointContainer. The
 * first add_ call looks up the connection point for one fixed interface ID. Each add_ call then
 * advises a new sink object carrying that single delegate and records the cookie the control
 * returns. Each remove_ call finds the first sink whose field for that event equals the handler,
 * unadvises it, and releases the connection point once no sinks remain; Dispose or the finalizer
 * unadvises whatever sinks are left, all under a lock on the provider itself.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace STOCKCHARTXLib
{
  /// <summary>
  /// Holds at most one connection point at a time. m_ConnectionPoint and m_aEventSinkHelpers are
  /// set together in Init and cleared together in RemoveSink and ReleaseConnection, so both are
  /// null before the first add and after the last removal or a release.
  /// </summary>
  internal sealed class _DStockChartXEvents_EventProvider : IDisposable
  {
    /// <summary>
    /// Sixteen bytes passed to the Guid(byte[]) constructor in Init, which accepts only an array of
    /// exactly that length; the resulting ID decides which outgoing interface the container is
    /// asked for.
    /// </summary>
    private static readonly byte[] EventsInterfaceId = new byte[] { 142, 130, 5, 96, 103, 198, 226, 69, 181, 51, 113, 9, 15, 234, 155, 122 };

    /// <summary>
    /// Kept for the provider's whole life and never released here, so Init can query it again after
    /// the connection point has been dropped.
    /// </summary>
    private IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Null means no connection is held; AdviseSink treats null as the signal to run Init before
    /// advising.
    /// </summary>
    private IConnectionPoint m_ConnectionPoint;
    /// <summary>
    /// Untyped list of sink helpers in the order they were advised. Positions matter because
    /// RemoveSink deletes by index, and every entry is added by AdviseSink, so the casts in the
    /// remove_ methods hold.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;

    /// <summary>
    /// The cast runs at once and throws InvalidCastException if the object does not implement
    /// IConnectionPointContainer; no lookup of the connection point happens until the first handler
    /// is added.
    /// </summary>
    public _DStockChartXEvents_EventProvider(object connectionPointContainer)
    {
      m_ConnectionPointContainer = (IConnectionPointContainer)connectionPointContainer;
    }

    /// <summary>
    /// Runs on the finalizer thread when Dispose was never called, so sinks still get unadvised;
    /// the lock inside ReleaseConnection keeps it from overlapping the other members.
    /// </summary>
    ~_DStockChartXEvents_EventProvider()
    {
      ReleaseConnection();
    }

    /// <summary>
    /// Calling Dispose more than once does nothing further, because ReleaseConnection returns early
    /// once m_ConnectionPoint is null. After Dispose, a later add_ call reconnects through Init.
    /// </summary>
    public void Dispose()
    {
      ReleaseConnection();
      // The finalizer is skipped because the release it would perform has just been done.
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Called only from AdviseSink, under the caller's lock, when no connection is held.
    /// FindConnectionPoint turns a failing HRESULT into an exception, and that exception is thrown
    /// before either field is assigned, so the provider stays unconnected.
    /// </summary>
    private void Init()
    {
      IConnectionPoint connectionPoint = null;
      // The ref parameter of FindConnectionPoint needs a variable, so the Guid is built into a
      // local from the byte array on every call.
      Guid interfaceId = new Guid(EventsInterfaceId);
      m_ConnectionPointContainer.FindConnectionPoint(ref interfaceId, out connectionPoint);
      m_ConnectionPoint = connectionPoint;
      // A fresh list replaces the one that was nulled along with the previous connection point.
      m_aEventSinkHelpers = new ArrayList();
    }

    /// <summary>
    /// Shared by Dispose and the finalizer. It unadvises every remaining sink by its cookie, then
    /// releases the connection point and drops the list, which returns the provider to the state it
    /// had before the first add.
    /// </summary>
    private void ReleaseConnection()
    {
      lock (this)
      {
        // Either nothing was ever advised, or the connection was already released by RemoveSink or
        // by an earlier call.
        if (m_ConnectionPoint == null)
          return;
        if (m_aEventSinkHelpers != null)
        {
          foreach (_DStockChartXEvents_SinkHelper sink in m_aEventSinkHelpers)
          {
            // A control that is already gone cannot unadvise; the connection point is still released.
            try { m_ConnectionPoint.Unadvise(sink.m_dwCookie); }
            catch (Exception) { }
          }
        }
        // Drops the runtime callable wrapper's reference to the COM connection point; the field is
        // nulled right after so the released wrapper is not touched again.
        Marshal.ReleaseComObject(m_ConnectionPoint);
        m_ConnectionPoint = null;
        // Clearing the list also makes every remove_ call return at once until a new add_
        // reconnects.
        m_aEventSinkHelpers = null;
      }
    }

    /// <summary>
    /// Every caller holds lock(this), so the null check, Init and the list insertion happen as one
    /// step. Each call creates a separate sink even for a handler already registered: adding the
    /// same handler twice gives two sinks and two cookies.
    /// </summary>
    private _DStockChartXEvents_SinkHelper AdviseSink()
    {
      if (m_ConnectionPoint == null)
        Init();
      _DStockChartXEvents_SinkHelper sink = new _DStockChartXEvents_SinkHelper();
      int cookie = 0;
      // Advise runs before the list insertion, so if the control rejects the sink, the exception
      // leaves the list unchanged. The cookie is the control's token for this sink and is the
      // value Unadvise needs to disconnect it.
      m_ConnectionPoint.Advise(sink, out cookie);
      sink.m_dwCookie = cookie;
      m_aEventSinkHelpers.Add(sink);
      return sink;
    }

    /// <summary>
    /// Expects a non-null list and an index that points at sink; each remove_ caller finds both
    /// during its scan. It keeps the connection while other sinks remain and releases it when the
    /// removed sink was the last.
    /// </summary>
    private void RemoveSink(int index, _DStockChartXEvents_SinkHelper sink)
    {
      // Count is read before removal, so it still includes this sink. Example: with 3 sinks count
      // is 3, the method returns after unadvising and 2 remain; with 1 sink count is 1, so it
      // falls through and releases the connection point.
      int count = m_aEventSinkHelpers.Count;
      // The entry leaves the list before Unadvise is called, so if Unadvise throws, the sink is
      // already out of the list.
      m_aEventSinkHelpers.RemoveAt(index);
      m_ConnectionPoint.Unadvise(sink.m_dwCookie);
      if (count > 1)
        return;
      // After this release, the next add_ call finds m_ConnectionPoint null and runs Init, asking
      // the container for the connection point again.
      Marshal.ReleaseComObject(m_ConnectionPoint);
      m_ConnectionPoint = null;
      m_aEventSinkHelpers = null;
    }

    /// <summary>
    /// Takes the lock and advises a new sink whose one assigned delegate is the BarMove handler;
    /// the delegate is stored on the sink object, not in this class.
    /// </summary>
    public void add_BarMove(_DStockChartXEvents_BarMoveEventHandler handler)
    {
      lock (this) { AdviseSink().m_BarMoveDelegate = handler; }
    }

    /// <summary>
    /// Searches sinks in advise order and removes only the first whose BarMove field equals
    /// handler; any other registration of the same handler stays advised.
    /// </summary>
    public void remove_BarMove(_DStockChartXEvents_BarMoveEventHandler handler)
    {
      lock (this)
      {
        // The list is null before any add_ call and after the last removal or a release, so there
        // is nothing to search.
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          // Delegate Equals compares targets and methods, so a separately built delegate for the
          // same method and target still matches. The loop breaks right after RemoveSink because
          // that call shifts later indices and may set the list to null.
          if (sink.m_BarMoveDelegate != null && sink.m_BarMoveDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// Sinks for every event share one list, so a CloseOrder handler and a BarMove handler each
    /// count toward keeping the single connection point alive.
    /// </summary>
    public void add_CloseOrder(_DStockChartXEvents_CloseOrderEventHandler handler)
    {
      lock (this) { AdviseSink().m_CloseOrderDelegate = handler; }
    }

    /// <summary>
    /// A handler that was never added matches nothing; the loop runs to the end and no state
    /// changes.
    /// </summary>
    public void remove_CloseOrder(_DStockChartXEvents_CloseOrderEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          // Sinks created for other events are passed over here when their CloseOrder field is
          // null, so a single scan serves a list that mixes event kinds.
          if (sink.m_CloseOrderDelegate != null && sink.m_CloseOrderDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// A null handler still creates and advises a sink. The remove_ methods skip sinks whose field
    /// is null, so such a sink stays until Dispose or the finalizer releases the connection.
    /// </summary>
    public void add_ChangeOrderPrice(_DStockChartXEvents_ChangeOrderPriceEventHandler handler)
    {
      lock (this) { AdviseSink().m_ChangeOrderPriceDelegate = handler; }
    }

    /// <summary>
    /// Removal compares only the ChangeOrderPrice field, so sinks advised for other events are
    /// never unadvised here.
    /// </summary>
    public void remove_ChangeOrderPrice(_DStockChartXEvents_ChangeOrderPriceEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_ChangeOrderPriceDelegate != null && sink.m_ChangeOrderPriceDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// The lock is held across the COM Advise call, so another thread's add or remove waits until
    /// the cookie is stored and the sink is listed.
    /// </summary>
    public void add_ClosePosition(_DStockChartXEvents_ClosePositionEventHandler handler)
    {
      lock (this) { AdviseSink().m_ClosePositionDelegate = handler; }
    }

    /// <summary>
    /// This method locks the same object as ReleaseConnection, so it never sees a list that is
    /// partway through being released.
    /// </summary>
    public void remove_ClosePosition(_DStockChartXEvents_ClosePositionEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_ClosePositionDelegate != null && sink.m_ClosePositionDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// Only the ReversePosition field of the new sink is assigned in this class.
    /// </summary>
    public void add_ReversePosition(_DStockChartXEvents_ReversePositionEventHandler handler)
    {
      lock (this) { AdviseSink().m_ReversePositionDelegate = handler; }
    }

    /// <summary>
    /// When this removal empties the list, the connection point is released inside RemoveSink while
    /// this lock is still held.
    /// </summary>
    public void remove_ReversePosition(_DStockChartXEvents_ReversePositionEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_ReversePositionDelegate != null && sink.m_ReversePositionDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// If every earlier handler was removed, this add first reconnects through Init, because the
    /// last removal released the connection point.
    /// </summary>
    public void add_SelectSeries(_DStockChartXEvents_SelectSeriesEventHandler handler)
    {
      lock (this) { AdviseSink().m_SelectSeriesDelegate = handler; }
    }

    /// <summary>
    /// Nothing is returned, so a caller cannot tell whether a matching SelectSeries sink was found.
    /// </summary>
    public void remove_SelectSeries(_DStockChartXEvents_SelectSeriesEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_SelectSeriesDelegate != null && sink.m_SelectSeriesDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// One COM Advise round trip and one list entry are spent per registration, for DeleteSeries as
    /// for every other event.
    /// </summary>
    public void add_DeleteSeries(_DStockChartXEvents_DeleteSeriesEventHandler handler)
    {
      lock (this) { AdviseSink().m_DeleteSeriesDelegate = handler; }
    }

    public void remove_DeleteSeries(_DStockChartXEvents_DeleteSeriesEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          // The same method wrapped as a DeleteSeries handler and as another event's handler
          // produces two delegates of different types, tracked by separate sinks, so removing one
          // leaves the other registered.
          if (sink.m_DeleteSeriesDelegate != null && sink.m_DeleteSeriesDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// Frequently added and removed handlers each pay for a COM Advise on add and an Unadvise on
    /// remove.
    /// </summary>
    public void add_MouseMove(_DStockChartXEvents_MouseMoveEventHandler handler)
    {
      lock (this) { AdviseSink().m_MouseMoveDelegate = handler; }
    }

    /// <summary>
    /// The scan is linear, so removal time grows with the number of sinks registered across all
    /// events.
    /// </summary>
    public void remove_MouseMove(_DStockChartXEvents_MouseMoveEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_MouseMoveDelegate != null && sink.m_MouseMoveDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_Paint(_DStockChartXEvents_PaintEventHandler handler)
    {
      lock (this) { AdviseSink().m_PaintDelegate = handler; }
    }

    /// <summary>
    /// The index i is handed to RemoveSink so it can delete that exact entry by position without
    /// searching the list again.
    /// </summary>
    public void remove_Paint(_DStockChartXEvents_PaintEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_PaintDelegate != null && sink.m_PaintDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// The cookie lives on the sink object itself, so the list alone is enough for
    /// ReleaseConnection to unadvise everything.
    /// </summary>
    public void add_Scroll(_DStockChartXEvents_ScrollEventHandler handler)
    {
      lock (this) { AdviseSink().m_ScrollDelegate = handler; }
    }

    public void remove_Scroll(_DStockChartXEvents_ScrollEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          // RemoveAt shifts later sinks down without reordering them, so the remaining sinks keep
          // their advise order for later scans.
          if (sink.m_ScrollDelegate != null && sink.m_ScrollDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_ItemRightClick(_DStockChartXEvents_ItemRightClickEventHandler handler)
    {
      lock (this) { AdviseSink().m_ItemRightClickDelegate = handler; }
    }

    public void remove_ItemRightClick(_DStockChartXEvents_ItemRightClickEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_ItemRightClickDelegate != null && sink.m_ItemRightClickDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// Left-click, right-click and double-click handlers are separate registrations, each with its
    /// own sink and cookie.
    /// </summary>
    public void add_ItemLeftClick(_DStockChartXEvents_ItemLeftClickEventHandler handler)
    {
      lock (this) { AdviseSink().m_ItemLeftClickDelegate = handler; }
    }

    public void remove_ItemLeftClick(_DStockChartXEvents_ItemLeftClickEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          // Only the ItemLeftClick field is compared; a sink that holds the same target for
          // another event is ignored.
          if (sink.m_ItemLeftClickDelegate != null && sink.m_ItemLeftClickDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_ItemDoubleClick(_DStockChartXEvents_ItemDoubleClickEventHandler handler)
    {
      lock (this) { AdviseSink().m_ItemDoubleClickDelegate = handler; }
    }

    public void remove_ItemDoubleClick(_DStockChartXEvents_ItemDoubleClickEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_ItemDoubleClickDelegate != null && sink.m_ItemDoubleClickDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_ItemMouseMove(_DStockChartXEvents_ItemMouseMoveEventHandler handler)
    {
      lock (this) { AdviseSink().m_ItemMouseMoveDelegate = handler; }
    }

    public void remove_ItemMouseMove(_DStockChartXEvents_ItemMouseMoveEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_ItemMouseMoveDelegate != null && sink.m_ItemMouseMoveDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// A sink is appended and advised even when the control is later disposed of; ReleaseConnection
    /// ignores failing Unadvise calls in that case.
    /// </summary>
    public void add_OnError(_DStockChartXEvents_OnErrorEventHandler handler)
    {
      lock (this) { AdviseSink().m_OnErrorDelegate = handler; }
    }

    public void remove_OnError(_DStockChartXEvents_OnErrorEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          // Like the other remove_ methods, this leaves the connection point held while any sink
          // remains, whichever event that sink belongs to.
          if (sink.m_OnErrorDelegate != null && sink.m_OnErrorDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_MouseEnter(_DStockChartXEvents_MouseEnterEventHandler handler)
    {
      lock (this) { AdviseSink().m_MouseEnterDelegate = handler; }
    }

    public void remove_MouseEnter(_DStockChartXEvents_MouseEnterEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_MouseEnterDelegate != null && sink.m_MouseEnterDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_MouseExit(_DStockChartXEvents_MouseExitEventHandler handler)
    {
      lock (this) { AdviseSink().m_MouseExitDelegate = handler; }
    }

    public void remove_MouseExit(_DStockChartXEvents_MouseExitEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_MouseExitDelegate != null && sink.m_MouseExitDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_ShowInfoPanel(_DStockChartXEvents_ShowInfoPanelEventHandler handler)
    {
      lock (this) { AdviseSink().m_ShowInfoPanelDelegate = handler; }
    }

    public void remove_ShowInfoPanel(_DStockChartXEvents_ShowInfoPanelEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_ShowInfoPanelDelegate != null && sink.m_ShowInfoPanelDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// Zoom registrations go through the same lazy Init as every other add_, so the connection
    /// point is requested at most once until it is released.
    /// </summary>
    public void add_Zoom(_DStockChartXEvents_ZoomEventHandler handler)
    {
      lock (this) { AdviseSink().m_ZoomDelegate = handler; }
    }

    public void remove_Zoom(_DStockChartXEvents_ZoomEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_ZoomDelegate != null && sink.m_ZoomDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// Button down and button up are separate events; registering one does not register the other.
    /// </summary>
    public void add_OnLButtonDown(_DStockChartXEvents_OnLButtonDownEventHandler handler)
    {
      lock (this) { AdviseSink().m_OnLButtonDownDelegate = handler; }
    }

    public void remove_OnLButtonDown(_DStockChartXEvents_OnLButtonDownEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_OnLButtonDownDelegate != null && sink.m_OnLButtonDownDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_OnLButtonUp(_DStockChartXEvents_OnLButtonUpEventHandler handler)
    {
      lock (this) { AdviseSink().m_OnLButtonUpDelegate = handler; }
    }

    public void remove_OnLButtonUp(_DStockChartXEvents_OnLButtonUpEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_OnLButtonUpDelegate != null && sink.m_OnLButtonUpDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// A handler added both for ShowDialog and HideDialog occupies two sinks.
    /// </summary>
    public void add_ShowDialog(_DStockChartXEvents_ShowDialogEventHandler handler)
    {
      lock (this) { AdviseSink().m_ShowDialogDelegate = handler; }
    }

    public void remove_ShowDialog(_DStockChartXEvents_ShowDialogEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_ShowDialogDelegate != null && sink.m_ShowDialogDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_HideDialog(_DStockChartXEvents_HideDialogEventHandler handler)
    {
      lock (this) { AdviseSink().m_HideDialogDelegate = handler; }
    }

    public void remove_HideDialog(_DStockChartXEvents_HideDialogEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_HideDialogDelegate != null && sink.m_HideDialogDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// Each add_ call is independent: adding the same EnumIndicator handler three times gives three
    /// sinks, and three remove_ calls are needed to clear them.
    /// </summary>
    public void add_EnumIndicator(_DStockChartXEvents_EnumIndicatorEventHandler handler)
    {
      lock (this) { AdviseSink().m_EnumIndicatorDelegate = handler; }
    }

    public void remove_EnumIndicator(_DStockChartXEvents_EnumIndicatorEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          // The earliest matching sink is removed first because the scan starts at index 0.
          if (sink.m_EnumIndicatorDelegate != null && sink.m_EnumIndicatorDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_EnumPriceStyle(_DStockChartXEvents_EnumPriceStyleEventHandler handler)
    {
      lock (this) { AdviseSink().m_EnumPriceStyleDelegate = handler; }
    }

    public void remove_EnumPriceStyle(_DStockChartXEvents_EnumPriceStyleEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_EnumPriceStyleDelegate != null && sink.m_EnumPriceStyleDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// Registration happens under the same lock as every other add_, so parallel registrations from
    /// several threads are serialized.
    /// </summary>
    public void add_Click(_DStockChartXEvents_ClickEventHandler handler)
    {
      lock (this) { AdviseSink().m_ClickDelegate = handler; }
    }

    public void remove_Click(_DStockChartXEvents_ClickEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_ClickDelegate != null && sink.m_ClickDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_OnRButtonDown(_DStockChartXEvents_OnRButtonDownEventHandler handler)
    {
      lock (this) { AdviseSink().m_OnRButtonDownDelegate = handler; }
    }

    public void remove_OnRButtonDown(_DStockChartXEvents_OnRButtonDownEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_OnRButtonDownDelegate != null && sink.m_OnRButtonDownDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_OnRButtonUp(_DStockChartXEvents_OnRButtonUpEventHandler handler)
    {
      lock (this) { AdviseSink().m_OnRButtonUpDelegate = handler; }
    }

    public void remove_OnRButtonUp(_DStockChartXEvents_OnRButtonUpEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_OnRButtonUpDelegate != null && sink.m_OnRButtonUpDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// Keyboard events register sinks the same way as mouse events, sharing the list and the
    /// connection point.
    /// </summary>
    public void add_OnChar(_DStockChartXEvents_OnCharEventHandler handler)
    {
      lock (this) { AdviseSink().m_OnCharDelegate = handler; }
    }

    public void remove_OnChar(_DStockChartXEvents_OnCharEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_OnCharDelegate != null && sink.m_OnCharDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_OnKeyUp(_DStockChartXEvents_OnKeyUpEventHandler handler)
    {
      lock (this) { AdviseSink().m_OnKeyUpDelegate = handler; }
    }

    public void remove_OnKeyUp(_DStockChartXEvents_OnKeyUpEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_OnKeyUpDelegate != null && sink.m_OnKeyUpDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_EnumSeries(_DStockChartXEvents_EnumSeriesEventHandler handler)
    {
      lock (this) { AdviseSink().m_EnumSeriesDelegate = handler; }
    }

    public void remove_EnumSeries(_DStockChartXEvents_EnumSeriesEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_EnumSeriesDelegate != null && sink.m_EnumSeriesDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// A sink advised here stays connected after its handler is no longer referenced elsewhere,
    /// since the sink keeps the delegate until remove_DialogCancel, Dispose or the finalizer runs.
    /// </summary>
    public void add_DialogCancel(_DStockChartXEvents_DialogCancelEventHandler handler)
    {
      lock (this) { AdviseSink().m_DialogCancelDelegate = handler; }
    }

    public void remove_DialogCancel(_DStockChartXEvents_DialogCancelEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_DialogCancelDelegate != null && sink.m_DialogCancelDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_SeriesMoved(_DStockChartXEvents_SeriesMovedEventHandler handler)
    {
      lock (this) { AdviseSink().m_SeriesMovedDelegate = handler; }
    }

    public void remove_SeriesMoved(_DStockChartXEvents_SeriesMovedEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_SeriesMovedDelegate != null && sink.m_SeriesMovedDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    public void add_DoubleClick(_DStockChartXEvents_DoubleClickEventHandler handler)
    {
      lock (this) { AdviseSink().m_DoubleClickDelegate = handler; }
    }

    public void remove_DoubleClick(_DStockChartXEvents_DoubleClickEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_DoubleClickDelegate != null && sink.m_DoubleClickDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// The cookie returned for this sink is stored before the sink is added to the list, so
    /// ReleaseConnection never finds a listed sink without its cookie.
    /// </summary>
    public void add_UserDrawingComplete(_DStockChartXEvents_UserDrawingCompleteEventHandler handler)
    {
      lock (this) { AdviseSink().m_UserDrawingCompleteDelegate = handler; }
    }

    public void remove_UserDrawingComplete(_DStockChartXEvents_UserDrawingCompleteEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_UserDrawingCompleteDelegate != null && sink.m_UserDrawingCompleteDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// Each add_ follows one shape: AdviseSink supplies a freshly advised sink and a single field
    /// on it is set.
    /// </summary>
    public void add_CustomIndicatorNeedData(_DStockChartXEvents_CustomIndicatorNeedDataEventHandler handler)
    {
      lock (this) { AdviseSink().m_CustomIndicatorNeedDataDelegate = handler; }
    }

    public void remove_CustomIndicatorNeedData(_DStockChartXEvents_CustomIndicatorNeedDataEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          if (sink.m_CustomIndicatorNeedDataDelegate != null && sink.m_CustomIndicatorNeedDataDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }

    /// <summary>
    /// Another event would follow the same pattern: an add_ that sets one field on the sink from
    /// AdviseSink, and a remove_ that compares that field and calls RemoveSink.
    /// </summary>
    public void add_TrendLinePenetration(_DStockChartXEvents_TrendLinePenetrationEventHandler handler)
    {
      lock (this) { AdviseSink().m_TrendLinePenetrationDelegate = handler; }
    }

    public void remove_TrendLinePenetration(_DStockChartXEvents_TrendLinePenetrationEventHandler handler)
    {
      lock (this)
      {
        if (m_aEventSinkHelpers == null) return;
        for (int i = 0; i < m_aEventSinkHelpers.Count; i++)
        {
          _DStockChartXEvents_SinkHelper sink = (_DStockChartXEvents_SinkHelper)m_aEventSinkHelpers[i];
          // When this is the last remaining sink, RemoveSink releases the connection point and
          // nulls the list, and the break stops the loop from reading it again.
          if (sink.m_TrendLinePenetrationDelegate != null && sink.m_TrendLinePenetrationDelegate.Equals(handler)) { RemoveSink(i, sink); break; }
        }
      }
    }
  }
}
