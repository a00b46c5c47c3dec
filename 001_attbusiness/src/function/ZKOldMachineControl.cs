/*
 * Drives an attendance terminal through the hosted zkemkeeper ActiveX control, and also serves as
 * a small borderless, draggable progress window for long transfers. Connection settings are plain
 * properties that Connect reads. Most device methods first connect on demand through the shared
 * _bconnected flag, and return null, false or -1 when that fails. The user and log downloads have
 * the device load its data, then loop over it, turning each item into a row of a typed DataSet
 * view and moving the progress bar while the form is visible. Errors from Connect and from a few
 * input checks go through ProcessException, which raises FireBusinessError; the constructor
 * subscribes OnFireBusinessError to that event so each reported error is logged.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using att.business.dataset;
using etier.business;
using etier.business.common;


namespace att.business.function
{
	/// <summary>
	/// 旧版中控考勤机接口类。
	/// </summary>	
	public class ZKOldMachineControl : System.Windows.Forms.Form, IMachineControl, BaseBI
	{  	
		#region 基本属性
		/// <summary>
		/// Any value other than exactly "TCP/IP" selects the serial path in Connect, because the
		/// comparison is an exact, case-sensitive string match.
		/// </summary>
		private string _connecttype="TCP/IP";//连接类型
		/// <summary>
		/// In serial mode this holds the port number as text, and Connect parses it with int.Parse.
		/// So "3" opens port 3, and a non-numeric value throws FormatException.
		/// </summary>
		private string _ipaddress=null;//IP地址或串口号
		private int _ipport=4370;//IP端口号
		private bool _bconnected=false;//是否连接指示
		/// <summary>
		/// Sent to the control before either kind of connection is opened.
		/// </summary>
		private int _commpassword=0;
		/// <summary>
		/// Passed as the first argument of nearly every SDK call, and as the device address for
		/// serial connections.
		/// </summary>
		private int _machinenumber=1;
		/// <summary>
		/// Used only by the serial path of Connect.
		/// </summary>
		private int _baudrate=115200;
	    #endregion

		#region BaseBI 属性成员

		/// <summary>
		/// 出错事件
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		public event RecieveCheckEventHandler OnReceiveCheckRecord;
		#endregion
	
        #region 成员变量
        private Label txtAll;
        private Label label3;
        private Label txtCurrent;
        private Label label1;
        private ProgressBar progressBar1;
        /// <summary>
        /// Hidden ActiveX control that carries every device call. It is created in
        /// InitializeComponent, so the form must be constructed before any method here is used.
        /// </summary>
        public Axzkemkeeper.AxCZKEM _axCZKEM;
        /// <summary>
        /// Cursor position inside the form at the last left-button press; MouseMove moves the form
        /// by the offset from this point.
        /// </summary>
        private int _mouseDownX;
        private int _mouseDownY;

        #endregion
					
		#region 类构造方法
		/// <summary>
		/// 构造方法
		/// </summary>
		public ZKOldMachineControl()
		{
			InitializeComponent();
			// Subscribing here keeps the event non-null, so ProcessException can raise it without
			// a null check, and every reported error reaches the log.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		protected override void Dispose(bool disposing)
		{
			// Disconnects only when a connection is open, and does so before base.Dispose releases
			// the ActiveX control.
			if(_bconnected) 
			{
				_axCZKEM.Disconnect();
			}
			base.Dispose (disposing);
		}

		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The event arguments take the message first and the operation text second, the
			// reverse of this method's parameter order.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Only the message is logged; the operation text is dropped.
			Log.AddLog(e.ErrMsg);
		}

		private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ZKOldMachineControl));
            this._axCZKEM = new Axzkemkeeper.AxCZKEM();
            this.txtAll = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCurrent = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this._axCZKEM)).BeginInit();
            this.SuspendLayout();
            // 
            // _axCZKEM
            // 
            this._axCZKEM.Enabled = true;
            this._axCZKEM.Location = new System.Drawing.Point(40, 152);
            this._axCZKEM.Name = "_axCZKEM";
            this._axCZKEM.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("_axCZKEM.OcxState")));
            this._axCZKEM.Size = new System.Drawing.Size(192, 192);
            this._axCZKEM.TabIndex = 0;
            this._axCZKEM.Visible = false;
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
            // ZKOldMachineControl
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(344, 48);
            this.Controls.Add(this.txtAll);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCurrent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this._axCZKEM);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZKOldMachineControl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this._axCZKEM)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion

		#region 基本业务属性
		/// <summary>
		/// 设备号 1-255
		/// </summary>
		public int MachineNumber
		{
			get{return _machinenumber;}
			set{_machinenumber=value;}
		}

		/// <summary>
		/// 是否连接
		/// </summary>
		public bool IsConnected
		{
			get{return _bconnected;} 
		}

		/// <summary>
		/// 连接类型 "TCP/IP"或"RS232"
		/// </summary>
		public string ConnectType
		{
			get{return _connecttype;}
			set{_connecttype=value;}
		}

		/// <summary>
		/// IP地址或串口号
		/// </summary>
		public string IPAddress
		{
			get{return _ipaddress;}
			set{_ipaddress = value;}	
		}

		/// <summary>
		/// 波特率
		/// </summary>
		public int Baudrate
		{
			get{return _baudrate;} 
			set{_baudrate=value;}
		}

		/// <summary>
		/// 通讯密码
		/// </summary>
		public int CommPassword
		{
			get{return _commpassword;} 
			set{_commpassword=value;}
		}

		/// <summary>
		/// Ip端口号
		/// </summary>
		public int IPPort
		{
			get{return _ipport;}
			set{_ipport=value;}
		}

        /// <summary>
        /// 命令类型
        /// </summary>
        public string MachineControlType
        {
            get
            {
                return SDKType.ZKOLD;
            }
        }
		#endregion

		#region 方法

		/// <summary>
		/// 连接设备
		/// </summary>
		/// <returns>成功/失败</returns>
		public bool Connect()
		{	
			//1.连接设备并取得通信句柄 
			_axCZKEM.SetCommPassword(_commpassword);
			if(_connecttype=="TCP/IP") 
			{
				_bconnected=_axCZKEM.Connect_Net(_ipaddress,_ipport);
			}
			else
			{	
				// Checked only in serial mode; in TCP/IP mode an empty address goes straight to
				// Connect_Net.
				if(_ipaddress==null || _ipaddress.Length==0)  //在串口方式下串口号不能为空
				{	
					ProcessException("连接失败","没有指定串口号！");
					return false;
				}		
				_bconnected=_axCZKEM.Connect_Com(int.Parse(_ipaddress),_machinenumber, _baudrate);	
			}

			//2.检查连接是否成功
			if(!_bconnected)
			{	
				//2.1错误处理
				int idwErrorCode=0;			

				// The control's last error code is mapped to a message; codes not listed, such as
				// -3 or -4, keep the generic unknown-error text.
				_axCZKEM.GetLastError(ref idwErrorCode);
				string strErr="未知错误！";
				switch (idwErrorCode)
				{
					case -1:
						strErr="加载通讯支持库失败。 ";
						break; 
					case -2:
						strErr="bind 端口失败。 ";
						break; 
					case -5:
						strErr="创建读线程失败。 ";
						break; 
					case -6: 
						strErr="连接未通过认证，有可能有密码。";
						break; 
					case -7: 
						strErr="命令未得到响应。 IP地址错误，或者考勤机没有注册！";
						break; 
					default:
						break; 
				} 
				// The failure is reported through FireBusinessError, and so logged, and is also
				// returned as false.
				ProcessException("连接失败",strErr);			
			}
			return _bconnected;
		
		}

		/// <summary>
		/// 断开连接
		/// </summary>
		public void Disconnect()
		{
			_axCZKEM.Disconnect();
			// Clearing the flag makes the next device method reconnect on demand.
			_bconnected=false;
		}

		/// <summary>
		/// 取得设备序列号
		/// </summary>
		/// <returns>序列号</returns>
		public string GetSerialNumber()
		{
			// Pattern shared by the device methods: connect lazily, store the result, and return
			// null or false when still not connected. A failed Connect has already reported its
			// own error.
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return null;
	
			string serialnumber=string.Empty;
			// Returns null both when the read is refused and when there is no connection, so
			// callers cannot tell the two apart.
			if(_axCZKEM.GetSerialNumber(_machinenumber,out serialnumber))
			{
				return serialnumber;
			} 
			else
			{
				return null;
			}		
		}

		/// <summary>
		/// 取得设备时间
		/// </summary>
		/// <returns>考勤机时间</returns>
		public string GetMachineTime()
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return null;

			int year=0,month=0,day=0,hour=0,minute=0,second=0;
			if(!_axCZKEM.GetDeviceTime(_machinenumber,ref year,ref month,ref day,ref hour,ref minute,ref second)) return null;
			// A failed read returns null above, since an all-zero reply would make this DateTime
			// constructor throw.
			DateTime dttime=new DateTime(year,month,day,hour,minute,second);
			return dttime.ToString("yyyy-MM-dd HH:mm:ss");
		}

		/// <summary>
		/// 设置设备时间
		/// </summary>
		/// <param name="dt">要设置的时间</param>
		/// <returns>成功/失败</returns>
		public bool SetMachineTime(DateTime dt)
		{	
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			return _axCZKEM.SetDeviceTime2(1,dt.Year,dt.Month,dt.Day,dt.Hour,dt.Minute,dt.Second);
		}

		/// <summary>
		/// 设置IP
		/// </summary>
		/// <param name="ipaddress">IP地址</param>
		/// <returns>成功/失败</returns>
		public bool SetMachineIP(string ipaddress)
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			// The stored address is replaced only on success, so a later reconnect in TCP/IP mode
			// targets the new address.
			if(_axCZKEM.SetDeviceIP(_machinenumber,ipaddress))
			{
				_ipaddress=ipaddress;
				return true;
			} 
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 取得设备型号
		/// </summary>
		/// <returns>设备型号</returns>
		public string GetMachineSpec()
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return null;

			string sptype;
			if(!_axCZKEM.GetProductCode(_machinenumber,out sptype))
			{
				return null;
			}
			return sptype;
		}

		/// <summary>
		/// 下载考勤机记录
		/// </summary>
		/// <param name="machineid">考勤机编号</param>
		/// <param name="all">是否下载全部记录</param>
		/// <returns>返回考勤记录视图</returns>
		public DataView DownloadAttRecords(String machineid,bool all)
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return null;

			// ReadGeneralLogData must succeed before the GetGeneralLogDataStr loop below is used.
			// If it fails, null is returned and no error event is raised.
			if(_axCZKEM.ReadGeneralLogData(_machinenumber))
			{
				int icount=0;
				// Status 6 is the value that GetDeviceStatus() labels as the attendance record
				// count. It only sets the progress bar's range, not how many records are read.
				_axCZKEM.GetDeviceStatus(_machinenumber,6,ref icount);
				progressBar1.Value=0;
				progressBar1.Maximum=icount;
				txtAll.Text=icount.ToString();			

				string sdwTime=string.Empty;
				int idwEnrollNumber=0;
				int idwVerifyMode = 0;
				int idwInOutMode = 0;
				DSAttRecord DS=new DSAttRecord();
				DataView DV=DS.t_attrecord.DefaultView;
				try
				{
					// Fetched once, outside the loop, because the serial goes into the description
					// column of every row. The connection is already open here, so this call does
					// not reconnect.
					string  machineSerial= GetSerialNumber();
			
					// Each call returns the next log entry through the ref arguments, and returns
					// false when none are left.
					while(_axCZKEM.GetGeneralLogDataStr(_machinenumber, ref idwEnrollNumber, ref idwVerifyMode, ref idwInOutMode, ref sdwTime))
					{	
						DataRowView newRow=DV.AddNew();
						newRow["cardno"]=idwEnrollNumber;
				
						// Verify mode 1 becomes fingerprint and 2 becomes card; every other value,
						// 0 included, is labelled as password.
						if(idwVerifyMode==1)
						{
							newRow["checktype"]="指纹签卡";
						}
						else if(idwVerifyMode==2)
						{
							newRow["checktype"]="磁卡签卡";
						}
						else
						{
							newRow["checktype"]="密码签卡";
						}
						//计算时间
						DateTime checkdatetime=DateTime.Parse(sdwTime);
						// sdwTime is parsed with DateTime.Parse under the current culture, and an
						// unparseable string throws into the catch below. The date and time then
						// go into separate columns with the seconds dropped, so 08:59:47 is stored
						// as 08:59.
						newRow["checkdate"]=checkdatetime.ToString("yyyy-MM-dd");
						newRow["checktime"]=checkdatetime.ToString("HH:mm");
						
						//补全信息
						newRow["description"]=machineSerial;
						newRow["attmachineid"]=machineid;
						newRow.EndEdit();

						// The bar advances only while the form is shown, and it stops at Maximum
						// when more entries arrive than the device count predicted. DoEvents
						// processes pending window messages so the bar repaints during the loop.
						if(Visible)
						{
							if(progressBar1.Value < progressBar1.Maximum)
							{
								progressBar1.Value += 1;
								this.txtCurrent.Text=progressBar1.Value.ToString();
								Application.DoEvents();
							}
						}
					}
					
				}
				catch(Exception ex)
				{
					// Any failure while reading or converting abandons the whole download: the
					// error is reported, nothing is backed up, and null is returned.
					ProcessException("下载考勤记录失败",ex.Message);
					return null;
				}

				//备份记录
				if(!Directory.Exists(Directory.GetCurrentDirectory()+"/attdata"))
				{
					Directory.CreateDirectory(Directory.GetCurrentDirectory()+"/attdata");
				}
				// A successful download is also saved as XML under attdata in the working
				// directory, named by the current local time to the second. A download that
				// finishes in the same second as the previous one therefore reuses that file name.
				DS.WriteXml(Directory.GetCurrentDirectory()+"/attdata/"+DateTime.Now.ToString("yyyyMMddHHmmss")+".xml");
				return DV;
			} 
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 删除考勤机记录
		/// </summary>
		/// <returns>成功/失败</returns>
		public bool DeleteAttRecords()
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			return _axCZKEM.ClearGLog(_machinenumber);
		}
		
		/// <summary>
		/// 下载考勤机员工信息
		/// </summary>
		/// <returns>返回员工信息视图</returns>
		public DataView DownloadUserInfo()
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return null;

			// ReadAllUserID prepares the user list, which GetAllUserInfo then walks one user per
			// call until it returns false.
			if(_axCZKEM.ReadAllUserID(_machinenumber))
			{
				int icount=0;
				// Status 2 is the registered-user count, as labelled in GetDeviceStatus(), and
				// serves only as the progress maximum.
				_axCZKEM.GetDeviceStatus(_machinenumber,2,ref icount);
				progressBar1.Value=0;
				progressBar1.Maximum=icount;
				txtAll.Text=icount.ToString();

				int iPrivilege=0;
				int iEnrollNumber=0;
				string strEnrollName=string.Empty;
				string strPassword=string.Empty;
				bool bEnabled=false;

				DSAttUserInfo DS=new DSAttUserInfo();
				DataView DV=DS.t_attuserinfo.DefaultView;

				while(_axCZKEM.GetAllUserInfo(_machinenumber,ref iEnrollNumber,
					ref strEnrollName,ref strPassword,ref iPrivilege,ref bEnabled))
				{
                    DataRowView newRow = DV.AddNew();
					newRow["enrollno"]=iEnrollNumber;
					
					// Read inside the loop, right after each GetAllUserInfo call, so it is taken
					// once per returned user.
					long cardno = _axCZKEM.get_CardNumber(0);
					// A negative value is treated as an unsigned 32-bit number: -1 becomes
					// 4294967295 and -2147483648 becomes 2147483648.
					if(cardno<0)
					{
						cardno += 0x100000000;
					}
						
					// Zero is taken to mean no card, so the cardno column is left unset for that
					// user.
					if(cardno>0)
					{
						newRow["cardno"]=cardno.ToString();
					}
					// Finds the first NUL character and cuts the name there, so "Li\0\0" becomes
					// "Li"; a name without a NUL is kept whole.
					int comma=strEnrollName.IndexOf("\0");
					if(comma>=0)
					{
						newRow["employeename"]=strEnrollName.Substring(0,comma);
					}
					else
					{
						newRow["employeename"]=strEnrollName;
					}
					
					newRow["password"]=strPassword;
					// Privilege 0, 3 and 1 map to ordinary user, administrator and enroller; any
					// other value leaves the column unset.
					if(iPrivilege==0)
					{
						newRow["privilege"]="一般用户";
					}
					else if(iPrivilege==3)
					{
						newRow["privilege"]="管理员";
					}
					else if(iPrivilege==1)
					{
						newRow["privilege"]="登记员";
					}
					newRow.EndEdit();

					if(Visible)
					{
						if(progressBar1.Value < progressBar1.Maximum)
						{
							progressBar1.Value += 1;
							this.txtCurrent.Text=progressBar1.Value.ToString();
							Application.DoEvents();
						}
					}
				}
				// Captions are set after the rows are filled so that grids bound to the view show
				// these headings. Each column named here must exist in the typed table, or the
				// indexer returns null and this line throws.
				DV.Table.Columns["attuserinfoid"].Caption="考勤用户编号";
				DV.Table.Columns["employeeid"].Caption="员工编号";
				DV.Table.Columns["enrollno"].Caption="考勤登记号码";
				DV.Table.Columns["cardno"].Caption="卡号";
				DV.Table.Columns["amount"].Caption="余额";
				DV.Table.Columns["password"].Caption="密码";
				DV.Table.Columns["privilege"].Caption="权限";
				DV.Table.Columns["description"].Caption="备注";
				DV.Table.Columns["employeename"].Caption="员工姓名";
				return DV;
			} 
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 上传员工信息
		/// </summary>
		/// <param name="dv">员工信息视图</param>
		/// <returns>成功/失败</returns>
		public bool UploadUserInfo(DataView dv)
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			if(dv!=null)
			{	
				// The device is disabled during the bulk write and re-enabled after, even when an
				// exception is thrown.
				_axCZKEM.EnableDevice(_machinenumber,false);
				try
				{
				progressBar1.Value=0;
				// Maximum is the full row count, including rows with an empty enrollno, since
				// those rows also advance the bar.
				progressBar1.Maximum=dv.Count;
				txtAll.Text=dv.Count.ToString();
				
				int iPrivilege=0;
				for(int i=0;i<dv.Count;i++)
				{
					// Rows without an enrollno are skipped. For the rest, int.Parse throws on a
					// non-numeric value; that ends the upload with the exception, after the
					// finally block re-enables the device.
					if(dv[i]["enrollno"].ToString().Length>0)
					{	
						
						// The card number is staged on the control first; SetUserInfo then writes
						// it along with the rest of the user.
						_axCZKEM.SetStrCardNumber(dv[i]["cardno"].ToString());
						
						// Reverse of the download mapping: the administrator text gives 3, the
						// enroller text gives 1, and anything else, including an empty or null
						// cell, gives 0.
						if(dv[i]["privilege"].Equals("管理员"))
						{
							iPrivilege=3;
						}
						else if(dv[i]["privilege"].Equals("登记员"))
						{
							iPrivilege=1;
						}
						else
						{
							iPrivilege=0;
						}
						// Every user is written as enabled. The result of SetUserInfo is not
						// checked, so true is returned once the loop ends.
						_axCZKEM.SetUserInfo(_machinenumber,int.Parse(dv[i]["enrollno"].ToString()),
							dv[i]["employeename"].ToString(),dv[i]["password"].ToString(),iPrivilege,true);							
					}

					if(Visible)
					{
						if(progressBar1.Value < progressBar1.Maximum)
						{
							progressBar1.Value += 1;
							this.txtCurrent.Text=progressBar1.Value.ToString();
							Application.DoEvents();
						}
					}
					
				}
				}
				finally
				{
					_axCZKEM.EnableDevice(_machinenumber,true);
				}
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// 上传员工信息
		/// </summary>
		/// <param name="dv">员工信息视图</param>
		/// <param name="dvfinger">指纹信息视图</param>
		/// <returns>成功/失败</returns>
		public virtual bool UploadUserInfo(DataView dv,DataView dvfinger)
		{
			// A null or empty user view returns false without connecting or touching the
			// fingerprints.
			if(dv!=null && dv.Count>0)
			{
				bool success=UploadUserInfo(dv);
				// Fingerprints are uploaded only after the users were written, and their result
				// does not affect the return value.
				if(success && dvfinger !=null && dvfinger.Count>0)
				{
					UploadFingerStr(dvfinger);
				}
				return success;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 删除员工信息
		/// </summary>
		/// <param name="enrollno">考勤登记号码</param>
		/// <returns>成功/失败</returns>
		public bool DeleteUserInfo(string enrollno)
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			// Counts as success only if both calls succeed; the && operator skips RefreshData when
			// the delete fails.
			return _axCZKEM.DeleteEnrollData(_machinenumber,int.Parse(enrollno),_machinenumber,12)
				&& _axCZKEM.RefreshData(_machinenumber);
		}

		/// <summary>
		/// 下载考勤机员工指纹信息
		/// </summary>
		/// <param name="enrollno">考勤登记号码</param>
		/// <param name="employeeid">员工编号</param>
		/// <returns>返回指纹信息视图</returns>
		public DataView DownloadFingerStr(string enrollno,string employeeid)
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return null;

			DSAttFingerPrint DS=new DSAttFingerPrint();
			DataView DV=DS.t_attfingerprint.DefaultView;	
			// Finger indexes 0 to 9 are tried in order; a missing template is skipped, so templates
			// after a gap are read too.
			for(int idx=0;idx<10;idx++)
			{
				string  strTmp= string.Empty;
				int length=0;
				// The enrollno text is parsed on every pass, so a non-numeric value throws on the
				// first one.
				if(!_axCZKEM.GetUserTmpStr(_machinenumber,int.Parse(enrollno),idx,ref strTmp, ref length))
				{
					continue;
				}
				DataRowView newRow=DV.AddNew();
				newRow["fingerindex"]=idx;
				newRow["textprint"]=strTmp;
				newRow["employeeid"]=employeeid;
				newRow.EndEdit();
			}
			// When no templates are found, the view is returned empty, not null.
			return DV;
		}
		
		/// <summary>
		/// 上传员工指纹信息
		/// </summary>
		/// <param name="dv">指纹信息视图</param>
		/// <returns>成功/失败</returns>
		public bool UploadFingerStr(DataView dv)
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			if(dv!=null && dv.Count>0)
			{	
				for(int i=0;i<dv.Count;i++)
				{
					// The fingerindex cell is unboxed with (int), so the column must hold Int32
					// values; another numeric type or DBNull throws InvalidCastException. The
					// result of each SetUserTmpStr call is ignored.
					_axCZKEM.SetUserTmpStr(_machinenumber,
						int.Parse(dv[i]["enrollno"].ToString()),
						(int)dv[i]["fingerindex"],
						dv[i]["textprint"].ToString());
				}
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 设置员工指纹
		/// </summary>
		/// <param name="enrollno">注册码</param>
		/// <param name="fingerindex">手指索引</param>
		/// <param name="fingerstr">指纹以字符串表示</param>
		/// <returns>成功/失败</returns>
		public bool SetFingerStr(string enrollno,int fingerindex,string fingerstr)
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			return _axCZKEM.SetUserTmpStr(_machinenumber,int.Parse(enrollno),fingerindex,fingerstr);
		}
		/// <summary>
		/// 删除员工指纹
		/// </summary>
		/// <param name="enrollno">注册码</param>
		/// <param name="fingerindex">手指索引</param>
		/// <returns></returns>
		public bool DeleteFingerStr(string enrollno,int fingerindex)
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;
			
			// Passes fingerindex in the same argument slot where DeleteFingerStr(string) passes 11
			// and DeleteUserInfo passes 12.
			return _axCZKEM.DeleteEnrollData(_machinenumber,int.Parse(enrollno),_machinenumber,fingerindex);
		}

		/// <summary>
		/// 删除员工所有指纹
		/// </summary>
		/// <param name="enrollno"></param>
		/// <returns></returns>
		public bool DeleteFingerStr(string enrollno)
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;
			
			return _axCZKEM.DeleteEnrollData(_machinenumber,int.Parse(enrollno),_machinenumber,11);
		}

		/// <summary>
		/// 获取设备状态
		/// </summary>
		/// <returns>设备状态</returns>
		public string GetDeviceStatus()
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return null;

			int idwValue=0;
			// Device info 2 is the machine number; GetMachineNo reads the same index and
			// SetMachineNo writes it.
			_axCZKEM.GetDeviceInfo(_machinenumber,2,ref idwValue);
			string strMsg="机器号："+idwValue+Environment.NewLine;

			int year=0,month=0,day=0,hour=0,minute=0,second=0;
			_axCZKEM.GetDeviceTime(_machinenumber,ref year,ref month,ref day,ref hour,ref minute,ref second);
			DateTime dttime=new DateTime(year,month,day,hour,minute,second);
			strMsg +=("考勤机时间：" + dttime.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine);

			// Info 8 is the minimum interval between two records, the same value that GetInterval
			// and SetInterval use.
			_axCZKEM.GetDeviceInfo(_machinenumber,8,ref idwValue);
			strMsg +=("两个考勤记录之间的最小间隔：" + idwValue + Environment.NewLine);

			// Status indexes 1 to 9 are read in turn into the same variable, and each value is
			// appended after its label.
			_axCZKEM.GetDeviceStatus(_machinenumber,1,ref idwValue);
			strMsg +=("管理员数量:" + idwValue + Environment.NewLine);
			_axCZKEM.GetDeviceStatus(_machinenumber,2,ref idwValue);
			strMsg +=("登记用户数量:" + idwValue + Environment.NewLine);
			_axCZKEM.GetDeviceStatus(_machinenumber,3,ref idwValue);
			strMsg +=("指纹模板数量:" + idwValue + Environment.NewLine);
			_axCZKEM.GetDeviceStatus(_machinenumber,4,ref idwValue);
			strMsg +=("密码数量:" + idwValue + Environment.NewLine);
			_axCZKEM.GetDeviceStatus(_machinenumber,5,ref idwValue);
			strMsg +=("管理员进行管理:" + idwValue + Environment.NewLine);
			_axCZKEM.GetDeviceStatus(_machinenumber,6,ref idwValue);
			strMsg +=("考勤记录次数:" + idwValue + Environment.NewLine);
			_axCZKEM.GetDeviceStatus(_machinenumber,7,ref idwValue);
			strMsg +=("指纹容量:" + idwValue + Environment.NewLine);
			_axCZKEM.GetDeviceStatus(_machinenumber,8,ref idwValue);
			strMsg +=("用户容量:" + idwValue + Environment.NewLine);
			_axCZKEM.GetDeviceStatus(_machinenumber,9,ref idwValue);
			strMsg +=("记录容量:" + idwValue + Environment.NewLine);
			return strMsg; 
		}
		
		/// <summary>
		/// 取得设备机器号
		/// </summary>
		/// <returns>设备机器号</returns>
		public string GetMachineNo()
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return null;

			int idwValue=0;
			_axCZKEM.GetDeviceInfo(_machinenumber,2,ref idwValue);
			return idwValue.ToString();
		}

		/// <summary>
		/// 设置机器号
		/// </summary>
		/// <param name="machineno">机器号</param>
		/// <returns>成功/失败</returns>
		public bool SetMachineNo(string machineno)
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			if(machineno!=null && machineno.Length > 0)
			{
				// A non-numeric machine number throws FormatException, while a null or empty one
				// is reported through ProcessException instead.
				return _axCZKEM.SetDeviceInfo(_machinenumber,2,int.Parse(machineno));
			}
			else
			{
				ProcessException("设置机器号失败","机器号不能为空！");
				return false;
			} 
		}

		/// <summary>
		/// 取得两个签卡之间的间隔
		/// </summary>
		/// <returns>返回签卡间隔</returns>
		public int GetInterval()
		{
			if(!_bconnected) _bconnected=Connect();
			// -1 signals no connection. SetInterval refuses negative values, so -1 cannot be
			// confused with an interval set through this class.
			if(!_bconnected) return -1;

			int idwValue=0;
			_axCZKEM.GetDeviceInfo(_machinenumber,8,ref idwValue);
			return idwValue;
		}

		/// <summary>
		/// 设置签卡间隔
		/// </summary>
		/// <param name="interval">签卡间隔</param>
		/// <returns>成功/失败</returns>
		public bool SetInterval(int interval)
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			// Zero is accepted; only negative values are rejected and reported.
			if(interval>=0)
			{
				return _axCZKEM.SetDeviceInfo(_machinenumber,8,interval);
			}
			else
			{
				ProcessException("设置签卡间隔失败","签卡间隔不能小于0！");
				return false;
			}
		}
		
		/// <summary>
		/// 清空所有数据
		/// </summary>
		/// <returns>成功/失败</returns>
		public bool ClearAll()
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			return _axCZKEM.ClearKeeperData(_machinenumber);
		}

		/// <summary>
		/// 清空管理员
		/// </summary>
		/// <returns>成功/失败</returns>
		public bool ClearAdmin()
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			return _axCZKEM.ClearAdministrators(_machinenumber);
		}

		/// <summary>
		/// 重启设备
		/// </summary>
		/// <returns>成功/失败</returns>
		public bool RestartDevice()
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			return _axCZKEM.RestartDevice(_machinenumber);
		}

		/// <summary>
		/// 关闭设备
		/// </summary>
		/// <returns>成功/失败</returns>
		public bool PoweroffDevice()
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			return _axCZKEM.PowerOffDevice(_machinenumber);
		}

		/// <summary>
		/// 发送短消息
		/// </summary>
		/// <param name="strmsg">消息内容</param>
		/// <returns>成功/失败</returns>
		public bool SendMSG(string strmsg)
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			int mGateway;
			mGateway=-1;
			// Sent with id -1 and tag 253, with today's date and a 00:00 time as the start.
			// RefreshData runs only when SetSMS succeeds, and GetMSG reads the message back with
			// the same id -1.
			if(_axCZKEM.SetSMS(_machinenumber, mGateway, 253, 0, DateTime.Now.ToString("yyyy-MM-dd 00:00"), strmsg))
			{
				_axCZKEM.RefreshData(_machinenumber);
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// 获取短消息
		/// </summary>
		/// <returns>短消息内容</returns>
		public string GetMSG()
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return null;

			String sTime=string.Empty;
			int iMGateway=0,iLength=0;
			string strMsg=string.Empty;

			// Only the text is returned; the gateway, length and time are read and then discarded.
			if(_axCZKEM.GetSMS(_machinenumber, -1, ref iMGateway,ref iLength,ref sTime,ref strMsg))
			{
				return strMsg;
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// 清空短消息
		/// </summary>
		/// <returns>成功/失败</returns>
		public bool ClearMSG()
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			if(_axCZKEM.ClearSMS(_machinenumber))
			{
				_axCZKEM.RefreshData(_machinenumber);
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 获取用户绑定消息列表
		/// </summary>
		/// <returns>用户绑定消息显示层</returns>
		public DataView GetUserMSG()
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return null;

			if(_axCZKEM.ReadAllUserID(_machinenumber))
			{
				int icount=0;
				_axCZKEM.GetDeviceStatus(_machinenumber,2,ref icount);
				progressBar1.Value=0;
				progressBar1.Maximum=icount;
				txtAll.Text=icount.ToString();

				int iPrivilege=0;
				int iEnrollNumber=0;
				string strEnrollName=string.Empty;
				string strPassword=string.Empty;
				bool bEnabled=false;
				
				DSAttUserInfo DS=new DSAttUserInfo();
				// Fills the t_attusermsg table of DSAttUserInfo, not t_attuserinfo.
				DataView DV=DS.t_attusermsg.DefaultView;

				string strMsg=string.Empty;
				int iMGateway=0,iLength=0;
				string sTime=string.Empty;

				while(_axCZKEM.GetAllUserInfo(_machinenumber,ref iEnrollNumber,
					ref strEnrollName,ref strPassword,ref iPrivilege,ref bEnabled))
				{
					DataRowView newRow=DV.AddNew();
					newRow["enrollno"]=iEnrollNumber;
					long cardno = _axCZKEM.get_CardNumber(0);
					if(cardno<0)
					{
						cardno += 0x100000000;
					}
					// Unlike DownloadUserInfo, a zero card number is stored here as "0".
					newRow["cardno"]=cardno.ToString();

					int comma=strEnrollName.IndexOf("\0");
					if(comma>=0)
					{
						newRow["employeename"]=strEnrollName.Substring(0,comma);
					}
					else
					{
						newRow["employeename"]=strEnrollName;
					}
					
					// The enroll number is used as the message id, matching how UpdateUserMSG
					// writes messages. Users without a message leave the column unset, and a
					// message is cut at its first NUL, the same way as the name.
					if(_axCZKEM.GetSMS(_machinenumber, iEnrollNumber,ref iMGateway,ref iLength,ref sTime,ref strMsg))
					{
						comma=strMsg.IndexOf("\0");
						if(comma>=0)
						{
							newRow["message"]=strMsg.Substring(0,comma);
						}
						else
						{
							newRow["message"]=strMsg;
						}
					}
					newRow.EndEdit();
					
					if(Visible)
					{
						if(progressBar1.Value < progressBar1.Maximum)
						{
							progressBar1.Value += 1;
							this.txtCurrent.Text=progressBar1.Value.ToString();
							Application.DoEvents();
						}
					}
				}
				DV.Table.Columns["enrollno"].Caption="考勤登记号码";
				DV.Table.Columns["cardno"].Caption="卡号";
				DV.Table.Columns["privilege"].Caption="权限";
				DV.Table.Columns["message"].Caption="消息";
				DV.Table.Columns["employeename"].Caption="员工姓名";
				// Accepting changes marks every loaded row Unchanged, so the ModifiedCurrent
				// filter in UpdateUserMSG later sees only the rows the user edited.
				DV.Table.AcceptChanges();
				return DV;
			} 
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 更新用户短消息
		/// </summary>
		/// <param name="dv">短消息视图</param>
		/// <returns>成功/失败</returns>
		public bool UpdateUserMSG(DataView dv)
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			int mGateway;
			if(dv!=null)
			{
				progressBar1.Value=0;
				progressBar1.Maximum=dv.Count;
				txtAll.Text=dv.Count.ToString();
				// After this filter switch, Count, and so the loop, covers only edited rows, while
				// the progress maximum above was taken from the full view.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// The enroll number is the message id. An empty message deletes that id;
					// otherwise the text is stored with tag 254 and bound to the same user through
					// SetUserSMS.
					mGateway = int.Parse(dv[i]["enrollno"].ToString());
					if(dv[i]["message"].ToString().Length==0)
					{ 
						_axCZKEM.DeleteSMS(_machinenumber,mGateway);
					}
					else
					{
						if(_axCZKEM.SetSMS(_machinenumber, mGateway, 254, 0,DateTime.Now.ToString("yyyy-MM-dd 00:00"), dv[i]["message"].ToString()))
						{
							_axCZKEM.SetUserSMS(_machinenumber, mGateway, mGateway);
						}
					}

					if(Visible)
					{
						if(progressBar1.Value < progressBar1.Maximum)
						{
							progressBar1.Value += 1;
							this.txtCurrent.Text=progressBar1.Value.ToString();
							Application.DoEvents();
						}
					}
				}
				// Restores the wider filter and accepts the changes, so the same edits are not
				// sent again on the next call.
				dv.RowStateFilter=DataViewRowState.Unchanged|
					DataViewRowState.ModifiedCurrent|DataViewRowState.Added;
				dv.Table.AcceptChanges();
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 清空用户短消息
		/// </summary>
		/// <returns>成功/失败</returns>
		public bool ClearUserMSG()
		{
			if(!_bconnected) _bconnected=Connect();
			if(!_bconnected) return false;

			return _axCZKEM.ClearUserSMS(_machinenumber);
		}
		
		/// <summary>
		/// 将设备设置为停用状态
		/// </summary>
		/// <returns>成功/失败</returns>
		public bool DisableDevice()
		{
			// Unlike most methods here, this one and EnableDevice do not connect on demand; they
			// return false when no connection is open.
			if(!_bconnected) return false;

			return _axCZKEM.EnableDevice(_machinenumber,false);
		}
		
		/// <summary>
		/// 将设备设置为启用状态
		/// </summary>
		/// <returns>成功/失败</returns>
		public bool EnableDevice()
		{
			if(!_bconnected) return false;

			return _axCZKEM.EnableDevice(_machinenumber,true);
		}

		/// <summary>
		/// 发送命令 目前支持
		/// READALLTEMPLATE
		/// 下载指纹模板
		/// </summary>
		/// <param name="command">命令</param>
		/// <returns>成功/失败</returns>
		public bool SendCommand(string command)
		{
			// Only READALLTEMPLATE reaches the device, and it is sent without a connection check;
			// any other command returns true without doing anything.
			if(command=="READALLTEMPLATE")
			{
				return _axCZKEM.ReadAllTemplate(_machinenumber);
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// 取得设备上拍照的文件列表 ArrayList<DictionaryEntry?filename,content>，目前仅支持F5-ID
		/// </summary>
		/// <returns>成功/失败</returns>
        public ArrayList GetLogPhotoList()
		{
			return null;
		}

		/// <summary>
		/// 保存照片将设备上拍照到本地路径，filename和path可为null 目前仅支持F5-ID
		/// </summary>
		/// <param name="filename">指定文件名字，为null则默认为 yyyyMMddHHmmss_照片名.jpg</param>
		/// <param name="path">文件存放路径 ，为null则取 Directory.GetCurrentDirectory() + "\\Photo" </param>
		/// <returns>成功/失败</returns>
		public bool SavePhotoTo(string filename,string path)
		{
			return false;
		}

		#endregion

		#region 成员函数
		private void ZKMachineControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) 
		{
			if(e.Button == MouseButtons.Left) 
			{   
				// Removing the handler before adding it keeps a single MouseMove subscription,
				// even after repeated presses.
				this.MouseMove-=new MouseEventHandler(ZKMachineControl_MouseMove);
				this.MouseMove+=new MouseEventHandler(ZKMachineControl_MouseMove);
				_mouseDownX = e.X;
				_mouseDownY = e.Y;
			}
		}

        private void ZKMachineControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button != MouseButtons.Left) return;
			// The form moves by the cursor's offset from the press point. Pressed at (10,5) and
			// moved to (14,8), it shifts by (4,3); because the form follows the cursor, the cursor
			// stays near (10,5) in client coordinates.
			Location = new Point(Location.X + (e.X-_mouseDownX),Location.Y + (e.Y - _mouseDownY));
		}

        private void ZKMachineControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left) 
			{ 
				// Unsubscribing ends the drag, and the next left press subscribes again.
				this.MouseMove-=new MouseEventHandler(ZKMachineControl_MouseMove);
			}
		}

		
		#endregion
	}
}
