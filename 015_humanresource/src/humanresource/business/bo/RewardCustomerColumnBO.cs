/*
 * Maintains the user-defined property columns of reward and penalty records. It manages both the
 * schema of t_customercolumn_reward (adding, renaming, dropping and retyping columns) and the
 * per-record values keyed by customercolumn_rewardid. FillCustomColumn creates rows for t_reward
 * ids not yet present. InsertRows and UpdateRows write many rows inside one transaction, and
 * UpdateValue writes a single row before RecalculateByCondition reapplies the computed default
 * expressions taken from the column definitions. Values are sent as quoted, escaped strings, and
 * blank values become null. Failures go through ProcessException, which raises FireBusinessError;
 * the handler attached in the constructor writes the message to the log.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.CompilerServices;
using etier.db;
using etier.business;
using etier.business.bi;
using etier.util;
using humanresource.business.bi;
using humanresource.business.bo;
using etier.business.common;

namespace humanresource.business.bo
{
    /// <summary>
    /// 奖罚自定义属性业务对象
    /// </summary>	
    public class RewardCustomerColumnBO : CustomerColumnBI, BaseBI
    {
        /// <summary>
        /// 业务操作出错事件变量
        /// </summary>
        private BusinessErrorEventHandler dr;

        /// <summary>
        /// 事件定义
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError
        {
            // Synchronized locks the instance during add and remove, so concurrent subscriptions
            // cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { dr += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { dr -= value; }
        }

        /// <summary>
        /// 维护自定义列定义信息
        /// </summary>
        ColumnDefinitionBI _dbcolumnbi = ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();

        /// <summary>
        /// 构造函数
        /// </summary>
        public RewardCustomerColumnBO()
        {
            // Attaching the logging handler here means dr is never null when ProcessException
            // invokes it.
            dr += new BusinessErrorEventHandler(OnFireBusinessError);
        }

        /// <summary>
        /// 错误处理
        /// </summary>
        /// <param name="strOperateInfo">进行的操作</param>
        /// <param name="strErrMsg">错误消息</param>
        public void ProcessException(string strOperateInfo, string strErrMsg)
        {
            // Invokes every subscribed handler in turn, on the caller's thread.
            this.dr(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }

        /// <summary>
        /// 处理错误事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">错误事件参数</param>
        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            // Only the error message is logged; the operation text in e is not.
            Log.AddLog(e.ErrMsg);
        }

        /// <summary>
        /// 返回自定义列所在的表名
        /// </summary>
        public string TableName
        {
            get
            {
                // Used by GatTableStructure and FillCustomColumn. The other methods write the same
                // table name literally, so a rename must change both.
                return "t_customercolumn_reward";
            }
        }

        /// <summary>
        /// 添加自定义属性列
        /// </summary>
        /// <param name="colnames">列名</param>
        /// <param name="defaultvalue">默认值</param>
        /// <returns></returns>
        public bool ADDColumn(string colnames, string defaultvalue)
        {
            // A null type falls through to the varchar(1000) default below.
            return ADDColumn(colnames, null, defaultvalue);
        }

        /// <summary>
        /// 添加自定义属性列
        /// </summary>
        /// <param name="colnames">列名</param>
        /// <param name="etierdatatype">本地数据类型</param>
        /// <param name="defaultvalue">默认值</param>
        /// <returns></returns>
        public bool ADDColumn(string colnames, string etierdatatype, string defaultvalue)
        {
            bool retvalue = false;

            try
            {
                // Maps "数字类型" to decimal(18,2), "整数类型" to int and "长文本" to varchar(5000); any
                // other value, null included, gives varchar(1000). ChangeColumnType repeats this
                // mapping, so the two must stay in step.
                string datatype = "varchar(1000)";
                if (etierdatatype == "数字类型")
                {
                    datatype = "decimal(18,2)";
                }
                else if (etierdatatype == "整数类型")
                {
                    datatype = "int";
                }
                else if (etierdatatype == "长文本")
                {
                    datatype = "varchar(5000)";
                }

                string strsql = string.Empty;
                // The column is always nullable. A default is added only when one is given, and it
                // is escaped and written as a string literal, e.g. DEFAULT '0'.
                if (defaultvalue != null && defaultvalue.Length > 0)
                {
                    strsql = " alter table t_customercolumn_reward add " + QuoteName(colnames) + " " + datatype + " null DEFAULT '" + StringConvert.ToSqlString(defaultvalue) + "'";
                }
                else
                {
                    strsql = "  alter table t_customercolumn_reward add " + QuoteName(colnames) + " " + datatype + " null ";
                }

                DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
                retvalue = true;
            }
            catch (Exception e)
            {
                this.ProcessException("添加自定义属性失败", e.Message);
            }

            return retvalue;
        }

        /// <summary>
        /// 修改列名
        /// </summary>
        /// <param name="oldName">原名</param>
        /// <param name="newName">新名</param>
        /// <returns></returns>
        public bool RenameColumn(string oldName, string newName)
        {
            bool retvalue = false;
            try
            {
                // The cast throws InvalidCastException if the factory returns another IDBAccess
                // implementation; the catch turns that into false.
                retvalue = ((SqlServerAccess)DBAccessFactory.GetDBAccess()).RenameColumn("t_customercolumn_reward", oldName, newName);
            }
            catch (Exception e)
            {
                this.ProcessException("修改自定义属性名称", e.Message);
            }
            return retvalue;
        }

        /// <summary>
        /// 删除自定义属性列
        /// </summary>
        /// <param name="colnames">列名</param>
        /// <returns></returns>
        public bool DeleteColumn(string colnames)
        {
            bool retvalue = false;

            try
            {
                // Dropping the column discards its stored values for every record.
                string strsql = " alter table t_customercolumn_reward drop column " + QuoteName(colnames);
                DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
                retvalue = true;
            }
            catch (Exception e)
            {
                this.ProcessException("删除自定义属性失败 ", e.Message);
            }

            return retvalue;
        }

        /// <summary>
        /// 修改列类型
        /// </summary>
        /// <param name="columnname">列名称</param>
        /// <param name="etierdatatype">etier数据类型</param>
        /// <returns></returns>
        public bool ChangeColumnType(string columnname, string etierdatatype)
        {
            bool retvalue = false;

            try
            {
                string datatype = "varchar(1000)";
                if (etierdatatype == "数字类型")
                {
                    datatype = "decimal(18,2)";
                }
                else if (etierdatatype == "整数类型")
                {
                    datatype = "int";
                }
                else if (etierdatatype == "长文本")
                {
                    datatype = "varchar(5000)";
                }

                string strsql = string.Empty;
                // Uses the same type mapping as ADDColumn; the new type is applied to the quoted
                // column name.
                strsql = "  alter table t_customercolumn_reward modify column " + QuoteName(columnname) + " " + datatype;
                DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
                retvalue = true;
            }
            catch (Exception e)
            {
                this.ProcessException("修改字段类型失败 ", e.Message);
            }

            return retvalue;
        }

        /// <summary>
        /// 将列名作为SQL Server标识符引用
        /// </summary>
        /// <param name="name">列名</param>
        /// <returns></returns>
        private static string QuoteName(string name)
        {
            // Wraps the name in brackets and doubles any closing bracket, so a]b becomes [a]]b]. A
            // null name throws, and each caller catches that.
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 删除多条指定编号的记录
        /// </summary>
        /// <param name="ids">编号数组</param>
        /// <returns></returns>
        public bool DeleteByIDs(string[] ids)
        {
            // Example: 250 ids give count = 2 + 1 = 3 batches of 100, 100 and 50. An empty array
            // runs no statement and returns true. No transaction is used, so batches already
            // executed stay deleted if a later one fails.
            bool retvalue = true;

            try
            {
                //为防止SQL语句过长，分批处理
                int count = ids.Length / 100;
                if (ids.Length % 100 != 0) count++;

                int j = 0;
                for (int i = 1; i <= count; i++)
                {
                    string condition = "";  //删除条件
                    // j keeps its position across batches; the last batch stops adding once the
                    // array is used up.
                    for (int k = 0; k < 100; k++)
                    {
                        if (j < ids.Length)
                        {
                            condition = condition + "'" + StringConvert.ToSqlString(ids[j] ?? string.Empty) + "'" + ",";
                            j++;
                        }
                    }

                    // Strips the trailing comma left by the loop.
                    condition = condition.Remove(condition.Length - 1, 1).ToString();

                    string sql = "delete from t_customercolumn_reward where customercolumn_rewardid in (" + condition + ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                }
            }
            catch (Exception e)
            {
                ProcessException("删除自定义属性失败", e.Message);
                retvalue = false;
            }

            return retvalue;
        }

        /// <summary>
        /// 更新属性值 
        /// </summary>
        /// <param name="dv"></param>
        /// <returns></returns>
        public bool UpdateValue(DataView dv)
        {
            bool retvalue = false;

            try
            {
                // Only the first row of the view is written.
                if (dv == null || dv.Count == 0)
                {
                    ProcessException("更新值失败 ", "更新的记录为空!");
                    return false;
                }

                if (dv[0]["customercolumn_rewardid"].ToString().Length == 0)
                {
                    ProcessException("更新值失败 ", "培训编号不能为空!");
                    return false;
                }

                string sql;

                // The state is read from the table's first row, while the values come from the
                // view's first row. An Unchanged or Deleted row writes nothing but still reaches
                // AcceptChanges and the recalculation.
                if (dv.Table.Rows[0].RowState == DataRowState.Modified)
                {
                    sql = "update t_customercolumn_reward set  ";

                    for (int i = 0; i < dv.Table.Columns.Count; i++)
                    {
                        string sValue = "";
                        // Blank or whitespace-only values become SQL null. All other values are
                        // sent as strings and converted by the server to the column type.
                        if (dv[0][i].ToString().Trim().Length == 0)
                        {
                            sValue = "null";
                        }
                        else
                        {
                            sValue = "'" + StringConvert.ToSqlString(dv[0][i].ToString()) + "'";
                        }
                        // Every column is set, the id column included.
                        sql = sql + QuoteName(dv.Table.Columns[i].ColumnName) + "=" + sValue + ",";
                    }

                    sql = sql.Remove(sql.Length - 1, 1);
                    sql = sql + " where customercolumn_rewardid='" + StringConvert.ToSqlString(dv[0]["customercolumn_rewardid"].ToString()) + "'";

                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                }
                else if (dv.Table.Rows[0].RowState == DataRowState.Added)
                {
                    sql = "insert into t_customercolumn_reward (";
                    for (int i = 0; i < dv.Table.Columns.Count; i++)
                    {
                        if (i > 0) sql += ",";
                        sql = sql + QuoteName(dv.Table.Columns[i].ColumnName);
                    }
                    sql += ") VALUES (";

                    for (int i = 0; i < dv.Table.Columns.Count; i++)
                    {
                        if (i > 0) sql += ",";
                        if (dv[0][i].ToString().Trim().Length == 0)
                        {
                            sql += "null";
                        }
                        else
                        {
                            sql = sql + "'" + StringConvert.ToSqlString(dv[0][i].ToString()) + "'";
                        }
                    }

                    sql += ")";


                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                }

                // Marks the row Unchanged, so a repeated call does not insert it a second time.
                dv.Table.AcceptChanges();

                //重新计算
                RecalculateByCondition("customercolumn_rewardid='" + StringConvert.ToSqlString(dv[0]["customercolumn_rewardid"].ToString()) + "'");

                return true;
            }
            catch (Exception e)
            {
                ProcessException("更新值失败 ", e.Message);
            }

            return retvalue;
        }

        /// <summary>
        /// 返回表的结构
        /// </summary>
        /// <returns></returns>
        public DataView GatTableStructure()
        {
            // Rows from the column-definition store; RecalculateByCondition reads their
            // "defaultvalue" and "dbcolumnname" fields.
            DataView ov = _dbcolumnbi.QueryByDBObjectname(TableName);

            return ov;
        }

        /// <summary>
        /// 返回表记录 
        /// </summary>
        /// <param name="idvalue">如为null，返回所有自定义属性数据；否则返回指定记录自定义属性资料</param>
        /// <returns></returns>
        public DataView GetTableValue(string idvalue)
        {
            DataView dv = null;

            try
            {
                string sql = "select * from t_customercolumn_reward ";
                // Without an id, "where 1=2" returns the table schema with no rows, so the caller
                // gets a blank template row.
                if (idvalue != null && idvalue.Length > 0)
                {
                    sql = sql + " where customercolumn_rewardid='" + StringConvert.ToSqlString(idvalue) + "'";
                }
                else
                {
                    sql += " where 1=2";
                }

                dv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "t_customercolumn_reward");
                if (dv != null && dv.Count == 0)
                {
                    // A blank row is also added when an id is given but no row exists. That row
                    // has state Added, so passing it to UpdateValue inserts it.
                    DataRowView drv = dv.AddNew();
                    if (idvalue != null && idvalue.Length > 0)
                    {
                        drv["customercolumn_rewardid"] = idvalue;
                    }
                    // EndEdit commits the new row to the table.
                    drv.EndEdit();
                }
            }
            catch (Exception e)
            {
                ProcessException("得到表记录失败 ", e.Message);
            }
            return dv;
        }

        /// <summary>
        /// 插入数据行 
        /// </summary>
        /// <param name="dv">数据行</param>
        /// <returns>成功与否的标志</returns>
        public bool InsertRows(DataView dv)
        {
            int i = 0;
            bool retvalue = false;

            try
            {
                // Only columns present both in the database table and in dv are written; extra
                // columns in dv are ignored.
                DataView dbcolview = DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_reward");

                ArrayList dbcolist = new ArrayList();
                for (int j = 0; j < dbcolview.Count; j++)
                {
                    if (dv.Table.Columns[dbcolview[j]["ColumnName"].ToString()] != null)
                    {
                        dbcolist.Add(dbcolview[j]["ColumnName"].ToString());
                    }
                }

                // All rows are inserted in one transaction, so any failure leaves none of them. i
                // records the failing row's index for the error message.
                DBAccessFactory.GetDBAccess().BeginTransaction();

                for (i = 0; i < dv.Count; i++)
                {
                    string sql = "INSERT INTO t_customercolumn_reward (";
                    for (int j = 0; j < dbcolist.Count; j++)
                    {
                        if (j > 0) sql += ",";
                        sql = sql + QuoteName(dbcolist[j].ToString());
                    }
                    sql += ") VALUES (";
                    // Throwing here aborts the whole batch, including the rows already sent.
                    if (dv[i]["customercolumn_rewardid"] == null || dv[i]["customercolumn_rewardid"].ToString().Length == 0)
                    {
                        throw new Exception("插入自定义属性时，培训编号不能为空！");
                    }

                    for (int j = 0; j < dbcolist.Count; j++)
                    {
                        if (j > 0) sql += ",";
                        if (dv[i][dbcolist[j].ToString()].ToString().Trim().Length == 0)
                        {
                            sql += "null";
                        }
                        else
                        {
                            sql = sql + "'" + StringConvert.ToSqlString(dv[i][dbcolist[j].ToString()].ToString()) + "'";
                        }
                    }
                    sql += ")";

                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                }
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                retvalue = true;

            }
            catch (Exception e)
            {
                // Rolls back every insert made since BeginTransaction.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                retvalue = false;
                ProcessException("插入多行失败", e.Message + ":第" + i + "条记录");
            }

            return retvalue;
        }

        /// <summary>
        /// 修改数据行 
        /// </summary>
        /// <param name="dv">数据行</param>
        /// <returns>成功与否的标志</returns>
        public bool UpdateRows(DataView dv)
        {
            int i = 0;
            bool retvalue = false;

            try
            {
                // Runs FillCustomColumn to completion, with its own transaction inside InsertRows,
                // before this method's transaction begins.
                FillCustomColumn();

                DataView dbcolview = DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_reward");

                ArrayList dbcolist = new ArrayList();
                for (int j = 0; j < dbcolview.Count; j++)
                {
                    if (dv.Table.Columns[dbcolview[j]["ColumnName"].ToString()] != null)
                    {
                        dbcolist.Add(dbcolview[j]["ColumnName"].ToString());
                    }
                }

                DBAccessFactory.GetDBAccess().BeginTransaction();

                for (i = 0; i < dv.Count; i++)
                {
                    // Rows without an id are skipped silently rather than failing the batch.
                    if (dv[i]["customercolumn_rewardid"].ToString().Trim().Length == 0)
                    {
                        continue;
                    }

                    string sql = "UPDATE t_customercolumn_reward SET ";
                    for (int j = 0; j < dbcolist.Count; j++)
                    {
                        if (j > 0) sql += ",";
                        if (dv[i][dbcolist[j].ToString()].ToString().Trim().Length == 0)
                        {
                            sql = sql + QuoteName(dbcolist[j].ToString()) + "=null";
                        }
                        else
                        {
                            // Update values are trimmed before they are stored, whereas InsertRows
                            // stores them as given.
                            sql = sql + QuoteName(dbcolist[j].ToString()) + "='" + StringConvert.ToSqlString(dv[i][dbcolist[j].ToString()].ToString().Trim()) + "'";
                        }
                    }

                    sql = sql + " WHERE customercolumn_rewardid='" + StringConvert.ToSqlString(dv[i]["customercolumn_rewardid"].ToString()) + "'";

                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                }

                DBAccessFactory.GetDBAccess().EndTransaction(true);
                retvalue = true;

            }
            catch (Exception e)
            {
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                retvalue = false;
                ProcessException("插入多行失败", e.Message + ":第" + i + "条记录");
            }

            return retvalue;
        }

        /// <summary>
        /// 更新统计视图 
        /// </summary>
        /// <returns></returns>
        public bool UpdateSalaryView()
        {
            try
            {
                // Returns true whenever the statement raises no exception.
                DBAccessFactory.GetDBAccess().ExecNonQuery("CALL sp_recompile('t_customercolumn_reward')");

                return true;
            }
            catch (Exception e)
            {
                // Raises the error event directly rather than through ProcessException; the effect
                // is the same.
                this.dr(this, new BusinessErrorEventArgs(e.Message, "更新视图失败"));
                return false;
            }
        }

        /// <summary>
        /// 确保所有奖罚记录都有自定义属性记录 
        /// </summary>
        public void FillCustomColumn()
        {
            DataView dv = null;
            try
            {
                // The alias gives the result the id column name that InsertRows requires. Only
                // that column matches, so other columns are omitted from the INSERT and take their
                // database defaults.
                string sql = "SELECT rewardid as customercolumn_rewardid FROM t_reward where rewardid not in(select customercolumn_rewardid from t_customercolumn_reward)";

                dv = DBAccessFactory.GetDBAccess().QueryDataView(sql, TableName);
                if (dv != null && dv.Count > 0)
                {
                    // Errors inside InsertRows are reported through ProcessException. Errors from
                    // the query itself are swallowed by the empty catch.
                    InsertRows(dv);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 根据条件更新
        /// </summary>
        /// <param name="condition">条件语句</param>
        /// <returns></returns>
        public bool RecalculateByCondition(string condition)
        {
            bool retvalue = false;

            try
            {
                DataView dv = GatTableStructure();
                for (int i = 0; i < dv.Count; i++)
                {
                    // defaultvalue holds a SQL expression that is inserted without escaping. For
                    // example, "amount*2" for column bonus gives "update t_customercolumn_reward
                    // set [bonus]=(amount*2)".
                    string defaultvalue = dv[i]["defaultvalue"].ToString();
                    if (defaultvalue.Length > 0)
                    {
                        defaultvalue = "update t_customercolumn_reward set " + QuoteName(dv[i]["dbcolumnname"].ToString()) + "=(" + defaultvalue + ")";

                        // An empty condition recomputes the column on every row.
                        if (condition != null && condition.Length > 0)
                        {
                            defaultvalue = defaultvalue + " where " + condition;
                        }

                        // One statement runs per defined column, in the listed order, so a later
                        // expression sees earlier results. A failure stops the remaining columns
                        // and returns false.
                        DBAccessFactory.GetDBAccess().ExecNonQuery(defaultvalue);
                    }
                }
                retvalue = true;
            }
            catch (Exception e)
            {
                this.ProcessException("重新计算失败 ", e.Message);
            }

            return retvalue;
        }

    }
}
