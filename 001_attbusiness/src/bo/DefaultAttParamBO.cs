/*
 * Maps the t_attparam table onto one object whose five string properties mirror its columns, and
 * sends SQL built by string concatenation through DBAccessFactory.GetDBAccess(). Retrieve, Update,
 * Insert and Delete work on the key held in ATTPARAMID, which IDValue shares. The condition
 * methods append the caller's WHERE text unchanged. UpdateRows and InsertRows write a DataView's
 * pending rows inside one transaction and accept the table's changes only after the commit.
 * Failures inside the try blocks raise FireBusinessError, which the constructor wires to Log, and
 * reach the caller as null, false or -1.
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
   /// 考勤参数业务逻辑类
   /// 实现自：etier.business.BusinessInterface
   /// </summary>
    public class DefaultAttParamBO:att.business.bi.DefaultAttParamBI
    {

        /**************************** 成员变量定义与访问 ****************************/
    
        private string attparamid;

        /// <summary>
        /// 考勤参数编号
        /// </summary>
        public string ATTPARAMID {
            get { return attparamid; }
            set { attparamid = value; }
        }

        
        private string paramtype;

        /// <summary>
        /// 参数类型
        /// </summary>
        public string PARAMTYPE {
            get { return paramtype; }
            set { paramtype = value; }
        }

        
        private string paramname;

        /// <summary>
        /// 参数名称
        /// </summary>
        public string PARAMNAME {
            get { return paramname; }
            set { paramname = value; }
        }

        
        private string paramvalue;

        /// <summary>
        /// 参数值
        /// </summary>
        public string PARAMVALUE {
            get { return paramvalue; }
            set { paramvalue = value; }
        }

        
        private string description;

        /// <summary>
        /// 备注
        /// </summary>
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
        public DefaultAttParamBO()
            : base()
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
            // the reverse of this method's own parameter order.
            FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
        }

        /// <summary>
        /// 处理异常的委托方法
        /// </summary>
        /// <param name="sender">信息出处</param>
        /// <param name="e">完整的异常信息</param>
        protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
        {
            // Only ErrMsg is written, so this default handler does not record the operation
            // description carried in e.
            Log.AddLog(e.ErrMsg);
        }

        /// <summary>
        /// Defaults to true, so QueryByCondition sets the Chinese captions unless a caller turns
        /// this off before querying.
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
            // Reads and writes the same field as ATTPARAMID. Setting either one chooses the row
            // that Retrieve, Update and Delete act on.
            get { return attparamid; }
            set { attparamid = value; }
        }


        public virtual String NewID {
            get {
                // A preset id is returned once and then cleared, so only the next read sees it.
                // For example, after setting NewID to "A1", the next Insert uses A1 and the one
                // after draws a new id. Without a preset, every read calls GetNewId again.
                if (newid == null) {
                    return DBAccessFactory.GetDBAccess().GetNewId("t_attparam");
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
                string sql = "SELECT attparamid,paramtype,paramname,paramvalue,description FROM t_attparam";
                // A null or empty condition returns the whole table. Any other text is appended
                // after WHERE as given, so it must be valid SQL against t_attparam's columns.
                if (strWhere != null && strWhere.Length > 0) { 
                    sql += " WHERE " + strWhere;
                }
                dv = DBAccessFactory.GetDBAccess().QueryDataView(sql, "t_attparam");

                // Caption only changes the display label. ColumnName stays the lower-case name
                // that the rest of this class indexes by.
                if (IsShowChineseColumnName) {
                    dv.Table.Columns["attparamid"].Caption = "考勤参数编号";
                    dv.Table.Columns["paramtype"].Caption = "参数类型";
                    dv.Table.Columns["paramname"].Caption = "参数名称";
                    dv.Table.Columns["paramvalue"].Caption = "参数值";
                    dv.Table.Columns["description"].Caption = "备注";
                }
            } catch (Exception ex) {
                ProcessException("检索数据集失败", ex.Message);
            }
            // Null when the query threw, so callers must check before touching the view or its
            // table.
            return dv;
        }

        /// <summary>
        /// BO的数据初始化
        /// </summary>
        /// <returns>是否初始化成功</returns>
        public virtual bool Retrieve() {
            bool retVal = false;
            try {
                // Looks up the row by the current ATTPARAMID. When QueryOneRecord returns null,
                // the properties keep their previous values and the result is false.
                string sql = "SELECT attparamid,paramtype,paramname,paramvalue,description FROM t_attparam WHERE attparamid='" + StringConvert.ToSqlString(ATTPARAMID) + "'";
                object[] args = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
                if (args != null) {
                    // Values are copied by position, so this order must match the SELECT list: id,
                    // type, name, value, description.
                    ATTPARAMID=args[0].ToString();
                    PARAMTYPE=args[1].ToString();
                    PARAMNAME=args[2].ToString();
                    PARAMVALUE=args[3].ToString();
                    DESCRIPTION=args[4].ToString();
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
                string sql = "SELECT COUNT(*) FROM t_attparam";
                // Uses the same condition rules as QueryByCondition. The count is the first field
                // of the single returned record.
                if (strWhere != null && strWhere.Length > 0) {
                    sql += " WHERE " + strWhere;
                }
                object[] args = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
                if (args != null) {
                    return Convert.ToInt32(args[0].ToString());
                }
            } catch (Exception ex) {
                ProcessException("根据条件删除记录失败", ex.Message);
            }
            // -1 means either no record came back or an error was caught. Callers can tell this
            // apart from a real count of zero.
            return -1;
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <returns>是否删除成功</returns>
        public virtual bool Delete() {
            bool retVal = false;
            // A null or empty key makes this return false without touching the database. Unlike
            // Update's check, a key made only of spaces passes here.
            if (ATTPARAMID != null && ATTPARAMID.Length > 0) {
                try {
					string sql="DELETE FROM t_attparam WHERE attparamid='" + StringConvert.ToSqlString(ATTPARAMID) + "'";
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
                string sql = "DELETE FROM t_attparam";
                // With a null or empty condition there is no WHERE, and every row of t_attparam is
                // removed.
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
            if (ATTPARAMID != null && ATTPARAMID.Trim().Length > 0) {
                string sql = "UPDATE t_attparam SET ";
                // The key is always written first, so each later column can simply be prefixed
                // with a comma.
                if (ATTPARAMID!=null && ATTPARAMID.Trim().Length>0){
                    sql+="attparamid='"+StringConvert.ToSqlString(ATTPARAMID)+"'";
                }
                // Null properties are left out and keep their stored values, while empty strings
                // are written as ''. To blank a column, set it to "" rather than null.
                if (PARAMTYPE!=null){
                    sql+=",";
                    sql+="paramtype='"+StringConvert.ToSqlString(PARAMTYPE)+"'";
                }
                if (PARAMNAME!=null){
                    sql+=",";
                    sql+="paramname='"+StringConvert.ToSqlString(PARAMNAME)+"'";
                }
                if (PARAMVALUE!=null){
                    sql+=",";
                    sql+="paramvalue='"+StringConvert.ToSqlString(PARAMVALUE)+"'";
                }
                if (DESCRIPTION!=null){
                    sql+=",";
                    sql+="description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
                }
                sql +=  " WHERE attparamid='" + StringConvert.ToSqlString(ATTPARAMID) + "'";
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
              // Only names from AttParamEnColumn.Columns that also exist in the view's table are
              // used. The DataColumnCollection indexer returns null for a missing name.
              ArrayList columnList = new ArrayList();
              for (int i = 0; i < att.business.bi.AttParamEnColumn.Columns.Length; ++i) {
                if(dv.Table.Columns[att.business.bi.AttParamEnColumn.Columns[i]]!=null) {
                  columnList.Add(att.business.bi.AttParamEnColumn.Columns[i]);
                }
              }
              // Everything up to EndTransaction runs in one transaction. A throw in any of the
              // three passes below rolls back all of them.
              DBAccessFactory.GetDBAccess().BeginTransaction();
              string sql;
              //所有被修改的行
              dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
              for (int i = 0; i < dv.Count; ++i) {
                // Modified rows with a blank key are skipped. Each remaining row has every listed
                // column rewritten, with values trimmed and blank ones set to null. The row is
                // matched by its current attparamid.
                if (dv[i]["attparamid"].ToString().Trim().Length > 0) {
                  sql = "UPDATE t_attparam SET ";
                  for (int j = 0; j < columnList.Count; ++j) {
                    if (j>0) sql+=",";
                    if (dv[i][columnList[j].ToString()].ToString().Trim().Length == 0) {
                      sql+=columnList[j] + "=null";
                    } else {
                      sql+=columnList[j] + "='" + StringConvert.ToSqlString(dv[i][columnList[j].ToString()].ToString().Trim()) + "'";
                    }
                  }
                  sql+=" WHERE attparamid='" + StringConvert.ToSqlString(dv[i]["attparamid"].ToString()) + "'";
                  DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
                }
              }
              //所有新建的行
              dv.RowStateFilter = DataViewRowState.Added;
              // Added rows are inserted with all listed columns. A row without a key gets one from
              // NewID before the value list is built, so the id is both stored in the row and sent
              // in the INSERT when attparamid is among the listed columns.
              for (int i = 0; i < dv.Count; ++i) {
                sql = "INSERT INTO t_attparam (";
                //insert字段
                for (int j=0; j<columnList.Count; ++j) {
                  if (j>0) sql+=",";
                  sql+=columnList[j];
                }
                sql+=") VALUES (";
                if (dv[i]["attparamid"].ToString().Length==0) {
                  dv[i]["attparamid"]=NewID;
                }
                //values
                for (int j=0; j<columnList.Count; ++j) {
                  if (j>0) sql+=",";
                  if (dv[i][columnList[j].ToString()].ToString().Trim().Length == 0) {
                    sql+="null";
                  } else {
                    // Unlike the update pass, non-blank values are sent untrimmed.
                    sql+="'" + StringConvert.ToSqlString(dv[i][columnList[j].ToString()].ToString()) + "'";
                  }
                }
                sql+=")";
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
              }
              //所有被删除的行（只注册了主键，其他的数据填不进去）
              dv.RowStateFilter = DataViewRowState.Deleted;
              // Under the Deleted filter a row view exposes the row's original values, which is
              // why only the key is read. Each row is removed through Delete by way of IDValue,
              // and a false result throws so the whole batch rolls back.
              for (int i = 0; i < dv.Count; ++i) {
                  IDValue = dv[i]["attparamid"].ToString();
                  if (!Delete()) throw new Exception("删除记录失败");
              }
              // The commit comes before AcceptChanges, so rows are marked unchanged only once the
              // database holds them. After a rollback the rows keep their pending states, but keys
              // already assigned to added rows stay in the table.
              DBAccessFactory.GetDBAccess().EndTransaction(true);
              dv.Table.AcceptChanges();
              retVal = true;
            }
            catch (Exception ex)
            {
              DBAccessFactory.GetDBAccess().EndTransaction(false);
              ProcessException("更新多条记录失败", ex.Message);
            }
            // Resets the filter after both success and a caught failure, because the passes above
            // changed it on the caller's own view.
            dv.RowStateFilter = DataViewRowState.CurrentRows;
            return retVal;
        }

        /// <summary>
        /// 插入记录
        /// </summary>
        /// <returns>是否插入成功</returns>
        public virtual bool Insert() {
            bool retVal = false;
            // The key is always replaced by NewID, so any id already in ATTPARAMID is ignored.
            // Preset NewID to insert with a chosen key.
            ATTPARAMID = NewID;
            string strSql1 = "INSERT INTO t_attparam(";
            string strSql2 = ") VALUES (";
            
            if (ATTPARAMID!=null && ATTPARAMID.Trim().Length>0){
                strSql1+="attparamid";
                strSql2+="'"+StringConvert.ToSqlString(ATTPARAMID)+"'";
            }
            // As in Update, null properties are left out of both the column list and the value
            // list. The database fills them as it would any omitted column.
            if (PARAMTYPE!=null){
                strSql1+=",";
                strSql2+=",";
                strSql1+="paramtype";
                strSql2+="'"+StringConvert.ToSqlString(PARAMTYPE)+"'";
            }
            if (PARAMNAME!=null){
                strSql1+=",";
                strSql2+=",";
                strSql1+="paramname";
                strSql2+="'"+StringConvert.ToSqlString(PARAMNAME)+"'";
            }
            if (PARAMVALUE!=null){
                strSql1+=",";
                strSql2+=",";
                strSql1+="paramvalue";
                strSql2+="'"+StringConvert.ToSqlString(PARAMVALUE)+"'";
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
            try {
              ArrayList columnList = new ArrayList();
              for (int i = 0; i < att.business.bi.AttParamEnColumn.Columns.Length; ++i) {
                if(dv.Table.Columns[att.business.bi.AttParamEnColumn.Columns[i]]!=null) {
                  columnList.Add(att.business.bi.AttParamEnColumn.Columns[i]);
                }
              }
              DBAccessFactory.GetDBAccess().BeginTransaction();
              {
                  string sql;
                  // Every row visible through dv is inserted whatever its RowState, under whatever
                  // filter the caller left on the view.
                  for (int i = 0; i < dv.Count; ++i) {
                    sql = "INSERT INTO t_attparam (";
                    for (int j = 0; j < columnList.Count; ++j)
                    {
                        if (j > 0) sql += ",";
                        sql += columnList[j];
                    }
                    sql += ") VALUES (";
                    // Null or empty keys are filled from NewID before the values are read. Blank
                    // cells are then written as null and the rest untrimmed.
                    if (dv[i]["attparamid"]==null || dv[i]["attparamid"].ToString().Length==0) {
                        dv[i]["attparamid"] = NewID;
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
              // that were therefore not inserted.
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
