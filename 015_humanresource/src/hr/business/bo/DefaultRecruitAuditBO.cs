/*
 * Maps one row of the t_recruitaudit table to string properties and runs the SQL that reads,
 * counts, inserts, updates and deletes those rows through the object that
 * DBAccessFactory.GetDBAccess returns. Single-record methods work on the object's own properties,
 * keyed by RECRUITAUDITID, while UpdateRows and InsertRows write a whole DataView inside one
 * transaction. SQL is built by string concatenation, with each value passed through
 * StringConvert.ToSqlString and quoted. Each data method catches its exceptions and reports them
 * through ProcessException, which raises FireBusinessError; the constructor wires that event to a
 * handler that logs the message. The method then returns false, null or -1.
 */
using System;
using System.Collections ;
using System.Data;
using etier.business ;
using etier.db ;
using etier.util ;

// ---Additional NameSpaces Begin---
// !!! IF YOU DEFINED YOUR OWN NAMESPACES, MODIFY FOLLOWING 'using' AS NEEDED !!!
using hr.business.bi;

// ---Additional NameSpaces End---

namespace hr.business.bo
{

    // ---Class DefaultRecruitAuditBO Begin---
    public class DefaultRecruitAuditBO : DefaultRecruitAuditBI
	{

        // ---Class Memners Begin---
		private string recruitauditid;
		/// <summary>
		/// Each field holds one column of t_recruitaudit as a string; a null field is left out of
		/// the SQL that Update and Insert build, and Retrieve fills all of them.
		/// </summary>
		private string recruitid;
		private string deptid;
		private string positionname;
		private string interview;
		private string testing;
		private string evaluation;
		private string tryoutlength;
		private string tryoutsalary;
		private string salary;
		private string startdate;
		private string dormitory;
		private string others;
		private string status;
		private string description;
		private string interviewman;
		private string testman;
		private string mainman;
		/// <summary>
		/// Optional key for the next insert: NewID returns it once and then clears it.
		/// </summary>
		private string newid;
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese column captions unless a caller turns
		/// this off.
		/// </summary>
		private bool bChinese = true;

        #region Members Of Interface "BaseBI"

        //////////////////////////////
        /// Event handler for error occured in the Businese layer.
        //////////////////////////////
        public event BusinessErrorEventHandler FireBusinessError;

        #endregion
        // ---Class Memners End---

        public DefaultRecruitAuditBO() {
            // Subscribing here means FireBusinessError always has at least one handler, so
            // ProcessException can raise it without a null check and every reported error reaches
            // the log.
            FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
        }
        // ---Constructor Memners End---

        // ---Method Memners Begin---
        #region Method Of Class "DefaultRecruitAuditBO"

        protected void ProcessException(string strOperateInfo, string strErrMsg)
        {
            // Raised with the error text and a short operation label; any further subscribers
            // receive both.
            FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }

        /// <summary>
        /// Default subscriber: only the error message is logged, the operation label in e is not.
        /// </summary>
        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            Log.AddLog(e.ErrMsg);
        }

        #endregion Method Of Class "DefaultRecruitAuditBO"
        // ---Method Memners End---

        // ---Property Memners Begin---
        #region Properties Of Class "DefaultRecruitAuditBO"

		public string RECRUITAUDITID
		{
			set
			{
				recruitauditid = value;
			}
			get
			{
				return recruitauditid;
			}
		}
		public string RECRUITID
		{
			set
			{
				recruitid = value;
			}
			get
			{
				return recruitid;
			}
		}
		public string DEPTID
		{
			set
			{
				deptid = value;
			}
			get
			{
				return deptid;
			}
		}
		public string POSITIONNAME
		{
			set
			{
				positionname = value;
			}
			get
			{
				return positionname;
			}
		}
		public string INTERVIEW
		{
			set
			{
				interview = value;
			}
			get
			{
				return interview;
			}
		}
		public string TESTING
		{
			set
			{
				testing = value;
			}
			get
			{
				return testing;
			}
		}
		public string EVALUATION
		{
			set
			{
				evaluation = value;
			}
			get
			{
				return evaluation;
			}
		}
		public string TRYOUTLENGTH
		{
			set
			{
				tryoutlength = value;
			}
			get
			{
				return tryoutlength;
			}
		}
		public string TRYOUTSALARY
		{
			set
			{
				tryoutsalary = value;
			}
			get
			{
				return tryoutsalary;
			}
		}
		public string SALARY
		{
			set
			{
				salary = value;
			}
			get
			{
				return salary;
			}
		}
		public string STARTDATE
		{
			set
			{
				startdate = value;
			}
			get
			{
				return startdate;
			}
		}
		public string DORMITORY
		{
			set
			{
				dormitory = value;
			}
			get
			{
				return dormitory;
			}
		}
		public string OTHERS
		{
			set
			{
				others = value;
			}
			get
			{
				return others;
			}
		}
		public string STATUS
		{
			set
			{
				status = value;
			}
			get
			{
				return status;
			}
		}
		public string DESCRIPTION
		{
			set
			{
				description = value;
			}
			get
			{
				return description;
			}
		}
		public string INTERVIEWMAN
		{
			set
			{
				interviewman = value;
			}
			get
			{
				return interviewman;
			}
		}
		public string TESTMAN
		{
			set
			{
				testman = value;
			}
			get
			{
				return testman;
			}
		}
		public string MAINMAN
		{
			set
			{
				mainman = value;
			}
			get
			{
				return mainman;
			}
		}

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
        /// Second name for the key: reads and writes the same field as RECRUITAUDITID, which
        /// UpdateRows sets before calling Delete.
        /// </summary>
        public string IDValue
        {
            set
            {
                recruitauditid = value;
            }
            get
            {
                return recruitauditid;
            }
        }

        /// <summary>
        /// One-shot key source: each read without a preset value asks the database for a fresh id
        /// for t_recruitaudit, while a value set here is returned by the next read only. For
        /// example, after NewID = "A1" the first read gives "A1" and the second goes to GetNewId.
        /// </summary>
        public virtual string NewID
        {
            set
            {
                newid = value;
            }
            get
            {
                if (newid == null)
                    return DBAccessFactory.GetDBAccess().GetNewId("t_recruitaudit");
                else
                {
                    string tmp = newid;
                    // Clearing newid before returning keeps a preset key from being handed to two
                    // inserts.
                    newid = null;
                    return tmp;
                }
            }
        }


        #endregion Properties Of Class "DefaultRecruitAuditBO"
        // ---Property Memners End---

        // ---Data Operation Memners Begin---
        #region Data Operation Of Class "DefaultRecruitAuditBO"

        /// <summary>
        /// 2 检索所有记录或根据条件检索数据库，并返回一个DataView对象
        /// </summary>
        /// <returns>返回DataView对象</returns>
        public virtual DataView QueryByCondition(string strWhere)
        {
            // Stays null only when QueryDataView fails or returns null; if captioning throws
            // afterwards, the view already loaded is still returned with the captions set so far.
            DataView dv = null;
            try
            {
                // 1 SQL语句构造
                string sqlStr = "SELECT recruitauditid,recruitid,deptid,positionname,"
                              + "interview,testing,evaluation,tryoutlength,tryoutsalary,"
                              + "salary,startdate,dormitory,others,status,description,"
                              + "interviewman,testman,mainman FROM t_recruitaudit";
                // A null or empty condition leaves out the WHERE clause and returns every row;
                // otherwise strWhere is appended as raw SQL text, so it must already be a valid
                // condition.
                if (strWhere != null && strWhere.Length > 0)
                {
                    sqlStr = sqlStr + " WHERE " + strWhere;
                }

                // 2 执行SQL语句，返回数据
                dv = DBAccessFactory.GetDBAccess().QueryDataView(sqlStr, "t_recruitaudit");

                // 3 转换列名
                if (IsShowChineseColumnName)
                {
                    // Only the Caption changes; the ColumnName stays as in the query, so code that
                    // indexes columns by name keeps working. Each named column must be in the
                    // result, or the indexer returns null and the Caption assignment throws,
                    // ending the captioning early.
                    dv.Table.Columns["recruitauditid"].Caption = "考评记录编号";
                    dv.Table.Columns["recruitid"].Caption = "简历编号";
                    dv.Table.Columns["deptid"].Caption = "部门编号";
                    dv.Table.Columns["positionname"].Caption = "职务名称";
                    dv.Table.Columns["interview"].Caption = "面试评语（分）";
                    dv.Table.Columns["testing"].Caption = "笔试评语（分）";
                    dv.Table.Columns["evaluation"].Caption = "主考人意见";
                    dv.Table.Columns["tryoutlength"].Caption = "试用期";
                    dv.Table.Columns["tryoutsalary"].Caption = "试用期薪资";
                    dv.Table.Columns["salary"].Caption = "正式薪资";
                    dv.Table.Columns["startdate"].Caption = "预计报到日期";
                    dv.Table.Columns["dormitory"].Caption = "住宿";
                    dv.Table.Columns["others"].Caption = "其它";
                    dv.Table.Columns["status"].Caption = "当前状态";
                    dv.Table.Columns["description"].Caption = "备注";
                    dv.Table.Columns["interviewman"].Caption = "面试人签名";
                    dv.Table.Columns["testman"].Caption = "笔试人签名";
                    dv.Table.Columns["mainman"].Caption = "主考人签名";
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and swallowed; dv keeps whatever value it had when the
                // exception was thrown.
                ProcessException("检索数据集失败", ex.Message);
            }
			return dv;
        }

        /// <summary>
        /// Loads the row whose key is the current RECRUITAUDITID into every property and returns
        /// true; returns false, leaving the properties untouched, when no row matches or the query
        /// fails.
        /// </summary>
        public virtual bool Retrieve()
        {
            bool bRet = false;
            try
            {
                // 1 SQL语句构造
                string sqlStr = "SELECT recruitauditid,recruitid,deptid,positionname,"
                              + "interview,testing,evaluation,tryoutlength,tryoutsalary,"
                              + "salary,startdate,dormitory,others,status,description,"
                              + "interviewman,testman,mainman FROM t_recruitaudit WHERE"
                              + " recruitauditid='" + StringConvert.ToSqlString(RECRUITAUDITID) + "'";

                // 2 执行SQL语句，返回记录
                object[] objResults = DBAccessFactory.GetDBAccess().QueryOneRecord(sqlStr);

                // 3 将记录值分配到相应属性中
                if(objResults != null)
                {
                    // Indexes follow the SELECT column order, so adding or reordering a column in
                    // the query means shifting these assignments too. If QueryOneRecord returns
                    // database NULLs as DBNull, ToString turns them into empty strings, so no
                    // property is null afterwards and a later Update writes every column.
                    RECRUITAUDITID = objResults[0].ToString();
                    RECRUITID = objResults[1].ToString();
                    DEPTID = objResults[2].ToString();
                    POSITIONNAME = objResults[3].ToString();
                    INTERVIEW = objResults[4].ToString();
                    TESTING = objResults[5].ToString();
                    EVALUATION = objResults[6].ToString();
                    TRYOUTLENGTH = objResults[7].ToString();
                    TRYOUTSALARY = objResults[8].ToString();
                    SALARY = objResults[9].ToString();
                    STARTDATE = objResults[10].ToString();
                    DORMITORY = objResults[11].ToString();
                    OTHERS = objResults[12].ToString();
                    STATUS = objResults[13].ToString();
                    DESCRIPTION = objResults[14].ToString();
                    INTERVIEWMAN = objResults[15].ToString();
                    TESTMAN = objResults[16].ToString();
                    MAINMAN = objResults[17].ToString();
                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                ProcessException("检索单条记录失败", ex.Message);
            }

            return bRet;
        }

        /// <summary>
        /// Returns the number of rows matching strWhere, or of all rows when the condition is null
        /// or empty, and -1 when no record comes back or the query or conversion fails, so callers
        /// must tell -1 apart from a real count of 0.
        /// </summary>
        public virtual int GetCountByCondition(string strWhere)
        {
            try
            {
                // 1 SQL语句构造
                string sqlStr = "SELECT COUNT(*) FROM t_recruitaudit";
                if (strWhere != null && strWhere.Length > 0)
                {
                    sqlStr = sqlStr + " WHERE " + strWhere;
                }

                // 2 执行SQL语句，返回记录
                object[] objResults = DBAccessFactory.GetDBAccess().QueryOneRecord(sqlStr);

                // 3 返回值
                if(objResults != null)
                {
                    // The count is turned into text and then parsed, so any numeric type the
                    // provider returns for COUNT(*) is accepted.
                    return Convert.ToInt32 ( objResults[0].ToString ( ) );
                }
            }
            catch (Exception ex)
            {
                ProcessException("根据条件删除记录失败", ex.Message);
            }

            return -1;
        }

        /// <summary>
        /// Deletes the row keyed by RECRUITAUDITID. A null or empty key returns false without
        /// touching the database; otherwise true means the statement ran, not that a row existed,
        /// since the affected-row count is not checked.
        /// </summary>
        public virtual bool Delete()
        {
            bool bRet = false;

            if (RECRUITAUDITID != null && RECRUITAUDITID.Length > 0)
            {
                try
                {
                    // 1 SQL语句构造
                    string sqlStr = "DELETE FROM t_recruitaudit WHERE recruitauditid='" + StringConvert.ToSqlString(RECRUITAUDITID) + "'";

                    // 2 执行SQL语句
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sqlStr);
                    bRet = true;
                }
                catch (Exception ex)
                {
                    // Errors are swallowed here, so UpdateRows must check the return value to
                    // learn of a failure.
                    ProcessException("删除记录失败", ex.Message);
                }
            }
            return bRet;
        }

        /// <summary>
        /// A null or empty strWhere builds a DELETE with no WHERE clause, which removes every row
        /// of t_recruitaudit; a non-empty one is appended as raw SQL. As in Delete, true only means
        /// the statement executed.
        /// </summary>
        public virtual bool DeleteByCondition(string strWhere)
        {
            bool bRet = false;
            try
            {
                // 1 SQL语句构造
                string sqlStr = "DELETE FROM t_recruitaudit";
                if (strWhere != null && strWhere.Length > 0)
                {
                    sqlStr = sqlStr + " WHERE " + strWhere;
                }

                // 2 执行SQL语句
                DBAccessFactory.GetDBAccess().ExecNonQuery(sqlStr);

                // 3 返回值
                bRet = true;
            }
            catch (Exception ex)
            {
                ProcessException("根据条件删除记录失败", ex.Message);
            }
            return bRet;
        }

        /// <summary>
        /// Saves the object's properties: with a non-blank key it updates that row, and with a null
        /// or whitespace key it inserts a new row instead, where Insert assigns the key.
        /// </summary>
        public virtual bool Update()
        {
            bool bRet = false;
            // update
            if (RECRUITAUDITID != null && RECRUITAUDITID.Trim().Length > 0)
            {
                string sqlStr = "UPDATE t_recruitaudit SET ";
                // The key is written first so that every later column can start with a comma; the
                // outer check guarantees this branch runs, so the SET list never begins with a
                // comma. Rewriting the key with its own value leaves the row's identity unchanged.
                if (RECRUITAUDITID != null && RECRUITAUDITID.Trim().Length > 0)
                {
                    sqlStr = sqlStr + "recruitauditid='" + StringConvert.ToSqlString(RECRUITAUDITID) + "'";
                }
                // Null columns are left out and keep their stored value, while an empty string is
                // written as '' and so clears the column.
                if (RECRUITID != null)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "recruitid='" + StringConvert.ToSqlString(RECRUITID) + "'" ;
                }
                if (DEPTID != null)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "deptid='" + StringConvert.ToSqlString(DEPTID) + "'" ;
                }
                if (POSITIONNAME != null)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "positionname='" + StringConvert.ToSqlString(POSITIONNAME) + "'" ;
                }
                if (INTERVIEW != null)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "interview='" + StringConvert.ToSqlString(INTERVIEW) + "'" ;
                }
                if (TESTING != null)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "testing='" + StringConvert.ToSqlString(TESTING) + "'" ;
                }
                if (EVALUATION != null)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "evaluation='" + StringConvert.ToSqlString(EVALUATION) + "'" ;
                }
                // The trial length, trial salary and salary are also skipped when blank or
                // whitespace, so they cannot be cleared through this method; the other columns are
                // skipped only when null. Example: key "7", STATUS "1", SALARY " " and all else
                // null gives SET recruitauditid='7',status='1' WHERE recruitauditid='7', with the
                // values as ToSqlString returns them.
                if (TRYOUTLENGTH != null && TRYOUTLENGTH.Trim().Length > 0)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "tryoutlength='" + StringConvert.ToSqlString(TRYOUTLENGTH) + "'";
                }
                if (TRYOUTSALARY != null && TRYOUTSALARY.Trim().Length > 0)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "tryoutsalary='" + StringConvert.ToSqlString(TRYOUTSALARY) + "'";
                }
                if (SALARY != null && SALARY.Trim().Length > 0)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "salary='" + StringConvert.ToSqlString(SALARY) + "'";
                }
                if (STARTDATE != null)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "startdate='" + StringConvert.ToSqlString(STARTDATE) + "'" ;
                }
                if (DORMITORY != null)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "dormitory='" + StringConvert.ToSqlString(DORMITORY) + "'" ;
                }
                if (OTHERS != null)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "others='" + StringConvert.ToSqlString(OTHERS) + "'" ;
                }
                if (STATUS != null)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "status='" + StringConvert.ToSqlString(STATUS) + "'" ;
                }
                if (DESCRIPTION != null)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'" ;
                }
                if (INTERVIEWMAN != null)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "interviewman='" + StringConvert.ToSqlString(INTERVIEWMAN) + "'" ;
                }
                if (TESTMAN != null)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "testman='" + StringConvert.ToSqlString(TESTMAN) + "'" ;
                }
                if (MAINMAN != null)
                {
                    sqlStr = sqlStr + ",";
                    sqlStr = sqlStr + "mainman='" + StringConvert.ToSqlString(MAINMAN) + "'" ;
                }
                // The WHERE clause reuses the current key, so if no row has that key nothing
                // changes and the method still returns true.
                sqlStr = sqlStr + " WHERE recruitauditid='" + StringConvert.ToSqlString(RECRUITAUDITID) + "'";

                try
                {
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sqlStr);
                    bRet = true;
                }
                catch (Exception ex)
                {
                    ProcessException("更新记录失败", ex.Message);
                }
            }
            // insert
            else
            {
                // Insert overwrites RECRUITAUDITID through NewID, so after this call the object
                // holds the new key.
                bRet = Insert();
            }
            return bRet;
        }

        /// <summary>
        /// Writes the pending changes in dv to t_recruitaudit in one transaction. Modified rows
        /// become UPDATEs, added rows become INSERTs and deleted rows go through Delete. Any
        /// failure ends the transaction with false and makes the method return false.
        /// </summary>
        public virtual bool UpdateRows(DataView dv)
        {
            bool bRet = false;
            try
            {
                // Only columns listed in RecruitAuditEnColumn.Columns that also exist in the
                // view's table are written, in the order of that list; other view columns are
                // ignored.
                ArrayList cols = new ArrayList();
                int i;
                for (i = 0; i < RecruitAuditEnColumn.Columns.Length; i++)
                {
                    if (dv.Table.Columns[RecruitAuditEnColumn.Columns[i]] != null)
                    {
                        cols.Add(RecruitAuditEnColumn.Columns[i]);
                    }
                }

                // 修改记录
                DBAccessFactory.GetDBAccess().BeginTransaction();
                // ModifiedCurrent shows the current values of changed rows, so dv.Count and dv[i]
                // in this loop cover only those rows.
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                string sqlStr;
                for (i = 0; i < dv.Count; i++)
                {
                    // Modified rows without a key are skipped, since the WHERE clause could not
                    // address them.
                    if (dv[i]["recruitauditid"].ToString().Trim().Length > 0)
                    {
                        sqlStr = "UPDATE t_recruitaudit SET ";
                        for (int j = 0; j < cols.Count; j++)
                        {
                            if (j > 0)
                            {
                                sqlStr = sqlStr + ",";
                            }

                            // A blank or whitespace cell is written as SQL null rather than an
                            // empty string; other values are trimmed before quoting. Every chosen
                            // column, the key included, is written whether or not it changed.
                            if (dv[i][cols[j].ToString()].ToString().Trim().Length == 0)
                            {
                                sqlStr = sqlStr + cols[j] + "=null";
                            }
                            else
                            {
                                sqlStr = sqlStr + cols[j] + "='" + StringConvert.ToSqlString(dv[i][cols[j].ToString()].ToString().Trim()) + "'" ;
                            }
                        }
                        sqlStr = sqlStr + " WHERE recruitauditid='" + StringConvert.ToSqlString(dv[i]["recruitauditid"].ToString()) + "'";
                        DBAccessFactory.GetDBAccess().ExecNonQuery(sqlStr);
                    }
                }

                // 新增记录
                dv.RowStateFilter = DataViewRowState.Added;
                // The Added filter lists only rows added since the last AcceptChanges; giving a
                // row its key below keeps it Added, so the loop indexes stay valid.
                for (i = 0; i < dv.Count; i++)
                {
                    sqlStr = "INSERT INTO t_recruitaudit (";
                    for (int j = 0; j < cols.Count; j++)
                    {
                        if (j > 0)
                            sqlStr = sqlStr + ",";

                        sqlStr = sqlStr + cols[j];
                    }
                    sqlStr = sqlStr + ") VALUES (";
                    // The key is stored back into the row before the values are read, so the
                    // INSERT uses it whenever recruitauditid is among the chosen columns, and the
                    // caller's view shows the new key afterwards.
                    if (dv[i]["recruitauditid"].ToString().Length == 0)
                    {
                        dv[i]["recruitauditid"] = NewID;
                    }
                    for (int j = 0; j < cols.Count; j++)
                    {
                        if (j > 0)
                            sqlStr = sqlStr + ",";

                        // As in the update loop, blank cells become null, but here non-blank
                        // values are quoted untrimmed.
                        if (dv[i][cols[j].ToString()].ToString().Trim().Length == 0)
                        {
                            sqlStr = sqlStr + "null";
                        }
                        else
                        {
                            sqlStr = sqlStr + "'" + StringConvert.ToSqlString(dv[i][cols[j].ToString()].ToString()) + "'";
                        }
                    }

                    sqlStr = sqlStr + ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sqlStr);
                }

                // 删除记录
                dv.RowStateFilter = DataViewRowState.Deleted;
                // Under the Deleted filter each DataRowView reads the row's original values, which
                // is how the key of a removed row is still available.
                for (i = 0; i < dv.Count; i++)
                {
                    // Setting IDValue changes this object's own key, so after UpdateRows it holds
                    // the key of the last deleted row.
                    IDValue = dv[i]["recruitauditid"].ToString();
                    // Delete catches its own errors and only returns false, so the failure is
                    // rethrown here to reach the catch block below.
                    if (!Delete()) throw new Exception("删除记录失败");
                }
                // Reached only after all three passes succeed.
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                bRet = true;
            }
            catch (Exception ex)
            {
                // Any exception in the three passes ends the transaction with false before the
                // error is logged.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("更新多条记录失败", ex.Message);
            }
            // Runs on success and failure alike, so the caller's view is back to showing current
            // rows; nothing here accepts the changes, so the rows keep their Added, Modified and
            // Deleted states.
            dv.RowStateFilter = DataViewRowState.CurrentRows;
            return bRet;
        }

        /// <summary>
        /// Inserts the object's properties as a new row. The key is always replaced by NewID first,
        /// so a key set on the object beforehand is discarded unless it was placed in NewID.
        /// </summary>
        public virtual bool Insert()
        {
            bool bRet = false;
            RECRUITAUDITID = NewID;
            string sqlStr = "INSERT INTO t_recruitaudit(";
            string sqlStr2 = ") VALUES (";
            // The key is the first column when present, and every later column adds a leading
            // comma to both the column list and the value list, keeping the two lists aligned.
            if (RECRUITAUDITID != null && RECRUITAUDITID.Trim().Length > 0)
            {
                sqlStr = sqlStr + "recruitauditid" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(RECRUITAUDITID) + "'";
            }
            if (RECRUITID != null)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "recruitid" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(RECRUITID) + "'";
            }
            if (DEPTID != null)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "deptid" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(DEPTID) + "'";
            }
            if (POSITIONNAME != null)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "positionname" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(POSITIONNAME) + "'";
            }
            if (INTERVIEW != null)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "interview" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(INTERVIEW) + "'";
            }
            if (TESTING != null)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "testing" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(TESTING) + "'";
            }
            if (EVALUATION != null)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "evaluation" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(EVALUATION) + "'";
            }
            // The same blank rule as in Update applies: these three columns are left out when
            // whitespace, others only when null, so omitted columns get whatever default the table
            // defines.
            if (TRYOUTLENGTH != null && TRYOUTLENGTH.Trim().Length > 0)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "tryoutlength" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(TRYOUTLENGTH) + "'";
            }
            if (TRYOUTSALARY != null && TRYOUTSALARY.Trim().Length > 0)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "tryoutsalary" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(TRYOUTSALARY) + "'";
            }
            if (SALARY != null && SALARY.Trim().Length > 0)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "salary" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(SALARY) + "'";
            }
            if (STARTDATE != null)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "startdate" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(STARTDATE) + "'";
            }
            if (DORMITORY != null)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "dormitory" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(DORMITORY) + "'";
            }
            if (OTHERS != null)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "others" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(OTHERS) + "'";
            }
            if (STATUS != null)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "status" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(STATUS) + "'";
            }
            if (DESCRIPTION != null)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "description" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
            }
            if (INTERVIEWMAN != null)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "interviewman" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(INTERVIEWMAN) + "'";
            }
            if (TESTMAN != null)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "testman" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(TESTMAN) + "'";
            }
            if (MAINMAN != null)
            {
                sqlStr = sqlStr + ",";
                sqlStr2 = sqlStr2 + ",";
                sqlStr = sqlStr + "mainman" ;
                sqlStr2 = sqlStr2 + "'" + StringConvert.ToSqlString(MAINMAN) + "'";
            }
            // The two halves are joined here, for example INSERT INTO
            // t_recruitaudit(recruitauditid,status) VALUES ('N','1') when only the key N and
            // STATUS are set.
            sqlStr = sqlStr + sqlStr2 + ")";

            try
            {
                DBAccessFactory.GetDBAccess().ExecNonQuery(sqlStr);
                bRet = true;
            }
            catch (Exception ex)
            {
                ProcessException("插入记录失败", ex.Message);
            }
            return bRet;
        }

        /// <summary>
        /// Inserts every row the view currently shows, whatever its row state, in one transaction,
        /// and returns false if any insert fails.
        /// </summary>
        public virtual bool InsertRows(DataView dv)
        {
            bool bRet = false;
            try
            {
                ArrayList cols = new ArrayList();
                int i;
                // Same column selection as in UpdateRows: listed columns that the view's table
                // has, in list order.
                for (i = 0; i < RecruitAuditEnColumn.Columns.Length; i++)
                {
                    if (dv.Table.Columns[RecruitAuditEnColumn.Columns[i]] != null)
                    {
                        cols.Add(RecruitAuditEnColumn.Columns[i]);
                    }
                }
                DBAccessFactory.GetDBAccess().BeginTransaction();
                string sqlStr;
                for (i = 0; i < dv.Count; i++)
                {
                    sqlStr = "INSERT INTO t_recruitaudit (";
                    for (int j = 0; j < cols.Count; j++)
                    {
                        if (j > 0)
                            sqlStr = sqlStr + ",";

                        sqlStr = sqlStr + cols[j];
                    }
                    sqlStr = sqlStr + ") VALUES (";
                    // A DataRowView cell holding a database null returns DBNull rather than null,
                    // and its ToString is empty, so the length check is what catches missing keys.
                    if (dv[i]["recruitauditid"] == null || dv[i]["recruitauditid"].ToString().Length == 0)
                    {
                        dv[i]["recruitauditid"] = NewID;
                    }
                    for (int j = 0; j < cols.Count; j++)
                    {
                        if (j > 0)
                            sqlStr = sqlStr + ",";

                        // Blank cells are written as null and other values are quoted untrimmed.
                        if (dv[i][cols[j].ToString()].ToString().Trim().Length == 0)
                        {
                            sqlStr = sqlStr + "null";
                        }
                        else
                        {
                            sqlStr = sqlStr + "'" + StringConvert.ToSqlString(dv[i][cols[j].ToString()].ToString()) + "'";
                        }
                    }

                    sqlStr = sqlStr + ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sqlStr);
                }
                // Unlike UpdateRows, the row filter is left as the caller set it, and the keys
                // assigned above stay in the view.
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                bRet = true;
            }
            catch (Exception ex)
            {
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("新增多条记录失败", ex.Message);
            }
            return bRet;
        }
        #endregion Data Operation Of Class "DefaultRecruitAuditBO"
        // ---Data Operation Memners End---
    }
	// ---Class DefaultRecruitAuditBO End---

}
