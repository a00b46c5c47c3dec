/*
 * Maps rows of the t_item table onto an object with one string property per column and reads and
 * writes them through the shared BeldeViaDBAccess connection held in
 * ABusinessParams.BusinessParams, building each SQL statement as text. Single-record methods
 * (Retrieve, Update, Insert, Delete) key on FITEMID, while the condition methods take a WHERE
 * fragment from the caller. Update falls back to Insert when the key is blank, and Insert always
 * takes its key from the one-shot NewID property, so the batch methods set NewID just before each
 * Insert to keep a row's own key. UpdateRows and InsertRows copy DataView rows into the properties
 * through SetValues and run the per-row calls inside one transaction. Each failure is caught,
 * turned into a false, null or -1 result and reported through FireBusinessError, which the
 * constructor wires to the log.
 */
using System;
using System.Collections;

using humanresource.business.bi;
using etier.business.common;
using etier.util;

namespace humanresource.business.bo
{
	/// <summary>
	/// 金蝶核算项目 (t_item) 的操作对象，数据在 ABusinessParams.BusinessParams.BeldeViaDBAccess 所连的数据库
	/// </summary>
	public class DefaultItemBO: DefaultItemBI
	{
		/// <summary>
		/// Column values of the current record, one per t_item column; a null value means the
		/// column is left out of Update and Insert, while an empty string is written as an empty
		/// value.
		/// </summary>
		private string fitemid;
		private string fitemclassid;
		private string fexternid;
		private string fnumber;
		private string fparentid;
		private string flevel;
		private string fdetail;
		private string fname;
		private string funused;
		private string fbrno;
		private string ffullnumber;
		private string fdiff;
		private string fdeleted;
		private string fshortnumber;
		private string ffullname;
		private string uuid;
		private string fgrcommonid;
		private string fsystemtype;
		private string fusesign;
		private string fchkuserid;
		private string faccessory;
		private string fgrcontrol;
		private string fmodifytime;
		/// <summary>
		/// Key waiting for the next Insert; the NewID getter hands it out once and then resets it
		/// to null.
		/// </summary>
		private string newid=null;
		/// <summary>
		/// Raised by ProcessException for every caught failure; it is public, so callers can add
		/// their own handlers next to the logging one.
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		private bool bChinese=true;
		public DefaultItemBO()
		{
			// Subscribing the logger here gives the event a handler before any method can reach
			// ProcessException, so raising the event does not hit a null delegate unless a caller
			// removes this handler.
			this.FireBusinessError +=new etier.business.BusinessErrorEventHandler(this.OnFireBusinessError);
		}

		/// <summary>
		/// Common error path for all catch blocks; note that BusinessErrorEventArgs receives the
		/// message first and the operation text second, the reverse of this method's parameter
		/// order.
		/// </summary>
		protected void ProcessException( string strOperateInfo, string strErrMsg)
		{
			this.FireBusinessError(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			// Only the error message reaches the log; the operation text carried in the event
			// arguments is not written.
			etier.business.Log.AddLog(e.ErrMsg);
		}

		#region Property Access Methods
		public string FITEMID
		{
			set { this.fitemid=value;}
			get{return this.fitemid;}
		}

		public string FITEMCLASSID
		{
			set { this.fitemclassid=value;}
			get{return this.fitemclassid;}
		}

		public string FEXTERNID
		{
			set { this.fexternid=value;}
			get{return this.fexternid;}
		}

		public string FNUMBER
		{
			set { this.fnumber=value;}
			get{return this.fnumber;}
		}

		public string FPARENTID
		{
			set { this.fparentid=value;}
			get{return this.fparentid;}
		}

		public string FLEVEL
		{
			set { this.flevel=value;}
			get{return this.flevel;}
		}

		public string FDETAIL
		{
			set { this.fdetail=value;}
			get{return this.fdetail;}
		}

		public string FNAME
		{
			set { this.fname=value;}
			get{return this.fname;}
		}

		public string FUNUSED
		{
			set { this.funused=value;}
			get{return this.funused;}
		}

		public string FBRNO
		{
			set { this.fbrno=value;}
			get{return this.fbrno;}
		}

		public string FFULLNUMBER
		{
			set { this.ffullnumber=value;}
			get{return this.ffullnumber;}
		}

		public string FDIFF
		{
			set { this.fdiff=value;}
			get{return this.fdiff;}
		}

		public string FDELETED
		{
			set { this.fdeleted=value;}
			get{return this.fdeleted;}
		}

		public string FSHORTNUMBER
		{
			set { this.fshortnumber=value;}
			get{return this.fshortnumber;}
		}

		public string FFULLNAME
		{
			set { this.ffullname=value;}
			get{return this.ffullname;}
		}

		public string UUID
		{
			set { this.uuid=value;}
			get{return this.uuid;}
		}

		public string FGRCOMMONID
		{
			set { this.fgrcommonid=value;}
			get{return this.fgrcommonid;}
		}

		public string FSYSTEMTYPE
		{
			set { this.fsystemtype=value;}
			get{return this.fsystemtype;}
		}

		public string FUSESIGN
		{
			set { this.fusesign=value;}
			get{return this.fusesign;}
		}

		public string FCHKUSERID
		{
			set { this.fchkuserid=value;}
			get{return this.fchkuserid;}
		}

		public string FACCESSORY
		{
			set { this.faccessory=value;}
			get{return this.faccessory;}
		}

		public string FGRCONTROL
		{
			set { this.fgrcontrol=value;}
			get{return this.fgrcontrol;}
		}

		public string FMODIFYTIME
		{
			set { this.fmodifytime=value;}
			get{return this.fmodifytime;}
		}

		public bool IsShowChineseColumnName
		{
			set {this.bChinese=value;}
			get {return bChinese;}
		}
		#endregion Property Access Methods

		#region BusinessInterface 成员

		/// <summary>
		/// Generic key accessor used by the batch delete loop; it reads and writes FITEMID.
		/// </summary>
		public string IDValue
		{
			get	{return this.FITEMID;}
			set	{this.FITEMID=value;}
		}

		/// <summary>
		/// One-shot key source for Insert: a value set here is returned by the next get and then
		/// cleared, and a get with nothing set asks BeldeViaDBAccess.GetNewId for a key for t_item.
		/// Example: after NewID = "A", the first get returns "A" and the second calls GetNewId.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				if(this.newid==null)
				{
					return ABusinessParams.BusinessParams.BeldeViaDBAccess.GetNewId("t_item");
				}
				// Clearing before returning keeps a key meant for one row from being reused by the
				// following Insert.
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
		/// Returns all t_item columns for rows matching strWhere, or every row when strWhere is
		/// null or empty; returns null after reporting the error if the query throws.
		/// </summary>
		public virtual System.Data.DataView QueryByCondition(string strWhere)
		{
			System.Data.DataView dv=null;
			try
			{
				string strSql="SELECT FItemID,FItemClassID,FExternID,FNumber,FParentID,FLevel,FDetail,FName,FUnUsed,FBrNo,FFullNumber,FDiff,FDeleted,FShortNumber,FFullName,UUID,FGRCommonID,FSystemType,FUseSign,FChkUserID,FAccessory,FGrControl,FModifyTime FROM t_item";
				if(strWhere!=null && strWhere.Length!=0)
				{
					// strWhere is appended exactly as given after WHERE, so it must be a complete
					// SQL condition written with the table's column names.
					strSql=strSql+ " WHERE " + strWhere;
				}
				dv=ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryDataView(strSql,"t_item");
			}
			catch(Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}

		/// <summary>
		/// Loads the row whose FItemID equals the current FITEMID into every property; returns
		/// false, with the properties unchanged, when no row comes back or the query throws.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool ret=false;
			try
			{
				string strSql="SELECT FItemID,FItemClassID,FExternID,FNumber,FParentID,FLevel,FDetail,FName,FUnUsed,FBrNo,FFullNumber,FDiff,FDeleted,FShortNumber,FFullName,UUID,FGRCommonID,FSystemType,FUseSign,FChkUserID,FAccessory,FGrControl,FModifyTime FROM t_item WHERE FItemID='" + StringConvert.ToSqlString(this.FITEMID) + "'";
				object [] obj=ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
				if(obj!=null)
				{
					// Indexes follow the column order of the SELECT above, so a column added to
					// the query must be read at the matching position. A DBNull value becomes an
					// empty string through ToString, so after a successful Retrieve no property is
					// null and a later Update writes every column.
					this.FITEMID=obj[0].ToString();
					this.FITEMCLASSID=obj[1].ToString();
					this.FEXTERNID=obj[2].ToString();
					this.FNUMBER=obj[3].ToString();
					this.FPARENTID=obj[4].ToString();
					this.FLEVEL=obj[5].ToString();
					this.FDETAIL=obj[6].ToString();
					this.FNAME=obj[7].ToString();
					this.FUNUSED=obj[8].ToString();
					this.FBRNO=obj[9].ToString();
					this.FFULLNUMBER=obj[10].ToString();
					this.FDIFF=obj[11].ToString();
					this.FDELETED=obj[12].ToString();
					this.FSHORTNUMBER=obj[13].ToString();
					this.FFULLNAME=obj[14].ToString();
					this.UUID=obj[15].ToString();
					this.FGRCOMMONID=obj[16].ToString();
					this.FSYSTEMTYPE=obj[17].ToString();
					this.FUSESIGN=obj[18].ToString();
					this.FCHKUSERID=obj[19].ToString();
					this.FACCESSORY=obj[20].ToString();
					this.FGRCONTROL=obj[21].ToString();
					this.FMODIFYTIME=obj[22].ToString();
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
		/// Returns the number of rows matching strWhere, counting all rows when it is null or
		/// empty, or -1 when no record comes back or the query or conversion throws; callers must
		/// treat -1 as an error and not as a count.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM t_item";
				if(strWhere!=null && strWhere.Length!=0)
				{
					strSql=strSql+ " WHERE " + strWhere;
				}
				object [] obj=ABusinessParams.BusinessParams.BeldeViaDBAccess.QueryOneRecord(strSql);
				if(obj!=null)
				{
					// The first column of the single result row holds the count, converted through
					// its text form.
					return Convert.ToInt32(obj[0].ToString());
				}
			}
			catch(Exception e)
			{
				this.ProcessException("根据条件查询记录数失败",e.Message);
			}
			return -1;
		}

		/// <summary>
		/// Deletes the row keyed by FITEMID; with a null or empty key it returns false without
		/// touching the database. Unlike Update, a key made only of spaces passes this check.
		/// </summary>
		public virtual bool Delete()
		{
			bool ret=false;
			if(this.FITEMID!=null && this.FITEMID.Length!=0)
			{
				try
				{
					string strSql="DELETE FROM t_item WHERE FItemID='" + StringConvert.ToSqlString(this.FITEMID) + "'";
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
		/// Deletes rows matching strWhere; a null or empty strWhere adds no WHERE clause, so every
		/// row of t_item is removed.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool ret=false;
			try
			{
				string strSql="DELETE FROM t_item";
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
			// A key that is null, empty or only whitespace is treated as a new record and sent to
			// Insert; otherwise the existing row is updated.
			if(this.FITEMID!=null && this.FITEMID.Trim().Length!=0)
			{
				// Setting the key column to its own value first lets each optional column below be
				// appended with a leading comma. Example: with only FNAME non-null, the statement
				// sets FItemID and FName and nothing else.
				string strSql="UPDATE t_item SET FItemID='" + StringConvert.ToSqlString(FITEMID) + "'";
				// A null property leaves its column as it is in the database, while an empty
				// string overwrites it.
				if(FITEMCLASSID!=null)
				{
					strSql+=",FItemClassID='" + StringConvert.ToSqlString(FITEMCLASSID) + "'";
				}
				if(FEXTERNID!=null)
				{
					strSql+=",FExternID='" + StringConvert.ToSqlString(FEXTERNID) + "'";
				}
				if(FNUMBER!=null)
				{
					strSql+=",FNumber='" + StringConvert.ToSqlString(FNUMBER) + "'";
				}
				if(FPARENTID!=null)
				{
					strSql+=",FParentID='" + StringConvert.ToSqlString(FPARENTID) + "'";
				}
				if(FLEVEL!=null)
				{
					strSql+=",FLevel='" + StringConvert.ToSqlString(FLEVEL) + "'";
				}
				if(FDETAIL!=null)
				{
					strSql+=",FDetail='" + StringConvert.ToSqlString(FDETAIL) + "'";
				}
				if(FNAME!=null)
				{
					strSql+=",FName='" + StringConvert.ToSqlString(FNAME) + "'";
				}
				if(FUNUSED!=null)
				{
					strSql+=",FUnUsed='" + StringConvert.ToSqlString(FUNUSED) + "'";
				}
				if(FBRNO!=null)
				{
					strSql+=",FBrNo='" + StringConvert.ToSqlString(FBRNO) + "'";
				}
				if(FFULLNUMBER!=null)
				{
					strSql+=",FFullNumber='" + StringConvert.ToSqlString(FFULLNUMBER) + "'";
				}
				if(FDIFF!=null)
				{
					strSql+=",FDiff='" + StringConvert.ToSqlString(FDIFF) + "'";
				}
				if(FDELETED!=null)
				{
					strSql+=",FDeleted='" + StringConvert.ToSqlString(FDELETED) + "'";
				}
				if(FSHORTNUMBER!=null)
				{
					strSql+=",FShortNumber='" + StringConvert.ToSqlString(FSHORTNUMBER) + "'";
				}
				if(FFULLNAME!=null)
				{
					strSql+=",FFullName='" + StringConvert.ToSqlString(FFULLNAME) + "'";
				}
				if(UUID!=null)
				{
					strSql+=",UUID='" + StringConvert.ToSqlString(UUID) + "'";
				}
				if(FGRCOMMONID!=null)
				{
					strSql+=",FGRCommonID='" + StringConvert.ToSqlString(FGRCOMMONID) + "'";
				}
				if(FSYSTEMTYPE!=null)
				{
					strSql+=",FSystemType='" + StringConvert.ToSqlString(FSYSTEMTYPE) + "'";
				}
				if(FUSESIGN!=null)
				{
					strSql+=",FUseSign='" + StringConvert.ToSqlString(FUSESIGN) + "'";
				}
				if(FCHKUSERID!=null)
				{
					strSql+=",FChkUserID='" + StringConvert.ToSqlString(FCHKUSERID) + "'";
				}
				if(FACCESSORY!=null)
				{
					strSql+=",FAccessory='" + StringConvert.ToSqlString(FACCESSORY) + "'";
				}
				if(FGRCONTROL!=null)
				{
					strSql+=",FGrControl='" + StringConvert.ToSqlString(FGRCONTROL) + "'";
				}
				if(FMODIFYTIME!=null)
				{
					strSql+=",FModifyTime='" + StringConvert.ToSqlString(FMODIFYTIME) + "'";
				}
				strSql=strSql +  " WHERE FItemID='" + StringConvert.ToSqlString(this.FITEMID) + "'";
				try
				{
					// ret depends only on whether ExecNonQuery throws; the number of rows changed
					// is not checked.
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
				// The result is whatever Insert returns, and FITEMID then holds the key that
				// Insert used.
				ret=this.Insert();
			}
			return ret;
		}

		/// <summary>
		/// Inserts the current properties as a new t_item row and returns whether the statement ran
		/// without an exception.
		/// </summary>
		public virtual bool Insert()
		{
			bool ret=false;
			// FITEMID is always replaced from NewID, so a key assigned straight to FITEMID is
			// ignored unless NewID was set to it first, as UpdateRows and InsertRows do.
			this.FITEMID=this.NewID;
			string strSql="INSERT INTO t_item(FItemID";
			// Column names and values grow in two strings in step, one entry each per non-null
			// property, so their positions stay aligned. Example: with only FNUMBER and FNAME set,
			// the columns are FItemID,FNumber,FName and the value list holds the three matching
			// quoted values.
			string strValues=") VALUES ('" + StringConvert.ToSqlString(FITEMID) + "'";
			if(FITEMCLASSID!=null)
			{
				strSql+=",FItemClassID";
				strValues+=",'" + StringConvert.ToSqlString(FITEMCLASSID) + "'";
			}
			if(FEXTERNID!=null)
			{
				strSql+=",FExternID";
				strValues+=",'" + StringConvert.ToSqlString(FEXTERNID) + "'";
			}
			if(FNUMBER!=null)
			{
				strSql+=",FNumber";
				strValues+=",'" + StringConvert.ToSqlString(FNUMBER) + "'";
			}
			if(FPARENTID!=null)
			{
				strSql+=",FParentID";
				strValues+=",'" + StringConvert.ToSqlString(FPARENTID) + "'";
			}
			if(FLEVEL!=null)
			{
				strSql+=",FLevel";
				strValues+=",'" + StringConvert.ToSqlString(FLEVEL) + "'";
			}
			if(FDETAIL!=null)
			{
				strSql+=",FDetail";
				strValues+=",'" + StringConvert.ToSqlString(FDETAIL) + "'";
			}
			if(FNAME!=null)
			{
				strSql+=",FName";
				strValues+=",'" + StringConvert.ToSqlString(FNAME) + "'";
			}
			if(FUNUSED!=null)
			{
				strSql+=",FUnUsed";
				strValues+=",'" + StringConvert.ToSqlString(FUNUSED) + "'";
			}
			if(FBRNO!=null)
			{
				strSql+=",FBrNo";
				strValues+=",'" + StringConvert.ToSqlString(FBRNO) + "'";
			}
			if(FFULLNUMBER!=null)
			{
				strSql+=",FFullNumber";
				strValues+=",'" + StringConvert.ToSqlString(FFULLNUMBER) + "'";
			}
			if(FDIFF!=null)
			{
				strSql+=",FDiff";
				strValues+=",'" + StringConvert.ToSqlString(FDIFF) + "'";
			}
			if(FDELETED!=null)
			{
				strSql+=",FDeleted";
				strValues+=",'" + StringConvert.ToSqlString(FDELETED) + "'";
			}
			if(FSHORTNUMBER!=null)
			{
				strSql+=",FShortNumber";
				strValues+=",'" + StringConvert.ToSqlString(FSHORTNUMBER) + "'";
			}
			if(FFULLNAME!=null)
			{
				strSql+=",FFullName";
				strValues+=",'" + StringConvert.ToSqlString(FFULLNAME) + "'";
			}
			if(UUID!=null)
			{
				strSql+=",UUID";
				strValues+=",'" + StringConvert.ToSqlString(UUID) + "'";
			}
			if(FGRCOMMONID!=null)
			{
				strSql+=",FGRCommonID";
				strValues+=",'" + StringConvert.ToSqlString(FGRCOMMONID) + "'";
			}
			if(FSYSTEMTYPE!=null)
			{
				strSql+=",FSystemType";
				strValues+=",'" + StringConvert.ToSqlString(FSYSTEMTYPE) + "'";
			}
			if(FUSESIGN!=null)
			{
				strSql+=",FUseSign";
				strValues+=",'" + StringConvert.ToSqlString(FUSESIGN) + "'";
			}
			if(FCHKUSERID!=null)
			{
				strSql+=",FChkUserID";
				strValues+=",'" + StringConvert.ToSqlString(FCHKUSERID) + "'";
			}
			if(FACCESSORY!=null)
			{
				strSql+=",FAccessory";
				strValues+=",'" + StringConvert.ToSqlString(FACCESSORY) + "'";
			}
			if(FGRCONTROL!=null)
			{
				strSql+=",FGrControl";
				strValues+=",'" + StringConvert.ToSqlString(FGRCONTROL) + "'";
			}
			if(FMODIFYTIME!=null)
			{
				strSql+=",FModifyTime";
				strValues+=",'" + StringConvert.ToSqlString(FMODIFYTIME) + "'";
			}
			// strValues begins with ") VALUES (", so joining it to strSql closes the column list,
			// and the final ")" closes the value list.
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
			// Writes back the pending changes of dv's table in one transaction: modified rows
			// through Update, added rows through Insert, then deleted rows through Delete; the
			// first false result throws and rolls back the whole batch.
			bool ret=false;
			try
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess.BeginTransaction();
				// Each RowStateFilter assignment reshapes dv, so dv.Count and dv[i] in the loop
				// that follows see only rows in that state.
				dv.RowStateFilter=System.Data.DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// SetValues overwrites every property, so nothing carries over from the
					// previous row; columns missing from the table become null and are left out of
					// the statement.
					SetValues(dv[i]);
					// A modified row whose key is blank goes through Update's Insert branch and
					// gets its key from NewID.
					if(!this.Update()) throw new Exception("更新记录失败");
				}
				dv.RowStateFilter=System.Data.DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					SetValues(dv[i]);
					// Passing the row's own key through NewID makes Insert keep it instead of
					// fetching a new one; an empty key is passed on too, since only null makes
					// NewID call GetNewId.
					this.NewID=this.FITEMID;
					if(!this.Insert()) throw new Exception("插入记录失败");
				}
				dv.RowStateFilter=System.Data.DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Under the Deleted filter the DataRowView reads the row's original values,
					// which is why the key of a deleted row can still be read here.
					this.IDValue = dv[i]["FItemID"].ToString();
					if(!this.Delete()) throw new Exception("删除记录失败");
				}
				// Commit comes before AcceptChanges, so if the commit throws, the catch path rolls
				// back and the row states still mark what was not saved.
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(true);
				// AcceptChanges clears the Added and Modified marks and removes deleted rows, so a
				// second call on the same view finds nothing to write.
				dv.Table.AcceptChanges();
				ret=true;
			}
			catch(Exception e)
			{
				// Rolls back every statement of this batch; dv's row states are left unaccepted,
				// so the same changes can be sent again.
				ABusinessParams.BusinessParams.BeldeViaDBAccess.EndTransaction(false);
				this.ProcessException("更新多条记录失败",e.Message);
			}
			// Runs on both paths, so the caller gets dv back showing its current rows instead of
			// the last filter used above.
			dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
			return ret;
		}

		//插入多条记录
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			// Inserts every row visible in dv under one transaction and accepts the table's
			// changes on success; which rows are visible depends on the RowStateFilter dv has when
			// passed in.
			bool ret=false;
			try
			{
				ABusinessParams.BusinessParams.BeldeViaDBAccess.BeginTransaction();
				for(int i=0;i<dv.Count;i++)
				{
					SetValues(dv[i]);
					// A row that brings its own key keeps it; an empty or missing key leaves NewID
					// null, so Insert fetches a new one.
					if(this.FITEMID!=null && this.FITEMID.Length!=0) this.NewID=this.FITEMID;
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
			// A column missing from the table gives null, so Update and Insert omit it; a DBNull
			// cell gives an empty string, which is written.
			FITEMID=row.DataView.Table.Columns.Contains("FItemID") ? row["FItemID"].ToString() : null;
			FITEMCLASSID=row.DataView.Table.Columns.Contains("FItemClassID") ? row["FItemClassID"].ToString() : null;
			FEXTERNID=row.DataView.Table.Columns.Contains("FExternID") ? row["FExternID"].ToString() : null;
			FNUMBER=row.DataView.Table.Columns.Contains("FNumber") ? row["FNumber"].ToString() : null;
			FPARENTID=row.DataView.Table.Columns.Contains("FParentID") ? row["FParentID"].ToString() : null;
			FLEVEL=row.DataView.Table.Columns.Contains("FLevel") ? row["FLevel"].ToString() : null;
			FDETAIL=row.DataView.Table.Columns.Contains("FDetail") ? row["FDetail"].ToString() : null;
			FNAME=row.DataView.Table.Columns.Contains("FName") ? row["FName"].ToString() : null;
			FUNUSED=row.DataView.Table.Columns.Contains("FUnUsed") ? row["FUnUsed"].ToString() : null;
			FBRNO=row.DataView.Table.Columns.Contains("FBrNo") ? row["FBrNo"].ToString() : null;
			FFULLNUMBER=row.DataView.Table.Columns.Contains("FFullNumber") ? row["FFullNumber"].ToString() : null;
			FDIFF=row.DataView.Table.Columns.Contains("FDiff") ? row["FDiff"].ToString() : null;
			FDELETED=row.DataView.Table.Columns.Contains("FDeleted") ? row["FDeleted"].ToString() : null;
			FSHORTNUMBER=row.DataView.Table.Columns.Contains("FShortNumber") ? row["FShortNumber"].ToString() : null;
			FFULLNAME=row.DataView.Table.Columns.Contains("FFullName") ? row["FFullName"].ToString() : null;
			UUID=row.DataView.Table.Columns.Contains("UUID") ? row["UUID"].ToString() : null;
			FGRCOMMONID=row.DataView.Table.Columns.Contains("FGRCommonID") ? row["FGRCommonID"].ToString() : null;
			FSYSTEMTYPE=row.DataView.Table.Columns.Contains("FSystemType") ? row["FSystemType"].ToString() : null;
			FUSESIGN=row.DataView.Table.Columns.Contains("FUseSign") ? row["FUseSign"].ToString() : null;
			FCHKUSERID=row.DataView.Table.Columns.Contains("FChkUserID") ? row["FChkUserID"].ToString() : null;
			FACCESSORY=row.DataView.Table.Columns.Contains("FAccessory") ? row["FAccessory"].ToString() : null;
			FGRCONTROL=row.DataView.Table.Columns.Contains("FGrControl") ? row["FGrControl"].ToString() : null;
			FMODIFYTIME=row.DataView.Table.Columns.Contains("FModifyTime") ? row["FModifyTime"].ToString() : null;
		}
		#endregion
	}
}
