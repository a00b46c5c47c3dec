/*
 * Maps one row of t_attchangebill to an object with six string properties, and moves data between
 * the object and the database through the access object returned by DBAccessFactory.GetDBAccess().
 * Retrieve, Insert, Update and Delete read and write those properties. Update hands records with a
 * blank key to Insert, and NewID supplies keys for new rows. QueryByCondition, GetCountByCondition
 * and DeleteByCondition take a raw SQL condition, while UpdateRows and InsertRows save a whole
 * DataView inside a transaction. Errors raised while the SQL runs go through ProcessException to
 * the FireBusinessError event, whose handler logs them, and the caller then gets false, null or
 * -1.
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
  /// tablename: t_attchangebill
  /// </summary>
  public class DefaultAttChangeBillBO : DefaultAttChangeBillBI, BusinessInterface, BaseBI
  {
    private string attchangebillid;
    private string changebillno;
    private string changetype;
    private string reason;
    private string status;
    private string auditor;

    /// <summary>
    /// Holds a key set through NewID for one use only; while it is null, the next key comes from
    /// the database.
    /// </summary>
    private string newid;

    public event BusinessErrorEventHandler FireBusinessError;

    /// <summary>
    /// Defaults to true, so QueryByCondition sets display captions on the returned columns unless
    /// this is switched off through IsShowChineseColumnName.
    /// </summary>
    private bool bChinese = true;

    public DefaultAttChangeBillBO()
    {
      // Subscribing the logging handler here gives the event a handler before any method can raise
      // it, so each error passed to ProcessException reaches Log.AddLog.
      this.FireBusinessError += 
        new BusinessErrorEventHandler(this.OnFireBusinessError);
    }

    /// <summary>
    /// Called from the catch blocks; the event args take the error message first and the operation
    /// text second, the reverse of this method's parameters.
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

    public string ATTCHANGEBILLID
    {
      get{
        return this.attchangebillid;
      }
      set{
        this.attchangebillid=value;
      }
    }

    public string CHANGEBILLNO
    {
      get{
        return this.changebillno;
      }
      set{
        this.changebillno=value;
      }
    }

    public string CHANGETYPE
    {
      get{
        return this.changetype;
      }
      set{
        this.changetype=value;
      }
    }

    public string REASON
    {
      get{
        return this.reason;
      }
      set{
        this.reason=value;
      }
    }

    public string STATUS
    {
      get{
        return this.status;
      }
      set{
        this.status=value;
      }
    }

    public string AUDITOR
    {
      get{
        return this.auditor;
      }
      set{
        this.auditor=value;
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
    /// Second name for the key field, so setting IDValue before calling Delete() chooses the row to
    /// remove, as UpdateRows does.
    /// </summary>
    public string IDValue
    {
      get
      {
        return attchangebillid;
      }
      set
      {
        attchangebillid = value;
      }
    }

    public virtual string NewID
    {
		get
		{
			// A pending key set through the setter is returned once and then cleared; otherwise a
			// fresh key for t_attchangebill comes from GetNewId. Example: after NewID = "K1", the
			// first read gives "K1" and the next read calls GetNewId again.
			if(this.newid==null) return DBAccessFactory.GetDBAccess().GetNewId("t_attchangebill");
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
    /// 根据条件查找t_attchangebill
    /// </summary>
    public virtual DataView QueryByCondition(string strWhere)
    {
      DataView dvData = null;
      try
      {
        string strSql = "SELECT attchangebillid,changebillno,changetype,reason,"
          + "status,auditor FROM t_attchangebill";
        // The condition is appended exactly as given after WHERE; a null or empty condition
        // selects the whole table.
        if(strWhere!=null && strWhere.Length!=0) 
        {
          strSql = strSql + " WHERE " + strWhere;
        }
        // If the query throws, dvData stays null and null is returned; if it fails later while
        // setting captions, the view is still returned.
        dvData = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_attchangebill");
        if(IsShowChineseColumnName)
        {
          dvData.Table.Columns["attchangebillid"].Caption = "调班登记编号";
          dvData.Table.Columns["changebillno"].Caption = "调班单号";
          dvData.Table.Columns["changetype"].Caption = "调班类型";
          dvData.Table.Columns["reason"].Caption = "调班原因";
          dvData.Table.Columns["status"].Caption = "状态";
          dvData.Table.Columns["auditor"].Caption = "审核人";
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
    /// tablename: t_attchangebill
    /// </summary>
    public virtual bool Retrieve()
    {
      bool ret = false;
      try
      {
          string strSql = "SELECT attchangebillid,changebillno,changetype,reason,"
            + "status,auditor FROM t_attchangebill WHERE attchangebillid='" 
            + StringConvert.ToSqlString(this.ATTCHANGEBILLID) + "'";
          // The indexes below follow the order of the SELECT list, so a column added to the query
          // must be added here at the same position.
          object[] r = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql) ;
          // When QueryOneRecord gives null, the properties are left as they were and the method
          // returns false.
          if(r!=null) {
            this.ATTCHANGEBILLID = r[0].ToString();
            this.CHANGEBILLNO = r[1].ToString();
            this.CHANGETYPE = r[2].ToString();
            this.REASON = r[3].ToString();
            this.STATUS = r[4].ToString();
            this.AUDITOR = r[5].ToString();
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
        string strSql = "SELECT COUNT(*) FROM t_attchangebill";
        if(strWhere!=null && strWhere.Length!=0) 
        {
          strSql = strSql + " WHERE " + strWhere;
        }
        object[] objResult = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
        // The count is the first field of the single result row; -1 is returned when there is no
        // row or the query fails, so it never collides with a real count of zero.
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
    /// tablename: t_attchangebill
    /// </summary>
    public virtual bool Delete()
    {
      bool ret = false;
      // A null or empty key returns false without touching the database; UpdateRows relies on that
      // false to abort and roll back.
      if(this.ATTCHANGEBILLID!=null && this.ATTCHANGEBILLID.Length!=0)
      {
        try
        {
          string strSql = "DELETE FROM t_attchangebill WHERE attchangebillid='" 
            + StringConvert.ToSqlString(this.ATTCHANGEBILLID) + "'";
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
    /// tablename: t_attchangebill
    /// </summary>
    public virtual bool DeleteByCondition(string strWhere)
    {
      bool ret = false;
      try
      {
        string strSql = "DELETE FROM t_attchangebill";
        // With no condition the statement has no WHERE clause and removes every row in
        // t_attchangebill.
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
    /// 更新t_attchangebill的记录
    /// </summary>
    public virtual bool Update()
    {
      bool ret = false;
      // A blank key means the record is treated as new, so the work goes to Insert, which assigns
      // a key from NewID.
      if((this.ATTCHANGEBILLID==null || this.ATTCHANGEBILLID.Trim().Length==0)) 
      {
        return Insert() ;
      }
      string strSql = "UPDATE t_attchangebill SET ";
      // Past the check above the key is present, so it always opens the SET list, and each later
      // column can be added with a leading comma.
      if(this.ATTCHANGEBILLID!=null && this.ATTCHANGEBILLID.Trim().Length!=0)
      {
        strSql  = strSql + "attchangebillid='" + StringConvert.ToSqlString(this.ATTCHANGEBILLID) + "'";
      }
      // Null properties are left out, so their columns keep the stored values, while an empty
      // string writes ''. Example: with key "7" and only CHANGEBILLNO = "B1" set, the text becomes
      // UPDATE t_attchangebill SET attchangebillid='7',changebillno='B1' WHERE
      // attchangebillid='7'.
      if(this.CHANGEBILLNO!=null)
      {
        strSql += ",";
        strSql  = strSql + "changebillno='" + StringConvert.ToSqlString(this.CHANGEBILLNO) + "'";
      }
      if(this.CHANGETYPE!=null)
      {
        strSql += ",";
        strSql  = strSql + "changetype='" + StringConvert.ToSqlString(this.CHANGETYPE) + "'";
      }
      if(this.REASON!=null)
      {
        strSql += ",";
        strSql  = strSql + "reason='" + StringConvert.ToSqlString(this.REASON) + "'";
      }
      if(this.STATUS!=null)
      {
        strSql += ",";
        strSql  = strSql + "status='" + StringConvert.ToSqlString(this.STATUS) + "'";
      }
      if(this.AUDITOR!=null)
      {
        strSql += ",";
        strSql  = strSql + "auditor='" + StringConvert.ToSqlString(this.AUDITOR) + "'";
      }
      strSql  = strSql + " WHERE attchangebillid='" + StringConvert.ToSqlString(this.ATTCHANGEBILLID) + "'";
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
      // Saves the view's pending changes in one transaction: modified rows become UPDATEs, added
      // rows INSERTs, and deleted rows go through Delete(); any exception rolls everything back
      // and returns false.
      bool ret = false;
      try
      {
        // Only columns that are listed in AttChangeBillEnColumn.Columns and also exist in the
        // view's table are written, in the order of that list.
        ArrayList alTabCol = new ArrayList();
        for(int i=0;i<AttChangeBillEnColumn.Columns.Length;i++)
        {
          if(dv.Table.Columns[AttChangeBillEnColumn.Columns[i]]!=null)
            alTabCol.Add(AttChangeBillEnColumn.Columns[i]);
        }
        DBAccessFactory.GetDBAccess().BeginTransaction();

        // update modified rows
        dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
        for(int i=0;i<dv.Count;i++)
        {
          // Modified rows with a blank key are skipped, since the WHERE clause would have nothing
          // to match.
          if(dv[i]["attchangebillid"].ToString().Trim().Length!=0)
          {
            string strSql = "UPDATE t_attchangebill SET ";
            for(int j=0;j<alTabCol.Count;j++)
            {
              if(j>0) strSql +=",";
              // Values are trimmed, and a value that is blank after trimming is stored as SQL
              // null, not as ''.
              if(dv[i][alTabCol[j].ToString()].ToString().Trim().Length==0)
                strSql = strSql + alTabCol[j] + "=null";
              else
                strSql = strSql + alTabCol[j] + 
                  "='" + StringConvert.ToSqlString(dv[i][alTabCol[j].ToString()].ToString().Trim()) + "'";
            }
            strSql = strSql + " WHERE attchangebillid='" + StringConvert.ToSqlString(dv[i]["attchangebillid"].ToString()) + "'";
            DBAccessFactory.GetDBAccess().ExecNonQuery(strSql) ;
          }
        }
        // insert added rows
        dv.RowStateFilter=DataViewRowState.Added;
        for(int i=0;i<dv.Count;i++)
        {
          string strSql = "INSERT INTO t_attchangebill (";
          for(int j=0;j<alTabCol.Count;j++)
          {
            if(j>0) strSql +=",";
            strSql = strSql + alTabCol[j];
          }
          // A blank key is filled from NewID before the value loop reads the row, and it is
          // written back into the DataRow so the caller sees it; it only reaches the INSERT if the
          // key column is in the column list.
          strSql = strSql + ") VALUES (";
          // set default value to key column
          if(dv[i]["attchangebillid"].ToString().Length==0)
            dv[i]["attchangebillid"] = NewID;
          for(int j=0;j<alTabCol.Count;j++)
          {
            if(j>0) strSql +=",";
            // Unlike the update pass, the inserted text is not trimmed; only the blank test uses
            // Trim.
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
        // Under the Deleted filter the view yields each row's original values, which is why the
        // key of a deleted row can still be read here.
        for(int i=0;i<dv.Count;i++)
        {
          // This overwrites the object's own key, so after the call the properties may hold the
          // last deleted key.
          IDValue = dv[i]["attchangebillid"].ToString();
          if(!this.Delete()) throw new Exception("删除记录失败");
        }
        // Committing before AcceptChanges clears the row states only once the database holds the
        // changes; after a rollback the view keeps its pending states for another attempt.
        DBAccessFactory.GetDBAccess().EndTransaction(true);
        dv.Table.AcceptChanges();
        ret = true;
      }
      catch (Exception e)
      {
        DBAccessFactory.GetDBAccess().EndTransaction(false);
        ProcessException("更新多条记录失败",e.Message);
      }
      // The filter is reset after both success and failure, so the caller's view shows current
      // rows again.
      dv.RowStateFilter = DataViewRowState.CurrentRows;
      return ret;
    }

    /// <summary>
    /// 将实例对象中的属性插入数据表中
    /// </summary>
    public virtual bool Insert()
    {
      bool ret=false;
      // The key is always replaced by NewID, so a key put on the object by other means is
      // discarded.
      this.ATTCHANGEBILLID = this.NewID;
      string strSql1 = "INSERT INTO t_attchangebill(";
      string strSql2 = ") VALUES (";
      // When a key is present it leads both the column list and the value list, and each later
      // column is added with a leading comma.
      if(this.ATTCHANGEBILLID!=null && this.ATTCHANGEBILLID.Trim().Length!=0)
      {
        strSql1  = strSql1  + "attchangebillid";
        strSql2  = strSql2  + "'" + StringConvert.ToSqlString(this.ATTCHANGEBILLID) + "'";
      }
      // Null properties are left out of the INSERT. Example: key "8" with only REASON = "R" gives
      // INSERT INTO t_attchangebill(attchangebillid,reason) VALUES ('8','R').
      if(this.CHANGEBILLNO!=null)
      {
        strSql1 += ",";
        strSql2 += ",";
        strSql1  = strSql1  + "changebillno";
        strSql2  = strSql2  + "'" + StringConvert.ToSqlString(this.CHANGEBILLNO) + "'";
      }
      if(this.CHANGETYPE!=null)
      {
        strSql1 += ",";
        strSql2 += ",";
        strSql1  = strSql1  + "changetype";
        strSql2  = strSql2  + "'" + StringConvert.ToSqlString(this.CHANGETYPE) + "'";
      }
      if(this.REASON!=null)
      {
        strSql1 += ",";
        strSql2 += ",";
        strSql1  = strSql1  + "reason";
        strSql2  = strSql2  + "'" + StringConvert.ToSqlString(this.REASON) + "'";
      }
      if(this.STATUS!=null)
      {
        strSql1 += ",";
        strSql2 += ",";
        strSql1  = strSql1  + "status";
        strSql2  = strSql2  + "'" + StringConvert.ToSqlString(this.STATUS) + "'";
      }
      if(this.AUDITOR!=null)
      {
        strSql1 += ",";
        strSql2 += ",";
        strSql1  = strSql1  + "auditor";
        strSql2  = strSql2  + "'" + StringConvert.ToSqlString(this.AUDITOR) + "'";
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
      // Inserts every row the view currently shows, whatever its row state, in one transaction,
      // filling blank keys from NewID; the RowStateFilter is used as the caller left it and is not
      // reset.
      bool ret=false;
      try
      {
        ArrayList alTabCol = new ArrayList();
        for(int i=0;i<AttChangeBillEnColumn.Columns.Length;i++)
        {
          if(dv.Table.Columns[AttChangeBillEnColumn.Columns[i]]!=null)
            alTabCol.Add(AttChangeBillEnColumn.Columns[i]);
        }
        DBAccessFactory.GetDBAccess().BeginTransaction();
        for(int i=0;i<dv.Count;i++)
        {
          string strSql = "INSERT INTO t_attchangebill (";
          for(int j=0;j<alTabCol.Count;j++)
          {
            if(j>0) strSql +=",";
            strSql = strSql + alTabCol[j];
          }
          strSql = strSql + ") VALUES (";
          // set default value to key column
          if(dv[i]["attchangebillid"]==null || dv[i]["attchangebillid"].ToString().Length==0)
            dv[i]["attchangebillid"] = NewID;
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
        // Rolls back every row of this call and returns false; AcceptChanges is skipped, so the
        // rows keep their states.
        DBAccessFactory.GetDBAccess().EndTransaction(false);
        ProcessException("新增多条记录失败",e.Message);
      }
      return ret;
    }

    #endregion
  }
}
