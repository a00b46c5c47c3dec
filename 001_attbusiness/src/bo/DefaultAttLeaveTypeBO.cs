/*
 * Reads and writes rows of the t_attleavetype table (id, leave type, time ratio, description) by
 * building SQL text and running it through the object returned by DBAccessFactory.GetDBAccess().
 * The single-record methods act on the four string properties, with ATTLEAVETYPEID as the key.
 * UpdateRows and InsertRows walk a DataView's rows inside one transaction. Errors are caught and
 * not rethrown: each method hands a message to ProcessException, which raises FireBusinessError,
 * and the method returns null, false or -1. Keys come from NewID, which gives either a preset
 * value or a fresh one from the database.
 */
using System;
using System.Data;

using etier.util;
using etier.db;

namespace att.business.bo
{
    /// <summary>
    /// 请假类型--缺省业务实现类
    /// </summary>
    public class DefaultAttLeaveTypeBO:att.business.bi.DefaultAttLeaveTypeBI
    {
        /// <summary>
        /// Backing field shared by ATTLEAVETYPEID and IDValue, so setting either property changes
        /// both.
        /// </summary>
        private string attleavetypeid;
        private string attleavetype;
        private string timeratio;
        private string description;
        /// <summary>
        /// One-shot key set through NewID; it is cleared after it has been read once.
        /// </summary>
        private string newid;
        /// <summary>
        /// Raised by ProcessException; the constructor always subscribes OnFireBusinessError, so it
        /// has at least that handler.
        /// </summary>
        public event etier.business.BusinessErrorEventHandler FireBusinessError;
        /// <summary>
        /// When true, which is the default, QueryByCondition sets Chinese captions on the result
        /// columns.
        /// </summary>
        private bool bChinese=true;

        public DefaultAttLeaveTypeBO()
        {
            // Subscribing here means ProcessException has a handler to invoke from construction
            // on.
            FireBusinessError+=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
        }

        protected void ProcessException(string strOperateInfo,string strErrMsg)
        {
            // Builds the event args with the error message first and the operation description
            // second, then invokes every subscriber.
            FireBusinessError(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
        }

        protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            // Only the error message is logged; this handler does not write the operation
            // description.
            etier.business.Log.AddLog(e.ErrMsg);
        }

        
		/// <summary>
		/// 请假类型编号
		/// </summary>	
		public string ATTLEAVETYPEID
		{
			set { attleavetypeid=value;}
			get { return attleavetypeid;}
		}
		/// <summary>
		/// 请假类型
		/// </summary>	
		public string ATTLEAVETYPE
		{
			set { attleavetype=value;}
			get { return attleavetype;}
		}
		/// <summary>
		/// 工时比率
		/// </summary>	
		public string TIMERATIO
		{
			set { timeratio=value;}
			get { return timeratio;}
		}
		/// <summary>
		/// 备注
		/// </summary>	
		public string DESCRIPTION
		{
			set { description=value;}
			get { return description;}
		}

		/// <summary>
		/// 是否使用中文栏位名
		/// </summary>
		
		public bool IsShowChineseColumnName
		{
			set { bChinese=value; }
			get { return bChinese; }
		}

        /// <summary>
        /// Alias for the key; UpdateRows sets it before each call to Delete.
        /// </summary>
        public string IDValue
        {
            set{attleavetypeid=value;}
            get{return attleavetypeid;}
        }

        public virtual string NewID
        {
            set{newid=value;}
            get
            {
                // With no preset value, every read asks the database layer for a new id for
                // t_attleavetype, so two reads make two calls.
                if(newid==null)
                    return DBAccessFactory.GetDBAccess().GetNewId("t_attleavetype");
                else
                {
                    // A preset id is returned once and then dropped. For example, setting NewID to
                    // "A1" and reading it twice gives "A1", then a generated id.
                    string result=newid;
                    newid=null;
                    return result;
                }
            }
        }

        /// <summary>
        /// 按条件查询符合条件的记录
        /// </summary>
        public virtual DataView QueryByCondition(string strWhere)
        {
            DataView dv=null;
            try
            {
                string sql="SELECT attleavetypeid,attleavetype,timeratio,description FROM t_attleavetype";
                // strWhere is appended as raw SQL after WHERE; null or empty selects every row.
                if(strWhere!=null && strWhere.Length>0)
                    sql+=" WHERE "+ strWhere;
                dv=DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_attleavetype");
                // Only captions change; the column names stay the field names, so code that
                // indexes columns by name still works.
                if(IsShowChineseColumnName)
                {
                    dv.Table.Columns["attleavetypeid"].Caption="请假类型编号";
                    dv.Table.Columns["attleavetype"].Caption="请假类型";
                    dv.Table.Columns["timeratio"].Caption="工时比率";
                    dv.Table.Columns["description"].Caption="备注";
                }
            }
            catch(Exception e)
            {
                ProcessException("检索数据集失败",e.Message);
            }
            // Stays null if the query threw.
            return dv;
        }

        /// <summary>
        /// 检索单条符合条件的记录
        /// 只取第一条
        /// </summary>
        public virtual bool Retrieve()
        {
            bool bResult=false;
            try
            {
                // Keyed on the current ATTLEAVETYPEID, which passes through
                // StringConvert.ToSqlString before it is quoted.
                string sql="SELECT attleavetypeid,attleavetype,timeratio,description FROM t_attleavetype WHERE attleavetypeid='"+StringConvert.ToSqlString(ATTLEAVETYPEID)+"'";
                
                object[] ret=DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
                // With no matching row the properties keep their values and false is returned; on
                // a match all four are overwritten from columns 0 to 3 in SELECT order.
                if(ret!=null)
                {
                    ATTLEAVETYPEID=ret[0].ToString();
                    ATTLEAVETYPE=ret[1].ToString();
                    TIMERATIO=ret[2].ToString();
                    DESCRIPTION=ret[3].ToString();
                    bResult=true;
                }

            }
            catch(Exception e)
            {
                ProcessException("检索单条记录失败",e.Message);
            }
            return bResult;							
        }

        /// <summary>
        /// 按条件统计符合条件的记录数
        /// </summary>
        public virtual int GetCountByCondition(string strWhere)
        {
            try
            {
                string sql="SELECT COUNT(*) FROM t_attleavetype";
                if(strWhere!=null && strWhere.Length>0)
                    sql+=" WHERE "+ strWhere;

                object[] row=DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
                // -1 is returned both when an exception occurs and when no row comes back, so
                // callers can tell failure from a count of zero.
                if(row!=null)
                    return Convert.ToInt32(row[0].ToString());
            }
            catch(Exception e)
            {
                ProcessException("根据条件删除记录失败",e.Message);
            }
            return -1;
        }

        /// <summary>
        /// 根据请假类型编号删除一条记录
        /// </summary>
        public virtual bool Delete()
        {
            bool bResult=false;
            // Without a key no statement runs, no error is raised, and false is returned.
            if(ATTLEAVETYPEID!=null && ATTLEAVETYPEID.Length>0)
            {
                try
                {
                    string sql="DELETE FROM t_attleavetype WHERE attleavetypeid='"+StringConvert.ToSqlString(ATTLEAVETYPEID)+"'";
                    // True means only that the statement ran without throwing, whether or not a
                    // row matched.
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                    bResult=true;
                }
                catch(Exception e)
                {
                    ProcessException("删除记录失败",e.Message);
                }

            }
            return bResult;
        }

        /// <summary>
        /// 根据条件删除记录
        /// 请谨慎使用此方法，以免造成不必要的损失
        /// </summary>
        public virtual bool DeleteByCondition(string strWhere)
        {
            bool bResult=false;
            try
            {
                string sql="DELETE FROM t_attleavetype";
                // With null or empty strWhere the WHERE clause is left out and every row in the
                // table is deleted.
                if(strWhere!=null && strWhere.Length>0)
                    sql+=" WHERE "+ strWhere;
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                bResult=true;
            }
            catch(Exception e)
            {
                ProcessException("根据条件删除记录失败",e.Message);
            }
            return bResult;
        }

        /// <summary>
        /// 更新请假类型表中的一条记录
        /// </summary>
        public virtual bool Update()
        {
            bool bResult=false;
            // A null or whitespace key makes Update fall through to Insert, which takes a new key
            // from NewID.
            if(ATTLEAVETYPEID!=null && ATTLEAVETYPEID.Trim().Length>0)
            {
                string sql="UPDATE t_attleavetype SET ";
						 // The outer check already holds, so the SET list always starts with the
						 // key column and each later field can add a leading comma.
						 if(ATTLEAVETYPEID!=null && ATTLEAVETYPEID.Trim().Length>0)					
						sql+="attleavetypeid='"+StringConvert.ToSqlString(ATTLEAVETYPEID)+"'";
						 // Null fields are left out of SET and keep their stored values.
						 // ATTLEAVETYPE and DESCRIPTION are still written when empty, but
						 // TIMERATIO is also skipped when it is empty or whitespace.
						 if(ATTLEAVETYPE!=null )
						{sql+=",";
						sql+="attleavetype='"+StringConvert.ToSqlString(ATTLEAVETYPE)+"'";}
						 if(TIMERATIO!=null && TIMERATIO.Trim().Length>0)
						{sql+=",";
						sql+="timeratio='"+StringConvert.ToSqlString(TIMERATIO)+"'";}
						 if(DESCRIPTION!=null )
						{sql+=",";
						sql+="description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";}
								// Example: with id "3", type "Sick" and the others null, this
								// gives UPDATE t_attleavetype SET
								// attleavetypeid='3',attleavetype='Sick' WHERE attleavetypeid='3'.
								sql+=" WHERE attleavetypeid='"+StringConvert.ToSqlString(ATTLEAVETYPEID)+"'";
                try
                {
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                    bResult=true;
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
        /// 更新DataView中已发生修改的行
        /// 进行更新前需检查dataview中要更新的行的state
        /// 只更新state为modified的行
        /// 需dataview中包含所有的字段
        /// </summary>
        public virtual bool UpdateRows(DataView dv)
        {
            bool bResult=false;

            try
            {
                System.Collections.ArrayList items=new System.Collections.ArrayList();
                // Only columns named in AttLeaveTypeEnColumn.Columns that also exist in the view's
                // table are used, in that array's order, for both the SET and INSERT column lists.
                for(int j=0;j<att.business.bi.AttLeaveTypeEnColumn.Columns.Length;j++)
                {
                    if(dv.Table.Columns[att.business.bi.AttLeaveTypeEnColumn.Columns[j]]!=null)
                        items.Add(att.business.bi.AttLeaveTypeEnColumn.Columns[j]);
                }

                // Every statement below shares this transaction; any exception sends control to
                // the catch, which calls EndTransaction(false).
                DBAccessFactory.GetDBAccess().BeginTransaction();

                // Shows only modified rows, with their current values.
                dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
                string sql;
                // Modified rows whose current id is blank are skipped and never written.
                for(int i=0;i<dv.Count;i++)
                {
                    //没有指定编号的，跳过
                    if(dv[i]["attleavetypeid"].ToString().Trim().Length==0)
                        continue;

                    //过滤出修改的记录

                    sql="UPDATE t_attleavetype SET ";
                    for(int j=0;j<items.Count;j++)
                    {
                        if(j>0)
                            sql+=",";
                        // Blank or whitespace values become SQL null; all other values are trimmed
                        // and quoted.
                        if(dv[i][items[j].ToString()].ToString().Trim().Length==0)
                            sql+=items[j]+"=null";
                        else 
                            sql+=items[j]+"='"+StringConvert.ToSqlString(dv[i][items[j].ToString()].ToString().Trim())+"'";
                    }
                    // The WHERE uses the row's original id, so a row whose key was edited in the
                    // view still finds its stored record while SET writes the new key.
                    sql+=" WHERE attleavetypeid='"+StringConvert.ToSqlString(dv[i].Row["attleavetypeid",DataRowVersion.Original].ToString())+"'";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                }

                //过滤出新增的记录
                dv.RowStateFilter=DataViewRowState.Added;
                // The filter now shows only added rows.
                for(int i=0;i<dv.Count;i++)
                {
                    sql="INSERT INTO t_attleavetype (";
                    for(int j=0;j<items.Count;j++)
                    {
                        if(j>0)
                            sql+=",";
                        sql+=items[j];
                    }
                    sql+=") VALUES (";
                    // A blank id is filled from NewID and written into the row, so after the save
                    // the view holds the assigned key.
                    if(dv[i]["attleavetypeid"].ToString().Length==0)	
                    {
                        //分配新的编号
                        dv[i]["attleavetypeid"]=NewID;
                    }
                    for(int j=0;j<items.Count;j++)
                    {
                        if(j>0)
                            sql+=",";
                        // Unlike the update path, non-blank values are inserted without trimming.
                        if(dv[i][items[j].ToString()].ToString().Trim().Length==0)
                            sql+="null";
                        else sql+="'"+StringConvert.ToSqlString(dv[i][items[j].ToString()].ToString())+"'";
                    }
                    sql+=")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                }

                //过滤出删除的记录调用DefaultAttLeaveTypeBO中的Delete方法
                dv.RowStateFilter=DataViewRowState.Deleted;
                // Under the Deleted filter the row views return original values, so the stored id
                // is what gets passed to Delete.
                for(int i=0;i<dv.Count;i++)
                {
                    IDValue=dv[i]["attleavetypeid"].ToString();
                    // Delete catches its own errors and returns false; throwing here turns that
                    // into a rollback of the whole batch.
                    if(!Delete())
                        throw new Exception("删除记录失败");
                }

                // Commits first, then AcceptChanges resets row states so a second call does not
                // resend the same changes.
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                dv.Table.AcceptChanges();
                bResult=true;
            }
            catch(Exception e)
            {
                // After a rollback the row states are left as they were, so the same view can be
                // saved again.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("更新多条记录失败",e.Message);						
            }

            // Runs on success and on failure, restoring the default filter that this method
            // changed.
            dv.RowStateFilter=DataViewRowState.CurrentRows;
            return bResult;							
        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        public virtual bool Insert()
        {
            bool bResult=false;

			// Any key already set on ATTLEAVETYPEID is replaced, so to choose the key, set NewID
			// instead.
			ATTLEAVETYPEID=NewID;

            string sql="INSERT INTO t_attleavetype(";
            string sqlvalue=") VALUES (";
						 if(ATTLEAVETYPEID!=null && ATTLEAVETYPEID.Trim().Length>0)
						{
							sql+="attleavetypeid";
							sqlvalue+="'"+StringConvert.ToSqlString(ATTLEAVETYPEID)+"'";
						}
						 // Uses the same null rules as Update: empty strings are kept for
						 // ATTLEAVETYPE and DESCRIPTION, and blank TIMERATIO is omitted.
						 if(ATTLEAVETYPE!=null )
						{sql+=",";sqlvalue+=",";
						sql+="attleavetype";
						sqlvalue+="'"+StringConvert.ToSqlString(ATTLEAVETYPE)+"'";}
						 if(TIMERATIO!=null && TIMERATIO.Trim().Length>0)
						{sql+=",";sqlvalue+=",";
						sql+="timeratio";
						sqlvalue+="'"+StringConvert.ToSqlString(TIMERATIO)+"'";}
						 if(DESCRIPTION!=null )
						{sql+=",";sqlvalue+=",";
						sql+="description";
						sqlvalue+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";}
								// Example: key "7", type "Annual", ratio "1" and a null
								// description give INSERT INTO
								// t_attleavetype(attleavetypeid,attleavetype,timeratio) VALUES
								// ('7','Annual','1').
								sql+=sqlvalue+")";

            try
            {
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                bResult=true;
            }
            catch(Exception e)
            {
                ProcessException("插入记录失败",e.Message);
            }

            return bResult;
        }


        /// <summary>
        /// 插入多条记录(将dataview中state为added的行插入数据库中)
        /// 需dataview中包含所有的字段
        /// </summary>
        public virtual bool InsertRows(DataView dv)
        {
            bool bResult=false;
            try
            {
                System.Collections.ArrayList items=new System.Collections.ArrayList();
                for(int j=0;j<att.business.bi.AttLeaveTypeEnColumn.Columns.Length;j++)
                {
                    if(dv.Table.Columns[att.business.bi.AttLeaveTypeEnColumn.Columns[j]]!=null)
                        items.Add(att.business.bi.AttLeaveTypeEnColumn.Columns[j]);
                }

                DBAccessFactory.GetDBAccess().BeginTransaction();

                //逐行插入记录
                string sql;
                // No RowStateFilter is set here, so every row visible under the view's current
                // filter is inserted, whatever its state.
                for(int i=0;i<dv.Count;i++)
                {
                    sql="INSERT INTO t_attleavetype (";
                    for(int j=0;j<items.Count;j++)
                    {
                        if(j>0)
                            sql+=",";
                        sql+=items[j];
                    }
                    sql+=") VALUES (";
                    // Covers both a null reference and DBNull, whose string form is empty.
                    if(dv[i]["attleavetypeid"]==null || dv[i]["attleavetypeid"].ToString().Length==0)	
                    {
                        //分配新的编号
                        dv[i]["attleavetypeid"]=NewID;
                    }
                    for(int j=0;j<items.Count;j++)
                    {
                        if(j>0)
                            sql+=",";
                        // Blank or whitespace values are inserted as SQL null.
                        if(dv[i][items[j].ToString()].ToString().Trim().Length==0)
                            sql+="null";
                        else sql+="'"+StringConvert.ToSqlString(dv[i][items[j].ToString()].ToString())+"'";
                    }
                    sql+=")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                }

                DBAccessFactory.GetDBAccess().EndTransaction(true);
                // Marks the inserted rows unchanged, which happens only after the commit has
                // succeeded.
                dv.Table.AcceptChanges();
                bResult=true;
            }
            catch(Exception e)
            {
                // Rolls back every insert in the batch; row states and the view's filter are left
                // untouched.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("新增多条记录失败",e.Message);
            }

            return bResult;
        }
    }
}
