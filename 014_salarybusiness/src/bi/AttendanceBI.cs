using System.Collections;
using System.Data;
using etier.business.common;
namespace salary.business.bi
{
	/// <summary>
	/// AttendanceBI 的摘要说明。
	/// </summary>
	public interface AttendanceBI:DefaultAttendanceBI,BaseBI
	{
		/// <summary>
		/// 为本月增加所有员工考勤
		/// </summary>
		/// <param name="strMonth"></param>
		/// <returns>成功与否</returns>
		bool AddMonth(string strMonth);

		/// <summary>
		/// 为本月的指定部门增加考勤
		/// </summary>
		/// <param name="month"></param>
		/// <param name="deptcondition"></param>
		/// <returns></returns>
		bool AddMonth(string month,string deptcondition);
		/// <summary>
		/// 添加指定员工
		/// </summary>
		/// <param name="employeeid"></param>
		/// <param name="month"></param>
		/// <returns></returns>
		bool AddEmployee(string employeeid,string month);

		/// <summary>
		/// 从文件导入考勤数据
		/// </summary>
		/// <param name="month"></param>
		/// <param name="tablename"></param>
		/// <param name="filepath"></param>
		/// <param name="worknocolumn"></param>
		/// <param name="dvItem"></param>
		/// <returns></returns>
		bool Import(string month , string tablename , string worknocolumn,string filepath,DataView dvItem);
		
		/// <summary>
		/// 获得有考勤的最大月份
		/// </summary>
		/// <returns></returns>
		string GetMaxMonth();

		/// <summary>
		/// 返回考勤月份列表
		/// </summary>
		/// <returns></returns>
		ArrayList GetOpenMonth();
		
		/// <summary>
		/// 为本月重新取数
		/// </summary>
		/// <param name="strMonth"></param>
		/// <returns></returns>
		bool Recalculate(string strMonth);

	}
}
