/*
 * Maps rows of the USERINFO table onto an object with one string property per column and reads and
 * writes them through the shared BeldeViaDBAccess connection in ABusinessParams.BusinessParams,
 * building SQL text. BADGENUMBER is the key for Retrieve, Update, Insert and Delete, and the
 * condition methods take a caller-written WHERE fragment. Insert always draws its key from the
 * one-shot NewID property, which the batch methods load with each row's own BADGENUMBER before
 * inserting. UpdateRows and InsertRows fill the properties from DataView rows through SetValues
 * and wrap the per-row calls in a transaction. Failures are caught, turned into false, null or -1
 * and reported through FireBusinessError, which the constructor connects to the log.
 */
using System;
using System.Collections;

using humanresource.business.bi;
using etier.business.common;
using etier.util;

namespace humanresource.business.bo
{
	/// <summary>
	/// 考勤机员工 (USERINFO) 的操作对象，数据在 ABusinessParams.BusinessParams.BeldeViaDBAccess 所连的数据库
	/// </summary>
	public class DefaultZKUserInfoBO: DefaultZKUserInfoBI
	{
		/// <summary>
		/// Column values of the current USERINFO record; null excludes a column from Update and
		/// Insert, an empty string writes an empty value.
		/// </summary>
		private string badgenumber;
		private string ssn;
		private string name;
		private string gender;
		private string title;
		private string pager;
		private string birthday;
		private string hiredday;
		private string street;
		private string city;
		private string state;
		private string zip;
		private string ophone;
		private string fphone;
		private string defaultdeptid;
		private string minzu;
		/// <summary>
		/// Pending key for the next Insert, consumed and reset to null by the NewID getter.
		/// </summary>
		private string newid=null;
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		private bool bChinese=true;
		public DefaultZKUserInfoBO()
		{
			// Attaching the logger at construction means ProcessException always finds at least
			// this handler on the event.
			this.FireBusinessError +=new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		/// <summary>
		/// Raises FireBusinessError with the message as the first constructor argument and the
		/// operation text as the second, the opposite of this method's parameter order.
		/// </summary>
		protected void ProcessException( string strOperateInfo, string strErrMsg)
		{
			this.FireBusinessError(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// The log receives only the error message, not the operation description.
			etier.business.Log.AddLog(e.ErrMsg);
		}

		#region Property Access Methods
		public string BADGENUMBER
		{
			set { this.badgenumber=value;}
			get{return this.badgenumber;}
		}

		public string SSN
		{
			set { this.ssn=value;}
			get{return this.ssn;}
		}

		public string NAME
		{
			set { this.name=value;}
			get{return this.name;}
		}

		public string GENDER
		{
			set { this.gender=value;}
			get{return this.gender;}
		}

		public string TITLE
		{
			set { this.title=value;}
			get{return this.title;}
		}

		public string PAGER
		{
			set { this.pager=value;}
			get{return this.pager;}
		}

		public string BIRTHDAY
		{
			set { this.birthday=value;}
			get{return this.birthday;}
		}

		public string HIREDDAY
		{
			set { this.hiredday=value;}
			get{return this.hiredday;}
		}

		public string STREET
		{
			set { this.street=value;}
			get{return this.street;}
		}

		public string CITY
		{
			set { this.city=value;}
			get{return this.city;}
		}

		public string STATE
		{
			set { this.state=value;}
			get{return this.state;}
		}

		public string ZIP
		{
			set { this.zip=value;}
			get{return this.zip;}
		}

		public string OPHONE
		{
			set { this.ophone=value;}
			get{return this.ophone;}
		}

		public string FPHONE
		{
			set { this.fphone=value;}
			get{return this.fphone;}
		}

		public string DEFAULTDEPTID
		{
			set { this.defaultdeptid=value;}
			get{return this.defaultdeptid;}
		}

		public string MINZU
		{
			set { this.minzu=value;}
			get{return this.minzu;}
		}

		public bool IsShowChineseColumnName
		{
			set {this.bChinese=value;}
			get {return bChinese;}
		}
		#endregion Property Access Methods

		#region BusinessInterface 成员

		/// <summary>
		/// Key accessor used by the batch delete loop; it maps onto BADGENUMBER.
		/// </summary>
		public string IDValue
		{
			get	{return this.BADGENUMBER;}
			set	{this.BADGENUMBER=value;}
		}

		/// <summary>
		/// Returns a set value exactly once and then clears it; with nothing set it asks
		/// BeldeViaDBAccess.GetNewId for a key for USERINFO. Example: after NewID = "B", two gets
		/// return "B" and then a newly fetched key.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				if(this.newid==null)
				{
					return ABusinessParams.BusinessParams.BeldeViaDBAccess.GetNewId("USERINFO");
				}
				string strNewid=this.newid;
				this.newid=null;
				return strNewid;
			}
			set
			{
				this.newid=value;
			}
		}

		/// <summary>
		/// Returns every USERINFO column for rows matching strWhere, or all rows when it is null or
		/// empty; null is returned after reporting if the query throws.
		/// </summary>
		public virtual System.Data.DataView QueryByCondition(string strWhere)
		{
			System.Data.DataView dv=null;
			try
			{
				string strSql="SELECT BADGENUMBER,SSN,NAME,GENDER,TITLE,PAGER,BIRTHDAY,HIREDDAY,STREET,CITY,STATE,ZIP,OPHONE,FPHONE,DEFAULTDEPTID,MINZU FROM USERINFO";
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSql=strSql+ " WHERE " + strWhere;
				}
				dv=ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryDataView(strSql,"USERINFO");
			}
			catch(Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}

		/// <summary>
		/// Fills all properties from the row whose BADGENUMBER equals the current one; false means
		/// no row came back or the query threw, and the properties are then unchanged.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool ret=false;
			try
			{
				string strSql="SELECT BADGENUMBER,SSN,NAME,GENDER,TITLE,PAGER,BIRTHDAY,HIREDDAY,STREET,CITY,STATE,ZIP,OPHONE,FPHONE,DEFAULTDEPTID,MINZU FROM USERINFO WHERE BADGENUMBER='" + StringConvert.ToSqlString(this.BADGENUMBER) + "'";
				object [] obj=ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
				if(obj!=null)
				{
					// Positions follow the SELECT column order; DBNull values become empty
					// strings, so a following Update writes every column.
					this.BADGENUMBER=obj[0].ToString();
					this.SSN=obj[1].ToString();
					this.NAME=obj[2].ToString();
					this.GENDER=obj[3].ToString();
					this.TITLE=obj[4].ToString();
					this.PAGER=obj[5].ToString();
					this.BIRTHDAY=obj[6].ToString();
					this.HIREDDAY=obj[7].ToString();
					this.STREET=obj[8].ToString();
					this.CITY=obj[9].ToString();
					this.STATE=obj[10].ToString();
					this.ZIP=obj[11].ToString();
					this.OPHONE=obj[12].ToString();
					this.FPHONE=obj[13].ToString();
					this.DEFAULTDEPTID=obj[14].ToString();
					this.MINZU=obj[15].ToString();
					ret=true;
				}
			}
			catch(Exception e)
			{
				this.ProcessException("检索单条记录失败",e.Message);
			}
			return ret;
		}

		/// <summary>
		/// Counts rows matching strWhere, or all rows for a null or empty condition; the count is
		/// read from the first column of the single result row.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM USERINFO";
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSql=strSql+ " WHERE " + strWhere;
				}
				object [] obj=ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
				if(obj!=null)
				{
					return Convert.ToInt32(obj[0].ToString());
				}
			}
			catch(Exception e)
			{
				this.ProcessException("根据条件查询记录数失败",e.Message);
			}
			// Reached when no record comes back or the query or conversion throws, so -1 signals
			// failure rather than a count.
			return -1;
		}

		/// <summary>
		/// Removes the row with the current BADGENUMBER; a null or empty key returns false with no
		/// statement run, though a key of only spaces is accepted here.
		/// </summary>
		public virtual bool Delete()
		{
			bool ret=false;
			if(this.BADGENUMBER!=null && this.BADGENUMBER.Length!=0)
			{
				try
				{
					string strSql="DELETE FROM USERINFO WHERE BADGENUMBER='" + StringConvert.ToSqlString(this.BADGENUMBER) + "'";
					ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
					ret=true;
				}
				catch(Exception e)
				{
					this.ProcessException("删除记录失败",e.Message);
				}
			}
			return ret;
		}

		/// <summary>
		/// Without a condition no WHERE clause is added and every USERINFO row is deleted.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool ret=false;
			try
			{
				string strSql="DELETE FROM USERINFO";
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSql=strSql+ " WHERE " + strWhere;
				}
				ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
				ret=true;
			}
			catch(Exception e)
			{
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return ret;
		}

		/// 更新当前对象对应的记录，如果主键为空，则插入一条新记录
		public virtual bool Update()
		{
			bool ret=false;
			// A null, empty or whitespace-only BADGENUMBER sends the record to Insert instead of
			// updating.
			if(this.BADGENUMBER!=null && this.BADGENUMBER.Trim().Length!=0)
			{
				// Assigning the key to itself first lets every optional column be appended after a
				// comma; with only NAME non-null, just BADGENUMBER and NAME are set.
				string strSql="UPDATE USERINFO SET BADGENUMBER='" + StringConvert.ToSqlString(BADGENUMBER) + "'";
				// Null properties are skipped, keeping the stored values of those columns.
				if(SSN!=null)
				{
					strSql+=",SSN='" + StringConvert.ToSqlString(SSN) + "'";
				}
				if(NAME!=null)
				{
					strSql+=",NAME='" + StringConvert.ToSqlString(NAME) + "'";
				}
				if(GENDER!=null)
				{
					strSql+=",GENDER='" + StringConvert.ToSqlString(GENDER) + "'";
				}
				if(TITLE!=null)
				{
					strSql+=",TITLE='" + StringConvert.ToSqlString(TITLE) + "'";
				}
				if(PAGER!=null)
				{
					strSql+=",PAGER='" + StringConvert.ToSqlString(PAGER) + "'";
				}
				if(BIRTHDAY!=null)
				{
					strSql+=",BIRTHDAY='" + StringConvert.ToSqlString(BIRTHDAY) + "'";
				}
				if(HIREDDAY!=null)
				{
					strSql+=",HIREDDAY='" + StringConvert.ToSqlString(HIREDDAY) + "'";
				}
				if(STREET!=null)
				{
					strSql+=",STREET='" + StringConvert.ToSqlString(STREET) + "'";
				}
				if(CITY!=null)
				{
					strSql+=",CITY='" + StringConvert.ToSqlString(CITY) + "'";
				}
				if(STATE!=null)
				{
					strSql+=",STATE='" + StringConvert.ToSqlString(STATE) + "'";
				}
				if(ZIP!=null)
				{
					strSql+=",ZIP='" + StringConvert.ToSqlString(ZIP) + "'";
				}
				if(OPHONE!=null)
				{
					strSql+=",OPHONE='" + StringConvert.ToSqlString(OPHONE) + "'";
				}
				if(FPHONE!=null)
				{
					strSql+=",FPHONE='" + StringConvert.ToSqlString(FPHONE) + "'";
				}
				if(DEFAULTDEPTID!=null)
				{
					strSql+=",DEFAULTDEPTID='" + StringConvert.ToSqlString(DEFAULTDEPTID) + "'";
				}
				if(MINZU!=null)
				{
					strSql+=",MINZU='" + StringConvert.ToSqlString(MINZU) + "'";
				}
				strSql=strSql +  " WHERE BADGENUMBER='" + StringConvert.ToSqlString(this.BADGENUMBER) + "'";
				try
				{
					// Success means only that ExecNonQuery did not throw; the number of rows
					// affected is not checked.
					ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
					ret=true;
				}
				catch(Exception e)
				{
					this.ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				// BADGENUMBER holds the key Insert used once this returns.
				ret=this.Insert();
			}
			return ret;
		}

		public virtual bool Insert()
		{
			bool ret=false;
			// Any BADGENUMBER set directly is replaced by NewID, so a caller keeps its own badge
			// number only by assigning it to NewID first.
			this.BADGENUMBER=this.NewID;
			string strSql="INSERT INTO USERINFO(BADGENUMBER";
			// Column names and quoted values are built side by side, one of each per non-null
			// property, keeping the two lists aligned; with only NAME and GENDER set, three
			// columns and three values are produced.
			string strValues=") VALUES ('" + StringConvert.ToSqlString(BADGENUMBER) + "'";
			if(SSN!=null)
			{
				strSql+=",SSN";
				strValues+=",'" + StringConvert.ToSqlString(SSN) + "'";
			}
			if(NAME!=null)
			{
				strSql+=",NAME";
				strValues+=",'" + StringConvert.ToSqlString(NAME) + "'";
			}
			if(GENDER!=null)
			{
				strSql+=",GENDER";
				strValues+=",'" + StringConvert.ToSqlString(GENDER) + "'";
			}
			if(TITLE!=null)
			{
				strSql+=",TITLE";
				strValues+=",'" + StringConvert.ToSqlString(TITLE) + "'";
			}
			if(PAGER!=null)
			{
				strSql+=",PAGER";
				strValues+=",'" + StringConvert.ToSqlString(PAGER) + "'";
			}
			if(BIRTHDAY!=null)
			{
				strSql+=",BIRTHDAY";
				strValues+=",'" + StringConvert.ToSqlString(BIRTHDAY) + "'";
			}
			if(HIREDDAY!=null)
			{
				strSql+=",HIREDDAY";
				strValues+=",'" + StringConvert.ToSqlString(HIREDDAY) + "'";
			}
			if(STREET!=null)
			{
				strSql+=",STREET";
				strValues+=",'" + StringConvert.ToSqlString(STREET) + "'";
			}
			if(CITY!=null)
			{
				strSql+=",CITY";
				strValues+=",'" + StringConvert.ToSqlString(CITY) + "'";
			}
			if(STATE!=null)
			{
				strSql+=",STATE";
				strValues+=",'" + StringConvert.ToSqlString(STATE) + "'";
			}
			if(ZIP!=null)
			{
				strSql+=",ZIP";
				strValues+=",'" + StringConvert.ToSqlString(ZIP) + "'";
			}
			if(OPHONE!=null)
			{
				strSql+=",OPHONE";
				strValues+=",'" + StringConvert.ToSqlString(OPHONE) + "'";
			}
			if(FPHONE!=null)
			{
				strSql+=",FPHONE";
				strValues+=",'" + StringConvert.ToSqlString(FPHONE) + "'";
			}
			if(DEFAULTDEPTID!=null)
			{
				strSql+=",DEFAULTDEPTID";
				strValues+=",'" + StringConvert.ToSqlString(DEFAULTDEPTID) + "'";
			}
			if(MINZU!=null)
			{
				strSql+=",MINZU";
				strValues+=",'" + StringConvert.ToSqlString(MINZU) + "'";
			}
			// The value string starts with ") VALUES (", closing the column list; the trailing ")"
			// closes the values.
			strSql=strSql + strValues+")";
			try
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess.ExecNonQuery(strSql);
				ret=true;
			}
			catch(Exception e)
			{
				this.ProcessException("插入记录失败",e.Message);
			}
			return ret;
		}

		//更新数据集(dv)中修改、新增和删除的记录
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			// Saves modified, then added, then deleted rows of dv's table inside one transaction;
			// a false result from any per-row call throws and rolls the batch back.
			bool ret=false;
			try
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess.BeginTransaction();
				// Changing RowStateFilter limits dv.Count and dv[i] to rows in that state for the
				// loop below.
				dv.RowStateFilter=System.Data.DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					SetValues(dv[i]);
					if(!this.Update()) throw new Exception("更新记录失败");
				}
				dv.RowStateFilter=System.Data.DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					SetValues(dv[i]);
					// The row's own badge number goes through NewID so Insert keeps it; an empty
					// string also counts as set, because only null triggers GetNewId.
					this.NewID=this.BADGENUMBER;
					if(!this.Insert()) throw new Exception("插入记录失败");
				}
				dv.RowStateFilter=System.Data.DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Under the Deleted filter the row view returns original values, so the
					// deleted row's key is still readable.
					this.IDValue = dv[i]["BADGENUMBER"].ToString();
					if(!this.Delete()) throw new Exception("删除记录失败");
				}
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(true);
				// Runs only after the commit, so a failed commit leaves the row states marking
				// what was not saved.
				dv.Table.AcceptChanges();
				ret=true;
			}
			catch(Exception e)
			{
				// Rolls back the whole batch and leaves dv's pending changes unaccepted.
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				this.ProcessException("更新多条记录失败",e.Message);
			}
			// Restores the current-rows view on both success and failure.
			dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
			return ret;
		}

		//插入多条记录
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			// Inserts each row visible through dv's current filter in one transaction, accepting
			// the table's changes only when all inserts succeed.
			bool ret=false;
			try
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess.BeginTransaction();
				for(int i=0;i<dv.Count;i++)
				{
					SetValues(dv[i]);
					// Rows with a badge number keep it; a blank one leaves NewID null so a new key
					// is fetched.
					if(this.BADGENUMBER!=null && this.BADGENUMBER.Length!=0) this.NewID=this.BADGENUMBER;
					if(!this.Insert()) throw new Exception("插入记录失败");
				}
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(true);
				dv.Table.AcceptChanges();
				ret=true;
			}
			catch(Exception e)
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				this.ProcessException("新增多条记录失败",e.Message);
			}
			return ret;
		}

		//把数据行中与表同名的字段赋给属性
		private void SetValues(System.Data.DataRowView row)
		{
			// Columns absent from the table yield null and are omitted from the statements; DBNull
			// cells yield empty strings and are written.
			BADGENUMBER=row.DataView.Table.Columns.Contains("BADGENUMBER") ? row["BADGENUMBER"].ToString() : null;
			SSN=row.DataView.Table.Columns.Contains("SSN") ? row["SSN"].ToString() : null;
			NAME=row.DataView.Table.Columns.Contains("NAME") ? row["NAME"].ToString() : null;
			GENDER=row.DataView.Table.Columns.Contains("GENDER") ? row["GENDER"].ToString() : null;
			TITLE=row.DataView.Table.Columns.Contains("TITLE") ? row["TITLE"].ToString() : null;
			PAGER=row.DataView.Table.Columns.Contains("PAGER") ? row["PAGER"].ToString() : null;
			BIRTHDAY=row.DataView.Table.Columns.Contains("BIRTHDAY") ? row["BIRTHDAY"].ToString() : null;
			HIREDDAY=row.DataView.Table.Columns.Contains("HIREDDAY") ? row["HIREDDAY"].ToString() : null;
			STREET=row.DataView.Table.Columns.Contains("STREET") ? row["STREET"].ToString() : null;
			CITY=row.DataView.Table.Columns.Contains("CITY") ? row["CITY"].ToString() : null;
			STATE=row.DataView.Table.Columns.Contains("STATE") ? row["STATE"].ToString() : null;
			ZIP=row.DataView.Table.Columns.Contains("ZIP") ? row["ZIP"].ToString() : null;
			OPHONE=row.DataView.Table.Columns.Contains("OPHONE") ? row["OPHONE"].ToString() : null;
			FPHONE=row.DataView.Table.Columns.Contains("FPHONE") ? row["FPHONE"].ToString() : null;
			DEFAULTDEPTID=row.DataView.Table.Columns.Contains("DEFAULTDEPTID") ? row["DEFAULTDEPTID"].ToString() : null;
			MINZU=row.DataView.Table.Columns.Contains("MINZU") ? row["MINZU"].ToString() : null;
		}
		#endregion
	}
}
