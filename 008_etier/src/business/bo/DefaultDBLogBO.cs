/*
 * Maps rows of the u_dblog table onto one in-memory record held in six string properties, and runs
 * single-row and batch SQL for it through the object returned by DBAccessFactory.GetDBAccess.
 * Retrieve loads the record by DBLOGID. Update writes it by DBLOGID, or falls back to Insert when
 * the key is blank. Insert first takes a key from NewID. The batch methods take a DataView instead
 * and replay its modified, added and deleted rows inside one transaction. Each failure is caught
 * and raised through BusinessError, which by default writes the message to the log, and the method
 * then reports false, -1 or null instead of throwing.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.CompilerServices;
using etier.db;
using etier.util;
using etier.business.common;
using etier.business.bi;


namespace etier.business.bo
{
	/// <summary>
	/// 数据库日志BO类
	/// <para>文件名：DefaultDBLogBO.cs</para>
	/// <para>功能：实现DBLog相关数据操作方法</para>
	/// <para>生成日期：2005-01-20</para>
	/// <para>版本：1.0.0.0</para>
	/// </summary>
	public class DefaultDBLogBO : DefaultDBLogBI
	{
		private string dblogid;	//数据库日志编号
		
		private string logtime;	//日志时间
		
		private string username;	//用户
		
		private string operatetype;	//操作类型
		
		private string tablename;	//表
		
		private string keyvalue;	//主键
		

		/// <summary>
		/// One-shot key override: when set, the next read of NewID returns it and clears it;
		/// otherwise NewID asks the database for a fresh u_dblog key.
		/// </summary>
		private string newid;		// 假如此值不为null, 则系统自动赋给一个新的id
  
		/// <summary>
		/// Backing delegate for FireBusinessError; ProcessException invokes it directly and depends
		/// on the constructor having attached a handler.
		/// </summary>
		protected BusinessErrorEventHandler BusinessError;
		public event BusinessErrorEventHandler FireBusinessError
		{
			// The add and remove accessors are synchronized on the instance, so handlers can be
			// attached or removed from several threads.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ BusinessError += value; } 
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{ BusinessError -= value; } 
		}

		/// <summary>
		/// Defaults to true, so QueryByCondition sets the Chinese captions unless a caller turns
		/// this off.
		/// </summary>
		private bool bChinese = true;
		public DefaultDBLogBO()
		{
			// Subscribing here means a raised error reaches the log even when no outside handler
			// is attached.
			BusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
        
		/// <summary>
		/// 引发错误事件
		/// </summary>
		/// <param name="strOperateInfo">执行操作</param>
		/// <param name="strErrMsg">错误信息</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// Note the argument order: the event args take the error message first and the
			// operation text second.
			BusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only the error message is logged; the operation text carried in the args is not
			// written.
			etier.business.Log.AddLog(e.ErrMsg);
		}
		/// <summary>
		/// 取得 数据库日志编号 的值
		/// </summary>
		public string DBLOGID
		{
			set{ dblogid = value; }
			get{ return dblogid; }
		}

		/// <summary>
		/// 取得 日志时间 的值
		/// </summary>
		public string LOGTIME
		{
			set{ logtime = value; }
			get{ return logtime; }
		}

		/// <summary>
		/// 取得 用户 的值
		/// </summary>
		public string USERNAME
		{
			set{ username = value; }
			get{ return username; }
		}

		/// <summary>
		/// 取得 操作类型 的值
		/// </summary>
		public string OPERATETYPE
		{
			set{ operatetype = value; }
			get{ return operatetype; }
		}

		/// <summary>
		/// 取得 表 的值
		/// </summary>
		public string TABLENAME
		{
			set{ tablename = value; }
			get{ return tablename; }
		}

		/// <summary>
		/// 取得 主键 的值
		/// </summary>
		public string KEYVALUE
		{
			set{ keyvalue = value; }
			get{ return keyvalue; }
		}

		public bool IsShowChineseColumnName
		{
			set { bChinese=value; }
			get { return bChinese; }
		}

		/// <summary>
		/// Alias of DBLOGID. UpdateRows and Insert write the key through it, so both change the
		/// record this object holds.
		/// </summary>
		public string IDValue
		{
			set{ dblogid = value; }
			get{ return dblogid; }
		}

		/// <summary>
		/// 获得新的主键
		/// </summary>
		/// <returns>主键值</returns>	
		public virtual string NewID
		{
			set { newid = value; }
			// Example: after setting NewID to "X", the first read returns "X" and the second read
			// goes back to GetNewId("u_dblog").
			get 
			{
				if (newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("u_dblog");
				}
				else
				{
					string tmp = newid;
					newid = null;
					return tmp;
				}
			}
		}

		/// <summary>
		/// 根据查询条件，返回DataView对象
		/// </summary>
		/// <returns>DataView</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql = "SELECT dblogid,logtime,username,operatetype,tablename,keyvalue FROM u_dblog";
				// strWhere is appended verbatim after WHERE; null or empty selects every row.
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql += " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "u_dblog");
				// Only Caption changes; ColumnName keeps the database name, so code that indexes
				// columns by name is unaffected.
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["dblogid"].Caption = "日志编号";
					dv.Table.Columns["logtime"].Caption = "日志时间";
					dv.Table.Columns["username"].Caption = "用户";
					dv.Table.Columns["operatetype"].Caption = "操作类型";
					dv.Table.Columns["tablename"].Caption = "表";
					dv.Table.Columns["keyvalue"].Caption = "主键";
				}
			}
 	  		catch(Exception ex)
			{
				// On any failure, including a null view from QueryDataView failing at dv.Table,
				// the method raises the error and returns null.
				ProcessException("检索数据集失败", ex.Message);
			}
			return dv;
		}

		/// <summary>
		/// 根据关键字返回单条记录
		/// </summary>
		/// <returns>成功返回true, 否则返回false</returns>
		public virtual bool Retrieve()
		{
			bool bln = false;
			try
			{
				string strSql = "SELECT dblogid,logtime,username,operatetype,tablename,keyvalue FROM u_dblog WHERE dblogid='" + StringConvert.ToSqlString(DBLOGID) + "'";
				// A null result means no row matched; the properties then keep their old values
				// and false is returned.
				object[] result = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (result != null)
				{
					// The indices follow the SELECT column order, so the two must change together.
					// A DBNull value becomes an empty string.
					DBLOGID = result[0].ToString();
					LOGTIME = result[1].ToString();
					USERNAME = result[2].ToString();
					OPERATETYPE = result[3].ToString();
					TABLENAME = result[4].ToString();
					KEYVALUE = result[5].ToString();
					bln = true;
				}
			}	
 			catch(Exception ex)
			{
				ProcessException("检索单条记录失败", ex.Message);
			}
			return bln;
		}

		/////////返回记录数
		/// <summary>
		/// 根据查询条件，返回表中行数
		/// </summary>
		/// <returns>表中行数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
 			try
			{
				string strSql = "SELECT COUNT(*) FROM u_dblog";
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql += " WHERE " + strWhere;
				}
				object[] result = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (result != null)
				{
					return Convert.ToInt32(result[0].ToString());
				}
			}	
 			catch(Exception ex)
			{
				ProcessException("根据条件查询记录数失败", ex.Message);
			}
			// -1 marks both an exception and a missing result, which callers can tell apart from a
			// real count of 0.
			return -1;
		}

		/// <summary>
		///  根据关键字删除单条记录
		/// </summary>
		/// <returns>成功返回true, 否则返回false</returns>
		public virtual bool Delete()
		{
			bool bln = false;
			// Unlike Update, the key is not trimmed here, so a key made only of spaces still
			// issues a DELETE.
			if (DBLOGID != null && DBLOGID.Length > 0)
			{
				string strSql;
				try
				{
					strSql = "DELETE FROM u_dblog WHERE dblogid='" + StringConvert.ToSqlString(DBLOGID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bln = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败", ex.Message);
				}
			}
			return bln;
		}

		/// <summary>
		/// 根据条件删除记录
		/// </summary>
		/// <returns>成功返回true, 否则返回false</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bln = false;
			try
			{
				// Without a condition, every row of u_dblog is deleted.
				string strSql = "DELETE FROM u_dblog";
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql += " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bln = true;
			}	
 			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}

			return bln;
		}

		/// <summary>
		/// 更新单条记录
		/// </summary>
		/// <returns>成功返回true, 否则返回false</returns>
		public virtual bool Update()
		{
			bool bln = false;
			// A blank key means the record has no stored key yet, so the call becomes an Insert,
			// which assigns one.
			if (DBLOGID != null && DBLOGID.Trim().Length > 0)
			{
				string strSql = "UPDATE u_dblog SET ";
				// Setting the key to itself gives the SET list its first entry, so each later
				// column can start with a comma.
				if (DBLOGID != null && DBLOGID.Trim().Length>0)
				{
					strSql += "dblogid='" + StringConvert.ToSqlString(DBLOGID) + "'";
				}
				// Only non-null properties join the SET list: a null leaves that column untouched,
				// while an empty string writes ''. Example: DBLOGID "7" with only USERNAME "a" set
				// yields UPDATE u_dblog SET dblogid='7',username='a' WHERE dblogid='7', apart from
				// what ToSqlString does to the values.
				if (LOGTIME != null)
				{
					strSql += ",";
					strSql += "logtime='" + StringConvert.ToSqlString(LOGTIME) + "'";
				}
				if (USERNAME != null)
				{
					strSql += ",";
					strSql += "username='" + StringConvert.ToSqlString(USERNAME) + "'";
				}
				if (OPERATETYPE != null)
				{
					strSql += ",";
					strSql += "operatetype='" + StringConvert.ToSqlString(OPERATETYPE) + "'";
				}
				if (TABLENAME != null)
				{
					strSql += ",";
					strSql += "tablename='" + StringConvert.ToSqlString(TABLENAME) + "'";
				}
				if (KEYVALUE != null)
				{
					strSql += ",";
					strSql += "keyvalue='" + StringConvert.ToSqlString(KEYVALUE) + "'";
				}
				strSql += " WHERE dblogid='" + StringConvert.ToSqlString(DBLOGID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bln = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				bln = Insert();
			}
			return bln;
		}

		/// <summary>
		/// 更新多条记录
		/// </summary>
		/// <returns>成功返回true, 否则返回false</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bln = false;
			try
			{
				ArrayList al = new ArrayList();
				// Keeps the names from DBLogEnColumn.Columns that the view's table actually has,
				// minus the key. The UPDATE uses the key only in WHERE, and the INSERT writes it
				// first on its own.
				for (int i=0;i<DBLogEnColumn.Columns.Length;i++)
				{
					if (DBLogEnColumn.Columns[i] != "dblogid" && dv.Table.Columns[DBLogEnColumn.Columns[i]]!=null)
					{
						al.Add(DBLogEnColumn.Columns[i]);
					}
				}
				// Updates, inserts and deletes all run in this one transaction; any exception
				// jumps to the catch, which ends it with false.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;//更新
				string strSql;
				for (int i=0; i<dv.Count; i++)
				{
					// Modified rows with a blank key are skipped. Empty or whitespace cells become
					// SQL null, and other values are trimmed before quoting.
					if (dv[i]["dblogid"].ToString().Trim().Length>0)
					{
						strSql= "UPDATE u_dblog SET ";
						for (int j=0;j<al.Count;j++)
						{
							if (j>0) strSql += ",";
							if (dv[i][al[j].ToString()].ToString().Trim().Length==0) 
								strSql += al[j]+"=null";
							else
								strSql += al[j] + "='" + StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString().Trim())+"'";
						}
						strSql += " WHERE dblogid='" + StringConvert.ToSqlString(dv[i]["dblogid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;//新增
				if (dv.Count>0)
				{
					// One batch of keys is fetched for all added rows and indexed by row position,
					// so rows that already carry a key leave their slot unused. Example: with
					// three added rows where only the second has a key, the code uses newids[0]
					// and newids[2].
					string[] newids = DBAccessFactory.GetDBAccess().GetNewIds("u_dblog", dv.Count);
					for (int i=0; i<dv.Count; i++)
					{
						strSql = "INSERT INTO u_dblog (dblogid";
						for (int j=0;j<al.Count;j++)
						{
							strSql += ",";
							strSql += al[j];
						}
						if (dv[i]["dblogid"].ToString().Length==0)
						{
							// The new key is written back into the row, so the caller's view shows
							// it after the call.
							dv[i]["dblogid"]=newids[i];
						}
						strSql += ") VALUES ('" + StringConvert.ToSqlString(dv[i]["dblogid"].ToString()) + "'";
						for (int j=0;j<al.Count;j++)
						{
							strSql += ",";
							// Unlike the UPDATE path, non-empty values are quoted here without
							// trimming.
							if (dv[i][al[j].ToString()].ToString().Trim().Length==0) strSql += "null";
							else
								strSql += "'" + StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString()) + "'";
						}
						strSql += ")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				// Under the Deleted filter the view exposes the rows' original values, so the
				// removed row's key can still be read.
				dv.RowStateFilter = DataViewRowState.Deleted;//删除
				for (int i=0; i<dv.Count; i++)
				{
					// This overwrites the object's own DBLOGID; after the loop it holds the last
					// deleted key.
					IDValue=dv[i]["dblogid"].ToString();
					// Delete catches its own errors and returns false, so this throw is what makes
					// the batch end with false and report failure.
					if(!Delete())
						throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Runs only after the successful EndTransaction. It marks added and modified rows
				// unchanged and drops deleted ones, so a repeat call sends nothing.
				dv.Table.AcceptChanges();//清除
				bln = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
			// Reset after both success and failure, so the caller's view shows its current rows
			// again.
			dv.RowStateFilter = DataViewRowState.CurrentRows;//显示当前修改过的数据
			return bln;
		}

		/// <summary>
		///  插入记录
		/// </summary>
		/// <returns>成功返回true, 否则返回false</returns>
		public virtual bool Insert()
		{
			bool bln = false;
			// Any key the caller set on DBLOGID is replaced here. To insert with a chosen key,
			// assign NewID before calling.
			DBLOGID = NewID;
			string strSql = "INSERT INTO u_dblog(";
			string strSqlValue = ") VALUES (";
			// Each non-null property adds its column and its quoted value at the same position of
			// the two lists, which are joined at the end.
			if (DBLOGID != null && DBLOGID.Trim().Length>0) 
			{
				strSql += "dblogid";
				strSqlValue += "'" + StringConvert.ToSqlString(DBLOGID) + "'";
			}
			if (LOGTIME != null)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql += "logtime";
				strSqlValue += "'" + StringConvert.ToSqlString(LOGTIME) + "'";
			}
			if (USERNAME != null)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql += "username";
				strSqlValue += "'" + StringConvert.ToSqlString(USERNAME) + "'";
			}
			if (OPERATETYPE != null)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql += "operatetype";
				strSqlValue += "'" + StringConvert.ToSqlString(OPERATETYPE) + "'";
			}
			if (TABLENAME != null)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql += "tablename";
				strSqlValue += "'" + StringConvert.ToSqlString(TABLENAME) + "'";
			}
			if (KEYVALUE != null)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql += "keyvalue";
				strSqlValue += "'" + StringConvert.ToSqlString(KEYVALUE) + "'";
			}
			strSql += strSqlValue + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bln = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败", ex.Message);
			}
			if (!bln) 
			{
				// Clearing the key on failure makes a later Update take the Insert path again
				// instead of updating a row that was never written.
				IDValue=null;
			}
			return bln;
		}

		/// <summary>
		/// 插入多条记录
		/// </summary>
		/// <returns>成功返回true, 否则返回false</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bln = false;
			// A null or empty view returns false without raising an error or touching the
			// database.
			if (dv == null || dv.Count == 0)
				return false;
			try
			{
				ArrayList al = new ArrayList();
				// Keys are fetched before the transaction opens, one per row of the view, and used
				// by position.
				string[] newids = DBAccessFactory.GetDBAccess().GetNewIds("u_dblog", dv.Count);
				for (int i=0;i<DBLogEnColumn.Columns.Length;i++)
				{
					// Here the key column stays in the list when present, so its value is inserted
					// like any other column.
					if (dv.Table.Columns[DBLogEnColumn.Columns[i]]!=null)
					{
						al.Add(DBLogEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for (int i=0; i<dv.Count; i++)
				{
					string strSql = "INSERT INTO u_dblog (";
					for (int j=0;j<al.Count;j++)
					{
						if (j>0) strSql += ",";
						strSql += al[j];
					}
					strSql += ") VALUES (";
					// A DBNull cell has an empty ToString, so it also receives a new key, which is
					// written back into the row.
					if (dv[i]["dblogid"]==null || dv[i]["dblogid"].ToString().Length==0)
					{
						dv[i]["dblogid"]=newids[i];
					}
					for (int j=0;j<al.Count;j++)
					{
						if (j>0) strSql += ",";
						if (dv[i][al[j].ToString()].ToString().Trim().Length==0) 
							strSql += "null";
						else
							strSql += "'" + StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString()) + "'";
					}
					strSql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Runs only after the successful EndTransaction and marks every inserted row
				// unchanged.
				dv.Table.AcceptChanges();//清除
				bln = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}
			return bln;
		}
	}
}
