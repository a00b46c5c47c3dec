/*
 * Reads temporary schedule rows from v_tempshift together with the period name and times, ordered
 * by start date then check-in time unless the caller gives an order, and deletes rows by
 * start-date range. Daily report generation narrows these rows by startdate for each day, and
 * treats period id -1 as rest.
 */
namespace att.business.bo
{
	using System;
	using System.Data;
	using att.business.bi;
	using etier.db;

	/// <summary>
	/// TempShift 的摘要说明：临时排班，查询时带出时段名称和上下班时间（时段编号-1为休息）。
	/// </summary>
	public class TempShiftBO:DefaultTempShiftBO,TempShiftBI
	{
		#region 重载方法

		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				//检索数据集和Data Adapter
				string sql=@"SELECT tempshiftid,employeeid,startdate,enddate,attclassid,countovertime,description,attclassname,checkintime,checkouttime FROM v_tempshift";
				if(strWhere!=null&&strWhere.Length!=0)
					sql+=" WHERE "+strWhere;
				// The default order is added only when the SQL contains no "order by" of its own.
				if(sql.ToLower().IndexOf("order by")<0)
					sql+=" order by startdate,checkintime";
				dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_tempshift");
				if(this.IsShowChineseColumnName)
				{
					//美化成中文列名
					dv.Table.Columns["tempshiftid"].Caption="临时排班编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["startdate"].Caption="开始日期";
					dv.Table.Columns["enddate"].Caption="结束日期";
					dv.Table.Columns["attclassid"].Caption="时段编号";
					dv.Table.Columns["countovertime"].Caption="加班分数";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["attclassname"].Caption="时段名称";
					dv.Table.Columns["checkintime"].Caption="上班时间";
					dv.Table.Columns["checkouttime"].Caption="下班时间";
				}
			}
			catch(Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}
		#endregion

		#region 新增方法
		/// <summary>
		/// 删除日期范围内（按开始日期）满足条件的临时排班
		/// </summary>
		/// <param name="startdate">开始日期</param>
		/// <param name="enddate">结束日期</param>
		/// <param name="condition">员工条件，如 employeeid in (...)；为空时不限员工</param>
		public bool DeleteTempShift(DateTime startdate,DateTime enddate,string condition)
		{
			// Only startdate is tested, so any row starting within the range is deleted regardless
			// of its enddate.
			string strWhere="startdate>='"+startdate.ToString("yyyy-MM-dd")+"' and startdate<='"+enddate.ToString("yyyy-MM-dd")+"'";
			if(condition!=null&&condition.Length>0)
				strWhere+=" and ("+condition+")";
			return this.DeleteByCondition(strWhere);
		}
		#endregion
	}
}
