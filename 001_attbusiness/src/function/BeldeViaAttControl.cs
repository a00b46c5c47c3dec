/*
 * Drives a card-punch time clock through exports of the native BeldeVia.dll, behind the
 * machine-control interface, on a small borderless, top-most form that can be dragged with the
 * left mouse button. Connect opens either a TCP socket or a serial port and stores the native
 * handle and a connected flag, which all device calls share. Most device methods call Connect
 * themselves when the flag is false, and return null, false or -1 if it still fails.
 * DownloadAttRecords reads punch records from the clock in batches into a typed dataset, saves
 * that dataset as XML and returns its view. Errors raised through FireBusinessError reach the log
 * through the handler the constructor attaches.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using etier.business;
using etier.business.common;
using att.business.dataset;
using System.IO;
using System.Net.Sockets;

namespace att.business.function
{
	public class BeldeViaAttControl : System.Windows.Forms.Form, IMachineControl,BaseBI
	{
		/// <summary>
		/// Only the exact text "TCP/IP" selects socket mode in Connect; any other value, including
		/// this default, uses the serial path.
		/// </summary>
		private string _connecttype="RS232/RS485";//通信方式：几种
		/// <summary>
		/// Native handle from OpenClientSocket or OpenCommPort; passed to every device call and
		/// meaningful only while _bconnected is true.
		/// </summary>
		private IntPtr _hport= IntPtr.Zero;
		/// <summary>
		/// Has two uses: in TCP/IP mode it is the host address, and in serial mode Connect passes
		/// it to int.Parse as the port number, so the default "1" opens serial port 1.
		/// </summary>
		private string _ipaddress= "1";
		private int _ipport= 4001;
		private bool _bconnected=false;
		/// <summary>
		/// Connect reads this number's decimal text as hexadecimal, so the value 10 addresses clock
		/// ID 16.
		/// </summary>
		private int _machinenumber=1;
		private int _baudrate=9600;
		public event RecieveCheckEventHandler OnReceiveCheckRecord;		
		public event BusinessErrorEventHandler FireBusinessError;
		private System.Windows.Forms.Label txtAll;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label txtCurrent;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar progressBar1;
		#region 动态库申明
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="SelectCommStyle")]
		static extern bool SelectCommStyle(int comstyle);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="OpenClientSocket")]
		static extern IntPtr OpenClientSocket(string ipaddress,int port);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="OpenCommPort")]
		static extern IntPtr OpenCommPort(int port,int baudrate);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="ClosePortHandle")]
		static extern bool ClosePortHandle(IntPtr hport);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="SetCmdVerify")]
		static extern void SetCmdVerify(bool bvalue);
		[DllImportAttribute(@"dll\BeldeVia.dll", EntryPoint="CallClock")]
		static extern bool CallClock(IntPtr hport,int clockid);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="UnCallClock")]
		static extern bool UnCallClock(IntPtr hport);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="ReadClockSerialNo")]
		static extern bool ReadClockSerialNo(IntPtr hport,StringBuilder serialno);
		[DllImportAttribute(@"dll\BeldeVia.dll", EntryPoint="ReadClockTimeString")]
		static extern bool ReadClockTimeString(IntPtr hport,StringBuilder strdate);
		[DllImportAttribute(@"dll\BeldeVia.dll", EntryPoint="SetClockTimeString")]
		static extern bool SetClockTimeString(IntPtr hport,string strdate);
		[DllImportAttribute(@"dll\BeldeVia.dll", EntryPoint="GetClockModel")]
		static extern bool GetClockModel(IntPtr hPort, ref Int32 Model, ref double Ver, ref Int32 cls);
		[DllImportAttribute(@"dll\BeldeVia.dll", EntryPoint="SetManagerCard")]
		static extern bool SetManagerCard(IntPtr hPort,string cardno);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="ReadManagerCard")]
		static extern bool ReadManagerCard(IntPtr hPort,StringBuilder cardno);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="SetAllowedCard")]
		static extern bool SetAllowedCard(IntPtr hPort,string cardno,string employeeno,string employeename);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="DeleteAllowedCard")]
		static extern bool DeleteAllowedCard(IntPtr hPort,string cardno);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="ReadAllRecordAsFile")]
		static extern Int32 ReadAllRecordAsFile(IntPtr hPort,Int32 clock_id,string FileName,Int32 hwnd,bool bShowProg,Int32 Progress);
		/// <summary>
		/// DownloadAttRecords passes Action 0 for the first batch and 1 for each later one; count
		/// returns how many records were written into data.
		/// </summary>
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="BatchReadRecordEx")]
		public static extern Int32 BatchReadRecordEx(IntPtr hPort,Int32 Action,Int32 bytes,ref Int32 count,StringBuilder data);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="ClearAllReadCard")]
		static extern bool ClearAllReadCard(IntPtr hPort);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="ReadClockRecordTotal")]
		static extern bool ReadClockRecordTotal(IntPtr hPort,ref Int32 recordcount);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="SetClockID")]
		static extern bool SetClockID(IntPtr hPort,Int32 clockid);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="SetRepeatClockerTime")]
		static extern bool SetRepeatClockerTime(IntPtr hPort,Int32 interval);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="ReadRepeatClockerTime")]
		static extern bool ReadRepeatClockerTime(IntPtr hPort,ref Int32 interval);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="ReadClockModeEx")]
		static extern bool ReadClockModeEx(IntPtr hPort,ref Int32 Mode,ref Int32 ExtraMode,ref Int32 SystemMode,ref Int32 RingMode);
		[DllImport(@"dll\BeldeVia.dll", EntryPoint="SetClockModeEx")]
		static extern bool SetClockModeEx(IntPtr hPort,Int32 Mode,Int32 ExtraMode,Int32 SystemMode,Int32 RingMode);
		#endregion	

		public BeldeViaAttControl()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			//注册错误事件
			FireBusinessError+=new BusinessErrorEventHandler(this.OnFireBusinessError);		
		}
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Closes the clock link before the form is released, so the native handle is not left
			// open.
			if(_bconnected)
			{
				Disconnect();
			}
			base.Dispose( disposing );
		}
		
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The constructor has already subscribed OnFireBusinessError, so this event always has
			// a handler, and every message raised here is logged.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}
		//触发错误处理
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.txtAll = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.txtCurrent = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// txtAll
			// 
			this.txtAll.Location = new System.Drawing.Point(294, 31);
			this.txtAll.Name = "txtAll";
			this.txtAll.Size = new System.Drawing.Size(40, 23);
			this.txtAll.TabIndex = 10;
			this.txtAll.Text = "0";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(246, 31);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 23);
			this.label3.TabIndex = 9;
			this.label3.Text = "/ 共：";
			// 
			// txtCurrent
			// 
			this.txtCurrent.Location = new System.Drawing.Point(206, 31);
			this.txtCurrent.Name = "txtCurrent";
			this.txtCurrent.Size = new System.Drawing.Size(40, 23);
			this.txtCurrent.TabIndex = 8;
			this.txtCurrent.Text = "0";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(158, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 23);
			this.label1.TabIndex = 7;
			this.label1.Text = "当前：";
			// 
			// progressBar1
			// 
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.progressBar1.Location = new System.Drawing.Point(0, 0);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(344, 23);
			this.progressBar1.TabIndex = 6;
			// 
			// BeldeViaAttControl
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(344, 56);
			this.Controls.Add(this.txtAll);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtCurrent);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BeldeViaAttControl";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

		#region IMachineControl 成员

		public int MachineNumber
		{
			get
			{
				return _machinenumber;
			}
			set
			{
				_machinenumber=value;
			}
		}

		public bool IsConnected
		{
			get
			{
				return _bconnected;
			}
		}

		public string ConnectType
		{
			get
			{
				return _connecttype;
			}
			set
			{
				_connecttype=value;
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
				_ipaddress=value;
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
				_ipport=value;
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
				_baudrate=value;
			}
		}

		public int CommPassword
		{
			get
			{
				return 0;
			}
			set
			{
				
			}
		}

		public string MachineControlType
		{
			get
			{
				return SDKType.BELDEVIASDK;
			}
		}

		public bool Connect()
		{
			// A second Connect call first releases the current handle, so each call begins from a
			// closed port.
			if(_bconnected)
			{
				Disconnect();
				_bconnected=false;
			}

			if(_connecttype == "TCP/IP")
			{	
				SelectCommStyle(1);			
				_hport = OpenClientSocket(_ipaddress,_ipport);
				// Any positive handle counts as success; the TCP path does not call CallClock, so
				// the connection is not checked against the machine number.
				_bconnected = (_hport.ToInt32()>0);
				return _bconnected;
			}
			else
			{
				SelectCommStyle(0);			
				_hport = OpenCommPort(int.Parse(_ipaddress),_baudrate);
				if(_hport.ToInt32()<=0)return _bconnected;
				// Turns on command verification before the clock is called; this step is on the
				// serial path only.
				SetCmdVerify(true);
				// Example: with _machinenumber 12, the text "12" is parsed as hexadecimal and
				// gives clock ID 18.
				if(CallClock(_hport,Convert.ToInt16(_machinenumber.ToString(),16)))
				{
					_bconnected = true;
					return _bconnected;
				}
				else
				{
					// The port opened but no clock answered, so the handle is closed here, and
					// _bconnected stays false.
					ClosePortHandle(_hport);
					return _bconnected;
				}
			}
		}

		public void Disconnect()
		{
			if(_bconnected)
			{
				UnCallClock(_hport);
				ClosePortHandle(_hport);
				_bconnected = false;
			}

		}

		public string GetSerialNumber()
		{
			// Lazy connect: the flag takes Connect's result, and a second failure returns null.
			// The other device methods repeat this pattern.
			if(!_bconnected)_bconnected=Connect();
			if(!_bconnected)return null;
			StringBuilder serialno = new StringBuilder();
			if(ReadClockSerialNo(_hport,serialno))
			{
				return serialno.ToString();
			}
			return null;
		}

		public string GetMachineTime()
		{
			if(!_bconnected)_bconnected=Connect();
			if(!_bconnected)return null;
			StringBuilder strdate = new StringBuilder();
			if(ReadClockTimeString(_hport,strdate))
			{
				string sdate=strdate.ToString();
				// The clock's text is read as two-digit year, month, day, hour, minute and second,
				// and the century "20" is added in front. A shorter or non-numeric string throws
				// here. Seconds are dropped from the returned text.
				DateTime dt = new DateTime(int.Parse("20"+sdate.Substring(0,2)),
										int.Parse(sdate.Substring(2,2)),
										int.Parse(sdate.Substring(4,2)),
										int.Parse(sdate.Substring(6,2)),
										int.Parse(sdate.Substring(8,2)),
										int.Parse(sdate.Substring(10,2)));
				return dt.ToString("yyyy-MM-dd HH:mm");
			}
			return null;
		}

		public bool SetMachineTime(DateTime dt)
		{
			if(!_bconnected)_bconnected=Connect();
			if(!_bconnected)return false;
			
			// Sends a four-digit-year timestamp with seconds, a different layout from the one
			// GetMachineTime parses.
			return SetClockTimeString(_hport,dt.ToString("yyyyMMddHHmmss"));
		}

		public bool SetMachineIP(string ipaddress)
		{
			return false;
		}

		
		public string GetMachineSpec()
		{
			if(!_bconnected)_bconnected=Connect();
			if(!_bconnected)return null;
			int Model=0;
			double Ver=1;
			int Class=0;
			if(GetClockModel(_hport,ref Model,ref Ver,ref Class))
			{
				// Returns model and class joined by a hyphen, so model 5 with class 2 gives "5-2";
				// the version number is read but not used.
				return Model.ToString()+"-"+Class.ToString();
			}
			return null;
		}

		public DataView DownloadAttRecords(string machineid,bool all)
		{
			if(!_bconnected)_bconnected=Connect();
			if(!_bconnected)return null;
			// Each download also leaves an XML copy in an attdata folder under the current working
			// directory.
			if(!Directory.Exists(Directory.GetCurrentDirectory()+"/attdata"))
				Directory.CreateDirectory(Directory.GetCurrentDirectory()+"/attdata");
			// The file name is the current local time to the second, so two downloads within the
			// same second write to the same file.
			string filename=Directory.GetCurrentDirectory()+@"\attdata\"+DateTime.Now.ToString("yyyyMMddHHmmss")+".xml";
			Int32 count=0;
			// 1024 is only the starting capacity of the buffer the DLL fills for each batch.
			StringBuilder data = new StringBuilder(1024);
			
			BatchReadRecordEx(_hport,0,0,ref count,data);
			// If the first batch holds no records, nothing is parsed, no file is written and null
			// is returned.
			if(count>0)
			{			
				DSAttRecord ds = new DSAttRecord();
				DataView dv = ds.t_attrecord.DefaultView;
				// Read once before the loop and stored in each row's description field.
				string serialno=GetSerialNumber();
				do
				{
					// Each double space in the buffer becomes a tab, so one record line splits
					// into card number and timestamp.
					data.Replace("  ","\t");
					StringReader sr = new StringReader(data.ToString());
					string line = sr.ReadLine();
					// Reading stops at the end of the batch or at the first empty line; any lines
					// after a blank one are skipped.
					while(line!=null && line.Length>0)
					{
						string[] sdata=line.Split(new char[]{'\t'});
						DataRowView drv = dv.AddNew();
						// Parsing and reformatting drops leading zeros, so "00012345" is stored as
						// "12345". A card number that is not an integer throws.
						drv["cardno"] = int.Parse(sdata[0]).ToString();
						drv["checktype"]="磁卡签卡";
						// The timestamp is read as yyyyMMddHHmmss: "20230105083015" becomes date
						// "2023-01-05" and time "08:30:15".
						drv["checkdate"]=sdata[1].Substring(0,4)+"-"+sdata[1].Substring(4,2)+"-"+sdata[1].Substring(6,2);
						drv["checktime"]=sdata[1].Substring(8,2)+":"+sdata[1].Substring(10,2)+":"+sdata[1].Substring(12,2);
						drv["description"]=serialno;
						drv["attmachineid"]=machineid;
						drv.EndEdit();
						line = sr.ReadLine();
					}
					sr.Close();
					// Fetches the next batch into the same buffer; the loop ends when count comes
					// back as 0.
					BatchReadRecordEx(_hport,1,0,ref count,data);
				}while(count>0);
				// Rows from all batches are saved together only after the final batch.
				ds.WriteXml(filename);
				return dv;
			}
			return null;
		}

		public bool DeleteAttRecords()
		{
			if(!_bconnected)_bconnected=Connect();
			if(!_bconnected)return false;
			// Same native call as ClearAll.
			return ClearAllReadCard(_hport);
		}

		public DataView DownloadUserInfo()
		{
			FireBusinessError(this, new BusinessErrorEventArgs("下载白名单失败，没有此功能！","下载白名单"));
			return null;
		}

		public bool UploadUserInfo(DataView dv)
		{
			if(!_bconnected)_bconnected=Connect();
			if(!_bconnected)return false;
			if(dv!=null)
			{
				bool bresult=true;
				// Rows with an empty card number are skipped. For administrator rows the manager
				// card is set first, and that call's result is ignored.
				for(int i=0;i<dv.Count;i++)
				{
					string cardno=dv[i]["cardno"].ToString();
					if(cardno.Length>0)
					{
						if(dv[i]["privilege"].Equals("管理员"))
						{
							SetManagerCard(_hport,dv[i]["cardno"].ToString());
						}
						string strsalaryno=dv[i]["employeeno"].ToString();
						string strname=dv[i]["employeename"].ToString();
						bresult=SetAllowedCard(_hport,cardno,strsalaryno,strname);
						// Stops at the first card the clock rejects; cards sent before it stay on
						// the clock.
						if(!bresult)break;
					}
				}
				// True when every card sent was accepted, and also when no row had a card number.
				return bresult;
			}
			return false;
		}

		public bool UploadUserInfo(DataView dv, DataView dvfinger)
		{
			// The clock has no fingerprint support, so the fingerprint view is ignored.
			return this.UploadUserInfo(dv);
		}

		public bool DeleteUserInfo(string enrollno)
		{
			if(!_bconnected)_bconnected=Connect();
			if(!_bconnected)return false;
			if(enrollno!=null && enrollno.Length>0)
			{
				// The enroll number is passed as the card number to delete.
				return DeleteAllowedCard(_hport,enrollno);
			}
			return false;
		}

		public DataView DownloadFingerStr(string enrollno,string employeeid)
		{
			FireBusinessError(this, new BusinessErrorEventArgs("不支持指纹功能！","下载指纹"));
			return null;
		}

		public bool UploadFingerStr(DataView dv)
		{
			FireBusinessError(this, new BusinessErrorEventArgs("不支持指纹功能！","上传指纹"));
			return false;
		}

		public bool DeleteFingerStr(string enrollno, int fingerindex)
		{
			FireBusinessError(this, new BusinessErrorEventArgs("不支持指纹功能！","上传指纹"));
			return false;
		}

		public bool DeleteFingerStr(string enrollno)
		{
			FireBusinessError(this, new BusinessErrorEventArgs("不支持指纹功能！","上传指纹"));
			return false;
		}

		public string GetDeviceStatus()
		{
			if(!_bconnected)_bconnected=Connect();
			if(!_bconnected)return null;
			// Builds a multi-line report. The reads below do not check their results, so a failed
			// record-count read shows 0 and a failed card read shows an empty value.
			string status="机器号："+_machinenumber+Environment.NewLine;
			status=status+"考勤机时间："+GetMachineTime()+Environment.NewLine;
			Int32 count=0;
			ReadClockRecordTotal(_hport,ref count);
			status=status+"考勤记录数："+count+Environment.NewLine;
			StringBuilder cardno = new StringBuilder(256);
			ReadManagerCard(_hport,cardno);
			status=status+"管理卡号："+cardno.ToString()+Environment.NewLine;			
			return status;
		}

		public string GetMachineNo()
		{
			if(!_bconnected)_bconnected=Connect();
			if(!_bconnected)return null;
			// Returns the locally configured number; nothing is read from the clock.
			return _machinenumber.ToString();
		}

		public bool SetMachineNo(string machineno)
		{
			if(!_bconnected)_bconnected=Connect();
			if(!_bconnected)return false;
			// Parses the text as decimal, unlike Connect, which reads the machine number as
			// hexadecimal. Non-numeric text throws.
			return SetClockID(_hport,int.Parse(machineno));
		}

		public int GetInterval()
		{
			if(!_bconnected)_bconnected=Connect();
			if(!_bconnected)return -1;
			Int32 interval=0;
			// The result of the read is not checked, so a failed read returns 0, not -1.
			ReadRepeatClockerTime(_hport,ref interval);
			return interval;
		}

		public bool SetInterval(int interval)
		{
			if(!_bconnected)_bconnected=Connect();
			if(!_bconnected)return false;
			Int32 Mode=0;
			Int32 ExtraMode=0;
			Int32 SystemMode=0;
			Int32 RingMode=0;
			// Mode bit 0x02 is cleared when the interval is 0 and set otherwise, and the other
			// mode values are written back unchanged. If the mode cannot be read, this step is
			// skipped and only the interval is written.
			if(ReadClockModeEx(_hport,ref Mode,ref ExtraMode,ref SystemMode,ref RingMode))
			{
				if(interval==0)
					SetClockModeEx(_hport,Mode&0xFD,ExtraMode,SystemMode,RingMode);
				else
					SetClockModeEx(_hport,Mode|0x02,ExtraMode,SystemMode,RingMode);
			}
			return SetRepeatClockerTime(_hport,interval);
		}

		public bool ClearAll()
		{
			if(!_bconnected)_bconnected=Connect();
			if(!_bconnected)return false;
			return ClearAllReadCard(_hport);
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

		public bool SendMSG(string strmsg)
		{
			return false;
		}

		public string GetMSG()
		{
			return null;
		}

		public bool ClearMSG()
		{
			return false;
		}

		public DataView GetUserMSG()
		{
			return null;
		}

		public bool UpdateUserMSG(DataView dv)
		{
			return false;
		}

		public bool ClearUserMSG()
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

		public bool SendCommand(string command)
		{
			return true;
		}


		#endregion
		#region 窗体拖动
		
		/// <summary>
		/// Stores the press point in form coordinates; MouseMove shifts the form by the offset from
		/// that point.
		/// </summary>
		private void ZKMachineControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				// MouseMove is also attached in InitializeComponent; it is removed first, so the
				// handler runs once per move.
				this.MouseMove -= new MouseEventHandler(ZKMachineControl_MouseMove);
				this.MouseMove += new MouseEventHandler(ZKMachineControl_MouseMove);
				_mouseDownX = e.X;
				_mouseDownY = e.Y;	
			}
		}
		private int _mouseDownX; 
		private int _mouseDownY; 
		private void ZKMachineControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button != MouseButtons.Left) return;
			// Example: pressed at (10,5), pointer now at (14,8), so the form moves 4 right and 3
			// down. The press point then sits under the pointer again.
			base.Location = new Point(base.Location.X + (e.X - _mouseDownX), base.Location.Y + (e.Y - _mouseDownY));
		}
		private void ZKMachineControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				// Removes the one handler left after MouseDown.
				this.MouseMove -= new MouseEventHandler(ZKMachineControl_MouseMove);
			}
		}

		#endregion

		#region IMachineExtControl 成员

		public System.Collections.ArrayList GetLogPhotoList()
		{
			return null;
		}

		public bool SavePhotoTo(string filename, string path)
		{
			return false;
		}

		#endregion
	}
}
