/*
 * Reads and writes rows of the t_trainingplan table for one training-plan record at a time, and in
 * batches through a DataView. A single instance holds one record's nineteen column values as
 * strings. Retrieve fills them from the row matching TRAININGPLANID, Update or Insert writes them
 * back, and Delete removes that row. Each SQL statement is assembled by string concatenation, with
 * values passed through StringConvert.ToSqlString and the caller's WHERE text appended as given.
 * Failures do not propagate out of the public methods: they are caught and routed through the
 * FireBusinessError event to the log, and the method returns false, -1 or null.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime;
using etier.db;
using etier.business;
using etier.util;
using humanresource.business.bi;

namespace humanresource.business.bo
{
    /// <summary>
    /// Holds one training-plan record in string fields. The batch methods UpdateRows and InsertRows
    /// also reuse the instance's NewID, IDValue and Delete, so calling them changes TRAININGPLANID.
    /// </summary>
    public class DefaultTrainingPlanBO : DefaultTrainingPlanBI
    {
        /// <summary>
        /// One field per t_trainingplan column, all kept as strings. In Update and Insert a null
        /// field means the column is left out of the statement, while an empty string is written as
        /// ''.
        /// </summary>
        private string trainingplanid;
        private string startdate;
        private string enddate;
        private string starttime;
        private string endtime;
        private string coursename;
        private string trainingtype;
        private string trainingmode;
        private string trainingorg;
        private string teacher;
        private string trainingplace;
        private string purpose;
        private string traningfees;
        private string description;
        private string planstatus;
        private string auditor;
        private string auditdate;
        private string isstay;
        private string staydate;

        /// <summary>
        /// Holds an id assigned through the NewID setter; it is handed out once by the getter and
        /// then cleared, so later reads fetch a fresh id again.
        /// </summary>
        private string newid = null;
        /// <summary>
        /// Backing delegate for FireBusinessError; ProcessException invokes it directly rather than
        /// through the event.
        /// </summary>
        private BusinessErrorEventHandler ce;
        /// <summary>
        /// Explicit add/remove accessors that combine handlers into ce and remove them from it, so
        /// several handlers can be attached alongside the logging one.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError
        {
            add {ce = (BusinessErrorEventHandler)System.Delegate.Combine(ce, value);}
            remove{ce = (BusinessErrorEventHandler)System.Delegate.Remove(ce, value);}
        }
        // 是否中文列名
        private bool bChinese = true;
        #region 构造函数
        public DefaultTrainingPlanBO()
		{
			// Subscribing here means ce is non-null from construction, so ProcessException can
			// invoke it without a null check, and every reported error reaches the log by default.
			this.FireBusinessError+=new BusinessErrorEventHandler(this.OnFireBusinessError);
		}
        #endregion

		#region 异常处理
		/// <summary>
		/// Packs the error text and the operation description into BusinessErrorEventArgs and
		/// raises them to every handler attached to ce. The catch blocks throughout the class call
		/// it in place of rethrowing.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			this.ce(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		
		/// <summary>
		/// Default handler attached by the constructor; only the ErrMsg part is passed to
		/// Log.AddLog, and the operation description is not logged here.
		/// </summary>
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		#endregion
	
        #region 属性
        /// <summary>
        /// Primary key of the record; Retrieve, Delete and Update all select their row by it, and
        /// Update falls back to Insert when it is null or blank.
        /// </summary>
        public string TRAININGPLANID
        {
            get { return trainingplanid; }
            set { trainingplanid = value; }
        }
        public string STARTDATE
        {
            get { return startdate; }
            set { startdate = value; }
        }
        public string ENDDATE
        {
            get { return enddate; }
            set { enddate = value; }
        }
        public string STARTTIME
        {
            get { return starttime; }
            set { starttime = value; }
        }
        public string ENDTIME
        {
            get { return endtime; }
            set { endtime = value; }
        }
        public string COURSENAME
        {
            get { return coursename; }
            set { coursename = value; }
        }
        public string TRAININGTYPE
        {
            get { return trainingtype; }
            set { trainingtype = value; }
        }
        public string TRAININGMODE
        {
            get { return trainingmode; }
            set { trainingmode = value; }
        }
        public string TRAININGORG
        {
            get { return trainingorg; }
            set { trainingorg = value; }
        }
        public string TEACHER
        {
            get { return teacher; }
            set { teacher = value; }
        }
        public string TRAININGPLACE
        {
            get { return trainingplace; }
            set { trainingplace = value; }
        }
        public string PURPOSE
        {
            get { return purpose; }
            set { purpose = value; }
        }
        /// <summary>
        /// Unlike the other fields, Update and Insert skip this column when it is blank after
        /// trimming, not only when it is null, so an empty fee never overwrites the stored value.
        /// </summary>
        public string TRANINGFEES
        {
            get { return traningfees; }
            set { traningfees = value; }
        }
        public string DESCRIPTION
        {
            get { return description; }
            set { description = value; }
        }
        public string PLANSTATUS
        {
            get { return planstatus; }
            set { planstatus = value; }
        }
        public string AUDITOR
        {
            get { return auditor; }
            set { auditor = value; }
        }
        public string AUDITDATE
        {
            get { return auditdate; }
            set { auditdate = value; }
        }
        public string ISSTAY
        {
            get { return isstay; }
            set { isstay = value; }
        }
        public string STAYDATE
        {
            get { return staydate; }
            set { staydate = value; }
        }
        /// <summary>
        /// When true (the default), QueryByCondition sets display captions on the returned columns;
        /// the column names themselves are never changed.
        /// </summary>
        public bool IsShowChineseColumnName
        {
            get { return bChinese; }
            set { bChinese = value; }
        }
        /// <summary>
        /// Second accessor for the same trainingplanid field as TRAININGPLANID; UpdateRows sets it
        /// before calling Delete for each removed row.
        /// </summary>
        public string IDValue
        {
            get { return this.trainingplanid; }
            set { this.trainingplanid=value; }
        }

        /// <summary>
        /// Returns either the id preset through the setter or, when none is pending, a new id that
        /// the database access object generates for t_trainingplan. Example: after NewID = "A", the
        /// first read returns "A", and the next read asks the database for a new id.
        /// </summary>
        public virtual string NewID
        {
            get
            {
                if(newid==null)
                    return (DBAccessFactory.GetDBAccess()).GetNewId("t_trainingplan");
                else
				{
					// Clearing newid before returning makes a preset id single-use, so two inserts
					// cannot pick up the same preset value.
					string strTempID = newid;
					newid=null;
					return strTempID;
				}
 
            }
            set{ newid = value; }
        }

        #endregion

        #region 方法
        /// <summary>
        /// Runs a SELECT of all nineteen columns, optionally filtered by strWhere, and returns the
        /// rows as a DataView over a table named t_trainingplan.
        /// </summary>
        public virtual DataView QueryByCondition(string strWhere)
        {
            DataView dv = null;
            try
            {
                string strExec = "SELECT trainingplanid,startdate,enddate,starttime,endtime,coursename,trainingtype,trainingmode,trainingorg,teacher,trainingplace,purpose,traningfees,description,planstatus,auditor,auditdate,isstay,staydate FROM t_trainingplan";
                // A null or empty condition adds no WHERE clause, so every row in the table is
                // returned.
                if(strWhere!=null && strWhere.Length>0)
                    strExec+=" WHERE " + strWhere;
                dv = (DBAccessFactory.GetDBAccess()).QueryDataView(strExec,"t_trainingplan");
				// Captions are set by column name, so the query's column list and these lookups
				// must stay in step; a column missing from the result would fail here.
				if(IsShowChineseColumnName)
				{
                    dv.Table.Columns["trainingplanid"].Caption = "培训计划编号";
                    dv.Table.Columns["startdate"].Caption = "开始日期";
                    dv.Table.Columns["enddate"].Caption = "结束日期";
                    dv.Table.Columns["starttime"].Caption = "开始时间";
                    dv.Table.Columns["endtime"].Caption = "结束时间";
                    dv.Table.Columns["coursename"].Caption = "课程名称";
                    dv.Table.Columns["trainingtype"].Caption = "培训类型";
                    dv.Table.Columns["trainingmode"].Caption = "培训形式";
                    dv.Table.Columns["trainingorg"].Caption = "培训机构";
                    dv.Table.Columns["teacher"].Caption = "培训导师";
                    dv.Table.Columns["trainingplace"].Caption = "培训地址";
                    dv.Table.Columns["purpose"].Caption = "培训目的";
                    dv.Table.Columns["traningfees"].Caption = "培训费用";
                    dv.Table.Columns["description"].Caption = "备注";
                    dv.Table.Columns["planstatus"].Caption = "状态";
                    dv.Table.Columns["auditor"].Caption = "审核人";
                    dv.Table.Columns["auditdate"].Caption = "审核日期";
                    dv.Table.Columns["isstay"].Caption = "是否服务";
                    dv.Table.Columns["staydate"].Caption = "服务期限";
                }
            }
            catch (Exception e) 
            { 
                // On any failure the exception is only reported, and dv is null or a view that has
                // only part of its captions set, so callers must check for null.
                ProcessException("检索数据集失败",e.Message);
            }
            return dv;
        }

        /// <summary>
        /// Loads the row whose trainingplanid equals TRAININGPLANID into this instance's fields and
        /// returns true; returns false if no row matched or the query failed.
        /// </summary>
        public virtual bool Retrieve()
        {
            bool bResult = false;
            try
            {
                string strExec = "SELECT trainingplanid,startdate,enddate,starttime,endtime,coursename,trainingtype,trainingmode,trainingorg,teacher,trainingplace,purpose,traningfees,description,planstatus,auditor,auditdate,isstay,staydate FROM t_trainingplan WHERE trainingplanid='" + StringConvert.ToSqlString(TRAININGPLANID) + "'";
                object[] objValue = DBAccessFactory.GetDBAccess().QueryOneRecord(strExec);
                // A null result means no matching row; all fields then keep their earlier values.
                if (objValue != null)
                {
		            // Values are read by position in SELECT order, so the column list and these
		            // indexes must change together. A database NULL comes back as DBNull, whose
		            // ToString gives "", so NULL columns become empty strings, not null.
		            TRAININGPLANID = objValue[0].ToString();
		            STARTDATE = objValue[1].ToString();
		            ENDDATE = objValue[2].ToString();
		            STARTTIME = objValue[3].ToString();
		            ENDTIME = objValue[4].ToString();
		            COURSENAME = objValue[5].ToString();
		            TRAININGTYPE = objValue[6].ToString();
		            TRAININGMODE = objValue[7].ToString();
		            TRAININGORG = objValue[8].ToString();
		            TEACHER = objValue[9].ToString();
		            TRAININGPLACE = objValue[10].ToString();
		            PURPOSE = objValue[11].ToString();
		            TRANINGFEES = objValue[12].ToString();
		            DESCRIPTION = objValue[13].ToString();
		            PLANSTATUS = objValue[14].ToString();
		            AUDITOR = objValue[15].ToString();
		            AUDITDATE = objValue[16].ToString();
		            ISSTAY = objValue[17].ToString();
		            STAYDATE = objValue[18].ToString();
                    
	                bResult = true;
                }           
            }
            catch (Exception e) 
            { 
                ProcessException("检索单条记录失败",e.Message);
            }
            return bResult;
        }

        /// <summary>
        /// Returns the number of rows matching strWhere (or all rows when it is null or empty), or
        /// -1 when the query fails or returns no record.
        /// </summary>
        public virtual int GetCountByCondition(string strWhere)
        {
            try
            {
                string strExec = "SELECT COUNT(*) FROM t_trainingplan";
                if(strWhere!=null && strWhere.Length>0)
                    strExec+=" WHERE " + strWhere;
                object[] objValue = (DBAccessFactory.GetDBAccess()).QueryOneRecord(strExec);
                // COUNT(*) comes back as the single value of the single record; it goes through
                // ToString before Convert.ToInt32 so that any numeric type the provider returns is
                // accepted.
                if(objValue!=null)
                    return Convert.ToInt32(objValue[0].ToString());
            }
            catch(Exception e)
            {
                ProcessException("根据条件删除记录失败",e.Message);
            }
            return -1;

        }

        /// <summary>
        /// Removes the row whose id equals TRAININGPLANID; with a null or empty id it does nothing
        /// and returns false without reporting an error.
        /// </summary>
        public virtual bool Delete()
        {
            bool bResult = false;
            if(TRAININGPLANID!=null && TRAININGPLANID.Length>0)
            {
                try
                {
                    string strExec = "DELETE FROM t_trainingplan WHERE trainingplanid='" + StringConvert.ToSqlString(TRAININGPLANID) + "'";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strExec);
                    bResult = true;
                }
                catch(Exception e)
                {
                    ProcessException("删除记录失败",e.Message);
                }
            }
            return bResult;
        }

        /// <summary>
        /// Deletes every row matching strWhere; when strWhere is null or empty the statement has no
        /// WHERE clause and removes all rows in t_trainingplan.
        /// </summary>
        public virtual bool DeleteByCondition(string strWhere)
        {
            bool bResult = false;
            try
            {
                string strExec = "DELETE FROM t_trainingplan";
                if(strWhere!=null && strWhere.Length>0)
                    strExec+=" WHERE " + strWhere;
                DBAccessFactory.GetDBAccess().ExecNonQuery(strExec);
                bResult = true;
            }
            catch(Exception e)
            {
                ProcessException("根据条件删除记录失败",e.Message);
            }
            return bResult;
        }

        /// <summary>
        /// Writes the instance back to its row when TRAININGPLANID is set, otherwise hands over to
        /// Insert, which assigns a new id. Returns true only if the statement ran without an
        /// exception, even when no row matched.
        /// </summary>
        public virtual bool Update()
        {
            bool bResult=false;
            // 如果关键字为空，则认为是插入记录
            if(TRAININGPLANID!=null && TRAININGPLANID.Trim().Length>0)
            {              
                string strExec = "UPDATE t_trainingplan SET ";
                // The key assignment always comes first in the SET list, which is what lets each
                // following column be prefixed with a comma. Example: id "7" and only COURSENAME
                // "Safety" set gives UPDATE t_trainingplan SET
                // trainingplanid='7',coursename='Safety' WHERE trainingplanid='7'.
                if(TRAININGPLANID!=null && TRAININGPLANID.Trim().Length>0)
                {
                    strExec = strExec + "trainingplanid='" + StringConvert.ToSqlString(TRAININGPLANID) + "'";
                }
                // Null fields are skipped so that their columns keep their stored values; after
                // Retrieve no field is null, so every column except a blank fee is written back.
                if(STARTDATE!=null)
                {
                    strExec += ",";
                    strExec = strExec + "startdate='" + StringConvert.ToSqlString(STARTDATE) + "'" ;
                }
                if(ENDDATE!=null)
                {
                    strExec += ",";
                    strExec = strExec + "enddate='" + StringConvert.ToSqlString(ENDDATE) + "'" ;
                }
                if(STARTTIME!=null)
                {
                    strExec += ",";
                    strExec = strExec + "starttime='" + StringConvert.ToSqlString(STARTTIME) + "'" ;
                }
                if(ENDTIME!=null)
                {
                    strExec += ",";
                    strExec = strExec + "endtime='" + StringConvert.ToSqlString(ENDTIME) + "'" ;
                }
                if(COURSENAME!=null)
                {
                    strExec += ",";
                    strExec = strExec + "coursename='" + StringConvert.ToSqlString(COURSENAME) + "'" ;
                }
                if(TRAININGTYPE!=null)
                {
                    strExec += ",";
                    strExec = strExec + "trainingtype='" + StringConvert.ToSqlString(TRAININGTYPE) + "'" ;
                }
                if(TRAININGMODE!=null)
                {
                    strExec += ",";
                    strExec = strExec + "trainingmode='" + StringConvert.ToSqlString(TRAININGMODE) + "'" ;
                }
                if(TRAININGORG!=null)
                {
                    strExec += ",";
                    strExec = strExec + "trainingorg='" + StringConvert.ToSqlString(TRAININGORG) + "'" ;
                }
                if(TEACHER!=null)
                {
                    strExec += ",";
                    strExec = strExec + "teacher='" + StringConvert.ToSqlString(TEACHER) + "'" ;
                }
                if(TRAININGPLACE!=null)
                {
                    strExec += ",";
                    strExec = strExec + "trainingplace='" + StringConvert.ToSqlString(TRAININGPLACE) + "'" ;
                }
                if(PURPOSE!=null)
                {
                    strExec += ",";
                    strExec = strExec + "purpose='" + StringConvert.ToSqlString(PURPOSE) + "'" ;
                }
                if(TRANINGFEES!=null && TRANINGFEES.Trim().Length>0)
                {
                    strExec += ",";
                    strExec = strExec + "traningfees='" + StringConvert.ToSqlString(TRANINGFEES) + "'";
                }
                if(DESCRIPTION!=null)
                {
                    strExec += ",";
                    strExec = strExec + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'" ;
                }
                if(PLANSTATUS!=null)
                {
                    strExec += ",";
                    strExec = strExec + "planstatus='" + StringConvert.ToSqlString(PLANSTATUS) + "'" ;
                }
                if(AUDITOR!=null)
                {
                    strExec += ",";
                    strExec = strExec + "auditor='" + StringConvert.ToSqlString(AUDITOR) + "'" ;
                }
                if(AUDITDATE!=null)
                {
                    strExec += ",";
                    strExec = strExec + "auditdate='" + StringConvert.ToSqlString(AUDITDATE) + "'" ;
                }
                if(ISSTAY!=null)
                {
                    strExec += ",";
                    strExec = strExec + "isstay='" + StringConvert.ToSqlString(ISSTAY) + "'" ;
                }
                if(STAYDATE!=null)
                {
                    strExec += ",";
                    strExec = strExec + "staydate='" + StringConvert.ToSqlString(STAYDATE) + "'" ;
                }
                // The row is located by the same TRAININGPLANID that was just written into the SET
                // list, so the key itself is never changed by this method.
                strExec = strExec + " WHERE trainingplanid='" + StringConvert.ToSqlString(TRAININGPLANID) + "'";
                try
                {
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strExec);
                    bResult = true;
                }
                catch(Exception e)
                {
                    ProcessException("更新记录失败",e.Message);
                }
            }
            else
            {
                // 插入记录
                bResult = Insert();
            }
            return bResult;

        }


        /// <summary>
        /// Saves all pending changes in a DataView in one transaction: modified rows become
        /// UPDATEs, added rows become INSERTs, deleted rows go through Delete, and then the table's
        /// changes are accepted.
        /// </summary>
        public virtual bool UpdateRows(DataView dv)
        {
            bool bResult = false;
            try
            {
                // Only columns that appear both in TrainingPlanEnColumn.Columns and in the view's
                // table take part. DataColumnCollection's string indexer returns null for a
                // missing name, so extra or missing columns in the view are tolerated.
                ArrayList alCol = new ArrayList();
                //目前的字段
                for(int i=0; i<TrainingPlanEnColumn.Columns.Length; i++)
                {
                    if(dv.Table.Columns[TrainingPlanEnColumn.Columns[i]]!=null)
                    {
                        alCol.Add(TrainingPlanEnColumn.Columns[i]);
                    }
                }
                // 启动事务
                DBAccessFactory.GetDBAccess().BeginTransaction();
                // 更新
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                // Because RowStateFilter was set to ModifiedCurrent, dv.Count and dv[i] here cover
                // only edited rows, read in their current version.
                for(int i=0;i<dv.Count;i++)
                {
                    // Modified rows with a blank id are skipped silently, since the WHERE clause
                    // would have no key to match.
                    if(dv[i]["trainingplanid"].ToString().Trim().Length>0)
                    {
                        string strExec = "UPDATE t_trainingplan SET ";
                  
                        for(int j=0;j<alCol.Count;j++)
                        {
                            if(j>0)
                                strExec += ",";
                            // Blank values, after trimming, are written as SQL null, not as an
                            // empty string; other values are trimmed before being quoted.
                            if(dv[i][alCol[j].ToString()].ToString().Trim().Length==0)
                                strExec = strExec + alCol[j] + "=null";
                            else
                                strExec = strExec + alCol[j] + "=" + "'" + StringConvert.ToSqlString(dv[i][alCol[j].ToString()].ToString().Trim()) + "'" ;
                        }
                        // The key is taken from the row's current value, so editing trainingplanid
                        // in the grid makes this UPDATE look for the new id, not the old one.
                        strExec = strExec + " WHERE trainingplanid=" + "'" + StringConvert.ToSqlString(dv[i]["trainingplanid"].ToString()) + "'" ;
                        DBAccessFactory.GetDBAccess().ExecNonQuery(strExec);
                    }
                }

                // 插入
                dv.RowStateFilter = DataViewRowState.Added;
                // Only rows in the Added state are visible now. Every selected column, including
                // null ones, is listed, so the statement always has as many values as column
                // names.
                for(int i=0;i<dv.Count;i++)
                {
                    string strExec = "INSERT INTO t_trainingplan (";
                    for(int j=0;j<alCol.Count;j++)
                    {
                        if(j>0)
                            strExec += ",";
                        strExec += alCol[j];
                    }
                    strExec += ") VALUES (";
                    // A new row with no id receives NewID, and the id is written into the row
                    // itself; it stays there even if the transaction later rolls back.
                    if(dv[i]["trainingplanid"].ToString().Length==0)
                        dv[i]["trainingplanid"] = NewID;
                    for(int j=0;j<alCol.Count;j++)
                    {
                        if(j>0)
                            strExec += ",";
                        if(dv[i][alCol[j].ToString()].ToString().Trim().Length==0)
                            strExec += "null";
                        else
                            strExec = strExec + "'" + StringConvert.ToSqlString(dv[i][alCol[j].ToString()].ToString()) + "'";
                    }
                    strExec += ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strExec);
                }

                // 删除
                dv.RowStateFilter = DataViewRowState.Deleted;
                // A view filtered on Deleted rows returns their original values, which is how the
                // id of a removed row is still readable here.
                for(int i=0;i<dv.Count;i++)
                {
                    this.IDValue = dv[i]["trainingplanid"].ToString();
                    // Delete reports its own failure and returns false, and the throw turns that
                    // into a rollback of the whole batch through the catch below.
                    if(!this.Delete()) throw new Exception("删除记录失败");
                }

                // 提交事务
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                // AcceptChanges runs only after a successful commit, so after a failure the row
                // states are kept and the same view can be saved again.
                dv.Table.AcceptChanges();
                bResult = true;
            }
            catch(Exception e) 
            { 
                // Any failure in the update, insert or delete passes rolls back every statement
                // run so far in this batch.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("更新多条记录失败",e.Message);
            }
            // The filter is reset on both success and failure so the view again shows unchanged,
            // modified and added rows, and hides deleted ones.
            dv.RowStateFilter = DataViewRowState.Unchanged | DataViewRowState.ModifiedCurrent | DataViewRowState.Added;
            return bResult;
        }


        /// <summary>
        /// Always assigns a fresh id from NewID to TRAININGPLANID before building the INSERT,
        /// replacing any id already set. The non-null fields are added column by column to the
        /// statement.
        /// </summary>
        public virtual bool Insert()
        {
            bool bResult = false;
            TRAININGPLANID = NewID;
            string strExec = "INSERT INTO t_trainingplan(";
            string strTail = ") VALUES (";
            // The column list and VALUES list are built in parallel, and each later column adds a
            // comma to both, so they stay aligned. Example: id 15 and only COURSENAME "Safety"
            // gives INSERT INTO t_trainingplan(trainingplanid,coursename) VALUES (15,'Safety').
            if(TRAININGPLANID!=null && TRAININGPLANID.Trim().Length>0)
            {
                strExec = strExec + "trainingplanid";
                // Unlike every other value, the id is placed into VALUES without quotes or
                // ToSqlString.
                strTail = strTail + TRAININGPLANID;
            }
            if(STARTDATE!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "startdate" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(STARTDATE) + "'" ;
            }
            if(ENDDATE!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "enddate" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(ENDDATE) + "'" ;
            }
            if(STARTTIME!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "starttime" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(STARTTIME) + "'" ;
            }
            if(ENDTIME!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "endtime" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(ENDTIME) + "'" ;
            }
            if(COURSENAME!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "coursename" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(COURSENAME) + "'" ;
            }
            if(TRAININGTYPE!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "trainingtype" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(TRAININGTYPE) + "'" ;
            }
            if(TRAININGMODE!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "trainingmode" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(TRAININGMODE) + "'" ;
            }
            if(TRAININGORG!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "trainingorg" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(TRAININGORG) + "'" ;
            }
            if(TEACHER!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "teacher" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(TEACHER) + "'" ;
            }
            if(TRAININGPLACE!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "trainingplace" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(TRAININGPLACE) + "'" ;
            }
            if(PURPOSE!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "purpose" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(PURPOSE) + "'" ;
            }
            // As in Update, a blank fee is left out so the column takes its database default.
            if(TRANINGFEES!=null && TRANINGFEES.Trim().Length>0)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "traningfees" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(TRANINGFEES) + "'";
            }
            if(DESCRIPTION!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "description" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'" ;
            }
            if(PLANSTATUS!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "planstatus" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(PLANSTATUS) + "'" ;
            }
            if(AUDITOR!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "auditor" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(AUDITOR) + "'" ;
            }
            if(AUDITDATE!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "auditdate" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(AUDITDATE) + "'" ;
            }
            if(ISSTAY!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "isstay" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(ISSTAY) + "'" ;
            }
            if(STAYDATE!=null)
            {
                strExec += ",";
                strTail += ",";
                strExec = strExec + "staydate" ;
                strTail = strTail + "'" + StringConvert.ToSqlString(STAYDATE) + "'" ;
            }
            // strTail already starts with ") VALUES (", so joining the two strings and adding ")"
            // closes both lists.
            strExec = strExec + strTail + ")";
            try
            {
                // On success TRAININGPLANID holds the id used for the row; on failure it still
                // holds that new id even though no row was written.
                DBAccessFactory.GetDBAccess().ExecNonQuery(strExec);
                bResult = true;
            }
            catch(Exception e)
            {
                ProcessException("插入记录失败",e.Message);
            }
            return bResult;

        }

        /// <summary>
        /// Inserts every row visible in the view as a new record inside one transaction, regardless
        /// of row state, then accepts the changes. The column selection, id assignment and null
        /// handling follow the insert pass of UpdateRows.
        /// </summary>
        public virtual bool InsertRows(DataView dv)
        {
            bool bResult = false;
            try
            {
                ArrayList alCol = new ArrayList();
                for(int i=0; i<TrainingPlanEnColumn.Columns.Length; i++)
                {
                    if(dv.Table.Columns[TrainingPlanEnColumn.Columns[i]]!=null)
                    {
                        alCol.Add(TrainingPlanEnColumn.Columns[i]);
                    }
                }
                DBAccessFactory.GetDBAccess().BeginTransaction();
                // The view's current RowStateFilter decides which rows are inserted; the method
                // does not change the filter.
                for(int i=0;i<dv.Count;i++)
                {
                    string strExec = "INSERT INTO t_trainingplan (";
                    for(int j=0;j<alCol.Count;j++)
                    {
                        if(j>0)
                            strExec += ",";
                        strExec += alCol[j];
                    }
                    strExec += ") VALUES (";
                    // The null check cannot catch DBNull, but a DBNull value's ToString() is "",
                    // so a missing id still falls to the length test and gets NewID.
                    if(dv[i]["trainingplanid"]==null || dv[i]["trainingplanid"].ToString().Length==0)
                        dv[i]["trainingplanid"] = NewID;
                    for(int j=0;j<alCol.Count;j++)
                    {
                        if(j>0)
                            strExec += ",";
                        // Blank values become SQL null, but non-blank values are quoted untrimmed,
                        // unlike the UPDATE pass of UpdateRows, which trims them.
                        if(dv[i][alCol[j].ToString()].ToString().Trim().Length==0)
                            strExec += "null";
                        else
                            strExec = strExec + "'" + StringConvert.ToSqlString(dv[i][alCol[j].ToString()].ToString()) + "'";
                    }
                    strExec += ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strExec);
                }

                DBAccessFactory.GetDBAccess().EndTransaction(true);
                // Accepting changes marks all rows unchanged, so a later UpdateRows call on the
                // same view will not insert them again.
                dv.Table.AcceptChanges();
                bResult = true;
            }
            catch(Exception e) 
            { 
                // A failure on any row rolls back every insert in the batch, but ids already
                // written into rows by NewID remain in the view.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("新增多条记录失败",e.Message);
            }
            return bResult;
        }
        #endregion 方法

    }
}
