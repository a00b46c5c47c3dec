/*
 * Maps rows of the t_shift table onto an object whose fields are all strings, and reads, counts,
 * inserts, updates and deletes them with SQL text built by concatenation, sent through the
 * data-access object from DBAccessFactory.GetDBAccess(). Retrieve, Update, Insert and Delete work
 * on the object's own fields, keyed by SHIFTID. QueryByCondition, UpdateRows and InsertRows work
 * on a DataView instead. Database exceptions are caught and passed to ProcessException, which
 * raises FireBusinessError to the logging handler wired in the constructor; the method then
 * returns false, -1 or null rather than throwing. NewID is one-shot: an id set on it is handed out
 * once, and later reads ask the database again.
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
	public class DefaultShiftBO : DefaultShiftBI
	{
		#region 持久化变量
		/// <summary>
		/// Field values for one t_shift row. Update and Insert leave out any field that is null, so
		/// a null column is not written; an empty string is written as ''.
		/// </summary>
		String shiftid;
		String shiftname;
		String startdate;
		String enddate;
		String cycleunit;
		String cycle;
		String description;
		String shifttype;
		#endregion

		/// <summary>
		/// The constructor subscribes OnFireBusinessError, so raising this event from
		/// ProcessException reaches at least the logging handler.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Backs IsShowChineseColumnName; it starts true, so QueryByCondition sets Chinese captions
		/// unless a caller turns it off.
		/// </summary>
		bool bChinese=true;
		/// <summary>
		/// Holds an id supplied through the NewID setter until the next NewID read consumes it.
		/// </summary>
		protected String newid=null;

		#region
		public DefaultShiftBO()
		{
			this.FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion

		#region 自定义异常处理方法
		/// <summary>
		/// Passes the exception message first and the operation description second to the event
		/// arguments.
		/// </summary>
		protected void ProcessException(String strOperateInfo,String strErrMsg)
		{
			this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		#endregion

		#region 自定义事件触发的事件处理
		/// <summary>
		/// Only e.ErrMsg goes to the log; the operation description in the arguments is not
		/// written.
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		#endregion

		#region 将属性定义为公开的以便设置和获取
		public String SHIFTID
		{
			get { return shiftid; }
			set { shiftid = value; }
		}

		public String SHIFTNAME
		{
			get { return shiftname; }
			set { shiftname = value; }
		}

		public String STARTDATE
		{
			get { return startdate; }
			set { startdate = value; }
		}

		public String ENDDATE
		{
			get { return enddate; }
			set { enddate = value; }
		}

		public String CYCLEUNIT
		{
			get { return cycleunit; }
			set { cycleunit = value; }
		}

		public String CYCLE
		{
			get { return cycle; }
			set { cycle = value; }
		}

		public String DESCRIPTION
		{
			get { return description; }
			set { description = value; }
		}

		public String SHIFTTYPE
		{
			get { return shifttype; }
			set { shifttype = value; }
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
		/// Reads and writes the same shiftid field as SHIFTID, so setting IDValue and then calling
		/// Delete removes that row, as UpdateRows does.
		/// </summary>
		public String IDValue
		{
			get { return shiftid; }
			set { shiftid = value; }
		}
		
		/// <summary>
		/// Each read clears a stored id after returning it. For example, after NewID="A", the first
		/// read returns "A" and the second asks the database for a new "t_shift" id.
		/// </summary>
		public virtual String NewID 
		{ 
			get 
			{ 
				if(this.newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId("t_shift");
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
		/// strWhere is appended verbatim after WHERE, so callers pass a complete SQL condition;
		/// null or empty returns every row. If the query throws, dv is still null and null is
		/// returned.
		/// </summary>
		public virtual DataView QueryByCondition(String strWhere)
		{
			DataView dv = null;
			string strSQL = "SELECT shiftid,shiftname,startdate,enddate,cycleunit,cycle,description,shifttype FROM t_shift";
			if((strWhere!=null) && (strWhere.Length>0))
				strSQL = strSQL + " WHERE " + strWhere;
			try
			{
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"t_shift");
				// Only Caption changes; ColumnName stays English, so code that indexes columns by
				// name is unaffected.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["shiftid"].Caption="班次编号";
					dv.Table.Columns["shiftname"].Caption="班次名称";
					dv.Table.Columns["startdate"].Caption="开始日期";
					dv.Table.Columns["enddate"].Caption="结束日期";
					dv.Table.Columns["cycleunit"].Caption="周期单位";
					dv.Table.Columns["cycle"].Caption="周期";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["shifttype"].Caption="班次类型";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}
		
		/// <summary>
		/// Loads the row for the current SHIFTID and overwrites all eight fields by position, so
		/// objs[0..7] must follow the SELECT column order. A database NULL becomes an empty string
		/// through DBNull.ToString(). If no row is found, the fields are left untouched and false
		/// is returned.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bFlag = false;
			try
			{
				string strSQL = "SELECT shiftid,shiftname,startdate,enddate,cycleunit,cycle,description,shifttype FROM t_shift WHERE shiftid='" + StringConvert.ToSqlString(SHIFTID) + "'";
				Object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(objs!=null)
				{
					SHIFTID=objs[0].ToString();
					SHIFTNAME=objs[1].ToString();
					STARTDATE=objs[2].ToString();
					ENDDATE=objs[3].ToString();
					CYCLEUNIT=objs[4].ToString();
					CYCLE=objs[5].ToString();
					DESCRIPTION=objs[6].ToString();
					SHIFTTYPE=objs[7].ToString();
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
		/// Returns -1 when no record comes back or the query throws, which keeps failure distinct
		/// from a real count of zero.
		/// </summary>
		public virtual int GetCountByCondition(String strWhere)
		{
			try
			{
				String strSQL="SELECT COUNT(*) FROM t_shift";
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
		/// A null or empty SHIFTID returns false without touching the database.
		/// </summary>
		public virtual bool Delete()
		{
			bool bFlag=false;
			if(SHIFTID != null && SHIFTID.Length != 0)
			{
				string strSQL = "DELETE FROM t_shift WHERE shiftid='" + StringConvert.ToSqlString(SHIFTID) + "'";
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
		/// With null or empty strWhere there is no WHERE clause, and every row of t_shift is
		/// deleted.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bFlag=false;
			string strSQL = "DELETE FROM t_shift";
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
		/// A non-blank SHIFTID updates that row. Otherwise control falls to Insert, which assigns a
		/// new id.
		/// </summary>
		public virtual bool Update()
		{
			bool bFlag = false;
			// 判断IDValue是否存在
			if(SHIFTID != null && SHIFTID.Trim().Length != 0)
			{
				//执行update语句
				string strSQL = "UPDATE t_shift SET ";

				// shiftid always goes first, with no leading comma, so every later column adds its
				// own comma. For example, SHIFTNAME="Day" with the other fields null gives "UPDATE
				// t_shift SET shiftid='X',shiftname='Day' WHERE shiftid='X'".
				if(SHIFTID != null && SHIFTID.Trim().Length != 0)
				{
					strSQL = strSQL + "shiftid='" + StringConvert.ToSqlString(SHIFTID) + "'";
				}
				if(SHIFTNAME != null)
				{
					strSQL += ",";
					strSQL = strSQL + "shiftname='" + StringConvert.ToSqlString(SHIFTNAME) + "'";
				}
				if(STARTDATE != null)
				{
					strSQL += ",";
					strSQL = strSQL + "startdate='" + StringConvert.ToSqlString(STARTDATE) + "'";
				}
				if(ENDDATE != null)
				{
					strSQL += ",";
					strSQL = strSQL + "enddate='" + StringConvert.ToSqlString(ENDDATE) + "'";
				}
				if(CYCLEUNIT != null)
				{
					strSQL += ",";
					strSQL = strSQL + "cycleunit='" + StringConvert.ToSqlString(CYCLEUNIT) + "'";
				}
				// cycle is the only column here that is skipped when blank; the others are written
				// whenever they are not null.
				if(CYCLE != null && CYCLE.Trim().Length != 0)
				{
					strSQL += ",";
					strSQL = strSQL + "cycle='" + StringConvert.ToSqlString(CYCLE) + "'";
				}
				if(DESCRIPTION != null)
				{
					strSQL += ",";
					strSQL = strSQL + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				if(SHIFTTYPE != null)
				{
					strSQL += ",";
					strSQL = strSQL + "shifttype='" + StringConvert.ToSqlString(SHIFTTYPE) + "'";
				}

				strSQL = strSQL + " WHERE shiftid='" + StringConvert.ToSqlString(SHIFTID) + "'";
				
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
		/// Writes a DataView's pending changes to t_shift in one transaction: modified rows first,
		/// then added rows, then deleted rows, each pass picking its rows with RowStateFilter. On
		/// any exception the transaction is ended with false, and the row states are left without
		/// AcceptChanges. The filter is reset to CurrentRows in both cases.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bFlag = false;
			try
			{
				ArrayList dbFields=new ArrayList();
				int fieldCount=ShiftEnColumn.Columns.Length;
				for(int fieldIndex=0;fieldIndex<fieldCount;fieldIndex++)
				{
					// shiftid is kept out of the field list because the UPDATE uses it only in
					// WHERE and the INSERT writes it separately as the first column. Columns the
					// view lacks make the indexer return null and are skipped.
					if(ShiftEnColumn.Columns[fieldIndex]!="shiftid" && dv.Table.Columns[ShiftEnColumn.Columns[fieldIndex]]!=null)
					{
						dbFields.Add(ShiftEnColumn.Columns[fieldIndex]);
					}
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSQL;
				//先执行修改
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int nRowsIndex=0;nRowsIndex<dv.Count;nRowsIndex++)
				{
					// Modified rows with a blank shiftid are not written.
					if(dv[nRowsIndex]["shiftid"].ToString().Trim().Length>0)
					{
						strSQL = "UPDATE t_shift SET ";
						for(int fIndex=0;fIndex<dbFields.Count;fIndex++)
						{
							if(fIndex>0)
							{
								strSQL+=",";
							}
							// Blank or whitespace values become SQL null; other values are trimmed
							// before quoting.
							if(dv[nRowsIndex][dbFields[fIndex].ToString()].ToString().Trim().Length==0)
							{
								strSQL+=dbFields[fIndex] + "=null";
							}
							else
							{
								strSQL+=dbFields[fIndex] + "='" + StringConvert.ToSqlString(dv[nRowsIndex][dbFields[fIndex].ToString()].ToString().Trim()) + "'";
							}
						}
						strSQL+=" WHERE shiftid='" + StringConvert.ToSqlString(dv[nRowsIndex]["shiftid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}
				//再执行添加
				dv.RowStateFilter = DataViewRowState.Added;
				for(int nRowsIndex=0;nRowsIndex<dv.Count;nRowsIndex++)
				{
					strSQL="INSERT INTO t_shift (shiftid";
					for(int fIndex=0;fIndex<dbFields.Count;fIndex++)
					{
						strSQL+=",";
						strSQL+=dbFields[fIndex];
					}
					// An added row without an id gets one from NewID, and it is written back into
					// the row so the caller can see it after AcceptChanges.
					if(dv[nRowsIndex]["shiftid"].ToString().Length==0)
					{
						dv[nRowsIndex]["shiftid"] = NewID;
					}
					strSQL+=") VALUES ('" + StringConvert.ToSqlString(dv[nRowsIndex]["shiftid"].ToString()) + "'";
					for(int fIndex=0;fIndex<dbFields.Count;fIndex++)
					{
						strSQL+=",";
						if(dv[nRowsIndex][dbFields[fIndex].ToString()].ToString().Trim().Length==0)
						{
							strSQL+="null";
						}
						else
						{
							// Unlike the UPDATE pass, inserted values are only tested for
							// blankness; they are not trimmed.
							strSQL+="'" + StringConvert.ToSqlString(dv[nRowsIndex][dbFields[fIndex].ToString()].ToString()) + "'";
						}
					}
					strSQL+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}
				//执行删除
				dv.RowStateFilter = DataViewRowState.Deleted;
				// Under the Deleted filter, the row views expose the original values, so the id
				// can still be read. A false from Delete is rethrown to abort the batch, and that
				// includes a deleted row whose id is empty. SHIFTID keeps the last id handled.
				for(int nRowsIndex=0;nRowsIndex<dv.Count;nRowsIndex++)
				{
					IDValue = dv[nRowsIndex]["shiftid"].ToString();
					if(!Delete())
						throw new Exception("删除记录失败");
				}
			
				// Commit happens before AcceptChanges, so a failure earlier leaves the row states
				// in place for another attempt.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bFlag=true;
			}
			catch(Exception e)
			{
				// Ends the transaction with false, which discards every statement issued since
				// BeginTransaction.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bFlag;
		}
		
		/// <summary>
		/// SHIFTID is always replaced with NewID first, so an id set on SHIFTID is discarded; a
		/// specific id has to be supplied through the NewID setter. Columns whose fields are null
		/// are left out of the statement.
		/// </summary>
		public virtual bool Insert()
		{
			bool bFlag=false;
			
			SHIFTID = NewID;

			string strSQL="INSERT INTO t_shift(";
			string strValue=") VALUES (";

			if(SHIFTID != null && SHIFTID.Trim().Length != 0)
			{
				strSQL+="shiftid";
				strValue+="'" + StringConvert.ToSqlString(SHIFTID) + "'";
			}
			if(SHIFTNAME != null)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="shiftname";
				strValue+="'" + StringConvert.ToSqlString(SHIFTNAME) + "'";
			}
			if(STARTDATE != null)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="startdate";
				strValue+="'" + StringConvert.ToSqlString(STARTDATE) + "'";
			}
			if(ENDDATE != null)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="enddate";
				strValue+="'" + StringConvert.ToSqlString(ENDDATE) + "'";
			}
			if(CYCLEUNIT != null)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="cycleunit";
				strValue+="'" + StringConvert.ToSqlString(CYCLEUNIT) + "'";
			}
			if(CYCLE != null && CYCLE.Trim().Length != 0)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="cycle";
				strValue+="'" + StringConvert.ToSqlString(CYCLE) + "'";
			}
			if(DESCRIPTION != null)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="description";
				strValue+="'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if(SHIFTTYPE != null)
			{
				strSQL+=",";
				strValue+=",";
				strSQL+="shifttype";
				strValue+="'" + StringConvert.ToSqlString(SHIFTTYPE) + "'";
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
		/// Inserts every row visible through the view's current filter, whatever its row state, in
		/// one transaction. Here shiftid is in the field list when the view has that column.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bFlag = false;
			try
			{
				ArrayList dbFields=new ArrayList();
				int fieldCount=ShiftEnColumn.Columns.Length;
				for(int fieldIndex=0;fieldIndex<fieldCount;fieldIndex++)
				{
					if(dv.Table.Columns[ShiftEnColumn.Columns[fieldIndex]]!=null)
					{
						dbFields.Add(ShiftEnColumn.Columns[fieldIndex]);
					}
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();

				string strSQL;

				//再执行添加
				for(int nRowsIndex=0;nRowsIndex<dv.Count;nRowsIndex++)
				{
					strSQL="INSERT INTO t_shift (";
					for(int fIndex=0;fIndex<dbFields.Count;fIndex++)
					{
						if(fIndex>0)
							strSQL+=",";
						strSQL+=dbFields[fIndex];
					}
					strSQL+=") VALUES (";
					// The id is filled in before the value loop reads the row, so the generated id
					// is the one inserted.
					if(dv[nRowsIndex]["shiftid"]==null || dv[nRowsIndex]["shiftid"].ToString().Length==0)
					{
						dv[nRowsIndex]["shiftid"] = NewID;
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
			
				// Commit is followed by AcceptChanges, so the inserted rows are marked unchanged
				// only after the database accepted them.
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
