/*
 * Maps one row of the hremployee table onto string properties and moves it to and from the
 * database through BusinessParams.BeldeViaDBAccess, with SQL text built by concatenation and each
 * value passed through StringConvert.ToSqlString. Retrieve, Update, Insert and Delete work on one
 * record keyed by EMPLID, while UpdateRows and InsertRows take their rows from a DataView and wrap
 * all their statements in one transaction. Database errors inside these methods are caught and
 * passed to ProcessException, which raises the business-error event whose handler, wired in the
 * constructor, writes to Log.AddLog, so callers see failure only as a false, null or -1 result.
 * Update falls back to Insert when EMPLID is blank, and Insert always takes its key from NewID.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using etier.business;

using humanresource.business.bi;
using etier.util;

namespace humanresource.business.bo
{
	using static humanresource.business.ABusinessParams;
	public class DefaultHREmployeeBO : DefaultHREmployeeBI 
	{
		/// <summary>
		/// A null field means the value was never set: Update then leaves that column unchanged and
		/// Insert leaves it out of the column list, whereas an empty string is written as ''.
		/// </summary>
		string emplid;
		string workid;
		string cardid;
		string deptid;
		string emplname;
		string sex;
		string married;
		string identityid;
		string canusedoor;
		string operatetype;
		string password;
		string teamid;
		string shiftid;
		string ruleid;
		string weekendid;
		string holidayenable;
		string canuseequ;
		string entrydate;
		string leaveyn;
		string leavedate;
		string remark;
		string lastoperid;
		string lastoperdate;
		string formaldate;
		string birthday;
		string tmpaddress;
		string tmpid;
		string homeaddress;
		string contact;

		/// <summary>
		/// Holds the delegate chain for FireBusinessError; the add and remove accessors combine
		/// into and remove from it, and ProcessException invokes it directly.
		/// </summary>
		private BusinessErrorEventHandler m_businessErrorEvent;
		public event BusinessErrorEventHandler FireBusinessError
		{
			add	
			{
				m_businessErrorEvent = (BusinessErrorEventHandler)System.Delegate.Combine(m_businessErrorEvent, value);
			}
			remove	
			{
				m_businessErrorEvent = (BusinessErrorEventHandler)System.Delegate.Remove(m_businessErrorEvent, value);
			}
		}
		/// <summary>
		/// Defaults to true, so QueryByCondition sets column captions unless a caller turns this
		/// off.
		/// </summary>
		private bool bChinese = true;
		/// <summary>
		/// A one-shot key set through the NewID setter; null means the next read of NewID asks the
		/// database for a fresh id.
		/// </summary>
		private string newid = null;

		/// <summary>
		/// 构造函数
		/// </summary>
		public DefaultHREmployeeBO()
		{
			// Subscribing the logging handler here keeps the delegate non-null, so
			// ProcessException has a target even when no outside handler is added; handlers added
			// through FireBusinessError run alongside this one.
			m_businessErrorEvent += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// 处理异常
		/// </summary>
		/// <param name="strOperateInfo">操作信息</param>
		/// <param name="strErrMsg">异常信息</param>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// Calls the delegate with no null check, so it relies on the subscription made in the
			// constructor still being in place.
			m_businessErrorEvent(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		/// <summary>
		/// 当业务对象产生异常时调用
		/// </summary>
		/// <param name="sender">业务对象</param>
		/// <param name="e">事件参数</param>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{			
			// Only the error message is logged; the operation text carried in e is not written.
			Log.AddLog(e.ErrMsg);
		}
		
		/// <summary>
		/// EMPLID
		/// </summary>
		public string EMPLID 
		{
			get { return emplid;}
			set { emplid = value;}
		}

		/// <summary>
		/// WORKID
		/// </summary>
		public string WORKID 
		{
			get { return workid;}
			set { workid = value;}
		}

		/// <summary>
		/// CARDID
		/// </summary>
		public string CARDID 
		{
			get { return cardid;}
			set { cardid = value;}
		}

		/// <summary>
		/// DEPTID
		/// </summary>
		public string DEPTID 
		{
			get { return deptid;}
			set { deptid = value;}
		}

		/// <summary>
		/// EMPLNAME
		/// </summary>
		public string EMPLNAME 
		{
			get { return emplname;}
			set { emplname = value;}
		}

		/// <summary>
		/// SEX
		/// </summary>
		public string SEX 
		{
			get { return sex;}
			set { sex = value;}
		}

		/// <summary>
		/// MARRIED
		/// </summary>
		public string MARRIED 
		{
			get { return married;}
			set { married = value;}
		}

		/// <summary>
		/// IDENTITYID
		/// </summary>
		public string IDENTITYID 
		{
			get { return identityid;}
			set { identityid = value;}
		}

		/// <summary>
		/// CANUSEDOOR
		/// </summary>
		public string CANUSEDOOR 
		{
			get { return canusedoor;}
			set { canusedoor = value;}
		}

		/// <summary>
		/// OPERATETYPE
		/// </summary>
		public string OPERATETYPE 
		{
			get { return operatetype;}
			set { operatetype = value;}
		}

		/// <summary>
		/// PASSWORD
		/// </summary>
		public string PASSWORD 
		{
			get { return password;}
			set { password = value;}
		}

		/// <summary>
		/// TEAMID
		/// </summary>
		public string TEAMID 
		{
			get { return teamid;}
			set { teamid = value;}
		}

		/// <summary>
		/// SHIFTID
		/// </summary>
		public string SHIFTID 
		{
			get { return shiftid;}
			set { shiftid = value;}
		}

		/// <summary>
		/// RULEID
		/// </summary>
		public string RULEID 
		{
			get { return ruleid;}
			set { ruleid = value;}
		}

		/// <summary>
		/// WEEKENDID
		/// </summary>
		public string WEEKENDID 
		{
			get { return weekendid;}
			set { weekendid = value;}
		}

		/// <summary>
		/// HOLIDAYENABLE
		/// </summary>
		public string HOLIDAYENABLE 
		{
			get { return holidayenable;}
			set { holidayenable = value;}
		}

		/// <summary>
		/// CANUSEEQU
		/// </summary>
		public string CANUSEEQU 
		{
			get { return canuseequ;}
			set { canuseequ = value;}
		}

		/// <summary>
		/// ENTRYDATE
		/// </summary>
		public string ENTRYDATE 
		{
			get { return entrydate;}
			set { entrydate = value;}
		}

		/// <summary>
		/// LEAVEYN
		/// </summary>
		public string LEAVEYN 
		{
			get { return leaveyn;}
			set { leaveyn = value;}
		}

		/// <summary>
		/// LEAVEDATE
		/// </summary>
		public string LEAVEDATE 
		{
			get { return leavedate;}
			set { leavedate = value;}
		}

		/// <summary>
		/// REMARK
		/// </summary>
		public string REMARK 
		{
			get { return remark;}
			set { remark = value;}
		}

		/// <summary>
		/// LASTOPERID
		/// </summary>
		public string LASTOPERID 
		{
			get { return lastoperid;}
			set { lastoperid = value;}
		}

		/// <summary>
		/// LASTOPERDATE
		/// </summary>
		public string LASTOPERDATE 
		{
			get { return lastoperdate;}
			set { lastoperdate = value;}
		}

		/// <summary>
		/// FORMALDATE
		/// </summary>
		public string FORMALDATE 
		{
			get { return formaldate;}
			set { formaldate = value;}
		}

		/// <summary>
		/// BIRTHDAY
		/// </summary>
		public string BIRTHDAY 
		{
			get { return birthday;}
			set { birthday = value;}
		}

		/// <summary>
		/// TMPADDRESS
		/// </summary>
		public string TMPADDRESS 
		{
			get { return tmpaddress;}
			set { tmpaddress = value;}
		}

		/// <summary>
		/// TMPID
		/// </summary>
		public string TMPID 
		{
			get { return tmpid;}
			set { tmpid = value;}
		}

		/// <summary>
		/// HOMEADDRESS
		/// </summary>
		public string HOMEADDRESS 
		{
			get { return homeaddress;}
			set { homeaddress = value;}
		}

		/// <summary>
		/// CONTACT
		/// </summary>
		public string CONTACT 
		{
			get { return contact;}
			set { contact = value;}
		}

		
		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese = value;}
		}

		/// <summary>
		/// Another name for EMPLID over the same field; UpdateRows sets it so that Delete removes
		/// the row it points at.
		/// </summary>
		public string IDValue
		{
			get{return emplid;}
			set{emplid=value;}
		}
		public virtual string NewID
		{
			get
			{
				// With no preset key each read calls GetNewId for hremployee, so two reads give
				// two database calls; a preset key is returned once and cleared. Example: NewID =
				// "100" makes the next read return "100", and the read after that goes back to the
				// database.
				if(newid == null) return BusinessParams.BeldeViaDBAccess.GetNewId("hremployee");
				string res = newid;
				newid = null;
				return res;
			}
			set{newid = value;}
		}

		/// <summary>
		/// 根据条件检索数据集
		/// </summary>
		/// <param name="strWhere">where condition</param>
		/// <returns>检索出的数据集</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql="SELECT EmplID,WorkID,CardID,DeptID,EmplName,Sex,Married,IdentityID,CanUseDoor,OperateType,PassWord,TeamID,ShiftID,RuleID,WeekendID,HolidayEnable,CanUseEqu,EntryDate,LeaveYN,LeaveDate,Remark,LastOperId,LastOperDate,FormalDate,Birthday,TmpAddress,TmpID,HomeAddress,Contact FROM hremployee";
				// The condition is appended as given after WHERE; a null or empty string returns
				// every row of the table.
				if(strWhere != null && strWhere.Length > 0)
					strSql = strSql + " WHERE " + strWhere;
				dv = BusinessParams.BeldeViaDBAccess.QueryDataView(strSql, "hremployee");
				// Each caption is set to the same text as its column name.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["EmplID"].Caption = "EmplID";					
					dv.Table.Columns["WorkID"].Caption = "WorkID";					
					dv.Table.Columns["CardID"].Caption = "CardID";					
					dv.Table.Columns["DeptID"].Caption = "DeptID";					
					dv.Table.Columns["EmplName"].Caption = "EmplName";					
					dv.Table.Columns["Sex"].Caption = "Sex";					
					dv.Table.Columns["Married"].Caption = "Married";					
					dv.Table.Columns["IdentityID"].Caption = "IdentityID";					
					dv.Table.Columns["CanUseDoor"].Caption = "CanUseDoor";					
					dv.Table.Columns["OperateType"].Caption = "OperateType";					
					dv.Table.Columns["PassWord"].Caption = "PassWord";					
					dv.Table.Columns["TeamID"].Caption = "TeamID";					
					dv.Table.Columns["ShiftID"].Caption = "ShiftID";					
					dv.Table.Columns["RuleID"].Caption = "RuleID";					
					dv.Table.Columns["WeekendID"].Caption = "WeekendID";					
					dv.Table.Columns["HolidayEnable"].Caption = "HolidayEnable";					
					dv.Table.Columns["CanUseEqu"].Caption = "CanUseEqu";					
					dv.Table.Columns["EntryDate"].Caption = "EntryDate";					
					dv.Table.Columns["LeaveYN"].Caption = "LeaveYN";					
					dv.Table.Columns["LeaveDate"].Caption = "LeaveDate";					
					dv.Table.Columns["Remark"].Caption = "Remark";					
					dv.Table.Columns["LastOperId"].Caption = "LastOperId";					
					dv.Table.Columns["LastOperDate"].Caption = "LastOperDate";					
					dv.Table.Columns["FormalDate"].Caption = "FormalDate";					
					dv.Table.Columns["Birthday"].Caption = "Birthday";					
					dv.Table.Columns["TmpAddress"].Caption = "TmpAddress";					
					dv.Table.Columns["TmpID"].Caption = "TmpID";					
					dv.Table.Columns["HomeAddress"].Caption = "HomeAddress";					
					dv.Table.Columns["Contact"].Caption = "Contact"; 					
				}
			}
			catch(Exception ex)
			{
				// The error is reported and dv stays null, so callers must check the returned view
				// for null.
				ProcessException("检索数据集失败", ex.Message);
			}
			return dv;
		}

		/// <summary>
		/// 检索一条记录
		/// </summary>
		/// <returns>检索是否成功</returns>
		public virtual bool Retrieve()
		{
			bool res = false;
			try
			{
				// Looks the record up by the current EMPLID, so EMPLID must be set before this
				// call.
				string strSql="SELECT EmplID,WorkID,CardID,DeptID,EmplName,Sex,Married,IdentityID,CanUseDoor,OperateType,PassWord,TeamID,ShiftID,RuleID,WeekendID,HolidayEnable,CanUseEqu,EntryDate,LeaveYN,LeaveDate,Remark,LastOperId,LastOperDate,FormalDate,Birthday,TmpAddress,TmpID,HomeAddress,Contact FROM hremployee WHERE EmplID='" + StringConvert.ToSqlString(EMPLID) + "'";

				object[] objs = BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
				// When no row is found the method returns false and leaves every property as it
				// was.
				if(objs != null)
				{
					// The indexes follow the SELECT list order, 0 for EmplID up to 28 for Contact.
					// A database NULL becomes an empty string rather than null here, so a later
					// Update writes '' back to most of these columns.
					EMPLID = objs[0].ToString();
					WORKID = objs[1].ToString();
					CARDID = objs[2].ToString();
					DEPTID = objs[3].ToString();
					EMPLNAME = objs[4].ToString();
					SEX = objs[5].ToString();
					MARRIED = objs[6].ToString();
					IDENTITYID = objs[7].ToString();
					CANUSEDOOR = objs[8].ToString();
					OPERATETYPE = objs[9].ToString();
					PASSWORD = objs[10].ToString();
					TEAMID = objs[11].ToString();
					SHIFTID = objs[12].ToString();
					RULEID = objs[13].ToString();
					WEEKENDID = objs[14].ToString();
					HOLIDAYENABLE = objs[15].ToString();
					CANUSEEQU = objs[16].ToString();
					ENTRYDATE = objs[17].ToString();
					LEAVEYN = objs[18].ToString();
					LEAVEDATE = objs[19].ToString();
					REMARK = objs[20].ToString();
					LASTOPERID = objs[21].ToString();
					LASTOPERDATE = objs[22].ToString();
					FORMALDATE = objs[23].ToString();
					BIRTHDAY = objs[24].ToString();
					TMPADDRESS = objs[25].ToString();
					TMPID = objs[26].ToString();
					HOMEADDRESS = objs[27].ToString();
					CONTACT = objs[28].ToString();
				
					res=true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败", ex.Message);
			}
			return res;
		}

		/// <summary>
		/// 根据条件得到记录数
		/// </summary>
		/// <param name="strWhere">where condition</param>
		/// <returns>记录数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM hremployee";
				if(strWhere != null && strWhere.Length > 0)
					strSql = strSql + " WHERE "+strWhere;
				object[] objs = BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
				// Reads the single COUNT(*) value from the first column of the one returned row.
				if(objs != null)
					return Convert.ToInt32(objs[0].ToString());
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			// Reached on an error or when no row comes back; -1 lets callers tell failure apart
			// from a real count of 0.
			return -1;
		}

		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <returns>删除是否成功</returns>
		public virtual bool Delete()
		{
			bool res = false;
			// A null or empty EMPLID returns false without touching the database. A delete that
			// matches no row still returns true, because the result of ExecNonQuery is not
			// examined.
			if(EMPLID != null && EMPLID.Length>0)
			{
				try
				{
					string strSql="DELETE FROM hremployee WHERE EmplID='" + StringConvert.ToSqlString(EMPLID) + "'";
					BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
					res=true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败", ex.Message);
				}
			}
			return res;
		}

		/// <summary>
		/// 根据条件删除记录
		/// </summary>
		/// <param name="strWhere">where condition</param>
		/// <returns></returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool res = false;
			try
			{
				string strSql="DELETE FROM hremployee";
				// With a null or empty condition the statement has no WHERE clause and removes
				// every row in hremployee.
				if(strWhere != null && strWhere.Length > 0)
					strSql = strSql + " WHERE "+strWhere;
				BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
				res=true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			return res;
		}		

		/// <summary>
		/// 更新记录
		/// </summary>
		/// <returns>更新是否成功</returns>
		public virtual bool Update()
		{
			bool res = false;
			// A blank or whitespace-only EMPLID is treated as a new record, and the else branch
			// hands it to Insert, which assigns a fresh key.
			if(EMPLID != null && EMPLID.Trim().Length > 0) //判断此记录是否在表中存在
			{
				string sqlStr = "UPDATE hremployee SET ";

				// EmplID always comes first in the SET list, so every later column can start with
				// a comma. Example: EMPLID "7", WORKID "W1" and the rest null gives UPDATE
				// hremployee SET EmplID='7',WorkID='W1' WHERE EmplID='7'.
				if(EMPLID != null)
					sqlStr = sqlStr + "EmplID='" + StringConvert.ToSqlString(EMPLID) +"'";
				if(WORKID != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"WorkID='" + StringConvert.ToSqlString(WORKID) +"'";}
				if(CARDID != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"CardID='" + StringConvert.ToSqlString(CARDID) +"'";}
				if(DEPTID != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"DeptID='" + StringConvert.ToSqlString(DEPTID) +"'";}
				if(EMPLNAME != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"EmplName='" + StringConvert.ToSqlString(EMPLNAME) +"'";}
				// Sex, Married, CanUseDoor, OperateType, HolidayEnable and LeaveYN are skipped
				// when blank as well as when null, so an empty value never overwrites them; the
				// other columns are written whenever they are not null.
				if(SEX != null && SEX.Trim().Length>0)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"Sex='" + StringConvert.ToSqlString(SEX) +"'";}
				if(MARRIED != null && MARRIED.Trim().Length>0)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"Married='" + StringConvert.ToSqlString(MARRIED) +"'";}
				if(IDENTITYID != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"IdentityID='" + StringConvert.ToSqlString(IDENTITYID) +"'";}
				if(CANUSEDOOR != null && CANUSEDOOR.Trim().Length>0)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"CanUseDoor='" + StringConvert.ToSqlString(CANUSEDOOR) +"'";}
				if(OPERATETYPE != null && OPERATETYPE.Trim().Length>0)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"OperateType='" + StringConvert.ToSqlString(OPERATETYPE) +"'";}
				if(PASSWORD != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"PassWord='" + StringConvert.ToSqlString(PASSWORD) +"'";}
				if(TEAMID != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"TeamID='" + StringConvert.ToSqlString(TEAMID) +"'";}
				if(SHIFTID != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"ShiftID='" + StringConvert.ToSqlString(SHIFTID) +"'";}
				if(RULEID != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"RuleID='" + StringConvert.ToSqlString(RULEID) +"'";}
				if(WEEKENDID != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"WeekendID='" + StringConvert.ToSqlString(WEEKENDID) +"'";}
				if(HOLIDAYENABLE != null && HOLIDAYENABLE.Trim().Length>0)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"HolidayEnable='" + StringConvert.ToSqlString(HOLIDAYENABLE) +"'";}
				if(CANUSEEQU != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"CanUseEqu='" + StringConvert.ToSqlString(CANUSEEQU) +"'";}
				if(ENTRYDATE != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"EntryDate='" + StringConvert.ToSqlString(ENTRYDATE) +"'";}
				if(LEAVEYN != null && LEAVEYN.Trim().Length>0)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"LeaveYN='" + StringConvert.ToSqlString(LEAVEYN) +"'";}
				if(LEAVEDATE != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"LeaveDate='" + StringConvert.ToSqlString(LEAVEDATE) +"'";}
				if(REMARK != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"Remark='" + StringConvert.ToSqlString(REMARK) +"'";}
				if(LASTOPERID != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"LastOperId='" + StringConvert.ToSqlString(LASTOPERID) +"'";}
				if(LASTOPERDATE != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"LastOperDate='" + StringConvert.ToSqlString(LASTOPERDATE) +"'";}
				if(FORMALDATE != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"FormalDate='" + StringConvert.ToSqlString(FORMALDATE) +"'";}
				if(BIRTHDAY != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"Birthday='" + StringConvert.ToSqlString(BIRTHDAY) +"'";}
				if(TMPADDRESS != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"TmpAddress='" + StringConvert.ToSqlString(TMPADDRESS) +"'";}
				if(TMPID != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"TmpID='" + StringConvert.ToSqlString(TMPID) +"'";}
				if(HOMEADDRESS != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"HomeAddress='" + StringConvert.ToSqlString(HOMEADDRESS) +"'";}
				if(CONTACT != null)
					{sqlStr=sqlStr+",";sqlStr = sqlStr+"Contact='" + StringConvert.ToSqlString(CONTACT) +"'";}
				// The same EMPLID both sets the key and selects the row, so this statement cannot
				// change a record's key.
				sqlStr = sqlStr+" WHERE EmplID='" + StringConvert.ToSqlString(EMPLID) + "'";
				try
				{
					BusinessParams.BeldeViaDBAccess.ExecNonQuery(sqlStr);
					res=true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);
				}
			}
			else { res = Insert();}
			return res;
		}

		/// <summary>
		/// 更新多条记录
		/// </summary>
		/// <param name="dv">需要更新的数据集</param>
		/// <returns>更新是否成功</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool res = false;
			try
			{
				ArrayList al=new ArrayList();
				// Builds the list of HREmployeeEnColumn names that the view's table actually has,
				// kept in that array's order; only these columns appear in the UPDATE and INSERT
				// statements below.
				for(int i=0;i<HREmployeeEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[HREmployeeEnColumn.Columns[i]]!=null) al.Add(HREmployeeEnColumn.Columns[i]);
				}

				// Updates, inserts and deletes all run in this one transaction, which is committed
				// at the end or rolled back in the catch block.
				BusinessParams.BeldeViaDBAccess.BeginTransaction();

				//保存修改后的记录
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// Only rows whose current values differ from their originals are visited here;
					// a modified row with a blank EmplID is skipped with no statement and no
					// error.
					if(dv[i]["EmplID"].ToString().Trim().Length!=0)
					{
						string sql = "UPDATE hremployee SET ";
						for(int j=0;j<al.Count;j++)
						{
							if(j>0) sql += ",";
							// Each value is trimmed, and a blank one is written as SQL null, so
							// every listed column is rewritten, including those the user did not
							// edit.
							if(dv[i][al[j].ToString()].ToString().Trim().Length==0)
								sql += al[j]  + "=null";
							else 
								sql += al[j]  + "='" + StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString().Trim()) + "'";
						}
						sql += " WHERE EmplID='" + StringConvert.ToSqlString(dv[i]["EmplID"].ToString()) + "'";
						BusinessParams.BeldeViaDBAccess.ExecNonQuery(sql);
					}
				}

				//保存新增的记录
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					string sql = "INSERT INTO hremployee (";
					for(int j=0;j<al.Count;j++)
					{
						if(j>0) sql += ",";
						sql += al[j];	
					}
					sql += ") VALUES (";
					// A blank key is filled from NewID and written back into the row itself, so
					// the DataView holds the new EmplID after the save.
					if(dv[i]["EmplID"].ToString().Length==0)
						dv[i]["EmplID"]=NewID;

					for(int j=0;j<al.Count;j++)
					{
						if(j>0) sql += ",";
						// Unlike the update loop, non-blank values are inserted untrimmed; only
						// the blank test uses the trimmed text.
						if(dv[i][al[j].ToString()].ToString().Trim().Length==0)
							sql += "null";
						else
							sql += "'" + 	StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString()) + "'";
					}
					sql += ")";
					BusinessParams.BeldeViaDBAccess.ExecNonQuery(sql);
				}

				//删除记录
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Setting IDValue overwrites this object's EMPLID, so after a batch with
					// deletions EMPLID holds the key of the last deleted row. Delete reports its
					// own errors and returns false, so the throw turns that into an exception that
					// reaches the catch block and rolls back the whole batch.
					IDValue = dv[i]["EmplID"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}
				
				// AcceptChanges runs only after the commit, so row states reset to Unchanged only
				// when every statement succeeded.
				BusinessParams.BeldeViaDBAccess.EndTransaction(true);

				dv.Table.AcceptChanges();
				res=true;
			}
			catch(Exception ex)
			{
				// After a rollback the table's pending changes are kept, so the same view can be
				// passed in again.
				BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
			// Runs on both the success and the failure path, restoring the filter to Unchanged,
			// Added and ModifiedCurrent after the loops have switched it.
			dv.RowStateFilter = DataViewRowState.Unchanged | DataViewRowState.Added | DataViewRowState.ModifiedCurrent;
			return res;
		}

		/// <summary>
		/// 插入记录
		/// </summary>
		/// <returns>插入是否成功</returns>
		public virtual bool Insert()
		{
			bool res = false;
			// Any EMPLID already set is replaced by NewID. To insert with a chosen key, set NewID
			// first: NewID = "100" then Insert() stores EmplID '100'.
			EMPLID = NewID;
			string strSql = "INSERT INTO hremployee(";
			string strName = ") VALUES (";

			// EmplID leads both lists so each later column can be added with a leading comma.
			if(EMPLID != null)
			{
				strSql = strSql + "EmplID";
				strName = strName + "'" + StringConvert.ToSqlString(EMPLID) +"'";
			}
			if(WORKID != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "WorkID";strName = strName + "'" + StringConvert.ToSqlString(WORKID) +"'";}
			if(CARDID != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "CardID";strName = strName + "'" + StringConvert.ToSqlString(CARDID) +"'";}
			if(DEPTID != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "DeptID";strName = strName + "'" + StringConvert.ToSqlString(DEPTID) +"'";}
			if(EMPLNAME != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "EmplName";strName = strName + "'" + StringConvert.ToSqlString(EMPLNAME) +"'";}
			// The same six fields that Update skips when blank are left out of the INSERT here, so
			// the database decides their stored value.
			if(SEX != null && SEX.Trim().Length>0)
			{	strSql = strSql+",";strName = strName+",";strSql = strSql + "Sex";strName = strName + "'" + StringConvert.ToSqlString(SEX) +"'";}
			if(MARRIED != null && MARRIED.Trim().Length>0)
			{	strSql = strSql+",";strName = strName+",";strSql = strSql + "Married";strName = strName + "'" + StringConvert.ToSqlString(MARRIED) +"'";}
			if(IDENTITYID != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "IdentityID";strName = strName + "'" + StringConvert.ToSqlString(IDENTITYID) +"'";}
			if(CANUSEDOOR != null && CANUSEDOOR.Trim().Length>0)
			{	strSql = strSql+",";strName = strName+",";strSql = strSql + "CanUseDoor";strName = strName + "'" + StringConvert.ToSqlString(CANUSEDOOR) +"'";}
			if(OPERATETYPE != null && OPERATETYPE.Trim().Length>0)
			{	strSql = strSql+",";strName = strName+",";strSql = strSql + "OperateType";strName = strName + "'" + StringConvert.ToSqlString(OPERATETYPE) +"'";}
			if(PASSWORD != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "PassWord";strName = strName + "'" + StringConvert.ToSqlString(PASSWORD) +"'";}
			if(TEAMID != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "TeamID";strName = strName + "'" + StringConvert.ToSqlString(TEAMID) +"'";}
			if(SHIFTID != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "ShiftID";strName = strName + "'" + StringConvert.ToSqlString(SHIFTID) +"'";}
			if(RULEID != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "RuleID";strName = strName + "'" + StringConvert.ToSqlString(RULEID) +"'";}
			if(WEEKENDID != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "WeekendID";strName = strName + "'" + StringConvert.ToSqlString(WEEKENDID) +"'";}
			if(HOLIDAYENABLE != null && HOLIDAYENABLE.Trim().Length>0)
			{	strSql = strSql+",";strName = strName+",";strSql = strSql + "HolidayEnable";strName = strName + "'" + StringConvert.ToSqlString(HOLIDAYENABLE) +"'";}
			if(CANUSEEQU != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "CanUseEqu";strName = strName + "'" + StringConvert.ToSqlString(CANUSEEQU) +"'";}
			if(ENTRYDATE != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "EntryDate";strName = strName + "'" + StringConvert.ToSqlString(ENTRYDATE) +"'";}
			if(LEAVEYN != null && LEAVEYN.Trim().Length>0)
			{	strSql = strSql+",";strName = strName+",";strSql = strSql + "LeaveYN";strName = strName + "'" + StringConvert.ToSqlString(LEAVEYN) +"'";}
			if(LEAVEDATE != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "LeaveDate";strName = strName + "'" + StringConvert.ToSqlString(LEAVEDATE) +"'";}
			if(REMARK != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "Remark";strName = strName + "'" + StringConvert.ToSqlString(REMARK) +"'";}
			if(LASTOPERID != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "LastOperId";strName = strName + "'" + StringConvert.ToSqlString(LASTOPERID) +"'";}
			if(LASTOPERDATE != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "LastOperDate";strName = strName + "'" + StringConvert.ToSqlString(LASTOPERDATE) +"'";}
			if(FORMALDATE != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "FormalDate";strName = strName + "'" + StringConvert.ToSqlString(FORMALDATE) +"'";}
			if(BIRTHDAY != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "Birthday";strName = strName + "'" + StringConvert.ToSqlString(BIRTHDAY) +"'";}
			if(TMPADDRESS != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "TmpAddress";strName = strName + "'" + StringConvert.ToSqlString(TMPADDRESS) +"'";}
			if(TMPID != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "TmpID";strName = strName + "'" + StringConvert.ToSqlString(TMPID) +"'";}
			if(HOMEADDRESS != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "HomeAddress";strName = strName + "'" + StringConvert.ToSqlString(HOMEADDRESS) +"'";}
			if(CONTACT != null)
		{	strSql = strSql+",";strName = strName+",";strSql = strSql + "Contact";strName = strName + "'" + StringConvert.ToSqlString(CONTACT) +"'";}
			
			// Joins the column list and the value list, e.g. INSERT INTO hremployee(EmplID,WorkID)
			// VALUES ('100','W1').
			strSql=strSql+strName+")";
			try
			{
				BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
				res=true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败", ex.Message);
			}
			return res;
		}

		/// <summary>
		/// 插入多条记录
		/// </summary>
		/// <param name="dv">需要插入的记录</param>
		/// <returns>插入是否成功</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool res = false;
			try
			{
				ArrayList al=new ArrayList();
				// Only HREmployeeEnColumn names found in the view's table take part, in that
				// array's order.
				for(int i=0;i<HREmployeeEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[HREmployeeEnColumn.Columns[i]]!=null) al.Add(HREmployeeEnColumn.Columns[i]);
				}

				// All inserts share one transaction, so a failure on any row rolls back the rows
				// already inserted in this call.
				BusinessParams.BeldeViaDBAccess.BeginTransaction();
				
				// Inserts every row visible through the view's current RowStateFilter, whatever
				// its row state, so the caller controls which rows go in by setting the filter
				// first.
				for(int i=0;i<dv.Count;i++)
				{
					string sql = "INSERT INTO hremployee (";
					for(int j=0;j<al.Count;j++)
					{
						if(j>0) sql += ",";
						sql += al[j];
					}
					sql += ") VALUES (";
					// A DBNull key prints as empty text, so both a missing key and an empty key
					// get a fresh id from NewID, which is written back into the row.
					if(dv[i]["EmplID"]==null || dv[i]["EmplID"].ToString().Length==0)
						dv[i]["EmplID"]=NewID;

					for(int j=0;j<al.Count;j++)
					{
						if(j>0) sql += ",";
						// A blank value becomes SQL null; any other value is inserted untrimmed.
						if(dv[i][al[j].ToString()].ToString().Trim().Length==0)
							sql += "null";
						else
							sql += "'" + StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString()) + "'";
					}
					sql += ")";
					BusinessParams.BeldeViaDBAccess.ExecNonQuery(sql);
				}
				
				BusinessParams.BeldeViaDBAccess.EndTransaction(true);

				// Marks all rows Unchanged only after a successful commit; on failure the rows
				// keep their states and this method, unlike UpdateRows, leaves the view's filter
				// as it was.
				dv.Table.AcceptChanges();
				res=true;
			}
			catch(Exception ex)
			{
				BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}
			return res;
		}
	}
}
