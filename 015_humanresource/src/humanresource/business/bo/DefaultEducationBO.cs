/*
 * Holds one record of t_education (educationid, employeeid, startdate, enddate, degree, shoolname,
 * major, description) on the instance and reads or writes it through SQL text concatenated here
 * and run by DBAccessFactory.GetDBAccess(). Dates are kept as strings and sent as quoted text like
 * every other column. Retrieve, Update, Insert and Delete act on the eight instance fields;
 * UpdateRows and InsertRows translate a DataView's rows into statements inside one transaction.
 * NewID supplies keys for new records, and exceptions caught in the try blocks go through
 * ProcessException and the FireBusinessError event to the log, leaving the caller with false, -1
 * or null.
 */
using System;
using System.Data;
using System.Collections;
using etier.db;
using etier.util;
using etier.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	///<summary>
	/// 业务接口实现类:类 DefaultEducationBO 的摘要说明。
	///</summary>
	public class DefaultEducationBO:DefaultEducationBI
	{
		
		//字段变量定义
		private string educationid;		//教育编号
		private string employeeid;		//员工编号
		private string startdate;		//开始日期
		private string enddate;		//结束日期
		private string degree;		//学历
		private string shoolname;		//学校名称
		private string major;		//专业
		private string description;		//描述
		//----------End ------------

		private string newid = null;//新的ID标识
		/************************************ EVENT 事件处理 ************************************/
		private BusinessErrorEventHandler _FireBusinessError = null;
		/// <summary>
		/// Add and remove go straight to the private delegate, so external subscribers are invoked
		/// alongside the logging handler that the constructor registers.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError
		{
			add
			{
				_FireBusinessError += value;
			}
			remove
			{
				_FireBusinessError -= value;
			}
		}
		/// <summary>
		/// True by default, which makes QueryByCondition set Chinese column captions unless turned
		/// off.
		/// </summary>
		private bool bChinese = true;
		public DefaultEducationBO()
		{		
			// Registering the logger at construction gives _FireBusinessError a target from the
			// start; ProcessException invokes the delegate directly and depends on that.
			_FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The event arguments take the error text first and the operation description second;
			// the built-in handler logs only the error text.
			_FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		/// <summary>
		/// 执行事件处理 OnFireBusinessError 的摘要说明。
		/// 
		/// </summary>
		/// <param name="sender">触发对象</param>
		/// <param name="e">触发参数</param>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{		
			Log.AddLog(e.ErrMsg);		
		}


		/************************ 属性定义 ******************************************/
		
		
		/// <summary>
		/// 教育编号 的属性
		/// </summary>
		public string EDUCATIONID
		{
			get
			{
				return educationid;
			}
			set
			{
				educationid = value;
			}
		}
		
		/// <summary>
		/// 员工编号 的属性
		/// </summary>
		public string EMPLOYEEID
		{
			get
			{
				return employeeid;
			}
			set
			{
				employeeid = value;
			}
		}
		
		/// <summary>
		/// 开始日期 的属性
		/// </summary>
		public string STARTDATE
		{
			get
			{
				return startdate;
			}
			set
			{
				startdate = value;
			}
		}
		
		/// <summary>
		/// 结束日期 的属性
		/// </summary>
		public string ENDDATE
		{
			get
			{
				return enddate;
			}
			set
			{
				enddate = value;
			}
		}
		
		/// <summary>
		/// 学历 的属性
		/// </summary>
		public string DEGREE
		{
			get
			{
				return degree;
			}
			set
			{
				degree = value;
			}
		}
		
		/// <summary>
		/// 学校名称 的属性
		/// </summary>
		public string SHOOLNAME
		{
			get
			{
				return shoolname;
			}
			set
			{
				shoolname = value;
			}
		}
		
		/// <summary>
		/// 专业 的属性
		/// </summary>
		public string MAJOR
		{
			get
			{
				return major;
			}
			set
			{
				major = value;
			}
		}
		
		/// <summary>
		/// 描述 的属性
		/// </summary>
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
		
		

		/// <summary>
		/// 指示是否显示列的中文名称 的属性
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

		/// <summary>
		/// 接口IDValue的实现
		/// </summary>
		public string IDValue
		{
			get
			{
				// IDValue shares the educationid field with EDUCATIONID; UpdateRows sets it before
				// each Delete call to choose the row to remove.
				return educationid;
			}
			set
			{
				educationid = value;
			}
		}

		/// <summary>
		/// 产生并返回新的标识ID属性
		/// </summary>
		public string NewID
		{
			get
			{
				// A key stored through the setter is consumed by the first read and cleared, so
				// later reads fall back to GetNewId; for example, with NewID set, one Insert uses
				// the stored key and the next one gets a generated key.
				if(newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId("t_education");
				else
				{
					string ret_val = newid;
					newid = null;
					return ret_val;
				}
			}
			set
			{
				newid = value;
			}
		}
			
		
		/// <summary>
		///  接口BaseBI的实现
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			
			try
			{
				string strSQL = "SELECT educationid,employeeid,startdate,enddate,degree,shoolname,major,description FROM t_education";
				// strWhere is appended verbatim after WHERE; null or empty means no filter and
				// every education row is returned.
				if(strWhere != null && strWhere.Length != 0)
					strSQL += " WHERE " + strWhere;						
				
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"t_education");

				// The captions are applied after loading, so a missing column raises an exception
				// that is caught while dv, already loaded, is still returned; dv is null only when
				// the query fails.
				if( IsShowChineseColumnName )
				{
					dv.Table.Columns["educationid"].Caption = "教育编号"; 
					dv.Table.Columns["employeeid"].Caption = "员工编号"; 
					dv.Table.Columns["startdate"].Caption = "开始日期"; 
					dv.Table.Columns["enddate"].Caption = "结束日期"; 
					dv.Table.Columns["degree"].Caption = "学历"; 
					dv.Table.Columns["shoolname"].Caption = "学校名称"; 
					dv.Table.Columns["major"].Caption = "专业"; 
					dv.Table.Columns["description"].Caption = "描述"; 
				}

			}
			catch(Exception ex)
			{			
				ProcessException("检索数据集失败",ex.Message);						
			}
			return dv;
		}

		/// <summary>
		///  接口BaseBI的实现 
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bSuccess = false;

			try
			{
				// A null EDUCATIONID is looked up as an empty key rather than throwing.
				string strSQL = "SELECT educationid,employeeid,startdate,enddate,degree,shoolname,major,description FROM t_education" 
					+ " WHERE educationid='" + StringConvert.ToSqlString(EDUCATIONID == null ? "" : EDUCATIONID) + "'";
				object[] objRet = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(objRet != null)
				{
					// objRet is read by index, so positions 0 to 7 must match the order of the
					// eight columns in the SELECT above.
					EDUCATIONID = objRet[0].ToString();
					EMPLOYEEID = objRet[1].ToString();
					STARTDATE = objRet[2].ToString();
					ENDDATE = objRet[3].ToString();
					DEGREE = objRet[4].ToString();
					SHOOLNAME = objRet[5].ToString();
					MAJOR = objRet[6].ToString();
					DESCRIPTION = objRet[7].ToString();
					
					
					// The result is true only when a record came back; no match and a caught
					// exception both give false.
					bSuccess = true;
				}

			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);	
			}
			return bSuccess;

		}
		
		/// <summary>
		/// 接口BaseBI的实现
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{		
			try
			{
				string strSQL = "SELECT COUNT(*) FROM t_education";
				if(strWhere != null && strWhere.Length != 0)
					strSQL += " WHERE " + strWhere;						
				object[] objRet = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(objRet != null)
					return Convert.ToInt32(objRet[0].ToString());
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			// -1 stands for both no returned record and a failed query, so callers can tell
			// failure from a count of 0.
			return -1;
		}

		/// <summary>
		///  接口BaseBI的实现
		/// </summary>
		public virtual bool Delete()
		{
			bool bSuccess = false;

			// An empty or null key returns false at once without touching the database; true only
			// means the DELETE executed, not that a row existed.
			if(EDUCATIONID != null && EDUCATIONID.Length != 0)
			{
				try
				{
					string strSQL = "DELETE FROM t_education WHERE educationid='" + StringConvert.ToSqlString(EDUCATIONID) + "'" ;

					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bSuccess = true;

				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bSuccess;
			

		}

		/// <summary>
		///  接口BaseBI的实现
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bSuccess = false;

			try
			{
				string strSQL = "DELETE FROM t_education";
				
				// No condition means no WHERE clause, so the statement empties the whole
				// t_education table.
				if(strWhere != null && strWhere.Length != 0)
					strSQL += " WHERE " + strWhere;

				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bSuccess = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bSuccess;
		}
		
		/// <summary>
		/// 接口BaseBI的实现
		/// </summary>
		public virtual bool Update()
		{
			bool bSuccess = false;
			// Keys that are null or only whitespace fall through to Insert, making Update a
			// save-or-create call.
			if(EDUCATIONID != null && EDUCATIONID.Trim().Length != 0)
			{
				string strSQL = "UPDATE t_education SET ";

				// Inside this branch the check always passes, so educationid is always the first
				// assignment and each following column can safely begin with a comma. For example,
				// with only EMPLOYEEID and MAJOR set besides the key, the SET list holds
				// educationid, employeeid and major; null properties are skipped and keep their
				// stored values, while empty strings are written.
				if(EDUCATIONID != null)
					strSQL = strSQL + "educationid='" + StringConvert.ToSqlString(EDUCATIONID) + "'";
				if(EMPLOYEEID != null)
				{
					strSQL +=",";
					strSQL = strSQL + "employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				if(STARTDATE != null)
				{
					strSQL +=",";
					strSQL = strSQL + "startdate='" + StringConvert.ToSqlString(STARTDATE) + "'";
				}
				if(ENDDATE != null)
				{
					strSQL +=",";
					strSQL = strSQL + "enddate='" + StringConvert.ToSqlString(ENDDATE) + "'";
				}
				if(DEGREE != null)
				{
					strSQL +=",";
					strSQL = strSQL + "degree='" + StringConvert.ToSqlString(DEGREE) + "'";
				}
				if(SHOOLNAME != null)
				{
					strSQL +=",";
					strSQL = strSQL + "shoolname='" + StringConvert.ToSqlString(SHOOLNAME) + "'";
				}
				if(MAJOR != null)
				{
					strSQL +=",";
					strSQL = strSQL + "major='" + StringConvert.ToSqlString(MAJOR) + "'";
				}
				if(DESCRIPTION != null)
				{
					strSQL +=",";
					strSQL = strSQL + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				
				strSQL = strSQL + " WHERE educationid='" + StringConvert.ToSqlString(EDUCATIONID) + "'";


				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bSuccess = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				bSuccess = Insert();
			}
			
			return bSuccess;
		}
		/// <summary>
		/// 接口BaseBI的实现
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bSuccess = false;
			try
			{
				ArrayList enList = new ArrayList();
				int i;
				// enList holds the EducationEnColumn.Columns names that the view's table actually
				// contains, in that array's order, because the DataColumnCollection indexer gives
				// null for a missing name; this list fixes which columns every UPDATE and INSERT
				// below touches.
				for( i = 0;i < EducationEnColumn.Columns.Length;i++ )
				{
					if(dv.Table.Columns[EducationEnColumn.Columns[i]] != null)
						enList.Add(EducationEnColumn.Columns[i]);
				}

				// Statements from here to EndTransaction(true) share one transaction; any
				// exception, including the one raised for a failed delete, ends in
				// EndTransaction(false).
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//以下代码模式用来进行DataView的事务处理：
				//---------------------------------------------
				//-修改记录循环开始-------------------
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSQL;
				// The same view is filtered three times in turn: modified rows become UPDATEs,
				// then added rows INSERTs, then deleted rows DELETEs.
				for(i=0;i < dv.Count;i++)
				{
					// A modified row whose key is blank is skipped and sends nothing.
					if(dv[i]["educationid"].ToString().Trim().Length != 0 )
					{
						strSQL = "UPDATE t_education SET ";

						int k;
						for(k=0;k<enList.Count;k++)
						{
							if(k>0)
								strSQL += ",";
							// All listed columns are rewritten, changed or not; text that trims to
							// empty becomes SQL null, otherwise the trimmed value is quoted, so
							// for example an enddate of "  " is stored as null.
							if(dv[i][enList[k].ToString()].ToString().Trim().Length == 0)
								strSQL += enList[k] + "=null";
							else
								strSQL += enList[k] +  "='" + StringConvert.ToSqlString(dv[i][enList[k].ToString()].ToString().Trim()) + "'";
						}	
						strSQL = strSQL + " WHERE educationid='" + StringConvert.ToSqlString(dv[i]["educationid"].ToString()) + "'";

						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}

				//-修改记录循环结束-------------------			
				
				//-新增记录循环开始-------------------			
				dv.RowStateFilter = DataViewRowState.Added;

				for(i=0;i < dv.Count;i++)
				{
					strSQL = "INSERT INTO t_education (";			
					int j,k;					
					for(j=0;j<enList.Count;j++)
					{
						if(j > 0)
							strSQL += ",";
						strSQL += (string)enList[j];
					}
					strSQL += ") VALUES (";
					// An added row with an empty key receives a NewID value, which is written back
					// into the row so the view keeps the key that was inserted.
					if(dv[i]["educationid"].ToString().Length == 0)
						dv[i]["educationid"] = NewID;
					for(k=0;k<enList.Count;k++)
					{
						if(k>0)
							strSQL += ",";
						// Values that trim to empty become null, but non-blank values are inserted
						// as they are, without the trimming the update pass applies.
						if(dv[i][enList[k].ToString()].ToString().Trim().Length == 0)
							strSQL += "null";
						else
							strSQL +=  "'" + StringConvert.ToSqlString(dv[i][enList[k].ToString()].ToString()) + "'";
					}
				
					strSQL += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);

				}
				//-新增记录循环结束-------------------

				//-删除记录循环开始-------------------
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(i=0;i < dv.Count;i++)
				{
					// With the Deleted filter the row view reads the original version, where the
					// key is still available. Going through Delete overwrites this instance's
					// EDUCATIONID, and a false result is rethrown so the catch rolls back the
					// whole batch.
					this.IDValue = dv[i]["educationid"].ToString();
					if(!this.Delete()) throw new Exception("删除记录失败");
				}

				//-删除记录循环结束-------------------

				
				//提交事务处理
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				
				bSuccess = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			//--------------------------------------------------
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			
			// RowStateFilter is reset to CurrentRows on every path; row states are not accepted
			// here and stay as they were.
			return bSuccess;
		}
		
		/// <summary>
		/// 接口BaseBI的实现
		/// </summary>
		public virtual bool Insert()
		{
			bool bSuccess = false;
			
			// Whatever EDUCATIONID held is replaced here by a preset NewID value or a fresh key
			// from GetNewId.
			EDUCATIONID = NewID;

			string strSQL = "INSERT INTO t_education(";
			string strValues = ") VALUES (";
			// Column names and quoted values are appended in pairs, one pair for each non-null
			// property; null properties are left out of the statement entirely.
			if(EDUCATIONID != null)
			{
				strSQL += "educationid";
				strValues = strValues + "'" + StringConvert.ToSqlString(EDUCATIONID) + "'";
			}
			if(EMPLOYEEID != null)
			{
				strSQL +=",";
				strValues +=",";
				strSQL += "employeeid";
				strValues = strValues + "'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if(STARTDATE != null)
			{
				strSQL +=",";
				strValues +=",";
				strSQL += "startdate";
				strValues = strValues + "'" + StringConvert.ToSqlString(STARTDATE) + "'";
			}
			if(ENDDATE != null)
			{
				strSQL +=",";
				strValues +=",";
				strSQL += "enddate";
				strValues = strValues + "'" + StringConvert.ToSqlString(ENDDATE) + "'";
			}
			if(DEGREE != null)
			{
				strSQL +=",";
				strValues +=",";
				strSQL += "degree";
				strValues = strValues + "'" + StringConvert.ToSqlString(DEGREE) + "'";
			}
			if(SHOOLNAME != null)
			{
				strSQL +=",";
				strValues +=",";
				strSQL += "shoolname";
				strValues = strValues + "'" + StringConvert.ToSqlString(SHOOLNAME) + "'";
			}
			if(MAJOR != null)
			{
				strSQL +=",";
				strValues +=",";
				strSQL += "major";
				strValues = strValues + "'" + StringConvert.ToSqlString(MAJOR) + "'";
			}
			if(DESCRIPTION != null)
			{
				strSQL +=",";
				strValues +=",";
				strSQL += "description";
				strValues = strValues + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			
			// strValues opens with the bracket that closes the column list, so concatenating both
			// strings and a final ')' forms the complete statement.
			strSQL = strSQL + strValues + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);								
				bSuccess = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
		
			return bSuccess;

		}
		/// <summary>
		/// 接口BaseBI的实现
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bSuccess = false;
			try
			{
				ArrayList enList = new ArrayList();
				// Every row visible under the view's current RowStateFilter is inserted regardless
				// of its row state, and, unlike UpdateRows, the filter is neither changed nor
				// reset.
				for(int i = 0;i < EducationEnColumn.Columns.Length;i++ )
				{
					if(dv.Table.Columns[EducationEnColumn.Columns[i]] != null)
						enList.Add(EducationEnColumn.Columns[i]);
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					string strSQL;
					//-新增记录循环开始-------------------
					for(int i=0;i < dv.Count;i++)
					{
						strSQL = "INSERT INTO t_education (";			
						int j,k;					
						for(j=0;j<enList.Count;j++)
						{
							if(j > 0)
								strSQL += ",";
							strSQL += (string)enList[j];
						}
						strSQL += ") VALUES (";
						// A key cell that is empty, including a DBNull cell whose text is empty,
						// is filled from NewID and the value is stored back into the row.
						if(dv[i]["educationid"] == null || dv[i]["educationid"].ToString().Length == 0)
							dv[i]["educationid"] = NewID;
						for(k=0;k<enList.Count;k++)
						{
							if(k>0)
								strSQL += ",";
							if(dv[i][enList[k].ToString()].ToString().Trim().Length == 0)
								strSQL += "null";
							else
								strSQL +=  "'" + StringConvert.ToSqlString(dv[i][enList[k].ToString()].ToString()) + "'";
						}
				
						strSQL += ")";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}
				//-新增记录循环结束-------------------
								
				//提交事务处理
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				
				bSuccess = true;
			}
			catch(Exception ex)
			{
				// An exception on any row rolls back all inserts from this call and the method
				// returns false.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			
			return bSuccess;
		}
	}
}
