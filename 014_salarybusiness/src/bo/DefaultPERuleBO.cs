/*
 * Keeps one row of table t_perule in four string properties and turns each call into SQL text run
 * through DBAccessFactory.GetDBAccess(). Retrieve, Delete, Update and Insert act on those
 * properties, while the condition methods take a caller's where-clause and the row methods take a
 * DataView. Most database calls sit in a try block and pass failures to ProcessException, which
 * raises FireBusinessError; the handler attached by the constructor writes the message to Log, and
 * the method returns false, null or -1 instead of throwing. NewID supplies keys for Insert and for
 * new DataView rows, and any value assigned to it is used only once. Retrieve, Delete and Update
 * key on PERULEID, which IDValue also reads and writes.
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
	public class DefaultPERuleBO : DefaultPERuleBI
	{
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Attaches the logging handler so that an error reported through ProcessException reaches
		/// Log even when no outside code subscribes.
		/// </summary>
		public DefaultPERuleBO()
		{
			this.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		#region 公共操作数据库方法
		/// <summary>
		/// strOperateInfo names the failed step and strErrMsg carries the exception text; the event
		/// args constructor takes them in the opposite order, message first.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		/// <summary>
		/// Only ErrMsg is logged; the operation text carried in the event args is not written.
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		#endregion


		#region 基本属性
		private string peruleid = null;
		public string PERULEID
		{
			get { return peruleid;} 
			set { peruleid = value;}
		}
		private string rulename = null;
		public string RULENAME
		{
			get { return rulename;} 
			set { rulename = value;}
		}
		private string rulestatus = null;
		public string RULESTATUS
		{
			get { return rulestatus;} 
			set { rulestatus = value;}
		}
		private string description = null;
		public string DESCRIPTION
		{
			get { return description;} 
			set { description = value;}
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
			// With no override, each read asks the access layer's GetNewId for a t_perule key.
			// With an override, the stored value is returned once and cleared: after NewID="R1",
			// the next read returns "R1" and the read after that fetches a fresh id.
			get 
			{
				if(newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_perule");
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
		/// Defaults to true, so QueryByCondition sets the Chinese captions unless a caller turns it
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
		/// Backed by the same field as PERULEID. UpdateRows sets it before calling Delete, so the
		/// single-record delete keys on each removed row.
		/// </summary>
		public string IDValue
		{
			get{return peruleid;}
			set{peruleid = value;}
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
				// The where-clause is passed without the WHERE keyword. A null or empty strWhere
				// leaves out WHERE and returns the whole table.
				string strSql = "SELECT peruleid,rulename,rulestatus,description FROM t_perule";
				if(strWhere != null && strWhere.Length != 0) 
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				// On any exception dv stays null, so callers must check for null before using the
				// result.
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_perule");
				// Only Caption changes and ColumnName stays in English, so the row methods can
				// still find columns by their database names.
				if (this.IsShowChineseColumnName)
				{
					dv.Table.Columns["peruleid"].Caption="绩效规则编号";
					dv.Table.Columns["rulename"].Caption="绩效规则名称";
					dv.Table.Columns["rulestatus"].Caption="绩效规则状态";
					dv.Table.Columns["description"].Caption="备注";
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
				// Keys on whatever PERULEID the caller set. aValues is read by position, so the
				// select list order must match the four assignments below.
				string strSql = "SELECT peruleid,rulename,rulestatus,description FROM t_perule WHERE peruleid='" + StringConvert.ToSqlString(PERULEID) + "'";
				object[] aValues = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// A null result means no matching row; all properties stay untouched and false is
				// returned.
				if(aValues != null)
				{ 
					PERULEID = aValues[0].ToString();
					RULENAME = aValues[1].ToString();
					RULESTATUS = aValues[2].ToString();
					DESCRIPTION = aValues[3].ToString();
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
				// Returns -1 both on an error and when no record comes back, so a failure can be
				// told apart from a real count of 0.
				string strSql = "SELECT COUNT(*) FROM t_perule";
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
			// With no PERULEID nothing is sent to the database and false is returned, so a missing
			// key never widens the delete.
			if(PERULEID != null && PERULEID.Length != 0) 
			{
				try
				{
					string strSql = "DELETE FROM t_perule WHERE peruleid='" + StringConvert.ToSqlString(PERULEID) + "'";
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
				// t_perule.
				string strSql = "DELETE FROM t_perule";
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
			// A null, empty or whitespace-only key switches to Insert, which draws a new key from
			// NewID.
			if(PERULEID != null && PERULEID.Trim().Length != 0) 
			{
				string strSql = "UPDATE t_perule SET ";
				if(PERULEID != null && PERULEID.Trim().Length != 0)
				{
					// Setting peruleid to its own value gives the SET list a first item, so each
					// later column can simply be prefixed with a comma.
					strSql = strSql + "peruleid='" + StringConvert.ToSqlString(PERULEID) + "'";
				}
				// Only null properties are left out of the statement; an empty string is written
				// as ''. Example: PERULEID "R1", RULENAME "A" and the others null give UPDATE
				// t_perule SET peruleid='R1',rulename='A' WHERE peruleid='R1'.
				if(RULENAME != null)
				{
					strSql += ",";
					strSql = strSql + "rulename='" + StringConvert.ToSqlString(RULENAME) + "'";
				}
				if(RULESTATUS != null)
				{
					strSql += ",";
					strSql = strSql + "rulestatus='" + StringConvert.ToSqlString(RULESTATUS) + "'";
				}
				if(DESCRIPTION != null)
				{
					strSql += ",";
					strSql = strSql + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				strSql = strSql + " WHERE peruleid='" + StringConvert.ToSqlString(PERULEID) + "'";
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
				// Builds the column list once from PERuleEnColumn.Columns, keeping only names the
				// DataView's table has. Every statement below then names the same columns in the
				// same order.
				ArrayList alColumns = new ArrayList();
				for(int i=0;i<PERuleEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PERuleEnColumn.Columns[i]] != null)
					{
						alColumns.Add(PERuleEnColumn.Columns[i]);
					}

				}
				// The updates, inserts and deletes below share this transaction, so an exception
				// anywhere rolls all of them back in the catch block.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Each pass changes RowStateFilter, which changes what dv.Count and dv[i] cover.
				// The three loops therefore see only modified rows, then added rows, then deleted
				// rows.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows whose key is blank are skipped rather than updated.
					if(dv[i]["peruleid"].ToString().Trim().Length > 0)
					{
						string strSql = "UPDATE t_perule SET ";
						for(int j=0;j<alColumns.Count;j++)
						{
							if(j > 0)
							{
								strSql = strSql + ",";
							}
							// A blank or whitespace-only cell is written as SQL null; other values
							// are trimmed before quoting.
							if(dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
							{
								strSql = strSql + alColumns[j] + "=null";
							}
							else
							{
								strSql = strSql + alColumns[j] + "='" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim()) + "'";
							}
						}				
						strSql = strSql + " WHERE peruleid='" + StringConvert.ToSqlString(dv[i]["peruleid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					String strSql = "INSERT INTO t_perule (";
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
					// before its columns are read, so the INSERT and the DataView carry the same
					// key.
					if(dv[i]["peruleid"].ToString().Length == 0)
					{
						dv[i]["peruleid"] = NewID;
					}
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j > 0)
						{
							strSql = strSql + ",";
						}
						// Blank cells become null here too, but non-blank values are quoted
						// without trimming.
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
					// Delete catches its own errors and returns false, so this throw turns such a
					// failure into a rollback of the whole batch.
					IDValue = dv[i]["peruleid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Runs only after commit. It marks the remaining rows Unchanged and drops the
				// deleted ones, so a later call will not resend them.
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch(Exception e)
			{
				// Rolls back and reports the error; the DataView keeps its pending changes, so the
				// same batch can be submitted again.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs on both the success and failure paths, returning the view to its normal
			// CurrentRows filter.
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
			// Always replaces PERULEID with NewID. To insert under a chosen key, assign it to
			// NewID, not PERULEID, before calling.
			PERULEID = NewID;
			string strSql = "INSERT INTO t_perule(";
			string strSql2 = ") VALUES (";

			if(PERULEID != null && PERULEID.Trim().Length != 0)
			{
				strSql = strSql + "peruleid";
				strSql2 = strSql2 + "'" + StringConvert.ToSqlString(PERULEID) + "'";
			}
			// Each later column is added only when non-null, with a comma on both halves. Example:
			// if NewID yields "R7" and only RULENAME "A" is set, the result is INSERT INTO
			// t_perule(peruleid,rulename) VALUES ('R7','A').
			if(RULENAME != null)
			{
				strSql = strSql + ",";
				strSql2 = strSql2 + ",";
				strSql = strSql + "rulename";
				strSql2 = strSql2 + "'" + StringConvert.ToSqlString(RULENAME) + "'";
			}
			if(RULESTATUS != null)
			{
				strSql = strSql + ",";
				strSql2 = strSql2 + ",";
				strSql = strSql + "rulestatus";
				strSql2 = strSql2 + "'" + StringConvert.ToSqlString(RULESTATUS) + "'";
			}
			if(DESCRIPTION != null)
			{
				strSql = strSql + ",";
				strSql2 = strSql2 + ",";
				strSql = strSql + "description";
				strSql2 = strSql2 + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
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
				// Uses the same column discovery as UpdateRows, so only columns present in the
				// view's table are inserted.
				ArrayList alColumns = new ArrayList();
				for(int i=0;i<PERuleEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PERuleEnColumn.Columns[i]] != null)
					{
						alColumns.Add(PERuleEnColumn.Columns[i]);
					}

				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// RowStateFilter is not touched here, so every row the view currently shows is
				// inserted, whatever its row state.
				for(int i=0;i<dv.Count;i++)
				{
					string strSql = "INSERT INTO t_perule (";
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j > 0)
						{
							strSql = strSql + ",";
						}
						strSql = strSql + alColumns[j];
					}
					strSql = strSql + ") VALUES (";
					// A DBNull cell gives an empty string from ToString, so it counts as a missing
					// key and is filled from NewID.
					if(dv[i]["peruleid"] == null || dv[i]["peruleid"].ToString().Length == 0)
					{
						dv[i]["peruleid"] = NewID;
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
				// After commit the rows are marked Unchanged; unlike UpdateRows, the view's filter
				// is left as the caller set it.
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
