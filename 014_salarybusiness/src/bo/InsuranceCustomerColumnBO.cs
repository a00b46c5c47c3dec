/*
 * Keeps a per-record table of user-defined insurance attributes: it changes the table's schema
 * (add, rename, drop and retype columns) and reads and writes rows keyed by
 * customercolumn_insuranceid. SQL is built as strings, with identifiers wrapped by QuoteName and
 * values passed through StringConvert.ToSqlString, then run on the connection from
 * DBAccessFactory. Methods catch exceptions and report them through ProcessException or
 * FireBusinessError, whose handler, attached in the constructor, writes them to Log; the caller
 * sees false or null. UpdateValue follows a single-row write with RecalculateByCondition, which
 * reapplies each column's stored default expression, and UpdateRows first calls FillCustomColumn
 * so every register record has a row before the update runs.
 */
using System;

using etier.business;
using etier.business.common;
using etier.db;
using etier.util;

using humanresource.business;
using static humanresource.business.ABusinessFactory;
using humanresource.business.bi;

 
namespace salary.business.bo
{
	/// <summary>
	/// 保险自定义属性业务类。
	/// </summary>
	public class InsuranceCustomerColumnBO : CustomerColumnBI, BaseBI 
	{
		/// <summary>
		/// Column metadata source used by GatTableStructure, and through it by
		/// RecalculateByCondition.
		/// </summary>
		ColumnDefinitionBI _dbcolumnbi = BusinessFactory.CreateColumnDefinitionBI();
		public event BusinessErrorEventHandler FireBusinessError;
		public InsuranceCustomerColumnBO()
		{
			// Subscribing here gives FireBusinessError a handler from construction on, so
			// ProcessException can raise it without a null check and every reported error reaches
			// Log.
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}
		
		#region BaseBio
		public void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The event args take the message first and the operation text second, the reverse of
			// this method's parameter order.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
            Log.AddLog(e.ErrMsg);
		} 
		#endregion
		public string TableName
		{
			get
			{
				return "t_customercolumn_insurance";
			}
		}
		private static string QuoteName(string name)
		{
			// Wraps a name in brackets and doubles any closing bracket, e.g. a]b becomes [a]]b].
			return "[" + name.Replace("]", "]]") + "]";
		}
		public bool ADDColumn(string colnames, string defaultvalue)
		{
			// A null type falls through to the varchar(1000) default in the overload below.
			return ADDColumn(colnames,null,defaultvalue);
		}
		public bool ADDColumn(string colnames, string etierdatatype,  string defaultvalue)
		{
			bool bln=false;
			try
			{
				// Maps the type label to a SQL type: the numeric label gives decimal(18,2), the
				// integer label gives int, the long-text label gives varchar(5000), and null or
				// any other label keeps varchar(1000). ChangeColumnType repeats this mapping, so
				// the two must be changed together.
				string datatype="varchar(1000)";
				if(etierdatatype=="数字类型")
				{
					datatype="decimal(18,2)";
				}
				else if(etierdatatype=="整数类型")
				{
					datatype="int";
				}
				else if(etierdatatype=="长文本")
				{
					datatype="varchar(5000)";
				}
			
				string strSql=string.Empty;
				// A DEFAULT clause is added only for a non-empty value, always as a quoted string
				// literal; the new column is always nullable.
				if(defaultvalue!=null && defaultvalue.Length>0)
				{
					strSql=" alter table t_customercolumn_insurance add "+QuoteName(colnames)+" "+datatype+ " null DEFAULT '"+StringConvert.ToSqlString(defaultvalue)+"'";
				}
				else
				{
					strSql="  alter table t_customercolumn_insurance add "+QuoteName(colnames)+" "+datatype+ " null ";
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bln=true;
			}
			catch(Exception ex)
			{
				ProcessException("添加自定义属性失败", ex.Message);
			}
			return bln;
		}
		public bool RenameColumn(string oldName,string newName)
		{
			bool bln=false;
			try
			{
				// The access object is cast to SqlServerAccess; if the factory returns another
				// type the cast throws, the error is reported and false is returned.
				bln=((SqlServerAccess)DBAccessFactory.GetDBAccess()).RenameColumn("t_customercolumn_insurance",oldName, newName);
			}
			catch(Exception ex)
			{
				ProcessException("修改自定义属性名称",ex.Message);
			}
			return bln;
		}
		public bool DeleteColumn(string  colnames)
		{
			bool bln=false;
			try
			{
				string strSql=" alter table t_customercolumn_insurance drop column "+QuoteName(colnames); 
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bln=true;
			}
			catch(Exception ex)
			{
				ProcessException("删除自定义属性失败 ",ex.Message);
			}
			return bln;
		}
		public bool ChangeColumnType(string columnname,string etierdatatype)
		{
			bool bln=false;
			try
			{
				string datatype="varchar(1000)";
				if(etierdatatype=="数字类型")
				{
					datatype="decimal(18,2)";
				}
				else if(etierdatatype=="整数类型")
				{
					datatype="int";
				}
				else if(etierdatatype=="长文本")
				{
					datatype="varchar(5000)";
				}
				string strSql=string.Empty;
				strSql="  alter table t_customercolumn_insurance modify column "+QuoteName(columnname) +" "+datatype;
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bln=true;
			}
			catch(Exception ex)
			{
				ProcessException("修改字段类型失败 ",ex.Message);
			}
			return bln;

		}
		public bool DeleteByIDs(string[] ids)
		{
			// Starts true, so an empty array runs no batches and returns true without touching the
			// database.
			bool bln=true;
			try
			{
				// Splits ids into batches of 100, e.g. 250 ids gives 2 full batches plus 1 for the
				// remainder, deleting 100, 100 and 50; countRecord carries the position across
				// batches.
				int multipleRecord=ids.Length/100;						//根据100条记录一个单位作平均划分
				if(ids.Length%100!=0)
				{
					multipleRecord+=1;
				}
				int countRecord=0;										//记录游标的值标示求有多少条记录
					
				for(int i=1;i<=multipleRecord;i++)
				{
					string ids1="";
					for(int j=0;j<100;j++)
					{
						if(countRecord<ids.Length)
						{
							ids1=ids1+"'" +StringConvert.ToSqlString(Convert.ToString(ids[countRecord]))+"',";
							countRecord+=1;
						}
					}
					// Strips the trailing comma left by the loop above.
					ids1=ids1.Remove(ids1.Length-1,1).ToString();
					string strSql="delete from t_customercolumn_insurance where customercolumn_insuranceid in ("+ids1+")";							
					// Each batch runs on its own with no transaction, so if a later batch fails,
					// earlier ones stay deleted and false is returned.
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
			}
			catch(Exception ex)
			{
				ProcessException("删除自定义属性失败",ex.Message);
				bln=false;
			}
			return bln;
		}
		/// <summary>
		/// 修改自定义属性值
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public bool UpdateValue(System.Data.DataView dv)
		{
			bool bln=false;
			try
			{
				// Only the first row of the view is ever written.
				if(dv==null ||dv.Count==0)
				{
					ProcessException("更新值失败 ","更新的记录为空!");
					return false;
				}
				if(dv[0]["customercolumn_insuranceid"].ToString().Length==0)
				{
					ProcessException("更新值失败 ","培训编号不能为空!");
					return false;
				}
				// Modified rows become an UPDATE of every column, the id included; Added rows
				// become an INSERT; any other state writes nothing but still goes on to
				// AcceptChanges and recalculation.
				if(dv.Table.Rows[0].RowState==System.Data.DataRowState.Modified)
				{
					string strSql="update t_customercolumn_insurance set  ";
					for(int i=0;i<dv.Table.Columns.Count;i++)
					{
						string colValue="";
						// Blank or whitespace values are stored as SQL null, not as an empty
						// string; other values are written untrimmed.
						if(dv[0][i].ToString().Trim().Length==0)
						{
							colValue="null";
						}
						else
						{
							colValue="'"+StringConvert.ToSqlString(dv[0][i].ToString())+"'";
						}
						strSql=strSql+QuoteName(dv.Table.Columns[i].ColumnName)+"="+colValue +",";
					}
					strSql=strSql.Remove(strSql.Length-1,1);
					strSql=strSql+" where customercolumn_insuranceid='"+StringConvert.ToSqlString(dv[0]["customercolumn_insuranceid"].ToString())+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				else if(dv.Table.Rows[0].RowState==System.Data.DataRowState.Added)
				{
					string strInsertSql="insert into t_customercolumn_insurance ("; 

					for(int i=0;i<dv.Table.Columns.Count;i++) 
					{
						if(i>0)
						{
							strInsertSql+=",";
						}
						strInsertSql=strInsertSql+QuoteName(dv.Table.Columns[i].ColumnName);
					} 

					strInsertSql+=") VALUES ("; 


					for(int i=0;i<dv.Table.Columns.Count;i++) 
					{
						if(i>0)
						{
							strInsertSql+=",";
						}
						if(dv[0][i].ToString().Trim().Length==0)
						{
							strInsertSql+="null";
						}
						else
						{
							strInsertSql=strInsertSql+"'"+StringConvert.ToSqlString(dv[0][i].ToString())+"'";
						}
					} 

					strInsertSql+=")";

					DBAccessFactory.GetDBAccess().ExecNonQuery(strInsertSql); 
				} 
				// Marks the row Unchanged, so calling again without edits rewrites nothing;
				// recalculation is then limited to this row's id.
				dv.Table.AcceptChanges();
				RecalculateByCondition("customercolumn_insuranceid='"+StringConvert.ToSqlString(dv[0]["customercolumn_insuranceid"].ToString())+"'");
				return true;
			}
			catch(Exception ex)
			{
				ProcessException("更新值失败 ",ex.Message);
			}
			return bln;
		}
		/// <summary>
		/// 得到表结构
		/// </summary>
		/// <returns></returns>
		public System.Data.DataView GatTableStructure()
		{
			System.Data.DataView dv=_dbcolumnbi.QueryByDBObjectname("t_customercolumn_insurance");
			return dv;
		}
		/// <summary>
		/// 得到记录
		/// </summary>
		/// <param name="idvalue"></param>
		/// <returns></returns>
		public System.Data.DataView GetTableValue(string idvalue)
		{
			System.Data.DataView dv=null;
			try
			{
				string strSql="select * from t_customercolumn_insurance ";

				// With no id, the always-false filter returns the table's columns with no rows.
				if(idvalue!=null && idvalue.Length>0)
				{
					strSql=strSql+" where customercolumn_insuranceid='"+StringConvert.ToSqlString(idvalue) +"'";
				}
				else
				{
					strSql+=" where 1=2";
				}
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_customercolumn_insurance");
				// When no row matches, a new Added row is created, carrying the id if one was
				// given, so a later UpdateValue inserts it; without an id UpdateValue rejects that
				// row.
				if(dv!=null && dv.Count==0)
				{
					System.Data.DataRowView drv=dv.AddNew();
					if(idvalue!=null && idvalue.Length>0)
					{
						drv["customercolumn_insuranceid"]=idvalue;
					}
					drv.EndEdit();
				}
			}
			catch(Exception ex)
			{
				ProcessException("得到表记录失败 ",ex.Message);
			}
			// Null when the query fails.
			return dv;
		}
		/// <summary>
		/// 插入多行(用于调入调出)
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public bool InsertRows(System.Data.DataView dv)
		{
			int i=0;
			bool bln=false;
			try
			{
				// Uses only the table columns that also exist in dv, so extra columns in dv are
				// ignored and missing ones get the table defaults.
				System.Data.DataView dvQuery=DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_insurance");
				System.Collections.ArrayList arrList=new System.Collections.ArrayList();

				for(int k=0;k<dvQuery.Count;k++)
				{
					if(dv.Table.Columns[dvQuery[k]["ColumnName"].ToString()]!=null)
					{
						arrList.Add(dvQuery[k]["ColumnName"].ToString());
					}
				}
				
				// All inserts share one transaction: a failing row rolls back every row, and the
				// zero-based index i is added to the reported message.
				DBAccessFactory.GetDBAccess().BeginTransaction(); 
				for(i=0;i<dv.Count;i++) 
				{
					string strInsertSql="INSERT INTO t_customercolumn_insurance ("; 

					for(int j=0;j<arrList.Count;j++) 
					{
						if(j>0)
						{
							strInsertSql+=",";
						}
						strInsertSql=strInsertSql+QuoteName(arrList[j].ToString());
					} 

					strInsertSql+=") VALUES ("; 
					// The id is checked for each row before its values are built; a missing id
					// throws and rolls back the whole batch.
					if(dv[i]["customercolumn_insuranceid"]==null || dv[i]["customercolumn_insuranceid"].ToString().Length==0)
					{
						throw new Exception("插入自定义属性时，培训编号不能为空！");
					}

					for(int j=0;j<arrList.Count;j++) 
					{
						if(j>0)
						{
							strInsertSql+=",";
						}
						// Blank values become null; other values are stored untrimmed.
						if(dv[i][arrList[j].ToString()].ToString().Trim().Length==0)
						{
							strInsertSql+="null";
						}
						else
						{
							strInsertSql=strInsertSql+"'"+StringConvert.ToSqlString(dv[i][arrList[j].ToString()].ToString())+"'";
						}
					} 

					strInsertSql+=")";

					DBAccessFactory.GetDBAccess().ExecNonQuery(strInsertSql); 
				} 

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bln=true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				bln=false;
				ProcessException("插入多行失败",ex.Message+":第"+i+"条记录");
			} 

			return bln;
		}
		/// <summary>
		/// 修改行
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public bool UpdateRows(System.Data.DataView dv)
		{
			int i=0;
			bool bln=false;
			try
			{
				// Inserts rows for register records that lack one. This runs through InsertRows,
				// in its own transaction, before this method's transaction begins.
				FillCustomColumn();
				System.Data.DataView dvQuery=DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_insurance");
				System.Collections.ArrayList arrList=new System.Collections.ArrayList();

				for(int k=0;k<dvQuery.Count;k++)
				{
					if(dv.Table.Columns[dvQuery[k]["ColumnName"].ToString()]!=null)
					{
						arrList.Add(dvQuery[k]["ColumnName"].ToString());
					}
				}
				
				DBAccessFactory.GetDBAccess().BeginTransaction(); 
				for(i=0;i<dv.Count;i++) 
				{
					// Rows with a blank id are skipped without any error.
					if(dv[i]["customercolumn_insuranceid"].ToString().Trim().Length!=0)
					{
						string strInsertSql="UPDATE t_customercolumn_insurance SET "; 

						for(int j=0;j<arrList.Count;j++) 
						{
							if(j>0)
							{
								strInsertSql+=",";
							}
							if(dv[i][arrList[j].ToString()].ToString().Trim().Length==0)
							{
								strInsertSql=strInsertSql+QuoteName(arrList[j].ToString())+"=null";
							}
							else
							{
								// Values are trimmed before storing here, unlike in InsertRows and
								// UpdateValue.
								strInsertSql=strInsertSql+QuoteName(arrList[j].ToString())+"='"+StringConvert.ToSqlString(dv[i][arrList[j].ToString()].ToString().Trim())+"'";
							}
						} 

						strInsertSql=strInsertSql+" WHERE customercolumn_insuranceid='"+StringConvert.ToSqlString(dv[i]["customercolumn_insuranceid"].ToString())+"'";

						DBAccessFactory.GetDBAccess().ExecNonQuery(strInsertSql); 
					}
				} 

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bln=true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				bln=false;
				ProcessException("插入多行失败",ex.Message+":第"+i+"条记录");
			} 

			return bln;
		}
		/// <summary>
		/// 更新薪酬表
		/// </summary>
		/// <returns></returns>
		public bool UpdateSalaryView()
		{
			try
			{
				// Failures here raise the event directly rather than calling ProcessException; the
				// handler logs them the same way.
				DBAccessFactory.GetDBAccess().ExecNonQuery(@"CALL sp_recompile('t_customercolumn_insurance')");
				return true;
			}
			catch(Exception ex)
			{
				FireBusinessError(this,new BusinessErrorEventArgs(ex.Message,"更新视图失败"));
				return false;
			}
		}
		/// <summary>
		/// 给自定义表添加未存在的记录
		/// </summary>
		public void FillCustomColumn()
		{
			System.Data.DataView dv=null;
			try
			{
				// Selects register ids that have no attribute row yet and aliases them to the id
				// column, so InsertRows maps the id as the only column.
				string strSql="SELECT insuranceregisterid as customercolumn_insuranceid FROM t_insuranceregister where insuranceregisterid not in(select customercolumn_insuranceid from t_customercolumn_insurance)";
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_customercolumn_insurance");
				// Errors are left to InsertRows to report, and anything thrown outside it is
				// swallowed by the empty catch.
				if(dv!=null &&dv.Count>0)
				{
					InsertRows(dv);
				}
			}
			catch(Exception)
			{}
		}

		public bool RecalculateByCondition(string condition)
		{
			bool bln=false;
			try
			{
				// Each metadata row whose defaultvalue is non-empty has that value run as a SQL
				// expression in the database, e.g. defaultvalue a+b for column c gives update ...
				// set [c]=(a+b) where condition.
				System.Data.DataView dv=GatTableStructure();
				for(int i=0;i<dv.Count;i++)
				{
					string strValue=dv[i]["defaultvalue"].ToString();
					if(strValue.Length>0)
					{
						strValue="update t_customercolumn_insurance set "+QuoteName(dv[i]["dbcolumnname"].ToString())+"=("+strValue+")";
						// An empty or null condition applies the expression to every row of the
						// table.
						if(condition!=null && condition.Length>0)
						{
							strValue=strValue+" where " + condition;
						}
						DBAccessFactory.GetDBAccess().ExecNonQuery(strValue);
					}
				}
				// The first failing column stops the loop; updates already run for earlier columns
				// stay applied.
				bln=true;
			}
			catch(Exception ex)
			{
				ProcessException("重新计算失败 ",ex.Message);
			}
			return bln;
		}
	}
}
