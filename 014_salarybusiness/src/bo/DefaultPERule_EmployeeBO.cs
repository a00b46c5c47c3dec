/*
 * Maps rows of t_perule_employee, holding the columns perule_employeeid, peruleid and employeeid,
 * onto three string properties. It reads, counts, deletes, updates and inserts those rows with SQL
 * text built by concatenation. Single-record calls work on the object's own properties: Retrieve
 * fills them by key, Update either rewrites the row with that key or hands over to Insert, and
 * Insert takes its key from NewID. UpdateRows and InsertRows instead walk a DataView inside one
 * transaction, reusing NewID and Delete along the way. No method rethrows; failures go through
 * ProcessException to the log and surface only as false, null or -1.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using etier.business;
using etier.business.common;
using etier.db;
using etier.util;
using salary.business.bi;

namespace salary.business.bo
{
	/// <summary>
	/// BusinessObject:pERule_EmployeeBO
	/// </summary>
	public class DefaultPERule_EmployeeBO : DefaultPERule_EmployeeBI
	{
		#region 私有的class全局变量
		/// <summary>
		/// Key of the current record. Retrieve, Delete and Update key on it, Insert overwrites it,
		/// and UpdateRows overwrites it through IDValue while deleting.
		/// </summary>
		private string perule_employeeid;
		private string peruleid;
		private string employeeid;
		/// <summary>
		/// One-shot key override consumed by the NewID getter; null means ask the database for a
		/// fresh id.
		/// </summary>
		private string newid;
		/// <summary>
		/// The constructor attaches OnFireBusinessError, so the event is never null when
		/// ProcessException raises it; callers may add handlers of their own.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError; 
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns this
		/// off first.
		/// </summary>
		private bool bChinese = true;
		#endregion
		#region 错误处理代码
		public DefaultPERule_EmployeeBO() 
		{
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		/// <summary>
		/// Central error path for every method here: the operation text and exception message go to
		/// the event instead of being thrown, so callers see only the method's failure value.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg ,strOperateInfo)); 
		}	
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e) 
		{
			// Only the error message is logged; the operation text carried in the event args is
			// not written.
			Log.AddLog(e.ErrMsg);	
		}
		#endregion

		#region 组件属性
		public string PERULE_EMPLOYEEID
		{
			set{perule_employeeid=value;}
			get{return perule_employeeid;}
		}
		public string PERULEID
		{
			set{peruleid=value;}
			get{return peruleid;}
		}
		public string EMPLOYEEID
		{
			set{employeeid=value;}
			get{return employeeid;}
		}
		public bool IsShowChineseColumnName 
		{
			set{bChinese = value;}
			get{ return bChinese; }
		}
		#endregion		
		/// <summary>
		/// 主键
		/// </summary>
		public string IDValue 
		{
			// Same field as PERULE_EMPLOYEEID; UpdateRows sets it for each deleted row before
			// calling Delete.
			get{return perule_employeeid;}
			set{perule_employeeid = value;}
		}
		/// <summary>
		/// 获得新生成的主键
		/// </summary>
		public string NewID 
		{
			set{newid = value;}
			get 
			{
				// A value placed through the setter is returned exactly once and then cleared, so
				// the next read goes back to GetNewId for t_perule_employee. For example, set
				// NewID and call Insert twice: the first row gets the set value and the second
				// gets a generated one.
				if(newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId("t_perule_employee");
				else
				{
					string strTemp = newid;
					newid = null;
					return strTemp;
				}
			}
		}		

		/// <summary>
		/// 得到数据集
		/// </summary>
		/// <returns></returns>
		public virtual DataView QueryByCondition(string strWhere)
		{			
			DataView dataview = null;
			try
			{
				string strSql="SELECT perule_employeeid,peruleid,employeeid FROM t_perule_employee";
				// A null or empty condition leaves the statement unfiltered, returning every row;
				// any other condition text is appended as given.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				dataview = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_perule_employee");
				// Only Caption changes; ColumnName stays the English name, which UpdateRows relies
				// on to match columns.
				if(IsShowChineseColumnName)
				{
					dataview.Table.Columns["perule_employeeid"].Caption ="考核规则员工编号";
					dataview.Table.Columns["peruleid"].Caption ="考核规则编号";
					dataview.Table.Columns["employeeid"].Caption ="员工编号";
				}
			}
			catch(Exception exp)
			{
				ProcessException("检索数据集失败",exp.Message);
			}
			// Still null if QueryDataView throws; the error has already been logged.
			return dataview;
		}

		/// <summary>
		///  得到指定条件的记录，找到一条返回true，否则 false. 该方法设置本类的属性
		/// </summary>
		public virtual bool Retrieve()
		{
			object[] theRecord = null;	
			bool isFound = false;			
			try
			{
				// Looks the row up by the current PERULE_EMPLOYEEID, so set that property before
				// calling.
				string strSql="SELECT perule_employeeid,peruleid,employeeid FROM t_perule_employee WHERE perule_employeeid='"+StringConvert.ToSqlString(PERULE_EMPLOYEEID)+"'";
				theRecord = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// When no row matches, the properties are left as they were and false is returned.
				if(theRecord != null)
				{
					// ToString turns a database null into an empty string, so after a successful
					// read no property is null.
					PERULE_EMPLOYEEID=theRecord[0].ToString();
					PERULEID=theRecord[1].ToString();
					EMPLOYEEID=theRecord[2].ToString();
				
					isFound = true;
				}
			}
			catch(Exception exp)
			{
				ProcessException("检索单条记录失败",exp.Message);
			}
			return isFound;			
		}


		/// <summary>
		///  根据条件得到符合条件的记录数
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{				
				string strSql="SELECT COUNT(*) FROM t_perule_employee";
				if(strWhere!=null &&strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				// COUNT(*) yields one row with one cell, read here as an int through its string
				// form.
				object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(objs!=null)
				{
					return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(Exception exp)
			{
				ProcessException("根据条件删除记录失败",exp.Message);
			}
			// -1 marks failure (an exception or no record), keeping it apart from a real count of
			// 0.
			return -1; 			
		}

		/// <summary>
		/// 根据主键删除
		/// </summary>
		public virtual bool Delete()
		{
			bool bResult=false;
			// Without a key, no statement is run and false is returned.
			if(PERULE_EMPLOYEEID!=null && PERULE_EMPLOYEEID.Length>0)
			{
				try
				{
					string strSql="DELETE FROM t_perule_employee WHERE perule_employeeid='"+StringConvert.ToSqlString(PERULE_EMPLOYEEID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult=true;
				}
				catch(Exception exp)
				{
					ProcessException("删除记录失败",exp.Message);
				}
			}		
			return bResult;
		}

		/// <summary>
		/// 根据条件删除记录
		/// strWhere: 条件语 , 例如 ID=100 and NAME=’张三
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult=false;
			try
			{
				// An empty or null condition deletes every row in t_perule_employee.
				string strSql="DELETE FROM t_perule_employee";
				if(strWhere!=null &&strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception exp)
			{
				ProcessException("根据条件删除记录失败",exp.Message);
			}
			return bResult; 			
		}

		/// <summary>
		/// 根据主键更新当前记录，主键为空时插入记录
		/// </summary>
		public virtual bool Update()
		{
			bool bResult=false;
			// A non-blank key selects UPDATE; a null, empty or whitespace key routes to Insert,
			// which assigns a new key.
			if(PERULE_EMPLOYEEID!=null && PERULE_EMPLOYEEID.Trim().Length>0)
			{
				string strSql="UPDATE t_perule_employee SET ";
					// The key is always the first SET item, so each later field can prefix its
					// comma; the row keeps its key while the other columns are rewritten.
					if(PERULE_EMPLOYEEID!=null && PERULE_EMPLOYEEID.Trim().Length>0)
					{
						strSql=strSql+"perule_employeeid='"+StringConvert.ToSqlString(PERULE_EMPLOYEEID)+"'";
					}
					// A null or blank PERULEID leaves that column unchanged. EMPLOYEEID is written
					// whenever it is non-null, so an empty string stores ''.
					if(PERULEID!=null && PERULEID.Trim().Length>0)
					{
						strSql=strSql+",";
						strSql=strSql+"peruleid='"+StringConvert.ToSqlString(PERULEID)+"'";
					}
					if(EMPLOYEEID!=null )
					{
						strSql=strSql+",";
						strSql=strSql+"employeeid='"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
					}
			
				strSql=strSql+" WHERE perule_employeeid='"+StringConvert.ToSqlString(PERULE_EMPLOYEEID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult=true;
				}
				catch(Exception exp)
				{
					ProcessException("更新记录失败",exp.Message);
				}
			}
			else
			{
				bResult=Insert();
			}
			return bResult;			
		}

		/// <summary>
		/// 执行一批更新SQL
		/// </summary>
		/// <param name="dv">待保存的数据视图</param>
		/// <returns>是否成功</returns>
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool bResult = false;
			try
			{
				System.Collections.ArrayList FieldList = new System.Collections.ArrayList();
				// FieldList keeps only the listed columns that the view's table actually has, in
				// list order; DataColumnCollection returns null for a missing name.
				for(int i=0;i<PERule_EmployeeEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PERule_EmployeeEnColumn.Columns[i]]!=null)
					{
						FieldList.Add(PERule_EmployeeEnColumn.Columns[i]);
					}
				}	

				// The updates, inserts and deletes below run in one transaction; any exception,
				// including a failed Delete, ends it with false.
				DBAccessFactory.GetDBAccess().BeginTransaction(); //开始事务
				//下面执行更新操作
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				string strSql;
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank key are skipped rather than updated.
					if(dv[i]["perule_employeeid"].ToString().Trim().Length>0)			        
					{
						strSql="UPDATE t_perule_employee SET ";
						for(int j=0;j<FieldList.Count;j++)
						{
							// Every FieldList column is written: a blank value becomes SQL null
							// and other values are trimmed. For example, with fields
							// perule_employeeid, peruleid and employeeid and a blank peruleid, the
							// text is UPDATE t_perule_employee SET
							// perule_employeeid='k',peruleid=null,employeeid='e' WHERE
							// perule_employeeid='k'.
							if(j>0) strSql=strSql+",";
							if(dv[i][FieldList[j].ToString()].ToString().Trim().Length==0)
							{
								strSql=strSql+FieldList[j]+"=null";					
							}
							else
							{
								strSql=strSql+FieldList[j]+"='"+StringConvert.ToSqlString(dv[i][FieldList[j].ToString()].ToString().Trim())+"'";
							}
						}
						strSql=strSql+" WHERE perule_employeeid='"+StringConvert.ToSqlString(dv[i]["perule_employeeid"].ToString())+"'";				
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				//下面执行新增操作
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					strSql="INSERT INTO t_perule_employee (";
					for(int j=0;j<FieldList.Count;j++)
					{
						if(j>0) strSql=strSql+",";
						strSql=strSql+FieldList[j];					
					}				
					strSql=strSql+") VALUES (";	
					// A new row without a key gets one from NewID, written back into the row so
					// the caller's view holds the stored key. The key reaches the VALUES list only
					// if perule_employeeid is in FieldList.
					if((dv[i]["perule_employeeid"].ToString().Length == 0))
					{
						dv[i]["perule_employeeid"] = NewID;
					}
					for(int j=0;j<FieldList.Count;j++)
					{
						if(j>0) strSql=strSql+",";			
						if(dv[i][FieldList[j].ToString()].ToString().Trim().Length==0)
						{
							strSql=strSql+"null";					
						}
						else
						{
							// Unlike the UPDATE pass, the inserted value is not trimmed; trimming
							// only decides whether it becomes null.
							strSql=strSql+"'"+StringConvert.ToSqlString(dv[i][FieldList[j].ToString()].ToString())+"'";
						}
					}				
					strSql=strSql+")";	
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				
				//下面执行删除
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Delete works on the object's own key, so this overwrites PERULE_EMPLOYEEID.
					// Delete logs and returns false instead of throwing, hence the explicit throw
					// that forces rollback.
					IDValue=dv[i]["perule_employeeid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);	
				bResult=true;	
			}
			catch(Exception exp)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",exp.Message);
			}
			// Runs on success and failure alike, leaving the view showing current rows. Row
			// changes are not accepted, so the view still reports its pending states.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bResult;
		}
		/// <summary>
		/// 插入记录
		/// </summary>
		public virtual bool Insert()
		{
			bool bResult=false;
			//非自增长数值类型，插入前需要先取一个ID
			PERULE_EMPLOYEEID=NewID;
			string strSql="INSERT INTO t_perule_employee(";
			string strSql1=") VALUES (";
			// The key column is written first without a comma, so each later field can add its own
			// leading comma.
			if(PERULE_EMPLOYEEID!=null&&PERULE_EMPLOYEEID.Trim().Length>0)
			{
				strSql=strSql+"perule_employeeid";
				strSql1=strSql1+"'"+StringConvert.ToSqlString(PERULE_EMPLOYEEID)+"'";
			}
			if(PERULEID!=null&&PERULEID.Trim().Length>0)
			{
				strSql=strSql+",";
				strSql1=strSql1+",";
				strSql=strSql+"peruleid";
				strSql1=strSql1+"'"+StringConvert.ToSqlString(PERULEID)+"'";
			}
			if(EMPLOYEEID!=null)
			{
				strSql=strSql+",";
				strSql1=strSql1+",";
				strSql=strSql+"employeeid";
				strSql1=strSql1+"'"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
			}
			strSql=strSql+strSql1+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult=true;
			}
			catch(Exception exp)
			{
				ProcessException("插入记录失败",exp.Message);
			}
			return bResult;
		}

		/// <summary>
		/// 执行一批插入SQL
		/// </summary>
		/// <param name="dv">待插入的数据视图</param>
		/// <returns>是否成功</returns>
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			bool bResult = false;
			try
			{		
				System.Collections.ArrayList FieldList = new System.Collections.ArrayList();
				for(int i=0;i<PERule_EmployeeEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PERule_EmployeeEnColumn.Columns[i]]!=null)
					{
						FieldList.Add(PERule_EmployeeEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction(); //开始事务
				//下面执行插入
				{
					string strSql;
					// Every row visible under the view's current RowStateFilter is inserted,
					// whatever its state; the filter is not changed here.
					for(int i=0;i<dv.Count;i++)
					{
						strSql="INSERT INTO t_perule_employee (";
						for(int j=0;j<FieldList.Count;j++)
						{
							if(j>0) strSql=strSql+",";
							strSql=strSql+FieldList[j];					
						}				
						strSql=strSql+") VALUES (";
						// Blank keys are filled from NewID before the values are built. The
						// generated key stays in the view, and it reaches the statement when the
						// key column is in FieldList.
						if((dv[i]["perule_employeeid"] == null)  || (dv[i]["perule_employeeid"].ToString().Length == 0))
						{
							dv[i]["perule_employeeid"] = NewID;
						}
						for(int j=0;j<FieldList.Count;j++)
						{
							if(j>0) strSql=strSql+",";			
							if(dv[i][FieldList[j].ToString()].ToString().Trim().Length==0)
							{
								strSql=strSql+"null";					
							}
							else
							{
								strSql=strSql+"'"+StringConvert.ToSqlString(dv[i][FieldList[j].ToString()].ToString())+"'";
							}
						}				
						strSql=strSql+")";	
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}		
				// Commits only after every row has succeeded; one failing insert rolls back all of
				// them.
				DBAccessFactory.GetDBAccess().EndTransaction(true);	
				bResult=true;	
			}
			catch(Exception exp)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",exp.Message);
			}
			return bResult;
		}
	}
}
