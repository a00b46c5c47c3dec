namespace SBXPCLib
{
    
    /// <summary>
    /// ClassInterfaceType 0 is None, so COM sees only the implemented _DSBXPCEvents interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute((System.Runtime.InteropServices.ClassInterfaceType)0)]
    public sealed class _DSBXPCEvents_SinkHelper : _DSBXPCEvents
    {
        
        public _DSBXPCEvents_OnReceiveEventXMLEventHandler m_OnReceiveEventXMLDelegate;
        
        public _DSBXPCEvents_OnReceiveEventEventHandler m_OnReceiveEventDelegate;
        
        public int m_dwCookie;
        
        public void OnReceiveEventXML(string bstrEventXML)
        {
            // A sink built for OnReceiveEvent also receives this call, with its XML delegate null.
            // The same holds until the delegate is set after Advise.
            if ((this.m_OnReceiveEventXMLDelegate != null))
            {
                this.m_OnReceiveEventXMLDelegate(bstrEventXML);
            }
        }
        
        public void OnReceiveEvent(int lEventID, int varEventData1, int varEventData2)
        {
            if ((this.m_OnReceiveEventDelegate != null))
            {
                this.m_OnReceiveEventDelegate(lEventID, varEventData1, varEventData2);
            }
        }
        
        internal _DSBXPCEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnReceiveEventXMLDelegate = null;
            this.m_OnReceiveEventDelegate = null;
        }
    }
    
    internal sealed partial class _DSBXPCEvents_EventProvider : _DSBXPCEvents_Event, System.IDisposable
    {
        
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint tempConnectionPoint = null;
            System.Guid tempGuid;
            tempGuid = new System.Guid(new byte[] {
                        33,
                        161,
                        243,
                        159,
                        61,
                        14,
                        53,
                        76,
                        167,
                        118,
                        201,
                        199,
                        102,
                        251,
                        20,
                        190});
            // Asks the component for the connection point of the event interface identified by
            // tempGuid.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.UCOMIConnectionPoint)(tempConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void add_OnReceiveEventXML(_DSBXPCEvents_OnReceiveEventXMLEventHandler handler)
        {
            // Adds and removes share the sink list and the connection point, so all of them lock
            // on this provider.
            lock (this)
            {
                // The connection point is looked up lazily, on the first subscription or the first
                // one after the last was removed.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DSBXPCEvents_SinkHelper tempSinkHelper = new _DSBXPCEvents_SinkHelper();
                int tempCookie = 0;
                // Every subscription gets its own sink and its own cookie from Advise. Two
                // handlers mean two sinks advised on the same connection point.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                // Each sink carries only one delegate; the other stays null, so that sink ignores
                // the other notification.
                tempSinkHelper.m_OnReceiveEventXMLDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        public void remove_OnReceiveEventXML(_DSBXPCEvents_OnReceiveEventXMLEventHandler handler)
        {
            lock (this)
            {
                int tempCount = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int i = 0;
                while ((i < tempCount))
                {
                    _DSBXPCEvents_SinkHelper tempSinkHelper = ((_DSBXPCEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    // Only the first sink whose delegate equals the handler is unadvised, because
                    // of the break below. A handler added twice needs two removals.
                    if (((tempSinkHelper.m_OnReceiveEventXMLDelegate != null) 
                                && tempSinkHelper.m_OnReceiveEventXMLDelegate.Equals(handler)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                        // tempCount was taken before RemoveAt, so 1 means the list is now empty.
                        // The connection point is then released and nulled, so the next add runs
                        // Init again.
                        if ((tempCount == 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    i = (i + 1);
                }
            }
        }

        public void add_OnReceiveEvent(_DSBXPCEvents_OnReceiveEventEventHandler handler)
        {
            lock (this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DSBXPCEvents_SinkHelper tempSinkHelper = new _DSBXPCEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_OnReceiveEventDelegate = handler;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
        }

        public void remove_OnReceiveEvent(_DSBXPCEvents_OnReceiveEventEventHandler handler)
        {
            lock (this)
            {
                int tempCount = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int i = 0;
                while ((i < tempCount))
                {
                    _DSBXPCEvents_SinkHelper tempSinkHelper = ((_DSBXPCEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tempSinkHelper.m_OnReceiveEventDelegate != null) 
                                && tempSinkHelper.m_OnReceiveEventDelegate.Equals(handler)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                        if ((tempCount == 1))
                        {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                    i = (i + 1);
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException unless container implements
        /// UCOMIConnectionPointContainer.
        /// </summary>
        public _DSBXPCEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }
        
        public void Dispose()
        {
            this.Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
