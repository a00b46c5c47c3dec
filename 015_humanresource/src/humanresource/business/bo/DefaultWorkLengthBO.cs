/*
 * Maps one row of t_worklength onto string properties and reads and writes that table through
 * DBAccessFactory.GetDBAccess(), per record or in batches from a DataView. The per-record methods
 * act on the object's fields: Retrieve loads them by WORKLENGTHID, Update rewrites them or falls
 * back to Insert when the id is blank, and Delete removes by id. UpdateRows and InsertRows build
 * SQL per row from the WorkLengthEnColumn names present in the view's table and run it in one
 * transaction. Exceptions from executing SQL go to ProcessException and the FireBusinessError
 * event, and the methods report them as false, null or -1.
 */
using System;
using System.Collections;
using etier.db;
using etier.business;
using System.Data;
using etier.util;

namespace humanresource.business.bo
{
    public class DefaultWorkLengthBO:humanresource.business.bi.DefaultWorkLengthBI
    {
        /// <summary>
        /// One string per t_worklength column. Null means the value was not set; for worklength, a
        /// blank string is treated the same way by Update and Insert.
        /// </summary>
        private string worklengthid;
        private string employeeid;
        private string worktype;
        private string worklength;
        private string description;

        public event BusinessErrorEventHandler FireBusinessError;

        /// <summary>
        /// Attaching the logging handler ensures FireBusinessError has a subscriber before
        /// ProcessException raises it.
        /// </summary>
        public DefaultWorkLengthBO()
        {
            FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
        }
        /// <summary>
        /// Raises FireBusinessError with the exception text as the first constructor argument and
        /// the operation description as the second. Handlers run before the failing method returns
        /// its fallback value.
        /// </summary>
        protected void ProcessException(string strOperateInfo, string strErrMsg)
        {
            FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
        }
        /// <summary>
        /// Logs only ErrMsg; the operation description in the args is not written here.
        /// </summary>
        protected void OnFireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
        {
            Log.AddLog(e.ErrMsg);
        }
        public string WORKLENGTHID
        {
            set{worklengthid=value;}
            get{return worklengthid;}
        }
        public string EMPLOYEEID
        {
            set{employeeid=value;}
            get{return employeeid;}
        }
        public string WORKTYPE
        {
            set{worktype=value;}
            get{return worktype;}
        }
        public string WORKLENGTH
        {
            set{worklength=value;}
            get{return worklength;}
        }
        public string DESCRIPTION
        {
            set{description=value;}
            get{return description;}
        }

		/// <summary>
		/// True by default, so QueryByCondition sets display captions unless the caller switches
		/// this off.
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
        /// Shares its field with WORKLENGTHID. UpdateRows uses it to aim Delete at each removed
        /// row.
        /// </summary>
        public string IDValue
        {
            get{ return worklengthid;}
            set{worklengthid=value;}
        }
        /// <summary>
        /// Holds an id to hand out once. When set, the next NewID read returns it and resets it to
        /// null; otherwise GetNewId("t_worklength") produces a fresh id. The getter is virtual
        /// here, so a subclass can change how ids are allocated.
        /// </summary>
        private string newid;
        public virtual string NewID
        {
            get
            {
                if(newid==null)
                    return DBAccessFactory.GetDBAccess().GetNewId("t_worklength");
                string Id = newid;
                newid = null;
                return Id;
            }
            set { newid = value; }
        }

        /// <summary>
        /// The condition is added after WHERE exactly as given. Null or empty returns the whole
        /// table, and a query exception yields null.
        /// </summary>
        public virtual DataView QueryByCondition(string strWhere)
        {
            DataView dv = null;
            try
            {
                string strSQL="SELECT worklengthid,employeeid,worktype,worklength,description FROM t_worklength";				
				if(strWhere!=null && strWhere.Length>0)
				{
					strSQL = strSQL + " WHERE "+strWhere;
				}
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"t_worklength");

				// Only Caption is changed, for display. Code that indexes columns by name still
				// uses the English ColumnName.
				if(IsShowChineseColumnName)
				{
				dv.Table.Columns["worklengthid"].Caption="工龄编号";
				dv.Table.Columns["employeeid"].Caption="员工编号";
				dv.Table.Columns["worktype"].Caption="工种类型";
				dv.Table.Columns["worklength"].Caption="工龄";
				dv.Table.Columns["description"].Caption="备注";
				}

            }
            catch(Exception e)
            {
                ProcessException("检索数据集失败",e.Message);
            }
            return dv;
        }

        /// <summary>
        /// Copies indexes 0 to 4 of the returned record into the properties, in SELECT-list order.
        /// When no record is found or the query throws, it returns false and leaves the fields
        /// untouched.
        /// </summary>
        public virtual bool Retrieve()
        {
            bool bResult = false;
            try
            {
                string strSQL="SELECT worklengthid,employeeid,worktype,worklength,description FROM t_worklength WHERE worklengthid='" + StringConvert.ToSqlString(WORKLENGTHID) + "'";
                object[] obj= DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(obj!=null)
				{
					WORKLENGTHID = obj[0].ToString();
					EMPLOYEEID = obj[1].ToString();
					WORKTYPE = obj[2].ToString();
					WORKLENGTH = obj[3].ToString();
					DESCRIPTION = obj[4].ToString();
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
        /// A result of -1 means the count query failed or returned nothing, so it must not be taken
        /// as an empty table.
        /// </summary>
        public virtual int GetCountByCondition(string strWhere)
        {
            try
            {
                string strSQL="SELECT COUNT(*) FROM t_worklength";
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
        /// Requires a non-empty WORKLENGTHID; without one it returns false and sends nothing. A
        /// DELETE error is reported and turned into false.
        /// </summary>
        public virtual bool Delete()
        {
            bool bResult = false;
            if( WORKLENGTHID!=null && WORKLENGTHID.Length>0)
            {
                try
                {
                    string strSQL="DELETE FROM t_worklength WHERE worklengthid='" + StringConvert.ToSqlString(WORKLENGTHID) + "'";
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
        /// Without a condition this removes all rows of t_worklength.
        /// </summary>
        public virtual bool DeleteByCondition(string strWhere)
        {
            bool bResult = false;
            try
            {
                string strSQL="DELETE FROM t_worklength";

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
        /// A non-blank id updates the existing row; a blank one creates a row via Insert under a
        /// newly allocated id.
        /// </summary>
        public virtual bool Update()
        {
            bool bResult = false;
            if( WORKLENGTHID!=null && WORKLENGTHID.Trim().Length>0)
            {
                string strSQL="UPDATE t_worklength SET ";
                // The outer test guarantees this clause, so it always opens the SET list and every
                // later assignment can begin with a comma. Null properties keep their stored
                // values, and empty strings are written as ''.
                if(WORKLENGTHID!=null && WORKLENGTHID.Trim().Length>0)
                {
                    strSQL = strSQL + "worklengthid='" + StringConvert.ToSqlString(WORKLENGTHID) + "'";
                }
                if(EMPLOYEEID!=null)
                {
                    strSQL = strSQL + ",";
                    strSQL = strSQL + "employeeid='"+StringConvert.ToSqlString(EMPLOYEEID) + "'";
                }
                if(WORKTYPE!=null)
                {
                    strSQL = strSQL + ",";
                    strSQL = strSQL + "worktype='"+StringConvert.ToSqlString(WORKTYPE) + "'";
                }
                // Unlike the other fields, worklength is skipped when it is blank as well as when
                // null. Clearing it to an empty string therefore leaves the stored value
                // unchanged.
                if(WORKLENGTH!=null && WORKLENGTH.Trim().Length>0)
                {
                    strSQL = strSQL + ",";
                    strSQL = strSQL + "worklength='" + StringConvert.ToSqlString(WORKLENGTH) + "'";
                }
                if(DESCRIPTION!=null)
                {
                    strSQL = strSQL + ",";
                    strSQL = strSQL + "description='"+StringConvert.ToSqlString(DESCRIPTION) + "'";
                }

                strSQL = strSQL + " WHERE worklengthid='" + StringConvert.ToSqlString(WORKLENGTHID) + "'";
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
        /// Applies a DataView's pending changes in one transaction: UPDATE for modified rows, then
        /// INSERT for added ones, then DELETE for removed ones. Returns false and rolls back on any
        /// failure.
        /// </summary>
        public virtual bool UpdateRows(DataView dv)
        {
            bool bResult = false; 
            try
            {            
                // The column set is the intersection of WorkLengthEnColumn.Columns with the
                // table's columns, kept in the array's order.
                ArrayList columnList=new ArrayList();
                for(int i=0; i<humanresource.business.bi.WorkLengthEnColumn.Columns.Length; i++)
                {
                    if(dv.Table.Columns[humanresource.business.bi.WorkLengthEnColumn.Columns[i]]!=null)
                    {
                        columnList.Add(humanresource.business.bi.WorkLengthEnColumn.Columns[i]);
                    }
                }                
                DBAccessFactory.GetDBAccess().BeginTransaction();//启动事务
                // Every listed column is rewritten for each modified row. Blank values are sent as
                // null, other values are trimmed, and rows without an id are skipped.
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;//修改
                for(int i=0; i<dv.Count; i++)
                {
                    if(dv[i]["worklengthid"].ToString().Trim().Length == 0)
                        continue;
                    string strSQL="UPDATE t_worklength SET ";
                    for(int j=0; j<columnList.Count; j++)
                    {
                        if(j>0)
                            strSQL += ",";
                        if(dv[i][columnList[j].ToString()].ToString().Trim().Length == 0)
                            strSQL += columnList[j]+"=null";
                        else
                            strSQL = strSQL + columnList[j]+"='" +StringConvert.ToSqlString(dv[i][columnList[j].ToString()].ToString().Trim())+"'";
                    }
                    strSQL = strSQL + " WHERE worklengthid='" +StringConvert.ToSqlString(dv[i]["worklengthid"].ToString())+ "'";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                }
                
                // Empty ids on new rows are replaced from NewID in the row itself. Non-blank
                // values are sent as they are, without trimming.
                dv.RowStateFilter = DataViewRowState.Added;//新增
                for(int i=0; i<dv.Count; i++)
                {
                    string strSQL="INSERT INTO t_worklength (";
                    for(int j=0; j<columnList.Count; j++)
                    {
                        if(j>0)
                            strSQL += ",";
                        strSQL += columnList[j];
                    }
                    strSQL += ") VALUES (";
                    if(dv[i]["worklengthid"].ToString().Length == 0)
                        dv[i]["worklengthid"]=NewID;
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
                // The Deleted filter shows original values, so a removed row's id is still
                // readable. The throw converts Delete's false result into an exception so the
                // catch rolls back. IDValue ends up holding the last deleted id.
                dv.RowStateFilter = DataViewRowState.Deleted;//删除
                for(int i=0; i<dv.Count; i++)
                {
                    IDValue = dv[i]["worklengthid"].ToString();
                    if(!Delete()) throw new Exception("删除记录失败");
                }

                DBAccessFactory.GetDBAccess().EndTransaction(true);//提交事务
                bResult = true;
            }
            catch(Exception e)
            {
				DBAccessFactory.GetDBAccess().EndTransaction(false);//取消事务
                ProcessException("更新多条记录失败",e.Message);
            }
            // Resets the view to show current, added and modified rows whether or not the save
            // succeeded. Row states are not accepted, so the same changes stay pending afterwards.
            dv.RowStateFilter = DataViewRowState.Added|DataViewRowState.CurrentRows|DataViewRowState.ModifiedCurrent;
            return bResult;
        }

        /// <summary>
        /// WORKLENGTHID is always overwritten by NewID before the statement is built, so a chosen
        /// id must be supplied through NewID.
        /// </summary>
        public virtual bool Insert()
        {
            bool bResult = false;
            WORKLENGTHID = NewID;
            string strSQL1="INSERT INTO t_worklength(";
            string strSQL2=") VALUES (";
            if(WORKLENGTHID!=null && WORKLENGTHID.Trim().Length>0)
            {
                strSQL1 = strSQL1 + "worklengthid";
                strSQL2 = strSQL2 + "'" + StringConvert.ToSqlString(WORKLENGTHID) + "'";
            }
            if(EMPLOYEEID!=null)
            {
                strSQL1 += ",";
                strSQL2 += ",";
                strSQL1 = strSQL1 + "employeeid";
                strSQL2 = strSQL2 + "'"+StringConvert.ToSqlString(EMPLOYEEID) + "'";
            }
            if(WORKTYPE!=null)
            {
                strSQL1 += ",";
                strSQL2 += ",";
                strSQL1 = strSQL1 + "worktype";
                strSQL2 = strSQL2 + "'"+StringConvert.ToSqlString(WORKTYPE) + "'";
            }
            // A blank worklength is omitted from the INSERT, the same as a null one.
            if(WORKLENGTH!=null && WORKLENGTH.Trim().Length>0)
            {
                strSQL1 += ",";
                strSQL2 += ",";
                strSQL1 = strSQL1 + "worklength";
                strSQL2 = strSQL2 + "'" + StringConvert.ToSqlString(WORKLENGTH) + "'";
            }
            if(DESCRIPTION!=null)
            {
                strSQL1 += ",";
                strSQL2 += ",";
                strSQL1 = strSQL1 + "description";
                strSQL2 = strSQL2 + "'"+StringConvert.ToSqlString(DESCRIPTION) + "'";
            }
            // For example, with the id and WORKTYPE set this yields INSERT INTO
            // t_worklength(worklengthid,worktype) VALUES ('…','…').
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
        /// Writes every row visible under the caller's current RowStateFilter as a new record, in
        /// one transaction. The filter is not changed.
        /// </summary>
        public virtual bool InsertRows(DataView dv)
        {
            bool bResult = false;
            try
            {            
                ArrayList columnList=new ArrayList();
                for(int i=0; i<humanresource.business.bi.WorkLengthEnColumn.Columns.Length; i++)
                {
                    if(dv.Table.Columns[humanresource.business.bi.WorkLengthEnColumn.Columns[i]]!=null)
                    {
                        columnList.Add(humanresource.business.bi.WorkLengthEnColumn.Columns[i]);
                    }
                } 
                DBAccessFactory.GetDBAccess().BeginTransaction();//启动事务
                for(int i=0; i<dv.Count; i++)
                {
                    string strSQL="INSERT INTO t_worklength (";
                    for(int j=0; j<columnList.Count; j++)
                    {
                        if(j>0)
                            strSQL += ",";
                        strSQL += columnList[j];
                    }
                    strSQL += ") VALUES (";
                    // A null or empty id is filled from NewID in the row; blank values in listed
                    // columns are inserted as null.
                    if(dv[i]["worklengthid"]==null || dv[i]["worklengthid"].ToString().Length == 0)
                        dv[i]["worklengthid"]=NewID;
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
				// Rows inserted earlier in this call are undone when a later row fails.
				DBAccessFactory.GetDBAccess().EndTransaction(false);//取消事务
                ProcessException("新增多条记录失败",e.Message);
            }
            return bResult;
        }
    }
}
