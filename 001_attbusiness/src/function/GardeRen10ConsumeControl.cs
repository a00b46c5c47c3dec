/*
 * Adapts a ZK10MachineControl to the consume-terminal contract IConsumeControl, so consume code
 * can drive an attendance terminal. Nearly every member forwards to the single wrapped
 * _attmachinecontrol, which holds the connection settings and the live link. SetLostUserInfo
 * instead works on that control's _axCZKEM SDK object directly: it reads a user, clears the staged
 * card number and writes the user back. DownloadConsumeRecords reuses the attendance download and
 * renames its columns to consume names. Errors given to ProcessException travel through the
 * FireBusinessError event to the logging handler that the constructor attaches.
 */
using System;
using System.Data;

using etier.business;
using etier.business.common;
using System.Windows.Forms;

namespace att.business.function
{
    /// <summary>
    /// Each instance owns its own machine control, so settings and connection state belong to that
    /// instance and are not shared with other consume controls.
    /// </summary>
    public class GardeRen10ConsumeControl : BaseBI, IConsumeControl
    {
        /// <summary>
        /// The constructor subscribes a handler, so this event is non-null once an object exists
        /// and ProcessException can raise it without a null check.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError;
        public event RecieveCheckEventHandler OnReceiveCheckRecord;

        /// <summary>
        /// Created with the object and not reassigned in this class; every property and method
        /// below reads or changes this one control's state.
        /// </summary>
        protected ZK10MachineControl _attmachinecontrol = new ZK10MachineControl();

        public GardeRen10ConsumeControl()
        {
            this.FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
        }
        /// <summary>
        /// The args constructor takes the message first and the operation text second, the reverse
        /// of this method's parameter order.
        /// </summary>
        protected void ProcessException(string strOperateInfo, string strErrMsg)
        {
            this.FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }
        /// <summary>
        /// Writes only e.ErrMsg to the log; the operation text carried in the args is not logged
        /// here.
        /// </summary>
        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            //日志处理
            Log.AddLog(e.ErrMsg);
        }

        #region IConsumeControl 成员

        /// <summary>
        /// Also passed as the machine-number argument of the direct SDK calls in SetLostUserInfo.
        /// </summary>
        public int MachineNumber
        {
            get
            {
                return _attmachinecontrol.MachineNumber;
            }
            set
            {
                _attmachinecontrol.MachineNumber = value;
            }
        }

        public string ConnectType
        {
            get
            {
                return _attmachinecontrol.ConnectType;
            }
            set
            {
                _attmachinecontrol.ConnectType = value;
            }
        }

        public string IPAddress
        {
            get
            {
                return _attmachinecontrol.IPAddress;
            }
            set
            {
                _attmachinecontrol.IPAddress = value;
            }
        }

        public int IPPort
        {
            get
            {
                return _attmachinecontrol.IPPort;
            }
            set
            {
                _attmachinecontrol.IPPort = value;
            }
        }

        public int    Baudrate
        {
            get
            {
                return _attmachinecontrol.Baudrate;
            }
            set
            {
                _attmachinecontrol.Baudrate = value;
            }
        }
        public int  CommPassword
        {
            get
            {
                return _attmachinecontrol.CommPassword;
            }
            set
            {
                _attmachinecontrol.CommPassword = value;
            }
        }

        /// <summary>
        /// Reflects the wrapped control's live link; SetLostUserInfo checks it both before and
        /// after its one reconnect attempt.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return _attmachinecontrol.IsConnected;
            }
        }

        public string MachineControlType
        {
            get
            {
                // This identifies the class as the ZK10 SDK path, unlike GardeRenConsumeControl,
                // which reports ZKATTCONSUMESDK.
                return SDKType.ZK10ATTCONSUMESDK;
            }
        }

        public bool Connect()
        {
            return _attmachinecontrol.Connect();
        }

        public void Disconnect()
        {
            _attmachinecontrol.Disconnect();
        }

        public bool SendCommand(string command)
        {
            return _attmachinecontrol.SendCommand(command);
        }

        public DataView DownloadUserInfo()
        {
            return _attmachinecontrol.DownloadUserInfo();
        }

        public DataView DownloadFingerStr(string enrollno, string employeeid)
        {
            return _attmachinecontrol.DownloadFingerStr(enrollno, employeeid);
        }

        public bool UploadUserInfo(DataView dv)
        {
            return _attmachinecontrol.UploadUserInfo(dv);
        }

        public bool UploadUserInfo(DataView dv, DataView dvfingers)
        {
            return _attmachinecontrol.UploadUserInfo(dv, dvfingers);
        }

        /// <summary>
        /// The wrapped control receives strEnrollno alone, so the user is removed by enroll number.
        /// </summary>
        public bool DeleteUserInfo(string strEnrollno,string cardno)
        {
            return _attmachinecontrol.DeleteUserInfo(strEnrollno);
        }

        /// <summary>
        /// Returns false when no link can be made or the user can't be read from the terminal;
        /// otherwise returns the result of the write-back. The card value is staged before
        /// SSR_SetUserInfo so that the write carries the cleared card.
        /// </summary>
        public bool SetLostUserInfo(string strEnrollno, string cardno)
        {
            // One connect attempt; its result is ignored and IsConnected is read again instead.
            if (!IsConnected)
                Connect();

            if (!IsConnected)
                return false;

            string name, password;
            int privilege;
            bool enabled;
            // The out values captured here are the ones written back unchanged below; unlike
            // GardeRenConsumeControl, a failed read ends the method instead of writing defaults.
            if (!_attmachinecontrol._axCZKEM.SSR_GetUserInfo(MachineNumber, strEnrollno, out name, out password, out privilege, out enabled))
                return false;
            // 取消卡号
            _attmachinecontrol._axCZKEM.SetStrCardNumber("");
            // The user's existing name, password, privilege and enabled state are written back, so
            // only the card is cleared on the terminal.
            return _attmachinecontrol._axCZKEM.SSR_SetUserInfo(MachineNumber, strEnrollno, name, password, privilege, enabled);
        }

        /// <summary>
        /// A null view from the attendance download is returned unchanged; otherwise the same view
        /// comes back with consume column names.
        /// </summary>
        public DataView DownloadConsumeRecords(string machineid, bool ball)
        {
            DataView attrecordview = _attmachinecontrol.DownloadAttRecords(machineid, ball);
            if (attrecordview!=null)
            {
                // Renaming alters the DataTable behind the view, so any other view over that table
                // sees the new names too. All six source columns must exist, because a missing
                // name gives a null column. The attendance cardno column becomes enrollno.
                attrecordview.Table.Columns["attrecordid"].ColumnName = "consumerecordid";
                attrecordview.Table.Columns["attmachineid"].ColumnName = "machineid";
                attrecordview.Table.Columns["checkdate"].ColumnName = "consumedate";
                attrecordview.Table.Columns["checktime"].ColumnName = "consumetime";
                attrecordview.Table.Columns["checktype"].ColumnName = "consumetype";
                attrecordview.Table.Columns["cardno"].ColumnName = "enrollno";
            }
            return attrecordview;
        }

        /// <summary>
        /// Removes the terminal's attendance records, the same store that DownloadConsumeRecords
        /// reads.
        /// </summary>
        public bool DeleteConsumeRecords()
        {
            return _attmachinecontrol.DeleteAttRecords();
        }

        public bool ClearAll()
        {
            return _attmachinecontrol.ClearAll();
        }

        public bool ClearAdmin()
        {
            return _attmachinecontrol.ClearAdmin();
        }

        public bool RestartDevice()
        {
            return _attmachinecontrol.RestartDevice();
        }

        public bool PoweroffDevice()
        {
            return _attmachinecontrol.PoweroffDevice();
        }

        public bool DisableDevice()
        {
            return _attmachinecontrol.DisableDevice();
        }

        public bool EnableDevice()
        {
            return _attmachinecontrol.EnableDevice();
        }

        public string GetDeviceStatus()
        {
            return _attmachinecontrol.GetDeviceStatus();
        }

        public string GetMachineSpec()
        {
            return _attmachinecontrol.GetMachineSpec();
        }

        public string GetMachineNo()
        {
            return _attmachinecontrol.GetMachineNo();
        }

        public bool SetMachineNo(string machineno)
        {
            return _attmachinecontrol.SetMachineNo(machineno);
        }

        public bool SetMachineTime(DateTime dt)
        {
            return _attmachinecontrol.SetMachineTime(dt);
        }

        public string GetMachineTime()
        {
            return _attmachinecontrol.GetMachineTime();
        }

        public string GetSerialNumber()
        {
            return _attmachinecontrol.GetSerialNumber();
        }

        public int GetInterval()
        {
            return _attmachinecontrol.GetInterval();
        }

        public bool SetInterval(int interval)
        {
            return _attmachinecontrol.SetInterval(interval);
        }
        #endregion
    }
}
