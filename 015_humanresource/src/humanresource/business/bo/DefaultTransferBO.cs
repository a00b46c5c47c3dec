/*
 * Keeps one employee transfer record as string fields that mirror the columns of the t_transfer
 * table, and moves it to and from the database through the shared DBAccessFactory access object.
 * Single-record work goes through Retrieve, Insert, Update and Delete, which read and write these
 * fields; Update falls back to Insert when no transfer id is set. Bulk work goes through
 * QueryByCondition, InsertRows and UpdateRows, which operate on a DataView and wrap their
 * statements in one transaction. Every failure is caught, routed through ProcessException to the
 * FireBusinessError event, and reported to the caller as null, false or -1 rather than as an
 * exception.
 */
using System;

using System.Collections;

using System.Data;

using humanresource.business.bi;

using etier.db;

using etier.business;



using etier.util;

namespace humanresource.business.bo {
	/// <summary>
	/// DefaultTransferBO is the default implement of TransferBI
	/// </summary>
	public class DefaultTransferBO : DefaultTransferBI {
		/// <summary>
		/// Each field backs one upper-case property and one t_transfer column of the same name. All
		/// values, including dates and amounts, are held as text and quoted into SQL as string
		/// literals.
		/// </summary>
		private string transferid;
		private string employeeid;
		private string transferdate;
		private string transfertype;
		private string olddeptid;
		private string olddeptname;
		private string oldposition;
		private string oldpositionpay;
		private string oldpositionfactor;
		private string oldbasesalary;
		private string oldbasesalaryfactor;
		private string oldemployeetype;
		private string oldpositiontype;
		private string oldemployeestatus;
		private string newdeptid;
		private string newdeptname;
		private string newposition;
		private string newpositionpay;
		private string newpositionfactor;
		private string newbasesalary;
		private string newbasesalaryfactor;
		private string newemployeetype;
		private string newpositiontype;
		private string newemployeestatus;
		private string description;
		private string lasttransferdate;
		/// <summary>
		/// One-shot id supplied from outside; NewID hands it out once and then clears it.
		/// </summary>
		private string newid;

		/// <summary>
		/// Raised by ProcessException; the constructor attaches the logging handler, so the event
		/// always has at least one subscriber.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError ;


		public DefaultTransferBO(){
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// Turns a caught failure into an event carrying the error text and a description of the
		/// failed operation. Note that the event-args constructor takes the error message first,
		/// the reverse of this method's parameters.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg){
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		/// <summary>
		/// Default handler: writes only the error message to the log, not the operation
		/// description.
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e) {
			Log.AddLog(e.ErrMsg);
		}
		/// <summary>
		/// Controls whether QueryByCondition replaces column captions with Chinese labels; on by
		/// default.
		/// </summary>
		private bool bChinese = true;

		public string TRANSFERID{
			get{return transferid;}
			set{transferid=value;}
		}
		public string EMPLOYEEID{
			get{return employeeid;}
			set{employeeid=value;}
		}
		public string TRANSFERDATE{
			get{return transferdate;}
			set{transferdate=value;}
		}
		public string TRANSFERTYPE{
			get{return transfertype;}
			set{transfertype=value;}
		}
		public string OLDDEPTID{
			get{return olddeptid;}
			set{olddeptid=value;}
		}
		public string OLDDEPTNAME{
			get{return olddeptname;}
			set{olddeptname=value;}
		}
		public string OLDPOSITION{
			get{return oldposition;}
			set{oldposition=value;}
		}
		public string OLDPOSITIONPAY{
			get{return oldpositionpay;}
			set{oldpositionpay=value;}
		}
		public string OLDPOSITIONFACTOR{
			get{return oldpositionfactor;}
			set{oldpositionfactor=value;}
		}
		public string OLDBASESALARY{
			get{return oldbasesalary;}
			set{oldbasesalary=value;}
		}
		public string OLDBASESALARYFACTOR{
			get{return oldbasesalaryfactor;}
			set{oldbasesalaryfactor=value;}
		}
		public string OLDEMPLOYEETYPE{
			get{return oldemployeetype;}
			set{oldemployeetype=value;}
		}
		public string OLDPOSITIONTYPE{
			get{return oldpositiontype;}
			set{oldpositiontype=value;}
		}
		public string OLDEMPLOYEESTATUS{
			get{return oldemployeestatus;}
			set{oldemployeestatus=value;}
		}
		public string NEWDEPTID{
			get{return newdeptid;}
			set{newdeptid=value;}
		}
		public string NEWDEPTNAME{
			get{return newdeptname;}
			set{newdeptname=value;}
		}
		public string NEWPOSITION{
			get{return newposition;}
			set{newposition=value;}
		}
		public string NEWPOSITIONPAY{
			get{return newpositionpay;}
			set{newpositionpay=value;}
		}
		public string NEWPOSITIONFACTOR{
			get{return newpositionfactor;}
			set{newpositionfactor=value;}
		}
		public string NEWBASESALARY{
			get{return newbasesalary;}
			set{newbasesalary=value;}
		}
		public string NEWBASESALARYFACTOR{
			get{return newbasesalaryfactor;}
			set{newbasesalaryfactor=value;}
		}
		public string NEWEMPLOYEETYPE{
			get{return newemployeetype;}
			set{newemployeetype=value;}
		}
		public string NEWPOSITIONTYPE{
			get{return newpositiontype;}
			set{newpositiontype=value;}
		}
		public string NEWEMPLOYEESTATUS{
			get{return newemployeestatus;}
			set{newemployeestatus=value;}
		}
		public string DESCRIPTION{
			get{return description;}
			set{description=value;}
		}
		public string LASTTRANSFERDATE{
			get{return lasttransferdate;}
			set{lasttransferdate=value;}
		}
		public bool IsShowChineseColumnName{
			get{ return bChinese;}
			set {bChinese=value;}	

		}

		/// <summary>
		/// Alias of TRANSFERID; reads and writes the same field, so setting it changes the id used
		/// by Retrieve, Update and Delete.
		/// </summary>
		public string IDValue{
			get{ return transferid; }
			set{ transferid = value; }
		}

		/// <summary>
		/// Returns a preset id once, or otherwise asks the database layer for a new t_transfer id.
		/// For example, after NewID = "T9" the first read yields "T9" and the second read fetches a
		/// fresh id from the database.
		/// </summary>
		public virtual string NewID{
			get{ 
				if (newid == null)
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_transfer");
				else{
					string id = newid;
					// Clearing here keeps a preset id from being reused by a later Insert.
					newid = null;
					return id;
				}
			}
			set{ newid = value; }
		}

		/// <summary>
		/// get a DataView that contains all transfer objects qualified by condition
		/// </summary>
		/// <param name="strWhere">where condition,if set to null,then no qualified condition</param>
		/// <returns>
		/// if the query fails,then return null
		/// </returns>
		public virtual DataView QueryByCondition(string strWhere) {
			DataView dv = null;
			try{
				// The column order in this list is the order Retrieve depends on when it reads by
				// position.
				string sql = "SELECT transferid,employeeid,transferdate,transfertype,olddeptid,olddeptname,oldposition,oldpositionpay,oldpositionfactor,oldbasesalary,oldbasesalaryfactor,oldemployeetype,oldpositiontype,oldemployeestatus,newdeptid,newdeptname,newposition,newpositionpay,newpositionfactor,newbasesalary,newbasesalaryfactor,newemployeetype,newpositiontype,newemployeestatus,description,lasttransferdate FROM t_transfer";
				// The condition text is appended verbatim after WHERE; a null or empty string
				// selects every row.
				if (strWhere != null && strWhere.Length > 0){
				   sql += " WHERE " + strWhere;
				}				
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(sql,"t_transfer");
				// Only the Caption is changed; ColumnName stays English, so code that indexes
				// columns by name keeps working.
				if(IsShowChineseColumnName){
					dv.Table.Columns["transferid"].Caption="调动编号";
					dv.Table.Columns["employeeid"].Caption="员工编号";
					dv.Table.Columns["transferdate"].Caption="调动日期";
					dv.Table.Columns["transfertype"].Caption="调动类型";
					dv.Table.Columns["olddeptid"].Caption="调动前部门编号";
					dv.Table.Columns["olddeptname"].Caption="调动前部门名称";
					dv.Table.Columns["oldposition"].Caption="调动前职务";
					dv.Table.Columns["oldpositionpay"].Caption="调动前岗薪";
					dv.Table.Columns["oldpositionfactor"].Caption="调动前岗薪系数";
					dv.Table.Columns["oldbasesalary"].Caption="调动前基本工资";
					dv.Table.Columns["oldbasesalaryfactor"].Caption="调动前效益系数";
					dv.Table.Columns["oldemployeetype"].Caption="调动前类型";
					dv.Table.Columns["oldpositiontype"].Caption="调动前工种";
					dv.Table.Columns["oldemployeestatus"].Caption="调动前状态";
					dv.Table.Columns["newdeptid"].Caption="调动后部门编号";
					dv.Table.Columns["newdeptname"].Caption="调动后部门名称";
					dv.Table.Columns["newposition"].Caption="调动后职务";
					dv.Table.Columns["newpositionpay"].Caption="调动后岗薪";
					dv.Table.Columns["newpositionfactor"].Caption="调动后岗薪系数";
					dv.Table.Columns["newbasesalary"].Caption="调动后基本工资";
					dv.Table.Columns["newbasesalaryfactor"].Caption="调动后效益系数";
					dv.Table.Columns["newemployeetype"].Caption="调动后类型";
					dv.Table.Columns["newpositiontype"].Caption="调动后工种";
					dv.Table.Columns["newemployeestatus"].Caption="调动后状态";
					dv.Table.Columns["description"].Caption="调动原因";
					dv.Table.Columns["lasttransferdate"].Caption="上次调动";
				}

			}catch(Exception ex){
				ProcessException("检索数据集失败",ex.Message);			
			}
			return dv;
		}
		/// <summary>
		/// retrieve to the transferBO identified by TRANSFERID
		/// </summary>
		/// <returns>
		/// return true if exists the transfer identified by TRANSFERID,otherwise return false
		/// </returns>
		public virtual bool Retrieve() {
			bool b = false;
			try{
				// The id is escaped through StringConvert.ToSqlString and compared as a quoted
				// string.
				string sql = "SELECT transferid,employeeid,transferdate,transfertype,olddeptid,olddeptname,oldposition,oldpositionpay,oldpositionfactor,oldbasesalary,oldbasesalaryfactor,oldemployeetype,oldpositiontype,oldemployeestatus,newdeptid,newdeptname,newposition,newpositionpay,newpositionfactor,newbasesalary,newbasesalaryfactor,newemployeetype,newpositiontype,newemployeestatus,description,lasttransferdate FROM t_transfer" + " WHERE transferid='"+StringConvert.ToSqlString(TRANSFERID)+"'";
				// QueryOneRecord yields null when no row matches, which leaves every field
				// unchanged and the method returning false.
				object[] objArr = DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				if (objArr != null){
					// Indexes 0 to 25 follow the SELECT column list exactly; adding or reordering
					// a column there means shifting these indexes too. Database NULLs come back as
					// DBNull, whose ToString gives an empty string, so null columns become ""
					// rather than null.
					TRANSFERID=objArr[0].ToString();
					EMPLOYEEID=objArr[1].ToString();
					TRANSFERDATE=objArr[2].ToString();
					TRANSFERTYPE=objArr[3].ToString();
					OLDDEPTID=objArr[4].ToString();
					OLDDEPTNAME=objArr[5].ToString();
					OLDPOSITION=objArr[6].ToString();
					OLDPOSITIONPAY=objArr[7].ToString();
					OLDPOSITIONFACTOR=objArr[8].ToString();
					OLDBASESALARY=objArr[9].ToString();
					OLDBASESALARYFACTOR=objArr[10].ToString();
					OLDEMPLOYEETYPE=objArr[11].ToString();
					OLDPOSITIONTYPE=objArr[12].ToString();
					OLDEMPLOYEESTATUS=objArr[13].ToString();
					NEWDEPTID=objArr[14].ToString();
					NEWDEPTNAME=objArr[15].ToString();
					NEWPOSITION=objArr[16].ToString();
					NEWPOSITIONPAY=objArr[17].ToString();
					NEWPOSITIONFACTOR=objArr[18].ToString();
					NEWBASESALARY=objArr[19].ToString();
					NEWBASESALARYFACTOR=objArr[20].ToString();
					NEWEMPLOYEETYPE=objArr[21].ToString();
					NEWPOSITIONTYPE=objArr[22].ToString();
					NEWEMPLOYEESTATUS=objArr[23].ToString();
					DESCRIPTION=objArr[24].ToString();
					LASTTRANSFERDATE=objArr[25].ToString();
					b = true;
				}
			}catch(Exception ex){
				ProcessException("检索单条记录失败",ex.Message);
			}
			return b;
		}
		/// <summary>
		/// return  records count satisfiedWhere condition 
		/// </summary>
		/// <returns>records count</returns>
		public virtual int GetCountByCondition(string strWhere) {
			try{
				// The same raw condition rules as QueryByCondition apply here.
				string sql = "SELECT COUNT(*) FROM t_transfer";
				if (strWhere != null && strWhere.Length > 0){
				   sql += " WHERE " + strWhere;
				}			
				object[] objArr = DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				if (objArr != null) {
					// The count is converted through its string form, so whatever numeric type the
					// provider returns is accepted.
					return Convert.ToInt32(objArr[0].ToString());
				}
			}catch(Exception ex){
				ProcessException("根据条件查询记录数失败",ex.Message);
			}
			// -1 means the query failed or returned no row; a real count is never negative, so
			// callers can tell the two apart.
			return -1 ;
		}

		/// <summary>
		/// delete a transfer object from database,the deleted condition is the primary key of transfer object
		/// </summary>
		public virtual bool Delete() {
			bool b = false;
			// Without an id nothing is executed and false is returned. UpdateRows depends on that
			// false to roll back its transaction.
			if (TRANSFERID != null && TRANSFERID.Length > 0){
				try{
					string sql = "DELETE FROM t_transfer WHERE transferid='"+StringConvert.ToSqlString(TRANSFERID)+"'";					
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
					// True means the statement ran, not that a row existed; deleting a missing id
					// still returns true.
					b = true;
				}catch(Exception ex){
					ProcessException("删除记录失败",ex.Message);			
				}
			}
			return b ;
		}
		/// <summary>
		/// delete some transfer objects from database,
		/// the deleted condition is that the records satisfiedWhere the the condition
		/// </summary>
		/// <param name="strWhere">the condition,if set to null,then all records are deleted</param>
		public virtual bool DeleteByCondition(string strWhere) {	
			bool b = false;
			try{
				string sql = "DELETE FROM t_transfer";
				// A null or empty condition produces an unqualified DELETE that clears the whole
				// table.
				if (strWhere != null && strWhere.Length > 0){
				   sql += " WHERE " + strWhere;
				}				
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
				b = true;
			}catch(Exception ex){
				ProcessException("根据条件删除记录失败",ex.Message);			
			}
			return b ;
		}
		/// <summary>
		/// update the transfer object into database,
		/// the update condition is the transfer's primary key
		/// </summary>
		public virtual bool Update() {
			bool b =false;
			// A blank id, including whitespace only, is treated as a new record and handed to
			// Insert.
			if (TRANSFERID != null && TRANSFERID.Trim().Length > 0){
				string sql = "UPDATE t_transfer SET ";   
				// transferid is always written first, so every later clause can safely start with
				// a comma.
				if(TRANSFERID != null){
					sql += "transferid='"+StringConvert.ToSqlString(TRANSFERID)+"'";
				}
				// Text fields are skipped only when null; an empty string is written as '' and
				// overwrites the stored value.
				if(EMPLOYEEID != null){
					sql += ",";
					sql += "employeeid='"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
				}
				if(TRANSFERDATE != null){
					sql += ",";
					sql += "transferdate='"+StringConvert.ToSqlString(TRANSFERDATE)+"'";
				}
				if(TRANSFERTYPE != null){
					sql += ",";
					sql += "transfertype='"+StringConvert.ToSqlString(TRANSFERTYPE)+"'";
				}
				if(OLDDEPTID != null){
					sql += ",";
					sql += "olddeptid='"+StringConvert.ToSqlString(OLDDEPTID)+"'";
				}
				if(OLDDEPTNAME != null){
					sql += ",";
					sql += "olddeptname='"+StringConvert.ToSqlString(OLDDEPTNAME)+"'";
				}
				if(OLDPOSITION != null){
					sql += ",";
					sql += "oldposition='"+StringConvert.ToSqlString(OLDPOSITION)+"'";
				}
				// Pay, factor and salary fields are also skipped when blank. For example,
				// NEWBASESALARY = " " leaves the stored new base salary untouched instead of
				// writing an empty value.
				if(OLDPOSITIONPAY != null&&OLDPOSITIONPAY.Trim().Length>0){
					sql += ",";
					sql += "oldpositionpay='"+StringConvert.ToSqlString(OLDPOSITIONPAY)+"'";
				}
				if(OLDPOSITIONFACTOR != null&&OLDPOSITIONFACTOR.Trim().Length>0){
					sql += ",";
					sql += "oldpositionfactor='"+StringConvert.ToSqlString(OLDPOSITIONFACTOR)+"'";
				}
				if(OLDBASESALARY != null&&OLDBASESALARY.Trim().Length>0){
					sql += ",";
					sql += "oldbasesalary='"+StringConvert.ToSqlString(OLDBASESALARY)+"'";
				}
				if(OLDBASESALARYFACTOR != null&&OLDBASESALARYFACTOR.Trim().Length>0){
					sql += ",";
					sql += "oldbasesalaryfactor='"+StringConvert.ToSqlString(OLDBASESALARYFACTOR)+"'";
				}
				if(OLDEMPLOYEETYPE != null){
					sql += ",";
					sql += "oldemployeetype='"+StringConvert.ToSqlString(OLDEMPLOYEETYPE)+"'";
				}
				if(OLDPOSITIONTYPE != null){
					sql += ",";
					sql += "oldpositiontype='"+StringConvert.ToSqlString(OLDPOSITIONTYPE)+"'";
				}
				if(OLDEMPLOYEESTATUS != null){
					sql += ",";
					sql += "oldemployeestatus='"+StringConvert.ToSqlString(OLDEMPLOYEESTATUS)+"'";
				}
				if(NEWDEPTID != null){
					sql += ",";
					sql += "newdeptid='"+StringConvert.ToSqlString(NEWDEPTID)+"'";
				}
				if(NEWDEPTNAME != null){
					sql += ",";
					sql += "newdeptname='"+StringConvert.ToSqlString(NEWDEPTNAME)+"'";
				}
				if(NEWPOSITION != null){
					sql += ",";
					sql += "newposition='"+StringConvert.ToSqlString(NEWPOSITION)+"'";
				}
				if(NEWPOSITIONPAY != null&&NEWPOSITIONPAY.Trim().Length>0){
					sql += ",";
					sql += "newpositionpay='"+StringConvert.ToSqlString(NEWPOSITIONPAY)+"'";
				}
				if(NEWPOSITIONFACTOR != null&&NEWPOSITIONFACTOR.Trim().Length>0){
					sql += ",";
					sql += "newpositionfactor='"+StringConvert.ToSqlString(NEWPOSITIONFACTOR)+"'";
				}
				if(NEWBASESALARY != null&&NEWBASESALARY.Trim().Length>0){
					sql += ",";
					sql += "newbasesalary='"+StringConvert.ToSqlString(NEWBASESALARY)+"'";
				}
				if(NEWBASESALARYFACTOR != null&&NEWBASESALARYFACTOR.Trim().Length>0){
					sql += ",";
					sql += "newbasesalaryfactor='"+StringConvert.ToSqlString(NEWBASESALARYFACTOR)+"'";
				}
				if(NEWEMPLOYEETYPE != null){
					sql += ",";
					sql += "newemployeetype='"+StringConvert.ToSqlString(NEWEMPLOYEETYPE)+"'";
				}
				if(NEWPOSITIONTYPE != null){
					sql += ",";
					sql += "newpositiontype='"+StringConvert.ToSqlString(NEWPOSITIONTYPE)+"'";
				}
				if(NEWEMPLOYEESTATUS != null){
					sql += ",";
					sql += "newemployeestatus='"+StringConvert.ToSqlString(NEWEMPLOYEESTATUS)+"'";
				}
				if(DESCRIPTION != null){
					sql += ",";
					sql += "description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
				if(LASTTRANSFERDATE != null){
					sql += ",";
					sql += "lasttransferdate='"+StringConvert.ToSqlString(LASTTRANSFERDATE)+"'";
				}
				// transferid appears in both SET and WHERE with the same value, so the key never
				// changes through this path.
				sql += " WHERE transferid='"+StringConvert.ToSqlString(TRANSFERID)+"'";
				try{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
					b=true;
				}catch(Exception ex){	
					ProcessException("更新记录失败",ex.Message);
				}
			}else{
				// Insert assigns a new id to TRANSFERID, so after a successful fallback the object
				// refers to the newly inserted row.
				b = this.Insert();
			}
			return b;
		}
		
		/// <summary>
		/// save the modified, added and deleted rows of the data view to database in one transaction
		/// </summary>
		/// <param name="dv">the data view containing the changed records</param>
		/// <returns> return true if all changes are saved, otherwise return false</returns>
		public virtual bool UpdateRows(DataView dv){
			bool b = false;
			try{
				ArrayList al = new ArrayList();
				// Builds the list of columns to write: every known transfer column that the view's
				// table actually has, except transferid, which is written or matched separately.
				for (int i=0;i<TransferEnColumn.Columns.Length ;i++ ){
					if (  TransferEnColumn.Columns[i] != "transferid" && dv.Table.Columns[TransferEnColumn.Columns[i]] != null ){
						al.Add(TransferEnColumn.Columns[i]);
					}
				}	
				// Everything from here to EndTransaction is one transaction. Each statement reuses
				// the shared access object, which is assumed to keep that transaction open across
				// calls.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();	
				// Step one: rows edited in the view. Filtering on ModifiedCurrent makes dv[i] walk
				// only those rows, using their current values.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for (int i=0;i<dv.Count;i++){
					// Rows whose id is blank are skipped, because the WHERE clause would have
					// nothing to match.
					if (dv[i]["transferid"].ToString().Trim().Length > 0){
						string sql = "UPDATE t_transfer SET ";
						for (int j=0;j<al.Count;j++ ){
							if (j>0){
								sql += ",";
							}
							// In updates a blank cell becomes SQL NULL and other values are
							// trimmed, so every listed column is overwritten, not just the ones
							// that changed.
							if (dv[i][al[j].ToString()].ToString().Trim().Length == 0){
								sql += al[j]+"=null";
							}else{	
								sql += al[j]+"='"+StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString().Trim())+"'";
							}
						}
						sql += " WHERE transferid='"+StringConvert.ToSqlString(dv[i]["transferid"].ToString())+"'";	
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
					}
				}	
				// Step two: rows added to the view, with ids fetched in one batch sized to the
				// number of added rows.
				dv.RowStateFilter  = DataViewRowState.Added ;
				if (dv.Count > 0){
					string[] ids = DBAccessFactory.GetDBAccess(null).GetNewIds("t_transfer",dv.Count);
					for (int i=0;i<dv.Count;i++){
						string sql = "INSERT INTO t_transfer (transferid";
						for (int j=0;j<al.Count;j++ ){
							sql += ",";
							sql += al[j];
						}
						// An existing id is kept, and the matching pre-fetched id then goes
						// unused. For example, with three added rows where only the second has an
						// id, rows 0 and 2 receive ids[0] and ids[2].
						if (dv[i]["transferid"].ToString().Length == 0){
							dv[i]["transferid"] = ids[i];
						}
						sql += ") VALUES ('"+StringConvert.ToSqlString(dv[i]["transferid"].ToString())+"'";
						for (int j=0;j<al.Count;j++ ){
							sql += ",";
							// Blank cells are inserted as NULL; non-blank values are escaped but,
							// unlike in the update step, not trimmed.
							if (dv[i][al[j].ToString()].ToString().Trim().Length == 0){
								sql += "null";
							}else{
								sql += "'"+StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString())+"'";
							}
						}
						sql += ")";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);		
					}			
				}	
				//process the deleted records.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int i=0;i<dv.Count;i++){
					// This overwrites the object's own TRANSFERID, so after the call it holds the
					// last deleted id.
					IDValue = dv[i]["transferid"].ToString();
					// Delete reports failure only as false, so it is turned into an exception here
					// to reach the rollback below.
					if(!this.Delete()) throw new Exception("删除记录失败");
				}
				// The commit happens before AcceptChanges, so a failure at any earlier step leaves
				// the row states intact and the same view can be saved again.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				dv.Table.AcceptChanges();
				b = true;
			}catch(Exception ex){
				// Any exception in the three steps rolls back all of them together.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);			
			}
			// The filter is reset on both success and failure so the caller sees all current rows
			// again.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return b;

		}

		/// <summary>
		/// insert the transfer object into database
		/// </summary>
		public virtual bool Insert() {
			bool b  = false; 
			// Any existing id is replaced: a preset NewID is used if one was given, otherwise a
			// new database id is fetched.
			TRANSFERID = NewID;
			string sql1 = "INSERT INTO t_transfer(" ;
			string sql2 = ") VALUES (" ;
			if(TRANSFERID != null){
				sql1 += "transferid";
				sql2 += "'"+StringConvert.ToSqlString(TRANSFERID)+"'";
			}
			// Each present field adds its column name to sql1 and its quoted value to sql2 in the
			// same order, keeping names and values aligned.
			if(EMPLOYEEID != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "employeeid";
				sql2 += "'"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
			}
			if(TRANSFERDATE != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "transferdate";
				sql2 += "'"+StringConvert.ToSqlString(TRANSFERDATE)+"'";
			}
			if(TRANSFERTYPE != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "transfertype";
				sql2 += "'"+StringConvert.ToSqlString(TRANSFERTYPE)+"'";
			}
			if(OLDDEPTID != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "olddeptid";
				sql2 += "'"+StringConvert.ToSqlString(OLDDEPTID)+"'";
			}
			if(OLDDEPTNAME != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "olddeptname";
				sql2 += "'"+StringConvert.ToSqlString(OLDDEPTNAME)+"'";
			}
			if(OLDPOSITION != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "oldposition";
				sql2 += "'"+StringConvert.ToSqlString(OLDPOSITION)+"'";
			}
			// As in Update, blank pay, factor and salary values are left out of the column list
			// entirely rather than inserted as empty text.
			if(OLDPOSITIONPAY != null&&OLDPOSITIONPAY.Trim().Length>0){
				sql1 += ",";
				sql2 += ",";
				sql1 += "oldpositionpay";
				sql2 += "'"+StringConvert.ToSqlString(OLDPOSITIONPAY)+"'";
			}
			if(OLDPOSITIONFACTOR != null&&OLDPOSITIONFACTOR.Trim().Length>0){
				sql1 += ",";
				sql2 += ",";
				sql1 += "oldpositionfactor";
				sql2 += "'"+StringConvert.ToSqlString(OLDPOSITIONFACTOR)+"'";
			}
			if(OLDBASESALARY != null&&OLDBASESALARY.Trim().Length>0){
				sql1 += ",";
				sql2 += ",";
				sql1 += "oldbasesalary";
				sql2 += "'"+StringConvert.ToSqlString(OLDBASESALARY)+"'";
			}
			if(OLDBASESALARYFACTOR != null&&OLDBASESALARYFACTOR.Trim().Length>0){
				sql1 += ",";
				sql2 += ",";
				sql1 += "oldbasesalaryfactor";
				sql2 += "'"+StringConvert.ToSqlString(OLDBASESALARYFACTOR)+"'";
			}
			if(OLDEMPLOYEETYPE != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "oldemployeetype";
				sql2 += "'"+StringConvert.ToSqlString(OLDEMPLOYEETYPE)+"'";
			}
			if(OLDPOSITIONTYPE != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "oldpositiontype";
				sql2 += "'"+StringConvert.ToSqlString(OLDPOSITIONTYPE)+"'";
			}
			if(OLDEMPLOYEESTATUS != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "oldemployeestatus";
				sql2 += "'"+StringConvert.ToSqlString(OLDEMPLOYEESTATUS)+"'";
			}
			if(NEWDEPTID != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "newdeptid";
				sql2 += "'"+StringConvert.ToSqlString(NEWDEPTID)+"'";
			}
			if(NEWDEPTNAME != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "newdeptname";
				sql2 += "'"+StringConvert.ToSqlString(NEWDEPTNAME)+"'";
			}
			if(NEWPOSITION != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "newposition";
				sql2 += "'"+StringConvert.ToSqlString(NEWPOSITION)+"'";
			}
			if(NEWPOSITIONPAY != null&&NEWPOSITIONPAY.Trim().Length>0){
				sql1 += ",";
				sql2 += ",";
				sql1 += "newpositionpay";
				sql2 += "'"+StringConvert.ToSqlString(NEWPOSITIONPAY)+"'";
			}
			if(NEWPOSITIONFACTOR != null&&NEWPOSITIONFACTOR.Trim().Length>0){
				sql1 += ",";
				sql2 += ",";
				sql1 += "newpositionfactor";
				sql2 += "'"+StringConvert.ToSqlString(NEWPOSITIONFACTOR)+"'";
			}
			if(NEWBASESALARY != null&&NEWBASESALARY.Trim().Length>0){
				sql1 += ",";
				sql2 += ",";
				sql1 += "newbasesalary";
				sql2 += "'"+StringConvert.ToSqlString(NEWBASESALARY)+"'";
			}
			if(NEWBASESALARYFACTOR != null&&NEWBASESALARYFACTOR.Trim().Length>0){
				sql1 += ",";
				sql2 += ",";
				sql1 += "newbasesalaryfactor";
				sql2 += "'"+StringConvert.ToSqlString(NEWBASESALARYFACTOR)+"'";
			}
			if(NEWEMPLOYEETYPE != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "newemployeetype";
				sql2 += "'"+StringConvert.ToSqlString(NEWEMPLOYEETYPE)+"'";
			}
			if(NEWPOSITIONTYPE != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "newpositiontype";
				sql2 += "'"+StringConvert.ToSqlString(NEWPOSITIONTYPE)+"'";
			}
			if(NEWEMPLOYEESTATUS != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "newemployeestatus";
				sql2 += "'"+StringConvert.ToSqlString(NEWEMPLOYEESTATUS)+"'";
			}
			if(DESCRIPTION != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "description";
				sql2 += "'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			if(LASTTRANSFERDATE != null){
				sql1 += ",";
				sql2 += ",";
				sql1 += "lasttransferdate";
				sql2 += "'"+StringConvert.ToSqlString(LASTTRANSFERDATE)+"'";
			}

			// sql2 begins with ") VALUES (", so joining the two parts closes the column list and
			// opens the value list.
			string sql = sql1 + sql2 + ")" ;		
			try{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);
				b = true;
			}catch(Exception ex){
				ProcessException("插入记录失败",ex.Message);			
			}
			// On failure the id taken from NewID is cleared, so a later Update on this object goes
			// back to Insert instead of updating a row that was never written.
			if (!b){
				IDValue = null;
			}
			return  b;
		}

		/// <summary>
		/// insert all rows of the data view into database in one transaction
		/// </summary>
		/// <param name="dv">the data view containing the records to be inserted</param>
		/// <returns> return true if all rows are inserted, otherwise return false</returns>
		public virtual bool InsertRows(DataView dv) {
			bool b = false;
			// An empty or missing view inserts nothing and returns false, and no ids are
			// requested.
			if(dv == null || dv.Count == 0) {
				return false; 
			}
			try{
				ArrayList al = new ArrayList();
				// Ids are fetched before the transaction starts, one for each row in the view.
				string[] ids = DBAccessFactory.GetDBAccess(null).GetNewIds("t_transfer",dv.Count);

				// Unlike UpdateRows, transferid is kept in this column list, so each row's id is
				// written through the same loop as the other columns.
				for (int i=0;i<TransferEnColumn.Columns.Length ;i++ ){
					if (dv.Table.Columns[TransferEnColumn.Columns[i]] != null){
						al.Add(TransferEnColumn.Columns[i]);
					}
				}			
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				for (int i=0;i<dv.Count;i++){
					string sql = "INSERT INTO t_transfer (";
					for (int j=0;j<al.Count;j++ ){
						if (j>0){
							sql += ",";
						}
						sql += al[j];
					}
					sql += ") VALUES (";
					// Only rows without an id receive ids[i]; the id is written back into the
					// view, so after AcceptChanges the caller can see the assigned keys.
					if (dv[i]["transferid"] == null || dv[i]["transferid"].ToString().Length == 0){
						dv[i]["transferid"] = ids[i];
					}
					for (int j=0;j<al.Count;j++ ){
						if (j>0){
							sql += ",";
						}
						// Blank cells become SQL NULL, and this applies to every column, including
						// transferid before it is filled in above.
						if (dv[i][al[j].ToString()].ToString().Trim().Length == 0){
							sql += "null";
						}else{
							sql += "'"+StringConvert.ToSqlString(dv[i][al[j].ToString()].ToString())+"'";
						}
					}
					sql += ")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(sql);		
				}
				// All rows commit together, or, through the catch below, none do. AcceptChanges
				// runs only after the commit.
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				dv.Table.AcceptChanges();
				b =  true;
			}catch(Exception ex){
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);			
			}
			return b; 

		}
	}
}
