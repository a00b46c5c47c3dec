/*
 * Reads and writes rows of u_flow_file, each of which links a flowid to a fileid under its own
 * flow_fileid key, either as one record through properties or as many through a DataView. SQL is
 * built as text, with values quoted by StringConvert.ToSqlString, and executed through
 * DBAccessFactory.GetDBAccess. Exceptions are caught and passed to ProcessException, which raises
 * FireBusinessError for the logging handler attached in the constructor, and the methods then
 * report false, null or -1. Insert and the row methods take new keys from NewID; the other methods
 * act on FLOW_FILEID as already set.
 */
using System;
using System.Data;

namespace etier.business.bo {
    /// <summary>
    /// Function:DefaultFlow_FileBO
    /// </summary>
    public class DefaultFlow_FileBO : etier.business.bi.DefaultFlow_FileBI {
        /// <summary>
        /// Key of the record, shared by FLOW_FILEID and IDValue.
        /// </summary>
        private string flow_fileid;
        private string flowid;
        private string fileid;
        /// <summary>
        /// Preset key that NewID returns once; while it is null, NewID asks the database for a key.
        /// </summary>
        private string newid;

        /// <summary>
        /// Raised by ProcessException; because of the constructor's subscription it always has at
        /// least the logging handler.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError;
        /// <summary>
        /// Defaults to true, so queries carry Chinese captions unless IsShowChineseColumnName is
        /// cleared.
        /// </summary>
        private bool bChinese = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DefaultFlow_FileBO()
        {
            this.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
        }

        protected void ProcessException(string strOperateInfo, string strErrMsg){
            // Every catch block routes through here, passing the exception message and a
            // description of the failed operation.
            FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }

        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e) {
            // Writes only ErrMsg to the log.
            Log.AddLog(e.ErrMsg);
        }

        public string FLOW_FILEID {
            get{ return flow_fileid; }
            set{ flow_fileid = value; }
        }
        public string FLOWID {
            get{ return flowid; }
            set{ flowid = value; }
        }
        public string FILEID {
            get{ return fileid; }
            set{ fileid = value; }
        }
        
        public bool IsShowChineseColumnName {
            get{ return bChinese; }
            set{ bChinese = value; }
        }

        public string IDValue {
            get{ return flow_fileid; }
            set{ flow_fileid = value;}
        }
        /// <summary>
        /// Returns a preset value once and then clears it; otherwise each read makes a new
        /// GetNewId("u_flow_file") call.
        /// </summary>
        public string NewID {
            get{
                if(newid == null){
                    return etier.db.DBAccessFactory.GetDBAccess().GetNewId("u_flow_file");
                }
                string strID = newid;
                newid = null;
                return strID;
            }
            set{ newid = value; }
        }
        /// <summary>
        /// Returns all three columns, optionally filtered by strWhere, which is appended verbatim
        /// after WHERE; returns null if the query throws. Captions change the display text only and
        /// leave the column names for the row methods.
        /// </summary>
        public virtual DataView QueryByCondition(string strWhere){
            DataView dv =null;
            try{
                string strSQL = "SELECT flow_fileid,flowid,fileid FROM u_flow_file";
                if(strWhere!=null && strWhere.Length>0){
                    strSQL += " WHERE "+strWhere;
                }
                dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "u_flow_file");
                if(IsShowChineseColumnName){
                    dv.Table.Columns["flow_fileid"].Caption = "流程附件编号";
                    dv.Table.Columns["flowid"].Caption = "流程编号";
                    dv.Table.Columns["fileid"].Caption = "文件编号";
                }
            } catch(Exception exp) {
                ProcessException("检索数据集失败", exp.Message);
            }
            return dv;
        }

        /// <summary>
        /// Looks up the row whose key equals FLOW_FILEID and copies its three columns into the
        /// properties by position. False means no row was returned or the query failed.
        /// </summary>
        public virtual bool Retrieve(){
            bool bSucceed = false;
            try{
                string strSQL = "SELECT flow_fileid,flowid,fileid FROM u_flow_file"+ " WHERE flow_fileid='" + etier.util.StringConvert.ToSqlString(this.FLOW_FILEID) + "'";
                object[] objs = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                if(objs!=null){
                    this.FLOW_FILEID = objs[0].ToString();
                    this.FLOWID = objs[1].ToString();
                    this.FILEID = objs[2].ToString();
                    bSucceed = true;
                }
            } catch(Exception exp) {
            ProcessException("检索单条记录失败", exp.Message);
            }
            return bSucceed;
        }

        /// <summary>
        /// Returns -1 when no row comes back or on error, which keeps it apart from a genuine count
        /// of 0.
        /// </summary>
        public virtual int GetCountByCondition(string strWhere){
            try{
                string strSQL = "SELECT COUNT(*) FROM u_flow_file";
                if(strWhere!=null && strWhere.Length>0){
                    strSQL += " WHERE "+strWhere;
                }
                object[] countrow = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                if(countrow!=null){
                    return Convert.ToInt32(countrow[0].ToString());
                }
            } catch(Exception exp) {
            ProcessException("根据条件删除记录失败", exp.Message);
            }
            return -1;
        }

        /// <summary>
        /// Returns false without touching the database when the key is null or empty.
        /// </summary>
        public virtual bool Delete(){
            bool bSucceed = false;
            if(this.FLOW_FILEID!=null && this.FLOW_FILEID.Length>0){
                try{
                    string strSQL = "DELETE FROM u_flow_file WHERE flow_fileid='" + etier.util.StringConvert.ToSqlString(this.FLOW_FILEID) + "'";
                    etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    bSucceed = true;
                } catch(Exception exp) {
            ProcessException("删除记录失败", exp.Message);
                }
            }
            return bSucceed;
        }

        /// <summary>
        /// A null or empty strWhere deletes every row in the table.
        /// </summary>
        public virtual bool DeleteByCondition(string strWhere){
            bool bSucceed = false;
            try{
                string strSQL = "DELETE FROM u_flow_file";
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
        /// Updates when the key is non-blank; otherwise inserts the record with a new key.
        /// </summary>
        public virtual bool Update(){
            bool bSucceed = false;
            if(this.FLOW_FILEID!=null && this.FLOW_FILEID.Trim().Length>0){
                string strSQL = "UPDATE u_flow_file SET ";
                if(this.FLOW_FILEID!=null && this.FLOW_FILEID.Trim().Length>0){
                    strSQL += "flow_fileid='" + etier.util.StringConvert.ToSqlString(this.FLOW_FILEID) + "'";
                }
                // Null or blank values are skipped here, so Update can never clear flowid or
                // fileid. Example: key "5", FLOWID "f1" and FILEID "" give SET
                // flow_fileid='5',flowid='f1' WHERE flow_fileid='5'.
                if(this.FLOWID!=null && this.FLOWID.Trim().Length>0){
                    strSQL += ",";
                    strSQL += "flowid='" + etier.util.StringConvert.ToSqlString(this.FLOWID) + "'";
                }
                if(this.FILEID!=null && this.FILEID.Trim().Length>0){
                    strSQL += ",";
                    strSQL += "fileid='" + etier.util.StringConvert.ToSqlString(this.FILEID) + "'";
                }
                strSQL += " WHERE flow_fileid='" + etier.util.StringConvert.ToSqlString(this.FLOW_FILEID) + "'";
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
        /// Sends a view's pending changes in one transaction, in this order: updates for modified
        /// rows, inserts for added rows, then deletes for removed rows. The filter is reset to
        /// CurrentRows afterwards whether or not the call succeeded.
        /// </summary>
        public virtual bool UpdateRows(DataView dv){
            bool bSucceed = false;
            try{
                System.Collections.ArrayList alist = new System.Collections.ArrayList();
                for(int i=0;i<etier.business.bi.Flow_FileEnColumn.Columns.Length;i++){
                    // The key is kept in alist, so it appears in the SET list (set to itself) and
                    // in the INSERT column list.
                    if(dv.Table.Columns[etier.business.bi.Flow_FileEnColumn.Columns[i]]!=null){
                        alist.Add(etier.business.bi.Flow_FileEnColumn.Columns[i]);
                    }
                }
                etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                for(int i=0;i<dv.Count;i++){
                    // Modified rows with a blank key are skipped.
                    if(dv[i]["flow_fileid"].ToString().Trim().Length>0){
                        string strSQL = "UPDATE u_flow_file SET ";
                        for(int j=0;j<alist.Count;j++){
                            if(j>0){
                                strSQL += ",";
                            }
                            // Whitespace-only cells are written as NULL; other values are trimmed.
                            if(dv[i][alist[j].ToString()].ToString().Trim().Length == 0){
                                strSQL += alist[j]+"=null";
                            }else{
                                strSQL += alist[j]+"='"+etier.util.StringConvert.ToSqlString(dv[i][alist[j].ToString()].ToString().Trim())+"'";
                            }
                        }
                        strSQL += " WHERE flow_fileid='"+etier.util.StringConvert.ToSqlString(dv[i]["flow_fileid"].ToString())+"'";
                        etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    }
                }
                
                dv.RowStateFilter = DataViewRowState.Added;
                for(int i=0;i<dv.Count;i++){
                    string strSQL = "INSERT INTO u_flow_file (";
                    for(int j=0;j<alist.Count;j++){
                        if(j>0){
                            strSQL += ",";
                        }
                        strSQL += alist[j];
                    }
                    strSQL += ") VALUES (";
                    
                    // Assigning the key before VALUES is built lets the alist loop pick it up, and
                    // the new key stays in the row.
                    if(dv[i]["flow_fileid"].ToString().Length==0){
                        dv[i]["flow_fileid"] = NewID;
                    }
                    for(int j=0;j<alist.Count;j++){
                        if(j>0){
                            strSQL += ",";
                        }
                        if(dv[i][alist[j].ToString()].ToString().Trim().Length == 0){
                            strSQL += "null";
                        }else{
                            strSQL += "'"+etier.util.StringConvert.ToSqlString(dv[i][alist[j].ToString()].ToString())+"'";
                        }
                    }
                    strSQL += ")";
                    etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                }

                // A DataRowView of a deleted row reads its original values, so the removed row's
                // key can still be read.
                dv.RowStateFilter = DataViewRowState.Deleted;
                for(int i=0;i<dv.Count;i++){
                    // Delete works on IDValue, so after this loop the object's key is the key of
                    // the last deleted row.
                    IDValue = dv[i]["flow_fileid"].ToString();
                    if(!Delete()){
                        // Turning a false result into an exception sends control to the rollback
                        // branch.
                        throw new Exception("删除记录失败");
                    }
                }
                etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
                // No AcceptChanges call follows, so rows keep their Added, Modified and Deleted
                // states after a successful call.
                bSucceed = true;
               
            } catch(Exception exp) {
                etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
            ProcessException("更新多条记录失败", exp.Message);
            }
            dv.RowStateFilter = DataViewRowState.CurrentRows;
            return bSucceed;
        }

        /// <summary>
        /// FLOW_FILEID is overwritten by NewID first, so a key assigned directly before the call is
        /// replaced.
        /// </summary>
        public virtual bool Insert(){
            bool bSucceed = false;
            FLOW_FILEID = NewID;
            string strSQL = "INSERT INTO u_flow_file(";
            string strSQLValue = ") VALUES (";
            if(this.FLOW_FILEID!=null && this.FLOW_FILEID.Trim().Length>0){
                strSQL += "flow_fileid";
                strSQLValue += "'"+etier.util.StringConvert.ToSqlString(this.FLOW_FILEID)+"'";
            }
            // Null or blank values are left out of both lists. Example: NewID "N2", FLOWID "f1"
            // and FILEID "d9" give INSERT INTO u_flow_file(flow_fileid,flowid,fileid) VALUES
            // ('N2','f1','d9').
            if(this.FLOWID!=null && this.FLOWID.Trim().Length>0){
                strSQL += ",";
                strSQLValue += ",";
                strSQL += "flowid";
                strSQLValue += "'"+etier.util.StringConvert.ToSqlString(this.FLOWID)+"'";
            }
            if(this.FILEID!=null && this.FILEID.Trim().Length>0){
                strSQL += ",";
                strSQLValue += ",";
                strSQL += "fileid";
                strSQLValue += "'"+etier.util.StringConvert.ToSqlString(this.FILEID)+"'";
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
        /// state, in one transaction. An exception ends the transaction with false and returns
        /// false.
        /// </summary>
        public virtual bool InsertRows(DataView dv){
            bool bSucceed = false;
            try{
                System.Collections.ArrayList alist = new System.Collections.ArrayList();
                for(int i=0;i<etier.business.bi.Flow_FileEnColumn.Columns.Length;i++){
                    if(dv.Table.Columns[etier.business.bi.Flow_FileEnColumn.Columns[i]]!=null){
                        alist.Add(etier.business.bi.Flow_FileEnColumn.Columns[i]);
                    }
                }
                etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
                {
                    for(int i=0;i<dv.Count;i++){
                        string strSQL = "INSERT INTO u_flow_file (";
                        for(int j=0;j<alist.Count;j++){
                            if(j>0){
                                strSQL += ",";
                            }
                            strSQL += alist[j];
                        }
                        strSQL += ") VALUES (";
                        
                        // Rows without a key receive one from NewID before their values are read.
                        if(dv[i]["flow_fileid"] == null || dv[i]["flow_fileid"].ToString().Length==0){
                            dv[i]["flow_fileid"] = NewID;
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
                // As in UpdateRows, the row states are not accepted here.
                bSucceed = true;
            } catch(Exception exp) {
                etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
            ProcessException("新增多条记录失败", exp.Message);
            }
            return bSucceed;
        }
    }
}
