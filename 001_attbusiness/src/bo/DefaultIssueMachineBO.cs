/*
 * Reads and writes rows of the t_issuemachine table, either one record at a time through nine
 * string properties or many at a time through a DataView, by building SQL text and running it on
 * the object returned by DBAccessFactory.GetDBAccess(). The single-record methods work on the
 * property values: Update falls back to Insert when no id is set, and Insert takes its id from
 * NewID. The batch methods wrap their statements in a transaction and use the view's row states to
 * choose UPDATE, INSERT or DELETE. They accept the view's changes only after a commit. Errors
 * raised while querying or executing are caught, sent through ProcessException and turned into a
 * false, null or -1 result.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using etier.business;
using etier.business.common;
using etier.db;
using etier.util;
using att.business.bo;
using att.business.bi;
namespace att.business.bo
{
    /// <summary>
    /// One instance holds the column values of a single t_issuemachine row and also acts as the
    /// entry point for condition-based and batch operations on the whole table.
    /// </summary>
    public class DefaultIssueMachineBO:DefaultIssueMachineBI,BusinessInterface,BaseBI
    {
        #region 字段

        /// <summary>
        /// Each field mirrors the same-named column of t_issuemachine; a null value means "not
        /// set", which Update and Insert treat as "leave this column out of the statement".
        /// </summary>
        string issuemachineid;
        string machineno;
        string machinename;
        string spec;
        string connecttype;
        string ipaddress;
        string sdktype;
        string commpwd;
        string description;
        /// <summary>
        /// A one-shot id that NewID returns once before going back to the database generator.
        /// </summary>
        string newid;

        #endregion

        /// <summary>
        /// Multicast handler list for failures. The constructor always adds OnFireBusinessError, so
        /// the list starts non-empty and ProcessException can invoke it directly.
        /// </summary>
        BusinessErrorEventHandler businessError;

        public event BusinessErrorEventHandler FireBusinessError
        {
            // Synchronized accessors lock on the instance, so subscribing and unsubscribing from
            // several threads cannot lose a handler during the delegate combine.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                businessError += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                businessError -= value;
            }
        }

        /// <summary>
        /// Defaults to true, so QueryByCondition sets the Chinese column captions unless a caller
        /// turns this off.
        /// </summary>
        bool bChinese = true;

        public DefaultIssueMachineBO()
        {
            // Registers the logging handler first, so every reported failure is written to the log
            // before any external subscriber runs.
            businessError += new BusinessErrorEventHandler(OnFireBusinessError);
        }

        /// <summary>
        /// Raises the business error event with the message and a short operation label; all catch
        /// blocks in this class report through here instead of rethrowing.
        /// </summary>
        protected void ProcessException(string strOperateInfo, string strErrMsg)
        {
            businessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }

        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            // Only the error message is logged; the operation label in e is not.
            Log.AddLog(e.ErrMsg);
        }

        #region 属性

        public string ISSUEMACHINEID
        {
            get{return issuemachineid;}
            set{issuemachineid = value;}
        }
        public string MACHINENO
        {
            get{return machineno;}
            set{machineno = value;}
        }
        public string MACHINENAME
        {
            get{return machinename;}
            set{machinename = value;}
        }
        public string SPEC
        {
            get{return spec;}
            set{spec = value;}
        }
        public string CONNECTTYPE
        {
            get{return connecttype;}
            set{connecttype = value;}
        }
        public string IPADDRESS
        {
            get{return ipaddress;}
            set{ipaddress = value;}
        }
        public string SDKTYPE
        {
            get{return sdktype;}
            set{sdktype = value;}
        }
        public string COMMPWD
        {
            get{return commpwd;}
            set{commpwd = value;}
        }
        public string DESCRIPTION
        {
            get{return description;}
            set{description = value;}
        }

        #endregion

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
        /// Another accessor for issuemachineid, so setting IDValue and setting ISSUEMACHINEID
        /// change the same field; UpdateRows relies on this before calling Delete.
        /// </summary>
        public string IDValue
        {
            get{return issuemachineid;}
            set{issuemachineid = value;}
        }

        public virtual string NewID
        {
            get
            {
                // With no preset value, every read asks the database for a fresh id, so two reads
                // give two separate calls to GetNewId.
                if (newid == null)
                {
                    return DBAccessFactory.GetDBAccess().GetNewId("t_issuemachine");
                }
                // A preset value is handed out once and cleared. For example, after NewID = "A1"
                // the first read returns "A1" and the second read asks the generator again.
                string strId = newid;
                newid = null;
                return strId;
            }
            set
            {
                newid = value;
            }
        }


        #region 方法

        #region 检索

        /// <summary>
        /// 按条件检索获得DS 返回DataView数据集
        /// </summary>
        /// <param name="strWhere">查询条件，SQL的where子句</param>
        public virtual DataView QueryByCondition(string strWhere)
        {
            // Stays null if the query throws, so callers get null rather than an empty view on
            // failure.
            DataView dv = null;
            try
            {
                string strSQL = "SELECT issuemachineid,machineno,machinename,spec,connecttype,ipaddress,sdktype,commpwd,description FROM t_issuemachine";
                // The condition is appended verbatim after WHERE; a null or empty condition
                // returns every row in the table.
                if (strWhere != null && strWhere.Length > 0)
                {
                    strSQL += " WHERE " + strWhere; 
                }
                // The SELECT lists the nine columns explicitly, so the caption lookups below find
                // each column by name.
                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "t_issuemachine");
                // Only the DataColumn captions change; column names stay in English, so code that
                // indexes the view by column name works either way.
                if(this.IsShowChineseColumnName)
                {
                    dv.Table.Columns["issuemachineid"].Caption="发卡机编号";
                    dv.Table.Columns["machineno"].Caption="机器代码";
                    dv.Table.Columns["machinename"].Caption="名称";
                    dv.Table.Columns["spec"].Caption="发卡机型号";
                    dv.Table.Columns["connecttype"].Caption="通讯方式";
                    dv.Table.Columns["ipaddress"].Caption="通讯地址";
                    dv.Table.Columns["sdktype"].Caption="接口类型";
                    dv.Table.Columns["commpwd"].Caption="通讯密码";
                    dv.Table.Columns["description"].Caption="备注";            
                }
            }
            catch(Exception ex)
            {
                // If a caption assignment throws after the query succeeded, dv is already set and
                // the view is still returned.
                ProcessException("检索数据集失败", ex.Message);
            }

            return dv;
        }
        /// <summary>
        /// 到ID标识缺省到Id，检索获得指定一条记录
        /// </summary>
        public virtual bool Retrieve()
        {
            bool bRet = false;
            try
            {
                // Looks up the row by the current ISSUEMACHINEID; the id must be set before
                // calling.
                string strSQL = "SELECT issuemachineid,machineno,machinename,spec,connecttype,ipaddress,sdktype,commpwd,description FROM t_issuemachine WHERE issuemachineid='" + StringConvert.ToSqlString(this.ISSUEMACHINEID) + "'";
                object[] res = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                // A null result means no matching row, and the method returns false with the
                // properties left unchanged.
                if (res != null)
                {
                    // Ordinals 0 to 8 follow the column order in the SELECT above, so that order
                    // and these assignments must change together.
                    this.ISSUEMACHINEID=res[0].ToString();
                    this.MACHINENO=res[1].ToString();
                    this.MACHINENAME=res[2].ToString();
                    this.SPEC=res[3].ToString();
                    this.CONNECTTYPE=res[4].ToString();
                    this.IPADDRESS=res[5].ToString();
                    this.SDKTYPE=res[6].ToString();
                    this.COMMPWD=res[7].ToString();
                    this.DESCRIPTION=res[8].ToString();
                    bRet = true;
                }
            }
            catch(Exception ex)
            {
                ProcessException("检索单条记录失败", ex.Message);
            }

            return bRet;
        }
        #endregion

        #region 其他检索
        /// <summary>
        /// 按条件检索获得行数
        /// </summary>
        public virtual int GetCountByCondition(string strWhere)
        {
            try
            {
                // COUNT(*) with the same verbatim WHERE handling as QueryByCondition.
                string strSQL = "SELECT COUNT(*) FROM t_issuemachine";
                if (strWhere != null && strWhere.Length > 0)
                {
                    strSQL += " WHERE " + strWhere; 
                }
                object[] res = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
                if (res != null)
                {
                    // The count goes through ToString and Convert.ToInt32, so any numeric type
                    // returned by the provider is accepted.
                    return Convert.ToInt32(res[0].ToString());
                }
            }
            catch(Exception ex)
            {
                ProcessException("根据条件查询记录数失败", ex.Message);
            }
            // Returns -1 both on failure and when no record comes back, which keeps both cases
            // apart from a real count of zero.
            return -1;
        }
        #endregion

        #region 删除

        /// <summary>
        /// 删除当前记录
        /// </summary>
        public virtual bool Delete()
        {
            bool bRet = false;
            // An empty or null id makes the method return false without touching the database.
            // Unlike Update, a whitespace-only id is not rejected here.
            if(this.ISSUEMACHINEID != null && this.ISSUEMACHINEID.Length > 0)
            {
                try
                {		
                    string strSQL="DELETE FROM t_issuemachine WHERE issuemachineid='"+StringConvert.ToSqlString(this.ISSUEMACHINEID)+"'";

                    // The affected-row count is not checked, so deleting an id that does not exist
                    // still returns true.
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    bRet = true;
                }
                catch(Exception ex)
                {
                    ProcessException("删除记录失败", ex.Message);
                }
            }
            return bRet;
        }


        /// <summary>
        ///根据给定条件删除数据
        /// </summary>
        /// <param name="strWhere">条件，SQL的where子句</param>
        public virtual bool DeleteByCondition(string strWhere)
        {
            bool bRet = false;
            try
            {
                string strSQL="DELETE FROM t_issuemachine";
                // With a null or empty condition the statement has no WHERE clause and removes
                // every row of the table.
                if (strWhere != null && strWhere.Length > 0)
                {
                    strSQL += " WHERE " + strWhere; 
                }
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                bRet = true;
            }
            catch(Exception ex)
            {
                ProcessException("根据条件删除记录失败", ex.Message);
            }
            return bRet;
        }
        #endregion

        #region 改
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public virtual bool Update()
        {
            bool bRet = false;
            // A non-blank id means update in place; otherwise the object is treated as new and
            // inserted.
            if (this.ISSUEMACHINEID != null && this.ISSUEMACHINEID.Trim().Length>0)
            {
                string strSQL = "UPDATE t_issuemachine SET ";
                // Always true once the outer check passed, so issuemachineid is always the first
                // SET item and each later item can safely start with a comma.
                if (this.ISSUEMACHINEID != null && this.ISSUEMACHINEID.Trim().Length > 0)
                {
                    strSQL += "issuemachineid='" + StringConvert.ToSqlString(this.ISSUEMACHINEID) + "'";
                }
                // Null properties are left out, so their columns keep their stored values; an
                // empty string is written as ''. For example, with id "7" and only MACHINENO =
                // "M1" set, the statement is UPDATE t_issuemachine SET
                // issuemachineid='7',machineno='M1' WHERE issuemachineid='7'.
                if (this.MACHINENO != null)
                {
                    strSQL += ",";
                    strSQL += "machineno='" + StringConvert.ToSqlString(this.MACHINENO) + "'";
                }
                if (this.MACHINENAME != null)
                {
                    strSQL += ",";
                    strSQL += "machinename='" + StringConvert.ToSqlString(this.MACHINENAME) + "'";
                }
                if (this.SPEC != null)
                {
                    strSQL += ",";
                    strSQL += "spec='" + StringConvert.ToSqlString(this.SPEC) + "'";
                }
                if (this.CONNECTTYPE != null)
                {
                    strSQL += ",";
                    strSQL += "connecttype='" + StringConvert.ToSqlString(this.CONNECTTYPE) + "'";
                }
                if (this.IPADDRESS != null)
                {
                    strSQL += ",";
                    strSQL += "ipaddress='" + StringConvert.ToSqlString(this.IPADDRESS) + "'";
                }
                if (this.SDKTYPE != null)
                {
                    strSQL += ",";
                    strSQL += "sdktype='" + StringConvert.ToSqlString(this.SDKTYPE) + "'";
                }
                if (this.COMMPWD != null)
                {
                    strSQL += ",";
                    strSQL += "commpwd='" + StringConvert.ToSqlString(this.COMMPWD) + "'";
                }
                if (this.DESCRIPTION != null)
                {
                    strSQL += ",";
                    strSQL += "description='" + StringConvert.ToSqlString(this.DESCRIPTION) + "'";
                }
                // The row is matched on the same id that is written, so this method cannot change
                // a record's id.
                strSQL += " WHERE issuemachineid='" + StringConvert.ToSqlString(this.ISSUEMACHINEID) + "'";
                try
                {
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    bRet = true;
                }
                catch(Exception ex)
                {
                    ProcessException("更新记录失败", ex.Message);
                }
            }
            else
            {
                // Insert replaces ISSUEMACHINEID with a new id, so after this branch the property
                // holds the generated key.
                bRet = this.Insert();
            }

            return bRet;
        }


        /// <summary>
        /// 更新多条记录（增+改+删）
        /// </summary>
        /// <param name="dv">要保存的数据</param>
        public virtual bool UpdateRows(System.Data.DataView dv)
        {
            bool bRet = false;
            try
            {
                // Collects the updatable columns: the names in IssueMachineEnColumn.Columns that
                // also exist in the view's table, without the key. DataColumnCollection returns
                // null for a missing name, which filters out absent columns.
                ArrayList arrColumnName = new ArrayList();
                for(int i=0;i<IssueMachineEnColumn.Columns.Length;i++)
                {
                    if(IssueMachineEnColumn.Columns[i] != "issuemachineid" && dv.Table.Columns[IssueMachineEnColumn.Columns[i]] != null)
                    {
                        arrColumnName.Add(IssueMachineEnColumn.Columns[i]);
                    }
                }

                // The updates, inserts and deletes below run inside one transaction, ended with
                // commit or rollback further down.
                DBAccessFactory.GetDBAccess().BeginTransaction();

                // Each filter change re-indexes the view, so dv[i] in each loop only sees rows of
                // that state.
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                string strSQL;
                //更新已有行
                for (int i = 0; i < dv.Count; i++)
                {
                    // Modified rows whose id is blank are skipped without an error.
                    if (dv[i]["issuemachineid"].ToString().Trim().Length > 0)
                    {
                        strSQL = "UPDATE t_issuemachine SET ";
                        for (int j = 0; j < arrColumnName.Count; j++)
                        {
                            if(j > 0)
                            {
                                strSQL += ",";
                            }
                            //如果值是空字符串，则更新为NULL

                            
                            if(dv[i][arrColumnName[j].ToString()].ToString().Trim().Length==0)
                            {
                                // A blank or whitespace-only cell clears the column to NULL, so a
                                // user can empty a field from a grid.
                                strSQL+=arrColumnName[j]+"=null";
                            }
                            else
                            {
                                // Non-blank values are trimmed before being written in this pass.
                                strSQL+=arrColumnName[j]+"='"+StringConvert.ToSqlString(dv[i][arrColumnName[j].ToString()].ToString().Trim()) + "'";
                            }
                        }
                        // The WHERE clause uses the current id value of the row.
                        strSQL += " WHERE issuemachineid='" + StringConvert.ToSqlString(dv[i]["issuemachineid"].ToString())+"'";

                        DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    }
                }


                //增加新行
                dv.RowStateFilter = DataViewRowState.Added;
                // Added rows: each one becomes an INSERT with the key first and then every column
                // in arrColumnName.
                for (int i = 0; i < dv.Count; i++)
                {
                    //构造INSERT SQL
                    strSQL = "INSERT INTO t_issuemachine (issuemachineid";
                    for (int j = 0; j < arrColumnName.Count; j++)
                    {
                        strSQL += ",";
                        strSQL += arrColumnName[j];													 
                    }

                    //如果没有指定新的标识ID值，则找标识发生器
                    if(dv[i]["issuemachineid"].ToString().Length==0)
                    {
                        // An empty key is filled from NewID and written back into the row, so the
                        // caller's table holds the generated id after saving. A rollback does not
                        // undo this.
                        dv[i]["issuemachineid"] = NewID;
                    }

                    // Values are written in the same order as the column list built above.
                    strSQL += ") VALUES ('" + StringConvert.ToSqlString(dv[i]["issuemachineid"].ToString())+"'";
                    for(int j=0;j<arrColumnName.Count;j++)
                    {
                        strSQL += ",";
						
                        //如果值是空字符串，则插入NULL
                        if(dv[i][arrColumnName[j].ToString()].ToString().Trim().Length==0)
                        {
                            // Blank cells are inserted as NULL; unlike the update pass, non-blank
                            // values are written untrimmed.
                            strSQL+="null";
                        }
                        else
                        {
                            strSQL+="'"+StringConvert.ToSqlString(dv[i][arrColumnName[j].ToString()].ToString())+"'";
                        }											 
                    }
                    strSQL += ")";

                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                }

                //删除DataTable中标记为删除的行
                dv.RowStateFilter = DataViewRowState.Deleted;
                // Deleted rows are read through the view, which for this filter gives the original
                // row version, so the id is still readable.
                for (int i = 0; i < dv.Count; i++)
                {
                    // This overwrites the id held by this object as a side effect; after the loop
                    // it holds the last deleted id.
                    this.IDValue=dv[i]["issuemachineid"].ToString();
                    if (!this.Delete())
                    {
                        // Delete catches its own errors and only returns false, so throwing here
                        // is what sends control to the rollback path.
                        throw new Exception("删除记录失败");
                    }
                }


                // Commit comes before AcceptChanges, so the view's row states are reset only when
                // the database changes are stored.
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                // Clears all Added, Modified and Deleted marks, so calling UpdateRows again does
                // not re-save the same rows.
                dv.Table.AcceptChanges();
                bRet = true;
            }
            catch(Exception ex)
            {
                // After a rollback the row states are left as they were, so the same view can be
                // saved again.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("更新多条记录失败", ex.Message);
            }

            // Runs on both success and failure, so the caller's view always goes back to showing
            // current rows.
            dv.RowStateFilter = DataViewRowState.CurrentRows;

            return bRet;
        }


        #endregion

        #region 增

        /// <summary>
        /// 插入当前数据对象，在成功地插入数据库后，回填最新产生的ID
        /// </summary>
        public virtual bool Insert()
        {
            bool bRet = false;
            // Any id already in ISSUEMACHINEID is replaced by NewID: either a preset one-shot
            // value or a freshly generated id.
            this.ISSUEMACHINEID=this.NewID;
            string strSQL="INSERT INTO t_issuemachine(";
            string strValues =") VALUES (";

            // The key opens both the column list and the value list, which is why every later item
            // starts with a comma.
            if (this.ISSUEMACHINEID != null && this.ISSUEMACHINEID.Trim().Length > 0)
            {
                strSQL += "issuemachineid";
                strValues += "'" + StringConvert.ToSqlString(this.ISSUEMACHINEID) + "'";
            }
            // Null properties are left out of the INSERT; empty strings are inserted as ''.
            if (this.MACHINENO != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "machineno";
                strValues += "'" + StringConvert.ToSqlString(
                    this.MACHINENO) + "'";
            }
            if (this.MACHINENAME != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "machinename";
                strValues += "'" + StringConvert.ToSqlString(
                    this.MACHINENAME) + "'";
            }
            if (this.SPEC != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "spec";
                strValues += "'" + StringConvert.ToSqlString(
                    this.SPEC) + "'";
            }
            if (this.CONNECTTYPE != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "connecttype";
                strValues += "'" + StringConvert.ToSqlString(
                    this.CONNECTTYPE) + "'";
            }
            if (this.IPADDRESS != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "ipaddress";
                strValues += "'" + StringConvert.ToSqlString(
                    this.IPADDRESS) + "'";
            }
            if (this.SDKTYPE != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "sdktype";
                strValues += "'" + StringConvert.ToSqlString(
                    this.SDKTYPE) + "'";
            }
            if (this.COMMPWD != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "commpwd";
                strValues += "'" + StringConvert.ToSqlString(
                    this.COMMPWD) + "'";
            }
            if (this.DESCRIPTION != null)
            {
                strSQL += ",";
                strValues += ",";
                strSQL += "description";
                strValues += "'" + StringConvert.ToSqlString(
                    this.DESCRIPTION) + "'";
            }
            // For example, with id "9" and only MACHINENAME = "X" set, the result is INSERT INTO
            // t_issuemachine(issuemachineid,machinename) VALUES ('9','X').
            strSQL += strValues + ")";

            try
            {
                // On failure ISSUEMACHINEID keeps the id taken from NewID, even though no row was
                // written.
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                bRet = true;
            }
            catch(Exception ex)
            {
                ProcessException("插入记录失败", ex.Message);
            }

            return bRet;
        }

        #region 批量操作

        /// <summary>
        /// 新增多条记录
        /// </summary>
        /// <param name="dv">要保存的数据</param>
        public virtual bool InsertRows(System.Data.DataView dv)
        {
            bool bRet = false;
            try
            {
                // Unlike UpdateRows, the key column stays in the list, so ids already present in
                // the view are inserted as given.
                ArrayList arrColumnName = new ArrayList();
                for(int i=0;i<IssueMachineEnColumn.Columns.Length;i++)
                {
                    if(dv.Table.Columns[IssueMachineEnColumn.Columns[i]] != null)
                    {
                        arrColumnName.Add(IssueMachineEnColumn.Columns[i]);
                    }
                }

                // All inserts share one transaction, so a single failing row rolls back the whole
                // batch.
                DBAccessFactory.GetDBAccess().BeginTransaction();

                {
                    string strSQL;
                    //增加新行
                    for (int i = 0; i < dv.Count; i++)
                    {
                        //构造INSERT SQL
                        strSQL = "INSERT INTO t_issuemachine (";
                        // RowStateFilter is not changed, so every row visible under the view's
                        // current filter is inserted, whatever its row state.
                        for (int j = 0; j < arrColumnName.Count; j++)
                        {
                            if(j>0)
                            {
                                strSQL += ",";
                            }
                            strSQL += arrColumnName[j];								
                        }
                        strSQL +=") VALUES (";

                        //如果没有指定新的标识ID值，则找标识发生器
                        if(dv[i]["issuemachineid"]==null || dv[i]["issuemachineid"].ToString().Length==0)
                        {
                            // A DBNull key gives an empty string from ToString, so it also gets a
                            // new id here. The view's table must have an issuemachineid column, or
                            // this lookup throws and the batch rolls back.
                            dv[i]["issuemachineid"] = NewID;
                        }

                        // Values follow the column order of arrColumnName, and blank cells become
                        // NULL as in UpdateRows.
                        for(int j=0;j<arrColumnName.Count;j++)
                        {
                            if(j>0)
                            {
                                strSQL += ",";
                            }
							
                            //如果值是空字符串，则插入NULL
                            if(dv[i][arrColumnName[j].ToString()].ToString().Trim().Length==0)
                            {
                                strSQL+="null";
                            }
                            else
                            {
                                strSQL+="'"+StringConvert.ToSqlString(dv[i][arrColumnName[j].ToString()].ToString())+"'";
                            }
                        }
                        strSQL += ")";

                        // Each row is sent as its own statement inside the open transaction.
                        DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    }
                }

                // After the commit all rows are marked unchanged, including rows whose ids were
                // filled in above.
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                dv.Table.AcceptChanges();
                bRet = true;
            }
            catch(Exception ex)
            {
                // Rolls back every insert from this call; ids already written into the view stay
                // in place.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("新增多条记录失败", ex.Message);
            }

            return bRet;
        }
        #endregion

        #endregion

        #endregion
    }
}
