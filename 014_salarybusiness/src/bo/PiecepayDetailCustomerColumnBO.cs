/*
 * Maintains an extra table of user-defined columns for piece-pay detail records: it adds, renames,
 * drops and retypes columns with ALTER TABLE statements, and reads and writes rows keyed by
 * customercolumn_piecepaydetailid. Column structure comes from a column-definition business
 * object, and each column's defaultvalue entry is run as a SQL expression by
 * RecalculateByCondition. Before updates or recalculation, FillCustomColumn inserts any piece-pay
 * detail ids that are missing from the table. Failures are caught, reported through
 * ProcessException and returned as false instead of being thrown.
 */
using System;
using etier.util;
using etier.business;
using etier.business.common;
using etier.db;
using System.Data;
using humanresource.business;
using humanresource.business.bi;

namespace salary.business.bo
{
	/// <summary>
	/// Implements CustomerColumnBI for the piece-pay detail custom column table; each public
	/// operation catches its own exceptions and reports them through FireBusinessError.
	/// </summary>
	public class PiecepayDetailCustomerColumnBO :CustomerColumnBI
	{
		/// <summary>
		/// Backing delegate for FireBusinessError; ProcessException and UpdateSalaryView invoke it
		/// directly.
		/// </summary>
		private BusinessErrorEventHandler _fireBusinessError;
		public event BusinessErrorEventHandler FireBusinessError
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{_fireBusinessError+=value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{_fireBusinessError-=value;}
		}
        /// <summary>
        /// 字段定义
        /// </summary>
        private humanresource.business.bi.ColumnDefinitionBI _dbcolumnbi=humanresource.business.ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();
        
		/// <summary>
		/// Subscribes OnFireBusinessError here, so by default every reported error is written to
		/// the log.
		/// </summary>
		public PiecepayDetailCustomerColumnBO()
		{
			_fireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}
		/// <summary>
		/// Raises the error event with the message first and the operation description second,
		/// matching the BusinessErrorEventArgs constructor order used elsewhere.
		/// </summary>
		public void ProcessException(string strOperateInfo,string strErrMsg)
		{
			_fireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}
		/// <summary>
		/// 得到自定义列的表名
		/// </summary>
		public string TableName
		{
			get{return "t_customercolumn_piecepaydetail";}
		}
		/// <summary>
		/// Wraps an identifier in square brackets and doubles any closing bracket, so a name such
		/// as a]b becomes [a]]b].
		/// </summary>
		private static string QuoteName(string name)
		{
			return "[" + name.Replace("]", "]]") + "]";
		}
		/// <summary>
		/// 给表添加显示列，全部按字符型存储
		/// 如果添加失败则抛出异常
		/// </summary>
		/// <param name="colnames">列名</param>
		/// <param name="defaultvalue">缺省值</param>
		/// <returns></returns>
		public bool ADDColumn(string colnames,string defaultvalue)
		{
			// Passing null as the type falls through to the varchar(1000) branch of the
			// three-argument overload.
			return ADDColumn(colnames,null,defaultvalue);
		}
		/// <summary>
		/// 给表添加显示列
		/// 如果添加失败则抛出异常
		/// </summary>
		/// <param name="colnames">列名</param>
		/// <param name="etierdatatype">数据类型</param>
		/// <param name="defaultvalue">缺省值</param>
		/// <returns></returns>
		public bool ADDColumn(string colnames,string etierdatatype,string defaultvalue)
		{
			bool bl=false;
			string strsql="";
			try
			{
				//根据数据类型得到数据库数据类型
				string dbdatatype;
				// Maps the type name to a column type: the numeric name gives decimal(18,2), the
				// integer name gives int, the long-text name gives varchar(5000), and any other
				// value, including null, gives varchar(1000).
				if(etierdatatype=="数字类型")
				{
					dbdatatype="decimal(18,2)";
				}
				else if(etierdatatype=="整数类型")
				{
					dbdatatype="int";
				}
				else if(etierdatatype=="长文本")
				{
					dbdatatype="varchar(5000)";
				}
				else
				{
					dbdatatype="varchar(1000)";
				}
				//用于解决自定义列不能空赋值的问题
				if (defaultvalue!=null&&defaultvalue.Length>0)
				{
					// A non-empty default becomes a DEFAULT constraint with the value quoted as a
					// string literal; the column is added as nullable in both branches.
					strsql=" alter table "+this.TableName+" add "+QuoteName(colnames)+" "+dbdatatype+ " null DEFAULT '"+  StringConvert.ToSqlString(defaultvalue) + "'";   					
				}
				else
				{
					strsql="  alter table "+this.TableName+" add "+QuoteName(colnames)+" "+dbdatatype+ " null " ;
				}
				
				DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
				bl=true;
			}
			catch(Exception e)
			{
				ProcessException("添加自定义属性失败",e.Message);
			}
            return bl;
		}

		/// <summary>
		/// 将评工表自定义字段的字段名称进行更新
		/// 更新成功前提是：
		/// 1、该列已经存在
		/// 2、该列还没有数据
		/// 3、新字段名称与表中原字段名称不能重名
        /// 非空自定义属性不允许修改，否者会出错。
		/// </summary>
		/// <param name="oldName">原属性名称</param>
		/// <param name="newName">新属性名称</param>
        /// <returns></returns>
		public bool RenameColumn(string oldName,string newName)
		{
			bool returnValue = false;
			try
			{
                // Casts the shared database access object to SqlServerAccess, so this call only
                // works when the factory returns that type.
                returnValue = ((SqlServerAccess)DBAccessFactory.GetDBAccess()).RenameColumn(this.TableName, oldName, newName);
			}
			catch(Exception e)
			{
				ProcessException("修改自定义属性名称",e.Message);
			}
			return returnValue;
		}
		/// <summary>
		/// 删除显示列
		/// 如果添加失败则抛出异常
		/// </summary>
		/// <param name="colnames"></param>
		/// <returns>操作结果</returns>
		public bool DeleteColumn(string colnames)
		{
			bool bl=false;
			string strsql="";
			try
			{
				// Drops the column from the table; any DEFAULT constraint added by ADDColumn is
				// not removed first.
				strsql=" alter table "+this.TableName+" drop column "+QuoteName(colnames)+"";
				DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
				bl=true;
			}
			catch (Exception e)
			{
				ProcessException("删除自定义属性失败 ",e.Message);
			}
			return bl;
		}
		/// <summary>
		/// 改变字段的数据类型
		/// 要求字段下的值可以转换为目的类型值
		/// </summary>
		/// <param name="columnname"></param>
		/// <param name="etierdatatype"></param>
		/// <returns></returns>
		public bool ChangeColumnType(string columnname,string etierdatatype)
		{
			string strsql="";
			bool bl=false;
			try
			{
				//根据数据类型得到数据库数据类型
				string dbdatatype;
				// Uses the same type-name mapping as ADDColumn, so a column changed here gets the
				// same database type it would get if it were added with that type.
				if(etierdatatype=="数字类型")
				{
					dbdatatype="decimal(18,2)";
				}
				else if(etierdatatype=="整数类型")
				{
					dbdatatype="int";
				}
				else if(etierdatatype=="长文本")
				{
					dbdatatype="varchar(5000)";
				}
				else
				{
					dbdatatype="varchar(1000)";
				}
				
				strsql="  alter table "+this.TableName+" modify column "+QuoteName(columnname)+" "+dbdatatype+ "" ;
				DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
				bl=true;
			}
			catch (System.Exception e)
			{
				ProcessException("修改字段类型失败 ",e.Message);
			}
			return bl;
		}
		//删除 主控表对应表自定义属性的相应值
		public bool DeleteByIDs(string[] ids)
		{
			bool bl=true;;
			try
			{
				//分100一组删除 
				int cou=ids.Length/100;
				if(ids.Length%100!=0)
					cou=cou+1;
				int i=0;
				for(int j=1;j<=cou;j++)
				{
					string values="";
					for(int k=0;k<100;k++)
					{
							// The shared index i continues across batches, and the last batch
							// stops once the array ends; a null id is sent as an empty string
							// literal.
							if(i<ids.Length)
							{
								values=values+"'"+(ids[i]==null?"":StringConvert.ToSqlString(ids[i]))+"',";
									i++;
							}
					}
					//删除最后一个逗号
					values=values.Remove(values.Length-1,1).ToString();
					//生成语句
					string sql="delete from "+this.TableName+" where customercolumn_piecepaydetailid"+" in ("+values+")";
					//执行
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				
			}
			catch (System.Exception e)
			{
				ProcessException("删除自定义属性失败",e.Message);
				bl=false;
			}
			return bl;
		}
		/// <summary>
		/// 修改单条记录 
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public bool UpdateValue(DataView dv)
		{
			bool bl=false;
			try
			{
				if(dv==null||dv.Count==0)
				{
					ProcessException("更新值失败 ","更新的记录为空!");
					return false;
				}
				// The row must carry a non-empty id, because the UPDATE's WHERE clause and the
				// recalculation both depend on it.
				if(dv[0]["customercolumn_piecepaydetailid"].ToString().Length==0)
				{
					ProcessException("更新值失败 ","培训编号不能为空!");
					return false;
				}
				if(dv.Table.Rows[0].RowState==DataRowState.Modified)
				{
					string strsql="update "+this.TableName+" set  ";
					for(int i=0;i<dv.Table.Columns.Count;i++)
					{
						string tempvalue="";
						// A value that is empty or whitespace is written as SQL null; any other
						// value is written as a quoted string and left for the database to convert
						// to the column type.
						if(dv[0][i].ToString().Trim().Length==0)
						{
							tempvalue="null";
						}
						else
						{
							//加‘’
							tempvalue="'"+StringConvert.ToSqlString(dv[0][i].ToString())+"'";
						}
						// Every column in the view, including the id column, is written into the
						// SET list.
						strsql=strsql+QuoteName(dv.Table.Columns[i].ColumnName)+"="+tempvalue+",";
						
					}
					//删除最后一个逗号
					strsql=strsql.Remove((strsql.Length-1),1);
					strsql=strsql+" where customercolumn_piecepaydetailid='"+StringConvert.ToSqlString(dv[0]["customercolumn_piecepaydetailid"].ToString())+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
				}
				else if(dv.Table.Rows[0].RowState==DataRowState.Added)
				{
					string strsql="insert into "+this.TableName+" (";
					for(int j=0;j<dv.Table.Columns.Count;j++)
					{
						if(j>0)
							strsql+=",";
						strsql=strsql+QuoteName(dv.Table.Columns[j].ColumnName);
					}
					strsql+=") VALUES (";
					for(int j=0;j<dv.Table.Columns.Count;j++)
					{
						if(j>0)
							strsql+=",";
						if(dv[0][j].ToString().Trim().Length==0)
							strsql+="null";
						else
							strsql=strsql+"'"+StringConvert.ToSqlString(dv[0][j].ToString())+"'";
					}
					strsql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
				}
				// Marks the row as unchanged so a second save does not repeat the same statement;
				// an Unchanged row skips both branches but is still recalculated.
				dv.Table.AcceptChanges();
				RecalculateByCondition("customercolumn_piecepaydetailid='"+StringConvert.ToSqlString(dv[0]["customercolumn_piecepaydetailid"].ToString())+"'");
				bl=true;
				
			}
			catch(Exception e)
			{
				ProcessException("更新值失败 ",e.Message);
			}
			return bl;
		}
		/// <summary>
		/// 得到表的结构
		/// </summary>
		/// <returns></returns>
		public System.Data.DataView GatTableStructure()
		{
			// Returns the column definitions registered for this table; RecalculateByCondition
			// reads their dbcolumnname and defaultvalue fields.
			DataView dv=_dbcolumnbi.QueryByDBObjectname(this.TableName);
			return dv;
		}
		/// <summary>
		/// 得到表的值
		/// </summary>
		/// <returns></returns>
		public DataView GetTableValue(string idvalue)
		{
			DataView dv=null;
			try
			{
				// With no id, the query uses the always-false condition 1=2, so it returns only
				// the table's column layout.
				string strsql="select * from "+this.TableName+" ";
				if(idvalue!=null&&idvalue.Length>0)
					strsql=strsql+" where customercolumn_piecepaydetailid='"+StringConvert.ToSqlString(idvalue)+"'";
				else
					strsql+=" where 1=2";
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strsql,this.TableName);
				// When no row matches, a blank row is added and given the id if one was supplied;
				// after EndEdit its RowState is Added, which leads UpdateValue to insert it.
				if(dv!=null&&dv.Count==0)
				{
					System.Data.DataRowView dr=dv.AddNew();
					if(idvalue!=null&&idvalue.Length>0)
						dr["customercolumn_piecepaydetailid"]=idvalue;
					dr.EndEdit();
				}
			}
			catch(Exception e)
			{
				ProcessException("得到表记录失败 ",e.Message);
			}
			return dv;
		}

		/// <summary>
		/// 插入自定义属性值(插入多行)
		/// </summary>
		/// <param name="dv">要存储的字段数据（dataview必须带有计件明细编号，其他字段必须已经存在数据库中）</param>
		/// <returns></returns>
		public bool InsertRows(DataView dv)
		{
			int i=0;
			bool returnValue=false;
			try
			{
				//得到自定义属性表的字段
				DataView dv1=DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_piecepaydetail");
				//得到要修改的字段
				System.Collections.ArrayList als=new System.Collections.ArrayList();
				// Only columns that exist both in the database table and in the view are written;
				// extra columns in the view are ignored.
				for(int j=0;j<dv1.Count;j++)
				{
					if(dv.Table.Columns[dv1[j]["ColumnName"].ToString()]!=null)
						als.Add(dv1[j]["ColumnName"].ToString());
				}
				//启动事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for(i=0;i<dv.Count;i++)
				{
					
					string strsql="INSERT INTO "+this.TableName+" (";
					for(int j=0;j<als.Count;j++)
					{
						if(j>0)
							strsql+=",";
						strsql=strsql+QuoteName(als[j].ToString());
					}
					strsql+=") VALUES (";
					// A row with an empty id throws, which rolls back the whole batch; the error
					// message reports the failing index i.
					if(dv[i]["customercolumn_piecepaydetailid"]==null||dv[i]["customercolumn_piecepaydetailid"].ToString().Length==0)
						throw new Exception("插入自定义属性时，培训编号不能为空！");
					for(int j=0;j<als.Count;j++)
					{
						if(j>0)
							strsql+=",";
						if(dv[i][als[j].ToString()].ToString().Trim().Length==0)
							strsql+="null";
						else
							strsql=strsql+"'"+StringConvert.ToSqlString(dv[i][als[j].ToString()].ToString())+"'";
					}
					strsql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				returnValue=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				returnValue=false;
				ProcessException("插入多行失败",e.Message+":"+"第"+i+"条记录");
			}
			return returnValue;
		}

		/// <summary>
		/// 更新自定义属性值(更新多行)
		/// </summary>
		/// <param name="dv">要存储的字段数据（dataview必须带有计件明细编号，其他字段必须已经存在数据库中）</param>
		/// <returns></returns>
		public bool UpdateRows(DataView dv)
		{
			int i=0;
			bool returnValue=false;
			try
			{
				// Adds missing ids first; FillCustomColumn runs its own InsertRows transaction
				// before this method starts its transaction.
				FillCustomColumn();
				DataView dv1=DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_piecepaydetail");
				//得到要修改的字段
				System.Collections.ArrayList als=new System.Collections.ArrayList();
				for(int j=0;j<dv1.Count;j++)
				{
					if(dv.Table.Columns[dv1[j]["ColumnName"].ToString()]!=null)
						als.Add(dv1[j]["ColumnName"].ToString());
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for(i=0;i<dv.Count;i++)
				{
					// Rows with an empty id are skipped without raising an error, so only rows
					// that already have an id are updated.
					if(dv[i]["customercolumn_piecepaydetailid"].ToString().Trim().Length!=0)//修改
					{
						string strsql="UPDATE "+this.TableName+" SET ";
						for(int j=0;j<als.Count;j++)
						{
							if(j>0)
								strsql+=",";
							if(dv[i][als[j].ToString()].ToString().Trim().Length==0)
								strsql=strsql+QuoteName(als[j].ToString())+"=null";
							else
								strsql=strsql+QuoteName(als[j].ToString())+"='"+StringConvert.ToSqlString(dv[i][als[j].ToString()].ToString().Trim())+"'";
						}
						strsql=strsql+" WHERE customercolumn_piecepaydetailid='"+StringConvert.ToSqlString(dv[i]["customercolumn_piecepaydetailid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
					}
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				returnValue=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				returnValue=false;
				// Uses the same operation text as InsertRows, so a logged message does not show
				// whether an insert or an update failed.
				ProcessException("插入多行失败",e.Message+":"+"第"+i+"条记录");
			}
			return returnValue;
		}
        /// <summary>
        /// 更新视图
        /// </summary>
        /// <returns></returns>
		public bool UpdateSalaryView()
		{
            try
            {
                // Reports failure by invoking the error delegate directly instead of calling
                // ProcessException, with the arguments in the same order.
                DBAccessFactory.GetDBAccess().ExecNonQuery("CALL sp_recompile('t_customercolumn_piecepaydetail')");
                return true;
            }
            catch (Exception e)
            {
                _fireBusinessError(this, new BusinessErrorEventArgs(e.Message, "更新视图失败"));
                return false;
            }
		}
        /// <summary>
        /// 为自定义属性表填补缺少的计件明细编号
        /// </summary>
		public void FillCustomColumn()
		{
			DataView dv=null;
			try
			{
				// Selects piece-pay detail ids that have no row in this table, aliased to the id
				// column name so InsertRows can match its columns.
				string strsql="SELECT piecepaydetailid as customercolumn_piecepaydetailid FROM t_piecepaydetail where piecepaydetailid not in(select customercolumn_piecepaydetailid from t_customercolumn_piecepaydetail)";   
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strsql,"t_customercolumn_piecepaydetail"); 
				if(dv!=null&&dv.Count>0)
					this.InsertRows(dv);
			}
			catch(Exception)
			{
			}
		}
		/// <summary>
		/// 重新计算
		/// </summary>
		/// <returns></returns>
		public bool RecalculateByCondition(string condition)
		{
			bool bl=false;
			try
			{
				//得到表头
				DataView dv=GatTableStructure();
				//先判断是否有表头自定义属性放自定义属性表，有则增加
				this.FillCustomColumn();
				for(int i=0;i<dv.Count;i++)
				{
					string strsql=dv[i]["defaultvalue"].ToString();
					if(strsql.Length>0)
					{
						// The stored defaultvalue text is placed in parentheses as a SQL
						// expression; with the condition from UpdateValue, only the row with that
						// id is recalculated.
						strsql="update "+this.TableName+" set "+QuoteName(dv[i]["dbcolumnname"].ToString())+"=("+strsql+")";   
						if(condition!=null&&condition.Length>0)
							strsql=strsql+" where "+condition;
						DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
					}
				}
				bl=true;
			}
			catch(Exception e)
			{
				ProcessException("重新计算失败 ",e.Message);
			}
			return bl;
		}
	}
}
