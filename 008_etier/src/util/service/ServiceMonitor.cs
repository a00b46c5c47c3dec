using System;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using System.Threading;

namespace etier.util.service
{
    #region Service State
    /// <summary>
    /// Values are access-right bit flags and are combined with |, as StopService does.
    /// </summary>
    internal enum ServiceAccess : int 
    {
        QueryConfig = 1,
        ChangeConfig = 2,
        QueryStatus = 4,
        EnumerateDependents = 8,
        Start = 16,
        Stop = 32,
        PauseContinue = 2,
        Interrogate = 128,
        UserDefinedControl = 256,
        StandardRightsRequired = 983040,
        AllAccess = 983487
    }
    internal enum ServiceControlManager : int 
    {
        Connect = 1,
        CreateService = 2,
        EnumerateService = 4,
        Lock = 8,
        QueryLockStatus = 16,
        ModifyBootConfig = 32,
        StandardRightsRequired = 983040,
        AllAccess = 983103
    }
    internal enum ServiceType : int 
    {
        KernelDriver = 1,
        FileSystemDriver = 2,
        Win32OwnProcess = 16,
        Win32ShareProcess = 32,
        InteractiveProcess = 256,
        NoChange = 268435455  
    }
    #endregion

    /// <summary>
    /// Provides methods for installing and uninstalling a service
    /// </summary>
    /// 
    public sealed class ServiceMonitor
    {
        /// <summary>
        /// Field order and 32-bit widths must match the native SERVICE_STATUS, which the API fills
        /// in by reference.
        /// </summary>
        private struct ServiceStatus
        {
            public int ServiceType;
            public int CurrentState;
            public int ControlsAccepted;
            public int Win32ExitCode;
            public int ServiceSpecificExitCode;
            public int CheckPoint;
            public int WaitHint;
        }
        [DllImport("advapi32.dll")]
        private static extern IntPtr OpenSCManager(string lpMachineName, string lpSCDB, int scParameter);
        [DllImport("advapi32.dll")]
        private static extern void CloseServiceHandle(IntPtr handle);
        /// <summary>
        /// The tag id is passed as a plain int; callers pass 0, so no tag is returned.
        /// </summary>
        [DllImport("Advapi32.dll")]
        private static extern IntPtr CreateService(IntPtr handle, string lpSvcName, string lpDisplayName, int dwDesiredAccess, int dwServiceType, int dwStartType, int dwErrorControl, string lpPathName, string lpLoadOrderGroup, int lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword);
        [DllImport("advapi32.dll")]
        private static extern int StartService(IntPtr handle, int dwNumServiceArgs, string lpServiceArgVectors);
        [DllImport("advapi32.dll")]
        private static extern int QueryServiceStatus(IntPtr handle, ref ServiceStatus lpServiceStatus);
        [DllImport("advapi32.dll")]
        private static extern int ControlService(IntPtr SVHANDLE, int dwControl, ref ServiceStatus lpServiceStatus);
        /// <summary>
        /// Only OpenService sets the last error, so Marshal.GetLastWin32Error means something only
        /// after this call.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern IntPtr OpenService(IntPtr handle, string lpSvcName, int dwNumServiceArgs);
        [DllImport("advapi32.dll")]
        private static extern int DeleteService(IntPtr handle);
        [DllImport("advapi32.dll")]
        private static extern int ChangeServiceConfig(IntPtr handle, int dwServiceType, int dwStartType, int dwErrorControl, string lpBinaryPathName, string lpLoadOrderGroup, ref int lpdwTagId, string lpDependencies, string lpServiceStartName, string lpPassword, string lpDisplayName);

        /// <summary>
        /// All members are static, so no instance is ever needed.
        /// </summary>
        private ServiceMonitor()
        {
        }
        private const string ServicesActiveDatabase = "ServicesActive";
        /// <summary>
        /// This is the same value as ServiceType.NoChange.
        /// </summary>
        private const int ServiceNoChange = 268435455;
        private const int ErrorNormal = 1;
        private const int ServiceAutoStart = 2;
        /// <summary>
        /// Compared against CurrentState to detect a fully stopped service.
        /// </summary>
        private const int ServiceStopped = 1;

        /// <summary>
        /// Installs a service
        /// </summary>
        /// <param name="servicePath">The path of the executable file of the service</param>
        /// <param name="serviceName">The service name</param>
        /// <param name="serviceDisplay">The name to be displayed in the Services manager</param>
        /// <returns>True if successfull, false otherwise</returns>
        public static bool InstallService(string servicePath, string serviceName, string serviceDisplay)
        {

            //check passed arguments
            if (!File.Exists(servicePath))
            {
                return false;
            }
            // A null name or display name throws here instead of returning false.
            if (serviceName.Length <= 0)
            {
                return false;
            }

            if (serviceDisplay.Length <= 0)
            {
                return false;
            }

            //get a handle to a service list
            IntPtr handle = OpenSCManager(null, null, (int)ServiceControlManager.CreateService);
            // Only the create-service right is requested on the manager.
            if (handle != IntPtr.Zero)
            {
                //create the service
                IntPtr sHandle = CreateService(handle, serviceName, serviceDisplay, (int)ServiceAccess.AllAccess,
                    (int)ServiceType.Win32OwnProcess, ServiceAutoStart, ErrorNormal, servicePath,
                    null, 0, null, null, null);
                // Creation fails, for example, when a service with this name already exists.
                if (sHandle == IntPtr.Zero)
                {
                    //cannot create service
                    CloseServiceHandle(handle);
                    return false;
                }
                else
                {
                    //service created, now start it
                    if (StartService(sHandle, 0, null) == 0)
                    {
                        // If the start fails the service stays installed, so false here does not
                        // mean nothing was created.
                        CloseServiceHandle(sHandle);
                        CloseServiceHandle(handle);
                        return false;
                    }
                    //close all handles we opened
                    CloseServiceHandle(sHandle);
                    CloseServiceHandle(handle);
                    return true;
                }
            }
            else
            {
                //error, cannot acquire a handle to the service database
                //most probably due to insufficient privileges
                return false;
            }
        }
        /// <summary>
        /// Uninstalls a service
        /// </summary>
        /// <param name="serviceName">The service name</param>
        /// <returns>True if successfull, false otherwise</returns>
        public static bool UninstallService(string serviceName)
        {
            //open the database
            IntPtr handle = OpenSCManager(null, ServicesActiveDatabase, (int)ServiceControlManager.AllAccess);
            if (handle != IntPtr.Zero)
            {
                //get the service handle
                IntPtr hService = OpenService(handle, serviceName, (int)ServiceAccess.AllAccess);
                if (hService != IntPtr.Zero)
                {
                    //stop it
                    if (!StopService(serviceName))
                    {
                        // StopService opens its own handles. If the service does not reach the
                        // stopped state within its wait, nothing is deleted.
                        CloseServiceHandle(hService);
                        CloseServiceHandle(handle);
                        return false;
                    }
                    //and then delete it from the db
                    if (DeleteService(hService) == 0)
                    {
                        // If deletion fails, the service is left stopped but still registered.
                        CloseServiceHandle(hService);
                        CloseServiceHandle(handle);
                        return false;
                    }
                    else
                    {
                        // DeleteService only marks the service for deletion; it is removed once
                        // every open handle to it is closed.
                        CloseServiceHandle(hService);
                        CloseServiceHandle(handle);
                        return true;
                    }
                }
                else
                {
                    //can't open service
                    CloseServiceHandle(handle);
                    return false;
                }
            }
            else
            {
                //can't open service database
                return false;
            }
        }

        /// <summary>
        /// Starts a service
        /// </summary>
        /// <param name="serviceName">The service name</param>
        /// <returns>True if successfull, false otherwise</returns>
        public static bool StartService(string serviceName)
        {
            //open the database
            IntPtr handle = OpenSCManager(null, ServicesActiveDatabase, (int)ServiceControlManager.AllAccess);
            if (handle != IntPtr.Zero)
            {
                //get a service handle
                IntPtr hService = OpenService(handle, serviceName, (int)ServiceAccess.AllAccess);
                if (hService != IntPtr.Zero)
                {
                    //start the service
                    if (StartService(hService, 0, null) == 0)
                    {
                        CloseServiceHandle(hService);
                        CloseServiceHandle(handle);
                        return false;
                    }
                    else
                    {
                        CloseServiceHandle(hService);
                        CloseServiceHandle(handle);
                        return true;
                    }
                }
                else
                {
                    //error, cannot get a handle to the service
                    CloseServiceHandle(handle);
                    return false;
                }
            }
            else
            {
                //cannot open database, probably privilege problems
                return false;
            }
        }

        /// <summary>
        /// Stops a service
        /// </summary>
        /// <param name="serviceName">The service name</param>
        /// <returns>True if successfull, false otherwise</returns>
        public static bool StopService(string serviceName)
        {
            //get a handle to the database
            IntPtr handle = OpenSCManager(null, ServicesActiveDatabase, (int)ServiceControlManager.AllAccess);
            if (handle != IntPtr.Zero)
            {
                //get a service handle
                IntPtr hService = OpenService(handle, serviceName, (int)ServiceAccess.Stop | (int)ServiceAccess.QueryStatus);

                if (hService != IntPtr.Zero)
                {
                    //stop service
                    ServiceStatus status = new ServiceStatus();

                    // The result is ignored. If the control fails, status stays zeroed and the
                    // loop still polls the real state, so an already stopped service reports
                    // stopped after the first poll.
                    ControlService(hService, (int)ServiceCommand.Stop, ref status);
                    //wait (max 10 seconds) while the service is stopping
                    for (int i = 0; i < 10 && status.CurrentState != ServiceStopped; i++)
                    {
                        // At most 10 polls one second apart, so the call can block about 10
                        // seconds. A service still stopping after that returns false.
                        Thread.Sleep(1000);
                        QueryServiceStatus(hService, ref status);
                    }
                    CloseServiceHandle(hService);
                    CloseServiceHandle(handle);
                    return (status.CurrentState == ServiceStopped ? true : false);
                }

                else
                {
                    //cannot get handle
                    CloseServiceHandle(handle);
                    return false;
                }
            }
            else
            {
                //probably a privilege problem
                return false;
            }
        }

        /// <summary>
        /// Stop is sent as the control code to ControlService.
        /// </summary>
        public enum ServiceCommand : int 
        {
            Stop = 1,
            Start = 2,
        }	
		
        /// <summary>
        /// Sets the startup type of a service
        /// </summary>
        /// <param name="serviceName">The service name</param>
        /// <returns>True if successfull, false otherwise</returns>
        public static bool ServiceStartup(string serviceName, StartupType startType)
        {
            // Writes the Start value straight into the service's registry key instead of going
            // through the service manager. This needs write access to HKLM, and it returns false
            // when no key exists for the name.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName, true);

            if (regKey==null)
            {
                return false;
            }

            // The StartupType number is stored as-is, so its values must be the registry Start
            // codes.
            regKey.SetValue("Start",(int)startType);    
            return true;
        }        

        /// <summary>
        /// Gets the status of a service
        /// </summary>
        /// <param name="serviceName">The service name</param>
        /// <returns>A ServiceState enum value that represents the service status</returns>
        public static ServiceState Status(string serviceName)
        {
            //get a handle to the database
            IntPtr handle = OpenSCManager(null, ServicesActiveDatabase, (int)ServiceControlManager.AllAccess);
            if (handle != IntPtr.Zero)
            {
                //get a service handle
                IntPtr hService = OpenService(handle, serviceName, (int)ServiceAccess.AllAccess);
                if (hService != IntPtr.Zero)
                {
                    ServiceStatus status = new ServiceStatus();
                    // If the query fails, status stays zeroed and a zero state is returned.
                    QueryServiceStatus(hService, ref status);
                    CloseServiceHandle(hService);
                    CloseServiceHandle(handle);
                    // The cast relies on ServiceState numbers matching the native state codes.
                    return (ServiceState) status.CurrentState;
                }
                else
                {
                    //can't open service
                    CloseServiceHandle(handle);
                    // None covers both a missing service and an unopenable database.
                    return ServiceState.None;
                }
            }
            else
            {
                return ServiceState.None;
            }
        }
    }
}
