/*
 * Reads and writes rows of the t_transferdetail table, building SQL text and running it through
 * the object returned by DBAccessFactory.GetDBAccess(). The single-record methods share this
 * object's property values as their state, with TRANSFERDETAILID as the key: Retrieve fills the
 * properties, while Update, Insert and Delete read them. Update hands a blank key to Insert, and
 * Insert takes its key from NewID. UpdateRows and InsertRows walk a DataView inside
 * BeginTransaction/EndTransaction and accept the table's changes only after a commit. Exceptions
 * caught in the try blocks go to ProcessException, which raises FireBusinessError, and callers see
 * a false, null or -1 result.
 */
using System;
using System.Data;
using System.Collections;
using humanresource.business.bi;
using etier.util;
using etier.db;
namespace humanresource.business.bo
{
    /// <summary>
    /// One instance stands for one detail record at a time, so calling Retrieve, Insert or the
    /// batch methods changes the property values that later calls on the same object will read.
    /// </summary>
    public class DefaultTransferDetailBO:DefaultTransferDetailBI
    {	
        //缺省的调异明细记录编号
        private string transferdetailid;
        //调异记录编号
        private string transferid;
        //调异项目
        private string transferitem;
        //数据库项目
        private string dbitem;
        //调异前值
        private string beforevalue;
        //调异后值
        private string aftervalue;
        //备注
        private string description;
        //新编号
        private string newid;
        //定义的一个激发接口的异常的事件委托
        public event etier.business.BusinessErrorEventHandler FireBusinessError;
        
        //是否显示中文字段名
        private bool bChinese = true;
        /// <summary>
        /// Subscribing the logging handler at construction means FireBusinessError has a listener
        /// before any method can reach ProcessException; handlers added later by callers run as
        /// well.
        /// </summary>
        public DefaultTransferDetailBO()
        {
            FireBusinessError+=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
        }
        
        /// <summary>
        /// 处理异常的过程
        /// </summary>
        /// <param name="strOperateInfo">执行信息</param>
        /// <param name="strErrMsg">错误信息</param>
        protected void ProcessException(string strOperateInfo,string strErrMsg)
        {
            //激发一个异常事件
            FireBusinessError.Invoke(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
        }

        /// <summary>
        /// 响应一个异常的处理
        /// </summary>
        /// <param name="sender">事件的目标对象</param>
        /// <param name="e">事件参数</param>
        protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
        {
            // Only the message text is logged; the operation description carried in e is not
            // written here.
            etier.business.Log.AddLog(e.ErrMsg);
        }

        /// <summary>
        /// 调异明细记录编号
        /// </summary>
        public string TRANSFERDETAILID
        {
            get{return transferdetailid;}
            set {transferdetailid = value;}
        }

        /// <summary>
        /// 调异记录编号
        /// </summary>
        public string TRANSFERID
        {
            get{return transferid;}
            set {transferid = value;}
        }

        /// <summary>
        /// 调异项目
        /// </summary>
        public string TRANSFERITEM
        {
            get{return transferitem;}
            set {transferitem = value;}
        }

        /// <summary>
        /// 数据库项目
        /// </summary>
        public string DBITEM
        {
            get{return dbitem;}
            set {dbitem = value;}
        }

        /// <summary>
        /// 调异前值
        /// </summary>
        public string BEFOREVALUE
        {
            get{return beforevalue;}
            set {beforevalue = value;}
        }

        /// <summary>
        /// 调异后值
        /// </summary>
        public string AFTERVALUE
        {
            get{return aftervalue;}
            set {aftervalue = value;}
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string DESCRIPTION
        {
            get{return description;}
            set {description = value;}
        }
        
        /// <summary>
        /// 是否显示中文字段名
        /// </summary>
        public bool IsShowChineseColumnName
        {
            // Read only by QueryByCondition, to decide whether column captions are set.
            get{return bChinese;}
            set{ bChinese=value;}
        }
        
        /// <summary>
        /// ID值
        /// </summary>
        public string IDValue
        {
            // Alias over the same field as TRANSFERDETAILID; UpdateRows sets it before each Delete
            // call so that Delete sees that row's key.
            get{return transferdetailid;}
            set{transferdetailid=value;}
        }
        
        /// <summary>
        /// 获取最新的ID的值
        /// </summary>
        public virtual string NewID
        {
            get
            {
                // With no pending override, every read asks GetNewId for a key for
                // t_transferdetail, so reading NewID twice makes two requests.
                if (newid == null)
                {
                    return DBAccessFactory.GetDBAccess().GetNewId("t_transferdetail");
                }
                else
                {
                    string strReturnValue = newid;
                    // Clearing the field makes the override one-shot. For example, after NewID =
                    // "X" the first read returns "X" and the second read calls GetNewId again.
                    newid = null;// 使用完后，重新赋空值
                    return strReturnValue;
                }
            }
            set
            {
                // The value set here is used only by the next read of the getter.
                newid = value;
            }
        }
        
        /// <summary>
        /// 根据条件，查询表 t_transferdetail 的记录集
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>满足指定条件的数据视图</returns>
        public virtual DataView QueryByCondition(string strWhere)
        {
            DataView dvReturnValue = null;
            try
            {
                // strWhere is appended as-is after WHERE; a null or empty condition returns every
                // row.
                string strQuery = "SELECT transferdetailid,transferid,transferitem,dbitem,beforevalue,aftervalue,description FROM t_transferdetail";
                if(strWhere!=null && strWhere.Length != 0)
                {
                    strQuery += " WHERE " + strWhere;
                }
                dvReturnValue=DBAccessFactory.GetDBAccess().QueryDataView(strQuery,"t_transferdetail");
                // Only captions change and column names stay the same, so code that indexes the
                // view by name works whatever the flag is.
                if(IsShowChineseColumnName)
                {
                     dvReturnValue.Table.Columns["transferdetailid"].Caption = "异动明细编号";
                     dvReturnValue.Table.Columns["transferid"].Caption = "异动编号";
                     dvReturnValue.Table.Columns["transferitem"].Caption = "异动项目";
                     dvReturnValue.Table.Columns["dbitem"].Caption = "数据库项目";
                     dvReturnValue.Table.Columns["beforevalue"].Caption = "异动前值";
                     dvReturnValue.Table.Columns["aftervalue"].Caption = "异动后值";
                     dvReturnValue.Table.Columns["description"].Caption = "备注";
                }
            }
            catch (Exception ex)
            {
                // The view stays null if the query itself failed; if only a caption step failed,
                // the filled view is still returned. Callers must check for null.
                ProcessException("检索数据集失败", ex.Message);
            }
            return dvReturnValue;
        }
        
        /// <summary>
        /// 根据主键，检索一条记录到对象中
        /// </summary>
        /// <returns>是否成功</returns>
        public virtual bool Retrieve()
        {
            bool bReturnValue = false;
            try 
			{
                // The key is taken from TRANSFERDETAILID (or IDValue), which must be set before
                // the call.
                string strQuery = "SELECT transferdetailid,transferid,transferitem,dbitem,beforevalue,aftervalue,description FROM t_transferdetail WHERE transferdetailid='"+StringConvert.ToSqlString(TRANSFERDETAILID)+"'";
				object[] objTemp = DBAccessFactory.GetDBAccess().QueryOneRecord(strQuery);
                // A null record means no row matched; the properties keep their previous values
                // and false is returned.
                if(objTemp != null)
                {
                    // Indexes 0 to 6 follow the column order of the SELECT above, so the two must
                    // change together.
                    TRANSFERDETAILID = objTemp[0].ToString();
                    TRANSFERID = objTemp[1].ToString();
                    TRANSFERITEM = objTemp[2].ToString();
                    DBITEM = objTemp[3].ToString();
                    BEFOREVALUE = objTemp[4].ToString();
                    AFTERVALUE = objTemp[5].ToString();
                    DESCRIPTION = objTemp[6].ToString();
                    bReturnValue = true;
                }
            }
            catch(Exception ex)
            {
                ProcessException("检索单条记录失败",ex.Message);
            }
            return bReturnValue;
        }
        
        /// <summary>
        /// 根据条件，查询记录数
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>满足条件的记录数</returns>
        public virtual int GetCountByCondition(string strWhere)
        {
            try
            {
                string strQuery = "SELECT COUNT(*) FROM t_transferdetail";
                if(strWhere!=null && strWhere.Length != 0)
                {
                    strQuery += " WHERE " + strWhere;
                }
                // COUNT(*) returns a single value in the first column of the record.
                object[] objTemp = DBAccessFactory.GetDBAccess().QueryOneRecord(strQuery);
                if(objTemp!=null)
                    return Convert.ToInt32(objTemp[0].ToString());
            }
            catch(Exception ex)
            {
                ProcessException("根据条件查询记录数失败",ex.Message);
            }
            // -1 is reached only after an exception or a null record, which keeps failure apart
            // from a real count of 0.
            return -1;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <returns>是否成功</returns>
        public virtual bool Delete()
        {
            bool bReturnValue = false;
            // A null or empty key skips the database entirely and returns false.
            if(TRANSFERDETAILID!=null && TRANSFERDETAILID.Length != 0)
            {
                try
                {
                    string strQuery = "DELETE FROM t_transferdetail WHERE transferdetailid='"+StringConvert.ToSqlString(TRANSFERDETAILID)+"'";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strQuery);
                    // true means the statement ran without an exception, even if no row had that
                    // key.
                    bReturnValue = true;
                }
                catch(Exception ex)
                {
                    ProcessException("删除记录失败",ex.Message);
                }
            }
            return bReturnValue;
        }
        
        /// <summary>
        /// 根据条件，删除数据集
        /// </summary>
        /// <param name="strWhere">查询条件</param>
        /// <returns>是否成功</returns>
        public virtual bool DeleteByCondition(string strWhere)
        {
            bool bReturnValue = false;
            try
            {
                // With a null or empty strWhere no WHERE clause is added, so every row of
                // t_transferdetail is deleted.
                string strQuery = "DELETE FROM t_transferdetail";
                if(strWhere!=null && strWhere.Length != 0)
                {
                    strQuery += " WHERE " + strWhere;
                }
                DBAccessFactory.GetDBAccess().ExecNonQuery(strQuery);
                bReturnValue = true;
            }
            catch (Exception ex)
            {
                ProcessException("根据条件删除记录失败", ex.Message);
            }
            return bReturnValue;
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <returns>是否成功</returns>
        public virtual bool Update()
        {
            bool bReturnValue = false;
            // A null, empty or whitespace-only key marks the record as new, so control goes to the
            // else branch and Insert.
            if(TRANSFERDETAILID!=null && TRANSFERDETAILID.Trim().Length != 0)
            {
                string strSql = "UPDATE t_transferdetail SET ";
                if(TRANSFERDETAILID != null && TRANSFERDETAILID.Trim().Length!=0)
                {
                    // The SET list starts with the key itself, which is assigned its own value, so
                    // each later column can safely begin with a comma.
                    strSql =strSql + "transferdetailid='"+ StringConvert.ToSqlString(TRANSFERDETAILID) +"'";
                }	
                // Null properties are left out of the SET list and keep their stored values; an
                // empty string is written as ''.
                if(TRANSFERID != null)
                {
                    strSql+=",";
                    strSql = strSql + "transferid='" + StringConvert.ToSqlString(TRANSFERID) +"'";
                }	
                if(TRANSFERITEM != null)
                {
                    strSql+=",";
                    strSql = strSql + "transferitem='" + StringConvert.ToSqlString(TRANSFERITEM) +"'";
                }	
                if(DBITEM != null)
                {
                    strSql+=",";
                    strSql = strSql + "dbitem='" + StringConvert.ToSqlString(DBITEM) +"'";
                }	
                if(BEFOREVALUE != null)
                {
                    strSql+=",";
                    strSql = strSql + "beforevalue='" + StringConvert.ToSqlString(BEFOREVALUE) +"'";
                }	
                if(AFTERVALUE != null)
                {
                    strSql+=",";
                    strSql = strSql + "aftervalue='" + StringConvert.ToSqlString(AFTERVALUE) +"'";
                }	
                if(DESCRIPTION != null)
                {
                    strSql+=",";
                    strSql = strSql + "description='" + StringConvert.ToSqlString(DESCRIPTION) +"'";
                }	
                strSql = strSql + " WHERE transferdetailid='" + StringConvert.ToSqlString(TRANSFERDETAILID) + "'";
                try 
		        {
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    bReturnValue=true;
		        } 
		        catch (Exception ex) 
		        {
                    ProcessException("更新记录失败",ex.Message);
		        } 
	        } 
            else 
            {
                // Insert replaces TRANSFERDETAILID with a value from NewID, so after this call the
                // property holds the new key.
                bReturnValue=Insert();
            }	
            return bReturnValue;
        }
        
        /// <summary>
        /// 更新多条记录，更新主键不为空的NEW记录为插入,更新为主键为空的OLD记录为删除，更新其他记录
        /// </summary>
        /// <param name="dv">主键不为空的NEW记录为插入,更新为主键为空的OLD记录为删除，更新其他记录</param>
        /// <returns>是否成功</returns>
        public virtual bool UpdateRows(DataView dv)
        {
            bool bReturnValue = false;
            try
            {
                // tarr collects the non-key columns listed in TransferDetailEnColumn.Columns that
                // the view's table actually has; the key is handled on its own in each statement.
                ArrayList tarr = new ArrayList();
                for(int i=0; i < TransferDetailEnColumn.Columns.Length; i++)
                {
                    if(TransferDetailEnColumn.Columns[i] != "transferdetailid" && dv.Table.Columns[TransferDetailEnColumn.Columns[i]] != null)
                    {
                        tarr.Add(TransferDetailEnColumn.Columns[i]);
                    }
                }

                // The update, insert and delete passes all run between BeginTransaction and
                // EndTransaction. Any exception, including a failed Delete, leads to
                // EndTransaction(false).
                DBAccessFactory.GetDBAccess().BeginTransaction();
                // 先Update
                dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
                // Only modified rows are visible in this pass; a modified row whose key is blank
                // after trimming is skipped, not inserted.
                for(int i=0; i < dv.Count; i++)
                {
                    if(dv[i]["transferdetailid"].ToString().Trim().Length>0)
                    {
                        string strSql = "UPDATE t_transferdetail SET ";
                        for(int j =0; j < tarr.Count; j++)
                        {
                            if(j>0)
                            {
                                strSql+=",";
                            }
                            // Empty or whitespace-only values are written as SQL null. Other
                            // values are trimmed before quoting, so "  A " is stored as 'A'.
                            if(dv[i][tarr[j].ToString()].ToString().Trim().Length==0)
                            {
                                strSql+=tarr[j] + "=null";
                            }
                            else
                            {
                                strSql+=tarr[j] + "='" + StringConvert.ToSqlString(dv[i][tarr[j].ToString()].ToString().Trim()) +"'";
                            }
                        }
                        strSql+=" WHERE transferdetailid='"+StringConvert.ToSqlString(dv[i]["transferdetailid"].ToString())+"'";
		                DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    }
                }
                // 再insert
                dv.RowStateFilter=DataViewRowState.Added;
                // Only added rows are visible in this pass; values are not trimmed here, but
                // whitespace-only values still become null.
                for(int i=0; i < dv.Count; i++)
                {
                    string strSql = "INSERT INTO t_transferdetail (transferdetailid";
                    for(int j =0; j < tarr.Count; j++)
                    {
                        strSql+=",";
                        strSql+=tarr[j];
                    }
                    // An empty key is filled from NewID and written back into the row, so the
                    // caller can read the assigned key afterwards.
                    if(dv[i]["transferdetailid"].ToString().Length==0)
                    {
                        dv[i]["transferdetailid"]=NewID;
                    }
                    strSql+=") VALUES ('"+StringConvert.ToSqlString(dv[i]["transferdetailid"].ToString())+"'";
                    for(int j = 0; j < tarr.Count; j++)
                    {
                        strSql+=",";
                        if(dv[i][tarr[j].ToString()].ToString().Trim().Length==0)
                        {
                            strSql+="null";
                        }
                        else
                        {
                            strSql+="'" + StringConvert.ToSqlString(dv[i][tarr[j].ToString()].ToString()) +"'";
                        }
                    }
                    strSql+=")";
		            DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);

                }
                //最后delete
                dv.RowStateFilter=DataViewRowState.Deleted;
                // This filter shows rows in their original version, which is why the key of a
                // deleted row can still be read.
                for(int i=0; i < dv.Count; i++)
                {
                    // Each delete goes through Delete via IDValue, so this object's
                    // TRANSFERDETAILID ends up holding the last deleted key.
                    IDValue=dv[i]["transferdetailid"].ToString();
                    // Delete catches its own exception and returns false. Throwing here sends the
                    // whole batch to EndTransaction(false), and the error is logged twice: once by
                    // Delete and once below.
                    if(!Delete()) throw new Exception("删除记录失败");
                }
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                // Changes are accepted only after EndTransaction(true). On failure the row states
                // stay as they were, though keys already filled from NewID remain in the rows.
                dv.Table.AcceptChanges();
                bReturnValue = true;
            }
            catch (Exception ex)
            {
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("更新多条记录失败", ex.Message);
            }
            // The filter is reset on both the success and failure paths, so the caller's view is
            // not left showing only deleted rows.
            dv.RowStateFilter=DataViewRowState.CurrentRows;
            return bReturnValue;
        }

        /// <summary>
        /// 新增一条数据
        /// </summary>
        /// <returns>是否成功</returns>
        public virtual bool Insert()
        {
            bool bReturnValue = false;
            // The key is always replaced by NewID, so a key set through TRANSFERDETAILID is
            // discarded; a chosen key has to be passed through the NewID setter instead.
            TRANSFERDETAILID = NewID;
            string strSql = "INSERT INTO t_transferdetail(";
            string strValues = ") VALUES (";
            if(TRANSFERDETAILID != null && TRANSFERDETAILID.Trim().Length!=0){
                strSql+="transferdetailid";
                strValues = strValues+"'"+StringConvert.ToSqlString(TRANSFERDETAILID)+"'";
            }
            // Null properties are left out of both the column list and the value list. An empty
            // string is still written as ''.
            if(TRANSFERID != null)
            {
                strSql+=",";
                strValues+=",";
                strSql+="transferid";
                strValues=strValues+"'"+StringConvert.ToSqlString(TRANSFERID)+"'";
            }
            if(TRANSFERITEM != null)
            {
                strSql+=",";
                strValues+=",";
                strSql+="transferitem";
                strValues=strValues+"'"+StringConvert.ToSqlString(TRANSFERITEM)+"'";
            }
            if(DBITEM != null)
            {
                strSql+=",";
                strValues+=",";
                strSql+="dbitem";
                strValues=strValues+"'"+StringConvert.ToSqlString(DBITEM)+"'";
            }
            if(BEFOREVALUE != null)
            {
                strSql+=",";
                strValues+=",";
                strSql+="beforevalue";
                strValues=strValues+"'"+StringConvert.ToSqlString(BEFOREVALUE)+"'";
            }
            if(AFTERVALUE != null)
            {
                strSql+=",";
                strValues+=",";
                strSql+="aftervalue";
                strValues=strValues+"'"+StringConvert.ToSqlString(AFTERVALUE)+"'";
            }
            if(DESCRIPTION != null)
            {
                strSql+=",";
                strValues+=",";
                strSql+="description";
                strValues=strValues+"'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
            }
            // The two lists are joined here. For example, with only the key "k" and TRANSFERID "t"
            // set, the text becomes INSERT INTO t_transferdetail(transferdetailid,transferid)
            // VALUES ('k','t').
            strSql=strSql+strValues+")";
            try 
		    {
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                bReturnValue=true;
		    } 
		    catch (Exception ex) {
                // On failure the generated key stays in TRANSFERDETAILID even though no row was
                // written.
                ProcessException("插入记录失败",ex.Message);
		    } 
            return bReturnValue;
        }	
        
        /// <summary>
        /// 新增多条记录
        /// </summary>
        /// <param name="dv">新增的记录集</param>
        /// <returns>是否成功</returns>
        public virtual bool InsertRows(DataView dv)
        {
            bool bReturnValue = false;
            try
            {
                // Unlike UpdateRows, the key column is kept in tarr when the table has it, so the
                // column list and the value list come from the same loop.
                ArrayList tarr = new ArrayList();
                for(int i=0; i < TransferDetailEnColumn.Columns.Length; i++)
                {
                    if(dv.Table.Columns[TransferDetailEnColumn.Columns[i]] != null)
                    {
                        tarr.Add(TransferDetailEnColumn.Columns[i]);
                    }
                }
                DBAccessFactory.GetDBAccess().BeginTransaction();
                // Every row visible through the view's current RowStateFilter is inserted,
                // whatever its row state.
                for(int i=0; i < dv.Count; i++)
                {
                    string strSql = "INSERT INTO t_transferdetail (";
                    for(int j =0; j < tarr.Count; j++)
                    {
                        if(j>0)
                        {
                            strSql+=",";
                        }
                        strSql+=tarr[j];
                    }
                    strSql+=") VALUES (";
                    // A DBNull key also yields an empty string from ToString, so it too is filled
                    // from NewID before the value list is built.
                    if(dv[i]["transferdetailid"] == null || dv[i]["transferdetailid"].ToString().Length==0)
                    {
                        dv[i]["transferdetailid"]=NewID;
                    }
                    for(int j = 0; j < tarr.Count; j++)
                    {
                        if(j>0)
                        {
                            strSql+=",";
                        }
                        // Empty or whitespace-only values become SQL null; other values are quoted
                        // as they are, without trimming.
                        if(dv[i][tarr[j].ToString()].ToString().Trim().Length==0)
                        {
                            strSql+="null";
                        }
                        else
                        {
                            strSql+="'" + StringConvert.ToSqlString(dv[i][tarr[j].ToString()].ToString()) + "'";
                        }
                    }
                    strSql+=")";
		            DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                }
                // The commit happens only after every INSERT has run; the first failing statement
                // skips this and goes to EndTransaction(false).
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                // Accepting changes after the commit clears the Added states, so submitting the
                // same view again does not insert these rows twice through UpdateRows.
                dv.Table.AcceptChanges();
                bReturnValue = true;
            }
            catch (Exception ex)
            {
                // The rows keep their current states and any keys filled in from NewID, and false
                // is returned.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("新增多条记录失败", ex.Message);
            }
            return bReturnValue;
        }
    }
}
