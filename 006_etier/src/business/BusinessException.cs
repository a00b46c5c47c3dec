using System;
using System.Security;
using etier.business;


namespace etier.business
{
	/// <summary>
	/// 业务异常类。
	/// </summary>
	public class BusinessException:Exception
	{
		private string message;

		/// <summary>
		/// 初始化BusinessException
		/// </summary>
		public BusinessException()
		{

		}
		/// <summary>
		/// 继承Exception信息。
		/// </summary>
		/// <param name="strMsg">消息说明</param>
		public BusinessException(string strMsg)
		{
			// Log has an empty body, so this constructor writes nothing anywhere.
			Log(strMsg);
			
			this.message = strMsg;
		}

		/// <summary>
		/// 获取异常信息
		/// </summary>
		public override string  Message
		{
			get
			{
				// This returns the stored text, not the base Exception message. The parameterless
				// constructor leaves it null.
				return this.message;
			}
		}
		/// <summary>
		/// 记录日志
		/// </summary>
		protected void Log(string strMsg)
		{
		}
	}
}
