/*
 * Manages a contract-level custom-field table: it adds, renames, retypes and drops the table's
 * columns with ALTER TABLE, and reads, inserts, updates and deletes its rows with SQL built by
 * string concatenation. Identifiers are quoted with QuoteName and values with
 * StringConvert.ToSqlString. Most operations catch exceptions and pass them to ProcessException,
 * which raises FireBusinessError; the handler attached in the constructor writes the message to
 * Log, and the method then returns false or null instead of throwing. GetTableValue yields a
 * one-row view whose Added or Modified state UpdateValue turns into an INSERT or UPDATE, after
 * which RecalculateByCondition reapplies the stored formula expressions. UpdateRows first calls
 * FillCustomColumn to insert rows for contracts that lack one.
 */
using System;
using System.Data;
using etier.db;
using etier.util;
using etier.business;
using etier.business.common;
using humanresource.business.bi;

namespace humanresource.business.bo
{
    /// <summary>
    /// 数据库操作类。
    /// </summary>
    public class ContractCustomerColumnBO :CustomerColumnBI,BaseBI
    {
        /// <summary>
        /// Raised by ProcessException and by UpdateSalaryView; the constructor attaches
        /// OnFireBusinessError, so raising it logs the message.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError;
        /// <summary>
        /// Column-definition business object used by GatTableStructure to read this table's column
        /// metadata, including the formula text that RecalculateByCondition applies.
        /// </summary>
        private ColumnDefinitionBI _dbcolumnbi=ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();
        public ContractCustomerColumnBO()
        {
            FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
        }
        /// <summary>
        /// The arguments are swapped into BusinessErrorEventArgs order: the error message first,
        /// then the operation description.
        /// </summary>
        public void  ProcessException(string strOperateInfo, string strErrMsg)
        {
             this.FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }

        protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
        {
            Log.AddLog(e.ErrMsg);
        }
        
		public string TableName
		{
			get{ return "t_customercolumn_contract";}
		}

		/// <summary>
		/// Wraps an identifier in square brackets and doubles any closing bracket, e.g. a]b becomes
		/// [a]]b], so the name stays one identifier.
		/// </summary>
		private static string QuoteName(string name)
		{
			return "[" + name.Replace("]", "]]") + "]";
		}
		/// <summary>
		/// 增加自定义属性
		/// </summary>
		/// <param name="colnames">属性名称</param>
		/// <param name="defaultvalue">默认值</param>
		/// <returns></returns>
		public bool ADDColumn(string colnames,string defaultvalue)
		{
			return ADDColumn(colnames,null,defaultvalue);
		}
		/// <summary>
		/// 增加自定义属性
		/// </summary>
		/// <param name="colnames">属性名称</param>
		/// <param name="defaultvalue">默认值</param>
		/// <returns></returns>
		public bool ADDColumn(string colnames,string etierdatatype,string defaultvalue)
		{
			bool bl=false;

			try
			{
				// Maps the type label to a SQL type; null (passed by the two-argument overload) or
				// any unrecognised label falls back to varchar(1000).
				string typestr="varchar(1000)";
				if(etierdatatype=="数字类型")
				{
					typestr="decimal(18,2)";
				}
				else if(etierdatatype=="整数类型")
				{
					typestr="int";
				}
				else if(etierdatatype=="长文本")
				{
					typestr="varchar(5000)";
				}

				string sql=string.Empty;
				// A DEFAULT clause is added only for a non-empty value, and it is always emitted
				// as a quoted string literal, even for the numeric types.
				if(defaultvalue!=null && defaultvalue.Length>0)
				{
					sql=" alter table t_customercolumn_contract add "+QuoteName(colnames)+" "+typestr+" null DEFAULT '" + StringConvert.ToSqlString(defaultvalue) + "'";
				}
				else
				{
					sql="  alter table t_customercolumn_contract add "+QuoteName(colnames)+" "+typestr+" null ";
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				bl=true;
			}
			catch(Exception ex) 
			{
				this.ProcessException("添加自定义属性失败",ex.Message);
			}
			return bl;
		}
		/// <summary>
		/// 修改自定义属性名称
		/// </summary>
		/// <param name="oldName"></param>
		/// <param name="newName"></param>
		/// <returns></returns>
		public bool RenameColumn(string oldName,string newName)
		{
			bool bl=false;

			try
			{
                // The cast requires the factory's access object to be SqlServerAccess; otherwise
                // the InvalidCastException is reported below and false is returned.
                bl=((SqlServerAccess)DBAccessFactory.GetDBAccess()).RenameColumn("t_customercolumn_contract",oldName,newName);				
			}
			catch(Exception ex) 
			{
				this.ProcessException("修改自定义属性名称",ex.Message);
			}
			return bl;
		}

		/// <summary>
		/// 删除自定义属性
		/// </summary>
		/// <param name="colnames">属性名称</param>
		public bool DeleteColumn(string colnames)
		{
			bool bl=false;

			try
			{
				string sqlstr=" alter table t_customercolumn_contract drop column "+QuoteName(colnames);
				DBAccessFactory.GetDBAccess().ExecNonQuery(sqlstr);
				bl=true;
			}
			catch(Exception ex) 
			{
				this.ProcessException("删除自定义属性失败 ",ex.Message);
			}
			return bl;
		}
		
		/// <summary>
		/// 修改自定义属性类型
		/// </summary>
		/// <param name="columnname">字段名</param>
		/// <param name="etierdatatype">数据类型</param>
		/// <returns></returns>
		public bool ChangeColumnType(string columnname,string etierdatatype)
		{
			bool bl=false;

			try
			{
				// Uses the same label-to-type mapping as ADDColumn, so the two mappings must be
				// changed together.
				string typestr="varchar(1000)";
				if(etierdatatype=="数字类型")
				{
					typestr="decimal(18,2)";
				}
				else if(etierdatatype=="整数类型")
				{
					typestr="int";
				}
				else if(etierdatatype=="长文本")
				{
					typestr="varchar(5000)";
				}

				string sql=string.Empty;
				sql="  alter table t_customercolumn_contract modify column "+QuoteName(columnname)+" "+typestr;
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				bl=true;
			}
			catch(Exception ex) 
			{
				this.ProcessException("修改字段类型失败 ",ex.Message);
			}
			return bl;
		}
		
        public bool DeleteByIDs(string[] ids)
		{
			// Starts as true, so an empty array deletes nothing and still reports success; only an
			// exception clears it.
			bool bl=true;
			try
			{
				//一次删除100条记录;
				int PageCount= ids.Length / 100;
				if( ids.Length % 100  != 0) 
				{
					PageCount++ ;
				}
				int RecordCount=0;
				for (int i=1;i<=PageCount;i++)
				{
					string sids="";
					// Once RecordCount reaches the end the inner loop just idles, so the last
					// batch holds only the leftover ids.
					for (int j=0; j< 100; j++ )
					{
						if( RecordCount < ids.Length ) 
						{ 							
							sids=sids+"'"+StringConvert.ToSqlString(ids[RecordCount]) +"',";
							RecordCount++;
						}
					}
					// Drops the trailing comma left by the loop.
					sids=sids.Remove(sids.Length-1,1).ToString();
 
					string sql="delete from t_customercolumn_contract where customercolumn_contractid in ("+sids+")";
					// Each batch runs as its own statement with no surrounding transaction, so
					// batches already executed stay deleted if a later one fails.
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				
			}
			catch(Exception ex) 
			{
				this.ProcessException("删除自定义属性失败",ex.Message);
				bl=false;
			}
			return bl;
		}
		/// <summary>
		/// 修改表数据
		/// </summary>
		/// <param name="dv">数据</param>
		/// <returns></returns>
		public bool UpdateValue(DataView dv)
		{
			bool bl=false;
			
			try
			{	
				// Only the first row of the view is written; empty input or a blank id is reported
				// and returns false without touching the database.
				if((dv==null) || (dv.Count == 0))
				{
					this.ProcessException("更新值失败 ","更新的记录为空!");
					return false;
				}
				if(dv[0]["customercolumn_contractid"].ToString().Length==0)
				{
					this.ProcessException("更新值失败 ","合同编号不能为空!");
					return false;
				}
				// The row state decides the statement: a Modified row becomes an UPDATE of every
				// column, and an Added row (such as the blank row GetTableValue creates) becomes
				// an INSERT. Any other state writes nothing but still runs the steps below.
				if(dv.Table.Rows[0].RowState==System.Data.DataRowState.Modified)
				{
					string sql="update t_customercolumn_contract set  ";
					for(int i=0;i< dv.Table.Columns.Count;i++) 
					{
						string svalue="";
						// Blank or whitespace-only values are stored as NULL; all other values go
						// in as quoted strings for the database to convert.
						if(dv[0][i].ToString().Trim().Length==0)
						{
							
							svalue="null";
						}
						else
						{
							svalue="'"+ StringConvert.ToSqlString( dv[0][i].ToString())+"'";
						}
						sql=sql+QuoteName(dv.Table.Columns[i].ColumnName)+"="+svalue+",";
					}
					 
					sql=sql.Remove(sql.Length-1,1);
					sql=sql+" where customercolumn_contractid='"+StringConvert.ToSqlString(dv[0]["customercolumn_contractid"].ToString())+"'";

					DBAccessFactory.GetDBAccess().ExecNonQuery( sql );
				}
				else if(dv.Table.Rows[0].RowState==System.Data.DataRowState.Added)
				{
					string sql="insert into t_customercolumn_contract (";
					for(int i=0;i< dv.Table.Columns.Count;i++) 
					{
						if(i>0)
						{
							sql=sql+",";
						}
						sql=sql+QuoteName(dv.Table.Columns[i].ColumnName);
					}
					sql=sql+") VALUES (";
					for(int i=0;i< dv.Table.Columns.Count;i++) 
					{
						if(i>0)
						{
							sql=sql+",";
						}
						if(dv[0][i].ToString().Trim().Length==0)
						{
							sql=sql+"null";
						}
						else
						{
							sql=sql+"'"+ StringConvert.ToSqlString( dv[0][i].ToString())+"'";
						}
					}
					sql=sql+")";
					
					DBAccessFactory.GetDBAccess().ExecNonQuery( sql );
				}
				// Marks the row Unchanged so that a repeated call does not issue the same INSERT
				// again; formula columns are then recomputed for this id only.
				dv.Table.AcceptChanges();
				//计算自动生成的字段
				this.RecalculateByCondition("customercolumn_contractid='"+StringConvert.ToSqlString(dv[0]["customercolumn_contractid"].ToString())+"'");


				// Success does not depend on RecalculateByCondition, whose failure is only
				// reported through the event.
				bl=true;
			}
			catch(Exception ex) 
			{
				this.ProcessException("更新值失败 ",ex.Message);
			}
			return bl;
		}
	    /// <summary>
	    /// Returns this table's column metadata from the column-definition object; there is no try
	    /// block here, so errors reach the caller.
	    /// </summary>
	    public DataView GatTableStructure()
        {
            DataView dv=this._dbcolumnbi.QueryByDBObjectname("t_customercolumn_contract");
            return dv;
        }
		/// <summary>
		/// 得到表记录
		/// </summary>
		/// <param name="idvalue"></param>
		/// <returns></returns>
		public DataView GetTableValue(string idvalue)
		{
			DataView dv=null;

			try
			{
				string sql="select * from t_customercolumn_contract ";
				// With no id, the WHERE 1=2 clause returns no rows but still yields the column
				// schema.
				if(idvalue!=null && idvalue.Length>0)
				{
					sql=sql+" where customercolumn_contractid='"+StringConvert.ToSqlString(idvalue)+"'";
				}
				else
				{
					sql=sql+" where 1=2";
				}

                dv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "t_customercolumn_contract");
				//增加表的表头
				if(dv!=null && dv.Count==0)
				{
					// An empty result gets one new row, tagged with the requested id when one is
					// given, so callers have a row to edit; UpdateValue later inserts it because
					// its state is Added.
					DataRowView dr= dv.AddNew();
					if( idvalue!=null && idvalue.Length>0) 
					{
						dr["customercolumn_contractid"]=idvalue;
					}
					dr.EndEdit();
				}
			}
			catch(Exception ex) 
			{
				this.ProcessException("得到表记录失败 ",ex.Message);
			}
			return dv;
		}
		/// <summary>
		/// 表的插入
		/// </summary>
		/// <param name="dv">插入表的记录</param>
		/// <returns></returns>
		public bool InsertRows(DataView dv)
		{
            int i = 0;
			bool bl=false;//--返回值

			try
			{
				//列表的列头
				DataView dvsch=DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_contract");
				// The columns written are those in the database table's field list that also exist
				// in the incoming view, in the database's order; other view columns are ignored.
				System.Collections.ArrayList arrColumn=new System.Collections.ArrayList();  					
				for(int k=0;k<dvsch.Count;k++)
				{
					if(dv.Table.Columns[dvsch[k]["ColumnName"].ToString()]!=null)
					{
						arrColumn.Add(dvsch[k]["ColumnName"].ToString());
					}
				}
				// All rows are inserted inside one transaction, which is committed only after
				// every row succeeds.
				DBAccessFactory.GetDBAccess().BeginTransaction();
			 
				for(i=0;i< dv.Count;i++) 
				{
					//列表值
					string sql="INSERT INTO t_customercolumn_contract (";
					for(int k=0;k<arrColumn.Count;k++)
					{
						if(k>0)
						{
							sql=sql+",";
						}
						sql=sql+QuoteName(arrColumn[k].ToString());
					}
					sql=sql+") VALUES (";

					//检测合同编号是否为空
					if(dv[i]["customercolumn_contractid"]==null || dv[i]["customercolumn_contractid"].ToString().Length==0)
					{
						// A blank id aborts the whole batch and rolls back rows already inserted
						// in this call.
						throw new Exception("插入自定义属性时，合同编号不能为空！");
					}
		 
					for(int k=0;k<arrColumn.Count;k++)
					{
						if(k>0)
						{
							sql=sql+",";
						}
						if(dv[i][arrColumn[k].ToString()].ToString().Trim().Length==0)
						{
							sql=sql+"null";
						}
						else
						{
							sql=sql+"'"+StringConvert.ToSqlString(dv[i][arrColumn[k].ToString()].ToString())+"'";
						}
					}

					sql=sql+")";
					
					DBAccessFactory.GetDBAccess().ExecNonQuery( sql );
				}

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bl=true; 
			}
			catch(Exception ex) 
			{
                // Rolls back the transaction and reports the zero-based index i of the failing row
                // in the message.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                bl = false ;
				string errMsg="插入多行失败";
				ProcessException(errMsg,ex.Message+":第"+i+"条记录");
			}
			
			return bl;
		}
		/// <summary>
		/// 多行修改
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public bool UpdateRows(DataView dv)
		{
            int i = 0;
			bool bl=false;//--返回值

			try
			{
				// Runs before this method's transaction begins; InsertRows opens and closes its
				// own transaction, so missing rows are committed independently of the updates
				// below.
				FillCustomColumn();
				//列表的列头
				DataView dvsch=DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_contract");
				System.Collections.ArrayList arrColumn=new System.Collections.ArrayList();  					
				for(int k=0;k<dvsch.Count;k++)
				{
					if(dv.Table.Columns[dvsch[k]["ColumnName"].ToString()]!=null)
					{
						arrColumn.Add(dvsch[k]["ColumnName"].ToString());
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
			 
				for(i=0;i< dv.Count;i++) 
				{
					// Rows with a blank id are skipped rather than treated as errors.
					if(dv[i]["customercolumn_contractid"].ToString().Trim().Length !=0)
					{
						string sql="UPDATE t_customercolumn_contract SET ";
						for(int k=0;k<arrColumn.Count;k++)
						{
							if(k>0)
							{
								sql=sql+",";
							}
							if(dv[i][arrColumn[k].ToString()].ToString().Trim().Length==0)
							{
								sql=sql+QuoteName(arrColumn[k].ToString()) +"=null";
							}
							else
							{
								// Unlike InsertRows, values are trimmed before they are stored.
								sql=sql+QuoteName(arrColumn[k].ToString())+"='"+ StringConvert.ToSqlString(dv[i][arrColumn[k].ToString()].ToString().Trim())+"'";
							}
						}

						sql=sql+" WHERE customercolumn_contractid='"+StringConvert.ToSqlString(dv[i]["customercolumn_contractid"].ToString())+"'";
						
						DBAccessFactory.GetDBAccess().ExecNonQuery( sql );
					}
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bl=true; 
			}
			catch(Exception ex) 
			{
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                bl = false;
				string errMsg="插入多行失败";
				ProcessException(errMsg,ex.Message+":第"+i+"条记录");
			}
			
			return bl;
		}

        public bool UpdateSalaryView()
        {
            try
            {
                DBAccessFactory.GetDBAccess().ExecNonQuery("CALL sp_recompile('t_customercolumn_contract')");
                return true;
            }
            catch (Exception ex)
            {
                // Raises the event directly rather than through ProcessException, using the same
                // argument order.
                this.FireBusinessError(this, new BusinessErrorEventArgs(ex.Message, "更新视图失败"));
                return false;
            }

        }

        public void FillCustomColumn()
		{
			DataView dv=null;

			try
			{
				// Selects contracts that have no row in this table, aliasing contractid to this
				// table's key column so InsertRows can match it.
				string sql="SELECT contractid as customercolumn_contractid FROM t_contract where contractid not in(select customercolumn_contractid from t_customercolumn_contract)";
                dv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "t_customercolumn_contract");
                if ((dv != null) && (dv.Count > 0))
				{
                    // The view has only the key column, so the inserted rows get NULL or column
                    // defaults elsewhere; any exception outside InsertRows is discarded silently.
                    this.InsertRows(dv);
				}
			}
			catch(Exception) 
			{
			}
		}

		/// <summary>
		/// 重新计算
		/// </summary>
		/// <param name="condition">过滤条件</param>
		/// <returns></returns>
		public bool RecalculateByCondition(string condition)
		{
			bool bl=false;
			
			try
			{	
				// Each column definition with a non-empty defaultvalue is treated as a SQL
				// expression and assigned to its column, e.g. the formula a+b yields update ...
				// set [col]=(a+b).
				DataView dvsch=this.GatTableStructure();
				for(int i=0;i<dvsch.Count;i++)
				{
					string formula=dvsch[i]["defaultvalue"].ToString();
					if(formula.Length>0)
					{
						formula="update t_customercolumn_contract set "+QuoteName(dvsch[i]["dbcolumnname"].ToString())+"=(" +formula+")";
						// An empty or null condition recomputes every row in the table.
						if(condition!=null && condition.Length>0)
						{
							formula=formula+" where "+condition;
						}
						// The statements run one after another without a transaction, so an
						// exception stops later formulas while earlier ones stay applied.
						DBAccessFactory.GetDBAccess().ExecNonQuery( formula );
					}
				}
				
				bl=true;
			}
			catch(Exception ex) 
			{
				this.ProcessException("重新计算失败 ",ex.Message);
			}
			return bl;
		}
		
    }
}
