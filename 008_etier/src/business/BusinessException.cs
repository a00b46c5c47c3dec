using System;

namespace etier.business
{
	/// <summary>
	/// BusinessException 自定义异常类型
	/// </summary>
	///<example>
	///<code>
	///try
	///{
	///}catch(Exception e)
	///{
	///  throw new BusinessException("业务定义异常："+e.Message);
	///}
	///</code>
	///</example>
	public class BusinessException : Exception
	{
        ///<summary>异常消息</summary>
		private string message;
        ///<summary>构造函数，无参数</summary>
        public BusinessException()
        {
        }
		/// <summary>
		/// 带信息构造函数
		/// </summary>
        /// <param name="strMsg">异常消息</param>
		public BusinessException(String strMsg)
		{
			// Log has an empty body, so this call writes nothing before the message is stored.
			this.Log(strMsg);
			this.message=strMsg;
		}
		
        ///<summary>异常消息</summary>
		public  override string Message 
		{
			// Returns only the stored text. After the parameterless constructor this is null, not
			// the base Exception message.
			get { return message;}
		}
		/// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="strMsg">异常消息</param>
		protected void Log(String strMsg)
		{
		}
	}
}
