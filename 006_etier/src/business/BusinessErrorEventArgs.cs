using System;
namespace etier.business
{
	/// <summary>
	/// 错误事件信息。
	/// </summary>
	public class BusinessErrorEventArgs:EventArgs
	{
		/// <summary>
		/// 初始化错误事件信息类
		/// </summary>
		public BusinessErrorEventArgs()
		{

		}

		/// <summary>
		/// 错误事件信息
		/// </summary>
		/// <param name="strErrorMsg">错误信息</param>
		public BusinessErrorEventArgs(string strErrorMsg)
		{
			// The operation info stays null with this constructor. Only the two-argument form sets
			// both fields.
			errormsg = strErrorMsg;
		}

		/// <summary>
		/// 错误事件信息详细描述。
		/// </summary>
		/// <param name="strErrorMsg">错误信息</param>
		/// <param name="strOperateInfo">操作信息</param>
		public BusinessErrorEventArgs(string strErrorMsg,string strOperateInfo)
		{
			errormsg = strErrorMsg;
			operateinfo = strOperateInfo;
		}

		/// <summary>
		/// 错误信息
		/// </summary>
		public string ErrMsg
		{
			get
			{
				return errormsg;
			}
			set
			{
				errormsg = value;
			}
		}
		/// <summary>
		/// 操作信息
		/// </summary>
		public string OperateInfo
		{
			get
			{
				return operateinfo;
			}
			set
			{
				operateinfo=value;
			}
		}
		/// <summary>
		/// Both fields start as null, and the parameterless constructor leaves them null until a
		/// setter runs.
		/// </summary>
		private string errormsg;
		private string operateinfo;
	}
}
