/*
 * Maps one row of t_holiday onto six string properties and moves it to and from the database with
 * concatenated SQL run through DBAccessFactory.GetDBAccess(null). Single-record methods key on
 * HOLIDAYID, and Update falls back to Insert when the key is blank. UpdateRows and InsertRows
 * write a DataView's rows in one transaction, drawing keys for new rows from a batch fetched with
 * GetNewIds, and accept the table's changes only after success. Caught exceptions become
 * FireBusinessError events, which the constructor's handler logs. A failed Insert also clears the
 * key so the object does not point at a row that was never written.
 */
using System;
using System.Data;
using System.Collections;

namespace att.business.bo
{
	#region 类定义
	/// <summary>
	/// 节假日
	/// </summary>
    public class DefaultHolidayBO : att.business.bi.DefaultHolidayBI
    {
		#region 构造函数
		public event etier.business.BusinessErrorEventHandler FireBusinessError;

		public DefaultHolidayBO()
		{
			// Attaching the handler here is what makes the unguarded event raise in
			// ProcessException work for every instance.
			FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
		}
		
		/// <summary>
		/// 记录日志
		/// </summary>
		/// <param name="strOperateInfo">操作摘要</param>
		/// <param name="strErrMsg">错误信息</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The error text is passed first and the operation summary second; only the error text
			// is logged by OnFireBusinessError.
			FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}	

	    protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Writes only ErrMsg; the operation summary is not logged.
			etier.business.Log.AddLog(e.ErrMsg);
		}	
		#endregion

		#region 属性
		
        /// <summary>
        /// 节假日编号
        /// </summary>
        private string holidayid;

        /// <summary>
        /// 节假日名称
        /// </summary>
        private string holidayname;

        /// <summary>
        /// 开始时间
        /// </summary>
        private string starttime;

        /// <summary>
        /// 结束时间
        /// </summary>
        private string endtime;

        /// <summary>
        /// 假期类型
        /// </summary>
        private string holidaytype;

        /// <summary>
        /// 备注
        /// </summary>
        private string description;

		/// <summary>
        /// 节假日编号
        /// </summary>
		public string HOLIDAYID
		{
			get
			{
                return holidayid;
			}
			set
			{
                holidayid = value;
			}
		}

		/// <summary>
        /// 节假日名称
        /// </summary>
		public string HOLIDAYNAME
		{
			get
			{
                return holidayname;
			}
			set
			{
                holidayname = value;
			}
		}

		/// <summary>
        /// 开始时间
        /// </summary>
		public string STARTTIME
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

		/// <summary>
        /// 结束时间
        /// </summary>
		public string ENDTIME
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

		/// <summary>
        /// 假期类型
        /// </summary>
		public string HOLIDAYTYPE
		{
			get
			{
                return holidaytype;
			}
			set
			{
                holidaytype = value;
			}
		}

		/// <summary>
        /// 备注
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
		/// Defaults to true, so QueryByCondition labels columns in Chinese unless this is turned
		/// off.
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
            // Shares the holidayid field with HOLIDAYID. UpdateRows sets it before each Delete,
            // and Insert clears it on failure.
            get
            {
                return holidayid;
            }
            set
            {
                holidayid = value;
            }
        }

        /// <summary>
        /// One-shot key override: a value set through NewID is returned once, then reads go back to
        /// GetNewId("t_holiday").
        /// </summary>
        string newid = null;
        /// <summary>
        /// 新产生的ID
        /// </summary>
        public virtual string NewID
        {
            get
            {
                // Example: NewID = "H1" makes the next read return "H1"; the read after that gets
                // a fresh key from the database.
                if (newid == null)
                {
                    return etier.db.DBAccessFactory.GetDBAccess(null).GetNewId("t_holiday");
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
            // Remains null if the query throws, so the return value must be checked.
            DataView dv = null;
            try
            {
                string strSql = "SELECT holidayid,holidayname,starttime,endtime,holidaytype,description FROM t_holiday";

                // A null or empty condition selects the whole table; otherwise the text is
                // appended verbatim as the WHERE predicate.
                if (strWhere != null && strWhere.Length > 0) strSql += " WHERE " + strWhere;

                dv = etier.db.DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "t_holiday");

                // Captions only affect display; the English column names that UpdateRows and
                // InsertRows match against are unchanged.
                if (IsShowChineseColumnName)
                {
                    dv.Table.Columns["holidayid"].Caption = "节假日编号";
                    dv.Table.Columns["holidayname"].Caption = "节假日名称";
                    dv.Table.Columns["starttime"].Caption = "开始时间";
                    dv.Table.Columns["endtime"].Caption = "结束时间";
                    dv.Table.Columns["holidaytype"].Caption = "假期类型";
                    dv.Table.Columns["description"].Caption = "备注";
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
                // Only HOLIDAYID is used as the lookup key.
                string strSql = "SELECT holidayid,holidayname,starttime,endtime,holidaytype,description FROM t_holiday"
                              + " WHERE holidayid='" + etier.util.StringConvert.ToSqlString(HOLIDAYID) + "'";

                object[] objArr = etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);

                // On no match the properties are left untouched and false is returned. On a match,
                // NULL columns come back as "" through DBNull.ToString(), so a following Update
                // writes them as '' rather than skipping them.
                if (objArr != null)
                {
                    this.HOLIDAYID = objArr[0].ToString();
                    this.HOLIDAYNAME = objArr[1].ToString();
                    this.STARTTIME = objArr[2].ToString();
                    this.ENDTIME = objArr[3].ToString();
                    this.HOLIDAYTYPE = objArr[4].ToString();
                    this.DESCRIPTION = objArr[5].ToString();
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
                string strSql = "SELECT COUNT(*) FROM t_holiday";

                if (strWhere != null && strWhere.Length > 0) strSql += " WHERE " + strWhere;

                object[] row = etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
                // -1 covers both an exception and a missing result row, keeping it apart from a
                // genuine count of 0.
                if (row != null) return Convert.ToInt32(row[0].ToString());
            }
            catch ( Exception e )
            {
                ProcessException("根据条件查询记录数失败", e.Message);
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
            // A null or empty key means no statement is run and false is returned.
            if ( HOLIDAYID != null && HOLIDAYID.Length > 0 )
            {
                try
                {
                    string strSql = "DELETE FROM t_holiday WHERE holidayid='" + etier.util.StringConvert.ToSqlString(HOLIDAYID) + "'";
                    etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                    // Success only means the statement executed; zero matched rows still returns
                    // true.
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
                string strRowFilter = "DELETE FROM t_holiday";
                // With no condition the statement has no WHERE clause and empties t_holiday.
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
            // A null or whitespace key falls through to Insert, which generates the key.
            if (HOLIDAYID != null && HOLIDAYID.Trim().Length > 0 )
            {
                string strSql = "UPDATE t_holiday SET ";

				if (HOLIDAYID != null && HOLIDAYID.Trim().Length > 0)
                {
				    // The key assignment always leads the SET list so each following field can
				    // start with a comma.
				    strSql += "holidayid='" + etier.util.StringConvert.ToSqlString(HOLIDAYID) + "'";
                }

                // Null properties are left out and keep their stored values; empty strings
                // overwrite with ''.
                if (HOLIDAYNAME != null)
                {
                    strSql += ",";
                    strSql += "holidayname='" + etier.util.StringConvert.ToSqlString(HOLIDAYNAME) + "'";
                }

                if (STARTTIME != null)
                {
                    strSql += ",";
                    strSql += "starttime='" + etier.util.StringConvert.ToSqlString(STARTTIME) + "'";
                }

                if (ENDTIME != null)
                {
                    strSql += ",";
                    strSql += "endtime='" + etier.util.StringConvert.ToSqlString(ENDTIME) + "'";
                }

                if (HOLIDAYTYPE != null)
                {
                    strSql += ",";
                    strSql += "holidaytype='" + etier.util.StringConvert.ToSqlString(HOLIDAYTYPE) + "'";
                }

                if (DESCRIPTION != null)
                {
                    strSql += ",";
                    strSql += "description='" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'";
                }

                // Example: key "5" with only HOLIDAYNAME = "N" set gives UPDATE t_holiday SET
                // holidayid='5',holidayname='N' WHERE holidayid='5'.
                strSql += " WHERE holidayid='" + etier.util.StringConvert.ToSqlString(HOLIDAYID) + "'";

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

                for (int i = 0; i < att.business.bi.HolidayEnColumn.Columns.Length ; i++)
                {
                    // The key column is excluded here, so the UPDATE never rewrites holidayid, and
                    // the INSERT pass adds the key itself ahead of the listed columns.
                    if (att.business.bi.HolidayEnColumn.Columns[i] != "holidayid" && dv.Table.Columns[att.business.bi.HolidayEnColumn.Columns[i]] != null) list.Add(att.business.bi.HolidayEnColumn.Columns[i]);
                }

                // One transaction covers the modified, added and deleted passes, so they succeed
                // or fail as a unit.
                etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();

                // Modified rows are written first, using their current values.
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                string strSql = "";
                for (int i = 0; i < dv.Count; i++)
                {
                    // Rows without a key are skipped because the WHERE clause would match nothing.
                    if (dv[i]["holidayid"].ToString().Trim().Length > 0)
                    {
                        strSql = "UPDATE t_holiday SET ";
                        for (int j = 0; j < list.Count; j++)
                        {
                            if (j > 0) strSql += ",";

                            // Blank cells become null; other values are trimmed and quoted.
                            if (dv[i][list[j].ToString()].ToString().Trim().Length == 0)
                            {
                                strSql += list[j] + "=null";
                            }
                            else
                            {
                                strSql += list[j] + "='" + etier.util.StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString().Trim()) + "'";
                            }
                        }
                        strSql += " WHERE holidayid='" + etier.util.StringConvert.ToSqlString(dv[i]["holidayid"].ToString()) + "'";
                        etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                    }
                }

                dv.RowStateFilter = DataViewRowState.Added;

                // No key batch is requested when there are no added rows.
                if (dv.Count > 0)
                {
                    // One key is fetched per added row, indexed the same way as the view. Example:
                    // with three added rows where the second already has key "H9", rows 0 and 2
                    // get strids[0] and strids[2], and strids[1] goes unused.
                    string[] strids = etier.db.DBAccessFactory.GetDBAccess(null).GetNewIds("t_holiday", dv.Count);
                    for (int i = 0; i < dv.Count; i++)
                    {
                        // holidayid opens the column list explicitly, which is why the loop below
                        // prefixes every listed column with a comma.
                        strSql = "INSERT INTO t_holiday (holidayid";

                        for (int j = 0; j < list.Count; j++)
                        {
                            strSql += ",";
                            strSql += list[j];
                        }

                        // An existing key is kept; only empty keys take the pre-fetched value,
                        // which is also stored back into the row.
                        if (dv[i]["holidayid"].ToString().Length == 0)
                        {
                            dv[i]["holidayid"] = strids[i];
                        }

                        strSql += ") VALUES ('" + etier.util.StringConvert.ToSqlString(dv[i]["holidayid"].ToString()) + "'";

                        for (int j = 0; j < list.Count; j++)
                        {
                            strSql += ",";

                            // Blank cells are inserted as null; non-blank values go in untrimmed,
                            // unlike the UPDATE pass.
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
                }

                // Under the Deleted filter each DataRowView exposes the row's original values, so
                // the key can still be read.
                dv.RowStateFilter = DataViewRowState.Deleted;
                for (int i = 0; i < dv.Count; i++)
                {
                    // Overwrites this object's key, so HOLIDAYID ends up holding the last deleted
                    // row's key.
                    IDValue =  dv[i]["holidayid"].ToString();
				    // Delete swallows its exceptions and returns false, so this throw is what
				    // routes a failed delete to the catch block.
				    if (!Delete()) throw new Exception("删除记录失败");
                }

                etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(true);
                // Row states are cleared only after the transaction ends with true; on failure
                // they survive so the view can be resubmitted.
                dv.Table.AcceptChanges();
                bSuccess = true;
            }
            catch (Exception e)
            {
                // Any exception in the passes ends the transaction with false.
                etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
                ProcessException("更新多条记录失败", e.Message);
            }

            // Reset outside the try block, so the caller's view shows current rows whether or not
            // the batch succeeded.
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
            // Any key already set is replaced by NewID, either a preset one-shot value or a fresh
            // database key.
            HOLIDAYID = NewID;
            string strSql = "INSERT INTO t_holiday(";
            string strValues = ") VALUES (";

            // The key column comes first so each later field can prefix a comma to both the column
            // and value lists.
            if (HOLIDAYID != null && HOLIDAYID.Trim().Length > 0)
            {
                strSql += "holidayid";
                strValues += "'" + etier.util.StringConvert.ToSqlString(HOLIDAYID) + "'";
            }

            // A null property omits its column from the INSERT; an empty string inserts ''.
            if (HOLIDAYNAME != null)
            {
                strSql += ",";
                strValues += ",";

                strSql += "holidayname";
                strValues += "'" + etier.util.StringConvert.ToSqlString(HOLIDAYNAME) + "'";
            }

            if (STARTTIME != null)
            {
                strSql += ",";
                strValues += ",";

                strSql += "starttime";
                strValues += "'" + etier.util.StringConvert.ToSqlString(STARTTIME) + "'";
            }

            if (ENDTIME != null)
            {
                strSql += ",";
                strValues += ",";

                strSql += "endtime";
                strValues += "'" + etier.util.StringConvert.ToSqlString(ENDTIME) + "'";
            }

            if (HOLIDAYTYPE != null)
            {
                strSql += ",";
                strValues += ",";

                strSql += "holidaytype";
                strValues += "'" + etier.util.StringConvert.ToSqlString(HOLIDAYTYPE) + "'";
            }

            if (DESCRIPTION != null)
            {
                strSql += ",";
                strValues += ",";

                strSql += "description";
                strValues += "'" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'";
            }

            
            // Example: key "H2" with only HOLIDAYNAME = "N" set gives INSERT INTO
            // t_holiday(holidayid,holidayname) VALUES ('H2','N').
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
            // Clearing the key after a failure means a following Update() takes the Insert branch
            // again instead of updating a row that was never written.
            if (!bSuccess) IDValue = null;
            return bSuccess;
        }

		/// <summary>
		/// 根据数据集批量新增数据
		/// 该代码以维护为主要目的自动生成，可能不能直接使用。 
		/// </summary>
        public virtual bool InsertRows(DataView dv)
		{
            bool bSuccess = false;
            // A null or empty view returns false before any key is fetched, and nothing is logged.
            if (dv == null || dv.Count == 0) return false;
            try
            {
                ArrayList list = new ArrayList();
                // Keys are fetched before the transaction begins, one per visible row, and row i
                // uses strids[i] only if its own key is empty.
                string[] strids = etier.db.DBAccessFactory.GetDBAccess(null).GetNewIds("t_holiday", dv.Count);
                for (int i = 0; i < att.business.bi.HolidayEnColumn.Columns.Length ; i++)
                {
                    // holidayid is not excluded here, so it is inserted through the column list
                    // whenever the view's table has it.
                    if (dv.Table.Columns[att.business.bi.HolidayEnColumn.Columns[i]] != null) list.Add(att.business.bi.HolidayEnColumn.Columns[i]);
                }
                // Every insert shares one transaction; one failing row abandons them all.
                etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();

                string strSql;
                {
                    // Inserts every row visible under the view's current filter, not only rows
                    // marked Added.
                    for (int i = 0; i < dv.Count; i++)
                    {
                        strSql = "INSERT INTO t_holiday (";

                        for (int j = 0; j < list.Count; j++)
                        {
                            if (j > 0) strSql += ",";
                            strSql += list[j];
                        }

                        strSql += ") VALUES (";
					
                        // An empty key is filled from the pre-fetched batch and written back into
                        // the row before its values are read.
                        if (dv[i]["holidayid"] == null || dv[i]["holidayid"].ToString().Length == 0)
					    {
						    dv[i]["holidayid"] = strids[i];
					    }

                        for (int j = 0; j < list.Count; j++)
                        {
                            if (j > 0) strSql += ",";

                            // Blank or whitespace cells become SQL null; other values are quoted
                            // untrimmed.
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
                }
                etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(true);
                // Marks the inserted rows unchanged so they are not inserted again by a later
                // UpdateRows on the same view.
                dv.Table.AcceptChanges();
                bSuccess = true;
            }
            catch (Exception e)
            {
                // Ends the transaction with false and logs the error; keys already copied into
                // rows are not removed.
                etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
                ProcessException("新增多条记录失败", e.Message);
            }

            return bSuccess;
        }
		#endregion

    }
    #endregion
}
