/*
 * Drives a face-recognition attendance terminal over IP through the native HwDevComm.dll and
 * implements IMachineControl as a small borderless, topmost form with a progress bar. Each device
 * operation first builds a DeviceInfo(...) descriptor from the IP address and communication
 * password. It then sends one text command, such as GetRecord(...) or SetEmployee(...), through
 * the string overload of HwDev_Execute. The text reply is parsed by cutting out key="value"
 * fragments and by searching for the word "success". Errors raised through FireBusinessError reach
 * a handler, attached in the constructor, that writes them to the log. The form can be dragged
 * with the left mouse button.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Runtime.InteropServices;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;

namespace att.business.function
{	
	public class HanvonAttControl : System.Windows.Forms.Form , IMachineControl , etier.business.common.BaseBI
	{
		/// <summary>
		/// Backing delegate for FireBusinessError; the add and remove accessors lock on this
		/// instance while changing it. ProcessException and both DeleteFingerStr overloads invoke
		/// it directly.
		/// </summary>
		private etier.business.BusinessErrorEventHandler co;//自定义错误处理
		public event etier.business.BusinessErrorEventHandler FireBusinessError 
		//定义FireError 事件中有添加和删除方法,以及定义了删除方法
		{
			add 
			{ 
				lock(this)
				{
					co += value;
				}
			}

			remove 
			{
				lock(this)
				{
					co -= value;
				}
			}
		}
		//定义委托实例

		private RecieveCheckEventHandler cn;//考勤上传处理
		/// <summary>
		/// Static and shared by all instances: every operation overwrites it with a new delegate.
		/// While the field holds the delegate, the garbage collector cannot reclaim it, even when
		/// native code is the only other holder.
		/// </summary>
		private static CallBack myCallBack;

		private System.Windows.Forms.Label txtAll;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label txtCurrent;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar progressBar1;

		/// <summary>
		/// Not read when the descriptor is built: GetDeviceInfo always sends comm_type "ip".
		/// </summary>
		private string _connecttype="RS232/RS485";//连接方式 1:RS232/RS485  2:RJ45
		private IntPtr _hport=new IntPtr(0);//连接端口
		/// <summary>
		/// Placed verbatim into the ip_address field of the device descriptor.
		/// </summary>
		private string _ipaddress="1";//ip地址
		private int _ipport=4001;//端口
		private bool _bconnected=false;//是否连接
		/// <summary>
		/// Zero means an empty password in the descriptor; any other value is sent as its decimal
		/// text.
		/// </summary>
		private int _commpassword=0;//通讯密码
		private int _machinenumber=1;//机器号
		private int _baudrate=9600;//写波特率

		public HanvonAttControl()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// Subscribing here means co already has a handler by the time ProcessException or
			// DeleteFingerStr invokes it.
			this.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);//定义自定义错误处理

		}
		//实现给定实例化对像event转换到自定义的Event中 即CheckEventHandler类型的就接受CheckEventHandler *********
		public event RecieveCheckEventHandler OnReceiveCheckRecord 
		//定义FireError 事件中有添加和删除方法,以及定义了删除方法
		{
			// Same locked add/remove pattern as FireBusinessError, storing subscribers in cn.
			add 
			{ 
				lock(this)
				{
					cn += value;
				}
			}

			remove 
			{
				lock(this)
				{
					cn -= value;
				}
			}
		}
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disconnect has an empty body, so the base Form disposal is the only cleanup that
			// does work.
			if (_bconnected==true) Disconnect();
			base.Dispose(disposing);
		}
		/// <summary>
		/// Raises the error event with the message and the operation description; the constructor's
		/// handler then logs the message.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			co(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		///异常处理
		/// </summary>
		protected void OnFireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			//写日志
			etier.business.Log.AddLog(e.ErrMsg);
			return ;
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
			// HanvonAttControl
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
			this.Name = "HanvonAttControl";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseMove);
			this.ResumeLayout(false);

		}
		#endregion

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
				return _commpassword;
			}
			set
			{
				_commpassword=value;
			}
		}

		/// <summary>
		/// Identifies this implementation by returning the SDKType constant defined for it.
		/// </summary>
		public string MachineControlType
		{
			get
			{
				return att.business.function.SDKType.HANVON;
			}
		}

		#region IMachineControl 成员
		/// <summary>
		/// Cursor position inside the form at the moment the left button went down, used as the
		/// drag anchor.
		/// </summary>
		int _mouseDownX,_mouseDownY;

		[DllImportAttribute("dll\\HDCP_Utils.dll", EntryPoint="HDCP_Base64Decode", CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		public static extern string HDCP_Base64Decode(string pInputInfo,ref System.UInt32 pSizeInput);

		/// <summary>
		/// Native call. It takes the descriptor and a send buffer, returns a status code, and
		/// writes a reply pointer and length; the callback, which may be null, receives total/done
		/// counts. The reply buffer is handed back through HwDev_Finish.
		/// </summary>
		[DllImportAttribute("dll\\HwDevComm.dll", EntryPoint="HwDev_Execute", CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		public static extern int HwDev_Execute(string pDevInfoBuf, int nDevInfoLen, IntPtr pSendBuf, int nSendLen,ref IntPtr pRecvBuf, ref uint pRecvLen,CallBack pFuncTotalDone);

		[DllImportAttribute("dll\\HwDevComm.dll", EntryPoint="HwDev_Server", CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		public static extern int HwDev_Server(int nSwith, string pServerInfo, int nServerInfoLen, FuncProcessData pFuncProcessData);

		[DllImport("dll\\HwDevComm.dll", EntryPoint="HwDev_Finish", CharSet=CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		public static extern int HwDev_Finish(ref IntPtr pRecvBuf);

		/// <summary>
		/// Called with flags 0, which is GMEM_FIXED in Win32. For fixed memory, GlobalLock returns
		/// the same address as the handle.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern IntPtr GlobalAlloc(int uFlags,int dwBytes);

		[DllImport("kernel32.dll")]
		public static extern IntPtr GlobalFree(IntPtr hMem);

		[DllImport("kernel32.dll")]
		public static extern IntPtr GlobalLock(IntPtr hMem);

		[DllImport("kernel32.dll")]
		public static extern bool GlobalUnlock(IntPtr hMem);

		//Process Outside Send/Receive Data
		public static int HwDev_Execute(string pDevInfoBuf, int nDevInfoLen, string pSendBuf, int nSendLen, ref string pRecvBuf, ref uint pRecvLen,CallBack pFuncTotalDone)
		{
			int nRet = 0;
			IntPtr pLockSend = IntPtr.Zero;
			byte[] byteMsgSend=null;
			IntPtr pRecv = IntPtr.Zero;
			try
			{
				byteMsgSend = System.Text.Encoding.Default.GetBytes(pSendBuf);
				int nLengthSend = byteMsgSend.Length;
				pLockSend = GlobalAlloc(0, nLengthSend);
				if(pLockSend == IntPtr.Zero)
				{
					return -1;
				}
				pLockSend = GlobalLock(pLockSend);
				if(pLockSend == IntPtr.Zero)
				{
					return -1;
				}
						
				Marshal.Copy(byteMsgSend, 0, pLockSend, nLengthSend);
				
				// pLockSend is an IntPtr, so this full-name call resolves to the extern overload
				// rather than back to this method.
				nRet = att.business.function.HanvonAttControl.HwDev_Execute(pDevInfoBuf, pDevInfoBuf.Length, pLockSend, nLengthSend, ref pRecv, ref pRecvLen, pFuncTotalDone);
				// A null reply pointer becomes "" rather than null, so callers can run IndexOf on
				// the result. If an exception occurs before this line, pRecvBuf keeps the caller's
				// initial value.
				pRecvBuf = pRecv == IntPtr.Zero ? "" : Marshal.PtrToStringAnsi(pRecv);
				att.business.function.HanvonAttControl.HwDev_Finish(ref pRecv);
			}
			catch(System.Exception)
			{
				nRet = -1;
			}
			finally
			{				
				//解除存储器对象的锁定　
				GlobalUnlock(pLockSend);
				//释放发送内存
				GlobalFree(pLockSend);	
				byteMsgSend=null;
			}
			return nRet;
		}
		/// <summary>
		/// Builds the descriptor sent with every command. With _commpassword 1234 the string ends
		/// in password = "1234")"&gt;; with 0 it ends in password = "")"&gt;. The device id is
		/// always "1" and dev_type is always HW_HDCP.
		/// </summary>
		private string GetDeviceInfo()
		{
			string pDevInfoBuf;
			string pDevType="1".ToString();
			string pComType="ip";
			string pIPAddress=this._ipaddress;
			string pPassword="";
			if(this._commpassword!=0) pPassword=this._commpassword.ToString();
			pDevInfoBuf = "DeviceInfo( " + "dev_id = " + "\"" + pDevType + "\"" + " dev_type = " + "\"" + "HW_HDCP" + "\"" + " comm_type = " + "\"" + pComType + "\"" + " ip_address = " +"\""+ pIPAddress + "\""+" password = "+"\""+pPassword+"\""+")";
			return pDevInfoBuf;
		}
		/// <summary>
		/// Reports success when a device-info query yields a time value. No state is stored, and
		/// later operations each send their own descriptor.
		/// </summary>
		public bool Connect()
		{
			string pDevInfoBuf=GetMachineTime();
			return pDevInfoBuf==null?false:true;
		}

		public void Disconnect()
		{
		}

		public string GetSerialNumber()
		{
			return null;
		}

		/// <summary>
		/// Sends GetDeviceInfo() and returns the raw text between time=" and the next quote, in
		/// whatever format the device writes it. Returns null for a non-zero native status or an
		/// empty reply.
		/// </summary>
		public string GetMachineTime()
		{
			string pDevInfoBuf;
			string stateInfoBuf="";
			IntPtr pRecv = IntPtr.Zero;
			uint pRecvLen=0;
			pDevInfoBuf=GetDeviceInfo();
			string sendstr;
			sendstr="GetDeviceInfo()";
			myCallBack =new CallBack(BeCalled);
			int res=HwDev_Execute(pDevInfoBuf, pDevInfoBuf.Length, sendstr, sendstr.Length, ref stateInfoBuf, ref pRecvLen, myCallBack);
			if(res==0)
			{
				if(stateInfoBuf !=null && stateInfoBuf.Length>0)
				{
					return etier.util.StringConvert.GetStringBetween(stateInfoBuf,"time=\"","\"");
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}
		/// <summary>
		/// Progress callback that ignores the counts and always returns 0.
		/// </summary>
		public static int BeCalled(uint nTotal, uint nDone)
		{
			return 0;
		}

		public bool SetMachineTime(DateTime dt)
		{
			string pDevInfoBuf;
			string stateInfoBuf="";
			IntPtr pRecv = IntPtr.Zero;
			uint pRecvLen=0;
			pDevInfoBuf=GetDeviceInfo();
			string sendstr;
			// The time sent is the dt argument, with the weekday field taken from dt.
			sendstr="SetDeviceInfo(time=\"" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "\" week=\"" + ((int)dt.DayOfWeek).ToString() + "\")";			
			myCallBack =new CallBack(BeCalled);
			// The native status code is ignored here; only the reply text decides the result.
			HwDev_Execute(pDevInfoBuf, pDevInfoBuf.Length, sendstr, sendstr.Length, ref stateInfoBuf, ref pRecvLen, myCallBack);
			// Counts as success only when "success" appears after the first character of the
			// reply.
			if(stateInfoBuf.IndexOf("success")>0) return true;
			else
				return false;			
		}

		public bool SetMachineIP(string ipaddress)
		{
			return false;
		}
		public string GetMachineSpec()
		{
			return null;
		}

	

		/// <summary>
		/// Requests records over a fixed, very wide date range regardless of `all`. The reply is
		/// split at each "time=" marker: the segment before the first marker is skipped, and each
		/// later segment becomes one row.
		/// </summary>
		public DataView DownloadAttRecords(string machineid,bool all)
		{
			string pDevInfoBuf;
			string stateInfoBuf="";
			IntPtr pRecv = IntPtr.Zero;
			uint pRecvLen=0;
			pDevInfoBuf=GetDeviceInfo();
			string sendstr;
			// No space separates the closing quote of start_time from end_time; the command text
			// goes to the device exactly as written here.
			sendstr="GetRecord(start_time=\"1900-01-01 00:00:00\"end_time=\"2099-12-31 24:00:00\")";								
			myCallBack =new CallBack(BeCalled);
			int res=HwDev_Execute(pDevInfoBuf, pDevInfoBuf.Length, sendstr, sendstr.Length, ref stateInfoBuf, ref pRecvLen, null);
			if(res==0 && stateInfoBuf !=null && stateInfoBuf.Length>0)
			{
				string[] fields=stateInfoBuf.Replace("time=","~").Split('~');

				if(fields.Length>1)
				{
					if(!Directory.Exists(Directory.GetCurrentDirectory()+"/attdata"))
						Directory.CreateDirectory(Directory.GetCurrentDirectory()+"/attdata");
					// The file name has one-second resolution, so two downloads in the same second
					// write to the same path and the later write replaces the earlier one.
					string temppath=Directory.GetCurrentDirectory()+"/attdata/"+System.DateTime.Now.ToString("yyyyMMddHHmmss")+".xml";
					att.business.dataset.DSAttRecord dsattrecord=new att.business.dataset.DSAttRecord();
					DataView dv=dsattrecord.t_attrecord.DefaultView;
					for(int i=1;i<fields.Length;i++)
					{
						DataRowView drv=dv.AddNew();
						drv["cardno"]=etier.util.StringConvert.GetStringBetween(fields[i],"id=\"","\"");
						drv["checktype"]="脸部识别";
						// Each segment begins with the quote that opens the time value. For a
						// segment like "yyyy-MM-dd HH:mm:ss" id="…", characters 1–10 give the date
						// and 12–16 give HH:mm. Substring throws for a segment shorter than 17
						// characters.
						drv["checkdate"]=fields[i].Substring(1,10);
						drv["checktime"]=fields[i].Substring(12,5);
						drv["attmachineid"]=machineid;
						drv.EndEdit();
					}
					// Saves the whole parsed dataset as an XML snapshot before returning the view.
					dsattrecord.WriteXml(temppath);
					return dv;					
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Sends DeleteAllRecord(); the result depends only on finding "success" in the reply.
		/// </summary>
		public bool DeleteAttRecords()
		{
			string pDevInfoBuf;
			string stateInfoBuf="";
			IntPtr pRecv = IntPtr.Zero;
			uint pRecvLen=0;
			pDevInfoBuf=GetDeviceInfo();
			string sendstr="DeleteAllRecord()";								
			myCallBack =new CallBack(BeCalled);
			HwDev_Execute(pDevInfoBuf, pDevInfoBuf.Length, sendstr, sendstr.Length, ref stateInfoBuf, ref pRecvLen, null);
			if(stateInfoBuf.IndexOf("success")>0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Works in two stages. GetEmployeeID() lists the ids, and then one GetEmployee(...)
		/// request per id fetches the name. stateInfoBuf is overwritten by each reply, so the split
		/// of the id list must finish before the loop starts.
		/// </summary>
		public DataView DownloadUserInfo()
		{
			//下载用户信息
			string pDevInfoBuf;
			string stateInfoBuf="";
			IntPtr pRecv = IntPtr.Zero;
			uint pRecvLen=0;
			pDevInfoBuf=GetDeviceInfo();
			string sendstr;
			sendstr="GetEmployeeID()";										
			myCallBack =new CallBack(BeCalled);
			HwDev_Execute(pDevInfoBuf, pDevInfoBuf.Length, sendstr, sendstr.Length, ref stateInfoBuf, ref pRecvLen, null);
			if(stateInfoBuf.IndexOf("success")>0)
			{
				string[] fields=stateInfoBuf.Replace("id=","~").Split('~');
				this.progressBar1.Value=0;
				// One step per listed id; the bar advances even when that id's lookup fails, so it
				// always reaches the maximum.
				this.progressBar1.Maximum=fields.Length-1;
				DataView dv=new att.business.dataset.DSAttUserInfo().t_attuserinfo.DefaultView;
				for(int i=1;i<fields.Length;i++)
				{
					string sid=etier.util.StringConvert.GetStringBetween(fields[i],"\"","\"");
					sendstr="GetEmployee(id=\""+sid+"\")";
					pRecv = IntPtr.Zero;
					pRecvLen=0;
					HwDev_Execute(pDevInfoBuf, pDevInfoBuf.Length, sendstr, sendstr.Length, ref stateInfoBuf, ref pRecvLen, null);
					if(stateInfoBuf.IndexOf("success")>0)
					{						
						DataRowView drv=dv.AddNew();												
						drv["enrollno"]=sid;
						drv["employeename"]=etier.util.StringConvert.GetStringBetween(stateInfoBuf,"name=\"","\"");						
						drv.EndEdit();
					}
					this.progressBar1.Value=this.progressBar1.Value+1;
				}
				// Captions label the dataset columns for display, including columns this method
				// leaves unfilled.
				dv.Table.Columns["attuserinfoid"].Caption="考勤用户编号";
				dv.Table.Columns["employeeid"].Caption="员工编号";
				dv.Table.Columns["enrollno"].Caption="考勤登记号码";
				dv.Table.Columns["cardno"].Caption="卡号";
				dv.Table.Columns["amount"].Caption="余额";
				dv.Table.Columns["password"].Caption="密码";
				dv.Table.Columns["privilege"].Caption="权限";
				dv.Table.Columns["description"].Caption="备注";
				dv.Table.Columns["employeename"].Caption="员工姓名";
				return dv;
			}
			else
				return null;
		}

		public bool UploadUserInfo(DataView dv)
		{
			return false;
		}

		/// <summary>
		/// Sends one SetEmployee command per row, with fixed authority 0X0 and face check and
		/// open-door types. Rows whose reply lacks "success" are only logged, and the loop goes on;
		/// the method still returns true. An exception stops the loop and is reported through
		/// ProcessException.
		/// </summary>
		public bool UploadUserInfo(DataView dv,DataView dvfinger)
		{
			//上传用户信息
			if(dv!=null && dv.Count>0)
			{
				try
				{
					bool hasfinger=(dvfinger!=null && dvfinger.Count>0)?true:false;
					string returnstr="";
					IntPtr pRecv = IntPtr.Zero;
					uint pRecvLen=0;
					string pDevInfoBuf;
					pDevInfoBuf=GetDeviceInfo();
					for(int j=0;j<dv.Count;j++)
					{
						string setstr="SetEmployee(id=\""+dv[j]["enrollno"] + "\" name=\"" +dv[j]["employeename"] + "\" calid=\"\" card_num=\"\" authority=\"0X0\" check_type=\"face\" opendoor_type=\"face\"";

						if(hasfinger)
						{
							// Quotes in the id are doubled to escape them in the filter
							// expression. The filter stays applied to the caller's dvfinger after
							// the method returns.
							dvfinger.RowFilter="enrollno='"+dv[j]["enrollno"].ToString().Replace("'","''")+"'";
							if(dvfinger.Count>0)
							{
								// Face data is appended unquoted; DownloadFingerStr reads it back
								// as the text up to the next ')'.
								setstr=setstr+" face_data="+dvfinger[0]["textprint"];
							}
						}
						setstr=setstr+")";
						HwDev_Execute(pDevInfoBuf, pDevInfoBuf.Length, setstr, setstr.Length, ref returnstr, ref pRecvLen, null);
						if(returnstr.IndexOf("success")<0)
						{
							etier.business.Log.AddLog(dv[j]["enrollno"]+"数据登记失败!");
						}
					}
					return true;
				}
				catch(Exception err)
				{
					ProcessException("上传指纹失败",err.Message);
					return false;
				}
			}
			else
			{			 
				return false;
			}
		}

		/// <summary>
		/// Sends DeleteEmployee for one id; the same "success" text check decides the result.
		/// </summary>
		public bool DeleteUserInfo(string enrollno)
		{
			//删除用户信息
			string pDevInfoBuf;
			string stateInfoBuf="";
			IntPtr pRecv = IntPtr.Zero;
			uint pRecvLen=0;
			pDevInfoBuf=GetDeviceInfo();

			string sendstr="DeleteEmployee(id=\""+enrollno+"\")";										
			pRecv = IntPtr.Zero;
			pRecvLen=0;
			HwDev_Execute(pDevInfoBuf, pDevInfoBuf.Length, sendstr, sendstr.Length, ref stateInfoBuf, ref pRecvLen, null);
			if(stateInfoBuf.IndexOf("success")>0) return true;
			else return false;
		

		}
		/// <summary>
		/// Fetches one employee and keeps the text between face_data= and the next ')' as the
		/// template. This is the span that UploadFingerStr writes before its closing ')'. The
		/// finger index is fixed at 1, and any exception yields null.
		/// </summary>
		public DataView DownloadFingerStr(string enrollno,string employeeid)
		{
			try
			{
				//下载指纹
				string pDevInfoBuf;
				string stateInfoBuf="";
				IntPtr pRecv = IntPtr.Zero;
				uint pRecvLen=0;
				pDevInfoBuf=GetDeviceInfo();
				string sendstr;
				sendstr="GetEmployeeID()";										
				myCallBack =new CallBack(BeCalled);
				sendstr="GetEmployee(id=\""+enrollno+"\")";
				pRecv = IntPtr.Zero;
				pRecvLen=0;
				
				HwDev_Execute(pDevInfoBuf, pDevInfoBuf.Length, sendstr, sendstr.Length, ref stateInfoBuf, ref pRecvLen, null);
				if(stateInfoBuf.IndexOf("success")>0)
				{										
					DataView dv=new att.business.dataset.DSAttFingerPrint().t_attfingerprint.DefaultView;
					DataRowView drv=dv.AddNew();
					drv["fingerindex"]=1;
					drv["textprint"]=etier.util.StringConvert.GetStringBetween(stateInfoBuf,"face_data=",")");
					drv["employeeid"]=employeeid;
					drv["downloadtime"]=System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
					drv.EndEdit();
					return dv;
				}
				else
				{
					return null;
				}
			}
			catch
			{
				return null;
			}
		}		


		/// <summary>
		/// Like UploadUserInfo, but each row supplies its own face data. The view therefore needs
		/// enrollno, employeename and textprint columns.
		/// </summary>
		public bool UploadFingerStr(DataView dv)
		{
			//上传指纹
			if(dv!=null && dv.Count>0)
			{
				try
				{
					string returnstr="";
					IntPtr pRecv = IntPtr.Zero;
					uint pRecvLen=0;
					string pDevInfoBuf;
					pDevInfoBuf=GetDeviceInfo();
					
					for(int j=0;j<dv.Count;j++)
					{
						string sendstr;						
						sendstr="SetEmployee(id=\"" + dv[j]["enrollno"] +
							"\" name=\"" +dv[j]["employeename"] + "\" calid=\"\" card_num=\"\" authority=\"0X0\" check_type=\"face\" opendoor_type=\"face\" face_data="
							+dv[j]["textprint"]+")";
						HwDev_Execute(pDevInfoBuf, pDevInfoBuf.Length, sendstr, sendstr.Length, ref returnstr, ref pRecvLen, null);
						if(returnstr.IndexOf("success")<0)
						{
							etier.business.Log.AddLog(dv[j]["enrollno"]+"数据登记失败!");
						}
					}
					return true;
				}
				catch(Exception err)
				{
					ProcessException("上传指纹失败",err.Message);
					return false;
				}
			}
			else
			{			 
				return false;
			}
		}
		/// <summary>
		/// Raises the error event with a "not supported" message, which the constructor's handler
		/// logs, and returns false; the overload below does the same.
		/// </summary>
		public bool DeleteFingerStr(string enrollno,int fingerindex)
		{
			co(this,new etier.business.BusinessErrorEventArgs("不支持指纹功能！","上传指纹"));
			return false;
		}
		public bool DeleteFingerStr(string enrollno)
		{
			co(this,new etier.business.BusinessErrorEventArgs("不支持指纹功能！","上传指纹"));
			return false;
		}
		/// <summary>
		/// Sends the same query as GetMachineTime but returns the whole reply text.
		/// </summary>
		public string GetDeviceStatus()
		{
			string pDevInfoBuf;
			string stateInfoBuf="";
			IntPtr pRecv = IntPtr.Zero;
			uint pRecvLen=0;
			string sendstr;
			pDevInfoBuf=GetDeviceInfo();
			sendstr="GetDeviceInfo()";
			myCallBack =new CallBack(BeCalled);
			int res=HwDev_Execute(pDevInfoBuf, pDevInfoBuf.Length, sendstr, sendstr.Length, ref stateInfoBuf, ref pRecvLen, myCallBack);
			if(res==0)
			{
				if(stateInfoBuf !=null && stateInfoBuf.Length>0)
				{
					return stateInfoBuf;
				}
				else
				{
					return null;
				}
			}
			else
			{
				return null;
			}	
		}

		public string GetMachineNo()
		{
			return null;
		}
		public bool SetMachineNo(string machineno)
		{
			return false;
		}
		public int GetInterval()
		{
			return 0;
		}
		public bool SetInterval(int interval)
		{
			return false;
		}
		/// <summary>
		/// InitDevice() is sent to the device; ClearAdmin below sends InitDeviceAdmin() the same
		/// way.
		/// </summary>
		public bool ClearAll()
		{
			string pDevInfoBuf;
			string stateInfoBuf="";
			IntPtr pRecv = IntPtr.Zero;
			uint pRecvLen=0;
			pDevInfoBuf=GetDeviceInfo();
			string sendstr="InitDevice()";								
			myCallBack =new CallBack(BeCalled);
			HwDev_Execute(pDevInfoBuf, pDevInfoBuf.Length, sendstr, sendstr.Length, ref stateInfoBuf, ref pRecvLen, null);
			if(stateInfoBuf.IndexOf("success")>0)
				return true;
			else
				return false;
		}

	
		public bool ClearAdmin()
		{
			string pDevInfoBuf;
			string stateInfoBuf="";
			IntPtr pRecv = IntPtr.Zero;
			uint pRecvLen=0;
			pDevInfoBuf=GetDeviceInfo();
			string sendstr="InitDeviceAdmin()";								
			myCallBack =new CallBack(BeCalled);
			HwDev_Execute(pDevInfoBuf, pDevInfoBuf.Length, sendstr, sendstr.Length, ref stateInfoBuf, ref pRecvLen, null);
			if(stateInfoBuf.IndexOf("success")>0)
				return true;
			else
				return false;
		}

		/// <summary>
		/// This method and the ones that follow return fixed values without contacting the device.
		/// </summary>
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

		/// <summary>
		/// Returns true without sending anything.
		/// </summary>
		public bool SendCommand(string command)
		{
			return true;
		}
		#endregion

		#region 窗体拖动

		/// <summary>
		/// Records the anchor and leaves exactly one MouseMove handler attached while the left
		/// button is held.
		/// </summary>
		private void ZKMachineControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==System.Windows.Forms.MouseButtons.Left)
			{
				// Any existing MouseMove handler is removed first, so only one is attached while
				// dragging; MouseUp removes it again.
				this.MouseMove-=new MouseEventHandler(this.ZKMachineControl_MouseMove);
				this.MouseMove+=new MouseEventHandler(this.ZKMachineControl_MouseMove);
				_mouseDownX=e.X;
				_mouseDownY=e.Y;
			}
			return ;
		}

		private void ZKMachineControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button!=System.Windows.Forms.MouseButtons.Left) return;
			// Moves the form by the cursor's offset from the anchor. A press at (10,5) followed by
			// a move to (14,9) shifts the form by (4,4). Because the form follows the cursor, the
			// offsets do not add up across moves.
			this.Location = new System.Drawing.Point(this.Location.X + (e.X - _mouseDownX), this.Location.Y + (e.Y - _mouseDownY));
		}

		private void ZKMachineControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==System.Windows.Forms.MouseButtons.Left)
			{
				// Detaching here stops the form from following the cursor after the button is
				// released.
				this.MouseMove-=new MouseEventHandler(this.ZKMachineControl_MouseMove);
			}
			return ;
		}

		#endregion


		#region IMachineControl 成员

		/// <summary>
		/// Photo log operations return null and false without contacting the device.
		/// </summary>
		public System.Collections.ArrayList GetLogPhotoList()
		{
			return null;
		}

		public bool SavePhotoTo(string filename,string path)
		{
			return false;
		}



		#endregion

	}
}
