/*
 * Maps one row of the t_leaveapply table onto twelve string properties, and moves it to and from
 * the database through SQL text built here and run by the object that
 * DBAccessFactory.GetDBAccess(null) returns. Retrieve fills the properties by key, and Update,
 * Insert and Delete act on the row whose key is in LEAVEAPPLYID, so that property is the state
 * these calls share. QueryByCondition, GetCountByCondition and DeleteByCondition take a WHERE
 * clause written by the caller. UpdateRows and InsertRows push a whole DataView inside one
 * transaction. Failures are caught, passed through ProcessException to the log, and reported by
 * the return value (false, null or -1) instead of being thrown.
 */
using System;
using System.Data;

using etier.db;
using etier.util;

using hr.business.bi;

using etier.business;
using etier.business.common;

namespace hr.business.bo
{
    /// <summary>
    /// 默认实体数据操作类DefaultLeaveApplyBO
    /// </summary>
    public class DefaultLeaveApplyBO : DefaultLeaveApplyBI, BusinessInterface, BaseBI
    {
		/// <summary>
		/// 异常处理事件
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// 显示字段中文名称标识
		/// </summary>
		private bool bChinese = true;

		/// <summary>
		/// 构造
		/// </summary>
		public DefaultLeaveApplyBO()
		{
			// Subscribing here gives FireBusinessError a handler from construction on, so
			// ProcessException can raise it without a null check and each reported failure reaches
			// Log.AddLog.
			FireBusinessError +=new BusinessErrorEventHandler(this.OnFireBusinessError);
		}
		/// <summary>
		/// 异常处理函数
		/// </summary>
		/// <param name="strOperateInfo">操作操作</param>
		/// <param name="strErrMsg">错误信息</param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			//日志记录
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// 异常处理的事件调用函数
		/// </summary>
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Only the error message is logged; the operation text passed to ProcessException
			// travels in the event arguments but is not written.
			Log.AddLog(e.ErrMsg);
		}

	
		/// <summary>
		/// Backing fields for the column properties below, all kept as strings. Null means "not
		/// set", which Update and Insert treat as "leave this column out", while an empty string is
		/// still written.
		/// </summary>
		private  string leaveapplyid;
		private  string employeeid;
		private  string startdate;
		private  string enddate;
		private  string leavetype;
		private  string leavedate;
		private  string leavecause;
		private  string leavedesc;
		private  string employeesay;
		private  string companysay;
		private  string status;
		private  string description;
		public  string LEAVEAPPLYID
		{
			 get {return leaveapplyid;}
			 set {leaveapplyid=value;}
		}
		public  string EMPLOYEEID
		{
			 get {return employeeid;}
			 set {employeeid=value;}
		}
		public  string STARTDATE
		{
			 get {return startdate;}
			 set {startdate=value;}
		}
		public  string ENDDATE
		{
			 get {return enddate;}
			 set {enddate=value;}
		}
		public  string LEAVETYPE
		{
			 get {return leavetype;}
			 set {leavetype=value;}
		}
		public  string LEAVEDATE
		{
			 get {return leavedate;}
			 set {leavedate=value;}
		}
		public  string LEAVECAUSE
		{
			 get {return leavecause;}
			 set {leavecause=value;}
		}
		public  string LEAVEDESC
		{
			 get {return leavedesc;}
			 set {leavedesc=value;}
		}
		public  string EMPLOYEESAY
		{
			 get {return employeesay;}
			 set {employeesay=value;}
		}
		public  string COMPANYSAY
		{
			 get {return companysay;}
			 set {companysay=value;}
		}
		public  string STATUS
		{
			 get {return status;}
			 set {status=value;}
		}
		public  string DESCRIPTION
		{
			 get {return description;}
			 set {description=value;}
		}
		/// <summary>
		/// 显示字段中文名称标识
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get{return this.bChinese;}
			set{this.bChinese=value;}
		}

		/// <summary>
		/// 实体实例唯一标识属性
		/// </summary>
		public string IDValue
		{
			// IDValue is a second name for the same key field as LEAVEAPPLYID; UpdateRows sets it
			// before each Delete call.
			get{return this.leaveapplyid;}
			set{this.leaveapplyid=value;}
		}
		/// <summary>
		/// One-shot override for NewID: a value set here is handed out by the next read only.
		/// </summary>
		private string newid;

		/// <summary>
		/// 得到新实体实例唯一标识，将作为新实体的标识
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// Example: after NewID = "A", the first read returns "A" and resets newid to null,
				// so the second read asks GetNewId("t_leaveapply") for a fresh key.
				if(this.newid==null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_leaveapply");
				}
				else
				{
					string id=newid;
					this.newid=null;
					return id;
				}
			}
			set{this.newid=value;}
		}

 
		/// <summary>
		/// 根据条件检索符合条件数据
		/// </summary>
		/// <param name="strWhere">strWhere检索条件调价，格式如果不为空，应该为"0=1 AND 1=1"的形式，前面不应加"=WHERE"如果为空则检索全部</param>
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Stays null if the query or a caption assignment throws, so callers must check the
			// result for null.
			DataView resultDataView=null;
			try
			{
				string sqlCmd="SELECT leaveapplyid,employeeid,startdate,enddate,leavetype,leavedate,leavecause,leavedesc,employeesay,companysay,status,description FROM t_leaveapply";
				// A null or empty condition leaves out WHERE and returns every row; otherwise the
				// text is appended as given, so it must be a valid condition for this table.
				if(strWhere!=null && strWhere.Length!=0)
				{
					sqlCmd+=" WHERE "+strWhere;
				}
				resultDataView=DBAccessFactory.GetDBAccess(null).QueryDataView(sqlCmd,"t_leaveapply");
				// Each caption line looks its column up by name. A name absent from the result
				// gives null and the assignment throws, which the catch turns into a null result.
				if(this.IsShowChineseColumnName)
				{
					resultDataView.Table.Columns["leaveapplyid"].Caption="离职申请编号";
					resultDataView.Table.Columns["employeeid"].Caption="员工编号";
					resultDataView.Table.Columns["startdate"].Caption="入司日期";
					resultDataView.Table.Columns["enddate"].Caption="合同到期日";
					resultDataView.Table.Columns["leavetype"].Caption="离职种类";
					resultDataView.Table.Columns["leavedate"].Caption="离职日期";
					resultDataView.Table.Columns["leavecause"].Caption="离职原因";
					resultDataView.Table.Columns["leavedesc"].Caption="离职说明";
					resultDataView.Table.Columns["employeesay"].Caption="离职人员建议";
					resultDataView.Table.Columns["companysay"].Caption="公司建议";
					resultDataView.Table.Columns["status"].Caption="当前状态";

					resultDataView.Table.Columns["description"].Caption="备注";

				}
			}
			catch(Exception exp)
			{
                ProcessException("检索数据集失败", exp.Message);
			}
			return resultDataView;
		}


		/// <summary>
		/// 根据离职申请表的主键检索
		/// </summary>
		public virtual bool Retrieve()
		{
			bool b=false;
			try
			{
				// A null key is searched as an empty string, and the column order in this SELECT
				// fixes the indexes read below.
				string sqlCmd="SELECT leaveapplyid,employeeid,startdate,enddate,leavetype,leavedate,leavecause,leavedesc,employeesay,companysay,status,description FROM t_leaveapply WHERE leaveapplyid='" +StringConvert.ToSqlString(this.LEAVEAPPLYID==null?"":this.LEAVEAPPLYID) + "'";
				object[] oa=DBAccessFactory.GetDBAccess(null).QueryOneRecord(sqlCmd);
				// When no record comes back, the properties keep their previous values and the
				// method returns false.
				if(oa!=null)
				{
					// oa[0] through oa[11] follow the SELECT list above, so the two must be
					// changed together.
					this.LEAVEAPPLYID=oa[0].ToString();
					this.EMPLOYEEID=oa[1].ToString();
					this.STARTDATE=oa[2].ToString();
					this.ENDDATE=oa[3].ToString();
					this.LEAVETYPE=oa[4].ToString();
					this.LEAVEDATE=oa[5].ToString();
					this.LEAVECAUSE=oa[6].ToString();
					this.LEAVEDESC=oa[7].ToString();
					this.EMPLOYEESAY=oa[8].ToString();
					this.COMPANYSAY=oa[9].ToString();
					this.STATUS=oa[10].ToString();
					this.DESCRIPTION=oa[11].ToString();

					b=true;
				}
			}
			catch(Exception exp)
			{
                ProcessException("检索单条记录失败", exp.Message);
			}
			return b;
		}		


 


	
		/// <summary>
		/// 根据设置的条件得到总笔数
		/// </summary>
		/// <param name="strWhere">查询条件，不含where关键字如1=1 and 2=2</param>
		/// <returns>记录总笔数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string sqlCmd="SELECT COUNT(*) FROM t_leaveapply";
				// Same condition rule as QueryByCondition: null or empty counts every row.
				if(strWhere!=null && strWhere.Length!=0)
				{
					sqlCmd+=" WHERE "+strWhere;
				}
				object[] oa=DBAccessFactory.GetDBAccess(null).QueryOneRecord(sqlCmd);
				if(oa!=null)
				{
					// COUNT(*) yields a single value, read from the first cell and converted
					// through its string form.
					return Convert.ToInt32(oa[0].ToString());
				}
			}
			catch(Exception exp)
			{
				ProcessException("根据条件删除记录失败",exp.Message);
			}		
			// -1 marks a failed query or a missing result, which a real count never is, so callers
			// can tell it apart from zero.
			return -1;
		}
		

		/// <summary>
		/// 根据主键删除离职申请表中的记录
		/// </summary>
		public virtual bool Delete()
		{
			bool result=false;
			// Without a non-empty key, nothing runs and false comes back.
			if(this.LEAVEAPPLYID!=null && this.LEAVEAPPLYID.Length!=0)
			{
				try
				{
					string sqlCmd="DELETE FROM t_leaveapply WHERE leaveapplyid='" + StringConvert.ToSqlString(this.LEAVEAPPLYID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlCmd);
					// True means the statement ran, not that a row matched; a key with no stored
					// row still returns true.
					result=true;
				}
				catch(Exception exp)
				{
					ProcessException("删除记录失败",exp.Message);
				}
			}
			return result;
		}


		/// <summary>
		/// 根据条件删除离职申请表中的记录
		/// </summary>
		/// <param name="strWhere">检索条件,为空代表删除全部</param>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool result=false;
			try
			{
				string sqlCmd="DELETE FROM t_leaveapply";
				// A null or empty condition removes every row in t_leaveapply.
				if(strWhere!=null && strWhere.Length!=0)
				{
					sqlCmd+=" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlCmd);
				result=true;
			}
			catch(Exception exp)
			{
                ProcessException("根据条件删除记录失败", exp.Message);
			}
			return result;

		}



		/// <summary>
		/// 将当前实体数据更新到数据库记录中，如果实例的唯一标识为空，调用该方法等价于调用方法Insert()	实现。
		/// 如果实体数据中的可允许为空的数据属性为空，则更新到数据库中不更新该列。
		/// </summary>
		public virtual bool Update()
		{
			bool result=false;
			// A null or blank key sends the call to Insert, which assigns a new key rather than
			// updating an existing row.
			if(this.LEAVEAPPLYID!=null && this.LEAVEAPPLYID.Trim().Length!=0)
			{

				string sqlCmd="UPDATE t_leaveapply SET ";
				// This check repeats the outer one, so leaveapplyid is always the first SET item
				// and every later item can start with a comma.
				if(this.LEAVEAPPLYID!=null&& this.LEAVEAPPLYID.Trim().Length!=0)
					sqlCmd+="leaveapplyid='" +StringConvert.ToSqlString(this.LEAVEAPPLYID)+"'";
				// Null properties are skipped, so their columns keep their stored values. Example:
				// with only EMPLOYEEID set, the statement has the shape SET
				// leaveapplyid=<key>,employeeid=<value> WHERE leaveapplyid=<key>.
				if(this.EMPLOYEEID!=null)
				{
					sqlCmd+=",";
					sqlCmd+="employeeid='"+StringConvert.ToSqlString(this.EMPLOYEEID)+"'";
				}
				if(this.STARTDATE!=null)
				{
					sqlCmd+=",";
					sqlCmd+="startdate='"+StringConvert.ToSqlString(this.STARTDATE)+"'";
				}
				if(this.ENDDATE!=null)
				{
					sqlCmd+=",";
					sqlCmd+="enddate='"+StringConvert.ToSqlString(this.ENDDATE)+"'";
				}
				if(this.LEAVETYPE!=null)
				{
					sqlCmd+=",";
					sqlCmd+="leavetype='"+StringConvert.ToSqlString(this.LEAVETYPE)+"'";
				}
				if(this.LEAVEDATE!=null)
				{
					sqlCmd+=",";
					sqlCmd+="leavedate='"+StringConvert.ToSqlString(this.LEAVEDATE)+"'";
				}
				if(this.LEAVECAUSE!=null)
				{
					sqlCmd+=",";
					sqlCmd+="leavecause='"+StringConvert.ToSqlString(this.LEAVECAUSE)+"'";
				}
				if(this.LEAVEDESC!=null)
				{
					sqlCmd+=",";
					sqlCmd+="leavedesc='"+StringConvert.ToSqlString(this.LEAVEDESC)+"'";
				}
				if(this.EMPLOYEESAY!=null)
				{
					sqlCmd+=",";
					sqlCmd+="employeesay='"+StringConvert.ToSqlString(this.EMPLOYEESAY)+"'";
				}
				if(this.COMPANYSAY!=null)
				{
					sqlCmd+=",";
					sqlCmd+="companysay='"+StringConvert.ToSqlString(this.COMPANYSAY)+"'";
				}
				if(this.STATUS!=null)
				{
					sqlCmd+=",";
					sqlCmd+="status='"+StringConvert.ToSqlString(this.STATUS)+"'";
				}
				if(this.DESCRIPTION!=null)
				{
					sqlCmd+=",";
					sqlCmd+="description='"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
				}
				sqlCmd+=" WHERE leaveapplyid='" + StringConvert.ToSqlString(this.LEAVEAPPLYID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlCmd);
					result=true;
				}
				catch(Exception exp)
				{
					ProcessException("更新记录失败",exp.Message);
				}
			}
			else
			{
				result=this.Insert();
			}
			return result;
		}

		/// <summary>
		/// 将传入数据集中不为空的数据属性列值写入到数据实体并更新，调用该方法仅仅以数据表列的方式保存
		/// 更新时将不包括数据集的隐藏列，方法将自动判断哪些行新建了，哪些行修改了，哪些行删除了，数据集里更新后的存储为有所改动的
		/// </summary>
		/// <returns>更新是否成功false-失败，true-成功</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool result=false;
			try
			{ 
				// Only names listed in LeaveApplyEnColumn.Columns that the view's table also has
				// are written, so extra columns in the DataView are ignored.
				System.Collections.ArrayList selfattrlist=new System.Collections.ArrayList();
				for(int i=0;i<LeaveApplyEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[LeaveApplyEnColumn.Columns[i]]!=null)
						selfattrlist.Add(LeaveApplyEnColumn.Columns[i]);
				}
				//开始事务处理
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				// Three passes follow, each under its own RowStateFilter: modified rows become
				// UPDATEs, added rows become INSERTs, and deleted rows become Delete calls, all
				// inside the transaction opened above.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				string sqlcmd;
				for(int i=0;i<dv.Count;i++)
				{
					// A modified row with a blank key is skipped; it is neither updated nor
					// inserted.
					if(dv[i]["leaveapplyid"].ToString().Trim().Length!=0)
					{
						sqlcmd="UPDATE t_leaveapply SET ";
						for(int j=0;j<selfattrlist.Count;j++)
						{
							if(j>0)
								sqlcmd+=",";
							// Blank or whitespace-only values are written as SQL null, and other
							// values are trimmed before quoting.
							if(dv[i][selfattrlist[j].ToString()].ToString().Trim().Length==0)
								sqlcmd+=selfattrlist[j] +"=null";
							else
								sqlcmd+=selfattrlist[j] +"='"+StringConvert.ToSqlString(dv[i][selfattrlist[j].ToString()].ToString().Trim())+"'";
						}
						sqlcmd+=" WHERE leaveapplyid='"+StringConvert.ToSqlString(dv[i]["leaveapplyid"].ToString())+"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlcmd);
					}
				}
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					sqlcmd="INSERT INTO t_leaveapply (";
					for(int j=0;j<selfattrlist.Count;j++)
					{
						if(j>0)
							sqlcmd+=",";
						sqlcmd+=selfattrlist[j];
					}
					sqlcmd+=") VALUES (";
					// A row without a key gets one from NewID, written back into the DataView so
					// the caller can see the assigned key.
					if(dv[i]["leaveapplyid"].ToString().Length==0)
						dv[i]["leaveapplyid"]=this.NewID;
					for(int j=0;j<selfattrlist.Count;j++)
					{
						if(j>0)
							sqlcmd+=",";
						// Here the blank test trims, but the value written is not trimmed, unlike
						// in the UPDATE pass.
						if(dv[i][selfattrlist[j].ToString()].ToString().Trim().Length==0)
							sqlcmd+="null";
						else
							sqlcmd+="'"+StringConvert.ToSqlString(dv[i][selfattrlist[j].ToString()].ToString())+"'";
					}
					sqlcmd+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlcmd);
				}
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Delete reads the key from IDValue, so this object's LEAVEAPPLYID ends up
					// holding the last deleted row's key.
					this.IDValue=dv[i]["leaveapplyid"].ToString();
					// Delete catches its own errors and returns false, so this throw is what
					// reaches the catch below and rolls back the whole batch.
					if(!this.Delete()) throw new Exception("删除记录失败");
				}
				//结束事务处理
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				result=true;
			}
			catch(Exception exp)
			{
				// A failure in any pass rolls back every statement this call has run.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败", exp.Message);
			}
			// The filter is reset whether or not the batch succeeded. Row states are not accepted
			// here, so the same changes stay pending in the DataView.
			dv.RowStateFilter=DataViewRowState.ModifiedCurrent|DataViewRowState.Added|DataViewRowState.Deleted;
			return result;
		}

		/// <summary>
		/// 数据实体写入离职申请表中
		/// </summary>
		public virtual bool Insert()
		{
			bool result=false;
			// Any key already in LEAVEAPPLYID is replaced by NewID before the statement is built,
			// unless it was preset through NewID. The new key stays in the property even if the
			// insert fails.
			this.LEAVEAPPLYID=this.NewID;
			string sqlCmd="INSERT INTO t_leaveapply(";
			string sVal=") VALUES (";
			// The key is the only column written without a leading comma, so it has to come first.
			if(this.LEAVEAPPLYID!=null&& this.LEAVEAPPLYID.Trim().Length!=0)
			{
				sqlCmd+="leaveapplyid";
				sVal+="'"+StringConvert.ToSqlString(this.LEAVEAPPLYID)+"'";
			}
			// Null properties are left out of both lists, so those columns get whatever the table
			// supplies when no value is given.
			if(this.EMPLOYEEID!=null)
			{
				sqlCmd+=",";
				sVal+=",";
				sqlCmd+="employeeid";
				sVal+="'"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
			}
			if(this.STARTDATE!=null)
			{
				sqlCmd+=",";
				sVal+=",";
				sqlCmd+="startdate";
				sVal+="'"+StringConvert.ToSqlString(STARTDATE)+"'";
			}
			if(this.ENDDATE!=null)
			{
				sqlCmd+=",";
				sVal+=",";
				sqlCmd+="enddate";
				sVal+="'"+StringConvert.ToSqlString(ENDDATE)+"'";
			}
			if(this.LEAVETYPE!=null)
			{
				sqlCmd+=",";
				sVal+=",";
				sqlCmd+="leavetype";
				sVal+="'"+StringConvert.ToSqlString(LEAVETYPE)+"'";
			}
			if(this.LEAVEDATE!=null)
			{
				sqlCmd+=",";
				sVal+=",";
				sqlCmd+="leavedate";
				sVal+="'"+StringConvert.ToSqlString(LEAVEDATE)+"'";
			}
			if(this.LEAVECAUSE!=null)
			{
				sqlCmd+=",";
				sVal+=",";
				sqlCmd+="leavecause";
				sVal+="'"+StringConvert.ToSqlString(LEAVECAUSE)+"'";
			}
			if(this.LEAVEDESC!=null)
			{
				sqlCmd+=",";
				sVal+=",";
				sqlCmd+="leavedesc";
				sVal+="'"+StringConvert.ToSqlString(LEAVEDESC)+"'";
			}
			if(this.EMPLOYEESAY!=null)
			{
				sqlCmd+=",";
				sVal+=",";
				sqlCmd+="employeesay";
				sVal+="'"+StringConvert.ToSqlString(EMPLOYEESAY)+"'";
			}
			if(this.COMPANYSAY!=null)
			{
				sqlCmd+=",";
				sVal+=",";
				sqlCmd+="companysay";
				sVal+="'"+StringConvert.ToSqlString(COMPANYSAY)+"'";
			}
			if(this.STATUS!=null)
			{
				sqlCmd+=",";
				sVal+=",";
				sqlCmd+="status";
				sVal+="'"+StringConvert.ToSqlString(STATUS)+"'";
			}
			if(this.DESCRIPTION!=null)
			{
				sqlCmd+=",";
				sVal+=",";
				sqlCmd+="description";
				sVal+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			// sVal already begins with ") VALUES (", so this one step closes the column list and
			// appends the values.
			sqlCmd+=sVal+")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlCmd);
				result=true;
			}
			catch(Exception exp)
			{
				ProcessException("插入记录失败",exp.Message);
			}
			return result;
		}

		/// <summary>
		/// 将传入数据集插入离职申请表中，新增数据集中可能含有新增列将自动忽略。
		/// </summary>
		/// <returns>更新是否成功false-失败，true-成功</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool result=false;
			try
			{
				// Same column selection as UpdateRows: only names in LeaveApplyEnColumn.Columns
				// that the view also has.
				System.Collections.ArrayList selfattrlist=new System.Collections.ArrayList();
                for (int i = 0; i < LeaveApplyEnColumn.Columns.Length; i++)
				{
                    if (dv.Table.Columns[LeaveApplyEnColumn.Columns[i]] != null)
                        selfattrlist.Add(LeaveApplyEnColumn.Columns[i]);
				}
				//开始事务处理
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				string sqlCmd;
				// Every row visible through the view's current RowStateFilter is inserted,
				// whatever its row state.
				for(int i=0;i<dv.Count;i++)
				{
					sqlCmd="INSERT INTO t_leaveapply (";
					for(int j=0;j<selfattrlist.Count;j++)
					{
						if(j>0)
							sqlCmd+=",";
						sqlCmd+=selfattrlist[j];
					}
					sqlCmd+=") VALUES (";
					// A missing or empty key is filled from NewID and written back into the row.
					if(dv[i]["leaveapplyid"]==null|| dv[i]["leaveapplyid"].ToString().Length==0)
						dv[i]["leaveapplyid"]=this.NewID;
					for(int j=0;j<selfattrlist.Count;j++)
					{
						if(j>0)
							sqlCmd+=",";
						if(dv[i][selfattrlist[j].ToString()].ToString().Trim().Length==0)
							sqlCmd+="null";
						else
							sqlCmd+="'"+StringConvert.ToSqlString(dv[i][selfattrlist[j].ToString()].ToString())+"'";
					}
					sqlCmd+=")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sqlCmd);
				}
				//结束事务处理
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				result=true;
			}
			catch(Exception exp)
			{
				// One failing row rolls back the rows already inserted in this call, and the
				// method returns false.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败", exp.Message);
			}
			return result;
		}

    }
}
