/*
 * Forwards each OnReceiveEvent call to the owning AxSB100BPC control, packing its three integers,
 * unchanged and in order, into one event object.
 */
using AxHost = System.Windows.Forms.AxHost;
using SB100BPCLib;
namespace AxSB100BPCLib
{
    public class AxSB100BPCEventMulticaster : SB100BPCLib._DSB100BPCEvents
    {
        
        private AxSB100BPC parent;
        
        public AxSB100BPCEventMulticaster(AxSB100BPC parent)
        {
            this.parent = parent;
        }
        
        public virtual void OnReceiveEvent(int m_No, int evType, int evData)
        {
            _DSB100BPCEvents_OnReceiveEventEvent e = new _DSB100BPCEvents_OnReceiveEventEvent(m_No, evType, evData);
            // The parent control, not this multicaster, is passed as sender, so handlers see the
            // control.
            this.parent.RaiseOnOnReceiveEvent(this.parent, e);
        }
    }
}
