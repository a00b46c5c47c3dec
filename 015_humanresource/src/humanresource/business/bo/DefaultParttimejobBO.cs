/*
 * Maps rows of the t_parttimejob table to and from a business object. The single-record methods
 * (Retrieve, Insert, Update and Delete) build SQL from the object's string properties. The
 * condition methods and the DataView methods work on many rows at once. Every method gets database
 * access from DBAccessFactory.GetDBAccess(null) on each call and builds SQL by concatenation,
 * quoting values with StringConvert.ToSqlString. Failures are caught and routed through
 * ProcessException to the FireBusinessError event, so callers learn of them only from a false,
 * null or -1 result.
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
	/// Default_parttimejobBO 的摘要说明
	/// </summary>
	public class DefaultParttimejobBO : DefaultParttimejobBI
	{

		/// <summary>
		/// Column values are kept as strings, dates included. In Update and Insert a null field
		/// means "not set" and its column is left out. The comments on those methods say how empty
		/// strings are handled.
		/// </summary>
		string parttimejobid;
		string employeeid;
		string deptid;
		string positionname;
		string startdate;
		string enddate;
		string accountid;
		string description;
		/// <summary>
		/// Holds a one-shot key supplied through the NewID setter; the getter clears it after
		/// returning it.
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
		/// Registers the logging handler so the event has a subscriber when ProcessException raises
		/// it; callers may add further handlers.
		/// </summary>
		public DefaultParttimejobBO()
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

		public string PARTTIMEJOBID
		{
			get
			{
				return parttimejobid;
			}
			set
			{
				parttimejobid = value;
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

		public string DEPTID
		{
			get
			{
				return deptid;
			}
			set
			{
				deptid = value;
			}
		}

		public string POSITIONNAME
		{
			get
			{
				return positionname;
			}
			set
			{
				positionname = value;
			}
		}

		public string STARTDATE
		{
			get
			{
				return startdate;
			}
			set
			{
				startdate = value;
			}
		}

		public string ENDDATE
		{
			get
			{
				return enddate;
			}
			set
			{
				enddate = value;
			}
		}

		public string ACCOUNTID
		{
			get
			{
				return accountid;
			}
			set
			{
				accountid = value;
			}
		}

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

		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese = value;}
		}

		/// <summary>
		/// Reading the property consumes it. A value set beforehand is returned once and then
		/// cleared, so the next read asks the database for a fresh t_parttimejob key. Insert and
		/// the batch methods read it each time a record needs a key, so a preset value applies only
		/// to the next such record.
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
					return dba.GetNewId("t_parttimejob");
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
		/// UpdateRows uses this alias when deleting rows; setting it overwrites PARTTIMEJOBID on
		/// this object.
		/// </summary>
		public string IDValue
		{
			get
			{
				return this.PARTTIMEJOBID;
			}
			set
			{
				this.PARTTIMEJOBID=value;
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
				// strWhere is appended verbatim after WHERE, so it must be a valid condition for
				// this table. A null or empty strWhere selects the whole table.
				string strSql = @"SELECT 
parttimejobid,
employeeid,
deptid,
positionname,
startdate,
enddate,
accountid,
description
 FROM t_parttimejob";
				if (strWhere != null && strWhere.Length > 0)
				{
					strSql += " WHERE " + strWhere;
				}
				dvResult = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_parttimejob");
				// Captions change only the displayed headers. The column names stay the English
				// ones that UpdateRows and InsertRows look up.
				if(IsShowChineseColumnName)
				{
					dvResult.Table.Columns["parttimejobid"].Caption = "兼职编号";
					dvResult.Table.Columns["employeeid"].Caption = "员工编号";
					dvResult.Table.Columns["deptid"].Caption = "部门编号";
					dvResult.Table.Columns["positionname"].Caption = "兼职职务";
					dvResult.Table.Columns["startdate"].Caption = "起任日期";
					dvResult.Table.Columns["enddate"].Caption = "终止日期";
					dvResult.Table.Columns["accountid"].Caption = "工资帐套";
					dvResult.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			// Stays null when either the query or the caption step throws.
			return dvResult;
		}

		//取单条记录
		public virtual bool Retrieve()
		{
			bool bResult = false;
			try
			{
				// The lookup key is the current PARTTIMEJOBID, so it must be set before calling.
				string strSql = @"SELECT 
parttimejobid,
employeeid,
deptid,
positionname,
startdate,
enddate,
accountid,
description
 FROM t_parttimejob WHERE 
parttimejobid='" + StringConvert.ToSqlString(PARTTIMEJOBID) + "'";
				object[] row = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if (row!=null)
				{
					// The indexes follow the column order of the SELECT above. Database NULLs
					// become empty strings through ToString, so after a Retrieve no property is
					// null and a later Update lists every column.
					PARTTIMEJOBID= row[0].ToString();
					EMPLOYEEID= row[1].ToString();
					DEPTID= row[2].ToString();
					POSITIONNAME= row[3].ToString();
					STARTDATE= row[4].ToString();
					ENDDATE= row[5].ToString();
					ACCOUNTID= row[6].ToString();
					DESCRIPTION= row[7].ToString();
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
				string strSql = @"SELECT COUNT(*) FROM t_parttimejob";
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
			// -1 stands for either an empty result or a caught failure; a real count is never
			// negative.
			return -1;
		}

		//删除
		public virtual bool Delete()
		{
			bool bResult = false;
			// Without a key nothing is sent to the database and false is returned.
			if (PARTTIMEJOBID != null && PARTTIMEJOBID.Length > 0)
			{
				try
				{
					string strSql = "DELETE FROM t_parttimejob WHERE parttimejobid='" + StringConvert.ToSqlString(PARTTIMEJOBID) + "'";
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
				string strSql = "DELETE FROM t_parttimejob";
				// A null or empty strWhere deletes every row of the table.
				if (strWhere != null && strWhere.Length > 0)
				{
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
			// A blank key means the object has not been saved yet, so the else branch inserts it
			// instead.
			if ( PARTTIMEJOBID != null && PARTTIMEJOBID.Trim().Length > 0)
			{
				string strSql = "UPDATE t_parttimejob SET ";

				if (PARTTIMEJOBID != null && PARTTIMEJOBID.Trim().Length > 0)
				{
					// The key is set to its own value so that every following clause can start
					// with a comma.
					strSql += "parttimejobid='" + StringConvert.ToSqlString(PARTTIMEJOBID) + "'";
				}
				if (EMPLOYEEID != null)
				{
					strSql += ",";
					strSql += "employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				if (DEPTID != null)
				{
					strSql += ",";
					strSql += "deptid='" + StringConvert.ToSqlString(DEPTID) + "'";
				}
				if (POSITIONNAME != null)
				{
					strSql += ",";
					strSql += "positionname='" + StringConvert.ToSqlString(POSITIONNAME) + "'";
				}
				if (STARTDATE != null)
				{
					strSql += ",";
					// A blank date becomes SQL null rather than an empty string; the same holds
					// for ENDDATE below.
					strSql += STARTDATE.Trim().Length == 0 ? "startdate=null" : "startdate='" + StringConvert.ToSqlString(STARTDATE) + "'";
				}
				if (ENDDATE != null)
				{
					strSql += ",";
					strSql += ENDDATE.Trim().Length == 0 ? "enddate=null" : "enddate='" + StringConvert.ToSqlString(ENDDATE) + "'";
				}
				// A blank account id is skipped, which keeps the stored value.
				if (ACCOUNTID != null && ACCOUNTID.Trim().Length > 0)
				{
					strSql += ",";
					strSql += "accountid='" + StringConvert.ToSqlString(ACCOUNTID) + "'";
				}
				if (DESCRIPTION != null)
				{
					strSql += ",";
					strSql += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				// Example: with key k, EMPLOYEEID "E1" and all other fields null, the statement is
				// UPDATE t_parttimejob SET parttimejobid='k',employeeid='E1' WHERE
				// parttimejobid='k'.
				strSql += " WHERE parttimejobid='" + StringConvert.ToSqlString(PARTTIMEJOBID) + "'";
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
				// Collects the non-key columns that are listed in ParttimejobEnColumn.Columns and
				// also exist in the view. Example: a view with parttimejobid, employeeid and
				// enddate yields [employeeid, enddate], provided both are listed there.
				ArrayList arrCol = new ArrayList();
				for(int i=0;i<ParttimejobEnColumn.Columns.Length;i++)
				{
					if(ParttimejobEnColumn.Columns[i]!="parttimejobid" && dv.Table.Columns[ParttimejobEnColumn.Columns[i]] !=null)
					{
						arrCol.Add(ParttimejobEnColumn.Columns[i]);
					}
				}
				// The three passes below run inside one transaction; any exception rolls all of
				// them back in the catch block.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				//修改
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				// Only modified rows are visible now, and each one becomes a single UPDATE. With
				// the example columns, employeeid "E1" and a blank enddate give SET
				// employeeid='E1',enddate=null. Rows whose key is blank are skipped.
				for (int i = 0; i < dv.Count; i++)
				{
					if(dv[i]["parttimejobid"].ToString().Trim().Length > 0)
					{
						string sqlUpdate = "UPDATE t_parttimejob SET ";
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
						sqlUpdate += " WHERE parttimejobid='" + StringConvert.ToSqlString(dv[i]["parttimejobid"].ToString()) +"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlUpdate);
					}
				}

				//新增
				dv.RowStateFilter=DataViewRowState.Added;
				// In the added-rows pass the key column always comes first, followed by the
				// collected columns.
				for (int i = 0; i < dv.Count; i++)
				{
					//生成insert语句
					string sqlInsert = "INSERT INTO t_parttimejob (parttimejobid";
					for (int j = 0; j < arrCol.Count; j++)
					{
						sqlInsert += ",";
						sqlInsert += arrCol[j];
					}
					if(dv[i]["parttimejobid"].ToString().Length == 0)
					{
						// A blank key is filled from NewID and stored back into the row, so the
						// caller's table ends up holding the generated key.
						dv[i]["parttimejobid"] = this.NewID;
					}
					sqlInsert += ") VALUES ('" + StringConvert.ToSqlString(dv[i]["parttimejobid"].ToString()) +"'";
					for (int j = 0; j < arrCol.Count; j++)
					{
						sqlInsert += ",";
						if(dv[i][arrCol[j].ToString()].ToString().Trim().Length == 0)
						{
							sqlInsert += "null";
						}
						else
						{
							// Unlike the update pass, values here are written without trimming.
							sqlInsert += "'" + StringConvert.ToSqlString(dv[i][arrCol[j].ToString()].ToString()) + "'";
						}
					}
					sqlInsert += ")"; 
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlInsert);
				}
				//删除
				dv.RowStateFilter=DataViewRowState.Deleted;
				// Deleted rows still expose their original key through the view. Delete is reused
				// through IDValue, which leaves this object's PARTTIMEJOBID set to the last
				// deleted key. A false result is turned into an exception so the whole transaction
				// rolls back.
				for (int i = 0; i < dv.Count; i++)
				{
					this.IDValue=dv[i]["parttimejobid"].ToString();
					if (!this.Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);

				// Runs only after the commit. It resets the row states so the same changes are not
				// sent again.
				dv.Table.AcceptChanges();

				bResult = true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Reached on both success and failure, and restores the view to show current rows.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bResult;
		}

		//插入
		public virtual bool Insert()
		{
			bool bResult = false;

			// The key is always taken from NewID, replacing any PARTTIMEJOBID already set; to
			// insert a chosen key, preset it through NewID. The generated key stays on the object
			// afterwards.
			PARTTIMEJOBID = this.NewID;
			string strSql,strSqlA,strSqlB;
			strSqlA = "INSERT INTO t_parttimejob(";
			strSqlB = ") VALUES (";

			if( PARTTIMEJOBID != null && PARTTIMEJOBID.Trim().Length > 0)
			{
				strSqlA += "parttimejobid";
				strSqlB += "'" + StringConvert.ToSqlString(PARTTIMEJOBID) + "'";
			}
			if (EMPLOYEEID != null )
			{
				strSqlA += ",";
				strSqlB += ",";
				strSqlA += "employeeid";
				strSqlB += "'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if (DEPTID != null )
			{
				strSqlA += ",";
				strSqlB += ",";
				strSqlA += "deptid";
				strSqlB += "'" + StringConvert.ToSqlString(DEPTID) + "'";
			}
			if (POSITIONNAME != null )
			{
				strSqlA += ",";
				strSqlB += ",";
				strSqlA += "positionname";
				strSqlB += "'" + StringConvert.ToSqlString(POSITIONNAME) + "'";
			}
			// Unlike Update, a blank date is inserted here as a quoted empty string, not as null.
			if (STARTDATE != null )
			{
				strSqlA += ",";
				strSqlB += ",";
				strSqlA += "startdate";
				strSqlB += "'" + StringConvert.ToSqlString(STARTDATE) + "'";
			}
			if (ENDDATE != null )
			{
				strSqlA += ",";
				strSqlB += ",";
				strSqlA += "enddate";
				strSqlB += "'" + StringConvert.ToSqlString(ENDDATE) + "'";
			}
			// A blank account id is left out, so this statement gives that column no value.
			if ( ACCOUNTID != null && ACCOUNTID.Trim().Length > 0)
			{
				strSqlA += ",";
				strSqlB += ",";
				strSqlA += "accountid";
				strSqlB += "'" + StringConvert.ToSqlString(ACCOUNTID) + "'";
			}
			if (DESCRIPTION != null )
			{
				strSqlA += ",";
				strSqlB += ",";
				strSqlA += "description";
				strSqlB += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			// Example: with key k and only EMPLOYEEID "E1" set, this produces INSERT INTO
			// t_parttimejob(parttimejobid,employeeid) VALUES ('k','E1').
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
				// Unlike UpdateRows, the key column is kept in the list because every row is
				// inserted as a new record.
				ArrayList arrCol = new ArrayList();
				for(int i=0;i<ParttimejobEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[ParttimejobEnColumn.Columns[i]] !=null)
					{
						arrCol.Add(ParttimejobEnColumn.Columns[i]);
					}
				}

				// Inserts, in one transaction, all rows visible under the view's current
				// RowStateFilter; this method does not change that filter.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				//新增
				for (int i = 0; i < dv.Count; i++)
				{
					//生成insert语句
					string strSql = "INSERT INTO t_parttimejob (";
					for (int j = 0; j < arrCol.Count; j++)
					{
						if (j > 0)
						{
							strSql += ",";
						}
						strSql += arrCol[j];
					}
					strSql += ") VALUES (";
					// A missing key is filled from NewID before the values are built, so the
					// generated key is both inserted and stored in the row.
					if(dv[i]["parttimejobid"] == null || dv[i]["parttimejobid"].ToString().Length == 0)
					{
						dv[i]["parttimejobid"] = this.NewID;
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
