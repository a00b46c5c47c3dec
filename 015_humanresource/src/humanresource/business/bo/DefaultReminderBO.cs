/*
 * Maps the t_reminder table onto one business object: the properties hold a single record, and
 * Retrieve, Update, Insert and Delete build SQL from them using REMINDERID as the key.
 * QueryByCondition, GetCountByCondition and DeleteByCondition work on sets chosen by a raw WHERE
 * fragment. UpdateRows and InsertRows write a DataView's rows inside one transaction. Every
 * database call goes through DBAccessFactory.GetDBAccess(null). Failures are caught rather than
 * rethrown: each is passed to ProcessException, which raises FireBusinessError (logged by
 * default), and the method then returns null, -1 or false.
 */
using System;
using System.Data;
using System.Collections;

namespace humanresource.business.bo
{
    using etier.db;
    using humanresource.business.bi;
    
	
    /// <summary>
    /// 类 DefaultReminderBO。
    /// </summary>
	public class DefaultReminderBO:humanresource.business.bi.DefaultReminderBI,etier.business.BusinessInterface,etier.business.common.BaseBI  
	{
	    
        /// <summary>
        /// Each column is held as a string, and null means "not set": Update and Insert leave out
        /// null fields. An empty string is not null, so it is written as ''.
        /// </summary>
        private string reminderid;
        private string userid;
        private string remindername;
        private string remindertype;
        private string reminderdate;
        private string enddate;
        private string alertdate;
        private string repeattype;
        private string associatedid;
        private string isalert;
        private string description;
        private string alerttime;
        private string islunardate;
        private string employeeid;
        /// <summary>
        /// A key preset through the NewID setter. The getter hands it out once and then clears it.
        /// </summary>
        private string newid;
        /// <summary>
        /// The key column name. UpdateRows uses it to find and skip the key when building SET
        /// lists, and both row methods use it to fill in missing keys.
        /// </summary>
        private String IDColumn = "reminderid";
	    
	    /// <summary>
	    /// This delegate backs FireBusinessError and is invoked directly by ProcessException. If a
	    /// caller removes every handler, including the logging one, it becomes null and that
	    /// invocation throws.
	    /// </summary>
	    private etier.business.BusinessErrorEventHandler bn;

        /// <summary>
        /// 构造函数 DefaultReminderBO 的摘要说明。
        /// </summary>
        public DefaultReminderBO()
		{
		    // Subscribes the logging handler, so errors are logged even when no caller subscribes.
		    bn += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
		}
	            
		#region 事件扩展
		        
        /// <summary>
        /// 底层错误异常事件通知函数
        /// </summary>
        /// <param name="strOperateInfo">引发异常的操作内容</param>
        /// <param name="strErrMsg">引发异常的原因</param>
        protected void ProcessException(string strOperateInfo, string strErrMsg) 
        {
            // Invokes every subscribed handler synchronously. The event args take the error
            // message first and the operation text second. Every catch block in this class funnels
            // through here.
            bn(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }
        
        /// <summary>
        /// 底层错误异常事件 
        /// </summary>
        public event etier.business.BusinessErrorEventHandler FireBusinessError
        {
            // The custom accessors lock on this instance, so concurrent subscribe and unsubscribe
            // calls cannot lose a handler from the combined delegate.
            add
            {
                lock(this)
                {
                    bn += value;
                }
            }
            remove
            {
                lock(this)
                {
                    bn -= value;
                }
            }
        }

        /// <summary>
        /// 底层错误异常事件捕捉函数
        /// </summary>
        protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            // The default handler logs only ErrMsg; the operation description carried in the args
            // is not written by it.
            etier.business.Log.AddLog(e.ErrMsg);
        }
		#endregion


		#region 属性
		
        /// <summary>
        /// 提醒编号
        /// </summary>
        public string REMINDERID
        {
            // The key read by Retrieve, Delete and Update. Insert overwrites it with NewID, and
            // UpdateRows leaves it set to the last deleted row's key.
            get { return reminderid ; }
            set { reminderid = value; }
        }
		
        /// <summary>
        /// 用户编号
        /// </summary>
        public string USERID
        {
            get { return userid ; }
            set { userid = value; }
        }
		
        /// <summary>
        /// 事件名称
        /// </summary>
        public string REMINDERNAME
        {
            get { return remindername ; }
            set { remindername = value; }
        }
		
        /// <summary>
        /// 事件类型
        /// </summary>
        public string REMINDERTYPE
        {
            get { return remindertype ; }
            set { remindertype = value; }
        }
		
        /// <summary>
        /// 事件日期
        /// </summary>
        public string REMINDERDATE
        {
            get { return reminderdate ; }
            set { reminderdate = value; }
        }
		
        /// <summary>
        /// 结束日期
        /// </summary>
        public string ENDDATE
        {
            get { return enddate ; }
            set { enddate = value; }
        }
		
        /// <summary>
        /// 警告日期
        /// </summary>
        public string ALERTDATE
        {
            get { return alertdate ; }
            set { alertdate = value; }
        }
		
        /// <summary>
        /// 重复类型
        /// </summary>
        public string REPEATTYPE
        {
            get { return repeattype ; }
            set { repeattype = value; }
        }
		
        /// <summary>
        /// 相关编号
        /// </summary>
        public string ASSOCIATEDID
        {
            get { return associatedid ; }
            set { associatedid = value; }
        }
		
        /// <summary>
        /// 是否提醒
        /// </summary>
        public string ISALERT
        {
            get { return isalert ; }
            set { isalert = value; }
        }
		
        /// <summary>
        /// 描述
        /// </summary>
        public string DESCRIPTION
        {
            get { return description ; }
            set { description = value; }
        }
		
        /// <summary>
        /// 警告时间
        /// </summary>
        public string ALERTTIME
        {
            get { return alerttime ; }
            set { alerttime = value; }
        }
		
        /// <summary>
        /// 是否阴历
        /// </summary>
        public string ISLUNARDATE
        {
            get { return islunardate ; }
            set { islunardate = value; }
        }
		
        /// <summary>
        /// 员工编号
        /// </summary>
        public string EMPLOYEEID
        {
            get { return employeeid ; }
            set { employeeid = value; }
        }
		

        /// <summary>
        /// 是否以中文形式返回列名
        /// </summary>
        private bool bChinese=true;
        /// <summary>
        /// When true (the default), QueryByCondition sets Chinese captions on the columns. Column
        /// names stay in English, so lookups by name are unaffected.
        /// </summary>
        public bool IsShowChineseColumnName
        {
            get{return bChinese;}
            set{bChinese = value;}
        }
        
        /// <summary>
        /// ID的值
        /// </summary>
        public string IDValue
        {
            // Shares the reminderid field with REMINDERID, so setting either one changes both.
            get{return reminderid;}
            set{reminderid = value;}
        }
             
		/// <summary>
		/// 返回主键序列的新值。
		/// </summary>
        public virtual string NewID
		{
			// When nothing is preset, each read asks the database layer for a fresh t_reminder
			// key. A preset value is returned once and then cleared. Example: after NewID="R1",
			// the first read gives "R1" and the second calls GetNewId.
			get
			{ 
				if(newid==null)
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_reminder");
				
				string tmpid=newid;
				newid=null;
				return tmpid;
			}
			set
			{
				newid=value;
			}
		}              
		#endregion
		

		#region 方法
		
        /// <summary>
        /// 根据条件查询数据集
        /// </summary>
        /// <param name="strWhere">查询条件</param>
		/// <returns>数据集</returns>
        public virtual DataView QueryByCondition(string strWhere) 
        {
            // strWhere is appended verbatim after WHERE, so it must be valid SQL against the
            // selected columns. Null or empty returns every row. Example: "userid='u1'" becomes
            // "...FROM t_reminder WHERE userid='u1'". Returns null if the query itself fails.
            DataView dv = null;
            try 
            {
                string strSql="SELECT reminderid,userid,remindername,remindertype,reminderdate,enddate,alertdate,repeattype,associatedid,isalert,description,alerttime,islunardate,employeeid FROM t_reminder";

                if(strWhere!=null && strWhere.Length>0)
                    strSql=strSql+" WHERE " + strWhere;
                
                dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_reminder");
                // Captions only change display text. If a named column were missing, the exception
                // is caught, but dv was already assigned and is still returned.
                if(IsShowChineseColumnName)
                {
                    dv.Table.Columns["reminderid"].Caption = "提醒编号";
                    dv.Table.Columns["userid"].Caption = "用户编号";
                    dv.Table.Columns["remindername"].Caption = "事件名称";
                    dv.Table.Columns["remindertype"].Caption = "事件类型";
                    dv.Table.Columns["reminderdate"].Caption = "事件日期";
                    dv.Table.Columns["enddate"].Caption = "结束日期";
                    dv.Table.Columns["alertdate"].Caption = "警告日期";
                    dv.Table.Columns["repeattype"].Caption = "重复类型";
                    dv.Table.Columns["associatedid"].Caption = "相关编号";
                    dv.Table.Columns["isalert"].Caption = "是否提醒";
                    dv.Table.Columns["description"].Caption = "描述";
                    dv.Table.Columns["alerttime"].Caption = "警告时间";
                    dv.Table.Columns["islunardate"].Caption = "是否阴历";
                    dv.Table.Columns["employeeid"].Caption = "员工编号";
                }                    
            }
            catch(Exception e)
            {
                ProcessException("检索数据集失败",e.Message);
            }
            return dv;
        }

        /// <summary>
        /// 检索单条记录
        /// </summary>
		/// <returns>true操作成功,false操作失败</returns>
        public virtual bool Retrieve() 
        {
            // Looks the record up by REMINDERID, escaped with ToSqlString, and copies the row into
            // all fourteen properties. The obj indexes must match the SELECT column order. A
            // database NULL becomes "" through DBNull.ToString, not null, so a later Update writes
            // those columns as ''. No row or an error returns false and leaves the properties
            // unchanged.
            bool reVal = false;
            try 
            {
                string strSql="SELECT reminderid,userid,remindername,remindertype,reminderdate,enddate,alertdate,repeattype,associatedid,isalert,description,alerttime,islunardate,employeeid FROM t_reminder WHERE reminderid='"+etier.util.StringConvert.ToSqlString(REMINDERID)+"'";

                object[] obj = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
                if(obj!=null)
                {
                    REMINDERID = obj[0].ToString();
                    USERID = obj[1].ToString();
                    REMINDERNAME = obj[2].ToString();
                    REMINDERTYPE = obj[3].ToString();
                    REMINDERDATE = obj[4].ToString();
                    ENDDATE = obj[5].ToString();
                    ALERTDATE = obj[6].ToString();
                    REPEATTYPE = obj[7].ToString();
                    ASSOCIATEDID = obj[8].ToString();
                    ISALERT = obj[9].ToString();
                    DESCRIPTION = obj[10].ToString();
                    ALERTTIME = obj[11].ToString();
                    ISLUNARDATE = obj[12].ToString();
                    EMPLOYEEID = obj[13].ToString();
                    reVal = true;
                }
            }
            catch(Exception e) 
            {
                ProcessException("检索单条记录失败",e.Message);
            }
            return reVal;
        }
		
        /// <summary>
        /// 根据条件查询记录数
        /// </summary>
        /// <param name="strWhere">查询条件</param>
		/// <returns>-1操作失败</returns>
        public virtual int GetCountByCondition(string strWhere) 
        {
            // Returns the COUNT(*) result for the same kind of raw WHERE fragment as
            // QueryByCondition. -1 means the query failed or returned no record, which keeps it
            // distinct from a genuine 0.
            try 
            {
                string strSql="SELECT COUNT(*) FROM t_reminder";

                if(strWhere!=null && strWhere.Length>0)
                    strSql=strSql+" WHERE " + strWhere;

                object[] obj = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
                if(obj!=null)
                    return Convert.ToInt32(obj[0].ToString());
            }
            catch(Exception e) 
            {
                ProcessException("根据条件查询记录数失败",e.Message);
            }
            return -1;
        }
		
        /// <summary>
        /// 删除当前记录
        /// </summary>
		/// <returns>true操作成功,false操作失败</returns>
        public virtual bool Delete() 
        {
            // Does nothing and returns false when REMINDERID is null or empty. true means the
            // DELETE ran; the affected-row count is not checked, so a key that matches nothing
            // still returns true.
            bool reVal = false;
            if(REMINDERID!=null && REMINDERID.Length>0)
            {
                try 
                {
                    string strSql="DELETE FROM t_reminder WHERE reminderid='"+etier.util.StringConvert.ToSqlString(REMINDERID)+"'";

                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                    reVal = true;
                }
                catch(Exception e) 
                {
                    ProcessException("删除记录失败",e.Message);
                }
            }
            return reVal;
        }

        /// <summary>
        /// 根据条件删除记录
        /// </summary>
        /// <param name="strWhere">删除条件</param>
		/// <returns>true操作成功,false操作失败</returns>
        public virtual bool DeleteByCondition(string strWhere)
		{
            // A null or empty strWhere produces a DELETE with no WHERE clause, which removes every
            // row in t_reminder.
            bool reVal = false;
            try 
            {
                string strSql="DELETE FROM t_reminder";

                if(strWhere!=null && strWhere.Length>0)
                    strSql=strSql+" WHERE " + strWhere;

                DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                reVal = true;
            }
            catch(Exception e) 
            {
                ProcessException("根据条件删除记录失败",e.Message);
            }
            return reVal;		
		}
		
        /// <summary>
        /// 更新当前记录
        /// </summary>
		/// <returns>true操作成功,false操作失败</returns>
        public virtual bool Update() 
        {
            // A null or blank REMINDERID makes Update fall through to Insert, which assigns a new
            // key. Otherwise each non-null property becomes a SET clause, and null properties
            // leave their columns unchanged. Example: REMINDERID="5" and REMINDERNAME="A" give
            // "UPDATE t_reminder SET reminderid='5',remindername='A' WHERE reminderid='5'".
            bool reVal = false;
            if(REMINDERID!=null && REMINDERID.Trim().Length>0)
            {
                string strSql="UPDATE t_reminder SET ";
            
				// The outer check guarantees this clause is always emitted first, which is why
				// every later clause can safely prepend a comma.
				if(REMINDERID!=null)
					strSql=strSql+"reminderid='"+etier.util.StringConvert.ToSqlString(REMINDERID)+"'";				
				if(USERID!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"userid='"+etier.util.StringConvert.ToSqlString(USERID)+"'";				
				}
				if(REMINDERNAME!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"remindername='"+etier.util.StringConvert.ToSqlString(REMINDERNAME)+"'";				
				}
				if(REMINDERTYPE!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"remindertype='"+etier.util.StringConvert.ToSqlString(REMINDERTYPE)+"'";				
				}
				if(REMINDERDATE!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"reminderdate='"+etier.util.StringConvert.ToSqlString(REMINDERDATE)+"'";				
				}
				if(ENDDATE!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"enddate='"+etier.util.StringConvert.ToSqlString(ENDDATE)+"'";				
				}
				if(ALERTDATE!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"alertdate='"+etier.util.StringConvert.ToSqlString(ALERTDATE)+"'";				
				}
				if(REPEATTYPE!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"repeattype='"+etier.util.StringConvert.ToSqlString(REPEATTYPE)+"'";				
				}
				if(ASSOCIATEDID!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"associatedid='"+etier.util.StringConvert.ToSqlString(ASSOCIATEDID)+"'";				
				}
				if(ISALERT!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"isalert='"+etier.util.StringConvert.ToSqlString(ISALERT)+"'";				
				}
				if(DESCRIPTION!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"description='"+etier.util.StringConvert.ToSqlString(DESCRIPTION)+"'";				
				}
				if(ALERTTIME!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"alerttime='"+etier.util.StringConvert.ToSqlString(ALERTTIME)+"'";				
				}
				if(ISLUNARDATE!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"islunardate='"+etier.util.StringConvert.ToSqlString(ISLUNARDATE)+"'";				
				}
				if(EMPLOYEEID!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"employeeid='"+etier.util.StringConvert.ToSqlString(EMPLOYEEID)+"'";				
				}
				// The WHERE clause uses the same key as the first SET clause, so reminderid is
				// assigned its own value.
				strSql=strSql+" WHERE reminderid='"+etier.util.StringConvert.ToSqlString(REMINDERID)+"'";
                try 
                {
                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                    reVal = true;
                }
                catch(Exception e) 
                {
                    ProcessException("更新记录失败",e.Message);
                }
            }
            else
                reVal = Insert();
            return reVal;
        }
	    
        /// <summary>
        /// 更新多条记录
        /// </summary>
        /// <param name="dv">数据集</param>
		/// <returns>true操作成功,false操作失败</returns>
        public virtual bool UpdateRows(DataView dv) 
        {
            // cols collects the ReminderEnColumn names that exist in dv's table, excluding the
            // key. Modified, added and deleted rows are then written in that order inside one
            // transaction, and any exception rolls the whole batch back.
            bool reVal = false;
            try 
            {
                ArrayList cols = new ArrayList();
                for(int idx=0;idx<ReminderEnColumn.Columns.Length;idx++)
                {
                    if(ReminderEnColumn.Columns[idx]!=IDColumn && dv.Table.Columns[ReminderEnColumn.Columns[idx]]!=null)
                        cols.Add(ReminderEnColumn.Columns[idx]);
                }                            

                DBAccessFactory.GetDBAccess(null).BeginTransaction();

                //处理修改记录
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                for(int idx=0;idx<dv.Count;idx++)
                {
                    if(dv[idx][IDColumn].ToString().Trim().Length>0)
                    {
                        string strSql="UPDATE t_reminder SET ";
                        for(int icols=0;icols<cols.Count;icols++)
                        {
                            if(icols>0)
                                strSql=strSql+",";
                            if(dv[idx][cols[icols].ToString()].ToString().Trim().Length==0)
                                strSql=strSql+cols[icols]+"=null";
                            else
                                strSql=strSql+cols[icols]+"='"+etier.util.StringConvert.ToSqlString(dv[idx][cols[icols].ToString()].ToString().Trim())+"'";
                        }
                        strSql=strSql+" WHERE "+IDColumn+"='"+etier.util.StringConvert.ToSqlString(dv[idx][IDColumn].ToString())+"'";
                        DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                    }
                }
                
                //处理新增记录
                dv.RowStateFilter = DataViewRowState.Added;
                if(dv.Count>0)
                {
                    string[] newids = DBAccessFactory.GetDBAccess(null).GetNewIds("t_reminder",dv.Count);
                    for(int idx=0;idx<dv.Count;idx++)
                    {
                        string strSql="INSERT INTO t_reminder ("+IDColumn;
                        for(int icols=0;icols<cols.Count;icols++)
                        {
                            strSql=strSql+",";
                            strSql=strSql+cols[icols];
                        }
                        if(dv[idx][IDColumn].ToString().Length==0)
                            dv[idx][IDColumn]=newids[idx];
                        strSql=strSql+") VALUES ('"+etier.util.StringConvert.ToSqlString(dv[idx][IDColumn].ToString())+"'";
                        for(int icols=0;icols<cols.Count;icols++)
                        {
                            strSql=strSql+",";
                            if(dv[idx][cols[icols].ToString()].ToString().Trim().Length==0)
                                strSql=strSql+"null";
                            else
                                strSql=strSql+"'"+etier.util.StringConvert.ToSqlString(dv[idx][cols[icols].ToString()].ToString())+"'";
                        }
                        strSql=strSql+")";
                        DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                    }
                }
                
                //处理删除记录
                dv.RowStateFilter = DataViewRowState.Deleted;
                for(int idx=0;idx<dv.Count;idx++)
                {
                    IDValue = dv[idx][IDColumn].ToString();
                    if(!Delete()) throw new Exception("删除记录失败");
                }

                // Commit comes before AcceptChanges. AcceptChanges clears the Added and Modified
                // states and drops deleted rows, so on failure those states are kept and the same
                // DataView can be resubmitted.
                DBAccessFactory.GetDBAccess(null).EndTransaction(true);
                
                dv.Table.AcceptChanges();
                reVal = true;
            }
            catch(Exception e) 
            {
                DBAccessFactory.GetDBAccess(null).EndTransaction(false);
                ProcessException("更新多条记录失败",e.Message);
            }
            // Reached after both success and failure. It puts the view back on CurrentRows after
            // the state filters switched above.
            dv.RowStateFilter = DataViewRowState.CurrentRows;
            return reVal;
        }
		
        /// <summary>
        /// 插入当前记录
        /// </summary>
		/// <returns>true操作成功,false操作失败</returns>
        public virtual bool Insert() 
        {
            // REMINDERID is always replaced from NewID, so a key assigned directly beforehand is
            // discarded; only a value preset through NewID survives. Column and value lists are
            // built in parallel, each non-null property adding one entry. Example: key "9" and
            // USERID "u" give "INSERT INTO t_reminder(reminderid,userid) VALUES ('9','u')".
            bool reVal = false;
            
			REMINDERID=NewID;            
            string strSql="INSERT INTO t_reminder(";
			string strVal=") VALUES (";
            
			if(REMINDERID!=null)
			{
				strSql=strSql+"reminderid";
				strVal=strVal+"'"+etier.util.StringConvert.ToSqlString(REMINDERID)+"'";
			}			
			if(USERID!=null)
			{
				strSql=strSql+",";
				strVal=strVal+",";

				strSql=strSql+"userid";
				strVal=strVal+"'"+etier.util.StringConvert.ToSqlString(USERID)+"'";
			}			
			if(REMINDERNAME!=null)
			{
				strSql=strSql+",";
				strVal=strVal+",";

				strSql=strSql+"remindername";
				strVal=strVal+"'"+etier.util.StringConvert.ToSqlString(REMINDERNAME)+"'";
			}			
			if(REMINDERTYPE!=null)
			{
				strSql=strSql+",";
				strVal=strVal+",";

				strSql=strSql+"remindertype";
				strVal=strVal+"'"+etier.util.StringConvert.ToSqlString(REMINDERTYPE)+"'";
			}			
			if(REMINDERDATE!=null)
			{
				strSql=strSql+",";
				strVal=strVal+",";

				strSql=strSql+"reminderdate";
				strVal=strVal+"'"+etier.util.StringConvert.ToSqlString(REMINDERDATE)+"'";
			}			
			if(ENDDATE!=null)
			{
				strSql=strSql+",";
				strVal=strVal+",";

				strSql=strSql+"enddate";
				strVal=strVal+"'"+etier.util.StringConvert.ToSqlString(ENDDATE)+"'";
			}			
			if(ALERTDATE!=null)
			{
				strSql=strSql+",";
				strVal=strVal+",";

				strSql=strSql+"alertdate";
				strVal=strVal+"'"+etier.util.StringConvert.ToSqlString(ALERTDATE)+"'";
			}			
			if(REPEATTYPE!=null)
			{
				strSql=strSql+",";
				strVal=strVal+",";

				strSql=strSql+"repeattype";
				strVal=strVal+"'"+etier.util.StringConvert.ToSqlString(REPEATTYPE)+"'";
			}			
			if(ASSOCIATEDID!=null)
			{
				strSql=strSql+",";
				strVal=strVal+",";

				strSql=strSql+"associatedid";
				strVal=strVal+"'"+etier.util.StringConvert.ToSqlString(ASSOCIATEDID)+"'";
			}			
			if(ISALERT!=null)
			{
				strSql=strSql+",";
				strVal=strVal+",";

				strSql=strSql+"isalert";
				strVal=strVal+"'"+etier.util.StringConvert.ToSqlString(ISALERT)+"'";
			}			
			if(DESCRIPTION!=null)
			{
				strSql=strSql+",";
				strVal=strVal+",";

				strSql=strSql+"description";
				strVal=strVal+"'"+etier.util.StringConvert.ToSqlString(DESCRIPTION)+"'";
			}			
			if(ALERTTIME!=null)
			{
				strSql=strSql+",";
				strVal=strVal+",";

				strSql=strSql+"alerttime";
				strVal=strVal+"'"+etier.util.StringConvert.ToSqlString(ALERTTIME)+"'";
			}			
			if(ISLUNARDATE!=null)
			{
				strSql=strSql+",";
				strVal=strVal+",";

				strSql=strSql+"islunardate";
				strVal=strVal+"'"+etier.util.StringConvert.ToSqlString(ISLUNARDATE)+"'";
			}			
			if(EMPLOYEEID!=null)
			{
				strSql=strSql+",";
				strVal=strVal+",";

				strSql=strSql+"employeeid";
				strVal=strVal+"'"+etier.util.StringConvert.ToSqlString(EMPLOYEEID)+"'";
			}			
			// Joins the column list and the value list, whose ") VALUES (" separator was seeded in
			// strVal, and closes the statement.
			strSql=strSql+strVal+")";
            try 
            {
                DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                reVal = true;
            }
            catch(Exception e) 
            {
                ProcessException("插入记录失败",e.Message);
            }
            return reVal;
        }
	    
        /// <summary>
        /// 插入多条记录
        /// </summary>
        /// <param name="dv">数据集</param>
		/// <returns>true操作成功,false操作失败</returns>
        public virtual bool InsertRows(DataView dv) 
        {
            // A null or empty view returns false without calling the database or raising the error
            // event. All rows are inserted inside one transaction, and a failure rolls back every
            // row.
            bool reVal = false;
            if(dv==null || dv.Count==0)
                return false;
            try 
            {
                ArrayList cols = new ArrayList();
                // One key per visible row is fetched before the transaction starts. Every row gets
                // a slot even if it already has a key.
                string[] newids = DBAccessFactory.GetDBAccess(null).GetNewIds("t_reminder",dv.Count);
                
                // Unlike UpdateRows, the key column is not excluded here. It is inserted at its
                // position in ReminderEnColumn.Columns, provided the table contains it.
                for(int idx=0;idx<ReminderEnColumn.Columns.Length;idx++)
                {
                    if(dv.Table.Columns[ReminderEnColumn.Columns[idx]]!=null)
                        cols.Add(ReminderEnColumn.Columns[idx]);
                }
                
                DBAccessFactory.GetDBAccess(null).BeginTransaction();

                // Uses the view's current RowStateFilter unchanged, so whatever rows the caller's
                // view shows are inserted, whatever their state.
                for(int idx=0;idx<dv.Count;idx++)
                {
                    string strSql="INSERT INTO t_reminder (";
                    for(int icols=0;icols<cols.Count;icols++)
                    {
                        if(icols>0)
                            strSql=strSql+",";
                        strSql=strSql+cols[icols];
                    }
                    strSql=strSql+") VALUES (";
                    // A database NULL key reads as DBNull, whose string form is empty, so the
                    // length test treats it like an empty key and assigns newids[idx].
                    if(dv[idx][IDColumn]==null || dv[idx][IDColumn].ToString().Length==0)
                        dv[idx][IDColumn]=newids[idx];
                    for(int icols=0;icols<cols.Count;icols++)
                    {
                        if(icols>0)
                            strSql=strSql+",";
                        // Blank or whitespace-only values are written as SQL null; all other
                        // values are quoted untrimmed.
                        if(dv[idx][cols[icols].ToString()].ToString().Trim().Length==0)
                            strSql=strSql+"null";
                        else
                            strSql=strSql+"'"+etier.util.StringConvert.ToSqlString(dv[idx][cols[icols].ToString()].ToString())+"'";
                    }
                    strSql=strSql+")";
                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
                }

                DBAccessFactory.GetDBAccess(null).EndTransaction(true);
                // Runs only after a successful commit, marking the inserted rows as unchanged so a
                // later UpdateRows does not insert them again.
                dv.Table.AcceptChanges();
                reVal = true;
            }
            catch(Exception e) 
            {
                // Rolls back every insert in the batch. dv keeps its pending row states, but rows
                // whose keys were filled in above keep those assigned values.
                DBAccessFactory.GetDBAccess(null).EndTransaction(false);
                ProcessException("新增多条记录失败",e.Message);
            }
            return reVal;
        }		
		#endregion
	}
}
