/*
 * Maps one row of t_monthconfig onto string properties and builds SQL text by hand to read, count,
 * insert, update and delete those rows through the object returned by
 * etier.db.DBAccessFactory.GetDBAccess(null). The single-record methods key on MONTHCONFIGID.
 * UpdateRows and InsertRows send a DataView's pending changes inside one
 * BeginTransaction/EndTransaction pair. NewID supplies keys for Insert and for batch rows that
 * have none. Errors are caught, logged through ProcessException and reported as false, null or -1.
 */
using System;
using System.Data;
using System.Collections;

namespace att.business.bo
{
	/// <summary>
	/// BO implement;Business Object
	/// Table: t_monthconfig
    /// </summary>
    public class DefaultMonthConfigBO :bi.DefaultMonthConfigBI
    {
        /// <summary>
        /// monthconfigid
        /// PRI,用for present MONTHCONFIG 's ID,create by system automatically
        /// </summary>
        private string monthconfigid;
        /// <summary>
        /// workmonth
        /// 
        /// </summary>
        private string workmonth;
        /// <summary>
        /// startdate
        /// 
        /// </summary>
        private string startdate;
        /// <summary>
        /// enddate
        /// 
        /// </summary>
        private string enddate;
        /// <summary>
        /// description
        /// 
        /// </summary>
        private string description;
        /// <summary>
        /// new id for insert
        /// </summary>
        private string newid = null;
        /// <summary>
        /// Defaults to true, so QueryByCondition sets Chinese captions unless
        /// IsShowChineseColumnName is turned off before the query.
        /// </summary>
        private bool bChinese = true;
        /// <summary>
        /// Backing delegate for FireBusinessError. The constructor adds OnFireBusinessError, so
        /// ProcessException can invoke it without a null check.
        /// </summary>
        private etier.business.BusinessErrorEventHandler errorHandler;
        #region Event
        /// <summary>
        /// Catch exception event
        /// </summary>
        public event etier.business.BusinessErrorEventHandler FireBusinessError
        {
            // Synchronized locks this instance while the delegate is combined, so handlers added
            // concurrently to one object are not lost.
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
        public DefaultMonthConfigBO()
        {
            // Registering the logger here ensures failures are logged even with no outside
            // subscriber, unless it is removed through FireBusinessError.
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
            // reverse of this method's parameter order.
            errorHandler(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }
        /// <summary>
        /// Define handler function for business exception event
        /// </summary>
        /// <param name="sender">source object</param>
        /// <param name="e">business exception object</param>
        protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            // Only the message is logged. The operation text remains available to other
            // subscribers through the event args.
            etier.business.Log.AddLog(e.ErrMsg);
        }

        /// <summary>
        /// monthconfigid,PRI,用for present MONTHCONFIG 's ID,create by system automatically
        /// </summary>
        public string MONTHCONFIGID
        {
            get
            {
                return monthconfigid;
            }
            set
            {
                monthconfigid = value;
            }
        }
        /// <summary>
        /// workmonth
        /// </summary>
        public string WORKMONTH
        {
            get
            {
                return workmonth;
            }
            set
            {
                workmonth = value;
            }
        }
        /// <summary>
        /// startdate
        /// </summary>
        public string STARTDATE
        {
            get
            {
                return startdate;
            }
            set
            {
                startdate = value;
            }
        }
        /// <summary>
        /// enddate
        /// </summary>
        public string ENDDATE
        {
            get
            {
                return enddate;
            }
            set
            {
                enddate = value;
            }
        }
        /// <summary>
        /// description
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
		/// (non-Javadoc)
		/// @see etier.business.BusinessObject#getIDValue()
		/// </summary>
		public string IDValue
		{
			// Shares the monthconfigid field with MONTHCONFIGID. UpdateRows sets it before each
			// Delete, so after deletions it holds the last deleted key.
			set
			{
				monthconfigid = value;
			}
			get
			{
				return monthconfigid;
			}
		}

		/// <summary>
		/// @see att.business.bo.base.BOBaseObject#getNewId()
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// A preset value is returned once and then cleared. After NewID = "B2", the first
				// read yields "B2" and the next read asks GetNewId for a t_monthconfig key.
				if(newid==null)
				{
					return etier.db.DBAccessFactory.GetDBAccess(null).GetNewId("t_monthconfig");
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
				string strSQL = "SELECT monthconfigid,workmonth,startdate,enddate,description FROM t_monthconfig";
				// A null or empty condition selects every row. Otherwise strWhere is appended
				// after WHERE as SQL text.
				if(strWhere!=null&&strWhere.Length>0)
					strSQL = strSQL+" WHERE "+strWhere;
				// If the query fails, the catch below leaves dvReturn null, so callers must check
				// the result before use.
				dvReturn = etier.db.DBAccessFactory.GetDBAccess(null).QueryDataView(strSQL,"t_monthconfig");
				//把字段变为中文
				if(IsShowChineseColumnName)
				{
					// Only captions change; column names stay the database names that UpdateRows
					// and InsertRows look up.
					dvReturn.Table.Columns["monthconfigid"].Caption = "月份编号";
					dvReturn.Table.Columns["workmonth"].Caption = "考勤月份";
					dvReturn.Table.Columns["startdate"].Caption = "开始日期";
					dvReturn.Table.Columns["enddate"].Caption = "结束日期";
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
				// Uses the current MONTHCONFIGID, passed through ToSqlString and quoted, as the
				// lookup key, so it must be set first.
				string strSQL = "SELECT monthconfigid,workmonth,startdate,enddate,description FROM t_monthconfig WHERE monthconfigid='"+etier.util.StringConvert.ToSqlString(MONTHCONFIGID)+"'";
				object[] objReturn = etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSQL);
				// With no matching row the properties keep their values and false is returned. On
				// a match, fields are read by position in the SELECT order.
				if(objReturn!=null)
				{
					MONTHCONFIGID = objReturn[0].ToString();
					WORKMONTH = objReturn[1].ToString();
					STARTDATE = objReturn[2].ToString();
					ENDDATE = objReturn[3].ToString();
					DESCRIPTION = objReturn[4].ToString();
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
				// A null or empty condition counts every row of t_monthconfig.
				string strSQL = "SELECT COUNT(*) FROM t_monthconfig";
				if(strWhere!=null&&strWhere.Length>0)
					strSQL = strSQL+" WHERE "+strWhere;
				object[] objReturn = etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSQL);
				if(objReturn!=null)
				{
					// For example, a count text of "4" converts to 4. The -1 below means no record
					// came back or the query failed.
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
			// A null or empty key returns false without running SQL or reporting an error.
			if(MONTHCONFIGID!=null &&MONTHCONFIGID.Length>0)
			{
				try
				{
					string strSQL = "DELETE FROM t_monthconfig WHERE monthconfigid='"+etier.util.StringConvert.ToSqlString(MONTHCONFIGID)+"'";
					// Success means the statement ran, not that a matching row existed.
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
				// With a null or empty condition no WHERE clause is added and every row of
				// t_monthconfig is removed.
				string strSQL = "DELETE FROM t_monthconfig";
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
			// A non-blank key updates in place; a null or blank key goes to Insert, which assigns
			// a new key.
			if(MONTHCONFIGID!=null &&MONTHCONFIGID.Trim().Length>0)
			{
				string strSQL = "UPDATE t_monthconfig SET ";
				//For Primary Key

				if(MONTHCONFIGID!=null &&MONTHCONFIGID.Trim().Length>0)
					strSQL = strSQL+"monthconfigid='"+etier.util.StringConvert.ToSqlString(MONTHCONFIGID)+"'";
				
				// Null properties keep their database values; empty strings are written as ''.
				// Example: key "3" with only WORKMONTH "W1" set gives UPDATE t_monthconfig SET
				// monthconfigid='3',workmonth='W1' WHERE monthconfigid='3'.
				if(WORKMONTH!=null)
				{
					
					strSQL += ",";
					strSQL = strSQL+"workmonth='"+etier.util.StringConvert.ToSqlString(WORKMONTH)+"'";
				}
				if(STARTDATE!=null)
				{
					
					strSQL += ",";
					strSQL = strSQL+"startdate='"+etier.util.StringConvert.ToSqlString(STARTDATE)+"'";
				}
				if(ENDDATE!=null)
				{
					
					strSQL += ",";
					strSQL = strSQL+"enddate='"+etier.util.StringConvert.ToSqlString(ENDDATE)+"'";
				}
				if(DESCRIPTION!=null)
				{
					
					strSQL += ",";
					strSQL = strSQL+"description='"+etier.util.StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
				strSQL += " WHERE monthconfigid='"+etier.util.StringConvert.ToSqlString(MONTHCONFIGID)+"'";
				

				try
				{
					etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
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
				// arrSign holds the names from MonthConfigEnColumn.Columns that exist in the
				// view's table, monthconfigid included. Updates therefore also set the key to its
				// current value, and inserts list it among the ordinary columns.
				for(int i=0;i<att.business.bi.MonthConfigEnColumn.Columns.Length;i++)
				{
					if( dv.Table.Columns[att.business.bi.MonthConfigEnColumn.Columns[i]] != null)
						arrSign.Add(att.business.bi.MonthConfigEnColumn.Columns[i]);
				}
				// Updates, inserts and deletes below run before EndTransaction(true). Any
				// exception reaching the catch ends the transaction with false.
				etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();
				////Update records
				dv.RowStateFilter = System.Data.DataViewRowState.ModifiedCurrent;
				// ModifiedCurrent restricts this loop to edited rows with their current values.
				// Rows with a blank key are skipped.
				for(int i=0;i<dv.Count;i++)
				{
					if(dv[i]["monthconfigid"].ToString().Trim().Length==0)
					{
						continue;
					}
				
					string strSQL = "UPDATE t_monthconfig SET ";
					for(int j=0;j<arrSign.Count;j++)
					{
						if(j>0)
							strSQL += ",";
						// Blank cells after trimming become null; other values are trimmed and
						// quoted. With arrSign holding monthconfigid, workmonth and description,
						// key "3", "W1" and "", this builds UPDATE t_monthconfig SET
						// monthconfigid='3',workmonth='W1',description=null WHERE
						// monthconfigid='3'.
						if(dv[i][arrSign[j].ToString()].ToString().Trim().Length==0)
						{
							strSQL += arrSign[j]+"=null";		
						}
						else
						{
							strSQL = strSQL+arrSign[j]+"='"+etier.util.StringConvert.ToSqlString(dv[i][arrSign[j].ToString()].ToString().Trim())+"'";
						}
					}
				
					strSQL += " WHERE monthconfigid='"+etier.util.StringConvert.ToSqlString(dv[i]["monthconfigid"].ToString())+"'";
					etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				}
							
				////Insert new record
				dv.RowStateFilter = System.Data.DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					// Columns come only from arrSign, but the monthconfigid cell is read and
					// written just below, so the row needs that column.
					string strSql="INSERT INTO t_monthconfig (";
					for(int j=0;j<arrSign.Count;j++)
					{
						if(j>0)
							strSql+=",";
						strSql+=arrSign[j];
					}
					strSql+=") VALUES (";
					// A keyless row receives a NewID value before its values are built, so the new
					// key appears in the statement and stays in the row.
					if(dv[i]["monthconfigid"].ToString().Length==0)
					{
						dv[i]["monthconfigid"]=NewID;
					}
					
					for(int j=0;j<arrSign.Count;j++)
					{
						if(j>0)
							strSql+=",";
						// Blank cells become null; non-blank values are quoted without trimming.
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
				// With the Deleted filter the view shows original values, which is how the key of
				// a removed row is read.
				for(int i=0;i<dv.Count;i++)
				{
					IDValue = dv[i]["monthconfigid"].ToString();
					// A false result aborts the batch only when the row had a key. Rows deleted
					// with an empty key are passed over, because Delete returns false for them
					// without running SQL.
					if(!Delete() && IDValue.Length>0)
						throw new Exception("删除记录失败");
				}
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Accepting changes only after the commit leaves the row states pending if the
				// batch fails.
				dv.Table.AcceptChanges();
				bol = true;
			}
			catch(Exception exp)
			{
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",exp.Message);
			}
			// Resets the filter on both success and failure, since the loops above left it on
			// Deleted.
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
			// Any existing key is replaced by NewID, either a preset value or a fresh one from
			// GetNewId.
			MONTHCONFIGID= NewID;
			string strSQL = "INSERT INTO t_monthconfig(";
			string strValue = ") VALUES (";
			
			// The key goes first so each later non-null field can start with a comma in both the
			// column list and the value list.
			if(MONTHCONFIGID!=null &&MONTHCONFIGID.Trim().Length>0)
			{
				strSQL += "monthconfigid";
				strValue = strValue+"'"+etier.util.StringConvert.ToSqlString(MONTHCONFIGID)+"'";
			}
			if(WORKMONTH!=null)
			{
				strSQL += ",";
				strValue += ",";
				//insert String field
				strSQL += "workmonth";
				strValue = strValue+"'"+etier.util.StringConvert.ToSqlString(WORKMONTH)+"'";

			}

			if(STARTDATE!=null)
			{
				strSQL += ",";
				strValue += ",";
				//insert date field
				strSQL += "startdate";
				strValue = strValue+"'"+etier.util.StringConvert.ToSqlString(STARTDATE)+"'";
			}

			if(ENDDATE!=null)
			{
				strSQL += ",";
				strValue += ",";
				//insert date field
				strSQL += "enddate";
				strValue = strValue+"'"+etier.util.StringConvert.ToSqlString(ENDDATE)+"'";
			}

			if(DESCRIPTION!=null)
			{
				strSQL += ",";
				strValue += ",";
				//insert String field
				strSQL += "description";
				strValue = strValue+"'"+etier.util.StringConvert.ToSqlString(DESCRIPTION)+"'";

			}

			// For example, key "8" and WORKMONTH "W1" produce INSERT INTO
			// t_monthconfig(monthconfigid,workmonth) VALUES ('8','W1').
			strSQL = strSQL+strValue+")";

			try
			{
				etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				bol = true;
			}
			catch(Exception exp)
			{
				// On failure MONTHCONFIGID still holds the newly assigned key although no row was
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
				// monthconfigid is kept in arrSign whenever the table has it, so the key is
				// inserted through the same loop as the other fields.
				for(int i=0;i<att.business.bi.MonthConfigEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[att.business.bi.MonthConfigEnColumn.Columns[i]] != null  )
						arrSign.Add(att.business.bi.MonthConfigEnColumn.Columns[i]);
				}
				etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();
					
				////Insert new record
				for(int i=0;i<dv.Count;i++)
				{
					// Inserts every row visible under the view's existing RowStateFilter,
					// regardless of row state; the filter is left unchanged.
					string strSql="INSERT INTO t_monthconfig (";
					for(int j=0;j<arrSign.Count;j++)
					{
						if(j>0)
							strSql+=",";
						strSql+=arrSign[j];
					}
					strSql+=") VALUES (";
					// Missing keys are filled from NewID before the values are built, so the
					// statement and the row carry the same key.
					if(dv[i]["monthconfigid"]==null||dv[i]["monthconfigid"].ToString().Length==0)
					{
						dv[i]["monthconfigid"]=NewID;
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
				// Marking rows unchanged after the commit keeps a later UpdateRows from inserting
				// them again.
				dv.Table.AcceptChanges();
				bol =true;
			}
			catch(Exception exp)
			{
				// Any failure ends the transaction with false, logs the message and leaves the
				// method returning false.
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",exp.Message);
			}
			return bol;
		}
	}
}
