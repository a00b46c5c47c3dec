using System.Xml.Serialization;
using System.Data;
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	public interface ConsumeRecordBI : DefaultConsumeRecordBI, BusinessInterface, BaseBI
	{
		/// <summary>
		/// 根据指定的条件查询消费的统计
		/// </summary>
		/// <param name="startdate"></param>
		/// <param name="enddate"></param>
		/// <param name="strWhere">过滤条件(部门)</param>
		/// <returns></returns>
		DataView QueryConsumeReport(string startdate, string enddate, string strWhere);
	}
}
