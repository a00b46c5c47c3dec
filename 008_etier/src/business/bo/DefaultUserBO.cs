/*
 * Maps the u_user table onto one object whose string fields mirror its six columns, and builds
 * every SQL statement by string concatenation before handing it to the shared
 * DBAccessFactory.GetDBAccess() object. Single-record calls (Retrieve, Update, Insert, Delete)
 * read or write the fields, keyed by userid, while the set-based calls (QueryByCondition,
 * GetCountByCondition, DeleteByCondition) take a caller-written WHERE fragment. UpdateRows and
 * InsertRows push a DataView's changed, added or deleted rows inside one database transaction.
 * Every database exception is caught, routed through ProcessException to the FireBusinessError
 * handler chain (which logs by default), and turned into a false, null or -1 result.
 */
using System;
using System.Collections;
using System.Data;

using etier.db;
using etier.business.bi;
using etier.business.common;
using etier.util;

 
namespace etier.business.bo
{
// u_user 的列（etier.business.UserEnColumn 是另一张旧用户表的列，没有 roleid、userstatus）
using UserEnColumn = etier.business.bi.UserEnColumn;

/// <summary>
/// Holds one u_user row in memory; an instance is not tied to a row until USERID is set or Retrieve
/// fills it.
/// </summary>
public class DefaultUserBO: DefaultUserBI, BusinessInterface
{

    /// <summary>
    /// A null field means "not set": Update and Insert leave null columns out of the statement,
    /// while an empty string is written as ''.
    /// </summary>
    private string userid = null;    
    private string roleid = null;    
    private string username = null;    
    private string password = null;    
    private string userstatus = null;    
    private string description = null;    
    /// <summary>
    /// A key preset through NewID's setter; it is handed out once and then cleared.
    /// </summary>
    private string newid = null;
    /// <summary>
    /// Handler chain that ProcessException invokes; the constructor seeds it with the logging
    /// handler, so outside subscribers run after it.
    /// </summary>
    private BusinessErrorEventHandler br = null;

    public event BusinessErrorEventHandler FireBusinessError
    {
        add
        {
            br = br + value;
        }
        remove
        {
            br = br - value;
        }
    }

    private bool bChinese = true;

    /// <summary>
    /// Installs OnFireBusinessError as the first handler, so every reported error is logged even
    /// when no one subscribes.
    /// </summary>
    public DefaultUserBO()
    {
        this.br = new BusinessErrorEventHandler(OnFireBusinessError);
    }

    /// <summary>
    /// The event args take the error message first and the operation text second, the reverse of
    /// this method's parameter order.
    /// </summary>
    protected void ProcessException(string strOperateInfo, string strErrMsg) 
    {
        this.br( this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
    }

    /// <summary>
    /// Only the exception message is written to the log; the operation text in e is not logged
    /// here.
    /// </summary>
    protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e) 
    {
        Log.AddLog(e.ErrMsg);    
    }



    
    public string USERID
    {
        get
        {
            return userid;
        }
        set
        {
            userid = value;
        }
    }



    
    public string ROLEID
    {
        get
        {
            return roleid;
        }
        set
        {
            roleid = value;
        }
    }



    
    public string USERNAME
    {
        get
        {
            return username;
        }
        set
        {
            username = value;
        }
    }



    
    public string PASSWORD
    {
        get
        {
            return password;
        }
        set
        {
            password = value;
        }
    }



    
    public string USERSTATUS
    {
        get
        {
            return userstatus;
        }
        set
        {
            userstatus = value;
        }
    }



    
    public string DESCRIPTION
    {
        get
        {
            return description;
        }
        set
        {
            description = value;
        }
    }


                    

    /// <summary>
    /// Defaults to true; QueryByCondition reads it to decide whether to set Chinese column
    /// captions.
    /// </summary>
    public bool IsShowChineseColumnName
    {
        get{return bChinese;}
        set{bChinese = value;}
        
    }

    /// <summary>
    /// Another name for the same userid field as USERID; UpdateRows sets it to aim Delete at a row.
    /// </summary>
    public string IDValue
    {
        get{return userid;}
        set{userid = value;}
    }
	
    /// <summary>
    /// A preset key is returned once and then forgotten; otherwise each read asks the database
    /// layer for a fresh u_user id, so two reads give two different keys.
    /// </summary>
    public string NewID
    {
        get
        {
            if(newid == null)
                return DBAccessFactory.GetDBAccess().GetNewId("u_user");
            else
            {	
                string str = newid;
                newid = null;
                return str;
            }
        }
        set{newid = value;}
    }    


	
    /// <summary>
    /// Returns every u_user row that matches strWhere, or the whole table when strWhere is null or
    /// empty; returns null if the query throws.
    /// </summary>
    public virtual DataView QueryByCondition(string strWhere)
    {        
        DataView dv = null;

        try
        {
            string strSQL = "SELECT " + 
            "userid" + "," + 
            "roleid" + "," + 
            "username" + "," + 
            "password" + "," + 
            "userstatus" + "," + 
            "description" + 
            " FROM " + "u_user";
            // strWhere is added verbatim after WHERE, so the caller must pass a finished SQL
            // condition, for example "roleid='2'".
            if (strWhere != null && strWhere.Length > 0)
            {
                strSQL = strSQL + " WHERE " + strWhere;
            }
            
            dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "u_user");
            // Captions only change display text; the column names stay the English ones used by
            // UpdateRows and InsertRows.
            if(IsShowChineseColumnName)
            {
                dv.Table.Columns["userid"].Caption = "用户编号";
                dv.Table.Columns["roleid"].Caption = "角色编号";
                dv.Table.Columns["username"].Caption = "用户名";
                dv.Table.Columns["password"].Caption = "密码";
                dv.Table.Columns["userstatus"].Caption = "用户状态";
                dv.Table.Columns["description"].Caption = "备注";
            }
        }
        catch(Exception exc)
        {
            ProcessException("检索数据集失败", exc.Message);
        }
        return dv;
    }


	


	



	

    /// <summary>
    /// Loads the row whose userid equals USERID into all six fields and returns true; returns false
    /// when no row matches or the query fails, leaving the fields unchanged.
    /// </summary>
    public virtual bool Retrieve()
    {
        bool bRet = false;
        try
        {
            
            string strSQL = "SELECT " +
            
            "userid" + "," + 
            "roleid" + "," + 
            "username" + "," + 
            "password" + "," + 
            "userstatus" + "," + 
            "description" +
            
            " FROM " + "u_user";

            // A null USERID is searched as userid='', so it matches only a row with an empty key.
            string strWhere = " WHERE userid='" + StringConvert.ToSqlString(USERID ?? "") + "'";
            
            strSQL = strSQL + strWhere;
            object[] objTmp = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
            if (objTmp != null)
            {
                
                // Indexes 0 to 5 follow the SELECT column order above; a database NULL becomes ""
                // through ToString, so a later Update writes '' back in its place.
                USERID = objTmp[0].ToString();
                
                ROLEID = objTmp[1].ToString();
                
                USERNAME = objTmp[2].ToString();
                
                PASSWORD = objTmp[3].ToString();
                
                USERSTATUS = objTmp[4].ToString();
                
                DESCRIPTION = objTmp[5].ToString();
                
                bRet = true;
            }
        }
        catch(Exception exc)
        {
            ProcessException("检索单条记录失败", exc.Message);
        }
        return bRet;
    }



	
    /// <summary>
    /// Returns the number of matching rows; -1 means the query threw or returned no record, not
    /// zero rows.
    /// </summary>
    public virtual int GetCountByCondition(string strWhere)
    {        
        try
        {                    
            string strSQL = "SELECT COUNT(*) FROM " + "u_user";
            if (strWhere != null && strWhere.Length > 0)
            {
                strSQL = strSQL + " WHERE " + strWhere;
            }
            
            object[] s = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
            if(s != null)
            {   
                // The count is converted through its string form, so any numeric type the provider
                // returns for COUNT(*) is accepted.
                return Convert.ToInt32(s[0].ToString());
            }
        }
        catch(Exception exc)
        {
            ProcessException("根据条件删除记录失败", exc.Message);
        }   
        return -1;
    }

                

	
    /// <summary>
    /// Deletes the row keyed by USERID; a null or empty USERID returns false without touching the
    /// database, and a database error is reported and also gives false.
    /// </summary>
    public virtual bool Delete()
    {

        bool bSuccess = false;

        if (USERID != null && USERID.Length > 0)
        {
            try
            {
                string strCondition = " WHERE userid='" + StringConvert.ToSqlString(USERID) + "'";
                
                string strSQL = "DELETE FROM " + "u_user" + strCondition;
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                bSuccess = true;
            }
            catch(Exception exc)
            {
                ProcessException("删除记录失败", exc.Message);
            }
        }
        return bSuccess;
    }

	
    /// <summary>
    /// With a null or empty strWhere the statement has no WHERE and removes every u_user row.
    /// </summary>
    public virtual bool DeleteByCondition(string strWhere)
    {        
        bool bSuccess = false;

        try
        {            
			string strSQL = "DELETE FROM " + "u_user";
            if (strWhere != null && strWhere.Length > 0)
            {
                strSQL = strSQL + " WHERE " + strWhere;
            }
            DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
            bSuccess = true;
        }
        catch(Exception exc)
        {
            ProcessException("根据条件删除记录失败", exc.Message);
        }
        return bSuccess;
    }

	
    /// <summary>
    /// A non-blank USERID updates that row; a null or whitespace USERID inserts a new row instead
    /// through Insert.
    /// </summary>
    public virtual bool Update()
    {
        bool bSuccess = false;
        if(USERID != null && USERID.Trim().Length > 0)
        {
            string strSQL = "UPDATE " + "u_user" + " SET ";
            // userid is always written first here, so each later column can start with a comma;
            // for USERID and USERNAME set, the result is "UPDATE u_user SET
            // userid='…',username='…' WHERE userid='…'".
            if(USERID != null )
            {
                strSQL = strSQL + "userid" + "=" + "'"+StringConvert.ToSqlString(USERID)+"'";
            }
            if(ROLEID != null )
            {				
                strSQL += ",";
                strSQL = strSQL + "roleid" + "=" + "'"+StringConvert.ToSqlString(ROLEID)+"'";
            }
            if(USERNAME != null )
            {				
                strSQL += ",";
                strSQL = strSQL + "username" + "=" + "'"+StringConvert.ToSqlString(USERNAME)+"'";
            }
            if(PASSWORD != null )
            {				
                strSQL += ",";
                strSQL = strSQL + "password" + "=" + "'"+StringConvert.ToSqlString(PASSWORD)+"'";
            }
            if(USERSTATUS != null )
            {				
                strSQL += ",";
                strSQL = strSQL + "userstatus" + "=" + "'"+StringConvert.ToSqlString(USERSTATUS)+"'";
            }
            if(DESCRIPTION != null )
            {				
                strSQL += ",";
                strSQL = strSQL + "description" + "=" + "'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
            }
            // The key is both set and matched from USERID, so this path cannot change a row's key.
            strSQL = strSQL + " WHERE " + "userid" + "=" + "'" + StringConvert.ToSqlString(USERID) + "'" ;
            try
            {
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                bSuccess = true;
            }
            catch(Exception exc)
            {
                ProcessException("更新记录失败", exc.Message);
            }
        }
        else
        {
            bSuccess = Insert();
        }
        
        return bSuccess;
    }

    /// <summary>
    /// Writes the view's pending changes in one transaction: modified rows as UPDATE, added rows as
    /// INSERT, deleted rows through Delete, in that order; on any failure the transaction is rolled
    /// back and false is returned.
    /// </summary>
    public virtual bool UpdateRows(DataView dv)
    {
        bool bSuccess = false;
        try
        {
            // Only u_user columns that exist in the view's table are written, so a view built from
            // fewer columns leaves the others untouched.
            ArrayList arlColumn = new ArrayList();
            for(int i=0; i<UserEnColumn.Columns.Length; i++)
            {
                if(dv.Table.Columns[UserEnColumn.Columns[i]] != null)
                {
                     arlColumn.Add(UserEnColumn.Columns[i]);
                }
            }

            //开始数据库事务
            DBAccessFactory.GetDBAccess().BeginTransaction();

            //修改记录
            dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
            // ModifiedCurrent limits the view to edited rows and shows their current values.
            for(int i=0; i<dv.Count; i++)
            {
                // Modified rows with a blank key are skipped, not inserted.
                if(dv[i]["userid"].ToString().Trim().Length > 0)//有主键
                {
                    string strSQL = "UPDATE " + "u_user" + " SET ";
                    for(int j=0; j<arlColumn.Count; j++)
                    {
                        if(j >0)
                        {
                            strSQL += ",";
                        }
                        // A blank or whitespace value is written as SQL null; other values are
                        // trimmed, so " a " is stored as 'a'.
                        if(dv[i][(string)(arlColumn[j])].ToString().Trim().Length == 0)
                        {
                            strSQL = strSQL + (string)(arlColumn[j]) + "=null";
                        }
                        else
                        {
                            strSQL = strSQL + (string)(arlColumn[j]) + "=" + "'"+StringConvert.ToSqlString(dv[i][(string)(arlColumn[j])].ToString().Trim()) + "'";
                        }
                    }
                    // The WHERE uses the row's original userid, so an edit to the key itself
                    // updates the existing row to the new key.
                    strSQL = strSQL + " WHERE "  + "userid" + "=" + "'" + StringConvert.ToSqlString(dv[i].Row["userid", DataRowVersion.Original].ToString()) +"'";

                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                }
            }

            //插入新记录
            dv.RowStateFilter = DataViewRowState.Added;
            // Added rows list the same columns as the UPDATE branch; the key is included only if
            // userid is among them.
            for(int i=0; i<dv.Count; i++)
            {
                string strSQL = "INSERT INTO " + "u_user" + " (";
                for(int j=0; j<arlColumn.Count; j++)
                {
                    if(j >0)
                    {
                        strSQL += ",";
                    }
                    strSQL = strSQL + (string)(arlColumn[j]);
                }
                strSQL = strSQL + ") VALUES (";

                // A blank key gets a NewID value, written back into the row so the caller sees the
                // generated id.
                if(dv[i]["userid"].ToString().Length == 0)
                {
                    dv[i]["userid"] = NewID;//产生主键
                }

                for(int j=0; j<arlColumn.Count; j++)
                {
                    if(j >0)
                    {
                        strSQL += ",";
                    }
                    if(dv[i][(string)(arlColumn[j])].ToString().Trim().Length == 0)
                    {
                        strSQL += "null";
                    }
                    else
                    {
                        // Unlike the UPDATE branch, inserted values keep their surrounding spaces;
                        // only the null test trims.
                        strSQL = strSQL + "'"+StringConvert.ToSqlString(dv[i][(string)(arlColumn[j])].ToString())+"'";
                    }
                    
                }
                strSQL += ")";
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
            }
            //删除删除记录
            dv.RowStateFilter = DataViewRowState.Deleted;
            // Under the Deleted filter the row view exposes the deleted rows' original values, so
            // the key can still be read.
            for(int i=0; i<dv.Count; i++)
            {
                //用主键删除
                IDValue = dv[i]["userid"].ToString();
                // Delete catches its own errors and only returns false, so the throw is needed to
                // reach the rollback; it also leaves USERID set to the last deleted key.
                if(!Delete())
                {
                    throw new Exception("删除记录失败");
                }

            }

            //提交数据库事务
            DBAccessFactory.GetDBAccess().EndTransaction(true);


            bSuccess = true;
        }
        catch (Exception exc)
        {
            //退出数据库事务
            DBAccessFactory.GetDBAccess().EndTransaction(false);
            ProcessException("更新多条记录失败", exc.Message);
        }
        // The filter is reset on both success and failure; row states are not accepted here, so
        // the same changes would be sent again on a second call.
        dv.RowStateFilter = DataViewRowState.CurrentRows;
        return bSuccess;
    }

    /// <summary>
    /// Always takes a fresh key from NewID, overwriting any USERID already set, then inserts only
    /// the non-null fields.
    /// </summary>
    public virtual bool Insert()
    {
        bool bSuccess = false;
        
        // A key preset through NewID's setter is used here and consumed.
        USERID = NewID;
        
        string strSQL = "INSERT INTO " + "u_user" + "(";
        string strValue = ") VALUES (";
        if(USERID != null)
        {
            strSQL += "userid";
            strValue = strValue + "'"+ StringConvert.ToSqlString(USERID)+"'";
        }
        if(ROLEID != null )
        {
            strSQL += ",";
            strValue += ",";
            strSQL += "roleid";
            strValue = strValue + "'"+ StringConvert.ToSqlString(ROLEID)+"'";
        }
        if(USERNAME != null )
        {
            strSQL += ",";
            strValue += ",";
            strSQL += "username";
            strValue = strValue + "'"+ StringConvert.ToSqlString(USERNAME)+"'";
        }
        if(PASSWORD != null )
        {
            strSQL += ",";
            strValue += ",";
            strSQL += "password";
            strValue = strValue + "'"+ StringConvert.ToSqlString(PASSWORD)+"'";
        }
        if(USERSTATUS != null )
        {
            strSQL += ",";
            strValue += ",";
            strSQL += "userstatus";
            strValue = strValue + "'"+ StringConvert.ToSqlString(USERSTATUS)+"'";
        }
        if(DESCRIPTION != null )
        {
            strSQL += ",";
            strValue += ",";
            strSQL += "description";
            strValue = strValue + "'"+ StringConvert.ToSqlString(DESCRIPTION)+"'";
        }
        // With only USERNAME also set, this gives "INSERT INTO u_user(userid,username) VALUES
        // ('…','…')".
        strSQL = strSQL + strValue + ")";
        try
        {
            DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
            bSuccess = true;
        }
        catch (Exception exc)
        {
            ProcessException("插入记录失败", exc.Message);
        }
        return bSuccess;
    }

    /// <summary>
    /// Inserts every row visible through the view's current RowStateFilter in one transaction,
    /// whatever their row state; any failure rolls back all of them.
    /// </summary>
    public virtual bool InsertRows(DataView dv)
    {
        bool bSuccess = false;
        try
        {
            ArrayList arlColumn = new ArrayList();
            for(int i=0; i<UserEnColumn.Columns.Length; i++)
            {
                if(dv.Table.Columns[UserEnColumn.Columns[i]] != null)
                {
                     arlColumn.Add(UserEnColumn.Columns[i]);
                }
            }

            //开始数据库事务
            DBAccessFactory.GetDBAccess().BeginTransaction();

            string strSQL;
            //插入新记录
            for(int i=0; i<dv.Count; i++)
            {
                strSQL = "INSERT INTO " + "u_user" + " (";
                for(int j=0; j<arlColumn.Count; j++)
                {
                    if(j >0)
                    {
                        strSQL += ",";
                    }
                    strSQL = strSQL + (string)(arlColumn[j]);
                }
                strSQL = strSQL + ") VALUES (";

                // Rows without a key get a generated one, written back into the row before its
                // values are read.
                if(dv[i]["userid"] == null || dv[i]["userid"].ToString().Length == 0)
                {
                    dv[i]["userid"] = NewID;//产生主键
                }

                for(int j=0; j<arlColumn.Count; j++)
                {
                    if(j >0)
                    {
                        strSQL += ",";
                    }
                    // Blank values go in as SQL null; other values are quoted untrimmed.
                    if(dv[i][(string)(arlColumn[j])].ToString().Trim().Length == 0)
                    {
                        strSQL += "null";
                    }
                    else
                    {
                        strSQL = strSQL + "'"+StringConvert.ToSqlString(dv[i][(string)(arlColumn[j])].ToString())+"'";
                    }
                    
                }
                strSQL += ")";
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
            }

            //提交数据库事务
            DBAccessFactory.GetDBAccess().EndTransaction(true);


            bSuccess = true;
        }
        catch (Exception exc)
        {
            //退出数据库事务
            DBAccessFactory.GetDBAccess().EndTransaction(false);
            ProcessException("新增多条记录失败", exc.Message);
        }
        return bSuccess;
    }	
}

}
