/*
 * Maps one row of the t_document table onto eleven string fields and reads and writes it through
 * the DBAccessFactory data layer. Retrieve, Update, Insert and Delete act on the object's current
 * fields, keyed by DOCUMENTID. QueryByCondition, GetCountByCondition and DeleteByCondition take a
 * raw WHERE fragment. UpdateRows and InsertRows send a DataView's rows inside one transaction and
 * accept the table's changes after committing. Caught errors go to ProcessException, which raises
 * FireBusinessError and, through the handler wired in the constructor, logs the message; methods
 * then report failure through false, null or -1. Keys for new rows come from NewID.
 */
using System;
using System.Data;
using System.Collections;

using etier.util;
using etier.db;
using humanresource.business.bi;

namespace humanresource.business.bo
{
    /// <summary>
    /// 培训考试及其他文档信息
    /// </summary>

    public class DefaultDocumentBO : DefaultDocumentBI
    {	
        /// <summary>
        /// Values of the one t_document row this object stands for. Retrieve overwrites all of
        /// them, while Update and Insert send only those that are set, so a fresh instance with a
        /// few fields assigned touches only those columns.
        /// </summary>
        private string documentid;
        private string employeeid;
        private string documentname;
        private string documenttype;
        private string filename;
        /// <summary>
        /// Unlike the other fields, this one is also left out of Update and Insert when it is
        /// blank, not only when it is null.
        /// </summary>
        private string iscopied;
        private string reminderdate;
        private string createdate;
        private string changedate;
        private string description;
        private string associatedid;
        /// <summary>
        /// Raised for each caught database error. The constructor subscribes OnFireBusinessError,
        /// so the event always has at least that handler when ProcessException fires it.
        /// </summary>
        public event etier.business.BusinessErrorEventHandler FireBusinessError;
        /// <summary>
        /// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns this
        /// off first.
        /// </summary>
        private bool bChinese = true;
        public DefaultDocumentBO()
        {
            this.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
        }

        #region Helper
        protected void ProcessException (string strOperateInfo, string strErrMsg)
        {
            // BusinessErrorEventArgs takes the message first and the operation text second, the
            // reverse of this method's parameters.
            FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }
        protected void OnFireBusinessError (Object sender, etier.business.BusinessErrorEventArgs e)
        {
            // Only the error message reaches the log; the operation text stays in the event args.
            etier.business.Log.AddLog (e.ErrMsg);
        }
        #endregion

        #region Getter/Setter
        /// <summary>
        ///  关联文档编号 
        /// </summary>
        public string DOCUMENTID
        {
            get
            {
                return documentid;
            }
            set
            {
                documentid = value;
            }
        }
        /// <summary>
        ///  员工编号 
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
        ///  关联文档名称 
        /// </summary>
        public string DOCUMENTNAME
        {
            get
            {
                return documentname;
            }
            set
            {
                documentname = value;
            }
        }
        /// <summary>
        ///  文档类型 
        /// </summary>
        public string DOCUMENTTYPE
        {
            get
            {
                return documenttype;
            }
            set
            {
                documenttype = value;
            }
        }
        /// <summary>
        ///  文件名 
        /// </summary>
        public string FILENAME
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
            }
        }
        /// <summary>
        ///  是否拷贝 
        /// </summary>
        public string ISCOPIED
        {
            get
            {
                return iscopied;
            }
            set
            {
                iscopied = value;
            }
        }
        /// <summary>
        ///  提醒日期 
        /// </summary>
        public string REMINDERDATE
        {
            get
            {
                return reminderdate;
            }
            set
            {
                reminderdate = value;
            }
        }
        /// <summary>
        ///  创建日期 
        /// </summary>
        public string CREATEDATE
        {
            get
            {
                return createdate;
            }
            set
            {
                createdate = value;
            }
        }
        /// <summary>
        ///  修改日期 
        /// </summary>
        public string CHANGEDATE
        {
            get
            {
                return changedate;
            }
            set
            {
                changedate = value;
            }
        }
        /// <summary>
        ///  备注 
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
        ///  关联编号 
        /// </summary>
        public string ASSOCIATEDID
        {
            get
            {
                return associatedid;
            }
            set
            {
                associatedid = value;
            }
        }
        #endregion
        #region BI property
        public bool IsShowChineseColumnName
        {
            get
            {
                return bChinese;
            }
            set
            {
                bChinese = value;
            }
        }
        /// <summary>
        /// Alias for the documentid field. UpdateRows assigns each deleted row's key here so that
        /// Delete() removes that row, which leaves the last deleted key in DOCUMENTID.
        /// </summary>
        public string IDValue 
        {
            get
            {
                return documentid;
            }
            set
            {
                documentid = value;
            }
        }

        private string newid;
        /// <summary>
        /// Virtual, so a subclass can supply keys differently. The base version asks the data layer
        /// for a t_document key, or returns a preset value once and clears it. Example: after NewID
        /// = "D1", the next read gives "D1" and the one after a generated key.
        /// </summary>
        public virtual string NewID
        {
            get 
            {
                if (newid == null)
                    return DBAccessFactory.GetDBAccess().GetNewId("t_document");
                else
                {
                    string erg=newid;
                    newid = null;
                    return erg; 
                }
            }
            set {newid=value;}
        }
        #endregion
        /// <summary>
        /// 获得数据库内容到dataview
        /// </summary>
        public virtual DataView QueryByCondition (string strWhere)
        {
            DataView dataview = null;
            try
            {
                string strSql="SELECT documentid,employeeid,documentname,documenttype,filename,iscopied,reminderdate,createdate,changedate,description,associatedid FROM t_document";
                // The condition is appended verbatim after WHERE and must be a complete SQL
                // predicate; null or empty returns every document.
                if(strWhere!= null && strWhere.Length!=0)
                {
                    strSql+=" WHERE "+strWhere;
                }
                dataview = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_document");
                // Only the captions change. Column names stay as selected, and UpdateRows and
                // InsertRows look up documentid by that name.
                if(this.IsShowChineseColumnName)
                {
                    dataview.Table.Columns["documentid"].Caption= "关联文档编号";
                    dataview.Table.Columns["employeeid"].Caption= "员工编号";
                    dataview.Table.Columns["documentname"].Caption= "关联文档名称";
                    dataview.Table.Columns["documenttype"].Caption= "文档类型";
                    dataview.Table.Columns["filename"].Caption= "文件名";
                    dataview.Table.Columns["iscopied"].Caption= "是否拷贝";
                    dataview.Table.Columns["reminderdate"].Caption= "提醒日期";
                    dataview.Table.Columns["createdate"].Caption= "创建日期";
                    dataview.Table.Columns["changedate"].Caption= "修改日期";
                    dataview.Table.Columns["description"].Caption= "备注";
                    dataview.Table.Columns["associatedid"].Caption= "关联编号";
                }
            } 
            catch (Exception e) 
            {
                // After the error is reported, null is returned, also when the query ran but a
                // caption lookup threw.
                ProcessException ("检索数据集失败", e.Message);
            }
            return dataview;
        }

        //----------------------------------------//	
        // 取得一条记录
        //----------------------------------------//

        /// <summary>
        /// 查询一条记录
        /// </summary>
        public virtual bool Retrieve ()
        {
            bool  erg=false;
            try
            {
                // A null DOCUMENTID is sent as an empty key, which matches only a row whose
                // documentid is ''.
                string strSql="SELECT documentid,employeeid,documentname,documenttype,filename,iscopied,reminderdate,createdate,changedate,description,associatedid FROM t_document WHERE documentid='" + (DOCUMENTID == null ? "" : StringConvert.ToSqlString(DOCUMENTID)) +"'";
                Object[] objValues= DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
                // No match returns false with every field untouched. A match overwrites all eleven
                // fields in select-list order, including DOCUMENTID itself.
                if (objValues != null) 
                {
                    DOCUMENTID= objValues[0].ToString();
                    EMPLOYEEID= objValues[1].ToString();
                    DOCUMENTNAME= objValues[2].ToString();
                    DOCUMENTTYPE= objValues[3].ToString();
                    FILENAME= objValues[4].ToString();
                    ISCOPIED= objValues[5].ToString();
                    REMINDERDATE= objValues[6].ToString();
                    CREATEDATE= objValues[7].ToString();
                    CHANGEDATE= objValues[8].ToString();
                    DESCRIPTION= objValues[9].ToString();
                    ASSOCIATEDID= objValues[10].ToString();
                    erg=true;
                }
            } 
            catch (Exception e) 
            {	
                ProcessException ("检索单条记录失败", e.Message);
            }
            return erg;
        }

        /// <summary>
        /// 根据条件查询表中记录数
        /// </summary>
        public virtual int GetCountByCondition(string strWhere)
        {
            try 
            {
                string strSql ="SELECT COUNT(*) FROM t_document";
                if (strWhere != null && strWhere.Length !=0) 
                {
                    strSql +=" WHERE " + strWhere;
                }
                Object[]  objValues= DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
                if (objValues != null)
                {
                    // The count is converted via its string form.
                    return Convert.ToInt32(objValues[0].ToString());
                }
            } 
            catch (Exception e)
            {
                ProcessException ("根据条件查询记录数失败", e.Message);
            }
            // -1 stands for both an empty result and a caught error, apart from a real count of 0.
            return -1;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        public virtual bool Delete ()
        {
            bool erg=false;
            // Without a key, nothing is sent and false is returned. With one, true means the
            // DELETE ran, even if no row had that key.
            if(DOCUMENTID!=null && DOCUMENTID.Length!=0)
            {
                try
                {
                    string strSql ="DELETE FROM t_document WHERE documentid='" + StringConvert.ToSqlString(DOCUMENTID) +"'";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    erg = true;
                } 
                catch (Exception e) 
                {
                    ProcessException ("删除记录失败", e.Message);
                }
            }
            return erg;
        }

        /// <summary>
        /// 根据条件删除数据 
        /// </summary>
        public virtual bool DeleteByCondition( string strWhere)
        {
            bool erg=false;
            try 
            {
                string strSql ="DELETE FROM t_document";
                // A null or empty condition adds no WHERE, so the whole t_document table is
                // emptied.
                if (strWhere != null && strWhere .Length >0 )
                {
                    strSql +=" WHERE " + strWhere;
                }
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                erg=true;
            } 
            catch (Exception e)
            {
                ProcessException ("根据条件删除记录失败", e.Message);
            }
            return erg;
        }

        /// <summary>
        /// 更新一条表记录
        /// </summary>
        public virtual bool Update()
        {		
            bool erg =false;
            // A non-blank key updates that row. A null or blank one falls through to Insert, which
            // assigns a fresh key.
            if(DOCUMENTID!= null && DOCUMENTID.Trim().Length!=0)
            {
                string strSql ="UPDATE t_document SET ";
                // Always true here, so the SET list starts with documentid and each later column
                // can lead with a comma.
                if(DOCUMENTID!=null)
                {
                    strSql +="documentid='" + StringConvert.ToSqlString(DOCUMENTID) +"'";
                }
                if(EMPLOYEEID!=null)
                {
                    strSql +=",";
                    strSql +="employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) +"'";
                }
                if(DOCUMENTNAME!=null)
                {
                    strSql +=",";
                    strSql +="documentname='" + StringConvert.ToSqlString(DOCUMENTNAME) +"'";
                }
                if(DOCUMENTTYPE!=null)
                {
                    strSql +=",";
                    strSql +="documenttype='" + StringConvert.ToSqlString(DOCUMENTTYPE) +"'";
                }
                if(FILENAME!=null)
                {
                    strSql +=",";
                    strSql +="filename='" + StringConvert.ToSqlString(FILENAME) +"'";
                }
                // A blank ISCOPIED is skipped as well as a null one, so an empty or whitespace
                // flag never overwrites the stored value. For the other columns, only null is
                // skipped and an empty string is written as ''.
                if(ISCOPIED!=null && ISCOPIED.Trim().Length!=0)
                {
                    strSql +=",";
                    strSql +="iscopied='" + StringConvert.ToSqlString(ISCOPIED) +"'";
                }
                if(REMINDERDATE!=null)
                {
                    strSql +=",";
                    strSql +="reminderdate='" + StringConvert.ToSqlString(REMINDERDATE) +"'";
                }
                if(CREATEDATE!=null)
                {
                    strSql +=",";
                    strSql +="createdate='" + StringConvert.ToSqlString(CREATEDATE) +"'";
                }
                if(CHANGEDATE!=null)
                {
                    strSql +=",";
                    strSql +="changedate='" + StringConvert.ToSqlString(CHANGEDATE) +"'";
                }
                if(DESCRIPTION!=null)
                {
                    strSql +=",";
                    strSql +="description='" + StringConvert.ToSqlString(DESCRIPTION) +"'";
                }
                if(ASSOCIATEDID!=null)
                {
                    strSql +=",";
                    strSql +="associatedid='" + StringConvert.ToSqlString(ASSOCIATEDID) +"'";
                }
                // The key is both the first SET item and the WHERE condition, so the row's key is
                // rewritten to itself.
                strSql +=" WHERE documentid='" + StringConvert.ToSqlString(DOCUMENTID) +"'";
                try 
                {
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    erg=true;
                } 
                catch (Exception e) 
                {
                    ProcessException ("更新记录失败", e.Message);
                }
            }
            else
            {
                // Returns Insert's result, and afterwards DOCUMENTID holds the generated key.
                erg=Insert();
            }
            return erg;
        }

        /// <summary>
        /// 更新多条记录
        /// </summary>
        public virtual bool UpdateRows( DataView dv )
        {
            bool erg =false;
            try 
            {
                // Collects the columns from DocumentEnColumn.Columns that exist in the view's
                // table; DataColumnCollection returns null for a missing name.
                ArrayList arylCol = new ArrayList ();
                for (int i=0; i<DocumentEnColumn.Columns.Length; i++)
                {
                    // documentid is kept out of arylCol, so the UPDATE never rewrites the key and
                    // the INSERT can always place it first by hand.
                    if (DocumentEnColumn.Columns[i] != "documentid")
                    {
                        if (dv.Table.Columns[DocumentEnColumn.Columns[i]] != null) 
                        {
                            arylCol.Add (DocumentEnColumn.Columns[i]);
                        }
                    }
                }
                // All three passes share this transaction; any exception rolls everything back in
                // the catch.
                DBAccessFactory.GetDBAccess().BeginTransaction();

                string strSql;
                // The view is re-filtered three times, so dv.Count and dv[i] cover modified rows,
                // then added rows, then deleted rows, in that order.
                dv.RowStateFilter= DataViewRowState.ModifiedCurrent;
                for (int i=0; i<dv.Count; i++) 
                {
                    // Modified rows whose key is blank are skipped.
                    if(dv[i]["documentid"].ToString().Trim().Length!=0)
                    {
                        strSql ="UPDATE t_document SET ";
                        for (int j=0; j<arylCol.Count; j++) 
                        {
                            if (j > 0) 
                            {
                                strSql +=",";
                            }
                            // A value that is blank after trimming becomes SQL null; otherwise the
                            // trimmed value is quoted. Example: " x " is written as 'x', and "" is
                            // written as null.
                            if (dv[i][arylCol[j].ToString()].ToString().Trim().Length ==0)
                                strSql +=arylCol[j] +"=null";
                            else
                                strSql +=arylCol[j] +"='" + StringConvert.ToSqlString (dv[i][arylCol[j].ToString()].ToString().Trim()) +"'";
                        }
                        strSql +=" WHERE documentid='" + StringConvert.ToSqlString(dv[i]["documentid"].ToString())+ "'";
                        DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    }
                }
                dv.RowStateFilter= DataViewRowState.Added;
                for (int i=0; i<dv.Count; i++) 
                {
                    // The key column is fixed first, and each arylCol column follows with its own
                    // leading comma. Example: with arylCol {employeeid, filename}, the statement
                    // is INSERT INTO t_document (documentid,employeeid,filename) VALUES
                    // ('k','e','f').
                    strSql ="INSERT INTO t_document (documentid";
                    for (int j=0; j<arylCol.Count; j++) 
                    {
                        strSql +=",";
                        strSql +=arylCol[j];
                    }
                    // An added row with an empty key receives NewID, stored back into the row so
                    // the view shows the key that was inserted.
                    if(dv[i]["documentid"].ToString().Length==0)
                    {
                        dv[i]["documentid"]=NewID;
                    }
                    // The key is written from the row after any NewID assignment, always quoted
                    // and never as null.
                    strSql +=") VALUES ('" + StringConvert.ToSqlString(dv[i]["documentid"].ToString())+ "'";
                    for (int j=0; j<arylCol.Count; j++) 
                    {
                        strSql +=",";
                        // Non-key values are quoted untrimmed here, unlike in the update pass.
                        if (dv[i][arylCol[j].ToString()].ToString().Trim().Length ==0)
                            strSql +="null";
                        else
                            strSql +="'" + StringConvert.ToSqlString (dv[i][arylCol[j].ToString()].ToString()) + "'";
                    }
                    strSql +=")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                }
                // Deleted rows are read through the view with their original values. Each is
                // removed by Delete() via IDValue, and a false result is thrown so the batch rolls
                // back.
                dv.RowStateFilter= DataViewRowState.Deleted;
                for (int i=0; i<dv.Count; i++) 
                {
                    IDValue=dv[i]["documentid"].ToString();
                    if (!Delete()) throw new Exception("删除记录失败");
                }
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                // Accepting changes after the commit marks every row Unchanged and drops deleted
                // rows, so a later UpdateRows call does not resend them. On failure this step is
                // skipped and the changes stay pending.
                dv.Table.AcceptChanges();
                erg=true;
            } 
            catch (Exception e) 
            {
                // Rolls back whatever the passes had sent before the exception.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException ("更新多条记录失败", e.Message);
            }
            // Runs on success and failure alike, returning the view to showing all current rows.
            dv.RowStateFilter= DataViewRowState.CurrentRows;
            return erg;
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        public virtual bool Insert()
        {
            bool erg=false;
            // The key always comes from NewID, so any DOCUMENTID set beforehand is replaced. To
            // insert under a chosen key, assign NewID instead.
            DOCUMENTID=NewID;
            string strSql="INSERT INTO t_document(";
            string strSql2=") VALUES (";
            // The documentid pair opens both lists without a comma; each later non-null field adds
            // a column and a value with a leading comma.
            if (DOCUMENTID != null)
            {
                strSql +="documentid";
                strSql2 +="'" + StringConvert.ToSqlString(DOCUMENTID) +"'";
            }
            if (EMPLOYEEID != null) 
            {
                strSql +=",";
                strSql2 +=",";
                strSql +="employeeid";
                strSql2 +="'" + StringConvert.ToSqlString(EMPLOYEEID) +"'";
            }
            if (DOCUMENTNAME != null) 
            {
                strSql +=",";
                strSql2 +=",";
                strSql +="documentname";
                strSql2 +="'" + StringConvert.ToSqlString(DOCUMENTNAME) +"'";
            }
            if (DOCUMENTTYPE != null) 
            {
                strSql +=",";
                strSql2 +=",";
                strSql +="documenttype";
                strSql2 +="'" + StringConvert.ToSqlString(DOCUMENTTYPE) +"'";
            }
            if (FILENAME != null) 
            {
                strSql +=",";
                strSql2 +=",";
                strSql +="filename";
                strSql2 +="'" + StringConvert.ToSqlString(FILENAME) +"'";
            }
            // As in Update, a blank ISCOPIED is omitted, so the database's own value for that
            // column applies to the new row.
            if (ISCOPIED != null && ISCOPIED.Trim().Length != 0) 
            {
                strSql +=",";
                strSql2 +=",";
                strSql +="iscopied";
                strSql2 +="'" + StringConvert.ToSqlString(ISCOPIED) +"'";
            }
            if (REMINDERDATE != null) 
            {
                strSql +=",";
                strSql2 +=",";
                strSql +="reminderdate";
                strSql2 +="'" + StringConvert.ToSqlString(REMINDERDATE) +"'";
            }
            if (CREATEDATE != null) 
            {
                strSql +=",";
                strSql2 +=",";
                strSql +="createdate";
                strSql2 +="'" + StringConvert.ToSqlString(CREATEDATE) +"'";
            }
            if (CHANGEDATE != null) 
            {
                strSql +=",";
                strSql2 +=",";
                strSql +="changedate";
                strSql2 +="'" + StringConvert.ToSqlString(CHANGEDATE) +"'";
            }
            if (DESCRIPTION != null) 
            {
                strSql +=",";
                strSql2 +=",";
                strSql +="description";
                strSql2 +="'" + StringConvert.ToSqlString(DESCRIPTION) +"'";
            }
            if (ASSOCIATEDID != null) 
            {
                strSql +=",";
                strSql2 +=",";
                strSql +="associatedid";
                strSql2 +="'" + StringConvert.ToSqlString(ASSOCIATEDID) +"'";
            }
            // Joins the column list and the value list. Example: with only EMPLOYEEID and FILENAME
            // set, the statement is INSERT INTO t_document(documentid,employeeid,filename) VALUES
            // ('k','e','f').
            strSql+=strSql2+")";
            try 
            {
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                erg=true;
            } 
            catch (Exception e) 
            {
                ProcessException ("插入记录失败", e.Message);
            }
            return erg;
        }

        /// <summary>
        /// 插入多条记录
        /// </summary>
        public virtual bool InsertRows( DataView dv )
        {
            bool erg=false;
            try 
            {
                // Here documentid is not excluded, so when it is in the view it is handled like
                // any other column in the generic lists.
                ArrayList arylCol = new ArrayList ();
                for (int i=0; i<DocumentEnColumn.Columns.Length; i++)
                {
                    if (dv.Table.Columns[DocumentEnColumn.Columns[i]] != null) 
                    {
                        arylCol.Add (DocumentEnColumn.Columns[i]);
                    }
                }
                DBAccessFactory.GetDBAccess().BeginTransaction();

                string strSql;
                // Inserts every row the view currently exposes, whatever its row state, so the
                // caller's RowStateFilter decides what is sent.
                for (int i=0; i<dv.Count; i++) 
                {
                    strSql ="INSERT INTO t_document (";
                    for (int j=0; j<arylCol.Count; j++) 
                    {
                        if (j > 0) 
                        {
                            strSql +=",";
                        }
                        strSql +=arylCol[j];
                    }
                    strSql +=") VALUES (";
                    // Unset values are DBNull, whose string form is empty, so the length test is
                    // what assigns NewID to them. This runs before the values loop, so the new key
                    // is what gets inserted.
                    if (dv[i]["documentid"] == null || dv[i]["documentid"].ToString().Length == 0)
                    {
                        dv[i]["documentid"] = NewID;
                    }
                    for (int j=0; j<arylCol.Count; j++) 
                    {
                        if (j > 0) 
                        {
                            strSql +=",";
                        }
                        // A blank value becomes null, and any other value is quoted untrimmed.
                        if (dv[i][arylCol[j].ToString()].ToString().Trim().Length ==0)
                            strSql +="null";
                        else
                            strSql +="'" + StringConvert.ToSqlString (dv[i][arylCol[j].ToString()].ToString()) + "'";
                    }
                    strSql +=")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                }
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                // Accepted only after a successful commit, marking the inserted rows Unchanged so
                // they are not sent again.
                dv.Table.AcceptChanges();
                erg=true;
            } 
            catch (Exception e) 
            {
                // Rolls back every INSERT of this batch; the view keeps its pending changes,
                // including any keys assigned above.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException ("新增多条记录失败", e.Message);
            }
            return erg;
        }
    }
}
