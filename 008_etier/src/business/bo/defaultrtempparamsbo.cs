/*
 * Maps rows of the u_rtempparams table to a business object and back. Each SQL statement is built
 * as a string and run through the object returned by DBAccessFactory.GetDBAccess(). Retrieve,
 * Update, Insert and Delete work on the seven string properties, keyed by RTEMPPARAMSID. The
 * set-based methods take either a raw WHERE fragment or a DataView, whose row states decide
 * between UPDATE, INSERT and DELETE. Failures caught in the methods' try blocks go to
 * ProcessException, which raises the error event already hooked to the log, so callers see only
 * false, -1 or null. NewID supplies keys.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.CompilerServices;
using etier.util;
using etier.db;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// BO of u_rtempparams.
	/// </summary>
	public class DefaultRTempParamsBO : DefaultRTempParamsBI{
		#region Declaration of variables  声明要使用的变量
		private string		rtempparamsid;
		private string		reporttemplateid;
		private string		paramname;
		private string		displayname;
		private string		datatype;
		private string		defaultvalue;
		private string		description;
		/// <summary>
		/// One-shot key read by NewID; null means the next key comes from the database.
		/// </summary>
		private string		newid			= null;
		/// <summary>
		/// Delegate behind the FireBusinessError event, also invoked directly by ProcessException.
		/// </summary>
		private BusinessErrorEventHandler bd;
		#endregion

		#region Constructor of the class 构造函数
		public DefaultRTempParamsBO()
		{
			// Hooking the logger here gives bd a handler before ProcessException can first invoke
			// it, and puts logging ahead of handlers added later.
			bd += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion

		#region Implement of the business error event

		/// <summary>
		/// Process all exception in the class.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg) 
		{
			// BusinessErrorEventArgs receives the message first and the operation text second, the
			// reverse of this method's parameter order.
			bd(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e){
			// Only the message is logged; the operation text carried in e is dropped here.
			Log.AddLog(e.ErrMsg);
		}

		public event BusinessErrorEventHandler FireBusinessError 
		{
			// Synchronized locks the instance during add and remove, so concurrent subscriptions
			// cannot lose a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { bd += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { bd -= value;}
		}
		#endregion

		#region Property of the class
		public string RTEMPPARAMSID{
			set { rtempparamsid = value; }
			get { return rtempparamsid; }
		}
		public string REPORTTEMPLATEID{
			set { reporttemplateid = value; }
			get { return reporttemplateid; }
		}
		public string PARAMNAME{
			set { paramname = value; }
			get { return paramname; }
		}
		public string DISPLAYNAME{
			set { displayname = value; }
			get { return displayname; }
		}
		public string DATATYPE{
			set { datatype = value; }
			get { return datatype; }
		}
		public string DEFAULTVALUE{
			set { defaultvalue = value; }
			get { return defaultvalue; }
		}
		public string DESCRIPTION{
			set { description = value; }
			get { return description; }
		}		
		#endregion
	
		#region Add properties as necessary  属性
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese column captions unless a caller turns
		/// this off.
		/// </summary>
		private bool bChinese = true;

		public bool IsShowChineseColumnName{
			set { bChinese = value;}
			get { return bChinese;}
		}

		/// <summary>
		/// Alias for RTEMPPARAMSID; UpdateRows uses it to aim Delete at each removed row.
		/// </summary>
		public string IDValue
		{
			get { return rtempparamsid; }
			set { rtempparamsid = value; }
		}

		public virtual string NewID
		{
			// Without a preset value, each read makes a new database request. A value set through
			// the setter is returned once and then cleared: after NewID = "X", the next read gives
			// "X" and the one after asks the database.
			get { 
				if (newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId("u_rtempparams"); 
				else 
				{
					string retValue= newid;
					newid = null;
					return retValue;
				}
			}
			set { newid = value;  }
		}


		#endregion

		#region Provide the BasicBI interface to be implemented 实现基类的方法
				
		#region Implement QueryByCondition

		/// <summary> 根据条件获取记录 </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dtReturn = null;
			try 
			{
				string strQuery = "SELECT rtempparamsid,reporttemplateid,paramname,displayname,datatype,defaultvalue,description FROM u_rtempparams";
				// A null or empty filter omits WHERE and returns every row; any other text is
				// appended as given, so it must be valid SQL for this table.
				if(strWhere != null && strWhere.Length > 0)
				{
					strQuery = strQuery + " WHERE "+ strWhere;
				}
				dtReturn = DBAccessFactory.GetDBAccess().QueryDataView(strQuery, "u_rtempparams");
				// Captions only relabel columns for display; column names are unchanged, so
				// lookups by name still work.
				if (IsShowChineseColumnName)
				{
					dtReturn.Table.Columns["rtempparamsid"].Caption = "参数编号";
					dtReturn.Table.Columns["reporttemplateid"].Caption = "报表模板编号";
					dtReturn.Table.Columns["paramname"].Caption = "参数名称";
					dtReturn.Table.Columns["displayname"].Caption = "显示名称";
					dtReturn.Table.Columns["datatype"].Caption = "数据类型";
					dtReturn.Table.Columns["defaultvalue"].Caption = "默认值";
					dtReturn.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception ex)
			{
				// A failed query leaves the result null; if only a caption step fails, the
				// already-loaded view is still returned.
				ProcessException("检索数据集失败", ex.Message);
			}
			return dtReturn;
		}
		#endregion

		#region Implement Retrieve

		public virtual bool Retrieve()
		{
			bool bReturn = false;
			try
			{
				// Looks up the row whose key equals the current RTEMPPARAMSID, so that property
				// must be set before calling.
				string strQuery = "SELECT rtempparamsid,reporttemplateid,paramname,displayname,datatype,defaultvalue,description FROM u_rtempparams WHERE rtempparamsid='"+StringConvert.ToSqlString(RTEMPPARAMSID)+"'";
				object[] ob = DBAccessFactory.GetDBAccess().QueryOneRecord(strQuery);
				if (ob != null)
				{
					// Values are read in SELECT-list order, and ToString() turns a DBNull column
					// into an empty string rather than null.
					RTEMPPARAMSID = ob[0].ToString();
					REPORTTEMPLATEID = ob[1].ToString();
					PARAMNAME = ob[2].ToString();
					DISPLAYNAME = ob[3].ToString();
					DATATYPE = ob[4].ToString();
					DEFAULTVALUE = ob[5].ToString();
					DESCRIPTION = ob[6].ToString();
					bReturn = true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			// False covers both "no matching row" and a caught error.
			return bReturn;
		}
		#endregion

		#region Implement GetCountByCondition

		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strQuery = "SELECT COUNT(*) FROM u_rtempparams";
				if(strWhere != null && strWhere.Length > 0)
				{
					strQuery = strQuery + " WHERE "+ strWhere;
				}
				object[] ob = DBAccessFactory.GetDBAccess().QueryOneRecord(strQuery);
				if (ob != null)
				{
					return Convert.ToInt32(ob[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件查询记录数失败",ex.Message);
			}
			// -1 marks both a failed query and no returned row, distinct from a real count of 0.
			return -1;
		}
		#endregion

		#region Implement Deletement

		/// <summary> 根据ID条件删除记录 </summary>
		public virtual bool Delete()
		{
			bool bReturn = false;
			// A null or empty key returns false without a database call; a whitespace-only key is
			// still sent.
			if(RTEMPPARAMSID != null && RTEMPPARAMSID.Length > 0)
			{
				try
				{
					string strQuery = "DELETE FROM u_rtempparams WHERE rtempparamsid='"+StringConvert.ToSqlString(RTEMPPARAMSID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strQuery);
					// True means the statement ran, not that a row existed; the affected-row count
					// is not checked.
					bReturn = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bReturn;
		}

		/// <summary> 根据条件删除记录 </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bReturn = false;
			try
			{
				string strQuery = "DELETE FROM u_rtempparams";
				// With a null or empty filter the statement has no WHERE and removes every row in
				// u_rtempparams.
				if(strWhere != null && strWhere.Length > 0)
				{
					strQuery = strQuery + " WHERE "+ strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strQuery);
				bReturn = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bReturn;
		}
		#endregion

		#region Imlement Update

		public virtual bool Update()
		{
			bool bReturn = false;
			// A null or whitespace key sends the object to Insert, which gives it a new key.
			if(RTEMPPARAMSID != null && RTEMPPARAMSID.Trim().Length > 0)
			{
				string strQuery = "UPDATE u_rtempparams SET ";
				// The key goes first so each later column can prefix its own comma; the outer
				// check guarantees this branch runs.
				if (RTEMPPARAMSID != null && RTEMPPARAMSID.Trim().Length > 0)
				{
					strQuery = strQuery + "rtempparamsid='" + StringConvert.ToSqlString(RTEMPPARAMSID) + "'";
				}
				// reporttemplateid is skipped when blank, but the text columns below are skipped
				// only when null, so an empty string replaces the stored value.
				if (REPORTTEMPLATEID != null && REPORTTEMPLATEID.Trim().Length > 0)
				{
					strQuery += ",";
					strQuery = strQuery + "reporttemplateid='" + StringConvert.ToSqlString(REPORTTEMPLATEID) + "'";
				}
				if (PARAMNAME != null)
				{
					strQuery += ",";
					strQuery = strQuery + "paramname='" + StringConvert.ToSqlString(PARAMNAME) + "'";
				}
				if (DISPLAYNAME != null)
				{
					strQuery += ",";
					strQuery = strQuery + "displayname='" + StringConvert.ToSqlString(DISPLAYNAME) + "'";
				}
				if (DATATYPE != null)
				{
					strQuery += ",";
					strQuery = strQuery + "datatype='" + StringConvert.ToSqlString(DATATYPE) + "'";
				}
				if (DEFAULTVALUE != null)
				{
					strQuery += ",";
					strQuery = strQuery + "defaultvalue='" + StringConvert.ToSqlString(DEFAULTVALUE) + "'";
				}
				if (DESCRIPTION != null)
				{
					strQuery += ",";
					strQuery = strQuery + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				// Example: key "7", PARAMNAME "p" and the rest null give UPDATE u_rtempparams SET
				// rtempparamsid='7',paramname='p' WHERE rtempparamsid='7', with each value passed
				// through StringConvert.ToSqlString.
				strQuery = strQuery + " WHERE rtempparamsid='"+StringConvert.ToSqlString(RTEMPPARAMSID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strQuery);
					bReturn = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				bReturn = Insert();
			}
			return bReturn;
		}
		#endregion

		#region Implement UpdateRows

		/// <summary>
		/// Saves all pending changes in one transaction, in three passes selected by
		/// RowStateFilter: modified rows, then added rows, then deleted rows. A failure rolls back
		/// every pass and leaves the row states untouched, because AcceptChanges runs only after
		/// the commit.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bReturn = false;
			try 
			{
				ArrayList al = new ArrayList();
				for (int i=0;i<RTempParamsEnColumn.Columns.Length; i++)
				{
					// The key is excluded from the list because it is written separately: in the
					// WHERE of updates and as the first inserted value.
					if (RTempParamsEnColumn.Columns[i] != "rtempparamsid" && dv.Table.Columns[RTempParamsEnColumn.Columns[i]] != null)
					{
						al.Add(RTempParamsEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Only modified rows are visible now, and index i walks this filtered view, not
				// the whole table.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strUpdate = null;
				for (int i=0; i<dv.Count; i++)
				{

					// A modified row whose key is blank produces no statement.
					if (dv[i]["rtempparamsid"].ToString().Trim().Length > 0)
					{
						strUpdate = "UPDATE u_rtempparams SET ";
						for (int j=0; j<al.Count; j++)
						{
							if (j > 0) strUpdate += ",";
							// Blank or whitespace cells are written as SQL null; other values are
							// trimmed before quoting.
							if (dv[i][al[j].ToString()].ToString().Trim().Length == 0)
							{
								strUpdate += al[j] + "=null";
							}
							else
							{
								strUpdate += al[j] + "='" + StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString().Trim()) + "'";
							}							
						}
						strUpdate += " WHERE rtempparamsid='"+StringConvert.ToSqlString(dv[i]["rtempparamsid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strUpdate);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;
				if (dv.Count>0)
				{
					// One key per added row is fetched in a single call, so newId[i] lines up with
					// dv[i]; a row that already has a key leaves its fetched key unused.
					string[] newId = DBAccessFactory.GetDBAccess().GetNewIds("u_rtempparams",dv.Count);
					for (int i=0; i<dv.Count; i++)
					{
						strUpdate = "INSERT INTO u_rtempparams (rtempparamsid";
						for (int j=0; j<al.Count; j++)
						{
							strUpdate += ",";
							strUpdate += al[j];
						}
						if (dv[i]["rtempparamsid"].ToString().Length==0)
						{
							// Setting the key keeps the row in the Added state, so the filtered
							// view and index i do not shift.
							dv[i]["rtempparamsid"]=newId[i];
						}
						strUpdate += ") VALUES ('"+StringConvert.ToSqlString(dv[i]["rtempparamsid"].ToString())+"'";
						for (int j=0; j<al.Count; j++)
						{
							strUpdate += ",";								
							if (dv[i][al[j].ToString()].ToString().Trim().Length == 0)
							{
								strUpdate += "null";
							}
							else
							{
								// Unlike the update pass, inserted values are not trimmed;
								// trimming only decides whether a value counts as null.
								strUpdate += "'" +StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString()) + "'";
							}
						}
						strUpdate += ")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strUpdate);
					}
				}
				// Delete all deleted rows
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int i=0;i<dv.Count;i++)
				{
					// Under the Deleted filter the row view reads original values, so the removed
					// row's key is still readable. Because the key is passed through IDValue, the
					// object keeps the last deleted key afterwards.
					IDValue = dv[i]["rtempparamsid"].ToString();
					// Delete reports its own error and returns false instead of throwing, so the
					// exception raised here is what reaches the rollback.
					if(!Delete())
						throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Accepting after the commit clears the Added, Modified and Deleted states, so a
				// repeat call sends nothing.
				dv.Table.AcceptChanges();
				bReturn = true; 
			}
			catch(Exception ex) 
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
			// Runs on both success and failure, leaving the view on the current-rows filter.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bReturn;
		}
		#endregion

		#region Implement Insert

		public virtual bool Insert()
		{
			bool bReturn = false;
			// Any RTEMPPARAMSID set beforehand is replaced; to insert under a chosen key, assign
			// it to NewID instead.
			RTEMPPARAMSID = NewID;
			string strQuery = "INSERT INTO u_rtempparams(";
			// Column names and values grow in two parallel strings joined at the end, so each
			// optional field adds a comma to both.
			string strVal = ") VALUES (";
			if (RTEMPPARAMSID != null && RTEMPPARAMSID.Trim().Length > 0)
			{
				strQuery += "rtempparamsid";
				strVal += "'"+StringConvert.ToSqlString(RTEMPPARAMSID)+"'";
			}
			if (REPORTTEMPLATEID != null && REPORTTEMPLATEID.Trim().Length > 0)
			{
				strQuery += ",";
				strVal += ",";
				strQuery += "reporttemplateid";
				strVal += "'"+StringConvert.ToSqlString(REPORTTEMPLATEID)+"'";
			}
			if (PARAMNAME != null)
			{
				strQuery += ",";
				strVal += ",";
				strQuery += "paramname";
				strVal += "'"+StringConvert.ToSqlString(PARAMNAME)+"'";
			}
			if (DISPLAYNAME != null)
			{
				strQuery += ",";
				strVal += ",";
				strQuery += "displayname";
				strVal += "'"+StringConvert.ToSqlString(DISPLAYNAME)+"'";
			}
			if (DATATYPE != null)
			{
				strQuery += ",";
				strVal += ",";
				strQuery += "datatype";
				strVal += "'"+StringConvert.ToSqlString(DATATYPE)+"'";
			}
			if (DEFAULTVALUE != null)
			{
				strQuery += ",";
				strVal += ",";
				strQuery += "defaultvalue";
				strVal += "'"+StringConvert.ToSqlString(DEFAULTVALUE)+"'";
			}
			if (DESCRIPTION != null)
			{
				strQuery += ",";
				strVal += ",";
				strQuery += "description";
				strVal += "'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			strQuery = strQuery + strVal +")";
			try 
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strQuery);
				bReturn = true;
			} 
			catch(Exception ex) 
			{
				ProcessException("插入记录失败",ex.Message);
			}
			return bReturn;
		}
		#endregion

		#region Implement InsertRows

		public virtual bool InsertRows(DataView dv)
		{
			bool bReturn = false;
			// A null or empty view returns false with no database work and no error event.
			if (dv == null || dv.Count == 0)
				return false;

			try
			{
				ArrayList al = new ArrayList(); 
				// One key per visible row is requested before the transaction begins, whether or
				// not the rows already carry keys.
				string[] newId = DBAccessFactory.GetDBAccess().GetNewIds("u_rtempparams",dv.Count);
				for (int i=0;i<RTempParamsEnColumn.Columns.Length; i++)
				{
					// Unlike UpdateRows, the key column stays in the list and is inserted like any
					// other column.
					if ( dv.Table.Columns[RTempParamsEnColumn.Columns[i]] != null)
					{
						al.Add(RTempParamsEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Every row visible through the view's current filter is inserted, whatever its
				// row state.
				for (int i=0; i<dv.Count; i++)
				{
					string strsql = "INSERT INTO u_rtempparams (";
					for (int j=0; j<al.Count; j++)
					{
						if (j>0) strsql += ",";
						strsql += al[j];
					}
					strsql += ") VALUES (";
					if (dv[i]["rtempparamsid"] == null ||dv[i]["rtempparamsid"].ToString().Length==0)
					{
						dv[i]["rtempparamsid"]=newId[i];
					}
					for (int j=0; j<al.Count; j++)
					{
						if (j>0) strsql += ",";
						if (dv[i][al[j].ToString()].ToString().Trim().Length == 0)
						{
							strsql += "null";
						}
						else
						{
							strsql += "'" +StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString())+ "'";
						}
					}
					strsql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strsql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Accepting after the commit means the inserted rows no longer count as Added.
				dv.Table.AcceptChanges();
				bReturn = true; 
			}
			catch(Exception ex) 
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}
			return bReturn;
		}
		#endregion
		#endregion
	}
}	
