/*
 * Keeps temporary shift records in table t_tempshift by building SQL strings and running them
 * through the database access object from DBAccessFactory. An instance holds one record's columns
 * as strings. Retrieve loads them from the row named by TEMPSHIFTID, Update and Delete act on that
 * row, and Insert writes them as a new row under a newly drawn ID. UpdateRows and InsertRows
 * instead apply a whole DataView inside one transaction. Failures are caught and passed through
 * ProcessException to the FireBusinessError event, which logs them; callers see false, -1 or null
 * rather than an exception.
 */
using System;
using System.Collections;
using System.Data;

using att.business.bi;
using etier.business;
using etier.util;
using etier.db;

namespace att.business.bo
{
    public class DefaultTempShiftBO : DefaultTempShiftBI
    {
		/// <summary>
		/// Column values are kept as strings. Null means not set, and Update and Insert then leave
		/// that column out.
		/// </summary>
		private string tempshiftid;
		private string employeeid;
		private string startdate;
		private string enddate;
		private string attclassid;
		private string countovertime;
		private string description;
		/// <summary>
		/// An ID preset through NewID's setter. The getter hands it out once and then clears it.
		/// </summary>
		private string newid;
		private bool bChinese = true;

		public event BusinessErrorEventHandler FireBusinessError;

		public DefaultTempShiftBO()
		{
			// Subscribing the logging handler here means FireBusinessError always has at least one
			// handler when ProcessException raises it.
			this.FireBusinessError +=new BusinessErrorEventHandler(OnFireBusinessError);
		}
		//对外发布错误信息
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The event arguments take the message first and the operation second, the reverse of
			// this method's parameter order.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		//错误信息处理，比如在此处加入写日志的方法
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Only the error message reaches the log; the operation text is dropped here.
			Log.AddLog(e.ErrMsg);
		}
		
		#region 列的属性操作
		/// <summary>
		/// 临时排班编号属性（实现对数据字段的直接操作）
		/// 根据实际需要决定该属性是否可写
		/// </summary>
		public string TEMPSHIFTID
		{
			set{tempshiftid=value;}
			get{return tempshiftid;}
		}
		
		/// <summary>
		/// 员工编号属性（实现对数据字段的直接操作）
		/// 根据实际需要决定该属性是否可写
		/// </summary>
		public string EMPLOYEEID
		{
			set{employeeid=value;}
			get{return employeeid;}
		}
		
		/// <summary>
		/// 开始日期属性（实现对数据字段的直接操作）
		/// 根据实际需要决定该属性是否可写
		/// </summary>
		public string STARTDATE
		{
			set{startdate=value;}
			get{return startdate;}
		}
		
		/// <summary>
		/// 结束日期属性（实现对数据字段的直接操作）
		/// 根据实际需要决定该属性是否可写
		/// </summary>
		public string ENDDATE
		{
			set{enddate=value;}
			get{return enddate;}
		}
		
		/// <summary>
		/// 时段编号属性（实现对数据字段的直接操作）
		/// 根据实际需要决定该属性是否可写
		/// </summary>
		public string ATTCLASSID
		{
			set{attclassid=value;}
			get{return attclassid;}
		}
		
		/// <summary>
		/// 加班分数属性（实现对数据字段的直接操作）
		/// 根据实际需要决定该属性是否可写
		/// </summary>
		public string COUNTOVERTIME
		{
			set{countovertime=value;}
			get{return countovertime;}
		}
		
		/// <summary>
		/// 备注属性（实现对数据字段的直接操作）
		/// 根据实际需要决定该属性是否可写
		/// </summary>
		public string DESCRIPTION
		{
			set{description=value;}
			get{return description;}
		}
		/// <summary>
		/// 是否显示中文,默认为显示(true)
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese=value;}
		}
		#endregion
		#region IBusinessInterface Members
		/// <summary>
		/// 获得业务逻辑标识值
		/// </summary>
		public string IDValue
		{
			// IDValue and TEMPSHIFTID share the tempshiftid field, so setting one changes the
			// other.
			get{return tempshiftid;}
			set{tempshiftid=value;}
		}

		/// <summary>
		/// 从数据库中获得一个新的编号
		/// </summary>
		public virtual string NewID
		{
			set{newid = value;} 
			// Each read without a preset draws a fresh ID for t_tempshift from the database, so
			// two reads give two different IDs. A preset is returned once, and the next read goes
			// back to the database.
			get{if (newid == null) return DBAccessFactory.GetDBAccess(null).GetNewId("t_tempshift");
					else
						{
							string temp = newid;
							newid = null;
							return temp;}}
		}
		
		#endregion
		#region IBusinessBO Members
		/// <summary>
		/// 根据条件查询记录
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				//组织SQL语句
				string strSQL = "SELECT tempshiftid,employeeid,startdate,enddate,attclassid,countovertime,description FROM t_tempshift";
				//如果条件不空则增加过滤条件
				if (strWhere != null && strWhere.Length != 0)
				{
					// strWhere is appended as raw SQL after WHERE, so it must be a complete
					// condition. Null or empty returns every row.
					strSQL += " WHERE " + strWhere;
				}
				//填充数据集对象
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSQL, "t_tempshift");
				// Only the captions change; the column names stay as field names, so code that
				// indexes by name keeps working.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["tempshiftid"].Caption="临时排班编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["startdate"].Caption="开始日期";
					dv.Table.Columns["enddate"].Caption="结束日期";
					dv.Table.Columns["attclassid"].Caption="时段编号";
					dv.Table.Columns["countovertime"].Caption="加班分数";
					dv.Table.Columns["description"].Caption="备注";
				}
			}
			catch (Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			// Stays null when the query throws.
			return dv;
		}

		/// <summary>
		/// 检索记录
		/// </summary>
		/// <returns>检索成功则返回为真，否则为假</returns>
		public virtual bool Retrieve()
		{
			bool bResult = false;
			try
			{
				//组织SQL语句
				string strSQL = "SELECT tempshiftid,employeeid,startdate,enddate,attclassid,countovertime,description FROM t_tempshift " 
								+ "WHERE tempshiftid='" + StringConvert.ToSqlString(TEMPSHIFTID) + "'";
				// The array follows the SELECT order, and the indexes below depend on that order.
				// Null means no row matched; the properties are then left as they were and the
				// method returns false.
				object[] objArry= DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSQL);
				if (objArry!=null)
				{
					TEMPSHIFTID = objArry[0].ToString();
					EMPLOYEEID = objArry[1].ToString();
					STARTDATE = objArry[2].ToString();
					ENDDATE = objArry[3].ToString();
					ATTCLASSID = objArry[4].ToString();
					COUNTOVERTIME = objArry[5].ToString();
					DESCRIPTION = objArry[6].ToString();
					bResult = true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bResult;
		}
		/// <summary>
		/// 根据条件获得记录条数
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>记录条数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				//组织SQL语句
				string strSQL = "SELECT COUNT(*) FROM t_tempshift";
				//如果条件不空则增加过滤条件
				if (strWhere != null && strWhere.Length != 0)
				{
					strSQL += " WHERE " + strWhere;
				}
				object[] objArry= DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSQL);
				if(objArry!=null)
				{
					// The result is the row count. A failure or an empty result gives -1 instead,
					// so callers must check for it before using the value as a count.
					return Convert.ToInt32(objArry[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <returns>删除成功则返回为真，否则为假</returns>
		public virtual bool Delete()
		{
			bool bResult = false;
			// Without an ID nothing is sent and the method returns false.
			if (TEMPSHIFTID != null && TEMPSHIFTID.Length != 0)
			{
				try
				{
					//组织SQL语句
					string strSQL = "DELETE FROM t_tempshift WHERE tempshiftid='" + StringConvert.ToSqlString(TEMPSHIFTID) + "'";
					//执行删除操作
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
					// True means the statement ran without error, not that a matching row existed.
					bResult = true;
				}
				catch (Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bResult;
		}
		/// <summary>
		/// 根据条件删除记录
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>删除成功则返回为真，否则为假</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			try
			{
				//组织SQL语句
				string strSQL = "DELETE FROM t_tempshift";
				//如果条件不空则增加过滤条件
				if (strWhere != null && strWhere.Length != 0)
				{
					// A null or empty strWhere deletes every row in t_tempshift.
					strSQL += " WHERE " + strWhere;
				}
				//执行删除操作
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				bResult = true;
			}
			catch (Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bResult;
		}
		/// <summary>
		/// 更新记录
		/// </summary>
		/// <returns>更新成功则返回为真，否则为假</returns>
		public virtual bool Update()
		{
			bool bResult = false;
			// A blank or whitespace ID sends the call to Insert instead, which gives TEMPSHIFTID a
			// new ID.
			if (TEMPSHIFTID != null && TEMPSHIFTID.Trim().Length != 0)
			{
				//组织SQL语句
				string strSQL = "UPDATE t_tempshift SET ";
                if (TEMPSHIFTID != null && TEMPSHIFTID.Trim().Length != 0) 
				{
                    // The SET list always opens with tempshiftid set to its own value, so every
                    // later column can simply prepend a comma.
                    strSQL += "tempshiftid='" + StringConvert.ToSqlString(TEMPSHIFTID) + "'";
                }
				
				// A null property leaves its column unchanged. An empty string for employeeid,
				// startdate, enddate or description is written as ''.
				if (EMPLOYEEID != null ) 
				{
					strSQL += ",";
                    strSQL += "employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				if (STARTDATE != null ) 
				{
					strSQL += ",";
                    strSQL += "startdate='" + StringConvert.ToSqlString(STARTDATE) + "'";
				}
				if (ENDDATE != null ) 
				{
					strSQL += ",";
                    strSQL += "enddate='" + StringConvert.ToSqlString(ENDDATE) + "'";
				}
				// attclassid and countovertime are also skipped when blank, so Update cannot clear
				// them.
				if (ATTCLASSID != null && ATTCLASSID.Trim().Length != 0) 
				{
					strSQL += ",";
                    strSQL += "attclassid='" + StringConvert.ToSqlString(ATTCLASSID) + "'";
				}
				if (COUNTOVERTIME != null && COUNTOVERTIME.Trim().Length != 0) 
				{
					strSQL += ",";
                    strSQL += "countovertime='" + StringConvert.ToSqlString(COUNTOVERTIME) + "'";
				}
				if (DESCRIPTION != null ) 
				{
					strSQL += ",";
                    strSQL += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				// Example: with TEMPSHIFTID "5" and only EMPLOYEEID "E1" set, the statement is
				// UPDATE t_tempshift SET tempshiftid='5',employeeid='E1' WHERE tempshiftid='5',
				// assuming ToSqlString leaves such plain values unchanged.
				strSQL += " WHERE tempshiftid='" + StringConvert.ToSqlString(TEMPSHIFTID) + "'";
				try
				{
					//执行更新操作
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
					bResult = true;
				}
				catch (Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				bResult=Insert();
			}
			return bResult;
		}
		/// <summary>
		/// 更新多条记录
		/// </summary>
		/// <param name="dv">数据集</param>
		/// <returns>更新成功则返回为真，否则为假</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				//组织有变化的字段名的Array
				ArrayList alModifyField = new ArrayList();
				// Only the known columns that the view's table actually has are written, in
				// TempShiftEnColumn.Columns order. The same list serves every update and insert
				// below.
				for (int i=0;i<TempShiftEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[TempShiftEnColumn.Columns[i]]!=null)
					{
						alModifyField.Add(TempShiftEnColumn.Columns[i]);
					}
				}
				// The modify, add and delete passes all run in one transaction, and any exception
				// rolls it back in the catch.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSQL;
				for (int i=0;i<dv.Count;i++)
				{
					// Modified rows whose ID is blank are skipped without any error.
					if (dv[i]["tempshiftid"].ToString().Trim().Length != 0)
					{
						//组织SQL语句
						strSQL = "UPDATE t_tempshift SET ";

						for (int j=0;j<alModifyField.Count;j++)
						{
							if(j>0) strSQL += ",";
							// Blank or whitespace values become SQL null, and other values are
							// trimmed before they are written.
							if (dv[i][alModifyField[j].ToString()].ToString().Trim().Length == 0)
							{
								strSQL += alModifyField[j] + "=null";
							}
							else
							{
								strSQL +=  alModifyField[j]+ "='" + StringConvert.ToSqlString(dv[i][alModifyField[j].ToString()].ToString().Trim()) + "'";
							}
						}

						strSQL += " WHERE tempshiftid='" + StringConvert.ToSqlString(dv[i]["tempshiftid"].ToString()) + "'";
						//执行更新操作
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
					}
				}
				// In this pass tempshiftid must be a column of the table, because it is read and
				// filled below whether or not it appears in the column list.
				dv.RowStateFilter = DataViewRowState.Added;
				for (int i=0;i<dv.Count;i++)
				{
					strSQL = "INSERT INTO t_tempshift (";
					for (int j=0;j<alModifyField.Count;j++)
					{
						if(j>0) strSQL += ",";
						strSQL += alModifyField[j];
					}
					strSQL += ") VALUES (";
                    // The ID is filled in before the values are built, so the new ID is both
                    // stored in the row and sent in the INSERT.
                    if(dv[i]["tempshiftid"].ToString().Length == 0)
                        dv[i]["tempshiftid"] = NewID;
					for (int j=0;j<alModifyField.Count;j++)
					{
						if(j>0) strSQL += ",";
						if (dv[i][alModifyField[j].ToString()].ToString().Trim().Length==0)
						{
							strSQL += "null";
						}
						else
						{
							// Unlike the update pass, inserted values are written untrimmed.
							strSQL +=  "'" + StringConvert.ToSqlString(dv[i][alModifyField[j].ToString()].ToString()) + "'";
						}
					}
					strSQL += ")";
					//执行插入操作
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				}
				// With the Deleted filter the row view reads original values, which is why a
				// removed row's ID can still be read.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Reusing Delete overwrites this object's TEMPSHIFTID with each deleted ID.
					// Its false result is turned into an exception so the whole batch rolls back.
					IDValue = dv[i]["tempshiftid"].ToString();
					if (!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// AcceptChanges runs only after the commit, so after a failure the rows keep their
				// states and the same view can be saved again.
				dv.Table.AcceptChanges();
				bResult=true;
			}
			catch (Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// This runs on success and failure alike and leaves the view showing current rows.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bResult;
		}
		/// <summary>
		/// 插入记录
		/// </summary>
		/// <returns>插入成功则返回为真，否则为假</returns>
		public virtual bool Insert()
		{
			bool bResult = false;
			// Any ID already in TEMPSHIFTID is replaced by NewID, which is either the preset value
			// or one drawn from the database.
			TEMPSHIFTID = NewID;
			//组织SQL语句
			string strFirst = "INSERT INTO t_tempshift(";
			string strSecond = ") VALUES (";
			if (TEMPSHIFTID != null && TEMPSHIFTID.Trim().Length != 0) 
			{
				strFirst += "tempshiftid";
				strSecond +=  "'" + StringConvert.ToSqlString(TEMPSHIFTID) + "'";
			}
			
			// As in Update, a null property leaves its column out of the insert, while attclassid
			// and countovertime are also left out when blank.
			if (EMPLOYEEID != null ) 
			{
				strFirst +=  "," ;
				strSecond +=  "," ;
				strFirst += "employeeid";
				strSecond +=  "'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if (STARTDATE != null ) 
			{
				strFirst +=  "," ;
				strSecond +=  "," ;
				strFirst += "startdate";
				strSecond +=  "'" + StringConvert.ToSqlString(STARTDATE) + "'";
			}
			if (ENDDATE != null ) 
			{
				strFirst +=  "," ;
				strSecond +=  "," ;
				strFirst += "enddate";
				strSecond +=  "'" + StringConvert.ToSqlString(ENDDATE) + "'";
			}
			if (ATTCLASSID != null && ATTCLASSID.Trim().Length != 0) 
			{
				strFirst +=  "," ;
				strSecond +=  "," ;
				strFirst += "attclassid";
				strSecond +=  "'" + StringConvert.ToSqlString(ATTCLASSID) + "'";
			}
			if (COUNTOVERTIME != null && COUNTOVERTIME.Trim().Length != 0) 
			{
				strFirst +=  "," ;
				strSecond +=  "," ;
				strFirst += "countovertime";
				strSecond +=  "'" + StringConvert.ToSqlString(COUNTOVERTIME) + "'";
			}
			if (DESCRIPTION != null ) 
			{
				strFirst +=  "," ;
				strSecond +=  "," ;
				strFirst += "description";
				strSecond +=  "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			string strSQL = strFirst + strSecond + ")";
			try
			{
				//执行插入操作
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				bResult = true;
			}
			catch (Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bResult;
		}
		/// <summary>
		/// 插入多条记录
		/// </summary>
		/// <param name="dv">数据集</param>
		/// <returns>插入成功则返回为真，否则为假</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				//组织有变化的字段名的Array
				ArrayList alModifyField = new ArrayList();
				// Only the known columns present in the view's table go into the INSERT, in
				// TempShiftEnColumn.Columns order.
				for (int i=0;i<TempShiftEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[TempShiftEnColumn.Columns[i]]!=null)
					{
						alModifyField.Add(TempShiftEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				// Every row visible through the view's current filter is inserted, whatever its
				// row state; the filter is neither set nor restored here.
				for (int i=0;i<dv.Count;i++)
				{
					//组织SQL语句
					string strSQL = "INSERT INTO t_tempshift (";
					for (int j=0;j<alModifyField.Count;j++)
					{
						if(j>0) strSQL += ",";
						strSQL += alModifyField[j];
					}
					strSQL += ") VALUES (";

					// A blank ID gets a new one before the values are built. A table without a
					// tempshiftid column throws here, which rolls back the whole batch.
					if(dv[i]["tempshiftid"] == null || dv[i]["tempshiftid"].ToString().Length == 0)
						dv[i]["tempshiftid"] = NewID;
					for (int j=0;j<alModifyField.Count;j++)
					{
						if(j>0) strSQL += ",";
						// Blank or whitespace values become null; other values are written
						// untrimmed.
						if (dv[i][alModifyField[j].ToString()].ToString().Trim().Length==0)
						{
							strSQL += "null";
						}
						else
						{
							strSQL +=  "'" + StringConvert.ToSqlString(dv[i][alModifyField[j].ToString()].ToString()) + "'";
						}
					}
					strSQL += ")";
					//执行插入操作
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// This marks all rows Unchanged after the commit; after a failure the rows keep
				// their states.
				dv.Table.AcceptChanges();
				bResult=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bResult;
		}

		#endregion
	}
}
