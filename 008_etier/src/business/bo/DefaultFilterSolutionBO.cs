/*
 * Reads and writes rows of the u_filtersolution table, either one record at a time through the
 * seven string properties or many at once through a DataView. Each operation builds its SQL as
 * text, quotes values with StringConvert.ToSqlString and runs the statement through the object
 * returned by DBAccessFactory.GetDBAccess. Exceptions are caught and passed to ProcessException,
 * which raises FireBusinessError for the logging handler attached in the constructor, and the
 * methods then return false, null or -1 instead of throwing. The single-record calls act on
 * FILTERSOLUTIONID as already set, while Insert and the row methods draw new keys from NewID.
 */
using System;
using System.Data;

namespace etier.business.bo {
    /// <summary>
    /// Function:DefaultFilterSolutionBO
    /// </summary>
    public class DefaultFilterSolutionBO : etier.business.bi.DefaultFilterSolutionBI {
        /// <summary>
        /// Key of the record; the same field backs both FILTERSOLUTIONID and IDValue, so setting
        /// either one changes both.
        /// </summary>
        private string filtersolutionid;
        private string userid;
        private string tablename;
        private string filtername;
        private string displayfilter;
        private string dbfilter;
        private string description;
        /// <summary>
        /// Preset key that the next read of NewID consumes; while it is null, NewID asks the
        /// database for a key instead.
        /// </summary>
        private string newid;

        /// <summary>
        /// Raised by ProcessException; the constructor subscribes the logging handler, and callers
        /// may add their own listeners alongside it.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError;
        /// <summary>
        /// Defaults to true, so QueryByCondition sets Chinese captions unless
        /// IsShowChineseColumnName is turned off.
        /// </summary>
        private bool bChinese = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DefaultFilterSolutionBO()
        {
            // Attaching the logging handler here means FireBusinessError always has at least one
            // subscriber when ProcessException invokes it.
            this.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
        }

        /// <summary>
        /// Every catch block in the class routes through here, passing a description of the failed
        /// operation together with the exception message.
        /// </summary>
        protected void ProcessException(string strOperateInfo, string strErrMsg){
            FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }

        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e) {
            // Only ErrMsg is written to the log; this handler does not record the operation
            // description carried by the event.
            Log.AddLog(e.ErrMsg);
        }

        public string FILTERSOLUTIONID {
            get{ return filtersolutionid; }
            set{ filtersolutionid = value; }
        }
        public string USERID {
            get{ return userid; }
            set{ userid = value; }
        }
        public string TABLENAME {
            get{ return tablename; }
            set{ tablename = value; }
        }
        public string FILTERNAME {
            get{ return filtername; }
            set{ filtername = value; }
        }
        public string DISPLAYFILTER {
            get{ return displayfilter; }
            set{ displayfilter = value; }
        }
        public string DBFILTER {
            get{ return dbfilter; }
            set{ dbfilter = value; }
        }
        public string DESCRIPTION {
            get{ return description; }
            set{ description = value; }
        }
        
        public bool IsShowChineseColumnName {
            get{ return bChinese; }
            set{ bChinese = value; }
        }

        /// <summary>
        /// Alias of FILTERSOLUTIONID; UpdateRows sets it before each call to Delete.
        /// </summary>
        public string IDValue {
            get{ return filtersolutionid; }
            set{ filtersolutionid = value;}
        }
        /// <summary>
        /// Returns a preset value once and then goes back to fetching keys from the database.
        /// Example: after NewID = "A", the first read returns "A" and clears it, and the second
        /// read calls GetNewId("u_filtersolution").
        /// </summary>
        public virtual string NewID {
            get{
                if(newid == null){
                    return etier.db.DBAccessFactory.GetDBAccess().GetNewId("u_filtersolution");
                }
                string strID = newid;
                newid = null;
                return strID;
            }
            set{ newid = value; }
        }
        /// <summary>
        /// Returns every column of the table, filtered by strWhere when it is non-empty. The text
        /// is appended verbatim after WHERE, so it must be a complete condition. Returns null if
        /// the query or the captioning throws.
        /// </summary>
        public virtual DataView QueryByCondition(string strWhere){
            DataView dv =null;
            try{
                string strSQL = "SELECT filtersolutionid,userid,tablename,filtername,displayfilter,dbfilter,description FROM u_filtersolution";
                if(strWhere!=null && strWhere.Length>0){
                    strSQL += " WHERE "+strWhere;
                }
                dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "u_filtersolution");
                // Captions only change the display text; the column names stay as they are, so the
                // row methods can still find the columns by name.
                if(IsShowChineseColumnName){
                    dv.Table.Columns["filtersolutionid"].Caption = "详细过滤编号";
                    dv.Table.Columns["userid"].Caption = "用户编号";
                    dv.Table.Columns["tablename"].Caption = "表名";
                    dv.Table.Columns["filtername"].Caption = "过滤名称";
                    dv.Table.Columns["displayfilter"].Caption = "过滤条件";
                    dv.Table.Columns["dbfilter"].Caption = "数据库条件";
                    dv.Table.Columns["description"].Caption = "备注";
                }
            } catch(Exception exp) {
                ProcessException("检索数据集失败", exp.Message);
            }
            return dv;
        }

        /// <summary>
        /// Loads the record whose key equals FILTERSOLUTIONID and overwrites all seven properties,
        /// matching result positions to the SELECT column order. Returns false when no record comes
        /// back or on error, and the properties are then left unchanged.
        /// </summary>
        public virtual bool Retrieve(){
            bool bSucceed = false;
            try{
                string strSQL = "SELECT filtersolutionid,userid,tablename,filtername,displayfilter,dbfilter,description FROM u_filtersolution"+ " WHERE filtersolutionid='" + etier.util.StringConvert.ToSqlString(this.FILTERSOLUTIONID) + "'";
                object[] objs = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                if(objs!=null){
                    this.FILTERSOLUTIONID = objs[0].ToString();
                    this.USERID = objs[1].ToString();
                    this.TABLENAME = objs[2].ToString();
                    this.FILTERNAME = objs[3].ToString();
                    this.DISPLAYFILTER = objs[4].ToString();
                    this.DBFILTER = objs[5].ToString();
                    this.DESCRIPTION = objs[6].ToString();
                    bSucceed = true;
                }
            } catch(Exception exp) {
            ProcessException("检索单条记录失败", exp.Message);
            }
            return bSucceed;
        }

        /// <summary>
        /// Returns -1 when there is no result or on error, so callers can tell a failure apart from
        /// a real count of 0. strWhere is appended as in QueryByCondition.
        /// </summary>
        public virtual int GetCountByCondition(string strWhere){
            try{
                string strSQL = "SELECT COUNT(*) FROM u_filtersolution";
                if(strWhere!=null && strWhere.Length>0){
                    strSQL += " WHERE "+strWhere;
                }
                object[] countrow = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                if(countrow!=null){
                    return Convert.ToInt32(countrow[0].ToString());
                }
            } catch(Exception exp) {
            ProcessException("根据条件查询记录数失败", exp.Message);
            }
            return -1;
        }

        /// <summary>
        /// Does nothing and returns false when the key is null or empty. Otherwise, true means the
        /// statement ran, not that a row existed.
        /// </summary>
        public virtual bool Delete(){
            bool bSucceed = false;
            if(this.FILTERSOLUTIONID!=null && this.FILTERSOLUTIONID.Length>0){
                try{
                    string strSQL = "DELETE FROM u_filtersolution WHERE filtersolutionid='" + etier.util.StringConvert.ToSqlString(this.FILTERSOLUTIONID) + "'";
                    etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    bSucceed = true;
                } catch(Exception exp) {
            ProcessException("删除记录失败", exp.Message);
                }
            }
            return bSucceed;
        }

        /// <summary>
        /// With a null or empty strWhere no WHERE clause is added, so every row in the table is
        /// removed.
        /// </summary>
        public virtual bool DeleteByCondition(string strWhere){
            bool bSucceed = false;
            try{
                string strSQL = "DELETE FROM u_filtersolution";
                if(strWhere!=null && strWhere.Length>0){
                    strSQL += " WHERE "+strWhere;
                }
                etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                bSucceed = true;
            } catch(Exception exp) {
            ProcessException("根据条件删除记录失败", exp.Message);
            }
            return bSucceed;
        }

        /// <summary>
        /// With a non-blank key this runs an update; with a blank key it falls through to Insert,
        /// which assigns a new key.
        /// </summary>
        public virtual bool Update(){
            bool bSucceed = false;
            if(this.FILTERSOLUTIONID!=null && this.FILTERSOLUTIONID.Trim().Length>0){
                string strSQL = "UPDATE u_filtersolution SET ";
                if(this.FILTERSOLUTIONID!=null && this.FILTERSOLUTIONID.Trim().Length>0){
                    // The key is always the first SET item, so each later column can be prefixed
                    // with a comma. Example: key "7" with only USERID "u1" set gives SET
                    // filtersolutionid='7',userid='u1' WHERE filtersolutionid='7'.
                    strSQL += "filtersolutionid='" + etier.util.StringConvert.ToSqlString(this.FILTERSOLUTIONID) + "'";
                }
                // A null property is left out and keeps its stored value, while an empty string is
                // written as ''.
                if(this.USERID!=null){
                    strSQL += ",";
                    strSQL += "userid='"+etier.util.StringConvert.ToSqlString(this.USERID)+"'";
                }
                if(this.TABLENAME!=null){
                    strSQL += ",";
                    strSQL += "tablename='"+etier.util.StringConvert.ToSqlString(this.TABLENAME)+"'";
                }
                if(this.FILTERNAME!=null){
                    strSQL += ",";
                    strSQL += "filtername='"+etier.util.StringConvert.ToSqlString(this.FILTERNAME)+"'";
                }
                if(this.DISPLAYFILTER!=null){
                    strSQL += ",";
                    strSQL += "displayfilter='"+etier.util.StringConvert.ToSqlString(this.DISPLAYFILTER)+"'";
                }
                if(this.DBFILTER!=null){
                    strSQL += ",";
                    strSQL += "dbfilter='"+etier.util.StringConvert.ToSqlString(this.DBFILTER)+"'";
                }
                if(this.DESCRIPTION!=null){
                    strSQL += ",";
                    strSQL += "description='"+etier.util.StringConvert.ToSqlString(this.DESCRIPTION)+"'";
                }
                strSQL += " WHERE filtersolutionid='" + etier.util.StringConvert.ToSqlString(this.FILTERSOLUTIONID) + "'";
                try{
                    etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    bSucceed = true;
                } catch(Exception exp) {
            ProcessException("更新记录失败", exp.Message);
                }
            }else{
                bSucceed = Insert();
            }
            return bSucceed;
        }

        /// <summary>
        /// Writes a DataView's pending changes in one transaction: modified rows as UPDATE, added
        /// rows as INSERT and deleted rows through Delete. Any exception ends the transaction with
        /// false and makes the method return false. RowStateFilter is reset to CurrentRows in both
        /// cases.
        /// </summary>
        public virtual bool UpdateRows(DataView dv){
            bool bSucceed = false;
            try{
                System.Collections.ArrayList alist = new System.Collections.ArrayList();
                // Collects the known column names that the view's table actually has, skipping the
                // key so that it never appears in a SET list.
                for(int i=0;i<etier.business.bi.FilterSolutionEnColumn.Columns.Length;i++){
                    if(etier.business.bi.FilterSolutionEnColumn.Columns[i]!="filtersolutionid" && dv.Table.Columns[etier.business.bi.FilterSolutionEnColumn.Columns[i]]!=null){
                        alist.Add(etier.business.bi.FilterSolutionEnColumn.Columns[i]);
                    }
                }
                etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                for(int i=0;i<dv.Count;i++){
                    // Modified rows with a blank key are skipped.
                    if(dv[i]["filtersolutionid"].ToString().Trim().Length>0){
                        string strSQL = "UPDATE u_filtersolution SET ";
                        for(int j=0;j<alist.Count;j++){
                            if(j>0){
                                strSQL += ",";
                            }
                            // Blank or whitespace-only cells are stored as NULL; other values are
                            // trimmed before quoting.
                            if(dv[i][alist[j].ToString()].ToString().Trim().Length == 0){
                                strSQL += alist[j]+"=null";
                            }else{
                                strSQL += alist[j]+"='"+etier.util.StringConvert.ToSqlString(dv[i][alist[j].ToString()].ToString().Trim())+"'";
                            }
                        }
                        strSQL += " WHERE filtersolutionid='"+etier.util.StringConvert.ToSqlString(dv[i]["filtersolutionid"].ToString())+"'";
                        etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    }
                }
                
                dv.RowStateFilter = DataViewRowState.Added;
                for(int i=0;i<dv.Count;i++){
                    // The key column is written first and explicitly, because alist excludes it.
                    string strSQL = "INSERT INTO u_filtersolution (filtersolutionid";
                    for(int j=0;j<alist.Count;j++){
                        strSQL += ",";
                        strSQL += alist[j];
                    }
                    
                    // An added row without a key gets one from NewID, and the value is stored back
                    // into the row so the caller can see it.
                    if(dv[i]["filtersolutionid"].ToString().Length==0){
                        dv[i]["filtersolutionid"] = NewID;
                    }
                    strSQL += ") VALUES ('"+etier.util.StringConvert.ToSqlString(dv[i]["filtersolutionid"].ToString())+"'";
                    for(int j=0;j<alist.Count;j++){
                        strSQL += ",";
                        // Unlike the update branch, non-blank values are inserted without
                        // trimming.
                        if(dv[i][alist[j].ToString()].ToString().Trim().Length == 0){
                            strSQL += "null";
                        }else{
                            strSQL += "'"+etier.util.StringConvert.ToSqlString(dv[i][alist[j].ToString()].ToString())+"'";
                        }
                    }
                    strSQL += ")";
                    etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                }

                // Under this filter the view reads each row's original values, so the key of a
                // removed row is still available.
                dv.RowStateFilter = DataViewRowState.Deleted;
                for(int i=0;i<dv.Count;i++){
                    // Reuses the single-record Delete by pointing IDValue at the row; afterwards
                    // the object's key holds the key of the last deleted row.
                    IDValue = dv[i]["filtersolutionid"].ToString();
                    if(!Delete()){
                        // Delete reports failure as false, so it is turned into an exception here
                        // to reach the rollback path.
                        throw new Exception("删除记录失败");
                    }
                }
                etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
                // Resets the row states after the commit call so the same changes are not sent
                // again.
                dv.Table.AcceptChanges();
                bSucceed = true;
               
            } catch(Exception exp) {
                etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
            ProcessException("更新多条记录失败", exp.Message);
            }
            dv.RowStateFilter = DataViewRowState.CurrentRows;
            return bSucceed;
        }

        /// <summary>
        /// Always replaces FILTERSOLUTIONID with NewID first, so any key set beforehand is
        /// discarded unless it was preset through NewID.
        /// </summary>
        public virtual bool Insert(){
            bool bSucceed = false;
            FILTERSOLUTIONID = NewID;
            string strSQL = "INSERT INTO u_filtersolution(";
            string strSQLValue = ") VALUES (";
            if(this.FILTERSOLUTIONID!=null && this.FILTERSOLUTIONID.Trim().Length>0){
                strSQL += "filtersolutionid";
                strSQLValue += "'"+etier.util.StringConvert.ToSqlString(this.FILTERSOLUTIONID)+"'";
            }
            // Only non-null properties are inserted; the rest are left out of both lists. Example:
            // NewID "N1" and USERID "u1" produce INSERT INTO
            // u_filtersolution(filtersolutionid,userid) VALUES ('N1','u1').
            if(this.USERID!=null){
                strSQL += ",";
                strSQLValue += ",";
                strSQL += "userid";
                strSQLValue += "'"+etier.util.StringConvert.ToSqlString(this.USERID)+"'";
            }
            if(this.TABLENAME!=null){
                strSQL += ",";
                strSQLValue += ",";
                strSQL += "tablename";
                strSQLValue += "'"+etier.util.StringConvert.ToSqlString(this.TABLENAME)+"'";
            }
            if(this.FILTERNAME!=null){
                strSQL += ",";
                strSQLValue += ",";
                strSQL += "filtername";
                strSQLValue += "'"+etier.util.StringConvert.ToSqlString(this.FILTERNAME)+"'";
            }
            if(this.DISPLAYFILTER!=null){
                strSQL += ",";
                strSQLValue += ",";
                strSQL += "displayfilter";
                strSQLValue += "'"+etier.util.StringConvert.ToSqlString(this.DISPLAYFILTER)+"'";
            }
            if(this.DBFILTER!=null){
                strSQL += ",";
                strSQLValue += ",";
                strSQL += "dbfilter";
                strSQLValue += "'"+etier.util.StringConvert.ToSqlString(this.DBFILTER)+"'";
            }
            if(this.DESCRIPTION!=null){
                strSQL += ",";
                strSQLValue += ",";
                strSQL += "description";
                strSQLValue += "'"+etier.util.StringConvert.ToSqlString(this.DESCRIPTION)+"'";
            }
            strSQL += strSQLValue + ")";
            try{
                etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                bSucceed = true;
            } catch(Exception exp) {
            ProcessException("插入记录失败", exp.Message);
            }
            return bSucceed;
        }
        
        /// <summary>
        /// Inserts every row visible under the view's current RowStateFilter, whatever each row's
        /// state, in one transaction and then accepts the changes. Any failure ends the transaction
        /// with false and returns false.
        /// </summary>
        public virtual bool InsertRows(DataView dv){
            bool bSucceed = false;
            try{
                System.Collections.ArrayList alist = new System.Collections.ArrayList();
                for(int i=0;i<etier.business.bi.FilterSolutionEnColumn.Columns.Length;i++){
                    // Unlike in UpdateRows, the key column stays in alist, so it is inserted
                    // through the same loop as the other columns.
                    if(dv.Table.Columns[etier.business.bi.FilterSolutionEnColumn.Columns[i]]!=null){
                        alist.Add(etier.business.bi.FilterSolutionEnColumn.Columns[i]);
                    }
                }
                etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
                {
                    for(int i=0;i<dv.Count;i++){
                        string strSQL = "INSERT INTO u_filtersolution (";
                        for(int j=0;j<alist.Count;j++){
                            if(j>0){
                                strSQL += ",";
                            }
                            strSQL += alist[j];
                        }
                        strSQL += ") VALUES (";
                        
                        // Rows with a missing key are given one from NewID, and the row keeps that
                        // key.
                        if(dv[i]["filtersolutionid"] == null || dv[i]["filtersolutionid"].ToString().Length==0){
                            dv[i]["filtersolutionid"] = NewID;
                        }
                        for(int j=0;j<alist.Count;j++){
                            if(j>0){
                                strSQL += ",";
                            }
                            // Blank cells become NULL; other values are quoted without trimming.
                            if(dv[i][alist[j].ToString()].ToString().Trim().Length == 0){
                                strSQL += "null";
                            }else{
                                strSQL += "'"+etier.util.StringConvert.ToSqlString(dv[i][alist[j].ToString()].ToString())+"'";
                            }
                        }
                        strSQL += ")";
                        etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    }
                }
                etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
                dv.Table.AcceptChanges();
                bSucceed = true;
            } catch(Exception exp) {
                etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
            ProcessException("新增多条记录失败", exp.Message);
            }
            return bSucceed;
        }
    }
}
