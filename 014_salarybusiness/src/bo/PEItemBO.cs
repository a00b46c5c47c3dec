/*
 * Manages assessment items in t_peitem. Every query passes through QueryByCondition, which sorts
 * by itemcode. The other lookups only build escaped WHERE clauses for it. GetNextOrder derives the
 * next three-digit code within an item class. UpdateFormular rebuilds the stored formula of each
 * computed item from its display formula, using the row positions of that same sorted query, and
 * saves the whole view. Formula testing is delegated to a new SalaryItemBO.
 */
using System;
using System.Data;
using etier.db;
using etier.util;
using etier.business.common;

namespace salary.business.bo
{
    /// <summary>
    /// 考核项目表的业务逻辑层类。
    /// （备注：如需扩展此BO，请将修改好的文件拷贝至业务逻辑目录render.business.dev.bo）。
    /// </summary>
	public class PEItemBO : DefaultPEItemBO, salary.business.bi.PEItemBI
	{
		public PEItemBO()
		{
		}
        /// <summary>
        /// 按条件检索数据集
        /// （备注：业务逻辑层方法，模板自动生成）
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public override DataView QueryByCondition(string strWhere)
        {
            DataView dv = null;
            try
            {
                string sql = @"SELECT peitemid,itemcode,itemname,itemclass, displayformular,dbformular, description FROM t_peitem";
                if (strWhere != null && strWhere.Length != 0)
                {
                    sql = sql + " WHERE " + strWhere;
                }
                // ORDER BY goes after any WHERE clause, so a filtered result is still sorted by
                // code. UpdateFormular relies on this order for its placeholder numbers.
                sql=sql+" order by itemcode";
                dv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "t_peitem");
                if (this.IsShowChineseColumnName)
                {
                    dv.Table.Columns["peitemid"].Caption = "考核项目编号";
                    dv.Table.Columns["itemcode"].Caption = "考核项目代码";
                    dv.Table.Columns["itemname"].Caption = "考核项目名称";
                    dv.Table.Columns["itemclass"].Caption = "考核项目类型";
                    dv.Table.Columns["displayformular"].Caption = "显示公式";
                    dv.Table.Columns["dbformular"].Caption = "数据公式";
                    dv.Table.Columns["description"].Caption = "备注";
                }
            }
            catch (System.Exception e)
            {
                this.ProcessException("检索数据集失败", e.Message);
            }
            return dv;
        }
        /// <summary>
        /// 按考核项目类型检索数据集
        /// </summary>
        /// <param name="itemclass"></param>
        /// <returns></returns>
        public DataView QueryByItemClass(string itemclass)
        {
            if (itemclass == null || itemclass.Length == 0)
            {
                return null;
            }
            string strWhere = "itemclass='" + StringConvert.ToSqlString(itemclass) + "'";
            return QueryByCondition(strWhere);
        }

        /// <summary>
        /// 按考核规则检索数据集
        /// </summary>
        /// <param name="ruleid"></param>
        /// <returns></returns>
        public DataView QueryByPERuleID(string ruleid)
        {
            if (ruleid == null || ruleid.Length == 0)
            {
                return null;
            }
            // Item ids are selected through the link table t_perule_peitem for the given rule.
            string strWhere = "peitemid in (select peitemid from t_perule_peitem where peruleid='" + StringConvert.ToSqlString(ruleid) + "')";
            return QueryByCondition(strWhere);
        }
        /// <summary>
        /// 给出下一个排序序号
        /// </summary>
        /// <param name="itemclass"></param>
        /// <returns></returns>
        public string GetNextOrder(string itemclass)
        {
            if (itemclass == null || itemclass.Length == 0)
            {
                return null;
            }
            try
            {
                // MAX(itemcode) is taken over one class only, so each class keeps its own code
                // sequence.
                string sql = "SELECT MAX(itemcode) as col1 FROM t_peitem";
                sql = sql + " WHERE itemclass='" + StringConvert.ToSqlString(itemclass) + "'";
                object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
                if (objs != null && objs.Length == 1)
                {
                    int result = 0;
                   
                    // When the class has no items, MAX yields NULL, which converts to an empty
                    // string, so the class default below is used.
                    if (objs[0].ToString().Length != 0)
                    {
                        // For example, "007" gives 8, which is returned as "008". A code that is
                        // not numeric makes int.Parse throw, and the catch then returns null.
                        result=int.Parse(objs[0].ToString()) + 1;
                        return result.ToString("000");
                    }
                 }
                // Start codes for an empty class: "000" for the first class named here, "100" for
                // the second, and "200" for any other class.
                if (itemclass == "硬考核项目")
                {
                    return "000";                    
                }
                else if (itemclass == "软考核项目")
                {
                    return "100";                    
                }
                else
                {
                    return "200";                    
                }                
                
            }
            catch (System.Exception e)
            {
                this.ProcessException("取得顺序代码失败", e.Message);
                return null;
            }
        }

        /// <summary>
        /// 测试公式
        /// </summary>
        /// <param name="fomular"></param>
        /// <param name="testvalues"></param>
        /// <returns></returns>
        public double TestFormular(string fomular, string testvalues)
        {
            // A new SalaryItemBO is created on every call, so no state is kept between tests.
            SalaryItemBO salaryitembo = new SalaryItemBO();
            return salaryitembo.TestFormular(fomular, testvalues);
        }

        public bool Validate()
        {
            return false;
        }

        public bool UpdateFormular()
        {
            bool result = false;
            // A null condition loads every item, sorted by itemcode.
            DataView dv = QueryByCondition(null);
            if (dv != null)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    // Only rows of the computed class get a new dbformular. Other rows pass
                    // through unchanged, though UpdateRows still saves the whole view.
                    if (dv[i]["itemclass"].ToString() == "计算项目")
                    {
                        string fomular = dv[i]["displayformular"].ToString();
                        for (int j = 0; j < dv.Count; j++)
                        {
                            // Each "[itemname]" is replaced by "peitem" plus the row's two-digit
                            // position in this sorted view. For example, the item at position 3
                            // becomes peitem03. Adding or removing items therefore renumbers the
                            // placeholders.
                            fomular = fomular.Replace("[" + dv[j]["itemname"] + "]", "peitem" + j.ToString("00"));
                        }
                        // This changes only the in-memory view until UpdateRows saves it.
                        dv[i]["dbformular"] = fomular;
                    }
                }
                // result stays false when the query returned null.
                result = UpdateRows(dv);
            }
            return result;

        }	}
}
