/*
 * Maps one row of t_employeeshift onto six string properties and reads or writes it with SQL text
 * built by concatenation. Each statement runs through the data-access object returned by
 * DBAccessFactory.GetDBAccess(null). The single-record methods Retrieve, Update, Insert and Delete
 * key on EMPLOYEESHIFTID, and Update falls back to Insert when that key is blank. The batch
 * methods take a DataView and write its rows inside one transaction, accepting the table's changes
 * only after success. Exceptions caught in the try blocks are raised as FireBusinessError, logged
 * by the handler the constructor attaches, and reach the caller only as false, null or -1.
 */
using System;
using System.Data;
using System.Collections;

namespace att.business.bo
{
	#region 类定义
	/// <summary>
	/// 员工排班
	/// </summary>
    public class DefaultEmployeeShiftBO : att.business.bi.DefaultEmployeeShiftBI
    {
		#region 构造函数
		public event etier.business.BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Subscribing here is what lets ProcessException raise the event without a null check; an
		/// instance whose handler list is emptied would throw from ProcessException instead of
		/// logging.
		/// </summary>
		public DefaultEmployeeShiftBO()
		{
			FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
		}
		
		/// <summary>
		/// 记录日志
		/// </summary>
		/// <param name="strOperateInfo">操作摘要</param>
		/// <param name="strErrMsg">错误信息</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The message goes first and the operation summary second, in that order in the event
			// args. Only ErrMsg is logged by OnFireBusinessError, so the summary does not reach
			// the log.
			FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}	

	    protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Only the raw error text is logged; the operation summary carried in the event args
			// is not written.
			etier.business.Log.AddLog(e.ErrMsg);
		}	
		#endregion

		#region 属性
		
        /// <summary>
        /// 排班编号
        /// </summary>
        private string employeeshiftid;

        /// <summary>
        /// 员工编号
        /// </summary>
        private string employeeid;

        /// <summary>
        /// 班次编号
        /// </summary>
        private string shiftid;

        /// <summary>
        /// 开始日期
        /// </summary>
        private string startdate;

        /// <summary>
        /// 结束日期
        /// </summary>
        private string enddate;

        /// <summary>
        /// 排班类型
        /// </summary>
        private string shifttype;

		/// <summary>
        /// 排班编号
        /// </summary>
		public string EMPLOYEESHIFTID
		{
			get
			{
                return employeeshiftid;
			}
			set
			{
                employeeshiftid = value;
			}
		}

		/// <summary>
        /// 员工编号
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
        /// 班次编号
        /// </summary>
		public string SHIFTID
		{
			get
			{
                return shiftid;
			}
			set
			{
                shiftid = value;
			}
		}

		/// <summary>
        /// 开始日期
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
        /// 结束日期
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
        /// 排班类型
        /// </summary>
		public string SHIFTTYPE
		{
			get
			{
                return shifttype;
			}
			set
			{
                shifttype = value;
			}
		}

		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns this
		/// off first.
		/// </summary>
		private bool bChinese = true;

		public bool IsShowChineseColumnName
		{
            get { return bChinese; }
            set { bChinese = value; }
		}

        /// <summary>
        /// 标识字段取值
        /// </summary>
        public string IDValue
        {
            // Reads and writes the same field as EMPLOYEESHIFTID. UpdateRows sets it to aim Delete
            // at each deleted row.
            get
            {
                return employeeshiftid;
            }
            set
            {
                employeeshiftid = value;
            }
        }

        /// <summary>
        /// One-shot override for the next generated key; null means "ask the database".
        /// </summary>
        string newid = null;
        /// <summary>
        /// 新产生的ID
        /// </summary>
        public virtual string NewID
        {
            get
            {
                // Example: after NewID = "X", the first read returns "X" and clears the field, so
                // the second read asks GetNewId for a fresh key.
                if (newid == null)
                {
                    return etier.db.DBAccessFactory.GetDBAccess(null).GetNewId("t_employeeshift");
                }
                else
                {
                    string retid = this.newid;
                    this.newid = null;
                    return retid;
                }
            }
            set
            {
                this.newid = value;
            }
        }

        #endregion

		#region DBAccessClassGenerator生成和数据操作方法

        /// <summary>
        /// 根据条件检索数据，以一个DataView返回。
		/// 该代码以维护为主要目的自动生成，可能不能直接使用。 
        /// </summary>
        public virtual DataView QueryByCondition(string strWhere)
        {
            // Stays null if the query throws, so callers must check the result before use.
            DataView dv = null;
            try
            {
                string strSql = "SELECT employeeshiftid,employeeid,shiftid,startdate,enddate,shifttype FROM t_employeeshift";

                // A null or empty condition returns the whole table. Any other text is appended
                // verbatim after WHERE, so it must be a valid SQL predicate over these columns.
                if (strWhere != null && strWhere.Length > 0) strSql += " WHERE " + strWhere;

                dv = etier.db.DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "t_employeeshift");

                // Only Caption changes; ColumnName stays English, which the batch methods rely on
                // when they match columns by name.
                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["employeeshiftid"].Caption = "员工排班编号";
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                    dv.Table.Columns["shiftid"].Caption = "班次编号";
                    dv.Table.Columns["startdate"].Caption = "开始日期";
                    dv.Table.Columns["enddate"].Caption = "结束日期";
                    dv.Table.Columns["shifttype"].Caption = "排班类型";
                }
            }
            catch ( Exception e )
            {
                ProcessException("检索数据集失败", e.Message);
            }

            return dv;
        }

        /// <summary>
        /// 检索数据，如果条件对应的数据不存在 则返回false,存在返回true。
		/// 该代码以维护为主要目的自动生成，可能不能直接使用。 
        /// </summary>
        public virtual bool Retrieve()
        {
            bool hasrecords = false;
            try
            {
                // The lookup uses only EMPLOYEESHIFTID; values in the other properties play no
                // part in it.
                string strSql = "SELECT employeeshiftid,employeeid,shiftid,startdate,enddate,shifttype FROM t_employeeshift"
                              + " WHERE employeeshiftid='" + etier.util.StringConvert.ToSqlString(EMPLOYEESHIFTID) + "'";

                object[] objArr = etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);

                // A null result means no matching row, and the properties keep their current
                // values. On a hit, DBNull.ToString() yields "", so a NULL column becomes an empty
                // string rather than null. A later Update then writes it back as '' instead of
                // skipping it.
                if (objArr != null)
                {
                    this.EMPLOYEESHIFTID = objArr[0].ToString();
                    this.EMPLOYEEID = objArr[1].ToString();
                    this.SHIFTID = objArr[2].ToString();
                    this.STARTDATE = objArr[3].ToString();
                    this.ENDDATE = objArr[4].ToString();
                    this.SHIFTTYPE = objArr[5].ToString();
                    hasrecords = true;
                }

            }
            catch (Exception e)
            {
                ProcessException("检索单条记录失败", e.Message);
            }

            return hasrecords;
        }

		/// <summary>
        /// 根据条件检索满足条件的记录数。
		/// 该代码以维护为主要目的自动生成，可能不能直接使用。 
        /// </summary>
        public virtual int GetCountByCondition(string strWhere)
        {
            try
            {
                string strSql = "SELECT COUNT(*) FROM t_employeeshift";

                if (strWhere != null && strWhere.Length > 0) strSql += " WHERE " + strWhere;

                object[] row = etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
                // The count is parsed from its string form. Failure and "no row" both fall through
                // to -1, which keeps them distinct from a real count of 0.
                if (row != null) return Convert.ToInt32(row[0].ToString());
            }
            catch ( Exception e )
            {
                ProcessException("根据条件删除记录失败", e.Message);
            }

            return -1;
        }

        /// <summary>
        /// 删除该记录，条件为针对有ID的表，根据标识字段进行删除，只适用于针对没有建立主外键关系的表。
		/// 该代码以维护为主要目的自动生成，可能不能直接使用。 
        /// </summary>
        public virtual bool Delete()
        {
            bool bSuccess = false;
            // Without a key no SQL runs, and the method returns false.
            if ( EMPLOYEESHIFTID != null && EMPLOYEESHIFTID.Length > 0 )
            {
                try
                {
                    string strSql = "DELETE FROM t_employeeshift WHERE employeeshiftid='" + etier.util.StringConvert.ToSqlString(EMPLOYEESHIFTID) + "'";
                    etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                    // True as soon as the statement executes, whether or not any row matched the
                    // key.
                    bSuccess = true;
                }
                catch ( Exception e )
                {
                    ProcessException("删除记录失败", e.Message);
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// 根据条件删除记录，条件串可以为空。
        /// 该代码以维护为主要目的自动生成，可能不能直接使用。
        /// </summary>
        public virtual bool DeleteByCondition(string strWhere)
        {
            bool bSuccess = false;
            try
            {
                string strRowFilter = "DELETE FROM t_employeeshift";
                // With a null or empty condition the statement has no WHERE clause and removes
                // every row of t_employeeshift.
                if (strWhere != null && strWhere.Length > 0) strRowFilter += " WHERE " + strWhere;
                etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strRowFilter);
                bSuccess = true;
            }
            catch (Exception e)
            {
                ProcessException("根据条件删除记录失败", e.Message);
            }

            return bSuccess;
        }

		/// <summary>
		/// 更新this的记录，如果标识字段为空则插入新记录，成功返回true。
		/// 该代码以维护为主要目的自动生成，可能不能直接使用。 
		/// </summary>
        public virtual bool Update()
        {
            bool bSuccess = false;
            // A null or whitespace-only key sends the call to Insert, which assigns a new key.
            if (EMPLOYEESHIFTID != null && EMPLOYEESHIFTID.Trim().Length > 0 )
            {
                string strSql = "UPDATE t_employeeshift SET ";

				if (EMPLOYEESHIFTID != null && EMPLOYEESHIFTID.Trim().Length > 0)
                {
				    // The key is always written first so every later field can prefix a comma; the
				    // outer guard already ensures this branch runs.
				    strSql += "employeeshiftid='" + etier.util.StringConvert.ToSqlString(EMPLOYEESHIFTID) + "'";
                }

                // A null property is skipped and keeps its database value, while an empty string
                // overwrites the column with ''.
                if (EMPLOYEEID != null)
                {
                    strSql += ",";
                    strSql += "employeeid='" + etier.util.StringConvert.ToSqlString(EMPLOYEEID) + "'";
                }

				// Unlike the other fields, SHIFTID is also skipped when it is blank.
				if (SHIFTID != null && SHIFTID.Trim().Length > 0)
                {
				    strSql += ",";
				    strSql += "shiftid='" + etier.util.StringConvert.ToSqlString(SHIFTID) + "'";
                }

                if (STARTDATE != null)
                {
                    strSql += ",";
                    strSql += "startdate='" + etier.util.StringConvert.ToSqlString(STARTDATE) + "'";
                }

                if (ENDDATE != null)
                {
                    strSql += ",";
                    strSql += "enddate='" + etier.util.StringConvert.ToSqlString(ENDDATE) + "'";
                }

                if (SHIFTTYPE != null)
                {
                    strSql += ",";
                    strSql += "shifttype='" + etier.util.StringConvert.ToSqlString(SHIFTTYPE) + "'";
                }

                // Example: key "7" with only EMPLOYEEID = "E1" set gives UPDATE t_employeeshift
                // SET employeeshiftid='7',employeeid='E1' WHERE employeeshiftid='7'.
                strSql += " WHERE employeeshiftid='" + etier.util.StringConvert.ToSqlString(EMPLOYEESHIFTID) + "'";

                try
                {
                    etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                    bSuccess = true;
                }
                catch (Exception e)
                {
                    ProcessException("更新记录失败", e.Message);
                }
			}
            else
            {
                bSuccess = Insert();
            }

            return bSuccess;
        }

		/// <summary>
		/// 批量更改数据，采用了事务，根据DataView的RowState分别进行更新、插入和删除操作。
		/// 该代码以维护为主要目的自动生成，可能不能直接使用。 
		/// </summary>
        public virtual bool UpdateRows(DataView dv)
        {
            bool bSuccess = false;

            try
            {
                ArrayList list = new ArrayList();

                // Keeps only the known column names that the view's table actually has. Both the
                // UPDATE and INSERT text are built from this list, so missing columns are left out
                // rather than failing.
                for (int i = 0; i < att.business.bi.EmployeeShiftEnColumn.Columns.Length ; i++)
                {
                    if (dv.Table.Columns[att.business.bi.EmployeeShiftEnColumn.Columns[i]] != null) list.Add(att.business.bi.EmployeeShiftEnColumn.Columns[i]);
                }

                // The transaction begins before the first statement, so all three passes
                // (modified, added, deleted) are committed or abandoned together.
                etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();

                // First pass: rows edited since the last AcceptChanges, read in their current
                // version.
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                string strSql = "";
                for (int i = 0; i < dv.Count; i++)
                {
                    // Edited rows whose key is blank are skipped, because the WHERE clause could
                    // not address them.
                    if (dv[i]["employeeshiftid"].ToString().Trim().Length > 0)
                    {
                        strSql = "UPDATE t_employeeshift SET ";
                        for (int j = 0; j < list.Count; j++)
                        {
                            if (j > 0) strSql += ",";

                            // A blank or whitespace cell becomes SQL null; other values are
                            // trimmed before quoting.
                            if (dv[i][list[j].ToString()].ToString().Trim().Length == 0)
                            {
                                strSql += list[j] + "=null";
                            }
                            else
                            {
                                strSql += list[j] + "='" + etier.util.StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString().Trim()) + "'";
                            }
                        }
                        strSql += " WHERE employeeshiftid='" + etier.util.StringConvert.ToSqlString(dv[i]["employeeshiftid"].ToString()) + "'";
                        etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                    }
                }

                // Second pass: newly added rows.
                dv.RowStateFilter = DataViewRowState.Added;

                for (int i = 0; i < dv.Count; i++)
                {
                    strSql = "INSERT INTO t_employeeshift (";

                    for (int j = 0; j < list.Count; j++)
                    {
                        if (j > 0) strSql += ",";
				        strSql += list[j];
                    }

                    strSql += ") VALUES (";

					// A new key is written into the row itself, so after success the caller's view
					// holds the key that was inserted.
					if (dv[i]["employeeshiftid"].ToString().Length == 0)
					{
						dv[i]["employeeshiftid"] = NewID;
					}

                    for (int j = 0; j < list.Count; j++)
                    {
                        if (j > 0) strSql += ",";

                        // The blank test trims the value, but non-blank values are inserted
                        // untrimmed, unlike the UPDATE pass.
                        if (dv[i][list[j].ToString()].ToString().Trim().Length == 0)
                        {
				            strSql += "null";
                        }
                        else
                        {
                            strSql += "'" + etier.util.StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString()) + "'";
                        }
                    }

                    strSql += ")";

                    etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                }

                // Third pass: deleted rows. Under this filter each DataRowView reads the row's
                // original values, which is how the key is still available.
                dv.RowStateFilter = DataViewRowState.Deleted;
                for (int i = 0; i < dv.Count; i++)
                {
                    // Overwrites this object's key, so afterwards EMPLOYEESHIFTID holds the key of
                    // the last deleted row.
                    IDValue =  dv[i]["employeeshiftid"].ToString();
				    // Delete catches its own errors and returns false; throwing here sends control
				    // to the catch block, which ends the transaction with false.
				    if (!Delete()) throw new Exception("删除记录失败");	
                }

                etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(true);
                // Row states are reset only after the transaction ends with true. On failure the
                // Added, Modified and Deleted marks remain, so the same view can be submitted
                // again.
                dv.Table.AcceptChanges();
                bSuccess = true;
            }
            catch (Exception e)
            {
                // Any exception in the three passes ends the transaction with false.
                etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
                ProcessException("更新多条记录失败", e.Message);
            }

            // This runs outside the try block, so on both paths the caller's view is left showing
            // current rows.
            dv.RowStateFilter = DataViewRowState.CurrentRows;
            return bSuccess;
        }


        /// <summary>
        /// 插入this的记录，如果主键在数据库中已经存在，则返回false，成功返回true。
        /// 该代码以维护为主要目的自动生成，可能不能直接使用。 
        /// </summary>
        public virtual bool Insert()
        {
            bool bSuccess = false;
            // Replaces any key already set with NewID, which uses a value preset through the NewID
            // setter once or else asks the database.
            EMPLOYEESHIFTID = NewID;
            string strSql = "INSERT INTO t_employeeshift(";
            string strValues = ") VALUES (";

            if (EMPLOYEESHIFTID != null && EMPLOYEESHIFTID.Trim().Length > 0)
            {
                // The key column opens both lists, so each later field can prefix a comma to the
                // column list and to the values list alike.
                strSql += "employeeshiftid";
                strValues += "'" + etier.util.StringConvert.ToSqlString(EMPLOYEESHIFTID) + "'";
            }

            // As in Update, a null property leaves its column out of the INSERT, while an empty
            // string inserts ''.
            if (EMPLOYEEID != null)
            {
                strSql += ",";
                strValues += ",";

                strSql += "employeeid";
                strValues += "'" + etier.util.StringConvert.ToSqlString(EMPLOYEEID) + "'";
            }

            if (SHIFTID != null && SHIFTID.Trim().Length > 0)
            {
                strSql += ",";
                strValues += ",";

                strSql += "shiftid";
                strValues += "'" + etier.util.StringConvert.ToSqlString(SHIFTID) + "'";
            }

            if (STARTDATE != null)
            {
                strSql += ",";
                strValues += ",";

                strSql += "startdate";
                strValues += "'" + etier.util.StringConvert.ToSqlString(STARTDATE) + "'";
            }

            if (ENDDATE != null)
            {
                strSql += ",";
                strValues += ",";

                strSql += "enddate";
                strValues += "'" + etier.util.StringConvert.ToSqlString(ENDDATE) + "'";
            }

            if (SHIFTTYPE != null)
            {
                strSql += ",";
                strValues += ",";

                strSql += "shifttype";
                strValues += "'" + etier.util.StringConvert.ToSqlString(SHIFTTYPE) + "'";
            }

            
            // Example: key "12" with only EMPLOYEEID = "E1" gives INSERT INTO
            // t_employeeshift(employeeshiftid,employeeid) VALUES ('12','E1').
            strSql += strValues + ")";
            try
            {
                etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                bSuccess = true;
            }
            catch (Exception e)
            {
                ProcessException("插入记录失败", e.Message);
            }

            return bSuccess;
        }

		/// <summary>
		/// 根据数据集批量新增数据
		/// 该代码以维护为主要目的自动生成，可能不能直接使用。 
		/// </summary>
        public virtual bool InsertRows(DataView dv)
		{
            bool bSuccess = false;

            try
            {
                ArrayList list = new ArrayList();

                // Unlike UpdateRows, nothing is filtered beyond presence in the table, so
                // employeeshiftid is inserted whenever the view carries it.
                for (int i = 0; i < att.business.bi.EmployeeShiftEnColumn.Columns.Length ; i++)
                {
                    if (dv.Table.Columns[att.business.bi.EmployeeShiftEnColumn.Columns[i]] != null) list.Add(att.business.bi.EmployeeShiftEnColumn.Columns[i]);
                }
                // All inserts share one transaction, so a failure on any row abandons the whole
                // batch.
                etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();

                string strSql;
                    // Every row visible under the view's current RowStateFilter is inserted, not
                    // only rows marked Added.
                    for (int i = 0; i < dv.Count; i++)
                    {
                        strSql = "INSERT INTO t_employeeshift (";

                        for (int j = 0; j < list.Count; j++)
                        {
                            if (j > 0) strSql += ",";
                            strSql += list[j];
                        }

                        strSql += ") VALUES (";
					
                        // Rows without a key get one from NewID, and it is stored back into the
                        // row before the values are read.
                        if (dv[i]["employeeshiftid"] == null || dv[i]["employeeshiftid"].ToString().Length == 0)
					    {
						    dv[i]["employeeshiftid"] = NewID;
					    }

                        for (int j = 0; j < list.Count; j++)
                        {
                            if (j > 0) strSql += ",";

                            // Blank or whitespace cells are inserted as SQL null; other values go
                            // in untrimmed.
                            if (dv[i][list[j].ToString()].ToString().Trim().Length == 0)
                            {
						        strSql += "null";
                            }
                            else
                            {
                                strSql += "'" + etier.util.StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString()) + "'";
                            }
                        }

                        strSql += ")";

                        etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                    }
                etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(true);
                // Marks all rows unchanged, so a later UpdateRows on the same view does not insert
                // them again.
                dv.Table.AcceptChanges();
                bSuccess = true;
            }
            catch (Exception e)
            {
                // Ends the transaction with false and logs the error; row states are left as they
                // were.
                etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
                ProcessException("新增多条记录失败", e.Message);
            }

            return bSuccess;
        }
		#endregion

    }
    #endregion
}
