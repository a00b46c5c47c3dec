/*
 * Reads and deletes flow log rows for one flow and one flow object, matching both ids together.
 * QueryFlowLog selects from the v_flowlog view, which adds user, activity and status names to each
 * log row, and it can show Chinese captions.
 */
using System;
using System.Data;

using etier.business.bi;
using etier.business.common;
using etier.db;

namespace etier.business.bo
{
	/// <summary>
	/// FlowlogBO 的摘要说明。
	/// </summary>
	public class FlowlogBO:DefaultFlowlogBO,FlowlogBI,BusinessInterface
	{
		#region pubic methods
		public virtual DataView QueryFlowLog(string flowid, string flowobjectid)
		{
			string strConditon = "flowid='"+SqlText.Escape(flowid)+"' and flowobjectid='"+SqlText.Escape(flowobjectid)+"'";
			DataView dv = null;
			try
			{				
				string strSQL = "SELECT flowlogid,userid,activitydate,username,activityname,statusname,decription FROM v_flowlog";

				// The condition is always built above, so WHERE is always appended. With a null
				// id, Escape returns null, and C# string concatenation turns it into an empty
				// value inside the quotes.
				if(strConditon != null && strConditon.Length > 0)
					strSQL += " WHERE " + strConditon;
			
				
				IDBAccess dbaccess = DBAccessFactory.GetDBAccess();
				// The result table is named u_flowlog, even though the rows come from v_flowlog.
				dv = dbaccess.QueryDataView(strSQL,"u_flowlog");				
				
				if(this.IsShowChineseColumnName)
				{
					dv.Table.Columns["flowlogid"].Caption = "流程日志编号";
					dv.Table.Columns["userid"].Caption = "用户编号";
					dv.Table.Columns["username"].Caption = "操作用户";
					dv.Table.Columns["activityname"].Caption = "操作";
					dv.Table.Columns["statusname"].Caption = "操作后状态";
					dv.Table.Columns["activitydate"].Caption = "操作时间";
					dv.Table.Columns["decription"].Caption = "备注";
				}
			}
			catch(System.Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			// Returns null after a reported failure.
			return dv;
		}

		public bool DeleteBy(string flowid, string flowobjectid)
		{
			string strCondition = "flowid='" + SqlText.Escape(flowid) + "' and flowobjectid='"+ SqlText.Escape(flowobjectid) +"'";
			return this.DeleteByCondition(strCondition);
		}
		#endregion
	}
}
