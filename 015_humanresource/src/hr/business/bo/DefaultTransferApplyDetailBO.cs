/*
 * Maps rows of the t_transferapplydetail table to and from one object: string fields mirror the
 * seven columns, and SQL text is built from them for single-record query, count, delete, update
 * and insert. Batch methods read a DataView instead: UpdateRows applies modified, added and
 * deleted rows in one transaction, and InsertRows inserts every visible row in one transaction.
 * Keys for new rows come from DBAccessFactory.GetDBAccess().GetNewId(s), unless a key was preset
 * through NewID. Every failure is caught, passed to ProcessException and logged through the
 * FireBusinessError event, so callers see only a false, -1 or null result.
 */
using System;
using System.Data;
using System.Collections;
using etier.business;
using etier.db;
using etier.util;
using hr.business.bi;
namespace hr.business.bo
{
	/// <summary>
	/// Each instance holds the current values of one detail row; single-row methods read and write
	/// these fields, so a record must be loaded or its properties set before calling Retrieve,
	/// Delete, Update or Insert.
	/// </summary>
	public class DefaultTransferApplyDetailBO : DefaultTransferApplyDetailBI
	{
		#region Attribute Definition
		/// <summary>
		/// Each field holds one column of the table, and each is exposed by the upper-case property
		/// of the same name; null means the column is left out of Update and Insert.
		/// </summary>
		private string transferapplydetailid;
		private string transferapplyid;
		private string transferitem;
		private string dbitem;
		private string beforevalue;
		private string aftervalue;
		private string description;
		/// <summary>
		/// A one-shot key preset through the NewID setter; the NewID getter returns it once and
		/// then clears it.
		/// </summary>
		private string newid = null;
		/// <summary>
		/// The constructor attaches OnFireBusinessError to this event, so raising it writes the
		/// error to the log.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		#region 将提示信息设置成中文，并登记错误信息写入Log文件
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The event arguments are built as (message, operation), so handlers get the exception
			// text as ErrMsg.
			FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}
		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Only the error message is written to the log; the operation text passed to
			// ProcessException is not.
			etier.business.Log.AddLog(e.ErrMsg);
		}
		#endregion
		// 是否将字段标题显示为中文
		private bool bChinese = true;
		#endregion

		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public DefaultTransferApplyDetailBO()
		{
			// Subscribing here gives the event a handler as soon as the object exists, before any
			// method can raise it through ProcessException.
			FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
		}
		#endregion

		#region 存取方法
		/// <summary>
		/// 数据表的主键transferapplydetailid
		/// </summary>
		public string TRANSFERAPPLYDETAILID
		{
			get
			{
				return this.transferapplydetailid;
			}
			set
			{
				this.transferapplydetailid = value;
			}
		}
		/// <summary>
		/// 人事异动申请表编号
		/// </summary>
		public string TRANSFERAPPLYID
		{
			get
			{
				return this.transferapplyid;
			}
			set
			{
				this.transferapplyid = value;
			}
		}
		/// <summary>
		/// 异动项目
		/// </summary>
		public string TRANSFERITEM
		{
			get
			{
				return this.transferitem;
			}
			set
			{
				this.transferitem = value;
			}
		}
		/// <summary>
		/// 数据库项目
		/// </summary>
		public string DBITEM
		{
			get
			{
				return this.dbitem;
			}
			set
			{
				this.dbitem = value;
			}
		}
		/// <summary>
		/// 异动前值
		/// </summary>
		public string BEFOREVALUE
		{
			get
			{
				return this.beforevalue;
			}
			set
			{
				this.beforevalue = value;
			}
		}
		/// <summary>
		/// 异动后值
		/// </summary>
		public string AFTERVALUE
		{
			get
			{
				return this.aftervalue;
			}
			set
			{
				this.aftervalue = value;
			}
		}
		/// <summary>
		/// 备注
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
		/// <summary>
		/// 是否将字段标题显示为中文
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
		/// 业务类的编号属性
		/// </summary>
		public string IDValue
		{
			get
			{
                // Alias for the primary key field; UpdateRows sets it before calling Delete for
                // each removed row.
                return this.transferapplydetailid; 
			}
			set
			{
                this.transferapplydetailid = value;
			}
		}
		/// <summary>
		/// 新记录号
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// Without a preset, every read asks the database layer for a new key, so two reads
				// give two keys. With a preset, e.g. NewID = "A1", the first read returns "A1" and
				// clears it, and the next read falls back to GetNewId.
				if (this.newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_transferapplydetail");
				}
				string id = this.newid;
				this.newid = null;
				return id;
			}
			set
			{
				this.newid = value;
			}
		}
		#endregion

		#region 制表表
		/// <summary>
		/// 根据条件选出多条记录
		/// </summary>
		/// <param name="strWhere">选取条件</param>
		/// <returns>多条记录的DataView，为Null时出错</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				// The column list and its order match the indexes Retrieve reads; strWhere is
				// appended as raw SQL after WHERE, and a null or empty strWhere selects every row.
				String strSql = "SELECT " + "transferapplydetailid" + "," + "transferapplyid" + "," + "transferitem" + "," + "dbitem" + "," + "beforevalue" + "," + "aftervalue" + "," + "description" + " FROM t_transferapplydetail";
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_transferapplydetail");
				
				//将字段标题改成中文
				if (IsShowChineseColumnName)
				{
					
					// Only the display captions change; the column names stay in English, so code
					// that indexes dv by column name is unaffected.
					dv.Table.Columns["transferapplydetailid"].Caption = "编号";
					dv.Table.Columns["transferapplyid"].Caption = "申请编号";
					dv.Table.Columns["transferitem"].Caption = "异动项目";
					dv.Table.Columns["dbitem"].Caption = "数据库项目";
					dv.Table.Columns["beforevalue"].Caption = "异动前值";
					dv.Table.Columns["aftervalue"].Caption = "异动后值";
					dv.Table.Columns["description"].Caption = "备注";
					
				}

			
			}
			catch(System.Exception e)
			{
				// dv stays null if the query itself threw. If the query succeeded and a later
				// caption step threw, the view that was already assigned is returned.
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}
		#endregion
		#region 检索表
		/// <summary>
		/// 当前记录不为空时利用检索当前记录以更新属性值
		/// </summary>
		/// <returns>布尔值表示成功或失败</returns>
		public virtual bool Retrieve()
		{
			bool bResult = false;
			try
			{
				// Looks up the row whose key equals the current TRANSFERAPPLYDETAILID. The value
				// is passed through StringConvert.ToSqlString before it is quoted.
				String strSql = "SELECT " + "transferapplydetailid" + "," + "transferapplyid" + "," + "transferitem" + "," + "dbitem" + "," + "beforevalue" + "," + "aftervalue" + "," + "description" + " FROM t_transferapplydetail" + " WHERE " + "transferapplydetailid" + "='" + StringConvert.ToSqlString(TRANSFERAPPLYDETAILID) + "'";
				Object[] objects = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// With no matching row the properties keep their old values and false is returned.
				// A database null becomes an empty string through DBNull.ToString.
				if (objects != null)
				{
					TRANSFERAPPLYDETAILID = objects[0].ToString();
					TRANSFERAPPLYID = objects[1].ToString();
					TRANSFERITEM = objects[2].ToString();
					DBITEM = objects[3].ToString();
					BEFOREVALUE = objects[4].ToString();
					AFTERVALUE = objects[5].ToString();
					DESCRIPTION = objects[6].ToString();
					bResult = true;
				}
			}
			catch(System.Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bResult;
		}
		/// <summary>
		/// 根据条件计算记录数
		/// </summary>
		/// <returns>记录数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				String strSql = "SELECT COUNT(*) FROM t_transferapplydetail";
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				Object[] objects = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (objects != null)
				{
					// The first column of the single result row holds the COUNT(*) value.
					return Convert.ToInt32(objects[0].ToString());
				}
			}
			catch(System.Exception e)
			{
				ProcessException("根据条件查询记录数失败",e.Message);
			}
			// -1 marks both an error and a missing result, which sets it apart from a real count
			// of 0.
			return -1;
		}
		#endregion

		#region 删除表
		/// <summary>
		/// 根据主键删除属性的记录
		/// </summary>
		/// <returns>删除成功或失败</returns>
		public virtual bool Delete()
		{
			bool bResult = false;
			// A null or empty key returns false at once, without touching the database or logging.
			if (TRANSFERAPPLYDETAILID == null || TRANSFERAPPLYDETAILID.Length == 0)
			{
				// 记录没有指定
				return bResult;
			}
			else
			{
				try
				{
					String strSql = "DELETE FROM t_transferapplydetail"  + " WHERE " + "transferapplydetailid" + "='" + StringConvert.ToSqlString(TRANSFERAPPLYDETAILID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					// true means the statement ran, whether or not a row matched the key.
					bResult = true;
				}
				catch(System.Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bResult;
		}
		/// <summary>
		/// 根据条件删除多条记录
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>布尔值表示成功或失败</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			try
			{
				// With a null or empty strWhere the statement has no WHERE clause and affects
				// every row in the table.
				String strSql = "DELETE FROM t_transferapplydetail";
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult = true;
			}
			catch(System.Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bResult;
		}
		#endregion

		#region 更新表
		
		public virtual bool Update()
		{
			bool bResult = false;
			// A non-blank key means an existing row is updated; a blank key routes to Insert,
			// which generates a new key.
			if (TRANSFERAPPLYDETAILID != null && TRANSFERAPPLYDETAILID.Trim().Length != 0)
			{
				String sqlExp = "UPDATE t_transferapplydetail SET ";
				if (TRANSFERAPPLYDETAILID != null && TRANSFERAPPLYDETAILID.Trim().Length != 0)
				{
					// The SET list always starts with the key assigned to itself, so each later
					// column can add its own leading comma.
					sqlExp = sqlExp + "transferapplydetailid" + "='" + StringConvert.ToSqlString(TRANSFERAPPLYDETAILID) + "'" ;
				}
				// transferapplyid is skipped when blank, while the remaining columns are written
				// whenever they are non-null, including empty strings.
				if (TRANSFERAPPLYID != null && TRANSFERAPPLYID.Trim().Length != 0)
				{
					sqlExp = sqlExp + "," ;
					sqlExp = sqlExp + "transferapplyid" + "='" + StringConvert.ToSqlString(TRANSFERAPPLYID) + "'" ;
				}
				if (TRANSFERITEM != null )
				{
					sqlExp = sqlExp + "," ;
					sqlExp = sqlExp + "transferitem" + "=" + "'" +StringConvert.ToSqlString(TRANSFERITEM)+ "'" ;
				}
				if (DBITEM != null )
				{
					sqlExp = sqlExp + "," ;
					sqlExp = sqlExp + "dbitem" + "=" + "'" +StringConvert.ToSqlString(DBITEM)+ "'" ;
				}
				if (BEFOREVALUE != null )
				{
					sqlExp = sqlExp + "," ;
					sqlExp = sqlExp + "beforevalue" + "=" + "'" +StringConvert.ToSqlString(BEFOREVALUE)+ "'" ;
				}
				if (AFTERVALUE != null )
				{
					sqlExp = sqlExp + "," ;
					sqlExp = sqlExp + "aftervalue" + "=" + "'" +StringConvert.ToSqlString(AFTERVALUE)+ "'" ;
				}
				if (DESCRIPTION != null )
				{
					sqlExp = sqlExp + "," ;
					sqlExp = sqlExp + "description" + "=" + "'" +StringConvert.ToSqlString(DESCRIPTION)+ "'" ;
				}
				sqlExp = sqlExp + " WHERE " + "transferapplydetailid" + "='" + StringConvert.ToSqlString(TRANSFERAPPLYDETAILID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(sqlExp);
					bResult = true;
				}
				catch(System.Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				// Insert replaces the blank key with a new one and clears it again on failure.
				bResult = this.Insert();
			}
			return bResult;
		}
		/// <summary>
		/// 更新多条记录
		/// </summary>
		/// <param name="dv">DataView</param>
		/// <returns>布尔值表示成功或失败</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList columns = new ArrayList();
				// Builds the list of non-key columns that exist both in
				// TransferApplyDetailEnColumn.Columns and in the view's table, so extra view
				// columns are ignored and absent ones are not written.
				for (int i = 0; i < TransferApplyDetailEnColumn.Columns.Length; i++)
				{
					if (TransferApplyDetailEnColumn.Columns[i] != "transferapplydetailid" && dv.Table.Columns[TransferApplyDetailEnColumn.Columns[i]] != null)
					{
						columns.Add(TransferApplyDetailEnColumn.Columns[i]);
					}
				}
				// The modified, added and deleted passes below all run inside this single
				// transaction, so any exception rolls back all three.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// modified row
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				// Only rows modified since the last AcceptChanges are visible here; a modified row
				// with a blank key is skipped rather than updated.
				for (int i = 0; i < dv.Count; i++)
				{
					if (dv[i][@"transferapplydetailid"].ToString().Trim().Length != 0)
					{
						#region Update Method
						String sql = "UPDATE t_transferapplydetail SET ";
						for (int j = 0; j < columns.Count; j++)
						{
							if (j > 0)
							{
								sql += ",";
							}
							// A blank or whitespace-only cell is written as SQL null; other values
							// are trimmed before quoting.
							if (dv[i][columns[j].ToString()].ToString().Trim().Length == 0)
							{
								sql += columns[j] + "=null";
							}
							else
							{
								sql += columns[j] + "='" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString().Trim()) + "'";
							}
						}
						sql += " WHERE " + "transferapplydetailid" +"='" + StringConvert.ToSqlString(dv[i]["transferapplydetailid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
						#endregion
					}
				}
				// added row
				dv.RowStateFilter = DataViewRowState.Added;
				if (dv.Count > 0)
				{
					// One key is reserved per added row, but a key is used only when that row's
					// key cell is empty. Row i takes newids[i], so a view with 3 added rows
					// reserves 3 keys.
					string[] newids = DBAccessFactory.GetDBAccess().GetNewIds("t_transferapplydetail", dv.Count);
					for (int i = 0; i < dv.Count; i++)
					{
						#region Insert Method
						String sql = "INSERT INTO t_transferapplydetail (transferapplydetailid"; 
						for (int j = 0; j < columns.Count; j++)
						{
							sql += ",";
							sql += columns[j];
						}
						// The generated key is written back into the row, so after the commit the
						// caller's DataView shows the stored key.
						if (dv[i]["transferapplydetailid"].ToString().Length == 0)  
						{
							dv[i]["transferapplydetailid"] = newids[i];
						}
						sql += ") VALUES ('" + StringConvert.ToSqlString(dv[i]["transferapplydetailid"].ToString()) + "'";
						for (int j = 0; j < columns.Count; j++)
						{
							sql += ",";
							if (dv[i][columns[j].ToString()].ToString().Trim().Length == 0)
							{
								sql += "null";
							}
							else
							{
								// Unlike the update pass, non-blank insert values are quoted
								// untrimmed.
								sql += "'"+ StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
							}
						}
						sql += ")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
						#endregion
					}
				}
				// deleted row
				dv.RowStateFilter = DataViewRowState.Deleted;
				// Deleted rows are read through the Deleted filter. Each key is copied into this
				// object, so after the loop the object's key is that of the last deleted row.
				for (int i = 0; i < dv.Count; i++)
				{
					this.IDValue = dv[i]["transferapplydetailid"].ToString();
					// Throwing sends control to the catch block, which rolls back every statement
					// of this batch.
					if (!this.Delete()) throw new Exception("删除记录失败");
				}
				// The commit comes before AcceptChanges. On failure AcceptChanges is not reached,
				// so the view keeps its pending changes for another attempt.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// 事务提交以后不能访问现有数据，需要调用DataSet的AcceptChanges方法
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(System.Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs on success and failure alike, so callers get the view back with its default
			// row-state filter.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bResult;
		}
		#endregion

		#region 插入表
		/// <summary>
		/// 插入表记录
		/// </summary>
		/// <returns>布尔值表示成功或失败</returns>
		public virtual bool Insert()
		{
			bool bResult = false;
			//生成新的编号
			TRANSFERAPPLYDETAILID=NewID;
			String sqlStatement = "INSERT INTO t_transferapplydetail(" ;
			String insertCondition = ") VALUES (" ;
			// The key column comes first with no leading comma, so each following column prefixes
			// its own comma in both the column list and the values list.
			if (TRANSFERAPPLYDETAILID != null && TRANSFERAPPLYDETAILID.Trim().Length != 0) 
			{
				sqlStatement += "transferapplydetailid" ;
				insertCondition += "'" + StringConvert.ToSqlString(TRANSFERAPPLYDETAILID) + "'" ;
			}
			if (TRANSFERAPPLYID != null && TRANSFERAPPLYID.Trim().Length != 0) 
			{
				sqlStatement += "," ;
				insertCondition += "," ;
				sqlStatement += "transferapplyid" ;
				insertCondition += "'" + StringConvert.ToSqlString(TRANSFERAPPLYID) + "'" ;
			}
			if (TRANSFERITEM != null)  
			{
				sqlStatement += "," ;
				insertCondition += "," ;
				sqlStatement += "transferitem" ;
				insertCondition += "'" + StringConvert.ToSqlString(TRANSFERITEM) + "'"  ;
			}
			if (DBITEM != null)  
			{
				sqlStatement += "," ;
				insertCondition += "," ;
				sqlStatement += "dbitem" ;
				insertCondition += "'" + StringConvert.ToSqlString(DBITEM) + "'"  ;
			}
			if (BEFOREVALUE != null)  
			{
				sqlStatement += "," ;
				insertCondition += "," ;
				sqlStatement += "beforevalue" ;
				insertCondition += "'" + StringConvert.ToSqlString(BEFOREVALUE) + "'"  ;
			}
			if (AFTERVALUE != null)  
			{
				sqlStatement += "," ;
				insertCondition += "," ;
				sqlStatement += "aftervalue" ;
				insertCondition += "'" + StringConvert.ToSqlString(AFTERVALUE) + "'"  ;
			}
			if (DESCRIPTION != null)  
			{
				sqlStatement += "," ;
				insertCondition += "," ;
				sqlStatement += "description" ;
				insertCondition += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'"  ;
			}
			sqlStatement += insertCondition + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(sqlStatement);
				bResult = true;
			}
			catch(System.Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			if (!bResult)
			{
				// On failure the key is cleared, so a later Update call takes the Insert path
				// again and gets a fresh key.
				IDValue = null;
			}
			return bResult;
		}
		/// <summary>
		/// 插入多行记录
		/// </summary>
		/// <returns>布尔值</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;
			// A null or empty view returns false without logging anything.
			if (dv == null || dv.Count == 0)
			{
				return false;
			}
			string[] newids;
			try
			{
				ArrayList columns = new ArrayList();
				// Keys are fetched before the transaction opens, one per visible row, and matched
				// to rows by position.
				newids = DBAccessFactory.GetDBAccess().GetNewIds("t_transferapplydetail", dv.Count);
				for (int i = 0; i < TransferApplyDetailEnColumn.Columns.Length; i++)
				{
					// Unlike UpdateRows, the key column is kept here, so the key is inserted
					// together with the other columns that exist in the view.
					if (dv.Table.Columns[TransferApplyDetailEnColumn.Columns[i]] != null)
					{
						columns.Add(TransferApplyDetailEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for (int i = 0; i < dv.Count; i++)
				{
					String sql = "INSERT INTO t_transferapplydetail (";
					for (int j = 0; j < columns.Count; j++)
					{
						if (j > 0)
						{
							sql += ",";
						}
						sql += columns[j];
					}
					sql += ") VALUES (";
					// The key is written into the row before the values are built, so the
					// generated key both goes into the INSERT and stays in the caller's view.
					if (dv[i]["transferapplydetailid"] == null || dv[i]["transferapplydetailid"].ToString().Length == 0)
					{
						dv[i]["transferapplydetailid"] = newids[i];
					}
					for (int j = 0; j < columns.Count; j++)
					{
						if (j > 0)
						{
							sql += ",";
						}
						// A blank or whitespace-only cell becomes SQL null; otherwise the
						// untrimmed value is quoted.
						if (dv[i][columns[j].ToString()].ToString().Trim().Length == 0)
						{
							sql += "null";
						}
						else
						{
							sql += "'" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
						}
					}
					sql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				// Committing and then calling AcceptChanges marks the inserted rows as unchanged,
				// so a later UpdateRows call will not insert them again.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// 事务提交以后不能访问现有数据，需要调用DataSet的AcceptChanges方法
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(System.Exception e)
			{
				// On rollback, keys already copied from newids stay in the view's rows, and
				// AcceptChanges is skipped.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", e.Message);
			}
			return bResult;

		}
		#endregion
	   
	}
}
