/*
 * Reads training records with the employee's organisation path written out. QueryByCondition asks
 * the organisation level business object for the configured levels and turns each one into an
 * aliased parentNname column. These columns go into a query over v_training joined to custom
 * training columns, and the caller's filter and optional Chinese captions are then applied.
 * QueryByEmployeeID and QueryUnserveredTraining build filters with escaped literals and send them
 * to the base class query.
 */
using System;
using System.Data;
using etier;
using etier.db;
using etier.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	///Training 的摘要说明。
	/// </summary>
	public class TrainingBO : DefaultTrainingBO, TrainingBI
	{
		/// <summary>
		/// 根据条件查询信息。
		/// </summary>
		/// <returns>查询出的数据集，如果没有数据返回空</returns>
		public override DataView QueryByCondition(string strWhere)
		{
			DataView result = null;
			try
			{
				// {0} marks where the organisation columns go. Each inserted column ends with a
				// comma, so it runs straight into employeeid. b.* adds every custom column.
				string sqlstr = @"SELECT trainingid,{0} employeeid,employeeno, employeename, trainingplanid,startdate,enddate,starttime,endtime,coursename,trainingtype,trainingmode,trainingorg,teacher,trainingplace,purpose,description,isstay, staydate,trainingfees,companypaid,selfpaid,result,ispassed,comment,certification,b.* FROM v_training LEFT OUTER JOIN t_customercolumn_training b ON  v_training.trainingid = b.customercolumn_trainingid";
                etier.business.bi.OrgLevelBI levelbi = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
                DataView dv = levelbi.QueryByCondition(null);

                // With no levels configured, a single department name column is used instead.
                if (dv == null || dv.Count == 0)
                {
                    sqlstr = sqlstr.Replace("{0}", "deptname as 部门名称,");
                }
                else
                {
                    string strSql = "";
                    for (int i = 0; i < dv.Count;i++)
                    {
                        // Level i maps to column parent(i+1)name, with an alias from the level
                        // row's second field. Two levels give "parent1name as <level1>,parent2name
                        // as <level2>,".
                        strSql = strSql + "parent" + (i + 1).ToString() + "name as " + dv[i][1] + ",";
                    }

                    sqlstr = sqlstr.Replace("{0}", strSql);
                }

				if(strWhere!=null && strWhere.Length!=0)
				{
					sqlstr += " WHERE "+strWhere;
				}
				
				result=DBAccessFactory.GetDBAccess(null).QueryDataView(sqlstr, "v_training");
               
                // The join key from the custom table repeats trainingid and is dropped from the
                // result. If the query failed and result is null, this throws and is handled by
                // the catch below.
                result.Table.Columns.Remove("customercolumn_trainingid");
                
				//替换显示标题
				if(this.IsShowChineseColumnName)
				{
					result.Table.Columns["trainingid"].Caption ="培训记录编号";
					result.Table.Columns["employeeid"].Caption ="员工编号";
					result.Table.Columns["trainingplanid"].Caption ="培训计划编号";
					result.Table.Columns["startdate"].Caption ="开始日期";
					result.Table.Columns["enddate"].Caption ="结束日期";
					result.Table.Columns["starttime"].Caption ="开始时间";
					result.Table.Columns["endtime"].Caption ="结束时间";
					result.Table.Columns["coursename"].Caption ="课程名称";
					result.Table.Columns["trainingtype"].Caption ="培训类型";
					result.Table.Columns["trainingmode"].Caption ="培训形式";
					result.Table.Columns["trainingorg"].Caption ="培训机构";
					result.Table.Columns["teacher"].Caption ="培训导师";
					result.Table.Columns["trainingplace"].Caption ="地址";
					result.Table.Columns["purpose"].Caption ="培训目的";
					result.Table.Columns["description"].Caption ="培训内容";
					result.Table.Columns["trainingfees"].Caption ="培训费用";
					result.Table.Columns["companypaid"].Caption ="公司支付";
					result.Table.Columns["result"].Caption ="培训成绩";
					result.Table.Columns["ispassed"].Caption ="是否通过";
					result.Table.Columns["comment"].Caption ="导师评语";
					result.Table.Columns["certification"].Caption ="证书";
					result.Table.Columns["selfpaid"].Caption ="自己支付";
					result.Table.Columns["isstay"].Caption ="需要服务";
					result.Table.Columns["staydate"].Caption ="服务期限";
					result.Table.Columns["employeeno"].Caption = "员工工号";
					result.Table.Columns["employeename"].Caption = "员工姓名"; 
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return result;
		}

		public DataView QueryByEmployeeID(string employeeid)
		{
			if(employeeid == null || employeeid.Length == 0)
			{
				return null;
			}

			string strWhere = @"employeeid='"+EscapeSql(employeeid)+"'";

			// Calls the base class query, not the override above, so the organisation columns and
			// captions built there are not applied here.
			return base.QueryByCondition(strWhere); 
		}

		/// <summary>
		/// 找出没有服务的培训信息。
		/// </summary>
		/// <param name="strDate">日期</param>
		/// <param name="employeeid">员工编号</param>
		/// <returns>结果</returns>
		public DataView QueryUnserveredTraining(string strDate,string employeeid)
		{
			// Matches training that requires service whose staydate is later than strDate, meaning
			// the service term has not ended by that date. The dates are compared as quoted
			// literals.
			string strWhere = "isstay='是' and staydate>'"+EscapeSql(strDate)+"'";
			if(employeeid != null && employeeid.Length>0)
			{
				strWhere=strWhere + " and employeeid='"+EscapeSql(employeeid)+"'";
			}
			return base.QueryByCondition(strWhere); 
		}

		/// <summary>
		/// Doubles single quotes for use inside a quoted literal; null stays null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

	}
}
