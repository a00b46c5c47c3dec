/*
 * Manages a side table, named t_customercolumn_ plus an object name, that holds user-defined extra
 * columns for one kind of business object. It creates and drops the table, adds, renames, retypes
 * and removes columns, and reads and writes rows as DataViews. Every statement goes through
 * etier.db.DBAccessFactory.GetDBAccess(). Most methods catch their exceptions, pass them to
 * ProcessException, which raises FireBusinessError (logged by OnFireBusinessError), and return
 * false. A single record is read with GetTableValue and saved with UpdateValue; bulk saves go
 * through UpdateRows, which first calls FillCustomColumn to add key rows for base records that
 * lack one.
 */
using System;
using System.Data;
using System.Collections;

namespace humanresource.business.bo
{
	public class CustomColumnTableBO:humanresource.business.bi.CustomColumnTableBI,etier.business.common.BaseBI
	{
		/// <summary>
		/// The object name drives TableName and KeyName, and in FillCustomColumn it also gives the
		/// base table t_&lt;name&gt; and its &lt;name&gt;id column; setting ObjectName later
		/// redirects every following statement, while the constructor creates the table only for
		/// the initial name.
		/// </summary>
		private string _objectname=null;//对应动态表的对象名称/结尾
		/// <summary>
		/// Column-definition business object used by GatTableStructure to read this table's column
		/// metadata, including each column's defaultvalue expression.
		/// </summary>
		private humanresource.business.bi.ColumnDefinitionBI _dbcolumnbi=ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();

		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		public CustomColumnTableBO(string objectname)
		{
			// The logging handler is subscribed before CreateTable runs, so a failure raised from
			// inside the constructor already has a handler to invoke.
			this.FireBusinessError+=new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
			this._objectname=objectname;
			// The table is created here so a new instance can be used at once; a failure is only
			// reported and the constructor still completes.
			CreateTable();
		}
		//处理异常并抛出异常
		public void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The message reaches the log through OnFireBusinessError and any other subscribers;
			// callers still return false themselves.
			this.FireBusinessError(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}

		public string TableName
		{
			get
			{
				// For object name "train" this yields t_customercolumn_train.
				return "t_customercolumn_"+_objectname;
			}
		}

		public string ObjectName
		{
			get
			{
				return _objectname;
			}
			set
			{
				_objectname=value;
			}
		}

		public string KeyName
		{
			get
			{
				// With "train" this gives customercolumn_trainid; the key is an int primary key
				// but is compared as a quoted string literal in the WHERE clauses below.
				return "customercolumn_" + _objectname +"id";
			}
		}

		private static string QuoteIdentifier(string name)
		{
			// Wraps a name in square brackets and doubles any closing bracket, e.g. a]b becomes
			// [a]]b], so a column name stays a single identifier.
			return "[" + name.Replace("]", "]]") + "]";
		}

		/// <summary>
		///根据对象名称创建表结构
		/// </summary>
		/// <returns></returns>
		public bool CreateTable()
		{ 
			bool blnFlag=false;
			try
			{				
				// IF NOT EXISTS makes repeated construction for the same object harmless; the
				// table starts with only the key column, and AddColumn grows it.
				string str=" CREATE TABLE IF NOT EXISTS ["+TableName+"] ( [" + KeyName  +"] int PRIMARY KEY)";
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(str);
				
				blnFlag=true;			
			}
			catch(Exception e)
			{
				//处理并抛出异常
				ProcessException("创建自定义列表失败",e.Message);
			}
			return blnFlag;
		}

		//删除数据库中对象名称对应的表
		public bool DropTable()
		{
			bool blnFlag=false;
			try
			{				
				// Removes the table together with every custom column and value; IF EXISTS lets it
				// succeed when the table was never created.
				string str=" DROP TABLE IF EXISTS ["+TableName+"] ";
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(str);
				
				blnFlag=true;			
			}
			catch(Exception e)
			{
				//处理并抛出异常
				ProcessException("删除自定义列表失败",e.Message);
			}
			return blnFlag;	
		}

		//增加列
		public bool AddColumn(string colnames,string defaultvalue)
		{
			// Without a type label the column falls through to varchar(1000).
			return AddColumn(colnames,null,defaultvalue);
		}
		//增加列
		public bool AddColumn(string colnames,string etierdatatype,string defaultvalue)
		{
			bool blnFlag=false;
			try
			{
				//判断类型
				string datatype="varchar(1000)";
				// Maps the caller's label to a SQL type: "数字类型" gives decimal(18,2), "整数类型" gives
				// int, "长文本" gives varchar(5000), and any other label, including null, keeps
				// varchar(1000).
				if("数字类型"==etierdatatype)
				{
					datatype="decimal(18,2)";
				}
				else if("整数类型"==etierdatatype)
				{
					datatype="int";
				}
					//增加长文本类型
				else if("长文本"==etierdatatype)
				{
					datatype="varchar(5000)";
				}

				string str=string.Empty;
				// A default is always written as a quoted string literal escaped by ToSqlString,
				// and the column is nullable either way; an empty default adds no DEFAULT clause.
				if(defaultvalue!=null&&defaultvalue.Length>0)
				{
					str=" alter table " + TableName + " add " + QuoteIdentifier(colnames) +" "+datatype+" null DEFAULT '"+ etier.util.StringConvert.ToSqlString(defaultvalue)+"'";
				}
				else
				{
					str="  alter table " + TableName + " add " + QuoteIdentifier(colnames) +" "+datatype+" null ";
				}
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(str);
				blnFlag=true;	
			}
			catch(Exception e)
			{
				//处理并抛出异常
				ProcessException("添加自定义属性失败",e.Message);
			}
			return blnFlag;
		}



		/// <summary>
		/// 修改列名称
		/// </summary>
		/// <param name="oldName"></param>
		/// <param name="newName"></param>
		/// <returns></returns>
		public bool RenameColumn(string oldName,string newName)
		{
			bool blnFlag=false;
			try
			{
				// Delegates to the SqlServerAccess rename helper and returns its result; if the
				// access object is of another type the cast throws and the method returns false.
				blnFlag=((etier.db.SqlServerAccess)(etier.db.DBAccessFactory.GetDBAccess())).RenameColumn(TableName,oldName,newName);
			}
			catch(Exception e)
			{
				//处理并抛出异常
				ProcessException("修改自定义属性名称",e.Message);
			}
			return blnFlag;
		}

		//删除列
		public bool DeleteColumn(string colnames)
		{
			bool blnFlag=false;
			try
			{
				// Dropping the column removes its values in every row.
				string str=" alter table " +TableName + " drop column " + QuoteIdentifier(colnames) ;
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(str);
				blnFlag=true;	
			}
			catch(Exception e)
			{
				//处理并抛出异常
				ProcessException("删除自定义属性失败 ",e.Message);
			}
			return blnFlag;
		}

		//修改 列类型
		public bool ChangeColumnType(string columnname,string etierdatatype)
		{
			bool blnFlag=false;
			try
			{
				//判断类型
				string datatype="varchar(1000)";
				// Same label-to-type mapping as AddColumn; the two must stay in step so a retyped
				// column matches a newly added one.
				if("数字类型"==etierdatatype)
				{
					datatype="decimal(18,2)";
				}
				else if("整数类型"==etierdatatype)
				{
					datatype="int";
				}
				else if("长文本"==etierdatatype)
				{
					datatype="varchar(5000)";
				}
				string str=string.Empty;
				  str="  alter table " + TableName + " modify column " + QuoteIdentifier(columnname) +" "+datatype;
				
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(str);
				blnFlag=true;	
			}
			catch(Exception e)
			{
				//处理并抛出异常
				ProcessException("修改字段类型失败 ",e.Message);
			}
			return blnFlag;
		}
		/// <summary>
		/// 根据编号删除自定义属性记录
		/// </summary>
		/// <param name="ids"></param>
		public bool DeleteByIDs(string[] ids)
		{
			bool blnFlag=true;
			try
			{
                //分割数组,每100一组
                int length = ids.Length/100;
                // Rounds the batch count up: 250 ids give 250/100 = 2 plus one for the remainder
                // of 50, so three DELETEs of 100, 100 and 50 keys; an empty array gives no batch
                // and returns true.
                if(ids.Length % 100 !=0)
                    length++;
                int index = 0;
                for (int j = 1; j <= length;j++)
                {
                    //删除数据记录
                    string idstring = "";
                    for (int i = 0; i < 100;i++ )
                    {
                        // index carries across batches, and this check stops the last, partial
                        // batch from reading past the array.
                        if (index < ids.Length)
                        {
                            idstring = idstring + "'" + etier.util.StringConvert.ToSqlString("" + ids[index]) + "',";
                            index++;
                        }
                    }
                    // Strips the trailing comma left by the loop; each batch holds at least one
                    // id, so the string is not empty here.
                    idstring = idstring.Remove(idstring.Length - 1, 1).ToString();
                    string str = "delete from " + TableName + " where " + KeyName + " in (" + idstring + ")";
				    // Batches run as separate statements outside a transaction, so a failure
				    // part-way leaves earlier batches deleted while the method returns false.
				    etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(str);
                }

			}
			catch(Exception e)
			{
				//处理并抛出异常
				ProcessException("删除自定义属性失败",e.Message);
				blnFlag=false;
			}
			return blnFlag;
		}



		/// <summary>
		///根据idvalue 更新数据表中的值
		/// </summary>
		/// <param name="dv"></param>
		public bool UpdateValue(System.Data.DataView dv)
		{
			bool blnFlag=false;
			try
			{
				// Only the first row of the view is saved; later rows are ignored.
				if(dv==null||dv.Count==0)
				{
					ProcessException("更新值失败 ","更新的记录为空!");
					return false;
				}
				if((dv[0][KeyName]).ToString().Length==0)
				{
					ProcessException("更新值失败 ","编号不能为空!");
					return false;
				}
				
				// The row state picks the statement: Modified gives an UPDATE, Added gives an
				// INSERT, and an Unchanged row writes nothing yet still returns true.
				if(dv.Table.Rows[0].RowState==DataRowState.Modified)
				{
					//修改记录
					string str="update "+TableName+" set  ";
					for(int i=0;i<dv.Table.Columns.Count;i++)
					{
						string svalue="";
						// Blank or whitespace-only values are stored as SQL null, every other
						// value as an escaped string literal; the key column is included and set
						// to its own value.
						if(dv[0][i].ToString().Trim().Length==0)
						{
							svalue="null";
						}
						else
						{
							svalue="'" + etier.util.StringConvert.ToSqlString(dv[0][i].ToString()) +"'";
						}
							str=str + QuoteIdentifier(dv.Table.Columns[i].ColumnName)+"=" + svalue+",";	
					}

					str=str.Remove(str.Length-1,1);
					str=str+" where "+KeyName+"='"+etier.util.StringConvert.ToSqlString(dv[0][KeyName].ToString())+"'";	
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(str);	
					
				}
					//如果是新增的记录
				else if(dv.Table.Rows[0].RowState==DataRowState.Added)
				{
					
					string str="insert into "+TableName+" (";
					for(int i=0;i<dv.Table.Columns.Count;i++)
					{
						if(i>0)
						{
							str=str+",";
						}
						str=str +QuoteIdentifier(dv.Table.Columns[i].ColumnName);
					}
					str=str+") VALUES (";

					for(int i=0;i<dv.Table.Columns.Count;i++)
					{
						if(i>0)
						{
							str=str+",";
						}
						if(dv[0][i].ToString().Trim().Length==0)
						{
							str=str+"null";
						}
						else
						{
							str=str +"'"+ etier.util.StringConvert.ToSqlString(dv[0][i].ToString()) +"'";
						}
						
					}
					str=str+")";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(str);	
					
					//重新计算
					RecalculateByCondition(KeyName+"='"+etier.util.StringConvert.ToSqlString(dv[0][KeyName].ToString())+"'");
				}
				// Resets row states to Unchanged so that saving the same view again does not
				// repeat the INSERT.
				dv.Table.AcceptChanges();
				blnFlag=true;
			}
			catch(Exception e)
			{
				//处理并抛出异常
				ProcessException("更新值失败 ",e.Message);
				return false;
			}
			return blnFlag;
		}

		/// <summary>
		/// 得到对应表的结构
		/// </summary>
		public DataView GatTableStructure()
		{
			//数据表中对应的列
			//得到表结构
			DataView dv=_dbcolumnbi.QueryByDBObjectname(TableName);
			// Exceptions are not caught here; RecalculateByCondition catches them for its own
			// call.
			return dv;
		}

		/// <summary>
		/// 得到动态表中信息
		/// </summary>
		public DataView GetTableValue(string idvalue)
		{
			DataView dv=null;
			try
			{
				string str="select * from "+ TableName +" ";
				if(idvalue!=null&&idvalue.Length>0)
				{
					str=str+" where "+KeyName+"='"+etier.util.StringConvert.ToSqlString(idvalue) +"'";
				}
				else
				{
					// With no id the always-false condition returns the table's columns with no
					// rows.
					str=str+" where 1=2";
				}
				dv=etier.db.DBAccessFactory.GetDBAccess().QueryDataView(str,TableName);

				// An empty result gets one new row carrying the key when one was passed; EndEdit
				// leaves it in the Added state, so handing the view to UpdateValue inserts it.
				if(dv!=null&&dv.Count==0)
				{
					DataRowView drv=dv.AddNew();
					if(idvalue!=null&&idvalue.Length>0)
					{ 
						drv[KeyName]=idvalue;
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
		///批量插入记录
		/// </summary>
		/// <param name="dv"></param>
		public bool InsertRows(System.Data.DataView dv)
		{
			int i=0;//行数
			bool blnFlag=false;
			try
			{
				// Only columns found both in the table's field list and in the caller's view are
				// written, so extra view columns are ignored and absent ones take the database
				// default.
				DataView dvField=etier.db.DBAccessFactory.GetDBAccess().QueryFieldDataView(TableName);
				ArrayList fieldlist=new ArrayList();
				for(int p=0;p<dvField.Count;p++)
				{
					if(dv.Table.Columns[dvField[p]["ColumnName"].ToString()]!=null)
					{						
						fieldlist.Add(dvField[p]["ColumnName"].ToString());
					}
				}

				// All rows go in one transaction, so any failure rolls back every row of this
				// call.
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction(); 
				for(i=0;i<dv.Count;i++)
				{					 
					string str="INSERT INTO "+ this.TableName+" (";
					for(int j=0;j<fieldlist.Count;j++)
					{
						if(j>0)
						{
							str=str+",";
						}
						str=str+QuoteIdentifier(fieldlist[j].ToString());
					}
					str=str+") VALUES (";

					// A row without a key aborts the whole call through the rollback below.
					if(dv[i][this.KeyName]==null||dv[i][this.KeyName].ToString().Length==0)
					{
						throw new Exception("插入自定义属性时，培训编号不能为空！");
					}
					for(int j=0;j<fieldlist.Count;j++)
					{
						if(j>0)
						{
							str=str+",";
						}
						
						if(dv[i][fieldlist[j].ToString()].ToString().Trim().Length==0)
						{
							str=str+"null";
						}
						else
						{
							str=str +"'"+ etier.util.StringConvert.ToSqlString(dv[i][fieldlist[j].ToString()].ToString()) +"'";
						}
						
					}
					str=str+")";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(str);					
				}
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				blnFlag=true;
			}
			catch(Exception e)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				blnFlag=false;
				// i is the zero-based index of the row that failed.
				ProcessException("插入多行失败",e.Message+":第"+i+"条记录");
								
			}
			return blnFlag;
		}
			
		//更新多行
		public bool UpdateRows(System.Data.DataView dv)
		{
			int i=0;//行数
			bool blnFlag=false;
			try
			{
				// Inserts key rows for base records missing here first, in its own transaction, so
				// the UPDATEs below find a row to change.
				FillCustomColumn();
				DataView dvField=etier.db.DBAccessFactory.GetDBAccess().QueryFieldDataView(TableName);
				ArrayList fieldlist=new ArrayList();
				for(int p=0;p<dvField.Count;p++)
				{
					if(dv.Table.Columns[dvField[p]["ColumnName"].ToString()]!=null)
					{						
						fieldlist.Add(dvField[p]["ColumnName"].ToString());
					}
				}

				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction(); 
				for(i=0;i<dv.Count;i++)
				{
					// Rows without a key are skipped rather than failing the batch.
					if(dv[i][this.KeyName].ToString().Trim().Length==0)
					{
						continue;
					}
						
					string str="UPDATE "+ this.TableName+" SET ";
					for(int j=0;j<fieldlist.Count;j++)
					{
						if(j>0)
						{
							str=str+",";
						}

						if(dv[i][fieldlist[j].ToString()].ToString().Trim().Length==0)
						{
							str=str+QuoteIdentifier(fieldlist[j].ToString())+"=null";
						}
						else
						{
							// Unlike InsertRows, values are trimmed before being stored.
							str=str + QuoteIdentifier(fieldlist[j].ToString()) +"='" + etier.util.StringConvert.ToSqlString(dv[i][fieldlist[j].ToString()].ToString().Trim())+"'";
						}
						
					}
					str=str +" WHERE "+ this.KeyName+"='"+etier.util.StringConvert.ToSqlString(dv[i][this.KeyName].ToString())+"'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(str);					
				}
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				blnFlag=true;
			}
			catch(Exception e)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				blnFlag=false;
				ProcessException("插入多行失败",e.Message+":第"+i+"条记录");
				
			}
			
			return blnFlag;

		}
		
		/// <summary>
		///重新编译引用该表的视图和存储过程
		/// </summary>
		public bool UpdateSalaryView()
		{
			try
			{
                // Passes the table name to sp_recompile so views and procedures using it are
                // rebuilt after its columns change; errors raise the event directly instead of
                // going through ProcessException, with the same effect.
                string str = "CALL sp_recompile('" + TableName + "')";
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(str);
				return true;
			}
			catch(Exception e)
			{
				this.FireBusinessError(this,new etier.business.BusinessErrorEventArgs(e.Message,"更新视图失败"));
				return false;
			}
		}

		/// <summary>
		/// 加载所有的属性
		/// </summary>
		public void FillCustomColumn()
		{
			DataView dv=null;
			try
			{
				//数据表中的数据,主键
				string str="SELECT "+this.ObjectName +"id as "+this.KeyName+" FROM t_" + this.ObjectName + " where " 
					+ this.ObjectName + "id not in(select " + this.KeyName + " from "+ this.TableName +")";


				// Picks each <name>id of t_<name> with no row here, aliased as KeyName so
				// InsertRows treats it as the key column; InsertRows reports its own failures, and
				// any other exception here is dropped without logging.
				dv=etier.db.DBAccessFactory.GetDBAccess().QueryDataView(str,TableName); 
				if(dv!=null&&dv.Count>0)
				{
					this.InsertRows(dv);
				}
			}
			catch(Exception)
			{
				
			}
		}

		/// <summary>
		/// 根据条件调用视图定义重新计算
		/// </summary>
		public bool RecalculateByCondition(string condition)
		{
			bool blnFlag=false;
			try
			{
				//得到字段结构
				DataView dv=this.GatTableStructure();
				for(int i=0;i<dv.Count;i++)
				{
					// defaultvalue holds a SQL expression, not a literal; each non-empty one
					// becomes UPDATE table SET [column]=(expression).
					string str=dv[i]["defaultvalue"].ToString();
					if(str.Length>0)
					{
						str="update "+this.TableName+" set "+QuoteIdentifier(dv[i]["dbcolumnname"].ToString())+"=("+str+")";
						// An empty condition recalculates every row; UpdateValue passes e.g.
						// customercolumn_trainid='5' to limit it to one record.
						if(condition!=null&&condition.Length>0)
						{
							str=str+" where " + condition;
						}
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(str);
					}
				}
				// Statements run one by one outside a transaction, so a failing expression leaves
				// earlier columns already updated.
				blnFlag=true;
			}
			catch(Exception e)
			{
				ProcessException("重新计算失败 ",e.Message);
			}
			return blnFlag;
		}

	}

}
