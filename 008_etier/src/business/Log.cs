/*
 * Static logging helpers that append timestamped text lines to a log file and record user
 * operations through one shared system-log business object. A text line is written only after
 * LogFilePath has been set to a file that exists, and the setter creates an empty file when
 * needed. Database logging is separate: it fills the shared object's fields and then calls its
 * Insert.
 */
using System;
using System.IO;
using etier.business.bi;

namespace etier.business
{
	/// <summary>
	/// 自定义系统日志记录类
	/// </summary>
	public class Log
	{
        ///<summary>日志路径</summary>
		static private string s_logfile = null;
        ///<summary>系统日志业务对象</summary>
        static private DBLogBI s_dblogbi = ABusinessFactory.BusinessFactory.CreateDBLogBI();

        ///<summary>日志路径属性</summary>
        static public string LogFilePath
        {
            get { return s_logfile; }
            set 
            {
                // A missing file is created empty here so that AddLog's existence check passes; a
                // null or empty value is stored without touching the disk.
                if (value != null && value.Length > 0 && !File.Exists(value))
                {
                    StreamWriter sw = File.CreateText(value);
                    sw.Close();
                }
                s_logfile = value; 
            }
        }

        ///<summary>增加日志</summary>
        ///<param name="strMsg">日志消息</param>
        static public void AddLog(string strMsg)
        {
            // Nothing is written while the path is unset or after the file has been removed.
            if (s_logfile != null && File.Exists(s_logfile))
            {
                try
                {
                    // The second argument opens the file in append mode, so earlier entries are
                    // kept.
                    StreamWriter sw = new StreamWriter(s_logfile, true);
                    sw.WriteLine("[" + DateTime.Now.ToString() + "]" + strMsg);
                    sw.Close();
                }
                catch 
                {
                }
            }
        }

        ///<summary>增加系统日志</summary>
        ///<param name="username">操作用户</param>
        ///<param name="operatetype">操作类型</param>
        ///<param name="tablename">表名</param>
        ///<param name="keyvalue">主键值</param>
        static public void AddDBLog(string username, string operatetype, string tablename, string keyvalue)
        {
            // Every call reuses the same static object, so all five fields are overwritten before
            // each Insert.
            s_dblogbi.KEYVALUE = keyvalue;
            s_dblogbi.USERNAME = username;
            // The time is stored as 24-hour text in year-month-day order.
            s_dblogbi.LOGTIME = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            s_dblogbi.OPERATETYPE = operatetype;
            s_dblogbi.TABLENAME = tablename;
            s_dblogbi.Insert();
        }
	}
}
