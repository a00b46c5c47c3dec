/*
 * Maps one row of the t_attovertimebill table onto string properties and offers single-record and
 * whole-view database operations over it. The operations build SQL text by string concatenation
 * and run it through DBAccessFactory.GetDBAccess(). Retrieve, Update, Insert and Delete act on the
 * property values held in this object. QueryByCondition, UpdateRows and InsertRows work on a
 * DataView instead, and the two row methods wrap their statements in one transaction. No failure
 * is thrown to the caller: each one goes through ProcessException to the FireBusinessError event,
 * and the method returns false, null or -1.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using etier.db;
using etier.util;
using etier.business;
using etier.business.common;
using att.business.bi;

namespace att.business.bo
{
	/// <summary>
	/// Business Object Class for AttOvertimeBill.
	/// </summary>
	public class DefaultAttOvertimeBillBO : DefaultAttOvertimeBillBI, BusinessInterface, BaseBI
	{

		private string attovertimebillid; 

		private String employeeid; 

		private String overtimetype; 

		private String starttime; 

		private String endtime; 

		private String countminute; 

		private String status; 

		private String auditor; 

		private String description; 

		private String overtimebillno; 

		private String timeratio; 

		/// <summary>
		/// One-shot override for the next id. NewID hands it out once and then clears it, so later
		/// reads ask the database again.
		/// </summary>
		private String newid;

		/// <summary>
		/// The constructor attaches OnFireBusinessError, so the event always has at least one
		/// handler when ProcessException raises it.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Defaults to true, so QueryByCondition sets the localized column captions unless a caller
		/// turns this off.
		/// </summary>
		private bool bChinese=true;

		public DefaultAttOvertimeBillBO()
		{
			this.FireBusinessError+= new BusinessErrorEventHandler(OnFireBusinessError);

		}

		/// <summary>
		/// Turns a caught exception into a FireBusinessError event. With only the constructor's
		/// handler attached, the error message is logged and nothing is rethrown.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			this.FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);

		}

		#region Properties Settors and Gettors

		public string ATTOVERTIMEBILLID
		{
			get
			{
				 return attovertimebillid;
			}
			set
			{
				 attovertimebillid = value;
			}
		}
		 

		public String EMPLOYEEID
		{
			get
			{
				 return employeeid;
			}
			set
			{
				 employeeid = value;
			}
		}
		 

		public String OVERTIMETYPE
		{
			get
			{
				 return overtimetype;
			}
			set
			{
				 overtimetype = value;
			}
		}
		 

		public String STARTTIME
		{
			get
			{
				 return starttime;
			}
			set
			{
				 starttime = value;
			}
		}
		 

		public String ENDTIME
		{
			get
			{
				 return endtime;
			}
			set
			{
				 endtime = value;
			}
		}
		 

		public String COUNTMINUTE
		{
			get
			{
				 return countminute;
			}
			set
			{
				 countminute = value;
			}
		}
		 

		public String STATUS
		{
			get
			{
				 return status;
			}
			set
			{
				 status = value;
			}
		}
		 

		public String AUDITOR
		{
			get
			{
				 return auditor;
			}
			set
			{
				 auditor = value;
			}
		}
		 

		public String DESCRIPTION
		{
			get
			{
				 return description;
			}
			set
			{
				 description = value;
			}
		}
		 

		public String OVERTIMEBILLNO
		{
			get
			{
				 return overtimebillno;
			}
			set
			{
				 overtimebillno = value;
			}
		}
		 

		public String TIMERATIO
		{
			get
			{
				 return timeratio;
			}
			set
			{
				 timeratio = value;
			}
		}
		 

		public bool IsShowChineseColumnName
		{
			get
			{
				return bChinese;
			}
			set
			{
				 bChinese=value;
			}
		}

		#endregion

		#region BaseBO members

		public string IDValue
		{
			get
			{
				return attovertimebillid;
			}
			set
			{
				attovertimebillid = value;
			}
		}

		/// <summary>
		/// Reading this property consumes a value that was set on it. For example, after NewID =
		/// "X", the first read returns "X" and clears the field. The second read asks the database
		/// layer for a new id for t_attovertimebill.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				if(newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_attovertimebill");
				}
				else
				{
					string nid = newid;
					newid = null;
					return nid;
				}
			}
			set
			{
				newid = value;
			}
		}

		/// <summary>
		/// query records from table according to condition
		/// </summary>
		/// <param name="strWhere">string The WHERE condition combined with sql 'and' operator</param>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql = "SELECT attovertimebillid,employeeid,overtimetype,starttime,endtime,countminute,status,auditor,description,overtimebillno,timeratio FROM t_attovertimebill";
				// A null or empty condition leaves off the WHERE clause, so every row of the table
				// is selected.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_attovertimebill");
				// Captions only change the display text. The column names stay the lowercase
				// database names, which UpdateRows and InsertRows look up.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["attovertimebillid"].Caption = "加班登记编号";
					dv.Table.Columns["employeeid"].Caption = "员工编号";
					dv.Table.Columns["overtimetype"].Caption = "加班类型";
					dv.Table.Columns["starttime"].Caption = "开始时间";
					dv.Table.Columns["endtime"].Caption = "结束时间";
					dv.Table.Columns["countminute"].Caption = "加班分数";
					dv.Table.Columns["status"].Caption = "状态";
					dv.Table.Columns["auditor"].Caption = "审核人";
					dv.Table.Columns["description"].Caption = "备注";
					dv.Table.Columns["overtimebillno"].Caption = "加班单号";
					dv.Table.Columns["timeratio"].Caption = "工时比率";
				}
			}
			catch(Exception ex)
			{
				// On failure dv is still null, so callers must check the result before using it.
				this.ProcessException("检索数据集失败", ex.Message);
			}
			return dv;
		}

		/// <summary>
		/// retrieve one record from table using the set specific conditions
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bRet = false;
			try
			{
			     // The lookup uses only ATTOVERTIMEBILLID, so that property must be set before
			     // calling.
			     string strSql = "SELECT attovertimebillid,employeeid,overtimetype,starttime,endtime,countminute,status,auditor,description,overtimebillno,timeratio FROM t_attovertimebill WHERE attovertimebillid='" + StringConvert.ToSqlString(ATTOVERTIMEBILLID) + "'";
				
				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// A null result means no matching row. In that case the properties keep their
				// earlier values and the method returns false.
				if(objs!=null)
				{
		     		// The array indexes follow the column order of the SELECT above, so adding or
		     		// reordering a column means changing both places.
		     		ATTOVERTIMEBILLID = objs[0].ToString();
		     		EMPLOYEEID = objs[1].ToString();
		     		OVERTIMETYPE = objs[2].ToString();
		     		STARTTIME = objs[3].ToString();
		     		ENDTIME = objs[4].ToString();
		     		COUNTMINUTE = objs[5].ToString();
		     		STATUS = objs[6].ToString();
		     		AUDITOR = objs[7].ToString();
		     		DESCRIPTION = objs[8].ToString();
		     		OVERTIMEBILLNO = objs[9].ToString();
		     		TIMERATIO = objs[10].ToString();
					bRet = true;
				}
			}
			catch(Exception ex)
			{
				this.ProcessException("检索单条记录失败", ex.Message);
			}
			return bRet;
		}

		/// <summary>
		/// count records in table according to condition
		/// </summary>
		/// <param name="strWhere">string The WHERE condition combined with sql 'and' operator</param>
		/// <returns>row count, or -1 on failure</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_attovertimebill";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+= " WHERE " + strWhere;
				}
				object[] row = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(row!=null)
				{
					// COUNT(*) comes back as the first field of the single row. It is converted
					// through its string form.
					return Convert.ToInt32(row[0].ToString());
				}
			}
			catch(Exception ex)
			{
				this.ProcessException("根据条件删除记录失败", ex.Message);
			}
			// A return of -1 covers both a failed query and an empty result, so it tells the
			// caller that no count was obtained.
			return -1;

		}

		/// <summary>
		/// delete one record from table using the set specific conditions
		/// </summary>
		public virtual bool Delete()
		{
			bool bRet = false;
			// A null or empty id skips the database entirely and returns false.
			if(ATTOVERTIMEBILLID!=null && ATTOVERTIMEBILLID.Length>0)
			{
				try
				{
				    string strSql = "DELETE FROM t_attovertimebill WHERE attovertimebillid='" + StringConvert.ToSqlString(ATTOVERTIMEBILLID) + "'";
					
					// The number of affected rows is not checked, so this returns true even when
					// no row had that id.
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bRet=true;
				}
				catch(Exception ex)
				{
					this.ProcessException("删除记录失败", ex.Message);
				}
			}
			return bRet;
		}

		/// <summary>
		/// delete multi records from table according to condition row
		/// </summary>
		/// <param name="strWhere">string The WHERE condition combined with sql 'and' operator</param>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bRet = false;
			try
			{
			    string strSql = "DELETE FROM t_attovertimebill";
				// An empty or null condition leaves off the WHERE clause, which deletes every row
				// in the table.
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRet=true;
			}
			catch(Exception ex)
			{
				this.ProcessException("根据条件删除记录失败", ex.Message);
			}
			return bRet;
		}
		/// <summary>
		/// update one record from table using the set specific conditions
		/// </summary>
		public virtual bool Update()
		{
			bool bRet = false;

			// A blank id sends the call to Insert (see the else branch), so Update works as an
			// upsert keyed on ATTOVERTIMEBILLID.
			if(ATTOVERTIMEBILLID != null && ATTOVERTIMEBILLID.Trim().Length > 0)
			{
				string strSql = "UPDATE t_attovertimebill SET ";
				
if(ATTOVERTIMEBILLID != null && ATTOVERTIMEBILLID.Trim().Length > 0)
{
	// The id is always written as the first SET item. This lets every later item start with a
	// comma.
	strSql+="attovertimebillid='" + StringConvert.ToSqlString(ATTOVERTIMEBILLID) + "'";
}

// A null property is left out of the SET list, so that column keeps its stored value. An empty
// string is still written as ''.
if(EMPLOYEEID != null)
{
  	strSql+=",";
	strSql+="employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
}

if(OVERTIMETYPE != null)
{
  	strSql+=",";
	strSql+="overtimetype='" + StringConvert.ToSqlString(OVERTIMETYPE) + "'";
}

if(STARTTIME != null)
{
  	strSql+=",";
	strSql+="starttime='" + StringConvert.ToSqlString(STARTTIME) + "'";
}

if(ENDTIME != null)
{
  	strSql+=",";
	strSql+="endtime='" + StringConvert.ToSqlString(ENDTIME) + "'";
}

// COUNTMINUTE and TIMERATIO are also skipped when they are blank or whitespace, not only when they
// are null.
if(COUNTMINUTE != null && COUNTMINUTE.Trim().Length > 0)
{
  	strSql+=",";
	strSql+="countminute='" + StringConvert.ToSqlString(COUNTMINUTE) + "'";
}

if(STATUS != null)
{
  	strSql+=",";
	strSql+="status='" + StringConvert.ToSqlString(STATUS) + "'";
}

if(AUDITOR != null)
{
  	strSql+=",";
	strSql+="auditor='" + StringConvert.ToSqlString(AUDITOR) + "'";
}

if(DESCRIPTION != null)
{
  	strSql+=",";
	strSql+="description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
}

if(OVERTIMEBILLNO != null)
{
  	strSql+=",";
	strSql+="overtimebillno='" + StringConvert.ToSqlString(OVERTIMEBILLNO) + "'";
}

if(TIMERATIO != null && TIMERATIO.Trim().Length > 0)
{
  	strSql+=",";
	strSql+="timeratio='" + StringConvert.ToSqlString(TIMERATIO) + "'";
}
	 // With id "5", EMPLOYEEID "E1", the other properties null and values that need no escaping,
	 // this gives: UPDATE t_attovertimebill SET attovertimebillid='5',employeeid='E1' WHERE
	 // attovertimebillid='5'.
	 strSql +=" WHERE attovertimebillid='" + StringConvert.ToSqlString(ATTOVERTIMEBILLID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bRet=true;
				}
				catch(Exception ex)
				{
					this.ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				bRet=Insert();
			}
			return bRet;
		}
		/// <summary>
		/// update multi row from table using the set specific conditions
		/// </summary>
		/// <param name="dv">DataView the row's id column must not be null</param>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bRet = false;
			try
			{
				// fetch the matching editable column list
				ArrayList alColumn = new ArrayList();
				// Only the editable columns in AttOvertimeBillEnColumn.Columns that also exist in
				// the view's table take part. Any other columns in the view are ignored.
				for(int i=0; i<AttOvertimeBillEnColumn.Columns.Length; i++)
				{
					if(dv.Table.Columns[AttOvertimeBillEnColumn.Columns[i]] != null)
					{
						alColumn.Add(AttOvertimeBillEnColumn.Columns[i]);
					}
				}
				// The updates, inserts and deletes below share this transaction. It is committed
				// only after all three passes succeed.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Each pass switches the view's row-state filter, so dv.Count and dv[j] refer only
				// to the rows in that state.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int j=0; j<dv.Count; j++)
				{
					// Modified rows with a blank id are skipped without an error.
					if(dv[j]["attovertimebillid"].ToString().Trim().Length > 0)
					{
						string strSql = "UPDATE t_attovertimebill SET ";
						for(int i=0; i<alColumn.Count; i++)
						{
							if(i>0)
							{
								strSql+=",";
							}
							// A blank or whitespace cell is stored as SQL null. Other values are
							// trimmed before they are quoted.
							if(dv[j][alColumn[i].ToString()].ToString().Trim().Length==0)
							{
  		    					strSql+=alColumn[i] + "=null";
							}
							else
							{
  		    					strSql+=alColumn[i] + "='" + StringConvert.ToSqlString(dv[j][alColumn[i].ToString()].ToString().Trim()) + "'";
							}
						}
						strSql+=" WHERE attovertimebillid='" + StringConvert.ToSqlString(dv[j]["attovertimebillid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;
				for(int j=0; j<dv.Count; j++)
				{
					string strSql = "INSERT INTO t_attovertimebill (";
					for(int i=0; i<alColumn.Count; i++)
					{
						if(i>0)
						{
  		    				strSql+=",";
						}
  		    			strSql+=alColumn[i];
					}
					strSql+=") VALUES (";
					// A missing id is filled from NewID and written back into the row before the
					// values are read. The caller's view therefore ends up holding the generated
					// id.
					if(dv[j]["attovertimebillid"].ToString().Length==0)
					{
					    dv[j]["attovertimebillid"] = this.NewID;
					}
					for(int i=0; i<alColumn.Count; i++)
					{
						if(i>0)
						{
  		    				strSql+=",";
						}
						if(dv[j][alColumn[i].ToString()].ToString().Trim().Length==0)
						{
  		    				strSql+="null";
						}
						else
						{

  		    				strSql+="'" + StringConvert.ToSqlString(dv[j][alColumn[i].ToString()].ToString()) + "'";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				// In a view filtered to Deleted rows, DataRowView reads the original row version,
				// so the id of the removed row is still available.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int j=0; j<dv.Count; j++)
				{
     	            // Delete reports its own failure and returns false instead of throwing. The
     	            // explicit throw is what sends control to the rollback below.
     	            this.IDValue = dv[j]["attovertimebillid"].ToString();
     	            if(!this.Delete())
     	            {
     	                throw new Exception("删除记录失败");
     	            }
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// AcceptChanges runs only after the commit, so a failed batch leaves the row
				// states in place for a retry.
				dv.Table.AcceptChanges();
				bRet=true;
			}
			catch(Exception ex)
			{
                DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("更新多条记录失败", ex.Message);
			}
			// The filter is reset on both success and failure, so the caller sees all current rows
			// again.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bRet;
		}

		/// <summary>
		/// insert one record from table using the set specific conditions
		/// </summary>
		public virtual bool Insert()
		{
			bool bRet = false;

			// The id is always replaced by NewID, either the one-shot value set earlier or a new
			// one from the database. A value already in ATTOVERTIMEBILLID does not survive.
			ATTOVERTIMEBILLID = this.NewID;

			string strSql = "INSERT INTO t_attovertimebill(";
			string strSqlValue = ") VALUES (";
			if(ATTOVERTIMEBILLID != null && ATTOVERTIMEBILLID.Trim().Length > 0)
			{
			    strSql+="attovertimebillid";
                strSqlValue+="'" + StringConvert.ToSqlString(ATTOVERTIMEBILLID) + "'";
			}
			// As in Update, null properties are left out of both the column list and the value
			// list, which keeps the two lists aligned.
			if(EMPLOYEEID != null)
			{
			    strSql+=",";
			    strSqlValue+=",";
			    strSql+="employeeid";
				strSqlValue+="'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if(OVERTIMETYPE != null)
			{
			    strSql+=",";
			    strSqlValue+=",";
			    strSql+="overtimetype";
				strSqlValue+="'" + StringConvert.ToSqlString(OVERTIMETYPE) + "'";
			}
			if(STARTTIME != null)
			{
			    strSql+=",";
			    strSqlValue+=",";
			    strSql+="starttime";
				strSqlValue+="'" + StringConvert.ToSqlString(STARTTIME) + "'";
			}
			if(ENDTIME != null)
			{
			    strSql+=",";
			    strSqlValue+=",";
			    strSql+="endtime";
				strSqlValue+="'" + StringConvert.ToSqlString(ENDTIME) + "'";
			}
			if(COUNTMINUTE != null && COUNTMINUTE.Trim().Length > 0)
			{
			    strSql+=",";
			    strSqlValue+=",";
			    strSql+="countminute";
                strSqlValue+="'" + StringConvert.ToSqlString(COUNTMINUTE) + "'";
			}
			if(STATUS != null)
			{
			    strSql+=",";
			    strSqlValue+=",";
			    strSql+="status";
				strSqlValue+="'" + StringConvert.ToSqlString(STATUS) + "'";
			}
			if(AUDITOR != null)
			{
			    strSql+=",";
			    strSqlValue+=",";
			    strSql+="auditor";
				strSqlValue+="'" + StringConvert.ToSqlString(AUDITOR) + "'";
			}
			if(DESCRIPTION != null)
			{
			    strSql+=",";
			    strSqlValue+=",";
			    strSql+="description";
				strSqlValue+="'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if(OVERTIMEBILLNO != null)
			{
			    strSql+=",";
			    strSqlValue+=",";
			    strSql+="overtimebillno";
				strSqlValue+="'" + StringConvert.ToSqlString(OVERTIMEBILLNO) + "'";
			}
			if(TIMERATIO != null && TIMERATIO.Trim().Length > 0)
			{
			    strSql+=",";
			    strSqlValue+=",";
			    strSql+="timeratio";
                strSqlValue+="'" + StringConvert.ToSqlString(TIMERATIO) + "'";
			}
			// The column list and the value list are built in step and joined only here, for
			// example INSERT INTO t_attovertimebill(attovertimebillid,employeeid) VALUES
			// ('7','E1').
			strSql = strSql + strSqlValue + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRet = true;
			}
			catch(Exception ex)
			{
				this.ProcessException("插入记录失败", ex.Message);
			}
			return bRet;
		}
		/// <summary>
		/// insert multi row from table using the set specific conditions
		/// </summary>
		/// <param name="dv">DataView the row's id column must not be null</param>
		public virtual bool InsertRows(DataView dv)
		{
			bool bRet = false;
			try
			{
				// fetch the matching editable column list
				ArrayList alColumn = new ArrayList();
				for(int i=0; i<AttOvertimeBillEnColumn.Columns.Length; i++)
				{
					if(dv.Table.Columns[AttOvertimeBillEnColumn.Columns[i]] != null)
					{
						alColumn.Add(AttOvertimeBillEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Every row visible under the view's current RowStateFilter is inserted, not only
				// rows in the Added state.
				for(int j=0; j<dv.Count; j++)
				{
					string strSql = "INSERT INTO t_attovertimebill (";
					for(int i=0; i<alColumn.Count; i++)
					{
						if(i>0)
						{
  		    				strSql+=",";
						}
  		    			strSql+=alColumn[i];
					}
					strSql+=") VALUES (";
					// A row with no id gets one from NewID, which is written into the view before
					// its values are read.
					if(dv[j]["attovertimebillid"]==null || dv[j]["attovertimebillid"].ToString().Length==0)
					{
					    dv[j]["attovertimebillid"] = this.NewID;
					}
					for(int i=0; i<alColumn.Count; i++)
					{
						if(i>0)
						{
  		    				strSql+=",";
						}
						// Blank cells become SQL null. Unlike in the update pass of UpdateRows,
						// non-blank values are quoted without trimming.
						if(dv[j][alColumn[i].ToString()].ToString().Trim().Length==0)
						{
  		    				strSql+="null";
						}
						else
						{

  		    				strSql+="'" + StringConvert.ToSqlString(dv[j][alColumn[i].ToString()].ToString()) + "'";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				// All inserts commit together. An exception from any row rolls back the whole
				// batch in the catch block, and AcceptChanges is not called.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				
				bRet=true;
			}
			catch(Exception ex)
			{
                DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("新增多条记录失败", ex.Message);
			}
			return bRet;
		}
		#endregion
	}
}
