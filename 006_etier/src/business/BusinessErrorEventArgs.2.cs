/*
 * Carries an error message and a description of the failed operation to BusinessErrorEventHandler
 * subscribers; both are set once and read-only.
 */
using System;

namespace etier.business
{
	/// <summary>
	/// BusinessErrorEventArgs 的摘要说明。
	/// </summary>
	public class BusinessErrorEventArgs:EventArgs
	{
		string _errMsg;
		string _operateInfo;
		/// <summary>
		/// Takes the message first, then the operation text.
		/// </summary>
		public BusinessErrorEventArgs(string errMsg,string operateInfo)
		{
			this._errMsg=errMsg;
			this._operateInfo=operateInfo;
		}
		public string ErrMsg
		{
			get
			{
				return _errMsg;
			}
		}
		public string OperateInfo
		{
			get
			{
				return _operateInfo;
			}
		}
	}
}
