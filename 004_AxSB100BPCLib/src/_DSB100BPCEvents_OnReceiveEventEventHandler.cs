/*
 * Signature for handlers that take a sender and the packed OnReceiveEvent values.
 */
using AxHost = System.Windows.Forms.AxHost;
namespace AxSB100BPCLib
{
    public delegate void _DSB100BPCEvents_OnReceiveEventEventHandler(object sender, _DSB100BPCEvents_OnReceiveEventEvent e);
}
