using System.Xml.Serialization;
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// ConsumeMachineBI 的摘要说明。
	/// </summary>
	public interface ConsumeMachineBI : DefaultConsumeMachineBI, BusinessInterface, BaseBI
	{
		/// <summary>
		/// 验证机器是否可以正常使用
		/// </summary>
		/// <param name="serialno"></param>
		/// <param name="regno"></param>
		/// <returns></returns>
		bool Vefify(string serialno, string regno);
	}
}
