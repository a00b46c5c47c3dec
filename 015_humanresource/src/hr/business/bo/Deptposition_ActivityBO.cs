/*
 * Checks whether a department position may invoke an activity by counting rows that link the two
 * ids; any matching row means yes.
 */
using System;
using hr.business.bi;
using etier.business.common;
using etier.business.bo;
using etier.business.bi;
using etier.db;
using etier.util;

namespace hr.business.bo {
	/// <summary>
	/// 职务动作BO类
	/// </summary>
	public class Deptposition_ActivityBO : DefaultDeptposition_ActivityBO,Deptposition_ActivityBI{
		/// <summary>
		/// 默认构造函数
		/// </summary>
		public Deptposition_ActivityBO() {
		}
		/// <summary>
		/// 判断器职务是否可以调用动作
		/// </summary>
		/// <param name="activityid"></param>
		/// <param name="deptpostionid"></param>
		/// <returns></returns>
		public bool CanActivityAccessByPosition(string activityid, string deptpostionid) {
			// Both ids must be non-empty; otherwise the problem is reported through
			// ProcessException and the method falls through to false.
			if(activityid!=null && activityid.Length>0 && deptpostionid != null && deptpostionid.Length>0) {
				// Single quotes are doubled so each id stays inside its SQL string literal, e.g.
				// O'Neil becomes O''Neil.
				string strWhere = "activityid='" + activityid.Replace("'", "''") + "'";
				strWhere = strWhere + " and deptpositionid='" + deptpostionid.Replace("'", "''") + "'";
				if(GetCountByCondition(strWhere)>0)
					return true; //数据库存在才返回
			}else {
				ProcessException("判断权限失败","请设置动作和职务编号！");
			}
			return false;
		}
	} //end of class
}
