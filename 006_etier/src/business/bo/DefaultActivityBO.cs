/*
 * Maps one row of the u_activity table onto five string properties and reads and writes that table
 * with concatenated SQL text, run through DBAccessFactory.GetDBAccess(null). Retrieve, Update,
 * Insert and Delete act on the values held in the properties and key on ACTIVITYID, whose storage
 * IDValue shares. QueryByCondition, GetCountByCondition and DeleteByCondition take a raw WHERE
 * condition, while UpdateRows and InsertRows replay a DataView inside one transaction. Exceptions
 * caught in these methods go to ProcessException, which raises FireBusinessError, and reach the
 * caller only as false, null or -1. NewID supplies keys, either a value set beforehand for one use
 * or one generated for the table.
 */
using System;
using System.Data;
using etier.business.bi;
using etier.db;
using etier.util;
using System.Data.SqlClient;

namespace etier.business.bo
{
  //===============================================================
  //  Business Name:     DefaultActivityBO
  //===============================================================
  public class DefaultActivityBO : DefaultActivityBI
  {
    #region 业务字段声明
    
    

    //动作编号
    private string activityid;

    //流程编号
    private string flowid;

    //动作名称
    private string activityname;

    //备注
    private string description;

    //是否执行
    private string isaction;

    #endregion
    
    #region 错误处理委托
    /// <summary>
    /// Raised by ProcessException for every caught failure; the constructor attaches
    /// OnFireBusinessError, and callers may attach further handlers to react to errors without
    /// changing these methods.
    /// </summary>
    public event BusinessErrorEventHandler FireBusinessError;
    #endregion

    # region 成员变量

    // 是否返回中文列名
    private bool bChinese = true;

    // 自动产生ID的格式
    string newid = null;

    #endregion

    #region 重载变量
    
    #endregion

    #region 构造函数
    /// <summary>
    /// Subscribing here gives FireBusinessError a handler from construction on, so ProcessException
    /// has something to invoke.
    /// </summary>
    public DefaultActivityBO()
		{
      FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
    #endregion

    #region 错误处理方法

    /// <summary>
    /// Note the argument order: BusinessErrorEventArgs receives the exception message first and the
    /// operation description second.
    /// </summary>
    protected void ProcessException(string strOperateInfo, string strErrMsg)
    {
      FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
    }

    /// <summary>
    /// Writes only the exception message to the log; the operation description passed to
    /// ProcessException is not logged by this handler.
    /// </summary>
    protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
    {
      //用于业务规则的检测和日志的产生，可根据需要自身在bo里对FireBusinessError事件添加响应
      //而不需要重新编译业务框架及整个bo架构
      Log.AddLog(e.ErrMsg);
    }
    #endregion

    #region 公共属性


    #region 字段接口

    /// <summary>
    /// The key for Retrieve, Update and Delete; it is the same field IDValue reads and writes, so
    /// setting either one changes which row those methods address.
    /// </summary>
    public string ACTIVITYID
    {
      get
      {
        return this.activityid;
      }
      set
      {
        this.activityid= value;
      }
    }

    public string FLOWID
    {
      get
      {
        return this.flowid;
      }
      set
      {
        this.flowid= value;
      }
    }

    public string ACTIVITYNAME
    {
      get
      {
        return this.activityname;
      }
      set
      {
        this.activityname= value;
      }
    }

    public string DESCRIPTION
    {
      get
      {
        return this.description;
      }
      set
      {
        this.description= value;
      }
    }

    public string ISACTION
    {
      get
      {
        return this.isaction;
      }
      set
      {
        this.isaction= value;
      }
    }

    #endregion

    /// <summary>
    /// Defaults to true; it only affects QueryByCondition, where it swaps in Chinese captions.
    /// </summary>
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
    #endregion

    #region 实现BusinessInterface接口

    /// <summary>
    /// Shares the activityid field with ACTIVITYID; UpdateRows assigns it before each Delete call,
    /// so after deletions this object holds the last deleted key.
    /// </summary>
    public string IDValue
    {
      get
      {
        return activityid;
      }
      set
      {
        activityid = value;
      }
    }
    #endregion
    
    #region 实现DefaultActivityBI接口


    /// <summary>
    /// A value assigned here is handed out once and then cleared; with nothing assigned, a key is
    /// generated for u_activity. Example: set NewID to "A1", the next read returns "A1" and the
    /// read after that asks the database access layer for a new key.
    /// </summary>
    public string NewID
    {
      get
      {
        if (null == newid)
        {
          // 获得默认格式NewID
          return DBAccessFactory.GetDBAccess(null).GetNewId("u_activity");
        }
        else
        {
          string s = newid;
          newid = null;
          return s;
        }
      }
      set
      {
        newid = value;
      }
    }

    #region QueryByCondition方法

    /// <summary>
    ///动作(u_activity)数据集检索方法
    /// </summary>
    public virtual DataView QueryByCondition(string strWhere)
    {
      // Stays null when the query throws, so after a failure the method returns null rather than a
      // view; callers need to check before use.
      DataView dv = null;
      try
      {
        string sql = "SELECT activityid,flowid,activityname,description,isaction"+
          " FROM u_activity";
        // strWhere is appended verbatim after the WHERE keyword, so it must be a complete SQL
        // condition without that keyword; null or empty returns every row.
        if (null != strWhere && strWhere.Length > 0)
        {
          sql += " WHERE " + strWhere;
        }
        dv = DBAccessFactory.GetDBAccess(null).QueryDataView(sql, "u_activity");
        // Only the Caption of each column changes; the lowercase column names stay valid for
        // indexing, which UpdateRows and InsertRows depend on.
        if (IsShowChineseColumnName)
        {
          dv.Table.Columns["activityid"].Caption = "动作编号";
          dv.Table.Columns["flowid"].Caption = "流程编号";
          dv.Table.Columns["activityname"].Caption = "动作名称";
          dv.Table.Columns["description"].Caption = "备注";
          dv.Table.Columns["isaction"].Caption = "是否执行";
        }
      }
      catch (Exception ex)
      {
        ProcessException("检索数据集失败", ex.Message);
      }
      return dv;
    }
    #endregion
    #region Retrieve方法

    /// <summary>
    /// 动作(u_activity)单条记录检索方法
    /// </summary>
    public virtual bool Retrieve()
    {
      // Loads the row whose activityid equals the current ACTIVITYID into the properties; when no
      // record comes back it returns false and the properties keep their previous values.
      bool bSuccessful = false;
      try
      {
        string sql = "SELECT activityid,flowid,activityname,description,isaction"+
          " FROM u_activity" + 
          " WHERE activityid='" + StringConvert.ToSqlString(ACTIVITYID) + "'";
        object[] objs = DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
        if (objs != null)
        {
          // Indices follow the column order of the SELECT above, so the two must change together;
          // a DBNull value would become an empty string through ToString().
          ACTIVITYID = objs[0].ToString();
          FLOWID = objs[1].ToString();
          ACTIVITYNAME = objs[2].ToString();
          DESCRIPTION = objs[3].ToString();
          ISACTION = objs[4].ToString();
          bSuccessful = true;
        }
      }
      catch (Exception ex)
      {
        ProcessException("检索单条记录失败", ex.Message);
      }
      return bSuccessful;
    }
    #endregion
    #region GetCountByCondition方法

    /// <summary>
    /// 动作(u_activity)根据条件求记录数方法
    /// </summary>
    public virtual int GetCountByCondition(string strWhere)
    {
      // Returns -1 when the query throws or yields no record, which keeps failure apart from a
      // genuine count of 0.
      try
      {
        string sql = "SELECT COUNT(*) FROM u_activity";
        if (null != strWhere && strWhere.Length > 0)
        {
          sql += " WHERE " + strWhere;
        }
        object[] objs = DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
        if (objs != null)
        {
          // The scalar goes through its string form, so a COUNT of 12 becomes "12" and then the
          // integer 12.
          return Convert.ToInt32(objs[0].ToString());
        }
      }
      catch (Exception ex)
      {
        ProcessException("根据条件删除记录失败", ex.Message);
      }
      return -1;
    }
    #endregion
    #region Delete方法

    /// <summary>
    /// 动作表(u_activity)删除主键一致的记录方法
    /// </summary>
    public virtual bool Delete()
    {
      bool bSuccessful = false;
      // A null or empty key returns false without any database call; the test uses Length without
      // trimming, so a key of spaces is still sent.
      if (null != ACTIVITYID && ACTIVITYID.Length > 0)
      {
        try
        {
          string sql = "DELETE FROM u_activity" + 
          " WHERE activityid='" + StringConvert.ToSqlString(ACTIVITYID) + "'";
          DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
          bSuccessful = true;
        }
        catch (Exception ex)
        {
          ProcessException("删除记录失败", ex.Message);
        }
      }
      return bSuccessful;
    }
    #endregion
    #region DeleteByCondition方法

    /// <summary>
    /// 动作表(u_activity)根据条件删除记录的方法
    /// </summary>
    public virtual bool DeleteByCondition(string strWhere)
    {
      bool bSuccessful = false;
      try
      {
        // With null or empty strWhere the statement has no WHERE clause and removes every row of
        // u_activity.
        string sql = "DELETE FROM u_activity";
        if (null != strWhere && strWhere.Length > 0)
        {
          sql += " WHERE " + strWhere;
        }
        DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
        // True means only that ExecNonQuery did not throw; a condition that matches no rows also
        // returns true.
        bSuccessful = true;
      }
      catch (Exception ex)
      {
        ProcessException("根据条件删除记录失败", ex.Message);
      }
      return bSuccessful;
    }
    #endregion
    #region Update方法

    /// <summary>
    /// 动作(u_activity)更新当前实体的记录方法
    /// </summary>
    public virtual bool Update()
    {
      bool bSuccessful = false;
      // A key that is blank after trimming sends the call to Insert, which assigns a fresh key;
      // any other key produces an UPDATE of that row.
      if (null != ACTIVITYID && ACTIVITYID.Trim().Length > 0)
      {
        string sql = "UPDATE u_activity SET ";
        bool FirstColumn = true;
        // The outer test already guarantees this branch, so activityid always opens the SET list
        // and FirstColumn is false before any other column is added.
        if (null != ACTIVITYID && ACTIVITYID.Trim().Length > 0)
        {
          sql = sql + "activityid='" + StringConvert.ToSqlString(ACTIVITYID) + "'";
          FirstColumn = false;
        }
        // flowid is skipped when blank, but the next three columns are skipped only when null: an
        // empty string writes '' into the column, while null leaves the stored value as it was.
        if (null != FLOWID && FLOWID.Trim().Length > 0)
        {
          if (!FirstColumn)
            sql = sql + ",";
          sql = sql + "flowid='" + StringConvert.ToSqlString(FLOWID) + "'";
          FirstColumn = false;
        }
        if (null != ACTIVITYNAME)
        {
          if (!FirstColumn)
            sql = sql + ",";
          sql = sql + "activityname='" + StringConvert.ToSqlString(ACTIVITYNAME) + "'";
          FirstColumn = false;
        }
        if (null != DESCRIPTION)
        {
          if (!FirstColumn)
            sql = sql + ",";
          sql = sql + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
          FirstColumn = false;
        }
        if (null != ISACTION)
        {
          if (!FirstColumn)
            sql = sql + ",";
          sql = sql + "isaction='" + StringConvert.ToSqlString(ISACTION) + "'";
          FirstColumn = false;
        }

        // Example: ACTIVITYID "7", ACTIVITYNAME "x" and the rest null give SET
        // activityid=...,activityname=... WHERE activityid=..., touching only those two columns.
        sql = sql + " WHERE activityid='" + StringConvert.ToSqlString(ACTIVITYID) + "'";
        try
        {
          DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
          bSuccessful = true;
        }
        catch (Exception ex)
        {
          ProcessException("更新记录失败", ex.Message);
        }
      }
      else
      {
        bSuccessful = Insert();
      }

      return bSuccessful;
    }
    #endregion
    #region UpdateRows方法

    /// <summary>
    /// 动作(u_activity)更新多条记录的方法
    /// </summary>
    public virtual bool UpdateRows(DataView dv)
    {
      bool bSuccessful = false;
      try
      {
        // Keeps those names from ActivityEnColumn.Columns that also exist in the view's table,
        // since the DataColumnCollection indexer returns null for a missing name; only these
        // columns appear in the statements.
        System.Collections.ArrayList al = new System.Collections.ArrayList();
        for (int i = 0; i < etier.business.bi.ActivityEnColumn.Columns.Length; i++)
        {
          if (null != dv.Table.Columns[etier.business.bi.ActivityEnColumn.Columns[i]])
          {
            al.Add(etier.business.bi.ActivityEnColumn.Columns[i]);
          }
        }
        // The three passes below share this transaction: it is committed after the last pass or
        // rolled back in the catch, and every statement goes through the same GetDBAccess(null)
        // call used here.
        DBAccessFactory.GetDBAccess(null).BeginTransaction();

        // Pass one, edited rows: every collected column is written, values blank after trimming
        // become NULL and the rest are trimmed; rows whose activityid is blank are skipped.
        dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
        for (int r = 0; r < dv.Count; r++)
        {
          if (dv[r]["activityid"].ToString().Trim().Length > 0)
          {
            string sql = "UPDATE u_activity SET ";
            for (int i = 0; i < al.Count; i++)
            {
              if (i > 0)
                sql = sql + ",";
              if (dv[r][al[i].ToString()].ToString().Trim().Length == 0)
              {
                sql = sql + al[i] + "=null";
              }
              else
              {
                sql = sql + al[i] + "='" + StringConvert.ToSqlString(dv[r][al[i].ToString()].ToString().Trim()) + "'";
              }
            }
            sql = sql + " WHERE activityid='" +
              StringConvert.ToSqlString(dv[r]["activityid"].ToString()) + "'";
            DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
          }
        }

        // Pass two, added rows: a row with an empty activityid gets NewID written back into it
        // before its values are read, so the key lands both in the SQL and in the view. Values are
        // not trimmed here, unlike pass one.
        dv.RowStateFilter = DataViewRowState.Added;
        for (int r = 0; r < dv.Count; r++)
        {
          string sql = "INSERT INTO u_activity (";
          for (int i = 0; i < al.Count; i++)
          {
            if (i > 0)
              sql = sql + ",";
            sql = sql + al[i];
          }
          sql = sql + ") VALUES (";
          if (dv[r]["activityid"].ToString().Length == 0)
          {
            dv[r]["activityid"] = NewID;
          }
          for (int i = 0; i < al.Count; i++)
          {
            if (i > 0)
              sql = sql + ",";
            if (dv[r][al[i].ToString()].ToString().Trim().Length == 0)
            {
              sql = sql + "null";
            }
            else
            {
              sql = sql + "'" + StringConvert.ToSqlString(dv[r][al[i].ToString()].ToString()) + "'";
            }
          }
          sql = sql + ")";
          DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
        }

        // Pass three, deleted rows: each key goes into IDValue and Delete runs; Delete reports its
        // own errors and returns false instead of throwing, so the false is turned into an
        // exception to reach the rollback.
        dv.RowStateFilter = DataViewRowState.Deleted;
        for (int r = 0; r < dv.Count; r++)
        {
          IDValue = dv[r]["activityid"].ToString();
          if (!Delete())
            throw new Exception("删除记录失败");
        }
        
        DBAccessFactory.GetDBAccess(null).EndTransaction(true);
        bSuccessful = true;
      }
      catch (Exception ex)
      {
        // Undoes all three passes, including those that had already finished, before the error is
        // reported.
        DBAccessFactory.GetDBAccess(null).EndTransaction(false);
        ProcessException("更新多条记录失败", ex.Message);
      }

      // Runs on success and on failure; only the filter is restored, and the rows keep their
      // Modified, Added or Deleted states.
      dv.RowStateFilter = DataViewRowState.CurrentRows;
      return bSuccessful;
    }
    #endregion
    #region Insert方法

    /// <summary>
    /// 动作(u_activity)插入记录的方法
    /// </summary>
    public virtual bool Insert()
    {
      bool bSuccessful = false;
      // Any ACTIVITYID already set is replaced by NewID, so to insert under a chosen key, assign
      // it to NewID before calling.
      ACTIVITYID = NewID;

      // The column list and the value list grow in step; activityid is expected first, because
      // each later column adds its comma before itself.
      string sql = "INSERT INTO u_activity(";
      string sqlValue = ") VALUES (";

      if (null != ACTIVITYID && ACTIVITYID.Trim().Length > 0)
      {
        sql += "activityid";
        sqlValue += "'" + StringConvert.ToSqlString(ACTIVITYID) + "'";
      }
      // Same inclusion rules as Update: flowid only when non-blank, the remaining columns whenever
      // they are non-null.
      if (null != FLOWID && FLOWID.Trim().Length > 0)
      {
        sql += ",";
        sqlValue += ",";
        sql += "flowid";
        sqlValue += "'" + StringConvert.ToSqlString(FLOWID) + "'";
      }
      if (null != ACTIVITYNAME)
      {
        sql += ",";
        sqlValue += ",";
        sql += "activityname";
        sqlValue += "'" + StringConvert.ToSqlString(ACTIVITYNAME) + "'";
      }
      if (null != DESCRIPTION)
      {
        sql += ",";
        sqlValue += ",";
        sql += "description";
        sqlValue += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
      }
      if (null != ISACTION)
      {
        sql += ",";
        sqlValue += ",";
        sql += "isaction";
        sqlValue += "'" + StringConvert.ToSqlString(ISACTION) + "'";
      }

      // Example: with FLOWID "F1" and the rest null, the statement lists only activityid and
      // flowid, each paired with its quoted value.
      sql = sql + sqlValue + ")";
      try
      {
        DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
        bSuccessful = true;
      }
      catch (Exception ex)
      {
        ProcessException("插入记录失败", ex.Message);
      }

      return bSuccessful;
    }
    #endregion
    #region InsertRows方法

    /// <summary>
    /// 动作(u_activity)插入多条记录的方法
    /// </summary>
    public virtual bool InsertRows(DataView dv)
    {
      // Unlike UpdateRows, this inserts every row visible through the view's current filter,
      // whatever its row state.
      bool bSuccessful = false;
      try
      {
        System.Collections.ArrayList al = new System.Collections.ArrayList();
        for (int i = 0; i < etier.business.bi.ActivityEnColumn.Columns.Length; i++)
        {
          if (null != dv.Table.Columns[etier.business.bi.ActivityEnColumn.Columns[i]])
          {
            al.Add(etier.business.bi.ActivityEnColumn.Columns[i]);
          }
        }
        DBAccessFactory.GetDBAccess(null).BeginTransaction();
        for (int r = 0; r < dv.Count; r++)
        {
          string sql = "INSERT INTO u_activity (";
          for (int i = 0; i < al.Count; i++)
          {
            if (i > 0)
              sql = sql + ",";
            sql = sql + al[i];
          }
          sql = sql + ") VALUES (";
          // A missing value in a DataRowView comes back as DBNull, whose ToString() is empty, so
          // such rows also receive NewID.
          if (dv[r]["activityid"]==null||dv[r]["activityid"].ToString().Length == 0)
          {
            dv[r]["activityid"] = NewID;
          }
          for (int i = 0; i < al.Count; i++)
          {
            if (i > 0)
              sql = sql + ",";
            if (dv[r][al[i].ToString()].ToString().Trim().Length == 0)
            {
              sql = sql + "null";
            }
            else
            {
              sql = sql + "'" + StringConvert.ToSqlString(dv[r][al[i].ToString()].ToString()) + "'";
            }
          }
          sql = sql + ")";
          DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
        }
        DBAccessFactory.GetDBAccess(null).EndTransaction(true);
        bSuccessful = true;
      }
      catch (Exception ex)
      {
        // One failing insert rolls back the rows already inserted in this call, but keys written
        // into the view by NewID stay in it.
        DBAccessFactory.GetDBAccess(null).EndTransaction(false);
        ProcessException("新增多条记录失败", ex.Message);
      }

      return bSuccessful;
    }

    #endregion
    #endregion
  }
}
