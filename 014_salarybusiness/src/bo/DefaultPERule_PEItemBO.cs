/*
 * Keeps one row of the link table t_perule_peitem, which pairs a PERULEID with a PEITEMID under
 * its own key PERULE_PEITEMID, and turns each call into SQL text run through
 * DBAccessFactory.GetDBAccess(). Retrieve, Delete and Update key on PERULE_PEITEMID, which IDValue
 * also reads and writes. The condition methods take a where-clause without the WHERE keyword, and
 * the row methods write a DataView's changes inside one transaction. Most database calls sit in a
 * try block and pass failures to ProcessException, which raises FireBusinessError; the
 * constructor's handler logs the message, and the method returns false, null or -1 instead of
 * throwing.
 */
using System;
using System.Data;
using System.Collections;
using salary.business.bi;
using etier.business;
using etier.business.common;
using etier;
using etier.db;
using etier.util;

namespace salary.business.bo
{
	public class DefaultPERule_PEItemBO : DefaultPERule_PEItemBI
	{
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Attaches the logging handler so that an error reported through ProcessException reaches
		/// Log even when no outside code subscribes.
		/// </summary>
		public DefaultPERule_PEItemBO()
		{
			this.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		#region 公共操作数据库方法
		/// <summary>
		/// strOperateInfo names the failed step and strErrMsg carries the exception text; the event
		/// args constructor takes the message first.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		/// <summary>
		/// Only ErrMsg is logged; the operation text is not written.
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		#endregion


		#region 基本属性
		private string perule_peitemid = null;
		public string PERULE_PEITEMID
		{
			get { return perule_peitemid;} 
			set { perule_peitemid = value;}
		}
		private string peruleid = null;
		public string PERULEID
		{
			get { return peruleid;} 
			set { peruleid = value;}
		}
		private string peitemid = null;
		public string PEITEMID
		{
			get { return peitemid;} 
			set { peitemid = value;}
		}
		/// <summary>
		/// Holds a one-shot key override for NewID; null means the next key comes from the
		/// database.
		/// </summary>
		private string newid = null;
		/// <summary>
		/// 指定NewID的值
		/// </summary>
		public virtual string NewID
		{
			get 
			{
				// With no override, each read asks GetNewId for a t_perule_peitem key. Otherwise
				// the stored value is returned once and cleared: after NewID="L1", the next read
				// gives "L1" and the one after that fetches a fresh id.
				if(newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_perule_peitem");
				}
				else
				{
					string sValue=newid;
					newid = null;
					return sValue;
				}
			}
			set
			{
				newid = value;
			}
		}
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns it
		/// off.
		/// </summary>
		private bool bChinese = true;
		/// <summary>
		/// 如果显示成文的表头则为true，反之为false
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese = value;}
		}
		#endregion

		#region 基本方法

		/// <summary>
		/// Backed by the same field as PERULE_PEITEMID. UpdateRows sets it so that Delete removes
		/// each deleted row by its own key.
		/// </summary>
		public string IDValue
		{
			get{return perule_peitemid;}
			set{perule_peitemid = value;}
		}

		/// <summary>
		/// 按条件检索数据集
		/// </summary>
		/// <param name="strWhere">SQL的where条件，传字符串，不写where</param>
		/// <returns></returns>
		public virtual DataView QueryByCondition( string strWhere)
		{
			DataView dv = null;
			try
			{
				// A null or empty strWhere leaves out WHERE and returns every link row.
				string strSql = "SELECT perule_peitemid,peruleid,peitemid FROM t_perule_peitem";
				if(strWhere != null && strWhere.Length != 0) 
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				// On any exception dv stays null, so callers must check for null before use.
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_perule_peitem");
				// Only Caption changes; ColumnName stays in English for the row methods' lookups.
				if (this.IsShowChineseColumnName)
				{
					dv.Table.Columns["perule_peitemid"].Caption="规则项目编号";
					dv.Table.Columns["peruleid"].Caption="考核规则编号";
					dv.Table.Columns["peitemid"].Caption="考核项目编号";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}
			return dv;
		}

		/// <summary>
		/// 检索单条记录
		/// </summary>
		/// <returns></returns>
		public virtual bool Retrieve()
		{
			bool bResult = false;
			try
			{
				// Keys on the caller's PERULE_PEITEMID. aValues is read by position, so the select
				// list order must match the three assignments below.
				string strSql = "SELECT perule_peitemid,peruleid,peitemid FROM t_perule_peitem WHERE perule_peitemid='" + StringConvert.ToSqlString(PERULE_PEITEMID) + "'";
				object[] aValues = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// A null result means no matching row; the properties stay untouched and false is
				// returned.
				if(aValues != null)
				{ 
					PERULE_PEITEMID = aValues[0].ToString();
					PERULEID = aValues[1].ToString();
					PEITEMID = aValues[2].ToString();
					bResult = true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败", e.Message);
			}
			return bResult;
		}

		/// <summary>
		/// 根据条件检索记录数
		/// </summary>
		/// <param name="strWhere">SQL的where条件，传字符串，不写where</param>
		/// <returns></returns> 
		public virtual int GetCountByCondition(string strWhere)
		{ 
			try
			{
				// Returns -1 on an error or when no record comes back, separating a failure from a
				// real count of 0.
				string strSql = "SELECT COUNT(*) FROM t_perule_peitem";
				if(strWhere != null && strWhere.Length != 0) 
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				object[] aValues = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(aValues != null)
				{
					return Convert.ToInt32(aValues[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败", e.Message);
			}
			return -1; 
		}

		/// <summary>
		/// 删除当前记录[按照id进行删除]
		/// </summary>
		/// <returns></returns>
		public virtual bool Delete()
		{
			bool bResult = false;
			// With no PERULE_PEITEMID nothing is sent and false is returned.
			if(PERULE_PEITEMID != null && PERULE_PEITEMID.Length != 0) 
			{
				try
				{
					string strSql = "DELETE FROM t_perule_peitem WHERE perule_peitemid='" + StringConvert.ToSqlString(PERULE_PEITEMID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult = true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败", e.Message);
				}
			}
			return bResult;
		}

		/// <summary>
		/// 按条件删除数据集
		/// </summary>
		/// <param name="strWhere">SQL的where条件，传字符串，不写where</param>
		/// <returns></returns>
		public virtual bool DeleteByCondition(string strWhere) 
		{ 
			bool bResult = false;
			try
			{
				// A null or empty strWhere produces a bare DELETE that removes every row of
				// t_perule_peitem.
				string strSql = "DELETE FROM t_perule_peitem";
				if(strWhere != null && strWhere.Length != 0) 
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败", e.Message);
			}
			return bResult;
		}

		/// <summary>
		/// 更新一条记录，如果关键字值为空则插入一条新记录
		/// </summary>
		/// <returns></returns>
		public virtual bool Update()
		{
			bool bResult = false; 
			// A null, empty or whitespace-only key switches to Insert, which takes a new key from
			// NewID.
			if(PERULE_PEITEMID != null && PERULE_PEITEMID.Trim().Length != 0) 
			{
				string strSql = "UPDATE t_perule_peitem SET ";
				if(PERULE_PEITEMID != null && PERULE_PEITEMID.Trim().Length != 0)
				{
					// Setting the key to its own value gives the SET list a first item, so later
					// columns can be prefixed with a comma.
					strSql = strSql + "perule_peitemid='" + StringConvert.ToSqlString(PERULE_PEITEMID) + "'";
				}
				// Here blank values are skipped as well as nulls, so an update never sets a link
				// column to ''. Example: key "L1", PERULEID "R1" and PEITEMID "" give UPDATE
				// t_perule_peitem SET perule_peitemid='L1',peruleid='R1' WHERE
				// perule_peitemid='L1'.
				if(PERULEID != null && PERULEID.Trim().Length != 0)
				{
					strSql += ",";
					strSql = strSql + "peruleid='" + StringConvert.ToSqlString(PERULEID) + "'";
				}
				if(PEITEMID != null && PEITEMID.Trim().Length != 0)
				{
					strSql += ",";
					strSql = strSql + "peitemid='" + StringConvert.ToSqlString(PEITEMID) + "'";
				}
				strSql = strSql + " WHERE perule_peitemid='" + StringConvert.ToSqlString(PERULE_PEITEMID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult = true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败", e.Message);
				}
			}
			else
			{
				bResult = this.Insert();
			}
			return bResult;		
		}
		/// <summary>
		/// 更新多行数据的方法
		/// </summary>
		/// <param name="dv">要处理的数据集</param>
		/// <returns></returns>
		public virtual bool UpdateRows(DataView dv) 
		{
			bool bResult = false;
			try
			{
				// Keeps only the PERule_PEItemEnColumn.Columns names that the view's table has, so
				// every statement below uses one fixed column order.
				ArrayList alColumns = new ArrayList();
				for(int i=0;i<PERule_PEItemEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PERule_PEItemEnColumn.Columns[i]] != null)
					{
						alColumns.Add(PERule_PEItemEnColumn.Columns[i]);
					}

				}
				// All updates, inserts and deletes below run in this transaction, so any exception
				// rolls them all back in the catch block.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Each pass re-filters the view, so dv.Count and dv[i] cover only modified rows,
				// then added rows, then deleted rows.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows without a key are skipped.
					if(dv[i]["perule_peitemid"].ToString().Trim().Length > 0)
					{
						string strSql = "UPDATE t_perule_peitem SET ";
						for(int j=0;j<alColumns.Count;j++)
						{
							if(j > 0)
							{
								strSql = strSql + ",";
							}
							// Blank cells are written as SQL null; other values are trimmed before
							// quoting.
							if(dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
							{
								strSql = strSql + alColumns[j] + "=null";
							}
							else
							{
								strSql = strSql + alColumns[j] + "='" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim()) + "'";
							}
						}				
						strSql = strSql + " WHERE perule_peitemid='" + StringConvert.ToSqlString(dv[i]["perule_peitemid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					String strSql = "INSERT INTO t_perule_peitem (";
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j > 0)
						{
							strSql = strSql + ",";
						}
						strSql = strSql + alColumns[j];
					}
					strSql = strSql + ") VALUES (";
					// A new row without a key gets one from NewID, written back into the row
					// before its values are read, so the view and the database share the key.
					if(dv[i]["perule_peitemid"].ToString().Length == 0)
					{
						dv[i]["perule_peitemid"] = NewID;
					}
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j > 0)
						{
							strSql = strSql + ",";
						}
						// Blank cells become null, but non-blank values are inserted without
						// trimming.
						if(dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql = strSql + "null";
						}
						else
						{
							strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString()) + "'";
						}
					}			
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Delete swallows its own errors and returns false, so the throw makes such a
					// failure roll back the whole batch.
					IDValue = dv[i]["perule_peitemid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Marks the rows Unchanged only after commit, so a later UpdateRows call does not
				// resend them.
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(Exception e)
			{
				// Rolls back and reports the error; the view keeps its pending changes for another
				// attempt.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs on both the success and failure paths, restoring the CurrentRows filter.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bResult;
		}
		/// <summary>
		/// 插入一条新记录
		/// </summary>
		/// <returns></returns>
		public virtual bool Insert()
		{
			bool bResult = false;
			// Always overwrites PERULE_PEITEMID with NewID, so a chosen key must be assigned to
			// NewID before calling.
			PERULE_PEITEMID = NewID;
			string strSql = "INSERT INTO t_perule_peitem(";
			string strSql2 = ") VALUES (";

			if(PERULE_PEITEMID != null && PERULE_PEITEMID.Trim().Length != 0)
			{
				strSql = strSql + "perule_peitemid";
				strSql2 = strSql2 + "'" + StringConvert.ToSqlString(PERULE_PEITEMID) + "'";
			}
			// Blank or null link values are left out of both halves. Example: if NewID yields
			// "L7", with PERULEID "R1" and PEITEMID "P2", the result is INSERT INTO
			// t_perule_peitem(perule_peitemid,peruleid,peitemid) VALUES ('L7','R1','P2').
			if(PERULEID != null && PERULEID.Trim().Length != 0)
			{
				strSql = strSql + ",";
				strSql2 = strSql2 + ",";
				strSql = strSql + "peruleid";
				strSql2 = strSql2 + "'" + StringConvert.ToSqlString(PERULEID) + "'";
			}
			if(PEITEMID != null && PEITEMID.Trim().Length != 0)
			{
				strSql = strSql + ",";
				strSql2 = strSql2 + ",";
				strSql = strSql + "peitemid";
				strSql2 = strSql2 + "'" + StringConvert.ToSqlString(PEITEMID) + "'";
			}
			// Joins the column half and the value half into one statement.
			strSql = strSql + strSql2 +")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败", e.Message);
			}
			return bResult;
		}
		/// <summary>
		/// 插入多条记录
		/// </summary>
		/// <param name="dv">要插入的数据集</param>
		/// <returns></returns>
		public virtual bool InsertRows(DataView dv) 
		{
			bool bResult = false;
			try
			{
				// Uses the same column discovery as UpdateRows.
				ArrayList alColumns = new ArrayList();
				for(int i=0;i<PERule_PEItemEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PERule_PEItemEnColumn.Columns[i]] != null)
					{
						alColumns.Add(PERule_PEItemEnColumn.Columns[i]);
					}

				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// The view's current filter is kept, so every row it shows is inserted regardless
				// of row state.
				for(int i=0;i<dv.Count;i++)
				{
					string strSql = "INSERT INTO t_perule_peitem (";
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j > 0)
						{
							strSql = strSql + ",";
						}
						strSql = strSql + alColumns[j];
					}
					strSql = strSql + ") VALUES (";
					// A DBNull cell yields an empty string from ToString, so it is treated as a
					// missing key and filled from NewID.
					if(dv[i]["perule_peitemid"] == null || dv[i]["perule_peitemid"].ToString().Length == 0)
					{
						dv[i]["perule_peitemid"] = NewID;
					}
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j > 0)
						{
							strSql = strSql + ",";
						}
						if(dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql = strSql + "null";
						}
						else
						{
							strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString()) + "'";
						}
					}			
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// After commit the rows are marked Unchanged; the view's filter is left as the
				// caller set it.
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bResult;
		}

		#endregion
	}
}
