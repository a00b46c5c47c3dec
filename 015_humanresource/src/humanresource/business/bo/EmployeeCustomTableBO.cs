/*
 * Manages one employee-linked custom table: it creates the table, adds, renames, retypes and drops
 * its columns, and reads and writes its rows by building SQL text that is run through
 * DBAccessFactory.GetDBAccess(). TableName must be set first, because setting it derives KeyName
 * and creates the table, and every later statement uses both names. Almost every method catches
 * its own exception and sends the message to ProcessException, which raises FireBusinessError
 * (logged by OnFireBusinessError), then returns false or null instead of throwing. Writes through
 * UpdateValue re-run the formula columns read from the column definitions via
 * RecalculateByCondition.
 */
using System;
using System.Data;
using etier.util;
using etier.db;
using etier.business;
using humanresource.business.bi;
using humanresource.business.util;

namespace humanresource.business.bo
{
	/// <summary>
	/// EmployeeCustomTableBO 
	/// </summary>
	public class EmployeeCustomTableBO : EmployeeCustomTableBI
	{
		/// <summary>
		/// Raised by ProcessException and by UpdateSalaryView; the constructor attaches a logging
		/// handler, so the event is never empty when raised from inside this class.
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError; // Business层异常向UI层发送异常事件

        public EmployeeCustomTableBO()
		{
			// Because this handler is attached here, ProcessException can invoke the event without
			// a null check; handlers added by callers run in addition to the log entry.
			this.FireBusinessError += new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
        }

		/// <summary>
		/// 状态出错信息处理方法，将错误的信息发出抛给业务层
		/// </summary>
		/// <param name="strOperateInfo">操作信息</param>
		/// <param name="strErrMsg">错误信息</param>
		public void ProcessException(string strOperateInfo,string strErrMsg) 
		{			
			// 向业务层发送异常
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));		 
        }

		/// <summary>
		/// 状态出错信息处理方法，将错误的信息发出抛给业务层
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e) 
		{			
			// 记录异常日志
			etier.business.Log.AddLog(e.ErrMsg);
		}


		/// <summary>
		/// Column-definition service created once per instance; GatTableStructure reads from it,
		/// and RecalculateByCondition uses that result to find formula columns.
		/// </summary>
		private ColumnDefinitionBI _dbcolumnbi = ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();

		/// <summary>
		/// Until TableName is set, these stay empty, so the SQL built from them has no table or key
		/// name.
		/// </summary>
		private string _tablename="";
		private string _keyname="";
		private string _modulename="";

		/// <summary>
		/// 得到或设置表名称
		/// </summary>
		public string TableName
		{
			get
			{
				 return _tablename;
			}
			// The key name is derived before CreateTable runs, so the new table gets that key
			// column.
			set
			{
				_tablename=value;
				
				// Drops the first two characters and appends "id", e.g. "t_abc" becomes "abcid"; a
				// name shorter than two characters makes Substring throw. Setting KeyName
				// afterwards does not change a table that already exists.
				_keyname=this._tablename.Substring(2)+"id";;

				this.CreateTable();
			}
		}

		/// <summary>
		/// 得到或设置主键名称
		/// </summary>
		public string KeyName
		{
			get
			{
				return _keyname;
			}
			set
			{
				_keyname=value;
		    }
		}

		/// <summary>
		/// 得到或设置模块名称
		/// </summary>
		public string ModuleName
		{
			get
			{
				return _modulename;
			}
			set
			{
				_modulename=value;
			}
		}

		/// <summary>
		/// One-shot override for NewID: a value set here is returned once, then cleared.
		/// </summary>
		private string newid = null;

		/// <summary>
		/// 得到表中新的编号(和最大编号相关)，如果设置该属性，
		/// 下次调用时可得到相同的编号，如果再下次调用，仍然返回最新编号
		/// </summary>
		public virtual string NewID
		{
			// With no stored value, each read asks the database access layer for a fresh id for
			// TableName; after a set, the next read returns that value and clears it, so the read
			// after that is fresh again.
			get
			{
				if(this.newid==null)
					return DBAccessFactory.GetDBAccess().GetNewId(this.TableName);
				else
				{
					string new_id = this.newid;
					this.newid = null;
					return new_id;
				}
			}
			set
			{
				this.newid = value;
			}
		}

		/// <summary>
		/// 创建表
		/// </summary>
		public bool CreateTable()
		{	
			bool iscreat = false;
			try
			{
				// The table starts with only the int primary key and employeeid; further columns
				// come from ADDColumn. IF NOT EXISTS makes repeated TableName assignments harmless
				// when the table exists.
				string sql=" CREATE TABLE IF NOT EXISTS [" + this.TableName + "] ( [" + this.KeyName+"] int PRIMARY KEY,employeeid varchar(20))";
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				iscreat = true;
			}
			catch(Exception err)
			{
				this.ProcessException("创建自定义列表失败",err.Message);
			}
			return iscreat;
		}

		/// <summary>
		/// 得到查询
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns></returns>
		public DataView QueryByCondition(string strWhere)
		{	
			DataView myDataView = null;

			try
			{
				//把employeeid 转换成员工姓名
				string strSql = "select * from (SELECT b.deptid,{0} b.employeeno, "+
					"b.employeename,a.* FROM "+this.TableName+" a "+
					"LEFT OUTER JOIN t_employee b ON "+
					" a.employeeid = b.employeeid left join u_parentdepts c on b.deptid=c.deptid) d" ;

			

				etier.business.bi.OrgLevelBI orglvlbi = etier.business.ABusinessFactory.BusinessFactory.CreateOrgLevelBI();
				DataView orglvldv = orglvlbi.QueryByCondition(null);
						
				// Without org levels, a single department-name column is inserted instead of the
				// parent-level names.
				if(orglvldv == null || orglvldv.Count == 0)
				{
					strSql = strSql.Replace("{0}","(select deptname from u_department where deptid=b.deptid) as 部门名称,");
				}
				else
				{
					string orgstr = "";
					for(int i=0;i<orglvldv.Count;i++)
					{
						// Each org-level row adds parentNname with the value of its second column
						// as alias; e.g. two rows give "parent1name as X,parent2name as Y,". The
						// trailing comma is needed because b.employeeno follows the placeholder.
						orgstr = orgstr + "parent"+(i+1).ToString() + "name as " + orglvldv[i][1] +",";
					}
					strSql = strSql.Replace("{0}",orgstr);
				}

				if(strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql + " WHERE " + strWhere;				
				}
				
				// The result is assigned before the captions are set, so if a caption line throws
				// (a missing column), the caller still gets the view, with only some captions set;
				// if the query returns null, the null dereference is caught and null is returned.
				myDataView =  DBAccessFactory.GetDBAccess().QueryDataView(strSql,this.TableName);

				myDataView.Table.Columns["employeeid"].Caption = "员工编号";
				myDataView.Table.Columns["employeeno"].Caption = "员工工号";
				myDataView.Table.Columns["employeename"].Caption = "员工姓名";
				// ModuleName matters only here, as the prefix of the key column's caption.
				myDataView.Table.Columns[this.KeyName].Caption = this._modulename + "编号";
				myDataView.Table.Columns["deptid"].Caption = "部门编号"; 
			}
			catch (Exception err)
			{
				this.ProcessException("检索数据集失败",err.Message);
			}
			
			return myDataView;
		}
		/// <summary>
		/// 将列名作为标识符引用
		/// </summary>
		private static string QuoteName(string name)
		{
			// Doubles closing brackets so the name stays one bracketed identifier, e.g. a]b
			// becomes [a]]b].
			return "[" + name.Replace("]", "]]") + "]";
		}

		#region 添加删除列

		/// <summary>
		/// 添加列
		/// </summary>
		/// <param name="colnames">列明</param>
		/// <param name="defaultvalue">默认值</param>
		/// <returns>成功的标志</returns>
		public bool ADDColumn(string colnames,string defaultvalue)
		{
			// Passing null as the type selects the varchar(1000) default in the overload below.
			return ADDColumn(colnames,null,defaultvalue);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="colnames"></param>
		/// <param name="etierdatatype"></param>
		/// <param name="defaultvalue"></param>
		/// <returns></returns>
		public bool ADDColumn(string colnames,string etierdatatype,string defaultvalue)
		{
			bool addsucc = false;
			try
			{
				//小数型是decimal(18,2)
				//整数型是int
				//长文本是varchar(5000)

				string datatype = "varchar(1000)";

				// Only these three exact strings are mapped; any other value, including null,
				// keeps varchar(1000). ChangeColumnType repeats the same mapping.
				if(etierdatatype == "数字类型")
				{
					datatype = "decimal(18,2)";
				}
				else if(etierdatatype == "整数类型")
				{
					datatype = "int";
				}
				else if(etierdatatype == "长文本")
				{
					datatype = "varchar(5000)";
				}

				string sql = string.Empty;
                if (defaultvalue != null && defaultvalue.Length > 0)
                {
                    // A non-empty default value is written as a quoted string literal after
                    // ToSqlString, whatever the column type; an empty or null default adds the
                    // column with no DEFAULT.
                    sql = " alter table " + TableName + " add " +  QuoteName(colnames) + " " + datatype + " null DEFAULT '" + StringConvert.ToSqlString(defaultvalue) + "'";
                }
                else
                {
                    sql = "  alter table " + TableName + " add " +QuoteName(colnames)+" " + datatype + " null ";
                }
				
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				addsucc =  true;
			}
			catch(Exception err)
			{
				this.ProcessException("添加自定义属性失败",err.Message);
			}
			return 	addsucc;
		}

		/// <summary>
		/// 修改自定义列名称
		/// </summary>
		/// <param name="oldName"></param>
		/// <param name="newName"></param>
		/// <returns></returns>
		public bool RenameColumn(string oldName,string newName)
		{
			bool success=false;
			try
			{
				// The cast requires the access object to be a SqlServerAccess; any other type
				// throws InvalidCastException, which is caught, and the method returns false.
				success = ((SqlServerAccess)DBAccessFactory.GetDBAccess()).RenameColumn(this.TableName,oldName,newName);
				
			}
			catch(Exception err)
			{
				this.ProcessException("修改自定义属性名称",err.Message);
			}
			return 	success;	


		}

		/// <summary>
		///删除列
		/// </summary>
		/// <param name="colnames">列名</param>
		/// <returns>成功标志</returns>
		public bool DeleteColumn(string colnames)
		{
			bool del = false;
			try
			{
				string sql = " alter table "+this.TableName+" drop column "+QuoteName(colnames);
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				del = true;
			}
			catch(Exception err)
			{
				this.ProcessException("删除自定义属性失败 ",err.Message);
			}
			return del;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="columnname"></param>
		/// <param name="etierdatatype"></param>
		/// <returns></returns>
		public bool ChangeColumnType(string columnname,string etierdatatype)
		{
			bool success=false;
			try
			{
				//小数型是decimal(18,2)
				//整数型是int
				//长文本是varchar(5000)

				string datatype = "varchar(1000)";

				if(etierdatatype == "数字类型")
				{
					datatype = "decimal(18,2)";
				}
				else if(etierdatatype == "整数类型")
				{
					datatype = "int";
				}
				else if(etierdatatype == "长文本")
				{
					datatype = "varchar(5000)";
				}

				string sql=string.Empty;
				
				// The column keeps its name and only its type changes, using the same mapping as
				// ADDColumn.
				sql = "  alter table "+this.TableName+" modify column "+QuoteName(columnname)+" " + datatype;
					
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				success =  true;
			}
			catch(Exception err)
			{
				this.ProcessException("修改字段类型失败 ",err.Message);
			}
			return 	success;	
		}

		/// <summary>
		/// 得到表中结构
		/// </summary>
		/// <returns></returns>
		public DataView GatTableStructure()
		{
			// RecalculateByCondition reads the "dbcolumnname" and "defaultvalue" columns of this
			// view.
			DataView view = this._dbcolumnbi.QueryByDBObjectname(this.TableName);
			return 	view;		
		}

		#endregion

		#region 增加、修改、删除记录

		/// <summary>
		/// 得到表记录
		/// </summary>
		/// <returns>表记录</returns>
		public DataView GetTableValue(string idvalue)
		{
			DataView dvTableValue = null;
			try
			{
				// With an id, the row with that key is fetched; without one, "where 1=2" returns
				// no rows and only the column layout.
				string sql = "select * from "+this.TableName;

				if(	idvalue != null && idvalue.Length >0 )
				{
					sql = sql + " where "+this.KeyName+"='"+StringConvert.ToSqlString(idvalue)+"'";
				}
				else
				{
					//对旧记录下条件，得到一个表结构
					sql = sql + " where 1=2";
				}

				dvTableValue = DBAccessFactory.GetDBAccess().QueryDataView(sql, this.TableName + "value");
				// When nothing matched, one blank row is added and committed to the view, so the
				// caller always gets a row to edit; that row has RowState Added, which routes it
				// to the insert branch of UpdateValue.
				if(dvTableValue != null && dvTableValue.Count == 0)
				{
					DataRowView drv = dvTableValue.AddNew();
					drv.EndEdit();
				}

			}
			catch(Exception err)
			{
				this.ProcessException("得到表记录失败 ",err.Message);
			}
			return dvTableValue;
		}
		/// <summary>
		/// 插入多行
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public bool InsertRows(System.Data.DataView dv)
		{
			int i = 0;
			bool result = false;
			try
			{
				// 查询表结构
				DataView structure = DBAccessFactory.GetDBAccess().QueryFieldDataView(this.TableName);

				//该表列集合
				System.Collections.ArrayList tabcolarr = new System.Collections.ArrayList();
				// Keeps only the table columns that the incoming view also has, so extra view
				// columns are ignored and missing ones are left out of the INSERT.
				for (int cols = 0; cols < structure.Count; cols++)
				{
					if( dv.Table.Columns[structure[cols]["ColumnName"].ToString()] != null)
					{
						tabcolarr.Add(structure[cols]["ColumnName"].ToString());
					}
				}

				// All inserts share one transaction; any failure rolls back every row.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				//遍历插入每行
				for (i = 0; i < dv.Count; i++)
				{						
					string sql = "INSERT INTO " + this.TableName + " (";
					for (int j = 0; j < tabcolarr.Count; j++)
					{
						if (j > 0)
							sql += ",";
						sql += QuoteName(tabcolarr[j].ToString());
					}
					sql += ") VALUES (";
					
					//主键id
					if(dv[i][this.KeyName]==null || dv[i][this.KeyName].ToString().Length == 0)
					{
						// A blank key is filled from NewID and written back into the view, so the
						// caller sees the ids that were assigned.
						dv[i][this.KeyName] = this.NewID;
					}
										
					//插入操作
					for (int j = 0; j < tabcolarr.Count; j++)
					{
						if (j > 0)
							sql += ",";	
						// Blank or whitespace-only values become SQL null; everything else is
						// quoted as text, whatever the column type.
						if(dv[i][tabcolarr[j].ToString()].ToString().Trim().Length==0)
						{                            
							sql += "null";
						}
						else
						{
							//判断文本类型就加两个单号
							sql = sql + "'" + StringConvert.ToSqlString(dv[i][tabcolarr[j].ToString()].ToString()) + "'";
						}
						
					}			
					sql += ")";

					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}	
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				result = true;
			}
			catch(Exception err)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				result = false;
				// i is the zero-based index of the row that failed.
				this.ProcessException("插入多行失败",err.Message+":第"+i+"条记录");
			}			
			return result;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
                public bool UpdateValue(System.Data.DataView dv)
		{
			bool succ = false;
			try
			{
				if(dv==null || dv.Count == 0)
				{
					this.ProcessException("更新值失败 ", "更新的记录为空!");
					return false;
				}
				
				// Only the first row is used; it must carry an employeeid.
				if(dv[0]["employeeid"].ToString().Length==0)
				{
					this.ProcessException("更新值失败 ", "员工编号不能为空!");
					return false;
				}
				// A Modified row becomes an UPDATE of every column in the view's table, not only
				// the table's own columns, and the key column is matched in the WHERE. An
				// Unchanged row runs no SQL but still goes through AcceptChanges and
				// recalculation.
				if(dv.Table.Rows[0].RowState == System.Data.DataRowState.Modified)
				{
					string sql = "update "+this.TableName+" set  " ;
					for(int colindex=0;colindex<dv.Table.Columns.Count;colindex++)
					{
						string val = "";
						if(dv[0][colindex].ToString().Trim().Length==0)
						{
							val = "null";
						}
						else
						{
                            val = "'" + StringConvert.ToSqlString(dv[0][colindex].ToString()) + "'";
						}
						sql = sql + QuoteName(dv.Table.Columns[colindex].ColumnName) + "="+val+",";
					}
					// Removes the comma left after the last assignment.
					sql = sql.Remove(sql.Length -1, 1);
					sql = sql + " where "+this.KeyName+"='"+StringConvert.ToSqlString(dv[0][this.KeyName].ToString())+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				else if(dv.Table.Rows[0].RowState == System.Data.DataRowState.Added)
				{
					//添加操作
					if (dv[0][this.KeyName]==null || dv[0][this.KeyName].ToString().Length == 0)
					{
						dv[0][this.KeyName] = this.NewID;
					}
					
					//插入
					string sql = "insert into " + this.TableName + " (";
					for (int k = 0; k < dv.Table.Columns.Count; k++)
					{
						if (k > 0)
							sql += ",";
						sql += QuoteName(dv.Table.Columns[k].ColumnName);
					}
					sql += ") VALUES (";
					for (int m = 0; m < dv.Table.Columns.Count; m++)
					{
						if (m > 0)
							sql += ",";
						if(dv[0][m].ToString().Trim().Length==0)
						{
							sql += "null";
						}
						else
						{
							sql = sql + "'" + StringConvert.ToSqlString(dv[0][m].ToString()) + "'";
						}
					}
					sql += ")";
							
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
						
				// The row becomes Unchanged here, so a second call without edits runs no UPDATE.
				dv.Table.AcceptChanges();

				//动态更新这个员工的属性
				this.RecalculateByCondition(this.KeyName+"='"+StringConvert.ToSqlString(dv[0][this.KeyName].ToString())+"'");

				succ = true;
			}
			catch(Exception err)
			{
				this.ProcessException("更新值失败 ",err.Message);
			}
			return succ;
		}

		/// <summary>
		/// 批量更新
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public bool UpdateRows(System.Data.DataView dv)
		{
			bool result = false;
			int i = 0;
			 try
			{
				// 查询表结构
				DataView structure = DBAccessFactory.GetDBAccess().QueryFieldDataView(this.TableName);

				//该表列集合
				System.Collections.ArrayList tabcolarr = new System.Collections.ArrayList();
				for (int cols = 0; cols < structure.Count; cols++)
				{
					if(dv.Table.Columns[structure[cols]["ColumnName"].ToString()] != null)  
					{
						tabcolarr.Add(structure[cols]["ColumnName"].ToString());
					}
				}
				
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//先修改已存的记录
				dv.RowStateFilter = System.Data.DataViewRowState.ModifiedCurrent;
				for(i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank key are skipped, not inserted.
					if(dv[i][this.KeyName].ToString().Trim().Length==0)
					{
						continue;
					}
					
					//修改操作
					string sql = "UPDATE " + this.TableName + " SET ";
					for (int j = 0; j < tabcolarr.Count; j++)
					{
						if (j > 0)
							sql += ",";
						if(dv[i][tabcolarr[j].ToString()].ToString().Trim().Length==0)
						{
							sql += QuoteName(tabcolarr[j].ToString())+"=null";
						}
						else
						{
							//判断文本类型就加两个单号
							sql = sql + QuoteName(tabcolarr[j].ToString()) + "='" + StringConvert.ToSqlString(dv[i][tabcolarr[j].ToString()].ToString().Trim()) + "'";
						}
						
					}	
					sql = sql + " WHERE "+this.KeyName+"='"+StringConvert.ToSqlString(dv[i][this.KeyName].ToString())+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}

				//然后插入新记录
				dv.RowStateFilter = System.Data.DataViewRowState.Added;
				for(i=0;i<dv.Count;i++)
				{						
					string sql = "INSERT INTO " + this.TableName + " (";
					for (int j = 0; j < tabcolarr.Count; j++)
					{
						if (j > 0)
							sql += ",";
						sql += QuoteName(tabcolarr[j].ToString());
					}
					sql += ") VALUES (";
					
					//主键id
					if(dv[i][this.KeyName].ToString().Length==0)
					{
						dv[i][this.KeyName] = this.NewID;
					}
										
					//插入操作
					for (int j = 0; j < tabcolarr.Count; j++)
					{
						if (j > 0)
							sql += ",";	
						if(dv[i][tabcolarr[j].ToString()].ToString().Trim().Length==0)
						{
							sql += "null";
						}
						else
						{
							//判断文本类型就加两个单号
							sql = sql + "'" + StringConvert.ToSqlString(dv[i][tabcolarr[j].ToString()].ToString()) + "'";
						}
						
					}			
					sql += ")";

					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}	


				//开始删除
				// 如果有删除了的记录，则将其删除
				dv.RowStateFilter = System.Data.DataViewRowState.Deleted;
				for (int rowIndex1 = 0; rowIndex1 < dv.Count ; rowIndex1++)
				{
					string[] ids=new string[1];
					ids[0]=dv[rowIndex1][this.KeyName].ToString();
					// DeleteByIDs catches and reports its own errors and returns false, so this
					// throw turns that into a rollback of the whole batch, and the failure is
					// reported twice.
					if(!this.DeleteByIDs(ids))
						throw new Exception("删除记录失败");
				}


				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Done only after commit, so on failure the view keeps its pending changes and the
				// call can be repeated.
				dv.Table.AcceptChanges();
				result = true;
			}
			catch(Exception err)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				result = false;
				this.ProcessException("插入多行失败",err.Message+":第"+i+"条记录");
			}
			
			// Runs on success and failure alike, giving the caller back a view of all current
			// rows.
			dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;			
			return result;
		}
		/// <summary>
		/// 根据条件删除记录
		/// </summary>
        /// <param name="ids"></param>
		public bool DeleteByIDs(string[] ids)
		{	
			bool succ = true;
			try
			{	
				//每次操作最多100个
				int n = ids.Length/100;

				// Rounds the batch count up: e.g. 250 ids give n = 3, with batches of 100, 100 and
				// 50. An empty array gives n = 0, no SQL, and true; a null array throws inside the
				// try and returns false.
				if((ids.Length % 100) != 0)
					n++;
				
				int m = 0;
				for(int i=1;i<=n;i++)
				{
					string condition = "";
					for(int j=0;j<100;j++)
					{	
						if(m < ids.Length)
						{
							// Null entries become the empty string literal.
							condition =condition + "'" + StringConvert.ToSqlString(ids[m] ?? "") +"',";
							m++;
						}
					}

					// Removes the trailing comma from the last quoted id.
					condition = condition.Remove(condition.Length -1, 1).ToString();

					string sql = "delete from " + this.TableName + " where "+this.KeyName+" in ("+condition+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
			}
			catch(Exception err)
			{
				this.ProcessException("删除自定义属性失败",err.Message);  
				succ = false;
			}
			
			return 	succ;
		}
		#endregion
		
		/// <summary>
		/// 重新编译表相关对象
		/// </summary>
		/// <returns></returns>
		public bool UpdateSalaryView()
		{
			try
			{
				// Passes the table name to sp_recompile as a quoted literal.
				DBAccessFactory.GetDBAccess().ExecNonQuery("CALL sp_recompile('"+TableName+"')");
				return true;
			}
			catch(Exception ex)
			{
				// Raises the event directly instead of calling ProcessException, with the same
				// argument order.
				FireBusinessError(this,new BusinessErrorEventArgs(ex.Message,"更新视图失败"));
				return false;
			}

		}

        /// <summary>
        /// 按条件重新计算
        /// </summary>
        /// <param name="condition"></param>
		public bool RecalculateByCondition(string condition)
		{
			bool iscreat = false;
			try
			{
				DataView dvstructure = this.GatTableStructure();

				for(int row=0;row<dvstructure.Count;row++)
				{
					// A non-empty defaultvalue is used as an SQL expression, not a literal: e.g.
					// an expression E for column c gives "update T set [c]=(E)", restricted by the
					// condition when one is given. With no condition, every row is updated.
					string filledvalue = dvstructure[row]["defaultvalue"].ToString();
					if(filledvalue.Length>0)
					{
						filledvalue = "update "+this.TableName+" set "+QuoteName(dvstructure[row]["dbcolumnname"].ToString())+"=("+filledvalue+")";
						if(condition!=null && condition.Length>0)
						{
							filledvalue = filledvalue +" where "+condition;
						}
						DBAccessFactory.GetDBAccess().ExecNonQuery(filledvalue);
					}
				}	
                                                       

				// Reached only if every formula update succeeded; the first failure stops the
				// loop, and the updates already run are not undone.
				iscreat = true;
			}
			catch(Exception err)
			{
				this.ProcessException("重新计算失败 ",err.Message);
			}
			return iscreat;
		}

    }
}
