/*
 * Maps the u_userparam table, one named parameter value per row linked to a user by userid, onto
 * an object with five string fields, building SQL by string concatenation for the shared
 * DBAccessFactory.GetDBAccess() object. Retrieve, Update, Insert and Delete work on the row keyed
 * by USERPARAMID, while QueryByCondition, GetCountByCondition and DeleteByCondition take a
 * caller-written WHERE fragment. UpdateRows and InsertRows send a DataView's changes in one
 * transaction and then accept the changes in the DataTable. Every database exception is caught,
 * passed through ProcessException to the FireBusinessError handlers (logging by default), and
 * turned into a false, null or -1 result.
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

/// <summary>
/// Holds one u_userparam row; userid here is a plain column, while userparamid is the key every
/// single-row call uses.
/// </summary>
public class DefaultUserParamBO: DefaultUserParamBI, BusinessInterface
{

    /// <summary>
    /// A null field is left out of Update and Insert, while an empty string is written as ''.
    /// </summary>
    private string userparamid = null;    
    private string userid = null;    
    private string paramname = null;    
    private string paramvalue = null;    
    private string description = null;    
    /// <summary>
    /// A one-shot key preset through NewID's setter.
    /// </summary>
    private string newid = null;
    /// <summary>
    /// Handler chain invoked by ProcessException, seeded with the logging handler in the
    /// constructor; subscribers added through FireBusinessError run after it.
    /// </summary>
    private BusinessErrorEventHandler bs = null;

    public event BusinessErrorEventHandler FireBusinessError
    {
        add
        {
            bs = bs + value;
        }
        remove
        {
            bs = bs - value;
        }
    }

    private bool bChinese = true;

    public DefaultUserParamBO()
    {
        // Puts the logging handler first in the chain, so errors are logged even with no
        // subscribers.
        this.bs = new BusinessErrorEventHandler(OnFireBusinessError);
    }

    /// <summary>
    /// The event args receive the error message first and the operation text second, the reverse of
    /// the parameter order.
    /// </summary>
    protected void ProcessException(string strOperateInfo, string strErrMsg) 
    {
        this.bs( this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
    }

    /// <summary>
    /// Writes only the exception message to the log.
    /// </summary>
    protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e) 
    {
        Log.AddLog(e.ErrMsg);    
    }



    
    public string USERPARAMID
    {
        get
        {
            return userparamid;
        }
        set
        {
            userparamid = value;
        }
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



    
    public string PARAMNAME
    {
        get
        {
            return paramname;
        }
        set
        {
            paramname = value;
        }
    }



    
    public string PARAMVALUE
    {
        get
        {
            return paramvalue;
        }
        set
        {
            paramvalue = value;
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
    /// Defaults to true; QueryByCondition reads it before setting Chinese captions.
    /// </summary>
    public bool IsShowChineseColumnName
    {
        get{return bChinese;}
        set{bChinese = value;}
        
    }

    /// <summary>
    /// Another name for the userparamid field; UpdateRows sets it before calling Delete.
    /// </summary>
    public string IDValue
    {
        get{return userparamid;}
        set{userparamid = value;}
    }
	
    /// <summary>
    /// Returns a preset key once and clears it; otherwise each read fetches a new u_userparam id
    /// from the database layer. Being virtual, a subclass can supply keys another way.
    /// </summary>
    public virtual string NewID
    {
        get
        {
            if(newid == null)
                return DBAccessFactory.GetDBAccess().GetNewId("u_userparam");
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
    /// Returns matching u_userparam rows, or all rows for a null or empty strWhere; returns null if
    /// the query throws.
    /// </summary>
    public virtual DataView QueryByCondition(string strWhere)
    {        
        DataView dv = null;

        try
        {
            string strSQL = "SELECT " + 
            "userparamid" + "," + 
            "userid" + "," + 
            "paramname" + "," + 
            "paramvalue" + "," + 
            "description" + 
            " FROM " + "u_userparam";
            // strWhere goes in verbatim after WHERE, for example "userid='5'" to list one user's
            // parameters.
            if (strWhere != null && strWhere.Length > 0)
            {
                strSQL = strSQL + " WHERE " + strWhere;
            }
            
            dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "u_userparam");
            // Only the captions change; the column names used by UpdateRows and InsertRows stay
            // the same.
            if(IsShowChineseColumnName)
            {
                dv.Table.Columns["userparamid"].Caption = "用户参数编号";
                dv.Table.Columns["userid"].Caption = "用户编号";
                dv.Table.Columns["paramname"].Caption = "参数名称";
                dv.Table.Columns["paramvalue"].Caption = "参数值";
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
    /// Fills all five fields from the row whose userparamid equals USERPARAMID and returns true; no
    /// match or an error gives false and leaves the fields as they were.
    /// </summary>
    public virtual bool Retrieve()
    {
        bool bRet = false;
        try
        {
            
            string strSQL = "SELECT " +
            
            "userparamid" + "," + 
            "userid" + "," + 
            "paramname" + "," + 
            "paramvalue" + "," + 
            "description" +
            
            " FROM " + "u_userparam";

            // A null USERPARAMID is searched as userparamid=''.
            string strWhere = " WHERE userparamid='" + StringConvert.ToSqlString(USERPARAMID ?? "") + "'";
            
            strSQL = strSQL + strWhere;
            object[] objTmp = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
            if (objTmp != null)
            {
                
                // Indexes follow the SELECT order; database NULLs become "" through ToString.
                USERPARAMID = objTmp[0].ToString();
                
                USERID = objTmp[1].ToString();
                
                PARAMNAME = objTmp[2].ToString();
                
                PARAMVALUE = objTmp[3].ToString();
                
                DESCRIPTION = objTmp[4].ToString();
                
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
    /// Gives the row count for strWhere; -1 signals an error or no record returned.
    /// </summary>
    public virtual int GetCountByCondition(string strWhere)
    {        
        try
        {                    
            string strSQL = "SELECT COUNT(*) FROM " + "u_userparam";
            if (strWhere != null && strWhere.Length > 0)
            {
                strSQL = strSQL + " WHERE " + strWhere;
            }
            
            object[] s = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
            if(s != null)
            {   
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
    /// Needs a non-empty USERPARAMID; otherwise it returns false without a query. Database errors
    /// are reported and also return false.
    /// </summary>
    public virtual bool Delete()
    {
        bool bSuccess = false;

        if (USERPARAMID != null && USERPARAMID.Length > 0)
        {
            try
            {
                string strCondition = " WHERE userparamid='" + StringConvert.ToSqlString(USERPARAMID) + "'";
                
                string strSQL = "DELETE FROM " + "u_userparam" + strCondition;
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
    /// A null or empty strWhere deletes the whole u_userparam table.
    /// </summary>
    public virtual bool DeleteByCondition(string strWhere)
    {        
        bool bSuccess = false;

        try
        {            
			string strSQL = "DELETE FROM " + "u_userparam";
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
    /// A non-blank USERPARAMID updates that row; otherwise Insert adds a new one.
    /// </summary>
    public virtual bool Update()
    {
        bool bSuccess = false;
        if(USERPARAMID != null && USERPARAMID.Trim().Length > 0)
        {
            string strSQL = "UPDATE " + "u_userparam" + " SET ";
            // This repeats the outer test, so userparamid always leads the SET list and later
            // columns can begin with a comma.
            if(USERPARAMID != null && USERPARAMID.Trim().Length > 0)
            {
                strSQL = strSQL + "userparamid" + "=" + "'" + StringConvert.ToSqlString(USERPARAMID) + "'";
            }
            if(USERID != null )
            {				
                strSQL += ",";
                strSQL = strSQL + "userid" + "=" + "'"+StringConvert.ToSqlString(USERID)+"'";
            }
            if(PARAMNAME != null )
            {				
                strSQL += ",";
                strSQL = strSQL + "paramname" + "=" + "'"+StringConvert.ToSqlString(PARAMNAME)+"'";
            }
            if(PARAMVALUE != null )
            {				
                strSQL += ",";
                strSQL = strSQL + "paramvalue" + "=" + "'"+StringConvert.ToSqlString(PARAMVALUE)+"'";
            }
            if(DESCRIPTION != null )
            {				
                strSQL += ",";
                strSQL = strSQL + "description" + "=" + "'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
            }
            // The row is matched by the same USERPARAMID it sets, so the key stays unchanged.
            strSQL = strSQL + " WHERE " + "userparamid" + "=" + "'" + StringConvert.ToSqlString(USERPARAMID) + "'" ;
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
    /// Sends modified rows as UPDATE, added rows as INSERT and deleted rows through Delete, in one
    /// transaction; after commit the table's changes are accepted, and on failure the transaction
    /// is rolled back and the row states stay pending.
    /// </summary>
    public virtual bool UpdateRows(DataView dv)
    {
        bool bSuccess = false;
        try
        {
            // Only UserParamEnColumn names present in the view's table are written.
            ArrayList arlColumn = new ArrayList();
            for(int i=0; i<UserParamEnColumn.Columns.Length; i++)
            {
                if(dv.Table.Columns[UserParamEnColumn.Columns[i]] != null)
                {
                     arlColumn.Add(UserParamEnColumn.Columns[i]);
                }
            }

            //开始数据库事务
            DBAccessFactory.GetDBAccess().BeginTransaction();

            //修改记录
            dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
            for(int i=0; i<dv.Count; i++)
            {
                // Edited rows with a blank key are skipped.
                if(dv[i]["userparamid"].ToString().Trim().Length > 0)//有主键
                {
                    string strSQL = "UPDATE " + "u_userparam" + " SET ";
                    for(int j=0; j<arlColumn.Count; j++)
                    {
                        if(j >0)
                        {
                            strSQL += ",";
                        }
                        // Blank values become SQL null; others are trimmed and quoted.
                        if(dv[i][(string)(arlColumn[j])].ToString().Trim().Length == 0)
                        {
                            strSQL = strSQL + (string)(arlColumn[j]) + "=null";
                        }
                        else
                        {
                            strSQL = strSQL + (string)(arlColumn[j]) + "=" + "'"+StringConvert.ToSqlString(dv[i][(string)(arlColumn[j])].ToString().Trim()) + "'";
                        }
                    }
                    // The WHERE reads the row's current key, so a row whose key was edited is
                    // looked up under its new value.
                    strSQL = strSQL + " WHERE "  + "userparamid" + "=" + "'" + StringConvert.ToSqlString(dv[i]["userparamid"].ToString()) +"'";

                    DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                }
            }

            //插入新记录
            dv.RowStateFilter = DataViewRowState.Added;
            for(int i=0; i<dv.Count; i++)
            {
                string strSQL = "INSERT INTO " + "u_userparam" + " (";
                for(int j=0; j<arlColumn.Count; j++)
                {
                    if(j >0)
                    {
                        strSQL += ",";
                    }
                    strSQL = strSQL + (string)(arlColumn[j]);
                }
                strSQL = strSQL + ") VALUES (";

                // A blank key is replaced by NewID and stored in the row, so after commit the
                // table holds the generated id.
                if(dv[i]["userparamid"].ToString().Length == 0)
                {
                    dv[i]["userparamid"] = NewID;//产生主键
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
                        // Inserted values keep their spaces; only the null test trims.
                        strSQL = strSQL + "'"+StringConvert.ToSqlString(dv[i][(string)(arlColumn[j])].ToString())+"'";
                    }
                    
                }
                strSQL += ")";
                DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
            }
            //删除删除记录
            dv.RowStateFilter = DataViewRowState.Deleted;
            for(int i=0; i<dv.Count; i++)
            {
                //用主键删除
                IDValue = dv[i]["userparamid"].ToString();
                // Delete returns false instead of throwing, so this throw is what triggers the
                // rollback; USERPARAMID ends holding the last deleted key.
                if(!Delete())
                {
                    throw new Exception("删除记录失败");
                }

            }

            //提交数据库事务
            DBAccessFactory.GetDBAccess().EndTransaction(true);

            //提交数据集
            dv.Table.AcceptChanges();

            bSuccess = true;
        }
        catch (Exception exc)
        {
            //退出数据库事务
            DBAccessFactory.GetDBAccess().EndTransaction(false);
            ProcessException("更新多条记录失败", exc.Message);
        }
        // The filter returns to CurrentRows whether the transaction committed or not.
        dv.RowStateFilter = DataViewRowState.CurrentRows;
        return bSuccess;
    }

    /// <summary>
    /// Replaces USERPARAMID with a NewID value, then inserts the non-null fields.
    /// </summary>
    public virtual bool Insert()
    {
        bool bSuccess = false;
        
        USERPARAMID = NewID;
        
        string strSQL = "INSERT INTO " + "u_userparam" + "(";
        string strValue = ") VALUES (";
        if(USERPARAMID != null && USERPARAMID.Trim().Length > 0)
        {
            strSQL += "userparamid";
            // Unlike the other values, the key is appended without quotes or ToSqlString.
            strValue += USERPARAMID;
        }
        if(USERID != null )
        {
            strSQL += ",";
            strValue += ",";
            strSQL += "userid";
            strValue = strValue + "'"+ StringConvert.ToSqlString(USERID)+"'";
        }
        if(PARAMNAME != null )
        {
            strSQL += ",";
            strValue += ",";
            strSQL += "paramname";
            strValue = strValue + "'"+ StringConvert.ToSqlString(PARAMNAME)+"'";
        }
        if(PARAMVALUE != null )
        {
            strSQL += ",";
            strValue += ",";
            strSQL += "paramvalue";
            strValue = strValue + "'"+ StringConvert.ToSqlString(PARAMVALUE)+"'";
        }
        if(DESCRIPTION != null )
        {
            strSQL += ",";
            strValue += ",";
            strSQL += "description";
            strValue = strValue + "'"+ StringConvert.ToSqlString(DESCRIPTION)+"'";
        }
        // With USERID and PARAMNAME set, this gives "INSERT INTO
        // u_userparam(userparamid,userid,paramname) VALUES (<key>,'…','…')".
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
    /// Inserts every row the view currently shows, regardless of row state, in one transaction;
    /// after commit the table's changes are accepted, and on failure all inserts are rolled back.
    /// </summary>
    public virtual bool InsertRows(DataView dv)
    {
        bool bSuccess = false;
        try
        {
            ArrayList arlColumn = new ArrayList();
            for(int i=0; i<UserParamEnColumn.Columns.Length; i++)
            {
                if(dv.Table.Columns[UserParamEnColumn.Columns[i]] != null)
                {
                     arlColumn.Add(UserParamEnColumn.Columns[i]);
                }
            }

            //开始数据库事务
            DBAccessFactory.GetDBAccess().BeginTransaction();

            string strSQL;
            //插入新记录
            for(int i=0; i<dv.Count; i++)
            {
                strSQL = "INSERT INTO " + "u_userparam" + " (";
                for(int j=0; j<arlColumn.Count; j++)
                {
                    if(j >0)
                    {
                        strSQL += ",";
                    }
                    strSQL = strSQL + (string)(arlColumn[j]);
                }
                strSQL = strSQL + ") VALUES (";

                // Rows with no key get a generated one, written back into the row before the
                // VALUES list is built.
                if(dv[i]["userparamid"] == null || dv[i]["userparamid"].ToString().Length == 0)
                {
                    dv[i]["userparamid"] = NewID;//产生主键
                }

                for(int j=0; j<arlColumn.Count; j++)
                {
                    if(j >0)
                    {
                        strSQL += ",";
                    }
                    // Blank values are sent as null; others are quoted without trimming.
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

            //提交数据集
            dv.Table.AcceptChanges();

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
