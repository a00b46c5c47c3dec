/*
 * Manages the custom-column table t_customercolumn_workexperience in two ways: it changes the
 * table's schema by adding, renaming, dropping and retyping columns, and it reads and writes the
 * table's rows, which are keyed by customercolumn_workexperienceid. Most operations catch their
 * own exceptions and pass them to ProcessException, which raises FireBusinessError; the handler
 * wired in the constructor logs the message, and the caller gets false or null back. SQL is built
 * as text, with QuoteName wrapping identifiers and EscapeSql or StringConvert.ToSqlString escaping
 * values. UpdateValue finishes by calling RecalculateByCondition, which reapplies the column
 * formulas read through _dbcolumnbi. UpdateRows first calls FillCustomColumn so that every
 * t_workexperience id has a row.
 */
using System;
using System.Data;
using System.Collections;
using etier.business;
using etier.business.bo;
using etier.business.bi;
using etier.business.common;
using etier.db;
using etier.util;
using humanresource.business.bi;
namespace humanresource.business.bo
{
	/// <summary>
	///WorkexperienceCustomerColumnBO 的摘要说明。
	/// </summary>
    public class WorkexperienceCustomerColumnBO : CustomerColumnBI, BaseBI
	{
		/// <summary>
		/// Raised by ProcessException and UpdateSalaryView; the constructor subscribes
		/// OnFireBusinessError, so as built the event has a handler whenever it is raised.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
        /// <summary>
        /// Column-definition object created per instance; GatTableStructure reads the table's
        /// column metadata through it, including the defaultvalue and dbcolumnname fields used by
        /// RecalculateByCondition.
        /// </summary>
        ColumnDefinitionBI _dbcolumnbi = ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();

        public WorkexperienceCustomerColumnBO()
		{
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		public void ProcessException(string strOperateInfo, string strErrMsg) 
		{
			// BusinessErrorEventArgs receives the message first and the operation text second, the
			// reverse of this method's parameter order.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}
		protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e) 
		{
			// Only ErrMsg is written to the log; the operation description carried in the event
			// args is not.
			Log.AddLog(e.ErrMsg);
		}
		#region 构造函数

        /// <summary>
        /// The methods below use the table name literal directly rather than this property, so
        /// changing it here alone does not retarget them.
        /// </summary>
        public string TableName
        {
            get
            {
                return "t_customercolumn_workexperience";
            }
        }

		#endregion

		#region  方法

		#region  表结构操作，包括添加自定义属性，重命名，删除属性等等

		/// <summary>
		/// 增加自定义属性
		/// </summary>
		/// <param name="colnames">列名</param>
		/// <returns>成功true 失败false</returns>
		public bool ADDColumn(string colnames,string defaultvalue)
		{
            // A null type matches none of the labels in the other overload, so the column is
            // created as varchar(1000).
            return ADDColumn(colnames, null, defaultvalue);
		}
        
        /// <summary>
        /// 增加自定义属性
        /// </summary>
        /// <param name="colnames">列名</param>
        /// <param name="defaultvalue">默认值</param>
        /// <param name="etierdatatype">数据类型</param>
        /// <returns>成功true 失败false</returns>
        public bool ADDColumn(string colnames,string etierdatatype, string defaultvalue)
        {
            bool success = false;
            try
            {
                // Maps the type label to a SQL type; any other label, null included, keeps
                // varchar(1000).
                string dataType = "varchar(1000)";
                if (etierdatatype == "数字类型")
                {
                    dataType = "decimal(18,2)";
                }
                else if (etierdatatype == "整数类型")
                {
                    dataType = "int";
                }
                else if(etierdatatype=="长文本")
                {
                    dataType = "varchar(5000)";
                }
                string addcolumnsql = string.Empty;
                // A DEFAULT clause is added only for a non-empty default, e.g. "abc" gives "...
                // varchar(1000) null DEFAULT 'abc'"; the column is nullable in both cases.
                if (defaultvalue != null && defaultvalue.Length > 0)
                {
                    addcolumnsql = " alter table t_customercolumn_workexperience add " + QuoteName(colnames) + " " + dataType +
                              " null DEFAULT '" + StringConvert.ToSqlString(defaultvalue) + "'";
                }
                else
                {
                    addcolumnsql = "  alter table t_customercolumn_workexperience add " + QuoteName(colnames) + " " + dataType + " null ";
                }
                DBAccessFactory.GetDBAccess().ExecNonQuery(addcolumnsql);
                success = true;
            }
            catch(Exception ex)
            {
                // On any failure the method returns false and the message is logged through the
                // event.
                ProcessException("添加自定义属性失败", ex.Message);
            }
            return success;
        }
        /// <summary>
		/// 重命名自定义列
		/// </summary>
		/// <param name="oldName">原列名</param>
		/// <param name="newName">新列名</param>
		/// <returns>成功true 失败false</returns>
		public bool RenameColumn(string oldName, string newName)
		{
            bool success = false; 
		    try
		    {
                // If the factory's access object is not a SqlServerAccess the cast throws, which
                // is caught here and yields false; otherwise its result is passed through.
                success = ((SqlServerAccess)DBAccessFactory.GetDBAccess()).RenameColumn("t_customercolumn_workexperience", oldName, newName);
		    }
            catch (Exception ex)
            {
                ProcessException("修改自定义属性名称", ex.Message);
		    }
            return success;
		}

		/// <summary>
		/// 删除自定义列
		/// </summary>
		/// <param name="colnames">要删除的列名</param>
		/// <returns>成功true 失败false</returns>
		public bool DeleteColumn(string colnames)
		{
			//删除列
            bool success = false;
			try
			{
                // Dropping the column also discards all values stored in it.
                string deletecolumnsql = " alter table t_customercolumn_workexperience drop column " + QuoteName(colnames);
				DBAccessFactory.GetDBAccess().ExecNonQuery(deletecolumnsql);
                success = true;
			}
            catch (Exception ex)
			{
                ProcessException("删除自定义属性失败 ", ex.Message);
			}
            return success;
		}
        
        /// <summary>
        /// 修改自定义列的数据类型
        /// </summary>
        /// <param name="columnname">列名</param>
        /// <param name="etierdatatype">数据库类型</param>
        /// <returns>成功true 失败false</returns>
        public bool ChangeColumnType(string columnname, string etierdatatype)
        {
            bool success = false;
            try
            {
                // Same label-to-type mapping as ADDColumn.
                string dataType = "varchar(1000)";
                if (etierdatatype == "数字类型")
                {
                    dataType = "decimal(18,2)";
                }
                else if (etierdatatype == "整数类型")
                {
                    dataType = "int";
                }
                else if (etierdatatype == "长文本")
                {
                    dataType = "varchar(5000)";
                }
                string changecolumnsql = string.Empty;
                // Only the new type is given; the statement restates neither a default nor
                // nullability.
                changecolumnsql = "  alter table t_customercolumn_workexperience modify column " + QuoteName(columnname) + " " + dataType;
                DBAccessFactory.GetDBAccess().ExecNonQuery(changecolumnsql);
                success = true;
            }
            catch (Exception ex)
            {
                ProcessException("修改字段类型失败 ", ex.Message);
            }
            return success;
        }

		#endregion  表结构添加自定义属性，重命名，删除属性等等
			
		#region 表记录操作，包括添加字表新纪录，删除首表主键对应的子表记录，得到并修改字表记录

		/// <summary>
		/// 删除，删除成功true 否则false
		/// </summary>
		/// <param name="ids">要删除的表的主键</param>
		/// <returns>删除成功true 否则false</returns>
		public bool DeleteByIDs(string[] ids)
		{
			// Starts true and is cleared only in the catch. An empty array gives zero groups, so
			// nothing runs and true is returned.
			bool isdeleted=true;
			try
			{
				//分成每100条数据一个组，进行分组查询。
				int groups = ids.Length / 100;
				// Rounds up: 250 ids give 2 full groups plus 1, so the batches hold 100, 100 and
				// 50 ids.
				if (ids.Length % 100 != 0)
				{
					groups++;
				}
				// The index is shared across groups, so each id lands in exactly one batch.
				int i = 0; //当前id下标
				for (int iGroupIndex=1 ; iGroupIndex<=groups ; iGroupIndex++)
				{
					string strids="";
					for(int iIdIndex=0 ; iIdIndex < 100 ; iIdIndex++)
					{
						// Guards the last, partial batch once all ids are used.
						if(i<ids.Length)
						{
							// Each id is quoted and escaped, followed by a comma that is trimmed
							// after the loop.
							strids=strids+"'"+EscapeSql(ids[i])+"',";
							i = i + 1;
						}
					}
					//去掉最后一个多余的逗号。
					strids = strids.Remove(strids.Length-1, 1).ToString();
					
					// Each batch runs as a separate statement; an exception stops the remaining
					// batches and sets the result to false.
					string strsql="delete from t_customercolumn_workexperience where customercolumn_workexperienceid in ("+strids+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
				}
			}
			catch(Exception ex)
			{
                ProcessException("删除自定义属性失败", ex.Message);
				isdeleted=false;
			}
			
			return isdeleted;
		}

		/// <summary>
		/// 更新字表信息，根据表的行的状态，增加，插入
		/// <param name="dv">包含要更改数据的行</param>
		/// </summary>
		/// <returns>true成功，否则false</returns>
		public bool UpdateValue(DataView dv)
		{
			// Stays false; the success path returns true directly.
			bool t=false;
			try
			{
				// A null or empty view is reported as an error, and nothing is written.
				if(dv==null||dv.Count==0)
				{
					this.ProcessException("更新值失败 ","更新的记录为空!");
					return false;
				}
				// Only the first row of the view is handled, and its id must be non-empty.
				if(dv[0]["customercolumn_workexperienceid"].ToString().Length==0)
				{
					this.ProcessException("更新值失败 ","培训编号不能为空!");
					return false;
				}
				//更改记录，表行状态是update
				if(dv.Table.Rows[0].RowState==System.Data.DataRowState.Modified)
				{
					string updatestr="update t_customercolumn_workexperience set  ";
					// Every column is written, the id included; blank or whitespace values become
					// null. For example id "7" and an empty note give [id]='7',[note]=null.
					for(int i=0;i<dv.Table.Columns.Count;i++)
					{
						string temp="";
						if(dv[0][i].ToString().Trim().Length==0)
						{
							temp="null";
						}
						else
						{
							temp="'"+StringConvert.ToSqlString(dv[0][i].ToString())+"'";
						}
						updatestr=updatestr+QuoteName(dv.Table.Columns[i].ColumnName)+"="+temp+",";
					}
					// Drops the trailing comma left by the loop.
					updatestr=updatestr.Remove(updatestr.Length-1,1);
					updatestr=updatestr+" where customercolumn_workexperienceid='"+EscapeSql(dv[0]["customercolumn_workexperienceid"].ToString())+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(updatestr);
				}
			   //增加记录，表行状态是add
				else if(dv.Table.Rows[0].RowState==System.Data.DataRowState.Added)
				{
					// Column names and values are emitted in the same column order, so position i
					// in both lists refers to the same column.
					string insertstr="insert into t_customercolumn_workexperience (";
					for(int i=0;i<dv.Table.Columns.Count;i++)
					{
						if(i>0)
						{
							insertstr=insertstr+",";
						}
						insertstr=insertstr+QuoteName(dv.Table.Columns[i].ColumnName);
					}
					insertstr=insertstr+") VALUES (";
					for(int i=0;i<dv.Table.Columns.Count;i++)
					{
						if(i>0)
						{
							insertstr=insertstr+",";
						}
						if(dv[0][i].ToString().Trim().Length==0)
						{
							insertstr=insertstr+"null";
						}
						else
						{
							insertstr=insertstr+"'"+StringConvert.ToSqlString(dv[0][i].ToString())+"'";
						}
					}
					insertstr=insertstr+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(insertstr);
				} 
				// Resets the row states to Unchanged so that calling again with the same view does
				// not repeat the write.
				dv.Table.AcceptChanges();
//重新计算记录
				RecalculateByCondition("customercolumn_workexperienceid='"+EscapeSql(dv[0]["customercolumn_workexperienceid"].ToString())+"'"); 
				return true;
			}
			catch(Exception ex)
			{
				ProcessException("更新值失败 ",ex.Message);
			}
			return t;
		}
		        
        /// <summary>
        /// 得到表的结构
        /// </summary>
        /// <returns></returns>
        public DataView GatTableStructure()
        {
            // Not wrapped in try, so exceptions reach the caller; RecalculateByCondition catches
            // them.
            DataView dv = _dbcolumnbi.QueryByDBObjectname("t_customercolumn_workexperience");
            return dv;
        }
        /// <summary>
        /// 根据主表（预注册）主键值得到记录的表结构，如果主键值为空，则返回一条空记录
        /// </summary>
        /// <param name="idvalue">主键</param>
        /// <returns></returns>
        public DataView GetTableValue(string idvalue)
        {
            DataView dv = null;
            try
            {
                string selectsql="select * from t_customercolumn_workexperience ";
                // Without an id, "where 1=2" matches no rows but still returns the table's
                // columns.
                if (idvalue != null && idvalue.Length > 0)
                {
                    selectsql = selectsql + " where customercolumn_workexperienceid='" + EscapeSql(idvalue) + "'";
                }
                else
                {
                    selectsql = selectsql + " where 1=2";
                }

                dv = DBAccessFactory.GetDBAccess().QueryDataView(selectsql, "t_customercolumn_workexperience");
                // With no rows, one blank row is added (its id set when given), so on success the
                // caller always gets one row in Added state, which UpdateValue will insert. If the
                // query fails, null is returned.
                if (dv != null && dv.Count == 0)
                {
                    System.Data.DataRowView dvrow = dv.AddNew();
                    if (idvalue != null && idvalue.Length > 0)
                    {
                        dvrow["customercolumn_workexperienceid"] = idvalue;
                    }
                    dvrow.EndEdit();
                }
            }
            catch (Exception ex)
            {
                this.ProcessException("得到表记录失败 ", ex.Message);
            }
            return dv;
        }

        /// <summary>
        /// 插入数据库表的多行数据
        /// </summary>
        /// <param name="dv">要插入dataview，里面的行的RowState要是Added</param>
        /// <returns>true 成功 false 失败</returns>
        public bool InsertRows(DataView dv)
        {
            int i = 0;
            bool t = false;
            try
            {
                // Only table columns that also exist in dv are written; extra columns in dv are
                // ignored.
                DataView fieldstable = DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_workexperience");
                ArrayList arrytemp = new ArrayList();
                for (int j = 0; j < fieldstable.Count; j++)
                {
                    if (dv.Table.Columns[fieldstable[j]["ColumnName"].ToString()] != null)
                    {
                        arrytemp.Add(fieldstable[j]["ColumnName"].ToString());
                    }
                }
                // The transaction starts after the column lookup, and all rows are committed or
                // rolled back together.
                DBAccessFactory.GetDBAccess().BeginTransaction();
                for (i = 0; i < dv.Count; i++)
                {
                    string sqlstr = "INSERT INTO t_customercolumn_workexperience (";
                    for (int j = 0; j < arrytemp.Count; j++)
                    {
                        if (j > 0)
                        {
                            sqlstr = sqlstr + ",";
                        }
                       
                            sqlstr = sqlstr + QuoteName(arrytemp[j].ToString());
                    }
                    sqlstr = sqlstr + ") VALUES (";
                    // A row without an id throws, which rolls back every row already inserted in
                    // this call.
                    if (dv[i]["customercolumn_workexperienceid"] == null || dv[i]["customercolumn_workexperienceid"].ToString().Length==0)
                    {
                        throw new Exception("插入自定义属性时，培训编号不能为空！");
                    }
                    for (int j = 0; j < arrytemp.Count; j++)
                    {
                        if (j > 0)
                        {
                            sqlstr = sqlstr + ",";
                        }
                        // Blank or whitespace values are inserted as null; other values are
                        // inserted untrimmed.
                        if (dv[i][arrytemp[j].ToString()].ToString().Trim().Length == 0)
                        {
                            sqlstr = sqlstr + "null";
                        }
                        else
                        {
                            sqlstr = sqlstr + "'" + StringConvert.ToSqlString(dv[i][arrytemp[j].ToString()].ToString()) + "'";
                        }
                    }
                    sqlstr = sqlstr + ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sqlstr);
                }
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                t = true;
            }
            catch (Exception ex)
            {
                // Rolls back and reports the zero-based loop index i of the row being handled when
                // the error occurred.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                t = false;
                ProcessException("插入多行失败", ex.Message + ":第" + i + "条记录");
            }
            return t;
        }

        /// <summary>
        /// 更新数据库表的多行数据
        /// </summary>
        /// <param name="dv">要更新的DataView，里面的行的RowState是Modified</param>
        /// <returns>true 成功 false 失败</returns>
        public bool UpdateRows(DataView dv)
        {
            int i = 0;
            bool t = false;
            try
            {
                // Runs its own InsertRows transaction first, so that rows exist for every
                // t_workexperience id before the updates begin.
                FillCustomColumn();
                DataView fieldstable = DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_workexperience");
                ArrayList arrytemp = new ArrayList();
                for (int j = 0; j < fieldstable.Count; j++)
                {
                    if (dv.Table.Columns[fieldstable[j]["ColumnName"].ToString()] != null)
                    {
                        arrytemp.Add(fieldstable[j]["ColumnName"].ToString());
                    }
                }
                DBAccessFactory.GetDBAccess().BeginTransaction();
                for (i = 0; i < dv.Count; i++)
                {
                    // Rows with a blank id are skipped without error.
                    if (dv[i]["customercolumn_workexperienceid"].ToString().Trim().Length != 0)
                    {
                        string sqlstr = "UPDATE t_customercolumn_workexperience SET ";
                        for (int j = 0; j < arrytemp.Count; j++)
                        {
                            if (j > 0)
                            {
                                sqlstr = sqlstr + ",";
                            }
                            if (dv[i][arrytemp[j].ToString()].ToString().Trim().Length == 0)
                            {
                                sqlstr = sqlstr + QuoteName(arrytemp[j].ToString()) + "=null";
                            }
                            else
                            {
                                // Values are trimmed here, unlike in InsertRows and UpdateValue.
                                sqlstr = sqlstr + QuoteName(arrytemp[j].ToString()) + "='" + StringConvert.ToSqlString(dv[i][arrytemp[j].ToString()].ToString().Trim()) + "'";
                            }
                        }
                        sqlstr = sqlstr + " WHERE customercolumn_workexperienceid='" + EscapeSql(dv[i]["customercolumn_workexperienceid"].ToString()) + "'";
                        DBAccessFactory.GetDBAccess().ExecNonQuery(sqlstr);
                    }
                }
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                t = true;
            }
            catch (Exception ex)
            {
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                t = false;
                // Uses the same operation text as InsertRows.
                ProcessException("插入多行失败", ex.Message + ":第" + i + "条记录");
            }
            return t;
        }

        /// <summary>
        /// 更新视图
        /// </summary>
        /// <returns>true 成功 false 失败</returns>
        public bool UpdateSalaryView()
        {
            try
            {
                // Calls the stored procedure with the table name; true means only that no
                // exception was thrown.
                DBAccessFactory.GetDBAccess().ExecNonQuery("CALL sp_recompile('t_customercolumn_workexperience')");
                return true;
            }
            catch (Exception e)
            {
                // Raises the event directly instead of going through ProcessException, with the
                // same argument order.
                FireBusinessError(this, new BusinessErrorEventArgs(e.Message, "更新视图失败"));
                return false;
            }
        }
      
        /// <summary>
        /// 主表插入记录
        /// </summary>
        /// <returns></returns>
        public void FillCustomColumn()
        {
            DataView dv = null;
            try
            {
                // The alias makes the view carry exactly the id column that InsertRows requires;
                // the inserts list only that column, so the other columns take their database
                // defaults.
                string strSql = "SELECT workexperienceid as customercolumn_workexperienceid FROM t_workexperience where workexperienceid not in(select customercolumn_workexperienceid from t_customercolumn_workexperience)";
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_customercolumn_workexperience");
                if (dv != null && dv.Count > 0)
                {
                    // InsertRows reports its own failures; its return value is not checked, and
                    // exceptions here are not reported.
                    InsertRows(dv);
                }
            }
            catch (Exception ex)
            {
            }
        }
      
        /// <summary>
        /// 根据条件重新计算记录
        /// </summary>
        /// <returns>成功true</returns>
        public bool RecalculateByCondition(string condition)
        {
            bool succsess = false;
            try
            {
                // Each column definition with a non-empty defaultvalue is treated as an SQL
                // expression and assigned to its column. For example "select 1" becomes "update
                // ... set [col]=(select 1) where condition".
                DataView dv = GatTableStructure();
                for (int i = 0; i < dv.Count; i++)
                {
                    string strsql = dv[i]["defaultvalue"].ToString();
                    if (strsql.Length > 0)
                    {
                        strsql = "update t_customercolumn_workexperience set " + QuoteName(dv[i]["dbcolumnname"].ToString()) + "=(" + strsql + ")";
                        // A null or empty condition updates every row in the table.
                        if (condition != null && condition.Length > 0)
                        {
                            strsql = strsql + " where " + condition;
                        }
                        DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
                    }
                }
                // Reached only if every statement succeeds; a failure stops at that column, and
                // updates already made stay in place.
                succsess = true;
            }
            catch (Exception ex)
            {
                ProcessException("重新计算失败 ", ex.Message);
            }
            return succsess;
        }


		#endregion
		#endregion

        private static string EscapeSql(string value)
        {
            // Doubles single quotes, so O'Neil becomes O''Neil; null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        private static string QuoteName(string name)
        {
            // Brackets the name and doubles any ], so a]b becomes [a]]b]; a null name throws.
            return "[" + name.Replace("]", "]]") + "]";
        }
	}
}
