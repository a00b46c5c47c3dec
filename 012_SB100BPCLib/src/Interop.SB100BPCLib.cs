using System.Runtime.InteropServices;

namespace SB100BPCLib
{
    /// <summary>
    /// Dispatch interface of the SB100BPC control. The program calls none of its members through
    /// it (SB100BPCClass declares them), so it lists none.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DSB100BPC
    {
    }

    /// <summary>
    /// Event interface of the SB100BPC control: one notification with its number, type and data,
    /// as AxSB100BPCLib.AxSB100BPCEventMulticaster receives it.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DSB100BPCEvents
    {
        [DispId(1)]
        void OnReceiveEvent(int m_No, int evType, int evData);
    }

    /// <summary>
    /// The control's events as .NET events; the program subscribes through AxSB100BPC only, so it
    /// lists none.
    /// </summary>
    [ComVisible(false)]
    public interface _DSB100BPCEvents_Event
    {
    }

    /// <summary>
    /// The coclass interface of SB100BPCClass.
    /// </summary>
    public interface SB100BPC : _DSB100BPC, _DSB100BPCEvents_Event
    {
    }
}
