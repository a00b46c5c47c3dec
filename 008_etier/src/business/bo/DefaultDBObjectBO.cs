/*
 * Maps rows of the s_dbobject table onto one in-memory record held in ten string properties, and
 * issues its SQL through the object returned by DBAccessFactory.GetDBAccess. The single-record
 * methods work on those properties: Retrieve fills them by DBOBJECTID, Update writes them back by
 * that key or calls Insert when the key is blank, and Insert first draws its key from NewID.
 * UpdateRows and InsertRows work on a DataView instead, turning row states into UPDATE, INSERT and
 * DELETE statements within one transaction. Errors are caught and raised through BusinessError,
 * whose default handler logs them, and the methods return false, -1 or null.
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
	/// 数据库对象BO类
	/// <para>文件名：DefaultDBObjectBO.cs</para>
	/// <para>功能：实现DBObject相关数据操作方法</para>
	/// <para>生成日期：2005-01-20</para>
	/// <para>版本：1.0.0.0</para>
	/// </summary>
	public class DefaultDBObjectBO : DefaultDBObjectBI
	{
		private string dbobjectid;	//数据库对象编号
		
		private string systemid;	//系统编号
		
		private string moduleid;	//模块编号
		
		private string dbobjectname;	//数据库对象名称
		
		private string chinesename;	//中文名称
		
		private string dbobjecttype;	//数据库对象类型
		
		private string description;	//备注
		
		private string builddate;	//创建日期
		
		private string changedate;	//最后修改日期
		
		private string manager;	//管理员
		

		/// <summary>
		/// One-shot key override: when set, the next read of NewID returns it and clears it;
		/// otherwise a fresh s_dbobject key is requested.
		/// </summary>
		private string newid;		// 假如此值不为null, 则系统自动赋给一个新的id
  
		/// <summary>
		/// Backing delegate for FireBusinessError; ProcessException invokes it directly, relying on
		/// the handler attached in the constructor.
		/// </summary>
		protected BusinessErrorEventHandler BusinessError;
		public event BusinessErrorEventHandler FireBusinessError
		{
			// The accessors lock the instance, so handlers may be added or removed concurrently.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add{ BusinessError += value; } 
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove{ BusinessError -= value; } 
		}

		/// <summary>
		/// Defaults to true, so query results carry Chinese captions unless a caller disables them.
		/// </summary>
		private bool bChinese = true;
		public DefaultDBObjectBO()
		{
			// This default subscription routes each raised error to the log even without outside
			// handlers.
			BusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
        
		/// <summary>
		/// 引发错误事件
		/// </summary>
		/// <param name="strOperateInfo">执行操作</param>
		/// <param name="strErrMsg">错误信息</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The event args receive the error message first and the operation description second.
			BusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only ErrMsg is logged, through etier.Log.AddLog; the operation description is not
			// recorded.
			etier.Log.AddLog(e.ErrMsg);
		}
		/// <summary>
		/// 取得 数据库对象编号 的值
		/// </summary>
		public string DBOBJECTID
		{
			set{ dbobjectid = value; }
			get{ return dbobjectid; }
		}

		/// <summary>
		/// 取得 系统编号 的值
		/// </summary>
		public string SYSTEMID
		{
			set{ systemid = value; }
			get{ return systemid; }
		}

		/// <summary>
		/// 取得 模块编号 的值
		/// </summary>
		public string MODULEID
		{
			set{ moduleid = value; }
			get{ return moduleid; }
		}

		/// <summary>
		/// 取得 数据库对象名称 的值
		/// </summary>
		public string DBOBJECTNAME
		{
			set{ dbobjectname = value; }
			get{ return dbobjectname; }
		}

		/// <summary>
		/// 取得 中文名称 的值
		/// </summary>
		public string CHINESENAME
		{
			set{ chinesename = value; }
			get{ return chinesename; }
		}

		/// <summary>
		/// 取得 数据库对象类型 的值
		/// </summary>
		public string DBOBJECTTYPE
		{
			set{ dbobjecttype = value; }
			get{ return dbobjecttype; }
		}

		/// <summary>
		/// 取得 备注 的值
		/// </summary>
		public string DESCRIPTION
		{
			set{ description = value; }
			get{ return description; }
		}

		/// <summary>
		/// 取得 创建日期 的值
		/// </summary>
		public string BUILDDATE
		{
			set{ builddate = value; }
			get{ return builddate; }
		}

		/// <summary>
		/// 取得 最后修改日期 的值
		/// </summary>
		public string CHANGEDATE
		{
			set{ changedate = value; }
			get{ return changedate; }
		}

		/// <summary>
		/// 取得 管理员 的值
		/// </summary>
		public string MANAGER
		{
			set{ manager = value; }
			get{ return manager; }
		}

		public bool IsShowChineseColumnName
		{
			set { bChinese=value; }
			get { return bChinese; }
		}

		/// <summary>
		/// Alias of DBOBJECTID. UpdateRows writes deleted keys through it, which replaces the
		/// object's current key.
		/// </summary>
		public string IDValue
		{
			set{ dbobjectid = value; }
			get{ return dbobjectid; }
		}

		/// <summary>
		/// 获得新的主键
		/// </summary>
		/// <returns>主键值</returns>	
		public virtual string NewID
		{
			set { newid = value; }
			// Example: setting NewID to "K" makes the next read return "K"; the read after that
			// calls GetNewId("s_dbobject").
			get 
			{
				if (newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("s_dbobject");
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
				string strSql = "SELECT dbobjectid,systemid,moduleid,dbobjectname,chinesename,dbobjecttype,description,builddate,changedate,manager FROM s_dbobject";
				// The condition is appended verbatim after WHERE; null or empty returns the whole
				// table.
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql += " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "s_dbobject");
				// Only Caption is set; ColumnName stays the database name, so lookups by name keep
				// working.
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["dbobjectid"].Caption = "数据库对象编号";
					dv.Table.Columns["systemid"].Caption = "系统编号";
					dv.Table.Columns["moduleid"].Caption = "模块编号";
					dv.Table.Columns["dbobjectname"].Caption = "数据库对象名称";
					dv.Table.Columns["chinesename"].Caption = "中文名称";
					dv.Table.Columns["dbobjecttype"].Caption = "数据库对象类型";
					dv.Table.Columns["description"].Caption = "备注";
					dv.Table.Columns["builddate"].Caption = "创建日期";
					dv.Table.Columns["changedate"].Caption = "最后修改日期";
					dv.Table.Columns["manager"].Caption = "管理员";
				}
			}
 	  		catch(Exception ex)
			{
				// Any exception, including one from a null view at dv.Table, leads to a raised
				// error and a null return.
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
				string strSql = "SELECT dbobjectid,systemid,moduleid,dbobjectname,chinesename,dbobjecttype,description,builddate,changedate,manager FROM s_dbobject WHERE dbobjectid='"+StringConvert.ToSqlString(DBOBJECTID)+"'";
				// QueryOneRecord returns null when no row matches; the properties then stay as
				// they were and the method returns false.
				object[] result = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (result != null)
				{
					// Positions 0 to 9 follow the SELECT column order, so the two must change
					// together. DBNull values arrive as empty strings.
					DBOBJECTID = result[0].ToString();
					SYSTEMID = result[1].ToString();
					MODULEID = result[2].ToString();
					DBOBJECTNAME = result[3].ToString();
					CHINESENAME = result[4].ToString();
					DBOBJECTTYPE = result[5].ToString();
					DESCRIPTION = result[6].ToString();
					BUILDDATE = result[7].ToString();
					CHANGEDATE = result[8].ToString();
					MANAGER = result[9].ToString();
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
				string strSql = "SELECT COUNT(*) FROM s_dbobject";
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql += " WHERE " + strWhere;
				}
				object[] result = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (result != null)
				{
					// The count is read as text and parsed, so Convert.ToInt32 sees a string form
					// of the first value.
					return Convert.ToInt32(result[0].ToString());
				}
			}	
 			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			// -1 is returned after an exception or when no result comes back, which callers can
			// tell apart from a real count of 0.
			return -1;
		}

		/// <summary>
		///  根据关键字删除单条记录
		/// </summary>
		/// <returns>成功返回true, 否则返回false</returns>
		public virtual bool Delete()
		{
			bool bln = false;
			// The key is checked for length but not trimmed, so a key of spaces still reaches the
			// DELETE.
			if (DBOBJECTID != null && DBOBJECTID.Length > 0)
			{
				string strSql;
				try
				{
					strSql = "DELETE FROM s_dbobject WHERE dbobjectid='" + StringConvert.ToSqlString(DBOBJECTID) + "'";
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
				// With no condition, every row of s_dbobject is removed.
				string strSql = "DELETE FROM s_dbobject";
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
			// A blank key sends the call to Insert, which assigns a key from NewID.
			if (DBOBJECTID != null && DBOBJECTID.Trim().Length > 0)
			{
				string strSql = "UPDATE s_dbobject SET ";
				// Always true here, since the key was checked above. The key therefore always
				// leads the SET list, letting each later column start with a comma.
				if (DBOBJECTID != null)
				{
					strSql += "dbobjectid='" + StringConvert.ToSqlString(DBOBJECTID) + "'";
				}
				// Null properties are skipped, so their columns keep their stored values; empty
				// strings write ''. Example: key "5" with only MANAGER "m" set yields SET
				// dbobjectid='5',manager='m' WHERE dbobjectid='5', apart from ToSqlString's effect
				// on the values.
				if (SYSTEMID != null)
				{
					strSql += ",";
					strSql += "systemid='" + StringConvert.ToSqlString(SYSTEMID) + "'";
				}
				if (MODULEID != null)
				{
					strSql += ",";
					strSql += "moduleid='" + StringConvert.ToSqlString(MODULEID) + "'";
				}
				if (DBOBJECTNAME != null)
				{
					strSql += ",";
					strSql += "dbobjectname='" + StringConvert.ToSqlString(DBOBJECTNAME) + "'";
				}
				if (CHINESENAME != null)
				{
					strSql += ",";
					strSql += "chinesename='" + StringConvert.ToSqlString(CHINESENAME) + "'";
				}
				if (DBOBJECTTYPE != null)
				{
					strSql += ",";
					strSql += "dbobjecttype='" + StringConvert.ToSqlString(DBOBJECTTYPE) + "'";
				}
				if (DESCRIPTION != null)
				{
					strSql += ",";
					strSql += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				if (BUILDDATE != null)
				{
					strSql += ",";
					strSql += "builddate='" + StringConvert.ToSqlString(BUILDDATE) + "'";
				}
				if (CHANGEDATE != null)
				{
					strSql += ",";
					strSql += "changedate='" + StringConvert.ToSqlString(CHANGEDATE) + "'";
				}
				if (MANAGER != null)
				{
					strSql += ",";
					strSql += "manager='" + StringConvert.ToSqlString(MANAGER) + "'";
				}
				strSql += " WHERE dbobjectid='" + StringConvert.ToSqlString(DBOBJECTID) + "'";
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
				// The list keeps each name from DBObjectEnColumn.Columns that the view's table
				// has, including the key. The UPDATE therefore also sets dbobjectid, and the
				// INSERT lists it like any other column.
				for (int i=0;i<DBObjectEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[DBObjectEnColumn.Columns[i]]!=null)
					{
						al.Add(DBObjectEnColumn.Columns[i]);
					}
				}
				// All three passes share this transaction; any exception goes to the catch, which
				// ends it with false.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;//更新
				string strSql;
				for (int i=0; i<dv.Count; i++)
				{
					// Modified rows with a blank key are skipped. Empty or whitespace cells are
					// written as null, and other values are trimmed before quoting.
					if (dv[i]["dbobjectid"].ToString().Trim().Length>0)
					{
						strSql= "UPDATE s_dbobject SET ";
						for (int j=0;j<al.Count;j++)
						{
							if (j>0) strSql += ",";
							if (dv[i][al[j].ToString()].ToString().Trim().Length==0) 
								strSql += al[j]+"=null";
							else
								strSql += al[j] + "='" + StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString().Trim())+"'";
						}
						strSql += " WHERE dbobjectid='" + StringConvert.ToSqlString(dv[i]["dbobjectid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;//新增
				for (int i=0; i<dv.Count; i++)
				{
					strSql = "INSERT INTO s_dbobject (";
					for (int j=0;j<al.Count;j++)
					{
						if (j>0) strSql += ",";
						strSql += al[j];
					}
					strSql += ") VALUES (";
					// Each keyless added row reads NewID once, so a pending override goes to the
					// first such row. Example: with NewID set to "K" and two keyless rows, the
					// first gets "K" and the second a database key. The key is written back into
					// the row.
					if (dv[i]["dbobjectid"].ToString().Length==0)
					{
						dv[i]["dbobjectid"]=NewID;
					}
					for (int j=0;j<al.Count;j++)
					{
						if (j>0) strSql += ",";
						// Non-empty values are quoted here without trimming, unlike in the UPDATE
						// pass.
						if (dv[i][al[j].ToString()].ToString().Trim().Length==0) 
							strSql += "null";
						else
							strSql += "'" + StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString()) + "'";
					}
					strSql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				// Deleted rows expose their original values through this filter, so their keys are
				// still readable.
				dv.RowStateFilter = DataViewRowState.Deleted;//删除
				for (int i=0; i<dv.Count; i++)
				{
					// Sets the object's DBOBJECTID; after the loop it holds the last deleted key.
					IDValue=dv[i]["dbobjectid"].ToString();
					// Delete swallows its own exceptions and returns false; throwing here forces
					// the catch and the false EndTransaction.
					if (!Delete()) throw new Exception("删除记录失败");
				}
				// The view's row states are left as they are after this call.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bln = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
			// Restored after both success and failure, so the view shows its current rows again.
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
			// The key comes from NewID even if the caller set DBOBJECTID; to choose the key, set
			// NewID before calling.
			DBOBJECTID = NewID;
			string strSql = "INSERT INTO s_dbobject(";
			string strSqlValue = ") VALUES (";
			// Each non-null property adds its column and quoted value at the same position of the
			// two lists, which are joined at the end.
			if (DBOBJECTID != null) 
			{
				strSql += "dbobjectid";
				strSqlValue += "'" + StringConvert.ToSqlString(DBOBJECTID) + "'";
			}
			if (SYSTEMID != null)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql += "systemid";
				strSqlValue += "'" + StringConvert.ToSqlString(SYSTEMID) + "'";
			}
			if (MODULEID != null)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql += "moduleid";
				strSqlValue += "'" + StringConvert.ToSqlString(MODULEID) + "'";
			}
			if (DBOBJECTNAME != null)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql += "dbobjectname";
				strSqlValue += "'" + StringConvert.ToSqlString(DBOBJECTNAME) + "'";
			}
			if (CHINESENAME != null)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql += "chinesename";
				strSqlValue += "'" + StringConvert.ToSqlString(CHINESENAME) + "'";
			}
			if (DBOBJECTTYPE != null)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql += "dbobjecttype";
				strSqlValue += "'" + StringConvert.ToSqlString(DBOBJECTTYPE) + "'";
			}
			if (DESCRIPTION != null)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql += "description";
				strSqlValue += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if (BUILDDATE != null)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql += "builddate";
				strSqlValue += "'" + StringConvert.ToSqlString(BUILDDATE) + "'";
			}
			if (CHANGEDATE != null)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql += "changedate";
				strSqlValue += "'" + StringConvert.ToSqlString(CHANGEDATE) + "'";
			}
			if (MANAGER != null)
			{
				strSql += ",";
				strSqlValue += ",";
				strSql += "manager";
				strSqlValue += "'" + StringConvert.ToSqlString(MANAGER) + "'";
			}
			strSql += strSqlValue + ")";
			try
			{
				// On failure the error is raised and false returned; DBOBJECTID keeps the key
				// drawn from NewID.
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bln = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败", ex.Message);
			}
			return bln;
		}

		/// <summary>
		/// 插入多条记录
		/// </summary>
		/// <returns>成功返回true, 否则返回false</returns>
		public virtual bool InsertRows(DataView dv)
		{
			// A null view fails at dv.Table and reports false through the catch; an empty view
			// runs an empty transaction and returns true.
			bool bln = false;
			try
			{
				ArrayList al = new ArrayList();
				for (int i=0;i<DBObjectEnColumn.Columns.Length;i++)
				{
					// The key column stays in the list when present, so its value is inserted with
					// the rest.
					if (dv.Table.Columns[DBObjectEnColumn.Columns[i]]!=null)
					{
						al.Add(DBObjectEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for (int i=0; i<dv.Count; i++)
				{
					string strSql = "INSERT INTO s_dbobject (";
					for (int j=0;j<al.Count;j++)
					{
						if (j>0) strSql += ",";
						strSql += al[j];
					}
					strSql += ") VALUES (";
					// A DBNull cell's ToString is empty, so it also gets a key from NewID, which
					// means one database request per keyless row unless an override is pending.
					if (dv[i]["dbobjectid"]==null || dv[i]["dbobjectid"].ToString().Length==0)
					{
						dv[i]["dbobjectid"]=NewID;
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
				// The commit point for the batch; any earlier exception skips it and ends the
				// transaction with false instead.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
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
