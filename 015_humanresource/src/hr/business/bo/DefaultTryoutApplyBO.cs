/*
 * Reads and writes rows of the t_tryoutapply table, holding one record's twelve columns as string
 * properties that the single-record methods turn into SQL text or fill from query results.
 * Retrieve loads the properties by TRYOUTAPPLYID, Update writes back the properties that are set
 * and falls back to Insert when no ID is present, and Insert takes its key from NewID.
 * QueryByCondition, UpdateRows and InsertRows work on DataViews instead, and the two row methods
 * run their statements inside one database transaction. Database calls go through
 * DBAccessFactory.GetDBAccess(), and their errors are caught and passed to ProcessException, so
 * callers get null, false or -1 rather than an exception.
 */
using System;
using hr.business.bi;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using etier.util;
using etier.db;
using etier.business;

namespace hr.business.bo
{
   /// <summary>
   /// Holds one record in memory, so the key must be set through TRYOUTAPPLYID or IDValue before
   /// calling Retrieve, Delete or Update on an existing row.
   /// </summary>
   public class DefaultTryoutApplyBO : DefaultTryoutApplyBI,BusinessInterface,etier.business.common.BaseBI
   {
		/// <summary>
		/// Backing fields for the column properties; every value, including salaries, factors and
		/// dates, is kept as a string and written into SQL as quoted text.
		/// </summary>
		private string fa_TRYOUTAPPLYID;
		private string fa_EMPRECRUITID;
		private string fa_DEPTPOSITIONID;
		private string fa_BASESALARY;
		private string fa_BASESALARYFACTOR;
		private string fa_POSITIONPAY;
		private string fa_POSITIONPAYFACTOR;
		private string fa_STARTDATE;
		private string fa_ENDDATE;
		private string fa_STATUS;
		private string fa_DESCRIPTION;
		private string fa_ISNEEDBED;
   	
   		/// <summary>
		/// BusinessError event support
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// When true, which is the default, QueryByCondition sets a Chinese caption on each column
		/// of the returned view; the column names themselves stay English.
		/// </summary>
		private bool bChinese = true;                     //是否把中文列名传到Dataview中。
		

		/// <summary>
		/// Constructor
		/// </summary>
		public DefaultTryoutApplyBO():base()
		{
			//Register Event
			this.FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// Process the Exception
		/// </summary>
		/// <param name="strOperateInfo">Infomation for the operation being processed.</param>
		/// <param name="strErrMsg">The message of the exception that be thrown.</param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Raises the event that the constructor wired to OnFireBusinessError, so each caught
			// database failure in this class ends up in the log.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// BusinessError event Handler
		/// </summary>
		/// <param name="sender">The object that send this event</param>
		/// <param name="e">the message being send</param>
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			// Only the exception message is logged; this handler does not write the operation text
			// passed to ProcessException.
			Log.AddLog(e.ErrMsg);
		}
		
		///	<summary>
		///	TRYOUTAPPLYID
		/// </summary>
		public string TRYOUTAPPLYID
		{
			get
			{
			    return fa_TRYOUTAPPLYID;
			}
			set
			{
			     fa_TRYOUTAPPLYID=value;
			}
		}
		///	<summary>
		///	EMPRECRUITID
		/// </summary>
		public string EMPRECRUITID
		{
			get
			{
			    return fa_EMPRECRUITID;
			}
			set
			{
			     fa_EMPRECRUITID=value;
			}
		}
		///	<summary>
		///	DEPTPOSITIONID
		/// </summary>
		public string DEPTPOSITIONID
		{
			get
			{
			    return fa_DEPTPOSITIONID;
			}
			set
			{
			     fa_DEPTPOSITIONID=value;
			}
		}
		///	<summary>
		///	BASESALARY
		/// </summary>
		public string BASESALARY
		{
			get
			{
			    return fa_BASESALARY;
			}
			set
			{
			     fa_BASESALARY=value;
			}
		}
		///	<summary>
		///	BASESALARYFACTOR
		/// </summary>
		public string BASESALARYFACTOR
		{
			get
			{
			    return fa_BASESALARYFACTOR;
			}
			set
			{
			     fa_BASESALARYFACTOR=value;
			}
		}
		///	<summary>
		///	POSITIONPAY
		/// </summary>
		public string POSITIONPAY
		{
			get
			{
			    return fa_POSITIONPAY;
			}
			set
			{
			     fa_POSITIONPAY=value;
			}
		}
		///	<summary>
		///	POSITIONPAYFACTOR
		/// </summary>
		public string POSITIONPAYFACTOR
		{
			get
			{
			    return fa_POSITIONPAYFACTOR;
			}
			set
			{
			     fa_POSITIONPAYFACTOR=value;
			}
		}
		///	<summary>
		///	STARTDATE
		/// </summary>
		public string STARTDATE
		{
			get
			{
			    return fa_STARTDATE;
			}
			set
			{
			     fa_STARTDATE=value;
			}
		}
		///	<summary>
		///	ENDDATE
		/// </summary>
		public string ENDDATE
		{
			get
			{
			    return fa_ENDDATE;
			}
			set
			{
			     fa_ENDDATE=value;
			}
		}
		///	<summary>
		///	STATUS
		/// </summary>
		public string STATUS
		{
			get
			{
			    return fa_STATUS;
			}
			set
			{
			     fa_STATUS=value;
			}
		}
		///	<summary>
		///	DESCRIPTION
		/// </summary>
		public string DESCRIPTION
		{
			get
			{
			    return fa_DESCRIPTION;
			}
			set
			{
			     fa_DESCRIPTION=value;
			}
		}
		///	<summary>
		///	ISNEEDBED
		/// </summary>
		public string ISNEEDBED
		{
			get
			{
			    return fa_ISNEEDBED;
			}
			set
			{
			     fa_ISNEEDBED=value;
			}
		}

		/// <summary>
		/// 实体类的Dataview中，数据集的列名是用中文显示，还是用英文显示。
		/// </summary>
		public bool IsShowChineseColumnName
		{
			set
			{
				bChinese = value;
			}
			get
			{
				return bChinese;
			}
		}

		/// <summary>
		/// ID Value.
		/// using When generate Dsql for update,delete,detail to set the where condition for DEFAULT_ID property
		/// You'd better set this property to your ID propertyg,then the BO and DA code will runing more strong.
		/// </summary>
		public string IDValue
		{
			// Writes the same field as TRYOUTAPPLYID, so setting either changes the key used by
			// Retrieve, Delete and Update; UpdateRows sets it for each deleted row, leaving the
			// last deleted ID in this object.
			set
			{
				fa_TRYOUTAPPLYID = value;
			}
			get
			{
				return fa_TRYOUTAPPLYID;
			}
		}

		/// <summary>
		/// 获取或设置t_tryoutapply表的新ID
		/// </summary>
		private string newID = null;
		/// <summary>
		/// A value set here is handed out once: the next get returns it and clears it, and later
		/// gets ask the database again. Example: after NewID = "A1", the first read gives "A1" and
		/// the second read gives a fresh ID from GetNewId.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				// With nothing preset, each read makes its own GetNewId call, so reading the
				// property twice yields two different IDs.
				if(newID == null)
					return DBAccessFactory.GetDBAccess().
						GetNewId("t_tryoutapply");
				else
				{
					// The value is copied before clearing so the preset ID is used exactly once.
					string tmpStr = newID;
					newID = null;
					return tmpStr;
				}
			}
			set
			{
				newID = value;
			}
		}
	
		/// <summary>
		/// 根据条件查询对象数据视图
		/// Select Sql:"SELECT tryoutapplyid,emprecruitid,deptpositionid,basesalary,basesalaryfactor,positionpay,positionpayfactor,startdate,enddate,status,description,isneedbed FROM t_tryoutapply"
		/// </summary>
		/// <param name="strWhere">条件表达式</param>
		/// <returns></returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;

			try
			{
				string strSql="SELECT tryoutapplyid,emprecruitid,deptpositionid,basesalary,basesalaryfactor,positionpay,positionpayfactor,startdate,enddate,status,description,isneedbed FROM t_tryoutapply";
				
				// strWhere is appended after WHERE exactly as given, without quoting; null or ""
				// selects every row.
				if(strWhere != null && !strWhere.Equals(""))
				    strSql += " WHERE "+ strWhere;
				
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_tryoutapply");

				// Captions are set only after a successful query; if the query throws, dv stays
				// null and null is returned.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["tryoutapplyid"].Caption = "试用申请编号";

					dv.Table.Columns["emprecruitid"].Caption = "简历编号";

					dv.Table.Columns["deptpositionid"].Caption = "部门职务编号";

					dv.Table.Columns["basesalary"].Caption = "基本工资";

					dv.Table.Columns["basesalaryfactor"].Caption = "效益系数";

					dv.Table.Columns["positionpay"].Caption = "岗位工资";

					dv.Table.Columns["positionpayfactor"].Caption = "职务工资系数";

					dv.Table.Columns["startdate"].Caption = "开始日期";

					dv.Table.Columns["enddate"].Caption = "结束日期";

					dv.Table.Columns["status"].Caption = "状态";

					dv.Table.Columns["description"].Caption = "备注";

					dv.Table.Columns["isneedbed"].Caption = "是否住宿";

				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			
			return dv;
		}

		/// <summary>
		/// 根据提供的索引条件：
		/// 表：t_tryoutapply的主键： tryoutapplyid 
		/// 获取一个对象的详细信息。
		/// 条件： TRYOUTAPPLYID =
		/// </summary>
		/// <returns>
		/// bool:true代表程序运行成功，false表示失败
		/// </returns>
		public virtual bool Retrieve()
		{
			bool success = false;

			try
			{
				// The key comes from TRYOUTAPPLYID and passes through StringConvert.ToSqlString
				// before being quoted.
				string strSql="SELECT tryoutapplyid,emprecruitid,deptpositionid,basesalary,basesalaryfactor,positionpay,positionpayfactor,startdate,enddate,status,description,isneedbed FROM t_tryoutapply WHERE tryoutapplyid='"+StringConvert.ToSqlString(TRYOUTAPPLYID)+"'";

				object[] objRec = null;
				objRec = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);

				// When no row matches, the properties keep their old values and false is returned.
				if( objRec != null)
				{
					// The indexes follow the SELECT column order, so a change to that column list
					// must be matched here.
					TRYOUTAPPLYID = objRec[0].ToString();
					EMPRECRUITID = objRec[1].ToString();
					DEPTPOSITIONID = objRec[2].ToString();
					BASESALARY = objRec[3].ToString();
					BASESALARYFACTOR = objRec[4].ToString();
					POSITIONPAY = objRec[5].ToString();
					POSITIONPAYFACTOR = objRec[6].ToString();
					STARTDATE = objRec[7].ToString();
					ENDDATE = objRec[8].ToString();
					STATUS = objRec[9].ToString();
					DESCRIPTION = objRec[10].ToString();
					ISNEEDBED = objRec[11].ToString();
					success = true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return success;
		}

		/// <summary>
		/// method for get count of t_tryoutapply by condition that given
		/// </summary>
		/// <param name="strWhere">
		///	查询条件
		/// </param>
		/// <returns>
		///	满足条件的记录数
		/// </returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM t_tryoutapply";
				
				if(strWhere != null && !strWhere.Equals(""))
				    strSql += " WHERE "+ strWhere;

				object[] objRec = null;
				objRec = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if( objRec != null)
				{
					// COUNT(*) comes back as the first field and is parsed through its string
					// form.
					return Convert.ToInt32(objRec[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			// -1 means the query failed or returned no record, which a caller can tell apart from
			// a real count of 0.
			return -1;
		}


		/// <summary>
		/// 根据提供的索引条件：
		/// 表：t_tryoutapply的主键： tryoutapplyid 
		///
		/// 删除对象。
		/// 条件： TRYOUTAPPLYID =
		/// </summary>
		/// <returns>
		/// bool:true代表程序运行成功，false表示失败
		/// </returns>
		public virtual bool Delete()
		{
			bool success = false;

			// With no ID nothing runs and false is returned; an exception from the DELETE is
			// logged and also gives false.
			if(TRYOUTAPPLYID != null && !TRYOUTAPPLYID.Equals(""))
			{
				try
				{
					string strSql="DELETE FROM t_tryoutapply WHERE tryoutapplyid='"+StringConvert.ToSqlString(TRYOUTAPPLYID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					// The affected row count is not checked, so an ID that matches no row still
					// returns true once the statement runs.
					success = true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return success;
		}
		
		/// <summary>
		/// 根据条件删除满足条件的记录
		/// Delete Sql : "DELETE FROM t_tryoutapply "
		/// </summary>
		/// <param name="strWhere">
		///	条件
		/// </param>
		/// <returns>
		///	bool:true代表程序运行成功，false表示失败
		/// </returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool success = false;

			try
			{
				string strSql="DELETE FROM t_tryoutapply";
				
				// With null or empty strWhere the statement has no WHERE clause and deletes every
				// row of the table.
				if(strWhere != null && !strWhere.Equals(""))
				    strSql += " WHERE "+ strWhere;
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				success = true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return success;
		}

		/// <summary>
		/// update the record into database,if primarykey exists
		/// Update Sql : "UPDATE t_tryoutapply SET tryoutapplyid,emprecruitid,deptpositionid,basesalary,basesalaryfactor,positionpay,positionpayfactor,startdate,enddate,status,description,isneedbed"
		/// </summary>
		/// <returns>
		/// bool:true代表程序运行成功，false表示失败
		/// </returns>
		public virtual bool Update()
		{
			bool success = false;
			
			// A blank ID marks the record as new, so control passes to Insert below, which assigns
			// a key from NewID.
			if(TRYOUTAPPLYID != null && !TRYOUTAPPLYID.Trim().Equals(""))
			{
				string strSql="UPDATE t_tryoutapply SET ";
				// Always true under the outer check, so the SET list always starts with
				// tryoutapplyid and each later column can add a leading comma.
				if(TRYOUTAPPLYID != null &&
					!TRYOUTAPPLYID.Trim().Equals(""))
				{ 
					strSql = strSql + "tryoutapplyid='"+StringConvert.ToSqlString(TRYOUTAPPLYID)+"'"; 
				} 

				// Null properties are left out of the SET list and keep their stored values, while
				// an empty string is written as ''.
				if(EMPRECRUITID != null 
					)
				{
					strSql += ",";
					strSql = strSql + "emprecruitid='"+StringConvert.ToSqlString(EMPRECRUITID)+"'";
				}

				if(DEPTPOSITIONID != null 
					)
				{
					strSql += ",";
					strSql = strSql + "deptpositionid='"+StringConvert.ToSqlString(DEPTPOSITIONID)+"'";
				}

				// The four pay fields are also skipped when blank, so Update cannot clear them.
				// Example: BASESALARY = " " leaves basesalary unchanged, while STATUS = "" sets
				// status to ''.
				if(BASESALARY != null &&
					!BASESALARY.Trim().Equals(""))
				{ 
					strSql = strSql +",";
					strSql = strSql + "basesalary='"+StringConvert.ToSqlString(BASESALARY)+"'"; 
				} 

				if(BASESALARYFACTOR != null &&
					!BASESALARYFACTOR.Trim().Equals(""))
				{ 
					strSql = strSql +",";
					strSql = strSql + "basesalaryfactor='"+StringConvert.ToSqlString(BASESALARYFACTOR)+"'"; 
				} 

				if(POSITIONPAY != null &&
					!POSITIONPAY.Trim().Equals(""))
				{ 
					strSql = strSql +",";
					strSql = strSql + "positionpay='"+StringConvert.ToSqlString(POSITIONPAY)+"'"; 
				} 

				if(POSITIONPAYFACTOR != null &&
					!POSITIONPAYFACTOR.Trim().Equals(""))
				{ 
					strSql = strSql +",";
					strSql = strSql + "positionpayfactor='"+StringConvert.ToSqlString(POSITIONPAYFACTOR)+"'"; 
				} 

				if(STARTDATE != null 
					)
				{
					strSql += ",";
					strSql = strSql + "startdate='"+StringConvert.ToSqlString(STARTDATE)+"'";
				}

				if(ENDDATE != null 
					)
				{
					strSql += ",";
					strSql = strSql + "enddate='"+StringConvert.ToSqlString(ENDDATE)+"'";
				}

				if(STATUS != null 
					)
				{
					strSql += ",";
					strSql = strSql + "status='"+StringConvert.ToSqlString(STATUS)+"'";
				}

				if(DESCRIPTION != null 
					)
				{
					strSql += ",";
					strSql = strSql + "description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}

				if(ISNEEDBED != null 
					)
				{
					strSql += ",";
					strSql = strSql + "isneedbed='"+StringConvert.ToSqlString(ISNEEDBED)+"'";
				}

				// The key appears in both SET and WHERE, so the matched row is rewritten with the
				// same ID.
				strSql = strSql + " WHERE tryoutapplyid='"+StringConvert.ToSqlString(TRYOUTAPPLYID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					success = true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
	
			}
			else
			{
				success = Insert();
			}
			
			return success;
		}
		
        /// <summary>
		/// update rows into database
		/// Update Sql : "UPDATE t_tryoutapply SET tryoutapplyid,emprecruitid,deptpositionid,basesalary,basesalaryfactor,positionpay,positionpayfactor,startdate,enddate,status,description,isneedbed"
		/// </summary>
		/// <param name="dv">
		///    the dataview that could get from other method for input
		/// </param>
		/// <returns>
		/// bool:true代表程序运行成功，false表示失败
		/// </returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool success = false;
			try
			{
				// Only names from TryoutApplyEnColumn.Columns that also exist in the view's table
				// are used, in that list's order; any other view columns are ignored.
				ArrayList columnNames = new ArrayList();
				for(int i=0;i<TryoutApplyEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[TryoutApplyEnColumn.Columns[i]] != null)
						columnNames.Add(TryoutApplyEnColumn.Columns[i]);
				}

				// Everything from here to EndTransaction(true) forms one transaction, and any
				// exception below rolls all of it back in the catch.
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//对修改的记录执行更新
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent ;
				string strSql;
				// The filter set just above limits this pass to edited rows, read with their
				// current values.
				for(int i=0;i<dv.Count ;i++)
				{
					// Modified rows whose ID is blank are skipped rather than inserted.
					if(!dv[i]["tryoutapplyid"].ToString().Trim().Equals(""))
					{
						strSql="UPDATE t_tryoutapply SET ";
						for(int j=0;j<columnNames.Count ;j++)
						{
							if(j>0)
								strSql += ",";
							// Blank or whitespace values become SQL null and others are trimmed
							// and quoted. Example: " 3000 " is written as '3000', and "  " as
							// null.
							if(dv[i][columnNames[j].ToString()].ToString().Trim().Equals(""))
								strSql += columnNames[j] + "=null";
							else 
								strSql += columnNames[j] +"='"+StringConvert.ToSqlString(dv[i][columnNames[j].ToString()].ToString().Trim())+"'";
						}
						strSql += " WHERE tryoutapplyid='"+StringConvert.ToSqlString(dv[i]["tryoutapplyid"].ToString())+"'";
						
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}

				//插入新增的记录
				dv.RowStateFilter=DataViewRowState.Added;
				for(int i=0;i<dv.Count ;i++)
				{
					strSql = "INSERT INTO t_tryoutapply (";
					for(int j=0;j<columnNames.Count;j++)
					{
						if(j>0)
							strSql += ",";
						strSql += columnNames[j];
					}
					strSql += ") VALUES (";

					// A missing ID is filled from NewID on the row itself before the values are
					// read, so the generated key goes into the INSERT and stays in the view.
					if(dv[i]["tryoutapplyid"].ToString().Length==0)
						dv[i]["tryoutapplyid"]=this.NewID;

					for(int j=0;j<columnNames.Count;j++)
					{
						if(j>0)
							strSql += ",";
						// Unlike the update pass, non-blank values are inserted untrimmed; only
						// the blank test trims.
						if(dv[i][columnNames[j].ToString()].ToString().Trim().Equals(""))
							strSql += "null";
						else
							strSql += "'"+StringConvert.ToSqlString(dv[i][columnNames[j].ToString()].ToString()) +"'";
					}
					strSql += ")";

					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
			
				// Deleted rows are removed through Delete(), one statement per ID, inside the same
				// transaction.
				dv.RowStateFilter=DataViewRowState.Deleted;
				for(int i=0;i<dv.Count ;i++)
				{
					IDValue = dv[i]["tryoutapplyid"].ToString();
					// Delete catches its own exceptions and returns false, so this throw turns
					// that result into a rollback; the failure is then logged twice, once by
					// Delete and once below.
					if(!this.Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// AcceptChanges runs only after the commit, so on failure the view keeps its
				// pending changes and can be submitted again.
				dv.Table.AcceptChanges();
				success = true;

			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			
			// The filter is reset whether or not the save succeeded, leaving the view showing its
			// current rows.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			
			return success;
		}

		/// <summary>
		///insert the record into database
		/// Insert Sql : "INSERT INTO t_tryoutapply(tryoutapplyid,emprecruitid,deptpositionid,basesalary,basesalaryfactor,positionpay,positionpayfactor,startdate,enddate,status,description,isneedbed)VALUES()"
		/// </summary>
		/// <returns>
		/// bool:true代表程序运行成功，false表示失败
		/// </returns>
		public virtual bool Insert()
		{
			bool success = false;

			// The key always comes from NewID, replacing any TRYOUTAPPLYID the caller set, unless
			// a value was preset through NewID.
			this.TRYOUTAPPLYID=this.NewID;

			string strSql="INSERT INTO t_tryoutapply(";
			string strValues = ") VALUES (";
			// The column list and value list are built in step, starting with tryoutapplyid so
			// each later column can prepend a comma to both.
			if(TRYOUTAPPLYID != null &&
					!TRYOUTAPPLYID.Trim().Equals(""))
			{
				strSql += "tryoutapplyid";
				strValues += "'"+StringConvert.ToSqlString(TRYOUTAPPLYID)+"'"; 
			} 

			// Same inclusion rules as Update: null properties are left out, and the four pay
			// fields are also left out when blank, so those columns are absent from the statement.
			if(EMPRECRUITID != null 
				)
			{
				strSql += ",";
				strValues += ",";
				strSql += "emprecruitid";
				strValues += "'"+StringConvert.ToSqlString(EMPRECRUITID)+"'";
			}

			if(DEPTPOSITIONID != null 
				)
			{
				strSql += ",";
				strValues += ",";
				strSql += "deptpositionid";
				strValues += "'"+StringConvert.ToSqlString(DEPTPOSITIONID)+"'";
			}

			if(BASESALARY != null &&
					!BASESALARY.Trim().Equals(""))
			{ 
				strSql += ",";
				strValues += ",";
				strSql += "basesalary";
				strValues += "'"+StringConvert.ToSqlString(BASESALARY)+"'"; 
			} 

			if(BASESALARYFACTOR != null &&
					!BASESALARYFACTOR.Trim().Equals(""))
			{ 
				strSql += ",";
				strValues += ",";
				strSql += "basesalaryfactor";
				strValues += "'"+StringConvert.ToSqlString(BASESALARYFACTOR)+"'"; 
			} 

			if(POSITIONPAY != null &&
					!POSITIONPAY.Trim().Equals(""))
			{ 
				strSql += ",";
				strValues += ",";
				strSql += "positionpay";
				strValues += "'"+StringConvert.ToSqlString(POSITIONPAY)+"'"; 
			} 

			if(POSITIONPAYFACTOR != null &&
					!POSITIONPAYFACTOR.Trim().Equals(""))
			{ 
				strSql += ",";
				strValues += ",";
				strSql += "positionpayfactor";
				strValues += "'"+StringConvert.ToSqlString(POSITIONPAYFACTOR)+"'"; 
			} 

			if(STARTDATE != null 
				)
			{
				strSql += ",";
				strValues += ",";
				strSql += "startdate";
				strValues += "'"+StringConvert.ToSqlString(STARTDATE)+"'";
			}

			if(ENDDATE != null 
				)
			{
				strSql += ",";
				strValues += ",";
				strSql += "enddate";
				strValues += "'"+StringConvert.ToSqlString(ENDDATE)+"'";
			}

			if(STATUS != null 
				)
			{
				strSql += ",";
				strValues += ",";
				strSql += "status";
				strValues += "'"+StringConvert.ToSqlString(STATUS)+"'";
			}

			if(DESCRIPTION != null 
				)
			{
				strSql += ",";
				strValues += ",";
				strSql += "description";
				strValues += "'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}

			if(ISNEEDBED != null 
				)
			{
				strSql += ",";
				strValues += ",";
				strSql += "isneedbed";
				strValues += "'"+StringConvert.ToSqlString(ISNEEDBED)+"'";
			}


			// Joins "INSERT INTO t_tryoutapply(col,..." with ") VALUES (val,..." and the closing
			// parenthesis.
			strSql = strSql + strValues + ")";
	
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				success = true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}

			return success;
		}

        /// <summary>
		/// insert the record into database
		/// Insert Sql : "INSERT INTO t_tryoutapply(tryoutapplyid,emprecruitid,deptpositionid,basesalary,basesalaryfactor,positionpay,positionpayfactor,startdate,enddate,status,description,isneedbed)VALUES()"
		/// </summary>
		/// <param name="dv">
		///    the dataview that could get from other method for input
		/// </param>
		/// <returns>
		/// bool:true代表程序运行成功，false表示失败
		/// </returns>
   	      public virtual bool InsertRows(DataView dv)
		{
			bool success = false;
			try
			{
				// Same column selection as UpdateRows, taken from TryoutApplyEnColumn.Columns.
				ArrayList columnNames = new ArrayList();
				for(int i=0;i<TryoutApplyEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[TryoutApplyEnColumn.Columns[i]] != null)
						columnNames.Add(TryoutApplyEnColumn.Columns[i]);
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();
				
				string strSql;
				// Each row visible under the view's current RowStateFilter is inserted whatever
				// its row state, since the filter is not changed here.
				for(int i=0;i<dv.Count ;i++)
				{
					strSql = "INSERT INTO t_tryoutapply (";
					for(int j=0;j<columnNames.Count;j++)
					{
						if(j>0)
							strSql += ",";
						strSql += columnNames[j];
					}
					strSql += ") VALUES (";

					// Rows without an ID get one from NewID, written back into the row before its
					// values are read.
					if(dv[i]["tryoutapplyid"]==null || dv[i]["tryoutapplyid"].ToString().Length==0)
						dv[i]["tryoutapplyid"]=this.NewID;

					for(int j=0;j<columnNames.Count;j++)
					{
						if(j>0)
							strSql += ",";
						// Blank values become null, and others are quoted without trimming.
						if(dv[i][columnNames[j].ToString()].ToString().Trim().Equals(""))
							strSql += "null";
						else
							strSql += "'"+StringConvert.ToSqlString(dv[i][columnNames[j].ToString()].ToString()) +"'";
					}
					strSql += ")";

					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
		
				// All inserts commit together; AcceptChanges then marks the rows unchanged so a
				// later UpdateRows does not insert them again.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				success = true;

			}
			catch(Exception e)
			{
				// A failed insert rolls back the whole batch, but the view keeps its rows,
				// including IDs already assigned from NewID.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return success;
		}

		
     }
}
