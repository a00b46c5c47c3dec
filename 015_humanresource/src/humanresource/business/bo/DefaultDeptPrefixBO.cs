/*
 * Maps one row of the t_deptprefix table onto five string fields and reads and writes it through
 * the DBAccessFactory data layer. Retrieve, Update, Insert and Delete act on the object's current
 * field values, with DEPTID as the key. QueryByCondition, GetCountByCondition and
 * DeleteByCondition take a raw WHERE fragment. UpdateRows and InsertRows send a DataView's rows
 * inside one transaction. Every caught failure goes to ProcessException and comes back as false,
 * null or -1 rather than an exception, so callers must check return values. Keys for new rows come
 * from NewID, which can be preset for one use.
 */
using System;
using System.Data;
using System.Collections;

using etier.util;
using etier.db;
using humanresource.business.bi;

namespace humanresource.business.bo
{
    public class DefaultDeptPrefixBO : DefaultDeptPrefixBI
    {	
        /// <summary>
        /// Column values of the one row this object stands for. Retrieve fills them, and Update,
        /// Insert and Delete read them, so their state carries over between calls on the same
        /// instance.
        /// </summary>
        private string deptid;
        private string prefix;
        private string digit;
        private string firstnumber;
        private string remarks;
        /// <summary>
        /// Raised for each caught database error. The constructor already subscribes
        /// OnFireBusinessError, so the event has at least that handler, and other listeners can add
        /// their own.
        /// </summary>
        public event etier.business.BusinessErrorEventHandler FireBusinessError;
        /// <summary>
        /// Defaults to true, so QueryByCondition sets the Chinese column captions unless a caller
        /// turns this off first.
        /// </summary>
        private bool bChinese = true;
        public DefaultDeptPrefixBO()
        {
            this.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
        }

        #region Helper
        protected void ProcessException (string strOperateInfo, string strErrMsg)
        {
            // The argument order differs from this method's own: BusinessErrorEventArgs receives
            // the error message first and the operation text second.
            FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }
        protected void OnFireBusinessError (Object sender, etier.business.BusinessErrorEventArgs e)
        {
            // Only the error message is logged; the operation text travels in the event args for
            // any other handler.
            etier.business.Log.AddLog (e.ErrMsg);
        }
        #endregion

        #region Getter/Setter
        /// <summary>
        ///  部门编号 
        /// </summary>
        public string DEPTID
        {
            get
            {
                return deptid;
            }
            set
            {
                deptid = value;
            }
        }
        /// <summary>
        ///  前缀 
        /// </summary>
        public string PREFIX
        {
            get
            {
                return prefix;
            }
            set
            {
                prefix = value;
            }
        }
        /// <summary>
        ///  位数 
        /// </summary>
        public string DIGIT
        {
            get
            {
                return digit;
            }
            set
            {
                digit = value;
            }
        }
        /// <summary>
        ///  起始编号 
        /// </summary>
        public string FIRSTNUMBER
        {
            get
            {
                return firstnumber;
            }
            set
            {
                firstnumber = value;
            }
        }
        /// <summary>
        ///  描述 
        /// </summary>
        public string REMARKS
        {
            get
            {
                return remarks;
            }
            set
            {
                remarks = value;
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
        /// Alias for the deptid field, the same value as DEPTID. UpdateRows sets it for each
        /// deleted row so that Delete() targets that key, which leaves the last deleted key in this
        /// object afterwards.
        /// </summary>
        public string IDValue 
        {
            get
            {
                return deptid;
            }
            set
            {
                deptid = value;
            }
        }

        /// <summary>
        /// 获得新的id PK
        /// </summary>
        private string newid;
        public string NewID
        {
            get 
            {
                // With nothing preset, each read asks the data layer for a fresh t_deptprefix key.
                // A value assigned through the setter is returned once and then cleared, so only
                // the next read sees it. Example: after NewID = "X", the first read returns "X"
                // and the second a generated key.
                if (newid == null)
                    return DBAccessFactory.GetDBAccess().GetNewId("t_deptprefix");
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
                string strSql="SELECT deptid,prefix,digit,firstnumber,remarks FROM t_deptprefix";
                // The condition is appended verbatim after WHERE, so it must be a complete SQL
                // predicate; null or empty selects the whole table.
                if(strWhere!= null && strWhere.Length!=0)
                {
                    strSql+=" WHERE "+strWhere;
                }
                dataview = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_deptprefix");
                // Captions change only display names. Column names stay as selected, and the batch
                // methods look up deptid by that name.
                if(this.IsShowChineseColumnName)
                {
                    dataview.Table.Columns["deptid"].Caption= "部门编号";
                    dataview.Table.Columns["prefix"].Caption= "前缀";
                    dataview.Table.Columns["digit"].Caption= "位数";
                    dataview.Table.Columns["firstnumber"].Caption= "起始编号";
                    dataview.Table.Columns["remarks"].Caption= "描述";
                }
            } 
            catch (Exception e) 
            {
                // After reporting, the method returns null; this also happens when the query ran
                // but a caption lookup threw.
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
                // A null DEPTID is sent as an empty key, so it matches only a row whose deptid is
                // ''. Values pass through StringConvert.ToSqlString before being quoted.
                string strSql="SELECT deptid,prefix,digit,firstnumber,remarks FROM t_deptprefix WHERE deptid='" + (DEPTID == null ? "" : StringConvert.ToSqlString(DEPTID)) +"'";
                Object[] objValues= DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
                // No matching row leaves every field untouched and returns false. On a match, all
                // five fields are overwritten in select-list order.
                if (objValues != null) 
                {
                    DEPTID= objValues[0].ToString();
                    PREFIX= objValues[1].ToString();
                    DIGIT= objValues[2].ToString();
                    FIRSTNUMBER= objValues[3].ToString();
                    REMARKS= objValues[4].ToString();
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
                string strSql ="SELECT COUNT(*) FROM t_deptprefix";
                if (strWhere != null && strWhere.Length !=0) 
                {
                    strSql +=" WHERE " + strWhere;
                }
                Object[]  objValues= DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
                if (objValues != null)
                {
                    // The count arrives as an object and is converted via its string form.
                    return Convert.ToInt32(objValues[0].ToString());
                }
            } 
            catch (Exception e)
            {
                ProcessException ("根据条件删除记录失败", e.Message);
            }
            // -1 marks both an empty result and a caught error, which sets it apart from a real
            // count of 0.
            return -1;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        public virtual bool Delete ()
        {
            bool erg=false;
            // Without a key, nothing is sent and false is returned. With one, true means the
            // statement ran, whether or not a row matched.
            if(DEPTID!=null && DEPTID.Length!=0)
            {
                try
                {
                    string strSql ="DELETE FROM t_deptprefix WHERE deptid='" + StringConvert.ToSqlString(DEPTID) +"'";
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
                string strSql ="DELETE FROM t_deptprefix";
                // A null or empty condition adds no WHERE, so every row of t_deptprefix is
                // deleted.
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
            // A non-blank key means update the existing row. A null or blank one falls through to
            // Insert, which obtains its own key.
            if(DEPTID!= null && DEPTID.Trim().Length!=0)
            {
                string strSql ="UPDATE t_deptprefix SET ";
                // Always true inside this branch, so the SET list starts with deptid and every
                // later column can lead with a comma.
                if(DEPTID!=null)
                {
                    strSql +="deptid='" + StringConvert.ToSqlString(DEPTID) +"'";
                }
                // Null fields are left out of the SET list and keep their stored values; an empty
                // string is written as ''.
                if(PREFIX!=null)
                {
                    strSql +=",";
                    strSql +="prefix='" + StringConvert.ToSqlString(PREFIX) +"'";
                }
                if(DIGIT!=null)
                {
                    strSql +=",";
                    strSql +="digit='" + StringConvert.ToSqlString(DIGIT) +"'";
                }
                if(FIRSTNUMBER!=null)
                {
                    strSql +=",";
                    strSql +="firstnumber='" + StringConvert.ToSqlString(FIRSTNUMBER) +"'";
                }
                if(REMARKS!=null)
                {
                    strSql +=",";
                    strSql +="remarks='" + StringConvert.ToSqlString(REMARKS) +"'";
                }
                strSql +=" WHERE deptid='" + StringConvert.ToSqlString(DEPTID) +"'";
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
                // Returns Insert's result, and afterwards DEPTID holds the newly assigned key.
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
                // Only columns named in DeptPrefixEnColumn.Columns that also exist in the view's
                // table are written. DataColumnCollection returns null for a missing name, which
                // filters that name out.
                ArrayList arylCol = new ArrayList ();
                for (int i=0; i<DeptPrefixEnColumn.Columns.Length; i++)
                {
                    if (dv.Table.Columns[DeptPrefixEnColumn.Columns[i]] != null) 
                    {
                        arylCol.Add (DeptPrefixEnColumn.Columns[i]);
                    }
                }
                // Updates, inserts and deletes all run in this one transaction. Any exception,
                // including the one thrown for a failed Delete, ends it with false in the catch.
                DBAccessFactory.GetDBAccess().BeginTransaction();
                string strSql;
                // The view is re-filtered three times, so dv.Count and dv[i] cover only modified
                // rows here, then added rows, then deleted rows, in that order.
                dv.RowStateFilter= DataViewRowState.ModifiedCurrent;
                for (int i=0; i<dv.Count; i++) 
                {
                    // Modified rows with a blank key are skipped rather than updated.
                    if(dv[i]["deptid"].ToString().Trim().Length!=0)
                    {
                        strSql ="UPDATE t_deptprefix SET ";
                        for (int j=0; j<arylCol.Count; j++) 
                        {
                            if (j > 0) 
                            {
                                strSql +=",";
                            }
                            // A value that is blank after trimming is written as SQL null;
                            // otherwise the trimmed value is quoted. Example: "  " gives
                            // prefix=null, and " AB " gives prefix='AB'.
                            if (dv[i][arylCol[j].ToString()].ToString().Trim().Length ==0)
                                strSql +=arylCol[j] +"=null";
                            else
                                strSql +=arylCol[j] +"='" + StringConvert.ToSqlString (dv[i][arylCol[j].ToString()].ToString().Trim()) +"'";
                        }
                        strSql +=" WHERE deptid='" + StringConvert.ToSqlString(dv[i]["deptid"].ToString())+ "'";
                        DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    }
                }
                // Each added row gets an INSERT listing the same columns as arylCol.
                dv.RowStateFilter= DataViewRowState.Added;
                for (int i=0; i<dv.Count; i++) 
                {
                    strSql ="INSERT INTO t_deptprefix (";
                    for (int j=0; j<arylCol.Count; j++) 
                    {
                        if (j > 0) 
                        {
                            strSql +=",";
                        }
                        strSql +=arylCol[j];
                    }
                    strSql +=") VALUES (";
                    // An added row with an empty key receives NewID. The key is written back into
                    // the row before the values loop reads it, so the INSERT and the DataView
                    // agree.
                    if(dv[i]["deptid"].ToString().Length==0)
                    {
                        dv[i]["deptid"]=NewID;
                    }
                    for (int j=0; j<arylCol.Count; j++) 
                    {
                        if (j > 0) 
                        {
                            strSql +=",";
                        }
                        // Unlike the update pass, a non-blank value is inserted untrimmed.
                        if (dv[i][arylCol[j].ToString()].ToString().Trim().Length ==0)
                            strSql +="null";
                        else
                            strSql +="'" + StringConvert.ToSqlString (dv[i][arylCol[j].ToString()].ToString()) + "'";
                    }
                    strSql +=")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                }
                // Deleted rows are read through the view with their original values, and each one
                // is removed by Delete() via IDValue. A false result is turned into an exception
                // so the whole batch rolls back.
                dv.RowStateFilter= DataViewRowState.Deleted;
                for (int i=0; i<dv.Count; i++) 
                {
                    IDValue=dv[i]["deptid"].ToString();
                    if (!Delete()) throw new Exception("删除记录失败");
                }
                // The DataTable's row states are not accepted here, so the view's changes stay
                // pending after a successful commit.
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                erg=true;
            } 
            catch (Exception e) 
            {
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
            // The key always comes from NewID, so any DEPTID set beforehand is replaced. To insert
            // under a chosen key, assign NewID instead.
            DEPTID=NewID;
            string strSql="INSERT INTO t_deptprefix(";
            string strSql2=") VALUES (";
            if (DEPTID != null)
            {
                strSql +="deptid";
                strSql2 +="'" + StringConvert.ToSqlString(DEPTID) +"'";
            }
            // Each non-null field adds a column and a value with a leading comma, since the deptid
            // pair opened both lists without one. Example: with only PREFIX and DIGIT set, the
            // statement is INSERT INTO t_deptprefix(deptid,prefix,digit) VALUES ('k','p','d').
            if (PREFIX != null) 
            {
                strSql +=",";
                strSql2 +=",";
                strSql +="prefix";
                strSql2 +="'" + StringConvert.ToSqlString(PREFIX) +"'";
            }
            if (DIGIT != null) 
            {
                strSql +=",";
                strSql2 +=",";
                strSql +="digit";
                strSql2 +="'" + StringConvert.ToSqlString(DIGIT) +"'";
            }
            if (FIRSTNUMBER != null) 
            {
                strSql +=",";
                strSql2 +=",";
                strSql +="firstnumber";
                strSql2 +="'" + StringConvert.ToSqlString(FIRSTNUMBER) +"'";
            }
            if (REMARKS != null) 
            {
                strSql +=",";
                strSql2 +=",";
                strSql +="remarks";
                strSql2 +="'" + StringConvert.ToSqlString(REMARKS) +"'";
            }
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
                // The column list is built once, the same way as in UpdateRows, and reused for
                // every row.
                ArrayList arylCol = new ArrayList ();
                for (int i=0; i<DeptPrefixEnColumn.Columns.Length; i++)
                {
                    if (dv.Table.Columns[DeptPrefixEnColumn.Columns[i]] != null) 
                    {
                        arylCol.Add (DeptPrefixEnColumn.Columns[i]);
                    }
                }
                DBAccessFactory.GetDBAccess().BeginTransaction();

                string strSql;
                // Every row the view currently exposes is inserted, whatever its row state, so the
                // caller's RowStateFilter decides what is sent.
                for (int i=0; i<dv.Count; i++) 
                {
                    strSql ="INSERT INTO t_deptprefix (";
                    for (int j=0; j<arylCol.Count; j++) 
                    {
                        if (j > 0) 
                        {
                            strSql +=",";
                        }
                        strSql +=arylCol[j];
                    }
                    strSql +=") VALUES (";
                    // Unset row values are DBNull rather than null, and DBNull's string form is
                    // empty, so the length test is what catches them. The view must have a deptid
                    // column, or this indexer throws and the batch rolls back.
                    if (dv[i]["deptid"] == null || dv[i]["deptid"].ToString().Length == 0)
                    {
                        dv[i]["deptid"] = NewID;
                    }
                    for (int j=0; j<arylCol.Count; j++) 
                    {
                        if (j > 0) 
                        {
                            strSql +=",";
                        }
                        // Blank values go in as null; others are quoted untrimmed.
                        if (dv[i][arylCol[j].ToString()].ToString().Trim().Length ==0)
                            strSql +="null";
                        else
                            strSql +="'" + StringConvert.ToSqlString (dv[i][arylCol[j].ToString()].ToString()) + "'";
                    }
                    strSql +=")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                }
                // Commits only after every row's INSERT ran; row states in the view are left as
                // they were.
                DBAccessFactory.GetDBAccess().EndTransaction(true);
                erg=true;
            } 
            catch (Exception e) 
            {
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException ("新增多条记录失败", e.Message);
            }
            return erg;
        }
    }
}
