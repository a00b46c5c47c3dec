/*
 * Maps one row of t_workexperience onto string properties and reads and writes that table through
 * DBAccessFactory.GetDBAccess(), one record at a time or in batches taken from a DataView. The
 * single-record methods work on the object's own fields: Retrieve fills them by id, Update writes
 * them back or hands over to Insert when the id is blank, and Delete removes the row by id. The
 * batch methods build one SQL statement per row, using the WorkExperienceEnColumn names that exist
 * in the view's table, and run them inside one transaction. Exceptions from executing the SQL are
 * caught and passed to ProcessException, which raises FireBusinessError. Callers therefore get
 * false, null or -1 instead of an exception.
 */
using System;
using System.Collections;
using etier.db;
using etier.business;
using System.Data;
using etier.util;

namespace humanresource.business.bo
{
    public class DefaultWorkExperienceBO:humanresource.business.bi.DefaultWorkExperienceBI
    {
        /// <summary>
        /// Backing fields hold the t_workexperience columns as strings. Null means the value was
        /// never set, and Update and Insert then leave that column out of the statement.
        /// </summary>
        private string workexperienceid;
        private string employeeid;
        private string startdate;
        private string enddate;
        private string position;
        private string company;
        private string reason;
        private string description;

        public event BusinessErrorEventHandler FireBusinessError;

        /// <summary>
        /// Subscribing the logging handler here means FireBusinessError is not null when
        /// ProcessException raises it, even if no caller has attached a handler.
        /// </summary>
        public DefaultWorkExperienceBO()
        {
            FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
        }
        /// <summary>
        /// Wraps a caught failure in BusinessErrorEventArgs, with the exception message as the
        /// first argument and the operation description as the second. It then raises
        /// FireBusinessError, which runs on the calling thread before the method returns.
        /// </summary>
        protected void ProcessException(string strOperateInfo, string strErrMsg)
        {
            FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
        }
        /// <summary>
        /// Default handler. It passes only ErrMsg to Log.AddLog, so the operation description in
        /// the args is not logged here.
        /// </summary>
        protected void OnFireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
        {
            Log.AddLog(e.ErrMsg);
        }
        public string WORKEXPERIENCEID
        {
            set{workexperienceid=value;}
            get{return workexperienceid;}
        }
        public string EMPLOYEEID
        {
            set{employeeid=value;}
            get{return employeeid;}
        }
        public string STARTDATE
        {
            set{startdate=value;}
            get{return startdate;}
        }
        public string ENDDATE
        {
            set{enddate=value;}
            get{return enddate;}
        }
        public string POSITION
        {
            set{position=value;}
            get{return position;}
        }
        public string COMPANY
        {
            set{company=value;}
            get{return company;}
        }
        public string REASON
        {
            set{reason=value;}
            get{return reason;}
        }
        public string DESCRIPTION
        {
            set{description=value;}
            get{return description;}
        }

		/// <summary>
		/// Defaults to true, so QueryByCondition sets display captions unless a caller turns this
		/// off first.
		/// </summary>
		private bool bChinese=true;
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
        /// Alias over the same field as WORKEXPERIENCEID. UpdateRows sets it to point Delete at
        /// each removed row.
        /// </summary>
        public string IDValue
        {
            get{ return workexperienceid;}
            set{workexperienceid=value;}
        }
        /// <summary>
        /// One-shot override for the next id. After NewID = "A", the first read returns "A" and
        /// clears it, and the next read asks GetNewId("t_workexperience") for a fresh id.
        /// </summary>
        private string newid;
        public string NewID
        {
            get
            {
                if(newid==null)
                    return DBAccessFactory.GetDBAccess().GetNewId("t_workexperience");
                string Id = newid;
                newid = null;
                return Id;
            }
            set { newid = value; }
        }

        /// <summary>
        /// strWhere is appended unchanged after WHERE, so it must be a complete SQL condition. A
        /// null or empty value selects every row. Returns null when the query throws.
        /// </summary>
        public virtual DataView QueryByCondition(string strWhere)
        {
            DataView dv = null;
            try
            {
                string strSQL="SELECT workexperienceid,employeeid,startdate,enddate,position,company,reason,description FROM t_workexperience";				
				if(strWhere!=null && strWhere.Length>0)
				{
					strSQL = strSQL + " WHERE "+strWhere;
				}
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"t_workexperience");

				// Only DataColumn.Caption changes. ColumnName stays the English name that
				// UpdateRows and InsertRows look up through dv.Table.Columns[name].
				if(IsShowChineseColumnName)
				{
				dv.Table.Columns["workexperienceid"].Caption="工作经历编号";
				dv.Table.Columns["employeeid"].Caption="员工编号";
				dv.Table.Columns["startdate"].Caption="开始时间";
				dv.Table.Columns["enddate"].Caption="离职时间";
				dv.Table.Columns["position"].Caption="职务";
				dv.Table.Columns["company"].Caption="工作单位";
				dv.Table.Columns["reason"].Caption="离职原因";
				dv.Table.Columns["description"].Caption="工作内容";
				}

            }
            catch(Exception e)
            {
                ProcessException("检索数据集失败",e.Message);
            }
            return dv;
        }

        /// <summary>
        /// Reads the row whose id equals WORKEXPERIENCEID and copies its eight values into the
        /// properties. Indexes 0 to 7 depend on the column order in the SELECT list. When no record
        /// comes back or the query throws, it returns false and the fields keep their old values.
        /// </summary>
        public virtual bool Retrieve()
        {
            bool bResult = false;
            try
            {
                string strSQL="SELECT workexperienceid,employeeid,startdate,enddate,position,company,reason,description FROM t_workexperience WHERE workexperienceid='"+StringConvert.ToSqlString(WORKEXPERIENCEID)+"'";
                object[] obj= DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(obj!=null)
				{
					WORKEXPERIENCEID = obj[0].ToString();
					EMPLOYEEID = obj[1].ToString();
					STARTDATE = obj[2].ToString();
					ENDDATE = obj[3].ToString();
					POSITION = obj[4].ToString();
					COMPANY = obj[5].ToString();
					REASON = obj[6].ToString();
					DESCRIPTION = obj[7].ToString();
					bResult = true;
				}
            }
            catch(Exception e)
            {
                ProcessException("检索单条记录失败",e.Message);
            }
            return bResult;
        }

        /// <summary>
        /// Returns the number of rows matching strWhere, or all rows when strWhere is null or
        /// empty. When the query fails or yields no record it returns -1, so callers must read a
        /// negative result as an error and not as zero.
        /// </summary>
        public virtual int GetCountByCondition(string strWhere)
        {
            try
            {
                string strSQL="SELECT COUNT(*) FROM t_workexperience";
                if(strWhere!=null && strWhere.Length>0)
                {
                    strSQL = strSQL + " WHERE "+strWhere;
                }
                object[] obj= DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                if(obj!=null)
                {
                    return Convert.ToInt32(obj[0].ToString());
                }
            }
            catch(Exception e)
            {
                ProcessException("根据条件删除记录失败",e.Message);
            }
            return -1;
        }

        /// <summary>
        /// Removes only the row with the current id. A null or empty id returns false without a
        /// database call. A failed DELETE is reported through ProcessException and returned as
        /// false, which UpdateRows turns into a rollback.
        /// </summary>
        public virtual bool Delete()
        {
            bool bResult = false;
            if( WORKEXPERIENCEID!=null && WORKEXPERIENCEID.Length>0)
            {
                try
                {
                    string strSQL="DELETE FROM t_workexperience WHERE workexperienceid='"+StringConvert.ToSqlString(WORKEXPERIENCEID)+"'";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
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
        /// A null or empty strWhere deletes every row in t_workexperience.
        /// </summary>
        public virtual bool DeleteByCondition(string strWhere)
        {
            bool bResult = false;
            try
            {
                string strSQL="DELETE FROM t_workexperience";

                if(strWhere!=null && strWhere.Length>0)
                {
                    strSQL = strSQL + " WHERE "+strWhere;
                }
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                bResult = true;
            }
            catch(Exception e)
            {
                ProcessException("根据条件删除记录失败",e.Message);
            }
            return bResult;
        }

        /// <summary>
        /// A non-blank id (after Trim) means the row already exists, so UPDATE is issued. Otherwise
        /// the call becomes an Insert with a newly allocated id.
        /// </summary>
        public virtual bool Update()
        {
            bool bResult = false;
            if( WORKEXPERIENCEID!=null && WORKEXPERIENCEID.Trim().Length>0)
            {
                // The outer check guarantees the id assignment, so it always comes first and each
                // later clause can start with a comma. Null properties are skipped and keep their
                // stored values, while empty strings are written as ''. For example, id 7 with
                // only EMPLOYEEID set gives SET workexperienceid='7',employeeid='…' WHERE
                // workexperienceid='7', with values passed through ToSqlString.
                string strSQL="UPDATE t_workexperience SET ";
                if(WORKEXPERIENCEID!=null)
                {
                    strSQL = strSQL + "workexperienceid='"+StringConvert.ToSqlString(WORKEXPERIENCEID) + "'";
                }
                if(EMPLOYEEID!=null)
                {
                    strSQL = strSQL + ",";
                    strSQL = strSQL + "employeeid='"+StringConvert.ToSqlString(EMPLOYEEID) + "'";
                }
                if(STARTDATE!=null)
                {
                    strSQL = strSQL + ",";
                    strSQL = strSQL + "startdate='"+StringConvert.ToSqlString(STARTDATE) + "'";
                }
                if(ENDDATE!=null)
                {
                    strSQL = strSQL + ",";
                    strSQL = strSQL + "enddate='"+StringConvert.ToSqlString(ENDDATE) + "'";
                }
                if(POSITION!=null)
                {
                    strSQL = strSQL + ",";
                    strSQL = strSQL + "position='"+StringConvert.ToSqlString(POSITION) + "'";
                }
                if(COMPANY!=null)
                {
                    strSQL = strSQL + ",";
                    strSQL = strSQL + "company='"+StringConvert.ToSqlString(COMPANY) + "'";
                }
                if(REASON!=null)
                {
                    strSQL = strSQL + ",";
                    strSQL = strSQL + "reason='"+StringConvert.ToSqlString(REASON) + "'";
                }
                if(DESCRIPTION!=null)
                {
                    strSQL = strSQL + ",";
                    strSQL = strSQL + "description='"+StringConvert.ToSqlString(DESCRIPTION) + "'";
                }

                strSQL = strSQL + " WHERE workexperienceid='"+StringConvert.ToSqlString(WORKEXPERIENCEID) + "'";
                try
                {
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    bResult = true;
                }
                catch(Exception e)
                {
                    ProcessException("更新记录失败",e.Message);
                }
            }
            else
            {
                bResult=Insert();
            }
            return bResult;
        }

        /// <summary>
        /// Writes back all pending changes of a DataView in one transaction, in three passes
        /// selected by RowStateFilter: modified rows, then added rows, then deleted rows. Returns
        /// false and rolls back if any statement fails.
        /// </summary>
        public virtual bool UpdateRows(DataView dv)
        {
            bool bResult = false; 
            try
            {            
                // Only names from WorkExperienceEnColumn.Columns that also exist in the view's
                // table take part, in that array's order. Other table columns are ignored.
                ArrayList columnList=new ArrayList();
                for(int i=0; i<humanresource.business.bi.WorkExperienceEnColumn.Columns.Length; i++)
                {
                    if(dv.Table.Columns[humanresource.business.bi.WorkExperienceEnColumn.Columns[i]]!=null)
                    {
                        columnList.Add(humanresource.business.bi.WorkExperienceEnColumn.Columns[i]);
                    }
                }                
                DBAccessFactory.GetDBAccess().BeginTransaction();//启动事务
                // Each modified row becomes an UPDATE that rewrites every listed column. Blank
                // values are sent as SQL null and other values are trimmed. Rows whose id is blank
                // are skipped.
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;//修改
                for(int i=0; i<dv.Count; i++)
                {
                    if(dv[i]["workexperienceid"].ToString().Trim().Length == 0)
                        continue;
                    string strSQL="UPDATE t_workexperience SET ";
                    for(int j=0; j<columnList.Count; j++)
                    {
                        if(j>0)
                            strSQL += ",";
                        if(dv[i][columnList[j].ToString()].ToString().Trim().Length == 0)
                            strSQL += columnList[j]+"=null";
                        else
                            strSQL = strSQL + columnList[j]+"='" +StringConvert.ToSqlString(dv[i][columnList[j].ToString()].ToString().Trim())+"'";
                    }
                    strSQL = strSQL + " WHERE workexperienceid='" +StringConvert.ToSqlString(dv[i]["workexperienceid"].ToString())+ "'";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                }
                
                // An added row with an empty id gets one from NewID, and it is written back into
                // the row so the caller can see it. Values here are checked for blankness but sent
                // untrimmed.
                dv.RowStateFilter = DataViewRowState.Added;//新增
                for(int i=0; i<dv.Count; i++)
                {
                    string strSQL="INSERT INTO t_workexperience (";
                    for(int j=0; j<columnList.Count; j++)
                    {
                        if(j>0)
                            strSQL += ",";
                        strSQL += columnList[j];
                    }
                    strSQL += ") VALUES (";
                    if(dv[i]["workexperienceid"].ToString().Length == 0)
                        dv[i]["workexperienceid"]=NewID;
                    for(int j=0; j<columnList.Count; j++)
                    {
                        if(j>0)
                            strSQL += ",";
                        if(dv[i][columnList[j].ToString()].ToString().Trim().Length == 0)
                            strSQL += "null";
                        else
                            strSQL = strSQL + "'"  + StringConvert.ToSqlString(dv[i][columnList[j].ToString()].ToString())  + "'";
                    }
                    strSQL += ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                }         
                // Under the Deleted filter the view exposes the removed rows' original values,
                // which is how their ids can still be read. Delete signals failure only by
                // returning false, so the throw turns that into an exception that reaches the
                // rollback. Each pass also overwrites this object's id, leaving it at the last
                // deleted row.
                dv.RowStateFilter = DataViewRowState.Deleted;//删除
                for(int i=0; i<dv.Count; i++)
                {
                    IDValue = dv[i]["workexperienceid"].ToString();
                    if(!Delete()) throw new Exception("删除记录失败");
                }

                DBAccessFactory.GetDBAccess().EndTransaction(true);//提交事务
                bResult = true;
            }
            catch(Exception e)
            {
				// A failure in any of the three passes undoes the statements already run by the
				// earlier passes.
				DBAccessFactory.GetDBAccess().EndTransaction(false);//取消事务
                ProcessException("更新多条记录失败",e.Message);
            }
            // Runs after success and failure alike, restoring a filter that shows current, added
            // and modified rows. Row states are not accepted here, so the changes remain pending
            // in the DataView.
            dv.RowStateFilter = DataViewRowState.Added|DataViewRowState.CurrentRows|DataViewRowState.ModifiedCurrent;
            return bResult;
        }

        /// <summary>
        /// Always replaces WORKEXPERIENCEID with NewID first, so an id assigned directly to the
        /// property is discarded. To insert under a chosen id, set NewID instead. Null properties
        /// are left out of both the column list and the value list.
        /// </summary>
        public virtual bool Insert()
        {
            bool bResult = false;
            WORKEXPERIENCEID = NewID;
            string strSQL1="INSERT INTO t_workexperience(";
            string strSQL2=") VALUES (";
            if(WORKEXPERIENCEID!=null)
            {
                strSQL1 = strSQL1 + "workexperienceid";
                strSQL2 = strSQL2 + "'"+StringConvert.ToSqlString(WORKEXPERIENCEID) + "'";
            }
            if(EMPLOYEEID!=null)
            {
                strSQL1 += ",";
                strSQL2 += ",";
                strSQL1 = strSQL1 + "employeeid";
                strSQL2 = strSQL2 + "'"+StringConvert.ToSqlString(EMPLOYEEID) + "'";
            }
            if(STARTDATE!=null)
            {
                strSQL1 += ",";
                strSQL2 += ",";
                strSQL1 = strSQL1 + "startdate";
                strSQL2 = strSQL2 + "'"+StringConvert.ToSqlString(STARTDATE) + "'";
            }
            if(ENDDATE!=null)
            {
                strSQL1 += ",";
                strSQL2 += ",";
                strSQL1 = strSQL1 + "enddate";
                strSQL2 = strSQL2 + "'"+StringConvert.ToSqlString(ENDDATE) + "'";
            }
            if(POSITION!=null)
            {
                strSQL1 += ",";
                strSQL2 += ",";
                strSQL1 = strSQL1 + "position";
                strSQL2 = strSQL2 + "'"+StringConvert.ToSqlString(POSITION) + "'";
            }
            if(COMPANY!=null)
            {
                strSQL1 += ",";
                strSQL2 += ",";
                strSQL1 = strSQL1 + "company";
                strSQL2 = strSQL2 + "'"+StringConvert.ToSqlString(COMPANY) + "'";
            }
            if(REASON!=null)
            {
                strSQL1 += ",";
                strSQL2 += ",";
                strSQL1 = strSQL1 + "reason";
                strSQL2 = strSQL2 + "'"+StringConvert.ToSqlString(REASON) + "'";
            }
            if(DESCRIPTION!=null)
            {
                strSQL1 += ",";
                strSQL2 += ",";
                strSQL1 = strSQL1 + "description";
                strSQL2 = strSQL2 + "'"+StringConvert.ToSqlString(DESCRIPTION) + "'";
            }
            // Joins the two halves into one statement. For example, with only the id and
            // EMPLOYEEID set it becomes INSERT INTO t_workexperience(workexperienceid,employeeid)
            // VALUES ('…','…').
            strSQL1 = strSQL1 + strSQL2 + ")";
            try
            {
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL1);
                bResult = true;
            }
            catch(Exception e)
            {
                ProcessException("插入记录失败",e.Message);
            }
            return bResult;
        }

        /// <summary>
        /// Inserts every row the view currently shows, in one transaction, whatever each row's
        /// state is. Unlike UpdateRows it leaves RowStateFilter unchanged, so the caller's filter
        /// decides which rows are written.
        /// </summary>
        public virtual bool InsertRows(DataView dv)
        {
            bool bResult = false;
            try
            {            
                ArrayList columnList=new ArrayList();
                for(int i=0; i<humanresource.business.bi.WorkExperienceEnColumn.Columns.Length; i++)
                {
                    if(dv.Table.Columns[humanresource.business.bi.WorkExperienceEnColumn.Columns[i]]!=null)
                    {
                        columnList.Add(humanresource.business.bi.WorkExperienceEnColumn.Columns[i]);
                    }
                } 
                DBAccessFactory.GetDBAccess().BeginTransaction();//启动事务
                for(int i=0; i<dv.Count; i++)
                {
                    string strSQL="INSERT INTO t_workexperience (";
                    for(int j=0; j<columnList.Count; j++)
                    {
                        if(j>0)
                            strSQL += ",";
                        strSQL += columnList[j];
                    }
                    strSQL += ") VALUES (";
                    // A null or empty id is filled from NewID inside the row itself. Blank values
                    // in any listed column go in as SQL null.
                    if(dv[i]["workexperienceid"]==null || dv[i]["workexperienceid"].ToString().Length == 0)
                        dv[i]["workexperienceid"]=NewID;
                    for(int j=0; j<columnList.Count; j++)
                    {					
                        if(j>0)
                            strSQL += ",";
                        if(dv[i][columnList[j].ToString()].ToString().Trim().Length == 0)
                            strSQL += "null";
                        else
                            strSQL = strSQL + "'"  + StringConvert.ToSqlString(dv[i][columnList[j].ToString()].ToString())  + "'";                        
                    }
                    strSQL += ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                }
                DBAccessFactory.GetDBAccess().EndTransaction(true);//提交事务
                bResult = true;
            }
            catch(Exception e)
            {
				// A failure on any row undoes the rows already inserted by this call.
				DBAccessFactory.GetDBAccess().EndTransaction(false);//取消事务
                ProcessException("新增多条记录失败",e.Message);
            }
            return bResult;
        }
    }
}
