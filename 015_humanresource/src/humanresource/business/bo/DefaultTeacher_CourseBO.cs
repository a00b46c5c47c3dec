/*
 * Maps one row of t_teacher_course onto an object. Each row links a TEACHERID to a COURSEID under
 * its own TEACHER_COURSEID key. It follows the same pattern as the teacher object: single-record
 * methods act on the key, condition methods append a caller-supplied WHERE clause, and the
 * DataView methods replay changes in one transaction. Unlike the teacher object, Update and Insert
 * leave out link columns that are blank as well as null. Errors go through FireBusinessError to
 * the log, and the caller sees false, -1 or null.
 */
namespace humanresource.business.bo
{
	using System;
	using System.Data;
	using etier.business;
	using etier.business.common;
	using etier.db;
    using humanresource.business.bi;           

	/// <summary>
	/// <P>DefaultTeacher_CourseBO對象中對應table表：t_teacher_course</P>
	/// <P>t_teacher_course表中Column說明</P>
	/// <DIR>
	///<LI>	TEACHER_COURSEID</LI>
	///				<ul>授課關係編號</ul>
	///</LI>
	///<LI>	TEACHERID</LI>
	///				<ul>培訓師編號</ul>
	///</LI>
	///<LI>	COURSEID</LI>
	///				<ul>課程編號</ul>
	///</LI>
    /// </DIR>
	/// </summary>
	public class DefaultTeacher_CourseBO : DefaultTeacher_CourseBI, BusinessInterface, BaseBI
	{  
		#region 基本字段
		/// <summary>
		/// Null or blank values in these fields are left out of Update and Insert. Retrieve turns
		/// database NULLs into empty strings.
		/// </summary>
		private string teacher_courseid; 
		private string teacherid; 
		private string courseid; 
        #endregion 
		/// <summary>
		/// When set, the next read of NewID returns this value once and clears it; otherwise a new
		/// key is requested for t_teacher_course.
		/// </summary>
		private string newid; 
		/// <summary>
        /// <p>實現了BO與客戶端進行通訊的業務出錯事件</p>
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		//必需設置，默認選項，使DBG加載成中文模式
		private bool bChinese = true;
		 
		/// <summary>
        /// <p>構造方法<code>DefaultTeacher_CourseBO</code></p>
		/// </summary>
		public DefaultTeacher_CourseBO()
		{
			// Hooks up the logging handler so the event has a subscriber before any method can
			// call ProcessException.
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}
		
		/// <summary>
        /// <p>如果出現異常把異常信息傳送到UI端、記錄日誌</p>
		/// </summary>
		/// <param name="strOperateInfo">操作描述</param>
		/// <param name="strErrMsg">異常錯誤描述</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// Raises the event with the error message first and the operation text second.
			FireBusinessError(this,
				new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		
		/// <summary>
        /// <p>錯誤處理，缺省方法為記錄日誌</p>
		/// </summary>
		/// <param name="sender">出錯對象</param>
		/// <param name="e">業務對象錯誤事件信息</param>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e )
		{
			// The log receives only the error message.
			Log.AddLog(e.ErrMsg);
		}
	   #region 定義訪問/修改屬性
		public string TEACHER_COURSEID
		{
			get
			{
				return teacher_courseid;
			}
			set
			{
				teacher_courseid = value;
			}
		}
		public string TEACHERID
		{
			get
			{
				return teacherid;
			}
			set
			{
				teacherid = value;
			}
		}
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
		/// Alias for TEACHER_COURSEID, which UpdateRows sets before calling Delete.
		/// </summary>
		public string IDValue
		{
			get
			{
				return teacher_courseid;
			}
			set
			{
				teacher_courseid = value;
			}
		}
		public virtual string NewID
		{
			get
			{
				// Example: setting NewID to "K" makes the next read return "K" and the read after
				// that fetch a fresh key.
				if (newid == null) 
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_teacher_course");
				}
				else
				{
					string returnValue = newid;
					newid = null;
					return returnValue;
				}
			}			
			set
			{
				newid = value;
			}
		}
	#endregion
		
		#region 實現介面 BaseBI 
		
		/// <summary>
        /// 根據條件檢索記錄，返回t_teacher_course的數據集
		/// </summary>
		/// <param name="strWhere"><CODE>String</CODE>,檢索條件，如果爲空，則返回所有記錄的數據集</param>
		/// <returns>返回t_teacher_course的數據集DataView</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{	
			// Remains null when the query throws, so callers must check for null.
			object objResult = null;
			try
			{
				string strSql = "SELECT teacher_courseid,teacherid,courseid FROM t_teacher_course";
				// A null or empty condition returns every link row; any other text is placed after
				// WHERE unchanged.
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				objResult = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_teacher_course"); 
				// Only captions change; callers still use the column names.
				if(IsShowChineseColumnName)
				{
					((DataView)objResult).Table.Columns["teacher_courseid"].Caption = "授课关系编号";
					((DataView)objResult).Table.Columns["teacherid"].Caption = "培训师编号";
					((DataView)objResult).Table.Columns["courseid"].Caption = "课程编号";
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败",ex.Message);
			}
			return (DataView)objResult;

		}
		
	   /// <summary>
        /// 根據當前的主鍵檢索t_teacher_course（單條記錄）
		/// </summary>
		/// <returns>查詢結果標誌</returns>
		public virtual bool Retrieve()
		{
			// The lookup uses TEACHER_COURSEID. The properties change only when a row comes back,
			// and a miss returns false.
			bool blnResult = false;
			try
			{
				string strSql = "SELECT teacher_courseid,teacherid,courseid FROM t_teacher_course WHERE teacher_courseid='" + etier.util.StringConvert.ToSqlString(TEACHER_COURSEID) + "'";
				object[] objResult = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql); 
				if(objResult != null)
				{
					// Index order matches the SELECT list above.
					TEACHER_COURSEID = objResult[0].ToString();
					TEACHERID = objResult[1].ToString();
					COURSEID = objResult[2].ToString();
					blnResult = true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return blnResult;
		}
		
		/// <summary>
        /// 根據條件檢索記錄並返回記錄數
		/// </summary>
		/// <param name="strWhere"><code>String</code>,檢索條件，如果爲空，則返回所有記錄數</param>
		/// <returns>如果根據條件查找到記錄返回記錄數，否則返回-1</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			// Returns -1 when the count cannot be read, which is distinct from a real count of 0.
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_teacher_course";
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				object[] objResult = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql); 
				if(objResult != null)
				{
					return System.Convert.ToInt32(objResult[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件查询记录数失败",ex.Message);
			}
			return -1;
		}
		
		/// <summary>
        /// 根據當前的主鍵刪除相關記錄
		/// </summary>
		/// <returns>刪除結果標誌</returns>
		public virtual bool Delete()
		{
			bool blnResult = false;
			// A null or empty key returns false without running a statement.
			if (TEACHER_COURSEID != null && TEACHER_COURSEID.Length != 0)
			{
				try
				{
					string strSql = "DELETE FROM t_teacher_course WHERE teacher_courseid='" + etier.util.StringConvert.ToSqlString(TEACHER_COURSEID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql); 
					// Success means the statement ran, even if no row had this key.
					blnResult = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return blnResult;
		}
		/// <summary>
        /// 根據條件刪除相關記錄
		/// </summary>
		/// <param name="strWhere"><code>String</code>,記錄刪除條件,如果爲空，則刪除所有記錄</param>
		/// <returns>刪除結果標誌</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool blnResult = false;
			try
			{
				string strSql = "DELETE FROM t_teacher_course";
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql); 
				blnResult = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return blnResult;			
		}
		/// <summary>
        /// 更新數據庫，完成記錄的修改，如果主鍵字段為空時插入新記錄
		/// </summary>
		/// <returns>更新結果標誌</returns>
		public virtual bool Update()
		{
			bool blnResult = false;
			// With a blank key, Update inserts a new link row instead.
			if (TEACHER_COURSEID != null
 && TEACHER_COURSEID.Trim().Length != 0
				)
			{
				string strSql = "UPDATE t_teacher_course SET ";		
				if (TEACHER_COURSEID != null
 && TEACHER_COURSEID.Trim().Length != 0
					)
				{
					// The key comes first without a comma. Example: key "3" with COURSEID "c" and
					// TEACHERID blank gives UPDATE t_teacher_course SET
					// teacher_courseid='3',courseid='c' WHERE teacher_courseid='3'.
					strSql = strSql + "teacher_courseid='" + etier.util.StringConvert.ToSqlString(TEACHER_COURSEID) + "'";
				}
				// Blank link values (null, empty or spaces) are omitted, so Update leaves the
				// stored teacherid or courseid as it was.
				if (TEACHERID != null
 && TEACHERID.Trim().Length != 0
					)
				{
					strSql = strSql + ","; 
					strSql = strSql + "teacherid='" + etier.util.StringConvert.ToSqlString(TEACHERID) + "'";
				}
				if (COURSEID != null
 && COURSEID.Trim().Length != 0
					)
				{
					strSql = strSql + ","; 
					strSql = strSql + "courseid='" + etier.util.StringConvert.ToSqlString(COURSEID) + "'";
				}
				strSql = strSql + " WHERE teacher_courseid='" + etier.util.StringConvert.ToSqlString(TEACHER_COURSEID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql); 
					blnResult = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}			
			}
			else
			{
				// The result of Update is whatever Insert reports.
				blnResult = Insert();
			}		
			return blnResult;			
		}

		/// <summary>
        /// 批量修改t_teacher_course多條記錄
		/// </summary>
		/// <param name="dv">包含t_teacher_course記錄的DataView</param>
		/// <returns>修改結果標誌</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool blnResult = false;
			try
			{
				// Keeps the non-key names from Teacher_CourseEnColumn.Columns that exist in the
				// view's table, in list order.
				System.Collections.ArrayList alColumns = new System.Collections.ArrayList();
				int i = 0;
				for(i =0;i<Teacher_CourseEnColumn.Columns.Length;i++)
				{
					if (Teacher_CourseEnColumn.Columns[i] != "teacher_courseid" && dv.Table.Columns[Teacher_CourseEnColumn.Columns[i]] != null)
					{
						alColumns.Add(Teacher_CourseEnColumn.Columns[i]);
					}
				}
				// Modified, added and deleted rows are written in one transaction that is
				// committed or rolled back as a whole.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();	
				// 更新被修改的記錄集
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent ;	
				for (i = 0; i < dv.Count; i++)
				{
					// Modified rows without a key are skipped.
					if (dv[i]["teacher_courseid"].ToString().Trim().Length != 0)
					{
						string strSql="UPDATE t_teacher_course SET ";
						for (int j = 0; j< alColumns.Count; j ++)
						{
							 if (j > 0)
								 strSql +=",";
							 // Blank cells are written as NULL; other values are trimmed.
							 if (dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
								 strSql = strSql + alColumns[j] + "=null";
							 else 
								 strSql = strSql + alColumns[j] +"='" + etier.util.StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim()) + "'" ;
						}
						strSql= strSql + " WHERE teacher_courseid='" + etier.util.StringConvert.ToSqlString(dv[i]["teacher_courseid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				// 插入新增記錄集
				dv.RowStateFilter = DataViewRowState.Added;
				if (dv.Count > 0)
				{
					// Fetches one key per added row. A row's own non-empty key takes precedence
					// over ids[i].
					string[] ids = DBAccessFactory.GetDBAccess(null).GetNewIds("t_teacher_course",dv.Count);
				for (i = 0; i < dv.Count; i++)
				{
					string strSql = "INSERT INTO t_teacher_course (teacher_courseid";
					for (int j = 0; j< alColumns.Count ; j ++)
					{
						strSql +=",";
						strSql +=alColumns[j];
					}
					//設置主鍵
					 if (dv[i]["teacher_courseid"].ToString().Length == 0)
						 dv[i]["teacher_courseid"] = ids[i];
					// The key, possibly just generated and written back into the row, leads the
					// VALUES list.
					strSql += ") VALUES ('" + etier.util.StringConvert.ToSqlString(dv[i]["teacher_courseid"].ToString()) + "'";
					for (int j = 0; j< alColumns.Count ; j ++)
					{
						strSql +=",";
						if (dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
							strSql += "null";
						else 
							strSql =strSql + "'" +etier.util.StringConvert.ToSqlString( dv[i][alColumns[j].ToString()].ToString()) + "'" ;
					}
					strSql += ")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql); 
				}}
				// 刪除被刪除的數據集
				dv.RowStateFilter = DataViewRowState.Deleted;	
				// 清空被刪除的記錄
				for (i=0;i<dv.Count;i++)
				{	
					// Sets this object's key to each deleted row's key in turn, so Delete can
					// remove it.
					IDValue = dv[i]["teacher_courseid"].ToString();
					// A failed delete aborts the loop and rolls everything back through the catch.
					if (!Delete()) throw new Exception("删除记录失败");	
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Row states are cleared only after the commit has succeeded.
				dv.Table.AcceptChanges();			
				blnResult = true;
			}
			catch(Exception ex)
			{
				// Undoes every statement run since BeginTransaction.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			//恢復篩選記錄
			dv.RowStateFilter = DataViewRowState.Unchanged |DataViewRowState.ModifiedCurrent | DataViewRowState.Added;	
			// The view's filter has just been restored to unchanged, modified and added rows on
			// both the success and the failure path.
			return blnResult;
		}
		
		/// <summary>
        /// 插入記錄
		/// </summary>
		/// <returns>插入結果標誌</returns>
		public virtual bool Insert()
		{		
			bool blnResult = false;				                
			// NewID always overwrites any key the caller put in TEACHER_COURSEID.
			TEACHER_COURSEID = NewID;			
			string strSql = "INSERT INTO t_teacher_course(";
			string strSqlValue = ") VALUES (";
			if (TEACHER_COURSEID  != null 
 && TEACHER_COURSEID.Trim().Length != 0
				)
			{
				strSql = strSql + "teacher_courseid";
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString(TEACHER_COURSEID) + "'";
			}
			// Blank link values are left out of the INSERT, so the database decides what those
			// columns hold.
			if (TEACHERID  != null 
 && TEACHERID.Trim().Length != 0
				)
			{
				strSql = strSql + ","; 
				strSqlValue = strSqlValue + ","; 
				strSql = strSql + "teacherid";
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString(TEACHERID) + "'";
			}
			if (COURSEID  != null 
 && COURSEID.Trim().Length != 0
				)
			{
				strSql = strSql + ","; 
				strSqlValue = strSqlValue + ","; 
				strSql = strSql + "courseid";
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString(COURSEID) + "'";
			}
			strSql = strSql + strSqlValue +")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql); 
				blnResult = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			if (!blnResult)
			{
				// A failed insert clears the key it took from NewID.
				IDValue = null;			
			}
			return blnResult;					
		}
		
		/// <summary>
        /// 把DataView的對象插入數據庫
		/// </summary>
		/// <param name="dv">包含t_teacher_course記錄的DataView</param>
		/// <returns>插入結果標誌</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool  blnResult = false;
			// A null or empty view returns false without any database call.
			if (dv == null || dv.Count== 0)
			{
				return false;
			}
			try
			{
				System.Collections.ArrayList alColumns = new System.Collections.ArrayList();
				// Keys are fetched before the transaction, one per row visible in dv.
				string[] ids  =  DBAccessFactory.GetDBAccess(null).GetNewIds("t_teacher_course",dv.Count);
				for (int m =0;m<Teacher_CourseEnColumn.Columns.Length;m++)
				{
					// The key column stays in the list here, so the key is written with the other
					// columns.
					if (dv.Table.Columns[Teacher_CourseEnColumn.Columns[m]] != null)
					{
						alColumns.Add(Teacher_CourseEnColumn.Columns[m]);
					}
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();					
				for (int i = 0; i < dv.Count; i++)
				{
					string strSql = "INSERT INTO t_teacher_course (";
				
					for (int j =0;j<alColumns.Count;j++)
					{
						if (j > 0)
							strSql += ",";
						strSql += alColumns[j];
					}
					strSql += ") VALUES (";
				
					// The key is filled in before the VALUES loop so a generated id is included.
					if (dv[i]["teacher_courseid"] == null || dv[i]["teacher_courseid"].ToString().Length == 0)
						//設置主鍵
						dv[i]["teacher_courseid"]  = ids[i];
					
					
					for(int k=0; k < alColumns.Count; k++)
					{
						 if (k > 0)
							 strSql += ",";
						
						// Blank or whitespace-only cells are sent as NULL; other values are
						// written untrimmed.
						if (dv[i][alColumns[k].ToString()].ToString().Trim().Length == 0)
							strSql += "null";
						else 
							strSql = strSql + "'"+etier.util.StringConvert.ToSqlString( dv[i][alColumns[k].ToString()].ToString()) + "'";
					
					}
					strSql +=")";		
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// The inserted rows become unchanged rows, so the same table will not insert them
				// again through UpdateRows.
				dv.Table.AcceptChanges();
				blnResult = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return blnResult;
		}
		 
		#endregion 
	}
}
