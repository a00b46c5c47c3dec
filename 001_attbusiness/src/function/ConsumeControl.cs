/*
 * Declares the contract for driving a consumption terminal and two delegate shapes. The members
 * cover connection settings and connect/disconnect, device commands, machine number, clock and
 * interval settings, uploading and downloading user, fingerprint and consume data as DataView
 * tables, and an event for received records. IsConnected is read-only, so callers can only learn
 * the connection state from the implementation.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;





using etier.business;

using System.Net;
using System.Net.Sockets;

using att.business.dataset;
using etier.business.common;

namespace att.business.function
{
    /// <summary>
    /// Each string is paired with a uint length argument, so a handler receives the length next to
    /// the text.
    /// </summary>
    public delegate int FuncProcessData(string strDevInfo, uint nStrDevInfoLen, string strRecvInfo, uint nStrRecvInfo);
    /// <summary>
    /// The two counts allow progress to be shown: nDone 50 of nTotal 200 is 25%.
    /// </summary>
    public delegate int CallBack(uint nTotal, uint nDone);

    /// <summary>
    /// 消费机控制接口。
    /// </summary>
    public interface IConsumeControl : BaseBI
    {
        int MachineNumber { get; set; }
        string ConnectType { get; set; }
        string IPAddress { get; set; }
        int IPPort { get; set; }
        int Baudrate { get;set;}
        bool IsConnected { get; }
        string MachineControlType { get; }
        /// <summary>
        /// An int here, while the machine records in the BI interfaces keep COMMPWD as a string, so
        /// a value needs converting when it moves between them.
        /// </summary>
        int CommPassword
        {
            get;
            set;
        }
        bool Connect();
        void Disconnect();
        bool ClearAll();
        bool ClearAdmin();
        bool RestartDevice();
        bool PoweroffDevice();
        bool DisableDevice();
        bool EnableDevice();
        bool SendCommand(string command);
        DataView DownloadUserInfo();
        bool UploadUserInfo(DataView dv);
        bool UploadUserInfo(DataView dv, DataView dvfingers);
        bool DeleteUserInfo(string strEnrollno, string cardno);
        bool SetLostUserInfo(string strEnrollno, string cardno);
        /// <summary>
        /// The machine id comes in as a string argument. It is separate from the int MachineNumber
        /// property.
        /// </summary>
        DataView DownloadConsumeRecords(string machineid,bool ball);
        DataView DownloadFingerStr(string enrollno, string employeeid);
        bool DeleteConsumeRecords();
        string GetDeviceStatus();
        string GetMachineSpec();
        string GetMachineNo();
        bool SetMachineNo(string machineno);
        string GetMachineTime();
        bool SetMachineTime(DateTime dt);
        string GetSerialNumber();
        
        int GetInterval();
        bool SetInterval(int interval);

        event RecieveCheckEventHandler OnReceiveCheckRecord;
    }

}
