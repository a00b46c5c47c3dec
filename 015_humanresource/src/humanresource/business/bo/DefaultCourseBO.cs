/*
 * Maps one row of the t_course table (five string columns keyed by courseid) onto an object and
 * reads or writes it by building SQL text that is run through the shared database access object
 * from DBAccessFactory. Retrieve, Update, Insert and Delete work from the object's own properties.
 * QueryByCondition, UpdateRows and InsertRows work on a DataView, so a caller can edit rows in a
 * view and write them back inside one transaction. COURSEID and IDValue share one key field, and
 * NewID supplies either a preset id once or a freshly generated one. Errors caught in the methods'
 * try blocks are reported through FireBusinessError and become a false, null or -1 return instead
 * of an exception.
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
	public class DefaultCourseBO : DefaultCourseBI
	{
		private string courseid;
		private string coursename;
		private string coursetype;
		private string description;
		private string documentid;

		/// <summary>
		/// Holds an id preset through NewID; the next NewID read hands it out and then clears it.
		/// </summary>
		private string newid;

		/// <summary>
		/// Raised by ProcessException for each caught failure; the constructor subscribes
		/// OnFireBusinessError, so every instance has at least the logging handler attached.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		public DefaultCourseBO()
		{
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		protected void ProcessException( string strOperateInfo, string strErrMsg)
		{
			// The event args receive the error message first and the operation description second,
			// the reverse of this method's parameter order.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only the error message is logged; the operation description carried in the args is
			// not written.
			Log.AddLog(e.ErrMsg);
		}

		//表的字段属性
		#region 获取/设置 课程编号
		public string COURSEID
		{
			get
			{
				return courseid;
			}
			set
			{
				courseid = value;
			}
		}
		#endregion

		#region 获取/设置 课程名称
		public string COURSENAME
		{
			get
			{
				return coursename;
			}
			set
			{
				coursename = value;
			}
		}
		#endregion

		#region 获取/设置 课程类型
		public string COURSETYPE
		{
			get
			{
				return coursetype;
			}
			set
			{
				coursetype = value;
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

		#region 获取/设置 文档编号
		public string DOCUMENTID
		{
			get
			{
				return documentid;
			}
			set
			{
				documentid = value;
			}
		}
		#endregion

		//限制相关
		#region 获取/设置 列名是否显示为汉语
		private bool bChinese = true;
		/// <summary>
		/// Defaults to true, which makes QueryByCondition give the returned table's columns Chinese
		/// captions; the column names themselves stay unchanged.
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
		/// Reads and writes the same field as COURSEID; UpdateRows sets it before each Delete call,
		/// so after deleting rows the object's key holds the last deleted id.
		/// </summary>
		public string IDValue
		{
			get
			{
				return courseid;
			}
			set 
			{
				courseid = value;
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
					// No preset is waiting, so each read asks the database layer for a fresh id
					// for t_course.
					return DBAccessFactory.GetDBAccess().GetNewId("t_course");
				}
				else
				{
					string strTmp = newid;
					// Cleared so the preset is used only once: after setting NewID to "C9", the
					// first read returns "C9" and the second goes back to the generator.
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
				string strSql = "SELECT courseid,coursename,coursetype,description,documentid FROM t_course";
				// A null or empty condition leaves off the WHERE clause, so every row comes back;
				// strWhere is appended as raw SQL text.
				if ((strWhere != null) && (strWhere.Length > 0))
				{
					strSql += " WHERE " + strWhere;
				}
                                // If this query throws, the catch below reports it and null is
                                // returned.
                                dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_course");
                                if (IsShowChineseColumnName)
                                {
                                        dv.Table.Columns["courseid"].Caption = "课程编号";
                                        dv.Table.Columns["coursename"].Caption = "课程名称";
                                        dv.Table.Columns["coursetype"].Caption = "课程类型";
                                        dv.Table.Columns["description"].Caption = "备注";
                                        dv.Table.Columns["documentid"].Caption = "文档编号";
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
		/// Looks up the row whose courseid equals COURSEID and copies its five columns, in SELECT
		/// order, into the properties; returns false when no row matches or the query fails,
		/// leaving the properties as they were.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bSuccess = false;
			try
			{
				string strSql = "SELECT courseid,coursename,coursetype,description,documentid FROM t_course WHERE courseid='" + StringConvert.ToSqlString(COURSEID) + "'";
				object[] objValue = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (objValue != null)
				{
					// ToString turns database nulls into empty strings, so after a successful
					// Retrieve no property is null and a later Update writes every column.
					COURSEID = objValue[0].ToString();
					COURSENAME = objValue[1].ToString();
					COURSETYPE = objValue[2].ToString();
					DESCRIPTION = objValue[3].ToString();
					DOCUMENTID = objValue[4].ToString();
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
		/// Returns the row count for the optional condition, or -1 when the query fails or returns
		/// no record, so callers must tell -1 apart from 0.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_course";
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
			// Without a key no statement is sent and false is returned.
			if (COURSEID != null && COURSEID.Length > 0)
			{
				try
				{
					string strSql = "DELETE FROM t_course WHERE courseid='" + StringConvert.ToSqlString(COURSEID) + "'";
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
				string strSql = "DELETE FROM t_course";
				// A null or empty strWhere adds no WHERE clause, so the statement deletes every
				// row of t_course.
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
		/// Updates the row keyed by COURSEID, or inserts a new one when the key is blank after
		/// trimming.
		/// </summary>
		public virtual bool Update()
		{
			bool bSuccess = false;
			if ((COURSEID != null) && (COURSEID.Trim().Length > 0))
			{
				string strSql = "UPDATE t_course SET ";

				// The key is always written first, since the outer check already holds, so every
				// later field can start with a comma; with key "C1" and only COURSENAME = "Math"
				// set, the text is UPDATE t_course SET courseid='C1',coursename='Math' WHERE
				// courseid='C1'.
				if ((COURSEID != null) && (COURSEID.Trim().Length > 0))
				{ 
					strSql += "courseid='" + StringConvert.ToSqlString(COURSEID) + "'";
				}
				// A null property leaves its column unchanged, while an empty string overwrites it
				// with ''.
				if (COURSENAME!=null)
				{ 
					strSql += ",";
					strSql += "coursename='" + StringConvert.ToSqlString(COURSENAME) + "'";
				}
				if (COURSETYPE!=null)
				{ 
					strSql += ",";
					strSql += "coursetype='" + StringConvert.ToSqlString(COURSETYPE) + "'";
				}
				if (DESCRIPTION!=null)
				{ 
					strSql += ",";
					strSql += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				if (DOCUMENTID!=null)
				{ 
					strSql += ",";
					strSql += "documentid='" + StringConvert.ToSqlString(DOCUMENTID) + "'";
				}
				strSql += " WHERE courseid='" + StringConvert.ToSqlString(COURSEID) + "'";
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
				// A blank key turns the call into Insert, which replaces COURSEID with an id from
				// NewID.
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
				// The column list comes from CourseEnColumn.Columns, leaves out the key and drops
				// names the view's table lacks, so a view over fewer columns only writes those.
				for (i = 0; i < CourseEnColumn.Columns.Length; i ++)
				{
					if (CourseEnColumn.Columns[i] != "courseid" && dv.Table.Columns[CourseEnColumn.Columns[i]] != null)
					{
						arrColumns.Add(CourseEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// First pass covers only rows edited since the last AcceptChanges; unchanged rows
				// send nothing.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for (int j = 0; j < dv.Count; j ++)
				{
					// Modified rows whose key is blank are skipped, not inserted.
					if (dv[j]["courseid"].ToString().Trim().Length > 0)
					{
						string strSql = "UPDATE t_course SET ";
						for (int k = 0; k < arrColumns.Count; k ++)
						{
							if (k > 0)
								strSql += ",";
							// Values are trimmed, and a blank value is stored as null rather than
							// ''.
							if (dv[j][arrColumns[k].ToString()].ToString().Trim().Length == 0)
								strSql += arrColumns[k] + "=null";
							else
								strSql += arrColumns[k] + "='" + StringConvert.ToSqlString(dv[j][arrColumns[k].ToString()].ToString().Trim()) + "'";
						}
						strSql += " WHERE courseid='" + StringConvert.ToSqlString(dv[j]["courseid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery( strSql);
					}
				}
				// Second pass covers rows added to the table; one id per added row is fetched even
				// when some rows already carry a key.
				dv.RowStateFilter = DataViewRowState.Added;
				if (dv.Count > 0)
				{
					string[] newids = DBAccessFactory.GetDBAccess().GetNewIds("t_course", dv.Count);
					for (int j = 0; j < dv.Count; j ++)
					{
						string strSql = "INSERT INTO t_course (courseid";
						for (int k = 0; k < arrColumns.Count; k ++)
						{
							strSql += ",";
							strSql += arrColumns[k];
						}
						// Only rows with an empty key take newids[j], and the id is written back
						// into the row so the caller sees it after the save.
						if (dv[j]["courseid"].ToString().Length == 0)
						{
							dv[j]["courseid"] = newids[j]; 
						}
						strSql += ") VALUES ('" + StringConvert.ToSqlString(dv[j]["courseid"].ToString()) + "'" ;
						for (int k = 0; k < arrColumns.Count; k ++)
						{
							strSql += ",";
							// Blankness is judged on the trimmed value, but non-blank values are
							// inserted untrimmed, unlike in the update pass.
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
				// Third pass covers rows removed from the table; under the Deleted filter the view
				// shows their original values, which supplies each key.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int k = 0; k < dv.Count; k++)
				{
					IDValue = dv[k]["courseid"].ToString();
					// Delete reports its own errors and returns false, so throwing here sends
					// control to the catch and rolls back all three passes.
					if (!Delete()) throw new Exception("删除记录失败");
				}

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Accepting the saved changes resets the row states, so a second call does not
				// resend the same rows.
				dv.Table.AcceptChanges();
				bSuccess = true;
				
			}
			catch (Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", e.Message);
			}
			// The filter is restored on both success and failure, so the caller's view shows the
			// current rows again.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bSuccess;
		}
		#endregion

		#region 将本对象中的非空字段插入数据库中的一条记录
		public virtual bool Insert()
		{
			bool bSuccess = false;
			// Always takes the key from NewID, overwriting any COURSEID already set; to insert
			// under a chosen key, assign it to NewID first.
			COURSEID = NewID;
			string strSql = "INSERT INTO t_course(";
			string strValue = ") VALUES (";
			// The column and value lists are built side by side, and null properties are left out
			// of both.
			if ((COURSEID != null) && (COURSEID.Trim().Length > 0))
			{ 
				strSql += "courseid";
				strValue += "'" + StringConvert.ToSqlString(COURSEID) + "'";
			}
			if (COURSENAME!=null)
			{ 
				strSql += ",";
				strValue += ",";
				strSql += "coursename";
				strValue += "'" + StringConvert.ToSqlString(COURSENAME) + "'";
			}
			if (COURSETYPE!=null)
			{ 
				strSql += ",";
				strValue += ",";
				strSql += "coursetype";
				strValue += "'" + StringConvert.ToSqlString(COURSETYPE) + "'";
			}
			if (DESCRIPTION!=null)
			{ 
				strSql += ",";
				strValue += ",";
				strSql += "description";
				strValue += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if (DOCUMENTID!=null)
			{ 
				strSql += ",";
				strValue += ",";
				strSql += "documentid";
				strValue += "'" + StringConvert.ToSqlString(DOCUMENTID) + "'";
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
				// On failure the key is cleared, so the object does not keep an id for a row that
				// was never written.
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
			// A null or empty view counts as failure rather than as nothing to do.
			if (dv == null || dv.Count == 0)
			{
				return false;
			}
			try
			{
				ArrayList arrColumns = new ArrayList();
				// Ids for every visible row are fetched before the transaction opens, whether or
				// not a row already carries a key.
				string[] newids = DBAccessFactory.GetDBAccess().GetNewIds("t_course", dv.Count);
				for (int i = 0; i < CourseEnColumn.Columns.Length; i ++)
				{
					// Unlike UpdateRows, the key column stays in the list, in the position
					// CourseEnColumn.Columns gives it.
					if (dv.Table.Columns[CourseEnColumn.Columns[i]] != null)
					{
						arrColumns.Add(CourseEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();

				// Every row visible through the view's current filter is inserted, whatever its
				// row state.
				for (int j = 0; j < dv.Count; j ++)
				{
					string strSql = "INSERT INTO t_course (";
					for (int k = 0; k < arrColumns.Count; k ++)
					{
						if (k > 0)
							strSql += ",";
						strSql += arrColumns[k];
					}
					strSql += ") VALUES (";
					// A row with a blank key takes the pre-fetched id at the same index, written
					// into the row before its values are read.
					if ((dv[j]["courseid"]==null) || (dv[j]["courseid"].ToString().Length == 0))
					{
						dv[j]["courseid"] = newids[j];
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
				// The added rows are accepted after the commit, so later UpdateRows calls treat
				// them as unchanged.
				dv.Table.AcceptChanges();
				bSuccess = true;
				
			}
			catch (Exception e)
			{
				// Any failing statement rolls back every insert of this call.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", e.Message);
			}
			return bSuccess;
		}
		#endregion
	}//end DefaultCourseBO
}
