/*
 * Maps one row of s_dbupdate to five string properties and builds every SELECT, INSERT, UPDATE and
 * DELETE as literal SQL through the shared DBAccessFactory connection. Every failure is caught and
 * routed to ProcessException, which raises FireBusinessError; the constructor subscribes a handler
 * that logs the message, so callers see only false, null or -1. UpdateRows and InsertRows bracket
 * their statements in a BeginTransaction/EndTransaction pair and accept the DataTable's changes
 * only after a commit. Insert and Update leave out properties that are null, so unset fields are
 * omitted from the statement.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using etier.util;
using etier.business.bi;
using etier.db;

namespace etier.business.bo
{
	/// <summary>
	/// DefaultDBUpdateBO 的摘要说明。
	/// </summary>
	public class DefaultDBUpdateBO : DefaultDBUpdateBI
	{
		/// <summary>
		/// A null field means not set, so Update and Insert omit that column; an empty string is
		/// still written for most fields.
		/// </summary>
		private string dbupdateid;
		private string versionno;
		private string dbupdateno;
		private string sqlscript;
		private string description;

		/// <summary>
		/// Set-once override for NewID, cleared on the first read.
		/// </summary>
		private string newid;
		private BusinessErrorEventHandler be;
		public event BusinessErrorEventHandler FireBusinessError
		{
			// Synchronized locks this instance while the delegate is combined, so concurrent
			// subscriptions are not lost.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				be += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				be -= value;
			}
		}
		/// <summary>
		/// Defaults to true, so queries get Chinese captions unless the caller turns them off.
		/// </summary>
		private bool bChinese=true ;
		public DefaultDBUpdateBO()
		{
      // Subscribing here ensures each error raised through ProcessException is logged.
      FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError); 
		}
		/// <summary>
		/// Wraps the two strings in event arguments and invokes every subscribed handler
		/// synchronously before the caller returns its failure value.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			BusinessErrorEventArgs bee = new BusinessErrorEventArgs(strErrMsg,strOperateInfo);
			be(this,bee);
		}
    protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e) 
    {
      // Logs only the error message; the operation text is not written.
      Log.AddLog(e.ErrMsg);

    }
		public string DBUPDATEID
		{
			get
			{
				return dbupdateid;
			}
			set
			{
				dbupdateid = value;
			}
		}

		public string VERSIONNO
		{
			get
			{
				return versionno;
			}
			set
			{
				versionno = value;
			}
		}

		public string DBUPDATENO
		{
			get
			{
				return dbupdateno;
			}
			set
			{
				dbupdateno = value;
			}
		}

		public string SQLSCRIPT
		{
			get
			{
				return sqlscript;
			}
			set
			{
				sqlscript = value;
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

		//define object identify field to BusinessInterface
		public string IDValue
		{
			// Alias for DBUPDATEID.
			get
			{
				return DBUPDATEID;
			}
			set
			{
				DBUPDATEID = value;
			}
		}

		//define NewID to BusinessInterface
		public virtual String NewID
		{
			get
			{
				// Without a preset value, each read asks the database for a new ID; with one, that
				// value is returned once and then cleared, so a second read goes to the database
				// again.
				if ( newid == null )
					return DBAccessFactory.GetDBAccess().GetNewId("s_dbupdate");
				else
				{
					string ret = newid;
					newid = null;
					return ret;
				}
			}
			set
			{
				newid = value;
			}
		}

		// retrieve multiple objects by given condition
		public virtual DataView QueryByCondition(String strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql = "SELECT dbupdateid,versionno,dbupdateno,sqlscript,description FROM s_dbupdate";
				// strWhere is inserted verbatim; null or empty returns the whole table.
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql+=" WHERE " + strWhere ;
				}
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"s_dbupdate");
				// Only Caption changes, so code may keep indexing the columns by their SQL names.
				if ( IsShowChineseColumnName )
				{
					dv.Table.Columns["dbupdateid"].Caption = "编号";
					dv.Table.Columns["versionno"].Caption = "版本号";
					dv.Table.Columns["dbupdateno"].Caption = "更新代码";
					dv.Table.Columns["sqlscript"].Caption = "脚本";
					dv.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception re)
			{
				ProcessException("检索数据集失败",re.Message);
			}
			return dv;
		}

		//retrieve single object by given primary key
		public virtual bool Retrieve()
		{
			bool bReturn=false;
			try
			{
				// Keyed on the current DBUPDATEID; the value is passed through
				// StringConvert.ToSqlString before being quoted.
				string strSql = "SELECT dbupdateid,versionno,dbupdateno,sqlscript,description FROM s_dbupdate WHERE dbupdateid='" + StringConvert.ToSqlString(DBUPDATEID) + "'" ;
				object[] data = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// On no match the properties keep their old values and false is returned; on a
				// match each value is converted with ToString.
				if(data!=null)
				{
										DBUPDATEID=data[0].ToString();
					VERSIONNO=data[1].ToString();
					DBUPDATENO=data[2].ToString();
					SQLSCRIPT=data[3].ToString();
					DESCRIPTION=data[4].ToString();
					bReturn = true;
				}
			}
			catch (Exception re)
			{
			  ProcessException("检索单条记录失败",re.Message);
			}
			return bReturn;
		}

		// get count of objects
		public virtual int GetCountByCondition(String strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM s_dbupdate";
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql+=" WHERE " + strWhere ;
				}
				object[] data = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// The count is parsed from its text form.
				if(data!=null)
					return System.Convert.ToInt32(data[0].ToString());
			}
			catch(Exception re)
			{
				ProcessException("根据条件查询记录数失败",re.Message);
			}
			// Reached both when the query throws and when it returns no record, so -1 means
			// either.
			return -1;
		}

		//delete one records with the identify
		public virtual bool Delete()
		{
			bool bReturn=false;
			// A null or empty key skips the database and returns false without raising an error
			// event.
			if( DBUPDATEID!=null && DBUPDATEID.Length>0 )
			{
				try
				{
					string strSql = "DELETE FROM s_dbupdate WHERE dbupdateid='" + StringConvert.ToSqlString(DBUPDATEID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bReturn = true;
				}
				catch (Exception re)
				{
					ProcessException("删除记录失败",re.Message);
				}
			}
			return bReturn;
		}

		//delete records by given condition
		public virtual bool DeleteByCondition(String strWhere)
		{
			bool bReturn=false;
			try
			{
				string strSql = "DELETE FROM s_dbupdate";
				// With no condition the statement has no WHERE and removes all rows.
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql+=" WHERE " + strWhere ;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bReturn=true;
			}
			catch(Exception re)
			{
				ProcessException("根据条件删除记录失败",re.Message);
			}
			return bReturn;
		}

		//update changed fields
		public virtual bool Update()
		{
			bool bReturn=false;
			// A blank key means the object was never stored, so control passes to Insert.
			if(DBUPDATEID !=null && DBUPDATEID.Trim().Length!=0)
			{
				string strSql = "UPDATE s_dbupdate SET ";
				// The SET list opens with the key assigned to itself, so each later field can
				// prepend a comma unconditionally.
				if(DBUPDATEID!=null && DBUPDATEID.Trim().Length!=0 )
				{
					strSql +="dbupdateid='" + StringConvert.ToSqlString(DBUPDATEID) + "'" ;
				}
				// Null leaves versionno untouched; an empty string overwrites it with an empty
				// value.
				if(VERSIONNO !=null)
				{
					strSql+=",";
					strSql +="versionno='" + StringConvert.ToSqlString(VERSIONNO) + "'" ;
				}
				// Unlike the other fields, a blank dbupdateno is skipped rather than written.
				if(DBUPDATENO!=null && DBUPDATENO.Trim().Length!=0 )
				{
					strSql+=",";
					strSql +="dbupdateno='" + StringConvert.ToSqlString(DBUPDATENO) + "'" ;
				}
				if(SQLSCRIPT !=null)
				{
					strSql+=",";
					strSql +="sqlscript='" + StringConvert.ToSqlString(SQLSCRIPT) + "'" ;
				}
				if(DESCRIPTION !=null)
				{
					strSql+=",";
					strSql +="description='" + StringConvert.ToSqlString(DESCRIPTION) + "'" ;
				}
				// Example: ID "5", VERSIONNO "1.2", blank DBUPDATENO, null SQLSCRIPT, DESCRIPTION
				// "" give UPDATE s_dbupdate SET dbupdateid='5',versionno='1.2',description=''
				// WHERE dbupdateid='5', after ToSqlString processing.
				strSql+= " WHERE dbupdateid='" + StringConvert.ToSqlString(DBUPDATEID) + "'" ;
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bReturn = true;
				}
				catch (Exception re)
				{
					ProcessException("更新记录失败",re.Message);
				}
			}
			else
			{
				bReturn = Insert();
			}
			return bReturn;
		}

		//update multiple rows
		public virtual bool UpdateRows(DataView dv)
		{
			bool bReturn = false;
			try
			{
				// Collects the non-key names from DBUpdateEnColumn.Columns that exist in the
				// view's table; names missing from the table are left out of every statement.
				ArrayList alColumns = new ArrayList();
				int i;
				for( i=0;i<DBUpdateEnColumn.Columns.Length;i++)
				{
					if( DBUpdateEnColumn.Columns[i]!="dbupdateid" )
					{
						if( dv.Table.Columns[DBUpdateEnColumn.Columns[i]] != null )
							alColumns.Add(DBUpdateEnColumn.Columns[i]);
					}
				}
				// bengin transaction
				DBAccessFactory.GetDBAccess().BeginTransaction();

				// update changed rows
				string strSql;
				// The view is switched between row states so that each loop below sees only one
				// kind of change.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent ;
				for(i=0;i<dv.Count;i++)
				{
					// Modified rows without a key are skipped silently.
					if(dv[i]["dbupdateid"].ToString().Trim().Length>0)
					{
						strSql = "UPDATE s_dbupdate SET ";

						for(int j=0;j<alColumns.Count;j++)
						{
							if(j>0)
								strSql+=",";
							// Blank or whitespace values become SQL null; others are trimmed
							// before being quoted.
							if(dv[i][alColumns[j].ToString()].ToString().Trim().Length>0)
							  strSql = strSql + alColumns[j] + "='" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim()) + "'";
							else
							  strSql = strSql + alColumns[j] + "=null";
						}
						strSql += " WHERE dbupdateid='" + StringConvert.ToSqlString(dv[i]["dbupdateid"].ToString()) + "'";

						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}

				// insert new rows
				dv.RowStateFilter = DataViewRowState.Added ;
				// Added rows are inserted next, so a row both added and edited is inserted, not
				// updated.
				if(dv.Count>0)
				{
				  // One ID is fetched per added row; newIDs[i] is used only when row i has no key.
				  // Example: two new rows with blank keys receive newIDs[0] and newIDs[1].
				  string[] newIDs=DBAccessFactory.GetDBAccess().GetNewIds("s_dbupdate",dv.Count);
				  for(i=0;i<dv.Count;i++)
				  {
					  strSql = "INSERT INTO s_dbupdate (dbupdateid";
					  for(int j=0;j<alColumns.Count;j++)
					  {
						  strSql += ",";
						  strSql = strSql + alColumns[j];
					  }
					  // Assigning the ID into the row keeps it in the DataTable after
					  // AcceptChanges.
					  if(dv[i]["dbupdateid"].ToString().Length==0)
					  {
						  dv[i]["dbupdateid"]=newIDs[i];
					  }
					  strSql = strSql + ") VALUES ('" + StringConvert.ToSqlString(dv[i]["dbupdateid"].ToString()) + "'";

					  for(int j=0;j<alColumns.Count;j++)
					  {
						  strSql += ",";
						  if(dv[i][alColumns[j].ToString()].ToString().Trim().Length>0)
						    strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString()) + "'";
						  else
						    strSql += "null";
					  }
					  strSql += ")";
					  DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				  }
				}

				// delete removed rows
				dv.RowStateFilter = DataViewRowState.Deleted ;
				for(i=0;i<dv.Count;i++)
				{
				  // Deleted rows expose their original values, so the key is still readable;
				  // setting IDValue changes this object's current key as a side effect.
				  IDValue = dv[i]["dbupdateid"].ToString();
					// Delete raises its own error event before this throw, so a failed delete is
					// reported twice and rolls back everything before it.
					if(!Delete())
						throw new Exception("删除记录失败");
				}

				// Changes are accepted only after the commit, so a failure leaves the row states
				// intact for a retry.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bReturn = true;
			}
			catch(Exception re)
			{
				// rollback transaction
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				// Rollback runs first so that error handlers see the database in its pre-call
				// state.
				ProcessException("更新多条记录失败",re.Message);
			}
			// Runs on success and failure alike, restoring the normal view for the caller.
			dv.RowStateFilter = DataViewRowState.CurrentRows ;

			return bReturn;
		}

		//insert new objects
		public virtual bool Insert()
		{
			bool bReturn=false;
			// Any key set earlier is replaced by NewID, so a preset NewID is the way to choose the
			// key.
			DBUPDATEID = NewID;
			string strSql = "INSERT INTO s_dbupdate(";
			string strValues=") VALUES (";
			if( DBUPDATEID !=null && DBUPDATEID.Trim().Length!=0 )
			{
				strSql +="dbupdateid";
				strValues += "'" + StringConvert.ToSqlString(DBUPDATEID) + "'";
			}
			// Null fields are left out of both the column list and the values list, keeping the
			// two lists aligned.
			if(VERSIONNO !=null)
			{
				strSql+=",";
				strValues += ",";
				strSql +="versionno";
				strValues += "'" + StringConvert.ToSqlString(VERSIONNO) + "'" ;
			}
			if(DBUPDATENO !=null && DBUPDATENO.Trim().Length!=0 )
			{
				strSql+=",";
				strValues += ",";
				strSql +="dbupdateno";
				strValues += "'" + StringConvert.ToSqlString(DBUPDATENO) + "'";
			}
			if(SQLSCRIPT !=null)
			{
				strSql+=",";
				strValues += ",";
				strSql +="sqlscript";
				strValues += "'" + StringConvert.ToSqlString(SQLSCRIPT) + "'" ;
			}
			if(DESCRIPTION !=null)
			{
				strSql+=",";
				strValues += ",";
				strSql +="description";
				strValues += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'" ;
			}
			// Example: ID "7", VERSIONNO "1.2", others null give INSERT INTO
			// s_dbupdate(dbupdateid,versionno) VALUES ('7','1.2') after ToSqlString processing.
			strSql = strSql+ strValues + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bReturn = true;
			}
			catch (Exception re)
			{
				ProcessException("插入记录失败",re.Message);
			}
			// On failure the key is cleared, so a following Update will try Insert again with a
			// fresh ID.
			if(!bReturn)
				IDValue=null;
			return bReturn;
		}

		//insert new rows in a DataView to the object's table
		public virtual bool InsertRows(DataView dv)
		{
			bool bReturn = false;
			// Returns false without raising an error event.
			if(dv==null||dv.Count==0)
				return false;
			try
			{
				ArrayList alColumns = new ArrayList();
				// IDs are fetched before the transaction starts, one for every row, even rows that
				// already carry a key.
				string[] newIDs = DBAccessFactory.GetDBAccess().GetNewIds("s_dbupdate",dv.Count);
				// Unlike UpdateRows, the key column is included here when the table has it, so
				// filled-in IDs reach the statement.
				for(int i=0;i<DBUpdateEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[DBUpdateEnColumn.Columns[i]]!=null)
						alColumns.Add(DBUpdateEnColumn.Columns[i]);
				}

				// begin transaction
				DBAccessFactory.GetDBAccess().BeginTransaction();

				string strSql;
				for(int i=0;i<dv.Count;i++)
				{
					strSql = "INSERT INTO s_dbupdate (";
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0)
							strSql+=",";
						strSql += alColumns[j];
					}
					strSql+=") VALUES (";
					// The blank key is filled before the values are written, so the generated ID
					// lands in this row's INSERT.
					if(dv[i]["dbupdateid"]==null || dv[i]["dbupdateid"].ToString().Length==0)
					{
						dv[i]["dbupdateid"] = newIDs[i];
					}
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0)
							strSql+=",";
						// Blank values become SQL null; non-blank values are quoted untrimmed.
						if(dv[i][alColumns[j].ToString()].ToString().Trim().Length>0)
						  strSql = strSql + "'" +  StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString()) + "'" ;
						else
							strSql+="null";
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Accepting after the commit marks all rows unchanged, so a later UpdateRows will
				// not insert them again.
				dv.Table.AcceptChanges();
				bReturn = true;
			}
			catch (Exception re)
			{
				// rollback transaction
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",re.Message);
			}
			return bReturn;
		}
	}
}
