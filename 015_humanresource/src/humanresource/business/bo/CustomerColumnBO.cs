/*
 * Manages a per-employee table of custom attribute columns, keyed by empid, by building SQL text
 * and running it through the shared DB access object. Schema methods add, rename, drop or retype
 * columns; row methods read one record, save a single edited or new row, bulk insert or update
 * rows inside a transaction, and delete rows in batches. Column definitions fetched through the
 * column-definition object drive RecalculateByCondition, which rewrites formula columns after a
 * save. Every failure is caught, passed to ProcessException, which raises FireBusinessError
 * (logged by the handler the constructor attaches), and the method returns false instead of
 * throwing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using humanresource.business.bi;
using etier.business;
using etier.util;
using etier.db;
using etier.business.common;

namespace humanresource.business.bo
{
	/// <summary>
	/// Implements both the custom-column business interface and the common base interface; every
	/// public method here reports failure through its return value and the error event.
	/// </summary>
	public class CustomerColumnBO : CustomerColumnBI,BaseBI
    {
        #region 事件传递错误信息

        /// <summary>
        /// Raised by ProcessException and UpdateSalaryView; the constructor always attaches
        /// OnFireBusinessError, so raising it never finds the event empty.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError;

        /// <summary>
        /// Source of the table's column metadata; GatTableStructure reads from it and
        /// RecalculateByCondition takes each column's dbcolumnname and defaultvalue from that
        /// result.
        /// </summary>
        private ColumnDefinitionBI _dbcolumnbi = ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();

        
		public CustomerColumnBO()
		{
			// Subscribing here means each instance logs its own business errors even if no caller
			// attaches a handler.
			this.FireBusinessError +=new BusinessErrorEventHandler(this.OnFireBusinessError);
		}


		/// <summary>
		/// 处理客户的异常信息
		/// </summary>
		/// <param name="strErrMsg">关于异常的信息</param>
		public void ProcessException(string strOperateInfo,string strErrMsg)
		{
            // The arguments are given to the event args in the order message, then operation text,
            // the reverse of this method's parameter order.
            FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(Object sender,BusinessErrorEventArgs e)
		{
			// Only the error message is logged; the operation description carried in the event
			// args is not written.
			Log.AddLog(e.ErrMsg);
		}
		#endregion

        /// <summary>
        /// Fixed name of the table every statement in this class targets.
        /// </summary>
        public string TableName
        {
            get
            {
                return "t_customercolumn";
            }
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles any closing bracket, so "a]b" becomes
        /// "[a]]b]" and cannot end the identifier early.
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }
        #region 无实体对象操作，供更灵活的数据修改调用，以及

        /// <summary>
        /// Passing a null type makes the full overload fall through to its varchar(1000) default.
        /// </summary>
        public bool ADDColumn(string colnames, string defaultvalue)
        {
            return ADDColumn(colnames, null, defaultvalue);
        }

        /// <summary>
        /// Adds a nullable column whose SQL type is picked from the application's type label;
        /// returns true only when the ALTER statement ran without error.
        /// </summary>
        public bool ADDColumn(string colnames, string etierdatatype, string defaultvalue)
        {
            bool ret = false;
            try
            {
              
                // Mapping: the numeric label gives decimal(18,2), the integer label gives int, the
                // long-text label gives varchar(5000), and any other label, including null, keeps
                // varchar(1000).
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
               
                string sqlstring = string.Empty;
                // Doubling "]" lets the name be placed between the brackets in the statements
                // below without closing them.
                string safename = colnames.Replace("]", "]]");
                
                // A non-empty default is always written as a quoted string literal, even for
                // numeric or integer columns; null or empty omits the DEFAULT clause.
                if (defaultvalue != null && defaultvalue.Length > 0)
                {
                    sqlstring = " alter table t_customercolumn add [" + safename + "] " + datatype + " null DEFAULT '" + StringConvert.ToSqlString(defaultvalue) + "'";
                }
                else
                {
                    sqlstring = "  alter table t_customercolumn add [" + safename + "] " + datatype + " null ";
                }
                DBAccessFactory.GetDBAccess().ExecNonQuery(sqlstring);
              
                ret = true;
            }
            catch (Exception e)
            {
                this.ProcessException("添加自定义属性失败",e.Message);
            }
            return ret;
        }

        public bool RenameColumn(string oldName, string newName)
        {
            bool ret = false;
            try
            {
                // The cast requires the configured DB access object to be a SqlServerAccess; any
                // other type throws, is reported, and the method returns false.
                SqlServerAccess sda = (SqlServerAccess)DBAccessFactory.GetDBAccess();
                ret = sda.RenameColumn("t_customercolumn", oldName, newName);
             }
            catch (Exception e)
            {
                ProcessException("修改自定义属性名称", e.Message);
            }
            return ret;
        }

        //删除属性列
        public bool DeleteColumn(string colnames)
        {
            bool ret = false;
            try
            {
                // Dropping the column also drops all values stored in it for every employee.
                string sqlstring = " alter table t_customercolumn drop column [" + colnames.Replace("]", "]]") + "]";
                DBAccessFactory.GetDBAccess().ExecNonQuery(sqlstring);
                ret = true;
            }
            catch (Exception e)
            {
                ProcessException("删除自定义属性失败 ", e.Message);
            }
            return ret;
        }

        /// <summary>
        /// Uses the same label-to-type mapping as ADDColumn, so a changed type matches what a newly
        /// added column of that label would get.
        /// </summary>
        public bool ChangeColumnType(string columnname, string etierdatatype)
        {
            bool ret = false;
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

                string sqlstring = string.Empty;

                sqlstring = "  alter table t_customercolumn modify column [" + columnname.Replace("]", "]]") + "] " + datatype;
               
               
                DBAccessFactory.GetDBAccess().ExecNonQuery(sqlstring);

                ret = true;
            }
            catch (Exception e)
            {
                this.ProcessException("修改字段类型失败 ", e.Message);
            }
            return ret;
        }

        /// <summary>
        /// Deletes custom-attribute rows for the given employee ids; an empty array runs no
        /// statement and returns true.
        /// </summary>
        public bool DeleteByIDs(string[] ids)
        {
            bool ret = true;
            try
            {
                // Number of batches of at most 100 ids: 250 ids give 2 full batches plus 1 for the
                // remaining 50, so 3 DELETE statements.
                int count = ids.Length / 100;
                if (ids.Length % 100 != 0)
                {
                    count ++;
                }
                int j = 0;
                for (int i = 1; i <= count; i++)
                {
                    string idstring = "";
                   
                    // j runs across batches and keeps counting past the end of the array in the
                    // last batch; the bounds check stops those extra positions from adding ids.
                    for (int k = 0; k < 100; k++,j++)
                    {
                        if (j < ids.Length)
                        {
                            idstring += "'" + StringConvert.ToSqlString(ids[j] + "") + "',";
                        }
                    }
                    // Strips the trailing comma left by the loop; every batch has at least one id
                    // because count was rounded up only for a real remainder.
                    idstring = idstring.Remove(idstring.Length - 1, 1).ToString();

                    string sqlstring = "delete from t_customercolumn where empid in (" + idstring + ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sqlstring);
                }
            }
            catch (Exception e)
            {

                ProcessException("删除自定义属性失败",  e.Message);
                // Batches already executed before the failure are not undone, since no transaction
                // is opened here.
                ret = false;
            }
            return ret;
        }

        //更新某行某列的 值
        public bool UpdateValue(DataView dv)
        {
            // Saves the first row of the view as either an UPDATE or an INSERT, depending on its
            // row state, then recomputes formula columns for that employee.
            bool ret = false;
            try
            {
                        
                // Null or empty input is reported through the error event and returns false
                // without touching the database.
                if (dv == null || dv.Count == 0)
                {
                    ProcessException("更新值失败 ", "更新的记录为空!");
                    return false;
                }
                // empid is required because it forms the WHERE clause of the update and the key
                // for the recalculation.
                if (dv[0]["empid"].ToString().Length == 0)
                {
                    ProcessException("更新值失败 ", "员工编号不能为空!");
                    return false;     
                }
                // Only the first row's state is checked; a row that is Unchanged runs neither
                // branch but is still accepted and recalculated.
                if (dv.Table.Rows[0].RowState == DataRowState.Modified)
                {
                    string sqlstring = "update t_customercolumn set  ";
                    for (int i = 0; i < dv.Table.Columns.Count; i++)
                    {
                        string value = "";
                        // Blank or whitespace-only values are stored as SQL null; all other values
                        // are sent as quoted strings.
                        if (dv[0][i].ToString().Trim().Length == 0)
                        {
                            value = "null";
                        }
                        else
                        {
                            value = "'" + StringConvert.ToSqlString(dv[0][i].ToString()) + "'";
                        }
                        // Every column of the view is written, including empid itself.
                        sqlstring = sqlstring + QuoteName(dv.Table.Columns[i].ColumnName) + "=" + value + ",";
                    }
                    // Removes the trailing comma after the last assignment.
                    sqlstring = sqlstring.Remove(sqlstring.Length - 1, 1);
                    sqlstring += " where empid='" + StringConvert.ToSqlString(dv[0]["empid"].ToString()) + "'";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sqlstring);
                }
                else if (dv.Table.Rows[0].RowState == DataRowState.Added)
                {
                    // An Added row comes from GetTableValue when no record existed for the
                    // employee, so the first save of a new employee inserts.
                    string sqlstring = "insert into t_customercolumn (";
                    for (int i = 0; i < dv.Table.Columns.Count; i++)
                    {
                        if (i > 0)
                        {
                            sqlstring += ",";
                        }
                        sqlstring += QuoteName(dv.Table.Columns[i].ColumnName);
                    }

                    sqlstring += ") VALUES (";
                    for (int i = 0; i < dv.Table.Columns.Count; i++)
                    {
                        if (i > 0)
                        {
                            sqlstring += ",";
                        }
                        if (dv[0][i].ToString().Trim().Length == 0)
                        {
                            sqlstring += "null";
                        }
                        else
                        {
                            sqlstring = sqlstring + "'" + StringConvert.ToSqlString(dv[0][i].ToString()) + "'";
                        }
                    }
                    sqlstring += ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sqlstring);

                }
                // Marks the row as Unchanged so that a second call does not insert or update the
                // same row again.
                dv.Table.AcceptChanges();
                // Formula columns are recomputed only for this employee's row, after the values
                // they may depend on are saved.
                this.RecalculateByCondition("empid='" + StringConvert.ToSqlString(dv[0]["empid"].ToString()) + "'");
                return true;
            }
            catch (System.Exception ex)
            {
                ProcessException("更新值失败 ", ex.Message);
            }
            return ret;



        }

        //得到表结构
        public DataView GatTableStructure()
		{
            // Column metadata for this table; RecalculateByCondition depends on its defaultvalue
            // and dbcolumnname fields.
            DataView dv = _dbcolumnbi.QueryByDBObjectname("t_customercolumn");
			return dv;
		}

        //得到表中的一条记录
        public DataView GetTableValue(string idvalue)
        {
            // Stays null if the query throws, so callers must handle a null result.
            DataView dv = null;
            try
            {
                string sqlstring = "select * from t_customercolumn ";
                if (idvalue != null && idvalue.Length > 0)
                {
                    sqlstring += " where empid='" + StringConvert.ToSqlString(idvalue) + "'";
                }
                else
                {
                    // The always-false condition returns the table's columns with no rows when no
                    // id is given.
                    sqlstring += " where 1=2";
                }
                dv = DBAccessFactory.GetDBAccess().QueryDataView(sqlstring, "t_customercolumn");
                // When no record exists, a new row holding only the empid is added so that
                // UpdateValue later sees it as Added and inserts it.
                if (dv != null && dv.Count == 0)
                {
                    DataRowView drv = dv.AddNew();
                    drv["empid"] = idvalue;
                    drv.EndEdit();
                }
            }
            catch (Exception e)
            {
                ProcessException("得到表记录失败 ", e.Message);
            }
            return dv;

        }

        //插入多行
        public bool InsertRows(DataView dv)
        {
            int index = 0;
            bool ret = false;
            try
            {
                // Lists the table's actual columns; only those also present in the view are
                // written.
                DataView fieldview = DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn");
               
                ArrayList fieldlist = new ArrayList();
                for (int i = 0; i < fieldview.Count; i++)
                {
                    // The field order follows the table, not the view, and view columns absent
                    // from the table are silently ignored.
                    if (dv.Table.Columns[fieldview[i]["ColumnName"].ToString()] != null)
                    {
                        fieldlist.Add(fieldview[i]["ColumnName"].ToString());
                    }
                }
                // All rows go in one transaction; a failure on any row rolls back every row
                // inserted by this call.
                DBAccessFactory.GetDBAccess().BeginTransaction();
                for (index = 0; index < dv.Count; index++)
                {
                    string sqlstring = "INSERT INTO t_customercolumn (";
                    for (int i = 0; i < fieldlist.Count; i++)
                    {
                        if (i > 0)
                        {
                            sqlstring += ",";
                        }
                        sqlstring += QuoteName(fieldlist[i].ToString());
                    }

                    sqlstring += ") VALUES (";
                    // Checked before any value is appended, so a row lacking an empid aborts the
                    // whole batch.
                    if (dv[index]["empid"] == null || dv[index]["empid"].ToString().Length == 0)
                    {
                        throw new Exception("插入自定义属性时，员工编号不能为空！");
                    }

                    for (int i = 0; i < fieldlist.Count; i++)
                    {
                        if (i > 0)
                        {
                            sqlstring += ",";
                        }
                        if (dv[index][fieldlist[i].ToString()].ToString().Trim().Length == 0)
                        {
                            sqlstring += "null";
                        }
                        else
                        {
                            sqlstring = sqlstring + "'" + StringConvert.ToSqlString(dv[index][fieldlist[i].ToString()].ToString()) + "'";
                        }
                    }
                    sqlstring += ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sqlstring);

                }
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                ret = true;
            }
            catch (System.Exception e)
            {
                // Rolls back and reports the zero-based position of the failing row, for example
                // ":第2条记录" for the third row.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ret = false;
                ProcessException("插入多行失败", e.Message + ":第" + index + "条记录");
            }
            return ret;
        }

        public bool UpdateRows(DataView dv)
        {
            int index = 0;
            bool ret = false;
            try
            {
                // Runs before this method's own transaction begins, inserting placeholder rows for
                // employees with no record yet; FillCustomColumn opens and closes its own
                // transaction through InsertRows.
                this.FillCustomColumn();
                DataView fieldview = DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn");
                ArrayList fieldlist = new ArrayList();
                for (int i = 0; i < fieldview.Count; i++)
                {
                    if (dv.Table.Columns[fieldview[i]["ColumnName"].ToString()] != null)
                    {
                        fieldlist.Add(fieldview[i]["ColumnName"].ToString());
                    }
                }
                // Restricts the loop to rows edited in the view, so unchanged rows issue no
                // UPDATE.
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                DBAccessFactory.GetDBAccess().BeginTransaction();
                for (index = 0; index < dv.Count; index++)
                {
                    // Edited rows with a blank empid are skipped rather than failing the batch.
                    if (dv[index]["empid"].ToString().Trim().Length != 0)
                    {
                        string sqlstring = "UPDATE t_customercolumn SET ";
                        for (int i = 0; i < fieldlist.Count; i++)
                        {
                            if (i > 0)
                            {
                                sqlstring += ",";
                            }
                            if (dv[index][fieldlist[i].ToString()].ToString().Trim().Length == 0)
                            {
                                sqlstring += QuoteName(fieldlist[i].ToString()) + "=null";
                            }
                            else
                            {
                                // Unlike InsertRows, values are trimmed before being written.
                                sqlstring = sqlstring + QuoteName(fieldlist[i].ToString()) + "='" + StringConvert.ToSqlString(dv[index][fieldlist[i].ToString()].ToString().Trim()) + "'";
                            }
                        }
                        sqlstring += " WHERE empid='" + StringConvert.ToSqlString(dv[index]["empid"].ToString()) + "'";
                        DBAccessFactory.GetDBAccess().ExecNonQuery(sqlstring);
                    }
                }
                // Changes are accepted before the commit, so the view is marked saved even though
                // the commit happens on the next lines.
                dv.Table.AcceptChanges();
                // Restores the normal filter so callers see every current row again.
                dv.RowStateFilter = DataViewRowState.CurrentRows;
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                ret = true;
            }
            catch (System.Exception e)
            {
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ret = false;
                ProcessException("插入多行失败", e.Message + ":第" + index + "条记录");
            }
            return ret;
        }

        //更新员工工资视图
        public bool UpdateSalaryView()
        {
            try
            {
                
                // Recompiles objects that use the custom table, then refreshes the three salary
                // views so that they pick up added, removed or retyped columns.
                DBAccessFactory.GetDBAccess().ExecNonQuery("CALL sp_recompile('t_customercolumn')");
                DBAccessFactory.GetDBAccess().ExecNonQuery("CALL sp_refreshview('v_salary')");
                DBAccessFactory.GetDBAccess().ExecNonQuery("CALL sp_refreshview('v_salaryhistory')");
                DBAccessFactory.GetDBAccess().ExecNonQuery("CALL sp_refreshview('v_tempsalary')");
                return true;
            }
            catch (System.Exception e)
            {
                FireBusinessError(this, new BusinessErrorEventArgs(e.Message, "更新视图失败"));
                return false;
            }
        }

        //将员工表中有而自定义属性表中没有的值插入自定义属性表中
        public void FillCustomColumn()
        {
            DataView dv = null;
            try
            {
                // Finds employees present in the employee table but missing from the custom table,
                // returning their ids under the column name empid.
                string sqlstring = "SELECT employeeid as empid FROM t_employee where employeeid not in(select empid from t_customercolumn)";
                dv = DBAccessFactory.GetDBAccess().QueryDataView(sqlstring, "t_customercolumn");
                if (dv != null && dv.Count > 0)
                {
                    // Inserts rows that hold only empid, since that is the only column the query
                    // returns.
                    this.InsertRows(dv);
                }
            }
            catch (System.Exception)
            {
            }

        }


        #endregion

        /// <summary>
        /// Re-evaluates every column whose definition has a non-empty defaultvalue, treating that
        /// text as a SQL expression assigned to the column; an empty condition updates all rows.
        /// </summary>
        public bool RecalculateByCondition(string condition)
        {
            bool ret = false;
            try
            {
                System.Data.DataView dv = this.GatTableStructure();
                for (int i = 0; i < dv.Count; i++)
                {
                    // defaultvalue is used as raw SQL; it is not quoted or escaped, unlike the
                    // values written elsewhere.
                    string sqlstring = dv[i]["defaultvalue"].ToString();
                    if (sqlstring.Length > 0)
                    {
                        // With dbcolumnname "total" and defaultvalue "a+b", this builds "update
                        // t_customercolumn set [total]=(a+b)".
                        string tempsql = "update t_customercolumn set "+QuoteName(dv[i]["dbcolumnname"].ToString())+"=("+sqlstring+")";
                        if (condition != null && condition.Length > 0)
                        {
                            // The condition is appended as given; UpdateValue passes "empid='...'"
                            // with the id already escaped.
                            tempsql += " where " + condition;
                        }
                        DBAccessFactory.GetDBAccess().ExecNonQuery(tempsql);
                    }
                }
                ret = true;
            }
            catch (Exception e)
            {
                ProcessException("重新计算失败 ", e.Message);
            }
            return ret;
        }
    }
}
