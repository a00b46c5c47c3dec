/*
 * Maps rows of the t_position_salesman table to and from a business object. Each row holds its own
 * key, a deptpositionid and an employeeid. The single-record methods build SQL from the three
 * string properties, while the condition methods and the DataView methods act on many rows. Each
 * method gets database access from DBAccessFactory.GetDBAccess(null) on every call, quotes values
 * with StringConvert.ToSqlString and catches failures. Failures are reported through
 * ProcessException and the FireBusinessError event, so callers see only false, null or -1.
 */
using System;
using System.Data;
using System.Collections;
using etier.business;
using etier.db;
using DBAccess = etier.db.IDBAccess;
using etier.util;
using etier.business.common;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// Default_position_salesmanBO 的摘要说明
	/// </summary>
	public class DefaultPosition_salesmanBO : DefaultPosition_salesmanBI
	{

		/// <summary>
		/// Column values are kept as strings. In Update and Insert a null field means "not set" and
		/// its column is left out.
		/// </summary>
		string position_salesmanid;
		string deptpositionid;
		string employeeid;
		/// <summary>
		/// Holds a one-shot key from the NewID setter; the getter clears it after returning it
		/// once.
		/// </summary>
		private string newid;

		//业务类内部异常处理事件
		//可以在具体实现时注册并处理
		//也可以在更上层处理
		public event BusinessErrorEventHandler FireBusinessError;
		//是否以中文列头显示
		private bool bChinese = true;

		#region 构造函数
		/// <summary>
		/// Registers the logging handler so ProcessException always has a subscriber to raise;
		/// callers may add their own handlers.
		/// </summary>
		public DefaultPosition_salesmanBO()
		{
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion

		#region 业务类异常处理模块
		//统一处理函数
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The error message is passed first and the operation description second.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		//缺省处理函数
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Only the error message is logged; the operation description is dropped.
			Log.AddLog(e.ErrMsg);
		}
		#endregion

		#region 属性定义

		public string POSITION_SALESMANID
		{
			get
			{
				return position_salesmanid;
			}
			set
			{
				position_salesmanid = value;
			}
		}

		public string DEPTPOSITIONID
		{
			get
			{
				return deptpositionid;
			}
			set
			{
				deptpositionid = value;
			}
		}

		public string EMPLOYEEID
		{
			get
			{
				return employeeid;
			}
			set
			{
				employeeid = value;
			}
		}

		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese = value;}
		}

		/// <summary>
		/// Reading the property consumes it. A preset value is returned once and cleared, and later
		/// reads ask the database for a fresh t_position_salesman key. Insert and the batch methods
		/// read it once per record that needs a key.
		/// </summary>
		public virtual string NewID
		{
			set
			{
				newid=value;
			}
			get
			{
				if (newid==null)
				{
					DBAccess dba = DBAccessFactory.GetDBAccess(null);
					return dba.GetNewId("t_position_salesman");
				}
				else 
				{
					string result=newid;
					newid=null;
					return result;
				}
			}
		}

		/// <summary>
		/// UpdateRows uses this alias when deleting; setting it overwrites POSITION_SALESMANID on
		/// this object.
		/// </summary>
		public string IDValue
		{
			get
			{
				return this.POSITION_SALESMANID;
			}
			set
			{
				this.POSITION_SALESMANID=value;
			}
		}

		#endregion

		#region 成员函数
		//按条件查询
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dvResult = null;
			try
			{
				// strWhere is appended verbatim after WHERE. A null or empty strWhere returns the
				// whole table.
				string strSql = @"SELECT 
position_salesmanid,
deptpositionid,
employeeid
 FROM t_position_salesman";
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql += " WHERE " + strWhere;
				}
				dvResult = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_position_salesman");
				// Only the display captions change; the column names used by the batch methods
				// stay the same.
				if(IsShowChineseColumnName)
				{
					dvResult.Table.Columns["position_salesmanid"].Caption = "职务业务员编号";
					dvResult.Table.Columns["deptpositionid"].Caption = "职务编号";
					dvResult.Table.Columns["employeeid"].Caption = "业务员编号";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			// Stays null if the query or the caption step throws.
			return dvResult;
		}

		//取单条记录
		public virtual bool Retrieve()
		{
			bool bResult = false;
			try
			{
				// The lookup key is the current POSITION_SALESMANID, which must be set first.
				string strSql = @"SELECT 
position_salesmanid,
deptpositionid,
employeeid
 FROM t_position_salesman WHERE 
position_salesmanid='" + StringConvert.ToSqlString(POSITION_SALESMANID) + "'";
				object[] row = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if (row!=null)
				{
					// The indexes follow the SELECT column order. NULL columns become empty
					// strings, so afterwards no property is null.
					POSITION_SALESMANID= row[0].ToString();
					DEPTPOSITIONID= row[1].ToString();
					EMPLOYEEID= row[2].ToString();
					bResult = true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			// False both when no row matches and when the query fails.
			return bResult;
		}

		//取记录条数
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = @"SELECT COUNT(*) FROM t_position_salesman";
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql += " WHERE " + strWhere;
				}
				object[] result = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if (result!=null)
				{
					return Convert.ToInt32(result[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件查询记录数失败",e.Message);
			}
			// -1 marks an empty result or a caught failure; a real count is never negative.
			return -1;
		}

		//删除
		public virtual bool Delete()
		{
			bool bResult = false;
			// Without a key no statement is sent and false is returned.
			if (POSITION_SALESMANID != null && POSITION_SALESMANID.Length > 0)
			{
				try
				{
					string strSql = "DELETE FROM t_position_salesman WHERE position_salesmanid='" + StringConvert.ToSqlString(POSITION_SALESMANID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					bResult = true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bResult;
		}

		//根据条件删除
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			try
			{
				string strSql = "DELETE FROM t_position_salesman";
				if (strWhere != null && strWhere.Length > 0)
				{
					// A null or empty strWhere deletes every row of the table.
					strSql += " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bResult;
		}

		//更新
		public virtual bool Update()
		{
			bool bResult = false;
			// A blank key means the record is new, so the else branch calls Insert instead.
			if ( POSITION_SALESMANID != null && POSITION_SALESMANID.Trim().Length > 0)
			{
				string strSql = "UPDATE t_position_salesman SET ";

				if (POSITION_SALESMANID != null && POSITION_SALESMANID.Trim().Length > 0)
				{
					// The key is set to its own value so each later clause can begin with a comma.
					strSql += "position_salesmanid='" + StringConvert.ToSqlString(POSITION_SALESMANID) + "'";
				}
				if (DEPTPOSITIONID != null)
				{
					strSql += ",";
					strSql += "deptpositionid='" + StringConvert.ToSqlString(DEPTPOSITIONID) + "'";
				}
				if (EMPLOYEEID != null)
				{
					strSql += ",";
					strSql += "employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				// Example: with key k, DEPTPOSITIONID "D1" and EMPLOYEEID null, the statement is
				// UPDATE t_position_salesman SET position_salesmanid='k',deptpositionid='D1' WHERE
				// position_salesmanid='k'.
				strSql += " WHERE position_salesmanid='" + StringConvert.ToSqlString(POSITION_SALESMANID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);

					bResult = true;

				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				//它是一条新纪录,需要插入数据库
				bResult = Insert();
			}
			return bResult;
		}

		//批更
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				// Collects the columns listed in Position_salesmanEnColumn.Columns that also exist
				// in the view. The key column is not excluded here, so updates also set
				// position_salesmanid to its own value and inserts list it among the collected
				// columns.
				ArrayList arrCol = new ArrayList();
				for(int i=0;i<Position_salesmanEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[Position_salesmanEnColumn.Columns[i]] !=null)
					{
						arrCol.Add(Position_salesmanEnColumn.Columns[i]);
					}
				}
				// The three passes share one transaction; any exception rolls all of them back in
				// the catch block.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				//修改
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				// Only modified rows are visible now, and each becomes one UPDATE; rows with a
				// blank key are skipped. Example: deptpositionid "D1" and a blank employeeid give
				// deptpositionid='D1',employeeid=null among the SET clauses.
				for (int i = 0; i < dv.Count; i++)
				{
					if(dv[i]["position_salesmanid"].ToString().Trim().Length > 0)
					{
						string sqlUpdate = "UPDATE t_position_salesman SET ";
						for(int j=0;j<arrCol.Count;j++)
						{
							if (j > 0)
							{
								sqlUpdate += ",";
							}
							if(dv[i][arrCol[j].ToString()].ToString().Trim().Length == 0)
							{
								sqlUpdate += arrCol[j] + "=null";
							}
							else
							{
								// Non-blank values are trimmed before they are written.
								sqlUpdate += arrCol[j] + "='" + StringConvert.ToSqlString(dv[i][arrCol[j].ToString()].ToString().Trim()) + "'";
							}
						}
						sqlUpdate += " WHERE position_salesmanid='" + StringConvert.ToSqlString(dv[i]["position_salesmanid"].ToString()) +"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlUpdate);
					}
				}

				//新增
				dv.RowStateFilter=DataViewRowState.Added;
				for (int i = 0; i < dv.Count; i++)
				{
					//生成insert语句
					string sqlInsert = "INSERT INTO t_position_salesman (";
					// The insert column list comes only from the collected columns, so the key is
					// inserted only when the view has that column.
					for (int j = 0; j < arrCol.Count; j++)
					{
						if (j > 0)
						{
							sqlInsert += ",";
						}
						sqlInsert += arrCol[j];
					}
					sqlInsert += ") VALUES (";
					if(dv[i]["position_salesmanid"].ToString().Length == 0)
					{
						// The generated key is stored in the row before the values are read, so it
						// is the value inserted and it stays in the caller's table.
						dv[i]["position_salesmanid"] = this.NewID;
					}
					for (int j = 0; j < arrCol.Count; j++)
					{
						if (j > 0)
						{
							sqlInsert += ",";
						}
						if(dv[i][arrCol[j].ToString()].ToString().Trim().Length == 0)
						{
							sqlInsert += "null";
						}
						else
						{
							// Unlike the update pass, values here are not trimmed.
							sqlInsert += "'" + StringConvert.ToSqlString(dv[i][arrCol[j].ToString()].ToString()) + "'";
						}
					}
					sqlInsert += ")"; 
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlInsert);
				}
				//删除
				dv.RowStateFilter=DataViewRowState.Deleted;
				// Deleted rows still expose their original key through the view. Each is removed
				// through Delete via IDValue, which leaves this object holding the last deleted
				// key. A false result becomes an exception so the transaction rolls back.
				for (int i = 0; i < dv.Count; i++)
				{
					this.IDValue=dv[i]["position_salesmanid"].ToString();
					if (!this.Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);

				// Runs only after the commit, resetting row states so the same changes are not
				// resent.
				dv.Table.AcceptChanges();

				bResult = true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs on both success and failure, restoring the view to current rows.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bResult;
		}

		//插入
		public virtual bool Insert()
		{
			bool bResult = false;

			// The key is always replaced by NewID; to insert a chosen key, preset it through
			// NewID. The generated key stays on the object.
			POSITION_SALESMANID = this.NewID;
			string strSql,strSqlA,strSqlB;
			strSqlA = "INSERT INTO t_position_salesman(";
			strSqlB = ") VALUES (";

			if( POSITION_SALESMANID != null && POSITION_SALESMANID.Trim().Length > 0)
			{
				strSqlA += "position_salesmanid";
				strSqlB += "'" + StringConvert.ToSqlString(POSITION_SALESMANID) + "'";
			}
			if (DEPTPOSITIONID != null )
			{
				strSqlA += ",";
				strSqlB += ",";
				strSqlA += "deptpositionid";
				strSqlB += "'" + StringConvert.ToSqlString(DEPTPOSITIONID) + "'";
			}
			if (EMPLOYEEID != null )
			{
				strSqlA += ",";
				strSqlB += ",";
				strSqlA += "employeeid";
				strSqlB += "'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			// Example: with key k and only EMPLOYEEID "E7" set, this gives INSERT INTO
			// t_position_salesman(position_salesmanid,employeeid) VALUES ('k','E7').
			strSql = strSqlA + strSqlB + ")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bResult = true;

			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bResult;
		}

		//插入
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList arrCol = new ArrayList();
				for(int i=0;i<Position_salesmanEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[Position_salesmanEnColumn.Columns[i]] !=null)
					{
						arrCol.Add(Position_salesmanEnColumn.Columns[i]);
					}
				}

				// Inserts, in one transaction, the rows visible under the view's current
				// RowStateFilter; this method leaves that filter unchanged.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				//新增
				for (int i = 0; i < dv.Count; i++)
				{
					//生成insert语句
					string strSql = "INSERT INTO t_position_salesman (";
					for (int j = 0; j < arrCol.Count; j++)
					{
						if (j > 0)
						{
							strSql += ",";
						}
						strSql += arrCol[j];
					}
					strSql += ") VALUES (";
					// A missing key is filled from NewID before the values are built, so it is
					// both inserted and kept in the row.
					if(dv[i]["position_salesmanid"] == null || dv[i]["position_salesmanid"].ToString().Length == 0)
					{
						dv[i]["position_salesmanid"] = this.NewID;
					}
					for (int j = 0; j < arrCol.Count; j++)
					{
						if (j > 0)
						{
							strSql += ",";
						}
						// Blank values become null; all other values are written without trimming.
						if(dv[i][arrCol[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql += "null";
						}
						else
						{
							strSql += "'" + StringConvert.ToSqlString(dv[i][arrCol[j].ToString()].ToString()) + "'";
						}
					}
					strSql += ")"; 
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}

				DBAccessFactory.GetDBAccess(null).EndTransaction(true);

				// Marks the rows unchanged, and only after a successful commit.
				dv.Table.AcceptChanges();

				bResult = true;
			}
			catch(Exception e)
			{
				// Rolls back every insert made by this call; the caller sees only a false result.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bResult;
		}
		#endregion
	}
}
