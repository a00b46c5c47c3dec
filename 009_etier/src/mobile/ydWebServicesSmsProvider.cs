namespace etier.mobile
{
	/// <summary>
	/// Sends text messages through the SMS gateway's web service (ydSmsWebService.SmsWebService):
	/// Connect logs in with Username/Password, SendText sends one message, Disconnect logs out.
	/// </summary>
	public class ydWebServicesSmsProvider : ISmsProvider
	{
		private ydSmsWebService.SmsWebService _service = null;
		private int _comport = 0;
		private string _username = null;
		private string _password = null;
		private string _errormsg = null;

		public ydWebServicesSmsProvider()
		{
		}

		public string MobileType
		{
			get { return "WebService"; }
		}

		/// <summary>
		/// Not used by the web service (kept for the serial-port providers).
		/// </summary>
		public int ComPort
		{
			get { return _comport; }
			set { _comport = value; }
		}

		public string Username
		{
			get { return _username; }
			set { _username = value; }
		}

		public string Password
		{
			get { return _password; }
			set { _password = value; }
		}

		public string ErrorMsg
		{
			get { return _errormsg; }
			set { _errormsg = value; }
		}

		public bool Connect()
		{
			string err;
			ydSmsWebService.SmsWebService service = new ydSmsWebService.SmsWebService();
			if (!service.Login(_username, _password, out err))
			{
				_errormsg = err;
				return false;
			}
			_service = service;
			_errormsg = null;
			return true;
		}

		public void Disconnect()
		{
			if (_service != null)
			{
				_service.Logout();
				_service = null;
			}
		}

		public bool SendText(string strnumber, string strtext)
		{
			if (_service == null && !Connect())
				return false;
			string err;
			if (!_service.SendSms(strnumber, strtext, out err))
			{
				_errormsg = err;
				return false;
			}
			_errormsg = null;
			return true;
		}
	}
}
