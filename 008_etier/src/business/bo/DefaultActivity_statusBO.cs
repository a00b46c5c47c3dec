/*
 * Reads and writes rows of u_activity_status through the object that DBAccessFactory.GetDBAccess
 * returns, and keeps one record's three fields in properties. Retrieve, Update, Insert and Delete
 * work on those properties, keyed by ACTIVITY_STATUSID, and Update falls back to Insert when the
 * key is blank. UpdateRows and InsertRows take a DataView and build one SQL string per row inside
 * a transaction, using Activity_statusEnColumn.Columns to choose the columns. Caught database
 * errors go to ProcessException and come back as false, null or -1 rather than being rethrown.
 */
using System;
using System.Data;
using etier.util;
using etier.db;
using etier.business.common;
using etier.business.bi;

namespace etier.business.bo {

	/// <summary>
	/// The properties map one to one onto the table's columns, and IDValue and ACTIVITY_STATUSID
	/// share one field.
	/// </summary>
	public class DefaultActivity_statusBO:DefaultActivity_statusBI, BusinessInterface, BaseBI {
		//属性变量
		private string activity_statusid = null;
		private string activityid = null;
		private string statusid = null;
		/// <summary>
		/// One-shot ID stored through the NewID setter; the next NewID read returns it and clears
		/// it.
		/// </summary>
		private string newid = null;
		
		// 实现/ 响应异常事件.
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// When true, QueryByCondition labels the result columns with Chinese captions; it starts
		/// out true.
		/// </summary>
		private bool bChinese = true;

		/// <summary>
		/// Registers the logging handler so the event already has a subscriber when
		/// ProcessException raises it; raising an event with no subscribers would throw a
		/// NullReferenceException.
		/// </summary>
		public DefaultActivity_statusBO () {
			FireBusinessError += new BusinessErrorEventHandler (OnFireBusinessError);
		}

		protected void ProcessException (string strOperateInfo, string strErrMsg) {
			FireBusinessError (this, new BusinessErrorEventArgs (strErrMsg, strOperateInfo));
		}

		/// <summary>
		/// The default handler logs only the error message and drops the operation text.
		/// </summary>
		protected void OnFireBusinessError (object sender, BusinessErrorEventArgs e) {
			Log.AddLog (e.ErrMsg);
		}

		public string ACTIVITY_STATUSID { set { activity_statusid = value; } get { return activity_statusid; } }

		public string ACTIVITYID { set { activityid = value; } get { return activityid; } }

		public string STATUSID { set { statusid = value; } get { return statusid; } }

		public bool IsShowChineseColumnName { set { bChinese = value; } get { return bChinese; } }

		/// <summary>
		/// Alias of ACTIVITY_STATUSID; UpdateRows sets it before it calls Delete for each deleted
		/// row.
		/// </summary>
		public string IDValue {
			set { activity_statusid = value; }
			get { return activity_statusid; }
		}

		/// <summary>
		/// A value stored by the setter is returned once and then cleared, so later reads ask
		/// GetNewId for u_activity_status. Example: after NewID = "A1", the first read gives "A1"
		/// and the second goes to the database.
		/// </summary>
		public string NewID {
			set {
				newid = value;
			}
			get {
				if (newid == null)
					return DBAccessFactory.GetDBAccess ().GetNewId ("u_activity_status");
				string newValue = newid;
				newid = null;
				return newValue;
			}
		}

		/// <summary>
		/// strWhere is appended after WHERE exactly as given, so it must be a complete SQL
		/// condition; null or empty selects every row. Returns null if the query or the caption
		/// step fails.
		/// </summary>
		public virtual DataView QueryByCondition (string strWhere) {
			DataView dv = null;
			try {
				string strSQL = "SELECT activity_statusid,activityid,statusid FROM u_activity_status";
				if (strWhere != null && strWhere.Length > 0) {
					strSQL = strSQL + " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess ().QueryDataView (strSQL, "u_activity_status");
				// Only Caption changes and ColumnName keeps the database name, so code that reads
				// rows by English column name still works.
				if (IsShowChineseColumnName) {
					dv.Table.Columns["activity_statusid"].Caption = Activity_statusCnColumn.ACTIVITY_STATUSID;
					dv.Table.Columns["activityid"].Caption = Activity_statusCnColumn.ACTIVITYID;
					dv.Table.Columns["statusid"].Caption = Activity_statusCnColumn.STATUSID;
				}	
			} catch (Exception e) {
				ProcessException ("检索数据集失败", e.Message);
			}
			return dv;
		}
		
		public virtual bool Retrieve () {
			bool bRet = false;
			try {
				// objs[0] to objs[2] follow the order of the SELECT list, so the two must be
				// reordered together. When no record comes back, the properties stay as they were
				// and the method returns false.
				string strSQL = "SELECT activity_statusid,activityid,statusid FROM u_activity_status WHERE activity_statusid='"+  StringConvert.ToSqlString(ACTIVITY_STATUSID) + "'";
				object[] objs = DBAccessFactory.GetDBAccess ().QueryOneRecord (strSQL);
				if (objs != null) {
					ACTIVITY_STATUSID = objs[0].ToString ();
					ACTIVITYID = objs[1].ToString ();
					STATUSID = objs[2].ToString ();
					bRet = true;
				}	
			} catch (Exception e) {
				ProcessException ("检索单条记录失败", e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// Returns the count for strWhere, or all rows when it is null or empty. Returns -1 when no
		/// record comes back or the query fails, so callers must tell -1 apart from 0.
		/// </summary>
		public virtual int GetCountByCondition (string strWhere) {
			try {
				string strSQL = "SELECT COUNT(*) FROM u_activity_status";
				if (strWhere != null && strWhere.Length > 0) {
					strSQL = strSQL + " WHERE " + strWhere;
				}
				object[] objs = DBAccessFactory.GetDBAccess ().QueryOneRecord (strSQL);
				if (objs != null) {
					return Convert.ToInt32 (objs[0].ToString ());
				}	
			} catch (Exception e) {
				ProcessException ("根据条件删除记录失败", e.Message);
			}
			return (-1);
		}
		
		/// <summary>
		/// With a null or empty key it returns false and never reaches the database; otherwise it
		/// reports true whenever ExecNonQuery returns without throwing.
		/// </summary>
		public virtual bool Delete () {
			bool bRet = false;
			if (ACTIVITY_STATUSID != null && ACTIVITY_STATUSID.Length > 0) {
				try {
					string strSQL = "DELETE FROM u_activity_status WHERE activity_statusid='"+  StringConvert.ToSqlString(ACTIVITY_STATUSID) + "'";
					DBAccessFactory.GetDBAccess ().ExecNonQuery (strSQL);
					bRet = true;	
				} catch (Exception e) {
					ProcessException ("删除记录失败", e.Message);
				}
			}
			return bRet;
		}

		/// <summary>
		/// A null or empty strWhere deletes every row of the table.
		/// </summary>
		public virtual bool DeleteByCondition (string strWhere) {
			bool bRet = false;
			try {
				string strSQL = "DELETE FROM u_activity_status";
				if (strWhere != null && strWhere.Length > 0) {
					strSQL = strSQL + " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess ().ExecNonQuery (strSQL);
				bRet = true;	
			} catch (Exception e) {
				ProcessException ("根据条件删除记录失败", e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// A non-blank key selects UPDATE. Blank fields are left out of SET, so they keep their
		/// stored values and cannot be cleared here. The key is always the first SET item, which
		/// lets the later items start with a comma. Example: key "7", ACTIVITYID "3" and STATUSID
		/// "" give SET activity_statusid='7',activityid='3' WHERE activity_statusid='7', if
		/// ToSqlString leaves those values unchanged.
		/// </summary>
		public virtual bool Update () {
			bool bRet = false;
			// 应根据主键来判断是insert还是update
			if (ACTIVITY_STATUSID != null && ACTIVITY_STATUSID.Trim().Length != 0) {
				string strSQL = "UPDATE u_activity_status SET ";
				if (ACTIVITY_STATUSID != null && ACTIVITY_STATUSID.Trim().Length != 0) {
					strSQL = strSQL + "activity_statusid='"+  StringConvert.ToSqlString(ACTIVITY_STATUSID) + "'";
				}
				if (ACTIVITYID != null && ACTIVITYID.Trim().Length != 0) {
					strSQL += ",";
					strSQL = strSQL + "activityid='"+  StringConvert.ToSqlString(ACTIVITYID) + "'";
				}
				if (STATUSID != null && STATUSID.Trim().Length != 0) {
					strSQL += ",";
					strSQL = strSQL + "statusid='"+  StringConvert.ToSqlString(STATUSID) + "'";
				}
				strSQL = strSQL + " WHERE activity_statusid='"+ StringConvert.ToSqlString(ACTIVITY_STATUSID) + "'";
				try {
					DBAccessFactory.GetDBAccess ().ExecNonQuery (strSQL);
					bRet = true;	
				} catch (Exception e) {
					ProcessException ("更新记录失败", e.Message);
				}			
			} else {
				// 缺少主键则执行insert动作
				bRet = Insert ();
			}
			return bRet;
		}
		
		/// <summary>
		/// Writes a DataView's pending changes in one transaction, in three passes by row state:
		/// modified rows become UPDATEs, added rows become INSERTs, and deleted rows go through
		/// Delete. Only the Activity_statusEnColumn.Columns entries that exist in dv.Table are
		/// used, in the array's order. Any exception ends the transaction with false and returns
		/// false.
		/// </summary>
		public virtual bool UpdateRows (DataView dv) {
			bool bRet = false;
			try {
				System.Collections.ArrayList alColumns = new System.Collections.ArrayList ();
				for (int i=0; i < Activity_statusEnColumn.Columns.Length; i++) {
					// The DataColumnCollection name indexer returns null for a column that is not
					// there, so missing columns are skipped instead of causing an error.
					if (dv.Table.Columns [Activity_statusEnColumn.Columns [i]] != null) {
						alColumns.Add (Activity_statusEnColumn.Columns [i]);
					}	
				}
				DBAccessFactory.GetDBAccess ().BeginTransaction ();
				// 执行更新语句
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;	
				string strSQL;	
				for (int i=0; i < dv.Count; i++) {
					// Modified rows with a blank key are skipped without any report.
					if (dv[i]["activity_statusid"].ToString().Trim().Length != 0) {
						strSQL = "UPDATE u_activity_status SET ";
						for (int j=0; j < alColumns.Count; j++) {
							if (j > 0) {
								strSQL += ",";
							}
							// Blank or whitespace-only cells are written as SQL null; other values
							// are trimmed before quoting.
							if (dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0) {
								strSQL += alColumns[j] + "=null";
							} else {
								strSQL += alColumns[j] + "='" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim()) +"'";
							}
						}
						strSQL += " WHERE activity_statusid='"+  StringConvert.ToSqlString(dv[i]["activity_statusid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess ().ExecNonQuery (strSQL);
					}
				}
				// 执行新增语句
				dv.RowStateFilter = DataViewRowState.Added;
				for (int i=0; i < dv.Count; i++) {
					// 拼写INSERT语句
					strSQL = "INSERT INTO u_activity_status (";
					for (int j=0; j < alColumns.Count; j++) {
						if (j > 0) {
							strSQL += ",";
						}
						strSQL += alColumns[j];
					}
					strSQL += ") VALUES (";
					// An added row with no key gets one from NewID, and the key is written back
					// into the row so the caller's DataView holds the generated ID.
					if (dv[i]["activity_statusid"].ToString ().Length == 0) {
						// 没有生成新的ID
						dv[i]["activity_statusid"] = NewID;
					}
					for (int j = 0; j < alColumns.Count; j++) {
						if (j > 0) {
							strSQL += ",";
						}
						// Only the emptiness test trims here; unlike the UPDATE pass, values are
						// quoted untrimmed.
						if (dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0) {
							strSQL += "null";
						} else {
							strSQL = strSQL + "'" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString()) + "'";
						}
					}
					strSQL += ")";
					DBAccessFactory.GetDBAccess ().ExecNonQuery (strSQL);
				}
				// 执行删除语句
				dv.RowStateFilter = DataViewRowState.Deleted;
				// Under the Deleted filter each row view shows the row's original values, so the
				// key can still be read. Delete catches its own errors and returns false, so this
				// throw is what makes one failed delete roll back the whole batch.
				for (int i=0; i < dv.Count; i++) {
					IDValue = dv[i]["activity_statusid"].ToString ();
					if (!Delete ())
						throw new Exception ("删除记录失败");
				}
				DBAccessFactory.GetDBAccess ().EndTransaction (true);
				bRet = true;
			} catch (Exception e) {
				DBAccessFactory.GetDBAccess ().EndTransaction (false);
				ProcessException ("更新多条记录失败", e.Message);
			}
			// Resets the filter to CurrentRows after success or failure, because the passes above
			// leave it on Deleted or on whichever pass was running when an error occurred.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bRet;
		}
		
		/// <summary>
		/// Always replaces ACTIVITY_STATUSID with NewID first, so a key the caller set directly is
		/// discarded unless it came in through NewID's setter. Blank fields are left out of both
		/// lists, and the key comes first so that later items can start with a comma.
		/// </summary>
		public virtual bool Insert () {
			bool bRet = false;
			ACTIVITY_STATUSID = NewID;
			string strSQL = "INSERT INTO u_activity_status(";
			string strValues = ") VALUES (";
			if (ACTIVITY_STATUSID != null && ACTIVITY_STATUSID.Trim().Length != 0) {
				strSQL += "activity_statusid";
				strValues += "'" + StringConvert.ToSqlString(ACTIVITY_STATUSID) + "'";
			}
			if (ACTIVITYID != null && ACTIVITYID.Trim().Length != 0) {
				strSQL += ",";
				strValues += ",";
				strSQL += "activityid";
				strValues += "'" + StringConvert.ToSqlString(ACTIVITYID) + "'";
			}
			if (STATUSID != null && STATUSID.Trim().Length != 0) {
				strSQL += ",";
				strValues += ",";
				strSQL += "statusid";
				strValues += "'" + StringConvert.ToSqlString(STATUSID) + "'";
			}
			strSQL = strSQL + strValues + ")";
			try {
				DBAccessFactory.GetDBAccess ().ExecNonQuery (strSQL);
				bRet = true;
			} catch (Exception e) {
				ProcessException ("插入记录失败", e.Message);
			}
			return bRet;
		}
		
		/// <summary>
		/// Inserts every row the DataView shows at the moment, whatever its row state, so the
		/// caller's RowStateFilter decides which rows go in. All inserts share one transaction, and
		/// any failure ends it with false.
		/// </summary>
		public virtual bool InsertRows (DataView dv) {
			bool bRet = false;
			try {
				System.Collections.ArrayList alColumns = new System.Collections.ArrayList ();
				for (int i=0; i < Activity_statusEnColumn.Columns.Length; i++) {
					if (dv.Table.Columns [Activity_statusEnColumn.Columns [i]] != null) {
						alColumns.Add (Activity_statusEnColumn.Columns [i]);
					}	
				}
				DBAccessFactory.GetDBAccess ().BeginTransaction ();
				string strSQL;
				for (int i=0; i < dv.Count; i++) {
					// 拼写INSERT语句
					strSQL = "INSERT INTO u_activity_status (";
					for (int j=0; j < alColumns.Count; j++) {
						if (j > 0) {
							strSQL += ",";
						}
						strSQL += alColumns[j];
					}
					strSQL += ") VALUES (";
					// DBNull.ToString() returns an empty string, so DBNull keys also get a new ID,
					// which is written back into the row.
					if (dv[i]["activity_statusid"] == null || dv[i]["activity_statusid"].ToString().Length == 0) {
						// 没有生成新的ID
						dv[i]["activity_statusid"] = NewID;
					}
					for (int j = 0; j < alColumns.Count; j++) {
						if (j > 0) {
							strSQL += ",";
						}
						if (dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0) {
							strSQL += "null";
						} else {
							strSQL = strSQL + "'" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString()) + "'";
						}
					}
					strSQL += ")";
					DBAccessFactory.GetDBAccess ().ExecNonQuery (strSQL);
				}
				DBAccessFactory.GetDBAccess ().EndTransaction (true);
				bRet = true;
			} catch (Exception e) {
				DBAccessFactory.GetDBAccess ().EndTransaction (false);
				ProcessException ("新增多条记录失败", e.Message);
			}
			return bRet;
		}
	}
}
