/*
 * Adds status lookups on top of the generated status BO: a single record by flow id and status
 * name, or all statuses of one flow.
 */
using System;
using System.Data;
using etier.db;
using etier.business;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// StatusBO 的摘要说明。
	/// </summary>
	public class StatusBO :DefaultStatusBO
	{
		public bool RetrieveByName(string flowid,string statusname)
		{
			bool ret = false;
			try
			{
				// The flow id goes in unquoted and is compared as a number, while the name is a
				// quoted literal with its single quotes doubled.
				string strSQL = "SELECT statusid,flowid,statusname,description FROM u_status WHERE flowid=" 
					+ flowid + " and statusname='" +(statusname==null?"":statusname.Replace("'","''"))+ "'";
				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				// When no record matches, the fields are left unchanged and false is returned.
				if(objs!=null)
				{
					this.STATUSID = objs[0].ToString();
					this.FLOWID = objs[1].ToString();
					this.STATUSNAME = objs[2].ToString();
					this.DESCRIPTION = objs[3].ToString();
					ret = true;
				}
			}
			catch(Exception e)
			{
				this.ProcessException("检索单条记录失败", e.Message);
				ret = false;
			}
			return ret;
		}
		public DataView QueryByFlowID(string flowid)
		{
			if (flowid == null || flowid.Length == 0)
			{
				this.ProcessException("查询状态失败", "请设置流程编号!");
			}

			// The flow id is placed unquoted into the condition, as in RetrieveByName.
			string sCondition = "flowid="+flowid;
			return QueryByCondition(sCondition);
		}
	}
}
