/*
 * Builds the reward and penalty listing from the v_reward view, joined with custom columns and
 * employee rows, adding one department-name column per org level and, when IsShowChineseColumnName
 * is set, Chinese captions. QueryByEmployeeID filters a listing to one employee.
 */
using System;
using System.Data;
using etier.db;
using etier.business;
using etier.business.bi;
using etier.util;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
    /// 奖罚业务对象
    /// </summary>
    public class RewardBO : DefaultRewardBO, RewardBI
	{
        /// <summary>
        /// 检索字符
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public override DataView QueryByCondition(string strWhere)
        {
            DataView odv = null;

            try
            {
                // {0} is filled below with the department-name columns. The joins are wrapped as a
                // so that a WHERE clause appended later can use the plain column names.
                string sql = @"select * from (SELECT 
rewardid,{0}
v_reward.employeeid,v_reward.deptid,
v_reward.employeeno,v_reward.employeename,positionname,positiontype,employeetype,
rewardtype,amount,rewarddate,ispayed,v_reward.description,
t_customercolumn_reward.*
FROM v_reward left join t_customercolumn_reward
on v_reward.rewardid=t_customercolumn_reward.customercolumn_rewardid
left join t_employee on v_reward.employeeid=t_employee.employeeid) a";

                //添加部门层级值
                OrgLevelBI bi = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
                DataView dv = bi.QueryByCondition(null);
                // When there are no org-level rows, a single deptname column is used instead.
                if (dv == null || dv.Count == 0)
                {
                    sql = sql.Replace("{0}", "deptname as 部门名称,");
                }
                else
                {
                    string parentstr = "";
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // Each org-level row i adds parent(i+1)name, aliased by that row's second
                        // column. Two rows produce "parent1name as X,parent2name as Y,", and the
                        // trailing comma fits before v_reward.employeeid.
                        parentstr = parentstr + "parent" + (i + 1).ToString() + "name as " + dv[i][1] + ",";
                    }

                    sql = sql.Replace("{0}", parentstr);
                }


                // A null or empty condition leaves the query unfiltered.
                if (strWhere != null && strWhere.Length != 0)
                {
                    sql = sql + " WHERE " + strWhere;
                }


                odv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "v_reward");
                // Captions are set only in this mode, and the custom-column join key is removed
                // only here, so in the other mode it stays in the view.
                if (IsShowChineseColumnName)
                {
                    odv.Table.Columns["rewardid"].Caption = "奖罚编号";
                    odv.Table.Columns["employeeid"].Caption = "员工编号";
                    odv.Table.Columns["rewardtype"].Caption = "奖罚类型";
                    odv.Table.Columns["amount"].Caption = "金额";
                    odv.Table.Columns["rewarddate"].Caption = "日期";
                    odv.Table.Columns["ispayed"].Caption = "是否已付";
                    odv.Table.Columns["description"].Caption = "备注";
                    odv.Table.Columns["employeeno"].Caption = "员工工号";
                    odv.Table.Columns["employeename"].Caption = "员工姓名";
                    odv.Table.Columns["positionname"].Caption = "职务";
                    odv.Table.Columns["positiontype"].Caption = "工种";
                    odv.Table.Columns["employeetype"].Caption = "员工类型";
                    odv.Table.Columns["deptid"].Caption = "部门编号";
                    odv.Table.Columns.Remove("customercolumn_rewardid");
                }
            }
            catch (Exception e)
            {
                // Errors go to ProcessException, and odv is then returned as it stands, which is
                // null if the query itself threw.
                ProcessException("检索数据集失败", e.Message);
            }

            return odv;
        }

        /// <summary>
        /// 根据员工编号检索数据
        /// </summary>
        /// <param name="employeeid"></param>
        /// <returns></returns>
        public DataView QueryByEmployeeID(string employeeid)
        {
            // A null or empty id returns null rather than an unfiltered listing.
            if (employeeid == null || employeeid.Length == 0)
            {
                return null;
            }

            // The id is escaped with StringConvert.ToSqlString and quoted. The call goes to the
            // base class's QueryByCondition, not to the override in this class.
            return base.QueryByCondition("employeeid='" + StringConvert.ToSqlString(employeeid) + "'");
        }
	}
}
