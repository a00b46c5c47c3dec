/*
 * Queries and maintains evaluation items in t_evaluationitem for an evaluation account. Item
 * queries go through the overridden QueryByCondition, which orders by orderid. The account-level
 * helpers split items by itemtype into ordinary items, reward detail rows and standard rows.
 * GetSonItemNameList walks the parent/child tree of ordinary items to collect calculated
 * descendants with their formulas. TestSQLFormular checks a formula against the database without
 * changing rows, and ChangeName renames an item in the items, the child links and the detail rows.
 */
using System;
using System.Data;
using System.Collections;
using etier.db;
using etier.util;

namespace salary.business.bo 
{
	public class EvaluationItemBO : DefaultEvaluationItemBO, salary.business.bi.EvaluationItemBI
	{
        public override DataView QueryByCondition(string strWhere)
        {
            // An empty filter becomes 1=1 so the appended order clause still follows a predicate,
            // e.g. "" becomes "1=1 order by orderid".
            if (strWhere == null || strWhere.Length == 0) strWhere = "1=1";
            strWhere += " order by orderid";
            return base.QueryByCondition(strWhere);
        }

        public DataView QuerySimpleByCondition(string strWhere)
        {
            System.Data.DataView returnValue = null;
            try
            {
                // Returns only three columns and, unlike QueryByCondition, adds no ordering. On
                // error ProcessException is called and the view stays null.
                string sqlText = "SELECT itemname,weight,description FROM t_evaluationitem";
                if (strWhere != null && strWhere.Length > 0)
                {
                    sqlText = sqlText + " WHERE " + strWhere;
                }

                returnValue = DBAccessFactory.GetDBAccess().QueryDataView(sqlText, "t_evaluationitem_simple");
                if (IsShowChineseColumnName)
                {
                    returnValue.Table.Columns["itemname"].Caption = "考核项目名称";
                    returnValue.Table.Columns["weight"].Caption = "权重";
                    returnValue.Table.Columns["description"].Caption = "备注";
                }
            }
            catch (Exception ex)
            {
                ProcessException("检索数据集失败", ex.Message);
            }
            return returnValue;
        }

		public DataView QueryItemByAccountID(string accountid)
		{
			// Excludes the two special item types, leaving the items that form the tree searched
			// by GetSonItems.
			return this.QueryByCondition("evaluationaccountid='"+EscapeSqlValue(accountid)+"' and itemtype<>'奖罚细则' and itemtype<>'考核标准'");
		}

        public DataView QueryRewardDetailByAccountID(string accountid)
        {
            return this.QueryByCondition("evaluationaccountid='" + EscapeSqlValue(accountid) + "' and itemtype='奖罚细则'");
        }

        public DataView QueryStandardByAccountID(string accountid)
        {
            return QueryByCondition("evaluationaccountid='" + EscapeSqlValue(accountid) + "' and itemtype='考核标准'");
        }

        //得到考核项目的所有直接子项
        public ArrayList GetSonItemNameList(string itemname, string accountid, ArrayList formulars)
        {
            ArrayList returnValue = new ArrayList();

            // The whole account's item set is loaded once and searched in memory at every level of
            // the walk.
            DataView dv = QueryItemByAccountID(accountid);

            // formulars is filled in step with the returned list, so index k in both refers to the
            // same item.
            GetSonItems(itemname, returnValue, dv, formulars);

            return returnValue;
        }

        private void GetSonItems(string itemname, ArrayList al, DataView dv, ArrayList formulars)
        {
            // Select runs on the underlying table, so any view filter or sort is ignored. The name
            // is escaped for the filter expression's quoting.
            System.Data.DataRow[] drs = dv.Table.Select("parentitemname='" + EscapeSqlValue(itemname) + "'");
            if (drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    // Recursion runs before the add, so descendants come before their parent, e.g.
                    // A with child B and grandchild C yields C then B. Items that are not "计算项"
                    // are still descended through but are not added.
                    GetSonItems(dr["itemname"].ToString(), al, dv, formulars);
                    if (dr["itemtype"].ToString() == "计算项")
                    {
                        al.Add(dr["itemname"]);
                        formulars.Add(dr["dbformular"]);
                    }
                }
            }
        }

        public void TestSQLFormular(string testformular)
        {
            // Rejects a formula with a semicolon outside quotes, or with a closing parenthesis
            // that has no opener, so the text cannot leave the parenthesised expression below.
            if (!IsEnclosedExpression(testformular))
            {
                throw new ArgumentException("公式格式不正确", "testformular");
            }
            // where 1=2 matches no rows, so the database parses the formula against
            // v_evaluationdetail without updating anything. Any error propagates to the caller as
            // an exception.
            string sql = "update v_evaluationdetail set pelevelvalue=(" + testformular + ") where 1=2";

            DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
        }

        public bool ChangeName(string accountid, string oldtext, string newtext)
        {
            string sql;
            try
            {
                // Refuses the rename when the new name already exists in the same account, because
                // item names also act as keys in parent links and detail rows.
                if (GetCountByCondition("itemname='" + EscapeSqlValue(newtext) + "' and evaluationaccountid='" + EscapeSqlValue(accountid) + "'") > 0)
                {
                    ProcessException("修改项目名称失败", "新的项目名称已经存在！");
                    return false;
                }
                // The item itself is renamed first, then the parentitemname of its children, then
                // its detail rows.
                sql = "update t_evaluationitem set itemname='" + EscapeSqlValue(newtext) + "' where itemname='" + EscapeSqlValue(oldtext) + "' and evaluationaccountid='" + EscapeSqlValue(accountid) + "'";
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                sql = "update t_evaluationitem set parentitemname='" + EscapeSqlValue(newtext) + "' where parentitemname='" + EscapeSqlValue(oldtext) + "' and evaluationaccountid='" + EscapeSqlValue(accountid) + "'";
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql);

                // Detail rows carry no account id, so they are matched through t_evaluation by
                // evaluationid.
                sql = "update t_evaluationdetail set itemname='" + EscapeSqlValue(newtext) + "' where itemname='" + EscapeSqlValue(oldtext) + "' and evaluationid in (select evaluationid from t_evaluation where evaluationaccountid='" + EscapeSqlValue(accountid) + "')";
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql);

                return true;
            }
            catch (Exception ex)
            {
                ProcessException("修改项目名称失败", ex.Message);
                return false;
            }
        }

        private static bool IsEnclosedExpression(string expression)
        {
            // A null expression counts as enclosed. Extra opening parentheses are accepted,
            // because only a depth below zero fails, e.g. "(a+b" passes and "a)+(b" fails.
            if (expression == null) return true;
            int depth = 0;
            bool inQuote = false;
            foreach (char c in expression)
            {
                // Each quote toggles string mode, so an escaped '' toggles twice and ends where it
                // began. Characters inside quotes are skipped.
                if (c == '\'') inQuote = !inQuote;
                else if (inQuote) continue;
                else if (c == ';') return false;
                else if (c == '(') depth++;
                else if (c == ')' && --depth < 0) return false;
            }
            return true;
        }

        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
	}
}
