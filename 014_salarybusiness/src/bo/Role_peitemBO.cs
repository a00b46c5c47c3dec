/*
 * Links roles to peitem records and answers which roles can reach a given peitem.
 */
using System;
namespace salary.business.bo
{
	using salary.business.bi;
	using etier.util;
	using etier.business.common;
	using etier.db;
	/// <summary>
	/// Business object class for entity [Role_peitemBO].
	/// </summary>
	public class Role_peitemBO : DefaultRole_peitemBO,Role_peitemBI	
	{
		/// <summary>
		/// Created once per instance and used to query roles.
		/// </summary>
		etier.business.bi.RoleBI _rolebi=etier.business.ABusinessFactory.BusinessFactory.CreateRoleBI();
		#region 自定义业务方法

		public System.Data.DataView GetRolesByPEItemId(string peitemid)
		{
			string strWhere="{0}='{1}'";
			strWhere=strWhere.Replace("{0}","peitemid");
			strWhere=strWhere.Replace("{1}",peitemid==null?"":StringConvert.ToSqlString(peitemid));

			System.Data.DataView dv=this.QueryByCondition(strWhere);
			strWhere=null;
			if(dv!=null&&dv.Count>0)
			{					
				for(int i=0;i<dv.Count;i++)
				{
					// Role ids are written unquoted. For roles 3 and 5 this builds "roleid=3 or
					// roleid=5 or ", and the next line cuts off the final four characters, " or ".
					strWhere +="roleid=" + dv[i]["roleid"] + " or ";
				}
				strWhere=strWhere.Remove(strWhere.Length-4,4);
			}
			else
			{
				// The false condition returns an empty role view that still has its columns. This
				// also happens when the link query returns null.
				return _rolebi.QueryByCondition("1=2");
			}

			return _rolebi.QueryByCondition(strWhere);
		}

		/// <summary>
		/// True when at least one link row exists for this pair. A failed query gives false.
		/// </summary>
		public bool CanRoleAccessPEItem(string roleid,string peitemid)
		{
			string strWhere="roleid='"+(roleid==null?"":StringConvert.ToSqlString(roleid))+"' and peitemid='"+(peitemid==null?"":StringConvert.ToSqlString(peitemid))+"'";
			
			System.Data.DataView dv=this.QueryByCondition(strWhere);
			
			if(dv!=null&&dv.Count>0)
			{
				return true;
			}
			return false;
		}

		#endregion
	}
}
