/*
 * Replaces the inherited temp-salary query with a lighter listing of each v_tempsalary row. It
 * returns the row's ids, department, employee fields and the account name joined from t_account,
 * without the salary columns.
 */
using System;
using System.Data;

namespace salary.business.bo
{
	public class ExTempSalaryBO : TempSalaryBO
	{
		public override System.Data.DataView QueryByCondition(string strWhere) 
		{
			System.Data.DataView returnValue=null;
			try
			{
				// The outer join keeps rows whose accountid has no match in t_account, with a null
				// accountname. strWhere can refer to both v_tempsalary and b.
				string sqlText="SELECT v_tempsalary.tempsalaryid,v_tempsalary.deptid,v_tempsalary.employeeid,v_tempsalary.accountid,v_tempsalary.deptname,v_tempsalary.employeeno,v_tempsalary.employeename,b.accountname FROM v_tempsalary LEFT OUTER JOIN t_account b ON  v_tempsalary.accountid = b.accountid";
				if (strWhere!=null && strWhere.Length>0)
				{
					sqlText=sqlText+" WHERE "+strWhere;
				}

				returnValue=etier.db.DBAccessFactory.GetDBAccess().QueryDataView(sqlText,"v_tempsalary");

				if (returnValue!=null && returnValue.Table.Columns["empid"]!=null)
				{
					returnValue.Table.Columns.Remove("empid");
				}
				//中文标题
				if (IsShowChineseColumnName)
				{
					returnValue.Table.Columns["tempsalaryid"].Caption="tempsalaryid";
					returnValue.Table.Columns["deptid"].Caption="部门编号";
					returnValue.Table.Columns["employeeid"].Caption="员工编号";
					returnValue.Table.Columns["accountid"].Caption="帐套编号";
					returnValue.Table.Columns["deptname"].Caption="部门名称";
					returnValue.Table.Columns["employeeno"].Caption="员工工号";
					returnValue.Table.Columns["employeename"].Caption="员工姓名";
					returnValue.Table.Columns["accountname"].Caption="帐套名称";
				}

			}
			catch (Exception ex)
			{
                // If the error came from the caption step, returnValue already holds the view, so
                // the caller can get a view rather than null.
                ProcessException("检索数据集失败", ex.Message);
			}
			return returnValue;
		}
	}
}
