using System.Xml.Serialization;
using System.Collections;

using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// AttMonthReportBI 的摘要说明。
	/// </summary>
	public interface AttMonthReportBI : DefaultAttMonthReportBI, BusinessInterface, BaseBI
	{
        /// <summary>
        /// 产生月报表未计算的记录
        /// </summary>
        /// <param name="workmonth"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="employeeid"></param>
        /// <returns></returns>
		bool GenerateMonthReportRecord(string workmonth, string startdate, string enddate, string employeeid);

        /// <summary>
        /// 重算月报表
        /// </summary>
        /// <param name="workmonth"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <param name="condition"></param>
        /// <returns></returns>
		bool GenerateMonthReport(string workmonth, string startdate, string enddate, string condition);

        /// <summary>
        /// 根据指定的记录，指定的项目进行重算
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="itemnames"></param>
        /// <returns></returns>
		bool RecalculateItem(string condition, System.Collections.ArrayList itemnames);

		/// <summary>
		/// 返回指定的月份和员工ID对应的月报表ID
		/// </summary>
		/// <returns></returns>
		string GetIDBy(string strMonth, string employeeid);
		
	}
}
