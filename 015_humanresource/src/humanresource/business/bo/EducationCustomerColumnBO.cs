/*
 * Manages t_customercolumn_education, a table of user-defined extra columns for education records
 * keyed by customercolumn_educationid. It adds, renames, drops and retypes columns with ALTER
 * TABLE, and reads, inserts and updates rows through SQL built as strings. Each public method
 * catches its own exceptions and reports them through ProcessException, which raises
 * FireBusinessError; the constructor wires that event to OnFireBusinessError, which writes to Log.
 * Single records go through GetTableValue and then UpdateValue, and batches go through InsertRows
 * or UpdateRows. Stored default-value expressions are applied to a new row through
 * RecalculateByCondition.
 */
using System;
using System.Data;
using etier.util;
using etier.db;
using etier.business;
using etier.business.common;
using humanresource.business;
using humanresource.business.bi;
using System.Collections;

namespace humanresource.business.bo
{
	public class EducationCustomerColumnBO:CustomerColumnBI,BaseBI
	{
		/// <summary>
		/// 业务层错误响应事件
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Column definitions source: GatTableStructure queries it by table name, and
		/// RecalculateByCondition reads the defaultvalue and dbcolumnname fields of the result.
		/// </summary>
		private ColumnDefinitionBI _dbcolumnbi = ABusinessFactory.BusinessFactory.CreateColumnDefinitionBI();

		public EducationCustomerColumnBO()
		{
			// Subscribing here means FireBusinessError always has at least this handler, so
			// ProcessException and UpdateSalaryView can raise it without a null check.
			FireBusinessError += new  BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary> 
		/// 异常事件触发
		/// </summary>
		public  void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// BusinessErrorEventArgs takes the message first and the operation text second, the
			// reverse of this method's parameter order.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
	
		/// <summary>
		/// 创建被影响操作的异常事件处理对象
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected  void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			//this is where you could gererate the Error Information by calling a sub to carry on
			Log.AddLog(e.ErrMsg);
		}
		
		/// <summary>
		/// Only UpdateSalaryView reads this property; the other methods repeat the table name as a
		/// literal, so a rename must change both.
		/// </summary>
		public string TableName
		{
			get
			{
				return "t_customercolumn_education";
			}
		}

		public bool ADDColumn(string colnames,string defaultvalue)
		{
			// A null type matches none of the labels in the three-argument overload, so the new
			// column becomes varchar(1000).
			return ADDColumn(colnames,null,defaultvalue);
		}

		private static string QuoteIdentifier(string name)
		{
			// Wraps the name in square brackets and doubles any closing bracket, so a]b becomes
			// [a]b]] and is read as one identifier.
			return "["+name.Replace("]","]]")+"]";
		}

		public bool ADDColumn(string colnames,string etierdatatype,string defaultvalue)
		{
			bool bRes = false;
			try
			{
				// Maps the type labels as they stand: 数字类型 to decimal(18,2), 整数类型 to int, 长文本 to
				// varchar(5000), and any other label, including null, to varchar(1000).
				// ChangeColumnType repeats this mapping, so keep the two in step.
				string datatype="varchar(1000)";
				if (etierdatatype=="数字类型")
				{
					datatype="decimal(18,2)";
				}
				else if (etierdatatype=="整数类型")
				{
					datatype="int";
				}
				else if (etierdatatype=="长文本")
				{
					datatype="varchar(5000)";
				}

				string strSql=string.Empty;
				// A non-empty default is added as a quoted literal escaped by
				// StringConvert.ToSqlString; a null or empty default gives no DEFAULT clause. The
				// column is nullable in both cases.
				if (defaultvalue!=null&&defaultvalue.Length>0)
				{
					strSql=" alter table t_customercolumn_education add "+QuoteIdentifier(colnames) + " "+datatype +" null DEFAULT '"+StringConvert.ToSqlString(defaultvalue)+"'";
				}
				else
				{
					strSql="  alter table t_customercolumn_education add "+QuoteIdentifier(colnames) +" "+datatype +" null ";
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRes=true;
			}
			catch(Exception e)
			{
				ProcessException("添加自定义属性失败", e.Message);
			}
		
			return bRes;
		}
		public bool RenameColumn(string oldName,string newName)
		{
			bool bRes = false;
			try
			{
				// The cast to SqlServerAccess throws if the factory returns another access type;
				// that exception is caught below, reported, and false is returned.
				bRes=((SqlServerAccess)DBAccessFactory.GetDBAccess()).RenameColumn("t_customercolumn_education",oldName,newName);
			}
			catch(Exception e)
			{
				ProcessException("修改自定义属性名称", e.Message);
			}
		
			return bRes;
		}

		public bool  DeleteColumn(string colnames)
		{
			bool bRes = false;
			try
			{
				string strSql=" alter table t_customercolumn_education drop column "+ QuoteIdentifier(colnames) ;
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRes=true;
			}
			catch(Exception e)
			{
				ProcessException("删除自定义属性失败 ", e.Message);
			}
			return bRes;
		}

		public bool  ChangeColumnType(string columnname,string etierdatatype)
		{
			bool bRes = false;
			try
			{
				string datatype="varchar(1000)";
				if (etierdatatype=="数字类型")
				{
					datatype="decimal(18,2)";
				}
				else if (etierdatatype=="整数类型")
				{
					datatype="int";
				}
				else if (etierdatatype=="长文本")
				{
					datatype="varchar(5000)";
				}
				string strSql=string.Empty;
				// Uses the same label-to-type mapping as ADDColumn, but no default clause is
				// emitted here.
				strSql="  alter table t_customercolumn_education modify column "+QuoteIdentifier(columnname)+" "+datatype;
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRes=true;
			}
			catch(Exception e)
			{
				ProcessException("修改字段类型失败 ", e.Message);
			}
			return bRes;
		}
		public bool DeleteByIDs(string[] ids)
		{
			bool bRes = true;
			try
			{
				// Deletes in batches of at most 100 ids per IN list: 250 ids give 250/100 = 2,
				// plus 1 for the remainder, so three statements of 100, 100 and 50. Null ids are
				// sent as empty strings.
				int maxcount=ids.Length/100;
				if ((ids.Length%100)!=0) maxcount=maxcount+1;
				int recordcount=0;
				string strids="";
				for (int i=1;i<=maxcount;i=i+1)
				{
					strids="";
					int count=0;
					while ((count<100)&&(recordcount<ids.Length))
					{
						strids=strids+"'"+StringConvert.ToSqlString(ids[recordcount]??"")+"',";
						recordcount=recordcount+1;
						count=count+1;
					}
					// Drops the trailing comma. An empty array gives maxcount 0, so nothing runs
					// and true is returned. Batches run without a transaction, so a failure in a
					// later batch leaves earlier deletions in place and returns false.
					strids=strids.Remove(strids.Length - 1, 1).ToString();
					string strSql="delete from t_customercolumn_education where customercolumn_educationid in ("+strids+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
			}
			catch(Exception e)
			{
				ProcessException("删除自定义属性失败", e.Message);
				bRes = false;
			}
			return bRes;
		}
		public bool UpdateValue(DataView dv)
		{
			bool bRes = false;
			try
			{
				// Only the first row of the view is ever written.
				if (dv==null||dv.Count==0)
				{
					ProcessException("更新值失败 ","更新的记录为空!");
					return false;
				}

				if (dv[0]["customercolumn_educationid"].ToString().Length==0)
				{
					ProcessException("更新值失败 ","培训编号不能为空!");
					return false;
				}


				// The first table row's state picks the statement: Modified builds an UPDATE,
				// Added builds an INSERT, and any other state writes nothing but still accepts
				// changes and returns true.
				if (dv.Table.Rows[0].RowState==DataRowState.Modified)
				{
					string strSql="update t_customercolumn_education set  ";
					for (int i=0;i<dv.Table.Columns.Count;i=i+1)
					{
						string strfieldvalue="";
						// Blank or whitespace-only values become SQL null; every other value is
						// sent as a quoted, escaped string.
						if(dv[0][i].ToString().Trim().Length==0)
						{
							strfieldvalue= "null";
						}
						else
						{
							strfieldvalue= "'"+StringConvert.ToSqlString(dv[0][i].ToString())+"'";
						}
						// Every column is set, including customercolumn_educationid itself.
						strSql=strSql+QuoteIdentifier(dv.Table.Columns[i].ColumnName)+"="+strfieldvalue+",";
					}
					strSql=strSql.Remove(strSql.Length - 1, 1);
					strSql=strSql+ " where customercolumn_educationid='"+StringConvert.ToSqlString(dv[0]["customercolumn_educationid"].ToString())+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				else if (dv.Table.Rows[0].RowState==DataRowState.Added)
				{
					string strsqlins="insert into t_customercolumn_education (";
					for (int rc=0;rc<dv.Table.Columns.Count;rc=rc+1)
					{
						if (rc>0)
						{
							strsqlins=strsqlins+",";
						}
						strsqlins=strsqlins+QuoteIdentifier(dv.Table.Columns[rc].ColumnName);

					}
					strsqlins=strsqlins+") VALUES (";
					for (int rc=0;rc<dv.Table.Columns.Count;rc=rc+1)
					{
						if (rc>0) 
						{
							strsqlins=strsqlins+",";
						}
						if(dv[0][rc].ToString().Trim().Length==0)
						{
							strsqlins= strsqlins +"null";
						}
						else
						{
							strsqlins=strsqlins+ "'"+StringConvert.ToSqlString(dv[0][rc].ToString())+"'";
						}
					}
					strsqlins=strsqlins+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strsqlins);
					// After the insert, stored default expressions are applied only to the new
					// row.
					RecalculateByCondition("customercolumn_educationid='"+StringConvert.ToSqlString(dv[0]["customercolumn_educationid"].ToString())+"'");
				}

				// Accepting changes marks the rows Unchanged, so calling again without edits
				// writes nothing.
				dv.Table.AcceptChanges();
				
				return true;
			}
			catch(Exception e)
			{
				ProcessException("更新值失败 ", e.Message);
			}
			return bRes;
		}

		public DataView  GatTableStructure()
		{
			DataView dv=null;
			dv= _dbcolumnbi.QueryByDBObjectname("t_customercolumn_education");
			return dv;
		}

		public DataView  GetTableValue(string idvalue)
		{
			DataView dv=null;
			try
			{
				string strSql="select * from t_customercolumn_education ";
				if (idvalue!=null&&idvalue.Length>0)
				{
					strSql=strSql+" where customercolumn_educationid='"+StringConvert.ToSqlString(idvalue)+"'";
				}
				else
				{
					// With no id, the condition 1=2 returns no rows but keeps the column schema,
					// so an empty row can be added below.
					strSql=strSql+" where 1=2";
				}
				dv= DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_customercolumn_education");
				if (dv!=null&&dv.Count==0)
				{
					// When no record exists, the new row is ended so it joins the table as Added,
					// and UpdateValue will then insert it. For example, GetTableValue("E01") for a
					// missing record returns one Added row whose id is E01.
					DataRowView drvnew=dv.AddNew();
					if (idvalue!=null&&idvalue.Length>0)
					{
						drvnew["customercolumn_educationid"]=idvalue;
					}
					drvnew.EndEdit();
				}
			}
			catch(Exception e)
			{
				ProcessException("得到表记录失败 ", e.Message);
			}
			return dv;
		}
		

		public bool InsertRows(DataView dv)
		{
			int i=0;
			bool ret=false;
			try
			{
				// Keeps only columns found both in the table's field list and in dv, so extra
				// columns in dv are ignored and absent ones are not written.
				DataView dvfield=DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_education");
				ArrayList arrycolumnname = new ArrayList();
				for (int j=0; j<dvfield.Count; j++)
				{
					if (dv.Table.Columns[dvfield[j]["ColumnName"].ToString()]!=null)
						arrycolumnname.Add(dvfield[j]["ColumnName"].ToString());
				}
				// All rows share one transaction: any failure rolls back every insert, and the
				// message gives the zero-based index i of the failing row.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for (i=0;i<dv.Count;i++)
				{
					string strsqlins="INSERT INTO t_customercolumn_education (";
					for (int rc=0;rc<arrycolumnname.Count;rc=rc+1)
					{
						if (rc>0)
						{
							strsqlins=strsqlins+",";
						}
						strsqlins=strsqlins+QuoteIdentifier(arrycolumnname[rc].ToString());
					}
					strsqlins=strsqlins+") VALUES (";
					//这里调用的，一定带有主健的。
					if (dv[i]["customercolumn_educationid"]==null||dv[i]["customercolumn_educationid"].ToString().Length==0)
					{
						// Throwing inside the transaction rolls back the rows already inserted by
						// this call.
						throw new Exception("插入自定义属性时，培训编号不能为空！");
					}

					for (int rc=0;rc<arrycolumnname.Count;rc=rc+1)
					{
						if (rc>0) 
						{
							strsqlins=strsqlins+",";
						}
						if(dv[i][arrycolumnname[rc].ToString()].ToString().Trim().Length==0)
						{
							strsqlins= strsqlins +"null";
						}
						else
						{
							strsqlins=strsqlins+ "'"+StringConvert.ToSqlString(dv[i][arrycolumnname[rc].ToString()].ToString())+"'";
						}
					}
					strsqlins=strsqlins+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strsqlins);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				ret=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ret=false;
				ProcessException("插入多行失败",e.Message+":第"+i+"条记录");
			}
			return ret;
		}
		public bool UpdateRows(DataView dv)
		{
			int i=0;
			bool ret=false;
			try
			{
				// FillCustomColumn inserts through InsertRows, which opens and ends its own
				// transaction, so it runs before this method opens one. Its inserts stay committed
				// even if the updates below fail.
				FillCustomColumn();
				DataView dvfield=DBAccessFactory.GetDBAccess().QueryFieldDataView("t_customercolumn_education");
				ArrayList arrycolumnname = new ArrayList();
				for (int j=0; j<dvfield.Count; j++)
				{
					if (dv.Table.Columns[dvfield[j]["ColumnName"].ToString()]!=null)
						arrycolumnname.Add(dvfield[j]["ColumnName"].ToString());
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for (i=0;i<dv.Count;i++)
				{
					// Rows with a blank id are skipped rather than causing a failure.
					if (dv[i]["customercolumn_educationid"].ToString().Trim().Length!=0)
					{
						string strsqlins="UPDATE t_customercolumn_education SET ";
						for (int rc=0;rc<arrycolumnname.Count;rc=rc+1)
						{
							if (rc>0)
							{
								strsqlins=strsqlins+",";
							}
							if(dv[i][arrycolumnname[rc].ToString()].ToString().Trim().Length==0)
							{
								strsqlins= strsqlins + QuoteIdentifier(arrycolumnname[rc].ToString())+"=null" ;
							}
							else
							{
								// Unlike UpdateValue and InsertRows, non-blank values are trimmed
								// before they are written here.
								strsqlins=strsqlins+ QuoteIdentifier(arrycolumnname[rc].ToString())+"='"+StringConvert.ToSqlString(dv[i][arrycolumnname[rc].ToString()].ToString().Trim())+"'";
							}
						}
						strsqlins=strsqlins+" WHERE customercolumn_educationid='"+StringConvert.ToSqlString(dv[i]["customercolumn_educationid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strsqlins);
					}
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				ret=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ret=false;
				ProcessException("插入多行失败",e.Message+":第"+i+"条记录");
			}
			return ret;
		}
		public  bool UpdateSalaryView()
		{
			try
			{
				// Sends sp_recompile for TableName through ExecNonQuery, and reports failure by
				// raising FireBusinessError directly.
				DBAccessFactory.GetDBAccess().ExecNonQuery("CALL sp_recompile('"+ TableName +"')");
				return true;
			}
			catch(Exception e)
			{
				FireBusinessError(this,new BusinessErrorEventArgs(e.Message,"更新视图失败"));
				return false;
			}
		}

		public void FillCustomColumn()
		{
			DataView dv=null;
			try
			{
				// Finds education ids that have no row here and aliases them to
				// customercolumn_educationid so InsertRows finds the key column. If t_education
				// holds A, B and C and only A is present, rows B and C are inserted with only the
				// id set.
				string strSql="SELECT educationid as customercolumn_educationid FROM t_education where educationid not in(select customercolumn_educationid from t_customercolumn_education)";
				dv= DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_customercolumn_education");
				if (dv!=null&&dv.Count>0)
				{
					InsertRows(dv);
				}
				

			}
			catch(Exception)
			{
			}
		}

		public bool RecalculateByCondition(string condition)
		{
			bool ret=false;
			try
			{
				DataView dv=this.GatTableStructure();
				for (int i=0;i<dv.Count;i=i+1)
				{
					string defaultv= dv[i]["defaultvalue"].ToString();
					if (defaultv.Length>0)
					{
						// Each stored default is placed in the SET clause as a raw SQL expression
						// in parentheses, not a quoted literal, and columns with an empty default
						// are skipped. A null or empty condition updates every row in the table.
						defaultv="update t_customercolumn_education set "+QuoteIdentifier(dv[i]["dbcolumnname"].ToString())+"=("+defaultv+")";
						if (condition!=null &&condition.Length>0)
						{
							defaultv=defaultv+" where "+condition;
						}
						DBAccessFactory.GetDBAccess().ExecNonQuery(defaultv);	
					}
				}
				// True is returned only after every column is processed; a failure partway through
				// leaves the earlier updates applied.
				ret=true;
			}
			catch(Exception e)
			{
				ProcessException("重新计算失败 ", e.Message);
			}
			return ret;
		}
	}
}
