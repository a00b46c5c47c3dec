/*
 * Root business contract: an error event, plus ProcessException, which takes an operation
 * description and an error message.
 */
namespace etier.business.common
{
	/// <summary>
	/// 业务对象的接口定义
	/// </summary>
	public interface  BaseBI
	{
		event BusinessErrorEventHandler FireBusinessError;

		void ProcessException(string strOperateInfo,string strErrMsg);
	}
}
