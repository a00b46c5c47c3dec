/*
 * Gives consume code an IConsumeControl over a ZKOldMachineControl, with the same forwarding
 * layout as the ZK10 class. Connection settings and the live link sit in the one wrapped control,
 * and the properties only pass values through to it. SetLostUserInfo reaches that control's
 * _axCZKEM SDK object to rewrite a user without a card, and DownloadConsumeRecords relabels
 * downloaded attendance columns for consume use. Errors raised through ProcessException end in the
 * log via the handler the constructor subscribes.
 */
using System;
using System.Data;

using etier.business;
using etier.business.common;
using System.Windows.Forms;

namespace att.business.function
{
    /// <summary>
    /// Consume control for the older terminals. It is the same shape as GardeRen10ConsumeControl but
    /// wraps ZKOldMachineControl.
    /// </summary>
    public class GardeRenConsumeControl : BaseBI,IConsumeControl
    {
        /// <summary>
        /// Not null after construction, since the constructor attaches the log handler before any
        /// method can raise the event.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError;
        public event RecieveCheckEventHandler OnReceiveCheckRecord;


        /// <summary>
        /// The only device state this class holds; a new instance starts with a fresh control and
        /// no link of its own yet.
        /// </summary>
        protected ZKOldMachineControl _attmachinecontrol = new ZKOldMachineControl();

        public GardeRenConsumeControl()
        {
            this.FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
        }
        protected void ProcessException(string strOperateInfo, string strErrMsg)
        {
            // Swaps its arguments into BusinessErrorEventArgs: the error message goes first, the
            // operation text second.
            this.FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }
        /// <summary>
        /// Only the message text reaches Log.AddLog; the operation text is dropped here.
        /// </summary>
        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            //日志处理
            Log.AddLog(e.ErrMsg);
        }

        #region IConsumeControl 成员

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
        /// Has no setter; it reflects the wrapped control's link, which Connect and Disconnect
        /// change.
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
                // Reports ZKATTCONSUMESDK, which lets callers tell this class apart from
                // GardeRen10ConsumeControl.
                return SDKType.ZKATTCONSUMESDK;
            }
        }

        public bool Connect()
        {
            return this._attmachinecontrol.Connect();
        }

        public void Disconnect()
        {
            this._attmachinecontrol.Disconnect();
        }

        public bool SendCommand(string command)
        {
            return _attmachinecontrol.SendCommand(command);
        }

        public DataView DownloadUserInfo()
        {
            return this._attmachinecontrol.DownloadUserInfo();
        }

        public DataView DownloadFingerStr(string enrollno, string employeeid)
        {
            return _attmachinecontrol.DownloadFingerStr(enrollno, employeeid);
        }

        public bool UploadUserInfo(DataView dv)
        {
            return this._attmachinecontrol.UploadUserInfo(dv);
        }

        public bool UploadUserInfo(DataView dv, DataView dvfingers)
        {
            return _attmachinecontrol.UploadUserInfo(dv, dvfingers);
        }

        /// <summary>
        /// Only strEnrollno is handed to the wrapped control, so removal is keyed on the enroll
        /// number.
        /// </summary>
        public bool DeleteUserInfo(string strEnrollno, string cardno)
        {
            return this._attmachinecontrol.DeleteUserInfo(strEnrollno);
        }

        /// <summary>
        /// Returns false if a link can't be made; otherwise returns what SSR_SetUserInfo reports.
        /// Even a user that SSR_GetUserInfo doesn't find is written, with the defaults below and no
        /// card.
        /// </summary>
        public bool SetLostUserInfo(string strEnrollno, string cardno)
        {
            // A single connect try whose result is ignored; IsConnected is read again right after.
            if (!IsConnected)
                Connect();

            if (!IsConnected)
                return false;

            // Name, password, privilege and enabled state are read back and kept as they are.
            // A user not found on the terminal gets a blank name and password, privilege 0, enabled.
            string name, password;
            int privilege;
            bool enabled;
            if (!_attmachinecontrol._axCZKEM.SSR_GetUserInfo(MachineNumber, strEnrollno, out name, out password, out privilege, out enabled))
            {
                name = ""; password = ""; privilege = 0; enabled = true;
            }
            // 取消卡号
            _attmachinecontrol._axCZKEM.SetStrCardNumber("");
            // SetStrCardNumber stages the card value before this call, so the write that follows
            // carries the empty card.
            return _attmachinecontrol._axCZKEM.SSR_SetUserInfo(MachineNumber, strEnrollno, name, password, privilege, enabled);
        }

        /// <summary>
        /// Passes machineid and ball straight to the attendance download; a null result is returned
        /// as null without renaming.
        /// </summary>
        public DataView DownloadConsumeRecords(string machineid,bool ball)
        {
            DataView attrecordview = this._attmachinecontrol.DownloadAttRecords(machineid, ball);
            if (attrecordview != null)
            {
                // These renames change the DataTable under the view, so the view returned already
                // uses consume names. Each source column must be present, since a missing name
                // yields null. Example: a record's cardno value is read by callers as enrollno.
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
        /// Clears the terminal's attendance records, which are the ones DownloadConsumeRecords
        /// reads.
        /// </summary>
        public bool DeleteConsumeRecords()
        {
            return this._attmachinecontrol.DeleteAttRecords();
        }

        public bool ClearAll()
        {
            return this._attmachinecontrol.ClearAll();
        }

        public bool ClearAdmin()
        {
            return this._attmachinecontrol.ClearAdmin();
        }

        public bool RestartDevice()
        {
            return this._attmachinecontrol.RestartDevice();
        }

        public bool PoweroffDevice()
        {
            return this._attmachinecontrol.PoweroffDevice();
        }

        public bool DisableDevice()
        {
            return this._attmachinecontrol.DisableDevice();
        }

        public bool EnableDevice()
        {
            return this._attmachinecontrol.EnableDevice();
        }

        public string GetDeviceStatus()
        {
            return this._attmachinecontrol.GetDeviceStatus();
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

        /// <summary>
        /// The interval value is read and written on the wrapped control without any change here.
        /// </summary>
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
