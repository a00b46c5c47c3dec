/*
 * Reads and writes rows of the u_file table through string properties, one per column, with dates
 * and the zipped flag also held as text. Single-record methods key on FILEID, and condition
 * methods take a raw WHERE fragment. UpdateRows and InsertRows send a whole DataView inside one
 * BeginTransaction/EndTransaction pair, sorting rows by RowState. New keys come from NewID, which
 * returns a preset value once or else asks GetNewId for u_file, and caught database failures raise
 * FireBusinessError, logged by a handler the constructor attaches.
 */
using System;
using System.Collections;
using System.Data;

using etier.db;
using etier.util;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// Business Object  DefaultFileBO.
	/// Creation Date:2010-8-7.
	/// </summary>
	public class DefaultFileBO : DefaultFileBI, BusinessInterface
	{
		/// <summary>
		/// Column values of the current u_file record, kept as strings. Null marks a property as
		/// unset, and Update and Insert leave unset columns out of their SQL.
		/// </summary>
		private string fileid;
		private string filename;
		private string filetype;
		private string physicalname;
		private string createdate;
		private string changedate;
		private string iszipped;
		private string description;
		// True if to output Chinese column caption.
		private bool bChinese = true;
		/// <summary>
		/// Preset key for the next NewID read; the getter clears it after one use.
		/// </summary>
		private string newid = null;

		// Event for delegation of database exception.
		public event BusinessErrorEventHandler FireBusinessError;

		// Constructor
		public DefaultFileBO()
		{
			// Event Connection
			FireBusinessError +=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		// Process database exception.
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The event args take the message first and the operation label second;
			// OnFireBusinessError logs only the message.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		// Write the exception message to the log file.
		protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		// Properties

		// Attribute ---- fileid.
		public string FILEID
		{
			get
			{
				return this.fileid;
			}
			set
			{
				this.fileid = value;
			}
		}

		// Attribute ---- filename.
		public string FILENAME
		{
			get
			{
				return this.filename;
			}
			set
			{
				this.filename = value;
			}
		}

		// Attribute ---- filetype.
		public string FILETYPE
		{
			get
			{
				return this.filetype;
			}
			set
			{
				this.filetype = value;
			}
		}

		// Attribute ---- physicalname.
		public string PHYSICALNAME
		{
			get
			{
				return this.physicalname;
			}
			set
			{
				this.physicalname = value;
			}
		}

		// Attribute ---- createdate.
		public string CREATEDATE
		{
			get
			{
				return this.createdate;
			}
			set
			{
				this.createdate = value;
			}
		}

		// Attribute ---- changedate.
		public string CHANGEDATE
		{
			get
			{
				return this.changedate;
			}
			set
			{
				this.changedate = value;
			}
		}

		// Attribute ---- iszipped.
		public string ISZIPPED
		{
			get
			{
				return this.iszipped;
			}
			set
			{
				this.iszipped = value;
			}
		}

		// Attribute ---- description.
		public string DESCRIPTION
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		/// <summary>
		/// When true (the default), QueryByCondition relabels the column captions of its result.
		/// The column names used for SQL stay the same.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get
			{
				return this.bChinese;
			}
			set
			{
				this.bChinese = value;
			}
		}
		/// <summary>
		/// Same key as FILEID under the interface's generic name. The delete pass of UpdateRows
		/// writes each removed row's key here, so FILEID changes as a side effect.
		/// </summary>
		public string IDValue 
		{
			get
			{
				return FILEID;
			}
			set
			{
				FILEID = value;
			}
		}
		public string NewID
		{
			get
			{
				// For example, after NewID = "F1" the next read returns "F1" and clears the field,
				// and the read after that calls GetNewId("u_file").
				if (newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("u_file");
				}
				else
				{
					string id = newid;
					newid = null;
					return id;
				}
			}
			set
			{
				newid = value;
			}
		}

		// Methods
		// Methods for query DataView
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;

			try
			{
				// Setup SQL statement.
				string strSelect="SELECT fileid,filename,filetype,physicalname,createdate,changedate,iszipped,description FROM u_file";
				// A null or empty condition means no WHERE, so the whole table is read; any other
				// text is appended as it is.
				if (strWhere != null && strWhere.Length > 0)
				{
					strSelect = strSelect + " WHERE " + strWhere;
				}

				// Database operation.
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSelect, "u_file");
				// A missing column makes the caption lookup null. The exception is then logged,
				// and the view already loaded is still returned.
				if (IsShowChineseColumnName == true)
				{
					dv.Table.Columns["fileid"].Caption = "文件编号";
					dv.Table.Columns["filename"].Caption = "文件名称";
					dv.Table.Columns["filetype"].Caption = "文件类型";
					dv.Table.Columns["physicalname"].Caption = "物理名称";
					dv.Table.Columns["createdate"].Caption = "创建日期";
					dv.Table.Columns["changedate"].Caption = "修改日期";
					dv.Table.Columns["iszipped"].Caption = "是否压缩";
					dv.Table.Columns["description"].Caption = "备注";
				}
			}
			catch (Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}
			// Null only when the query step failed.
			return dv;
		}
		
		// Queries by keys,returns false if query has no results,
		// otherwise sets attributes and returns true. 
		public virtual bool Retrieve()
		{
			bool bIsRetrieved = false;

			// Setup SQL statement.
			try
			{
				string strSelect = "SELECT fileid,filename,filetype,physicalname,createdate,changedate,iszipped,description FROM u_file WHERE fileid='" + StringConvert.ToSqlString(FILEID) + "'";
				object[] obs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSelect);
				// When no row is found, the properties keep their old values. Otherwise the fields
				// are read in SELECT-list order, and database nulls come back as empty strings
				// through ToString.
				if (obs != null)
				{
					FILEID = obs[0].ToString();
					FILENAME = obs[1].ToString();
					FILETYPE = obs[2].ToString();
					PHYSICALNAME = obs[3].ToString();
					CREATEDATE = obs[4].ToString();
					CHANGEDATE = obs[5].ToString();
					ISZIPPED = obs[6].ToString();
					DESCRIPTION = obs[7].ToString();
					bIsRetrieved = true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败", e.Message);
			}
			
			return bIsRetrieved;
		}

        // Get count for specified condition. If failed, return -1.
        public virtual int GetCountByCondition(string strWhere)
        {
            try
            {
                string strSelect = "SELECT COUNT(*) FROM u_file";
                if (strWhere != null && strWhere.Length > 0)
                {
                    strSelect = strSelect + " WHERE " + strWhere;
                }
                object[] obs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSelect);
                // A real zero count comes back as 0; -1 stands for no row or a caught exception.
                if (obs != null)
                {
                    return Convert.ToInt32(obs[0].ToString());
                }
            }
            catch (Exception e)
            {
                ProcessException("根据条件删除记录失败", e.Message);
            }
            return -1;
        }

		// delete the data use the setted attributes' key,use the fileid as the keys.
		public virtual bool Delete()
		{
			bool bIsDeleted = false;

			// Don't delete if key is invalid.
			if (FILEID != null && FILEID.Length > 0)
			{
				try
				{
					string sql = "DELETE FROM u_file WHERE fileid='" + StringConvert.ToSqlString(FILEID) + "'";
					// Reached only with a non-empty FILEID. Success means no exception occurred,
					// even if no row matched.
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					bIsDeleted = true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败", e.Message);
				}
			}
			return bIsDeleted;
		}
		
		// Delete from table in database by specified condition.
		// Parameters:
		//		String strWhere : where condition statement.
		// return value:
		//		boolean : if delete successfully,return true.
		public virtual bool DeleteByCondition (string strWhere)
		{
			bool bIsDeleted = false;
			try
			{
				string strDelete = "DELETE FROM u_file";
				// A null or empty condition removes every row of u_file.
				if (strWhere != null && strWhere.Length > 0)
				{
					strDelete = strDelete + " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strDelete);
				bIsDeleted = true;
			}
			catch (Exception e)
			{
				ProcessException("根据条件删除记录失败", e.Message);
			}
			return bIsDeleted;
		}

		// update data,need to setting all attributes.
		// update table u_file
		// update where fileid
		// if fileid is empty, call Insert();
		public virtual bool Update()
		{
			bool bIsUpdated = false;
			// A null or blank key falls through to Insert, which replaces FILEID with a fresh key.
			if (FILEID != null && FILEID.Trim().Length > 0)
			{
				string sql = "UPDATE u_file SET ";
				// This repeats the outer check, so fileid always starts the SET list and every
				// later column prepends a comma.
				if (FILEID != null && FILEID.Trim().Length > 0)
				{
					sql = sql + "fileid='" + StringConvert.ToSqlString(FILEID) + "'";
				}
				// Null properties are skipped, so the stored value stays, while an empty string
				// overwrites it with ''. Unlike the department object, no column here is skipped
				// for being blank.
				if (FILENAME != null)
				{
					sql = sql + ",";
                    sql = sql + "filename='" + StringConvert.ToSqlString(FILENAME) + "'";
				}
				if (FILETYPE != null)
				{
					sql = sql + ",";
                    sql = sql + "filetype='" + StringConvert.ToSqlString(FILETYPE) + "'";
				}
				if (PHYSICALNAME != null)
				{
					sql = sql + ",";
                    sql = sql + "physicalname='" + StringConvert.ToSqlString(PHYSICALNAME) + "'";
				}
				if (CREATEDATE != null)
				{
					sql = sql + ",";
                    sql = sql + "createdate='" + StringConvert.ToSqlString(CREATEDATE) + "'";
				}
				if (CHANGEDATE != null)
				{
					sql = sql + ",";
                    sql = sql + "changedate='" + StringConvert.ToSqlString(CHANGEDATE) + "'";
				}
				if (ISZIPPED != null)
				{
					sql = sql + ",";
                    sql = sql + "iszipped='" + StringConvert.ToSqlString(ISZIPPED) + "'";
				}
				if (DESCRIPTION != null)
				{
					sql = sql + ",";
                    sql = sql + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				sql = sql + " WHERE fileid='" + StringConvert.ToSqlString(FILEID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					bIsUpdated = true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败", e.Message);
				}
			} // if (FILEID != null && FILEID.Trim().Length > 0)
			else
			{
				bIsUpdated = Insert();
			}
			return bIsUpdated;
		}

		// Update DATAVIEW.
		public virtual bool UpdateRows(DataView dv)
		{
			bool bIsUpdated = false;
			try
			{
                // Construct updatable column name list.
                ArrayList alColumns = new ArrayList();
                // The column list keeps only names from FileEnColumn.Columns that exist in the
                // view's table, in that list's order, so a view with fewer columns updates only
                // those.
                for (int i = 0; i < FileEnColumn.Columns.Length; i++)
                {
                    if (dv.Table.Columns[FileEnColumn.Columns[i]] != null)
                    {
                        alColumns.Add(FileEnColumn.Columns[i]);
                    }
                }

				// All three passes share this transaction. An exception in any of them lands in
				// the catch, which ends the transaction with false.
				DBAccessFactory.GetDBAccess().BeginTransaction();

				// Update modified.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				// ModifiedCurrent limits the loop to edited rows and their current values. Rows
				// with a blank fileid get no UPDATE.
				for (int i = 0; i < dv.Count; i++)
				{
					if (dv[i]["fileid"].ToString().Trim().Length > 0)
					{
						string strUpdate = "UPDATE u_file SET ";
						for (int j = 0; j < alColumns.Count; j++)
						{
							if (j > 0)
							{
								strUpdate = strUpdate + ",";
							}
							// Blank values become null and others are trimmed, so an edit of " a "
							// is sent as a.
							if (dv[i][alColumns[j].ToString()].ToString().Trim().Length > 0)					
							{
								strUpdate = strUpdate + alColumns[j] + "='" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim()) + "'";
							}
							else
							{
								strUpdate = strUpdate + alColumns[j] + "=null";
							} // if (dv[i][alColumns[j].ToString()].ToString().Trim().Length > 0)
						} // for (int j = 0; j < alColumns.Count; j++)
						strUpdate = strUpdate + " WHERE fileid='" + StringConvert.ToSqlString(dv[i]["fileid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strUpdate);
					} // if (dv[i]["fileid"].ToString().Length > 0)
				} // for (int i = 0; i < dv.Count; i++)

				// Insert new.
				dv.RowStateFilter = DataViewRowState.Added;
				// An added row without a fileid receives NewID, written back into the row before
				// the VALUES list is built, so the new key appears in the statement.
				for (int i = 0; i < dv.Count; i++)
				{
					string strInsert = "INSERT INTO u_file (";
                    for (int j = 0; j < alColumns.Count; j++)
                    {
                        if (j > 0)
                        {
                            strInsert = strInsert + ",";
                        }
                        strInsert = strInsert + alColumns[j];
                    }
                    strInsert = strInsert + ") VALUES (";
					if (dv[i]["fileid"].ToString().Length == 0)
					{
						dv[i]["fileid"] = NewID;
					}
                    for (int j = 0; j < alColumns.Count; j++)
                    {
                        if (j > 0)
                        {
                            strInsert = strInsert + ",";
                        }
                        if (dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
                        {
                            strInsert = strInsert + "null";
                        }
                        else
                        {
                            strInsert = strInsert + "'" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString()) + "'";
                        }
					} // for (int j = 0; j < alColumns.Count; j++)
					strInsert = strInsert + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strInsert);
				}

				// Delete deleted records.
				dv.RowStateFilter = DataViewRowState.Deleted;
				// Deleted rows are read through their original values. Here any false from Delete
				// aborts the batch, including a row with an empty fileid, since Delete refuses a
				// blank key.
				for (int i = 0; i < dv.Count; i++)
				{
					this.IDValue = dv[i]["fileid"].ToString();
					if (!this.Delete())
					{
						throw new Exception("删除记录失败");
					}
				}

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bIsUpdated = true;
			}
			catch (Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", e.Message);
			}
			// The view filter is reset on both outcomes. AcceptChanges is not called, so the rows
			// keep their edit states.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bIsUpdated;
		}

		// Insert a record
		public virtual bool Insert()
		{
			bool bIsInserted = false;
            
            // The key always comes from NewID, overwriting any FILEID the caller set.
            FILEID = NewID;
			// Setup SQL insert statement.
			string sql = "INSERT INTO u_file(";
			string sqlVals = ") VALUES (";
			// fileid is added only when the new key is non-blank and then leads both lists. Each
			// later column adds a comma to both lists, so names and values stay in step.
			if (FILEID != null && FILEID.Trim().Length > 0)
			{
				sql = sql + "fileid";
				sqlVals = sqlVals + "'" + StringConvert.ToSqlString(FILEID) + "'";
			}
			if (FILENAME != null)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "filename";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(FILENAME) + "'";
			}
			if (FILETYPE != null)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "filetype";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(FILETYPE) + "'";
			}
			if (PHYSICALNAME != null)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "physicalname";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(PHYSICALNAME) + "'";
			}
			if (CREATEDATE != null)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "createdate";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(CREATEDATE) + "'";
			}
			if (CHANGEDATE != null)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "changedate";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(CHANGEDATE) + "'";
			}
			if (ISZIPPED != null)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "iszipped";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(ISZIPPED) + "'";
			}
			if (DESCRIPTION != null)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "description";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			// For example, with only FILENAME and FILETYPE set besides the key, the result is
			// INSERT INTO u_file(fileid,filename,filetype) VALUES ('…','…','…').
			sql = sql + sqlVals + ")";
			
			// Database operation
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				bIsInserted = true;
			}	
			catch (Exception e)
			{
				ProcessException("插入记录失败", e.Message);
			}
			
			// Insert successful,return true.
			return bIsInserted;
		}
		
		// Insert new.
		public virtual bool InsertRows(DataView dv)
		{
			bool bIsSuccess = false;
			try
			{
                // Construct updatable column name list.
                ArrayList alColumns = new ArrayList();
                for (int i = 0; i < FileEnColumn.Columns.Length; i++)
                {
                    if (dv.Table.Columns[FileEnColumn.Columns[i]] != null)
                    {
                        alColumns.Add(FileEnColumn.Columns[i]);
                    }
                }

				// Every row visible in the view is inserted, whatever its RowState, and the filter
				// is left as the caller set it.
				DBAccessFactory.GetDBAccess().BeginTransaction();

				// Insert new.
				for (int i = 0; i < dv.Count; i++)
				{
					string strInsert = "INSERT INTO u_file (";
                    for (int j = 0; j < alColumns.Count; j++)
                    {
                        if (j > 0)
                        {
                            strInsert = strInsert + ",";
                        }
                        strInsert = strInsert + alColumns[j];
                    }
                    strInsert = strInsert + ") VALUES (";
                    // A null or empty key is filled from NewID and saved in the row, so the caller
                    // can see each generated key afterwards.
                    if (dv[i]["fileid"] == null || dv[i]["fileid"].ToString().Length == 0)
                    {
                        dv[i]["fileid"] = NewID;
                    }
                    for (int j = 0; j < alColumns.Count; j++)
                    {
                        if (j > 0)
                        {
                            strInsert = strInsert + ",";
                        }
                        // Blank cells become null; other values keep their surrounding spaces,
                        // unlike in the update pass.
                        if (dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
                        {
                            strInsert = strInsert + "null";
                        }
                        else
                        {
                            strInsert = strInsert + "'" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString()) + "'";
                        }
					} // for (int j = 0; j < alColumns.Count; j++)
					strInsert = strInsert + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strInsert);
				}

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bIsSuccess = true;
			}
			catch (Exception e)
			{
				// Any failed row ends the transaction with false, so InsertRows returns false for
				// the whole batch.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", e.Message);
			}
			return bIsSuccess;
		}
	}
}
