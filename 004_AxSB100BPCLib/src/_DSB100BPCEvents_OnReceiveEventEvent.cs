/*
 * Holds the three integers of one OnReceiveEvent call as public fields, which the constructor
 * copies in parameter order for handlers to read.
 */
using AxHost = System.Windows.Forms.AxHost;
namespace AxSB100BPCLib
{
    public class _DSB100BPCEvents_OnReceiveEventEvent
    {
        
        public int m_No;
        
        public int evType;
        
        public int evData;
        
        public _DSB100BPCEvents_OnReceiveEventEvent(int m_No, int evType, int evData)
        {
            this.m_No = m_No;
            this.evType = evType;
            this.evData = evData;
        }
    }
}
