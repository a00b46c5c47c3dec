/*
 * Maps rows of the u_status table (statusid, flowid, statusname, description) to an object and
 * back, building SQL text and running it through the object returned by
 * DBAccessFactory.GetDBAccess(null). The single-record methods work on the four properties:
 * Retrieve fills them by statusid, Update writes them back or falls through to Insert when the key
 * is blank, and Insert takes its key from NewID. UpdateRows and InsertRows read a DataView and run
 * one statement per row inside a single transaction. Caught failures become a false, -1 or null
 * result and are raised through FireBusinessError, whose own handler logs the message.
 */
using System;
using etier.db;
using etier.util;
using etier.business.bi;

namespace etier.business.bo
{
	/// <summary>
	/// 数据操作.
	/// 功能 ：存储实体类StatusSplitBean的属性数据.
	/// </summary>
	public class DefaultStatusBO : DefaultStatusBI, BusinessInterface
	{
		#region Fields
		
		private string statusid;
        private string flowid;
        private string statusname;
        private string description;
		/// <summary>
		/// Optional preset key: when set, the next NewID read returns it once and clears it.
		/// </summary>
		private string newid;

		/// <summary>异常处理事件</summary>
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Defaults to true, so QueryByCondition gives its columns Chinese captions unless a caller
		/// turns this off.
		/// </summary>
		private bool bChinese = true;

		#endregion

		#region 构造函数
		
        /// <summary>
        /// 构造函数.
        /// </summary>
        public DefaultStatusBO()
        {
            // Subscribing here means every instance logs each error it raises, before any caller
            // adds its own handler.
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
			// Passes the message first and the operation label second to the event args.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// 捕捉处理异常事件.
		/// </summary>
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Only the error message is logged; the operation label in e is not written.
			Log.AddLog(e.ErrMsg); 
		}

		#endregion.
		
		#region 属性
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
        /// 流程编号属性
        /// </summary>
        public string FLOWID
		{
			get
			{
				return this.flowid;
			}
			set
			{
				this.flowid = value;	
			}
		}
				
        /// <summary>
        /// 状态名称属性
        /// </summary>
        public string STATUSNAME
		{
			get
			{
				return this.statusname;
			}
			set
			{
				this.statusname = value;	
			}
		}
				
        /// <summary>
        /// 备注属性
        /// </summary>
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
				// Shares the statusid field with STATUSID, so setting IDValue also changes the key
				// that Retrieve, Update and Delete use.
				return this.statusid;
			}
			set
			{
				this.statusid = value;
			}
		}

		/// <summary>
		/// 根据sequence名自动产生的ID号(接口).
		/// </summary>
		public string NewID
		{
			get
			{
				// With no preset value, each read asks the database for a fresh key, so reading
				// NewID twice gives two different IDs.
				if(this.newid == null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("u_status");
				}
				else
				{
					// Clearing the field makes the preset value a one-shot: the second read falls
					// back to the database sequence.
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
		/// 检索全部记录(接口).
		/// </summary>
		public virtual System.Data.DataView QueryByCondition(string strWhere)
		{
			System.Data.DataView dv = null;
			try
			{
				string sql = "SELECT statusid,flowid,statusname,description FROM u_status";
				// strWhere is raw SQL condition text without the WHERE keyword, e.g. "flowid='1'"
				// gives "SELECT ... FROM u_status WHERE flowid='1'"; null or empty returns all
				// rows.
				if(strWhere!=null && strWhere.Length>0)
				{
					sql = sql + " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(sql,"u_status");
				// Only the Caption changes; ColumnName stays the English name, so code that
				// indexes by column name is unaffected.
				if(this.IsShowChineseColumnName)
				{
								        dv.Table.Columns["statusid"].Caption = "状态编号";
				        dv.Table.Columns["flowid"].Caption = "流程编号";
				        dv.Table.Columns["statusname"].Caption = "状态名称";
				        dv.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败",ex.Message);
			}
			// Null when the query or the caption step throws, so callers must check before use.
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
				string sql ="SELECT statusid,flowid,statusname,description FROM u_status WHERE statusid='" + StringConvert.ToSqlString(this.STATUSID) + "'";
				object[] values = DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				// A null result means no row matched the key; the properties then keep their
				// earlier values and false is returned.
				if(values!=null)
				{
					// Database nulls come back as empty strings here, because DBNull.ToString()
					// returns "".
					this.STATUSID =values[0].ToString();
					this.FLOWID =values[1].ToString();
					this.STATUSNAME =values[2].ToString();
					this.DESCRIPTION =values[3].ToString();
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
				string sql ="SELECT COUNT(*) FROM u_status";
				if(strWhere !=null && strWhere.Length>0)
				{
					sql += " WHERE " + strWhere;
				}
				object[] count = DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				if(count!=null)
				{
					// The count is read from the first column of the single returned row.
					return Convert.ToInt32(count[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			// -1 covers both "no row returned" and "query failed", which keeps it apart from a
			// genuine zero count.
			return -1;
		}

		/// <summary>
		/// 删除单条记录(接口).
		/// </summary>
		public virtual bool Delete()
		{
			bool bReturnValue=false;
			// A null or empty key returns false without touching the database or raising the error
			// event.
			if(this.STATUSID !=null && this.STATUSID.Length>0)
			{
				try
				{
					string sql ="DELETE FROM u_status WHERE statusid='" + StringConvert.ToSqlString(this.STATUSID) + "'";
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
				string sql ="DELETE FROM u_status";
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
			// A non-blank key means an UPDATE of the existing row; a blank key (e.g. "  ") sends
			// the object to Insert instead.
			if(this.STATUSID !=null && this.STATUSID.Trim().Length>0)
			{
				string sql = "UPDATE u_status SET ";
				if(this.STATUSID !=null && this.STATUSID.Trim().Length>0)
				{
					// statusid always leads the SET list, so each later column can prefix its own
					// comma.
					sql = sql + "statusid='" + StringConvert.ToSqlString(this.STATUSID) + "'";
				}
				// flowid is skipped when blank, so it keeps its stored value, while statusname and
				// description below are written even when empty ("").
				if(this.FLOWID !=null && this.FLOWID.Trim().Length>0)
				{
					sql = sql + ",";
					sql = sql + "flowid='" + StringConvert.ToSqlString(this.FLOWID) + "'";
				}
				if(this.STATUSNAME !=null)
				{
					sql = sql + ",";
					sql = sql + "statusname='" + StringConvert.ToSqlString(this.STATUSNAME) + "'";
				}
				if(this.DESCRIPTION !=null)
				{
					sql = sql + ",";
					sql = sql + "description='" + StringConvert.ToSqlString(this.DESCRIPTION) + "'";
				}
				sql = sql + " WHERE statusid='" + StringConvert.ToSqlString(this.STATUSID) + "'";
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
				// Insert replaces STATUSID with a value from NewID, so after this call the
				// property holds the new key.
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
				// Only the StatusEnColumn names that exist in the view's table take part, so a
				// view holding fewer columns updates and inserts only those.
				for(int i=0;i<StatusEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[StatusEnColumn.Columns[i]] !=null)
					{
						arrFields.Add(StatusEnColumn.Columns[i]);
					}
				}
				// Updates, inserts and deletes below run in one transaction; any exception leads
				// to EndTransaction(false) in the catch.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				//修改记录.
				dv.RowStateFilter = System.Data.DataViewRowState.ModifiedCurrent;
				// Under ModifiedCurrent the view lists only edited rows, and their current values
				// are read.
				for(int i=0;i<dv.Count;i++)
				{
					// An edited row with a blank key is skipped, as the WHERE clause would match
					// nothing useful.
					if(dv[i]["statusid"].ToString().Trim().Length>0)
					{
						string sql = "UPDATE u_status SET ";
						for(int j=0;j<arrFields.Count;j++)
						{
							if(j>0)
							{
								sql+=",";
							}
							// Blank or whitespace-only cells are written as SQL null; other values
							// are trimmed, so " a " is stored as 'a'.
							if(dv[i][arrFields[j].ToString()].ToString().Trim().Length == 0)
							{
								sql = sql + arrFields[j] + "=null";
							}
							else
							{
								sql = sql + arrFields[j] + "='" + StringConvert.ToSqlString(dv[i][arrFields[j].ToString()].ToString().Trim()) + "'";
							}
						}
						sql = sql + " WHERE statusid='" + StringConvert.ToSqlString(dv[i]["statusid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
					}
				}
				//增加新记录.
				dv.RowStateFilter = System.Data.DataViewRowState.Added;
				// Under the Added filter only new rows are listed; each gets its own INSERT with
				// the same column list.
				for(int i=0;i<dv.Count;i++)
				{
					string sql = "INSERT INTO u_status (";
					for(int j=0;j<arrFields.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						sql = sql  + arrFields[j];
					}
					sql = sql + ") VALUES (";
					// A new row without a key is given NewID, and the value is written back into
					// the caller's row as well.
					if(dv[i]["statusid"].ToString().Length == 0)
					{
						dv[i]["statusid"] = this.NewID;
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
							// Unlike the update path, a non-blank insert value is not trimmed, so
							// " a " is stored as ' a '.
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
					// A deleted row is read through its original values; the key is copied into
					// this object, so after the loop STATUSID holds the last deleted key.
					this.IDValue = dv[i]["statusid"].ToString();
					if(!this.Delete())
					{
						// Delete catches its own errors and returns false, so throwing here is
						// what moves the batch into the rollback branch.
						throw new Exception("删除记录失败");
					}
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				bReturnValue = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Runs on success and failure alike, restoring the view to current rows; row states
			// are not accepted, so the changes stay pending in the table.
			dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
			return bReturnValue;
		}

		/// <summary>
		/// 插入单条记录(接口).
		/// </summary>
		public virtual bool Insert()
		{
			bool bReturnValue=false;
			// The key always comes from NewID, so any earlier STATUSID is overwritten; presetting
			// NewID is how a caller chooses the key.
			this.STATUSID = this.NewID;
			string sql = "INSERT INTO u_status(";
			string values = ") VALUES (";
			// statusid leads both the column list and the value list, so the later fields can each
			// prefix a comma to both.
			if(this.STATUSID !=null && this.STATUSID.Trim().Length>0)
			{
				sql = sql + "statusid";
				values = values + "'" + StringConvert.ToSqlString(this.STATUSID) + "'";
			}
			if(this.FLOWID !=null && this.FLOWID.Trim().Length>0)
			{
				sql = sql + ",";
				values = values + ",";
				sql = sql + "flowid";
				values = values + "'" + StringConvert.ToSqlString(this.FLOWID) + "'";
			}
			// statusname and description go in even when empty, storing ''; flowid is left out
			// when blank.
			if(this.STATUSNAME !=null)
			{
				sql = sql + ",";
				values = values + ",";
				sql = sql + "statusname";
				values = values + "'" + StringConvert.ToSqlString(this.STATUSNAME) + "'";
			}
			if(this.DESCRIPTION !=null)
			{
				sql = sql + ",";
				values = values + ",";
				sql = sql + "description";
				values = values + "'" + StringConvert.ToSqlString(this.DESCRIPTION) + "'";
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
				// The column list is built once from StatusEnColumn names present in the table and
				// reused for every row.
				for(int i=0;i<StatusEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[StatusEnColumn.Columns[i]] !=null)
					{
						arrFields.Add(StatusEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				// Every row the view shows under its current RowStateFilter is inserted, whatever
				// its row state.
				for(int i=0;i<dv.Count;i++)
				{
					string sql = "INSERT INTO u_status (";
					for(int j=0;j<arrFields.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						sql = sql  + arrFields[j];
					}
					sql = sql + ") VALUES (";
					// DBNull cells give "" from ToString(), so they also receive a NewID key.
					if(dv[i]["statusid"] == null || dv[i]["statusid"].ToString().Length == 0)
					{
						dv[i]["statusid"]=this.NewID;
					}
					for(int j=0;j<arrFields.Count;j++)
					{
						if(j>0)
						{
							sql+=",";
						}
						// A blank cell is inserted as SQL null; a non-blank value is sent
						// untrimmed.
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
				// Commits only after every row has been inserted; the first failing row rolls back
				// all of them in the catch.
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
