/*
 * Wraps an attendance and access-control device, reached through the ActiveX control _axrealand,
 * in a small always-on-top progress window. Callers set the connection fields (type, port or
 * address, machine number), then call any device method; each one connects lazily, returns null,
 * false or -1 if the connection fails, and otherwise forwards to the control. Bulk transfers
 * disable the device, stream records one by one into typed DataSet views while advancing the
 * progress bar, and enable the device again before returning. Errors are raised through
 * FireBusinessError, which the constructor routes to Log.AddLog. Bell and time-zone tables are
 * packed into pinned int arrays whose addresses are handed to the control.
 */
namespace att.business.function 
{
    using att.business.dataset;
    using etier.business;
    using etier.business.common;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using AxSBXPCLib;
    
    public class EtierControl : Form, IMachineControl, BaseBI, IAccessControl 
    {
        /// <summary>
        /// Backing delegate for FireBusinessError; ProcessException invokes it directly, and the
        /// constructor's own subscription keeps it non-null.
        /// </summary>
        private BusinessErrorEventHandler cl;
        /// <summary>
        /// Backing delegate for OnReceiveCheckRecord; the constructor subscribes an empty handler
        /// to it.
        /// </summary>
        private RecieveCheckEventHandler cm;
        protected Label txtAll;
        private Label label3;
        protected Label txtCurrent;
        private Label label1;
        protected ProgressBar progressBar1;
        protected Label txtStatus;

        /// <summary>
        /// The add and remove accessors are Synchronized, so subscriptions from different threads
        /// lock on this instance and cannot lose each other's delegates.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.cl += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.cl -= value;
            }
        }

        public event RecieveCheckEventHandler OnReceiveCheckRecord
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.cm += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.cm -= value;
            }
        }
        /// <summary>
        /// Any value other than exactly "TCP/IP" makes Connect take the serial path.
        /// </summary>
        private string _connecttype="RS232/RS485";
        /// <summary>
        /// Holds the IP address for TCP/IP, but on the serial path it holds the serial port number
        /// as text, which Connect parses with int.Parse; "-1" is treated as a registration failure.
        /// </summary>
        private string _ipaddress=null;
        private int _ipport=5005;
        protected bool _bconnected=false;
        /// <summary>
        /// Passed only to ConnectTcpip; serial connections do not use it.
        /// </summary>
        private int _commpassword=0;
        protected int _machinenumber=1;
        /// <summary>
        /// Passed only to ConnectSerial.
        /// </summary>
        private int _baudrate = 38400;

        public AxSBXPC _axrealand;

        public EtierControl()
        {
            // InitializeComponent must run first because it creates _axrealand, which the next
            // line subscribes to.
            this.InitializeComponent();
            this._axrealand.OnReceiveEvent += new _DSBXPCEvents_OnReceiveEventEventHandler(this._axrealand_OnReceiveEvent);
            // Subscribing the logger here means ProcessException always has at least one handler,
            // so raising cl cannot hit a null delegate.
            this.FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
            this.OnReceiveCheckRecord += new RecieveCheckEventHandler(this.EtierControl_OnReceiveCheckRecord);
            // Any exception from DotNET is swallowed, so construction still succeeds if this call
            // fails.
            try {
                _axrealand.DotNET();
            } catch {
            }

        }

        protected override void Dispose(bool disposing)
        {
            // The control is disconnected only when this instance believes it is connected, before
            // the form and its child controls are disposed.
            if (this._bconnected){
                this._axrealand.Disconnect();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reports an error through the FireBusinessError event, passing the message first and the
        /// operation text second, as BusinessErrorEventArgs expects.
        /// </summary>
        protected void ProcessException(string strOperateInfo, string strErrMsg)
        {
            this.cl(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }

        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            Log.AddLog(e.ErrMsg);
        }

        /// <summary>
        /// Copies the first `bytes` bytes of src into the memory of dst, reinterpreting them as
        /// ints; dst must hold at least bytes/4 elements. SetBellTime uses it to pack 36 bytes into
        /// 9 ints.
        /// </summary>
        public void ByArr2IntArr(int[] dst,byte[] src,int bytes)
        {
            // Pinning stops the garbage collector from moving dst while Marshal.Copy writes
            // through its raw address.
            GCHandle gchDest=GCHandle.Alloc(dst,GCHandleType.Pinned);
            IntPtr ptrDest=gchDest.AddrOfPinnedObject();
            // copy from managed CLR array (source) to pinned array (destination)
            Marshal.Copy(src, 0, ptrDest, bytes);
            gchDest.Free();
        }

        /// <summary>
        /// Inverse of ByArr2IntArr: copies the first `bytes` bytes of the pinned int array src into
        /// dst. GetBellTime uses it to unpack 9 ints into 36 bytes.
        /// </summary>
        public void IntArr2ByArr(byte[] dst,int[] src,int bytes)
        {
            GCHandle gchSrc=GCHandle.Alloc(src,GCHandleType.Pinned);
            IntPtr ptrSrc=gchSrc.AddrOfPinnedObject();
            // copy from pinned array (source) to managed CLR array (destination)
            Marshal.Copy(ptrSrc, dst, 0, bytes);
            gchSrc.Free();
        }

        /// <summary>
        /// Lays out the progress bar, the "current / total" labels and the status label, and hosts
        /// the ActiveX control, whose saved state is read from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager manager = new ResourceManager(typeof(EtierControl));
            this.txtAll = new Label();
            this.label3 = new Label();
            this.txtCurrent = new Label();
            this.label1 = new Label();
            this.progressBar1 = new ProgressBar();
            this.txtStatus = new Label();
            this._axrealand = new AxSBXPC();
            ((ISupportInitialize)this._axrealand).BeginInit();
            base.SuspendLayout();
            this.txtAll.Location = new Point(0x126, 0x1f);
            this.txtAll.Name = "txtAll";
            this.txtAll.Size = new Size(40, 0x17);
            this.txtAll.TabIndex = 10;
            this.txtAll.Text = "0";
            this.label3.Location = new Point(0xf6, 0x1f);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x30, 0x17);
            this.label3.TabIndex = 9;
            this.label3.Text = "/ 共：";
            this.txtCurrent.Location = new Point(0xce, 0x1f);
            this.txtCurrent.Name = "txtCurrent";
            this.txtCurrent.Size = new Size(40, 0x17);
            this.txtCurrent.TabIndex = 8;
            this.txtCurrent.Text = "0";
            this.label1.Location = new Point(0x9e, 0x1f);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x30, 0x17);
            this.label1.TabIndex = 7;
            this.label1.Text = "当前：";
            this.progressBar1.Dock = DockStyle.Top;
            this.progressBar1.Location = new Point(0, 0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(0x158, 0x17);
            this.progressBar1.TabIndex = 6;
            this.txtStatus.AutoSize = true;
            this.txtStatus.Location = new Point(8, 0x20);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.Size = new Size(0, 0x11);
            this.txtStatus.TabIndex = 0xc;
            this._axrealand.Enabled = true;
            this._axrealand.Location = new Point(0x150, 0x30);
            this._axrealand.Name = "_axrealand";
            this._axrealand.OcxState = (AxHost.State) manager.GetObject("_axrealand.OcxState");
            this._axrealand.Size = new Size(100, 0x32);
            this._axrealand.TabIndex = 13;
            this.AutoScaleBaseSize = new Size(6, 14);
            base.ClientSize = new Size(0x158, 0x38);
            base.Controls.Add(this._axrealand);
            base.Controls.Add(this.txtStatus);
            base.Controls.Add(this.txtAll);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.txtCurrent);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.progressBar1);
            base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "EtierControl";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            base.TopMost = true;
            ((ISupportInitialize)this._axrealand).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The ProgressBar setter throws ArgumentOutOfRangeException for values outside
        /// Minimum..Maximum.
        /// </summary>
        public int ProgressValue
        {
            get
            {
                return this.progressBar1.Value;
            }
            set
            {
                this.progressBar1.Value = value;
            }
        }

        public int MachineNumber
        {
            get
            {
                return this._machinenumber;
            }
            set
            {
                this._machinenumber=value;
            }
        }
        /// <summary>
        /// Read-only; only Connect and Disconnect change the flag, so it reflects the last outcome
        /// and does not poll the device.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return this._bconnected;
            }
        }

        public string ConnectType
        {
            get
            {
                return this._connecttype;
            }
            set
            {
                this._connecttype = value;
            }
        }

        public string IPAddress
        {
            get
            {
                return this._ipaddress;
            }
            set
            {
                this._ipaddress = value;
            }
        }

        public int IPPort
        {
            get
            {
                return this._ipport;
            }
            set
            {
                this._ipport=value;
            }
        }

        public int Baudrate
        {
            get
            {
                return this._baudrate;
            }
            set
            {
                this._baudrate = value;
            }
        }

        public int CommPassword
        {
            get
            {
                return this._commpassword;
            }
            set
            {
                this._commpassword=value;
            }
        }

        /// <summary>
        /// Virtual, so a derived controller can report a different SDK type.
        /// </summary>
        public virtual string MachineControlType
        {
            get
            {
                return SDKType.ETIER;
            }
        }

        #region 连接操作
        /// <summary>
        /// Chooses the transport from _connecttype. For example, ConnectType "RS232/RS485" with
        /// IPAddress "3" calls ConnectSerial(machine, 3, 38400), while "TCP/IP" calls ConnectTcpip
        /// with the address, port and comm password. The returned flag is also stored in
        /// _bconnected.
        /// </summary>
        public bool Connect()
        {
            if(this._connecttype=="TCP/IP")
            {
                // The address is passed by ref, so the control may write back into _ipaddress. On
                // this path an existing connection is not closed first.
                this._bconnected = _axrealand.ConnectTcpip(_machinenumber,ref _ipaddress,_ipport,_commpassword);
            }
            else
            {
                // On the serial path any existing connection is dropped before reconnecting.
                if(this._bconnected)
                {
                    Disconnect();
                }
                // An empty or null port raises an error event and leaves _bconnected false,
                // because Disconnect above has already cleared it.
                if(_ipaddress==null || _ipaddress.Length==0)
                {
                    this.ProcessException("连接失败","没有指定串口号！");
                }
                else if(_ipaddress=="-1")
                {
                    this.ProcessException("连接失败","考勤机未注册或者注册码不正确！");
                }
                else if(_ipaddress!=null && _ipaddress.Length>0)
                {
                    // int.Parse throws FormatException for a port string that is not numeric;
                    // Connect has no catch, so the exception reaches the caller.
                    this._bconnected = _axrealand.ConnectSerial(_machinenumber,int.Parse(_ipaddress),_baudrate);							
                }
            }
            return this._bconnected;
        }

        /// <summary>
        /// Always calls the control and clears the flag, even when no connection was open.
        /// </summary>
        public void Disconnect()
        {
            _axrealand.Disconnect();
            this._bconnected=false;
        }
        #endregion

        #region 设备操作
        /// <summary>
        /// Shows the lazy-connect pattern that most device methods share: connect if needed, give
        /// up with a failure value if that fails, then query the control. Here the control fills
        /// the serial number through a ref string.
        /// </summary>
        public string GetSerialNumber()
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected )
                return null;
            string sn = string.Empty;
            _axrealand.GetSerialNumber(_machinenumber, ref sn);
            return sn;
        }
        
        /// <summary>
        /// Returns the device clock as "yyyy-MM-dd HH:mm". The seconds value is read but the
        /// DateTime is built with 0 seconds, and an out-of-range date from the device makes the
        /// constructor throw, which the catch turns into null.
        /// </summary>
        public string GetMachineTime()
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return null;
            try
            {
                int y=0;
                int m=0;
                int d=0;
                int h=0;
                int M=0;
                int s=0;
                int doweek=0;
                this._axrealand.GetDeviceTime(this._machinenumber,ref y,ref m,ref d,ref h,ref M,ref s,ref doweek);
                DateTime dt=new DateTime(y,m,d,h,M,0);
                return dt.ToString("yyyy-MM-dd HH:mm");
            } 
            catch 
            {
                return null;
            }
        }
        
        public bool SetMachineTime(DateTime dt)
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return false;
            return this._axrealand.SetDeviceTime(this._machinenumber);
        }

        /// <summary>
        /// Returns false without contacting the device.
        /// </summary>
        public bool SetMachineIP(string ipaddress)
        {
            return false;
        }

        /// <summary>
        /// Returns null both when not connected and when GetProductCode reports failure.
        /// </summary>
        public string GetMachineSpec()
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return null;
            string s = string.Empty;
            if(!this._axrealand.GetProductCode(_machinenumber,ref s))
                return null;
            return s;
        }
        #endregion
        

        #region 考勤记录操作
        /// <summary>
        /// With all=true, delegates to DownloadAllAttRecords. Otherwise it reads the count from
        /// device status 6, which GetDeviceStatus labels as the attendance record count. If that
        /// count is positive it disables the device, reads the general log and returns one
        /// attendance row per record. The device is re-enabled on every path after connecting; null
        /// means not connected, no records, or an exception.
        /// </summary>
        public virtual DataView DownloadAttRecords(string machineid,bool all)
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return null;
            if (all)
            {
                return DownloadAllAttRecords(machineid);
            }
            DataView dv=null;
            int logcount=0;
            // A zero or failed count skips the download entirely, so dv stays null, although the
            // device is still re-enabled below.
            this._axrealand.GetDeviceStatus(_machinenumber,6, ref logcount);
            if(logcount>0)
            {
                // Disabling the device with 0 before ReadGeneralLogData follows the same disable,
                // read, enable bracket used by the other bulk operations.
                _axrealand.EnableDevice(_machinenumber,0);
                if(_axrealand.ReadGeneralLogData(_machinenumber))
                {
                    this.progressBar1.Value = 0;
                    this.progressBar1.Maximum = logcount;
                    this.txtAll.Text = logcount.ToString();
                    int dwenrollnumber1 = 0;
                    int dwtmachinenumber = 0;
                    int dwemachinenumber = 0;
                    int dwverifymode = 0;
                    int idwyear = 0;
                    int idwmonth = 0;
                    int idwday = 0;
                    int idwhour = 0;
                    int idwminute = 0;
                    int idwsecond = 0;
                    DSAttRecord ds = new DSAttRecord();
                    dv = ds.t_attrecord.DefaultView;
                    try 
                    {
						// The serial number is fetched once and stamped into every row's
						// description, so rows from different machines can be told apart.
						string description=this.GetSerialNumber();
                        // GetGeneralLogData fills the ref variables with the next record and
                        // returns false when none are left, which ends the loop.
                        while(_axrealand.GetGeneralLogData(_machinenumber,ref dwtmachinenumber,ref dwenrollnumber1,ref dwemachinenumber ,ref dwverifymode ,ref idwyear ,ref idwmonth,ref idwday, ref idwhour ,ref idwminute , ref idwsecond))
                        {
                            DataRowView row = dv.AddNew();
                            row["cardno"]=dwenrollnumber1;
                            // Verify mode 1 becomes fingerprint sign-in, 3 becomes card sign-in,
                            // and every other value, including unknown ones, becomes password
                            // sign-in.
                            if(dwverifymode==1)
                            {
                                row["checktype"]="指纹签卡";
                            }
                            else if(dwverifymode==3)
                            {
                                row["checktype"]="磁卡签卡";
                            }
                            else
                            {
                                row["checktype"]="密码签卡";
                            }
                            // An invalid date from the device throws here; the catch then discards
                            // every row read so far and returns null.
                            DateTime dt=new DateTime(idwyear,idwmonth,idwday,idwhour,idwminute,idwsecond);
                            row["checkdate"]=dt.ToString("yyyy-MM-dd");
                            // Date and time go into separate columns. checktime is truncated to
                            // minutes, so 08:30:59 is stored as "08:30".
                            row["checktime"]=dt.ToString("HH:mm");
							row["description"]=description;
                            row["attmachineid"] = machineid;
                            row.EndEdit();
                            // The progress bar advances only while the window is visible and stays
                            // at or below Maximum, so extra records never throw from the bar.
                            if ( this.Visible && this.progressBar1.Value < this.progressBar1.Maximum )
                            {
                                this.progressBar1.Value += 1;
                                this.txtCurrent.Text = this.progressBar1.Value.ToString();			
                                this.progressBar1.Update();
                            }
                        }
						// A timestamped XML copy of the downloaded table, for example
						// attdata/20240101083000.xml, is written under the process's current
						// directory. The directory is created on first use.
						if(!Directory.Exists(Directory.GetCurrentDirectory()+"/attdata"))
							Directory.CreateDirectory(Directory.GetCurrentDirectory()+"/attdata");
						ds.WriteXml(Directory.GetCurrentDirectory()+"/attdata/"+DateTime.Now.ToString("yyyyMMddHHmmss")+".xml");
                    } 
                    catch ( Exception e) 
                    {
                        dv=null;
                        this.ProcessException("下载记录失败", e.Message );
                    }
                }
            }
            _axrealand.EnableDevice(_machinenumber,1);
            return dv;
        }

        /// <summary>
        /// Same row mapping as the incremental download, but it reads the full log through
        /// ReadAllGLogData and GetAllGLogData. It neither connects on its own nor updates the
        /// progress bar, and it returns null when the read fails or throws.
        /// </summary>
        public DataView DownloadAllAttRecords(string machineid)
        {
            DataView dv = null;
            // The device is disabled before the read and re-enabled after it, whatever the
            // outcome.
            _axrealand.EnableDevice(_machinenumber, 0);
            if (_axrealand.ReadAllGLogData(_machinenumber))
            {
                int EnrollNumber = 0;
                int dwTMachineNumber = 0;
                int dwEMachineNumber = 0;
                int idwVerifyMode = 0;
                int idwYear = 0;
                int idwMonth = 0;
                int idwDay = 0;
                int idwHour = 0;
                int idwMinute = 0;
                int idwSecond = 0;
                DSAttRecord ds = new DSAttRecord();
                dv = ds.t_attrecord.DefaultView;
                try 
                {
                    string description = this.GetSerialNumber();
                    while(_axrealand.GetAllGLogData(_machinenumber, ref dwTMachineNumber,ref EnrollNumber,ref dwEMachineNumber , ref idwVerifyMode, ref idwYear, ref idwMonth, ref idwDay, ref idwHour, ref idwMinute, ref idwSecond))
                    {
                        DataRowView row = dv.AddNew();
                        row["cardno"]=EnrollNumber;
                        if(idwVerifyMode==1)
                        {
                            row["checktype"]="指纹签卡";
                        }
                        else if(idwVerifyMode==3)
                        {
                            row["checktype"]="磁卡签卡";
                        }
                        else
                        {
                            row["checktype"]="密码签卡";
                        }
                        DateTime dt=new DateTime(idwYear,idwMonth,idwDay,idwHour,idwMinute,idwSecond);
                        row["checkdate"]=dt.ToString("yyyy-MM-dd");
                        row["checktime"]=dt.ToString("HH:mm");
                        row["description"]=description;
                        row["attmachineid"] = machineid;
                        row.EndEdit();
                    }
                    // A failure while saving the XML copy also lands in the catch, so rows already
                    // built are discarded and null is returned.
                    if(!Directory.Exists(Directory.GetCurrentDirectory()+"/attdata"))
                        Directory.CreateDirectory(Directory.GetCurrentDirectory()+"/attdata");
                    ds.WriteXml(Directory.GetCurrentDirectory()+"/attdata/"+DateTime.Now.ToString("yyyyMMddHHmmss")+".xml");
                } 
                catch ( Exception e) 
                {
                    dv=null;
                    this.ProcessException("下载记录失败", e.Message );
                }
            }
            _axrealand.EnableDevice(_machinenumber, 1);
            return dv;
        }

        /// <summary>
        /// Empties the device's general log through EmptyGeneralLogData and returns the control's
        /// result.
        /// </summary>
        public bool DeleteAttRecords()
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return false;
            return _axrealand.EmptyGeneralLogData(_machinenumber);			
        }

        /// <summary>
        /// Builds a CRLF-separated report of machine number, clock, minimum record interval and
        /// status counters 1 to 7, each labelled in the text. The clock's seconds are fixed at 0,
        /// so the report always prints ":00".
        /// </summary>
        public virtual string GetDeviceStatus()
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return null;
            string info="";

            int dwMachineNumber=0;

            // dwMachineNumber is reused below for info code 8 and status 1, so each line prints
            // the value just read.
            _axrealand.GetDeviceInfo(_machinenumber,2, ref dwMachineNumber);
            info+="机器号："+dwMachineNumber+"\r\n";
            int y=0;
            int m=0;
            int d=0;
            int h=0;
            int M=0;
            int s=0;
            int doweek=0;
            this._axrealand.GetDeviceTime(this._machinenumber,ref y,ref m,ref d,ref h,ref M,ref s,ref doweek);
            DateTime dt=new DateTime(y,m,d,h,M,0);
            info+="考勤机时间："+dt.ToString("yyyy-MM-dd HH:mm:ss")+"\r\n";
            _axrealand.GetDeviceInfo(_machinenumber,8, ref dwMachineNumber);
            info+="两个考勤记录之间的最小间隔："+dwMachineNumber+"\r\n";
            _axrealand.GetDeviceStatus(_machinenumber,1, ref dwMachineNumber);
            info+="管理员数量:"+dwMachineNumber+"\r\n";

            int iValue = 0;
            _axrealand.GetDeviceStatus(_machinenumber,2, ref iValue);
            info+="登记用户数量:"+iValue+"\r\n";
            _axrealand.GetDeviceStatus(_machinenumber,3, ref iValue);
            info+="指纹模板数量:"+iValue+"\r\n";
            _axrealand.GetDeviceStatus(_machinenumber,4, ref iValue);
            info+="密码数量:"+iValue+"\r\n";
            _axrealand.GetDeviceStatus(_machinenumber,5, ref iValue);
            info+="管理员进行管理:"+iValue+"\r\n";
            _axrealand.GetDeviceStatus(_machinenumber,6, ref iValue);
            info+="考勤记录次数:"+iValue+"\r\n";
            _axrealand.GetDeviceStatus(_machinenumber,7, ref iValue);
            info+="登记卡片数量::"+iValue+"\r\n";
            return info;
        }

        /// <summary>
        /// Reads device status 7 without connecting first; returns -1 when the control reports
        /// failure.
        /// </summary>
        public int GetMachineUserNumber
        {
            get
            {
                int iValue = 0;
                if(! _axrealand.GetDeviceStatus(_machinenumber,7, ref iValue))
                    iValue = -1;
                return iValue;
            }

        }

        /// <summary>
        /// Returns info code 2, the value GetDeviceStatus prints as the machine number, as text.
        /// </summary>
        public string GetMachineNo()
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return null;
            int dwMachineNumber=0;
            this._axrealand.GetDeviceInfo(_machinenumber,2, ref dwMachineNumber);
            return dwMachineNumber.ToString();
        }

        public bool SetMachineNo(string machineno)
        {
            return false;
        }
		
        /// <summary>
        /// Reads info code 8, which GetDeviceStatus labels as the minimum interval between two
        /// attendance records; returns -1 when it cannot connect.
        /// </summary>
        public int GetInterval()
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return -1;
            int dwVal=0;
            this._axrealand.GetDeviceInfo(_machinenumber, 8, ref dwVal);
            return dwVal;
        }

        /// <summary>
        /// A negative interval is rejected with an error event and false, without contacting the
        /// device; 0 and above are written to info code 8.
        /// </summary>
        public bool SetInterval(int interval)
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return false;
            bool bReturn=false;
            if(interval>=0)
            {
                bReturn=this._axrealand.SetDeviceInfo(_machinenumber,8,interval);			
            }
            else
            {
                this.ProcessException("设置签卡间隔失败","签卡间隔不能小于0！");
                bReturn = false;
            }
            return bReturn;			
        }

        #endregion

        #region 权限操作
        /// <summary>
        /// Forwards to ClearKeeperData and returns its result.
        /// </summary>
        public bool ClearAll()
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return false;
            return this._axrealand.ClearKeeperData(_machinenumber);
        }

        /// <summary>
        /// Demotes every user with a non-zero privilege. It walks all user IDs and calls
        /// ModifyPrivilege with backup number 11 and privilege 0 for each one. The result is true
        /// only if ReadAllUserID succeeded and no exception occurred, and the device is re-enabled
        /// in every case.
        /// </summary>
        public bool ClearAdmin()
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return false;
            bool bReturn=false;
            _axrealand.EnableDevice(_machinenumber, 0);
            try 
            {
                if(_axrealand.ReadAllUserID(_machinenumber))
                {
                    int logcount=0;
                    // Status 2 sets the progress maximum and total label, but this loop never
                    // advances the bar.
                    this._axrealand.GetDeviceStatus(_machinenumber,2, ref logcount);
                    this.progressBar1.Value = 0;
                    this.progressBar1.Maximum = logcount;
                    this.txtAll.Text = logcount.ToString();
                    int dwPrivilege=0;
                    int dwEnrollNumber = 0; 
                    int dwBackupNumber = 0;
                    int dwEnable = 0;
                    int dwEMachineNumber = 0;
                    while(_axrealand.GetAllUserID(this._machinenumber, ref dwEnrollNumber,ref dwEMachineNumber,  ref dwBackupNumber,ref dwPrivilege,ref dwEnable))
                    {
                        // GetAllUserID can return a user once per backup number, so the same user
                        // may be demoted more than once.
                        if(dwPrivilege!=0)
                        {
                            _axrealand.ModifyPrivilege(this._machinenumber, dwEnrollNumber,dwEMachineNumber, 11,0);
                        }
                    }
                    bReturn=true;
                }
            } 
            catch ( Exception e) 
            {
                this.ProcessException("清除管理员", e.Message);
            }
            this.EnableDevice();
            return bReturn;
        }

        /// <summary>
        /// Returns false without contacting the device.
        /// </summary>
        public bool RestartDevice()
        {
            return false;
        }

        public bool PoweroffDevice()
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return false;
            return this._axrealand.PowerOffDevice(_machinenumber);
        }
        #endregion

        #region 短信息操作
        /// <summary>
        /// Unlike the other operations this does not connect on its own; it sends only when already
        /// connected and otherwise returns false.
        /// </summary>
        public bool SendMSG(string strmsg)
        {
            if(this._bconnected)
            {
                // The text is wrapped in a VariantWrapper so COM passes it by reference as a
                // VARIANT, which SetCompanyName takes as a ref object.
                object vMsg=new VariantWrapper(strmsg);
                return this._axrealand.SetCompanyName(this._machinenumber,1,ref vMsg);
            }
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
        #endregion

        #region 用户数据操作
        /// <summary>
        /// Builds one user row per enrollment number from GetAllUserID, which can yield the same
        /// user several times, once per backup number. Backup 10 fills password, backup 11 fills
        /// cardno, and lower numbers only ensure the row exists. Returns null if not connected, if
        /// the read fails, or on any exception, and always re-enables the device.
        /// </summary>
        public virtual DataView DownloadUserInfo()
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return null;
            DataView dv=null;
            try 
            {
                this.DisableDevice();
                if (_axrealand.ReadAllUserID(_machinenumber))
                {
                    int logcount=0;
                    int fingercount=0;
                    int passcount=0;
                    int cardcount=0;
                    int facecount=0;
                    this._axrealand.GetDeviceStatus(_machinenumber,1, ref logcount);
                    this._axrealand.GetDeviceStatus(_machinenumber,2, ref fingercount);
                    this.progressBar1.Value = 0;
                    // The total is status 1 plus status 2; the other three counters stay 0.
                    // Example: status values 2 and 50 give a maximum of 52.
                    this.progressBar1.Maximum = logcount+fingercount+passcount+cardcount+facecount;
                    this.txtAll.Text = this.progressBar1.Maximum.ToString();
                    int dwEnrollNumber = 0; 
                    string EnrollName = string.Empty;
                    int Privilege=0;
                    int BackupNumber=0;
                    int Enabled=0;
                    int tmpData=0;
                    int EMachineNumber=0;
                    dv=new DSAttUserInfo().t_attuserinfo.DefaultView;
                    while(_axrealand.GetAllUserID(this._machinenumber, ref dwEnrollNumber,ref EMachineNumber,  ref BackupNumber,ref Privilege,ref tmpData))
                    {
                        // Filtering on enrollno finds the row already created for this user, which
                        // merges several backup entries into one row. The filter is cleared after
                        // the loop so the returned view shows every row.
                        dv.RowFilter="enrollno='"+dwEnrollNumber+"'";
                        DataRowView row;
                        if(dv.Count==0)
                        {
                            row=dv.AddNew();
                            row["enrollno"]=dwEnrollNumber;
                            EnrollName = string.Empty;
                            // The name is looked up only when a user's row is first created, and
                            // the progress bar advances once per distinct user.
                            _axrealand.GetUserName1(this._machinenumber, dwEnrollNumber, ref EnrollName);
                            if(EnrollName!=null)
                            {
                                row["employeename"]=EnrollName.ToString().Trim();
                            }
                            this.progressBar1.Value += 1;
                            this.txtCurrent.Text = this.progressBar1.Value.ToString();
                        }
                        else
                        {
                            row=dv[0];
                        }
                        if(BackupNumber<10)
                        {
                            row.EndEdit();
                        }
                        else
                        {
                            object dwEnrollPass=null;

                            if(BackupNumber==11)//卡
                            {
                                // For the card entry the card number comes back in the Enabled ref
                                // argument and is stored as text.
                                if(this._axrealand.GetEnrollData(_machinenumber, dwEnrollNumber,EMachineNumber,11,ref Privilege,ref dwEnrollPass, ref Enabled))
                                {
                                    row["cardno"]=Enabled.ToString();
                                }
                            }
                            else if(BackupNumber==10)
                            {
                                // For the password entry the password also comes back in Enabled
                                // and is stored as a number.
                                if(this._axrealand.GetEnrollData(_machinenumber, dwEnrollNumber,EMachineNumber,10,ref Privilege,ref dwEnrollPass,ref Enabled))
                                {
                                    row["password"]=Enabled;
                                }
                            }
                            // Privilege 0, 1 and 2 map to ordinary user, administrator and
                            // enroller; any other value leaves the column unset.
                            if (Privilege==0)
                            {
                                row["privilege"]="一般用户";
                            }
                            else if(Privilege==1) 
                            {
                                row["privilege"]="管理员";
                            }
                            else if(Privilege==2) 
                            {
                                row["privilege"]="登记员";
                            }
                            row.EndEdit();
                        }
                    }
                    dv.RowFilter=null;
                    // Captions give the columns display names. Several of them, such as employeeid
                    // and amount, are never filled by this download.
                    dv.Table.Columns["attuserinfoid"].Caption="考勤用户编号";
                    dv.Table.Columns["employeeid"].Caption="员工编号";
                    dv.Table.Columns["enrollno"].Caption="考勤登记号码";
                    dv.Table.Columns["cardno"].Caption="卡号";
                    dv.Table.Columns["amount"].Caption="余额";
                    dv.Table.Columns["password"].Caption="密码";
                    dv.Table.Columns["privilege"].Caption="权限";
                    dv.Table.Columns["description"].Caption="备注";
                    dv.Table.Columns["employeename"].Caption="员工姓名";
                }
                else
                {
                    dv=null;
                }
            } 
            catch
            {
                dv=null;
            }
            this.EnableDevice();
            return dv;
        }

        /// <summary>
        /// Same as the two-argument overload with no fingerprint view, so fingerprints are left
        /// alone.
        /// </summary>
        public virtual bool UploadUserInfo(DataView dv)
        {
            return this.UploadUserInfo(dv,null);
        }

        /// <summary>
        /// For each user row it maps the privilege text to 0, 1 or 2. It then sets or deletes the
        /// card (backup 11), uploads fingerprints from dvfinger, sets or deletes the password
        /// (backup 10) and writes the name. A failure on one user raises an error event and the
        /// loop moves to the next user. The method returns true once the loop finishes, false if dv
        /// is empty, the connection fails, or the outer try throws.
        /// </summary>
        public virtual bool UploadUserInfo(DataView dv,DataView dvfinger)
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected)
                return false;            
            bool bReturn=false;
            if(dv!=null && dv.Count>0)
            {
                bool bfing=dvfinger!=null && dvfinger.Count>0;
                this.DisableDevice();
                try 
                {					
                    this.progressBar1.Value = 0;
                    this.progressBar1.Maximum = dv.Count;
                    this.txtAll.Text = dv.Count.ToString();
                    int dwPrivilege=0;
                    string strEnrollNumber=string.Empty;
                    object vEnrollNumber,vBadgeNumber;
                    string strEnrollName;
                    string strPassword;
                    string userPrivilege;
                    int fingercount;
                    // When the user view has a 指纹数 (fingerprint count) column, that count feeds
                    // the password decision below; otherwise fingercount starts at -1.
                    bool usefinger=dv.Table.Columns.IndexOf("指纹数")>=0;
                    foreach(DataRowView row in dv)
                    {
                        string cardno=row["cardno"].ToString();
                        strEnrollNumber=row["enrollno"].ToString();
                        // Both wrappers hold the enrollment number as text and are passed by ref
                        // as the enroll-data argument; the numeric card or password goes in the
                        // last parameter.
                        vEnrollNumber = new VariantWrapper(strEnrollNumber);
                        vBadgeNumber=new VariantWrapper(strEnrollNumber);
                        strEnrollName=row["employeename"].ToString();
                        strPassword=row["password"].ToString();
                        fingercount=usefinger?int.Parse(row["指纹数"].ToString()):-1;
                        userPrivilege=row["privilege"].ToString();
                        if(userPrivilege.Equals("管理员"))
                        {
                            dwPrivilege=1;
                        }
                        else  if(userPrivilege.Equals("登记员"))
                        {
                            dwPrivilege=2;
                        }
                        else 
                        {
                            dwPrivilege=0;
                        }
                        if(strEnrollNumber.Length>0)
                        {
                            try	
                            {
                                int idwEnrollNumber=int.Parse(strEnrollNumber);
                                if(cardno.Length>0)
                                {
                                    // An empty cardno deletes any card on the device; a
                                    // non-numeric one makes int.Parse throw, which skips the rest
                                    // of this user's settings.
                                    this._axrealand.SetEnrollData(this._machinenumber,idwEnrollNumber,this._machinenumber,11,dwPrivilege,ref vEnrollNumber,int.Parse(cardno));
                                }
                                else
                                {
                                    this._axrealand.DeleteEnrollData(this._machinenumber,idwEnrollNumber,this._machinenumber,11);
                                }
                                if(bfing)
                                {
                                    // The filter narrows dvfinger to this user's rows and replaces
                                    // fingercount with their count, so a user with no fingerprint
                                    // rows ends up with fingercount 0.
                                    dvfinger.RowFilter="enrollno='"+strEnrollNumber+"'";
                                    fingercount=dvfinger.Count;
                                    if(fingercount>0)
                                    {
                                        foreach(DataRowView rowf in dvfinger)
                                        {
                                            string textprint=rowf["textprint"].ToString();
                                            int[] temp=null;
                                            string[] cstr;
                                            // textprint holds a comma-separated list of ints, for
                                            // example "12,34,56" becomes {12, 34, 56}. An empty
                                            // string splits into one empty element, and
                                            // Convert.ToInt32 throws on it.
                                            cstr = textprint.Split(',');
                                            if(cstr!=null)
                                            {
                                                temp = new int[cstr.Length];
                                                for(int i=0;i<cstr.Length;i++)
                                                {
                                                    temp[i]=Convert.ToInt32(cstr[i]);
                                                }
                                            }
                                            object vTextprint=new VariantWrapper(temp);
                                            int fingerindex=(int)rowf["fingerindex"];
                                            // Each failed fingerprint upload is only logged and
                                            // does not stop the user's other settings.
                                            if(!this._axrealand.SetEnrollData(this._machinenumber,idwEnrollNumber,this._machinenumber,fingerindex,dwPrivilege,ref vTextprint,0))
                                            {
                                                Log.AddLog(strEnrollNumber+"指纹"+fingerindex+"登记失败!");
                                            }
                                        }
                                    }
                                }
                                // A given password is stored under backup 10. With no password,
                                // and when fingercount is 0 and there is no card, the fixed value
                                // 88888 is stored instead; in every other case any password on the
                                // device is deleted. Example: no 指纹数 column and no dvfinger leaves
                                // fingercount at -1, so the password is deleted rather than set.
                                if(strPassword.Length>0)
                                {
                                    this._axrealand.SetEnrollData(this._machinenumber,idwEnrollNumber,this._machinenumber,10,dwPrivilege,ref vBadgeNumber,int.Parse(strPassword));
                                }
                                else if(fingercount==0 && cardno.Length==0)
                                {
                                    this._axrealand.SetEnrollData(this._machinenumber,idwEnrollNumber,this._machinenumber,10,dwPrivilege,ref vBadgeNumber,88888);
                                }
                                else
                                {
                                    this._axrealand.DeleteEnrollData(this._machinenumber,idwEnrollNumber,this._machinenumber,10);
                                }
                                this._axrealand.SetUserName1(_machinenumber, int.Parse(strEnrollNumber), ref strEnrollName);
                            } 
                            catch ( Exception e) 
                            {
                                this.ProcessException("设置"+strEnrollNumber+"失败", e.Message);
                            }
                        }
                        // The bar advances for every row, including rows with an empty enrollno,
                        // but only while the window is visible.
                        if ( this.Visible )
                        {
                            this.progressBar1.Value += 1;
                            this.txtCurrent.Text = this.progressBar1.Value.ToString();			
                        }
                    }
                    bReturn=true;
                } 
                catch ( Exception e) 
                {
                    this.ProcessException("上传用户失败", e.Message);								
                }
                this.EnableDevice();
            }
            return bReturn;
        }

        /// <summary>
        /// Deletes enroll data with backup number 12; int.Parse throws FormatException for a
        /// non-numeric enrollno and is not caught here.
        /// </summary>
        public virtual bool DeleteUserInfo(string enrollno)
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return false;
            return this._axrealand.DeleteEnrollData(this._machinenumber,int.Parse(enrollno),this._machinenumber,12);
        }
        #endregion

        #region 指纹管理

        /// <summary>
        /// Tries finger indexes 0 to 9 and stops at the first one GetEnrollData cannot read, so a
        /// gap ends the scan. Each template comes back as an int array and is stored as
        /// comma-separated text, for example {12, 34, 56} becomes "12,34,56". Any exception gives
        /// null, and the device is re-enabled either way.
        /// </summary>
        public virtual DataView DownloadFingerStr(string enrollno,string employeeid)
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return null;
            DataView dv=null;
            try 
            {
                this.DisableDevice();
                dv=new DSAttFingerPrint().t_attfingerprint.DefaultView;
                for(int fi=0;fi<10;fi++)
                {
                    int idwEnrollNumber=0;
                    int Enabled=0;
                    object vTextprint=null;
                    if(!this._axrealand.GetEnrollData(this._machinenumber,int.Parse(enrollno),this._machinenumber,fi,ref idwEnrollNumber,ref vTextprint,ref Enabled))
                    {
                        break;
                    }
                    StringBuilder fingerstr=new StringBuilder();
                    // A template that is not an int[] still produces a row, with empty textprint.
                    if(vTextprint!=null && vTextprint is int[])
                    {
                        int[] value=(int[])vTextprint;
                        foreach(int v in value)
                        {
                            fingerstr.Append(v.ToString());
                            fingerstr.Append(",");
                        }
                        // Drops the trailing comma left by the append loop.
                        if(fingerstr.Length>0)
                            fingerstr.Remove(fingerstr.Length-1,1);
                    }
                    DataRowView row=dv.AddNew();
                    row["fingerindex"]=fi;
                    row["textprint"]=fingerstr.ToString();
                    row["employeeid"]=employeeid;
                    row["downloadtime"]=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    row.EndEdit();
                }
            } 
            catch
            {
                dv=null;
            }
            this.EnableDevice();
            return dv;
        }

        /// <summary>
        /// Parses each row's comma-separated template into an int array and stores it under that
        /// row's enrollno and fingerindex. A rejected template is only logged, so the method
        /// returns true when the loop completes even if some uploads failed. Parse errors or a
        /// non-int fingerindex abort the loop, raise an error event and return false.
        /// </summary>
        public virtual bool UploadFingerStr(DataView dv)
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return false;
            bool bReturn=false;
            if(dv!=null && dv.Count>0)
            {
                try 
                {
                    this.DisableDevice();
                    for (int i=0;i<dv.Count;i++)
                    {
                        int dwPrivilege=0;
                        // The privilege is taken from the first row of the view for every row.
                        if(dv[0]["privilege"].Equals("管理员"))
                        {
                            dwPrivilege=1;
                        }
                        else  if(dv[0]["privilege"].Equals("登记员"))
                        {
                            dwPrivilege=2;
                        }
                        string textprint=dv[i]["textprint"].ToString();
                        int[] temp=null;
                        string[] cstr;
                        cstr = textprint.Split(',');
                        if(cstr!=null)
                        {
                            temp = new int[cstr.Length];
                            for(int j=0;j<cstr.Length;j++)
                            {
                                temp[j]=Convert.ToInt32(cstr[j]);
                            }
                        }
                        object vTextprint=new VariantWrapper(temp);
                        string enrollno=dv[i]["enrollno"].ToString();
                        int fingerindex=(int)dv[i]["fingerindex"];
                        if(!this._axrealand.SetEnrollData(this._machinenumber,int.Parse(enrollno),this._machinenumber,fingerindex,dwPrivilege,ref vTextprint,0))
                        {
                            Log.AddLog(enrollno+"指纹"+fingerindex+"登记失败!");
                        }                       
                    }
                    bReturn=true;
                } 
                catch ( Exception e) 
                {
                    this.ProcessException("上传指纹失败", e.Message);
                    bReturn=false;								
                }
                this.EnableDevice();
            }
            else
            {
                bReturn=false;
            }
            return bReturn;
        }

        /// <summary>
        /// Deletes enroll data with backup number 13 for the given user; a non-numeric enrollno
        /// throws.
        /// </summary>
        public virtual bool DeleteFingerStr(string enrollno)
        {
            if(!this._bconnected)
                this._bconnected=Connect();
            if(!this._bconnected) 
                return false;
            return this._axrealand.DeleteEnrollData(this._machinenumber,int.Parse(enrollno),this._machinenumber,13);
        }
        #endregion

		#region 出入系统
		/// <summary>
		/// Packs up to 12 bells into a 36-byte table: bytes 0 to 11 hold the on/off flags, 12 to 23
		/// the hours and 24 to 35 the minutes. Example: belltime[0]="08:30" with status true sets
		/// t[0]=1, t[12]=8, t[24]=30. Entries beyond the twelfth are ignored, and unused slots are
		/// zero.
		/// </summary>
		public virtual bool SetBellTime(int bellcount,string[] belltime,bool[] bellstatus)
		{
			if(!this._bconnected)
				this._bconnected=Connect();
			if(!this._bconnected) 
				return false;
			try 
			{
				// A null bellstatus or a malformed time such as "8" throws inside the try, so it
				// also returns false.
				if(belltime==null || belltime.Length==0 || belltime.Length!=bellstatus.Length)
				{
					return false;
				}
				byte[] t=new byte[36];
				for(int i=0;i<12;i++)
				{
					if(i<belltime.Length)
					{
						string[] st=belltime[i].Split(':');
						t[i+12]=Convert.ToByte(st[0]);
						t[i+24]=Convert.ToByte(st[1]);
						t[i]=(byte)(bellstatus[i]?1:0);
					}
					else
					{
						t[i+12]=0;
						t[i+24]=0;
						t[i]=0;
					}
				}
                // The 36 bytes become 9 ints, and the pinned array's address is passed to the
                // control as an int.
                int[] tt = new int[9];
                this.ByArr2IntArr(tt, t, 36);
                GCHandle gcht = GCHandle.Alloc(tt, GCHandleType.Pinned);
                IntPtr iptrtz = gcht.AddrOfPinnedObject();
                int temp = iptrtz.ToInt32();
				bool bReturn=this._axrealand.SetBellTime(_machinenumber,bellcount,ref temp);
                gcht.Free();
                return bReturn;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Passes the address of a pinned 9-int buffer to the control, and on success unpacks its
		/// 36 bytes with the same layout SetBellTime writes. Example: t[12]=8, t[24]=30, t[0]=1
		/// gives "08:30" and true. It always returns 12 entries, and the out arrays are replaced
		/// only when the call succeeds.
		/// </summary>
		public virtual bool GetBellTime(ref int bellcount,ref string[] belltime,ref bool[] bellstatus)
		{
			if(!this._bconnected)
				this._bconnected=Connect();
			if(!this._bconnected) 
				return false;
			try 
			{
				int[] tt=new int[9];
				GCHandle gcht=GCHandle.Alloc(tt,GCHandleType.Pinned);
				IntPtr iptrtz=gcht.AddrOfPinnedObject();
				int temp=iptrtz.ToInt32();
				bool b=this._axrealand.GetBellTime(_machinenumber,ref bellcount,ref temp);
				if(b)
				{
					byte[] t=new byte[36];
                    this.IntArr2ByArr(t, tt, 36);
					belltime=new string[12];
					bellstatus=new bool[12];
					for(int i=0;i<12;i++)
					{
						belltime[i]=t[i+12].ToString("00")+":"+t[i+24].ToString("00");
						bellstatus[i]=t[i]==1?true:false;
					}
				}
                gcht.Free();
				return b;
			}
			catch
			{
				return false;
			}

		}
		/// <summary>
		/// Maps door codes 1 to 7 to readable states, and any other code to "未知状态！" (unknown
		/// state). Returns null when not connected or when the control reports failure.
		/// </summary>
		public virtual string GetDoorStatus()
		{
			if(!this._bconnected)
				this._bconnected=Connect();
			if(!this._bconnected) 
				return null;
			int doorstatus=0;
			bool b=this._axrealand.GetDoorStatus(this._machinenumber,ref doorstatus);
			if(b)
			{
				string strret="未知状态！";
				switch(doorstatus)
				{				
					case 1:
						strret="门恒开状态";
						break;
					case 2:
						strret="门恒关状态";
						break;
					case 3:
						strret="开门状态";
						break;
					case 4:
						strret="自动恢复状态";
						break;
					case 5:
						strret="关门状态";
						break;
					case 6:
						strret="等待关闭状态";
						break;
					case 7:
						strret="非法打开状态";
						break;
				}
				return strret;
			}
			return null;
		}
		/// <summary>
		/// Maps command text to the door codes GetDoorStatus reads, for example "开" (open) sends 3.
		/// Text that matches no case sends 0.
		/// </summary>
		public virtual bool SetDoorStatus(string status)
		{
			if(!this._bconnected)
				this._bconnected=Connect();
			if(!this._bconnected) 
				return false;
			int s=0;
			switch(status)
			{
				case "自动恢复":
					s=4;
					break;
				case "关":
					s=5;
					break;
				case "开":
					s=3;
					break;
				case "恒关":
					s=2;
					break;
				case "恒开":
					s=1;
					break;
				case "待关":
					s=6;
					break;
			}
			return this._axrealand.SetDoorStatus(_machinenumber,s);
		}

		/// <summary>
		/// Reads 50 time zones through GetDeviceLongInfo code 3 into a pinned 1600-int buffer, 32
		/// ints per zone. Slot j of zone i keeps its hour at i*32+2*j and its minute right after,
		/// so zone 1 slot 2 uses indexes 36 and 37. Each row gets the first 14 slots as "HH:MM". If
		/// the call fails, an empty view comes back rather than null.
		/// </summary>
		public virtual DataView GetTimeZone()
		{
			if(!this._bconnected)
				this._bconnected=Connect();
			if(!this._bconnected) 
				return null;
			try 
			{
				DataView dv=new DSTimeZone().TimeZone.DefaultView;
				int[] tt=new int[50*16*2];
				GCHandle gcht=GCHandle.Alloc(tt,GCHandleType.Pinned);
				IntPtr iptrtz=gcht.AddrOfPinnedObject();
				int temp=iptrtz.ToInt32();
				if(this._axrealand.GetDeviceLongInfo(this._machinenumber,3,ref temp))
				{
					temp=0;
					for(int i=0;i<50;i++)
					{
						DataRowView row=dv.AddNew();
						for(int j=0;j<14;j++)
						{
							row[j]=tt[i*16*2+2*j].ToString("00")+":"+tt[i*16*2+2*j+1].ToString("00");
						}
						row.EndEdit();
					}
				}
                gcht.Free();
				return dv;
			}
			catch
			{
				return null;
			}

		}

		/// <summary>
		/// Inverse of GetTimeZone. It reads 50 rows of 16 "H:M" cells into the same
		/// 32-ints-per-zone layout and sends them with SetDeviceLongInfo code 3. A cell without
		/// exactly one colon becomes 00:00. Fewer than 50 rows, fewer than 16 columns, or a
		/// non-numeric part throw, and the catch returns false.
		/// </summary>
		public virtual bool SetTimeZone(DataView dv)
		{
			if(!this._bconnected)
				this._bconnected=Connect();
			if(!this._bconnected) 
				return false;
			try 
			{
				int[] t=new int[50*16*2];
				int i=0;
				for(i=0;i<50;i++)
				{
					for(int j=0;j<16;j++)
					{
						string[] temp=dv[i][j].ToString().Split(':');
						if(temp!=null && temp.Length==2)
						{
							t[i*16*2+2*j]=int.Parse(temp[0]);
							t[i*16*2+2*j+1]=int.Parse(temp[1]);
						}
						else
						{
							t[i*16*2+2*j]=0;
							t[i*16*2+2*j+1]=0;
						}
					}
				}
				GCHandle gcht=GCHandle.Alloc(t,GCHandleType.Pinned);
				IntPtr iptrtz=gcht.AddrOfPinnedObject();
				int temp1=iptrtz.ToInt32();
				bool b=this._axrealand.SetDeviceLongInfo(_machinenumber,3,ref temp1);
                gcht.Free();
                return b;
			}
			catch
			{
				return false;
			}
		}

		public virtual DataView GetTimeZoneGroup()
		{
            return null;
		}
		public virtual bool SetTimeZoneGroup(DataView dv)
		{
            return false;
		}

		/// <summary>
		/// Packs the two zone numbers as tz1*256+tz2, for example tz1=3, tz2=5 gives 773, and
		/// stores it as enroll data with backup number 14 for the user.
		/// </summary>
		public virtual bool SetUserTimeZone(string enrollno, int tzgroup,int tz1, int tz2)
		{
			if(!this._bconnected)
				this._bconnected=Connect();
			if(!this._bconnected) 
				return false;
			object vEnrollData=null;
			int temp=tz1*16*16+tz2;
			return _axrealand.SetEnrollData(this._machinenumber,int.Parse(enrollno),this._machinenumber,14,0,ref vEnrollData,temp);
		}
		/// <summary>
		/// Unpacks the value stored by SetUserTimeZone: 773 gives tz1=773/256=3 and tz2=773%256=5.
		/// The ref arguments change only on success.
		/// </summary>
		public virtual bool GetUserTimeZone(string enrollno,ref int tzgroup, ref int tz1, ref int tz2, ref int tz3)
		{
			if(!this._bconnected)
				this._bconnected=Connect();
			if(!this._bconnected) 
				return false;
			object vEnrollData=null;
			int privilege=0;
			int idwEnabled=0;
			if(_axrealand.GetEnrollData(this._machinenumber,int.Parse(enrollno),this._machinenumber,14,ref privilege,ref vEnrollData, ref idwEnabled))
			{
				tz1=idwEnabled/16/16;
				tz2=idwEnabled%(16*16);
				return true;
			}
			return false;
		}

		#endregion

        #region 图象(照片)
        public virtual ArrayList GetLogPhotoList()
        {
            return null;
        }

        public virtual bool SavePhotoTo(string filename,string path)
        {
            return false;
		}
        #endregion

        private void _axrealand_OnReceiveEvent(object sender, _DSBXPCEvents_OnReceiveEventEvent e)
        {
        }

        #region IAccessControl 成员


        public bool SendCommand(string command)
        {
            return true;
        }

        /// <summary>
        /// Passes 0 to EnableDevice to lock the device during bulk transfers; when not connected it
        /// returns false without calling the control.
        /// </summary>
        public bool DisableDevice()
        {
            return this._bconnected?_axrealand.EnableDevice(_machinenumber,0):false;
        }

        /// <summary>
        /// Passes 1 to unlock the device again; the bulk methods call it after their try blocks so
        /// the device is re-enabled even after an exception.
        /// </summary>
        public bool EnableDevice()
        {
            return this._bconnected?_axrealand.EnableDevice(_machinenumber,1):false;
        }

        #endregion

        private void EtierControl_OnReceiveCheckRecord(object sender, RecieveCheckEventArgs e)
        {
        }
	}
}
