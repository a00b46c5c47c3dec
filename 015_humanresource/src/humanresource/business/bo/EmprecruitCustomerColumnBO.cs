/*
 * Manages a custom-attribute table keyed by customercolumn_emprecruitid, both its shape (adding,
 * renaming, retyping and dropping columns) and its rows (single-row save, batch insert, update and
 * delete). Every method builds a SQL string, runs it through DBAccessFactory.GetDBAccess() and
 * reports failure by returning false or null after routing the message through ProcessException,
 * which the constructor wires to the log. Column definitions come from the column-definition
 * object. RecalculateByCondition treats a non-empty defaultvalue in those definitions as a SQL
 * expression and writes its result into that column. UpdateRows first calls FillCustomColumn,
 * which uses InsertRows to add a row for each recruit id missing from this table, so both batch
 * paths share the same column-matching and null rules.
 */
using System;
using System.Data;
using System.Collections;

using etier.db;
using etier.util;
using etier.business;
using etier.business.common;
using humanresource.business.bi;
namespace humanresource.business.bo
{
	/// <summary>
	/// EmprecruitCustomerColumnBO 的摘要说明。
	/// </summary>
	public class EmprecruitCustomerColumnBO: CustomerColumnBI, BaseBI
	{
        public EmprecruitCustomerColumnBO()
        {
            // Subscribing here means every ProcessException call ends in a log entry holding the
            // error message, even when no outside handler is attached.
            this.FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
        }
        /// <summary>
        /// 处理错误
        /// </summary>
        /// <param name="strOperateInfo">操作信息</param>
        /// <param name="strErrMsg">错误信息</param>
        public void ProcessException(string strOperateInfo,string strErrMsg)
        {
            // The event args take the error message first and the operation text second, the
            // reverse of this method's parameters.
            this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }
        /// <summary>
        /// 默认的错误处理方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            Log.AddLog(e.ErrMsg);
        }

		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Created once per instance from the factory; GatTableStructure reads column definitions
		/// through it, and RecalculateByCondition relies on their defaultvalue and dbcolumnname
		/// fields.
		/// </summary>
		private  humanresource.business.bi.ColumnDefinitionBI   _dbcolumnbi  = ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();

        public string TableName
        {
            // The SQL in this class spells the table name out directly rather than reading this
            // property, so both must stay in step.
            get{ return "t_customercolumn_emprecruit"; }
        }

        private static string QuoteName(string name)
        {
            // Wraps an identifier in square brackets and doubles any closing bracket inside it, so
            // "a]b" becomes "[a]]b]" and a name cannot end the bracketed identifier early.
            return "[" + name.Replace("]", "]]") + "]";
        }

		     #region "数据库结构增、删、改、查操作类"
        /// <summary>
        /// 添加字段（包括表字段ADD和ColumnDefinition更新）
        /// </summary>
        /// <param name="colnames">表字段名称</param>
        /// <param name="defaultvalue">默认值</param>
        /// <returns></returns>
        public bool ADDColumn(string colnames,string defaultvalue)
        {
            // Passing null as the type label falls through every branch below, so the column is
            // created as varchar(1000).
            return  ADDColumn(colnames,null,defaultvalue);
        }

        /// <summary>
        /// 添加字段（包括表字段ADD和ColumnDefinition更新）
        /// </summary>
        /// <param name="colnames">表字段名称</param>
        /// <param name="etierdatatype">字段类型</param>
        /// <param name="defaultvalue">默认值</param>
        /// <returns></returns>
        public bool ADDColumn(string colnames,string etierdatatype,string defaultvalue)
        {
            bool bl = false;
            try
            {
                // Any label other than the three checked below, including null, keeps this
                // varchar(1000) default.
                string strdatatype="varchar(1000)";
                if (etierdatatype == "数字类型")
                {
                    strdatatype = "decimal(18,2)";
                }
                else if(etierdatatype == "整数类型")
                {
                    strdatatype = "int";
                }
                else if(etierdatatype == "长文本")
                {
                    strdatatype = "varchar(5000)";
                }


                string strsql = string.Empty;
                // A null or empty default adds the column with no DEFAULT clause; otherwise the
                // default is always written as a quoted string literal, whatever the column type.
                if (defaultvalue != null && defaultvalue.Length > 0)
                {
                    strsql = " alter table t_customercolumn_emprecruit add " + QuoteName(colnames) + " " + strdatatype + " null DEFAULT '" + StringConvert.ToSqlString(defaultvalue) + "'";
                }
                else
                {
                    strsql = "  alter table t_customercolumn_emprecruit add " + QuoteName(colnames) + " " + strdatatype + " null ";
                }
                // If the statement fails, for example because the column already exists, the
                // exception is caught below and the method returns false.
                DBAccessFactory.GetDBAccess().ExecNonQuery(strsql); 
              
            
                bl = true;
            }
            catch(System.Exception e)
            {
                ProcessException("添加自定义属性失败",e.Message);
            }
            return bl;
        }

        //修改表字段
        public bool RenameColumn(string oldName,string newName)
        {
            bool bl = false;
            try
            {
                // The cast means this only works when the factory returns a SqlServerAccess; any
                // other access type raises an invalid cast, which is caught and turned into a
                // false result.
                bl = ((SqlServerAccess)DBAccessFactory.GetDBAccess()).RenameColumn("t_customercolumn_emprecruit",oldName,newName);
            }
            catch(System.Exception e)
            {
                ProcessException("修改自定义属性名称",e.Message);
            }
            return bl;
        }
        /// <summary>
        /// 删除字段
        /// </summary>
        /// <param name="colnames">表字段名称</param>
        /// <returns></returns>
        public bool DeleteColumn(string colnames)
        {
            bool bl = false;
            try
            {
                string strsql = " alter table t_customercolumn_emprecruit drop column " + QuoteName(colnames);
                DBAccessFactory.GetDBAccess().ExecNonQuery(strsql); 
                bl = true;
            }
            catch(System.Exception e)
            {
                ProcessException("删除自定义属性失败 ",e.Message);
            }
            return bl;
        }

        public bool ChangeColumnType(string columnname,string etierdatatype)
        {
           bool bl = false;
            try
            {
                // Uses the same label-to-type mapping as ADDColumn, so a column keeps a matching
                // type when retyped with the label it was created with.
                string strdatatype="varchar(1000)";
                if (etierdatatype == "数字类型")
                {
                    strdatatype = "decimal(18,2)";
                }
                else if(etierdatatype == "整数类型")
                {
                    strdatatype = "int";
                }
                else if(etierdatatype == "长文本")
                {
                    strdatatype = "varchar(5000)";
                }

                string strsql = string.Empty;
                strsql = "  alter table t_customercolumn_emprecruit modify column " + QuoteName(columnname) + " " + strdatatype;
                
                DBAccessFactory.GetDBAccess().ExecNonQuery(strsql); 
              
            
                bl = true;
            }
            catch(System.Exception e)
            {
                ProcessException("修改字段类型失败 ",e.Message);
            }
            return bl;
        }
		#endregion
		#region "数据库数据增、删、改、查操作类"
        /// <summary>
        /// 根据主键删除多条记录
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool DeleteByIDs(string[] ids)
        {
            bool bl = true;
            try
            {
                // Deletes run in batches of at most 100 ids: for 250 ids this is 250/100 = 2, and
                // the remainder of 50 raises it to 3 batches of 100, 100 and 50.
                int idslong=ids.Length/100;

                //批量删除，每次100
                if (ids.Length%100 != 0)
                {
                    idslong++;
                }
                // Shared index into ids that advances across all batches, so each id is used once
                // and the last batch stops when the array runs out.
                int intwhere = 0;
                for (int i = 1; i <= idslong; i++)
                {
                    string strids = "";
                    for (int j = 0; j < 100; j++)
                    {
                        if (intwhere < ids.Length)
                        {
                            strids = strids + "'" + StringConvert.ToSqlString(ids[intwhere]) + "',";
                            intwhere++;
                        }
                    }
                    // Drops the trailing comma left by the inner loop; every batch holds at least
                    // one id here, because an empty array gives zero batches and the method
                    // returns true without running SQL.
                    strids = strids.Remove(strids.Length-1,1).ToString();
                    string strSql = "delete from t_customercolumn_emprecruit where customercolumn_emprecruitid in (" + strids + ")";
                    // Each batch runs as its own statement with no transaction, so batches already
                    // deleted stay deleted if a later one fails.
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                }
            }
            catch(Exception e)
            {
                this.ProcessException("删除自定义属性失败",e.Message);	
                bl=false;
            }
            return bl;
        }
		
		/// <summary>
		/// 更新记录
		/// </summary>
		/// <returns></returns>
		public bool UpdateValue(DataView dv)
		{
			bool bl = false;
            try
            {
                // Only the first row of the view is ever written; an empty or null view is
                // reported and rejected before any SQL is built.
                if (dv == null || dv.Count == 0)
                {
                    ProcessException("更新值失败 ","更新的记录为空!"); 
                    return false;
                }
                if (dv[0]["customercolumn_emprecruitid"].ToString().Length==0)
                {
                    ProcessException("更新值失败 ","培训编号不能为空!"); 
                    return false;
                }


                string strSql = "";

                //修改的更新
                if (dv.Table.Rows[0].RowState == DataRowState.Modified)
                {
                    strSql = "update t_customercolumn_emprecruit set  ";
                    // Every column of the view is written, including the key itself, and a value
                    // that is blank after trimming is stored as SQL null rather than an empty
                    // string.
                    for (int i = 0; i < dv.Table.Columns.Count; i++)
                    {
                        string strfieldvalue = "";
                        if (dv[0][i].ToString().Trim().Length == 0)
                        {
                            strfieldvalue = "null";
                        }
                        else
                        {
                            strfieldvalue = "'" + StringConvert.ToSqlString(dv[0][i].ToString()) + "'";
                        }
                        strSql = strSql + QuoteName(dv.Table.Columns[i].ColumnName) +"=" + strfieldvalue +",";
                    }
                    
                    // Removes the comma left after the last column assignment.
                    strSql = strSql.Remove(strSql.Length-1,1);	
                    strSql = strSql + " where customercolumn_emprecruitid='" + StringConvert.ToSqlString(dv[0]["customercolumn_emprecruitid"].ToString()) + "'";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                }
                else if (dv.Table.Rows[0].RowState == DataRowState.Added)  //新增的
                {
                    // This insert path matches rows produced by GetTableValue, which adds a new
                    // row when no record exists for the id.
                    string strSql2 = "insert into t_customercolumn_emprecruit (";
                    for (int i = 0; i < dv.Table.Columns.Count ; i++)
                    {
                        if (i > 0)
                        {
                            strSql2 += ",";
                        }
                        strSql2 = strSql2 + QuoteName(dv.Table.Columns[i].ColumnName);

                    }
                    strSql2 += ") VALUES (";	
                    for (int i = 0; i < dv.Table.Columns.Count ; i++)
                    {
                        if (i > 0)
                        {
                            strSql2 += ",";
                        }
                        if (dv[0][i].ToString().Trim().Length==0)
                        {
                            strSql2 += "null";
                        }
                        else
                        {
                            strSql2 = strSql2 + "'"  + StringConvert.ToSqlString(dv[0][i].ToString()) + "'";
                        }	
                    }
                    strSql2 += ")";	
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql2);
                    // Only newly inserted rows are recalculated, filling any column whose
                    // definition carries an expression; the update branch above does not do this.
                    this.RecalculateByCondition("customercolumn_emprecruitid='" + StringConvert.ToSqlString(dv[0]["customercolumn_emprecruitid"].ToString()) + "'");

                }
                // Resets row states to Unchanged so the same view is not inserted or updated again
                // by a later call.
                dv.Table.AcceptChanges();
                bl = true;
            }
            catch(Exception e)
            {
                ProcessException("更新值失败 ",e.Message);
            }
			return bl;
		}

        public DataView  GatTableStructure()
        {
            // Returns the column definitions stored for this table, not the physical table schema.
            DataView dv =_dbcolumnbi.QueryByDBObjectname("t_customercolumn_emprecruit");
            return dv;
        }
		
		/// <summary>
		/// 得到表结构记录
		/// </summary>
		/// <returns></returns>
		public DataView GetTableValue(string idvalue)
		{
			DataView dv = null;
            try
            {
                // With no id, the "1=2" condition returns no rows but still yields a view with the
                // table's columns, ready for a new blank row.
                string strSql = "select * from t_customercolumn_emprecruit ";
                if (idvalue != null && idvalue.Length > 0)
                {
                    strSql = strSql +  " where customercolumn_emprecruitid='" + StringConvert.ToSqlString(idvalue) + "'";
                }
                else
                {
                    strSql += " where 1=2";
                }
                dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_customercolumn_emprecruit");
                // When no record matches, a new row is appended and given the requested id if one
                // was passed; its Added state makes UpdateValue insert it rather than update it.
                if (dv !=null && dv.Count==0)
                {
                    DataRowView drv = dv.AddNew();
                    if (idvalue != null && idvalue.Length > 0)
                    {
                        drv["customercolumn_emprecruitid"] = idvalue;
                    }
                    drv.EndEdit();
                }
            }
            catch(System.Exception e)
            {
                // On failure the view stays null, so callers must check before use.
                ProcessException("得到表记录失败 ",e.Message);
            }
			return dv;
		}

        public bool  InsertRows(DataView dv)
        {
            int ii = 0;
            bool bl = false;
            try
            {
                // The column list is the overlap of the table's real columns and the view's
                // columns, in table order, so extra view columns are ignored and missing ones are
                // left to the table's defaults.
                DataView dvfiled =DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_emprecruit");
                ArrayList arylist = new ArrayList();
                for (int i = 0 ; i < dvfiled.Count ; i++)
                {
                    if (dv.Table.Columns[dvfiled[i]["ColumnName"].ToString()] != null)
                    {
                        arylist.Add(dvfiled[i]["ColumnName"].ToString());
                    }
                }
                // All rows are inserted inside one transaction, so a failing row rolls back the
                // rows inserted before it.
                DBAccessFactory.GetDBAccess().BeginTransaction();
                for (ii = 0 ; ii < dv.Count ; ii++)
                {
                    string strSql2 = "INSERT INTO t_customercolumn_emprecruit (";
                    for (int i = 0; i < arylist.Count ; i++)
                    {
                        if (i > 0)
                        {
                            strSql2 += ",";
                        }
                        strSql2 = strSql2 + QuoteName(arylist[i].ToString());

                    }
                    strSql2 += ") VALUES (";

                    // A row without an id aborts the whole batch; the message then reports ii, the
                    // zero-based position of that row in the view.
                    if (dv[ii]["customercolumn_emprecruitid"]==null || dv[ii]["customercolumn_emprecruitid"].ToString().Length==0)
                    {
                        throw new System.Exception("插入自定义属性时，培训编号不能为空！"); 
                    }
                    for (int i = 0; i < arylist.Count ; i++)
                    {
                        if (i > 0)
                        {
                            strSql2 += ",";
                        }
                        // Values are not trimmed before insert, but an all-whitespace value still
                        // becomes null.
                        if (dv[ii][arylist[i].ToString()].ToString().Trim().Length==0)
                        {
                            strSql2 += "null";
                        }
                        else
                        {
                            strSql2 = strSql2 + "'"  + StringConvert.ToSqlString(dv[ii][arylist[i].ToString()].ToString()) + "'";
                        }	
                    }
                    strSql2 += ")";	
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql2);
                }
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                bl=true;
            }
            catch(System.Exception e)
            {
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                bl = false;
                ProcessException("插入多行失败",e.Message +":第" + ii + "条记录");
            }
            return bl;
        }

        public bool UpdateRows(DataView dv)
        {
            int ii = 0;
            bool bl = false;
            try
            {
                // Runs before this method opens its own transaction, because FillCustomColumn goes
                // through InsertRows, which begins and ends a transaction of its own.
                FillCustomColumn();
                DataView dvfiled =DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_emprecruit");
                ArrayList arylist = new ArrayList();
                for (int i = 0 ; i < dvfiled.Count ; i++)
                {
                    if (dv.Table.Columns[dvfiled[i]["ColumnName"].ToString()] != null)
                    {
                        arylist.Add(dvfiled[i]["ColumnName"].ToString());
                    }
                }
                // Like InsertRows, all updates share one transaction and a failure on any row
                // rolls back every update made before it.
                DBAccessFactory.GetDBAccess().BeginTransaction();
                for (ii = 0 ; ii < dv.Count ; ii++)
                {
                    // Rows with a blank id are skipped silently rather than treated as an error.
                    if (dv[ii]["customercolumn_emprecruitid"].ToString().Trim().Length!=0)
                    {
                        string strSql2 = "UPDATE t_customercolumn_emprecruit SET ";
                        for (int i = 0; i < arylist.Count ; i++)
                        {
                            if (i > 0)
                            {
                                strSql2 += ",";
                            }
                            if (dv[ii][arylist[i].ToString()].ToString().Trim().Length==0)
                            {
                                strSql2 += QuoteName(arylist[i].ToString()) + "=null";
                            }
                            else
                            {
                                // Unlike InsertRows, non-empty values are trimmed before being
                                // written.
                                strSql2 = strSql2 + QuoteName(arylist[i].ToString())  + "='"  + StringConvert.ToSqlString(dv[ii][arylist[i].ToString()].ToString().Trim()) + "'";
                        
                            }	
                        }
                        strSql2 += " WHERE customercolumn_emprecruitid='" + StringConvert.ToSqlString(dv[ii]["customercolumn_emprecruitid"].ToString()) + "'";	
                        DBAccessFactory.GetDBAccess().ExecNonQuery(strSql2);
                    }
                }
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                bl=true;
            }
            catch(System.Exception e)
            {
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                bl = false;
                ProcessException("插入多行失败",e.Message +":第" + ii + "条记录");
            }
            return bl;
        }

        /// <summary>
        /// 更新视图后重新装载视图
        /// </summary>
        /// <returns></returns>
        public bool UpdateSalaryView()
        {
            try
            {
                // Unlike the other methods, this one fires the error event directly instead of
                // calling ProcessException; the effect is the same log entry.
                DBAccessFactory.GetDBAccess().ExecNonQuery("CALL sp_recompile('t_customercolumn_emprecruit')");
                return true;
            }
            catch(System.Exception e)
            {
                this.FireBusinessError(this,new BusinessErrorEventArgs(e.Message,"更新视图失败"));
                return false;
            }
        }
        public void FillCustomColumn()
        {
            DataView dv = null;
            try
            {
                // Selects each recruit id from t_emprecruit that has no row here, renaming the
                // column to this table's key so the view can be handed straight to InsertRows.
                string strSql = "SELECT recruitid as customercolumn_emprecruitid FROM t_emprecruit where recruitid not in(select customercolumn_emprecruitid from t_customercolumn_emprecruit)";
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_customercolumn_emprecruit");
                if (dv !=null && dv.Count>0)
                {
                    // Only the key column matches a table column, so each new row gets its id and
                    // nulls or table defaults for everything else.
                    this.InsertRows(dv);
                } 
            }
            catch(Exception){}
        }

        public bool RecalculateByCondition(string condition)//重新计算符合条件的记录
        {
            bool bl = false;
            try
            {
                DataView dv = this.GatTableStructure();
                for (int i = 0; i < dv.Count ; i++)
                {

                    // The stored defaultvalue is placed inside the SQL as an expression, not as a
                    // literal value, so it can be a constant or a subquery whose result is written
                    // into the column.
                    string strSql = dv[i]["defaultvalue"].ToString();

                    // Columns without an expression are left untouched.
                    if (strSql.Length>0)
                    {
                        strSql = "update t_customercolumn_emprecruit set " + QuoteName(dv[i]["dbcolumnname"].ToString()) + "=(" + strSql + ")";
                        // An empty or null condition has no WHERE clause, so every row in the
                        // table is recalculated.
                        if (condition !=null && condition.Length>0 )
                        {
                            strSql = strSql + " where " + condition;
                        }
                        DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    }
                }
                bl = true;
            }
            catch(System.Exception e)
            {
                // An error in one column's expression stops the loop, so columns after it are not
                // recalculated and the method returns false.
                ProcessException("重新计算失败 ",e.Message);
            }
            return bl;
        }

		#endregion
	}
}
