/*
 * Drives a card consumption terminal on a serial port through functions imported from a native
 * DLL, behind the IConsumeControl interface. Connect opens the port named by IPAddress, turns on
 * command verification and calls the terminal numbered MachineNumber. The port handle and
 * connected flag it sets are used by the device methods. Methods that talk to the device connect
 * first if needed, and return false or null when that fails. Records are pulled into a timestamped
 * file under attdata, parsed into a DSConsumeRecord view, and that file is then overwritten as
 * XML. Operations the terminal lacks return false, null or 0.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using etier.business;
using etier.business.common;

namespace att.business.function
{
	/// <summary>
	/// 东方河消费机SDK类
	/// </summary>
	public class BeldeViaConsumeControl : IConsumeControl, BaseBI
	{
		#region	Private Data Memeber
		private	string _connecttype = "RS232/RS485";
		/// <summary>
		/// Serial port number kept as text; Connect runs it through int.Parse, so a non-numeric
		/// value throws there.
		/// </summary>
		private	string _ipaddress = "1";
		private int _ipport = 0;
		private int _baudrate = 9600;
		private	bool _bconnected = false;
		/// <summary>
		/// Handle returned by OpenCommPort; it is meaningful only while _bconnected is true and is
		/// passed to each imported call.
		/// </summary>
		private IntPtr _hport = System.IntPtr.Zero; 
		/// <summary>
		/// Terminal number passed to CallClock on connect and as the clock id to
		/// ReadAllRecordAsFile; SetMachineNo does not change it.
		/// </summary>
		private int _machinenumber = 1;
		#endregion
		#region	Event
		//错误
		public	event	BusinessErrorEventHandler			FireBusinessError;
		//消费记录
		public	event RecieveCheckEventHandler			OnReceiveCheckRecord;
		#endregion
		#region	dll导入
		/// <summary>
		/// The StringBuilder parameters below are output buffers that the native side fills.
		/// </summary>
		[DllImport("dll/BeldeVia.dll")]
		private static extern IntPtr OpenCommPort(int port, int baudrate);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool ClosePortHandle(IntPtr hport);

		[DllImport("dll/BeldeVia.dll")]
		private static extern void SetCmdVerify(bool bvalue);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool CallClock(IntPtr hport,int clockid);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool UnCallClock(IntPtr hport);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool ReadClockSerialNo(IntPtr hport,StringBuilder serialno);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool ReadClockTimeString(IntPtr hport,StringBuilder strdate);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool SetClockTimeString(IntPtr hport,string strdate);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool GetClockModel(IntPtr hPort,ref  int	 Model,ref double Ver,ref int  cls);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool SetManagerCard(IntPtr hPort,string cardno);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool ReadManagerCard(IntPtr hPort,StringBuilder cardno);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool SetAllowedCard(IntPtr hPort,string cardno, string employeeno, string employeename);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool DeleteAllowedCard(IntPtr hPort,string cardno);

		/// <summary>
		/// Writes every record of the given terminal to FileName; DownloadConsumeRecords treats a
		/// result above zero as success.
		/// </summary>
		[DllImport("dll/BeldeVia.dll")]
		private static extern int ReadAllRecordAsFile(IntPtr hPort,int clock_id,string FileName,int hwnd,bool bShowProg, int Progress);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool ClearAllReadCard(IntPtr hPort);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool ReadClockRecordTotal(IntPtr hPort,ref int recordcount);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool SetClockID(IntPtr hPort,int clockid);

		#endregion
		#region	Constructor
		/// <summary>
		/// Because a handler is always attached here, raising FireBusinessError in ProcessException
		/// and DownloadUserInfo finds a subscriber.
		/// </summary>
		public BeldeViaConsumeControl()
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
			// Only the message is logged; the operation text carried in the event args is dropped.
			Log.AddLog(e.ErrMsg);
		}
		#endregion
		#region IMachineControl 成员
		public int MachineNumber
		{
			get	{return _machinenumber;}
			set {_machinenumber = value;}
		}

		public string ConnectType
		{
			get
			{
				return _connecttype;
			}
			set
			{
				_connecttype = value;
			}
		}

		public string IPAddress
		{
			get
			{
				return _ipaddress;
			}
			set
			{
				_ipaddress = value;
			}
		}

		public int IPPort
		{
			get
			{
				return _ipport;
			}
			set
			{
				_ipport = value;
			}
		}

		public int Baudrate
		{
			get
			{
				return _baudrate;
			}
			set
			{
				_baudrate = value;
			}
		}
		/// <summary>
		/// Always reports 0 and discards assigned values.
		/// </summary>
		public	int CommPassword
		{
			get
			{
				return 0;
			}
			set
			{				
			}
		}
		public bool IsConnected
		{
			get
			{
				return _bconnected;
			}
		}

		public string MachineControlType
		{
			get
			{
				return att.business.function.SDKType.BELDEVIACONSUMESDK;
			}
		}

		/// <summary>
		/// Starts from a clean state: an open connection is closed first. A handle of zero or
		/// below, or a failed CallClock, leaves _bconnected false; after a failed CallClock the
		/// port is closed again so no handle stays open.
		/// </summary>
		public bool Connect()
		{
			if(_bconnected)
			{
				Disconnect();
				_bconnected = false;
			}
			//设备连接端口'1'表示COM1
			_hport = OpenCommPort(int.Parse(_ipaddress), _baudrate);
			if (_hport.ToInt32() <=0)
			{			
				return	_bconnected;
			}
			SetCmdVerify(true);
			if(CallClock(_hport,_machinenumber))
			{
				_bconnected=true;
				return	_bconnected;
			}
			else
			{
				ClosePortHandle(_hport);
				return	_bconnected;
			}
		}

		/// <summary>
		/// Does nothing unless connected; the terminal is released before the port is closed.
		/// </summary>
		public void Disconnect()
		{
			if(_bconnected)
			{
				UnCallClock(_hport);
				ClosePortHandle(_hport);
				_bconnected = false;
			}
		}

		public bool SendCommand(string command)
		{
			return false;
		}

		/// <summary>
		/// Reading the card list back is not supported: the error event is raised, the
		/// constructor's handler logs it, and null is returned.
		/// </summary>
		public System.Data.DataView DownloadUserInfo()
		{
			FireBusinessError(this,new BusinessErrorEventArgs("下载白名单失败，没有此功能！","下载白名单"));
			return null;
		}

		public System.Data.DataView DownloadFingerStr(string enrollno,string employeeid)
		{
			return null;
		}

		/// <summary>
		/// Writes each row with a non-empty cardno as an allowed card carrying employeeno and
		/// employeename. Rows whose privilege is 管理员 are first written as the manager card, and
		/// that call's result is not checked. The loop stops at the first SetAllowedCard failure
		/// and returns false, with earlier rows not rolled back. A view with no usable rows returns
		/// true, a null view false.
		/// </summary>
		public bool UploadUserInfo(System.Data.DataView dv)
		{
			if(!_bconnected)
			{
				_bconnected = Connect();
			}	
			if(!_bconnected)
			{				
				return false;
			}
			//写入白名单	
			if(dv!=null)
			{
				bool bflag = true;
				for(int i = 0; i < dv.Count; i++)
				{
					string strcardno = dv[i]["cardno"].ToString();
					if(strcardno.Length<=0)
						continue;
					if(dv[i]["privilege"].Equals("管理员"))//管理员权限
					{
						//写入管理卡
						SetManagerCard(_hport,dv[i]["cardno"].ToString());
					}
					string strenrollno = dv[i]["employeeno"].ToString();
					string strname = dv[i]["employeename"].ToString();
					bflag = SetAllowedCard(_hport,strcardno,strenrollno,strname);
					if(!bflag)
					{
						break;
					}
				}
				return bflag;
			}
			return false;
		}
        /// <summary>
        /// The fingerprint view is ignored; only card data is sent.
        /// </summary>
        public bool UploadUserInfo(System.Data.DataView dv, System.Data.DataView dvfingers)
        {
            return UploadUserInfo(dv);
        }

		/// <summary>
		/// Removes the card from the allowed list; the enroll number is not used, and a null or
		/// empty card number returns false after connecting, without a device call.
		/// </summary>
		public bool DeleteUserInfo(string strEnrollno,string cardno )
		{
			if(!_bconnected)
			{
				_bconnected = Connect();
			}	
			if(!_bconnected)
			{				
				return false;
			}
			if(cardno != null&&cardno.Length>0)
			{         
				return DeleteAllowedCard(_hport,cardno);
			}
			return false;
		}

		/// <summary>
		/// Reporting a card lost does the same as DeleteUserInfo: the card is taken off the allowed
		/// list.
		/// </summary>
		public bool SetLostUserInfo(string strEnrollno,string cardno)
		{
			if(!_bconnected)
			{
				_bconnected = Connect();
			}	
			if(!_bconnected)
			{				
				return false;
			}
			if(cardno != null&&cardno.Length>0)
			{         
				return DeleteAllowedCard(_hport,cardno);
			}
			return false;
		}

		public System.Data.DataView DownloadConsumeRecords(string machineid,bool ball)
		{//注：东方河消费机驱动下载的记录为全部记录，机器里并没有区分记录标志位，due to this，参数ball无效！
			if(!_bconnected)
			{
				_bconnected = Connect();
			}	
			if(!_bconnected)
			{				
				return null;
			}
			//当前路径是否存在“AttData”文件夹，不存在则创建
			if(!Directory.Exists(Directory.GetCurrentDirectory()+"/attdata"))
			{
				Directory.CreateDirectory(Directory.GetCurrentDirectory()+"/attdata");
			}
			// Name is the current time as yyyyMMddHHmmss plus -.xml, so two downloads within the
			// same second use the same file.
			string strFileName = Directory.GetCurrentDirectory()+"/attdata/"+DateTime.Now.ToString("yyyyMMddHHmmss")+"-.xml";

			// A result of zero or below returns null without reading any file.
			int result = ReadAllRecordAsFile(_hport,_machinenumber,strFileName,0,true,0);
			if(result>0)
			{
				StreamReader sr = File.OpenText(strFileName);
				string input = sr.ReadLine();
				att.business.dataset.DSConsumeRecord ds = new att.business.dataset.DSConsumeRecord();
				// No record field fills enrollno, so the column is dropped before rows are added,
				// and the returned view lacks it.
				ds.t_consumerecord.Columns.Remove("enrollno");
				DataView dv = ds.t_consumerecord.DefaultView;
				// Reading stops at end of file or at the first empty line; anything after an empty
				// line is ignored.
				while (input != null&&input.Length>0)
				{
					// Fields are tab-separated and only fields 0, 1, 7 and 8 are read, so a line
					// with fewer than nine fields throws.
					string[] mvalue = input.Split('	');
					DataRowView dr = dv.AddNew();
					// int.Parse drops leading zeros, e.g. 00012345 becomes 12345.
					dr["cardno"] = int.Parse(mvalue[0]).ToString();
					// Field 1 is a 14-digit yyyyMMddHHmmss stamp: characters 0 to 7 become
					// yyyy-MM-dd and 8 to 13 become HH:mm:ss.
					dr["consumedate"] = mvalue[1].Substring(0,4)+"-"+mvalue[1].Substring(4,2)+"-"+mvalue[1].Substring(6,2);
					dr["consumetime"] = mvalue[1].Substring(8,2)+":"+mvalue[1].Substring(10,2)+":"+mvalue[1].Substring(12,2);
					// Amount and balance are divided by 10, e.g. 125 becomes 12.5.
					dr["consumeamount"] =  (decimal.Parse(mvalue[8])/10);
					dr["balance"] = (decimal.Parse(mvalue[7])/10);
					dr["machineid"] = machineid;
					// EndEdit commits the new row to t_consumerecord, so it appears in dv.
					dr.EndEdit();
					input = sr.ReadLine();
				}
				sr.Close();

				// Overwrites the raw download with the parsed dataset, so the file keeps the
				// converted records instead of the device's text.
				ds.WriteXml(strFileName);
				return dv;
			}
			else
				return null;
		}

		public bool DeleteConsumeRecords()
		{
			if(!_bconnected)
			{
				_bconnected = Connect();
			}	
			if(!_bconnected)
			{				
				return false;
			}
			// Clears the terminal's records in one call; there is no per-record deletion.
			return ClearAllReadCard(_hport);
		}
		//清除数据
		public bool ClearAll()
		{
			return DeleteConsumeRecords();
		}

		public bool ClearAdmin()
		{
			return false;
		}

		public bool RestartDevice()
		{
			return false;
		}

		public bool PoweroffDevice()
		{
			return false;
		}

		public bool DisableDevice()
		{
			return false;
		}

		public bool EnableDevice()
		{
			return false;
		}

		/// <summary>
		/// Builds a multi-line text of machine number, terminal time, record count and manager
		/// card. Results of the count and manager-card reads are not checked, so a failure shows as
		/// 0 and an empty card; a failed time read shows as empty because concatenating null gives
		/// an empty string.
		/// </summary>
		public string GetDeviceStatus()
		{
			if(!_bconnected)
			{
				_bconnected = Connect();
			}	
			if(!_bconnected)
			{				
				return null;
			}
			// 256-character buffer filled with the manager card number by ReadManagerCard.
			StringBuilder sb = new StringBuilder(256);
			string strResult = "机器号："+_machinenumber+Environment.NewLine;
			strResult += "消费机时间："+GetMachineTime()+Environment.NewLine;         
			int count = 0;
			ReadClockRecordTotal(_hport,ref count);
			strResult += "消费记录数："+count+Environment.NewLine; 
			ReadManagerCard(_hport,sb);
			strResult += "管理卡号："+sb.ToString()+Environment.NewLine; 
			return strResult;		
		}

		/// <summary>
		/// Returns model and class joined by a dash, e.g. model 3 and class 1 give 3-1; the version
		/// read is not included.
		/// </summary>
		public string GetMachineSpec()
		{
			if(!_bconnected)
			{
				_bconnected = Connect();
			}	
			if(!_bconnected)
			{				
				return null;
			}
			int model = 0;
			double version = 1;
			int clsid = 0;
			if(GetClockModel(_hport,ref model,ref version,ref clsid))
			{
				return model.ToString()+"-"+clsid.ToString();
			}
			return null;
		}

		/// <summary>
		/// After making sure the terminal answers, returns the stored number rather than one read
		/// from the device.
		/// </summary>
		public string GetMachineNo()
		{		
			if(!_bconnected)
			{
				_bconnected = Connect();
			}	
			if(!_bconnected)
			{				
				return null;
			}
			return _machinenumber.ToString();
		}

		/// <summary>
		/// 设置消费机编号
		/// </summary>
		/// <param name="machineno">机器编号</param>
		/// <returns>设置是否成功</returns>
		public bool SetMachineNo(string machineno)
		{
			if(!_bconnected)
			{
				_bconnected = Connect();
			}	
			if(!_bconnected)
			{				
				return false;
			}
			// int.Parse throws on a non-numeric machineno. The new id goes to the terminal, but
			// _machinenumber keeps its old value, which the next Connect passes to CallClock.
			return SetClockID(_hport,int.Parse(machineno));
		}

		public bool SetMachineTime(DateTime dt)
		{
			if(!_bconnected)
			{
				_bconnected = Connect();
			}	
			if(!_bconnected)
			{				
				return false;
			}
			// The terminal takes the time as a 14-digit yyyyMMddHHmmss string.
			return SetClockTimeString(_hport,dt.ToString("yyyyMMddHHmmss"));
		}

		public string GetMachineTime()
		{
			if(!_bconnected)
			{
				_bconnected = Connect();
			}	
			if(!_bconnected)
			{				
				return null;
			}
			StringBuilder sb = new StringBuilder();
			if(ReadClockTimeString(_hport,sb))
			{
				string strvalue = sb.ToString();
				// The terminal returns a 12-digit yyMMddHHmmss string; the year becomes 20yy and
				// the result is reformatted as yyyy-MM-dd HH:mm:ss. A shorter string makes
				// Substring throw.
				DateTime dt = new DateTime(int.Parse("20"+strvalue.Substring(0,2)),int.Parse(strvalue.Substring(2,2)),int.Parse(strvalue.Substring(4,2)),
					int.Parse(strvalue.Substring(6,2)),int.Parse(strvalue.Substring(8,2)),int.Parse(strvalue.Substring(10,2)));
				return dt.ToString("yyyy-MM-dd HH:mm:ss");
			}
			return null;
		}

		public string GetSerialNumber()
		{
			if(!_bconnected)
			{
				_bconnected = Connect();
			}	
			if(!_bconnected)
			{				
				return null;
			}
			StringBuilder sb = new StringBuilder();
			// A failed read returns null rather than an empty string.
			if(ReadClockSerialNo(_hport,sb))
			{
				return sb.ToString();
			}
			return null;
		}

		/// <summary>
		/// The terminal has no interval setting: GetInterval returns 0 and SetInterval false.
		/// </summary>
		public int GetInterval()
		{
			return 0;
		}

		public bool SetInterval(int interval)
		{
			return false;
		}
		#endregion
	}
}
