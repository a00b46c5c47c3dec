/*
 * Presents an attendance and consumption machine as an IConsumeControl by forwarding its members
 * to one EtierControl held in _attmachinecontrol, so connection state and settings live there.
 * Only two members add logic. SetLostUserInfo writes an enroll record through that control's
 * _axrealand object before deleting fingerprints. DownloadConsumeRecords downloads attendance
 * records and renames their columns to the consumption names.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using etier.business;
using etier.business.common;
namespace att.business.function
{
	/// <summary>
	/// 考勤消费一体机SDK类
	/// </summary>
	public class EtierAttConsumeControl : IConsumeControl, BaseBI
	{
		#region	Event
		//错误
		public	event	BusinessErrorEventHandler			FireBusinessError;
		//消费记录
		public	event RecieveCheckEventHandler			OnReceiveCheckRecord;
		#endregion
		/// <summary>
		/// Created with the object and never replaced; this class keeps no device state of its own.
		/// </summary>
		protected EtierControl _attmachinecontrol = new EtierControl();
		#region	Constructor
		/// <summary>
		/// Attaching the logger means raising FireBusinessError in ProcessException finds a
		/// subscriber.
		/// </summary>
		public EtierAttConsumeControl()
		{
			//注册错误处理函数
			FireBusinessError +=new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion
		#region	Protected Methods
		/// <summary>
		/// 处理错误
		/// </summary>
		/// <param name="strOperateInfo">错误发生处</param>
		/// <param name="strErrMsg">错误信息</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		protected void OnFireBusinessError(object  sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		#endregion
		#region IMachineControl 成员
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

		public int Baudrate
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
		public	int CommPassword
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
				return att.business.function.SDKType.ETIERATTCONSUMESDK;
			}
		}

		/// <summary>
		/// The connection belongs to the inner control, which IsConnected also reads.
		/// </summary>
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

		public System.Data.DataView DownloadUserInfo()
		{
			return _attmachinecontrol.DownloadUserInfo();
		}

		public System.Data.DataView DownloadFingerStr(string enrollno,string employeeid)
		{
			return _attmachinecontrol.DownloadFingerStr(enrollno,employeeid);
		}

		public bool UploadUserInfo(System.Data.DataView dv)
		{
			return _attmachinecontrol.UploadUserInfo(dv);
		}
        public bool UploadUserInfo(System.Data.DataView dv, System.Data.DataView dvfingers)
        {
			return _attmachinecontrol.UploadUserInfo(dv,dvfingers);
		}
		/// <summary>
		/// Connects if needed, then writes an enroll record for the user through SetEnrollData,
		/// whose result is not checked, and returns the result of deleting the user's fingerprints.
		/// cardno is not used, and int.Parse throws if strEnrollno is not numeric.
		/// </summary>
		public bool SetLostUserInfo(string strEnrollno,string cardno)
		{
			if(!this.IsConnected)
			{
				Connect();
			}
			if(!this.IsConnected)
			{
				return false;
			}
			// VariantWrapper makes the value marshal as a by-reference VARIANT, which the COM call
			// takes as a ref object.
			object mvalue = new VariantWrapper(strEnrollno);
			_attmachinecontrol._axrealand.SetEnrollData(MachineNumber,int.Parse(strEnrollno),MachineNumber,10,0,ref mvalue,8888);
			//删除指纹
			return _attmachinecontrol.DeleteFingerStr(strEnrollno);
		}

		/// <summary>
		/// Only the enroll number is passed on; cardno is ignored.
		/// </summary>
		public bool DeleteUserInfo(string strEnrollno,string cardno )
		{
			return _attmachinecontrol.DeleteUserInfo(strEnrollno);
		}

		/// <summary>
		/// A null download is passed through unchanged.
		/// </summary>
		public System.Data.DataView DownloadConsumeRecords(string machineid,bool ball)
		{
			// ball is passed straight through to the attendance download.
			DataView dv = _attmachinecontrol.DownloadAttRecords(machineid,ball);
			if(dv!=null)
			{
				// Renames happen in place on the view's table, so the returned view carries
				// consumption names. cardno becomes enrollno. If any of the six columns is
				// missing, the indexer returns null and the rename throws.
				dv.Table.Columns["attrecordid"].ColumnName = "consumerecordid";
				dv.Table.Columns["attmachineid"].ColumnName = "machineid";
				dv.Table.Columns["checkdate"].ColumnName = "consumedate";
				dv.Table.Columns["checktime"].ColumnName = "consumetime";
				dv.Table.Columns["checktype"].ColumnName = "consumetype";
				dv.Table.Columns["cardno"].ColumnName = "enrollno";
			}

			return dv;
		}

		public bool DeleteConsumeRecords()
		{
			// Deleting the attendance records clears the records this class reports as consumption
			// records.
			return _attmachinecontrol.DeleteAttRecords();
		}
		//清除数据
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
