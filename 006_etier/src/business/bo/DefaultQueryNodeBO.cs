using System;
using System.Data;
using System.Collections;
using etier.db;
using etier.business.bi;
using etier.util;

namespace etier.business.bo
{
///<summary>
///BO of the Table (S_QUERYNODE)
///</summary>
public class DefaultQueryNodeBO:DefaultQueryNodeBI,BusinessInterface
{
	//Column values of the current record
	private string querynodeid;
	private string querynodename;
	private string queryname;
	private string tablename;
	private string fieldname;
	private string fieldtype;
	private string kindname;
	private string querydialog;
	private string isvisible;
	//Event of producing an exception
	public event BusinessErrorEventHandler FireBusinessError;
	//Switch to show the Chinese column names
	private bool bChinese=true;
	//Constructor
	public DefaultQueryNodeBO()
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
	/// Get or set the QUERYNODEID
	/// </summary>
	public String QUERYNODEID
	{
		get
		{
			return this.querynodeid;
		}
		set
		{
			this.querynodeid=value;
		}
	}
	/// <summary>
	/// Get or set the QUERYNODENAME
	/// </summary>
	public String QUERYNODENAME
	{
		get
		{
			return this.querynodename;
		}
		set
		{
			this.querynodename=value;
		}
	}
	/// <summary>
	/// Get or set the QUERYNAME
	/// </summary>
	public String QUERYNAME
	{
		get
		{
			return this.queryname;
		}
		set
		{
			this.queryname=value;
		}
	}
	/// <summary>
	/// Get or set the TABLENAME
	/// </summary>
	public String TABLENAME
	{
		get
		{
			return this.tablename;
		}
		set
		{
			this.tablename=value;
		}
	}
	/// <summary>
	/// Get or set the FIELDNAME
	/// </summary>
	public String FIELDNAME
	{
		get
		{
			return this.fieldname;
		}
		set
		{
			this.fieldname=value;
		}
	}
	/// <summary>
	/// Get or set the FIELDTYPE
	/// </summary>
	public String FIELDTYPE
	{
		get
		{
			return this.fieldtype;
		}
		set
		{
			this.fieldtype=value;
		}
	}
	/// <summary>
	/// Get or set the KINDNAME
	/// </summary>
	public String KINDNAME
	{
		get
		{
			return this.kindname;
		}
		set
		{
			this.kindname=value;
		}
	}
	/// <summary>
	/// Get or set the QUERYDIALOG
	/// </summary>
	public String QUERYDIALOG
	{
		get
		{
			return this.querydialog;
		}
		set
		{
			this.querydialog=value;
		}
	}
	/// <summary>
	/// Get or set the ISVISIBLE
	/// </summary>
	public String ISVISIBLE
	{
		get
		{
			return this.isvisible;
		}
		set
		{
			this.isvisible=value;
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
			return this.querynodeid;
		}
		set
		{
			this.querynodeid=value;
		}
	}
	//The key of the new-added record
	private string newid;
	/// <summary>
	/// Get or set the key of the new-added record
	/// </summary>
	public virtual string NewID
	{
		get 
		{
			// When no key has been staged, every read asks the database for a fresh s_querynode
			// id, so two reads return two different keys.
			if (newid==null)
			{
				return DBAccessFactory.GetDBAccess(null).GetNewId("s_querynode");
			}
			else
			{
				// A staged key is handed out once and then cleared, so the next read falls back to
				// the database.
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
		String strBase="SELECT querynodeid,querynodename,queryname,tablename,fieldname,fieldtype,kindname,querydialog,isvisible FROM s_querynode";
		//Combine the SQL-String
		if (strWhere!=null&&strWhere.Length>0)
			strBase=strBase+" WHERE "+strWhere;
		// On any failure the error goes through FireBusinessError and null is returned, so callers
		// must check the result before use.
		try
		{
			//Do the query and get the query result
			dv=DBAccessFactory.GetDBAccess(null).QueryDataView(strBase,"s_querynode");
			//Use chinese column name as the DataSet headers
			if (IsShowChineseColumnName)
			{
				// Only Caption changes while ColumnName stays the table column name, so UpdateRows
				// and InsertRows still find these columns by name.
				dv.Table.Columns["querynodeid"].Caption="查询节点编号";
				dv.Table.Columns["querynodename"].Caption="查询节点名称";
				dv.Table.Columns["queryname"].Caption="查询名称";
				dv.Table.Columns["tablename"].Caption="表名";
				dv.Table.Columns["fieldname"].Caption="字段名";
				dv.Table.Columns["fieldtype"].Caption="字段类型编号";
				dv.Table.Columns["kindname"].Caption="大类名称";
				dv.Table.Columns["querydialog"].Caption="对话框类型";
				dv.Table.Columns["isvisible"].Caption="是否显示";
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
	/// Populate the current DefaultQueryNodeBO Object with data from table S_QUERYNODE
	/// </summary>
	/// <returns>True if the retrieval success ,False if fail.</returns>
	public virtual bool Retrieve()
	{
		//Initialize the return variable
		bool bReturn=false;
		try
		{
			//Initialize an SQL-String
			String strBase="SELECT querynodeid,querynodename,queryname,tablename,fieldname,fieldtype,kindname,querydialog,isvisible FROM s_querynode WHERE querynodeid='"+StringConvert.ToSqlString(QUERYNODEID)+"'";
			//Do the query and get the result object
			object[] objs=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strBase);
			// When no row matches, every property keeps its previous value and false is returned.
			if (objs!=null)
			{
				//Populate the current object with the values of the EntityObject
				QUERYNODEID=objs[0].ToString();
				// Database nulls arrive as DBNull, whose ToString is empty, so a later Update
				// writes '' rather than leaving the column null.
				QUERYNODENAME=objs[1].ToString();
				QUERYNAME=objs[2].ToString();
				TABLENAME=objs[3].ToString();
				FIELDNAME=objs[4].ToString();
				FIELDTYPE=objs[5].ToString();
				KINDNAME=objs[6].ToString();
				QUERYDIALOG=objs[7].ToString();
				ISVISIBLE=objs[8].ToString();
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
			String strBase="SELECT COUNT(*) FROM s_querynode";
			//Combine the SQL-String to get the total record number
			if (strWhere!=null&&strWhere.Length>0)
				strBase=strBase+" WHERE "+strWhere;
      // The first field of the single returned row holds the count.
      object[] objs=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strBase);
      if (objs!=null)
        return Convert.ToInt32(objs[0].ToString());
		}
		catch (Exception e)
		{
			//Invoke the process method of the exception
			ProcessException("根据条件删除记录失败",e.Message);
		}
		// -1 stands for both a failed query and a missing result row, so it is never confused with
		// a real count of zero.
		return -1;
	}
	/// <summary>
	/// Delete the record indicated by the current DefaultQueryNodeBO object
	/// </summary>
	/// <returns>True if the delete success,False if fail</returns>
	public virtual bool Delete()
	{
		// False when the key is null or empty; a key of only spaces still runs the delete.
		bool bReturn=false;
		//If the delete key(s) are available
		if (QUERYNODEID!=null&&QUERYNODEID.Length>0)
		{
			//Initialize an SQL-String
			String strBase="DELETE FROM s_querynode WHERE querynodeid='"+StringConvert.ToSqlString(QUERYNODEID)+"'";
			try
			{
				//Execute the non-query
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strBase);
				// True means the statement ran, not that a row matched.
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
		// A null or empty condition drops the WHERE clause, so every row of s_querynode is
		// deleted.
		try
		{
			//Initialize an SQL-String
			String strBase="DELETE FROM s_querynode";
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
	/// Update the current DefaultQueryNodeBO Object to table S_QUERYNODE
	/// </summary>
	/// <returns>True if the update success,False if fail.</returns>
	public virtual bool Update()
	{
		// A blank key sends the record to Insert instead, which assigns a fresh key.
		bool bReturn=false;
		//If the key is available
		if (QUERYNODEID!=null&&QUERYNODEID.Trim().Length>0)
		{
			//Initialize an SQL-String
			String strBase="UPDATE s_querynode SET ";
			//Combine the SQL-String
			if (QUERYNODEID!=null && QUERYNODEID.Trim().Length>0)
			{
				// The key leads the SET list and every later column adds its own leading comma, so
				// this assignment must stay first.
				strBase = strBase + "querynodeid='" + StringConvert.ToSqlString(QUERYNODEID) + "'";
			}
			// A null property is left out and keeps its stored value; an empty string is written
			// as ''.
			if (QUERYNODENAME!=null)
			{
				strBase = strBase + ",";
				strBase = strBase + "querynodename='" + StringConvert.ToSqlString(QUERYNODENAME) + "'";
			}
			if (QUERYNAME!=null)
			{
				strBase = strBase + ",";
				strBase = strBase + "queryname='" + StringConvert.ToSqlString(QUERYNAME) + "'";
			}
			if (TABLENAME!=null)
			{
				strBase = strBase + ",";
				strBase = strBase + "tablename='" + StringConvert.ToSqlString(TABLENAME) + "'";
			}
			if (FIELDNAME!=null)
			{
				strBase = strBase + ",";
				strBase = strBase + "fieldname='" + StringConvert.ToSqlString(FIELDNAME) + "'";
			}
			if (FIELDTYPE!=null)
			{
				strBase = strBase + ",";
				strBase = strBase + "fieldtype='" + StringConvert.ToSqlString(FIELDTYPE) + "'";
			}
			if (KINDNAME!=null)
			{
				strBase = strBase + ",";
				strBase = strBase + "kindname='" + StringConvert.ToSqlString(KINDNAME) + "'";
			}
			if (QUERYDIALOG!=null)
			{
				strBase = strBase + ",";
				strBase = strBase + "querydialog='" + StringConvert.ToSqlString(QUERYDIALOG) + "'";
			}
			if (ISVISIBLE!=null)
			{
				strBase = strBase + ",";
				strBase = strBase + "isvisible='" + StringConvert.ToSqlString(ISVISIBLE) + "'";
			}
			strBase = strBase + " WHERE querynodeid='" + StringConvert.ToSqlString(QUERYNODEID) + "'";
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
	/// Update the records in the DataView to table S_QUERYNODE
	/// </summary>
	/// <returns>True if the update success,False if fail.</returns>
	public virtual bool UpdateRows(DataView dv)
	{
		// Writes all pending changes of the view in one transaction: modified rows first, then
		// added rows, then deleted rows; any exception rolls back the whole batch.
		bool bReturn=false;
		try
		{
			ArrayList colArray=new ArrayList();
			// Only columns named in QueryNodeEnColumn.Columns that also exist in the view are
			// written, so extra view columns are ignored.
			for (int i=0;i<QueryNodeEnColumn.Columns.Length;i++)
			{
				//Check if the related column is available in the Dataset
				if (dv.Table.Columns[QueryNodeEnColumn.Columns[i]]!=null)
				{
					colArray.Add(QueryNodeEnColumn.Columns[i]);
				}
			}
			DBAccessFactory.GetDBAccess(null).BeginTransaction();
			// The same view is reused for each pass by switching its filter, which here shows only
			// rows with changed values.
			dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
			//Process the updated records
			for (int i=0;i<dv.Count;i++)
			{
				//Process only when the key is available
				if (dv[i]["querynodeid"].ToString().Trim().Length>0)
				{
					//Initialize an SQL-String
					string strBase="UPDATE s_querynode SET ";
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
							// Blank or whitespace values become SQL null; other values are trimmed
							// before being written.
							strBase+=colArray[j] + "=null";
						}
						else
						{
							strBase=strBase + colArray[j] + "='" + StringConvert.ToSqlString(dv[i][colArray[j].ToString()].ToString().Trim()) + "'";
						}
					}
					// The row is matched by its current key value, so an edited key is looked up
					// by its new value.
					strBase=strBase + " WHERE querynodeid='" + StringConvert.ToSqlString(dv[i]["querynodeid"].ToString()) + "'";
					//Execute the non-query
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strBase);    
				}
			}
			// Added rows are inserted with untrimmed values, unlike the update pass above.
			dv.RowStateFilter=DataViewRowState.Added;
			//Process the new-added records
			for (int i=0;i<dv.Count;i++)
			{
				//Initialize an SQL-String
				string strBase="INSERT INTO s_querynode (";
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
				if (dv[i]["querynodeid"].ToString().Length==0)
				{
					// The generated key is written back into the view so the caller sees it; it
					// reaches the SQL only if querynodeid is among the selected columns.
					dv[i]["querynodeid"]=this.NewID;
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
			// Under the Deleted filter the view exposes each row's original values, so the key of
			// a removed row can still be read.
			dv.RowStateFilter=DataViewRowState.Deleted;
			//Process the deleted records
			for (int i=0;i<dv.Count;i++)
			{
				//Delete the current record from database
				this.IDValue=dv[i]["querynodeid"].ToString();
				// Delete reports its own error and returns false; throwing here turns that into a
				// rollback of the whole batch. This loop leaves IDValue set to the last deleted
				// key.
				if (!Delete())
					throw new Exception("删除记录失败");
			}
			DBAccessFactory.GetDBAccess(null).EndTransaction(true);
			bReturn=true;
		}
		catch (Exception e)
		{
			DBAccessFactory.GetDBAccess(null).EndTransaction(false);
			ProcessException("更新多条记录失败",e.Message);
		}
		// The filter is restored even after a failure, so the caller's view shows current rows
		// again.
		dv.RowStateFilter=DataViewRowState.CurrentRows;
		return bReturn;
	}
	/// <summary>
	/// Insert the current DefaultQueryNodeBO Object to table S_QUERYNODE
	/// </summary>
	/// <returns>True if the insert success,False if fail.</returns>
	public virtual bool Insert()
	{
		// Any key already held in QUERYNODEID is replaced; to insert with a chosen key, set NewID
		// before calling.
		QUERYNODEID = this.NewID;
		bool bReturn=false;
		//Initialize an SQL-String
		String strBase1="INSERT INTO s_querynode(",strBase2=") VALUES (";
		//Combine the SQL-String
		if(QUERYNODEID!=null&&QUERYNODEID.Trim().Length>0)
		{
			strBase1 = strBase1 + "querynodeid";
			strBase2 = strBase2 + "'" + StringConvert.ToSqlString(QUERYNODEID) + "'";
		}
		// Null properties are left out of the column list, and each included one adds its own
		// leading comma after the key.
		if (QUERYNODENAME!=null)
		{
			strBase1 = strBase1 + ",";
			strBase1 = strBase1 + "querynodename";
			strBase2 = strBase2 + ",";
			strBase2 = strBase2 + "'" + StringConvert.ToSqlString(QUERYNODENAME) + "'";
		}
		if (QUERYNAME!=null)
		{
			strBase1 = strBase1 + ",";
			strBase1 = strBase1 + "queryname";
			strBase2 = strBase2 + ",";
			strBase2 = strBase2 + "'" + StringConvert.ToSqlString(QUERYNAME) + "'";
		}
		if (TABLENAME!=null)
		{
			strBase1 = strBase1 + ",";
			strBase1 = strBase1 + "tablename";
			strBase2 = strBase2 + ",";
			strBase2 = strBase2 + "'" + StringConvert.ToSqlString(TABLENAME) + "'";
		}
		if (FIELDNAME!=null)
		{
			strBase1 = strBase1 + ",";
			strBase1 = strBase1 + "fieldname";
			strBase2 = strBase2 + ",";
			strBase2 = strBase2 + "'" + StringConvert.ToSqlString(FIELDNAME) + "'";
		}
		if (FIELDTYPE!=null)
		{
			strBase1 = strBase1 + ",";
			strBase1 = strBase1 + "fieldtype";
			strBase2 = strBase2 + ",";
			strBase2 = strBase2 + "'" + StringConvert.ToSqlString(FIELDTYPE) + "'";
		}
		if (KINDNAME!=null)
		{
			strBase1 = strBase1 + ",";
			strBase1 = strBase1 + "kindname";
			strBase2 = strBase2 + ",";
			strBase2 = strBase2 + "'" + StringConvert.ToSqlString(KINDNAME) + "'";
		}
		if (QUERYDIALOG!=null)
		{
			strBase1 = strBase1 + ",";
			strBase1 = strBase1 + "querydialog";
			strBase2 = strBase2 + ",";
			strBase2 = strBase2 + "'" + StringConvert.ToSqlString(QUERYDIALOG) + "'";
		}
		if (ISVISIBLE!=null)
		{
			strBase1 = strBase1 + ",";
			strBase1 = strBase1 + "isvisible";
			strBase2 = strBase2 + ",";
			strBase2 = strBase2 + "'" + StringConvert.ToSqlString(ISVISIBLE) + "'";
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
	/// Insert the records in the DataView to table S_QUERYNODE
	/// </summary>
	/// <returns>True if the insert success,False if fail.</returns>
	public virtual bool InsertRows(DataView dv)
	{
		bool bReturn=false;
		try
		{
			ArrayList colArray=new ArrayList();
			for (int i=0;i<QueryNodeEnColumn.Columns.Length;i++)
			{
				//Check if the related column is available in the Dataset
				if (dv.Table.Columns[QueryNodeEnColumn.Columns[i]]!=null)
				{
					colArray.Add(QueryNodeEnColumn.Columns[i]);
				}
			}
			DBAccessFactory.GetDBAccess(null).BeginTransaction();
			{
				//Initialize an SQL-String
				string strBase="";
				// Unlike UpdateRows, every row visible under the view's current filter is
				// inserted, whatever its row state.
				for (int i=0;i<dv.Count;i++)
				{
					strBase="INSERT INTO s_querynode (";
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
          if (dv[i]["querynodeid"]==null||dv[i]["querynodeid"].ToString().Length==0)
          {
            // A DBNull key also reads as empty here, so it too receives a generated key.
            dv[i]["querynodeid"]=this.NewID;
          }
					//Combine SQL-String
					for (int j=0;j<colArray.Count;j++)
					{
						if (j>0)
						{
							strBase += ",";
						}
						// Blank values become SQL null; non-blank values go in untrimmed.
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
			// One failing row rolls back every insert of the batch, but keys already generated
			// into the view stay there.
			DBAccessFactory.GetDBAccess(null).EndTransaction(false);
			ProcessException("新增多条记录失败",e.Message);
		}
		return bReturn;
	}
}
}
