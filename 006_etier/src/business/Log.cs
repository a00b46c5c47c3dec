/*
 * Appends timestamped lines to one log file whose path is kept in a static field shared by every
 * caller. LogFilePath must be set before AddLog writes anything, and setting it creates the file
 * when it is missing.
 */
using System;
using System.IO;

namespace etier.business
{
	/// <summary>
	/// 记录日志。
	/// </summary>
	public class Log
	{
		/// <summary>
		/// 设置/获取日志文件路径。
		/// </summary>
		public static string LogFilePath
		{
			set
			{
				// 如果没有文件则添加该文件
				if(value != null && value.Length >0 && !File.Exists(value))
				{
					File.CreateText(value).Close();
				}
				s_logfile = value;
			}
			get
			{
				return s_logfile;
			}

		}

		/// <summary>
		/// 增加日志。
		/// </summary>
		/// <param name="strMsg">日志信息。</param>
		public static void AddLog(string strMsg)
		{
			// 如果文件不存在或者没有设置日志文件则不记录
			if(s_logfile != null &&File.Exists(s_logfile))
			{
				try
				{
					// The file is opened in append mode on each call, and any write error is
					// swallowed so logging never throws to the caller.
					StreamWriter sw = new StreamWriter(s_logfile,true);
					sw.WriteLine("[" + DateTime.Now.ToString() + "]"+ strMsg);
					sw.Close();
				}
				catch
				{
				}
			}
		}
		/// <summary>
		/// 初始化日志
		/// </summary>
		public Log()
		{
		}

		private static string s_logfile=null;
	}
}
