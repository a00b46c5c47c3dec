/*
 * Enums for service states and startup types.
 */
using System.ServiceProcess;


namespace etier.util.service
{
    /// <summary>
    /// Stopped through Pause equal System.ServiceProcess.ServiceControllerStatus values, so
    /// (ServiceState)(int)status maps across; None has no counterpart.
    /// </summary>
    public enum ServiceState
    {
        None = 0,
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Pause = 7
    }

    public enum StartupType
    {
        BootStart = 0, //驱动程序启动
        SystemStart = 1,  //系统服务
        AutoStart = 2, //自动启动
        DemandStart = 3, //手动启动
        Disabled = 4, //禁用
        NoChange = 0x0fffffff
    }
}
