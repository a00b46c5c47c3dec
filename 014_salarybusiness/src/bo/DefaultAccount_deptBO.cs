/*
 * Maps rows of t_account_dept, which pair an account set with a department, onto an object with
 * one field per column. All reads and writes are SQL strings built by concatenation and sent
 * through DBAccessFactory.GetDBAccess(). Retrieve, Delete, Update and Insert act on the object's
 * own fields, keyed by ACCOUNT_DEPTID, while UpdateRows and InsertRows act on a DataView inside
 * one transaction. Update falls back to Insert when the key is blank, and Insert takes its key
 * from NewID. Errors caught in the try blocks go to ProcessException, which raises
 * FireBusinessError and logs the message; the method then returns false, null or -1.
 */
using System;
using System.Collections;
using System.Data; 
using etier.db; 
using etier.util;
using salary.business.bi;
using etier.business;
using etier.business.common;

namespace salary.business.bo
{

	
	/// <summary>
	/// 帐套部门关系表
	/// </summary>
	public class DefaultAccount_deptBO : DefaultAccount_deptBI, BusinessInterface, BaseBI
	{
		#region properties
		string account_deptid;
		string accountid;
		string deptid;
        /// <summary>
        /// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns this
        /// off.
        /// </summary>
        bool bChinese = true;
		#endregion

		#region for insert
		/// <summary>
		/// One-shot preset key: the next NewID read returns it and clears it.
		/// </summary>
		string newid;
		#endregion
				
		#region events

		public event BusinessErrorEventHandler FireBusinessError;

		public DefaultAccount_deptBO()
		{
			// Subscribing here means the event has a handler when ProcessException invokes it, and
			// every reported error reaches Log.AddLog.
			this.FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// BusinessErrorEventArgs receives the message first and the operation text second, the
			// reverse of this method's parameter order.
			this.FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg , strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only the message is logged; the operation text is not written.
			Log.AddLog(e.ErrMsg);
		}

		#endregion

		#region BI成员

		/// <summary>
		/// 帐套部门编号
		/// </summary>
		public string ACCOUNT_DEPTID
		{
			set
			{
				this.account_deptid = value;
			}

			get
			{
				return this.account_deptid;
			}
		}

		/// <summary>
		/// 帐套编号
		/// </summary>
		public string ACCOUNTID
		{
			set
			{
				this.accountid = value;
			}

			get
			{
				return this.accountid;
			}
		}

		/// <summary>
		/// 部门编号
		/// </summary>
		public string DEPTID
		{
			set
			{
				this.deptid = value;
			}

			get
			{
				return this.deptid;
			}
		}

		/// <summary>
		/// 数据集中列名是否显示中文
		/// </summary>
		public bool IsShowChineseColumnName
		{
			set
			{
				this.bChinese = value;
			}

			get
			{
				return this.bChinese;
			}
		}

		/// <summary>
		/// 主键的取值
		/// </summary>
		public string IDValue
		{
			// Alias for ACCOUNT_DEPTID; UpdateRows sets it before each Delete call.
			set
			{
				this.account_deptid = value;
			}

			get
			{
				return this.account_deptid;
			}
		}

		/// <summary>
		/// 获取在数据表中的新id
		/// </summary>
		public virtual string NewID
		{
			set
			{
				this.newid = value;
			}

			// With a preset value, the first read returns it and clears it, and later reads
			// generate a new id. Example: after NewID = "A1", the first read gives "A1" and the
			// second calls GetNewId("t_account_dept").
			get
			{
				if (this.newid == null)
				    return DBAccessFactory.GetDBAccess().GetNewId("t_account_dept");
				else
				{
					string strNewID = this.newid;
					this.newid = null;
					return strNewID;
				}
			}
		}

		/// <summary>
		/// 根据条件检索记录,把结果集放到一个DataView中
		/// </summary>
		/// <param name="strWhere">查询过滤条件</param>
		///<returns>包含结果集的DataView</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
string strSql = @"SELECT account_deptid,accountid,deptid FROM t_account_dept";
				// strWhere is appended as raw SQL; a null or empty value returns every row.
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql += " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, 
				    "t_account_dept");

                // Only Caption changes; ColumnName stays English, so UpdateRows can still find
                // columns by their English names.
                if (this.IsShowChineseColumnName)
                {
                    dv.Table.Columns[Account_deptEnColumn.ACCOUNT_DEPTID].Caption = Account_deptCnColumn.ACCOUNT_DEPTID;
                    dv.Table.Columns[Account_deptEnColumn.ACCOUNTID].Caption = Account_deptCnColumn.ACCOUNTID;
                    dv.Table.Columns[Account_deptEnColumn.DEPTID].Caption = Account_deptCnColumn.DEPTID;
                }
			}
			catch (Exception e)
			{
				// dv is null if the query failed. If only the caption step failed, the already
				// loaded view is returned without captions.
				ProcessException("检索数据集失败", e.Message);
			}
			return dv;
		}

		/// <summary>
		/// 根据主键检索一条记录
		/// </summary>
		/// <returns>成功返回true.</returns>
		public virtual bool Retrieve()
		{
			bool retValue = false;
			try
			{
				string strSql = @"SELECT account_deptid,accountid,deptid FROM t_account_dept WHERE account_deptid='" + StringConvert.ToSqlString(ACCOUNT_DEPTID) + "'";

				object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// A null result means no row matched; the fields stay as they were and false is
				// returned. DBNull values become empty strings through ToString.
				if (obj != null)
				{
					ACCOUNT_DEPTID = obj[0].ToString();
					ACCOUNTID = obj[1].ToString();
					DEPTID = obj[2].ToString();
					retValue = true;
				}
			}
			catch (Exception e)
			{
				ProcessException("检索单条记录失败", e.Message);
			}
			return retValue;
		}

		/// <summary>
		/// 根据条件检索集中的记录数
		/// </summary>
		/// <param name="strWhere">查询过滤条件</param>
		///<returns>成功返回结果记录条数,否则返回-1</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_account_dept";
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				object[] obj = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (obj != null)
				{
					// Returns -1 both on failure and when no result row comes back.
					return Convert.ToInt32(obj[0].ToString());
				}
			}
			catch (Exception e)
			{
				ProcessException("根据条件删除记录失败", e.Message);
			}
			return -1;
		}

		/// <summary>
		/// 根据主键删除记录
		/// </summary>
		/// <returns>成功返回true.</returns>
		public virtual bool Delete()
		{
			bool retValue = false;
			// A null or empty key makes this a no-op that returns false without touching the
			// database.
			if (ACCOUNT_DEPTID != null && ACCOUNT_DEPTID.Length > 0)
			{
				try
				{
					string strSql = @"DELETE FROM t_account_dept WHERE account_deptid='" + StringConvert.ToSqlString(ACCOUNT_DEPTID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					// True once the statement runs, with no check of how many rows it removed.
					retValue = true;
				}
				catch (Exception e)
				{
					ProcessException("删除记录失败", e.Message);
				}
			}
			return retValue;
		}

		/// <summary>
		/// 根据条件删除集中的记录
		/// </summary>
		/// <param name="strWhere">删除条件</param>
		///<returns>成功返回true</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool retValue = false;
			try
			{
				string strSql = "DELETE FROM t_account_dept";
				// With a null or empty strWhere, the statement deletes every row in the table.
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				retValue = true;
			}
			catch (Exception e)
			{
				ProcessException("根据条件删除记录失败", e.Message);
			}
			return retValue;
		}

		/// <summary>
		/// 如果主键值不为空，则更新一条记录. 否则增加一条新记录
		/// </summary>
		/// <returns>成功返回true.</returns>
		public virtual bool Update()
		{
			bool bOk = false;
			
			// A non-blank key selects UPDATE; otherwise the record is inserted with a new key.
			if (ACCOUNT_DEPTID != null && ACCOUNT_DEPTID.Trim().Length > 0)
			{

				string strSql = @"UPDATE t_account_dept SET ";

				// The key is always written first, so each later fragment can start with a comma.
				// A blank ACCOUNTID is skipped and keeps its stored value. DEPTID is skipped only
				// when null, so an empty string writes ''.
				if (ACCOUNT_DEPTID != null && ACCOUNT_DEPTID.Trim().Length > 0)
				{
					strSql = strSql + @"account_deptid='" + StringConvert.ToSqlString(ACCOUNT_DEPTID) + @"'";
				}

				if (ACCOUNTID != null && ACCOUNTID.Trim().Length > 0)
				{
					strSql += ",";
					strSql = strSql + @"accountid='" + StringConvert.ToSqlString(ACCOUNTID) + @"'";
				}

				if (DEPTID != null)
				{
					strSql += ",";
					strSql = strSql + @"deptid='" + StringConvert.ToSqlString(DEPTID) + @"'";
				}
				strSql = strSql + " WHERE account_deptid='" + StringConvert.ToSqlString(ACCOUNT_DEPTID) + "'";
                
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bOk = true;
				}
				catch (Exception e)
				{
					ProcessException("更新记录失败", e.Message);
				}
			}
			else
				bOk = Insert();
			return bOk;
		}

		/// <summary>
		/// 更新多行，首先判断行状态，然后执行相应的Update, Insert或Delete操作
		/// </summary>
		/// ///<returns>成功返回true.</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bOk = false;
			try
			{
				// Holds only the columns the view actually contains, in Columns order; both passes
				// build their column lists from it.
				ArrayList lstCols = new ArrayList();

				for (int i = 0; i < Account_deptEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[Account_deptEnColumn.Columns[i]] != null)
					{
						lstCols.Add(Account_deptEnColumn.Columns[i]);
					}
				}

				// One transaction covers the update, insert and delete passes, so a failure in any
				// pass rolls back all of them.
				DBAccessFactory.GetDBAccess().BeginTransaction();

				// The modified-rows pass skips rows whose key is blank.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for (int i=0; i<dv.Count; i++)
				{
					if (dv[i][Account_deptEnColumn.ACCOUNT_DEPTID].ToString().Trim().Length > 0)
					{
						string strSql = "UPDATE t_account_dept SET ";
						
						for (int j=0; j<lstCols.Count; j++)
						{
							if (j > 0)
							{
								strSql += ",";
							}

							// A blank cell is written as SQL null; other values are trimmed before
							// being quoted.
							if (dv[i][lstCols[j].ToString()].ToString().Trim().Length == 0)
							{
								strSql += lstCols[j] + "=null";
							}
							else
							{
								strSql += lstCols[j] + "='" +
							       StringConvert.ToSqlString(dv[i][lstCols[j].ToString()].ToString().Trim()) + "'";
							}
						}

						strSql += " WHERE account_deptid='" + StringConvert.ToSqlString(dv[i][Account_deptEnColumn.ACCOUNT_DEPTID].ToString()) + "'";
						
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}

				// The added-rows pass. A blank key is filled from NewID and written back into the
				// row before the value loop reads it, so the generated id is both inserted and
				// kept in the view.
				dv.RowStateFilter = DataViewRowState.Added;
				for (int i=0; i<dv.Count; i++)
				{
					string strSql = "INSERT INTO t_account_dept (";
					for (int j=0; j<lstCols.Count; j++)
					{
						if (j > 0)
						{
							strSql += ",";
						}
						strSql += lstCols[j];
					}
					
					strSql += ") VALUES (";

				    if (dv[i]["account_deptid"].ToString().Length == 0)
                        dv[i]["account_deptid"] = this.NewID;
					
					for (int j=0; j<lstCols.Count; j++)
					{
						if (j > 0)
						{
							strSql += ",";
						}

						if (dv[i][lstCols[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql += "null";
						}
						else
						{
							// Unlike the update pass, inserted values are quoted untrimmed.
							strSql += "'" +
								StringConvert.ToSqlString(dv[i][lstCols[j].ToString()].ToString()) + "'";
						}
					}

					strSql += ")";
					
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}

				// Delete reports failure by returning false rather than throwing, so the throw
				// turns it into a rollback. Each call also overwrites this object's key, which
				// afterwards holds the last deleted row's id.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int i=0; i<dv.Count; i++)
				{
					this.IDValue = dv[i]["account_deptid"].ToString();
					if (!this.Delete()) throw new Exception("删除记录失败");
				}
				
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// AcceptChanges runs only after commit; on failure the row states stay as they
				// were, so the same view can be submitted again.
				dv.Table.AcceptChanges();
				bOk = true;
			}
			catch (Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", e.Message);
			}
			// The filter is reset on both success and failure, so callers see all current rows
			// again.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bOk;
		}

		/// <summary>
		/// 新增一条记录
		/// </summary>
		/// <returns>成功返回true.</returns>
		public virtual bool Insert()
		{
			bool retValue = false;
			
		    // Any existing key is replaced with NewID, so calling Insert directly on a retrieved
		    // record creates a copy under a new id.
		    this.ACCOUNT_DEPTID = this.NewID;
			string strSql = @"INSERT INTO t_account_dept(";
			string strSql2 = ") VALUES (";

			 if (ACCOUNT_DEPTID != null && ACCOUNT_DEPTID.Trim().Length > 0)
			{
				strSql += "account_deptid";
				strSql2 += "'" + StringConvert.ToSqlString(ACCOUNT_DEPTID) + "'";
			}


			 // A blank ACCOUNTID is left out of the column list. DEPTID is left out only when
			 // null, so an empty string is inserted as ''.
			 if (ACCOUNTID != null && ACCOUNTID.Trim().Length > 0)
			{ 
				strSql += ",";
				strSql2 += ",";
				strSql += "accountid";
				strSql2 += "'" + StringConvert.ToSqlString(ACCOUNTID) + "'";
			}


			if (DEPTID != null)
			{ 
				strSql += ",";
				strSql2 += ",";
				strSql += "deptid";
				strSql2 += "'" + StringConvert.ToSqlString(DEPTID) +"'";
			}


			strSql = strSql + strSql2 + ")";

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				retValue = true;
			}
			catch (Exception e)
			{
				ProcessException("插入记录失败", e.Message);
			}
			return retValue;
		}


		/// <summary>
		/// 新增多条记录
		/// </summary>
		/// <returns>成功返回true.</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool retValue = false;
			try
			{
				ArrayList lstCols = new ArrayList();

				for (int i = 0; i < Account_deptEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[Account_deptEnColumn.Columns[i]] != null)
					{
						lstCols.Add(Account_deptEnColumn.Columns[i]);
					}
				}

				// Every row visible under the view's current RowStateFilter is inserted, whatever
				// its row state.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					for (int i=0; i<dv.Count; i++)
					{
						string strSql = "INSERT INTO t_account_dept (";
						for (int j=0; j<lstCols.Count; j++)
						{
							if (j > 0)
							{
								strSql += ",";
							}
							strSql += lstCols[j];
						}

						strSql += ") VALUES (";
	
						// A missing key is filled from NewID in the row itself before the values
						// are read, so the view keeps the generated id.
						if (dv[i][Account_deptEnColumn.ACCOUNT_DEPTID]==null || dv[i][Account_deptEnColumn.ACCOUNT_DEPTID].ToString().Length == 0)
                            dv[i][Account_deptEnColumn.ACCOUNT_DEPTID] = this.NewID;
						
						for (int j=0; j<lstCols.Count; j++)
						{
							if (j > 0)
							{
								strSql += ",";
							}

							if (dv[i][lstCols[j].ToString()].ToString().Trim().Length == 0)
							{
								strSql += "null";
							}
							else
							{
								strSql += "'" +
									StringConvert.ToSqlString(dv[i][lstCols[j].ToString()].ToString()) + "'";
							}
						}

						strSql += ")";
							
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// After commit the rows are marked unchanged, so a later UpdateRows on the same
				// view will not insert them again.
				dv.Table.AcceptChanges();
				retValue = true;
			}
			catch (Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", e.Message);
			}
			return retValue;
		}

		#endregion

	}
}
