/*
 * Maps one row of the t_dbscript table (six string columns, among them a connection type, a
 * connection string and the script text, keyed by dbscriptid) onto an object and stores it through
 * SQL text built here and run by the database access object from DBAccessFactory. The
 * single-record methods Retrieve, Update, Insert and Delete use the object's properties.
 * QueryByCondition hands out a DataView that UpdateRows or InsertRows can later write back inside
 * one transaction. DBSCRIPTID and IDValue share the key field, and NewID returns a preset id once
 * before falling back to the generator. Errors caught in the try blocks go to FireBusinessError,
 * whose default handler logs them, and the methods return false, null or -1.
 */
using humanresource.business.bo;
using humanresource.business.bi;
using etier.business;
using etier.db;
using etier.util;
using etier.business.common;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace humanresource.business.bo
{
	public class DefaultDBScriptBO : DefaultDBScriptBI
	{
		private string dbscriptid;
		private string scriptname;
		private string conntype;
		private string connstring;
		private string script;
		private string description;

		/// <summary>
		/// One-shot id preset: set through NewID, consumed by the next NewID read.
		/// </summary>
		private string newid;

		/// <summary>
		/// Fired by ProcessException; the constructor attaches OnFireBusinessError, so each
		/// instance logs errors even if no other handler is added.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		public DefaultDBScriptBO()
		{
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		protected void ProcessException( string strOperateInfo, string strErrMsg)
		{
			// Note the argument order: the message goes first and the operation text second,
			// swapped relative to the parameters.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// The log receives the error message only, not the operation description.
			Log.AddLog(e.ErrMsg);
		}

		//表的字段属性
		#region 获取/设置 脚本编号
		public string DBSCRIPTID
		{
			get
			{
				return dbscriptid;
			}
			set
			{
				dbscriptid = value;
			}
		}
		#endregion

		#region 获取/设置 脚本名称
		public string SCRIPTNAME
		{
			get
			{
				return scriptname;
			}
			set
			{
				scriptname = value;
			}
		}
		#endregion

		#region 获取/设置 数据连接类型
		public string CONNTYPE
		{
			get
			{
				return conntype;
			}
			set
			{
				conntype = value;
			}
		}
		#endregion

		#region 获取/设置 数据连接字符串
		public string CONNSTRING
		{
			get
			{
				return connstring;
			}
			set
			{
				connstring = value;
			}
		}
		#endregion

		#region 获取/设置 脚本
		public string SCRIPT
		{
			get
			{
				return script;
			}
			set
			{
				script = value;
			}
		}
		#endregion

		#region 获取/设置 备注
		public string DESCRIPTION
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}
		#endregion

		//限制相关
		#region 获取/设置 列名是否显示为汉语
		private bool bChinese = true;
		/// <summary>
		/// True by default, making QueryByCondition set Chinese captions on the result columns
		/// without renaming them.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get
			{
				return bChinese;
			}
			set
			{
				bChinese = value;
			}
		}
		#endregion

                #region 获取/设置 表中ID字段的值
		/// <summary>
		/// Another name for the DBSCRIPTID field; UpdateRows assigns it for every deleted row, so
		/// the object's own key changes as a side effect.
		/// </summary>
		public string IDValue
		{
			get
			{
				return dbscriptid;
			}
			set 
			{
				dbscriptid = value;
			}
		}
		#endregion
		#region 获取/设置新插入记录的编号Id,是通过序列号定义的
		public virtual string NewID
		{
			get
			{
				if (newid == null)
				{
					// With no preset waiting, a new id for t_dbscript is generated on every read.
					return DBAccessFactory.GetDBAccess().GetNewId("t_dbscript");
				}
				else
				{
					string strTmp = newid;
					// Cleared so the preset is returned once only: set NewID to "S5", and the
					// first read gives "S5" while the next one generates a fresh id.
					newid = null;
					return strTmp;
				}
			}
			set
			{
				newid = value;
			}
		}
		#endregion


		#region 根据本对象的值设置的字段查询记录，返回数据集
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql = "SELECT dbscriptid,scriptname,conntype,connstring,script,description FROM t_dbscript";
				// A null or empty condition adds no WHERE clause and returns the whole table; the
				// condition is inserted as raw SQL text.
				if ((strWhere != null) && (strWhere.Length > 0))
				{
					strSql += " WHERE " + strWhere;
				}
                                // When this call throws, the error is reported below and the
                                // method returns null.
                                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_dbscript");
                                if (IsShowChineseColumnName)
                                {
                                        dv.Table.Columns["dbscriptid"].Caption = "脚本编号";
                                        dv.Table.Columns["scriptname"].Caption = "脚本名称";
                                        dv.Table.Columns["conntype"].Caption = "连接类型";
                                        dv.Table.Columns["connstring"].Caption = "连接字符串";
                                        dv.Table.Columns["script"].Caption = "脚本";
                                        dv.Table.Columns["description"].Caption = "备注";
                                }
			}
			catch (Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}
			return dv;
		}
		#endregion

		#region 根据本对象的值设置的字段查询记录

		/// <summary>
		/// Loads the row whose dbscriptid equals DBSCRIPTID into the six properties, taking values
		/// in the SELECT column order; returns false, with properties unchanged, when no row is
		/// found or the query fails.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bSuccess = false;
			try
			{
				string strSql = "SELECT dbscriptid,scriptname,conntype,connstring,script,description FROM t_dbscript WHERE dbscriptid='" + StringConvert.ToSqlString(DBSCRIPTID) + "'";
				object[] objValue = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (objValue != null)
				{
					// Database nulls become empty strings through ToString, so every property is
					// non-null afterwards and a following Update sets all six columns.
					DBSCRIPTID = objValue[0].ToString();
					SCRIPTNAME = objValue[1].ToString();
					CONNTYPE = objValue[2].ToString();
					CONNSTRING = objValue[3].ToString();
					SCRIPT = objValue[4].ToString();
					DESCRIPTION = objValue[5].ToString();
					bSuccess = true;
				}
			}
			catch (Exception e)
			{
				ProcessException("检索单条记录失败", e.Message);
			}
			return bSuccess;
		}
		#endregion

		#region 根据条件查询记录数

		/// <summary>
		/// Gives the number of rows matching the optional condition; -1 means the query failed or
		/// returned no record, which is distinct from a real count of 0.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_dbscript";
				if ((strWhere != null) && (strWhere.Length > 0))
				{
					strSql += " WHERE " + strWhere;
				}
				object[] objValue = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (objValue != null)
				{
					return Convert.ToInt32(objValue[0].ToString());
				}
			}
			catch (Exception e)
			{
				ProcessException("根据条件查询记录数失败", e.Message);
			}
			return -1;
		}
		#endregion

		#region 根据本对象中的条件删除表中的记录
		public virtual bool Delete()
		{
			bool bSuccess = false;
			// An empty or null key means no statement runs and false is returned.
			if (DBSCRIPTID != null && DBSCRIPTID.Length > 0)
			{
				try
				{
					string strSql = "DELETE FROM t_dbscript WHERE dbscriptid='" + StringConvert.ToSqlString(DBSCRIPTID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bSuccess = true;
				}
				catch (Exception e)
				{
					ProcessException("删除记录失败", e.Message);
				}
			}
			return bSuccess;
		}
		#endregion

		#region 根据传入的SQL条件删除表中的记录
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bSuccess = false;
			try
			{
				string strSql = "DELETE FROM t_dbscript";
				// Leaving strWhere null or empty produces a statement without WHERE, which removes
				// all rows of t_dbscript.
				if ((strWhere != null) && (strWhere.Length > 0))
				{
					strSql += " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bSuccess = true;
			}
			catch (Exception e)
			{
				ProcessException("根据条件删除记录失败", e.Message);
			}
			return bSuccess;
		}
		#endregion

		#region 根据本对象的数据更新表中记录,如果ID字段为空,则插入记录
		/// <summary>
		/// Writes the object back to the row keyed by DBSCRIPTID, or inserts a new row when that
		/// key is blank after trimming.
		/// </summary>
		public virtual bool Update()
		{
			bool bSuccess = false;
			if ((DBSCRIPTID != null) && (DBSCRIPTID.Trim().Length > 0))
			{
				string strSql = "UPDATE t_dbscript SET ";

				// Always true here, so the key assignment opens the SET list and every later field
				// can prefix a comma; key "S1" with only SCRIPTNAME = "init" gives UPDATE
				// t_dbscript SET dbscriptid='S1',scriptname='init' WHERE dbscriptid='S1'.
				if ((DBSCRIPTID != null) && (DBSCRIPTID.Trim().Length > 0))
				{ 
					strSql += "dbscriptid='" + StringConvert.ToSqlString(DBSCRIPTID) + "'";
				}
				// Null properties are skipped and their columns keep their stored values; an empty
				// string is written as ''.
				if (SCRIPTNAME!=null)
				{ 
					strSql += ",";
					strSql += "scriptname='" + StringConvert.ToSqlString(SCRIPTNAME) + "'";
				}
				if (CONNTYPE!=null)
				{ 
					strSql += ",";
					strSql += "conntype='" + StringConvert.ToSqlString(CONNTYPE) + "'";
				}
				if (CONNSTRING!=null)
				{ 
					strSql += ",";
					strSql += "connstring='" + StringConvert.ToSqlString(CONNSTRING) + "'";
				}
				if (SCRIPT!=null)
				{ 
					strSql += ",";
					strSql += "script='" + StringConvert.ToSqlString(SCRIPT) + "'";
				}
				if (DESCRIPTION!=null)
				{ 
					strSql += ",";
					strSql += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				strSql += " WHERE dbscriptid='" + StringConvert.ToSqlString(DBSCRIPTID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bSuccess = true;
				}
				catch (Exception e)
				{
					ProcessException("更新记录失败", e.Message);
				}
			}
			else
			{
				// Blank key: Insert runs instead and assigns DBSCRIPTID from NewID.
				bSuccess = Insert();
			}
			return bSuccess;
		}
		#endregion

		#region 根据数据集中的数据更新多条记录
		/// <summary>
		/// 调用前必须先用 返回的DataView检索后在DataView中修改数据,增加或删除
		/// </summary>
		/// <param name="dv">记录集</param>
		/// <returns></returns>
		public virtual bool UpdateRows( DataView dv)
		{
			bool bSuccess = false;
			try
			{
				ArrayList arrColumns = new ArrayList();
				int i;
				// Builds the non-key columns to write from DBScriptEnColumn.Columns, keeping only
				// names present in the view's table.
				for (i = 0; i < DBScriptEnColumn.Columns.Length; i ++)
				{
					if (DBScriptEnColumn.Columns[i] != "dbscriptid" && dv.Table.Columns[DBScriptEnColumn.Columns[i]] != null)
					{
						arrColumns.Add(DBScriptEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Update pass: rows changed since the last AcceptChanges; unchanged rows are not
				// sent.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for (int j = 0; j < dv.Count; j ++)
				{
					// A modified row with an empty key is ignored by this pass.
					if (dv[j]["dbscriptid"].ToString().Trim().Length > 0)
					{
						string strSql = "UPDATE t_dbscript SET ";
						for (int k = 0; k < arrColumns.Count; k ++)
						{
							if (k > 0)
								strSql += ",";
							// Each value is trimmed, and blank values become SQL null.
							if (dv[j][arrColumns[k].ToString()].ToString().Trim().Length == 0)
								strSql += arrColumns[k] + "=null";
							else
								strSql += arrColumns[k] + "='" + StringConvert.ToSqlString(dv[j][arrColumns[k].ToString()].ToString().Trim()) + "'";
						}
						strSql += " WHERE dbscriptid='" + StringConvert.ToSqlString(dv[j]["dbscriptid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery( strSql);
					}
				}
				// Insert pass: newly added rows; an id is fetched for each of them even if some
				// already have one.
				dv.RowStateFilter = DataViewRowState.Added;
				if (dv.Count > 0)
				{
					string[] newids = DBAccessFactory.GetDBAccess().GetNewIds("t_dbscript", dv.Count);
					for (int j = 0; j < dv.Count; j ++)
					{
						string strSql = "INSERT INTO t_dbscript (dbscriptid";
						for (int k = 0; k < arrColumns.Count; k ++)
						{
							strSql += ",";
							strSql += arrColumns[k];
						}
						// Rows without a key take newids[j], and the id is stored back into the
						// row for the caller.
						if (dv[j]["dbscriptid"].ToString().Length == 0)
						{
							dv[j]["dbscriptid"] = newids[j]; 
						}
						strSql += ") VALUES ('" + StringConvert.ToSqlString(dv[j]["dbscriptid"].ToString()) + "'" ;
						for (int k = 0; k < arrColumns.Count; k ++)
						{
							strSql += ",";
							// The null test trims, but the inserted text keeps its surrounding
							// spaces, unlike in the update pass.
							if (dv[j][arrColumns[k].ToString()].ToString().Trim().Length == 0)
							{
								strSql += "null";
							}
							else
							{
								strSql += "'" + StringConvert.ToSqlString(dv[j][arrColumns[k].ToString()].ToString()) + "'";
							}
								
						}
						strSql += ")";
						DBAccessFactory.GetDBAccess().ExecNonQuery( strSql);
					}
				}
				// Delete pass: rows removed from the table; the Deleted filter exposes their
				// original values, so the key is still readable.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int k = 0; k < dv.Count; k++)
				{
					IDValue = dv[k]["dbscriptid"].ToString();
					// Delete catches its own errors and only returns false, so this throw is what
					// forces the rollback.
					if (!Delete()) throw new Exception("删除记录失败");
				}

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// After the commit, all row changes are accepted, so calling again sends nothing
				// twice.
				dv.Table.AcceptChanges();
				bSuccess = true;
				
			}
			catch (Exception e)
			{
				// A failure anywhere in the three passes undoes all of them.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", e.Message);
			}
			// Runs after both the commit and the rollback paths, putting the view back to showing
			// current rows.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bSuccess;
		}
		#endregion

		#region 将本对象中的非空字段插入数据库中的一条记录
		public virtual bool Insert()
		{
			bool bSuccess = false;
			// The key is always replaced by NewID, even if DBSCRIPTID was already set; preset
			// NewID to insert under a particular key.
			DBSCRIPTID = NewID;
			string strSql = "INSERT INTO t_dbscript(";
			string strValue = ") VALUES (";
			// The column list and the value list grow together, and null properties are omitted
			// from both.
			if ((DBSCRIPTID != null) && (DBSCRIPTID.Trim().Length > 0))
			{ 
				strSql += "dbscriptid";
				strValue += "'" + StringConvert.ToSqlString(DBSCRIPTID) + "'";
			}
			if (SCRIPTNAME!=null)
			{ 
				strSql += ",";
				strValue += ",";
				strSql += "scriptname";
				strValue += "'" + StringConvert.ToSqlString(SCRIPTNAME) + "'";
			}
			if (CONNTYPE!=null)
			{ 
				strSql += ",";
				strValue += ",";
				strSql += "conntype";
				strValue += "'" + StringConvert.ToSqlString(CONNTYPE) + "'";
			}
			if (CONNSTRING!=null)
			{ 
				strSql += ",";
				strValue += ",";
				strSql += "connstring";
				strValue += "'" + StringConvert.ToSqlString(CONNSTRING) + "'";
			}
			if (SCRIPT!=null)
			{ 
				strSql += ",";
				strValue += ",";
				strSql += "script";
				strValue += "'" + StringConvert.ToSqlString(SCRIPT) + "'";
			}
			if (DESCRIPTION!=null)
			{ 
				strSql += ",";
				strValue += ",";
				strSql += "description";
				strValue += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			strSql += strValue + ")";

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bSuccess = true;
			}
			catch (Exception e)
			{
				ProcessException("插入记录失败", e.Message);
			}
			if (!bSuccess)
			{
				// A failed insert clears the key, so the object does not point at a row that does
				// not exist.
				IDValue = null;
			}
			return bSuccess;
		}
		#endregion

		#region 根据数据集中的数据增加多条记录
		/// <summary>
		/// 调用前必须先用 返回的DataView检索后在DataView中修改数据,增加或删除
		/// </summary>
		/// <param name="dv">记录集</param>
		/// <returns></returns>
		public virtual bool InsertRows( DataView dv)
		{
			bool bSuccess = false;
			// Returns false straight away for a missing or empty view.
			if (dv == null || dv.Count == 0)
			{
				return false;
			}
			try
			{
				ArrayList arrColumns = new ArrayList();
				// One id per visible row is reserved before the transaction starts.
				string[] newids = DBAccessFactory.GetDBAccess().GetNewIds("t_dbscript", dv.Count);
				for (int i = 0; i < DBScriptEnColumn.Columns.Length; i ++)
				{
					// The key column is included here when the table has it, in
					// DBScriptEnColumn.Columns order.
					if (dv.Table.Columns[DBScriptEnColumn.Columns[i]] != null)
					{
						arrColumns.Add(DBScriptEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();

				// Inserts every row the view currently shows, regardless of its row state.
				for (int j = 0; j < dv.Count; j ++)
				{
					string strSql = "INSERT INTO t_dbscript (";
					for (int k = 0; k < arrColumns.Count; k ++)
					{
						if (k > 0)
							strSql += ",";
						strSql += arrColumns[k];
					}
					strSql += ") VALUES (";
					// An empty key is filled with the id reserved at the same index before the
					// values are read.
					if ((dv[j]["dbscriptid"]==null) || (dv[j]["dbscriptid"].ToString().Length == 0))
					{
						dv[j]["dbscriptid"] = newids[j];
					}
					for (int k = 0; k < arrColumns.Count; k ++)
					{
						if (k > 0)
							strSql += ",";
						if (dv[j][arrColumns[k].ToString()].ToString().Trim().Length == 0)
						{
							strSql += "null";
						}
						else
						{
							strSql += "'" + StringConvert.ToSqlString(dv[j][arrColumns[k].ToString()].ToString()) + "'";
						}
								
					}
					strSql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery( strSql);
				}

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// The inserted rows are accepted, so they count as unchanged for a later
				// UpdateRows.
				dv.Table.AcceptChanges();
				bSuccess = true;
				
			}
			catch (Exception e)
			{
				// If any insert fails, none of this call's rows are kept.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", e.Message);
			}
			return bSuccess;
		}
		#endregion
	}//end DefaultDBScriptBO
}
