/*
 * Looks up salary level rows by department position id by passing an escaped equality condition to
 * the inherited QueryByCondition.
 */
using System;
using System.Data;
using etier;
using etier.db;
using etier.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	///SalaryLevel 的摘要说明。
	/// </summary>
	public class SalaryLevelBO : DefaultSalaryLevelBO, SalaryLevelBI
	{
        /// <summary>
        /// 根据部门职位找出对应的工资标准。
        /// </summary>
        public DataView QueryByDeptPositionID(string deptpostionid)
        {
            // An empty or null id returns null without running a query.
            if (deptpostionid == null || deptpostionid.Length == 0)
            {
                return null;
            }

            string strWhere = @"deptpositionid='" + EscapeSql(deptpostionid) + "'";

            return QueryByCondition(strWhere);


        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted literal.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
	}
}
