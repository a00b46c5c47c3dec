/*
 * Maps one row of the u_department table onto string properties and offers single-record and
 * DataView-based reads and writes. Each operation builds SQL text and sends it through the object
 * returned by DBAccessFactory.GetDBAccess(). Retrieve, Update, Insert and Delete use the key held
 * in DEPTID, while QueryByCondition, GetCountByCondition and DeleteByCondition take a raw WHERE
 * fragment. UpdateRows and InsertRows push a whole edited DataView inside one
 * BeginTransaction/EndTransaction pair, choosing rows by their RowState. Keys for new rows come
 * from NewID, and caught database failures raise FireBusinessError, which the constructor wires to
 * a log writer, while the method answers false, -1 or null.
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
	/// Business Object  DefaultDepartmentBO.
	/// Creation Date:2010-7-28.
	/// </summary>
	public class DefaultDepartmentBO : DefaultDepartmentBI, BusinessInterface
	{
		/// <summary>
		/// Column values of the current record, one per property below. A null value means the
		/// property is unset, and Update and Insert then leave that column out of their SQL.
		/// </summary>
		private string parentmanager;
		private string deptid;
		private string deptname;
		private string parentdeptid;
		private string manager;
		private string telephone;
		private string description;
		private string status;
		private string ordernumber;
		// True if to output Chinese column caption.
		private bool bChinese = true;
		/// <summary>
		/// One-shot key override for NewID: when set, the next NewID read returns it and resets
		/// this field to null.
		/// </summary>
		private string newid = null;

		// Event for delegation of database exception.
		public event BusinessErrorEventHandler FireBusinessError;

		// Constructor
		public DefaultDepartmentBO()
		{
			// Event Connection
			FireBusinessError +=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		// Process database exception.
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The event args take the message first and the operation label second. The logging
			// handler attached in the constructor writes only the message, so the label reaches
			// only other subscribers.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		// Write the exception message to the log file.
		protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		// Properties

		// Attribute ---- parentmanager.
		public string PARENTMANAGER
		{
			get
			{
				return this.parentmanager;
			}
			set
			{
				this.parentmanager = value;
			}
		}

		// Attribute ---- deptid.
		public string DEPTID
		{
			get
			{
				return this.deptid;
			}
			set
			{
				this.deptid = value;
			}
		}

		// Attribute ---- deptname.
		public string DEPTNAME
		{
			get
			{
				return this.deptname;
			}
			set
			{
				this.deptname = value;
			}
		}

		// Attribute ---- parentdeptid.
		public string PARENTDEPTID
		{
			get
			{
				return this.parentdeptid;
			}
			set
			{
				this.parentdeptid = value;
			}
		}

		// Attribute ---- manager.
		public string MANAGER
		{
			get
			{
				return this.manager;
			}
			set
			{
				this.manager = value;
			}
		}

		// Attribute ---- telephone.
		public string TELEPHONE
		{
			get
			{
				return this.telephone;
			}
			set
			{
				this.telephone = value;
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

		// Attribute ---- status.
		public string STATUS
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
			}
		}

		// Attribute ---- ordernumber.
		public string ORDERNUMBER
		{
			get
			{
				return this.ordernumber;
			}
			set
			{
				this.ordernumber = value;
			}
		}

		/// <summary>
		/// Defaults to true. When true, QueryByCondition replaces the captions of the returned
		/// columns with fixed Chinese labels. Column names stay unchanged, so the SQL-building
		/// methods still match them.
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
		/// Generic key accessor over DEPTID. UpdateRows sets it before each Delete call, so after
		/// that method DEPTID holds the last deleted row's key.
		/// </summary>
		public string IDValue 
		{
			get
			{
				return DEPTID;
			}
			set
			{
				DEPTID = value;
			}
		}
		public string NewID
		{
			get
			{
				// Each read either consumes the preset value or asks GetNewId for u_department.
				// For example, after NewID = "X" the first read gives "X" and the second goes to
				// the database. Setting NewID before Insert therefore fixes the key of the new
				// record.
				if (newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("u_department");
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
				string strSelect="SELECT parentmanager,deptid,deptname,parentdeptid,manager,telephone,description,status,ordernumber FROM u_department";
				// A null or empty condition leaves out WHERE, so the whole table is read. Any
				// other text is appended unchanged after " WHERE ".
				if (strWhere != null && strWhere.Length > 0)
				{
					strSelect = strSelect + " WHERE " + strWhere;
				}

				// Database operation.
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSelect, "u_department");
				// Only captions change. If a named column is absent, the lookup gives null and the
				// exception is caught below, but the view already loaded is still returned.
				if (IsShowChineseColumnName == true)
				{
					dv.Table.Columns["parentmanager"].Caption = "上级部门主管";
					dv.Table.Columns["deptid"].Caption = "部门编号";
					dv.Table.Columns["deptname"].Caption = "部门名称";
					dv.Table.Columns["parentdeptid"].Caption = "上级部门编号";
					dv.Table.Columns["manager"].Caption = "部门主管";
					dv.Table.Columns["telephone"].Caption = "部门电话";
					dv.Table.Columns["description"].Caption = "描述";
					dv.Table.Columns["status"].Caption = "状态";
					dv.Table.Columns["ordernumber"].Caption = "排序编号";
				}
			}
			catch (Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}
			// Null when the query step itself failed.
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
				// The key is taken from DEPTID as the caller set it, and the positions read below
				// follow this column order.
				string strSelect = "SELECT parentmanager,deptid,deptname,parentdeptid,manager,telephone,description,status,ordernumber FROM u_department WHERE deptid='" + StringConvert.ToSqlString(DEPTID) + "'";
				object[] obs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSelect);
				// A null array means no matching row, and every property is left untouched.
				// ToString turns database nulls into empty strings, so a later Update writes them
				// back as '' rather than null.
				if (obs != null)
				{
					PARENTMANAGER = obs[0].ToString();
					DEPTID = obs[1].ToString();
					DEPTNAME = obs[2].ToString();
					PARENTDEPTID = obs[3].ToString();
					MANAGER = obs[4].ToString();
					TELEPHONE = obs[5].ToString();
					DESCRIPTION = obs[6].ToString();
					STATUS = obs[7].ToString();
					ORDERNUMBER = obs[8].ToString();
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
                string strSelect = "SELECT COUNT(*) FROM u_department";
                if (strWhere != null && strWhere.Length > 0)
                {
                    strSelect = strSelect + " WHERE " + strWhere;
                }
                object[] obs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSelect);
                // The count arrives as the first field of the single row. -1 is returned both when
                // no row comes back and when the query throws, so a real zero is never confused
                // with failure.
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

		// delete the data use the setted attributes' key,use the deptid as the keys.
		public virtual bool Delete()
		{
			bool bIsDeleted = false;

			// Don't delete if key is invalid.
			if (DEPTID != null && DEPTID.Length > 0)
			{
				try
				{
					// Reached only with a non-empty key. True here means the statement ran without
					// an exception; it is also true when no row has this deptid.
					string sql = "DELETE FROM u_department WHERE deptid='" + StringConvert.ToSqlString(DEPTID) + "'";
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
				string strDelete = "DELETE FROM u_department";
				// With a null or empty condition the statement has no WHERE and removes every row
				// of u_department.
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
		// update table u_department
		// update where deptid
		// if deptid is empty, call Insert();
		public virtual bool Update()
		{
			bool bIsUpdated = false;
			// A null or whitespace-only key sends the call to Insert, which takes a fresh key from
			// NewID instead.
			if (DEPTID != null && DEPTID.Trim().Length > 0)
			{
				string sql = "UPDATE u_department SET ";
				// deptid is known non-null here and is always written first, so every later column
				// prepends its own comma.
				if (DEPTID != null)
				{
					sql = sql + "deptid='" + StringConvert.ToSqlString(DEPTID) + "'";
				}
				// Null properties are left out, so their stored values are kept, while empty
				// strings are written as ''. ORDERNUMBER is also left out when blank. Example:
				// with DEPTID "7", DEPTNAME "Sales" and the rest null, the text is UPDATE
				// u_department SET deptid='7',deptname='Sales' WHERE deptid='7', with values as
				// returned by ToSqlString.
				if (PARENTMANAGER != null)
				{
					sql = sql + ",";
                    sql = sql + "parentmanager='" + StringConvert.ToSqlString(PARENTMANAGER) + "'";
				}
				if (DEPTNAME != null)
				{
					sql = sql + ",";
                    sql = sql + "deptname='" + StringConvert.ToSqlString(DEPTNAME) + "'";
				}
				if (PARENTDEPTID != null)
				{
					sql = sql + ",";
                    sql = sql + "parentdeptid='" + StringConvert.ToSqlString(PARENTDEPTID) + "'";
				}
				if (MANAGER != null)
				{
					sql = sql + ",";
                    sql = sql + "manager='" + StringConvert.ToSqlString(MANAGER) + "'";
				}
				if (TELEPHONE != null)
				{
					sql = sql + ",";
                    sql = sql + "telephone='" + StringConvert.ToSqlString(TELEPHONE) + "'";
				}
				if (DESCRIPTION != null)
				{
					sql = sql + ",";
                    sql = sql + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				if (STATUS != null)
				{
					sql = sql + ",";
                    sql = sql + "status='" + StringConvert.ToSqlString(STATUS) + "'";
				}
				if (ORDERNUMBER != null && ORDERNUMBER.Trim().Length > 0)
				{
					sql = sql + ",";
                    sql = sql + "ordernumber='" + StringConvert.ToSqlString(ORDERNUMBER) + "'";
				}
				sql = sql + " WHERE deptid='" + StringConvert.ToSqlString(DEPTID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					bIsUpdated = true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败", e.Message);
				}
			} // if (DEPTID != null && DEPTID.Trim().Length > 0)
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
                // Only names from DepartmentEnColumn.Columns that the view's table really has are
                // used, in that list's order. The DataColumnCollection name indexer gives null for
                // a missing name.
                for (int i = 0; i < DepartmentEnColumn.Columns.Length; i++)
                {
                    if (dv.Table.Columns[DepartmentEnColumn.Columns[i]] != null)
                    {
                        alColumns.Add(DepartmentEnColumn.Columns[i]);
                    }
                }

				// The update, insert and delete passes share this transaction. Any exception,
				// including the one thrown for a failed delete, reaches the catch, which ends the
				// transaction with false.
				DBAccessFactory.GetDBAccess().BeginTransaction();

				// Update modified.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				// With the filter on ModifiedCurrent, dv.Count and dv[i] cover only edited rows
				// with their current values. Rows whose deptid is blank are skipped.
				for (int i = 0; i < dv.Count; i++)
				{
					if (dv[i]["deptid"].ToString().Trim().Length > 0)
					{
						string strUpdate = "UPDATE u_department SET ";
						for (int j = 0; j < alColumns.Count; j++)
						{
							if (j > 0)
							{
								strUpdate = strUpdate + ",";
							}
							// Every listed column is written, deptid included; a blank value
							// becomes SQL null and other values are trimmed before quoting. For a
							// list of deptid and deptname and a row with deptname blank, the text
							// is UPDATE u_department SET deptid='…',deptname=null WHERE
							// deptid='…'.
							if (dv[i][alColumns[j].ToString()].ToString().Trim().Length > 0)					
							{
								strUpdate = strUpdate + alColumns[j] + "='" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim()) + "'";
							}
							else
							{
								strUpdate = strUpdate + alColumns[j] + "=null";
							} // if (dv[i][alColumns[j].ToString()].ToString().Trim().Length > 0)
						} // for (int j = 0; j < alColumns.Count; j++)
						strUpdate = strUpdate + " WHERE deptid='" + StringConvert.ToSqlString(dv[i]["deptid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strUpdate);
					} // if (dv[i]["deptid"].ToString().Length > 0)
				} // for (int i = 0; i < dv.Count; i++)

				// Insert new.
				dv.RowStateFilter = DataViewRowState.Added;
				// An added row with an empty deptid gets a generated key, which is written back
				// into the row before the values are read, so it appears both in the statement and
				// in the caller's view. Unlike the update pass, values are quoted untrimmed,
				// though blank ones still become null.
				for (int i = 0; i < dv.Count; i++)
				{
					string strInsert = "INSERT INTO u_department (";
                    for (int j = 0; j < alColumns.Count; j++)
                    {
                        if (j > 0)
                        {
                            strInsert = strInsert + ",";
                        }
                        strInsert = strInsert + alColumns[j];
                    }
                    strInsert = strInsert + ") VALUES (";
					if (dv[i]["deptid"].ToString().Length == 0)
					{
						dv[i]["deptid"] = NewID;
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
				// Under the Deleted filter the row views expose original values, which is how the
				// removed key is read. A false result from Delete aborts the batch only when the
				// key is non-empty, so deleted rows without a key are passed over.
				for (int i = 0; i < dv.Count; i++)
				{
					this.IDValue = dv[i]["deptid"].ToString();
					if (!this.Delete() && this.IDValue.Length > 0)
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
			// The filter is put back to CurrentRows on both outcomes. Row states are not accepted
			// here, so the edits stay pending in the view.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bIsUpdated;
		}

		// Insert a record
		public virtual bool Insert()
		{
			bool bIsInserted = false;
            
            // Any DEPTID already set is replaced, so the key always comes from the one-shot
            // override or from the database layer.
            DEPTID = NewID;
			// Setup SQL insert statement.
			string sql = "INSERT INTO u_department(";
			string sqlVals = ") VALUES (";
			// deptid leads both lists, and each later column prepends a comma to the name list and
			// the value list together, keeping them aligned. Columns whose properties are null are
			// left out of the statement.
			if (DEPTID != null)
			{
				sql = sql + "deptid";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(DEPTID) + "'";
			}
			if (PARENTMANAGER != null)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "parentmanager";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(PARENTMANAGER) + "'";
			}
			if (DEPTNAME != null)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "deptname";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(DEPTNAME) + "'";
			}
			if (PARENTDEPTID != null)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "parentdeptid";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(PARENTDEPTID) + "'";
			}
			if (MANAGER != null)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "manager";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(MANAGER) + "'";
			}
			if (TELEPHONE != null)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "telephone";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(TELEPHONE) + "'";
			}
			if (DESCRIPTION != null)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "description";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if (STATUS != null)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "status";
                sqlVals = sqlVals + "'" + StringConvert.ToSqlString(STATUS) + "'";
			}
			if (ORDERNUMBER != null && ORDERNUMBER.Trim().Length > 0)
			{
				sql = sql + ",";
				sqlVals = sqlVals + ",";
				sql = sql + "ordernumber";
				sqlVals = sqlVals + "'" + StringConvert.ToSqlString(ORDERNUMBER) + "'";
			}
			// The two halves are joined here. For example, when only DEPTID and DEPTNAME are set,
			// the result is INSERT INTO u_department(deptid,deptname) VALUES ('…','…').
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
                for (int i = 0; i < DepartmentEnColumn.Columns.Length; i++)
                {
                    if (dv.Table.Columns[DepartmentEnColumn.Columns[i]] != null)
                    {
                        alColumns.Add(DepartmentEnColumn.Columns[i]);
                    }
                }

				// Unlike UpdateRows, every row the view currently shows is inserted regardless of
				// its RowState, and the filter is not changed.
				DBAccessFactory.GetDBAccess().BeginTransaction();

				// Insert new.
				for (int i = 0; i < dv.Count; i++)
				{
					string strInsert = "INSERT INTO u_department (";
                    for (int j = 0; j < alColumns.Count; j++)
                    {
                        if (j > 0)
                        {
                            strInsert = strInsert + ",";
                        }
                        strInsert = strInsert + alColumns[j];
                    }
                    strInsert = strInsert + ") VALUES (";
                    // The key check also allows for null before reading the text. An empty key is
                    // replaced from NewID and stored in the row.
                    if (dv[i]["deptid"] == null || dv[i]["deptid"].ToString().Length == 0)
                    {
                        dv[i]["deptid"] = NewID;
                    }
                    for (int j = 0; j < alColumns.Count; j++)
                    {
                        if (j > 0)
                        {
                            strInsert = strInsert + ",";
                        }
                        // Blank values become SQL null; other values are quoted as they are,
                        // without trimming.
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
				// Any failed row ends the transaction with false, so the whole batch reports
				// false.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", e.Message);
			}
			return bIsSuccess;
		}
	}
}
