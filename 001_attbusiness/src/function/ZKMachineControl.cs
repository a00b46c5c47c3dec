/*
 * Drives a fingerprint and card attendance terminal through the hidden AxCZKEM ActiveX control,
 * and shows a small borderless topmost window with a progress bar during long transfers. Every
 * device method follows the same path: connect lazily when _bconnected is false, return null,
 * false or -1 if that fails, usually disable the terminal while reading or writing, then re-enable
 * it. Data moves between the terminal and typed DataSet views for attendance records, users,
 * fingerprint and face templates, and per-user messages. Connection settings set through the
 * properties must be in place before the first device call, because Connect reads them each time.
 * Connection errors are raised through FireBusinessError, which the constructor wires to the log.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Axzkemkeeper ;
using att.business.dataset;
using etier.business;

namespace att.business.function
{
	/// <summary>
	/// Implements IMachineControl on top of a Form so the ActiveX control has a host window and so
	/// progress can be shown. The form can be dragged by its body with the left mouse button.
	/// </summary>
	public class ZKMachineControl : System.Windows.Forms.Form, IMachineControl, etier.business.common.BaseBI
	{
		private Label txtAll;
		private Label label3;
		/// <summary>
		/// Shows how many items have been processed so far, kept equal to progressBar1.Value.
		/// </summary>
		private Label txtCurrent;
		private Label label1;
		private ProgressBar progressBar1;
        /// <summary>
        /// Sits on the form but is never visible. All device calls in this class go through it, and
        /// it stays valid only until the form is disposed.
        /// </summary>
        public  AxCZKEM _axCZKEM;

		public ZKMachineControl()
		{	
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();	
			// Subscribing here means FireBusinessError has at least one handler, so
			// ProcessException can raise it without a null check.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		protected override void Dispose( bool disposing )
		{
			// Disconnects from the terminal only if a connection is recorded, so disposing a form
			// that never connected makes no device call.
			if(_bconnected)
			{
				_axCZKEM.Disconnect();
			}
			base.Dispose( disposing );
		}

		public event BusinessErrorEventHandler FireBusinessError;

		public event RecieveCheckEventHandler OnReceiveCheckRecord;

		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{	
			// Raises the error event with the message and the operation label. The handler wired
			// in the constructor writes the message to the log.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{	
			etier.business.Log.AddLog(e.ErrMsg);
		}

		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ZKMachineControl));
            this.progressBar1 = new ProgressBar();
            this.label1 = new Label();
            this.txtCurrent = new Label();
            this.label3 = new Label();
            this.txtAll = new Label();
            this._axCZKEM = new AxCZKEM();
            ((System.ComponentModel.ISupportInitialize)(this._axCZKEM)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = DockStyle.Top;
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(392, 23);
            this.progressBar1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(200, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "当前：";
            // 
            // txtCurrent
            // 
            this.txtCurrent.Location = new System.Drawing.Point(248, 32);
            this.txtCurrent.Name = "txtCurrent";
            this.txtCurrent.Size = new System.Drawing.Size(40, 23);
            this.txtCurrent.TabIndex = 3;
            this.txtCurrent.Text = "0";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(288, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(48, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "/ 共：";
            // 
            // txtAll
            // 
            this.txtAll.Location = new System.Drawing.Point(336, 32);
            this.txtAll.Name = "txtAll";
            this.txtAll.Size = new System.Drawing.Size(40, 23);
            this.txtAll.TabIndex = 5;
            this.txtAll.Text = "0";
            // 
            // _axCZKEM
            // 
            this._axCZKEM.Enabled = true;
            this._axCZKEM.Location = new System.Drawing.Point(32, 32);
            this._axCZKEM.Name = "_axCZKEM";
            this._axCZKEM.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("_axCZKEM.OcxState")));
            this._axCZKEM.Size = new System.Drawing.Size(192, 192);
            this._axCZKEM.TabIndex = 6;
            this._axCZKEM.Visible = false;
            // 
            // ZKMachineControl
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(392, 49);
            this.Controls.Add(this._axCZKEM);
            this.Controls.Add(this.txtAll);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCurrent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZKMachineControl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this._axCZKEM)).EndInit();
            this.ResumeLayout(false);

        }
		#region IMachineControl成员

		/// <summary>
		/// Only the exact string "TCP/IP" selects a network connection. Any other value makes
		/// Connect use a serial port.
		/// </summary>
		private string _connecttype="TCP/IP";
		public string ConnectType
		{
			get{return _connecttype;}
			set{_connecttype=value;}
		}

		/// <summary>
		/// Holds the IP address in TCP/IP mode. In serial mode it holds the serial port number as
		/// text, which Connect parses with int.Parse.
		/// </summary>
		private string _ipaddress=null;
		public string IPAddress
		{
			get{return _ipaddress;}
			set{_ipaddress=value;}
		}
		
		/// <summary>
		/// Used only for TCP/IP connections.
		/// </summary>
		private int _ipport=4370;
		public int IPPort
		{
			get{return _ipport;}
			set{_ipport=value;}
		}

		/// <summary>
		/// Set by Connect, by Disconnect and by the lazy-connect step at the top of each device
		/// method. It is the only connection state that methods check.
		/// </summary>
		private bool _bconnected=false;
		public bool IsConnected
		{
			get{return _bconnected;}
		}

		private int _commpassword=0;
		public int CommPassword
		{
			get{return _commpassword;}
			set{_commpassword=value;}
		}

		/// <summary>
		/// Passed as the device number to nearly every SDK call.
		/// </summary>
		private int _machinenumber=1;
		public int MachineNumber
		{
			get {return _machinenumber;}
			set {_machinenumber=value;}
		}
		/// <summary>
		/// Used only when Connect opens a serial port.
		/// </summary>
		private int _baudrate=115200;
		public int Baudrate
		{
			get{return _baudrate;}
			set{_baudrate=value;}
		}

		public string MachineControlType
		{
			get{return SDKType.ZKNEW;}
		}

		public bool Connect()
		{
			// Sets the communication password before either connect call, so the handshake uses
			// it.
			_axCZKEM.SetCommPassword(_commpassword);
			if(_connecttype=="TCP/IP")
			{
				_bconnected=_axCZKEM.Connect_Net(_ipaddress,_ipport);
			}
			else
			{
				// Serial mode needs a port number. Without one, the error event is raised and the
				// method returns before any device call.
				if(_ipaddress==null || _ipaddress.Length==0)
				{
					ProcessException("连接失败","没有指定串口号！");
					return false;
				}
				// int.Parse throws if IPAddress is not numeric, so a serial setting such as "COM1"
				// would raise an exception here instead of going through the error event.
				_bconnected=_axCZKEM.Connect_Com(int.Parse(_ipaddress),_machinenumber,_baudrate);
			}
			if(!_bconnected)
			{
				int idwErrorCode=0;
				// Asks the SDK for the reason for the failure. Codes not listed below keep the
				// unknown-error text.
				_axCZKEM.GetLastError(ref idwErrorCode);
				string errorinfo="未知错误！";
				switch(idwErrorCode)
				{
					case -1:
						errorinfo="加载通讯支持库失败。 ";break;
					case -2:
						errorinfo="bind 端口失败。 ";break;
					case -5:
						errorinfo="创建读线程失败。 ";break;
					case -6:
						errorinfo="连接未通过认证，有可能有密码。";break;
					case -7:
						errorinfo="命令未得到响应。 IP地址错误，或者考勤机没有注册！";break;
				}
				ProcessException("连接失败",errorinfo);
			}
			return _bconnected;			
		}

		public void Disconnect()
		{
			// Clears the flag after disconnecting, so the next device method reconnects.
			_axCZKEM.Disconnect();
			_bconnected=false;
		}

		public string GetSerialNumber()
		{
			if(!_bconnected)
			{
				// Connect already sets _bconnected, and the assignment repeats it. The same
				// lazy-connect pair of checks opens most of the methods below.
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return null;
			}
			string strSerialNumber=string.Empty;
			// Returns null, not an empty string, when the terminal refuses the read.
			if(_axCZKEM.GetSerialNumber(_machinenumber,out strSerialNumber))
			{
				return strSerialNumber;
			}
			else
			{
				return null;
			}
		}

		public string GetMachineTime()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return null;
			}
			int idwYear=0,idwMonth=0,idwDay=0,idwHour=0,idwMinute=0,idwSecond=0;
			if(!_axCZKEM.GetDeviceTime(_machinenumber,ref idwYear,ref idwMonth,ref idwDay,ref idwHour,ref idwMinute,ref idwSecond)) return null;
			// A failed read returns null above, since the fields left at 0 would make the DateTime
			// constructor throw.
			DateTime dtZK=new DateTime(idwYear,idwMonth,idwDay,idwHour,idwMinute,idwSecond);
			// Formats the time as "yyyy-MM-dd HH:mm:ss", the same format GetDeviceStatus uses for
			// the device time.
			return dtZK.ToString("yyyy-MM-dd HH:mm:ss");
		}

		public bool SetMachineTime(DateTime dt)
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			// Passes a fixed 1 as the first argument, while the other methods pass _machinenumber.
			// The result is the SDK's success flag.
			return _axCZKEM.SetDeviceTime2(1,dt.Year,dt.Month,dt.Day,dt.Hour,dt.Minute,dt.Second);
		}

		public bool SetMachineIP(string ipaddress)
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			if(_axCZKEM.SetDeviceIP(_machinenumber,ipaddress))
			{
				// Updates the stored address only after the terminal accepts the new one, so a
				// failed call leaves IPAddress unchanged.
				_ipaddress=ipaddress;
				return true;
			}
			else
			{
				return false;
			}
			
		}

		public string GetMachineSpec()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return null;
			}
			string strMachineSpec=string.Empty;
			// Reads the terminal's product code. A failed read returns null.
			if(!_axCZKEM.GetProductCode(_machinenumber,out strMachineSpec))
			{
				return null;
			}
			return strMachineSpec;
		}

		/// <summary>
		/// Loads every attendance record into a new DSAttRecord view, tagging each row with the
		/// terminal serial number and the given machineid. It saves an XML copy under attdata in
		/// the current directory and returns the view. It returns null if the connection or the
		/// bulk read fails.
		/// </summary>
		public DataView DownloadAttRecords(string machineid,bool all)
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return null;
			}
			// Disables the terminal during the transfer. Both exits below re-enable it.
			_axCZKEM.EnableDevice(_machinenumber,false);
            // Copies the terminal's records into SDK memory. The loop below then reads them one at
            // a time.
            if (_axCZKEM.ReadGeneralLogData(_machinenumber))
            {
                int totalrecords = 0;
                // Status 6 is the count labelled as attendance records in GetDeviceStatus. It sets
                // the progress maximum. For 250 records the bar runs 0..250 and the label shows
                // 250.
                _axCZKEM.GetDeviceStatus(_machinenumber, 6, ref totalrecords);
                progressBar1.Value = 0;
                progressBar1.Maximum = totalrecords;
                txtAll.Text = totalrecords.ToString();
                string strCardNumber = null;
                int verifymode = 0, ioutmode = 0, year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0, workcode = 0;

                DSAttRecord dsattrecord = new DSAttRecord();
                DataView dv = dsattrecord.t_attrecord.DefaultView;
                try
                {
                    // Fetched once before the loop. The connection is already open, so this does
                    // not reconnect.
                    string machinesn = GetSerialNumber();
                    while (_axCZKEM.SSR_GetGeneralLogData(_machinenumber, out strCardNumber, out verifymode, out ioutmode, out year, out month, out day, out hour, out minute, out second, ref workcode))
                    {
                        DataRowView rowview = null;
                        try
                        {
                            rowview = dv.AddNew();
                            // Records with an empty card number are skipped. The row started for
                            // them by AddNew is cancelled.
                            if (strCardNumber.Length > 0)
                            {
                                // int.Parse throws on a non-numeric card number. The inner catch
                                // then cancels that row and the loop goes on.
                                rowview["cardno"] = int.Parse(strCardNumber);
                                // Verify mode 1 and 2 get their own labels. Every other mode is
                                // recorded as the third label.
                                if (verifymode == 1)
                                    rowview["checktype"] = "指纹签卡";
                                else if (verifymode == 2)
                                    rowview["checktype"] = "磁卡签卡";
                                else
                                    rowview["checktype"] = "密码签卡";

                                // An invalid date from the terminal throws here, and the inner
                                // catch drops only that row.
                                DateTime dt = new DateTime(year, month, day, hour, minute, second);
                                rowview["checkdate"] = dt.ToString("yyyy-MM-dd");
                                rowview["checktime"] = dt.ToString("HH:mm");
                                rowview["description"] = machinesn;
                                rowview["attmachineid"] = machineid;
                                rowview.EndEdit();
                                // Progress moves only while the form is shown and stops at
                                // Maximum. DoEvents lets the window repaint during this
                                // synchronous loop.
                                if (this.Visible)
                                {
                                    if (progressBar1.Value < progressBar1.Maximum)
                                    {
                                        progressBar1.Value += 1;
                                        txtCurrent.Text = progressBar1.Value.ToString();
                                        Application.DoEvents();
                                    }
                                }
                            }
                            else
                            {
                                rowview.CancelEdit();
                            }
                        }
                        catch { if (rowview != null) rowview.CancelEdit(); }
                    }
                }
                catch (Exception e)
                {
                    // Errors that escape the per-row handler end the loop. The form is hidden and
                    // a message shown only if it was visible. The rows read so far are still saved
                    // and returned.
                    if (this.Visible)
                    {
                        this.Visible = false;
                        MessageBox.Show(e.Message);
                    }
                }

                _axCZKEM.EnableDevice(_machinenumber, true);
                //白存一份
                if (!System.IO.Directory.Exists(System.IO.Directory.GetCurrentDirectory() + "/attdata"))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Directory.GetCurrentDirectory() + "/attdata");
                }
                // Names the backup by the current time as yyyyMMddHHmmss, so a new file is written
                // each download and no earlier one is overwritten unless two downloads fall in the
                // same second.
                dsattrecord.WriteXml(System.IO.Directory.GetCurrentDirectory() + "/attdata/" +  DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml");
                return dv;
            }
            else
            {
                _axCZKEM.EnableDevice(_machinenumber, true);
                etier.business.Log.AddLog("考勤机" + _machinenumber + "读取记录到内存失败！");
                return null;
            }
		}

		public bool DeleteAttRecords()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			// Clears the terminal's attendance log and returns the SDK result. Nothing is
			// downloaded first.
			return _axCZKEM.ClearGLog(_machinenumber);
		}

		/// <summary>
		/// Reads all users into a new DSAttUserInfo view with captions for display. Returns null
		/// when the connection or the bulk user read fails.
		/// </summary>
		public DataView DownloadUserInfo()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return null;
			}
			
			// Loads the user list into SDK memory before the terminal is disabled.
			// SSR_GetAllUserInfo below then walks through it.
			if(_axCZKEM.ReadAllUserID(_machinenumber))
			{
				int totalrecords = 0;
				// Status 2 is the count labelled as enrolled users in GetDeviceStatus.
				_axCZKEM.GetDeviceStatus(_machinenumber, 2, ref totalrecords);
				progressBar1.Value=0;
				progressBar1.Maximum=totalrecords;
				txtAll.Text=totalrecords.ToString();
				int privilege=0;
				bool enable=false;
				string strenrollnumber=string.Empty,strname=string.Empty,strpassword=string.Empty;
				DSAttUserInfo dsattuser=new DSAttUserInfo();
				DataView dv=dsattuser.t_attuserinfo.DefaultView;
				_axCZKEM.EnableDevice(_machinenumber,false);
				while(_axCZKEM.SSR_GetAllUserInfo(_machinenumber,out strenrollnumber,out strname,out strpassword,out privilege,out enable))
				{
					DataRowView newrow=dv.AddNew();
					newrow["enrollno"]=strenrollnumber;

					string cardno= string.Empty;
					// Reads the card number of the user just fetched. An empty or failed read
					// leaves cardno unset.
					if(_axCZKEM.GetStrCardNumber(out cardno))
					{
						if(cardno.Length>0)
						{
							newrow["cardno"]=cardno;
						}
					}
					// Names can carry a NUL terminator and trailing bytes, so only the text before
					// the first NUL is kept. For example "AB\0xyz" becomes "AB".
					int nindex=strname.IndexOf("\0");
					if(nindex>=0)
					{
						newrow["employeename"]=strname.Substring(0,nindex);
					}
					else
					{
						newrow["employeename"]=strname;
					}
					newrow["password"]=strpassword;
					// Maps privilege 0, 3 and 1 to text. UploadUserInfo maps the same text back.
					// Any other value leaves the column unset.
					if(privilege==0)
					{
						newrow["privilege"]="一般用户";
					}
					else if(privilege==3)
					{
						newrow["privilege"]="管理员";
					}
					else if(privilege==1)
					{
						newrow["privilege"]="登记员";
					}
					newrow.EndEdit();
					if(this.Visible)
					{
						if(progressBar1.Value<progressBar1.Maximum)
						{
							progressBar1.Value+=1;
							txtCurrent.Text=progressBar1.Value.ToString();
							Application.DoEvents();
						}
					}
				}
				_axCZKEM.EnableDevice(_machinenumber,true);
				// Captions are set only in this branch. They assume the DSAttUserInfo table has
				// all these columns, or the indexer returns null and the assignment throws.
				dv.Table.Columns["attuserinfoid"].Caption = "考勤用户编号";
				dv.Table.Columns["employeeid"].Caption = "员工编号";
				dv.Table.Columns["enrollno"].Caption = "考勤登记号码";
				dv.Table.Columns["cardno"].Caption = "卡号";
				dv.Table.Columns["amount"].Caption = "余额";
				dv.Table.Columns["password"].Caption = "密码";
				dv.Table.Columns["privilege"].Caption = "权限";
				dv.Table.Columns["description"].Caption = "备注";
				dv.Table.Columns["employeename"].Caption = "员工姓名";
				return dv;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Writes each row with a non-empty enrollno to the terminal. Returns true once the loop
		/// finishes, whatever the results of the individual SDK calls. A null view returns false.
		/// </summary>
		public bool UploadUserInfo(DataView dv)
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			if(dv!=null)
			{
				_axCZKEM.EnableDevice(_machinenumber,false);
				progressBar1.Value=0;
				// Maximum counts all rows, including skipped ones, because progress moves for
				// every row.
				progressBar1.Maximum=dv.Count;
				txtAll.Text = dv.Count.ToString();
				int privilege=0;
				for(int i=0;i<dv.Count;i++)
				{
                    if (dv[i]["enrollno"].ToString().Length > 0)
                    {
                        // Sets the card number just before SSR_SetUserInfo, so the card is
                        // attached to the user written next.
                        _axCZKEM.SetStrCardNumber(dv[i]["cardno"].ToString());
                        // Reverses the mapping in DownloadUserInfo. Any other text, including
                        // DBNull, becomes privilege 0. Every written user is enabled.
                        if (dv[i]["privilege"].Equals("管理员"))
                        {
                            privilege = 3;
                        }
                        else if (dv[i]["privilege"].Equals("登记员"))
                        {
                            privilege = 1;
                        }
                        else
                        {
                            privilege = 0;
                        }
                        _axCZKEM.SSR_SetUserInfo(_machinenumber, dv[i]["enrollno"].ToString(), dv[i]["employeename"].ToString(), dv[i]["password"].ToString(), privilege, true);
                    }
                    if (this.Visible)
					{
						if(progressBar1.Value<progressBar1.Maximum)
						{
							progressBar1.Value+=1;
							txtCurrent.Text=progressBar1.Value.ToString();
							Application.DoEvents();
						}
					}
				}
				_axCZKEM.EnableDevice(_machinenumber,true);
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Requires at least one user row. Templates are sent only after the user upload succeeds,
		/// so the users exist first. UploadFingerStr's result does not affect the return value.
		/// </summary>
		public virtual bool UploadUserInfo(DataView dv,DataView dvfinger)
		{
			if(dv!=null && dv.Count>0)
			{
				bool ret=UploadUserInfo(dv);
				if(ret && dvfinger!=null && dvfinger.Count>0)
				{
					UploadFingerStr(dvfinger);
				}
				return ret;
			}
			else
			{
				return false;
			}
		}

		public bool DeleteUserInfo(string enrollno)
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}			
			// The && means RefreshData runs only if the delete succeeded, and both must succeed
			// for true.
			return _axCZKEM.SSR_DeleteEnrollData(_machinenumber,enrollno,12) && _axCZKEM.RefreshData(_machinenumber);
		}

		/// <summary>
		/// Collects up to ten fingerprint templates and, when face support is on, one face template
		/// for a user. Rows are tagged with employeeid. The view is returned even if it is empty.
		/// </summary>
		public virtual DataView DownloadFingerStr(string enrollno,string employeeid)
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return null;
			}
			DSAttFingerPrint dsattfp=new DSAttFingerPrint();
			DataView dv=dsattfp.t_attfingerprint.DefaultView;
			_axCZKEM.EnableDevice(_machinenumber,false);
			string strzkfpversion=string.Empty;
			string strfacefunon=string.Empty;
			// The template calls depend on these terminal options. A null or "9" version uses the
			// SSR calls, "10" uses the extended calls, and any other value reads no fingerprints.
			_axCZKEM.GetSysOption(1,"~ZKFPVersion",out strzkfpversion);
			_axCZKEM.GetSysOption(1,"FaceFunOn",out strfacefunon);
			// The null check comes first because Trim on a null string would throw.
			if(strzkfpversion==null || strzkfpversion.Trim()=="9")
			{
				for(int i=0;i<10;i++)
				{
					string strtmpStr=null;
					int iTemplateLength=0;
					if(!_axCZKEM.SSR_GetUserTmpStr(_machinenumber,enrollno,i,out strtmpStr,out iTemplateLength))
					{
						// A missing finger index is skipped, and reading goes on with the next
						// index.
						continue;
					}
					DataRowView newrow=dv.AddNew();
					newrow["fingerindex"]=i;
					newrow["textprint"]=strtmpStr;
					newrow["employeeid"]=employeeid;
					newrow.EndEdit();
				}
			}
			else if(strzkfpversion.Trim()=="10")
			{
				for(int i=0;i<10;i++)
				{
					string strtmpStr=null;
					int ipwd=0;
					int iFlag=0;
					if(_axCZKEM.GetUserTmpExStr(this.MachineNumber,enrollno,i,out iFlag,out strtmpStr,out ipwd))
					{
						DataRowView newrow=dv.AddNew();
						newrow["fingerindex"]=i;
						newrow["textprint"]=strtmpStr;
						newrow["employeeid"]=employeeid;
						newrow.EndEdit();
					}
				}
			}
			// When FaceFunOn is "1", the face template is stored as a row with fingerindex 50.
			// UploadFingerStr filters on that value to send it back.
			if(strfacefunon!=null && strfacefunon.Trim()=="1")
			{
				string strtmp=string.Empty;
				int iLen=0;
				if(_axCZKEM.GetUserFaceStr(_machinenumber,enrollno,50,ref strtmp,ref iLen))
				{
					DataRowView newrow=dv.AddNew();
					newrow["fingerindex"]=50;
					newrow["textprint"]=strtmp;
					newrow["employeeid"]=employeeid;
					newrow.EndEdit();
				}
			}
			_axCZKEM.EnableDevice(_machinenumber,true);
			return dv;
		}

		/// <summary>
		/// Sends template rows back to the terminal, picking the SDK calls by the same version and
		/// face options as DownloadFingerStr. Individual write results are ignored. The caller's
		/// view keeps the last RowFilter applied here.
		/// </summary>
		public virtual bool UploadFingerStr(DataView dv)
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			if(dv!=null && dv.Count>0)
			{
				_axCZKEM.EnableDevice(_machinenumber,false);
				string strzkfpversion=string.Empty;
				string strfacefunon=string.Empty;
				_axCZKEM.GetSysOption(1,"~ZKFPVersion",out strzkfpversion);
				_axCZKEM.GetSysOption(1,"FaceFunOn",out strfacefunon);
				if(strzkfpversion==null || strzkfpversion.Trim()=="9")
				{
					// Only finger indexes 0..9 are sent as fingerprints. The (int) casts need
					// fingerindex to be an integer column, or unboxing throws.
					dv.RowFilter="fingerindex<10";
					for(int i=0;i<dv.Count;i++)
					{
						_axCZKEM.SSR_SetUserTmpStr(_machinenumber,dv[i]["enrollno"].ToString(),(int)dv[i]["fingerindex"],dv[i]["textprint"].ToString());
					}
				}
				else if(strzkfpversion.Trim()=="10")
				{
					dv.RowFilter="fingerindex<10";
					for(int i=0;i<dv.Count;i++)
					{
						// The fourth argument is passed as a fixed 1.
						_axCZKEM.SetUserTmpExStr(this.MachineNumber,dv[i]["enrollno"].ToString(),(int)dv[i]["fingerindex"],1,dv[i]["textprint"].ToString());
					}
				}
				if(strfacefunon!=null && strfacefunon.Trim()=="1")
				{
					dv.RowFilter="fingerindex=50";
					for(int i=0;i<dv.Count;i++)
					{
						// Sends each face row with index 50 and a length argument of 1024*128,
						// which is 131072.
						_axCZKEM.SetUserFaceStr(_machinenumber,dv[i]["enrollno"].ToString(),50,dv[i]["textprint"].ToString(),1024*128);
					}
				}
				_axCZKEM.EnableDevice(_machinenumber,true);
				return true;
			}
			else
			{
				return false;
			}
		}

		public bool SetFingerStr(string enrollno,int fingerindex,string fingerstr)
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			// Writes one template through the SSR call, whatever the terminal's template version.
			return _axCZKEM.SSR_SetUserTmpStr(_machinenumber,enrollno,fingerindex,fingerstr);
		}

		public bool DeleteFingerStr(string enrollno,int fingerindex)
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			// Deletes the data stored for one finger index.
			return _axCZKEM.SSR_DeleteEnrollData(_machinenumber,enrollno,fingerindex);
		}

		public bool DeleteFingerStr(string enrollno)
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			// Passes 11 as the index. DeleteUserInfo passes 12 to the same call.
			return _axCZKEM.SSR_DeleteEnrollData(_machinenumber,enrollno,11);
		}


		/// <summary>
		/// Builds a multi-line text report with one labelled line per value. The terminal is
		/// disabled only inside try, so finally re-enables it even if building the report throws.
		/// </summary>
		public string GetDeviceStatus()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return null;
			}
			string strinfo="";
			
			_axCZKEM.EnableDevice(_machinenumber,false);
			try
			{
			int iValue=0;
			// Info code 2 is the machine number. GetMachineNo and SetMachineNo use the same code.
			_axCZKEM.GetDeviceInfo(_machinenumber,2,ref iValue);
			strinfo="机器号："+iValue +Environment.NewLine;
			int year=0,month=0,day=0,hour=0,minute=0,second=0;
			_axCZKEM.GetDeviceTime(_machinenumber,ref year,ref month,ref day,ref hour,ref minute,ref second);
			// Throws if the time read failed and left zeros. Finally still re-enables the
			// terminal.
			DateTime dt=new DateTime(year,month,day,hour,minute,second);
			strinfo+="考勤机时间："+dt.ToString("yyyy-MM-dd HH:mm:ss")+Environment.NewLine;

			// Info code 8 is the minimum interval between two records. GetInterval and SetInterval
			// use the same code.
			_axCZKEM.GetDeviceInfo(_machinenumber,8,ref iValue);
			strinfo+="两个考勤记录之间的最小间隔："+iValue+Environment.NewLine;
			_axCZKEM.GetDeviceStatus(_machinenumber,1,ref iValue);
			strinfo+="管理员数量:"+iValue+Environment.NewLine;
			_axCZKEM.GetDeviceStatus(_machinenumber,2,ref iValue);
			strinfo+="登记用户数量:"+iValue+Environment.NewLine;
			_axCZKEM.GetDeviceStatus(_machinenumber,3,ref iValue);
			strinfo+="指纹模板数量:"+iValue+Environment.NewLine;
			_axCZKEM.GetDeviceStatus(_machinenumber,4,ref iValue);
			strinfo+="密码数量:"+iValue+Environment.NewLine;
			_axCZKEM.GetDeviceStatus(_machinenumber,5,ref iValue);
			strinfo+="管理员进行管理:"+iValue+Environment.NewLine;
			_axCZKEM.GetDeviceStatus(_machinenumber,6,ref iValue);
			strinfo+="考勤记录次数:"+iValue+Environment.NewLine;
			_axCZKEM.GetDeviceStatus(_machinenumber,7,ref iValue);
			strinfo+="指纹容量:"+iValue+Environment.NewLine;
			_axCZKEM.GetDeviceStatus(_machinenumber,8,ref iValue);
			strinfo+="用户容量:"+iValue+Environment.NewLine;
			_axCZKEM.GetDeviceStatus(_machinenumber,9,ref iValue);
			strinfo+="记录容量:"+iValue+Environment.NewLine;
			}
			finally
			{
				_axCZKEM.EnableDevice(_machinenumber,true);
			}
			return strinfo;
		}

		public string GetMachineNo()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return null;
			}
			int iValue=0;
			// The SDK result is not checked, so a failed read returns "0".
			_axCZKEM.GetDeviceInfo(_machinenumber,2,ref iValue);
			return iValue.ToString();
		}

		public bool SetMachineNo(string machineno)
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			if(machineno!=null && machineno.Length>0)
			{
				// int.Parse throws for non-numeric text. Only null or empty text goes through the
				// error event.
				return _axCZKEM.SetDeviceInfo(_machinenumber,2,int.Parse(machineno));
			}
			else
			{
				ProcessException("设置机器号失败","机器号不能为空！");
				return false;
			}
		}

		public int GetInterval()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				// Returns -1 when there is no connection, so callers can tell it apart from a real
				// interval of 0 or more.
				return -1;
			}
			int iValue=0;
			_axCZKEM.GetDeviceInfo(_machinenumber,8,ref iValue);
			return iValue;
		}

		public bool SetInterval(int interval)
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			// Zero is accepted. Negative values are reported through the error event.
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

		public bool ClearAll()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			// Clears the terminal's stored data and returns the SDK result.
			return _axCZKEM.ClearKeeperData(_machinenumber);
		}

		public bool ClearAdmin()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			return _axCZKEM.ClearAdministrators(_machinenumber);
		}

		public bool RestartDevice()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			return _axCZKEM.RestartDevice(_machinenumber);

		}

		public bool PoweroffDevice()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			return _axCZKEM.PowerOffDevice(_machinenumber);
		}

		public bool SendMSG(string strmsg)
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			// Uses message id -1 and a start time of today at 00:00. GetMSG reads the same id.
			// RefreshData runs only after a successful write.
			if(_axCZKEM.SetSMS(_machinenumber,-1,253,0,DateTime.Now.ToString("yyyy-MM-dd 00:00"),strmsg))
			{
				_axCZKEM.RefreshData(_machinenumber);
				return true;
			}
			else
			{
				return false;
			}
		}

		public string GetMSG()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return null;
			}
			string strMSG=string.Empty;
			int iMSGType=0;
			int iMSGNO=0;
			string strStartDateTime=string.Empty;
			// Reads message id -1, which SendMSG writes. Returns null if the terminal has none or
			// the read fails.
			if(_axCZKEM.GetSMS(_machinenumber,-1,ref iMSGType,ref iMSGNO,ref strStartDateTime,ref strMSG))
			{
				return strMSG;
			}
			else
			{
				return null;
			}
		}

		public bool ClearMSG()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			// Clears all messages. RefreshData runs only after a successful clear.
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
		/// Lists every user with card number, name and the message whose id equals the user's
		/// enroll number. AcceptChanges at the end marks all rows Unchanged, so UpdateUserMSG sends
		/// only rows edited afterwards.
		/// </summary>
		public DataView GetUserMSG()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return null;
			}
			if(_axCZKEM.ReadAllUserID(_machinenumber))
			{
				int totalrecords = 0;
				_axCZKEM.GetDeviceStatus(_machinenumber, 2, ref totalrecords);
				progressBar1.Value=0;
				progressBar1.Maximum=totalrecords;
				txtAll.Text=totalrecords.ToString();
				string strenrollnumber=string.Empty,strname=string.Empty,strpassword=string.Empty;
				int privilege=0;
				bool enable=false;

				DSAttUserInfo dsattuser=new DSAttUserInfo();
				// Uses the t_attusermsg table of DSAttUserInfo, not the user table that
				// DownloadUserInfo fills.
				DataView dv=dsattuser.t_attusermsg.DefaultView;
				_axCZKEM.EnableDevice(_machinenumber,false);
				string msgstr=string.Empty;
				int startyear=0;
				int startday=0;
				string mtmpstr=string.Empty;
				while(_axCZKEM.SSR_GetAllUserInfo(_machinenumber,out strenrollnumber,out strname,out strpassword,out privilege,out enable))
				{
					DataRowView newrow=dv.AddNew();
					newrow["enrollno"]=strenrollnumber;
					// The card number comes back as a signed value. Negative values are moved into
					// the unsigned 32-bit range: -1 + 4294967296 = 4294967295.
					long cardno = _axCZKEM.get_CardNumber(0);
					if (cardno < 0)
					{
						cardno = ((long)Math.Pow(2, 32) + cardno);
					}
					newrow["cardno"]=cardno.ToString();
					int nindex=strname.IndexOf("\0");
					if(nindex>=0)
					{
						newrow["employeename"]=strname.Substring(0,nindex);
					}
					else
					{
						newrow["employeename"]=strname;
					}
					// The user's own enroll number is passed as the message id. A non-numeric
					// enroll number reads no message.
					int smsid=0;
					if(int.TryParse(strenrollnumber,out smsid) && _axCZKEM.GetSMS(_machinenumber,smsid,ref startyear,ref startday,ref mtmpstr,ref msgstr))
					{
						nindex=msgstr.IndexOf("\0");
						if(nindex>=0)
						{
							newrow["message"]=msgstr.Substring(0,nindex);
						}
						else
						{
							newrow["message"]=msgstr;
						}
					}
					newrow.EndEdit();
					if(this.Visible)
					{
						if(progressBar1.Value<progressBar1.Maximum)
						{
							progressBar1.Value+=1;
							txtCurrent.Text=progressBar1.Value.ToString();
							Application.DoEvents();
						}
					}
				}
				_axCZKEM.EnableDevice(_machinenumber,true);
				dv.Table.Columns["enrollno"].Caption = "考勤登记号码";
				dv.Table.Columns["cardno"].Caption = "卡号";
				dv.Table.Columns["privilege"].Caption = "权限";
				dv.Table.Columns["message"].Caption = "消息";
				dv.Table.Columns["employeename"].Caption = "员工姓名";
				// Without this, every row would be Added and UpdateUserMSG's ModifiedCurrent
				// filter would skip them all.
				dv.Table.AcceptChanges();
				return dv;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Sends only rows edited since the last AcceptChanges. An empty message deletes the user's
		/// message, and text sets it. The message id is the enroll number, which GetUserMSG reads.
		/// Returns true once the loop finishes, whatever the results of the individual calls.
		/// </summary>
		public bool UpdateUserMSG(DataView dv)
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			if(dv!=null)
			{
				_axCZKEM.EnableDevice(_machinenumber,false);
				progressBar1.Value=0;
				// Maximum is the full row count, taken before the ModifiedCurrent filter, so the
				// bar may stop short of the end.
				progressBar1.Maximum=dv.Count;
				txtAll.Text = dv.Count.ToString();
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// The enroll number must be numeric because it doubles as the message id.
					// int.Parse throws otherwise and leaves the terminal disabled.
					int enrollno=int.Parse(dv[i]["enrollno"].ToString());
					if(dv[i]["message"].ToString().Length==0)
					{
						_axCZKEM.DeleteSMS(_machinenumber,enrollno);
					}
					else
					{
						_axCZKEM.SetSMS(_machinenumber,enrollno,254,0,DateTime.Now.ToString("yyyy-MM-dd 00:00"),dv[i]["message"].ToString());
						// Links the user to the message id just written, which is the user's own
						// enroll number.
						_axCZKEM.SSR_SetUserSMS(_machinenumber,dv[i]["enrollno"].ToString(),enrollno);
					}
					if(this.Visible)
					{
						if(progressBar1.Value<progressBar1.Maximum)
						{
							progressBar1.Value+=1;
							txtCurrent.Text=progressBar1.Value.ToString();
							Application.DoEvents();
						}
					}
				}
				// Restores the normal filter and accepts changes, so a second call with no new
				// edits sends nothing.
				dv.RowStateFilter=DataViewRowState.CurrentRows;
				dv.Table.AcceptChanges();
				_axCZKEM.EnableDevice(_machinenumber,true);
				return true;
			}
			else
			{
				return false;
			}
		}

		public bool ClearUserMSG()
		{
			if(!_bconnected)
			{
				_bconnected=Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			return _axCZKEM.ClearUserSMS(_machinenumber);
		}


		/// <summary>
		/// Unlike the other device methods, this and EnableDevice do not connect on demand. They
		/// return false when no connection is recorded.
		/// </summary>
		public bool DisableDevice()
		{
			if(_bconnected)
			{
				return _axCZKEM.EnableDevice(_machinenumber,false);
			}
			else
			{
				return false;
			}
		}

		public bool EnableDevice()
		{
			if(_bconnected)
			{
				return _axCZKEM.EnableDevice(_machinenumber,true);
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Only "READALLTEMPLATE" reaches the terminal, loading all templates through
		/// ReadAllTemplate. Any other command returns true without a device call.
		/// </summary>
		public bool SendCommand(string command)
		{
			if(command=="READALLTEMPLATE")
			{
				return _axCZKEM.ReadAllTemplate(_machinenumber);
			}
			else
				return true;
		}

		public ArrayList GetLogPhotoList()
		{
			return null;
		}

		public bool SavePhotoTo(string filename,string path)
		{
			return false;
		}
		#endregion

        private void ZKMachineControl_MouseDown(object sender, MouseEventArgs e)
        {
            // A left-button press records the point inside the form. Later moves shift the form by
            // the distance from that point.
            if (e.Button == MouseButtons.Left)
            {
                // Any existing MouseMove handler, including the one wired in InitializeComponent,
                // is removed first, so exactly one handler is active while dragging.
                this.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseMove);
                this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseMove);
                _mouseDownX = e.X;
                _mouseDownY = e.Y;
            }
        }

        /// <summary>
        /// Client coordinates of the left-button press. They stay fixed during a drag because the
        /// form moves under the pointer.
        /// </summary>
        int _mouseDownX;
        int _mouseDownY;

        private void ZKMachineControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // Moves the form by the pointer's offset from the press point. A press at (10,5) and a
            // move to (30,8) shifts the form 20 right and 3 down.
            Point p = new Point(this.Location.X + (e.X - _mouseDownX), this.Location.Y + (e.Y - _mouseDownY));
            this.Location = p;
        }

        private void ZKMachineControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Detaches the handler when the button is released. It is re-attached on the next
                // left press. The button check in MouseMove also ignores moves with no button
                // held.
                this.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.ZKMachineControl_MouseMove);
            }
        }
    }

}
