/*
 * Maps one row of t_attchangeemployee, which holds its own key, a change bill key and an employee
 * id, to an object, and reads or writes it through the access object from
 * DBAccessFactory.GetDBAccess(). Retrieve, Insert, Update and Delete work on the three properties.
 * Update passes records with a blank key to Insert, and NewID provides keys for new rows.
 * QueryByCondition, GetCountByCondition and DeleteByCondition accept a raw SQL condition, while
 * UpdateRows and InsertRows save a DataView inside a transaction. Errors raised while the SQL runs
 * go through ProcessException to the FireBusinessError event, whose handler logs them, and the
 * caller gets false, null or -1.
 */
using System;
using System.Collections;
using System.Data;
using att.business.bi;
using etier.business;
using etier.business.common;
using etier.db;
using etier.util;

namespace att.business.bo
{
  /// <summary>
  /// tablename: t_attchangeemployee
  /// </summary>
  public class DefaultAttChangeEmployeeBO : DefaultAttChangeEmployeeBI, BusinessInterface, BaseBI
  {
    private string attchangeemployeeid;
    private string attchangebillid;
    private string employeeid;

    /// <summary>
    /// A key set through NewID, kept for one read only; null means the next key is fetched from the
    /// database.
    /// </summary>
    private string newid;

    public event BusinessErrorEventHandler FireBusinessError;

    /// <summary>
    /// Defaults to true, so QueryByCondition sets display captions on its three columns unless this
    /// is turned off.
    /// </summary>
    private bool bChinese = true;

    public DefaultAttChangeEmployeeBO()
    {
      // Hooks the logging handler up front, so raising the event from ProcessException has a
      // handler and each error reaches Log.AddLog.
      this.FireBusinessError += 
        new BusinessErrorEventHandler(this.OnFireBusinessError);
    }

    /// <summary>
    /// The event args receive the message first and the operation text second, the reverse of this
    /// method's parameters.
    /// </summary>
    protected void ProcessException(string strOperateInfo, string strErrMsg)
    {
      this.FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
    }

    protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
    {
      Log.AddLog(e.ErrMsg);
    }

    #region 公共属性定义

    public string ATTCHANGEEMPLOYEEID
    {
      get{
        return this.attchangeemployeeid;
      }
      set{
        this.attchangeemployeeid=value;
      }
    }

    public string ATTCHANGEBILLID
    {
      get{
        return this.attchangebillid;
      }
      set{
        this.attchangebillid=value;
      }
    }

    public string EMPLOYEEID
    {
      get{
        return this.employeeid;
      }
      set{
        this.employeeid=value;
      }
    }

    public bool IsShowChineseColumnName
    {
      get{
        return bChinese;
      }
      set{
        bChinese = value;
      }
    }

    /// <summary>
    /// Same field as ATTCHANGEEMPLOYEEID; UpdateRows sets it before each Delete() call to pick the
    /// row.
    /// </summary>
    public string IDValue
    {
      get
      {
        return attchangeemployeeid;
      }
      set
      {
        attchangeemployeeid = value;
      }
    }

    public virtual string NewID
    {
		get
		{
			// A pending key is handed out once and cleared; otherwise GetNewId supplies one for
			// t_attchangeemployee. Example: after NewID = "K2", one read returns "K2" and the
			// following read goes to the database.
			if(this.newid==null) return DBAccessFactory.GetDBAccess().GetNewId("t_attchangeemployee");
			else
			{
				string id = this.newid;
				this.newid = null;
				return id;
			}
		}
		set
		{
		  this.newid = value;
		}
    }

    /// <summary>
    /// 根据条件查找t_attchangeemployee
    /// </summary>
    public virtual DataView QueryByCondition(string strWhere)
    {
      DataView dvData = null;
      try
      {
        string strSql = "SELECT attchangeemployeeid,attchangebillid,"
          + "employeeid FROM t_attchangeemployee";
        // The caller's condition is appended unchanged after WHERE; null or empty returns every
        // row.
        if(strWhere!=null && strWhere.Length!=0) 
        {
          strSql = strSql + " WHERE " + strWhere;
        }
        // A failed query leaves dvData null, which is what the caller receives; a failure while
        // setting captions still returns the view.
        dvData = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_attchangeemployee");
        if(IsShowChineseColumnName)
        {
          dvData.Table.Columns["attchangeemployeeid"].Caption = "调班登记员工编号";
          dvData.Table.Columns["attchangebillid"].Caption = "调班登记编号";
          dvData.Table.Columns["employeeid"].Caption = "员工编号";
        }
      }
      catch (Exception e)
      {
        ProcessException("检索数据集失败",e.Message);
      }
      return dvData;
    }

    /// <summary>
    /// 根据公共属性中的条件检索单条记录到对象实例中
    /// tablename: t_attchangeemployee
    /// </summary>
    public virtual bool Retrieve()
    {
      bool ret = false;
      try
      {
          string strSql = "SELECT attchangeemployeeid,attchangebillid,"
            + "employeeid FROM t_attchangeemployee WHERE attchangeemployeeid='" 
            + StringConvert.ToSqlString(this.ATTCHANGEEMPLOYEEID) + "'";
          // Fields are read by position, matching the SELECT order of key, bill key, employee id.
          object[] r = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql) ;
          // With no record from QueryOneRecord, the properties stay as they were and false is
          // returned.
          if(r!=null) {
            this.ATTCHANGEEMPLOYEEID = r[0].ToString();
            this.ATTCHANGEBILLID = r[1].ToString();
            this.EMPLOYEEID = r[2].ToString();
            ret = true;
          }
      }
      catch (Exception e)
      {
        ProcessException("检索单条记录失败",e.Message);
      }
      return ret;
    }

    /// <summary>
    /// 根据条件查找记录数
    /// </summary>
    public virtual int GetCountByCondition(string strWhere)
    {
      try
      {
        string strSql = "SELECT COUNT(*) FROM t_attchangeemployee";
        if(strWhere!=null && strWhere.Length!=0) 
        {
          strSql = strSql + " WHERE " + strWhere;
        }
        object[] objResult = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
        // The first field of the result row holds the count; no row or an exception yields -1,
        // which a real count cannot be.
        if (objResult != null)
        {
          return Convert.ToInt32(objResult[0].ToString());
        }
      }
      catch (Exception e)
      {
        ProcessException("根据条件删除记录失败",e.Message);
      }
      return -1;
    }

    /// <summary>
    /// 根据公共属性中的条件删除记录
    /// tablename: t_attchangeemployee
    /// </summary>
    public virtual bool Delete()
    {
      bool ret = false;
      // Without a key nothing is sent and false is returned, which UpdateRows turns into an
      // exception and a rollback.
      if(this.ATTCHANGEEMPLOYEEID!=null && this.ATTCHANGEEMPLOYEEID.Length!=0)
      {
        try
        {
          string strSql = "DELETE FROM t_attchangeemployee WHERE attchangeemployeeid='" 
            + StringConvert.ToSqlString(this.ATTCHANGEEMPLOYEEID) + "'";
          DBAccessFactory.GetDBAccess().ExecNonQuery(strSql) ;
          ret = true;
        }
        catch (Exception e) 
        {
          ProcessException("删除记录失败",e.Message);
        }
      }
      return ret;
    }


    /// <summary>
    /// 根据条件删除记录
    /// tablename: t_attchangeemployee
    /// </summary>
    public virtual bool DeleteByCondition(string strWhere)
    {
      bool ret = false;
      try
      {
        string strSql = "DELETE FROM t_attchangeemployee";
        // An empty condition leaves out WHERE, so every row of t_attchangeemployee is removed.
        if(strWhere!=null && strWhere.Length!=0) 
        {
          strSql = strSql + " WHERE " + strWhere;
        }
        DBAccessFactory.GetDBAccess().ExecNonQuery(strSql) ;
        ret = true;
      }
      catch (Exception e) 
      {
        ProcessException("根据条件删除记录失败",e.Message);
      }
      return ret;
    }

    /// <summary>
    /// 更新t_attchangeemployee的记录
    /// </summary>
    public virtual bool Update()
    {
      bool ret = false;
      // Records with no key are treated as new and go to Insert, which takes its key from NewID.
      if((this.ATTCHANGEEMPLOYEEID==null || this.ATTCHANGEEMPLOYEEID.Trim().Length==0)) 
      {
        return Insert() ;
      }
      string strSql = "UPDATE t_attchangeemployee SET ";
      if(this.ATTCHANGEEMPLOYEEID!=null && this.ATTCHANGEEMPLOYEEID.Trim().Length!=0)
      {
        strSql  = strSql + "attchangeemployeeid='" + StringConvert.ToSqlString(this.ATTCHANGEEMPLOYEEID) + "'";
      }
      // A bill key that is null or only spaces is left out, so Update keeps the stored bill link
      // instead of blanking it. Example: with key "3", ATTCHANGEBILLID = " " and EMPLOYEEID =
      // "E5", the text is UPDATE t_attchangeemployee SET attchangeemployeeid='3',employeeid='E5'
      // WHERE attchangeemployeeid='3'.
      if(this.ATTCHANGEBILLID!=null && this.ATTCHANGEBILLID.Trim().Length!=0)
      {
        strSql += ",";
        strSql  = strSql + "attchangebillid='" + StringConvert.ToSqlString(this.ATTCHANGEBILLID) + "'";
      }
      // Unlike the bill key, EMPLOYEEID is skipped only when null; an empty string is written as
      // ''.
      if(this.EMPLOYEEID!=null)
      {
        strSql += ",";
        strSql  = strSql + "employeeid='" + StringConvert.ToSqlString(this.EMPLOYEEID) + "'";
      }
      strSql  = strSql + " WHERE attchangeemployeeid='" + StringConvert.ToSqlString(this.ATTCHANGEEMPLOYEEID) + "'";
      try
      {
        DBAccessFactory.GetDBAccess().ExecNonQuery(strSql) ;
        ret = true;
      }
      catch (Exception e) 
      {
        ProcessException("更新记录失败",e.Message);
      }
      return ret;
    }

    /// <summary>
    /// 更新多条记录
    /// </summary>
    public virtual bool UpdateRows(DataView dv)
    {
      // Writes modified, added and deleted rows of the view in that order within one transaction;
      // any exception rolls all of it back, is reported, and returns false.
      bool ret = false;
      try
      {
        // The columns written are those in AttChangeEmployeeEnColumn.Columns that the view's table
        // actually has, kept in the list's order.
        ArrayList alTabCol = new ArrayList();
        for(int i=0;i<AttChangeEmployeeEnColumn.Columns.Length;i++)
        {
          if(dv.Table.Columns[AttChangeEmployeeEnColumn.Columns[i]]!=null)
            alTabCol.Add(AttChangeEmployeeEnColumn.Columns[i]);
        }
        DBAccessFactory.GetDBAccess().BeginTransaction();

        // update modified rows
        dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
        for(int i=0;i<dv.Count;i++)
        {
          // A modified row without a key is not updated, because the WHERE clause needs it.
          if(dv[i]["attchangeemployeeid"].ToString().Trim().Length!=0)
          {
            string strSql = "UPDATE t_attchangeemployee SET ";
            for(int j=0;j<alTabCol.Count;j++)
            {
              if(j>0) strSql +=",";
              // Trimmed values are written, and one that trims to nothing becomes SQL null.
              if(dv[i][alTabCol[j].ToString()].ToString().Trim().Length==0)
                strSql = strSql + alTabCol[j] + "=null";
              else
                strSql = strSql + alTabCol[j] + 
                  "='" + StringConvert.ToSqlString(dv[i][alTabCol[j].ToString()].ToString().Trim()) + "'";
            }
            strSql = strSql + " WHERE attchangeemployeeid='" + StringConvert.ToSqlString(dv[i]["attchangeemployeeid"].ToString()) + "'";
            DBAccessFactory.GetDBAccess().ExecNonQuery(strSql) ;
          }
        }
        // insert added rows
        dv.RowStateFilter=DataViewRowState.Added;
        for(int i=0;i<dv.Count;i++)
        {
          string strSql = "INSERT INTO t_attchangeemployee (";
          for(int j=0;j<alTabCol.Count;j++)
          {
            if(j>0) strSql +=",";
            strSql = strSql + alTabCol[j];
          }
          // A missing key is taken from NewID and stored in the row before the values are read, so
          // the generated key shows up in the caller's table.
          strSql = strSql + ") VALUES (";
          // set default value to key column
          if(dv[i]["attchangeemployeeid"].ToString().Length==0)
            dv[i]["attchangeemployeeid"] = NewID;
          for(int j=0;j<alTabCol.Count;j++)
          {
            // The blank test trims, but the value written keeps its spaces, unlike in the update
            // pass.
            if(j>0) strSql +=",";
            if(dv[i][alTabCol[j].ToString()].ToString().Trim().Length==0)
              strSql += "null";
            else
              strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][alTabCol[j].ToString()].ToString()) + "'";
          }
          strSql +=")";
          DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
        }
        // delete deleted rows
        dv.RowStateFilter=DataViewRowState.Deleted;
        for(int i=0;i<dv.Count;i++)
        {
          // Deleted rows expose their original values through the view, so the key is still
          // readable; this also leaves the object's key set to the row being deleted.
          IDValue = dv[i]["attchangeemployeeid"].ToString();
          if(!this.Delete()) throw new Exception("删除记录失败");
        }
        // Commit comes before AcceptChanges, so row states are cleared only after the database has
        // the changes.
        DBAccessFactory.GetDBAccess().EndTransaction(true);
        dv.Table.AcceptChanges();
        ret = true;
      }
      catch (Exception e)
      {
        DBAccessFactory.GetDBAccess().EndTransaction(false);
        ProcessException("更新多条记录失败",e.Message);
      }
      // Runs after success or failure, so the caller's view is back to showing current rows.
      dv.RowStateFilter = DataViewRowState.CurrentRows;
      return ret;
    }

    /// <summary>
    /// 将实例对象中的属性插入数据表中
    /// </summary>
    public virtual bool Insert()
    {
      bool ret=false;
      // Any key already on the object is replaced by the value from NewID.
      this.ATTCHANGEEMPLOYEEID = this.NewID;
      string strSql1 = "INSERT INTO t_attchangeemployee(";
      string strSql2 = ") VALUES (";
      if(this.ATTCHANGEEMPLOYEEID!=null && this.ATTCHANGEEMPLOYEEID.Trim().Length!=0)
      {
        strSql1  = strSql1  + "attchangeemployeeid";
        strSql2  = strSql2  + "'" + StringConvert.ToSqlString(this.ATTCHANGEEMPLOYEEID) + "'";
      }
      // A blank bill key is left out of the INSERT, so that column gets whatever the table
      // supplies; EMPLOYEEID is left out only when null.
      if(this.ATTCHANGEBILLID!=null && this.ATTCHANGEBILLID.Trim().Length!=0)
      {
        strSql1 += ",";
        strSql2 += ",";
        strSql1  = strSql1  + "attchangebillid";
        strSql2  = strSql2  + "'" + StringConvert.ToSqlString(this.ATTCHANGEBILLID) + "'";
      }
      if(this.EMPLOYEEID!=null)
      {
        strSql1 += ",";
        strSql2 += ",";
        strSql1  = strSql1  + "employeeid";
        strSql2  = strSql2  + "'" + StringConvert.ToSqlString(this.EMPLOYEEID) + "'";
      }
      strSql1 = strSql1 + strSql2 + ")";
      try
      {
        DBAccessFactory.GetDBAccess().ExecNonQuery(strSql1) ;
        ret = true;
      }
      catch (Exception e)
      {
        ProcessException("插入记录失败",e.Message);
      }
      return ret;
    }

    /// <summary>
    /// 插入多条记录
    /// </summary>
    public virtual bool InsertRows(DataView dv)
    {
      // Inserts each row visible through the view's current filter, whatever its row state, in one
      // transaction, giving blank keys a value from NewID; the filter itself is not changed.
      bool ret=false;
      try
      {
        ArrayList alTabCol = new ArrayList();
        for(int i=0;i<AttChangeEmployeeEnColumn.Columns.Length;i++)
        {
          if(dv.Table.Columns[AttChangeEmployeeEnColumn.Columns[i]]!=null)
            alTabCol.Add(AttChangeEmployeeEnColumn.Columns[i]);
        }
        DBAccessFactory.GetDBAccess().BeginTransaction();
        for(int i=0;i<dv.Count;i++)
        {
          string strSql = "INSERT INTO t_attchangeemployee (";
          for(int j=0;j<alTabCol.Count;j++)
          {
            if(j>0) strSql +=",";
            strSql = strSql + alTabCol[j];
          }
          strSql = strSql + ") VALUES (";
          // set default value to key column
          if(dv[i]["attchangeemployeeid"]==null || dv[i]["attchangeemployeeid"].ToString().Length==0)
            dv[i]["attchangeemployeeid"] = NewID;
          for(int j=0;j<alTabCol.Count;j++)
          {
            if(j>0) strSql +=",";
            if(dv[i][alTabCol[j].ToString()].ToString().Trim().Length==0)
              strSql += "null";
            else
              strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][alTabCol[j].ToString()].ToString()) + "'";
          }
          strSql +=")";
          DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
        }
        DBAccessFactory.GetDBAccess().EndTransaction(true);
        dv.Table.AcceptChanges();
        ret = true;
      }
      catch (Exception e)
      {
        // Undoes every insert from this call and returns false; the rows keep their states because
        // AcceptChanges is not reached.
        DBAccessFactory.GetDBAccess().EndTransaction(false);
        ProcessException("新增多条记录失败",e.Message);
      }
      return ret;
    }

    #endregion
  }
}
