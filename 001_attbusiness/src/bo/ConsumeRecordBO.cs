/*
 * Reads consumption records from the v_consumerecord view, either as a filtered list or as a
 * summary per employee, card and day that also pulls in top-up rows from v_chargerecord. Both
 * queries build SQL text and run it through DBAccessFactory.GetDBAccess().QueryDataView. Errors
 * are passed to ProcessException, and the view returned is then null.
 */
namespace att.business.bo
{
	using System;
	using System.Data;
	using att.business.bi;
    using etier.db;
	/// <summary>
	/// ConsumeRecord 的摘要说明。
	/// </summary>
	public class ConsumeRecordBO:DefaultConsumeRecordBO,ConsumeRecordBI
	{
		#region 重载方法
		
		public override DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
                string sql=@"SELECT consumerecordid,employeeid,employeeno,employeename,cardno,consumedate,consumetime,consumeamount,balance,consumetype,machineid,machinename,description,auditor FROM v_consumerecord";
                if(strWhere!=null&&strWhere.Length!=0)
                    sql+=" WHERE "+strWhere;
                // Rows come back in chronological order: date first, with time as the tie-breaker.
                sql+=" order by consumedate,consumetime";
                dv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "v_consumerecord");
				// Captions only change the headings a grid shows, and the column names stay
				// unchanged.
				if(this.IsShowChineseColumnName)
				{
					//美化成中文列名
					dv.Table.Columns["consumerecordid"].Caption="消费记录编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["cardno"].Caption="卡号";
					dv.Table.Columns["consumedate"].Caption="消费日期";
					dv.Table.Columns["consumetime"].Caption="消费时间";
					dv.Table.Columns["consumeamount"].Caption="消费金额";
					dv.Table.Columns["balance"].Caption="余额";
					dv.Table.Columns["machineid"].Caption="机器编号";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["auditor"].Caption="审核人";
					dv.Table.Columns["consumetype"].Caption="消费类型";
					dv.Table.Columns["employeeno"].Caption="员工工号";
					dv.Table.Columns["employeename"].Caption="员工姓名";
					dv.Table.Columns["machinename"].Caption="名称";
				}
			}
			catch(Exception e)
			{
				// If the query itself throws, dv is still null and null is returned. A failure
				// while setting captions returns the view that was already loaded.
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;		
		}

		#endregion			
		/// <summary>
		/// 查询汇总报表数据
		/// </summary>
		/// <param name="startdate"></param>
		/// <param name="enddate"></param>
		/// <param name="strWhere">过滤条件(部门)，为空时不过滤</param>
		/// <returns></returns>
		public DataView QueryConsumeReport(string startdate,string enddate,string strWhere)
		{
			DataView dv=null;
			try
			{
				// Consumption rows carry 0 as their top-up and top-up rows carry 0 as their
				// spending, so each group sums the two amounts apart. count(*) counts both kinds
				// of row. The {2} filter is added to both halves, so its columns must exist in
				// both views.
				string sql=@"select 员工编号,工号,姓名,卡号, 日期,count(*) as 消费次数,sum(消费金额) as 消费金额,sum(充值金额) as 充值金额 from ((select employeeid as 员工编号,employeeno as 工号,employeename as 姓名,cardno as 卡号,consumedate as 日期, consumeamount as 消费金额, 0 as 充值金额 from v_consumerecord where consumedate>='{0}' and consumedate<='{1}'{2}) union all (select employeeid as 员工编号,employeeno as 工号,employeename as 姓名,cardno as 卡号,chargedate as 日期, 0 as 消费金额, chargeamount  as 充值金额 from v_chargerecord where chargedate>='{0}' and chargedate<='{1}'{2})) a group by 员工编号,工号,姓名,卡号, 日期";
				sql=sql.Replace("{0}",EscapeSql(startdate));
				sql=sql.Replace("{1}",EscapeSql(enddate));
				// An empty or null filter leaves {2} as nothing, so both halves are bounded only
				// by the inclusive date range.
				sql=sql.Replace("{2}",strWhere!=null&&strWhere.Length>0?" and "+strWhere:"");
				dv=DBAccessFactory.GetDBAccess().QueryDataView(sql,"v_consumereport");
			}
			catch(Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;					    
		}

		private static string EscapeSql(string value)
		{
			// Doubling each single quote keeps the value inside its quoted literal, so a'b becomes
			// a''b. Null comes back as null.
			return value==null?null:value.Replace("'","''");
		}
	}
}
