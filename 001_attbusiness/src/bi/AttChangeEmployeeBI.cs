/*
 * Business interface for shift-change employee records. It inherits the fields of
 * DefaultAttChangeEmployeeBI and adds one query, which returns a DataView for a date range and a
 * caller-supplied where clause.
 */
using System.Xml.Serialization;
using System.Data;

using etier.business;
using etier.business.common;

namespace att.business.bi
{
	public interface AttChangeEmployeeBI : DefaultAttChangeEmployeeBI, BusinessInterface, BaseBI
	{
		/// <summary>
		/// 根据指定的时间范围和string格式的where条件语句返回缺省班次的人员
		/// </summary>
		/// <param name="startdate">开始时间</param>
		/// <param name="enddate">结束时间</param>
		/// <param name="strWhere">string格式的where条件语句</param>
		/// <returns></returns>
		DataView QueryAttChangeEmployee(string startdate, string enddate, string strWhere);
	}
}
