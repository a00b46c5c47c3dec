/*
 * Relays callbacks from the COM control's _DSBXPCEvents interface to .NET code on an AxSBXPC host.
 * The multicaster takes each callback, wraps its arguments in a matching event-argument object,
 * and passes that object to a raise method on its parent. One event kind carries a single string
 * and the other carries three integers. The two delegates give handlers of each kind their
 * signature.
 */
namespace AxSBXPCLib {
    using System;
    using System.Drawing.Design;
    using System.Windows.Forms;
    
    
    /// <summary>
    ///EventArgs for _DSBXPCEvents_OnReceiveEventXMLEventHandler
    ///</summary>
    public class _DSBXPCEvents_OnReceiveEventXMLEvent {
        
        /// <summary>
        /// Holds the string exactly as the callback passed it, with no parsing or checks.
        /// </summary>
        public string lpszEventXML;
        
        public _DSBXPCEvents_OnReceiveEventXMLEvent(string lpszEventXML) {
            this.lpszEventXML = lpszEventXML;
        }
    }
    
    /// <summary>
    ///EventArgs for _DSBXPCEvents_OnReceiveEventEventHandler
    ///</summary>
    public class _DSBXPCEvents_OnReceiveEventEvent {
        
        public int m_No;
        
        public int evType;
        
        public int evData;
        
        /// <summary>
        /// Stores the three integers in the order the callback supplied them, without validating
        /// them.
        /// </summary>
        public _DSBXPCEvents_OnReceiveEventEvent(int m_No, int evType, int evData) {
            this.m_No = m_No;
            this.evType = evType;
            this.evData = evData;
        }
    }
    
    /// <summary>
    ///EventMulticaster implements _DSBXPCEvents.
    ///</summary>
    public class AxSBXPCEventMulticaster : SBXPCLib._DSBXPCEvents {
        
        /// <summary>
        /// Set once by the constructor; each callback dereferences it, so a null parent fails on
        /// the first event.
        /// </summary>
        private AxSBXPC parent;
        
        public AxSBXPCEventMulticaster(AxSBXPC parent) {
            this.parent = parent;
        }
        
        /// <summary>
        ///_DSBXPCEvents.OnReceiveEventXML Implementation
        ///</summary>
        public virtual void OnReceiveEventXML(string lpszEventXML) {
            _DSBXPCEvents_OnReceiveEventXMLEvent e = new _DSBXPCEvents_OnReceiveEventXMLEvent(lpszEventXML);
            // The parent is passed as the sender, so handlers see the host control rather than
            // this multicaster.
            this.parent.RaiseOnOnReceiveEventXML(this.parent, e);
        }
        
        /// <summary>
        ///_DSBXPCEvents.OnReceiveEvent Implementation
        ///</summary>
        public virtual void OnReceiveEvent(int m_No, int evType, int evData) {
            _DSBXPCEvents_OnReceiveEventEvent e = new _DSBXPCEvents_OnReceiveEventEvent(m_No, evType, evData);
            // Builds a new argument object for every callback, so handlers never share one
            // instance between events.
            this.parent.RaiseOnOnReceiveEvent(this.parent, e);
        }
    }
    
    /// <summary>
    ///_DSBXPCEvents_OnReceiveEventEventHandler delegate.
    ///</summary>
    public delegate void _DSBXPCEvents_OnReceiveEventEventHandler(object sender, _DSBXPCEvents_OnReceiveEventEvent e);
    
    /// <summary>
    ///_DSBXPCEvents_OnReceiveEventXMLEventHandler delegate.
    ///</summary>
    public delegate void _DSBXPCEvents_OnReceiveEventXMLEventHandler(object sender, _DSBXPCEvents_OnReceiveEventXMLEvent e);
}
