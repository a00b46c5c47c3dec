/*
 * Reads and writes the stored-value IC card in a card issuing unit on a serial port, through the
 * same native DLL. Connect only opens the port and turns on command verification; no terminal is
 * called, so an open handle alone counts as connected. Issue writes card number, name and amount,
 * and ReadCard reads them back while keeping the raw card number in _iccardno. Charge chains the
 * two: it reads the card, adds the amount and rewrites the card using that raw number, so a
 * successful read must come first. Amounts are kept on the card multiplied by 10.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using etier.business;
using etier.business.common;
namespace att.business.function
{
	/// <summary>
	/// 东方河消费机发卡机SDK类
	/// </summary>
	public class BeldeViaIssueControl : IIssueControl, BaseBI
	{
		#region	Private Data Memeber
		private	string _connecttype = "RS232/RS485";
		/// <summary>
		/// Serial port number kept as text; Connect parses it with int.Parse, so a non-numeric
		/// value throws.
		/// </summary>
		private	string _ipaddress = "1";
		private int _ipport = 0;
		private int _baudrate = 9600;
		private	bool _bconnected = false;
		private IntPtr _hport = System.IntPtr.Zero; 
		/// <summary>
		/// Stored and returned only; no device call here takes it.
		/// </summary>
		private int _machinenumber = 0;
		/// <summary>
		/// The card number as ReadCard last read it, leading zeros kept; Charge writes it back.
		/// </summary>
		private string _iccardno = "";
		#endregion
		#region	Event
		//错误
		public	event	BusinessErrorEventHandler			FireBusinessError;
		#endregion
		#region	dll导入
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

		//读取IC卡信息
		[DllImport("dll/BeldeVia.dll")]
		public static extern bool ReadICCard(IntPtr hPort,StringBuilder CardNo,StringBuilder CardName,ref int Money,ref int Times,ref int Ver);

		//写IC卡信息 
		[DllImport("dll/BeldeVia.dll")]
		public static extern bool WriteICCard(IntPtr hPort,string CardNo,string CardName, int Money,int Times,int Ver);

		[DllImport("dll/BeldeVia.dll")]
		private static extern bool GetClockModel(IntPtr hPort,ref  int	 Model,ref double Ver,ref int  cls);
		#endregion
		#region	Constructor
		/// <summary>
		/// Attaching the logger here means the error event always has a subscriber.
		/// </summary>
		public BeldeViaIssueControl()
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
		#region IProducer 成员
		public int MachineNumber
		{
			get	{return _machinenumber;}
			set{_machinenumber = value;}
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
				return att.business.function.SDKType.BELDEVIAISSUESDK;
			}
		}

		/// <summary>
		/// Closes any open connection, then opens the port; a handle of zero or below leaves
		/// _bconnected false. The open handle alone sets the connected flag.
		/// </summary>
		public bool Connect()
		{
			if(_bconnected)
			{
				Disconnect();
				_bconnected = false;
			}
			_hport = OpenCommPort(int.Parse(_ipaddress), _baudrate);
			if (_hport.ToInt32() <=0)
			{			
				return	_bconnected;
			}
			SetCmdVerify(true);
			_bconnected = true;
			return	_bconnected;
		}

		/// <summary>
		/// Acts only when connected; UnCallClock runs before the port is closed.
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
		/// 发行
		/// </summary>
		/// <param name="employeeno">用户编号</param>
		/// <param name="cardno">卡号</param>
		/// <param name="amount">金额</param>
		/// <returns></returns>
		public bool Issue(string employeeno,string cardno,string employeename,decimal amount)
		{
			// Connect sets _bconnected itself, so its return value is not needed here.
			if(!_bconnected)
			{
				Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			// employeeno is not written to the card. The amount is multiplied by 10 and
			// Convert.ToInt32 rounds it to the nearest integer, ties to even, e.g. 12.34 gives 123
			// and 12.35 gives 124; times is written as 0.
			return WriteICCard(_hport,cardno,employeename,Convert.ToInt32(amount*10),0,830);
		}

		/// <summary>
		/// 读取卡信息
		/// </summary>
		/// <param name="employeeno">用户编号</param>
		/// <param name="cardno">卡号</param>
		/// <param name="amount">金额</param>
		/// <returns></returns>
		public bool ReadCard(ref string employeeno,ref string cardno,ref string employeename,ref decimal amount)
		{
			if(!_bconnected)
			{
				Connect();
			}
			if(!_bconnected)
			{
				return false;
			}
			// 256-character output buffers for the card number and name.
			StringBuilder icCardno = new StringBuilder(256);
			StringBuilder cardName = new StringBuilder(256);
			int money = 0;
			int times = 0;
			int ver = 0;
			if (ReadICCard(_hport,icCardno, cardName, ref money, ref times, ref ver))
			{
				_iccardno = icCardno.ToString();
				// int.Parse drops leading zeros for the caller, e.g. 00012345 becomes 12345; a
				// non-numeric card number throws.
				if(icCardno.Length>0)
					cardno = int.Parse(icCardno.ToString()).ToString();
				else
					cardno = "";
				// employeeno is left as the caller passed it; times and ver are read but not
				// returned.
				employeename = cardName.ToString();
				// The stored value is divided by 10, e.g. 1234 becomes 123.4.
				amount = (decimal)money/10;

				return true;
			}
			else
				return false;
		}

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
		/// 充值
		/// </summary>
		/// <param name="amount">金额</param>
		/// <returns></returns>
		public bool Charge(decimal amount)
		{
			//读取卡中金额	
			string employeeno = "";
			string cardno = "";
			string employeename = "";
			decimal readamount = 0;
			// The read refreshes _iccardno, which Issue then writes back so the card keeps its
			// zero-padded number; if the read fails nothing is written.
			if(ReadCard(ref employeeno,ref cardno,ref employeename,ref readamount))
			{
				// New balance is old plus charge, e.g. 50.0 on the card and a charge of 20 writes
				// 70.0, stored as 700.
				amount = amount + readamount;
				//写入金额			
				return Issue(employeeno,_iccardno,employeename,amount);	
			}
			else
				return false;
		}

		public bool ClearCard()
		{
			// Writes an empty card number and name with a zero balance.
			return	Issue("","","",0);
		}
		#endregion
	}
}
