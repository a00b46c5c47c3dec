// Stand-in for the SMS gateway web service (outside code) that etier.mobile.ydWebServicesSmsProvider talks to:
// a plain proxy that accepts a login and records every message it is asked to send (in Sent, and one line each in
// sms-sent.log in the temp folder) instead of sending it.
using System;
using System.Collections;
using System.IO;

namespace ydSmsWebService
{
    public class SentMessage
    {
        public string Account;
        public string Mobile;
        public string Content;
        public DateTime Time;
    }

    public class SmsWebService
    {
        private static ArrayList _sent = ArrayList.Synchronized(new ArrayList());
        private string _account;

        /// <summary>Every message accepted in this run, in order.</summary>
        public static ArrayList Sent
        {
            get { return _sent; }
        }

        public static string LogFile
        {
            get { return Path.Combine(Path.GetTempPath(), "sms-sent.log"); }
        }

        /// <summary>Opens a session; an empty account is refused with a message.</summary>
        public bool Login(string account, string password, out string errorMessage)
        {
            if (account == null || account.Trim().Length == 0)
            {
                errorMessage = "account is empty";
                return false;
            }
            _account = account;
            errorMessage = string.Empty;
            return true;
        }

        public void Logout()
        {
            _account = null;
        }

        /// <summary>Records the message; refused when not logged in or when the number or text is empty.</summary>
        public bool SendSms(string mobile, string content, out string errorMessage)
        {
            if (_account == null)
            {
                errorMessage = "not logged in";
                return false;
            }
            if (mobile == null || mobile.Trim().Length == 0 || content == null || content.Length == 0)
            {
                errorMessage = "mobile or content is empty";
                return false;
            }
            SentMessage message = new SentMessage();
            message.Account = _account;
            message.Mobile = mobile.Trim();
            message.Content = content;
            message.Time = DateTime.Now;
            _sent.Add(message);
            try
            {
                File.AppendAllText(LogFile, message.Time.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + message.Account + "\t" + message.Mobile + "\t" + message.Content.Replace("\r", " ").Replace("\n", " ") + Environment.NewLine);
            }
            catch (IOException)
            {
            }
            errorMessage = string.Empty;
            return true;
        }
    }
}
