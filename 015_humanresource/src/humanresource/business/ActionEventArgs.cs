/*
 * Event data reporting whether an operation succeeded, together with a result message; the
 * two-argument constructor takes the success flag first and the message second.
 */
using System;

namespace humanresource.business
{
	public class ActionEventArgs : System.EventArgs
	{
		private string rmessage;
		private bool issucceed;

		/// <summary>
		/// 执行操作的结果描述
		/// </summary>
		public string ResultMessage
		{
			get{ return rmessage; }
			set{ rmessage = value; }
		}

		/// <summary>
		/// 执行操作是否成功
		/// </summary>
		public bool IsSucceed
		{
			get{ return issucceed; }
			set{ issucceed = value; }
		}

		public ActionEventArgs()
		{

		}

		public ActionEventArgs(bool issuccee,string resultmessage)
		{
			rmessage = resultmessage;
			issucceed = issuccee;
		}
	}
}
