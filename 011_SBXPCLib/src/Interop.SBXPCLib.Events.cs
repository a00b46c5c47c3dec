/*
 * The event interface exposes the control's two notifications as .NET events, and the
 * ComEventInterface attribute links it to the provider class. The provider implements those events
 * explicitly, so adding or removing a handler goes to its add_ and remove_ methods. Finalize
 * disconnects: it unadvises each sink by its cookie and then releases the connection point.
 */
namespace SBXPCLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The control's source interface as .NET events. _DSBXPCEvents_EventProvider supplies them
    /// through the control's connection point.
    /// </summary>
    [ComVisible(false)]
    [ComEventInterface(typeof(_DSBXPCEvents), typeof(_DSBXPCEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _DSBXPCEvents_Event
    {
        event _DSBXPCEvents_OnReceiveEventXMLEventHandler OnReceiveEventXML;
        event _DSBXPCEvents_OnReceiveEventEventHandler OnReceiveEvent;
    }

    internal sealed partial class _DSBXPCEvents_EventProvider
    {
        event _DSBXPCEvents_OnReceiveEventXMLEventHandler _DSBXPCEvents_Event.OnReceiveEventXML
        {
            add { this.add_OnReceiveEventXML(value); }
            remove { this.remove_OnReceiveEventXML(value); }
        }

        event _DSBXPCEvents_OnReceiveEventEventHandler _DSBXPCEvents_Event.OnReceiveEvent
        {
            add { this.add_OnReceiveEvent(value); }
            remove { this.remove_OnReceiveEvent(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still connected and releases the connection
        /// point.
        /// </summary>
        private void Finalize()
        {
            // The lock is taken on the provider object itself.
            lock (this)
            {
                // A null connection point means there is nothing to disconnect, so a second call
                // returns here.
                if (this.m_ConnectionPoint == null)
                {
                    return;
                }
                foreach (_DSBXPCEvents_SinkHelper tempSinkHelper in this.m_aEventSinkHelpers)
                {
                    this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                // Clearing both fields makes any later call stop at the null check.
                this.m_aEventSinkHelpers = null;
            }
        }
    }
}
