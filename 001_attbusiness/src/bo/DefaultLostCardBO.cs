/*
 * Maps one row of t_lostcard onto string properties and builds SQL text by hand to read, count,
 * insert, update and delete those rows through the object returned by
 * etier.db.DBAccessFactory.GetDBAccess(null). The single-record methods work on the property
 * values and use LOSTCARDID as the key. UpdateRows and InsertRows push a whole DataView's pending
 * changes inside one BeginTransaction/EndTransaction pair. NewID is the shared source of keys for
 * Insert and both batch methods. Failures are caught, passed to ProcessException and returned as
 * false, null or -1 instead of being rethrown.
 */
using System;
using System.Data;
using System.Collections;

namespace att.business.bo
{
	/// <summary>
	/// BO implement;Business Object
	/// Table: t_lostcard
    /// </summary>
    public class DefaultLostCardBO : bi.DefaultLostCardBI
    {
        /// <summary>
        /// LOSTCARDID
        /// PRI,用for present LOSTCARD 's ID,create by system automatically
        /// </summary>
        private string lostcardid;
        /// <summary>
        /// LOSTDATE
        /// 
        /// </summary>
        private string lostdate;
        /// <summary>
        /// EMPLOYEEID
        /// 
        /// </summary>
        private string employeeid;
        /// <summary>
        /// LOSTCARDNO
        /// 
        /// </summary>
        private string lostcardno;
        /// <summary>
        /// REPLACEDATE
        /// 
        /// </summary>
        private string replacedate;
        /// <summary>
        /// MACHINEIDS
        /// 
        /// </summary>
        private string machineids;
        /// <summary>
        /// NEWCARDNO
        /// 
        /// </summary>
        private string newcardno;
        /// <summary>
        /// DESCRIPTION
        /// 
        /// </summary>
        private string description;
        /// <summary>
        /// new id for insert
        /// </summary>
        private string newid = null;
        /// <summary>
        /// Defaults to true, so QueryByCondition sets Chinese captions on its columns unless
        /// IsShowChineseColumnName is switched off before the query.
        /// </summary>
        private bool bChinese = true;
        /// <summary>
        /// Backing delegate for FireBusinessError. The constructor adds OnFireBusinessError, so it
        /// is not null after construction and ProcessException can invoke it without a null check.
        /// </summary>
        private etier.business.BusinessErrorEventHandler errorHandler;
        #region Event
        /// <summary>
        /// Catch exception event
        /// </summary>
        public event etier.business.BusinessErrorEventHandler FireBusinessError
        {
            // Synchronized locks this instance while the delegate is combined, so subscribers
            // added concurrently to one object do not drop each other's handlers.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                errorHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                errorHandler -= value;
            }
        }
		#endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public DefaultLostCardBO()
        {
            // Registering the logger here means failures reported through ProcessException are
            // logged even when no caller subscribes, unless it is removed again through
            // FireBusinessError.
            errorHandler += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
        }

        /// <summary>
        /// Process Exception
        /// If Business Logic Layer have business hint message,insert it to Log File
        /// else
        /// transmit DataAccessError Object with arguments to define handler function
        /// </summary>
        /// <param name="strOperateInfo">operator</param>
        /// <param name="strErrMsg">exception content</param>
        protected void ProcessException(string strOperateInfo, string strErrMsg)
        {
            // BusinessErrorEventArgs receives the message first and the operation text second, the
            // reverse of this method's parameter order. Every handler currently on errorHandler is
            // invoked.
            errorHandler(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }
        /// <summary>
        /// Define handler function for business exception event
        /// </summary>
        /// <param name="sender">source object</param>
        /// <param name="e">business exception object</param>
        protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            // Only the exception message goes to the log. The operation text stays in the event
            // args for any other subscribers.
            etier.business.Log.AddLog(e.ErrMsg);
        }

        /// <summary>
        /// LOSTCARDID,PRI,用for present LOSTCARD 's ID,create by system automatically
        /// </summary>
        public string LOSTCARDID
        {
            get
            {
                return lostcardid;
            }
            set
            {
                lostcardid = value;
            }
        }
        /// <summary>
        /// LOSTDATE
        /// </summary>
        public string LOSTDATE
        {
            get
            {
                return lostdate;
            }
            set
            {
                lostdate = value;
            }
        }
        /// <summary>
        /// EMPLOYEEID
        /// </summary>
        public string EMPLOYEEID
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
        /// <summary>
        /// LOSTCARDNO
        /// </summary>
        public string LOSTCARDNO
        {
            get
            {
                return lostcardno;
            }
            set
            {
                lostcardno = value;
            }
        }
        /// <summary>
        /// REPLACEDATE
        /// </summary>
        public string REPLACEDATE
        {
            get
            {
                return replacedate;
            }
            set
            {
                replacedate = value;
            }
        }
        /// <summary>
        /// MACHINEIDS
        /// </summary>
        public string MACHINEIDS
        {
            get
            {
                return machineids;
            }
            set
            {
                machineids = value;
            }
        }
        /// <summary>
        /// NEWCARDNO
        /// </summary>
        public string NEWCARDNO
        {
            get
            {
                return newcardno;
            }
            set
            {
                newcardno = value;
            }
        }
        /// <summary>
        /// DESCRIPTION
        /// </summary>
        public string DESCRIPTION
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
       /// <summary>
        /// Chinese Column Name when convert to DataSet
        /// </summary>
        public bool IsShowChineseColumnName
        {
            set
            {
                bChinese = value;
            }
            get
            {
                return bChinese;
            }
		}
		/// <summary>
		///(non-Javadoc)
		/// @see etier.business.BusinessObject#getIDValue()
		/// </summary>
		public string IDValue
		{
			// Alias for LOSTCARDID that shares the same field. UpdateRows sets it before each
			// Delete, so after a batch with deletions it holds the last deleted row's key.
			set
			{
				lostcardid = value;
			}
			get
			{
				return lostcardid;
			}
		}

		/// <summary>
		/// @see att.business.bo.base.BOBaseObject#getNewId()
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// A value assigned through the setter is handed out once and then cleared. For
				// example, after NewID = "A7" the first read yields "A7", and the next read asks
				// GetNewId for a fresh t_lostcard key.
				if(newid==null)
				{
					return etier.db.DBAccessFactory.GetDBAccess(null).GetNewId("t_lostcard");
				}
				string strTemp = newid;
				newid=null;
				return strTemp;
			}
			set
			{
				
				newid = value;
			}
		}

		/// <summary>
		/// (non-Javadoc)
		/// @see att.business.bo.base.BOBaseObject#searchForDataView(java.lang.String)
		/// </summary>
		public virtual System.Data.DataView QueryByCondition(string strWhere)
		{
			System.Data.DataView dvReturn = null;
			try
			{
				string strSQL = "SELECT lostcardid,lostdate,employeeid,lostcardno,replacedate,machineids,newcardno,description FROM t_lostcard";
				// A null or empty condition leaves the statement without a WHERE clause, so every
				// row is selected. Otherwise strWhere is appended as SQL text and must already be
				// a complete predicate.
				if(strWhere!=null&&strWhere.Length>0)
					strSQL = strSQL+" WHERE "+strWhere;
				// A failed query is caught below and the method then returns null, so callers must
				// check the result before using the view.
				dvReturn = etier.db.DBAccessFactory.GetDBAccess(null).QueryDataView(strSQL,"t_lostcard");
				//把字段变为中文
				if(IsShowChineseColumnName)
				{
					// Only Caption changes. ColumnName keeps the database name, so code that
					// indexes columns by name, such as UpdateRows, keeps working.
					dvReturn.Table.Columns["lostcardid"].Caption = "挂失编号";
					dvReturn.Table.Columns["lostdate"].Caption = "挂失日期";
					dvReturn.Table.Columns["employeeid"].Caption = "员工编号";
					dvReturn.Table.Columns["lostcardno"].Caption = "挂失卡号";
					dvReturn.Table.Columns["replacedate"].Caption = "补卡日期";
					dvReturn.Table.Columns["machineids"].Caption = "机器编号";
					dvReturn.Table.Columns["newcardno"].Caption = "新卡号";
					dvReturn.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception exp)
			{
				ProcessException("检索数据集失败",exp.Message);
			}
			return dvReturn;
		}

		/// <summary>
		/// (non-Javadoc)
		/// @see att.business.bo.base.BOBaseObject#retrieve()
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bol=false;
			try
			{
				// Looks the record up by the current LOSTCARDID, passed through ToSqlString and
				// quoted, so the key must be set before calling.
				string strSQL = "SELECT lostcardid,lostdate,employeeid,lostcardno,replacedate,machineids,newcardno,description FROM t_lostcard WHERE lostcardid='"+etier.util.StringConvert.ToSqlString(LOSTCARDID)+"'";
				object[] objReturn = etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSQL);
				// A null result means no matching row: the properties stay untouched and false is
				// returned. On a match, fields are read by position in the SELECT order, and
				// DBNull values become empty strings through ToString.
				if(objReturn!=null)
				{
					LOSTCARDID = objReturn[0].ToString();
					LOSTDATE = objReturn[1].ToString();
					EMPLOYEEID = objReturn[2].ToString();
					LOSTCARDNO = objReturn[3].ToString();
					REPLACEDATE = objReturn[4].ToString();
					MACHINEIDS = objReturn[5].ToString();
					NEWCARDNO = objReturn[6].ToString();
					DESCRIPTION = objReturn[7].ToString();
					bol = true;			
				}
			}
			catch(Exception exp)
			{
				ProcessException("检索单条记录失败",exp.Message);
			}
			return bol;
		}

		/// <summary>
		/// (non-Javadoc)
		/// @see att.business.bo.base.BOBaseObject#getCountByCondition()
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				// Uses the same condition handling as QueryByCondition, so a null or empty
				// condition counts every row.
				string strSQL = "SELECT COUNT(*) FROM t_lostcard";
				if(strWhere!=null&&strWhere.Length>0)
					strSQL = strSQL+" WHERE "+strWhere;
				object[] objReturn = etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSQL);
				if(objReturn!=null)
				{
					// The single column carries the count; a text of "3" converts to 3. The -1
					// below signals either no record or a caught failure, never a real count.
					return Convert.ToInt32(objReturn[0].ToString());
				}
			}
			catch(Exception exp)
			{
				ProcessException("根据条件查询记录数失败",exp.Message);
			}
			return -1;
		}		
		/// <summary>
		/// (non-Javadoc)
		/// @see att.business.bo.base.BOBaseObject#delete()
		/// </summary>
		public virtual bool Delete()
		{
			bool bol = false;
			// A null or empty key skips the statement and returns false without reporting
			// anything. The key is not trimmed here, so a key made of spaces still issues a
			// DELETE.
			if(LOSTCARDID!=null &&LOSTCARDID.Length>0)
			{
				try
				{
					string strSQL = "DELETE FROM t_lostcard WHERE lostcardid='"+etier.util.StringConvert.ToSqlString(LOSTCARDID)+"'";
					// Success means the statement ran, not that a row existed; a key that matches
					// nothing still returns true.
					etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
					bol = true;
				}
				catch(Exception exp)
				{
					ProcessException("删除记录失败",exp.Message);
				}
			}
			return bol;
		}
		/// <summary>
		/// (non-Javadoc)
		/// @see att.business.bo.base.BOBaseObject#deleteByCondition(java.lang.String)
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bol = false;

			try
			{
				string strSQL = "DELETE FROM t_lostcard";
				// With a null or empty condition the statement has no WHERE clause and removes
				// every row of t_lostcard.
				if(strWhere!=null&&strWhere.Length>0)
					strSQL = strSQL+" WHERE "+strWhere;
				etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				bol = true;
			}
			catch(Exception exp)
			{
				ProcessException("根据条件删除记录失败",exp.Message);
			}
			return bol;
		}

		/// <summary>
		/// (non-Javadoc)
		/// @see att.business.bo.base.BOBaseObject#update()
		/// </summary>
		public virtual bool Update()
		{
			bool bol = false;	
			// A non-blank key means update in place. A null or blank key goes to Insert instead,
			// which assigns a new key.
			if(LOSTCARDID!=null &&LOSTCARDID.Trim().Length>0)
			{
				string strSQL = "UPDATE t_lostcard SET ";
				//For Primary Key

				if(LOSTCARDID!=null &&LOSTCARDID.Trim().Length>0)
					strSQL = strSQL+"lostcardid='"+etier.util.StringConvert.ToSqlString(LOSTCARDID)+"'";
				
				// Null properties are left out of SET and keep their database values, while an
				// empty string is written as ''. Example: key "12" with only EMPLOYEEID "E1" set
				// gives UPDATE t_lostcard SET lostcardid='12',employeeid='E1' WHERE
				// lostcardid='12'.
				if(LOSTDATE!=null)
				{
					
					strSQL += ",";
					strSQL = strSQL+"lostdate='"+etier.util.StringConvert.ToSqlString(LOSTDATE)+"'";
				}
				if(EMPLOYEEID!=null)
				{
					
					strSQL += ",";
					strSQL = strSQL+"employeeid='"+etier.util.StringConvert.ToSqlString(EMPLOYEEID)+"'";
				}
				if(LOSTCARDNO!=null)
				{
					
					strSQL += ",";
					strSQL = strSQL+"lostcardno='"+etier.util.StringConvert.ToSqlString(LOSTCARDNO)+"'";
				}
				if(REPLACEDATE!=null)
				{
					
					strSQL += ",";
					strSQL = strSQL+"replacedate='"+etier.util.StringConvert.ToSqlString(REPLACEDATE)+"'";
				}
				if(MACHINEIDS!=null)
				{
					
					strSQL += ",";
					strSQL = strSQL+"machineids='"+etier.util.StringConvert.ToSqlString(MACHINEIDS)+"'";
				}
				if(NEWCARDNO!=null)
				{
					
					strSQL += ",";
					strSQL = strSQL+"newcardno='"+etier.util.StringConvert.ToSqlString(NEWCARDNO)+"'";
				}
				if(DESCRIPTION!=null)
				{
					
					strSQL += ",";
					strSQL = strSQL+"description='"+etier.util.StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
				strSQL += " WHERE lostcardid='"+etier.util.StringConvert.ToSqlString(LOSTCARDID)+"'";
				

				try
				{
					etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
					// true means the statement executed; a key matching no row still counts as
					// success.
					bol = true;
				}
				catch(Exception exp)
				{
					ProcessException("更新记录失败",exp.Message);
				}
				
			}
			else
			{
				bol = Insert();
			}
			return bol;
		}
		/// <summary>
		/// (non-Javadoc)
		/// @see att.business.bo.base.BOBaseObject#updateRows(java.util.ArrayList)
		/// </summary>
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool bol = false;	
			try
			{
				//得到签名数组，循环拼出SQL，并执行
				System.Collections.ArrayList arrSign = new System.Collections.ArrayList();
				// arrSign lists the names from LostCardEnColumn.Columns that exist in the view's
				// table, except lostcardid. The key serves only as the WHERE value for updates and
				// is written separately for inserts.
				for(int i=0;i<att.business.bi.LostCardEnColumn.Columns.Length;i++)
				{
					if(att.business.bi.LostCardEnColumn.Columns[i]!="lostcardid"&&dv.Table.Columns[att.business.bi.LostCardEnColumn.Columns[i]]!=null)
						arrSign.Add(att.business.bi.LostCardEnColumn.Columns[i]);
				}
				// Updates, inserts and deletes below all run between this call and EndTransaction.
				// A failure in any of them reaches the catch, which calls EndTransaction(false).
				etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();
				////Update records
				dv.RowStateFilter = System.Data.DataViewRowState.ModifiedCurrent;
				// The ModifiedCurrent filter limits this loop to edited rows and shows their
				// current values. Rows with a blank key are skipped rather than updated.
				for(int i=0;i<dv.Count;i++)
				{
					if(dv[i]["lostcardid"].ToString().Trim().Length==0)
					{
						continue;
					}
				
					string strSQL = "UPDATE t_lostcard SET ";
					for(int j=0;j<arrSign.Count;j++)
					{
						if(j>0)
							strSQL += ",";
						// A cell that is blank after trimming becomes SQL null; otherwise the
						// trimmed text is quoted. For example, with arrSign holding employeeid and
						// description, cells "E1" and "", and key 5, this builds UPDATE t_lostcard
						// SET employeeid='E1',description=null WHERE lostcardid='5'.
						if(dv[i][arrSign[j].ToString()].ToString().Trim().Length==0)
						{
							strSQL += arrSign[j]+"=null";		
						}
						else
						{
							strSQL = strSQL+arrSign[j]+"='"+etier.util.StringConvert.ToSqlString(dv[i][arrSign[j].ToString()].ToString().Trim())+"'";
						}
					}
				
					strSQL += " WHERE lostcardid='"+etier.util.StringConvert.ToSqlString(dv[i]["lostcardid"].ToString())+"'";
					etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				}
							
				////Insert new record
				dv.RowStateFilter = System.Data.DataViewRowState.Added;
				// The Added filter visits only new rows. The column list always starts with
				// lostcardid, followed by arrSign in the same order the values use.
				for(int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO t_lostcard (lostcardid";
					for(int j=0;j<arrSign.Count;j++)
					{
						strSql+=",";
						strSql+=arrSign[j];
					}

					// A row without a key gets one from NewID. The key is written back into the
					// row, so the view carries the same key the database received.
					if(dv[i]["lostcardid"].ToString().Length==0)
					{
						dv[i]["lostcardid"]=NewID;
					}
					strSql+=") VALUES ('"+etier.util.StringConvert.ToSqlString(dv[i]["lostcardid"].ToString())+"'";

					for(int j=0;j<arrSign.Count;j++)
					{
						strSql+=",";
						// Blank cells become null. Other values are quoted untrimmed here, while
						// the update branch above trims them.
						if(dv[i][arrSign[j].ToString()].ToString().Trim().Length==0)
						{
							strSql+="null";
						}
						else
						{
							strSql=strSql+"'"+etier.util.StringConvert.ToSqlString(dv[i][arrSign[j].ToString()].ToString())+"'";
						}
					}
					strSql+=")";
					etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}

				////Delete record
				dv.RowStateFilter=System.Data.DataViewRowState.Deleted;
				// Under the Deleted filter the view exposes each row's original values, so the key
				// of a removed row can still be read.
				for(int i=0;i<dv.Count;i++)
				{
					// Setting IDValue overwrites this object's own key, which is what Delete
					// reads.
					IDValue = dv[i]["lostcardid"].ToString();
					// Delete catches its own exceptions and returns false, and it also returns
					// false for an empty key. Throwing here sends that failure to the catch, which
					// rolls back the whole batch.
					if(!Delete())
						throw new Exception("删除记录失败");
				}
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Changes are accepted only after the commit, so a failed batch keeps its pending
				// row states in the table.
				dv.Table.AcceptChanges();
				bol = true;
			}
			catch(Exception exp)
			{
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",exp.Message);
			}
			// Runs on success and failure alike, putting the view back to CurrentRows after the
			// filters above changed it.
			dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
			return bol;
		}
		/// <summary>
		/// (non-Javadoc)
		/// @see att.business.bo.base.BOBaseObject#insert()
		/// </summary>
		public virtual bool Insert()
		{
			bool bol = false;
			// Insert always replaces any existing key with NewID, which is either a value preset
			// through the setter or a fresh one from GetNewId.
			LOSTCARDID= NewID;
			string strSQL = "INSERT INTO t_lostcard(";
			string strValue = ") VALUES (";
			
			// The key is written first, so every later field, added only when not null, can start
			// with a comma in both the column list and the value list.
			if(LOSTCARDID!=null &&LOSTCARDID.Trim().Length>0)
			{
				strSQL += "lostcardid";
				strValue = strValue+"'"+etier.util.StringConvert.ToSqlString(LOSTCARDID)+"'";
			}
			if(LOSTDATE!=null)
			{
				strSQL += ",";
				strValue += ",";
				//insert date field
				strSQL += "lostdate";
				strValue = strValue+"'"+etier.util.StringConvert.ToSqlString(LOSTDATE)+"'";
			}

			if(EMPLOYEEID!=null)
			{
				strSQL += ",";
				strValue += ",";
				//insert String field
				strSQL += "employeeid";
				strValue = strValue+"'"+etier.util.StringConvert.ToSqlString(EMPLOYEEID)+"'";

			}

			if(LOSTCARDNO!=null)
			{
				strSQL += ",";
				strValue += ",";
				//insert String field
				strSQL += "lostcardno";
				strValue = strValue+"'"+etier.util.StringConvert.ToSqlString(LOSTCARDNO)+"'";

			}

			if(REPLACEDATE!=null)
			{
				strSQL += ",";
				strValue += ",";
				//insert date field
				strSQL += "replacedate";
				strValue = strValue+"'"+etier.util.StringConvert.ToSqlString(REPLACEDATE)+"'";
			}

			if(MACHINEIDS!=null)
			{
				strSQL += ",";
				strValue += ",";
				//insert String field
				strSQL += "machineids";
				strValue = strValue+"'"+etier.util.StringConvert.ToSqlString(MACHINEIDS)+"'";

			}

			if(NEWCARDNO!=null)
			{
				strSQL += ",";
				strValue += ",";
				//insert String field
				strSQL += "newcardno";
				strValue = strValue+"'"+etier.util.StringConvert.ToSqlString(NEWCARDNO)+"'";

			}

			if(DESCRIPTION!=null)
			{
				strSQL += ",";
				strValue += ",";
				//insert String field
				strSQL += "description";
				strValue = strValue+"'"+etier.util.StringConvert.ToSqlString(DESCRIPTION)+"'";

			}

			// Joins the two lists. For example, key "9" and EMPLOYEEID "E1" give INSERT INTO
			// t_lostcard(lostcardid,employeeid) VALUES ('9','E1').
			strSQL = strSQL+strValue+")";

			try
			{
				etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				bol = true;
			}
			catch(Exception exp)
			{
				// On failure the object keeps the newly assigned LOSTCARDID even though no row was
				// stored.
				ProcessException("插入记录失败",exp.Message);
			}
			return bol;
		}
		/// <summary>
		/// (non-Javadoc)
		/// @see att.business.bo.base.BOBaseObject#insertRows(java.util.ArrayList)
		/// </summary>
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			bool bol = false;	
			try
			{
				//得到签名数组，循环拼出SQL，并执行
				System.Collections.ArrayList arrSign = new System.Collections.ArrayList();
				// lostcardid stays in arrSign whenever the table has that column, so the key is
				// inserted through the same column loop as the other fields.
				for(int i=0;i<att.business.bi.LostCardEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[att.business.bi.LostCardEnColumn.Columns[i]] != null  )
						arrSign.Add(att.business.bi.LostCardEnColumn.Columns[i]);
				}
				etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();
					
				////Insert new record
				for(int i=0;i<dv.Count;i++)
				{
					// Every row visible under the view's current RowStateFilter is inserted,
					// whatever its row state; this method does not change the filter.
					string strSql="INSERT INTO t_lostcard (";
					for(int j=0;j<arrSign.Count;j++)
					{
						if(j>0)
							strSql+=",";
						strSql+=arrSign[j];
					}
					strSql+=") VALUES (";
					// Empty keys are filled from NewID before the values are built, so the
					// generated key appears in the statement when lostcardid is in arrSign.
					if(dv[i]["lostcardid"]==null||dv[i]["lostcardid"].ToString().Length==0)
					{
						dv[i]["lostcardid"]=NewID;
					}
					
					for(int j=0;j<arrSign.Count;j++)
					{
						if(j>0)
							strSql+=",";
						if(dv[i][arrSign[j].ToString()].ToString().Trim().Length==0)
						{
							strSql+="null";
						}
						else
						{
							strSql=strSql+"'"+etier.util.StringConvert.ToSqlString(dv[i][arrSign[j].ToString()].ToString())+"'";
						}
					}
					strSql+=")";
					etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// After the commit, AcceptChanges marks the inserted rows as unchanged, so a later
				// UpdateRows on the same table does not insert them again.
				dv.Table.AcceptChanges();
				bol =true;
			}
			catch(Exception exp)
			{
				// Any failure, including a column missing from the table, ends the transaction
				// with false; the error is then logged and false returned.
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",exp.Message);
			}
			return bol;
		}
	}
}
