/*
 * Manages the extendable attribute table t_customercolumn_insuranceeffect. It changes the table's
 * columns with ALTER statements and reads and writes its rows, which are keyed by
 * customercolumn_insuranceeffectid. Row writes build SQL text from DataView contents: column names
 * are bracket-quoted, values pass through StringConvert.ToSqlString, and blank values become NULL.
 * After a single-row save, RecalculateByCondition reapplies the default-value expressions held in
 * the column definitions. UpdateRows first calls FillCustomColumn, which uses InsertRows to add a
 * row for each t_insuranceeffect id that has none. Most methods catch exceptions, report them
 * through ProcessException and the FireBusinessError event, and return false or null.
 */
using System;
using System.Data;
using etier.db;
using etier.util;
using etier.business;
using System.Collections.Generic;
using etier.business.common;
using humanresource.business.bi;
namespace salary.business.bo
{
	/// <summary> 
	/// 员工属性表的业务逻辑层类。
	/// （备注：如需扩展此BO，请将修改好的文件拷贝至业务逻辑目录render.business.dev.bo）。
	/// </summary>
    public class InsuranceEffectCustomerColumnBO : CustomerColumnBI, BaseBI
    {
        #region 错误处理事件相关
        /// <summary>
        /// Raised by ProcessException and UpdateSalaryView with the error message and a short
        /// description of the failed operation.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError;
        #endregion
        /// <summary>
        /// Column-definition service created with each instance; GatTableStructure reads this
        /// table's column metadata (dbcolumnname, defaultvalue) from it.
        /// </summary>
        private ColumnDefinitionBI _dbcolumnbi = humanresource.business.ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public InsuranceEffectCustomerColumnBO()
        {
            // Subscribes the default handler, so a newly built instance logs every reported error
            // even when no caller attaches a handler.
            this.FireBusinessError += this.OnFireBusinessError;
        }
        #endregion

        #region 错误处理方法
        /// <summary>
        /// Wraps the two strings into BusinessErrorEventArgs and raises the event; the args
        /// constructor takes the message first and the operation text second, the reverse of this
        /// method's parameters.
        /// </summary>
        public void ProcessException(string strOperateInfo, string strErrMsg)
        {
            if (FireBusinessError != null)
            {
                FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
            }
        }
        /// <summary>
        /// Default handler: writes only the error message to Log, so the operation text is not
        /// logged.
        /// </summary>
        protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e)
        {
            //Default: Log 
            Log.AddLog(e.ErrMsg);
        }
        #endregion



        #region 自定义属性相关方法
        /// <summary>
        /// Wraps a column name in brackets and doubles any closing bracket, so the whole name is
        /// read as one identifier; for example, a]b becomes [a]]b].
        /// </summary>
        private static string QuoteColumnName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }
        /// <summary>
        /// Physical table name; the SQL in this class writes the same literal directly rather than
        /// reading this property.
        /// </summary>
        public string TableName
        {
            get { return "t_customercolumn_insuranceeffect"; }
        }
        /// <summary>
        /// 添加自定义属性
        /// </summary>
        /// <param name="colnames">属性名称</param>
        /// <param name="defaultvalue">默认值</param>
        /// <returns></returns>
        public bool ADDColumn(string colnames, string defaultvalue)
        {
            // Passing a null data type selects the varchar(1000) fallback in the overload below.
            return ADDColumn(colnames, null, defaultvalue);
        }
        /// <summary>
        /// 添加自定义属性
        /// </summary>
        /// <param name="colnames">属性名称</param>
        /// <param name="etierdatatype">数据类型</param>
        /// <param name="defaultvalue">默认值</param>
        /// <returns></returns>
        public bool ADDColumn(string colnames, string etierdatatype, string defaultvalue)
        {
            bool result = false;
            try
            {
                // Maps the data-type label to a column type; a null type or any label other than
                // the three listed keeps varchar(1000). For example, 整数类型 gives int and 长文本 gives
                // varchar(5000).
                string dbdatatype = "varchar(1000)";
                if (etierdatatype == "数字类型")
                {
                    dbdatatype = "decimal(18,2)";
                }
                else if (etierdatatype == "整数类型")
                {
                    dbdatatype = "int";
                }
                else if (etierdatatype == "长文本")
                {
                    dbdatatype = "varchar(5000)";
                }
                string sql = string.Empty;
                // A DEFAULT clause is added only for a non-empty default, which is escaped and
                // written as a string literal; a default of 0 yields null DEFAULT '0'. The column
                // is added as nullable either way.
                if (defaultvalue != null && defaultvalue.Length > 0)
                {
                    sql = " alter table t_customercolumn_insuranceeffect add " + QuoteColumnName(colnames) + " " + dbdatatype + "" + " null DEFAULT '" + StringConvert.ToSqlString(defaultvalue) + "'";
                }
                else
                {
                    sql = "  alter table t_customercolumn_insuranceeffect add " + QuoteColumnName(colnames) + " " + dbdatatype + "" + " null ";
                }
                // The method reports success only when this statement completes without an
                // exception; on failure it reports the error and returns false.
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                result = true;
            }
            catch (System.Exception e)
            {
                this.ProcessException("添加自定义属性失败", e.Message);
            }
            return result;
        }

        /// <summary>
        /// 修改属性名称
        /// </summary>
        /// <param name="oldName">老名称</param>
        /// <param name="newName">新名称</param>
        /// <returns></returns>
        public bool RenameColumn(string oldName, string newName)
        {
            bool result = false;
            try
            {
                // The cast requires the factory to return a SqlServerAccess; any other access type
                // throws here, and that failure is caught, reported and returned as false. On
                // success the result is whatever RenameColumn returns.
                result = ((SqlServerAccess)DBAccessFactory.GetDBAccess()).RenameColumn("t_customercolumn_insuranceeffect", oldName, newName);
            }
            catch (System.Exception e)
            {
                this.ProcessException("修改自定义属性名称", e.Message);
            }
            return result;
        }
        /// <summary>
        /// 删除自定义属性
        /// </summary>
        /// <param name="colnames">属性名称</param>
        /// <returns></returns>
        public bool DeleteColumn(string colnames)
        {
            bool result = false;
            try
            {
                // Drops the column together with its data; a failure is reported and the method
                // returns false.
                string sql = " alter table t_customercolumn_insuranceeffect drop column " + QuoteColumnName(colnames);
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                result = true;
            }
            catch (System.Exception e)
            {
                this.ProcessException("删除自定义属性失败 ", e.Message);
            }
            return result;
        }

        /// <summary>
        /// 修改字段的数据类型
        /// </summary>
        /// <param name="columnname">字段名称</param>
        /// <param name="etierdatatype">类型</param>
        /// <returns></returns>
        public bool ChangeColumnType(string columnname, string etierdatatype)
        {
            bool result = false;
            try
            {
                // Same label-to-type mapping as ADDColumn; keep the two in step so added and
                // retyped columns agree.
                string dbdatatype = "varchar(1000)";
                if (etierdatatype == "数字类型")
                {
                    dbdatatype = "decimal(18,2)";
                }
                else if (etierdatatype == "整数类型")
                {
                    dbdatatype = "int";
                }
                else if (etierdatatype == "长文本")
                {
                    dbdatatype = "varchar(5000)";
                }
                string sql = string.Empty;
                // The statement carries only the new type, with no default or null clause; any
                // failure is reported and the method returns false.
                sql = "  alter table t_customercolumn_insuranceeffect modify column " + QuoteColumnName(columnname) + " " + dbdatatype;
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                result = true;
            }
            catch (System.Exception e)
            {
                this.ProcessException("修改字段类型失败 ", e.Message);
            }
            return result;
        }

        /// <summary>
        /// 删除行
        /// </summary>
        /// <param name="ids">记录编号</param>
        /// <returns></returns>
        public bool DeleteByIDs(string[] ids)
        {
            bool isSuccess = true;
            try
            {
                // Ceiling division into batches of up to 100 ids. For example, 250 ids give 2 full
                // batches plus 1 for the remainder, so batches of 100, 100 and 50. An empty array
                // gives 0 batches, runs no SQL and returns true.
                int total = ids.Length / 100;
                if (ids.Length % 100 != 0)
                {
                    total++;
                }

                int dem = 0;
                for (int k = 1; k <= total; k++)
                {
                    string where = "";
                    // Always iterates 100 times, but dem stops appending once all ids are used,
                    // which keeps the last batch short. A null id is written as an empty string
                    // literal.
                    for (int i = 0; i < 100; i++)
                    {
                        if (dem < ids.Length)
                        {
                            where += "'" + StringConvert.ToSqlString(ids[dem] ?? "") + "',";
                            dem++;
                        }
                    }
                    where = where.Remove(where.Length - 1, 1).ToString();
                    // By this point the trailing comma has been stripped, leaving a quoted,
                    // comma-separated list for the IN clause.
                    string sql = "delete from t_customercolumn_insuranceeffect where customercolumn_insuranceeffectid in (" + where + ")";
                    // Each batch runs on its own with no transaction, so if a later batch fails,
                    // the rows deleted by earlier batches stay deleted and the method returns
                    // false.
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                }
            }
            catch (System.Exception e)
            {
                this.ProcessException("删除自定义属性失败", e.Message);
                isSuccess = false;
            }
            return isSuccess;
        }
        /// <summary>
        /// Saves only the first row of the view. Rows[0] of the underlying table chooses UPDATE
        /// (Modified) or INSERT (Added). Any other state runs no SQL, yet still accepts changes,
        /// recalculates and returns true.
        /// </summary>
        public bool UpdateValue(DataView dv)
        {
            bool result = false;
            try
            {
                if (dv == null || dv.Count == 0)
                {
                    ProcessException("更新值失败 ", "更新的记录为空!");
                    return false;
                }
                // The first row must carry an id, because both the WHERE clause and the
                // recalculation condition depend on it.
                if (dv[0]["customercolumn_insuranceeffectid"].ToString().Length == 0)
                {
                    ProcessException("更新值失败 ", "培训编号不能为空!");
                    return false;
                }
                string sql;
                if (dv.Table.Rows[0].RowState == DataRowState.Modified)
                {
                    sql = "update t_customercolumn_insuranceeffect set  ";
                    string value;
                    for (int j = 0; j < dv.Table.Columns.Count; j++)
                    {
                        value = "";
                        // Whitespace-only and DBNull values (DBNull converts to an empty string)
                        // become SQL null; every other value is sent as a quoted string whatever
                        // the column type, and every column, the id included, is assigned.
                        if (dv[0][j].ToString().Trim().Length == 0)
                        {
                            value = "null";
                        }
                        else
                        {
                            value = "'" + StringConvert.ToSqlString(dv[0][j].ToString()) + "'";
                        }
                        sql = sql + QuoteColumnName(dv.Table.Columns[j].ColumnName) + "=" + value + "" + ",";
                    }
                    // Removes the comma left after the last assignment.
                    sql = sql.Remove(sql.Length - 1, 1);
                    sql = sql + " where customercolumn_insuranceeffectid='" + StringConvert.ToSqlString(dv[0]["customercolumn_insuranceeffectid"].ToString()) + "'";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                }
                else if (dv.Table.Rows[0].RowState == DataRowState.Added)
                {
                    // Lists every column of the DataTable in table order; the VALUES loop below
                    // uses the same order, so position j matches in both lists.
                    sql = "insert into t_customercolumn_insuranceeffect (";
                    for (int j = 0; j < dv.Table.Columns.Count; j++)
                    {
                        if (j > 0)
                        {
                            sql += ",";
                        }
                        sql = sql + QuoteColumnName(dv.Table.Columns[j].ColumnName);
                    }
                    sql = sql + ") VALUES (";
                    for (int j = 0; j < dv.Table.Columns.Count; j++)
                    {
                        if (j > 0)
                        {
                            sql += ",";
                        }
                        if (dv[0][j].ToString().Trim().Length == 0)
                        {
                            sql += "null";
                        }
                        else
                        {
                            sql += "'" + StringConvert.ToSqlString(dv[0][j].ToString()) + "'";
                        }
                    }
                    sql += ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                }
                // Marks the rows Unchanged after the SQL succeeds, so calling again without
                // further edits writes nothing and only recalculates.
                dv.Table.AcceptChanges();
                // Recalculates defaults only for this id. Its boolean result is ignored: a
                // recalculation failure is reported through the event, but this method still
                // returns true.
                this.RecalculateByCondition("customercolumn_insuranceeffectid='" + StringConvert.ToSqlString(dv[0]["customercolumn_insuranceeffectid"].ToString()) + "'");
                return true;
            }
            catch (System.Exception e)
            {
                this.ProcessException("更新值失败 ", e.Message);
            }
            return result;
        }
        /// <summary>
        /// 得到表结构信息
        /// </summary>
        /// <returns></returns>
        public DataView GatTableStructure()
        {
            // Not wrapped in a try block here, so any exception from the query reaches the caller.
            DataView result = _dbcolumnbi.QueryByDBObjectname("t_customercolumn_insuranceeffect");
            return result;
        }

        /// <summary>
        /// 设置表记录
        /// </summary>
        /// <param name="idvalue"></param>
        /// <returns></returns>
        public DataView GetTableValue(string idvalue)
        {
            DataView dv = null;
            try
            {
                // With no id, the WHERE 1=2 clause returns an empty result that still carries the
                // table's schema.
                string sql = "select * from t_customercolumn_insuranceeffect ";
                if (idvalue != null && idvalue.Length > 0)
                {
                    sql = sql + " where customercolumn_insuranceeffectid='" + StringConvert.ToSqlString(idvalue) + "'";
                }
                else
                {
                    sql = sql + " where 1=2";
                }
                dv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "t_customercolumn_insuranceeffect");
                // If no row matches, adds one, filled with the id when one was given, so the
                // caller gets a row to edit. That row is in the Added state, so UpdateValue will
                // INSERT it. On an exception the method reports it and returns the view as it then
                // stands, or null.
                if (dv != null && dv.Count == 0)
                {
                    DataRowView drv = dv.AddNew();
                    if (idvalue != null && idvalue.Length > 0)
                    {
                        drv["customercolumn_insuranceeffectid"] = idvalue;
                    }
                    drv.EndEdit();
                }
            }
            catch (System.Exception e)
            {
                ProcessException("得到表记录失败 ", e.Message);
            }
            return dv;
        }
       
        /// <summary>
        /// 一次插入多行
        /// </summary>
        /// <param name="dv">插入多行的数据集</param>
        /// <returns></returns>
        public bool InsertRows(DataView dv)
        {
            // Serves both as the row loop counter and as the zero-based row index reported on
            // failure.
            int iError = 0;
            bool bRef = false;

            try
            {
                //获取表结构,用于判断加入dv中的列是否在自定义表设计表中
                DataView columnstructdv = DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_insuranceeffect");

                // Keeps only columns that exist both in the database table and in dv, in database
                // order. Extra dv columns are ignored, and table columns missing from dv are left
                // out of the INSERT, so they take their table defaults.
                System.Collections.ArrayList columnlist = new System.Collections.ArrayList();
                for (int j = 0; j < columnstructdv.Count; j++)
                {
                    if (dv.Table.Columns[columnstructdv[j]["ColumnName"].ToString()] != null)
                    {
                        columnlist.Add(columnstructdv[j]["ColumnName"].ToString());
                    }
                }
                //开户事务
                DBAccessFactory.GetDBAccess().BeginTransaction();

                // Every row runs in one transaction, so any failure rolls back all rows of this
                // call. A failure on the third row is reported with :第2条记录.
                for (iError = 0; iError < dv.Count; iError++)
                {
                    string insertsql = "INSERT INTO t_customercolumn_insuranceeffect (";
                    for (int j = 0; j < columnlist.Count; j++)
                    {
                        if (j > 0)
                        {
                            insertsql += ",";
                        }
                        insertsql += QuoteColumnName(columnlist[j].ToString());//添加
                    }
                    insertsql += ") VALUES (";
                    // A blank id aborts the whole batch through the rollback. If dv has no id
                    // column at all, this indexer throws and the batch rolls back the same way.
                    if (dv[iError]["customercolumn_insuranceeffectid"] == null || dv[iError]["customercolumn_insuranceeffectid"].ToString().Length == 0)
                    {
                        throw new Exception("插入自定义属性时，培训编号不能为空！");
                    }
                    for (int j = 0; j < columnlist.Count; j++)
                    {
                        if (j > 0)
                        {
                            insertsql += ",";
                        }
                        // Blank or DBNull values are written as null; other values are escaped and
                        // quoted untrimmed.
                        if (dv[iError][columnlist[j].ToString()].ToString().Trim().Length == 0)
                        {
                            insertsql += "null";
                        }
                        else
                        {
                            insertsql += "'" + StringConvert.ToSqlString(dv[iError][columnlist[j].ToString()].ToString()) + "'";
                        }
                    }
                    insertsql += ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(insertsql);
                }
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                bRef = true;
            }
            catch (System.Exception e)
            {
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                bRef = false;
                ProcessException("插入多行失败", e.Message + ":第" + iError + "条记录");
            }

            return bRef;
        }
        /// <summary>
        /// 一次更新多行
        /// </summary>
        /// <param name="dv">更新多行的数据集</param>
        /// <returns></returns>
        public bool UpdateRows(DataView dv)
        {
            int iError = 0;
            bool bRef = false;

            try
            {
                // Runs first so that every insurance-effect id has a row for the updates below. It
                // commits through its own InsertRows transaction before this method's transaction
                // begins.
                this.FillCustomColumn();
                //获取表结构,用于判断加入dv中的列是否在自定义表设计表中
                DataView columnstructdv = DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_insuranceeffect");

                System.Collections.ArrayList columnlist = new System.Collections.ArrayList();
                for (int j = 0; j < columnstructdv.Count; j++)
                {
                    if (dv.Table.Columns[columnstructdv[j]["ColumnName"].ToString()] != null)
                    {
                        columnlist.Add(columnstructdv[j]["ColumnName"].ToString());
                    }
                }

                DBAccessFactory.GetDBAccess().BeginTransaction();//开户事务

                for (iError = 0; iError < dv.Count; iError++)
                {
                    // Rows with a blank id are skipped without error. Values below are trimmed
                    // before writing, which InsertRows does not do.
                    if (dv[iError]["customercolumn_insuranceeffectid"].ToString().Trim().Length != 0)
                    {

                        string updatesql = "UPDATE t_customercolumn_insuranceeffect SET ";
                        for (int j = 0; j < columnlist.Count; j++)
                        {
                            if (j > 0)
                            {
                                updatesql += ",";
                            }
                            if (dv[iError][columnlist[j].ToString()].ToString().Trim().Length == 0)
                            {
                                updatesql = updatesql + QuoteColumnName(columnlist[j].ToString()) + "=null";
                            }
                            else
                            {
                                updatesql = updatesql + QuoteColumnName(columnlist[j].ToString()) + "='" + StringConvert.ToSqlString(dv[iError][columnlist[j].ToString()].ToString().Trim()) + "'";
                            }
                        }
                        updatesql = updatesql + " WHERE customercolumn_insuranceeffectid='" + StringConvert.ToSqlString(dv[iError]["customercolumn_insuranceeffectid"].ToString()) + "'";

                        DBAccessFactory.GetDBAccess().ExecNonQuery(updatesql);

                    }
                }
                // Commits only after every non-blank row's UPDATE has run.
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                bRef = true;
            }
            catch (System.Exception e)
            {
                // Rolls back all updates from this call; the reported index is the zero-based
                // position of the failing row.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                bRef = false;
                ProcessException("插入多行失败", e.Message + ":第" + iError + "条记录");
            }

            return bRef;
        }
        /// <summary>
        /// 自定义属性存于视图中，修改表结构后要修改视图结构
        /// </summary>
        /// <returns></returns>
        public bool UpdateSalaryView()
        {
            try
            {
                // Runs sp_recompile on the table through a CALL statement. Any exception is
                // reported and returns false.
                DBAccessFactory.GetDBAccess().ExecNonQuery(@"CALL sp_recompile('t_customercolumn_insuranceeffect')");
                return true;
            }
            catch (System.Exception e)
            {
                // Raises the event directly instead of going through ProcessException, with the
                // message first and the operation text second.
                FireBusinessError(this, new BusinessErrorEventArgs(e.Message, "更新视图失败"));
                return false;
            }
        }

        public void FillCustomColumn()
        {
            DataView dv = null;
            try
            {
                // Selects each insurance-effect id that has no row here and aliases it to this
                // table's key column, so InsertRows maps it. Only the id column is inserted, and
                // the other columns take their table defaults.
                string sql = @"SELECT insuranceeffectid as customercolumn_insuranceeffectid FROM t_insuranceeffect where insuranceeffectid not in(select customercolumn_insuranceeffectid from t_customercolumn_insuranceeffect)";
                dv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "t_customercolumn_insuranceeffect");
                if (dv != null && dv.Count > 0)
                {
                    // InsertRows reports its own failures through the event, and its result is
                    // ignored here; exceptions from the query itself are swallowed with no report.
                    this.InsertRows(dv);
                }
            }
            catch (System.Exception)
            {

            }
        }
        /// <summary>
        /// 按条件重新计算
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool RecalculateByCondition(string condition)
        {
            // Every column definition with a non-empty defaultvalue is turned into an UPDATE that
            // sets the column to that text used as an SQL expression. The condition is appended
            // verbatim as the WHERE clause, and a null or empty condition updates every row. For
            // example, defaultvalue a+b with condition id='x' gives update … set [col]=(a+b) where
            // id='x'. The first failing column stops the loop, and the columns already updated
            // keep their new values.
            bool result = false;
            try
            {
                DataView dv = this.GatTableStructure();
                for (int i = 0; i < dv.Count; i++)
                {
                    string defaultvalue = dv[i]["defaultvalue"].ToString();
                    if (defaultvalue.Length > 0)
                    {
                        defaultvalue = "update t_customercolumn_insuranceeffect set " + QuoteColumnName(dv[i]["dbcolumnname"].ToString()) + "=(" + defaultvalue + ")";
                        if (condition != null && condition.Length > 0)
                        {
                            defaultvalue = defaultvalue + " where " + condition;
                        }
                        DBAccessFactory.GetDBAccess().ExecNonQuery(defaultvalue);
                    }
                }
                result = true;
            }
            catch (System.Exception e)
            {
                ProcessException("重新计算失败 ", e.Message);
            }
            return result;
        }
        #endregion
    }
}
