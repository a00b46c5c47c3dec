/*
 * Reads query node definitions chosen by query name or by table name, and writes one node's
 * visibility flag directly to s_querynode.
 */
using System;
using System.Data;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// 查询信息提取节点定义管理BO
	/// </summary>
	public class QueryNodeBO: DefaultQueryNodeBO
	{

		#region 属性

		/// <summary>
		/// 根据查询名称或表名取节点数据集
		/// </summary>
		public virtual DataView QueryNodeDataView
		{
			get
			{
				// QUERYNAME takes priority when both are set; when neither is set, an empty
				// condition is passed on.
				string where="";
				if(this.QUERYNAME!=null&&this.QUERYNAME.Length!=0)
				{
					where="queryname='"+SqlText.Escape(this.QUERYNAME)+"'";
				}
				else if(this.TABLENAME!=null&&this.TABLENAME.Length!=0)
				{
					where="tablename='"+SqlText.Escape(this.TABLENAME)+"'";
				}
				return this.QueryByCondition(where);
			}
		}
		#endregion

		#region 方法
		public void UpdateVisibility()
		{
			try
			{
				// If the ID or the flag is missing, the call does nothing and reports nothing.
				if(this.QUERYNODEID==null||this.ISVISIBLE==null)
				{
					return;
				}
				string sql= "UPDATE s_querynode SET isvisible='" + SqlText.Escape(this.ISVISIBLE) + "' WHERE querynodeid='" + SqlText.Escape(this.QUERYNODEID) + "'";
				etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
			}
			catch(System.Exception e)
			{
				// Unlike the query methods, this method throws failures to the caller, wrapped in
				// a BusinessException.
				throw new etier.business.bo.BusinessException("更新记录失败:"+e.Message);
			}
		}
		#endregion
	}
}
