/*
 * Maps one row of the s_querynode table to nine string properties and reads and writes that table
 * with SQL text built from those properties, from caller-supplied WHERE fragments, or from the row
 * states of a DataView. Retrieve and Delete key on QUERYNODEID. Update uses the same key but falls
 * back to Insert when it is blank, and Insert takes its key from NewID. UpdateRows and InsertRows
 * wrap their statements in one BeginTransaction/EndTransaction pair. Failures in the data-access
 * calls are caught and reported through ProcessException, so callers see false, -1 or null rather
 * than an exception.
 */
using System;
using etier.business.common;
using etier.business.bi;
using etier.util;
using System.Collections;
using System.Data;
using etier.db;
namespace etier.business.bo
{
	public class DefaultQueryNodeBO: DefaultQueryNodeBI,BusinessInterface
	{
		#region 统一定义业务异常事件
		/// <summary>
		/// Raised by ProcessException for every caught failure; the constructor subscribes
		/// OnFireBusinessError, so each failure is at least written to the log.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Central failure path for the catch blocks in this class. BusinessErrorEventArgs receives
		/// the message first and the operation label second, the reverse of this method's parameter
		/// order.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		/// <summary>
		/// Default handler; only ErrMsg is logged and the operation label carried in the event args
		/// is not written.
		/// </summary>
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		#endregion
		
		#region 构造函数
		public DefaultQueryNodeBO()
		{
			// Subscribing here gives FireBusinessError a handler from construction on, so
			// ProcessException can invoke it directly.
			FireBusinessError +=new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion
		
		#region 数据类属性		
		/// <summary>
		/// Backing fields for the s_querynode columns of the same names. Update and Insert treat
		/// null as "not set" and leave that column out of their SQL, whereas an empty string is
		/// written as ''.
		/// </summary>
		private string querynodeid;
		private string querynodename;
		private string queryname;
		private string tablename;
		private string fieldname;
		private string fieldtype;
		private string kindname;
		private string querydialog;
		private string isvisible;

		public string QUERYNODEID
		{
			set { querynodeid = value; } 
			get { return querynodeid; }
		}
		
		public string QUERYNODENAME
		{
			set { querynodename = value; } 
			get { return querynodename; }
		}
		
		public string QUERYNAME
		{
			set { queryname = value; } 
			get { return queryname; }
		}
		
		public string TABLENAME
		{
			set { tablename = value; } 
			get { return tablename; }
		}
		
		public string FIELDNAME
		{
			set { fieldname = value; } 
			get { return fieldname; }
		}
		
		public string FIELDTYPE
		{
			set { fieldtype = value; } 
			get { return fieldtype; }
		}
		
		public string KINDNAME
		{
			set { kindname = value; } 
			get { return kindname; }
		}
		
		public string QUERYDIALOG
		{
			set { querydialog = value; } 
			get { return querydialog; }
		}
		
		public string ISVISIBLE
		{
			set { isvisible = value; } 
			get { return isvisible; }
		}

		#endregion
		
		#region Internal Attributes	
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns this
		/// off.
		/// </summary>
		private bool bChinese = true;
		/// <summary>
		/// 是否返回中文字段名
		/// </summary>
		public bool IsShowChineseColumnName 
		{
			get { return bChinese; }
			set { bChinese = value; }
		}
		#endregion

		#region IBusinessComponent 成员
		/// <summary>
		/// 主键标志属性
		/// </summary>
		public string IDValue
		{
			// Alias over the same field as QUERYNODEID; UpdateRows sets it before calling Delete
			// for each removed row.
			get{ return querynodeid; }
			set{ querynodeid = value; }
		}

		/// <summary>
		/// One-shot override for NewID: a value assigned here is handed out by the next read only.
		/// </summary>
		private string newid = null;
		public virtual string NewID
		{
			// Example: after NewID = "A", the first read returns "A" and clears the field, and the
			// second read asks GetNewId("s_querynode") for a fresh key. Without an assignment,
			// every read goes to the database.
			get
			{ 
				if (newid==null)
				{
					return  DBAccessFactory.GetDBAccess().GetNewId("s_querynode"); 
				}
				else
				{
					string tmpid = newid;
					newid = null;
					return tmpid;
				}
			}
			set
			{
				newid = value;
			}
		}

		/// <summary>
		/// 根据指定条件检索数据集
		/// </summary>
		/// <param name="strWhere">where条件</param>
		/// <returns>相应的数据集对象</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView result = null;

			try
			{
				string strSql = "SELECT querynodeid,querynodename,queryname,tablename,fieldname,fieldtype,kindname,querydialog,isvisible FROM s_querynode";

				// A null or empty strWhere selects the whole table; otherwise the text is appended
				// after WHERE unchanged, so it must be valid SQL for this table.
				if (strWhere!=null && strWhere.Length>0)
				{
					strSql += " WHERE " + strWhere;
				}
				result = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"s_querynode");

				// Only Caption changes; ColumnName keeps the database name, so code that indexes
				// columns by name is unaffected.
				if (this.IsShowChineseColumnName)
				{
					result.Table.Columns["querynodeid"].Caption = "查询节点编号";
					result.Table.Columns["querynodename"].Caption = "查询节点名称";
					result.Table.Columns["queryname"].Caption = "查询名称";
					result.Table.Columns["tablename"].Caption = "表名";
					result.Table.Columns["fieldname"].Caption = "字段名";
					result.Table.Columns["fieldtype"].Caption = "字段类型编号";
					result.Table.Columns["kindname"].Caption = "大类名称";
					result.Table.Columns["querydialog"].Caption = "对话框类型";
					result.Table.Columns["isvisible"].Caption = "是否显示";
				}
			}
			catch(Exception ex)
			{
				// On failure result stays null, so callers must check for null before using the
				// view.
				ProcessException("检索数据集失败",ex.Message);
			}
			return result;

		}

	
		/// <summary>
		/// 主键检索详细记录
		/// </summary>
		/// <returns>是否检索成功</returns>
		public virtual bool Retrieve()
		{	
			bool bResult = false;

			try
			{
				// Reads the row whose key equals the current QUERYNODEID, which must be set
				// beforehand.
				string strSQL = "SELECT querynodeid,querynodename,queryname,tablename,fieldname,fieldtype,kindname,querydialog,isvisible FROM s_querynode WHERE querynodeid='" + StringConvert.ToSqlString(this.QUERYNODEID) + "'";
				object[] objResult = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				// When QueryOneRecord returns null, the properties keep their old values and false
				// is returned. Indexes 0 to 8 follow the SELECT column order, and a DBNull becomes
				// an empty string through ToString. After a successful Retrieve no property is
				// null, so a later Update writes every column.
				if( objResult != null)
				{
					QUERYNODEID=objResult[0].ToString();
					QUERYNODENAME=objResult[1].ToString();
					QUERYNAME=objResult[2].ToString();
					TABLENAME=objResult[3].ToString();
					FIELDNAME=objResult[4].ToString();
					FIELDTYPE=objResult[5].ToString();
					KINDNAME=objResult[6].ToString();
					QUERYDIALOG=objResult[7].ToString();
					ISVISIBLE=objResult[8].ToString();
					bResult = true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}

			return bResult;
		}


		/// <summary>
		/// 根据条件返回记录数
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns>记录数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string sql = "SELECT COUNT(*) FROM s_querynode";
				if (strWhere != null && strWhere.Length >0 )
				{
					sql += " WHERE " + strWhere;
				}
				// The count is read from the first column of the result row. -1 is returned both
				// when no row comes back and when the query fails, which keeps it apart from a
				// real count of 0.
				object[] objResult = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if( objResult != null)
				{
					return Convert.ToInt32(objResult[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}

			return -1;
		}

		/// <summary>
		/// 主键删除操作
		/// </summary>
		/// <returns>是否删除成功</returns>
		public virtual bool Delete()
		{	
			bool bResult = false;

			// A null or empty key sends no statement and returns false without raising
			// FireBusinessError.
			if (this.QUERYNODEID!=null && this.QUERYNODEID.Length>0)
			{
				try
				{
					string strSQL = "DELETE FROM s_querynode WHERE querynodeid='" + StringConvert.ToSqlString(this.QUERYNODEID) + "'";
					// True is returned once ExecNonQuery completes without an exception, even if
					// no row matched the key.
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL); 

					bResult = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}

			return bResult;
		}

		/// <summary>
		/// 根据where条件删除指定的记录
		/// </summary>
		/// <param name="strWhere">删除条件</param>
		/// <returns>是否删除成功</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			try
			{
				string sql = "DELETE FROM s_querynode";
				// With a null or empty strWhere the statement has no WHERE clause and removes
				// every row of s_querynode.
				if (strWhere != null && strWhere.Length >0 )
				{
					sql += " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				bResult = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}

			return bResult;
		}

		/// <summary>
		/// 根据主键更新操作
		/// </summary> 
		/// <returns>是否更新成功</returns>
		public virtual bool Update()
		{	
			bool bResult = false;

			// A blank or whitespace-only key means a new record, so the else branch hands over to
			// Insert, which assigns a key from NewID.
			if (this.QUERYNODEID!=null && this.QUERYNODEID.Trim().Length>0)
			{
				string strSql = "UPDATE s_querynode SET ";

				// The key is written first as querynodeid set to its own value. Every following
				// assignment can then start with a comma, and the key itself does not change.
				if (this.QUERYNODEID != null && this.QUERYNODEID.Trim().Length>0)
				{
					strSql += "querynodeid='" + StringConvert.ToSqlString(this.QUERYNODEID) + "'";
				}

				// Null properties are left out, so their columns keep their stored values; an
				// empty string is written as ''.
				if(this.QUERYNODENAME!=null)
				{
					strSql += ",";
					strSql += "querynodename='" + StringConvert.ToSqlString(this.QUERYNODENAME) + "'";
				}

				if(this.QUERYNAME!=null)
				{
					strSql += ",";
					strSql += "queryname='" + StringConvert.ToSqlString(this.QUERYNAME) + "'";
				}

				if(this.TABLENAME!=null)
				{
					strSql += ",";
					strSql += "tablename='" + StringConvert.ToSqlString(this.TABLENAME) + "'";
				}

				if(this.FIELDNAME!=null)
				{
					strSql += ",";
					strSql += "fieldname='" + StringConvert.ToSqlString(this.FIELDNAME) + "'";
				}

				if(this.FIELDTYPE!=null)
				{
					strSql += ",";
					strSql += "fieldtype='" + StringConvert.ToSqlString(this.FIELDTYPE) + "'";
				}

				if(this.KINDNAME!=null)
				{
					strSql += ",";
					strSql += "kindname='" + StringConvert.ToSqlString(this.KINDNAME) + "'";
				}

				if(this.QUERYDIALOG!=null)
				{
					strSql += ",";
					strSql += "querydialog='" + StringConvert.ToSqlString(this.QUERYDIALOG) + "'";
				}

				if(this.ISVISIBLE!=null)
				{
					strSql += ",";
					strSql += "isvisible='" + StringConvert.ToSqlString(this.ISVISIBLE) + "'";
				}

			
				// Example: key "7" with only QUERYNODENAME set to "N" gives UPDATE s_querynode SET
				// querynodeid='7',querynodename='N' WHERE querynodeid='7', with each value passed
				// through StringConvert.ToSqlString.
				strSql += " WHERE querynodeid='" + StringConvert.ToSqlString(this.QUERYNODEID) + "'";

				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);          
					bResult = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				bResult = Insert();
			}

			return bResult;
		}

		/// <summary>
		/// 根据主键批量更新操作
		/// </summary>
		/// <param name="dv">需要更新的数据集</param>
		/// <returns>是否更新成功</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;

			try
			{
				// Keeps only those names from QueryNodeEnColumn.Columns that the view's table
				// actually has. The same list, in that array's order, drives both the UPDATE and
				// INSERT statements below.
				ArrayList columnArray = new ArrayList();
				for (int i=0;i<QueryNodeEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[QueryNodeEnColumn.Columns[i]] != null)
					{
						columnArray.Add(QueryNodeEnColumn.Columns[i]);
					}
				}

				// All updates, inserts and deletes below run between this call and
				// EndTransaction(true); any exception jumps to the catch, which calls
				// EndTransaction(false) instead.
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//修改操作
				string sql = null;
				// Pass 1 sees only modified rows and skips those with a blank querynodeid. A value
				// that is blank after trimming is written as SQL null; other values are trimmed
				// before quoting.
				dv.RowStateFilter = System.Data.DataViewRowState.ModifiedCurrent;
				for (int j=0;j<dv.Count;j++)
				{
					if (dv[j]["querynodeid"].ToString().Trim().Length!=0)
					{
						sql = "UPDATE s_querynode SET ";
						for (int i=0;i<columnArray.Count;i++)
						{
							if (i>0) sql += ",";
							if (dv[j][columnArray[i].ToString()].ToString().Trim().Length == 0)
							{
								sql += columnArray[i] + "=null"; 
							}
							else
							{
								sql += columnArray[i] + "='" + StringConvert.ToSqlString(dv[j][columnArray[i].ToString()].ToString().Trim()) + "'";
							}
						}
						sql += " WHERE querynodeid='" + StringConvert.ToSqlString(dv[j]["querynodeid"].ToString()) + "'";

						DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}
				}

				//增加操作
				dv.RowStateFilter = System.Data.DataViewRowState.Added;
				for (int i=0;i<dv.Count;i++)
				{
					sql = "INSERT INTO s_querynode (";

					for (int j=0;j<columnArray.Count;j++)
					{
						if (j>0) sql += ",";
						sql += columnArray[j]; 
					}

					sql += ") VALUES (";

					// An empty key is filled from NewID before the values are built. The generated
					// key then stays in the DataView row and goes into the VALUES list when
					// querynodeid is among the listed columns.
					if (dv[i]["querynodeid"].ToString().Length == 0)
					{
						dv[i]["querynodeid"] = NewID;
					}

					for (int j=0;j<columnArray.Count;j++)
					{
						if (j>0) sql += ",";
						// As in pass 1, blank values become null, but non-blank values are
						// inserted without trimming.
						if (dv[i][columnArray[j].ToString()].ToString().Trim().Length == 0)
						{
							sql += "null";  
						}
						else
						{
							sql += "'"+ StringConvert.ToSqlString(dv[i][columnArray[j].ToString()].ToString()) + "'";
						}
					}
					sql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}

				//删除操作
				dv.RowStateFilter = System.Data.DataViewRowState.Deleted;
				// Pass 3 deletes each removed row by key through Delete. Delete catches its own
				// exception and returns false, so this explicit throw is what sends a failed
				// delete to the catch and EndTransaction(false). A removed row with an empty key
				// also makes Delete return false and so aborts the whole batch.
				for (int i=0;i<dv.Count;i++)
				{
					this.IDValue = dv[i]["querynodeid"].ToString();
					if (!this.Delete()) throw new Exception("删除记录失败");
				}	
		
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Runs on both success and failure so the view shows current rows again. No
			// AcceptChanges is called, so the saved changes remain pending in the DataView.
			dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
			return bResult;
		}


		/// <summary>
		/// 插入一条记录
		/// </summary> 
		/// <returns>是否插入成功</returns>
		public virtual bool Insert()
		{	
			bool bResult = false;

			// The existing key is always replaced with NewID, so a caller who needs a specific key
			// assigns it to NewID before calling Insert.
			this.QUERYNODEID = NewID;
			string strInsertSQL = "INSERT INTO s_querynode(";
			string strValuesSQL = ") VALUES (";

			if (this.QUERYNODEID != null && this.QUERYNODEID.Trim().Length>0)
			{
				strInsertSQL += "querynodeid";
				strValuesSQL += "'" + StringConvert.ToSqlString(this.QUERYNODEID) + "'";
			}

			// Null properties are left out of both the column list and the VALUES list, which stay
			// in step because a comma is added to each.
			if(this.QUERYNODENAME!=null)
			{
				strInsertSQL += ",";
				strValuesSQL += ",";
				strInsertSQL += "querynodename";
				strValuesSQL += "'" + StringConvert.ToSqlString(this.QUERYNODENAME)+"'";
			}

			if(this.QUERYNAME!=null)
			{
				strInsertSQL += ",";
				strValuesSQL += ",";
				strInsertSQL += "queryname";
				strValuesSQL += "'" + StringConvert.ToSqlString(this.QUERYNAME)+"'";
			}

			if(this.TABLENAME!=null)
			{
				strInsertSQL += ",";
				strValuesSQL += ",";
				strInsertSQL += "tablename";
				strValuesSQL += "'" + StringConvert.ToSqlString(this.TABLENAME)+"'";
			}

			if(this.FIELDNAME!=null)
			{
				strInsertSQL += ",";
				strValuesSQL += ",";
				strInsertSQL += "fieldname";
				strValuesSQL += "'" + StringConvert.ToSqlString(this.FIELDNAME)+"'";
			}

			if(this.FIELDTYPE!=null)
			{
				strInsertSQL += ",";
				strValuesSQL += ",";
				strInsertSQL += "fieldtype";
				strValuesSQL += "'" + StringConvert.ToSqlString(this.FIELDTYPE)+"'";
			}

			if(this.KINDNAME!=null)
			{
				strInsertSQL += ",";
				strValuesSQL += ",";
				strInsertSQL += "kindname";
				strValuesSQL += "'" + StringConvert.ToSqlString(this.KINDNAME)+"'";
			}

			if(this.QUERYDIALOG!=null)
			{
				strInsertSQL += ",";
				strValuesSQL += ",";
				strInsertSQL += "querydialog";
				strValuesSQL += "'" + StringConvert.ToSqlString(this.QUERYDIALOG)+"'";
			}

			if(this.ISVISIBLE!=null)
			{
				strInsertSQL += ",";
				strValuesSQL += ",";
				strInsertSQL += "isvisible";
				strValuesSQL += "'" + StringConvert.ToSqlString(this.ISVISIBLE)+"'";
			}

		
			// Example: key "9" with only QUERYNODENAME set to "N" gives INSERT INTO
			// s_querynode(querynodeid,querynodename) VALUES ('9','N'), with values passed through
			// ToSqlString.
			strInsertSQL += strValuesSQL + ")";

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strInsertSQL);   
				bResult = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}		

			return bResult;
		}
		

		/// <summary>
		/// 批量插入记录操作
		/// </summary>
		/// <param name="dv">需要插入的数据集</param>
		/// <returns>是否批量插入成功</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;

			try
			{
				// Same column selection as in UpdateRows.
				ArrayList columnArray = new ArrayList();
				for (int i=0;i<QueryNodeEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[QueryNodeEnColumn.Columns[i]] != null)
					{
						columnArray.Add(QueryNodeEnColumn.Columns[i]);
					}
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();

				//增加操作
				for (int i=0;i<dv.Count;i++)
				{
					// Every row visible through the view under its current RowStateFilter is
					// inserted, whether it is new, modified or unchanged.
					string sql = "INSERT INTO s_querynode (";

					for (int j=0;j<columnArray.Count;j++)
					{
						if (j>0) sql += ",";
						sql += columnArray[j]; 
					}

					sql += ") VALUES (";

					// Missing keys come from NewID one row at a time, so each is a separate
					// GetNewId call unless NewID was assigned beforehand.
					if (dv[i]["querynodeid"] == null || dv[i]["querynodeid"].ToString().Length == 0)
					{
						dv[i]["querynodeid"] = NewID;
					}

					for (int j=0;j<columnArray.Count;j++)
					{
						if (j>0) sql += ",";
						if (dv[i][columnArray[j].ToString()].ToString().Trim().Length == 0)
						{
							sql += "null";  
						}
						else
						{
							sql += "'"+ StringConvert.ToSqlString(dv[i][columnArray[j].ToString()].ToString()) + "'";
						}
					}
					sql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
		
				// No AcceptChanges follows, so the rows keep their states after a successful
				// batch.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}

			return bResult;
		}

		#endregion
		
	}
}
