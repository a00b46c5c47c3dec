/*
 * Manages a table of per-training custom columns. It adds, renames, retypes and drops columns of
 * t_customercolumn_training through ALTER TABLE, and reads and writes its rows by building SQL
 * text run through DBAccessFactory's access object. Most methods catch failures and pass them to
 * ProcessException, which raises FireBusinessError. The constructor subscribes
 * OnFireBusinessError, so each error is logged and the method returns false instead of throwing.
 * Column definitions carry SQL expressions that RecalculateByCondition reapplies after UpdateValue
 * saves a row, and UpdateRows first calls FillCustomColumn so every training has a row.
 */
using System;
using System.Collections;
using System.Data;
using etier.db;
using etier.util;
using etier.business;
using etier.business.common;
using humanresource.business;
using humanresource.business.bi;
using static humanresource.business.ABusinessFactory;
namespace humanresource.business.bo
{
	public class TrainingCustomerColumnBO:CustomerColumnBI,BaseBI
	{
		/// <summary>
		/// Backing delegate for FireBusinessError; ProcessException invokes it directly, so it
		/// relies on the constructor's subscription keeping it non-null.
		/// </summary>
		private BusinessErrorEventHandler ds;
		public event BusinessErrorEventHandler FireBusinessError
		{
			// Synchronized accessors lock the instance so concurrent add and remove calls don't
			// lose a handler during Combine or Remove.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				ds = (BusinessErrorEventHandler) System.Delegate.Combine(ds, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				ds = (BusinessErrorEventHandler) System.Delegate.Remove(ds, value);
			}
		}
		/// <summary>
		/// Supplies the column definitions, with dbcolumnname and defaultvalue fields, read by
		/// GatTableStructure and RecalculateByCondition.
		/// </summary>
		private ColumnDefinitionBI _dbcolumnbi=BusinessFactory.CreateColumnDefinitionBI ();
		public TrainingCustomerColumnBO()
		{
			// Self-subscription makes every reported error reach Log.AddLog.
			this.FireBusinessError+=new BusinessErrorEventHandler (this.OnFireBusinessError);
		}
		public	void ProcessException (string strOperateInfo,string strErrMsg)
		{
			this.ds(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		public string TableName
		{
			get
			{
				return "t_customercolumn_training";
			}
		}
		//添加列
		public bool ADDColumn(string colnames,string defaultvalue)
		{
			// A null type falls through to the varchar(1000) default.
			return this.ADDColumn(colnames,null,defaultvalue);
		}
        public bool ADDColumn(string colnames, string etierdatatype, string defaultvalue)
		{
			bool bl=false;
			try
			{
                // Maps the numeric, integer and long-text labels to decimal(18,2), int and
                // varchar(5000); any other value, null included, stays varchar(1000).
                // ChangeColumnType repeats this mapping, so keep both in step.
                string strDBDatatype = "varchar(1000)";
                if (etierdatatype == "数字类型")
                {
                    strDBDatatype = "decimal(18,2)";
                }
                else if (etierdatatype == "整数类型")
                {
                    strDBDatatype = "int";
                }
                else if (etierdatatype == "长文本")
                {
                    strDBDatatype = "varchar(5000)";
                }
				string sql=string.Empty;
				// A non-empty default is written as a quoted string literal even for numeric
				// columns; a null or empty default omits the DEFAULT clause.
				if(defaultvalue!=null&&defaultvalue.Length>0)
				{
					sql=" alter table t_customercolumn_training add "+QuoteName(colnames)+" " + strDBDatatype + " null DEFAULT '"+StringConvert.ToSqlString(defaultvalue)+"'";
				}
				else
				{
					sql="  alter table t_customercolumn_training add "+QuoteName(colnames)+" "+ strDBDatatype + " null ";
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                bl = true;
			}
			catch(Exception e)
			{
				ProcessException("添加自定义属性失败", e.Message);
			}
			return bl;
		}

		/// <summary>
		/// Wraps a name in square brackets and doubles any closing bracket, so a]b becomes [a]]b];
		/// a null name throws, which callers catch and report.
		/// </summary>
		private static string QuoteName(string name)
		{
			return "[" + name.Replace("]", "]]") + "]";
		}

		public bool RenameColumn(string oldName,string	newName)
		{
			bool bl=false;
			try
			{
				// The access object is cast to SqlServerAccess; if it is another kind the cast
				// throws, and the failure is reported with a false result.
				bl=((SqlServerAccess)DBAccessFactory.GetDBAccess()).RenameColumn("t_customercolumn_training",oldName,newName);
			}
			catch(Exception e)
			{
				ProcessException("修改自定义属性名称",e.Message);
			}
			return bl;
		}
		public bool DeleteColumn(string colnames)
		{
			bool bl=false;
			try
			{
				string strSql =" alter table t_customercolumn_training drop column "+QuoteName(colnames);
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bl=true;
			}
			catch(Exception e)
			{
				ProcessException("删除自定义属性失败 ", e.Message);
			}
			return bl;
		}
		/// <summary>
		/// 修改字段类型
		/// </summary>
		/// <param name="columnname"></param>
		/// <param name="etierdatatype">
		/// 字段数据类型（文本类型，整数类型，数字类型） </param>
		/// <returns></returns>
		public bool ChangeColumnType(string columnname,string etierdatatype)
		{
			bool bl=false;
			try
			{
                string strDBDatatype = "varchar(1000)";
                if (etierdatatype == "数字类型")
                {
                    strDBDatatype = "decimal(18,2)";
                }
                else if (etierdatatype == "整数类型")
                {
                    strDBDatatype = "int";
                }
                else if (etierdatatype == "长文本")
                {
                    strDBDatatype = "varchar(5000)";
                }
				string sql=string.Empty;
				sql="  alter table t_customercolumn_training modify column "+QuoteName(columnname)+" "+ strDBDatatype;
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                bl = true;
			}
			catch(Exception	e)
			{
				ProcessException("修改字段类型失败 ", e.Message);
			}
			return bl;
		}
		public bool DeleteByIDs(string[] ids)
		{
			// Starts true so an empty array deletes nothing and succeeds; a failed batch makes it
			// false, but batches already run stay deleted.
			bool bl=true;
			try
			{
				// Batch count is the ceiling of Length/100, e.g. 250 ids give 2 full batches plus
				// 1 for the remainder, so 100, 100 and 50.
				int i=ids.Length/100;
				if(ids.Length%100!=0)
				{
					i++;
				}
				int k=0;
				for(int j=1;j<=i;j++)
				{
					string idlist="";
					for(int m=0;m<100;m++)
					{
						if(k<ids.Length)
						{
							// A null id is sent as an empty quoted value rather than throwing.
							idlist+="'"+StringConvert.ToSqlString(ids[k]??"")+"',";
							k++;
						}
					}
					// Drops the trailing comma; each batch holds at least one id, so the list is
					// never empty here.
					idlist=idlist.Remove(idlist.Length-1,1).ToString();
					string strSql="delete from t_customercolumn_training where customercolumn_trainingid in ("+idlist+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
			}
			catch(Exception e)
			{
				ProcessException("删除自定义属性失败",e.Message);
				bl=false;
			}
			return bl;
		}
		public	bool UpdateValue(DataView dv)
		{
			bool bl=false;
			try
			{
				if(dv==null||dv.Count==0)
				{
					ProcessException("更新值失败 ","更新的记录为空!");
					return false;
				}
				// Only the first row of the view is saved; its id is needed both for the WHERE
				// clause and for the recalculation below.
				if(dv[0]["customercolumn_trainingid"].ToString().Length==0)
				{
					ProcessException("更新值失败 ","培训编号不能为空!");
					return false;
				}
				
				// The row state picks the statement: Modified updates, Added (as with
				// GetTableValue's blank row) inserts, and any other state writes nothing but still
				// recalculates.
				if(dv.Table.Rows[0].RowState==DataRowState.Modified)
				{
					string	sql="";
					sql="update t_customercolumn_training set  ";
					for(int	i=0;i<dv.Table.Columns.Count;i++)
					{
						string sqlvalue="";
						// Blank or whitespace-only values are stored as SQL null; other values
						// keep their untrimmed text.
						if(dv[0][i].ToString().Trim().Length==0)
						{
							sqlvalue="null";
						}
						else
						{
							sqlvalue="'"+StringConvert.ToSqlString(dv[0][i].ToString())+"'";
						}
						sql=sql+QuoteName(dv.Table.Columns[i].ColumnName)+"="+sqlvalue+",";
					}
					sql=sql.Remove(sql.Length-1,1);
					sql=sql+	" where customercolumn_trainingid='"+StringConvert.ToSqlString(dv[0]["customercolumn_trainingid"].ToString())+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				//新增记录
				else if(dv.Table.Rows[0].RowState==DataRowState.Added)
				{
					string sql="insert into t_customercolumn_training (";
					for(int i=0;i<dv.Table.Columns.Count;i++)
					{
						if(i>0)
						{
							sql+=",";
						}
						sql=sql+QuoteName(dv.Table.Columns[i].ColumnName);
					}
					sql+=") VALUES (";
					for(int i=0;i<dv.Table.Columns.Count;i++)
					{
						if(i>0)
						{
							sql+=",";
						}
						if(dv[0][i].ToString().Trim().Length==0)
						{
							sql+="null";
						}
						else
						{
							sql=sql+"'"+StringConvert.ToSqlString(dv[0][i].ToString())+"'";
						}
					}
					sql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				// Resetting the row to Unchanged means a second call without edits won't repeat
				// the insert.
				dv.Table.AcceptChanges();
				// Reapplies the expression columns to this training's row only; a failure there is
				// reported on its own and doesn't change the true result.
				RecalculateByCondition("customercolumn_trainingid='"+StringConvert.ToSqlString(dv[0]["customercolumn_trainingid"].ToString())+"'");

				return true;
			}
			catch(Exception e)
			{
				ProcessException("更新值失败 ",e.Message);
			}
			return	bl;
		}
		public	DataView GatTableStructure()
		{
			 // No try block, so query failures propagate to the caller.
			 DataView	dv=_dbcolumnbi.QueryByDBObjectname ("t_customercolumn_training");
			return	dv;
		}
		public DataView GetTableValue(string idvalue)
		{
			DataView dv=null;
			try
			{
				string strSql="select * from t_customercolumn_training ";
				if(idvalue!=null&&idvalue.Length>0)
				{
					strSql=strSql+" where customercolumn_trainingid='"+StringConvert.ToSqlString(idvalue)+"'";
				}
				else
				{
					// With no id, the always-false filter returns only the table's schema.
					strSql+=" where 1=2";
				}
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_customercolumn_training");
				// An empty result gets one new row, in the Added state after EndEdit, so callers
				// always have a row to edit and UpdateValue will insert it; a null view is
				// returned as is.
				if(dv!=null&&dv.Count==0)
				{
					DataRowView drv=dv.AddNew();

					if(idvalue!=null&&idvalue.Length>0)
					{
						drv ["customercolumn_trainingid"]=idvalue;
					}
					drv.EndEdit();
				}

			}
			catch(Exception e)
			{
				ProcessException("得到表记录失败 ",e.Message);
			}
			return dv;
		}
		/// <summary>
		/// 插入多行
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public bool InsertRows(DataView dv)
		{
			int 	count=0;
			bool	bl=false;
			try
			{
				// Columns are the intersection of the table's real fields and the view's columns,
				// so extra view columns are ignored and absent ones get their database defaults.
				DataView	dbdv=DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_training");
				ArrayList	list=new ArrayList ();
				for(int i=0;i<dbdv.Count;i++)
				{
					if(dv.Table.Columns[dbdv[i]["ColumnName"].ToString()]!=null)
					{
						list.Add(dbdv[i]["ColumnName"].ToString());
					}
				}
				// All rows share one transaction; a row without an id throws, rolls back the rows
				// already inserted, and count gives its zero-based index in the message.
				DBAccessFactory.GetDBAccess().BeginTransaction(); 
				for(count=0;count<dv.Count;count++)
				{
					string sql="INSERT INTO t_customercolumn_training (";
					for(int k=0;k<list.Count;k++)
					{
						if(k>0)
						{
							sql+=",";
						}
						sql=sql+QuoteName(list[k].ToString());
					}
					sql+=") VALUES (";
					if(dv[count]["customercolumn_trainingid"]==null||dv[count]["customercolumn_trainingid"].ToString().Length==0)
					{
						throw new Exception("插入自定义属性时，培训编号不能为空！");
					}
					for(int k=0;k<list.Count;k++)
					{
						if(k>0)
						{
							sql+=",";
						}
						if(dv[count][list[k].ToString()].ToString().Trim().Length==0)
						{
							sql+="null";
						}
						else
						{
							sql=sql+"'"+StringConvert.ToSqlString(dv[count][list[k].ToString()].ToString())+"'";
						}
					}
					sql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bl=true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				bl=false;
				ProcessException("插入多行失败",ex.Message+":第"+count+"条记录");
			}
			return bl;
		}

		/// <summary>
		///编辑多行
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public bool UpdateRows(DataView dv)
		{
			int 	count=0;
			bool	bl=false;
			try
			{
                // Gives every training a row first; InsertRows runs and ends its own transaction
                // before this one begins.
                FillCustomColumn();
				DataView	dbdv=DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_training");
				ArrayList	list=new ArrayList ();
				for(int i=0;i<dbdv.Count;i++)
				{
					if(dv.Table.Columns[dbdv[i]["ColumnName"].ToString()]!=null)
					{
						list.Add(dbdv[i]["ColumnName"].ToString());
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction(); 
				for(count=0;count<dv.Count;count++)
				{
					// Rows with a blank id are skipped without error.
					if (dv[count]["customercolumn_trainingid"].ToString().Trim().Length != 0)
					{
						string sql = "UPDATE t_customercolumn_training SET ";
						for (int k = 0; k < list.Count; k++)
						{
							if (k > 0)
							{
								sql += ",";
							}
							// Unlike UpdateValue, values are trimmed before saving, and blank ones
							// become null.
							if (dv[count][list[k].ToString()].ToString().Trim().Length == 0)
							{
								sql = sql + QuoteName(list[k].ToString()) + "=null";
							}
						    else
							{
								sql = sql + QuoteName(list[k].ToString()) + "='" + StringConvert.ToSqlString(dv[count][list[k].ToString()].ToString().Trim()) + "'";
							}
						}
						sql = sql + " WHERE customercolumn_trainingid='" + StringConvert.ToSqlString(dv[count]["customercolumn_trainingid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bl=true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				bl=false;
				ProcessException("插入多行失败",ex.Message+":第"+count+"条记录");
			}
			return bl;
		}



		/// <summary>
		/// 更新视图,使修改过的字段表现为最新的顺序
		/// </summary>
		/// <returns></returns>
		public bool UpdateSalaryView()
		{
			try
			{
				// Runs sp_recompile on the table so objects that depend on it reflect the changed
				// columns.
				DBAccessFactory.GetDBAccess().ExecNonQuery("CALL sp_recompile('t_customercolumn_training')");
				return true;
			}
			catch(Exception ex)
			{
				// Raises the event directly, which has the same effect as ProcessException.
				ds(this,new BusinessErrorEventArgs(ex.Message,"更新视图失败"));
				return false;
			}
		}
        public void FillCustomColumn()
        {
            DataView dv = null;
            try
            {
                // Aliasing trainingid to customercolumn_trainingid makes InsertRows' column
                // intersection match only the id column, so each new row gets just its id.
                string strSql = "SELECT trainingid as customercolumn_trainingid FROM t_training where trainingid not in(select customercolumn_trainingid from t_customercolumn_training)";

                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_customercolumn_training");
                if (dv != null && dv.Count > 0)
                {
                    // InsertRows reports its own failures; any other error here is swallowed so
                    // UpdateRows still goes ahead.
                    this.InsertRows(dv);
                }

            }
            catch (Exception)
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
            bool bl=false;
            try
            {
                DataView dcdv=GatTableStructure();
                for(int i=0;i<dcdv.Count;i++)
                {
                    // The defaultvalue field holds a SQL expression; each non-empty one sets its
                    // column to the expression's result, e.g. an expression a+b gives the update
                    // set [col]=(a+b).
                    string sql=dcdv[i]["defaultvalue"].ToString();
                    if(sql.Length>0)
                    {
                        sql="update t_customercolumn_training set "+QuoteName(dcdv[i]["dbcolumnname"].ToString())+"=("+sql+")";
                        // A null or empty condition updates every row.
                        if(condition!=null&&condition.Length>0)
                        {
                            sql=sql+" where "+condition;
                        }
                        DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                    }
                }
                // True only when every expression ran; a failing one stops the loop and leaves
                // earlier columns already updated.
                bl=true; 
            }
            catch(Exception e)
            {
                ProcessException("重新计算失败 ", e.Message);
            }
            return bl;
        }

    }
}
