/*
 * Maps rows of t_shiftdetail, keyed by shiftdetailid and carrying a shiftid column, onto an object
 * with string fields, following the same pattern as the t_shift object. Single-row methods build
 * SQL from the fields, and the DataView methods write batches inside a transaction. Database
 * exceptions go through ProcessException and FireBusinessError to the log, and the method returns
 * false, -1 or null. Update and Insert here skip any field that is null or blank. UpdateRows also
 * tolerates deleted rows that have no id.
 */
using System;
using System.Collections;
using System.Data;

using etier.db;
using etier.business;
using etier.util;
using att.business.bi;

namespace att.business.bo
{
	public class DefaultShiftDetailBO : DefaultShiftDetailBI
	{
		#region 持久化变量
		/// <summary>
		/// Field values for one t_shiftdetail row. Update and Insert omit a field that is null or
		/// only whitespace, so those methods cannot clear a column to empty.
		/// </summary>
		String shiftdetailid;
		String shiftid;
		String startday;
		String endday;
		String attclassid;
		String countovertime;
		#endregion

		/// <summary>
		/// Raised by ProcessException; the constructor attaches OnFireBusinessError, so each raise
		/// reaches the logger.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Starts true, so QueryByCondition sets Chinese captions unless a caller turns it off.
		/// </summary>
		bool bChinese=true;
		/// <summary>
		/// Stores an id from the NewID setter until the next NewID read returns and clears it.
		/// </summary>
		protected String newid=null;

		#region
		public DefaultShiftDetailBO()
		{
			this.FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion

		#region 自定义异常处理方法
		protected void ProcessException(String strOperateInfo,String strErrMsg)
		{
			this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		#endregion

		#region 自定义事件触发的事件处理
		/// <summary>
		/// Only the error message is logged; the operation description is dropped.
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		#endregion

		#region 将属性定义为公开的以便设置和获取
		public String SHIFTDETAILID
		{
			get { return shiftdetailid; }
			set { shiftdetailid = value; }
		}

		public String SHIFTID
		{
			get { return shiftid; }
			set { shiftid = value; }
		}

		public String STARTDAY
		{
			get { return startday; }
			set { startday = value; }
		}

		public String ENDDAY
		{
			get { return endday; }
			set { endday = value; }
		}

		public String ATTCLASSID
		{
			get { return attclassid; }
			set { attclassid = value; }
		}

		public String COUNTOVERTIME
		{
			get { return countovertime; }
			set { countovertime = value; }
		}
		#endregion
		
		#region 实现BaseBI的接口属性
		public bool IsShowChineseColumnName 
		{ 
			get { return bChinese;  }
			set { bChinese=value;  }
		}
		#endregion
	
		#region 实现BusinessInterface的接口属性
		/// <summary>
		/// Shares the shiftdetailid field with SHIFTDETAILID, which is how UpdateRows points Delete
		/// at each deleted row.
		/// </summary>
		public String IDValue
		{
			get { return shiftdetailid; }
			set { shiftdetailid = value; }
		}
		
		/// <summary>
		/// A stored id is returned once and cleared. For example, after NewID="7", the first read
		/// gives "7" and the next asks the database for a new "t_shiftdetail" id.
		/// </summary>
		public virtual String NewID 
		{ 
			get 
			{ 
				if(this.newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId("t_shiftdetail");
				else
				{
					String strNewId = this.newid;
					this.newid = null;
					return strNewId;
				}
			}
			set { this.newid=value; }
		}
		#endregion

		#region 实现BusinessInterface的接口方法
		/// <summary>
		/// strWhere is inserted verbatim after WHERE; null or empty returns all rows. If the query
		/// throws, null is returned.
		/// </summary>
		public virtual DataView QueryByCondition(String strWhere)
		{
			DataView dv = null;
			string strSQL = "SELECT shiftdetailid,shiftid,startday,endday,attclassid,countovertime FROM t_shiftdetail";
			if((strWhere!=null) && (strWhere.Length>0))
				strSQL = strSQL + " WHERE " + strWhere;
			try
			{
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"t_shiftdetail");
				// Only captions change; ColumnName stays as selected, so lookups by name keep
				// working.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["shiftdetailid"].Caption="班次明细编号";
					dv.Table.Columns["shiftid"].Caption="班次编号";
					dv.Table.Columns["startday"].Caption="开始天号";
					dv.Table.Columns["endday"].Caption="结束天号";
					dv.Table.Columns["attclassid"].Caption="时段编号";
					dv.Table.Columns["countovertime"].Caption="加班分数";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}
		
		/// <summary>
		/// Fills all six fields by position from the SELECT order, with database NULLs becoming
		/// empty strings. The fields stay unchanged when no row matches.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bFlag = false;
			try
			{
				string strSQL = "SELECT shiftdetailid,shiftid,startday,endday,attclassid,countovertime FROM t_shiftdetail WHERE shiftdetailid='" + StringConvert.ToSqlString(SHIFTDETAILID) + "'";
				Object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(objs!=null)
				{
					SHIFTDETAILID=objs[0].ToString();
					SHIFTID=objs[1].ToString();
					STARTDAY=objs[2].ToString();
					ENDDAY=objs[3].ToString();
					ATTCLASSID=objs[4].ToString();
					COUNTOVERTIME=objs[5].ToString();
					bFlag = true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bFlag;
		}
		
		/// <summary>
		/// -1 means no record or an exception, as opposed to a real zero count.
		/// </summary>
		public virtual int GetCountByCondition(String strWhere)
		{
			try
			{
				String strSQL="SELECT COUNT(*) FROM t_shiftdetail";
				if((strWhere!=null) && (strWhere.Length>0))
					strSQL = strSQL + " WHERE " + strWhere;
				Object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(objs!=null)
				{
					return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}
		
		/// <summary>
		/// A null or empty SHIFTDETAILID returns false and issues no statement.
		/// </summary>
		public virtual bool Delete()
		{
			bool bFlag=false;
			if(SHIFTDETAILID != null && SHIFTDETAILID.Length != 0)
			{
				string strSQL = "DELETE FROM t_shiftdetail WHERE shiftdetailid='" + StringConvert.ToSqlString(SHIFTDETAILID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bFlag=true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bFlag;
		}
		
		/// <summary>
		/// Null or empty strWhere deletes every row of t_shiftdetail.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bFlag=false;
			string strSQL = "DELETE FROM t_shiftdetail";
			if((strWhere!=null) && (strWhere.Length>0))
				strSQL = strSQL + " WHERE " + strWhere;
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bFlag=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bFlag;
		}

		/// <summary>
		/// A non-blank SHIFTDETAILID updates that row; otherwise Insert runs and assigns a new id.
		/// </summary>
		public virtual bool Update()
		{
			bool bFlag = false;
			// 判断IDValue是否存在
			if(SHIFTDETAILID != null && SHIFTDETAILID.Trim().Length != 0)
			{
				//执行update语句
				string strSQL = "UPDATE t_shiftdetail SET ";

				// The key column goes first with no comma, and each later non-blank field adds
				// one. For example, STARTDAY="1" with the rest blank gives "UPDATE t_shiftdetail
				// SET shiftdetailid='X',startday='1' WHERE shiftdetailid='X'".
				if(SHIFTDETAILID != null && SHIFTDETAILID.Trim().Length != 0)
				{
					strSQL = strSQL + "shiftdetailid='" + StringConvert.ToSqlString(SHIFTDETAILID) + "'";
				}
				if(SHIFTID != null && SHIFTID.Trim().Length != 0)
				{
					strSQL += ",";
					strSQL = strSQL + "shiftid='" + StringConvert.ToSqlString(SHIFTID) + "'";
				}
				if(STARTDAY != null && STARTDAY.Trim().Length != 0)
				{
					strSQL += ",";
					strSQL = strSQL + "startday='" + StringConvert.ToSqlString(STARTDAY) + "'";
				}
				if(ENDDAY != null && ENDDAY.Trim().Length != 0)
				{
					strSQL += ",";
					strSQL = strSQL + "endday='" + StringConvert.ToSqlString(ENDDAY) + "'";
				}
				if(ATTCLASSID != null && ATTCLASSID.Trim().Length != 0)
				{
					strSQL += ",";
					strSQL = strSQL + "attclassid='" + StringConvert.ToSqlString(ATTCLASSID) + "'";
				}
				if(COUNTOVERTIME != null && COUNTOVERTIME.Trim().Length != 0)
				{
					strSQL += ",";
					strSQL = strSQL + "countovertime='" + StringConvert.ToSqlString(COUNTOVERTIME) + "'";
				}

				strSQL = strSQL + " WHERE shiftdetailid='" + StringConvert.ToSqlString(SHIFTDETAILID) + "'";
				
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bFlag = true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				bFlag = Insert();
			}
			return bFlag;
		}
		
		/// <summary>
		/// Applies the view's modified, then added, then deleted rows to t_shiftdetail in one
		/// transaction, and resets RowStateFilter to CurrentRows afterward. The key column is not
		/// excluded from the field list here, so the UPDATE also sets shiftdetailid to its own
		/// value, and the INSERT lists the key among the view's columns.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bFlag = false;
			try
			{
				ArrayList dbFields=new ArrayList();
				int fieldCount=ShiftDetailEnColumn.Columns.Length;
				for(int fieldIndex=0;fieldIndex<fieldCount;fieldIndex++)
				{
					if(dv.Table.Columns[ShiftDetailEnColumn.Columns[fieldIndex]]!=null)
					{
						dbFields.Add(ShiftDetailEnColumn.Columns[fieldIndex]);
					}
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSQL;
				//先执行修改
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int nRowsIndex=0;nRowsIndex<dv.Count;nRowsIndex++)
				{
					// Modified rows with a blank id are skipped.
					if(dv[nRowsIndex]["shiftdetailid"].ToString().Trim().Length>0)
					{
						strSQL = "UPDATE t_shiftdetail SET ";
						for(int fIndex=0;fIndex<dbFields.Count;fIndex++)
						{
							if(fIndex>0)
							{
								strSQL+=",";
							}
							// Blank values become SQL null; others are trimmed and quoted.
							if(dv[nRowsIndex][dbFields[fIndex].ToString()].ToString().Trim().Length==0)
							{
								strSQL+=dbFields[fIndex] + "=null";
							}
							else
							{
								strSQL+=dbFields[fIndex] + "='" + StringConvert.ToSqlString(dv[nRowsIndex][dbFields[fIndex].ToString()].ToString().Trim()) + "'";
							}
						}
						strSQL+=" WHERE shiftdetailid='" + StringConvert.ToSqlString(dv[nRowsIndex]["shiftdetailid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}
				//再执行添加
				dv.RowStateFilter = DataViewRowState.Added;
				for(int nRowsIndex=0;nRowsIndex<dv.Count;nRowsIndex++)
				{
					strSQL="INSERT INTO t_shiftdetail (";
					for(int fIndex=0;fIndex<dbFields.Count;fIndex++)
					{
						if(fIndex>0)
							strSQL+=",";
						strSQL+=dbFields[fIndex];
					}
					strSQL+=") VALUES (";
					// The generated id is stored in the row before the value loop reads it, so the
					// inserted key matches the row.
					if(dv[nRowsIndex]["shiftdetailid"].ToString().Length==0)
					{
						dv[nRowsIndex]["shiftdetailid"] = NewID;
					}
					for(int fIndex=0;fIndex<dbFields.Count;fIndex++)
					{
						if(fIndex>0)
							strSQL+=",";
						if(dv[nRowsIndex][dbFields[fIndex].ToString()].ToString().Trim().Length==0)
						{
							strSQL+="null";
						}
						else
						{
							// Inserted values are quoted without trimming.
							strSQL+="'" + StringConvert.ToSqlString(dv[nRowsIndex][dbFields[fIndex].ToString()].ToString()) + "'";
						}
					}
					strSQL+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}
				//执行删除
				dv.RowStateFilter = DataViewRowState.Deleted;
				// A deleted row whose id is empty makes Delete return false, but the IDValue
				// length test lets it pass. Only a failed delete of a real id aborts the batch.
				for(int nRowsIndex=0;nRowsIndex<dv.Count;nRowsIndex++)
				{
					IDValue = dv[nRowsIndex]["shiftdetailid"].ToString();
					if(!Delete() && IDValue.Length != 0)
						throw new Exception("删除记录失败");
				}
			
				// Commits before AcceptChanges, so row states are cleared only after every
				// statement succeeded.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bFlag=true;
			}
			catch(Exception e)
			{
				// Ends the transaction with false and leaves the row states as they were, so the
				// caller can retry.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bFlag;
		}
		
		/// <summary>
		/// SHIFTDETAILID is overwritten by NewID first, so only an id given through the NewID
		/// setter is kept. Fields that are null or blank are left out of both the column list and
		/// the value list.
		/// </summary>
		public virtual bool Insert()
		{
			bool bFlag=false;
			
			SHIFTDETAILID = NewID;

			string strSQL="INSERT INTO t_shiftdetail(";
			string strValue=") VALUES (";

			if(SHIFTDETAILID != null && SHIFTDETAILID.Trim().Length != 0)
			{
				strSQL+="shiftdetailid";
				strValue+="'" + StringConvert.ToSqlString(SHIFTDETAILID) + "'";
			}
			if(SHIFTID != null && SHIFTID.Trim().Length != 0)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="shiftid";
				strValue+="'" + StringConvert.ToSqlString(SHIFTID) + "'";
			}
			if(STARTDAY != null && STARTDAY.Trim().Length != 0)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="startday";
				strValue+="'" + StringConvert.ToSqlString(STARTDAY) + "'";
			}
			if(ENDDAY != null && ENDDAY.Trim().Length != 0)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="endday";
				strValue+="'" + StringConvert.ToSqlString(ENDDAY) + "'";
			}
			if(ATTCLASSID != null && ATTCLASSID.Trim().Length != 0)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="attclassid";
				strValue+="'" + StringConvert.ToSqlString(ATTCLASSID) + "'";
			}
			if(COUNTOVERTIME != null && COUNTOVERTIME.Trim().Length != 0)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="countovertime";
				strValue+="'" + StringConvert.ToSqlString(COUNTOVERTIME) + "'";
			}

			strSQL=strSQL+strValue+")";

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bFlag = true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}		
			return bFlag;
		}
		
		/// <summary>
		/// Inserts every row visible through the view's current filter in one transaction, filling
		/// blank ids from NewID. AcceptChanges runs only after the commit.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bFlag = false;
			try
			{
				ArrayList dbFields=new ArrayList();
				int fieldCount=ShiftDetailEnColumn.Columns.Length;
				for(int fieldIndex=0;fieldIndex<fieldCount;fieldIndex++)
				{
					if(dv.Table.Columns[ShiftDetailEnColumn.Columns[fieldIndex]]!=null)
					{
						dbFields.Add(ShiftDetailEnColumn.Columns[fieldIndex]);
					}
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();

				string strSQL;

				//再执行添加
				for(int nRowsIndex=0;nRowsIndex<dv.Count;nRowsIndex++)
				{
					strSQL="INSERT INTO t_shiftdetail (";
					for(int fIndex=0;fIndex<dbFields.Count;fIndex++)
					{
						if(fIndex>0)
							strSQL+=",";
						strSQL+=dbFields[fIndex];
					}
					strSQL+=") VALUES (";
					// The id is set before the values are read, so the generated key is the one
					// written.
					if(dv[nRowsIndex]["shiftdetailid"]==null || dv[nRowsIndex]["shiftdetailid"].ToString().Length==0)
					{
						dv[nRowsIndex]["shiftdetailid"] = NewID;
					}
					for(int fIndex=0;fIndex<dbFields.Count;fIndex++)
					{
						if(fIndex>0)
							strSQL+=",";
						if(dv[nRowsIndex][dbFields[fIndex].ToString()].ToString().Trim().Length==0)
						{
							strSQL+="null";
						}
						else
						{
							strSQL+="'" + StringConvert.ToSqlString(dv[nRowsIndex][dbFields[fIndex].ToString()].ToString()) + "'";
						}
					}
					strSQL+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}
			
				// Commit; any earlier exception skips this and ends the transaction with false
				// instead.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bFlag=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bFlag;
		}

		#endregion
	}
}
