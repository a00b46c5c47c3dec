/*
 * Carries the details of one business error to handlers of a business error event: an error
 * message and an operation description. Each can be set through a constructor or a property, and
 * stays null when not given. ImportExportBO builds one in ProcessException, and its handler logs
 * ErrMsg.
 */
using System;

namespace etier.business
{
	/// <summary>
	/// BusinessErrorEventArgs 定义业务组件的错误消息字段
	/// </summary>
	public class BusinessErrorEventArgs:EventArgs
	{
        ///<summary>错误消息</summary>
		private string errormsg;
        ///<summary>操作信息</summary>
		private string operateinfo;

        ///<summary>无参数的构造函数</summary>
        public BusinessErrorEventArgs()
        {
        }

        ///<summary>用错误消息构造</summary>
        public BusinessErrorEventArgs(string strErrorMsg)
        {
            errormsg = strErrorMsg;
        }

        ///<summary>用错误消息及操作信息构造</summary>
        public BusinessErrorEventArgs(string strErrorMsg, string strOperateInfo)
        {
            // Argument order matters here. The first string always becomes ErrMsg, the text a
            // handler such as ImportExportBO's logs, and the second becomes OperateInfo.
            errormsg = strErrorMsg;
            operateinfo = strOperateInfo;
        }

        ///<summary>错误信息属性</summary>
		public  string ErrMsg
		{
			get { return errormsg; }
			set { errormsg = value; }
		}

        ///<summary>操作信息属性</summary>
		public  string OperateInfo
		{
			get { return operateinfo; }
			set { operateinfo = value; }
		}
	}
}
