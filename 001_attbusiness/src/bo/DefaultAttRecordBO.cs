/*
 * Maps one row of the t_attrecord table onto string properties and builds SQL text to query,
 * count, delete, update and insert those rows, including saving a whole edited DataView in one
 * transaction. ATTRECORDID and IDValue share a single backing field, so the key that Retrieve,
 * Delete and Update act on is whichever of them was set last. Insert takes its key from NewID,
 * which either hands out a preset value once or asks the database layer for a fresh one. Every
 * caught exception goes to ProcessException, which raises FireBusinessError, and the default
 * handler writes the message to the log. Callers see failure only as false, null or -1.
 */
using System;
using System.Data;

using etier.business;
using etier.db;
using etier.util;

using att.business.bi;

namespace att.business.bo
{
    /// <summary>
    /// 默认考勤记录档业务对象
    /// </summary>
    public class DefaultAttRecordBO : DefaultAttRecordBI
    {
        /// <summary>
        /// Backing field behind both ATTRECORDID and IDValue, so writing either property changes
        /// the key used by Retrieve, Delete and Update.
        /// </summary>
        private string attrecordid;
        /// <summary>
        /// Raised by ProcessException with the error message and the operation text; extra handlers
        /// added by callers receive the same arguments as the default logging handler.
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError;
        
        /// <summary>
        /// 错误消息 显示类型 true=中文 false=其他语言
        /// </summary>
        private bool bChinese = true;
        /// <summary>
        /// 构造函数
        /// </summary>
        public  DefaultAttRecordBO()
        {
            // Subscribing here gives the event a handler before ProcessException can raise it, so
            // by default every reported error reaches the log.
            FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
        }
        
        /// <summary>
        /// 错误处理对象
        /// </summary>
        protected void ProcessException(string strOperateInfo,string strErrMsg)
        {
            // Each catch block funnels here instead of rethrowing, so the calling method goes on
            // to return its failure value after the handlers run.
            FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));   
        }
        
        /// <summary>
        /// 默认的异常处理
        /// </summary>
        protected void OnFireBusinessError(object sender,BusinessErrorEventArgs eventArgs)
        {
            // Only the error message is logged; the operation description carried in eventArgs is
            // not written.
            Log.AddLog(eventArgs.ErrMsg);
        }
        #region 属性

        /// <summary>
        /// 打卡编号  PK
        /// </summary>
        public string ATTRECORDID
        {
            get
            {
                return attrecordid;
            }
            set
            {
                attrecordid = value;
            }
        }
        /// <summary>
        /// 考勤机编号
        /// </summary>
        public string ATTMACHINEID
        {
            get;
            set;
        }
        /// <summary>
        /// 员工编号
        /// </summary>
        public string EMPLOYEEID
        {
            get;
            set;
        }
        /// <summary>
        /// 打卡登记号
        /// </summary>
        public string CARDNO
        {
            get;
            set;
        }
        /// <summary>
        /// 打卡日期
        /// </summary>
        public string  CHECKDATE
        {
            get;
            set;
        }
        /// <summary>
        /// 打卡时间
        /// </summary>
        public string CHECKTIME
        {
            get;
            set;
        }
        /// <summary>
        /// 打卡类型
        /// </summary>
        public string CHECKTYPE
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string DESCRIPTION
        {
            get;
            set;
        }

        /// <summary>
        /// 获取或设置 检索数据集是否显示中文列名
        /// </summary>
        public bool IsShowChineseColumnName
        {
            get
            {
                // Read by QueryByCondition to decide whether column captions are replaced;
                // defaults to true.
                return bChinese;
            }
            set
            {
                bChinese = value;
            }
        }

        /// <summary>
        /// 主键值
        /// </summary>
        public string IDValue
        {
            get
            {
                // Alias of ATTRECORDID over the same field; UpdateRows sets it to aim Delete at
                // each removed row.
                return attrecordid;
            }
            set
            {
                attrecordid = value;
            }
        }
        private string newid;
        /// <summary>
        /// 获取新生成的主键值
        /// </summary>
        public virtual string NewID
        {
            get
            {
                // With nothing preset, every read calls GetNewId for t_attrecord, so two reads
                // give two separate generated ids.
                if(newid==null)
                {
                    return DBAccessFactory.GetDBAccess().GetNewId("t_attrecord");
                }
                else
                {
                    // Clearing the preset before returning makes it one-shot: set NewID to "A1",
                    // the first read gives "A1", and the next read generates again.
                    string strid = newid;
                    newid = null;
                    return strid;
                }
            }
            set
            {
                // Stored value is consumed by the next read of NewID, normally the one inside
                // Insert.
                newid = value;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 依据特定条件 检索数据集
        /// </summary>
        /// <param name="strWhere">特定检索条件 不含WHERE</param>
        /// <returns>检索的数据集</returns>
        public virtual DataView QueryByCondition(string strWhere)
        {
            // Stays null when the query throws, so callers get null rather than an empty view.
            DataView dvSet = null;
            try
            {
                string sql = "SELECT attrecordid,attmachineid,employeeid,cardno,checkdate,checktime,checktype,"
                    + "description FROM t_attrecord";
                // The condition is appended as-is after " WHERE "; null or empty returns every
                // row. Example: "employeeid='E1'" gives "... FROM t_attrecord WHERE
                // employeeid='E1'".
                if (strWhere!=null && strWhere.Length>0)
                {
                    sql += " WHERE " + strWhere;
                }
                dvSet = DBAccessFactory.GetDBAccess().QueryDataView(sql,"t_attrecord");
                //是否显示中文列名
                if (IsShowChineseColumnName)
                {
                    // Only display captions change; column names stay lowercase, so code indexing
                    // the view by name is unaffected.
                    dvSet.Table.Columns["attrecordid"].Caption ="打卡编号";
                    dvSet.Table.Columns["attmachineid"].Caption ="考勤机编号";
                    dvSet.Table.Columns["employeeid"].Caption ="员工编号";
                    dvSet.Table.Columns["cardno"].Caption ="打卡登记号";
                    dvSet.Table.Columns["checkdate"].Caption ="打卡日期";
                    dvSet.Table.Columns["checktime"].Caption ="打卡时间";
                    dvSet.Table.Columns["checktype"].Caption ="打卡类型";
                    dvSet.Table.Columns["description"].Caption ="备注";
                }
            }
            catch(System.Exception ex)
            {
                // After reporting the error, the method returns null.
                ProcessException("检索数据集失败",ex.Message);
            }
            return dvSet;
        }

        /// <summary>
        /// 根据主键关连字段的值 检索单条记录
        /// </summary>
        public virtual bool Retrieve()
        {
            bool result = false;
            try
            {
                // Looks up the row by the current ATTRECORDID, passed through
                // StringConvert.ToSqlString before being quoted.
                string sql = "SELECT attrecordid,attmachineid,employeeid,cardno,checkdate,checktime,checktype,"
                    + "description FROM t_attrecord WHERE attrecordid='" + StringConvert.ToSqlString(ATTRECORDID) + "'";
                object[] row = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
                // A null row leaves every property as it was and the method returns false.
                if(row!=null)
                {
                    // The indices 0 to 7 follow the SELECT column order, so the two must be
                    // changed together. A database NULL becomes "" through DBNull.ToString, not
                    // null, which Update and Insert later treat as a value to write.
                    ATTRECORDID = row[0].ToString();
                    ATTMACHINEID = row[1].ToString();
                    EMPLOYEEID = row[2].ToString();
                    CARDNO = row[3].ToString();
                    CHECKDATE = row[4].ToString();
                    CHECKTIME = row[5].ToString();
                    CHECKTYPE = row[6].ToString();
                    DESCRIPTION = row[7].ToString();
                    result = true;
                }
            }
            catch(Exception ex)
            {
                ProcessException("检索单条记录失败",ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 依据特定条件 查询记录数
        /// </summary>
        /// <param name="strWhere">特定检索条件 不含WHERE</param>
        /// <returns>记录数</returns>
        public virtual int GetCountByCondition(string strWhere)
        {
            try
            {
                string sql = "SELECT COUNT(*) FROM t_attrecord";
                if (strWhere != null && strWhere.Length > 0)
                {
                    sql += " WHERE " + strWhere;
                }
                // The count comes back as the first cell of a single row and is converted to int
                // via its string form.
                object[] row = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
                if (row != null)
                {
                    return Convert.ToInt32(row[0].ToString());
                }
            }
            catch(Exception ex)
            {
                ProcessException("根据条件查询记录数失败", ex.Message);
            }
            // -1 covers both a thrown error and a null row, which keeps it distinct from a real
            // count of 0.
            return -1;
        }

        /// <summary>
        /// 根据主键关连字段的值 删除单条记录
        /// </summary>
        /// <returns>删除成功返回true 否则返回false</returns>
        public virtual bool Delete()
        {
            bool result = false;
            // An empty or null key returns false without touching the database or raising the
            // event. Unlike Update, the key is not trimmed here, so a key made only of spaces is
            // still sent.
            if (ATTRECORDID != null && ATTRECORDID.Length > 0)
            {
                try
                {
                    string sql = "DELETE FROM t_attrecord WHERE attrecordid='" + StringConvert.ToSqlString(ATTRECORDID) + "'";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                    // True once ExecNonQuery returns without throwing, even if no row had that
                    // key.
                    result = true;
                }
                catch (Exception ex)
                {
                    ProcessException("删除记录失败",ex.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// 依据特定条件 删除记录
        /// </summary>
        /// <param name="strWhere">特定条件 不含WHERE</param>
        /// <returns>删除成功返回true 否则返回false</returns>
        public virtual bool DeleteByCondition(string strWhere)
        {
            bool result = false;
            try
            {
                string sql = "DELETE FROM t_attrecord";
                // A null or empty condition leaves off the WHERE clause, so every row in
                // t_attrecord is deleted.
                if (strWhere != null && strWhere.Length > 0)
                {
                    sql += " WHERE " + strWhere;
                }
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                result = true;
            }
            catch (Exception ex)
            {
                ProcessException("根据条件删除记录失败", ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 更新单条记录
        /// </summary>
        /// <returns>更新成功返回true 否则返回false</returns>
        public virtual bool Update()
        {
            bool result = false;
            // A key that is blank after trimming sends the call to Insert, which assigns a new
            // key, instead of updating.
            if (ATTRECORDID != null && ATTRECORDID.Trim().Length > 0)
            {
                string sql = "UPDATE t_attrecord SET ";
                // Already true after the outer check, so the SET list always opens with
                // attrecordid and every later clause can start with a comma.
                if (ATTRECORDID != null && ATTRECORDID.Trim().Length>0)
                {
                    sql += "attrecordid='"+StringConvert.ToSqlString(ATTRECORDID)+"'";
                }
                
                // attmachineid is skipped when blank, but the other fields are skipped only when
                // null, so CARDNO = "" still writes cardno=''.
                if (ATTMACHINEID != null && ATTMACHINEID.Trim().Length > 0)
                {
                    sql += ",";sql += "attmachineid='"+StringConvert.ToSqlString(ATTMACHINEID)+"'";
                }
                
                if (EMPLOYEEID != null)
                {
                    sql += ",";sql += "employeeid='"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
                }
                
                if (CARDNO != null)
                {
                    sql += ",";sql += "cardno='"+StringConvert.ToSqlString(CARDNO)+"'";
                }
                
                if (CHECKDATE != null)
                {
                    sql += ",";sql += "checkdate='"+StringConvert.ToSqlString(CHECKDATE)+"'";
                }
                
                if (CHECKTIME != null)
                {
                    sql += ",";sql += "checktime='"+StringConvert.ToSqlString(CHECKTIME)+"'";
                }
                
                if (CHECKTYPE != null)
                {
                    sql += ",";sql += "checktype='"+StringConvert.ToSqlString(CHECKTYPE)+"'";
                }
                
                if (DESCRIPTION != null)
                {
                    sql += ",";sql += "description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
                }
                
                // Targets the row whose key equals the current ATTRECORDID.
                sql += " WHERE attrecordid='" + StringConvert.ToSqlString(ATTRECORDID) + "'";
                try
                {
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                    result = true;
                }
                catch(Exception ex)
                {
                    ProcessException("更新记录失败",ex.Message);
                }
            }
            else//insert
            {
                // With no usable key the record is inserted under a key from NewID.
                result = Insert();
            }
            return result;
        }

        /// <summary>
        /// 更新多条记录
        /// </summary>
        /// <returns>更新成功返回true 否则返回false</returns>
        public virtual bool UpdateRows(DataView dv)
        {
            bool result = false;
            try
            {
                // Collects each column listed in AttRecordEnColumn.Columns, except the key, that
                // exists in the view's table; both the UPDATE and INSERT statements use only
                // these, so columns absent from the view are never written.
                System.Collections.ArrayList fields = new System.Collections.ArrayList();
                for (int i = 0; i < AttRecordEnColumn.Columns.Length; i++)
                {
                     if (AttRecordEnColumn.Columns[i] != "attrecordid")
                     {
                         if (dv.Table.Columns[AttRecordEnColumn.Columns[i]] != null)
                         {
                             fields.Add(AttRecordEnColumn.Columns[i]);
                         }
                      }
                 }
                 // The update, insert and delete passes below share one transaction, committed
                 // after the delete pass or rolled back in the catch.
                 DBAccessFactory.GetDBAccess().BeginTransaction();
                 //modified dataview to update table
                 dv.RowStateFilter =DataViewRowState.ModifiedCurrent;
                 for (int i = 0; i < dv.Count; i++)
                 {
                     // Modified rows whose key is blank are skipped instead of producing an UPDATE
                     // with an empty key.
                     if (dv[i]["attrecordid"].ToString().Trim().Length > 0)
                     {
                         string sql = "UPDATE t_attrecord SET ";
                         for (int j = 0; j < fields.Count; j++)
                         {
                             if (j > 0) 
                             {
                                sql += ",";
                             }
                             // Values that are blank after trimming become SQL null; other values
                             // are trimmed and quoted. Example: cardno " " gives cardno=null, and
                             // " 12 " gives cardno='12'.
                             if (dv[i][fields[j].ToString()].ToString().Trim().Length == 0)
                             {
                                 sql += fields[j] + "=null";
                             }
                             else
                             {
                                 sql += fields[j] + "='" + StringConvert.ToSqlString(dv[i][fields[j].ToString()].ToString().Trim()) + "'";
                             }
                         }
                         sql += " WHERE attrecordid='" + StringConvert.ToSqlString(dv[i]["attrecordid"].ToString()) + "'";
                         DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                     }
                 }
                 //handle the new data
                 dv.RowStateFilter = DataViewRowState.Added;
                 // One id is fetched for each added row, and ids[i] pairs with the i-th row of the
                 // filtered view; a row that already has a key keeps it, and its generated id goes
                 // unused.
                 if (dv.Count > 0)
                 {
                     string[] ids = DBAccessFactory.GetDBAccess().GetNewIds("t_attrecord",dv.Count);
                     for (int i = 0; i < dv.Count; i++)
                     {
                         string sql = "INSERT INTO t_attrecord (attrecordid";
                         for (int j = 0; j < fields.Count; j++)
                         {
                             sql += ",";
                             sql += fields[j];
                         }
                         if(dv[i]["attrecordid"].ToString().Length==0)
                         {
                             // Writing the generated key into the row lets the caller's table show
                             // the stored key.
                             dv[i]["attrecordid"]=ids[i];
                         }
                         sql += ") VALUES ('" + StringConvert.ToSqlString(dv[i]["attrecordid"].ToString()) + "'";
                         for (int j = 0; j < fields.Count; j++)
                         {
                            sql += ",";
                             // Blank values become null here too, but non-blank values are quoted
                             // without trimming, unlike the update pass.
                             if (dv[i][fields[j].ToString()].ToString().Trim().Length == 0)
                             {
                                 sql += "null";
                             }
                             else
                             {
                                 sql += "'" + StringConvert.ToSqlString(dv[i][fields[j].ToString()].ToString()) + "'";
                             }
                         }
                         sql += ")";
                         DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                     }
                 }
                 //handle delete
                 dv.RowStateFilter = DataViewRowState.Deleted;
                 // Deleted rows are read through their original version, so their key is still
                 // available.
                 for (int i = 0; i < dv.Count; i++)
                 {
                     // Each deletion resets this object's key, which is left at the last deleted
                     // row's id when the loop ends.
                     IDValue=dv[i]["attrecordid"].ToString();
                     if (!Delete())
                     {
                         // Delete reports its own error and returns false; throwing here turns
                         // that into a rollback of the whole batch.
                         throw new Exception("删除记录失败");
                     }
                 }
                 // The commit happens before AcceptChanges, so row states are cleared only after
                 // the database has taken every change.
                 DBAccessFactory.GetDBAccess().EndTransaction(true);
                 dv.Table.AcceptChanges();
                 result = true;
            }
            catch (Exception ex)
            {
                // Rolling back leaves the DataTable's row states unchanged, so the same view can
                // be saved again.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("更新多条记录失败",ex.Message);
            }
            // The filter is reset on both success and failure so the caller's view shows its
            // ordinary current rows again.
            dv.RowStateFilter = DataViewRowState.CurrentRows;
            return result;
        }

        /// <summary>
        /// 插入单条记录
        /// </summary>
        /// <returns>插入成功返回true 失败返回false</returns>
        public virtual bool Insert()
        {
            bool result = false;
            // Any key already set is replaced here, so a chosen key must be supplied through the
            // NewID setter. Example: NewID = "K1" makes this insert use "K1".
            ATTRECORDID = NewID;
            string sql = "INSERT INTO t_attrecord(";
            string sqlValue = ") VALUES (";
            // The key column comes first so that each later column adds a comma to both the column
            // list and the values list.
            if (ATTRECORDID != null && ATTRECORDID.Trim().Length > 0)
            {
                sql += "attrecordid";
                sqlValue += "'"+StringConvert.ToSqlString(ATTRECORDID)+"'";
            }
            
            // Same field rules as Update: attmachineid is left out when blank, other fields only
            // when null.
            if (ATTMACHINEID != null && ATTMACHINEID.Trim().Length > 0)
            {
                sql += ",";
                sqlValue += ",";
                sql+="attmachineid";
                sqlValue += "'"+StringConvert.ToSqlString(ATTMACHINEID)+"'";
            }
            
            if (EMPLOYEEID != null)
            {
                sql += ",";
                sqlValue += ",";
                sql+="employeeid";
                sqlValue += "'"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
            }
            
            if (CARDNO != null)
            {
                sql += ",";
                sqlValue += ",";
                sql+="cardno";
                sqlValue += "'"+StringConvert.ToSqlString(CARDNO)+"'";
            }
            
            if (CHECKDATE != null)
            {
                sql += ",";
                sqlValue += ",";
                sql+="checkdate";
                sqlValue += "'"+StringConvert.ToSqlString(CHECKDATE)+"'";
            }
            
            if (CHECKTIME != null)
            {
                sql += ",";
                sqlValue += ",";
                sql+="checktime";
                sqlValue += "'"+StringConvert.ToSqlString(CHECKTIME)+"'";
            }
            
            if (CHECKTYPE != null)
            {
                sql += ",";
                sqlValue += ",";
                sql+="checktype";
                sqlValue += "'"+StringConvert.ToSqlString(CHECKTYPE)+"'";
            }
            
            if (DESCRIPTION != null)
            {
                sql += ",";
                sqlValue += ",";
                sql+="description";
                sqlValue += "'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
            }
            
            // Joins the two lists, for example "INSERT INTO t_attrecord(attrecordid,employeeid)
            // VALUES ('K1','E1')".
            sql += sqlValue + ")";
            try
            {
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                result = true;
            }
            catch (Exception ex) 
            {
                // The error is reported and false is returned, but ATTRECORDID keeps the key that
                // was tried.
                ProcessException("插入记录失败",ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 插入多条记录
        /// </summary>
        /// <returns>插入成功返回true 失败返回false</returns>
        public virtual bool InsertRows(DataView dv)
        {
            bool result = false;
            // A null or empty view returns false with no database work and no event.
            if(dv==null || dv.Count==0)
            {
                return false;
            }
           try
            {
                 System.Collections.ArrayList fields = new System.Collections.ArrayList();
                 // The ids are fetched before the transaction starts, one for each row in the view
                 // as currently filtered.
                 string[] ids = DBAccessFactory.GetDBAccess().GetNewIds("t_attrecord",dv.Count);
                 // Unlike UpdateRows, the key column is included here when the table has it, so it
                 // is written like any other field.
                 for (int i = 0; i < AttRecordEnColumn.Columns.Length; i++)
                 {
                     if (dv.Table.Columns[AttRecordEnColumn.Columns[i]] != null)
                     {
                         fields.Add(AttRecordEnColumn.Columns[i]);
                     }
                 }
                 DBAccessFactory.GetDBAccess().BeginTransaction();
                 for (int i = 0; i < dv.Count; i++)
                 {
                     string sql = "INSERT INTO t_attrecord (";
                     for (int j = 0; j < fields.Count; j++)
                     {
                         if (j > 0)
                         {
                             sql += ",";
                         }
                         sql += fields[j];
                     }
                     sql += ") VALUES (";
                     // A blank key is filled from ids[i] before the values are built, so the
                     // generated key goes into both the statement and the caller's row.
                     if(dv[i]["attrecordid"]==null || dv[i]["attrecordid"].ToString().Length==0)
                     {
                         dv[i]["attrecordid"]=ids[i];
                     }
                     for (int j = 0; j < fields.Count; j++)
                     {
                         if (j > 0)
                         {
                             sql += ",";
                         }
                         // Values that are blank after trimming become null; other values are
                         // quoted untrimmed.
                         if (dv[i][fields[j].ToString()].ToString().Trim().Length == 0)
                         {
                             sql += "null";
                         }
                         else
                         {
                             sql += "'" + StringConvert.ToSqlString(dv[i][fields[j].ToString()].ToString()) + "'";
                         }
                     }
                     sql += ")";
                     DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                 }
                 DBAccessFactory.GetDBAccess().EndTransaction(true);
                 // Runs only after a successful commit, marking the inserted rows unchanged so
                 // they are not saved twice.
                 dv.Table.AcceptChanges();
                 result = true;
            }
            catch (Exception ex)
            {
                // The rollback covers every insert in the batch, and the error is then reported
                // through the event.
                DBAccessFactory.GetDBAccess().EndTransaction(false);
                ProcessException("新增多条记录失败",ex.Message);
            }
            return result;
        }
        #endregion
    }
} 
