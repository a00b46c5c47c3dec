/*
 * Maps one row of the t_training table onto string properties and reads and writes it with SQL
 * text built by concatenation, sent through the data access object from
 * DBAccessFactory.GetDBAccess(). Single-record work goes through the properties: Retrieve fills
 * them from the row whose trainingid equals TRAININGID, Update writes them back or falls through
 * to Insert when the key is blank, and Delete removes a row by key. Batch work goes through a
 * DataView: UpdateRows replays its modified, added and deleted rows inside one transaction, and
 * InsertRows inserts every visible row. Database errors are caught and routed through
 * ProcessException to the FireBusinessError event, which logs them; the methods then report
 * failure as false, null or -1 instead of throwing. New keys come from NewID, which either hands
 * out a preset value once or asks the database for a new one.
 */
using System;
using System.Data;
using System.Collections;
using etier.util;
using etier.db;
using etier.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// Instances are stateful: one object holds one record at a time, and batch calls such as
	/// UpdateRows overwrite TRAININGID as they delete rows.
	/// </summary>
	public class DefaultTrainingBO :  humanresource.business.bi.DefaultTrainingBI
	{
		/// <summary>
		/// Every column field starts as null. Update and Insert treat null as "leave this column
		/// out of the statement", while an empty string is written as '' for most columns.
		/// </summary>
		private string trainingid;
		private string employeeid;
		private string trainingplanid;
		private string startdate;
		private string enddate;
		private string starttime;
		private string endtime;
		private string coursename;
		private string trainingtype;
		private string trainingmode;
		private string trainingorg;
		private string teacher;
		private string trainingplace;
		private string purpose;
		private string description;
		private string trainingfees;
		private string companypaid;
		private string result;
		private string ispassed;
		private string comment;
		private string certification;
		private string selfpaid;
		private string isstay;
		private string staydate;
		/// <summary>
		/// One-shot override for NewID, cleared as soon as it is read.
		/// </summary>
		private string newid;

		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese column captions unless a caller turns
		/// this off through IsShowChineseColumnName.
		/// </summary>
		private bool bChinese=true; 

		#region Ìí¼Ó´íÎó´¦Ôíª¯Êý
		/// <summary>
		/// Public, so callers can add their own handlers for business errors alongside the logging
		/// handler.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// Subscribing the logging handler here gives FireBusinessError a target before any method
		/// can call ProcessException.
		/// </summary>
		public DefaultTrainingBO()
		{
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// Raises FireBusinessError with the error message and the operation label. The built-in
		/// handler writes only the message to Log.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		#endregion

		#region ÊôÐÔ

		public string TRAININGID
		{
			get
			{
				return trainingid;
			}
			set
			{
				trainingid=value;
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
				employeeid=value;
			}
		}

		public string TRAININGPLANID
		{
			get
			{
				return trainingplanid;
			}
			set
			{
				trainingplanid=value;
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
				startdate=value;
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
				enddate=value;
			}
		}

		public string STARTTIME
		{
			get
			{
				return starttime;
			}
			set
			{
				starttime=value;
			}
		}

		public string ENDTIME
		{
			get
			{
				return endtime;
			}
			set
			{
				endtime=value;
			}
		}

		public string COURSENAME
		{
			get
			{
				return coursename;
			}
			set
			{
				coursename=value;
			}
		}

		public string TRAININGTYPE
		{
			get
			{
				return trainingtype;
			}
			set
			{
				trainingtype=value;
			}
		}

		public string TRAININGMODE
		{
			get
			{
				return trainingmode;
			}
			set
			{
				trainingmode=value;
			}
		}

		public string TRAININGORG
		{
			get
			{
				return trainingorg;
			}
			set
			{
				trainingorg=value;
			}
		}

		public string TEACHER
		{
			get
			{
				return teacher;
			}
			set
			{
				teacher=value;
			}
		}

		public string TRAININGPLACE
		{
			get
			{
				return trainingplace;
			}
			set
			{
				trainingplace=value;
			}
		}

		public string PURPOSE
		{
			get
			{
				return purpose;
			}
			set
			{
				purpose=value;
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
				description=value;
			}
		}

		public string TRAININGFEES
		{
			get
			{
				return trainingfees;
			}
			set
			{
				trainingfees=value;
			}
		}

		public string COMPANYPAID
		{
			get
			{
				return companypaid;
			}
			set
			{
				companypaid=value;
			}
		}

		public string RESULT
		{
			get
			{
				return result;
			}
			set
			{
				result=value;
			}
		}

		public string ISPASSED
		{
			get
			{
				return ispassed;
			}
			set
			{
				ispassed=value;
			}
		}

		public string COMMENT
		{
			get
			{
				return comment;
			}
			set
			{
				comment=value;
			}
		}

		public string CERTIFICATION
		{
			get
			{
				return certification;
			}
			set
			{
				certification=value;
			}
		}

		public string SELFPAID
		{
			get
			{
				return selfpaid;
			}
			set
			{
				selfpaid=value;
			}
		}

		public string ISSTAY
		{
			get
			{
				return isstay;
			}
			set
			{
				isstay=value;
			}
		}

		public string STAYDATE
		{
			get
			{
				return staydate;
			}
			set
			{
				staydate=value;
			}
		}

		public bool IsShowChineseColumnName
		{
			get
			{
				return bChinese;
			}
			set
			{
				bChinese=value;
			}
		}


		/// <summary>
		/// A second name for the same trainingid field as TRAININGID. UpdateRows sets it before
		/// calling Delete.
		/// </summary>
		public string IDValue
		{
			get
			{
				return trainingid;
			}
			set
			{
				 trainingid=value;
			}
		}

		/// <summary>
		/// Reading is not idempotent. With no preset value, each get asks the database for a new
		/// t_training id. With a preset value, the get returns it and clears it, so the next read
		/// goes to the database. Example: after NewID = "T9", the first read gives "T9" and the
		/// second read calls GetNewId.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				if(newid == null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_training");
				}
				else
				{
					string strTemp = newid;
					newid = null;
					return strTemp;
				}
			}
			set
			{
				newid = value;
			}
		}
		#endregion
		#region Query
		
		/// <summary>
		/// strWhere is appended raw after WHERE, so it must be valid SQL for t_training. A null or
		/// empty strWhere returns every row. If the query throws, the error is reported and null is
		/// returned.
		/// </summary>
		public  virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				string strSql="SELECT trainingid,employeeid,trainingplanid,startdate,enddate,starttime,endtime,coursename,trainingtype,trainingmode,trainingorg,teacher,trainingplace,purpose,description,trainingfees,companypaid,result,ispassed,comment,certification,selfpaid,isstay,staydate FROM t_training";
				if(strWhere!=null&&strWhere.Length!=0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_training");

				// Captions change only the display text. Column names stay in English, which
				// UpdateRows and InsertRows rely on when they match columns by name.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["trainingid"].Caption="培训记录编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["trainingplanid"].Caption="培训计划编号";
					dv.Table.Columns["startdate"].Caption="开始日期";
					dv.Table.Columns["enddate"].Caption="结束日期";
					dv.Table.Columns["starttime"].Caption="开始时间";
					dv.Table.Columns["endtime"].Caption="结束时间";
					dv.Table.Columns["coursename"].Caption="课程名称";
					dv.Table.Columns["trainingtype"].Caption="培训类型";
					dv.Table.Columns["trainingmode"].Caption="培训形式";
					dv.Table.Columns["trainingorg"].Caption="培训机构";
					dv.Table.Columns["teacher"].Caption="培训导师";
					dv.Table.Columns["trainingplace"].Caption="地址";
					dv.Table.Columns["purpose"].Caption="培训目的";
					dv.Table.Columns["description"].Caption="培训内容";
					dv.Table.Columns["trainingfees"].Caption="培训费用";
					dv.Table.Columns["companypaid"].Caption="公司支付";
					dv.Table.Columns["result"].Caption="培训成绩";
					dv.Table.Columns["ispassed"].Caption="是否通过";
					dv.Table.Columns["comment"].Caption="导师评语";
					dv.Table.Columns["certification"].Caption="证书";
					dv.Table.Columns["selfpaid"].Caption="自己支付";
					dv.Table.Columns["isstay"].Caption="需要服务";
					dv.Table.Columns["staydate"].Caption="服务期限";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}

		/// <summary>
		/// Looks up the row by the current TRAININGID and, if one exists, overwrites all
		/// twenty-four properties. Returns false and leaves the properties untouched when no row
		/// matches or the query fails.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bSourceFound=false;
			try
			{
				string strSql="SELECT trainingid,employeeid,trainingplanid,startdate,enddate,starttime,endtime,coursename,trainingtype,trainingmode,trainingorg,teacher,trainingplace,purpose,description,trainingfees,companypaid,result,ispassed,comment,certification,selfpaid,isstay,staydate FROM t_training WHERE trainingid='"+StringConvert.ToSqlString(TRAININGID)+"'";
				object[] obj=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(obj!=null)
				{
					// The indexes follow the column order of the SELECT above, so a column added
					// to the query must be read here at the same position. A DBNull value becomes
					// an empty string through ToString, and a later Update then writes it back as
					// '' rather than skipping it.
					TRAININGID=obj[0].ToString();
					EMPLOYEEID=obj[1].ToString();
					TRAININGPLANID=obj[2].ToString();
					STARTDATE=obj[3].ToString();
					ENDDATE=obj[4].ToString();
					STARTTIME=obj[5].ToString();
					ENDTIME=obj[6].ToString();
					COURSENAME=obj[7].ToString();
					TRAININGTYPE=obj[8].ToString();
					TRAININGMODE=obj[9].ToString();
					TRAININGORG=obj[10].ToString();
					TEACHER=obj[11].ToString();
					TRAININGPLACE=obj[12].ToString();
					PURPOSE=obj[13].ToString();
					DESCRIPTION=obj[14].ToString();
					TRAININGFEES=obj[15].ToString();
					COMPANYPAID=obj[16].ToString();
					RESULT=obj[17].ToString();
					ISPASSED=obj[18].ToString();
					COMMENT=obj[19].ToString();
					CERTIFICATION=obj[20].ToString();
					SELFPAID=obj[21].ToString();
					ISSTAY=obj[22].ToString();
					STAYDATE=obj[23].ToString();
					bSourceFound=true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bSourceFound;
		}

		/// <summary>
		/// Returns the row count for the optional raw WHERE text, or -1 when no result row comes
		/// back or the query fails. Callers must check for -1 before treating the value as a count.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM t_training";
				if(strWhere!=null&&strWhere.Length!=0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				object[] obj=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(obj!=null)
				{
					// The count is converted through its string form, so this works whatever
					// numeric type the provider returns for COUNT(*).
					return Convert.ToInt32(obj[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}
		#endregion
		#region Delete

		/// <summary>
		/// Does nothing and returns false when TRAININGID is null or empty. Returns true once the
		/// DELETE runs without error, even if no row had that id.
		/// </summary>
		public virtual bool Delete()
		{
			bool bDeleted=false;
			if(TRAININGID!=null&&TRAININGID.Length!=0)
			{
				try
				{
					string strSql="DELETE FROM t_training WHERE trainingid='"+StringConvert.ToSqlString(TRAININGID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bDeleted=true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bDeleted;
		}

		/// <summary>
		/// With a null or empty strWhere the statement has no WHERE clause and removes every row of
		/// t_training.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bDeleted=false;
			try
			{
				string strSql="DELETE FROM t_training";
				if(strWhere!=null&&strWhere.Length!=0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bDeleted=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bDeleted;
		}

		#endregion
		#region Update

		/// <summary>
		/// A blank TRAININGID (null or only whitespace) sends the call to Insert, which creates a
		/// new id, so Update works as a general save.
		/// </summary>
		public virtual bool Update()
		{
			bool bUpdated=false;
			if(TRAININGID!=null&&TRAININGID.Trim().Length!=0)
			{
				string strSql="UPDATE t_training SET ";
				if(TRAININGID!=null&&TRAININGID.Trim().Length!=0)
				{		
					// trainingid always comes first, which lets every later column prepend a comma
					// without tracking whether it is the first. Null properties are left out, so
					// their columns keep their stored values. Example: TRAININGID "T1", EMPLOYEEID
					// "E7" and all others null give UPDATE t_training SET
					// trainingid='T1',employeeid='E7' WHERE trainingid='T1'.
					strSql=strSql+"trainingid='"+StringConvert.ToSqlString(TRAININGID)+"'";
				}
				if(EMPLOYEEID!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"employeeid='"+StringConvert.ToSqlString(EMPLOYEEID) +"'";
				}
				// trainingplanid, trainingfees, companypaid and selfpaid are also skipped when
				// blank, so these four cannot be cleared to an empty string through Update. The
				// other columns write '' when empty.
				if(TRAININGPLANID!=null&&TRAININGPLANID.Trim().Length!=0)
				{
					strSql=strSql+",";
					strSql=strSql+"trainingplanid='"+StringConvert.ToSqlString(TRAININGPLANID)+"'";
				}
				if(STARTDATE!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"startdate='"+StringConvert.ToSqlString(STARTDATE) +"'";
				}
				if(ENDDATE!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"enddate='"+StringConvert.ToSqlString(ENDDATE) +"'";
				}
				if(STARTTIME!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"starttime='"+StringConvert.ToSqlString(STARTTIME) +"'";
				}
				if(ENDTIME!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"endtime='"+StringConvert.ToSqlString(ENDTIME) +"'";
				}
				if(COURSENAME!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"coursename='"+StringConvert.ToSqlString(COURSENAME) +"'";
				}
				if(TRAININGTYPE!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"trainingtype='"+StringConvert.ToSqlString(TRAININGTYPE) +"'";
				}
				if(TRAININGMODE!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"trainingmode='"+StringConvert.ToSqlString(TRAININGMODE) +"'";
				}
				if(TRAININGORG!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"trainingorg='"+StringConvert.ToSqlString(TRAININGORG) +"'";
				}
				if(TEACHER!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"teacher='"+StringConvert.ToSqlString(TEACHER) +"'";
				}
				if(TRAININGPLACE!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"trainingplace='"+StringConvert.ToSqlString(TRAININGPLACE) +"'";
				}
				if(PURPOSE!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"purpose='"+StringConvert.ToSqlString(PURPOSE) +"'";
				}
				if(DESCRIPTION!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"description='"+StringConvert.ToSqlString(DESCRIPTION) +"'";
				}
				if(TRAININGFEES!=null&&TRAININGFEES.Trim().Length!=0)
				{
					strSql=strSql+",";
					strSql=strSql+"trainingfees='"+StringConvert.ToSqlString(TRAININGFEES)+"'";
				}
				if(COMPANYPAID!=null&&COMPANYPAID.Trim().Length!=0)
				{
					strSql=strSql+",";
					strSql=strSql+"companypaid='"+StringConvert.ToSqlString(COMPANYPAID)+"'";
				}
				if(RESULT!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"result='"+StringConvert.ToSqlString(RESULT) +"'";
				}
				if(ISPASSED!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"ispassed='"+StringConvert.ToSqlString(ISPASSED) +"'";
				}
				if(COMMENT!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"comment='"+StringConvert.ToSqlString(COMMENT) +"'";
				}
				if(CERTIFICATION!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"certification='"+StringConvert.ToSqlString(CERTIFICATION) +"'";
				}
				if(SELFPAID!=null&&SELFPAID.Trim().Length!=0)
				{
					strSql=strSql+",";
					strSql=strSql+"selfpaid='"+StringConvert.ToSqlString(SELFPAID)+"'";
				}
				if(ISSTAY!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"isstay='"+StringConvert.ToSqlString(ISSTAY) +"'";
				}
				if(STAYDATE!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"staydate='"+StringConvert.ToSqlString(STAYDATE) +"'";
				}
				strSql=strSql+" WHERE trainingid='"+StringConvert.ToSqlString(TRAININGID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bUpdated=true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				// Insert replaces TRAININGID with the new id, so after a successful save the
				// object holds the key of the inserted row.
				bUpdated=Insert();
			}
			return bUpdated;
		}  

		/// <summary>
		/// Writes back the pending changes of dv's table in one transaction, in the order updates,
		/// inserts, deletes. Any failure rolls all of them back and returns false. On success
		/// AcceptChanges clears the row states, so calling this again writes nothing.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bUpdateSuccess=false;
			try
			{
				ArrayList arlColName =new ArrayList();
				int i;
				// Only columns found both in TrainingEnColumn.Columns and in the view's table take
				// part, in the order of TrainingEnColumn.Columns. A view with extra or missing
				// columns still produces matching column and value lists.
				for(i=0;i<TrainingEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[TrainingEnColumn.Columns[i]]!=null)
					{
						arlColName.Add(TrainingEnColumn.Columns[i]);
					}
				}
				//Update÷µÐÐ
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// ModifiedCurrent shows only edited rows, with their current values. Rows whose
				// trainingid is blank are skipped.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				string strSql;
				for(i=0;i<dv.Count;i++)
				{
					if(dv[i]["trainingid"].ToString().Trim().Length!=0)
					{
						strSql="UPDATE t_training SET ";
						int j;	
						for(j=0;j<arlColName.Count;j++)
						{
							if(j>0)
							{
								strSql=strSql+",";
							}
							// Blank or whitespace-only cell values are written as SQL null. Other
							// values are trimmed before writing.
							if(dv[i][arlColName[j].ToString()].ToString().Trim().Length==0)
							{
								strSql=strSql+arlColName[j]+"=null";
							}
							else
							{
								strSql=strSql+arlColName[j]+"='"+StringConvert.ToSqlString(dv[i][arlColName[j].ToString()].ToString().Trim())+"'";
							}
						}
						strSql=strSql+" WHERE trainingid='"+StringConvert.ToSqlString(dv[i]["trainingid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				//Insert ÷µÐÐ
				dv.RowStateFilter=DataViewRowState.Added;
				// Added rows are inserted with the same column list. A row with an empty
				// trainingid gets one from NewID, written into the row itself before its values
				// are read. The new id reaches the INSERT only when trainingid is among the shared
				// columns. Unlike the update pass, values are not trimmed here.
				for(i=0;i<dv.Count;i++)
				{
					strSql="INSERT INTO t_training (";
					int  j;
					for( j=0;j<arlColName.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}
						strSql=strSql+arlColName[j];
					}
					strSql=strSql+") VALUES (";
					if(dv[i]["trainingid"].ToString().Length==0)
					{
						dv[i]["trainingid"]= NewID;
					}
					for(j=0;j<arlColName.Count;j++)
					{
						if(j>0)
						{
							strSql=strSql+",";
						}
						if(dv[i][arlColName[j].ToString()].ToString().Trim().Length==0)
						{
							strSql=strSql+"null";
						}
						else
						{
							strSql=strSql+"'"+StringConvert.ToSqlString(dv[i][arlColName[j].ToString()].ToString())+"'";
						}
					}
					strSql=strSql+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				//delete ÷µÐÐ
				dv.RowStateFilter=DataViewRowState.Deleted;
				// Deleted rows still expose their original trainingid, which is copied into this
				// object's key so Delete can reuse its single-row statement. A false result is
				// turned into an exception to reach the rollback. This leaves TRAININGID set to
				// the last deleted id.
				for(i=0;i<dv.Count;i++)
				{
					IDValue=dv[i]["trainingid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}
				// The commit happens before AcceptChanges, so the table keeps its pending row
				// states if the commit itself throws.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bUpdateSuccess=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// The filter is reset after both success and failure, so the caller's view shows
			// current rows again.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bUpdateSuccess;
		}

		#endregion
		#region Insert
		/// <summary>
		/// Always takes a fresh key from NewID, which overwrites any TRAININGID the caller set
		/// unless NewID was preset. The column and value lists are built side by side so each
		/// column name lines up with its value.
		/// </summary>
		public virtual bool Insert()
		{
			bool bAddSucceed=false;
			TRAININGID=NewID;
			string strSql="INSERT INTO t_training(";
			string strSqlValue=") VALUES (";
			if(TRAININGID!=null&&TRAININGID.Trim().Length!=0)
			{
				strSql+="trainingid";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(TRAININGID)+"'";
			}
			// Columns follow the same null and blank rules as Update. Omitted columns are simply
			// absent from the INSERT.
			if(EMPLOYEEID!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="employeeid";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(EMPLOYEEID) +"'";
			}
			if(TRAININGPLANID!=null&&TRAININGPLANID.Trim().Length!=0)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="trainingplanid";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(TRAININGPLANID)+"'";
			}
			if(STARTDATE!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="startdate";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(STARTDATE) +"'";
			}
			if(ENDDATE!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="enddate";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(ENDDATE) +"'";
			}
			if(STARTTIME!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="starttime";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(STARTTIME) +"'";
			}
			if(ENDTIME!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="endtime";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(ENDTIME) +"'";
			}
			if(COURSENAME!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="coursename";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(COURSENAME) +"'";
			}
			if(TRAININGTYPE!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="trainingtype";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(TRAININGTYPE) +"'";
			}
			if(TRAININGMODE!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="trainingmode";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(TRAININGMODE) +"'";
			}
			if(TRAININGORG!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="trainingorg";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(TRAININGORG) +"'";
			}
			if(TEACHER!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="teacher";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(TEACHER) +"'";
			}
			if(TRAININGPLACE!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="trainingplace";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(TRAININGPLACE) +"'";
			}
			if(PURPOSE!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="purpose";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(PURPOSE) +"'";
			}
			if(DESCRIPTION!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="description";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(DESCRIPTION) +"'";
			}
			if(TRAININGFEES!=null&&TRAININGFEES.Trim().Length!=0)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="trainingfees";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(TRAININGFEES)+"'";
			}
			if(COMPANYPAID!=null&&COMPANYPAID.Trim().Length!=0)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="companypaid";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(COMPANYPAID)+"'";
			}
			if(RESULT!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="result";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(RESULT) +"'";
			}
			if(ISPASSED!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="ispassed";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(ISPASSED) +"'";
			}
			if(COMMENT!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="comment";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(COMMENT) +"'";
			}
			if(CERTIFICATION!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="certification";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(CERTIFICATION) +"'";
			}
			if(SELFPAID!=null&&SELFPAID.Trim().Length!=0)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="selfpaid";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(SELFPAID)+"'";
			}
			if(ISSTAY!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="isstay";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(ISSTAY) +"'";
			}
			if(STAYDATE!=null)
			{
				strSql=strSql+",";
				strSqlValue=strSqlValue+",";
				strSql+="staydate";
				strSqlValue=strSqlValue+"'"+StringConvert.ToSqlString(STAYDATE) +"'";
			}
			strSql=strSql+strSqlValue+")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bAddSucceed=true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bAddSucceed;
		}
		
		/// <summary>
		/// Inserts every row the view currently shows, whatever its row state, in one transaction,
		/// and any failure rolls back all of them. Unlike UpdateRows, it neither changes nor
		/// restores RowStateFilter.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bAddSucceed=false;
			try
			{
				ArrayList arlColName =new ArrayList();
				for(int i=0;i<TrainingEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[TrainingEnColumn.Columns[i]]!=null)
					{
						arlColName.Add(TrainingEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSql;
				for(int i=0;i<dv.Count;i++)
				{
					strSql="INSERT INTO t_training (";
					int  j;
					for( j=0;j<arlColName.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}
						strSql=strSql+arlColName[j];
					}
					strSql=strSql+") VALUES (";
					// Rows without a key get one from NewID, and the key is stored back into the
					// row so the caller can read it after the call.
					if(dv[i]["trainingid"]==null||dv[i]["trainingid"].ToString().Length==0)
					{
						dv[i]["trainingid"]= NewID;
					}
					for( j=0;j<arlColName.Count;j++)
					{
						if(j>0)
						{
							strSql=strSql+",";
						}
						// Whitespace-only cells become SQL null. Other values are written
						// untrimmed.
						if(dv[i][arlColName[j].ToString()].ToString().Trim().Length==0)
						{
							strSql=strSql+"null";
						}
						else
						{
							strSql=strSql+"'"+StringConvert.ToSqlString(dv[i][arlColName[j].ToString()].ToString())+"'";
						}
					}
					strSql=strSql+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// AcceptChanges marks the inserted rows as unchanged, so a following UpdateRows
				// will not insert them again.
				dv.Table.AcceptChanges();
				bAddSucceed=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bAddSucceed;
		}

		#endregion
} 
}
