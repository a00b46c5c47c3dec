using System.Xml.Serialization;
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// AttParamBI 的摘要说明。
	/// </summary>
	public interface AttParamBI : DefaultAttParamBI, BusinessInterface, BaseBI
	{
		/// <summary>
		/// 根据参数名称返回该所属的参数
		/// </summary>
		/// <returns></returns>
		bool RetrieveByParamName();

        /// <summary>
        /// 根据参数名称返回参数值
        /// </summary>
        /// <param name="strParamName"></param>
        /// <returns></returns>
		string QueryValueByName(string strParamName);
	}
}
