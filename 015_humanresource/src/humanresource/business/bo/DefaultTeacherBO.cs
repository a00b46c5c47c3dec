/*
 * Maps one row of t_teacher onto an object that holds one string per column, and reads and writes
 * that table through the database access returned by DBAccessFactory.GetDBAccess(null). Retrieve,
 * Update, Insert and Delete act on the single record whose key is in TEACHERID. QueryByCondition,
 * GetCountByCondition and DeleteByCondition act on whatever rows a caller-supplied condition
 * selects. UpdateRows and InsertRows replay a DataView's changes inside one transaction.
 * Statements are built by concatenating strings, with column values passed through
 * StringConvert.ToSqlString. Errors are caught and raised through the FireBusinessError event,
 * which logs them by default, and the caller sees false, -1 or null.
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
	/// <P>DefaultTeacherBO對象中對應table表：t_teacher</P>
	/// <P>t_teacher表中Column說明</P>
	/// <DIR>
	///<LI>	TEACHERID</LI>
	///				<ul>培訓師編號</ul>
	///</LI>
	///<LI>	TEACHERNAME</LI>
	///				<ul>培訓師姓名</ul>
	///</LI>
	///<LI>	TEACHERTYPE</LI>
	///				<ul>培訓師類型</ul>
	///</LI>
	///<LI>	TITLE</LI>
	///				<ul>職稱</ul>
	///</LI>
	///<LI>	COMPANY</LI>
	///				<ul>培訓機構</ul>
	///</LI>
	///<LI>	MOBILE</LI>
	///				<ul>手機</ul>
	///</LI>
	///<LI>	SEX</LI>
	///				<ul>性別</ul>
	///</LI>
	///<LI>	BIRTHDAY</LI>
	///				<ul>生日</ul>
	///</LI>
	///<LI>	EXPERIENCE</LI>
	///				<ul>行業經驗</ul>
	///</LI>
	///<LI>	DESCRIPTION</LI>
	///				<ul>備註</ul>
	///</LI>
	///<LI>	DOCUMENTID</LI>
	///				<ul>關聯文檔</ul>
	///</LI>
    /// </DIR>
	/// </summary>
	public class DefaultTeacherBO : DefaultTeacherBI, BusinessInterface, BaseBI
	{  
		#region 基本字段
		/// <summary>
		/// Each field holds one column as a string. Null means "not set", and Update and Insert
		/// then leave that column out of the statement. Retrieve fills the fields with ToString of
		/// each value, so database NULLs come back as empty strings.
		/// </summary>
		private string teacherid; 
		private string teachername; 
		private string teachertype; 
		private string title; 
		private string company; 
		private string mobile; 
		private string sex; 
		private string birthday; 
		private string experience; 
		private string description; 
		private string documentid; 
        #endregion 
		/// <summary>
		/// One-shot override for the next key. When it is set, the next read of NewID returns it
		/// and clears it; otherwise a fresh key is requested from the database layer.
		/// </summary>
		private string newid; 
		/// <summary>
        /// <p>實現了BO與客戶端進行通訊的業務出錯事件</p>
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		//必需設置，默認選項，使DBG加載成中文模式
		private bool bChinese = true;
		 
		/// <summary>
        /// <p>構造方法<code>DefaultTeacherBO</code></p>
		/// </summary>
		public DefaultTeacherBO()
		{
			// Subscribing the default handler here gives the event at least one subscriber from
			// construction onward, so ProcessException can raise it without a null check.
			FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}
		
		/// <summary>
        /// <p>如果出現異常把異常信息傳送到UI端、記錄日誌</p>
		/// </summary>
		/// <param name="strOperateInfo">操作描述</param>
		/// <param name="strErrMsg">異常錯誤描述</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The error message is passed first and the operation text second, so handlers receive
			// both in the event arguments.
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
			// Only the error message is written to the log. The operation text reaches only other
			// subscribers.
			Log.AddLog(e.ErrMsg);
		}
	   #region 定義訪問/修改屬性
		/// <summary>
		/// 培訓師編號
		/// </summary>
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
		/// <summary>
		/// 培訓師姓名
		/// </summary>
		public string TEACHERNAME
		{
			get
			{
				return teachername;
			}
			set
			{
				teachername = value;
			}
		}
		/// <summary>
		/// 培訓師類型
		/// </summary>
		public string TEACHERTYPE
		{
			get
			{
				return teachertype;
			}
			set
			{
				teachertype = value;
			}
		}
		/// <summary>
		/// 職稱
		/// </summary>
		public string TITLE
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}
		/// <summary>
		/// 培訓機構
		/// </summary>
		public string COMPANY
		{
			get
			{
				return company;
			}
			set
			{
				company = value;
			}
		}
		/// <summary>
		/// 手機
		/// </summary>
		public string MOBILE
		{
			get
			{
				return mobile;
			}
			set
			{
				mobile = value;
			}
		}
		/// <summary>
		/// 性別
		/// </summary>
		public string SEX
		{
			get
			{
				return sex;
			}
			set
			{
				sex = value;
			}
		}
		/// <summary>
		/// 生日
		/// </summary>
		public string BIRTHDAY
		{
			get
			{
				return birthday;
			}
			set
			{
				birthday = value;
			}
		}
		/// <summary>
		/// 行業經驗
		/// </summary>
		public string EXPERIENCE
		{
			get
			{
				return experience;
			}
			set
			{
				experience = value;
			}
		}
		/// <summary>
		/// 備註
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
		/// 關聯文檔
		/// </summary>
		public string DOCUMENTID
		{
			get
			{
				return documentid;
			}
			set
			{
				documentid = value;
			}
		}
		 
		/// <summary>
		/// Controls whether QueryByCondition sets display captions on the result. Column names used
		/// in SQL and in row access stay unchanged.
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
		/// Alias for the TEACHERID key. UpdateRows sets it before calling Delete.
		/// </summary>
		public string IDValue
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
		public virtual string NewID
		{
			get
			{
				// Example: after NewID = "A1", the first read returns "A1" and the second read
				// asks the database for a new key.
				if (newid == null) 
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_teacher");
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
        /// 根據條件檢索記錄，返回t_teacher的數據集
		/// </summary>
		/// <param name="strWhere"><CODE>String</CODE>,檢索條件，如果爲空，則返回所有記錄的數據集</param>
		/// <returns>返回t_teacher的數據集DataView</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{	
			// Stays null if the query throws, so a failed query returns null rather than an empty
			// view.
			object objResult = null;
			try
			{
				string strSql = "SELECT teacherid,teachername,teachertype,title,company,mobile,sex,birthday,experience,description,documentid FROM t_teacher";
				// A non-empty condition is appended unchanged after WHERE, so it must be valid SQL
				// against the columns of t_teacher.
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				objResult = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_teacher"); 
				// Sets captions on the returned view's table, for display only.
				if(IsShowChineseColumnName)
				{
					((DataView)objResult).Table.Columns["teacherid"].Caption = "培训师编号";
					((DataView)objResult).Table.Columns["teachername"].Caption = "培训师姓名";
					((DataView)objResult).Table.Columns["teachertype"].Caption = "培训师类型";
					((DataView)objResult).Table.Columns["title"].Caption = "职称";
					((DataView)objResult).Table.Columns["company"].Caption = "培训机构";
					((DataView)objResult).Table.Columns["mobile"].Caption = "手机";
					((DataView)objResult).Table.Columns["sex"].Caption = "性别";
					((DataView)objResult).Table.Columns["birthday"].Caption = "生日";
					((DataView)objResult).Table.Columns["experience"].Caption = "行业经验";
					((DataView)objResult).Table.Columns["description"].Caption = "备注";
					((DataView)objResult).Table.Columns["documentid"].Caption = "关联文档";
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败",ex.Message);
			}
			return (DataView)objResult;

		}
		
	   /// <summary>
        /// 根據當前的主鍵檢索t_teacher（單條記錄）
		/// </summary>
		/// <returns>查詢結果標誌</returns>
		public virtual bool Retrieve()
		{
			// Looks up the key already in TEACHERID. The other properties are overwritten only
			// when a row is found; on a miss they keep their previous values and false is
			// returned.
			bool blnResult = false;
			try
			{
				string strSql = "SELECT teacherid,teachername,teachertype,title,company,mobile,sex,birthday,experience,description,documentid FROM t_teacher WHERE teacherid='" + etier.util.StringConvert.ToSqlString(TEACHERID) + "'";
				object[] objResult = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql); 
				if(objResult != null)
				{
					// Indexes follow the SELECT list above, from 0 for teacherid to 10 for
					// documentid, so the list and these assignments must change together.
					TEACHERID = objResult[0].ToString();
					TEACHERNAME = objResult[1].ToString();
					TEACHERTYPE = objResult[2].ToString();
					TITLE = objResult[3].ToString();
					COMPANY = objResult[4].ToString();
					MOBILE = objResult[5].ToString();
					SEX = objResult[6].ToString();
					BIRTHDAY = objResult[7].ToString();
					EXPERIENCE = objResult[8].ToString();
					DESCRIPTION = objResult[9].ToString();
					DOCUMENTID = objResult[10].ToString();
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
			// A result of -1 means the count could not be read. A result of 0 is a real count of
			// no matching rows.
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_teacher";
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				object[] objResult = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql); 
				if(objResult != null)
				{
					// The single COUNT(*) value is converted to an int through its string form.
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
			// A null or empty key skips the statement and returns false. The key is not trimmed
			// here, so a key made of spaces is still sent.
			if (TEACHERID != null && TEACHERID.Length != 0)
			{
				try
				{
					string strSql = "DELETE FROM t_teacher WHERE teacherid='" + etier.util.StringConvert.ToSqlString(TEACHERID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql); 
					// True means the DELETE ran without error, whether or not a row matched.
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
				string strSql = "DELETE FROM t_teacher";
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
			// A blank key (null, empty or only spaces) makes Update delegate to Insert, which
			// assigns a new key.
			if (TEACHERID != null
 && TEACHERID.Trim().Length != 0
				)
			{
				string strSql = "UPDATE t_teacher SET ";		
				if (TEACHERID != null
 && TEACHERID.Trim().Length != 0
					)
				{
					// The key is written first with no leading comma so that each later column can
					// prefix its own comma. Example: key "7" with only TITLE "x" set gives UPDATE
					// t_teacher SET teacherid='7',title='x' WHERE teacherid='7'.
					strSql = strSql + "teacherid='" + etier.util.StringConvert.ToSqlString(TEACHERID) + "'";
				}
				// Null properties are left out, so their columns keep the stored values. An empty
				// string is written as an empty string, not as NULL.
				if (TEACHERNAME != null)
				{
					strSql = strSql + ","; 
					strSql = strSql + "teachername='" + etier.util.StringConvert.ToSqlString(TEACHERNAME)  + "'";
				}
				if (TEACHERTYPE != null)
				{
					strSql = strSql + ","; 
					strSql = strSql + "teachertype='" + etier.util.StringConvert.ToSqlString(TEACHERTYPE)  + "'";
				}
				if (TITLE != null)
				{
					strSql = strSql + ","; 
					strSql = strSql + "title='" + etier.util.StringConvert.ToSqlString(TITLE)  + "'";
				}
				if (COMPANY != null)
				{
					strSql = strSql + ","; 
					strSql = strSql + "company='" + etier.util.StringConvert.ToSqlString(COMPANY)  + "'";
				}
				if (MOBILE != null)
				{
					strSql = strSql + ","; 
					strSql = strSql + "mobile='" + etier.util.StringConvert.ToSqlString(MOBILE)  + "'";
				}
				if (SEX != null)
				{
					strSql = strSql + ","; 
					strSql = strSql + "sex='" + etier.util.StringConvert.ToSqlString(SEX)  + "'";
				}
				if (BIRTHDAY != null)
				{
					strSql = strSql + ","; 
					strSql = strSql + "birthday='" + etier.util.StringConvert.ToSqlString(BIRTHDAY)  + "'";
				}
				if (EXPERIENCE != null)
				{
					strSql = strSql + ","; 
					strSql = strSql + "experience='" + etier.util.StringConvert.ToSqlString(EXPERIENCE)  + "'";
				}
				if (DESCRIPTION != null)
				{
					strSql = strSql + ","; 
					strSql = strSql + "description='" + etier.util.StringConvert.ToSqlString(DESCRIPTION)  + "'";
				}
				if (DOCUMENTID != null)
				{
					strSql = strSql + ","; 
					strSql = strSql + "documentid='" + etier.util.StringConvert.ToSqlString(DOCUMENTID)  + "'";
				}
				strSql = strSql + " WHERE teacherid='" + etier.util.StringConvert.ToSqlString(TEACHERID) + "'";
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
				// The result of Update becomes Insert's success flag.
				blnResult = Insert();
			}		
			return blnResult;			
		}

		/// <summary>
        /// 批量修改t_teacher多條記錄
		/// </summary>
		/// <param name="dv">包含t_teacher記錄的DataView</param>
		/// <returns>修改結果標誌</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool blnResult = false;
			try
			{
				// Collects the non-key column names from TeacherEnColumn.Columns that also exist
				// in the view's table, in that list's order. The same list drives both the UPDATE
				// and the INSERT statements below.
				System.Collections.ArrayList alColumns = new System.Collections.ArrayList();
				int i = 0;
				for(i =0;i<TeacherEnColumn.Columns.Length;i++)
				{
					if (TeacherEnColumn.Columns[i] != "teacherid" && dv.Table.Columns[TeacherEnColumn.Columns[i]] != null)
					{
						alColumns.Add(TeacherEnColumn.Columns[i]);
					}
				}
				// Everything up to EndTransaction(true) runs in one transaction, so any failure
				// rolls back all modified, added and deleted rows together. The RowStateFilter
				// changes that follow narrow dv to one kind of change at a time.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();	
				// 更新被修改的記錄集
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent ;	
				for (i = 0; i < dv.Count; i++)
				{
					// Modified rows with a blank key are skipped rather than updated.
					if (dv[i]["teacherid"].ToString().Trim().Length != 0)
					{
						string strSql="UPDATE t_teacher SET ";
						for (int j = 0; j< alColumns.Count; j ++)
						{
							 if (j > 0)
								 strSql +=",";
							 // Blank or whitespace-only cells are written as NULL. Other values
							 // are trimmed before writing, unlike on the insert path below.
							 if (dv[i][alColumns[j].ToString()].ToString().Trim().Length == 0)
								 strSql = strSql + alColumns[j] + "=null";
							 else 
								 strSql = strSql + alColumns[j] +"='" + etier.util.StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim()) + "'" ;
						}
						strSql= strSql + " WHERE teacherid='" + etier.util.StringConvert.ToSqlString(dv[i]["teacherid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				// 插入新增記錄集
				dv.RowStateFilter = DataViewRowState.Added;
				if (dv.Count > 0)
				{
					// Fetches one batch of keys sized to the added-row count. ids[i] belongs to
					// the i-th added row and is used only if that row has no key of its own.
					string[] ids = DBAccessFactory.GetDBAccess(null).GetNewIds("t_teacher",dv.Count);
				for (i = 0; i < dv.Count; i++)
				{
					string strSql = "INSERT INTO t_teacher (teacherid";
					for (int j = 0; j< alColumns.Count ; j ++)
					{
						strSql +=",";
						strSql +=alColumns[j];
					}
					//設置主鍵
					 if (dv[i]["teacherid"].ToString().Length == 0)
						 dv[i]["teacherid"] = ids[i];
					// A generated key has just been written back into the row, so the caller's
					// table holds the stored key afterwards. It is placed first in VALUES to match
					// the column list that starts with teacherid.
					strSql += ") VALUES ('" + etier.util.StringConvert.ToSqlString(dv[i]["teacherid"].ToString()) + "'";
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
					// Reuses Delete by setting this object's key, so after UpdateRows TEACHERID
					// holds the key of the last deleted row.
					IDValue = dv[i]["teacherid"].ToString();
					// Delete reports its own error and returns false. Throwing here jumps to the
					// catch, which rolls back the whole transaction.
					if (!Delete()) throw new Exception("删除记录失败");	
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Changes are accepted only after the commit, so on failure the row states stay
				// intact and the same view can be submitted again.
				dv.Table.AcceptChanges();			
				blnResult = true;
			}
			catch(Exception ex)
			{
				// Rolls back every statement issued since BeginTransaction.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			//恢復篩選記錄
			dv.RowStateFilter = DataViewRowState.Unchanged |DataViewRowState.ModifiedCurrent | DataViewRowState.Added;	
			// Before this point the filter has been reset to unchanged, modified and added rows on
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
			// Any key already in TEACHERID is replaced by NewID, so a caller wanting a specific
			// key must set NewID first.
			TEACHERID = NewID;			
			string strSql = "INSERT INTO t_teacher(";
			string strSqlValue = ") VALUES (";
			if (TEACHERID  != null 
 && TEACHERID.Trim().Length != 0
				)
			{
				strSql = strSql + "teacherid";
				strSqlValue = strSqlValue + "'" + etier.util.StringConvert.ToSqlString(TEACHERID) + "'";
			}
			// As in Update, null properties are left out of both the column list and the value
			// list.
			if (TEACHERNAME  != null )
			{
				strSql = strSql + ","; 
				strSqlValue = strSqlValue + ","; 
				strSql = strSql + "teachername";
				strSqlValue = strSqlValue +"'" + etier.util.StringConvert.ToSqlString(TEACHERNAME)  + "'";
			}
			if (TEACHERTYPE  != null )
			{
				strSql = strSql + ","; 
				strSqlValue = strSqlValue + ","; 
				strSql = strSql + "teachertype";
				strSqlValue = strSqlValue +"'" + etier.util.StringConvert.ToSqlString(TEACHERTYPE)  + "'";
			}
			if (TITLE  != null )
			{
				strSql = strSql + ","; 
				strSqlValue = strSqlValue + ","; 
				strSql = strSql + "title";
				strSqlValue = strSqlValue +"'" + etier.util.StringConvert.ToSqlString(TITLE)  + "'";
			}
			if (COMPANY  != null )
			{
				strSql = strSql + ","; 
				strSqlValue = strSqlValue + ","; 
				strSql = strSql + "company";
				strSqlValue = strSqlValue +"'" + etier.util.StringConvert.ToSqlString(COMPANY)  + "'";
			}
			if (MOBILE  != null )
			{
				strSql = strSql + ","; 
				strSqlValue = strSqlValue + ","; 
				strSql = strSql + "mobile";
				strSqlValue = strSqlValue +"'" + etier.util.StringConvert.ToSqlString(MOBILE)  + "'";
			}
			if (SEX  != null )
			{
				strSql = strSql + ","; 
				strSqlValue = strSqlValue + ","; 
				strSql = strSql + "sex";
				strSqlValue = strSqlValue +"'" + etier.util.StringConvert.ToSqlString(SEX)  + "'";
			}
			if (BIRTHDAY  != null )
			{
				strSql = strSql + ","; 
				strSqlValue = strSqlValue + ","; 
				strSql = strSql + "birthday";
				strSqlValue = strSqlValue +"'" + etier.util.StringConvert.ToSqlString(BIRTHDAY)  + "'";
			}
			if (EXPERIENCE  != null )
			{
				strSql = strSql + ","; 
				strSqlValue = strSqlValue + ","; 
				strSql = strSql + "experience";
				strSqlValue = strSqlValue +"'" + etier.util.StringConvert.ToSqlString(EXPERIENCE)  + "'";
			}
			if (DESCRIPTION  != null )
			{
				strSql = strSql + ","; 
				strSqlValue = strSqlValue + ","; 
				strSql = strSql + "description";
				strSqlValue = strSqlValue +"'" + etier.util.StringConvert.ToSqlString(DESCRIPTION)  + "'";
			}
			if (DOCUMENTID  != null )
			{
				strSql = strSql + ","; 
				strSqlValue = strSqlValue + ","; 
				strSql = strSql + "documentid";
				strSqlValue = strSqlValue +"'" + etier.util.StringConvert.ToSqlString(DOCUMENTID)  + "'";
			}
			// The value part begins with ") VALUES (", so joining the two halves closes the column
			// list.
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
				// On failure the key taken from NewID is cleared, so the object no longer carries
				// a key for an unsaved record.
				IDValue = null;			
			}
			return blnResult;					
		}
		
		/// <summary>
        /// 把DataView的對象插入數據庫
		/// </summary>
		/// <param name="dv">包含t_teacher記錄的DataView</param>
		/// <returns>插入結果標誌</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool  blnResult = false;
			// Returns false without touching the database and without raising an error.
			if (dv == null || dv.Count== 0)
			{
				return false;
			}
			try
			{
				System.Collections.ArrayList alColumns = new System.Collections.ArrayList();
				// Keys are fetched before the transaction starts, one for each row visible in dv
				// under its current filter.
				string[] ids  =  DBAccessFactory.GetDBAccess(null).GetNewIds("t_teacher",dv.Count);
				for (int m =0;m<TeacherEnColumn.Columns.Length;m++)
				{
					// Unlike in UpdateRows, the key column is kept here, so the key is written as
					// an ordinary column.
					if (dv.Table.Columns[TeacherEnColumn.Columns[m]] != null)
					{
						alColumns.Add(TeacherEnColumn.Columns[m]);
					}
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();					
				for (int i = 0; i < dv.Count; i++)
				{
					string strSql = "INSERT INTO t_teacher (";
				
					for (int j =0;j<alColumns.Count;j++)
					{
						if (j > 0)
							strSql += ",";
						strSql += alColumns[j];
					}
					strSql += ") VALUES (";
				
					// The key is filled in before the value loop so that a generated id goes into
					// this row's VALUES.
					if (dv[i]["teacherid"] == null || dv[i]["teacherid"].ToString().Length == 0)
						//設置主鍵
						dv[i]["teacherid"]  = ids[i];
					
					
					for(int k=0; k < alColumns.Count; k++)
					{
						 if (k > 0)
							 strSql += ",";
						
						// Blank or whitespace-only cells become NULL. Non-blank values are written
						// untrimmed.
						if (dv[i][alColumns[k].ToString()].ToString().Trim().Length == 0)
							strSql += "null";
						else 
							strSql = strSql + "'"+etier.util.StringConvert.ToSqlString( dv[i][alColumns[k].ToString()].ToString()) + "'";
					
					}
					strSql +=")";		
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Turns the inserted rows into unchanged rows, so a later UpdateRows on the same
				// table does not insert them again.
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
