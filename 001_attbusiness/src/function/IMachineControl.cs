using System;
using System.Data;
using System.Collections;
using System.Runtime.InteropServices;

namespace att.business.function
{
    public delegate void RecieveCheckEventHandler(object sender, RecieveCheckEventArgs e);

    /// <summary>
    /// Field order and sizes define the native memory layout, so reordering or resizing a field
    /// changes what the unmanaged side reads.
    /// </summary>
    public struct InputParams
    {
        /// <summary>
        /// ByValTStr marshals each string as an inline fixed-length character buffer of SizeConst
        /// characters, counting the terminating null, so a longer value is truncated when the
        /// struct is passed to native code.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string Port;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
        public string CtrlID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string Params;
        /// <summary>
        /// Port number carried as text, separate from the numeric IPPort property.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
        public string iPort;
        /// <summary>
        /// 15 characters, less the null terminator, leaves room for 14 characters, one short of the
        /// longest dotted IPv4 address such as 255.255.255.255.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
        public string IP;
    }


    public interface IMachineControl : etier.business.common.BaseBI
    {
        event RecieveCheckEventHandler OnReceiveCheckRecord;

        //connect 
        int MachineNumber { get; set; }
        string ConnectType { get; set; }
        string IPAddress { get; set; }
        int IPPort { get; set; }
        int Baudrate { get; set; }

        // device status
        bool IsConnected { get; }

        string MachineControlType { get; }
        // udp communication password  
        int CommPassword { get; set; }

        // connect to device
        bool Connect();

        // disconnect device
        void Disconnect();

        // get device serialnumber
        string GetSerialNumber();

        // get machine time
        string GetMachineTime();

        // set machine time
        bool SetMachineTime(DateTime dt);

        // set machine ip
        bool SetMachineIP(string ipaddress);

        // get machine spec
        string GetMachineSpec();

        /// <summary>
        /// The all flag chooses between every stored record and a subset; machineid identifies
        /// which terminal the rows come from.
        /// </summary>
        DataView DownloadAttRecords( string machineid ,bool  all);

        // delete att records on machine
        bool DeleteAttRecords();

        // download UserInfo
        DataView DownloadUserInfo();

        // upload UserInfo
        bool UploadUserInfo(DataView dv);
        /// <summary>
        /// Overload that uploads fingerprint rows in dvFinger together with the user rows in dv.
        /// </summary>
        bool UploadUserInfo(DataView dv, DataView dvFinger);

        // delete UserInfo on machine
        bool DeleteUserInfo(string enrollno);

        // clear all data
        bool ClearAll();

        // clear all manger
        bool ClearAdmin();

        // download FpTemplate
        DataView DownloadFingerStr(string enrollno,string employeeid);

       // upload FpTemplate
        bool UploadFingerStr(DataView dv);
        
        // delete FpTemplate on machine
        bool DeleteFingerStr(string enrollno); 

        // get device status
        string GetDeviceStatus();
        
        // get machine number
        string GetMachineNo();
        // set machine number
        bool SetMachineNo( string machineno );

        int GetInterval();

        bool SetInterval( int interval );

        // restartdevice
        bool RestartDevice();

        // poweroffdevice
        bool PoweroffDevice();

      
        /**********   Message Control   ********************/
        // sendmessage to device
        bool SendMSG(string strmsg);

        // get serial message from machine
        string  GetMSG();

        // clear message on machine
        bool ClearMSG();
        
        
        /*******  UserMsg control    ************/
        // get usermsg
        DataView GetUserMSG();

        // update user message
        bool UpdateUserMSG( DataView dvmsg );

        bool ClearUserMSG();


        // Disable device
        bool DisableDevice();
        /// <summary>
        /// Pairs with DisableDevice; a terminal left disabled stays unusable until this is called.
        /// </summary>
        bool EnableDevice();
        // Send command to this device
        bool SendCommand(string command);

        ArrayList GetLogPhotoList();
        /// <summary>
        /// Takes a name from GetLogPhotoList and writes that photo under path.
        /// </summary>
        bool SavePhotoTo(string filename, string path);
    }
}
