/*
 * Looks up statistic item definitions, and builds and runs grouped aggregate SQL for reports.
 * QueryResult fills a fixed template with a function, group columns, a table and a condition,
 * giving one row per group. QueryHoriResult builds cross-tabs: it first reads the distinct values
 * of the column grouping fields, then emits one pivot column per value over an inner aggregate
 * subquery. With a single field it falls back to a plain grouped count or sum. Both pass SQL
 * errors to ProcessException and return null.
 */
using System;
using System.Data;
using etier.db;
using etier.util.system;
using etier.business.common;
using etier.business.bi;

namespace etier.business.bo
{
    /// <summary>
    /// StatItemBO 的摘要说明。
    /// </summary>
    public class StatItemBO:DefaultStatItemBO,StatItemBI
    {
        /// <summary>
        /// Empty names return null without querying.
        /// </summary>
        public DataView QueryByStatName(string strStatname)
        {
            if (strStatname == null || strStatname.Length == 0)
                return null;

            string strWhere = "statname='" + strStatname.Replace("'", "''") + "'";
            return QueryByCondition(strWhere);            
        }

        /// <summary>
        /// The parameter holds a table name here and filters on tablename.
        /// </summary>
        public DataView QueryByTableName(string strStatname)
        {
            if (strStatname == null || strStatname.Length == 0)
                return null;

            string strWhere = "tablename='" + strStatname.Replace("'", "''") + "'";
            return QueryByCondition(strWhere);
        }
        /// <summary>
        /// 查询统计结果
        /// </summary>
        /// <param name="function">统计函数</param>
        /// <param name="tablename">统计表名</param>
        /// <param name="groupcaption">分组列的标题数组</param>
        /// <param name="groupfield">分组字段</param>
        /// <param name="condition">限制条件</param>
        /// <returns></returns>
        public DataView QueryResult(string function, string tablename, string[] groupcaption, string[] groupfield, string condition)
        {
            // The placeholders are {0} group columns, {1} aggregate, {2} table, {3} condition and
            // {4} group-by list. The aggregate is aliased 合计.
            string strSQL = "select {0} {1} as 合计 from {2} where {3} group by {4}";
            if (function != null && function.Length != 0)
                strSQL = strSQL.Replace("{1}", function);
            else
                strSQL = strSQL.Replace("{1}", "count(*)");

            string strColumns = "";
            string strGroupby = "";
            if (groupcaption != null && groupcaption.Length!= 0)
            {
                for (int i = 0; i < groupcaption.Length; ++i)
                {
                    // Each column entry ends with a comma, which separates the last group column
                    // from the aggregate in {1}. groupfield must be at least as long as
                    // groupcaption.
                    strColumns += groupfield[i] + " as " + groupcaption[i]+",";
                    strGroupby += groupfield[i] + ",";                    
                }
                // Removes the trailing comma from the group-by list. For example, fields x,y with
                // captions A,B, table t and no function give "select x as A,y as B, count(*) as 合计
                // from t where 1=1 group by x,y".
                strGroupby = strGroupby.Remove(strGroupby.Length - 1, 1);
                strSQL = strSQL.Replace("{0}", strColumns);
                strSQL = strSQL.Replace("{4}", strGroupby);
            }
            // The table name and condition are inserted as given, without quoting.
            strSQL = strSQL.Replace("{2}", tablename);

            //添加限制条件
            if (condition != null && condition.Length > 0)
            {
                strSQL = strSQL.Replace("{3}", condition);
            }
            else
            {
                // 1=1 keeps the where clause valid when no condition is given.
                strSQL = strSQL.Replace("{3}", "1=1");
            }
            
            //执行
            try
            {
                DataView dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "统计结果");
                return dv;
            }
            catch (Exception e)
            {
                this.ProcessException("项目统计错误", e.Message);
                return null;
            }
        }
        /// <summary>
        /// 查询横向统计结果
        /// </summary>
        /// <param name="function">统计函数</param>
        /// <param name="funcol">要统计的列名</param>
        /// <param name="tablename">统计表名</param>
        /// <param name="groupcaption">分组列的标题数组</param>
        /// <param name="groupfield">分组字段(数组：第一个为行分组，第二个为列分组，第三个为子列分组)</param>
        /// <param name="condition">限制条件</param>
        /// <returns></returns>
        public DataView QueryHoriResult(string function, string funcol, string tablename, string[] groupcaption, string[] groupfield, string condition)
        {
            DataView dv = null;
            try
            {
                string strSQL, strSubject;
                // Three fields pivot on a pair of column fields, two fields pivot on one, and any
                // other count gives a plain grouped list. Unlike QueryResult, condition gets no
                // default and must be a valid expression.
                if (groupfield.Length == 3)
                {
                    DataView result = null;
                    // The distinct column keys are the two fields cast to char and joined with
                    // '-'. The raw fields are selected too, so null parts can be told apart below.
                    strSQL = "select distinct cast(" + groupfield[1] + " as char)||'-'||cast(" + groupfield[2] + " as char) subject1," + groupfield[1] + "," + groupfield[2] + " from " + tablename + " where " + condition + " order by " + groupfield[1] + "," + groupfield[2];
                    DataView subject = DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"dissql");
                    // No distinct values means no pivot columns, so the method returns null.
                    // Otherwise the outer query has the row field captioned by groupcaption[0] and
                    // a 总计 column that sums the row's cells.
                    if (subject != null && subject.Count > 0)
                    {
                        //建统计SQL
                        strSQL = "select " + groupfield[0] + " " + groupcaption[0] + ",sum(合计) 总计";
                        for (int i = 0; i < subject.Count; ++i)
                        {
                            // An empty key is read back when the concatenation is null, as when
                            // one part is null. Such columns use explicit is-null tests and take
                            // (空) for the null part in their names.
                            if (subject[i][0].ToString().Length == 0)
                            {
                                if (subject[i][1] == DBNull.Value && subject[i][2] == DBNull.Value)
                                {
                                    strSQL += ",max(case when(" + groupfield[1] + " is null and " + groupfield[2] + " is null) then 合计 else 0 end) [(空)]";
                                }
                                else if (subject[i][1] == DBNull.Value)
                                {
                                    strSQL += ",max(case when(" + groupfield[1] + " is null and " + groupfield[2] + "='" + subject[i][2] + "') then 合计 else 0 end) [(空)-" + subject[i][2] + "]";
                                }
                                else
                                {
                                    strSQL += ",max(case when(" + groupfield[2] + " is null and " + groupfield[1] + "='" + subject[i][1] + "') then 合计 else 0 end) [" + subject[i][1] + "-(空)]";
                                }
                            }
                            else
                            {
								// Each cell is max over a case that picks 合计 only for its key. The
								// inner query groups by all three fields, so each row and key has
								// at most one 合计: max returns it, or 0 when there is none.
								strSQL += ",max(case cast(" + groupfield[1] + " as char)||'-'||cast(" + groupfield[2] + " as char) when '" + subject[i][0] + "' then 合计 else 0 end) [" + subject[i][0] + "]";
                            }
                        }
						// The literal 记录数 selects count(*) per group, and any other function value
						// sums funcol.
						if(function=="记录数")
							strSQL += " from (select count(*) as 合计," + groupfield[0] + "," + groupfield[1] + "," + groupfield[2] + "  from " + tablename + " where " + condition + " group by " + groupfield[0] + "," + groupfield[1] + "," + groupfield[2] + ") a";
						else
							strSQL += " from (select sum(" + funcol + ") as 合计, " + groupfield[0] + "," + groupfield[1] + "," + groupfield[2] + " from " + tablename + " where " + condition + " group by " + groupfield[0] + "," + groupfield[1] + "," + groupfield[2] + ") a";

						// Gives one output row per groupfield[0] value, in that order.
						strSQL += " group by " + groupfield[0] + " order by " + groupfield[0];
                        dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "统计结果");
                    }
                    else
                    {
                        // No combined column values means nothing to pivot on.
                        return null;
                    }
                }
                else if (groupfield.Length == 2)
                {
                    strSQL = "select distinct " + groupfield[1] + " subject1 from " + tablename + " where " + condition + " order by " + groupfield[1];
                    DataView subject = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "dissql");
                    if (subject != null && subject.Count > 0)
                    {
                        //建统计SQL
                        strSQL = "select " + groupfield[0] + " " + groupcaption[0] + ",sum(合计) 总计";
                        Boolean isNull = false;
                        for (int i = 0; i < subject.Count; ++i)
                        {
                            // Null and empty values both give an empty key. isNull makes them
                            // share one (空) column, summed over ='' or is null, instead of adding
                            // a column per value.
                            if (subject[i][0].ToString().Length == 0 && !isNull)
                            {
                                strSQL += ",sum(case when " + groupfield[1] + " ='' or " + groupfield[1] + " is null then 合计 else 0 end) [(空)]";
                                isNull = true;
                            }
                            else if (subject[i][0].ToString().Length > 0)
                            {
                                // For example, a field with values F and M adds columns [F] and
                                // [M] in that order, since the distinct query sorts them.
                                strSQL += ",max(case " + groupfield[1] + " when '" + subject[i][0] + "' then 合计 else 0 end) [" + subject[i][0] + "]";
                            }
                        }
						if(function=="记录数")
							strSQL += " from (select " + groupfield[0] + "," + groupfield[1] + ", count(*) as 合计 from " + tablename + " where " + condition + " group by " + groupfield[0] + "," + groupfield[1] + ") a";
						else
							strSQL += " from (select " + groupfield[0] + "," + groupfield[1] + ", sum(" + funcol + ") as 合计 from " + tablename + " where " + condition + " group by " + groupfield[0] + "," + groupfield[1] + ") a";
						strSQL += " group by " + groupfield[0] + " order by " + groupfield[0];
                        dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "统计结果");

                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    // Any other field count groups on groupfield[0] alone, and the aggregate is
                    // named 记录数 whether it counts or sums.
                    strSQL = "select " + groupfield[0] + " " + groupcaption[0];
					if(function=="记录数")
						strSQL += ",count(*) 记录数 from " + tablename + " where " + condition + " group by " + groupfield[0] + " order by " + groupfield[0];
					else
						strSQL += ",sum(" + funcol + ") 记录数 from " + tablename + " where " + condition + " group by " + groupfield[0] + " order by " + groupfield[0];
                    dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "统计结果");
                }
				return dv;
            }
            catch (Exception e)
            {
                // Any failure ends here with null, including a null or empty groupfield array.
                ProcessException("统计失败", e.Message);
                return null;
            }

        }
    }
}
