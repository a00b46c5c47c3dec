/*
 * Returns the flow log for one flow and one flow object, with the name of the employee who
 * performed each step and optional Chinese captions.
 */
using System;
using System.Data ;
using etier.db  ;
using etier.business.bi ;
using etier.business.common ;
using etier.business.bo ;
using etier;

namespace humanresource.business.bo
{
	public class FlowLogBO : etier.business.bo.FlowlogBO
	{
		public override System.Data.DataView QueryFlowLog(string flowid, string flowobjectid)
		{
			// Null ids are treated as empty strings, and single quotes are doubled before being
			// embedded.
			string strWhere="flowid='"+(flowid ?? "").Replace("'","''")+"' and flowobjectid='"+(flowobjectid ?? "").Replace("'","''")+"'";

			DataView dv=null;
			
			try
			{
				string sql="SELECT activitydate,username,employeename,activityname,statusname,description FROM v_flowlog_employee" ;
				sql+=" WHERE "+strWhere;

				dv=DBAccessFactory.GetDBAccess().QueryDataView(sql,"u_flowlog");

				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["username"].Caption	= "用户名";
					dv.Table.Columns["employeename"].Caption	= "操作人";
					dv.Table.Columns["activityname"].Caption	= "操作";
					dv.Table.Columns["statusname"].Caption	= "操作后状态";
					dv.Table.Columns["activitydate"].Caption	= "操作时间";
					dv.Table.Columns["description"].Caption	= "备注";
				}
			}
			catch(System.Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}

			// Stays null if the query throws, after the error is reported.
			return dv;
		}
	}
}
