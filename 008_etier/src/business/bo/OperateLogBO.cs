/*
 * Reads operation log rows filtered by module name, adding the process name and record key only
 * when they are given, and can return the operator of the last row.
 */
using System.Data;

using etier.db;
using etier.business.bi;
using etier.business.common;

namespace etier.business.bo
{
	/// <summary>
	/// OperateLogBO 的摘要说明。
	/// </summary>
	public class OperateLogBO:DefaultOperateLogBO,OperateLogBI,BusinessInterface
	{
		//按模块名、流程名和业务主键检索数据
		public DataView QueryBy(string modulename, string processname, string keyvalue)
		{
			string strWhere = "modulename='"+SqlText.Escape(modulename)+"'";
			// A null or empty process name or key is left out of the filter, which widens the
			// match instead of matching empty values.
			if(processname != null && processname.Length > 0)
				strWhere += " and processname='"+SqlText.Escape(processname)+"'";
			if(keyvalue != null && keyvalue.Length > 0)
				strWhere += " and idvalue='"+SqlText.Escape(keyvalue)+"'";
			return this.QueryByCondition(strWhere);
		}

		//返回某一个对像的最后一次操作是由何人执行的，使用时需要赋值modulename，processname，keyvalue
		public string GetLastOperateUserBy(string modulename, string processname, string keyvalue)
		{
			DataView dv = this.QueryBy(modulename,processname,keyvalue);
			// The last row is simply the final one in the order the view returns, since no sort is
			// applied here.
			if(dv != null && dv.Count > 0)
				return dv[dv.Count-1]["operateuser"].ToString();
			else
				return null;
		}
	}
}
