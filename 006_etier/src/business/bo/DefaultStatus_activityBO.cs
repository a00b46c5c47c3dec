/*
 * Maps rows of the u_status_activity table, which links a statusid to an activityid under its own
 * status_activityid key, to an object and back through the object from
 * DBAccessFactory.GetDBAccess(null). Retrieve, Update, Insert and Delete work on the three
 * properties keyed by status_activityid, and Update falls back to Insert when that key is blank.
 * UpdateRows and InsertRows turn a DataView's row changes into SQL statements run in one
 * transaction, using the Status_activityEnColumn names found in the table. Caught failures become
 * a false, -1 or null result and are reported through FireBusinessError, which logs the message.
 */
using System;
using etier.db;
using etier.util;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// 数据操作.
	/// 功能 ：存储实体类Status_activitySplitBean的属性数据.
	/// </summary>
	public class DefaultStatus_activityBO : DefaultStatus_activityBI, BusinessInterface
	{
		#region Fields
		
		private string status_activityid;
        private string statusid;
        private string activityid;
		/// <summary>
		/// Preset key for the next insert; NewID hands it out once and then resets it to null.
		/// </summary>
		private string newid;

		/// <summary>异常处理事件</summary>
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// True by default, so query results get Chinese column captions.
		/// </summary>
		private bool bChinese = true;

		#endregion

		#region 构造函数
		
        /// <summary>
        /// 构造函数.
        /// </summary>
        public DefaultStatus_activityBO()
        {
            // This handler gives every instance error logging from the start; callers may attach
            // more.
            FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
        }
		#endregion.
		
		#region 方法.

		/// <summary>
		/// 处理数据操作过程中的异常情况.
        /// strOperateInfo：操作的类型名.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Raises the event with the message and the operation label; the handler from the
			// constructor logs it.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// 捕捉处理异常事件.
		/// </summary>
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Writes only the message text, not the operation label.
			Log.AddLog(e.ErrMsg); 
		}

		#endregion.
		
		#region 属性
        /// <summary>
        /// 状态动作编号属性
        /// </summary>
        public string STATUS_ACTIVITYID
		{
			get
			{
				return this.status_activityid;
			}
			set
			{
				this.status_activityid = value;	
			}
		}
				
        /// <summary>
        /// 状态编号属性
        /// </summary>
        public string STATUSID
		{
			get
			{
				return this.statusid;
			}
			set
			{
				this.statusid = value;	
			}
		}
				
        /// <summary>
        /// 动作编号属性
        /// </summary>
        public string ACTIVITYID
		{
			get
			{
				return this.activityid;
			}
			set
			{
				this.activityid = value;	
			}
		}				

		/// <summary>是否显示汉化列名</summary>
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

		#endregion.

		#region 接口实现.
		/// <summary>
		/// 主键属性(接口).
		/// </summary>
		public string IDValue
		{
			get
			{
				// Reads and writes the same status_activityid field as STATUS_ACTIVITYID.
				return this.status_activityid;
			}
			set
			{
				this.status_activityid = value;
			}
		}

		/// <summary>
		/// 根据sequence名自动产生的ID号(接口).
		/// </summary>
		public string NewID
		{
			get
			{
				// Without a preset value, every read fetches a new key from the database for
				// u_status_activity.
				if(this.newid == null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("u_status_activity");
				}
				else
				{
					string id = this.newid;
					// Resetting after one read means a preset key is used by exactly one insert.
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
		/// 检索全部记录(接口).
		/// </summary>
		public virtual System.Data.DataView QueryByCondition(string strWhere)
		{
			System.Data.DataView dv = null;
			try
			{
				string sql = "SELECT status_activityid,statusid,activityid FROM u_status_activity";
				// strWhere is appended after " WHERE " as given, e.g. "statusid='3'"; a null or
				// empty value selects the whole table.
				if(strWhere!=null && strWhere.Length>0)
				{
					sql = sql + " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(sql,"u_status_activity");
				// Changes display captions only; code can still index the columns by their English
				// names.
				if(this.IsShowChineseColumnName)
				{
								        dv.Table.Columns["status_activityid"].Caption = "状态动作编号";
				        dv.Table.Columns["statusid"].Caption = "状态编号";
				        dv.Table.Columns["activityid"].Caption = "动作编号";
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败",ex.Message);
			}
			// Returns null if the query or the caption step failed.
			return dv;
		}

		/// <summary>
		/// 根据主键检索单条记录(接口).
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bReturnValue=false;
			try
			{
				string sql ="SELECT status_activityid,statusid,activityid FROM u_status_activity WHERE status_activityid='" + StringConvert.ToSqlString(this.STATUS_ACTIVITYID) + "'";
				object[] values = DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				// No matching row gives null and a false result, and the properties are left as
				// they were.
				if(values!=null)
				{
					this.STATUS_ACTIVITYID =values[0].ToString();
					this.STATUSID =values[1].ToString();
					this.ACTIVITYID =values[2].ToString();
					bReturnValue=true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return bReturnValue;
		}
		
		/// <summary>
		/// 根据条件获取符合条件的记录条数(接口).
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string sql ="SELECT COUNT(*) FROM u_status_activity";
				if(strWhere !=null && strWhere.Length>0)
				{
					sql += " WHERE " + strWhere;
				}
				object[] count = DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				// The single row's first column holds the count.
				if(count!=null)
				{
					return Convert.ToInt32(count[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			// -1 means either no row came back or an exception was caught.
			return -1;
		}

		/// <summary>
		/// 删除单条记录(接口).
		/// </summary>
		public virtual bool Delete()
		{
			bool bReturnValue=false;
			// Without a key nothing is deleted and false is returned, with no error event.
			if(this.STATUS_ACTIVITYID !=null && this.STATUS_ACTIVITYID.Length>0)
			{
				try
				{
					string sql ="DELETE FROM u_status_activity WHERE status_activityid='" + StringConvert.ToSqlString(this.STATUS_ACTIVITYID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
					bReturnValue=true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bReturnValue;
		}
		
		/// <summary>
		/// 根据条件删除记录(接口).
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bReturnValue=false;
			try
			{
				string sql ="DELETE FROM u_status_activity";
				if(strWhere !=null && strWhere.Length>0)
				{
					sql += " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
				bReturnValue=true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bReturnValue;
		}

		/// <summary>
		/// 更新单条记录(接口).
		/// </summary>
		public virtual bool Update()
		{
			bool bReturnValue=false;
			// A blank or null key routes to Insert; otherwise the row with that key is updated.
			if(this.STATUS_ACTIVITYID !=null && this.STATUS_ACTIVITYID.Trim().Length>0)
			{
				string sql = "UPDATE u_status_activity SET ";
				if(this.STATUS_ACTIVITYID !=null && this.STATUS_ACTIVITYID.Trim().Length>0)
				{
					// The key opens the SET list so each later column can prefix a comma.
					sql = sql + "status_activityid='" + StringConvert.ToSqlString(this.STATUS_ACTIVITYID) + "'";
				}
				// statusid and activityid are only written when non-blank, so a blank property
				// leaves the stored value as it was.
				if(this.STATUSID !=null && this.STATUSID.Trim().Length>0)
				{
					sql = sql + ",";
					sql = sql + "statusid='" + StringConvert.ToSqlString(this.STATUSID) + "'";
				}
				if(this.ACTIVITYID !=null && this.ACTIVITYID.Trim().Length>0)
				{
					sql = sql + ",";
					sql = sql + "activityid='" + StringConvert.ToSqlString(this.ACTIVITYID) + "'";
				}
				sql = sql + " WHERE status_activityid='" + StringConvert.ToSqlString(this.STATUS_ACTIVITYID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
					bReturnValue=true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				// Insert assigns a NewID key to STATUS_ACTIVITYID before writing.
				bReturnValue = Insert();
			}
			return bReturnValue;
		}

		/// <summary>
		/// 更新多条记录(接口).
		/// </summary>
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool bReturnValue=false;
			try
			{
				System.Collections.ArrayList arrFields = new System.Collections.ArrayList();
				// Only the Status_activityEnColumn names that exist in the view's table are used
				// in the generated statements.
				for(int i=0;i<Status_activityEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[Status_activityEnColumn.Columns[i]] !=null)
					{
						arrFields.Add(Status_activityEnColumn.Columns[i]);
					}
				}
				// The three passes below share one transaction, committed only when all succeed.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				//修改记录.
				dv.RowStateFilter = System.Data.DataViewRowState.ModifiedCurrent;
				// ModifiedCurrent shows just the edited rows, with their current values.
				for(int i=0;i<dv.Count;i++)
				{
					// Rows whose key is blank are not updated.
					if(dv[i]["status_activityid"].ToString().Trim().Length>0)
					{
						string sql = "UPDATE u_status_activity SET ";
						for(int j=0;j<arrFields.Count;j++)
						{
							if(j>0)
							{
								sql+=",";
							}
							// Whitespace-only or empty cells become SQL null; other values are
							// trimmed before quoting.
							if(dv[i][arrFields[j].ToString()].ToString().Trim().Length == 0)
							{
								sql = sql + arrFields[j] + "=null";
							}
							else
							{
								sql = sql + arrFields[j] + "='" + StringConvert.ToSqlString(dv[i][arrFields[j].ToString()].ToString().Trim()) + "'";
							}
						}
						sql = sql + " WHERE status_activityid='" + StringConvert.ToSqlString(dv[i]["status_activityid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
					}
				}
				//增加新记录.
				dv.RowStateFilter = System.Data.DataViewRowState.Added;
				// Added rows are inserted next, with the same field list in the column and value
				// parts.
				for(int i=0;i<dv.Count;i++)
				{
					string sql = "INSERT INTO u_status_activity (";
					for(int j=0;j<arrFields.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						sql = sql  + arrFields[j];
					}
					sql = sql + ") VALUES (";
					// Missing keys are filled from NewID and written back into the caller's row.
					if(dv[i]["status_activityid"].ToString().Length == 0)
					{
						dv[i]["status_activityid"] = this.NewID;
					}
					for(int j=0;j<arrFields.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						if(dv[i][arrFields[j].ToString()].ToString().Trim().Length == 0)
						{
							sql = sql + "null";
						}
						else
						{
							// Inserted values are not trimmed, unlike the update pass above.
							sql = sql + "'" + StringConvert.ToSqlString(dv[i][arrFields[j].ToString()].ToString()) + "'";
						}
					}
					sql = sql + ")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
				}
				//删除已删除的记录
				dv.RowStateFilter = System.Data.DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Deleted rows expose their original values, so the old key is read; it also
					// overwrites this object's key.
					this.IDValue = dv[i]["status_activityid"].ToString();
					if(!this.Delete())
					{
						// Delete hides its errors behind a false result, so the throw forces a
						// rollback of the whole batch.
						throw new Exception("删除记录失败");
					}
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				bReturnValue = true;
			}
			catch(Exception ex)
			{
				// Any failure in any pass rolls back all three passes.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// The filter is reset on both paths; the table's row states are left unaccepted.
			dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
			return bReturnValue;
		}

		/// <summary>
		/// 插入单条记录(接口).
		/// </summary>
		public virtual bool Insert()
		{
			bool bReturnValue=false;
			// Any STATUS_ACTIVITYID set before the call is replaced by NewID; preset NewID to pick
			// the key.
			this.STATUS_ACTIVITYID = this.NewID;
			string sql = "INSERT INTO u_status_activity(";
			string values = ") VALUES (";
			// The key leads both lists so the other fields can prefix commas.
			if(this.STATUS_ACTIVITYID !=null && this.STATUS_ACTIVITYID.Trim().Length>0)
			{
				sql = sql + "status_activityid";
				values = values + "'" + StringConvert.ToSqlString(this.STATUS_ACTIVITYID) + "'";
			}
			if(this.STATUSID !=null && this.STATUSID.Trim().Length>0)
			{
				sql = sql + ",";
				values = values + ",";
				sql = sql + "statusid";
				values = values + "'" + StringConvert.ToSqlString(this.STATUSID) + "'";
			}
			// activityid, like statusid, is left out of the INSERT when blank, so the database
			// gets no value for it.
			if(this.ACTIVITYID !=null && this.ACTIVITYID.Trim().Length>0)
			{
				sql = sql + ",";
				values = values + ",";
				sql = sql + "activityid";
				values = values + "'" + StringConvert.ToSqlString(this.ACTIVITYID) + "'";
			}
			sql = sql + values + ")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
				bReturnValue=true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			return bReturnValue;
		}

		/// <summary>
		/// 插入多条记录(接口).
		/// </summary>
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			bool bReturnValue=false;
			try
			{
				System.Collections.ArrayList arrFields = new System.Collections.ArrayList();
				// Columns absent from the view's table are left out of every INSERT.
				for(int i=0;i<Status_activityEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[Status_activityEnColumn.Columns[i]] !=null)
					{
						arrFields.Add(Status_activityEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				// Inserts every row the view currently shows, whatever its row state.
				for(int i=0;i<dv.Count;i++)
				{
					string sql = "INSERT INTO u_status_activity (";
					for(int j=0;j<arrFields.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						sql = sql  + arrFields[j];
					}
					sql = sql + ") VALUES (";
					// Null or DBNull keys (DBNull.ToString() gives "") are filled from NewID.
					if(dv[i]["status_activityid"] == null || dv[i]["status_activityid"].ToString().Length == 0)
					{
						dv[i]["status_activityid"]=this.NewID;
					}
					for(int j=0;j<arrFields.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						// Blank cells insert SQL null; other values are quoted untrimmed.
						if(dv[i][arrFields[j].ToString()].ToString().Trim().Length == 0)
						{
							sql = sql + "null";
						}
						else
						{
							sql = sql + "'" + StringConvert.ToSqlString(dv[i][arrFields[j].ToString()].ToString()) + "'";
						}
					}
					sql = sql + ")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
				}
				// Commit happens only after every row is inserted; an exception rolls all of them
				// back.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				bReturnValue = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return bReturnValue;
		}
		#endregion.
	}
}
