/*
 * Maps one row of t_serveremployee, holding a key and an employee number, onto an object and runs
 * its reads and writes as SQL strings through DBAccessFactory.GetDBAccess(). Single-row calls such
 * as Retrieve, Update, Insert and Delete work on the SERVEREMPLOYEEID and EMPLOYEENO fields, so
 * the key must be set before Retrieve or Delete. UpdateRows and InsertRows instead write a whole
 * DataView inside one database transaction, taking fresh keys from NewID. Each method catches its
 * own exceptions and hands them to ProcessException, which raises FireBusinessError and by default
 * writes the message to the log, so callers see failure only as false, null or -1.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

using etier.business;
using etier.db;
using etier.util;
using att.business.bi;

namespace att.business.bo
{
	/// <summary>
	/// ServerEmployeeBO 的摘要说明。
	/// </summary>
	public class DefaultServerEmployeeBO : att.business.bi.DefaultServerEmployeeBI
	{
		#region 成员变量
		/// <summary>
		/// Key value shared by SERVEREMPLOYEEID and IDValue; both properties read and write this
		/// one field.
		/// </summary>
		private String serveremployeeid;									// 主键
		private String employeeno;									// 员工编号
		#endregion

		#region 事件处理定义
		/// <summary>
		/// 抛出执行错误的事件
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		#endregion

		/// <summary>
		/// 文字显示选择 是中文显示还是英文显示
		/// </summary>
		private bool bChinese = true;

		#region 构造函数
		/// <summary>
		/// 缺省构造函数
		/// </summary>
		public DefaultServerEmployeeBO()
		{
			// 处理运行错误事件
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		#endregion

		#region 抽象类的实现

		/// <summary>
		/// Exception处理函数
		/// </summary>
		/// <param name="strOperateInfo">异常相关的操作信息</param>
		/// <param name="strErrMsg">Exception的描述</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The constructor subscribes OnFireBusinessError, so unless a caller removes it the
			// event has a handler and this call reaches the log; handlers that callers add run as
			// well.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		/// <summary>
		/// 默认系统级的Exception处理方法－－写日志
		/// </summary>
		/// <param name="sender">发异常的业务对象</param>
		/// <param name="e">异常event argument</param>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{

			// 系统默认： 在系统日志中登记
			Log.AddLog(e.ErrMsg);
		}
		#endregion

		#region 属性

        #region 表字段
		/// <summary>
		/// 主键
		/// </summary>
		public String SERVEREMPLOYEEID
		{
			get
			{
				return serveremployeeid;
			}
			set
			{
				serveremployeeid = value;
			}
		}

		/// <summary>
		/// 员工编号
		/// </summary>
		public String EMPLOYEENO
		{
			get
			{
				return employeeno;
			}
			set
			{
				employeeno = value;
			}
		}
		#endregion

		/// <summary>
		/// 是否显示中文列名 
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

		#region BI接口实现
		/// <summary>
		/// One-shot override for NewID: a value stored here is returned by the next read of NewID
		/// and then cleared.
		/// </summary>
		private String newid = null;
		public String IDValue 
		{
			get 
			{
				return serveremployeeid;
			}
			set
			{
				serveremployeeid = value;
			}
		}
		public virtual string NewID 
		{
			get
			{
				// Example: after NewID = "X", the next read returns "X" and the read after that
				// asks the database again through GetNewId("t_serveremployee").
				if( newid != null )
				{
					string temp = newid;
					newid = null;
					return temp;
				}
				else
					return DBAccessFactory.GetDBAccess().GetNewId("t_serveremployee");
			}
			set
			{
				newid = value;
			}
		}

		//按查询条件查询
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSQL = "SELECT "
																			+ "serveremployeeid,"
																			+ "employeeno "
																	+ "FROM t_serveremployee";

				// A null or empty strWhere selects the whole table; otherwise the text is appended
				// unchanged after WHERE.
				if(strWhere != null && strWhere.Length > 0)
				{
					strSQL += " WHERE " + strWhere;
				}

                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "t_serveremployee");

				// Captions are set only when the flag is true, which is its default, and they are
				// set to the same text as the column names.
				if (IsShowChineseColumnName)
				{
					dv.Table.Columns["serveremployeeid"].Caption = "serveremployeeid";
					dv.Table.Columns["employeeno"].Caption = "employeeno";
				}
			}
			catch(Exception ex)
			{
				// On failure dv stays null, so callers must check for null before using the
				// result.
				ProcessException("检索数据集失败", ex.Message);
			}

			return dv;
		}

		//按主键检索单条记录
		public virtual bool Retrieve()
		{
			bool bSuccess = false;
			try
			{
				string strSQL = "SELECT "
										+ "serveremployeeid,"
										+ "employeeno "
										+ "FROM t_serveremployee WHERE "
										+ "serveremployeeid" + "='" + StringConvert.ToSqlString(this.SERVEREMPLOYEEID) + "'";

				object[] oArray = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if (oArray != null)
				{
					// Positions 0 and 1 follow the column order of the SELECT above; changing that
					// order means changing these indexes.
					SERVEREMPLOYEEID = oArray[0].ToString();
					EMPLOYEENO = oArray[1].ToString();
					bSuccess = true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败", ex.Message);
			}

			// False both when no row matches the key and when the query throws.
			return bSuccess;
		}

		//按条件查询返回的记录数
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSQL = "SELECT COUNT(*) FROM t_serveremployee";
	
				if(strWhere != null && strWhere.Length > 0)
				{
					strSQL += " WHERE " + strWhere;
				}
	
				object[] oArray = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if (oArray != null)
				{
					// The count arrives as an object and is converted through its string form.
					return Convert.ToInt32(oArray[0].ToString()) ;
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			// -1 marks a failed or empty query so it cannot be mistaken for a real count of 0.
			return -1;
		}

		//按主键删除单条记录
		public virtual bool Delete()
		{
			bool bSuccess = false;

			// Without a key nothing is sent to the database and false is returned without raising
			// FireBusinessError.
			if(this.SERVEREMPLOYEEID != null && this.SERVEREMPLOYEEID.Length > 0)
			{
				try
				{
					string strSQL = "DELETE FROM t_serveremployee WHERE " + "serveremployeeid" + "='" + StringConvert.ToSqlString(this.SERVEREMPLOYEEID) + "'";

					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);

					// True means the statement ran without error, not that a row was found and
					// removed.
					bSuccess = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败", ex.Message);
				}
			}

			return bSuccess;
		}

		//按条件删除N条记录
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bSuccess = false;

			try
			{
				string strSQL = "DELETE FROM t_serveremployee";
	
				// A null or empty strWhere leaves no WHERE clause, so the statement deletes every
				// row of t_serveremployee.
				if(strWhere != null && strWhere.Length > 0)
				{
					strSQL += " WHERE " + strWhere;
				}
	
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);

				bSuccess = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}

			return bSuccess;
		}

		//按主键更新记录(无则新增一条记录)
		public virtual bool Update()
		{
			bool bSuccess = false;

			// Only an empty or blank key sends the call to Insert; a non-empty key always takes
			// the UPDATE path, and if no row has that key the statement changes nothing and the
			// method still returns true.
			if(this.SERVEREMPLOYEEID != null && this.SERVEREMPLOYEEID.Trim().Length > 0)
			{
				string strSQL = "UPDATE t_serveremployee SET ";

				if(this.SERVEREMPLOYEEID != null && this.SERVEREMPLOYEEID.Trim().Length > 0)
				{
					strSQL += "serveremployeeid" + "='" + StringConvert.ToSqlString(this.SERVEREMPLOYEEID) + "'";
				}

				// A null EMPLOYEENO leaves the stored value untouched, while an empty string
				// overwrites it with ''.
				if(this.EMPLOYEENO != null)
				{
					strSQL += ",";
					strSQL += "employeeno" + "='" + StringConvert.ToSqlString(this.EMPLOYEENO) + "'";
				}

				strSQL += " WHERE serveremployeeid='" + StringConvert.ToSqlString(this.SERVEREMPLOYEEID) + "'";

				try
				{			
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);

					bSuccess = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				// Insert replaces the key with a fresh NewID, so after this call SERVEREMPLOYEEID
				// holds the new row's key.
				bSuccess = this.Insert();
			}

			return bSuccess;
		}

		//根据ds集格式unpdate数据库（有UPDATE 新增 删除行）
		public virtual bool UpdateRows(DataView dv)
		{
			//更新成功标志
			bool bSuccess = false;

			// Writes modified, then added, then deleted rows of dv inside one transaction; the
			// first failing statement throws, and the catch rolls the whole batch back.
			try
			{
				//字段名称list
				System.Collections.ArrayList alColumns = new System.Collections.ArrayList();

				//插入字段
				for (int j = 0;j<ServerEmployeeEnColumn.Columns.Length;j++)
				{
					// Only columns from ServerEmployeeEnColumn.Columns that exist in the view's
					// table are written, in that array's order; other columns in the view are
					// ignored.
					if (dv.Table.Columns[ServerEmployeeEnColumn.Columns[j]] != null)
					{
						alColumns.Add(ServerEmployeeEnColumn.Columns[j]);
					}
				}
				//开始数据库事物
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//循环行修改
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i = 0; i < dv.Count;i++)
				{
					// Modified rows whose key is blank are skipped and produce no statement.
					if (dv[i]["serveremployeeid"].ToString().Trim().Length > 0)
					{

							string strSQL = "UPDATE t_serveremployee SET ";

							for (int j = 0;j<alColumns.Count;j++)
							{
								if (j > 0)
								{
									strSQL +=",";
								}


							// Blank or whitespace-only values are written as SQL null; for
							// example, a row whose employeeno is empty gets employeeno=null in its
							// SET list, while non-blank values are trimmed before quoting.
							if (dv[i][alColumns[j].ToString()].ToString().Trim().Length > 0)
							{
								strSQL += alColumns[j] + "='" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim()) + "'";
							}
							else
							{
								strSQL += alColumns[j] + "=null";
							}
						}
						strSQL += " WHERE serveremployeeid='" + dv[i]["serveremployeeid"] + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);	
					}


				}

				//循环行增加
				dv.RowStateFilter = DataViewRowState.Added;
				for (int i = 0;i<dv.Count;i++)
				{
					string strSQL = "INSERT INTO t_serveremployee (";

					for (int j = 0;j<alColumns.Count;j++)
					{
						if (j > 0)
						{
							strSQL +=",";
						}
						strSQL += alColumns[j];
					}
					strSQL += ") VALUES (";

					// The key is filled before the VALUES loop so the new id is part of the
					// inserted row; editing an Added row keeps it Added, so it stays in this
					// filtered view.
					if (dv[i]["serveremployeeid"].ToString().Length == 0)
					{
					dv[i]["serveremployeeid"] = this.NewID;
					}


					for (int j = 0;j<alColumns.Count;j++)
					{
						if (j > 0)
						{
							strSQL +=",";
						}

						if (dv[i][alColumns[j].ToString()].ToString().Trim().Length > 0)
						{
							strSQL += "'" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString()) + "'";
						}
						else
						{
							strSQL += "null";
						}

					}
					strSQL += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}

				//循环行删除
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int i = 0;i<dv.Count;i++)
				{
					// Under the Deleted filter the view exposes each row's original values, so the
					// removed row's key can still be read; it is copied to IDValue so that Delete
					// targets that row.
					IDValue = dv[i]["serveremployeeid"].ToString();
					if (!this.Delete())
					{
						// Delete catches its own exceptions and returns false, so this throw is
						// what carries the failure to the catch and the rollback.
						throw new Exception("删除记录失败");
					}
				}


				//结束数据库事物
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// AcceptChanges runs only after the commit, clearing row states so the same
				// changes are not sent twice; after a rollback the states are kept and the call
				// can be repeated.
				dv.Table.AcceptChanges();

				bSuccess = true;
			}
			catch(Exception ex)
			{
				//结束数据库事物
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}

			// Reached on both the success and the failure path, so the caller's view shows all
			// current rows again.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bSuccess;
		}

		//新增一条记录
		public virtual bool Insert()
		{
			bool bSuccess = false;

			
			// Any key set before Insert is replaced here unless a value was first stored in NewID.
			SERVEREMPLOYEEID = this.NewID;
			
			string strColumn ="INSERT INTO t_serveremployee(";

			string strValue = ") VALUES (";

			if(this.SERVEREMPLOYEEID != null && this.SERVEREMPLOYEEID.Trim().Length > 0)
			{
				strColumn += "serveremployeeid";
				strValue += this.SERVEREMPLOYEEID;
			}

			// A null EMPLOYEENO leaves that column out of the statement entirely.
			if(this.EMPLOYEENO != null)
			{
				strColumn += ",";
				strValue += ",";
				strColumn += "employeeno";
				strValue += "'" + StringConvert.ToSqlString(this.EMPLOYEENO) + "'";
			}

			strColumn += strValue + ")";

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strColumn);

				bSuccess = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败", ex.Message);
			}

			return bSuccess;
		}

		//根据ds集格式新增行数据
		public virtual bool InsertRows(DataView dv)
		{
			//更新成功标志
			bool bSuccess = false;


			// Inserts every row visible through dv under its existing RowStateFilter, whatever
			// each row's state, in one transaction; unlike UpdateRows it neither changes nor
			// restores the filter.
			try
			{
				//字段名称list
				System.Collections.ArrayList alColumns = new System.Collections.ArrayList();

				//插入字段
				for (int j = 0;j<ServerEmployeeEnColumn.Columns.Length;j++)
				{
					if (dv.Table.Columns[ServerEmployeeEnColumn.Columns[j]] != null)
					{
						alColumns.Add(ServerEmployeeEnColumn.Columns[j]);
					}
				}
				//开始数据库事物
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//循环行增加
				for (int i = 0;i<dv.Count;i++)
				{
					string strSQL = "INSERT INTO t_serveremployee (";

					for (int j = 0;j<alColumns.Count;j++)
					{
						if (j > 0)
						{
							strSQL +=",";
						}
						strSQL += alColumns[j];
					}
					strSQL += ") VALUES (";

					// Rows with an empty key get one from NewID, written back into the view before
					// the values are read.
					if (dv[i]["serveremployeeid"] == null|| dv[i]["serveremployeeid"].ToString().Length == 0)
					{
						dv[i]["serveremployeeid"] = this.NewID;
					}


					for (int j = 0;j<alColumns.Count;j++)
					{
						if (j > 0)
						{
							strSQL +=",";
						}

						if (dv[i][alColumns[j].ToString()].ToString().Trim().Length > 0)
						{
							strSQL += "'" + StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString()) + "'";
						}
						else
						{
							strSQL += "null";
						}

					}
					strSQL += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}


				//结束数据库事物
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Row states are cleared only after commit; after a rollback they are left as they
				// were, though keys already taken from NewID stay in the rows.
				dv.Table.AcceptChanges();

				bSuccess = true;
			}
			catch(Exception ex)
			{
				//结束数据库事物
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}

			return bSuccess;
		}




		#endregion
	}
}
