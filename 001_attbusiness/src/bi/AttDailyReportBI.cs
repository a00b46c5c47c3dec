using System;
using System.Xml.Serialization;
using System.Data;
using etier.business;
using etier.business.common;

namespace att.business.bi
{
	/// <summary>
	/// AttDailyReportBI 的摘要说明。
	/// </summary>
	public interface AttDailyReportBI : DefaultAttDailyReportBI, BusinessInterface, BaseBI
	{
		/// <summary>
		/// employeeid accepts the same condition forms as GenerateDailyReportRecord.
		/// </summary>
		DataView QueryReport(string startdate, string enddate, string employeeid);
		/// <summary>
		/// 产生日报表记录（未进行数据的计算）
		/// </summary>
		/// <param name="startdate">开始时间</param>
		/// <param name="enddate">结束时间</param>
		/// <param name="employeeid">指定的员工(接收条件格式的字符串如"'','',..","select
		/// ...")</param>
		/// <returns></returns>
		bool GenerateDailyReportRecord(DateTime startdate,DateTime enddate,string employeeid);

		/// <summary>
		/// 重算日报表
		/// </summary>
		/// <param name="startdate">开始时间</param>
		/// <param name="enddate">结束时间</param>
		/// <param name="condition">重算条件（指定的员工一定要用相应的ID表示,因为记录要根据指定工作时间和指定ID搜索，根据数据库的设计，数据库会自动搜索相应的那条记录）</param>
		/// <returns></returns>
		bool GenerateDailyReport(DateTime startdate, DateTime enddate, string condition);

		/// <summary>
		/// 指定的记录，指定的项目进行重算
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="itemnames"></param>
		/// <returns></returns>
		bool RecalculateItem(string condition, System.Collections.ArrayList itemnames);
	}
}
