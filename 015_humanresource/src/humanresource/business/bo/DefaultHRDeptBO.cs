/*
 * Data access for single department records in the hrdept table. Each record is held in the
 * object's fields, and SQL text is built from those fields. Single-record methods read or write
 * one row keyed by DEPTID. The DataView methods turn a view's added, modified and deleted rows
 * into one transaction. Every failure is caught, passed to ProcessException, and logged through
 * FireBusinessError. The method then returns null, false or -1 instead of throwing. NewID supplies
 * keys for inserts: a value set on it is used once, otherwise a new one is requested for "hrdept".
 */
namespace humanresource.business.bo {
	using static humanresource.business.ABusinessParams;
	using System;
	using System.Data;
	using System.Collections;
	
	using etier.business;
	using etier.business.common;
	using etier.util;
	using humanresource.business.bi;

	public class DefaultHRDeptBO : DefaultHRDeptBI, BusinessInterface, BaseBI
	{
		private string deptid;
		
		private string deptno;
		
		private string deptname;
		
		private string parentdeptid;
		
		private string remark;

    	private string newid;

		/// <summary>
		/// Raised by ProcessException with the message and operation text; the constructor
		/// subscribes OnFireBusinessError, so there is always at least one handler and every error
		/// is logged.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Defaults to true, so QueryByCondition sets column captions unless a caller turns this
		/// off.
		/// </summary>
		private bool bChinese=true;

		//构造函数
		public DefaultHRDeptBO()
		{
			this.FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		#region 字段属性
		public string DEPTID
		{
			get
			{
				return this.deptid;
			}
			set
			{
				this.deptid = value;
			}
		}
		
		public string DEPTNO
		{
			get
			{
				return this.deptno;
			}
			set
			{
				this.deptno = value;
			}
		}
		
		public string DEPTNAME
		{
			get
			{
				return this.deptname;
			}
			set
			{
				this.deptname = value;
			}
		}
		
		public string PARENTDEPTID
		{
			get
			{
				return this.parentdeptid;
			}
			set
			{
				this.parentdeptid = value;
			}
		}
		
		public string REMARK
		{
			get
			{
				return this.remark;
			}
			set
			{
				this.remark = value;
			}
		}
		
		/// <summary>
		/// Alias for DEPTID; UpdateRows sets it before calling Delete, so it also overwrites the
		/// object's current DEPTID.
		/// </summary>
		public string IDValue
		{
			get
			{
				return this.deptid;
			}
			set
			{
				this.deptid = value;
			}
		}

		public bool IsShowChineseColumnName
		{
			get
			{
				return this.bChinese;
			}
			set
			{
				this.bChinese = value;
			}
		}

		/// <summary>
		/// A value assigned here is returned once and then cleared, so the next read asks
		/// BeldeViaDBAccess.GetNewId("hrdept") again. For example, after setting "X", the first
		/// read gives "X" and the second gets a new id.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				if(this.newid == null)
				{
					return BusinessParams.BeldeViaDBAccess.GetNewId("hrdept");
				}
				else
				{
					string strTmp = this.newid;
					this.newid = null;
					return strTmp;
				}
			}
			set
			{
				this.newid = value;
			}
		}
		#endregion

		#region 自定义方法

		/// <summary>
		/// Returns all hrdept rows when strWhere is null or empty; strWhere is appended after "
		/// WHERE " unchanged. Returns null if the query or caption setup throws.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strQuery = "SELECT DeptID,DeptNo,DeptName,ParentDeptID,Remark FROM hrdept";
				if(strWhere != null && strWhere.Length > 0)
				{
					strQuery = strQuery +" WHERE "+strWhere;
				}
				dv = BusinessParams.BeldeViaDBAccess.QueryDataView(strQuery,"hrdept");
				if(this.IsShowChineseColumnName)
				{
				    //调整中文显示到界面上
				    dv.Table.Columns["DeptID"].Caption="DeptID";
				    dv.Table.Columns["DeptNo"].Caption="DeptNo";
				    dv.Table.Columns["DeptName"].Caption="DeptName";
				    dv.Table.Columns["ParentDeptID"].Caption="ParentDeptID";
				    dv.Table.Columns["Remark"].Caption="Remark";
				}
			}
			catch(Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}

		/// <summary>
		/// Loads the row whose DeptID equals the current DEPTID into all five fields. If no record
		/// comes back, the fields stay as they were and the result is false.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool ret = false;
			try
			{
				string strQuery = "SELECT DeptID,DeptNo,DeptName,ParentDeptID,Remark FROM hrdept WHERE DeptID='"+StringConvert.ToSqlString(this.DEPTID)+"'";
				Object[] objValue = BusinessParams.BeldeViaDBAccess.QueryOneRecord(strQuery);
				if(objValue!=null)
				{
				    this.DEPTID=objValue[0].ToString();
				    this.DEPTNO=objValue[1].ToString();
				    this.DEPTNAME=objValue[2].ToString();
				    this.PARENTDEPTID=objValue[3].ToString();
				    this.REMARK=objValue[4].ToString();
					ret = true;
				}
			}
			catch(Exception e)
			{
				this.ProcessException("检索单条记录失败",e.Message);
			}
			return ret;
		}

		/// <summary>
		/// Returns the COUNT(*) result, or -1 when the query fails or yields no record, so -1 must
		/// be told apart from a real count of 0.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strQuery = "SELECT COUNT(*) FROM hrdept";
				if(strWhere != null && strWhere.Length > 0)
				{
				    strQuery = strQuery + " WHERE " + strWhere;
				}
				Object[] objValue = BusinessParams.BeldeViaDBAccess.QueryOneRecord(strQuery);
				if(objValue!=null)
				{
					return Convert.ToInt32(objValue[0].ToString());
				}
			}
			catch(Exception e)
			{
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}

		/// <summary>
		/// A null or empty DEPTID skips the database and returns false. Exceptions are reported,
		/// not thrown, so callers must check the result.
		/// </summary>
		public virtual bool Delete()
		{
			bool ret = false;
			if(this.DEPTID != null && this.DEPTID.Length >0)
			{
				try
				{
				    string strQuery = "DELETE FROM hrdept WHERE DeptID='"+StringConvert.ToSqlString(this.DEPTID)+"'";
					BusinessParams.BeldeViaDBAccess.ExecNonQuery(strQuery);
				    ret=true;
				}
				catch(Exception e)
				{
					this.ProcessException("删除记录失败",e.Message);
				}
			}			
			return ret;
		}

		/// <summary>
		/// With a null or empty strWhere the statement has no WHERE clause and removes every hrdept
		/// row.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool ret = false;
			try
			{
				string strQuery = "DELETE FROM hrdept";
				if(strWhere != null && strWhere.Length > 0)
				{
				    strQuery = strQuery + " WHERE " + strWhere;
				}
				BusinessParams.BeldeViaDBAccess.ExecNonQuery(strQuery);
				ret = true;
			}
			catch(Exception e)
			{
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return ret;
		}

		/// <summary>
		/// A non-blank DEPTID updates that row; a null or whitespace DEPTID falls through to
		/// Insert, which assigns a new id.
		/// </summary>
		public virtual bool Update()
		{
			bool ret = false;
			if(this.DEPTID != null && this.DEPTID.Trim().Length > 0)
		    {
				// Only non-null fields are set, so null leaves a column unchanged. DeptID is
				// always written first, which is why the others start with a comma. For example,
				// DEPTID "7" and DEPTNAME "Sales" give SET DeptID='7',DeptName='Sales' WHERE
				// DeptID='7', with values passed through ToSqlString.
				string strUpdate = "UPDATE hrdept SET ";
				if(this.DEPTID != null)
				{
				    strUpdate = strUpdate + "DeptID='"+StringConvert.ToSqlString(this.DEPTID)+"'";
				}
				if(this.DEPTNO != null)
				{
				    strUpdate = strUpdate + ",";
				    strUpdate = strUpdate + "DeptNo='"+StringConvert.ToSqlString(this.DEPTNO)+"'";
				}
				if(this.DEPTNAME != null)
				{
				    strUpdate = strUpdate + ",";
				    strUpdate = strUpdate + "DeptName='"+StringConvert.ToSqlString(this.DEPTNAME)+"'";
				}
				if(this.PARENTDEPTID != null)
				{
				    strUpdate = strUpdate + ",";
				    strUpdate = strUpdate + "ParentDeptID='"+StringConvert.ToSqlString(this.PARENTDEPTID)+"'";
				}
				if(this.REMARK != null)
				{
				    strUpdate = strUpdate + ",";
				    strUpdate = strUpdate + "Remark='"+StringConvert.ToSqlString(this.REMARK)+"'";
				}
				strUpdate = strUpdate + " WHERE DeptID='"+StringConvert.ToSqlString(this.DEPTID)+"'";
				try
				{
					BusinessParams.BeldeViaDBAccess.ExecNonQuery(strUpdate);
				    ret=true;
				}
				catch(Exception e)
				{
					this.ProcessException("更新记录失败",e.Message);
				}				
			}
			else
			{
			    ret=this.Insert();
			}
			return ret;
		}

		/// <summary>
		/// Writes all pending changes in a DataView inside one transaction, in this order: modified
		/// rows, then added rows, then deleted rows. Any exception rolls everything back and
		/// returns false. Success commits, then calls AcceptChanges.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bReturn = false;			
			try
			{
				//检测哪些列需要更新
				ArrayList alUpdateColumn = new ArrayList();
				for(int iIndex=0;iIndex < HRDeptEnColumn.Columns.Length;iIndex++)
				{
				    if(dv.Table.Columns[HRDeptEnColumn.Columns[iIndex]]!=null)
				    {
				        alUpdateColumn.Add(HRDeptEnColumn.Columns[iIndex]);
				    }
				}
				BusinessParams.BeldeViaDBAccess.BeginTransaction();
				// The filter limits the loop to edited rows; rows whose DeptID is blank are
				// skipped, not inserted.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int iRowIndex=0;iRowIndex < dv.Count;iRowIndex++)
				{
				    //如果主键不为空，那么执行Update操作，更新记录
				    if(dv[iRowIndex]["DeptID"].ToString().Trim().Length != 0)
				    {
						string strUpdate = "UPDATE hrdept SET ";
						for(int iIndex=0;iIndex < alUpdateColumn.Count;iIndex++)
						{
						    if(iIndex > 0)
						    {
							    strUpdate = strUpdate + ",";
							}
						    // Values that are blank after trimming are written as SQL null; others
						    // are trimmed before quoting. For example, DeptName "  " gives
						    // DeptName=null.
						    if(dv[iRowIndex][alUpdateColumn[iIndex].ToString()].ToString().Trim().Length == 0)
						    {
						        strUpdate = strUpdate + alUpdateColumn[iIndex] + "=null";
						    }
						    else
						    {
						        strUpdate = strUpdate + alUpdateColumn[iIndex] + "='" + StringConvert.ToSqlString(dv[iRowIndex][alUpdateColumn[iIndex].ToString()].ToString().Trim()) + "'"; 
							}
						}
						strUpdate = strUpdate + " WHERE DeptID='" + StringConvert.ToSqlString(dv[iRowIndex]["DeptID"].ToString()) + "'";
						BusinessParams.BeldeViaDBAccess.ExecNonQuery(strUpdate);
				    }				    
				}
				dv.RowStateFilter = DataViewRowState.Added;
				for(int iRowIndex=0;iRowIndex < dv.Count;iRowIndex++)
				{
				    //如果主键为空，那么执行Insert操作，插入新记录
				    string strInsert = "INSERT INTO hrdept (";
				    for(int iIndex=0;iIndex < alUpdateColumn.Count;iIndex++)
				    {
				        if(iIndex > 0)
				        {
				            strInsert = strInsert + ",";
				        }
				        strInsert = strInsert + alUpdateColumn[iIndex];
				    }
				    strInsert=strInsert + ") VALUES (";
				    // The generated id is written back into the row, so the caller's view shows
				    // the key used in the insert.
				    if(dv[iRowIndex]["DeptID"].ToString().Length == 0)
				    {
				        dv[iRowIndex]["DeptID"] = NewID;
				    }
				    for(int iIndex=0;iIndex < alUpdateColumn.Count;iIndex++)
				    {
				        if(iIndex > 0)
				        {
				            strInsert = strInsert+",";
				        }
				        if(dv[iRowIndex][alUpdateColumn[iIndex].ToString()].ToString().Trim().Length == 0)
				        {
						    strInsert = strInsert+"null";
						}
				        else
						{
						    // Unlike the update branch, non-blank values are inserted untrimmed;
						    // only the blank test trims.
						    strInsert = strInsert +"'"+StringConvert.ToSqlString(dv[iRowIndex][alUpdateColumn[iIndex].ToString()].ToString())+"'";
						}
				    }
				    strInsert = strInsert+")";
				    BusinessParams.BeldeViaDBAccess.ExecNonQuery(strInsert);				    
				}

				// The view exposes the original values of deleted rows, which is where the DeptID
				// to delete is read from.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int iRowIndex=0;iRowIndex < dv.Count;iRowIndex++)
				{
					//If the data row has been deleted then invoke the delete method
					this.IDValue = dv[iRowIndex]["DeptID"].ToString();
					// Delete reports its own errors and returns false, so the exception is raised
					// here to reach the rollback.
					if(!this.Delete()) throw new Exception("删除记录失败");
				}
				
				BusinessParams.BeldeViaDBAccess.EndTransaction(true);
				// Runs only after commit; on failure the row states are kept so the same changes
				// can be retried.
				dv.Table.AcceptChanges();
				bReturn=true;
			}
			catch(Exception e)
			{
				BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				this.ProcessException("更新多条记录失败",e.Message);
			}
			// Runs on both success and failure, so the caller's view goes back to showing current
			// rows.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bReturn;
		}

		/// <summary>
		/// Always replaces DEPTID with NewID before building the statement, so any existing DEPTID
		/// is not used. Null fields are left out of both the column and value lists; the comma
		/// placement relies on DeptID coming first.
		/// </summary>
		public virtual bool Insert()
		{
			bool ret = false;
			this.DEPTID = this.NewID;
			string strInsert = "INSERT INTO hrdept(";
			string strInsert1 = ") VALUES (";
			if(this.DEPTID != null)
			{
				strInsert = strInsert + "DeptID";
				strInsert1 = strInsert1 +"'"+StringConvert.ToSqlString(this.DEPTID) + "'";
			}
			if(this.DEPTNO != null)
			{
			    strInsert = strInsert + ",";
			    strInsert1 = strInsert1 + ",";
				strInsert = strInsert + "DeptNo";
				strInsert1 = strInsert1 +"'"+StringConvert.ToSqlString(this.DEPTNO) + "'";
			}
			if(this.DEPTNAME != null)
			{
			    strInsert = strInsert + ",";
			    strInsert1 = strInsert1 + ",";
				strInsert = strInsert + "DeptName";
				strInsert1 = strInsert1 +"'"+StringConvert.ToSqlString(this.DEPTNAME) + "'";
			}
			if(this.PARENTDEPTID != null)
			{
			    strInsert = strInsert + ",";
			    strInsert1 = strInsert1 + ",";
				strInsert = strInsert + "ParentDeptID";
				strInsert1 = strInsert1 +"'"+StringConvert.ToSqlString(this.PARENTDEPTID) + "'";
			}
			if(this.REMARK != null)
			{
			    strInsert = strInsert + ",";
			    strInsert1 = strInsert1 + ",";
				strInsert = strInsert + "Remark";
				strInsert1 = strInsert1 +"'"+StringConvert.ToSqlString(this.REMARK) + "'";
			}
			strInsert = strInsert+strInsert1+")";
			try
			{
				BusinessParams.BeldeViaDBAccess.ExecNonQuery(strInsert);
				ret = true;
			}
			catch(Exception e)
			{
				this.ProcessException("插入记录失败",e.Message);
			}			
			return ret;
		}

		/// <summary>
		/// Inserts every row visible under the view's current filter, whatever its row state. This
		/// differs from UpdateRows, which inserts only Added rows.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bReturn = false;			
			try
			{
				//检测哪些列需要更新
				ArrayList alUpdateColumn = new ArrayList();
				for(int iIndex=0;iIndex < HRDeptEnColumn.Columns.Length;iIndex++)
				{
				    if(dv.Table.Columns[HRDeptEnColumn.Columns[iIndex]]!=null)
				    {
				        alUpdateColumn.Add(HRDeptEnColumn.Columns[iIndex]);
				    }
				}
				BusinessParams.BeldeViaDBAccess.BeginTransaction();
				for(int iRowIndex=0;iRowIndex < dv.Count;iRowIndex++)
				{
				    //如果主键为空，那么执行Insert操作，插入新记录
				    string strInsert = "INSERT INTO hrdept (";
				    for(int iIndex=0;iIndex < alUpdateColumn.Count;iIndex++)
				    {
				        if(iIndex > 0)
				        {
				            strInsert = strInsert + ",";
				        }
				        strInsert = strInsert + alUpdateColumn[iIndex];
				    }
				    strInsert=strInsert + ") VALUES (";
				    // A null or empty DeptID gets a NewID value, written into the row before its
				    // values are read.
				    if(dv[iRowIndex]["DeptID"]==null || dv[iRowIndex]["DeptID"].ToString().Length == 0)
				    {
				        dv[iRowIndex]["DeptID"] = NewID;
				    }
				    for(int iIndex=0;iIndex < alUpdateColumn.Count;iIndex++)
				    {
				        if(iIndex > 0)
				        {
				            strInsert = strInsert+",";
				        }
				        // Blank-after-trim values become SQL null, so an empty Remark is stored as
				        // null, not ''.
				        if(dv[iRowIndex][alUpdateColumn[iIndex].ToString()].ToString().Trim().Length == 0)
				        {
						    strInsert = strInsert+"null";
						}
				        else
						{
						    strInsert = strInsert +"'"+StringConvert.ToSqlString(dv[iRowIndex][alUpdateColumn[iIndex].ToString()].ToString())+"'";
						}
				    }
				    strInsert = strInsert+")";
				    BusinessParams.BeldeViaDBAccess.ExecNonQuery(strInsert);				    
				}
				// All inserts commit together; if any one fails, EndTransaction(false) discards
				// the earlier ones and AcceptChanges is skipped.
				BusinessParams.BeldeViaDBAccess.EndTransaction(true);
				dv.Table.AcceptChanges();
				bReturn=true;
			}
			catch(Exception e)
			{
				BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				this.ProcessException("新增多条记录失败",e.Message);
			}
			return bReturn;
		}

		#endregion
	}
}
