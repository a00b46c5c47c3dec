/*
 * Maps one row of t_attleavebill onto string fields and builds SQL text by concatenation to query,
 * count, insert, update and delete rows, either one record at a time through the instance fields
 * or in batches through a DataView. Every database call goes through
 * DBAccessFactory.GetDBAccess(null). Errors are caught and passed to ProcessException, which
 * raises FireBusinessError; the handler attached in the constructor writes the message to Log, so
 * callers get false, null or -1 instead of an exception. For single-record work, set
 * ATTLEAVEBILLID (or IDValue, the same field) before calling Retrieve, Delete or Update.
 */
using System;
using System.Data;
using System.Collections;
using etier.business.common;
using etier.business;
using etier.db;
using etier.util;
using att.business.bi;
namespace att.business.bo
{
    public class DefaultAttLeaveBillBO : DefaultAttLeaveBillBI 
	{
		
		#region 成员变量
		
		/// <summary>
		/// Column values are kept as strings, and null differs from empty: in Update and Insert a
		/// null field leaves its column out of the statement, while an empty one is written as ''
		/// (except countdays, timeradio and countminutes, which are left out when blank).
		/// </summary>
		private string attleavebillid;
		private string employeeid;
		private string leavetype;
		private string starttime;
		private string endtime;
		private string countdays;
		private string reason;
		private string status;
		private string auditor;
		private string description;
		private string leavebillno;
		private string timeradio;
		private string countminutes;
		#endregion
		
		#region 错误事件定义

		public event BusinessErrorEventHandler FireBusinessError;

		public DefaultAttLeaveBillBO()
		{
			// Subscribing here means FireBusinessError has a subscriber when ProcessException
			// invokes it; invoking an event with no subscribers would throw NullReferenceException
			// inside the catch blocks.
			FireBusinessError+= new BusinessErrorEventHandler(OnFireBusinessError);
		}
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// Only ErrMsg is logged by this handler.
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		#endregion
		
		#region 属性
		/// <summary>
		/// 请假登记编号属性
		/// </summary>
		public string ATTLEAVEBILLID
		{
		    get { return attleavebillid;}
		    set { attleavebillid = value;}
		}
	
		/// <summary>
		/// 员工编号属性
		/// </summary>
		public string EMPLOYEEID
		{
		    get { return employeeid;}
		    set { employeeid = value;}
		}
	
		/// <summary>
		/// 请假类型属性
		/// </summary>
		public string LEAVETYPE
		{
		    get { return leavetype;}
		    set { leavetype = value;}
		}
	
		/// <summary>
		/// 开始时间属性
		/// </summary>
		public string STARTTIME
		{
		    get { return starttime;}
		    set { starttime = value;}
		}
	
		/// <summary>
		/// 结束时间属性
		/// </summary>
		public string ENDTIME
		{
		    get { return endtime;}
		    set { endtime = value;}
		}
	
		/// <summary>
		/// 请假天数属性
		/// </summary>
		public string COUNTDAYS
		{
		    get { return countdays;}
		    set { countdays = value;}
		}
	
		/// <summary>
		/// 请假原因属性
		/// </summary>
		public string REASON
		{
		    get { return reason;}
		    set { reason = value;}
		}
	
		/// <summary>
		/// 状态属性
		/// </summary>
		public string STATUS
		{
		    get { return status;}
		    set { status = value;}
		}
	
		/// <summary>
		/// 审核人属性
		/// </summary>
		public string AUDITOR
		{
		    get { return auditor;}
		    set { auditor = value;}
		}
	
		/// <summary>
		/// 备注属性
		/// </summary>
		public string DESCRIPTION
		{
		    get { return description;}
		    set { description = value;}
		}
	
		/// <summary>
		/// 请假单号属性
		/// </summary>
		public string LEAVEBILLNO
		{
		    get { return leavebillno;}
		    set { leavebillno = value;}
		}
	
		/// <summary>
		/// 工时比率属性
		/// </summary>
		public string TIMERADIO
		{
		    get { return timeradio;}
		    set { timeradio = value;}
		}
	
		/// <summary>
		/// 请假分数属性
		/// </summary>
		public string COUNTMINUTES
		{
		    get { return countminutes;}
		    set { countminutes = value;}
		}
		/// <summary>
		/// 采用中文列名返回数据集
		/// </summary>
		private bool bChinese = true;

		/// <summary>
		/// 是否显示中文列名
		/// </summary>
		public bool IsShowChineseColumnName
		{
		    get { return bChinese;}
		    set { bChinese = value;}
		}

		/// <summary>
		/// 表标识列属性
		/// </summary>
		/// <value>标识列属性</value>
		public string IDValue
		{
		    // Alias of ATTLEAVEBILLID; UpdateRows sets it to point Delete at each deleted row.
		    get { return attleavebillid;}
		    set { attleavebillid = value;}
		}
		/// <summary>
		/// 获取新增ID
		/// </summary>
		public virtual string NewID
		{
			// A value assigned through the setter is handed out once and then cleared, so the next
			// read asks the database for a fresh id for "t_attleavebill". Example: NewID="A1";
			// first read returns "A1", second read calls GetNewId.
			get { if(newid==null) return DBAccessFactory.GetDBAccess(null).GetNewId("t_attleavebill"); else {string s=newid;newid=null;return s;}}
			set { newid = value;}
		}
		/// <summary>
		/// One-shot override for NewID; null means draw from the database.
		/// </summary>
		private string newid;
		#endregion

		#region 方法		
		/// <summary>
		/// 根据条件查询数据集
		/// </summary>
		/// <param name="strWhere">条件，不包括where</param>
		/// <returns>数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Stays null if the query throws, so callers must check for null.
			DataView dv=null;
			try
			{
				string strSql="SELECT attleavebillid,employeeid,leavetype,starttime,endtime,countdays,reason,status,auditor,description,leavebillno,timeradio,countminutes FROM t_attleavebill";
				// strWhere is appended verbatim after " WHERE "; null or empty returns every row.
				// Example: "status='1'" gives "... FROM t_attleavebill WHERE status='1'".
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				dv=DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_attleavebill");
				// Only captions change; column names stay in English, so code that indexes columns
				// by name keeps working.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["attleavebillid"].Caption="请假登记编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["leavetype"].Caption="请假类型";
					dv.Table.Columns["starttime"].Caption="开始时间";
					dv.Table.Columns["endtime"].Caption="结束时间";
					dv.Table.Columns["countdays"].Caption="请假天数";
					dv.Table.Columns["reason"].Caption="请假原因";
					dv.Table.Columns["status"].Caption="状态";
					dv.Table.Columns["auditor"].Caption="审核人";
					dv.Table.Columns["description"].Caption="备注";
					dv.Table.Columns["leavebillno"].Caption="请假单号";
					dv.Table.Columns["timeradio"].Caption="工时比率";
					dv.Table.Columns["countminutes"].Caption="请假分数";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败", e.Message);
			}		
			return dv;		
		}
		/// <summary>
		/// 根据主键检索数据
		/// </summary>
		public virtual bool Retrieve()
		{
			bool result=false;
			try
			{
				string strSql="SELECT attleavebillid,employeeid,leavetype,starttime,endtime,countdays,reason,status,auditor,description,leavebillno,timeradio,countminutes FROM t_attleavebill WHERE attleavebillid='"+StringConvert.ToSqlString(this.ATTLEAVEBILLID)+"'";
				System.Object[] objs=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				// When no row matches, objs is null, the fields keep their old values and the
				// result is false. Fields are filled by position, so the SELECT list order must
				// match indices 0 to 12. A database null becomes "" through DBNull.ToString(), so
				// a later Update writes '' back to such a column.
				if(objs!=null)
				{
					ATTLEAVEBILLID=objs[0].ToString();
					EMPLOYEEID=objs[1].ToString();
					LEAVETYPE=objs[2].ToString();
					STARTTIME=objs[3].ToString();
					ENDTIME=objs[4].ToString();
					COUNTDAYS=objs[5].ToString();
					REASON=objs[6].ToString();
					STATUS=objs[7].ToString();
					AUDITOR=objs[8].ToString();
					DESCRIPTION=objs[9].ToString();
					LEAVEBILLNO=objs[10].ToString();
					TIMERADIO=objs[11].ToString();
					COUNTMINUTES=objs[12].ToString();
					result=true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败", e.Message);
			}		
			return result;
		}
		/// <summary>
		/// 根据条件检索记录数
		/// </summary>
		/// <param name="strWhere">条件，不包括where</param>
		/// <returns>记录数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				// Returns -1 both when the query fails and when no record comes back, which keeps
				// failure distinct from a count of 0.
				string strSql="SELECT COUNT(*) FROM t_attleavebill";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				System.Object[] objs=DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(objs!=null)
				{
					return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件查询记录数失败", e.Message);
			}		
			return -1;
		}
		/// <summary>
		/// 删除单条记录
		/// </summary>
		public virtual bool Delete()
		{
			bool result=false;
			// An empty or null id makes no database call and returns false. Unlike Update, the id
			// is not trimmed here.
			if(ATTLEAVEBILLID!=null && ATTLEAVEBILLID.Length>0)
			{
				try
				{
					string strSql="DELETE FROM t_attleavebill WHERE attleavebillid='"+StringConvert.ToSqlString(this.ATTLEAVEBILLID)+"'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					// True once the statement runs, even if no row matched, because the
					// ExecNonQuery result is not examined.
					result=true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败", e.Message);
				}		
			}
			return result;
		}
		/// <summary>
		/// 根据条件删除记录集
		/// </summary>
		/// <param name="strWhere">条件，不包括where</param>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool result=false;
			try
			{
				// A null or empty strWhere produces DELETE FROM t_attleavebill with no WHERE,
				// which removes every row.
				string strSql="DELETE FROM t_attleavebill";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				result=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败", e.Message);
			}		
			return result;
		}
		/// <summary>
		/// 更新记录集
		/// </summary>
		public virtual bool Update()
		{
			bool result=false;
			// A blank id (after Trim) is treated as a new record and handed to Insert.
			if(this.ATTLEAVEBILLID!=null && this.ATTLEAVEBILLID.Trim().Length>0)
			{
				string strSql="UPDATE t_attleavebill SET ";
				// The SET list starts by assigning the key to itself so every following column can
				// be prefixed with a comma. Example: id "7" with only EMPLOYEEID="E1" set gives
				// "UPDATE t_attleavebill SET attleavebillid='7',employeeid='E1' WHERE
				// attleavebillid='7'".
				if(this.ATTLEAVEBILLID!=null && this.ATTLEAVEBILLID.Trim().Length>0)
					strSql+="attleavebillid='"+StringConvert.ToSqlString(this.ATTLEAVEBILLID)+"'";
				if(this.EMPLOYEEID!=null)
				{
					strSql+=",";
					strSql+="employeeid='"+StringConvert.ToSqlString(this.EMPLOYEEID)+"'";
				}
				if(this.LEAVETYPE!=null)
				{
					strSql+=",";
					strSql+="leavetype='"+StringConvert.ToSqlString(this.LEAVETYPE)+"'";
				}
				if(this.STARTTIME!=null)
				{
					strSql+=",";
					strSql+="starttime='"+StringConvert.ToSqlString(this.STARTTIME)+"'";
				}
				if(this.ENDTIME!=null)
				{
					strSql+=",";
					strSql+="endtime='"+StringConvert.ToSqlString(this.ENDTIME)+"'";
				}
				// countdays, timeradio and countminutes are skipped when blank. The other columns
				// are written even when empty and skipped only when null.
				if(this.COUNTDAYS!=null && this.COUNTDAYS.Trim().Length>0)
				{
					strSql+=",";
					strSql+="countdays='"+StringConvert.ToSqlString(this.COUNTDAYS)+"'";
				}
				if(this.REASON!=null)
				{
					strSql+=",";
					strSql+="reason='"+StringConvert.ToSqlString(this.REASON)+"'";
				}
				if(this.STATUS!=null)
				{
					strSql+=",";
					strSql+="status='"+StringConvert.ToSqlString(this.STATUS)+"'";
				}
				if(this.AUDITOR!=null)
				{
					strSql+=",";
					strSql+="auditor='"+StringConvert.ToSqlString(this.AUDITOR)+"'";
				}
				if(this.DESCRIPTION!=null)
				{
					strSql+=",";
					strSql+="description='"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
				}
				if(this.LEAVEBILLNO!=null)
				{
					strSql+=",";
					strSql+="leavebillno='"+StringConvert.ToSqlString(this.LEAVEBILLNO)+"'";
				}
				if(this.TIMERADIO!=null && this.TIMERADIO.Trim().Length>0)
				{
					strSql+=",";
					strSql+="timeradio='"+StringConvert.ToSqlString(this.TIMERADIO)+"'";
				}
				if(this.COUNTMINUTES!=null && this.COUNTMINUTES.Trim().Length>0)
				{
					strSql+=",";
					strSql+="countminutes='"+StringConvert.ToSqlString(this.COUNTMINUTES)+"'";
				}
				strSql+=" WHERE attleavebillid='"+StringConvert.ToSqlString(this.ATTLEAVEBILLID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					result=true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败", e.Message);
				}
			}
			else
			{
				// Insert replaces ATTLEAVEBILLID with a new id, so after this call the object
				// holds the key of the inserted row.
				result=this.Insert();
			}
			return result;
		}
		/// <summary>
		/// 更新记录集
		/// </summary>
		/// <param name="dv">要更新的数据集</param>
		public virtual bool UpdateRows(DataView dv)
		{
			bool result=false;
			try
			{
				// Builds the column list from AttLeaveBillEnColumn.Columns, keeping only names the
				// DataView's table has (the name indexer returns null for missing columns) and
				// excluding the key. As a result, SET never rewrites the key and absent columns
				// are left untouched.
				ArrayList coName=new ArrayList();
				for(int j=0;j<AttLeaveBillEnColumn.Columns.Length;j++)
				{
					if(AttLeaveBillEnColumn.Columns[j]!="attleavebillid" && dv.Table.Columns[AttLeaveBillEnColumn.Columns[j]]!=null) coName.Add(AttLeaveBillEnColumn.Columns[j]);
				}
				// All three passes (modified, added, deleted) run inside one transaction, and any
				// exception rolls back the whole batch.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank key are skipped. Blank values are written as SQL
					// null, not ''. Example: coName {employeeid, reason} with reason "" gives "SET
					// employeeid='E1',reason=null".
					if(dv[i]["attleavebillid"].ToString().Trim().Length>0)
					{
						string strSql="UPDATE t_attleavebill SET ";	
						for(int j=0;j<coName.Count;j++)
						{
							if(j>0) strSql+=",";
							if(dv[i][coName[j].ToString()].ToString().Trim().Length==0)strSql+=coName[j]+"=null";
							else strSql+=coName[j]+"='"+StringConvert.ToSqlString(dv[i][coName[j].ToString()].ToString().Trim())+"'";
						}
						strSql+=" WHERE attleavebillid='"+StringConvert.ToSqlString(dv[i]["attleavebillid"].ToString())+"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				// For added rows the key comes first in the column list, followed by coName in the
				// same order used for the values.
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO t_attleavebill (attleavebillid";
					for(int j=0;j<coName.Count;j++)
					{
						strSql+=",";
						strSql+=coName[j];
					}
					// A blank key is filled from NewID and written back into the row, so the
					// caller's DataView carries the generated id afterwards.
					if(dv[i]["attleavebillid"].ToString().Length==0)dv[i]["attleavebillid"]=NewID;
					strSql+=") VALUES ('"+StringConvert.ToSqlString(dv[i]["attleavebillid"].ToString())+"'";
					for(int j=0;j<coName.Count;j++)
					{
						strSql+=",";
						if(dv[i][coName[j].ToString()].ToString().Trim().Length==0)strSql+="null";
						else strSql+="'"+StringConvert.ToSqlString(dv[i][coName[j].ToString()].ToString())+"'";
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);					
				}
				// Under the Deleted filter the row views expose the original values, which is how
				// the key of a removed row is still readable.
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					this.IDValue=dv[i]["attleavebillid"].ToString();
					// Delete swallows its own exception and returns false. Throwing here turns
					// that false into a rollback of the whole batch. It also leaves this object's
					// ATTLEAVEBILLID set to the last deleted key.
					if(!this.Delete()) throw new Exception("删除记录失败");
				}

				// AcceptChanges runs only after the commit, which resets row states. On failure
				// the states are kept, so the same DataView can be submitted again.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				dv.Table.AcceptChanges();
				result=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败", e.Message);
			}
			// Reached on both success and failure, so the caller's DataView always goes back to
			// showing current rows.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return result;
		}
		/// <summary>
		/// 插入单条记录
		/// </summary>
		public virtual bool Insert()
		{
			bool result=false;
			// Any id set directly beforehand is overwritten. To insert with a chosen key, assign
			// it through the NewID setter. Example: NewID="X" and then Insert gives attleavebillid
			// 'X'.
			this.ATTLEAVEBILLID=this.NewID;
			string strSql="INSERT INTO t_attleavebill(";
			string strSqlValues=") VALUES (";
			// The key opens both the column list and the value list, and each later column adds a
			// leading comma to both, keeping the two lists aligned.
			if(this.ATTLEAVEBILLID!=null && this.ATTLEAVEBILLID.Trim().Length>0)
			{
				strSql+="attleavebillid";
				strSqlValues+="'"+StringConvert.ToSqlString(this.ATTLEAVEBILLID)+"'";
			}
			if(this.EMPLOYEEID!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="employeeid";
				strSqlValues+="'"+StringConvert.ToSqlString(this.EMPLOYEEID)+"'";
			}
			if(this.LEAVETYPE!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="leavetype";
				strSqlValues+="'"+StringConvert.ToSqlString(this.LEAVETYPE)+"'";
			}
			if(this.STARTTIME!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="starttime";
				strSqlValues+="'"+StringConvert.ToSqlString(this.STARTTIME)+"'";
			}
			if(this.ENDTIME!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="endtime";
				strSqlValues+="'"+StringConvert.ToSqlString(this.ENDTIME)+"'";
			}
			if(this.COUNTDAYS!=null && this.COUNTDAYS.Trim().Length>0)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="countdays";
				strSqlValues+="'"+StringConvert.ToSqlString(this.COUNTDAYS)+"'";
			}
			if(this.REASON!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="reason";
				strSqlValues+="'"+StringConvert.ToSqlString(this.REASON)+"'";
			}
			if(this.STATUS!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="status";
				strSqlValues+="'"+StringConvert.ToSqlString(this.STATUS)+"'";
			}
			if(this.AUDITOR!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="auditor";
				strSqlValues+="'"+StringConvert.ToSqlString(this.AUDITOR)+"'";
			}
			if(this.DESCRIPTION!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="description";
				strSqlValues+="'"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
			}
			if(this.LEAVEBILLNO!=null)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="leavebillno";
				strSqlValues+="'"+StringConvert.ToSqlString(this.LEAVEBILLNO)+"'";
			}
			if(this.TIMERADIO!=null && this.TIMERADIO.Trim().Length>0)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="timeradio";
				strSqlValues+="'"+StringConvert.ToSqlString(this.TIMERADIO)+"'";
			}
			if(this.COUNTMINUTES!=null && this.COUNTMINUTES.Trim().Length>0)
			{
				strSql+=",";
				strSqlValues+=",";
				strSql+="countminutes";
				strSqlValues+="'"+StringConvert.ToSqlString(this.COUNTMINUTES)+"'";
			}
			// Example: id "9" and only LEAVETYPE="1" gives "INSERT INTO
			// t_attleavebill(attleavebillid,leavetype) VALUES ('9','1')".
			strSql=strSql+strSqlValues+")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				result=true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败", e.Message);
			}		
			return result;
		}
		/// <summary>
		/// 插入多条记录
		/// </summary>
		/// <param name="dv">要插入的数据集</param>
		public virtual bool InsertRows(DataView dv)
		{
			// Inserts every row visible through dv's current RowStateFilter, whatever its row
			// state. The DataView must have an attleavebillid column, or the lookup below throws
			// and the batch is rolled back.
			bool result=false;
			try
			{
				ArrayList coName=new ArrayList();
				for(int j=0;j<AttLeaveBillEnColumn.Columns.Length;j++)
				{
					// Unlike UpdateRows, the key is not excluded. It is included only if
					// AttLeaveBillEnColumn.Columns lists it and the table has it.
					if(dv.Table.Columns[AttLeaveBillEnColumn.Columns[j]]!=null) coName.Add(AttLeaveBillEnColumn.Columns[j]);
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				for(int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO t_attleavebill (";	
					for(int j=0;j<coName.Count;j++)
					{
						if(j>0) strSql+=",";
						strSql+=coName[j];
					}
					strSql+=") VALUES (";
					// A blank key is filled from NewID before the values are read, so the
					// generated id both goes into the statement and stays in the row.
					if(dv[i]["attleavebillid"]==null || dv[i]["attleavebillid"].ToString().Length==0)dv[i]["attleavebillid"]=NewID;
					for(int j=0;j<coName.Count;j++)
					{
						if(j>0) strSql+=",";
						// Blank values become SQL null. Non-blank values are quoted untrimmed,
						// whereas UpdateRows trims them.
						if(dv[i][coName[j].ToString()].ToString().Trim().Length==0)strSql+="null";
						else strSql+="'"+StringConvert.ToSqlString(dv[i][coName[j].ToString()].ToString())+"'";
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// AcceptChanges marks all rows unchanged after the commit, so a later UpdateRows
				// on the same DataView will not insert them again.
				dv.Table.AcceptChanges();
				result=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败", e.Message);
			}
			return result;
		}
		#endregion
	}
}
