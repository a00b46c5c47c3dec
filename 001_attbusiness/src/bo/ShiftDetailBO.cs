/*
 * Reads shift details from v_shiftdetail together with the period name and check times, optionally
 * filtered. Rows are ordered by day number, then check-in time. ShiftBO and the daily report
 * generation read shift details this way.
 */
namespace att.business.bo
{
	using System;
	using System.Data;
	using att.business.bi;
	using etier.db;

	/// <summary>
	/// ShiftDetail 的摘要说明：班次明细，查询时带出时段名称和上下班时间。
	/// </summary>
	public class ShiftDetailBO:DefaultShiftDetailBO,ShiftDetailBI
	{
		#region 重载方法

		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				//检索数据集和Data Adapter
				string sql=@"SELECT shiftdetailid,shiftid,startday,endday,attclassid,countovertime,attclassname,checkintime,checkouttime FROM v_shiftdetail";
				if(strWhere!=null&&strWhere.Length!=0)
					sql+=" WHERE "+strWhere;
				// The default order is added only when the whole SQL lacks "order by", so a caller
				// may append its own order after the condition.
				if(sql.ToLower().IndexOf("order by")<0)
					sql+=" order by startday,checkintime";
				dv = DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_shiftdetail");
				if(this.IsShowChineseColumnName)
				{
					//美化成中文列名
					dv.Table.Columns["shiftdetailid"].Caption="班次明细编号";
					dv.Table.Columns["shiftid"].Caption="班次编号";
					dv.Table.Columns["startday"].Caption="开始天号";
					dv.Table.Columns["endday"].Caption="结束天号";
					dv.Table.Columns["attclassid"].Caption="时段编号";
					dv.Table.Columns["countovertime"].Caption="加班分数";
					dv.Table.Columns["attclassname"].Caption="时段名称";
					dv.Table.Columns["checkintime"].Caption="上班时间";
					dv.Table.Columns["checkouttime"].Caption="下班时间";
				}
			}
			catch(Exception e)
			{
				// If the query throws, null is returned.
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}
		#endregion
	}
}
