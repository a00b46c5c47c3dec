/*
 * Lists the modules of one system by its quoted id, or passes a null condition to QueryByCondition
 * when no id is given.
 */
using System;
using System.Data;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// SystemModuleBO 的摘要说明。
	/// </summary>
	public class SystemModuleBO : DefaultSystemModuleBO
	{
		public DataView QueryBySystemID(string systemid)
		{
			if(systemid==null||systemid.Length==0)
			{
				return this.QueryByCondition(null);
			}
			string strWhere="systemid='"+systemid.Replace("'","''")+"'";
			return this.QueryByCondition(strWhere);
		}
	}
}
