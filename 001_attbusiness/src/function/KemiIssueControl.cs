/*
 * Reads employee cards through a native reader library. Connect opens the port and loads a key,
 * ReadCard reads the card serial and two data blocks, and Disconnect closes the port. Every native
 * call takes the shared _inpuparams struct by reference, with Params carrying the request text in
 * and the reply text out, so calls on one instance must not overlap. Methods that need the device
 * connect first whenever _bconnected is false. Read failures go through ProcessException, which
 * raises FireBusinessError, and that ends in the log.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using etier.business;

using System.Security.Cryptography;
using System.IO;//加密服务
namespace att.business.function
{
    public class KemiIssueControl : IIssueControl, etier.business.common.BaseBI
    {
        [DllImport("dll\\cm.dll", EntryPoint = "OpenComm")]
        private static extern int OpenComm(ref InputParams param, int stype);

        [DllImport("dll\\cm.dll", EntryPoint = "CloseComm")]
        private static extern int CloseComm(ref InputParams param, int stype);

        [DllImport("dll\\cm.dll", EntryPoint = "RWReadBlock")]
        private static extern int RWReadBlock(ref InputParams param, int stype);

        [DllImport("dll\\cm.dll", EntryPoint = "RWWriteBlock")]
        private static extern int RWWriteBlock(ref InputParams param, int stype);

        [DllImport("dll\\cm.dll", EntryPoint = "RWGetSerialNumber")]
        private static extern int RWGetSerialNumber(ref InputParams param, int stype);

        [DllImport("dll\\cm.dll", EntryPoint = "RWLoadPassword")]
        private static extern int RWLoadPassword(ref InputParams param, int stype);

        public event BusinessErrorEventHandler FireBusinessError;
        private string _connecttype = "RS232/RS485";
        private bool _bconnected = false;
        private IntPtr _hport = IntPtr.Zero;
        private int _machinenumber = 0;
        private int _ipport = 0;
        /// <summary>
        /// Shared by every native call: the library reads the request from this struct and writes
        /// its reply back into it, so Params holds the last reply until it is overwritten.
        /// </summary>
        private InputParams _inpuparams;
        
        /// <summary>
        /// 对象的构造函数；
        /// </summary>
        /// 
        public KemiIssueControl()
        {

            // Subscribing here means FireBusinessError is never null, and ProcessException invokes
            // it without a null check.
            FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
        }
        /// <summary>
        /// 调用事件方法对异常错误进行处理；
        /// </summary>
        /// <param name="strOperateInfo"></param>
        /// <param name="strErrMsg"></param>
        protected void ProcessException(string strOperateInfo, string strErrMsg)
        {
            FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
            // After an error the port goes back to "001" and Params is cleared; Connect later
            // turns "001" into "1" through int.Parse.
            _inpuparams.Port = "001";
            _inpuparams.Params = string.Empty;
        }
        /// <summary>
        /// 创建事件方法，对错误日志进行处理；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            etier.business.Log.AddLog(e.ErrMsg);
        }
        /// <summary>
        /// 读卡器描述
        /// </summary>
        public int MachineNumber
        {
            get { return _machinenumber; }
            set { _machinenumber = value; }
        }

        public string ConnectType
        {
            get { return _connecttype; }
            set { _connecttype = value; }
        }

        public string IPAddress
        {
            // Port must hold digits, or int.Parse throws; the getter returns it unpadded, so "007"
            // reads back as "7".
            get { return int.Parse(_inpuparams.Port).ToString(); }
            set { _inpuparams.Port = int.Parse(value).ToString("000"); }
        }

        public int IPPort
        {
            get { return _ipport; }
            set { _ipport = value; }
        }

        public bool IsConnected
        {
            get { return (_bconnected); }
        }

        public string MachineControlType
        {
            get { return SDKType.KEMIISSUESDK; }
        }

        public bool Connect()
        {
            // A second Connect closes the open session first, so the native library never holds
            // two opens from this object.
            if (_bconnected)
            {
                Disconnect();
                _bconnected = false;
            }
            // The configured port is kept, unpadded like the former fixed "1": Port (SizeConst 3,
            // terminator included) carries two characters, so the setter's "003" would arrive as "00".
            if (string.IsNullOrEmpty(_inpuparams.Port))
                _inpuparams.Port = "1";
            // Leading zeros are stripped, so "001" or "01" both become "1".
            _inpuparams.Port = int.Parse(_inpuparams.Port).ToString();
            // These fields are reset to empty before OpenComm so nothing left over from an earlier
            // reply goes to the library.
            _inpuparams.Params = string.Empty;
            _inpuparams.CtrlID = string.Empty;
            _inpuparams.IP = string.Empty;
            _inpuparams.iPort = string.Empty;
            int retu = OpenComm(ref _inpuparams, 401);
            // Only return code 105 or any code above 1000 counts as opened; any other value leaves
            // the object disconnected.
            if (retu == 105 || retu > 1000)
            {
                _inpuparams.Params = "A;00;FFFFFFFFFFFF;";
                // The return of RWLoadPassword is not checked, so Connect reports success even if
                // this call fails.
                RWLoadPassword(ref _inpuparams, 401);
                _bconnected = true;
            }
            else
                _bconnected = false;
            return _bconnected;
        }

        public void Disconnect()
        {
            if (_bconnected)
            {
                // CloseComm runs only when the flag says a session is open, so repeated Disconnect
                // calls are harmless.
                CloseComm(ref _inpuparams, 401);
                _bconnected = false;
            }
        }

        public bool SendCommand(string command)
        {
            return false;
        }

        public bool Issue(string employeeno, string cardno,
                string employeename, decimal amount)
        {
            if (!_bconnected)
                _bconnected = Connect();
            if (!_bconnected)
                return false;
            return true;
        }
        /// <summary>
        ///  读卡操作
        /// </summary>
        /// <param name="employeeno">员工编号</param>
        /// <param name="cardno">卡号</param>
        /// <param name="employeename">员工姓名</param>
        /// <param name="amount">发卡费</param>
        /// <returns></returns>
        public bool ReadCard(ref string employeeno, ref string cardno,
            ref string employeename, ref decimal amount)
        {
            if (!_bconnected)
                _bconnected = Connect();
            if (!_bconnected) return false;

            _inpuparams.Params = "00;A;";
            int retu = RWReadBlock(ref _inpuparams, 401);
            // More than eight characters are needed because the serial takes the first eight; a
            // shorter or null reply counts as "no card".
            if (_inpuparams.Params != null && _inpuparams.Params.Length > 8)
            {
                // The four byte pairs are reversed before parsing, e.g. a reply starting
                // "78563412" gives "12345678", that is 305419896 as cardno.
                string cardstr = _inpuparams.Params.Substring(6, 2) +
                _inpuparams.Params.Substring(4, 2) +
                _inpuparams.Params.Substring(2, 2) +
                _inpuparams.Params.Substring(0, 2);
                long retu1 = Convert.ToInt64(cardstr, 16);
                if (retu1 < 0)
                    retu1 += 0x100000000;
                cardno = retu1.ToString();

                // Block 04 holds the employee number and block 05 the name; their return codes are
                // not checked, so a failed read yields whatever Decode makes of Params.
                _inpuparams.Params = "04;A;";
                retu = RWReadBlock(ref _inpuparams, 401);
                employeeno = Decode(_inpuparams.Params);
                _inpuparams.Params = "05;A;";
                retu = RWReadBlock(ref _inpuparams, 401);
                employeename = Decode(_inpuparams.Params);
                return true;
            }
            else
            {
                // The last read's return code is appended to the message so the log shows what the
                // library reported.
                ProcessException("读卡失败", "请确认是否放入卡片！" + retu);
                return false;
            }
        }

        public string GetMachineSpec()
        {
            return null;
        }


        public bool Charge(decimal amount)
        {
            string employeeno = "";
            string employeename = "";
            string cardno = "";
            decimal amount1 = 0;
            // ReadCard never sets amount1, so Issue receives amount itself as the total.
            if (ReadCard(ref employeeno, ref cardno, ref employeename, ref amount1))
                return Issue(employeeno, cardno, employeename, amount1 + amount);
            return false;
        }

        public bool ClearCard()
        {

            if (!_bconnected)
                _bconnected = Connect();
            if (!_bconnected) return false;
            return true;
        }

        private string Encode(string txtvalue)
        {
            string retustr = "";
            if (txtvalue != null)
            {
                for (int i = 0; i < txtvalue.Length; i++)
                    retustr += Convert.ToString(Convert.ToInt32(txtvalue[i]), 16).PadLeft(4, '0');
            }
            return retustr;
        }

        private string Decode(string txtvalue)
        {
            string retustr;
            if (txtvalue != null)
            {
                try
                {
                    // Input shorter than four characters throws here and the catch returns an
                    // empty string; a bad hex group anywhere also discards the whole result.
                    string itmessage = txtvalue.Substring(0, 4);
                    int offset = 0;
                    retustr = "";
                    // Reading stops at a "0000" group or when fewer than four characters remain,
                    // e.g. "004100420000" decodes to "AB".
                    while (itmessage.Length == 4 && itmessage != "0000")
                    {
                        retustr += Convert.ToChar(Convert.ToInt32(itmessage, 16));
                        offset += 4;
                        itmessage = offset + 4 <= txtvalue.Length ? txtvalue.Substring(offset, 4) : "";
                    }
                }
                catch
                {
                    return "";
                }
            }
            else
                return "";
            return retustr;
        }
        private string GetKeyBlock()
        {
            if (!_bconnected)
                _bconnected = Connect();
            if (!_bconnected)
                return null;
            _inpuparams.Params = "00;A;";
            RWReadBlock(ref _inpuparams, 401);
            // The first eight hex characters of block 00 are the card serial as stored.
            string uid = _inpuparams.Params.Substring(0, 8);
            // ~ promotes the ushort to a negative int, so its hex form is eight digits, e.g. uid
            // "1234ABCD" gives "1234ABCD" + "ffffedcb".
            string checkamount = uid + Convert.ToString(~Convert.ToUInt16(uid.Substring(0, 4), 16), 16);
            string orikeyblock = "01160008" + uid;
            // The result is the 16-character check value, a fixed eight-character part, then 12
            // hex digits from DESEncode.
            return checkamount + "F0F78069" + DESEncode(orikeyblock);

        }

        public static string DESEncode(string strInfo)
        {
            byte[] Key = { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };
            byte[] IV = { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            MemoryStream ms = new MemoryStream();
            // Only the first 16 hex characters of strInfo are used, as 8 bytes; shorter input
            // makes Substring throw.
            CryptoStream sw = new CryptoStream(ms, des.CreateEncryptor(Key, IV), CryptoStreamMode.Write);
            for (int i = 0; i < 8; i++)
                sw.WriteByte(Convert.ToByte(strInfo.Substring(i * 2, 2), 16));
            // FlushFinalBlock adds a padding block, so the buffer holds 16 bytes of ciphertext and
            // its first 8 are the input's block.
            sw.FlushFinalBlock();
            byte[] b = ms.GetBuffer();
            StringBuilder ret = new StringBuilder();
            // Only the first 6 cipher bytes are kept, giving 12 lowercase hex digits.
            for (int i = 0; i < 6; i++)
            {

                ret.Append(Convert.ToString(b[i], 16).PadLeft(2, '0'));
            }
            return ret.ToString();
        }

    }
}
