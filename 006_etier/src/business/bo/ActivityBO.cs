/*
 * Extends DefaultActivityBO with three lookups on activities. One loads an activity by flow and
 * name from u_activity into this object's properties, one lists all activities of a flow, and one
 * tests whether an activity's isaction column holds the Chinese yes value. Every string value
 * passes through SqlString.Escape before it is concatenated into SQL.
 */
using System;
using System.Data;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Description:  ActivityBO实现ActivityBI业务逻辑。
	/// </summary>
	public class ActivityBO:DefaultActivityBO, etier.business.bi.ActivityBI, etier.business.bi.DefaultActivityBI, BusinessInterface
	{

		public bool RetrieveByName(string flowid,string activityname)
		{
			bool success = false ;
			try
			{
				string strSQL = "SELECT activityid,flowid,activityname,isaction,description FROM u_activity WHERE flowid='" + SqlString.Escape(flowid) + "' and activityname='" + SqlString.Escape(activityname) + "'";
				
				// QueryOneRecord's values are read by position, so the assignments must follow the
				// SELECT list order. A null result leaves the properties unchanged and returns
				// false.
				object[] objs = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				
				if( objs != null )
				{
					ACTIVITYID = objs[0].ToString() ;
					FLOWID = objs[1].ToString() ;
					ACTIVITYNAME = objs[2].ToString() ;
					ISACTION = objs[3].ToString() ;
					DESCRIPTION = objs[4].ToString() ;
							
					success = true ;
				}
			}
			catch(System.Exception ex)
			{
				this.ProcessException(  "检索单条记录失败", ex.Message );
			}
			return success ;
		}

		public DataView QueryByFlowID(string flowid)
		{
			if(flowid==null || flowid.Length==0)
			{
				this.ProcessException("查询动作失败","请设置流程编号!");
			}
			string strWhere = "flowid='" + SqlString.Escape(flowid) + "'"; 
			return this.QueryByCondition(strWhere);
		}

		//判断某个动作是否具有动作表示,isaction=是，则返回true
		public bool IsAction( string activityid )
		{
			// The placeholders %0 to %3 are replaced in turn, giving activityid='<escaped id>' and
			// isaction='是'.
			string strWhere = "%0='%1' and %2='%3'" ;
			strWhere = strWhere.Replace("%0","activityid") ;
			strWhere = strWhere.Replace("%1",SqlString.Escape(activityid)) ;
			strWhere = strWhere.Replace("%2","isaction") ;
			strWhere = strWhere.Replace("%3","是");
			int n = this.GetCountByCondition(strWhere);
			return n>0 ? true:false ;
		}
		public ActivityBO()
		{
		}
	}
}
