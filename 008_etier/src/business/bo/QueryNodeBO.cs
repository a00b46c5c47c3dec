/*
 * Reads query-node rows by query name or table name, and updates a single node's visibility flag
 * in s_querynode.
 */
using System;
using System.Data;

using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// QueryNodeBO 的摘要说明。
	/// </summary>
	public class QueryNodeBO:DefaultQueryNodeBO,QueryNodeBI,BusinessInterface
	{
		public virtual DataView QueryNodeDataView
		{
			get
			{
				string strCondition = "";
				// The query name takes precedence. With neither value set, the condition stays
				// empty and is passed on unchanged.
				if(this.QUERYNAME != null && this.QUERYNAME.Length > 0)
					strCondition = "queryname='" + SqlText.Escape(this.QUERYNAME) + "'";
				else if(this.TABLENAME != null && this.TABLENAME.Length > 0)
					strCondition = "tablename='" + SqlText.Escape(this.TABLENAME) + "'";
				
				return this.QueryByCondition(strCondition);			
			}
		}


		public void UpdateVisibility()
		{
			try
			{
				// Does nothing if the id or the flag is missing. Database errors are rethrown as
				// BusinessException rather than reported through ProcessException.
				if(QUERYNODEID == null || ISVISIBLE == null) return;
				string strSQL = "UPDATE s_querynode SET isvisible='"+SqlText.Escape(ISVISIBLE)+"' WHERE querynodeid="+QUERYNODEID;
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
			}
			catch(System.Exception e)
			{
				throw new BusinessException("更新记录失败:"+e.Message);
			}
		}
	}
}
