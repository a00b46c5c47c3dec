namespace SBXPCLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch-only event interface: the COM library calls these methods by DispId through
    /// IDispatch.
    /// </summary>
    [ComImport()]
    [Guid("9FF3A121-0E3D-4C35-A776-C9C766FB14BE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DSBXPCEvents
    {
        /// <summary>
        /// The DispId values tie each method to the event source's dispatch table, so changing or
        /// swapping them routes a notification to the wrong handler.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnReceiveEvent(int M_No, int evType, int evData);
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnReceiveEventXML([MarshalAs(UnmanagedType.BStr)] string lpszEventXML);
    }

    /// <summary>
    /// Handler shape matches OnReceiveEvent's parameters.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DSBXPCEvents_OnReceiveEventEventHandler(int M_No, int evType, int evData);

    [ComVisible(false)]
    public delegate void _DSBXPCEvents_OnReceiveEventXMLEventHandler([MarshalAs(UnmanagedType.BStr)] string lpszEventXML);
}
