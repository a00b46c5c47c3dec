/*
 * Reads transfer records for listing, counting and history. QueryByCondition and QueryWithItems
 * select from the v_transfer view; QueryWithItems adds before and after columns for chosen items
 * from t_transferdetail. QueryAllByCondition reads t_transfer joined to employee data. The query
 * methods append a caller-supplied condition and report failures through ProcessException,
 * returning null, or -1 for the count. GetLastTransferDate falls back from the latest transfer
 * date to the employee's start date.
 */
using System;
using System.Data;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	public class TransferBO : DefaultTransferBO , TransferBI
	{
		/// <summary>
		/// Doubles apostrophes for use inside a single-quoted SQL literal, e.g. a'b becomes a''b.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Doubles closing brackets for use in a [bracketed] alias, e.g. x]y becomes x]]y.
		/// </summary>
		private static string SqlName(string value)
		{
			return value == null ? null : value.Replace("]", "]]");
		}

		/// <summary>
		/// 检索数据集
		/// </summary>
		/// <param name="strWhere">查询条件，不需where关键字</param>
		/// <returns>查询结果</returns>
		public override System.Data.DataView QueryByCondition(string strWhere)
		{
			try
			{
				string SQL = "SELECT transferid,deptname,employeeid,employeeno,employeename,transferdate,transfertype,lasttransferdate, "+
					"olddeptid,olddeptname,oldposition,oldemployeetype,oldpositionpay,oldpositionfactor,oldbasesalary,oldbasesalaryfactor,oldpositiontype,oldemployeestatus, "+
					"newdeptid,newdeptname,newposition,newemployeetype,newpositionpay,newpositionfactor,newbasesalary,newbasesalaryfactor,newpositiontype,newemployeestatus,description FROM v_transfer";
				
				// The condition is appended as given; null or empty selects every transfer.
				if (strWhere != null && strWhere.Length != 0)
				{
					SQL += " WHERE " + strWhere;
				}

				System.Data.DataView dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(SQL, "v_transfer");
				// Each captioned column must be in the SELECT list, since Columns[name] returns
				// null for a missing one and setting its Caption would throw into the catch.
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["transferid"].Caption = "调动编号";
					dv.Table.Columns["deptname"].Caption = "部门名称";
					dv.Table.Columns["employeeid"].Caption = "员工编号";
					dv.Table.Columns["employeeno"].Caption = "员工工号";
					dv.Table.Columns["employeename"].Caption = "员工姓名";
					dv.Table.Columns["transferdate"].Caption = "调动日期";
					dv.Table.Columns["olddeptid"].Caption = "调动前部门编号";
					dv.Table.Columns["olddeptname"].Caption = "调动前部门名称";
					dv.Table.Columns["oldposition"].Caption = "调动前职务";
					dv.Table.Columns["oldemployeetype"].Caption = "调动前类型";
					dv.Table.Columns["oldpositionpay"].Caption = "调动前岗薪";
					dv.Table.Columns["oldpositionfactor"].Caption = "调动前岗薪系数";
					dv.Table.Columns["oldbasesalary"].Caption = "调动前基本工资";
					dv.Table.Columns["oldbasesalaryfactor"].Caption = "调动前效益系数";
					dv.Table.Columns["oldemployeestatus"].Caption = "调动前状态";
					dv.Table.Columns["newdeptid"].Caption = "调动后部门编号";
					dv.Table.Columns["newdeptname"].Caption = "调动后部门名称";
					dv.Table.Columns["newposition"].Caption = "调动后职务";
					dv.Table.Columns["newemployeetype"].Caption = "调动后类型";
					dv.Table.Columns["newpositionpay"].Caption = "调动后岗薪";
					dv.Table.Columns["newpositionfactor"].Caption = "调动后岗薪系数";
					dv.Table.Columns["newbasesalary"].Caption = "调动后基本工资";
					dv.Table.Columns["newbasesalaryfactor"].Caption = "调动后效益系数";
					dv.Table.Columns["newemployeestatus"].Caption = "调动后状态";
					dv.Table.Columns["description"].Caption = "调动原因";
					dv.Table.Columns["transfertype"].Caption = "调动类型";
					dv.Table.Columns["oldpositiontype"].Caption = "调动前工种";
					dv.Table.Columns["newpositiontype"].Caption = "调动后工种";
					dv.Table.Columns["lasttransferdate"].Caption = "上次调动";
				}
				return dv;
			}
			catch(System.Exception objException)
			{
				// Failure is reported and null returned, so callers must check for null.
				ProcessException("检索数据集失败",objException.Message);
				return null;
			}
		}

		/// <summary>
		/// 根据条件取得记录数
		/// </summary>
		/// <param name="strWhere">条件入内容不包含where字</param>
		/// <returns>记录数</returns>
		public override int GetCountByCondition(string strWhere)
		{
			try
			{
				string SQL = "SELECT COUNT(*) FROM v_transfer";
				if (strWhere != null && strWhere.Length != 0)
				{
					SQL += " WHERE " + strWhere;
				}
				// The count is the first value of the returned record, converted through its text,
				// e.g. 12 returns 12.
				object[] objResult = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(SQL);
				if (objResult != null)
				{
					return System.Convert.ToInt32(objResult[0].ToString());
				}
			}
			catch(System.Exception objException)
			{
				ProcessException("根据条件取得记录数失败",objException.Message);

			}
			// -1 marks a failed query or an absent record, distinct from a real count of 0.
			return -1;
		}

		public System.Data.DataView QueryByEmployeeID(string employeeid)
		{
			// A null or empty ID returns null without querying.
			if(employeeid==null || employeeid.Length==0)
			{
				return null;
			}
			// base.QueryByCondition skips the override above, so the result comes from the base
			// implementation's query, not the v_transfer selection here.
			return base.QueryByCondition("employeeid='"+SqlText(employeeid)+"'");
		}

		/// <summary>
		/// 只查出某些项目
		/// </summary>
		public DataView QueryWithItems(string strWhere,string[] items)
		{
			if(items==null || items.Length==0)
			{
				// With no items this is the plain query, which also includes lasttransferdate.
				return QueryByCondition(strWhere);
			}
			try
			{
				// This list lacks lasttransferdate, so no caption is set for it below; adding one
				// without the column would throw.
				string SQL = "SELECT transferid,deptname,employeeid,employeeno,employeename,transferdate,transfertype, "+
					"olddeptid,olddeptname,oldposition,oldemployeetype,oldpositionpay,oldpositionfactor,oldbasesalary,oldbasesalaryfactor,oldpositiontype,oldemployeestatus, "+
					"newdeptid,newdeptname,newposition,newemployeetype,newpositionpay,newpositionfactor,newbasesalary,newbasesalaryfactor,newpositiontype,newemployeestatus,description {0} FROM v_transfer";
				
				if (strWhere != null && strWhere.Length != 0)
				{
					SQL += " WHERE " + strWhere;
				}

				string str = "";
				for(int i=0;i<items.Length;i++)
				{
					// Per item, correlated subqueries pick that transfer's before and after
					// values; e.g. item A adds [异动前A] and [异动后A], null where the transfer has no
					// such detail.
					str += ", (select beforevalue from t_transferdetail where t_transferdetail.transferid=v_transfer.transferid and t_transferdetail.transferitem='"+SqlText(items[i])+"' limit 1) as [异动前"+SqlName(items[i])+"]";
					str += ", (select aftervalue from t_transferdetail where t_transferdetail.transferid=v_transfer.transferid and t_transferdetail.transferitem='"+SqlText(items[i])+"' limit 1) as [异动后"+SqlName(items[i])+"]";
				}

				// The extra columns fill the {0} slot before FROM; the WHERE clause appended
				// earlier already follows FROM.
				SQL = SQL.Replace("{0}",str);

				System.Data.DataView dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(SQL, "v_transfer");
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["transferid"].Caption = "调动编号";
					dv.Table.Columns["deptname"].Caption = "部门名称";
					dv.Table.Columns["employeeid"].Caption = "员工编号";
					dv.Table.Columns["employeeno"].Caption = "员工工号";
					dv.Table.Columns["employeename"].Caption = "员工姓名";
					dv.Table.Columns["transferdate"].Caption = "调动日期";
					dv.Table.Columns["olddeptid"].Caption = "调动前部门编号";
					dv.Table.Columns["olddeptname"].Caption = "调动前部门名称";
					dv.Table.Columns["oldposition"].Caption = "调动前职务";
					dv.Table.Columns["oldemployeetype"].Caption = "调动前类型";
					dv.Table.Columns["oldpositionpay"].Caption = "调动前岗薪";
					dv.Table.Columns["oldpositionfactor"].Caption = "调动前岗薪系数";
					dv.Table.Columns["oldbasesalary"].Caption = "调动前基本工资";
					dv.Table.Columns["oldbasesalaryfactor"].Caption = "调动前效益系数";
					dv.Table.Columns["oldemployeestatus"].Caption = "调动前状态";
					dv.Table.Columns["newdeptid"].Caption = "调动后部门编号";
					dv.Table.Columns["newdeptname"].Caption = "调动后部门名称";
					dv.Table.Columns["newposition"].Caption = "调动后职务";
					dv.Table.Columns["newemployeetype"].Caption = "调动后类型";
					dv.Table.Columns["newpositionpay"].Caption = "调动后岗薪";
					dv.Table.Columns["newpositionfactor"].Caption = "调动后岗薪系数";
					dv.Table.Columns["newbasesalary"].Caption = "调动后基本工资";
					dv.Table.Columns["newbasesalaryfactor"].Caption = "调动后效益系数";
					dv.Table.Columns["newemployeestatus"].Caption = "调动后状态";
					dv.Table.Columns["description"].Caption = "调动原因";
					dv.Table.Columns["transfertype"].Caption = "调动类型";
					dv.Table.Columns["oldpositiontype"].Caption = "调动前工种";
					dv.Table.Columns["newpositiontype"].Caption = "调动后工种";
				}
				return dv;
			}
			catch(System.Exception objException)
			{
				ProcessException("检索数据集失败",objException.Message);
				return null;
			}
		}

		/// <summary>
		/// 完整检索数据集
		/// </summary>
		/// <param name="strWhere">查询条件，不需where关键字</param>
		/// <returns>查询结果</returns>
		public System.Data.DataView QueryAllByCondition(string strWhere)
		{
			System.Data.DataView dv = null;
			
			try
			{
				// The left join keeps transfers whose employee is absent from v_employeeall, with
				// employee columns null; employeeid is taken from t_transfer, so it keeps the
				// transfer's own value even then.
				string SQL = "SELECT transferid,t_transfer.employeeid,deptname,employeeno,employeename,transferdate,transfertype,olddeptid,olddeptname,oldposition,oldpositionpay,oldpositionfactor,oldbasesalary,oldbasesalaryfactor,newdeptid,newdeptname,newposition,newpositionpay,newpositionfactor,newbasesalary,newbasesalaryfactor,t_transfer.description,oldemployeestatus,oldemployeetype,oldpositiontype,newemployeestatus,newemployeetype,newpositiontype FROM t_transfer left join v_employeeall on t_transfer.employeeid=v_employeeall.employeeid";
                
				if (strWhere != null && strWhere.Length != 0)
				{
					SQL += " WHERE " + strWhere;
				}
				
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(SQL, "t_transfer");
				
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["transferid"].Caption = "调动编号";
					dv.Table.Columns["employeeid"].Caption = "员工编号";
					dv.Table.Columns["employeeno"].Caption = "员工工号";
					dv.Table.Columns["employeename"].Caption = "员工姓名";
					dv.Table.Columns["deptname"].Caption = "部门名称";
					dv.Table.Columns["transferdate"].Caption = "调动日期";
					dv.Table.Columns["transfertype"].Caption = "调动类型";
					dv.Table.Columns["olddeptid"].Caption = "调动前部门编号";
					dv.Table.Columns["olddeptname"].Caption = "调动前部门名称";
					dv.Table.Columns["oldposition"].Caption = "调动前职务";
					dv.Table.Columns["oldpositionpay"].Caption = "调动前岗薪";
					dv.Table.Columns["oldpositionfactor"].Caption = "调动前岗薪系数";
					dv.Table.Columns["oldbasesalary"].Caption = "调动前基本工资";
					dv.Table.Columns["oldbasesalaryfactor"].Caption = "调动前效益系数";
					dv.Table.Columns["newdeptid"].Caption = "调动后部门编号";
					dv.Table.Columns["newdeptname"].Caption = "调动后部门名称";
					dv.Table.Columns["newposition"].Caption = "调动后职务";
					dv.Table.Columns["newpositionpay"].Caption = "调动后岗薪";
					dv.Table.Columns["newpositionfactor"].Caption = "调动后岗薪系数";
					dv.Table.Columns["newbasesalary"].Caption = "调动后基本工资";
					dv.Table.Columns["newbasesalaryfactor"].Caption = "调动后效益系数";
					dv.Table.Columns["description"].Caption = "调动原因";
					dv.Table.Columns["oldemployeestatus"].Caption = "调动前状态";
					dv.Table.Columns["oldemployeetype"].Caption = "调动前类型";
					dv.Table.Columns["oldpositiontype"].Caption = "调动前工种";
					dv.Table.Columns["newemployeestatus"].Caption = "调动后状态";
					dv.Table.Columns["newemployeetype"].Caption = "调动后类型";
					dv.Table.Columns["newpositiontype"].Caption = "调动后工种";
				}
			}
			catch(System.Exception objException)
			{
				ProcessException("检索数据集失败",objException.Message);
			}
            
			// dv stays null when the query fails.
			return dv;
		}

		public string GetLastTransferDate(string employeeid)
		{
			try
			{
				// MAX over no rows still yields one row holding NULL, whose text is empty, so an
				// employee with no transfers falls through to the start date.
				string SQL = "SELECT Max(transferdate) FROM t_transfer WHERE employeeid='"+SqlText(employeeid)+"'";
				object[] objResults = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(SQL);
				if(objResults!=null && objResults[0].ToString().Length>0)
				{
					return objResults[0].ToString();
				}
				else//查找入职日期
				{
					// Example: with no transfer rows but a start date, the start date is returned
					// as text; with neither, null is returned.
					SQL = "SELECT startdate FROM t_employee WHERE employeeid='"+SqlText(employeeid)+"'";
					objResults = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(SQL);
					if(objResults!=null && objResults[0].ToString().Length>0)
					{
						return objResults[0].ToString();
					}
				}
			}
			catch(System.Exception objException)
			{
				ProcessException("根据条件删除记录失败",objException.Message);

			}
			return null;
		}
	}
}
