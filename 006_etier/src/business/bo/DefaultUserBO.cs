/*
 * Maps one u_user row onto fields and reads and writes it by building SQL text, which it runs
 * through the IDataAccess from DBAccessFactory. Retrieve, Delete and Update act on the key held in
 * USERID, and Update falls back to Insert when that key is blank. UpdateRows and InsertRows
 * instead walk a DataView inside one transaction, writing only the UserEnColumn names the table
 * has. Each catch passes the error to ProcessException, which raises FireBusinessError; the
 * constructor hooks that event to Log. The caller only sees false, null or -1.
 */
using etier.db;
using etier.util;
using System;
using System.Collections;
using System.Data;

namespace etier.business.bo
{
	/// <summary>
	/// u_user 的摘要说明。
	/// 最后更改日期：2004年11月29日 
	/// </summary>
	public class DefaultUserBO : etier.business.bi.DefaultUserBI, BusinessInterface
	{
		/// <summary>
		/// Raised from ProcessException. The constructor subscribes OnFireBusinessError, so the
		/// delegate is not null unless that handler is removed.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// When true, QueryByCondition sets Chinese captions on the returned columns. Column names
		/// stay English either way.
		/// </summary>
		private bool bChinese = true;

		#region  成员

		/// <summary>
		/// A null field means "not set": Update and Insert leave that column out of their SQL
		/// entirely.
		/// </summary>
		private string userid;
		private string roleid;
		private string username;
		private string password;
		private string userstatus;
		private string description;
		/// <summary>
		/// A one-shot override for NewID. If set, the next NewID read returns it and clears it;
		/// otherwise NewID asks the data layer for a fresh id.
		/// </summary>
		private string newid = null;

		#endregion

		#region  构造函数

		public DefaultUserBO()
		{
			// Wires the logging handler before any method can raise the event.
			FireBusinessError +=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		#endregion

		#region  处理异常

		/// <summary>
		/// Every catch block in this class ends here instead of rethrowing, so failures surface
		/// only through the event and the return value.
		/// </summary>
		protected void ProcessException (string strOperateInfo, string strErrMsg)
		{
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		#endregion

		#region  公共属性

		/// <summary>
		/// userid Property 
		/// 用户编号
		/// </summary>
		public string USERID
		{
			get
			{
				return userid;
			}
			set
			{
				userid =value;
			}
		}

		/// <summary>
		/// roleid Property 
		/// 角色编号
		/// </summary>
		public string ROLEID
		{
			get
			{
				return roleid;
			}
			set
			{
				roleid =value;
			}
		}

		/// <summary>
		/// username Property 
		/// 用户名
		/// </summary>
		public string USERNAME
		{
			get
			{
				return username;
			}
			set
			{
				username =value;
			}
		}

		/// <summary>
		/// password Property 
		/// 密码
		/// </summary>
		public string PASSWORD
		{
			get
			{
				return password;
			}
			set
			{
				password =value;
			}
		}

		/// <summary>
		/// userstatus Property 
		/// 用户状态
		/// </summary>
		public string USERSTATUS
		{
			get
			{
				return userstatus;
			}
			set
			{
				userstatus =value;
			}
		}

		/// <summary>
		/// description Property 
		/// 备注
		/// </summary>
		public string DESCRIPTION
		{
			get
			{
				return description;
			}
			set
			{
				description =value;
			}
		}

		/// <summary>
		/// 显示数据集时采用中文还是英文字段名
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

		#region  公共方法

		/// <summary>
		/// Alias for USERID. UpdateRows sets it for each deleted row before calling Delete.
		/// </summary>
		public string IDValue
		{
			get
			{
				return userid;
			}
			set
			{
				userid  = value;
			}
		}

		public string NewID
		{
			get
			{
				// A generated id is not cached, so each read calls GetNewId again. For example,
				// after NewID = "A", the first read returns "A" and the second goes to
				// GetNewId("u_user").
				if (newid == null)
				{
					IDataAccess ida = DBAccessFactory.GetDBAccess();
					return ida.GetNewId("u_user");
				}
				else
				{
					string nstr = newid;
					newid = null;
					return nstr;
				}
			}

			set
			{
				this.newid = value;
			}
		}

		/// <summary>
		/// 用条件检索数据集，用SQLWhere部分指定条件，为空则检索所有数据
		/// </summary>
		/// <param name="strWhere">SQLWhere部分的条件语句</param>
		/// <returns>检索的数据集对象</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dataview = null;
			try
			{
				string strSql = "SELECT userid,roleid,username,password,userstatus,description FROM u_user";
				// strWhere is appended verbatim after WHERE; null or empty selects every row.
				if (strWhere != null && strWhere.Length > 0)
					strSql += " WHERE " + strWhere;
				IDataAccess ida = DBAccessFactory.GetDBAccess();
				dataview = ida.QueryDataView(strSql, "u_user");
				// Only Caption changes. Columns are still indexed by their English names, which
				// UpdateRows relies on.
				if (IsShowChineseColumnName)
				{
	              dataview.Table.Columns["userid"].Caption = "用户编号";
	              dataview.Table.Columns["roleid"].Caption = "角色编号";
	              dataview.Table.Columns["username"].Caption = "用户名";
	              dataview.Table.Columns["password"].Caption = "密码";
	              dataview.Table.Columns["userstatus"].Caption = "用户状态";
	              dataview.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception ex)
			{
				// If the query itself fails, null is returned. If a caption line fails, the view
				// that was already fetched is returned.
				ProcessException("检索数据集失败", ex.Message);
			}
			return dataview;
		}
		/// <summary>
		/// retrieve ,根据主键检索
		/// </summary>

		/// <returns>检索成功则返回true；检索不成功则返回false</returns>
		public virtual bool Retrieve()
		{
			bool bResult = false;
			try
			{
				// Looks up by the current USERID. On success it overwrites all six fields, so
				// values set before the call are lost.
				string strSql = "SELECT userid,roleid,username,password,userstatus,description FROM u_user WHERE userid='" + StringConvert.ToSqlString(USERID) + "'";
				IDataAccess ida = DBAccessFactory.GetDBAccess();
				Object[] row = ida.QueryOneRecord(strSql);
				// When no row comes back, the fields are untouched and false is returned. Values
				// go through ToString, so a DBNull column becomes "" rather than null, and a later
				// Update then writes '' instead of skipping it.
				if (row != null)
				{
					USERID = row[0].ToString();
					ROLEID = row[1].ToString();
					USERNAME = row[2].ToString();
					PASSWORD = row[3].ToString();
					USERSTATUS = row[4].ToString();
					DESCRIPTION = row[5].ToString();
					bResult = true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败", ex.Message);
			}
			return bResult;
		}

		/// <summary>
		/// Gets the count by condition.
		/// </summary>
		/// <param name="strWhere">The STR where.</param>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM u_user";
				if (strWhere != null && strWhere.Length > 0)
					strSql += " WHERE " + strWhere;
				IDataAccess ida = DBAccessFactory.GetDBAccess();
				Object[] row = ida.QueryOneRecord(strSql);
				// -1 stands for no row or a failed query, which keeps it apart from a real count
				// of 0.
				if (row != null)
					return System.Convert.ToInt32(row[0].ToString());
			}
			catch (Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			return -1;
		}

		/// <summary>
		/// delete ,根据主键删除记录
		/// </summary>

		/// <returns>删除成功则返回true；删除不成功则返回false</returns>
		public virtual bool Delete()
		{
			bool bResult = false;
			// A null or empty USERID skips the delete and returns false without raising the error
			// event. Whitespace is not trimmed here.
			if (USERID != null && USERID.Length > 0)
			{
				try
				{
					string strSql = "DELETE FROM u_user WHERE userid='" + StringConvert.ToSqlString(USERID) + "'";
					IDataAccess ida = DBAccessFactory.GetDBAccess();
					ida.ExecNonQuery(strSql);
					// True means the statement ran, not that a row matched.
					bResult = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败", ex.Message);
				}
			}
			return bResult;
		}

		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			try
			{
				// With a null or empty strWhere, every row in u_user is deleted.
				string strSql = "DELETE FROM u_user";
				if (strWhere != null && strWhere.Length > 0)
					strSql += " WHERE " + strWhere;
				IDataAccess ida = DBAccessFactory.GetDBAccess();
				ida.ExecNonQuery(strSql);
				bResult = true;
			}
			catch (Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			return bResult;
		}

		/// <summary>
		/// update ,根据主键更新记录
		/// </summary>

		/// <returns>更新成功则返回true；更新不成功则返回false</returns>
		public virtual bool Update()
		{
			bool bResult = false;
			// A blank or whitespace-only key turns the call into Insert, which takes a fresh id.
			if (USERID != null && USERID.Trim().Length > 0 )
			{
				string strSql="UPDATE u_user SET ";
				if (USERID != null)
				{
					strSql += "userid='" + StringConvert.ToSqlString(USERID) + "'";
				}

				// Null properties are skipped, so callers can update just the fields they set.
				// Each later column opens with a comma because userid is always written first in
				// this branch.
				if (ROLEID != null)
				{
					strSql += ",";
					strSql += "roleid='" + StringConvert.ToSqlString(ROLEID) + "'";
				}

				if (USERNAME != null)
				{
					strSql += ",";
					strSql += "username='" + StringConvert.ToSqlString(USERNAME) + "'";
				}

				if (PASSWORD != null)
				{
					strSql += ",";
					strSql += "password='" + StringConvert.ToSqlString(PASSWORD) + "'";
				}

				if (USERSTATUS != null)
				{
					strSql += ",";
					strSql += "userstatus='" + StringConvert.ToSqlString(USERSTATUS) + "'";
				}

				if (DESCRIPTION != null)
				{
					strSql += ",";
					strSql += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}

				strSql += " WHERE userid='" + StringConvert.ToSqlString(USERID) + "'";
				try
				{
					IDataAccess ida = DBAccessFactory.GetDBAccess();
					ida.ExecNonQuery(strSql);
					bResult = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				// Insert overwrites USERID with NewID.
				bResult = Insert();
			}
			return bResult;
		}

		/// <summary>
		/// Applies a DataView's pending changes in one transaction: edited rows become UPDATE
		/// statements, added rows become INSERT statements, and deleted rows go through Delete. Any
		/// exception rolls back the whole batch.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList list = new ArrayList();
				// Keeps only names from UserEnColumn.Columns that the table has, in that array's
				// order. Missing columns are left out of every statement, and extra table columns
				// are ignored.
				for (int i =0; i < etier.business.bi.UserEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[etier.business.bi.UserEnColumn.Columns[i]] != null)
						list.Add(etier.business.bi.UserEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSql = null;
				for (int i = 0; i < dv.Count; i++)
				{
					// Edited rows with a blank key are skipped rather than updated.
					if(dv[i]["userid"].ToString().Trim().Length > 0)
					{
						strSql = "UPDATE u_user SET ";
						for (int j = 0; j < list.Count; j++)
						{
							if (j>0)
							{
								strSql += ",";
							}
							// Blank or whitespace-only values are written as SQL null; other
							// values are trimmed before quoting. For example, a username of "  "
							// gives username=null.
							if(dv[i][list[j].ToString()].ToString().Trim().Length == 0)
							{
								strSql += list[j] + "=null";
							}
							else
							{
								strSql += list[j] + "='" + StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString().Trim()) +"'";
							}
						}
						strSql += " WHERE userid='"+StringConvert.ToSqlString(dv[i]["userid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;
				for (int i = 0; i < dv.Count; i++)
				{
					strSql = "INSERT INTO u_user (";
					for (int j = 0; j < list.Count; j++)
					{
						if (j>0)
						{
							strSql += ",";
						}
						strSql += list[j];
					}
					strSql += ") VALUES (";

					// Added rows with an empty key get NewID, which is written back into the view
					// row so the caller sees it. Values in this branch are quoted as stored,
					// without the trim the update branch applies.
					if (dv[i]["userid"].ToString().Length == 0)
					{
						dv[i]["userid"] = NewID;
					}
					for (int j = 0; j < list.Count; j++)
					{
						if (j>0)
						{
							strSql += ",";
						}
						if(dv[i][list[j].ToString()].ToString().Trim().Length == 0)
						{
							strSql += "null";
						}
						else
						{
							strSql += "'" + StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString()) +"'";
						}
					}
					strSql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				// Deleted rows are readable under this filter through their original values. Each
				// key goes into IDValue, which changes this object's USERID. A false from Delete,
				// including one caused by an empty key, becomes an exception that rolls everything
				// back; that failure is logged once inside Delete and once in the catch below.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int i = 0; i < dv.Count; i++)
				{
					IDValue = dv[i]["userid"].ToString();
					if (!Delete())
						throw new Exception("删除记录失败");
				}
				// AcceptChanges is not called here, so after a successful save the view's rows
				// keep their Added, Modified and Deleted states.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
			// Runs after both success and failure, so the caller sees current rows again.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bResult;
		}

		/// <summary>
		/// insert ,插入记录
		/// </summary>

		/// <returns>插入成功则返回true；插入不成功则返回false</returns>
		public virtual bool Insert()
		{
			// Insert always replaces USERID with NewID, so a key set beforehand is discarded
			// unless it was supplied through the NewID setter.
			bool bResult = false;
			//ID 自动产生
			USERID = NewID;

			string strSql1 = "INSERT INTO u_user(";
			string strSql2 = ") VALUES (";
			if (USERID != null)
			{
				strSql1 += "userid";
				strSql2 += "'" + StringConvert.ToSqlString(USERID) + "'";
			}

			if (ROLEID != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "roleid";
				strSql2 += "'" + StringConvert.ToSqlString(ROLEID) + "'";
			}

			if (USERNAME != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "username";
				strSql2 += "'" + StringConvert.ToSqlString(USERNAME) + "'";
			}

			if (PASSWORD != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "password";
				strSql2 += "'" + StringConvert.ToSqlString(PASSWORD) + "'";
			}

			if (USERSTATUS != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "userstatus";
				strSql2 += "'" + StringConvert.ToSqlString(USERSTATUS) + "'";
			}

			if (DESCRIPTION != null)
			{
				strSql1 += ",";
				strSql2 += ",";
				strSql1 += "description";
				strSql2 += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			// For example, a generated id, USERNAME li and the rest null give INSERT INTO
			// u_user(userid,username) VALUES ('id','li'), with each value passed through
			// ToSqlString.
			string strSql = strSql1 + strSql2 + ")";
			try
			{
				IDataAccess ida = DBAccessFactory.GetDBAccess();
				ida.ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败", ex.Message);
			}

			return bResult;
		}

		/// <summary>
		/// Inserts every row the view currently exposes, whatever its row state, in one
		/// transaction. It uses the same column selection and blank-to-null rule as UpdateRows.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList list = new ArrayList();
				for (int i =0; i < etier.business.bi.UserEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[etier.business.bi.UserEnColumn.Columns[i]] != null)
						list.Add(etier.business.bi.UserEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					for (int i = 0; i < dv.Count; i++)
					{
						string strSql = "INSERT INTO u_user (";
						{
							for (int j = 0; j < list.Count; j++)
							{
								if (j>0)
								{
									strSql += ",";
								}
								strSql += list[j];
							}
						}
						strSql += ") VALUES (";
						// DBNull is not null but has an empty ToString, so the length test catches
						// it and the row receives NewID.
						if (dv[i]["userid"] == null || dv[i]["userid"].ToString().Length == 0)
						{
							dv[i]["userid"] = NewID;
						}
						for (int j = 0; j < list.Count; j++)
						{
							if (j>0)
							{
								strSql += ",";
							}
							if(dv[i][list[j].ToString()].ToString().Trim().Length == 0)
							{
								strSql += "null";
							}
							else
							{
								strSql += "'" + StringConvert.ToSqlString(dv[i][list[j].ToString()].ToString()) +"'";
							}
						}
						strSql += ")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				// Row states are left as they were; DefaultVersionBO's version calls AcceptChanges
				// at this point.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult = true;
			}
			catch(Exception ex)
			{
				// Rolls back every INSERT of this batch.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}
			return bResult;
		}

		#endregion
	}
}
