using System;
using System.Data;
using System.Collections;
using etier.db;
using etier.business.bi;
using etier.util;

namespace etier.business.bo
{
///<summary>
///BO of the Table (U_ROLE_ACTIVITY)
///</summary>
public class DefaultRole_activityBO:DefaultRole_activityBI,BusinessInterface
{
	//Column values of the current record
	private string role_activityid;
	private string roleid;
	private string activityid;
	//Event of producing an exception
	public event BusinessErrorEventHandler FireBusinessError;
	//Switch to show the Chinese column names
	private bool bChinese=true;
	//Constructor
	public DefaultRole_activityBO()
	{
		//Event process function of the operation exception
		FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
	}
	//Operation error process
	protected void ProcessException(string strOperateInfo,string strErrMsg)
	{
		//Invoke the event of producing operation exception
		FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
	}
	//Event process function of the operation exception
	protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
	{
    Log.AddLog(e.ErrMsg);
	}
	/// <summary>
	/// Get or set the ROLE_ACTIVITYID
	/// </summary>
	public String ROLE_ACTIVITYID
	{
		get
		{
			return this.role_activityid;
		}
		set
		{
			this.role_activityid=value;
		}
	}
	/// <summary>
	/// Get or set the ROLEID
	/// </summary>
	public String ROLEID
	{
		get
		{
			return this.roleid;
		}
		set
		{
			this.roleid=value;
		}
	}
	/// <summary>
	/// Get or set the ACTIVITYID
	/// </summary>
	public String ACTIVITYID
	{
		get
		{
			return this.activityid;
		}
		set
		{
			this.activityid=value;
		}
	}
	/// <summary>
	/// Get or set whether show the Chinese column name
  /// If False, the DataSet return by the function QueryByCondition()
	/// will use the table column name as its header
	/// </summary>
	public bool IsShowChineseColumnName
	{
		get
		{
			return this.bChinese;
		}
		set
		{
			this.bChinese=value;
		}
	}
  /// <summary>
	/// Get or set the value of the key property
	/// </summary>
	public String IDValue
	{
		get
		{
			return this.role_activityid;
		}
		set
		{
			this.role_activityid=value;
		}
	}
	//The key of the new-added record
	private string newid;
	/// <summary>
	/// Get or set the key of the new-added record
	/// </summary>
	public string NewID
	{
		get 
		{
			// With nothing staged, each read fetches a new u_role_activity key from the database.
			if (newid==null)
			{
				return DBAccessFactory.GetDBAccess(null).GetNewId("u_role_activity");
			}
			else
			{
				// A staged key is returned once and cleared, so a second insert cannot reuse it.
				string tmp=newid;
				newid=null;
				return tmp;
			}
		}
		set
		{
			newid=value;
		}
	}
	/// <summary>
	/// retrieve the DataSet by condition
	/// </summary>
	/// <param name="strWhere">the query condition</param>
	/// <returns>the retrieved DataSet,as DataView</returns>
	public virtual DataView QueryByCondition(String strWhere)
	{
		//Initialize the return variable
		DataView dv=null;
		//Initialize an SQL-String
		String strBase="SELECT role_activityid,roleid,activityid FROM u_role_activity";
		//Combine the SQL-String
		if (strWhere!=null&&strWhere.Length>0)
			strBase=strBase+" WHERE "+strWhere;
		// Returns null after any failure, which is reported through FireBusinessError.
		try
		{
			//Do the query and get the query result
			dv=DBAccessFactory.GetDBAccess(null).QueryDataView(strBase,"u_role_activity");
			//Use chinese column name as the DataSet headers
			if (IsShowChineseColumnName)
			{
				// Only captions change; column names stay as in the table so the batch methods can
				// match them.
				dv.Table.Columns["role_activityid"].Caption="角色动作编号";
				dv.Table.Columns["roleid"].Caption="角色编号";
				dv.Table.Columns["activityid"].Caption="动作编号";
			}
		}
		catch(Exception e)
		{
			//Invoke the process method of the exception
			ProcessException("检索数据集失败",e.Message);
		}
		//Return the query result
		return dv;
	}
	/// <summary>
	/// Populate the current DefaultRole_activityBO Object with data from table U_ROLE_ACTIVITY
	/// </summary>
	/// <returns>True if the retrieval success ,False if fail.</returns>
	public virtual bool Retrieve()
	{
		//Initialize the return variable
		bool bReturn=false;
		try
		{
			//Initialize an SQL-String
			String strBase="SELECT role_activityid,roleid,activityid FROM u_role_activity WHERE role_activityid='"+StringConvert.ToSqlString(ROLE_ACTIVITYID)+"'";
			//Do the query and get the result object
			object[] objs=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strBase);
			// When no row is found, the properties keep their old values and false is returned.
			if (objs!=null)
			{
				//Populate the current object with the values of the EntityObject
				ROLE_ACTIVITYID=objs[0].ToString();
				// DBNull columns read back as empty strings.
				ROLEID=objs[1].ToString();
				ACTIVITYID=objs[2].ToString();
				bReturn=true;
			}
		}
		catch(Exception e)
		{
			//Invoke the process method of the exception
			ProcessException("检索单条记录失败",e.Message);
		}
		//Return the result
		return bReturn;
	}
	/// <summary>
	/// calculate the records by condition
	/// </summary>
	/// <param name="strWhere">the query condition</param>
	/// <returns>the number of the records</returns>
	public virtual int GetCountByCondition(String strWhere)
	{
		try
		{
			//Initialize an SQL-String
			String strBase="SELECT COUNT(*) FROM u_role_activity";
			//Combine the SQL-String to get the total record number
			if (strWhere!=null&&strWhere.Length>0)
				strBase=strBase+" WHERE "+strWhere;
      object[] objs=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strBase);
      if (objs!=null)
        return Convert.ToInt32(objs[0].ToString());
		}
		catch (Exception e)
		{
			//Invoke the process method of the exception
			ProcessException("根据条件删除记录失败",e.Message);
		}
		// -1 covers both failure and a missing result row, never a real count.
		return -1;
	}
	/// <summary>
	/// Delete the record indicated by the current DefaultRole_activityBO object
	/// </summary>
	/// <returns>True if the delete success,False if fail</returns>
	public virtual bool Delete()
	{
		bool bReturn=false;
		//If the delete key(s) are available
		if (ROLE_ACTIVITYID!=null&&ROLE_ACTIVITYID.Length>0)
		{
			//Initialize an SQL-String
			String strBase="DELETE FROM u_role_activity WHERE role_activityid='"+StringConvert.ToSqlString(ROLE_ACTIVITYID)+"'";
			try
			{
				//Execute the non-query
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strBase);
				// Set once the statement runs, whether or not a row matched.
				bReturn=true;
			}
			catch (Exception e)
			{
				//Invoke the process method of the exception
				ProcessException("删除记录失败",e.Message);
			}
		}
		return bReturn;
	}
	/// <summary>
	/// Delete the records indicated by the Condition
	/// </summary>
	/// <param name="strWhere">the condition determining the delete scope</param>
	/// <returns>True if the delete success,False if fail</returns>
	public virtual bool DeleteByCondition(String strWhere)
	{
		bool bReturn=false;
		// Without a condition the WHERE clause is dropped and the whole table is cleared.
		try
		{
			//Initialize an SQL-String
			String strBase="DELETE FROM u_role_activity";
			//Combine the SQL-String
			if (strWhere!=null&&strWhere.Length>0)
				strBase=strBase+" WHERE "+strWhere;
			//Execute the non-query
			DBAccessFactory.GetDBAccess(null).ExecNonQuery(strBase);
			bReturn=true;
		}
		catch (Exception e)
		{
			//Invoke the process method of the exception
			ProcessException("根据条件删除记录失败",e.Message);
		}
		return bReturn;
	}
	/// <summary>
	/// Update the current DefaultRole_activityBO Object to table U_ROLE_ACTIVITY
	/// </summary>
	/// <returns>True if the update success,False if fail.</returns>
	public virtual bool Update()
	{
		// A blank key routes the record to Insert.
		bool bReturn=false;
		//If the key is available
		if (ROLE_ACTIVITYID!=null&&ROLE_ACTIVITYID.Trim().Length>0)
		{
			//Initialize an SQL-String
			String strBase="UPDATE u_role_activity SET ";
			//Combine the SQL-String
			if (ROLE_ACTIVITYID!=null && ROLE_ACTIVITYID.Trim().Length>0)
			{
				// The key goes first because every later column prepends its own comma.
				strBase = strBase + "role_activityid='" + StringConvert.ToSqlString(ROLE_ACTIVITYID) + "'";
			}
			// ROLEID is written even when empty, while a blank ACTIVITYID is left out and keeps
			// its stored value.
			if (ROLEID!=null)
			{
				strBase = strBase + ",";
				strBase = strBase + "roleid='" + StringConvert.ToSqlString(ROLEID) + "'";
			}
			if (ACTIVITYID!=null&&ACTIVITYID.Trim().Length>0)
			{
				strBase = strBase + ",";
				strBase = strBase + "activityid='" + StringConvert.ToSqlString(ACTIVITYID) + "'";
			}
			strBase = strBase + " WHERE role_activityid='" + StringConvert.ToSqlString(ROLE_ACTIVITYID) + "'";
			try
			{
				//Execute the non-query
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strBase);
				bReturn=true;
			}
			catch (Exception e)
			{
				//Invoke the process method of the exception
				ProcessException("更新记录失败",e.Message);
			}
		}
		else
		{
			//Insert the current record into database
			bReturn=this.Insert();
		}
		return bReturn;
	}
	/// <summary>
	/// Update the records in the DataView to table U_ROLE_ACTIVITY
	/// </summary>
	/// <returns>True if the update success,False if fail.</returns>
	public virtual bool UpdateRows(DataView dv)
	{
		// Applies modified, added and deleted rows in that order inside one transaction; any
		// exception rolls back all of them.
		bool bReturn=false;
		try
		{
			ArrayList colArray=new ArrayList();
			// Columns named in Role_activityEnColumn.Columns but absent from the view are skipped.
			for (int i=0;i<Role_activityEnColumn.Columns.Length;i++)
			{
				//Check if the related column is available in the Dataset
				if (dv.Table.Columns[Role_activityEnColumn.Columns[i]]!=null)
				{
					colArray.Add(Role_activityEnColumn.Columns[i]);
				}
			}
			DBAccessFactory.GetDBAccess(null).BeginTransaction();
			dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
			//Process the updated records
			for (int i=0;i<dv.Count;i++)
			{
				//Process only when the key is available
				if (dv[i]["role_activityid"].ToString().Trim().Length>0)
				{
					//Initialize an SQL-String
					string strBase="UPDATE u_role_activity SET ";
					//Combine the SQL-String
					for (int j=0;j<colArray.Count;j++)
					{
						if (j>0)
						{
							strBase += ",";
						}
						//Set the empty column to null 
						if (dv[i][colArray[j].ToString()].ToString().Trim().Length==0)
						{
							// Blank values become null; other values are trimmed.
							strBase+=colArray[j] + "=null";
						}
						else
						{
							strBase=strBase + colArray[j] + "='" + StringConvert.ToSqlString(dv[i][colArray[j].ToString()].ToString().Trim()) + "'";
						}
					}
					strBase=strBase + " WHERE role_activityid='" + StringConvert.ToSqlString(dv[i]["role_activityid"].ToString()) + "'";
					//Execute the non-query
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strBase);    
				}
			}
			dv.RowStateFilter=DataViewRowState.Added;
			//Process the new-added records
			for (int i=0;i<dv.Count;i++)
			{
				//Initialize an SQL-String
				string strBase="INSERT INTO u_role_activity (";
				for (int j=0;j<colArray.Count;j++)
				{
					if (j>0)
					{
						strBase += ",";
					}
					strBase += colArray[j];
				}
				strBase += ") VALUES (";
				//keys should be maintained
				if (dv[i]["role_activityid"].ToString().Length==0)
				{
					// The generated key stays in the view's row after the insert.
					dv[i]["role_activityid"]=this.NewID;
				}
				//Combine SQL-String
				for (int j=0;j<colArray.Count;j++)
				{
					if (j>0)
					{
						strBase += ",";
					}
					if (dv[i][colArray[j].ToString()].ToString().Trim().Length==0)
					{
						strBase +="null";
					}
					else
					{
						strBase=strBase+ "'" +StringConvert.ToSqlString(dv[i][colArray[j].ToString()].ToString()) + "'";
					}
				}
				strBase += ")";
				//Execute the non-query
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strBase);    
			}
			// Deleted rows expose their original values under this filter, so their keys are still
			// readable.
			dv.RowStateFilter=DataViewRowState.Deleted;
			//Process the deleted records
			for (int i=0;i<dv.Count;i++)
			{
				//Delete the current record from database
				this.IDValue=dv[i]["role_activityid"].ToString();
				// A false result becomes an exception so the transaction rolls back; IDValue is
				// left at the last deleted key.
				if (!Delete())
				{
					throw new Exception("删除记录失败");
				}
			}
			DBAccessFactory.GetDBAccess(null).EndTransaction(true);
			bReturn=true;
		}
		catch (Exception e)
		{
			DBAccessFactory.GetDBAccess(null).EndTransaction(false);
			ProcessException("更新多条记录失败",e.Message);
		}
		// The filter is reset even after a failure.
		dv.RowStateFilter=DataViewRowState.CurrentRows;
		return bReturn;
	}
	/// <summary>
	/// Insert the current DefaultRole_activityBO Object to table U_ROLE_ACTIVITY
	/// </summary>
	/// <returns>True if the insert success,False if fail.</returns>
	public virtual bool Insert()
	{
		// Always takes a key from NewID, replacing whatever ROLE_ACTIVITYID held.
		ROLE_ACTIVITYID = this.NewID;
		bool bReturn=false;
		//Initialize an SQL-String
		String strBase1="INSERT INTO u_role_activity(",strBase2=") VALUES (";
		//Combine the SQL-String
		if(ROLE_ACTIVITYID!=null&&ROLE_ACTIVITYID.Trim().Length>0)
		{
			strBase1 = strBase1 + "role_activityid";
			strBase2 = strBase2 + "'" + StringConvert.ToSqlString(ROLE_ACTIVITYID) + "'";
		}
		if (ROLEID!=null)
		{
			strBase1 = strBase1 + ",";
			strBase1 = strBase1 + "roleid";
			strBase2 = strBase2 + ",";
			strBase2 = strBase2 + "'" + StringConvert.ToSqlString(ROLEID) + "'";
		}
		// A blank ACTIVITYID is omitted, whereas ROLEID above is omitted only when null.
		if (ACTIVITYID!=null&&ACTIVITYID.Trim().Length>0)
		{
			strBase1 = strBase1 + ",";
			strBase1 = strBase1 + "activityid";
			strBase2 = strBase2 + ",";
			strBase2 = strBase2 + "'" + StringConvert.ToSqlString(ACTIVITYID) + "'";
		}
		String strBase =strBase1 + strBase2 + ")";
		try
		{
			//Execute the non-query
			DBAccessFactory.GetDBAccess(null).ExecNonQuery(strBase);
			bReturn=true;
		}
		catch (Exception e)
		{
			//Invoke the process method of the exception
			ProcessException("插入记录失败",e.Message);
		}
		return bReturn;
	}
	/// <summary>
	/// Insert the records in the DataView to table U_ROLE_ACTIVITY
	/// </summary>
	/// <returns>True if the insert success,False if fail.</returns>
	public virtual bool InsertRows(DataView dv)
	{
		bool bReturn=false;
		try
		{
			ArrayList colArray=new ArrayList();
			for (int i=0;i<Role_activityEnColumn.Columns.Length;i++)
			{
				//Check if the related column is available in the Dataset
				if (dv.Table.Columns[Role_activityEnColumn.Columns[i]]!=null)
				{
					colArray.Add(Role_activityEnColumn.Columns[i]);
				}
			}
			DBAccessFactory.GetDBAccess(null).BeginTransaction();
			{
				//Initialize an SQL-String
				string strBase="";
				// Inserts every row visible under the view's current filter, regardless of row
				// state.
				for (int i=0;i<dv.Count;i++)
				{
					strBase="INSERT INTO u_role_activity (";
					for (int j=0;j<colArray.Count;j++)
					{
						if (j>0)
						{
							strBase += ",";
						}
						strBase += colArray[j];
					}
					strBase += ") VALUES (";
          //keys should be maintained
          if (dv[i]["role_activityid"]==null||dv[i]["role_activityid"].ToString().Length==0)
          {
            // DBNull keys read as empty and also get a generated key.
            dv[i]["role_activityid"]=this.NewID;
          }
					//Combine SQL-String
					for (int j=0;j<colArray.Count;j++)
					{
						if (j>0)
						{
							strBase += ",";
						}
						if (dv[i][colArray[j].ToString()].ToString().Trim().Length==0)
						{
							strBase +="null";
						}
						else
						{
							strBase=strBase+ "'" +StringConvert.ToSqlString(dv[i][colArray[j].ToString()].ToString()) + "'";
						}
					}
					strBase += ")";
					//Execute the non-query
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strBase);    
				}
			}
			DBAccessFactory.GetDBAccess(null).EndTransaction(true);
			bReturn=true;
		}
		catch (Exception e)
		{
			// All rows of the batch are rolled back, but keys generated into the view remain.
			DBAccessFactory.GetDBAccess(null).EndTransaction(false);
			ProcessException("新增多条记录失败",e.Message);
		}
		return bReturn;
	}
}
}
