/*
 * Holds one s_bielement record in nine string properties, dates included, and moves it to and from
 * the database through DBAccessFactory.GetDBAccess(null) using concatenated SQL. BIELEMENTID,
 * shared with IDValue, is the key for Retrieve, Update and Delete; Update falls back to Insert
 * when that key is blank, and Insert always takes its key from NewID. Set-based work goes through
 * QueryByCondition, GetCountByCondition and DeleteByCondition, which accept a raw WHERE condition,
 * and through UpdateRows and InsertRows, which turn a DataView's rows into statements inside one
 * transaction. Caught exceptions are raised as FireBusinessError and come back to the caller as
 * false, null or -1.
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
	//  Business Name:     DefaultBIElementBO
	//===============================================================
	public class DefaultBIElementBO :DefaultBIElementBI
	{
		#region 业务字段声明
    
    

      //业务接口编号
      private string bielementid;

      //业务对象编号
      private string biobjectid;

      //业务接口名称
      private string bielementname;

      //中文名称
      private string chinesename;

      //业务接口类型
      private string bielementtype;

      //备注
      private string description;

      //建立日期
      private string builddate;

      //最后修改日期
      private string changedate;

      //管理员
      private string manager;

    #endregion
    #region 错误处理委托
		/// <summary>
		/// Every failure caught in this class is published here through ProcessException; besides
		/// the logging handler attached in the constructor, callers can subscribe to add their own
		/// checks or reporting.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
    #endregion

		# region 成员变量
		
    // 是否返回中文列名
    private bool	bChinese = true;

    // 自动产生ID的格式
		string	newid = null;

		#endregion

		#region 重载变量
    
    #endregion

		#region 构造函数
		/// <summary>
		/// Attaches the logging handler as soon as the object exists, so the event already has a
		/// subscriber when ProcessException first raises it.
		/// </summary>
		public DefaultBIElementBO()
		{
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion

    #region 错误处理方法

    	/// <summary>
    	/// The message is passed before the operation text, matching the parameter order of
    	/// BusinessErrorEventArgs.
    	/// </summary>
    	protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		/// <summary>
		/// Only e.ErrMsg reaches the log; the operation description supplied by the failing method
		/// is left out here.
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
          /// Key column of s_bielement; Retrieve, Update and Delete select their row by it, and
          /// IDValue reads and writes the same field.
          /// </summary>
          public string BIELEMENTID
          {
            get
            {
              return this.bielementid;
            }
            set
            {
              this.bielementid= value;
            }
          }

          public string BIOBJECTID
          {
            get
            {
              return this.biobjectid;
            }
            set
            {
              this.biobjectid= value;
            }
          }

          public string BIELEMENTNAME
          {
            get
            {
              return this.bielementname;
            }
            set
            {
              this.bielementname= value;
            }
          }

          public string CHINESENAME
          {
            get
            {
              return this.chinesename;
            }
            set
            {
              this.chinesename= value;
            }
          }

          public string BIELEMENTTYPE
          {
            get
            {
              return this.bielementtype;
            }
            set
            {
              this.bielementtype= value;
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

          /// <summary>
          /// The dates are plain strings: Retrieve fills them with the text form of the database
          /// value, and Update and Insert send them back as quoted text, so their format is
          /// whatever the caller stores.
          /// </summary>
          public string BUILDDATE
          {
            get
            {
              return this.builddate;
            }
            set
            {
              this.builddate= value;
            }
          }

          public string CHANGEDATE
          {
            get
            {
              return this.changedate;
            }
            set
            {
              this.changedate= value;
            }
          }

          public string MANAGER
          {
            get
            {
              return this.manager;
            }
            set
            {
              this.manager= value;
            }
          }

          #endregion

          /// <summary>
          /// True by default; QueryByCondition is the only method that reads it.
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
    /// Backed by bielementid, the same field as BIELEMENTID; UpdateRows sets it before each Delete,
    /// so the key of the last deleted row remains afterwards.
    /// </summary>
    public string IDValue
    {
      get
      {
        return bielementid;
      }
      set
      {
        bielementid = value;
      }
    }
    #endregion
    
    #region 实现DefaultBIElementBI接口


    /// <summary>
    /// A preset value is returned by the next read only and then cleared; otherwise a key is
    /// generated for s_bielement. Being virtual, a subclass can change how keys are produced for
    /// Insert, UpdateRows and InsertRows. Example: NewID = "E9" makes the next read give "E9" and
    /// the following read generate one.
    /// </summary>
    public virtual string NewID
    {
      get
      {
        if (null == newid)
        {
          // 获得默认格式NewID
          return DBAccessFactory.GetDBAccess(null).GetNewId("s_bielement");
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
    ///业务接口(s_bielement)数据集检索方法
    /// </summary>
    public virtual DataView QueryByCondition(string strWhere)
    {
      // Remains null if the query throws; the error is reported and null is returned in place of a
      // view.
      DataView dv = null;
      try
      {
        string sql = "SELECT bielementid,biobjectid,bielementname,chinesename,bielementtype,description,builddate,changedate,manager" + 
          " FROM s_bielement";
        // The condition text is placed after WHERE exactly as given, without the keyword itself; a
        // null or empty string lists the whole table.
        if(null != strWhere && strWhere.Length > 0)
        {
          sql += " WHERE " + strWhere;
        }
        dv = DBAccessFactory.GetDBAccess(null).QueryDataView(sql, "s_bielement");
        // Captions are display labels only; column names such as "bielementid" are untouched, so
        // indexing rows by name keeps working.
        if (IsShowChineseColumnName)
        {
          dv.Table.Columns["bielementid"].Caption = "业务接口编号";
          dv.Table.Columns["biobjectid"].Caption = "业务对象编号";
          dv.Table.Columns["bielementname"].Caption = "业务接口名称";
          dv.Table.Columns["chinesename"].Caption = "中文名称";
          dv.Table.Columns["bielementtype"].Caption = "业务接口类型";
          dv.Table.Columns["description"].Caption = "备注";
          dv.Table.Columns["builddate"].Caption = "建立日期";
          dv.Table.Columns["changedate"].Caption = "最后修改日期";
          dv.Table.Columns["manager"].Caption = "管理员";
        }
      }
      catch(Exception ex)
      {
        ProcessException("检索数据集失败", ex.Message);
      }
      return dv;
    }
    #endregion
    #region Retrieve方法

    /// <summary>
    /// 业务接口(s_bielement)单条记录检索方法
    /// </summary>
    public virtual bool Retrieve()
    {
      // Searches by the current BIELEMENTID and copies the found row into all nine properties; if
      // no record is returned, it yields false and changes nothing.
      bool bSuccessful = false;
      try
      {
        string sql = "SELECT bielementid,biobjectid,bielementname,chinesename,bielementtype,description,builddate,changedate,manager" + 
          " FROM s_bielement" + 
          " WHERE bielementid='" + StringConvert.ToSqlString(BIELEMENTID) + "'";
        object[] objs = DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
        if(objs != null)
        {
          // The indices 0 to 8 mirror the order of the SELECT list, so adding or moving a column
          // means adjusting both; a DBNull value turns into an empty string.
          BIELEMENTID = objs[0].ToString();
          BIOBJECTID = objs[1].ToString();
          BIELEMENTNAME = objs[2].ToString();
          CHINESENAME = objs[3].ToString();
          BIELEMENTTYPE = objs[4].ToString();
          DESCRIPTION = objs[5].ToString();
          BUILDDATE = objs[6].ToString();
          CHANGEDATE = objs[7].ToString();
          MANAGER = objs[8].ToString();
          bSuccessful = true;
        }
      }
      catch(Exception ex)
      {
        ProcessException("检索单条记录失败", ex.Message);
      }
      return bSuccessful;
    }
    #endregion
    #region GetCountByCondition方法

    /// <summary>
    /// 业务接口(s_bielement)根据条件求记录数方法
    /// </summary>
    public virtual int GetCountByCondition(string strWhere)
    {
      // Gives the number of rows matching the condition; -1 signals that the query failed or
      // returned no record, which is distinct from a real count of 0.
      try
      {
        string sql = "SELECT COUNT(*) FROM s_bielement";
        if(null != strWhere && strWhere.Length > 0)
        {
          sql += " WHERE " + strWhere;
        }
        object[] objs = DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
        if(objs != null)
        {
          // The single value is converted via its text, e.g. a COUNT of 3 becomes "3" and then 3.
          return Convert.ToInt32(objs[0].ToString());
        }
      }
      catch(Exception ex)
      {
        ProcessException("根据条件删除记录失败", ex.Message);
      }
      return -1;
    }
    #endregion
    #region Delete方法

    /// <summary>
    /// 业务接口表(s_bielement)删除主键一致的记录方法
    /// </summary>
    public virtual bool Delete()
    {
      bool bSuccessful = false;
      // Without a key (null or empty) nothing is sent and false comes back; the key is not
      // trimmed, so a key made of spaces still reaches the database.
      if(null != BIELEMENTID && BIELEMENTID.Length > 0)
      {
        try
        {
          string sql = "DELETE FROM s_bielement" + 
          " WHERE bielementid='" + StringConvert.ToSqlString(BIELEMENTID) + "'";
          DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
          bSuccessful = true;
        }
        catch(Exception ex)
        {
          ProcessException("删除记录失败", ex.Message);
        }
      }
      return bSuccessful;
    }
    #endregion
    #region DeleteByCondition方法

    /// <summary>
    /// 业务接口表(s_bielement)根据条件删除记录的方法
    /// </summary>
    public virtual bool DeleteByCondition(string strWhere)
    {
      bool bSuccessful = false;
      try
      {
        // If strWhere is null or empty, no WHERE is added and the statement empties the whole
        // s_bielement table.
        string sql = "DELETE FROM s_bielement";
        if(null != strWhere && strWhere.Length > 0)
        {
          sql += " WHERE " + strWhere;
        }
        DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
        // Success only means no exception occurred; a condition that deletes no rows still returns
        // true.
        bSuccessful = true;
      }
      catch(Exception ex)
      {
        ProcessException("根据条件删除记录失败", ex.Message);
      }
      return bSuccessful;
    }
    #endregion
    #region Update方法

    /// <summary>
    /// 业务接口(s_bielement)更新当前实体的记录方法
    /// </summary>
    public virtual bool Update()
    {
      bool bSuccessful = false;
      // A blank key after trimming makes this call an Insert with a newly generated key; a
      // non-blank key updates the existing row.
      if(null != BIELEMENTID && BIELEMENTID.Trim().Length > 0)
      {
        string sql = "UPDATE s_bielement SET ";
        bool FirstColumn = true;
        // The outer test already ensures a non-null key, so bielementid is always first in the SET
        // list and the SET list is never empty.
        if(null != BIELEMENTID)
        {
          sql = sql + "bielementid='" + StringConvert.ToSqlString(BIELEMENTID) + "'";
          FirstColumn = false;
        }
        // Unlike the activity table's flow column, each remaining column here is included whenever
        // it is non-null, even when empty: "" overwrites the stored value, null keeps it.
        if(null != BIOBJECTID)
        {
          if(!FirstColumn)
            sql = sql + ",";
          sql = sql + "biobjectid='" + StringConvert.ToSqlString(BIOBJECTID) + "'";
          FirstColumn = false;
        }
        if(null != BIELEMENTNAME)
        {
          if(!FirstColumn)
            sql = sql + ",";
          sql = sql + "bielementname='" + StringConvert.ToSqlString(BIELEMENTNAME) + "'";
          FirstColumn = false;
        }
        if(null != CHINESENAME)
        {
          if(!FirstColumn)
            sql = sql + ",";
          sql = sql + "chinesename='" + StringConvert.ToSqlString(CHINESENAME) + "'";
          FirstColumn = false;
        }
        if(null != BIELEMENTTYPE)
        {
          if(!FirstColumn)
            sql = sql + ",";
          sql = sql + "bielementtype='" + StringConvert.ToSqlString(BIELEMENTTYPE) + "'";
          FirstColumn = false;
        }
        if(null != DESCRIPTION)
        {
          if(!FirstColumn)
            sql = sql + ",";
          sql = sql + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
          FirstColumn = false;
        }
        if(null != BUILDDATE)
        {
          if(!FirstColumn)
            sql = sql + ",";
          sql = sql + "builddate='" + StringConvert.ToSqlString(BUILDDATE) + "'";
          FirstColumn = false;
        }
        if(null != CHANGEDATE)
        {
          if(!FirstColumn)
            sql = sql + ",";
          sql = sql + "changedate='" + StringConvert.ToSqlString(CHANGEDATE) + "'";
          FirstColumn = false;
        }
        if(null != MANAGER)
        {
          if(!FirstColumn)
            sql = sql + ",";
          sql = sql + "manager='" + StringConvert.ToSqlString(MANAGER) + "'";
          FirstColumn = false;
        }

        // Example: BIELEMENTID "5" with only MANAGER set gives SET bielementid=...,manager=...
        // WHERE bielementid=..., leaving the other seven columns unchanged.
        sql = sql + " WHERE bielementid='" + 
              StringConvert.ToSqlString(BIELEMENTID) + "'";
        try
        {
          DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
          bSuccessful = true;
        }
        catch(Exception ex)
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
    /// 业务接口(s_bielement)更新多条记录的方法
    /// </summary>
    public virtual bool UpdateRows(DataView dv)
    {
      bool bSuccessful = false;
      try
      {
        // Only names from BIElementEnColumn.Columns that the view's table actually has are kept;
        // the DataColumnCollection indexer returns null for absent names, so a partial view writes
        // a partial column set.
        System.Collections.ArrayList al = new System.Collections.ArrayList();
        for(int i=0; i<etier.business.bi.BIElementEnColumn.Columns.Length; i++)
        {
          if(null != dv.Table.Columns[etier.business.bi.BIElementEnColumn.Columns[i]])
          {
            al.Add(etier.business.bi.BIElementEnColumn.Columns[i]);
          }
        }
        // Opens the transaction shared by the update, insert and delete passes; the end of the try
        // commits it, and the catch rolls it back.
        DBAccessFactory.GetDBAccess(null).BeginTransaction();

        // Edited rows first: each kept column is written, a value that is blank after trimming is
        // stored as NULL, other values are trimmed, and rows without a bielementid are skipped.
        dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
        for(int r=0; r<dv.Count; r++)
        {
          if(dv[r]["bielementid"].ToString().Trim().Length > 0)
          {
            string sql = "UPDATE s_bielement SET ";
            for(int i=0; i<al.Count; i++)
            {
              if(i > 0)
                sql = sql + ",";
              if(dv[r][al[i].ToString()].ToString().Trim().Length == 0)
              {
                sql = sql + al[i] +"=null";
              }
              else
              {
                sql = sql + al[i] +"='" + StringConvert.ToSqlString(dv[r][al[i].ToString()].ToString().Trim()) + "'";
              }
            }
            sql = sql + " WHERE bielementid='" + 
              StringConvert.ToSqlString(dv[r]["bielementid"].ToString()) + "'";
            DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
          }
        }

        // New rows next: the column list is the same kept set, and each value is sent untrimmed,
        // unlike the update pass.
        dv.RowStateFilter = DataViewRowState.Added;
        for(int r=0; r<dv.Count; r++)
        {
          string sql = "INSERT INTO s_bielement (";
          for(int i=0; i<al.Count; i++)
          {
            if(i > 0)
              sql = sql + ",";
            sql = sql + al[i];
          }
          sql = sql + ") VALUES (";
          // The generated key is written into the row itself before its values are read, so the
          // view shows the key that was inserted.
          if(dv[r]["bielementid"].ToString().Length == 0)
          {
            dv[r]["bielementid"] = NewID;
          }
          for(int i=0; i<al.Count; i++)
          {
            if(i > 0)
              sql = sql + ",";
            if(dv[r][al[i].ToString()].ToString().Trim().Length == 0)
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

        // Removed rows last: each key is loaded into IDValue and passed to Delete, which swallows
        // its own errors, so a false result is rethrown to force the rollback.
        dv.RowStateFilter = DataViewRowState.Deleted;
        for(int r=0; r<dv.Count; r++)
        {
          IDValue = dv[r]["bielementid"].ToString();
          if(!Delete())
            throw new Exception("删除记录失败");
        }
        
        DBAccessFactory.GetDBAccess(null).EndTransaction(true);
        bSuccessful = true;
      }
      catch(Exception ex)
      {
        // Rolls back every statement issued since BeginTransaction, including completed passes,
        // and then reports the error.
        DBAccessFactory.GetDBAccess(null).EndTransaction(false);
        ProcessException("更新多条记录失败", ex.Message);
      }

      // Restores the view to its current rows whether or not the work succeeded; row states are
      // not accepted here and remain as they were.
      dv.RowStateFilter = DataViewRowState.CurrentRows;
      return bSuccessful;
    }
    #endregion
    #region Insert方法

    /// <summary>
    /// 业务接口(s_bielement)插入记录的方法
    /// </summary>
    public virtual bool Insert()
    {
      bool bSuccessful = false;
      // The key always comes from NewID, overwriting any BIELEMENTID set earlier; assign NewID
      // first to insert under a specific key.
      BIELEMENTID = NewID;
      
      string sql = "INSERT INTO s_bielement(";
      string sqlValue = ") VALUES (";
      
      // Columns and values are appended as matching pairs; bielementid is expected to lead, since
      // every later pair begins with its own comma.
      if(null != BIELEMENTID)
      {
        sql += "bielementid";
        sqlValue += "'" + StringConvert.ToSqlString(BIELEMENTID) + "'";
      }
      // Every other column is added whenever it is non-null, so an empty string inserts '' while a
      // null omits the column entirely.
      if(null != BIOBJECTID)
      {
        sql += ",";
        sqlValue += ",";
        sql += "biobjectid";
        sqlValue += "'" + StringConvert.ToSqlString(BIOBJECTID) + "'";
      }
      if(null != BIELEMENTNAME)
      {
        sql += ",";
        sqlValue += ",";
        sql += "bielementname";
        sqlValue += "'" + StringConvert.ToSqlString(BIELEMENTNAME) + "'";
      }
      if(null != CHINESENAME)
      {
        sql += ",";
        sqlValue += ",";
        sql += "chinesename";
        sqlValue += "'" + StringConvert.ToSqlString(CHINESENAME) + "'";
      }
      if(null != BIELEMENTTYPE)
      {
        sql += ",";
        sqlValue += ",";
        sql += "bielementtype";
        sqlValue += "'" + StringConvert.ToSqlString(BIELEMENTTYPE) + "'";
      }
      if(null != DESCRIPTION)
      {
        sql += ",";
        sqlValue += ",";
        sql += "description";
        sqlValue += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
      }
      if(null != BUILDDATE)
      {
        sql += ",";
        sqlValue += ",";
        sql += "builddate";
        sqlValue += "'" + StringConvert.ToSqlString(BUILDDATE) + "'";
      }
      if(null != CHANGEDATE)
      {
        sql += ",";
        sqlValue += ",";
        sql += "changedate";
        sqlValue += "'" + StringConvert.ToSqlString(CHANGEDATE) + "'";
      }
      if(null != MANAGER)
      {
        sql += ",";
        sqlValue += ",";
        sql += "manager";
        sqlValue += "'" + StringConvert.ToSqlString(MANAGER) + "'";
      }

      // Example: with BIOBJECTID "O1" and the rest null, the statement inserts only bielementid
      // and biobjectid.
      sql = sql + sqlValue + ")";
      try
      {
        DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
        bSuccessful = true;
      }
      catch(Exception ex)
      {
        ProcessException("插入记录失败", ex.Message);
      }

      return bSuccessful;
    }
    #endregion
    #region InsertRows方法

    /// <summary>
    /// 业务接口(s_bielement)插入多条记录的方法
    /// </summary>
    public virtual bool InsertRows(DataView dv)
    {
      // Every row the view currently shows is inserted, regardless of row state, unlike
      // UpdateRows, which picks rows by state.
      bool bSuccessful = false;
      try
      {
        System.Collections.ArrayList al = new System.Collections.ArrayList();
        for(int i=0; i<etier.business.bi.BIElementEnColumn.Columns.Length; i++)
        {
          if(null != dv.Table.Columns[etier.business.bi.BIElementEnColumn.Columns[i]])
          {
            al.Add(etier.business.bi.BIElementEnColumn.Columns[i]);
          }
        }
        DBAccessFactory.GetDBAccess(null).BeginTransaction();
        for(int r=0; r<dv.Count; r++)
        {
          string sql = "INSERT INTO s_bielement (";
          for(int i=0; i<al.Count; i++)
          {
            if(i > 0)
              sql = sql + ",";
            sql = sql + al[i];
          }
          sql = sql + ") VALUES (";
          // A missing value reads as DBNull rather than null, but its ToString() is empty, so the
          // length test still gives such rows a NewID.
          if(dv[r]["bielementid"]==null||dv[r]["bielementid"].ToString().Length == 0)
          {
            dv[r]["bielementid"] = NewID;
          }
          for(int i=0; i<al.Count; i++)
          {
            if(i > 0)
              sql = sql + ",";
            if(dv[r][al[i].ToString()].ToString().Trim().Length == 0)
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
      catch(Exception ex)
      {
        // Any failing row undoes the rows already inserted in this call; keys that NewID wrote
        // into the view are not reverted.
        DBAccessFactory.GetDBAccess(null).EndTransaction(false);
        ProcessException("新增多条记录失败", ex.Message);
      }

      return bSuccessful;
    }

    #endregion
    #endregion
  }
}
