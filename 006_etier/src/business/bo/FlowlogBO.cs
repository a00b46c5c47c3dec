/*
 * Reads the activity history of one flow record from the v_flowlog view, filtered on both the flow
 * ID and the record ID.
 */
using System;
using System.Data;

namespace etier.business.bo
{
	/// <summary>
	/// 流程日志BO
	/// </summary>
	public class FlowlogBO : DefaultFlowlogBO
	{
		#region 日志操作方法		
		public virtual DataView QueryFlowLog(string flowid,string flowobjectid)
		{
			// Both conditions must hold, so only log rows for this exact pair of flow and record
			// are returned.
			string strWhere="flowid='"+SqlText.Escape(flowid)+"' and flowobjectid='"+SqlText.Escape(flowobjectid)+"'";
			DataView dv=null;
			try
			{
				string sql="SELECT flowlogid,userid,activitydate,username,activityname,statusname FROM v_flowlog";
				sql+=" WHERE "+strWhere;
				// The result table is named u_flowlog even though the rows come from the view.
				dv= etier.db.DBAccessFactory.GetDBAccess(null).QueryDataView(sql,"u_flowlog");
				// Captions change only the displayed text; column names stay the same.
				if(this.IsShowChineseColumnName)
				{
					dv.Table.Columns["flowlogid"].Caption="流程日志编号";
					dv.Table.Columns["userid"].Caption="用户编号";
					dv.Table.Columns["username"].Caption="操作用户";
					dv.Table.Columns["activityname"].Caption="操作";
					dv.Table.Columns["statusname"].Caption="操作后状态";
					dv.Table.Columns["activitydate"].Caption="操作时间";
				}
			}
			catch(System.Exception e)
			{
				// When the query fails, the method returns null.
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}
		#endregion
	}
}
