/*
 * Maps the t_attrawrecord table onto one object with seven string properties, one per column, and
 * sends concatenated SQL through DBAccessFactory.GetDBAccess(). Retrieve, Update, Insert and
 * Delete act on the key in ATTRAWRECORDID, which IDValue shares, while the condition methods
 * append caller-supplied WHERE text. UpdateRows and InsertRows write a DataView's pending rows in
 * one transaction, take new keys in a batch from GetNewIds, and accept the table's changes only
 * after the commit. Caught failures raise FireBusinessError, which the constructor wires to Log,
 * and reach the caller as null, false or -1.
 */
using System;
using System.Data;
using System.Collections;

using etier.util;
using etier.db;
using etier.business;

namespace att.business.bo
{
   /// <summary>
   /// 考勤原始记录业务逻辑类
   /// 实现自：etier.business.BusinessInterface
   /// </summary>
    public class DefaultAttRawRecordBO:att.business.bi.DefaultAttRawRecordBI
    {

        /**************************** 成员变量定义与访问 ****************************/
    
        private string attrawrecordid;

        public string ATTRAWRECORDID {
            get { return attrawrecordid; }
            set { attrawrecordid = value; }
        }

        
        /// <summary>
        /// Unlike the other value fields, Update and Insert send this one only when it is non-blank
        /// after trimming. Null, empty and space-only values are all left out.
        /// </summary>
        private string attmachineid;

        public string ATTMACHINEID {
            get { return attmachineid; }
            set { attmachineid = value; }
        }

        
        private string cardno;

        public string CARDNO {
            get { return cardno; }
            set { cardno = value; }
        }

        
        /// <summary>
        /// Date and time are kept as plain strings and quoted as they stand in SQL. Their format is
        /// whatever the caller set or Retrieve's ToString produced.
        /// </summary>
        private string checkdate;

        public string CHECKDATE {
            get { return checkdate; }
            set { checkdate = value; }
        }

        
        private string checktime;

        public string CHECKTIME {
            get { return checktime; }
            set { checktime = value; }
        }

        
        private string checktype;

        public string CHECKTYPE {
            get { return checktype; }
            set { checktype = value; }
        }

        
        private string description;

        public string DESCRIPTION {
            get { return description; }
            set { description = value; }
        }

        
        /// <summary>
        /// Holds an id preset through NewID's setter. While it is null, each NewID read asks the
        /// database layer for a fresh id.
        /// </summary>
        private string newid = null;

        /// <summary>
        /// 业务错误事件
        /// </summary>
        public event BusinessErrorEventHandler FireBusinessError;


        /**************************** 成员函数定义与访问 ****************************/

        /// <summary>
        /// 构造函数
        /// </summary>
        public DefaultAttRawRecordBO():base()
        {
            // Attaching the logging handler here gives ProcessException a subscriber to invoke.
            // Handlers that callers add to the public event run alongside it.
            FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
        }


        /// <summary>
        /// 处理异常
        /// </summary>
        /// <param name="strOperateInfo">操作描述</param>
        /// <param name="strErrMsg">错误信息</param>
        protected void ProcessException(string strOperateInfo, string strErrMsg) {
            // BusinessErrorEventArgs takes the error message first and the operation text second,
            // the reverse of this method's parameter order.
            FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }

        /// <summary>
        /// 处理异常的委托方法
        /// </summary>
        /// <param name="sender">信息出处</param>
        /// <param name="e">完整的异常信息</param>
        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            // Only ErrMsg reaches the log, so this default handler drops the operation
            // description.
            Log.AddLog(e.ErrMsg);
        }

        /// <summary>
        /// Defaults to true, so QueryByCondition assigns captions unless a caller turns this off
        /// first.
        /// </summary>
        private bool bChinese = true;
        
        /// <summary>
        /// 是否显示列的中文名
        /// </summary>
        public bool IsShowChineseColumnName {
            get { return bChinese; }
            set { bChinese = value; }
        }

        
        /// <summary>
        /// 最主键
        /// </summary>
        public System.String IDValue {
            // Shares the field behind ATTRAWRECORDID. UpdateRows sets it row by row before calling
            // Delete.
            get { return attrawrecordid; }
            set { attrawrecordid = value; }
        }


        public virtual String NewID {
            get {
                // A preset id is returned once and cleared, so only the next read sees it. For
                // example, after setting NewID to "R7", the next Insert uses R7 and later ones
                // draw fresh ids.
                if (newid == null) {
                    return DBAccessFactory.GetDBAccess().GetNewId("t_attrawrecord");
                } else {
                    string strNew = newid;
                    newid = null;
                    return strNew; 
                }
            }
            set { newid = value; }

        }


        /// <summary>
        /// 按自定义条件检索数据
        /// </summary>
        /// <param name="strWhere">自定义条件</param>
        /// <returns>结果数据集</returns>
        public virtual DataView QueryByCondition(string strWhere) {
            DataView dv = null;
            try {
                string sql = "SELECT attrawrecordid,attmachineid,cardno,checkdate,checktime,checktype,description FROM t_attrawrecord";
                // A null or empty condition returns the whole table. Any other text follows WHERE
                // as given and must be valid SQL against t_attrawrecord.
                if (strWhere != null && strWhere.Length > 0) { 
                    sql += " WHERE " + strWhere;
                }
                dv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "t_attrawrecord");

                // Each caption is set to its own column name rather than a translated label.
                // ColumnName is unaffected either way.
                if (IsShowChineseColumnName) {
                    dv.Table.Columns["attrawrecordid"].Caption = "attrawrecordid";
                    dv.Table.Columns["attmachineid"].Caption = "attmachineid";
                    dv.Table.Columns["cardno"].Caption = "cardno";
                    dv.Table.Columns["checkdate"].Caption = "checkdate";
                    dv.Table.Columns["checktime"].Caption = "checktime";
                    dv.Table.Columns["checktype"].Caption = "checktype";
                    dv.Table.Columns["description"].Caption = "description";
                }
            } catch (Exception ex) {
                ProcessException("检索数据集失败", ex.Message);
            }
            // Null when the query threw, so callers must check before using the view.
            return dv;
        }

        /// <summary>
        /// BO的数据初始化
        /// </summary>
        /// <returns>是否初始化成功</returns>
        public virtual bool Retrieve() {
            bool retVal = false;
            try {
                // Selects by the current ATTRAWRECORDID. When QueryOneRecord returns null, the
                // properties keep their old values and the result is false.
                string sql = "SELECT attrawrecordid,attmachineid,cardno,checkdate,checktime,checktype,description FROM t_attrawrecord WHERE attrawrecordid='" + StringConvert.ToSqlString(ATTRAWRECORDID) + "'";
                object[] args = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
                if (args != null) {
                    // Values are copied by position, so this order must match the SELECT list: id,
                    // machine, card, date, time, type, description.
                    ATTRAWRECORDID=args[0].ToString();
                    ATTMACHINEID=args[1].ToString();
                    CARDNO=args[2].ToString();
                    CHECKDATE=args[3].ToString();
                    CHECKTIME=args[4].ToString();
                    CHECKTYPE=args[5].ToString();
                    DESCRIPTION=args[6].ToString();
                    retVal = true;
                }
            } catch (Exception ex) {
                ProcessException("检索单条记录失败", ex.Message);
            }
            return retVal;
        }

        /// <summary>
        /// 按自定义条件检索记录数
        /// </summary>
        /// <param name="strWhere">自定义条件</param>
        /// <returns>记录数</returns>
        public virtual int GetCountByCondition(string strWhere) {
            try {
                string sql = "SELECT COUNT(*) FROM t_attrawrecord";
                // Uses the same condition rules as QueryByCondition. The first field of the single
                // returned record is the count.
                if (strWhere != null && strWhere.Length > 0) {
                    sql += " WHERE " + strWhere;
                }
                object[] args = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
                if (args != null) {
                    return Convert.ToInt32(args[0].ToString());
                }
            } catch (Exception ex) {
                ProcessException("根据条件查询记录数失败", ex.Message);
            }
            // -1 means no record came back or an error was caught, which is distinct from a
            // genuine count of zero.
            return -1;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <returns>是否删除成功</returns>
        public virtual bool Delete() {
            bool retVal = false;
            // A null or empty key returns false without a database call. Unlike Update's check, a
            // key of only spaces passes here.
            if (ATTRAWRECORDID != null && ATTRAWRECORDID.Length > 0) {
                try {
					string sql="DELETE FROM t_attrawrecord WHERE attrawrecordid='" + StringConvert.ToSqlString(ATTRAWRECORDID) + "'";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                    retVal = true;
                } catch (Exception ex) {
                    ProcessException("删除记录失败", ex.Message);
                }
            }
            return retVal;
        }

        /// <summary>
        /// 按自定义条件删除记录
        /// </summary>
        /// <param name="strWhere">自定义条件</param>
        /// <returns>是否删除成功</returns>
        public virtual bool DeleteByCondition(string strWhere) {
            bool retVal = false;
            try {
                string sql = "DELETE FROM t_attrawrecord";
                // With a null or empty condition there is no WHERE, and every row of
                // t_attrawrecord is removed.
                if (strWhere != null && strWhere.Length > 0) {
                    sql += " WHERE " + strWhere;
                }
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                retVal = true;
            } catch (Exception ex) {
                ProcessException("根据条件删除记录失败", ex.Message);
            }
            return retVal;
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <returns>是否更新成功</returns>
        public virtual bool Update() {
            bool retVal = false;
            // A blank key (null, empty or only spaces) switches to Insert, which draws a new id.
            // Otherwise the row with this key is updated.
            if (ATTRAWRECORDID != null && ATTRAWRECORDID.Trim().Length > 0) {
                string sql = "UPDATE t_attrawrecord SET ";
                // The key is always written first, so each later column can carry a leading comma.
                if (ATTRAWRECORDID!=null && ATTRAWRECORDID.Trim().Length>0){
                    sql+="attrawrecordid='"+StringConvert.ToSqlString(ATTRAWRECORDID)+"'";
                }
                if (ATTMACHINEID!=null && ATTMACHINEID.Trim().Length>0){
                    sql+=",";
                    sql+="attmachineid='"+StringConvert.ToSqlString(ATTMACHINEID)+"'";
                }
                // Null properties keep their stored values, while empty strings are written as ''.
                // Set "" rather than null to blank one of these columns.
                if (CARDNO!=null){
                    sql+=",";
                    sql+="cardno='"+StringConvert.ToSqlString(CARDNO)+"'";
                }
                if (CHECKDATE!=null){
                    sql+=",";
                    sql+="checkdate='"+StringConvert.ToSqlString(CHECKDATE)+"'";
                }
                if (CHECKTIME!=null){
                    sql+=",";
                    sql+="checktime='"+StringConvert.ToSqlString(CHECKTIME)+"'";
                }
                if (CHECKTYPE!=null){
                    sql+=",";
                    sql+="checktype='"+StringConvert.ToSqlString(CHECKTYPE)+"'";
                }
                if (DESCRIPTION!=null){
                    sql+=",";
                    sql+="description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
                }
                sql +=  " WHERE attrawrecordid='" + StringConvert.ToSqlString(ATTRAWRECORDID) + "'";
                try {
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                    retVal = true;
                } catch (Exception ex) {
                    ProcessException("更新记录失败", ex.Message);
                }
            } else {
                retVal = Insert();
            }
            return retVal;
        }

        /// <summary>
        /// 批量更新从数据集获得
        /// </summary>
        /// <param name="dv">数据集(增删改)</param>
        /// <returns>是否更新成功</returns>
        public virtual bool UpdateRows(DataView dv)
        {
            bool retVal = false;
            try
            {
              ArrayList columnList = new ArrayList();
              for (int i = 0; i < att.business.bi.AttRawRecordEnColumn.Columns.Length; ++i) {
                // The key column is excluded from this list. Modified rows therefore never rewrite
                // attrawrecordid, and the insert pass adds it explicitly ahead of the listed
                // columns.
                if(att.business.bi.AttRawRecordEnColumn.Columns[i]!="attrawrecordid" && dv.Table.Columns[att.business.bi.AttRawRecordEnColumn.Columns[i]]!=null) {
                  columnList.Add(att.business.bi.AttRawRecordEnColumn.Columns[i]);
                }
              }
              // Everything up to EndTransaction runs in one transaction. A throw in any pass below
              // rolls back all of them.
              DBAccessFactory.GetDBAccess().BeginTransaction();
              string sql;
              //所有被修改的行
              dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
              for (int i = 0; i < dv.Count; ++i) {
                // Modified rows with a blank key are skipped. Each remaining row has every non-key
                // listed column rewritten, with values trimmed and blank ones set to null, and is
                // matched by its current key.
                if (dv[i]["attrawrecordid"].ToString().Trim().Length > 0) {
                  sql = "UPDATE t_attrawrecord SET ";
                  for (int j = 0; j < columnList.Count; ++j) {
                    if (j > 0) sql += ",";
                    if (dv[i][columnList[j].ToString()].ToString().Trim().Length == 0) {
                      sql += columnList[j] + "=null";
                    } else {
                      sql += columnList[j] + "='" + StringConvert.ToSqlString(dv[i][columnList[j].ToString()].ToString().Trim()) + "'";
                    }
                  }
                  sql += " WHERE attrawrecordid='" + StringConvert.ToSqlString(dv[i]["attrawrecordid"].ToString()) + "'";
                  DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                }
              }
              //所有新建的行
              dv.RowStateFilter = DataViewRowState.Added;
              if(dv.Count>0) {
                // New keys are drawn only when there are added rows, all in one GetNewIds call
                // sized to the added-row count. pks[i] pairs with the i-th added row; for example,
                // with three added rows, the second one without a key receives pks[1].
                string[] pks = DBAccessFactory.GetDBAccess().GetNewIds("t_attrawrecord", dv.Count);
                for (int i = 0; i < dv.Count; ++i) {
                  // attrawrecordid leads the column list, so every listed column after it takes a
                  // comma without a first-column check.
                  sql = "INSERT INTO t_attrawrecord (attrawrecordid";
                  //insert字段
                  for (int j = 0; j < columnList.Count; ++j) {
                    sql += ",";
                    sql += columnList[j];
                  }
                  // A key present in the row is kept, and its pks entry goes unused. The key is
                  // filled in before the VALUES list is built, so the row and the INSERT agree.
                  if (dv[i]["attrawrecordid"].ToString().Length == 0) {
                    dv[i]["attrawrecordid"] = pks[i];
                  }
                  sql += ") VALUES ('" + StringConvert.ToSqlString(dv[i]["attrawrecordid"].ToString()) + "'";
                  //values
                  for (int j = 0; j < columnList.Count; ++j) {
                    sql += ",";
                    if (dv[i][columnList[j].ToString()].ToString().Trim().Length == 0) {
                      sql += "null";
                    } else {
                      // Unlike the update pass, non-blank values are sent untrimmed.
                      sql += "'" + StringConvert.ToSqlString(dv[i][columnList[j].ToString()].ToString()) + "'";
                    }
                  }
                  sql += ")";
                  DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                }
              }
              //所有被删除的行（只注册了主键，其他的数据填不进去）
              dv.RowStateFilter = DataViewRowState.Deleted;
              // Under the Deleted filter a row view exposes the row's original values, so only the
              // key is read and handed to Delete through IDValue.
              for (int i = 0; i < dv.Count; ++i) {
                  IDValue = dv[i]["attrawrecordid"].ToString();
                  // A deleted row whose original key is empty is skipped, since Delete returns
                  // false for it. Any other false result throws, and the whole batch rolls back.
                  if (!Delete() && IDValue.Length > 0) throw new Exception("删除记录失败");
              }
              // The commit comes before AcceptChanges, so rows are marked unchanged only once the
              // database holds them. After a rollback they keep their pending states, though keys
              // already assigned to added rows remain.
              DBAccessFactory.GetDBAccess().EndTransaction(true);
              dv.Table.AcceptChanges();
              retVal = true;
            }
            catch (Exception ex)
            {
              DBAccessFactory.GetDBAccess().EndTransaction(false);
              ProcessException("更新多条记录失败", ex.Message);
            }
            // Resets the filter after success or a caught failure, because the passes above
            // changed it on the caller's view.
            dv.RowStateFilter = DataViewRowState.CurrentRows;
            return retVal;
        }

        /// <summary>
        /// 插入记录
        /// </summary>
        /// <returns>是否插入成功</returns>
        public virtual bool Insert() {
            bool retVal = false;
            // The key is always replaced by NewID, so an id already in ATTRAWRECORDID is ignored.
            // Preset NewID to insert with a chosen key.
            ATTRAWRECORDID = NewID;
            string strSql1 = "INSERT INTO t_attrawrecord(";
            string strSql2 = ") VALUES (";
            
            if (ATTRAWRECORDID!=null && ATTRAWRECORDID.Trim().Length>0){
                strSql1+="attrawrecordid";
                strSql2+="'"+StringConvert.ToSqlString(ATTRAWRECORDID)+"'";
            }
            // Null properties are left out of both the column list and the value list.
            // attmachineid is also left out when it is empty or only spaces.
            if (ATTMACHINEID!=null && ATTMACHINEID.Trim().Length>0){
                strSql1+=",";
                strSql2+=",";
                strSql1+="attmachineid";
                strSql2+="'"+StringConvert.ToSqlString(ATTMACHINEID)+"'";
            }
            if (CARDNO!=null){
                strSql1+=",";
                strSql2+=",";
                strSql1+="cardno";
                strSql2+="'"+StringConvert.ToSqlString(CARDNO)+"'";
            }
            if (CHECKDATE!=null){
                strSql1+=",";
                strSql2+=",";
                strSql1+="checkdate";
                strSql2+="'"+StringConvert.ToSqlString(CHECKDATE)+"'";
            }
            if (CHECKTIME!=null){
                strSql1+=",";
                strSql2+=",";
                strSql1+="checktime";
                strSql2+="'"+StringConvert.ToSqlString(CHECKTIME)+"'";
            }
            if (CHECKTYPE!=null){
                strSql1+=",";
                strSql2+=",";
                strSql1+="checktype";
                strSql2+="'"+StringConvert.ToSqlString(CHECKTYPE)+"'";
            }
            if (DESCRIPTION!=null){
                strSql1+=",";
                strSql2+=",";
                strSql1+="description";
                strSql2+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
            }

            strSql1 += strSql2 + ")";
            try {
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSql1);
                retVal = true;
            } catch (Exception ex) {
                ProcessException("插入记录失败", ex.Message);
            }
            return retVal;
        }

        /// <summary>
        /// 批量插入从数据集获得
        /// </summary>
        /// <param name="dv">数据集(增删改)</param>
        /// <returns>是否插入成功</returns>
        public virtual bool InsertRows(DataView dv) {
            bool retVal = false;
            // A null or empty view returns false at once, before any ids are drawn and without
            // raising FireBusinessError.
            if(dv==null || dv.Count==0) {
              return false;
            }
            try {
              ArrayList columnList = new ArrayList();

              // Ids are fetched before the transaction begins, one per visible row. A row that
              // already carries a key leaves its entry unused.
              string[] pks = DBAccessFactory.GetDBAccess().GetNewIds("t_attrawrecord", dv.Count);

              // Unlike in UpdateRows, the key column stays in this list, so it is written in
              // whatever position AttRawRecordEnColumn.Columns gives it.
              for (int i = 0; i < att.business.bi.AttRawRecordEnColumn.Columns.Length; ++i) {
                if(dv.Table.Columns[att.business.bi.AttRawRecordEnColumn.Columns[i]]!=null) {
                  columnList.Add(att.business.bi.AttRawRecordEnColumn.Columns[i]);
                }
              }
              DBAccessFactory.GetDBAccess().BeginTransaction();
              {
                  string sql;
                  // Every row visible through dv is inserted whatever its RowState, under the
                  // caller's current filter.
                  for (int i = 0; i < dv.Count; ++i) {
                    sql = "INSERT INTO t_attrawrecord (";
                    for (int j = 0; j < columnList.Count; ++j)
                    {
                        if (j > 0) sql += ",";
                        sql += columnList[j];
                    }
                    sql += ") VALUES (";
                    // Empty keys take the id at the same index. Blank cells are then written as
                    // null and the rest untrimmed.
                    if (dv[i]["attrawrecordid"]==null || dv[i]["attrawrecordid"].ToString().Length==0) {
                      dv[i]["attrawrecordid"] = pks[i];                       
                    }
                    for (int j = 0; j < columnList.Count; ++j)
                    {
                        if (j > 0) sql += ",";
                        if (dv[i][columnList[j].ToString()].ToString().Trim().Length == 0) {
                            sql += "null";
                        } else {
                            sql += "'" + StringConvert.ToSqlString(dv[i][columnList[j].ToString()].ToString()) + "'";
                        }
                    }
                    sql += ")";
                    DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                  }
              }
              DBAccessFactory.GetDBAccess().EndTransaction(true);
              // AcceptChanges covers the whole table, including rows the view's filter hid and
              // that were not inserted.
              dv.Table.AcceptChanges();
              retVal = true;
            }
            catch (Exception ex)
            {
              DBAccessFactory.GetDBAccess().EndTransaction(false);
              ProcessException("新增多条记录失败", ex.Message);
            }
            return retVal;
        }

            }
}
