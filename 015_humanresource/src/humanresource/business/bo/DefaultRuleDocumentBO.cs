/*
 * Maps rows of the t_ruledocument table to and from this object's string properties, and runs the
 * table's SQL through the connection returned by DBAccessFactory.GetDBAccess(null). The
 * single-record calls Retrieve, Update, Insert and Delete work on the current property values,
 * with RULEDOCUMENTID as the key. QueryByCondition, UpdateRows and InsertRows work on DataViews: a
 * view read by QueryByCondition can be edited and then written back by UpdateRows, which replays
 * its modified, added and deleted rows between BeginTransaction and EndTransaction. Every method
 * catches its own exceptions and reports them through ProcessException, which logs the message.
 * Callers learn of a failure only from a null, false or -1 return value.
 */
using System;
using System.Data;
using etier.business;
using etier.db;
using etier.util;
using humanresource.business.bi;
using humanresource.business;
namespace humanresource.business.bo
{
    /// <summary>
    /// Business Object. 
    /// </summary>
    public class DefaultRuleDocumentBO : DefaultRuleDocumentBI
    {
        #region "私有变量"
	
        /// <summary>
        /// Backing fields for the column properties. A null field means "not set", and Update and
        /// Insert leave that column out of the statement they build.
        /// </summary>
        private string ruledocumentid;
        private string ruledocumenttype;
        private string documentname;
        private string description;
        private string updatetime;
        private string startdate;
        private string expiredate;
        private string updateuser;
        private string fileid;
        /// <summary>
        /// A preset id that NewID hands out once. While it is null, NewID asks the database for a
        /// fresh id instead.
        /// </summary>
        private string newid;

        #endregion

        /// <summary>
        /// The constructor attaches OnFireBusinessError, so this event has a subscriber whenever
        /// ProcessException raises it.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError;
        private bool bChinese = true;
   
        public DefaultRuleDocumentBO()
        {
            FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
        }
        /// <summary>
        /// Every catch block in this class ends here. The operation text and the exception message
        /// are passed to BusinessErrorEventArgs in message-first order.
        /// </summary>
        protected void ProcessException(string strOperateInfo,string strErrMsg)
        {
            FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
        }

        /// <summary>
        /// Only ErrMsg is written to the log. The operation description carried in the event args
        /// is not logged.
        /// </summary>
        protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
        {
            etier.business.Log.AddLog(e.ErrMsg);
        }
   
        #region "属性"

        public System.String RULEDOCUMENTID{
            get{ return ruledocumentid; }
            set{ ruledocumentid = value; }
        }

        public System.String RULEDOCUMENTTYPE{
            get{ return ruledocumenttype; }
            set{ ruledocumenttype = value; }
        }

        public System.String DOCUMENTNAME{
            get{ return documentname; }
            set{ documentname = value; }
        }

        public System.String DESCRIPTION{
            get{ return description; }
            set{ description = value; }
        }

        public System.String UPDATETIME{
            get{ return updatetime; }
            set{ updatetime = value; }
        }

        public System.String STARTDATE{
            get{ return startdate; }
            set{ startdate = value; }
        }

        public System.String EXPIREDATE{
            get{ return expiredate; }
            set{ expiredate = value; }
        }

        public System.String UPDATEUSER{
            get{ return updateuser; }
            set{ updateuser = value; }
        }

        public System.String FILEID{
            get{ return fileid; }
            set{ fileid = value; }
        }

        #endregion

        /// <summary>
        /// Defaults to true. QueryByCondition reads this flag to decide whether to set the Chinese
        /// column captions.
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
        /// This is another name for the same field behind RULEDOCUMENTID. UpdateRows sets it for
        /// each deleted row before calling Delete.
        /// </summary>
        public string IDValue
        {
            get
            { 
                return ruledocumentid;
            }
            set
            { 
                ruledocumentid = value;
            }
        }
		
        //得到新ID
        public virtual string NewID
        {
            get
            {
                // Example: after NewID = "A", the first read returns "A" and clears the field, and
                // the next read calls GetNewId("t_ruledocument") again.
                if(newid == null)
                {
                    return DBAccessFactory.GetDBAccess(null).GetNewId("t_ruledocument");
                }
                string myNewId = newid;
                newid = null;
                return myNewId;
            }
            set
            {
                newid = value;
            }
        }


        #region "公共方法"
        /// <summary>
        /// 根据条件查询记录，返回DataView.
        /// </summary>
        public virtual DataView QueryByCondition(string strWhere)
        {
            // Stays null if the query or the caption step throws, so callers must check for null.
            DataView DV = null;
            try
            {
                string Sql = "SELECT ruledocumentid,ruledocumenttype,documentname,description,updatetime,startdate,expiredate,updateuser,fileid FROM t_ruledocument";
                // strWhere is appended as-is after WHERE. A null or empty condition returns the
                // whole table.
                if(strWhere != null && strWhere.Length != 0)
                {
                    Sql += " WHERE " + strWhere;
                }
                DV = DBAccessFactory.GetDBAccess(null).QueryDataView(Sql,"t_ruledocument");
                // Only Caption is changed. ColumnName keeps the English name, and the code below
                // still indexes columns by that name.
                if(IsShowChineseColumnName)
                { 
                    DV.Table.Columns["ruledocumentid"].Caption = "文档编号";
                    DV.Table.Columns["ruledocumenttype"].Caption = "文档类型";
                    DV.Table.Columns["documentname"].Caption = "名称";
                    DV.Table.Columns["description"].Caption = "备注";
                    DV.Table.Columns["updatetime"].Caption = "更新时间";
                    DV.Table.Columns["startdate"].Caption = "生效日期";
                    DV.Table.Columns["expiredate"].Caption = "失效日期";
                    DV.Table.Columns["updateuser"].Caption = "更新用户";
                    DV.Table.Columns["fileid"].Caption = "附件编号";
                }
            }		
            catch(Exception e)
            {
                ProcessException("检索数据集失败",e.Message );
            }
            return DV;
        }

        /// <summary>
        /// 根据编号查询一条记录.
        /// </summary>
        public virtual bool Retrieve()
        {
            bool ReturnValue = false;
            try
            {
                // The lookup key is the current RULEDOCUMENTID, so it must be set before this is
                // called.
                string Sql = "SELECT ruledocumentid,ruledocumenttype,documentname,description,updatetime,startdate,expiredate,updateuser,fileid FROM t_ruledocument WHERE ruledocumentid='" + StringConvert.ToSqlString(RULEDOCUMENTID) + "'";
                object[] obj = DBAccessFactory.GetDBAccess(null).QueryOneRecord(Sql);
                // A null result means no matching row. The properties then keep their old values
                // and the method returns false.
                if(obj != null)
                {
                    // A database NULL comes back as DBNull, whose ToString is "". Retrieved
                    // properties are therefore never null, and a later Update writes every column
                    // that Update includes whenever it is non-null.
                    RULEDOCUMENTID = obj[0].ToString();
                    RULEDOCUMENTTYPE = obj[1].ToString();
                    DOCUMENTNAME = obj[2].ToString();
                    DESCRIPTION = obj[3].ToString();
                    UPDATETIME = obj[4].ToString();
                    STARTDATE = obj[5].ToString();
                    EXPIREDATE = obj[6].ToString();
                    UPDATEUSER = obj[7].ToString();
                    FILEID = obj[8].ToString();
                    ReturnValue = true;
                }
            }		
            catch(Exception e)
            {
                ProcessException("检索单条记录失败",e.Message );
            }
            return ReturnValue;
        }

        /// <summary>
        /// 根据条件查询所有记录数.
        /// </summary>
        public virtual int GetCountByCondition(string strWhere)
        {
            try
            {
                string Sql = "SELECT COUNT(*) FROM t_ruledocument";
                if(strWhere != null && strWhere.Length != 0)
                {
                    Sql += " WHERE " + strWhere;
                }
                // The result comes from the first column of the single COUNT(*) row.
                object[] obj = DBAccessFactory.GetDBAccess(null).QueryOneRecord(Sql);
                if(obj != null)
                {
                    return Convert.ToInt32(obj[0].ToString());
                }
            }		
            catch(Exception e)
            {
                ProcessException("根据条件查询记录数失败",e.Message );
            }
            // -1 is returned both when the query throws and when no record comes back, which sets
            // it apart from a real count of 0.
            return -1;
        }
		
        /// <summary>
        /// 根据编号删除一条记录.
        /// </summary>
        public virtual bool Delete()
        {
             bool ReturnValue = false;
            // With no id, nothing is executed and false is returned. The guard does not trim, so
            // an id of only spaces still runs the DELETE.
            if(RULEDOCUMENTID != null && RULEDOCUMENTID.Length != 0)
            {
    	        try
    	        {
    		        // Returns true whenever ExecNonQuery does not throw, even if no row matched
    		        // the id.
    		        string Sql = "DELETE FROM t_ruledocument WHERE ruledocumentid='" + StringConvert.ToSqlString(RULEDOCUMENTID) + "'";
                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(Sql);
                    ReturnValue = true;
    	        }		
    	        catch(Exception e)
    	        {
    		        ProcessException("删除记录失败",e.Message);
    	        }
            }
            return ReturnValue;
        }

        /// <summary>
        /// 根据条件删除记录.
        /// </summary>
        public virtual bool DeleteByCondition(string strWhere)
        {
             bool ReturnValue = false;
            try
            {
                // An empty condition deletes every row of the table.
                string Sql = "DELETE FROM t_ruledocument";
                if(strWhere != null && strWhere.Length != 0)
                {
                    Sql += " WHERE " + strWhere;
                }
                DBAccessFactory.GetDBAccess(null).ExecNonQuery(Sql);
                ReturnValue = true;
            }		
            catch(Exception e)
            {
                ProcessException("根据条件删除记录失败",e.Message);
            }
            return ReturnValue;
        }
		
        /// <summary>
        /// 更新一条数据，如果编号在数据库中不存在，则插入一条记录；否则，更新相应记录.
        /// </summary>
        public virtual bool Update()
        {
             bool ReturnValue = false;
            // The choice between update and insert depends only on whether RULEDOCUMENTID is
            // blank. No database lookup is made, so a non-blank id always takes the UPDATE path.
            if(RULEDOCUMENTID != null && RULEDOCUMENTID.Trim().Length != 0)
            {
    	        //构造更新语句
    	        string Sql = "UPDATE t_ruledocument SET ";
                // This repeats the outer test and so always holds here. The SET list therefore
                // always starts with the key, which lets each following column prefix its own
                // comma.
                if(RULEDOCUMENTID != null && RULEDOCUMENTID.Trim().Length !=0)
                {
                    Sql += "ruledocumentid='" + StringConvert.ToSqlString(RULEDOCUMENTID) + "'";
                }
                // Null properties are left out, so those columns keep their stored values. An
                // empty string is written as ''.
                if(RULEDOCUMENTTYPE != null) 
                {
                    Sql +=(",");
                    Sql += "ruledocumenttype='" + StringConvert.ToSqlString(RULEDOCUMENTTYPE) + "'";
                }
                if(DOCUMENTNAME != null) 
                {
                    Sql +=(",");
                    Sql += "documentname='" + StringConvert.ToSqlString(DOCUMENTNAME) + "'";
                }
                if(DESCRIPTION != null) 
                {
                    Sql +=(",");
                    Sql += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
                }
                if(UPDATETIME != null) 
                {
                    Sql +=(",");
                    Sql += "updatetime='" + StringConvert.ToSqlString(UPDATETIME) + "'";
                }
                if(STARTDATE != null) 
                {
                    Sql +=(",");
                    Sql += "startdate='" + StringConvert.ToSqlString(STARTDATE) + "'";
                }
                if(EXPIREDATE != null) 
                {
                    Sql +=(",");
                    Sql += "expiredate='" + StringConvert.ToSqlString(EXPIREDATE) + "'";
                }
                if(UPDATEUSER != null) 
                {
                    Sql +=(",");
                    Sql += "updateuser='" + StringConvert.ToSqlString(UPDATEUSER) + "'";
                }
                // FILEID is skipped when it is blank as well as when it is null. A retrieved empty
                // FILEID is therefore never written back as ''.
                if(FILEID != null && FILEID.Trim().Length !=0)
                {
                    Sql +=(",");
                    Sql += "fileid='" + StringConvert.ToSqlString(FILEID) + "'";
                }
    	        Sql += " WHERE ruledocumentid='" + StringConvert.ToSqlString(RULEDOCUMENTID) + "'";

    	        //执行更新
    	        try
    	        {
    		        DBAccessFactory.GetDBAccess(null).ExecNonQuery(Sql);
                    ReturnValue = true;
    	        }		
    	        catch(Exception e)
    	        {
    		        ProcessException("更新记录失败",e.Message);
    	        }
            }
            else
            {
                // The blank-id case inserts a new record. Insert assigns the id from NewID.
                ReturnValue = Insert();
            }
            return ReturnValue;

        }

        /// <summary>
        /// 更新数据集，数据集中被修改、删除、新增的数据将反映到数据库中.
        /// </summary>
        public virtual bool UpdateRows(DataView dv)
        {
             bool ReturnValue = false;
             try
             {
                 // Builds the list of known column names that the view's table actually contains,
                 // minus the key. The key is only used in the WHERE clause.
                 System.Collections.ArrayList columns = new System.Collections.ArrayList();
                 int i;
                 for(i = 0;i<RuleDocumentEnColumn.Columns.Length;i++)
                 {
                     if(RuleDocumentEnColumn.Columns[i] != "ruledocumentid" && dv.Table.Columns[RuleDocumentEnColumn.Columns[i]] != null)
                         columns.Add(RuleDocumentEnColumn.Columns[i]);
                 }

                DBAccessFactory.GetDBAccess(null).BeginTransaction();

                string Sql;

                // Visits only the edited rows, using their current values.
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                int r;
                for(r=0;r<dv.Count;r++)
                {
                    // Rows whose key is blank cannot be matched by a WHERE clause, so they are
                    // skipped.
                    if(dv[r]["ruledocumentid"].ToString().Trim().Length != 0)
                    {
                        //构造数据库操作语句
                        Sql = "UPDATE t_ruledocument SET ";
                        int j;
                        for(j = 0;j<columns.Count;j++)
                        {
                            if(j>0)
                                Sql +=(",");
                            
                            // A blank or whitespace cell becomes SQL null. Other values are
                            // trimmed before they are quoted.
                            if(dv[r][columns[j].ToString()].ToString().Trim().Length == 0)
                            Sql += columns[j] + "=null" ;
                            else
                            Sql += columns[j] + "='" + StringConvert.ToSqlString(dv[r][columns[j].ToString()].ToString().Trim()) + "'" ;

                        }
                        Sql += " WHERE ruledocumentid='" + StringConvert.ToSqlString(dv[r]["ruledocumentid"].ToString()) 
                            + "'";
                        //更新数据库表
                        DBAccessFactory.GetDBAccess(null).ExecNonQuery(Sql);
                    }

                }

                // Added rows are inserted second, after the updates.
                dv.RowStateFilter = DataViewRowState.Added;
                if(dv.Count > 0)
                {
                    // Fetches one id per added row in a single call. ids[r] lines up with view
                    // position r.
                    string[] ids = DBAccessFactory.GetDBAccess(null).GetNewIds("t_ruledocument",dv.Count);
                    for(r=0;r<dv.Count;r++)
                    {
                        //构造数据库操作语句
                        Sql = "INSERT INTO t_ruledocument (ruledocumentid";
                        int j;
                        for(j = 0;j<columns.Count;j++)
                        {
                            Sql += ",";
                            Sql += columns[j];
                        }
                        
                        // Only blank keys are filled. Writing the id into the row keeps its Added
                        // state, so the view still lists it at the same position.
                        if(dv[r]["ruledocumentid"].ToString().Length==0)
                        {
                            dv[r]["ruledocumentid"] = ids[r];
                        }
                        
                        Sql += ") VALUES ('"
                            + StringConvert.ToSqlString(dv[r]["ruledocumentid"].ToString())
                            + "'";
                        for(j = 0;j<columns.Count;j++)
                        {
                            Sql += ",";
                            // Blank cells become null as in the update branch, but non-blank
                            // values are inserted untrimmed here.
                            if( dv[r][columns[j].ToString()].ToString().Trim().Length == 0)
                                Sql += "null";
                            else
                                Sql += "'"+StringConvert.ToSqlString(dv[r][columns[j].ToString()].ToString())+"'";
                        }
                        Sql +=")";
                        //更新数据库表
                        DBAccessFactory.GetDBAccess(null).ExecNonQuery(Sql);
                    }
                }

                // Deleted rows come last. Their key is read from the original row version.
                dv.RowStateFilter = DataViewRowState.Deleted;
                for(r=0;r<dv.Count;r++)
                {
                    IDValue = dv[r]["ruledocumentid"].ToString();
                    // Delete catches its own exceptions and returns false. Throwing here sends
                    // control to the outer catch, so the transaction is rolled back. After the
                    // loop, RULEDOCUMENTID holds the last deleted id.
                    if(!this.Delete()) throw new Exception("删除记录失败");
                }

                DBAccessFactory.GetDBAccess(null).EndTransaction(true);

                // This runs after the commit. Added and modified rows become Unchanged and deleted
                // rows are removed, so a second UpdateRows call does not replay them.
                dv.Table.AcceptChanges();

                ReturnValue = true;

             }
             catch(Exception e)
             {
                 // Any failure in the three passes ends the transaction with false. The table's
                 // row states are left unaccepted.
                 DBAccessFactory.GetDBAccess(null).EndTransaction(false);
                 ProcessException("更新多条记录失败",e.Message);
             }
             // Runs on success and on failure alike, leaving the view showing current rows again.
             dv.RowStateFilter = DataViewRowState.CurrentRows;
             return ReturnValue;
        }
		
        /// <summary>
        /// 插入一条记录.
        /// </summary>
        public virtual bool Insert()
        {
             bool ReturnValue = false;
             // The id always comes from NewID, so a RULEDOCUMENTID already set on the object is
             // replaced. A preset NewID value is used once.
             RULEDOCUMENTID = NewID;
             string Sql = "INSERT INTO t_ruledocument(";
             string sqlValue = ") VALUES (";
             // The column list and the value list are built side by side. Each later column adds a
             // comma to both, so the two stay the same length.
             if(RULEDOCUMENTID != null  && RULEDOCUMENTID.Trim().Length !=0)
             {
    	        Sql += "ruledocumentid";
                sqlValue += "'" + StringConvert.ToSqlString(RULEDOCUMENTID) + "'";
             }
             if(RULEDOCUMENTTYPE != null)
             {
    	        Sql +=(",");
                sqlValue +=(",");
                
    	        Sql += "ruledocumenttype";
                sqlValue += "'" + StringConvert.ToSqlString(RULEDOCUMENTTYPE) + "'";
             }
             if(DOCUMENTNAME != null)
             {
    	        Sql +=(",");
                sqlValue +=(",");
                
    	        Sql += "documentname";
                sqlValue += "'" + StringConvert.ToSqlString(DOCUMENTNAME) + "'";
             }
             if(DESCRIPTION != null)
             {
    	        Sql +=(",");
                sqlValue +=(",");
                
    	        Sql += "description";
                sqlValue += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
             }
             if(UPDATETIME != null)
             {
    	        Sql +=(",");
                sqlValue +=(",");
                
    	        Sql += "updatetime";
                sqlValue += "'" + StringConvert.ToSqlString(UPDATETIME) + "'";
             }
             if(STARTDATE != null)
             {
    	        Sql +=(",");
                sqlValue +=(",");
                
    	        Sql += "startdate";
                sqlValue += "'" + StringConvert.ToSqlString(STARTDATE) + "'";
             }
             if(EXPIREDATE != null)
             {
    	        Sql +=(",");
                sqlValue +=(",");
                
    	        Sql += "expiredate";
                sqlValue += "'" + StringConvert.ToSqlString(EXPIREDATE) + "'";
             }
             if(UPDATEUSER != null)
             {
    	        Sql +=(",");
                sqlValue +=(",");
                
    	        Sql += "updateuser";
                sqlValue += "'" + StringConvert.ToSqlString(UPDATEUSER) + "'";
             }
             // As in Update, a blank FILEID is left out of the insert.
             if(FILEID != null && FILEID.Trim().Length !=0)
             {
    	        Sql +=(",");
                sqlValue +=(",");
                
    	        Sql += "fileid";
                sqlValue += "'" + StringConvert.ToSqlString(FILEID) + "'";
             }
             // Joins the column list and the value list into one statement.
             Sql += sqlValue + ")";

             //执行插入


             try
             {
                 DBAccessFactory.GetDBAccess(null).ExecNonQuery(Sql);
                 ReturnValue = true;
             }		
             catch(Exception e)
             {
                ProcessException("插入记录失败",e.Message );
             }
             return ReturnValue;
        }
		
        /// <summary>
        /// 插入数据集中的数据.
        /// </summary>
        public virtual bool InsertRows(DataView dv)
        {
            bool ReturnValue = false;
            // An empty or missing view returns false without touching the database.
            if(dv == null || dv.Count == 0)
                return false;
            try
            {
                System.Collections.ArrayList columns = new System.Collections.ArrayList();
                // Ids are fetched before the transaction starts, one per row in the view. Row i
                // takes ids[i] if its key is blank.
                string[] ids = DBAccessFactory.GetDBAccess(null).GetNewIds("t_ruledocument",dv.Count);
                int j;
                for(j = 0;j<RuleDocumentEnColumn.Columns.Length;j++)
                {
                    // Unlike UpdateRows, the key column is kept here, so the generated id is
                    // inserted along with the other values.
                    if(dv.Table.Columns[RuleDocumentEnColumn.Columns[j]] != null)
                    columns.Add(RuleDocumentEnColumn.Columns[j]);
                }

                DBAccessFactory.GetDBAccess(null).BeginTransaction();

                for(int i = 0;i<dv.Count;i++)
                {
                    string Sql = "INSERT INTO t_ruledocument (";
                    for(j = 0;j<columns.Count;j++)
                    {
                        if(j>0)
                            Sql +=(",");
                        Sql += columns[j];
                    }
                    Sql += ") VALUES (";
                    // The id is written into the row before the values are read. This way the
                    // statement, and the caller's view, both carry it.
                    if(dv[i]["ruledocumentid"] == null || dv[i]["ruledocumentid"].ToString().Length == 0)
                    {
                        dv[i]["ruledocumentid"] = ids[i];
                    }
                    for (j = 0; j < columns.Count; j++)
                    {
                        if (j > 0)
                            Sql += ",";

                        // Blank cells are inserted as null, and other values are inserted
                        // untrimmed.
                        if (dv[i][columns[j].ToString()].ToString().Trim().Length == 0)
                        Sql += "null";
                        else
                        Sql += "'" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
                    }
                    Sql +=")";
        
                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(Sql);
                }

                DBAccessFactory.GetDBAccess(null).EndTransaction(true);

                // Marks every row as Unchanged once it is committed, so the same rows are not
                // inserted again by UpdateRows.
                dv.Table.AcceptChanges();

                ReturnValue = true;
            }
            catch(Exception e)
            {
                 // Any failure ends the transaction with false and returns false. Ids already
                 // written into the view's rows stay there.
                 DBAccessFactory.GetDBAccess(null).EndTransaction(false);
                 ProcessException("新增多条记录失败",e.Message);
            }
            return ReturnValue;
        }
    
        #endregion

    }
}
