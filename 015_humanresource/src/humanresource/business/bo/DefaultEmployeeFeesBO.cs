/*
 * Maps rows of table t_employeefees to a business object that holds one fee record as strings, and
 * reads and writes them with SQL text sent through DBAccessFactory.GetDBAccess(). Retrieve,
 * Update, Insert and Delete work on the object's own properties, with EMPLOYEEFEESID as the key.
 * QueryByCondition, GetCountByCondition and DeleteByCondition take a raw WHERE fragment, while
 * UpdateRows and InsertRows push a whole DataView inside one transaction. Each failure is caught
 * and passed to ProcessException, which raises FireBusinessError, so callers see only a false,
 * null or -1 result. NewID and IDValue share state with the single-record methods, so setting them
 * changes what the next Insert or Delete does.
 */
using System;
using System.Data;
using System.Collections;
using humanresource.business.bo;
using humanresource.business.bi;
using etier.business;
using etier.util;
using etier.db;
using etier.business.common;
namespace humanresource.business.bo{
	public class DefaultEmployeeFeesBO:DefaultEmployeeFeesBI{
		private string employeefeesid;// 员工费用编号
		private string employeefeesmonth;// 月份
		private string employeeid;// 员工编号
		private string waterfees;// 水费
		private string elecfees;// 电费
		private string managefees;// 物业费
		private string description;// 备注

		/// <summary>
		/// Holds an id preset through the NewID setter; it is handed out once and then cleared.
		/// </summary>
		private string newid;
		public event BusinessErrorEventHandler FireBusinessError;
		private bool bChinese = true;
		/// <summary>
		/// Subscribing here gives FireBusinessError the logging handler before ProcessException can
		/// raise it.
		/// </summary>
		public DefaultEmployeeFeesBO(){
			FireBusinessError +=new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#region ProcessException
		protected void ProcessException(string strOperateInfo, string strErrMsg){
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		#endregion

		#region OnFireBusinessError
		/// <summary>
		/// Only e.ErrMsg is logged; the operation text that ProcessException passes in is not
		/// written by this handler.
		/// </summary>
		protected void OnFireBusinessError(Object sender,BusinessErrorEventArgs e){
			Log.AddLog(e.ErrMsg);
		}
		#endregion
		#region 属性
		public string EMPLOYEEFEESID {
			get{return employeefeesid;}
			set{employeefeesid = value;}
		}
		public string EMPLOYEEFEESMONTH {
			get{return employeefeesmonth;}
			set{employeefeesmonth = value;}
		}
		public string EMPLOYEEID {
			get{return employeeid;}
			set{employeeid = value;}
		}
		public string WATERFEES {
			get{return waterfees;}
			set{waterfees = value;}
		}
		public string ELECFEES {
			get{return elecfees;}
			set{elecfees = value;}
		}
		public string MANAGEFEES {
			get{return managefees;}
			set{managefees = value;}
		}
		public string DESCRIPTION {
			get{return description;}
			set{description = value;}
		}
		public bool IsShowChineseColumnName {
			get{return bChinese;}
			set{bChinese = value;}
		}
		/// <summary>
		/// Same backing field as EMPLOYEEFEESID; UpdateRows sets it before each call to Delete.
		/// </summary>
		public string IDValue{
			get{return employeefeesid;}
			set {employeefeesid=value;}
		}
		public string NewID {	
			// A preset id is returned once, then a fresh one is asked for: after NewID = "A", two
			// reads give "A" and then the result of GetNewId("t_employeefees").
			get {
				if (newid==null){
					return DBAccessFactory.GetDBAccess().GetNewId("t_employeefees");}
				else{
					string strTemp=newid;
					newid=null;
					return strTemp;}}
			set{newid = value;}
		  }
		#endregion

		#region QueryByCondition
		/// <summary>
		/// strWhere is appended verbatim after WHERE, and a null or empty one selects all rows.
		/// Returns null if the query throws.
		/// </summary>
		public virtual System.Data.DataView QueryByCondition(string strWhere){
			System.Data.DataView dv = null;
			try{
				string strSql = "SELECT employeefeesid,employeefeesmonth,employeeid,waterfees,elecfees,managefees,description FROM t_employeefees";
				if(strWhere != null && strWhere.Length > 0){
					strSql += " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_employeefees");
				// Only captions change; column names stay in English, so code that indexes columns
				// by name keeps working.
				if(IsShowChineseColumnName){
					dv.Table.Columns["employeefeesid"].Caption = "员工费用编号";
					dv.Table.Columns["employeefeesmonth"].Caption = "月份";
					dv.Table.Columns["employeeid"].Caption = "员工编号";
					dv.Table.Columns["waterfees"].Caption = "水费";
					dv.Table.Columns["elecfees"].Caption = "电费";
					dv.Table.Columns["managefees"].Caption = "物业费";
					dv.Table.Columns["description"].Caption = "备注";
				}
			}catch(Exception ex){
				ProcessException("检索数据集失败", ex.Message);}
			return dv;
		}
		#endregion
		#region Retrieve
		/// <summary>
		/// Looks up the row whose key equals EMPLOYEEFEESID and copies its seven columns, in SELECT
		/// order, into the properties through ToString, so a database null becomes an empty string.
		/// Returns false when no row matches or on error, leaving the properties as they were.
		/// </summary>
		public virtual bool Retrieve(){
			bool bResult = false;
			try{
				string strSql = "SELECT employeefeesid,employeefeesmonth,employeeid,waterfees,elecfees,managefees,description FROM t_employeefees WHERE employeefeesid='" + StringConvert.ToSqlString(EMPLOYEEFEESID) + "'";
				Object[] objectArray = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(objectArray != null){
					EMPLOYEEFEESID=objectArray[0].ToString();
					EMPLOYEEFEESMONTH=objectArray[1].ToString();
					EMPLOYEEID=objectArray[2].ToString();
					WATERFEES=objectArray[3].ToString();
					ELECFEES=objectArray[4].ToString();
					MANAGEFEES=objectArray[5].ToString();
					DESCRIPTION=objectArray[6].ToString();
					bResult = true;
				}
			}catch(Exception ex){
				ProcessException("检索单条记录失败", ex.Message);}
			return bResult;
		}
		#endregion


		#region GetCountByCondition
		/// <summary>
		/// -1 means either that the query failed or that no record came back; otherwise the count
		/// is read from the first column.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere){
			int iResult = -1;
			try{
				String strSql = "SELECT COUNT(*) FROM t_employeefees";
				if(strWhere != null && strWhere.Length > 0){
					strSql += " WHERE " + strWhere;
				}
				Object[] objectArray = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(objectArray != null){
					iResult = Convert.ToInt32(objectArray[0].ToString());
				}
			}catch(Exception ex){
				ProcessException("根据条件删除记录失败", ex.Message);}
			return iResult;
		}
		#endregion

		#region Delete
		/// <summary>
		/// With no key it returns false without touching the database. Errors also become false
		/// instead of an exception, which is why UpdateRows checks the result.
		/// </summary>
		public virtual bool Delete(){
			bool bResult = false;
			if(EMPLOYEEFEESID != null && EMPLOYEEFEESID.Length>0){
				try{
					string strSql = "DELETE FROM t_employeefees WHERE employeefeesid='" + StringConvert.ToSqlString(EMPLOYEEFEESID) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult = true;
				}catch(Exception ex){
					ProcessException("删除记录失败", ex.Message);}
			}
			return bResult;
		}
		#endregion

		#region DeleteByCondition
		/// <summary>
		/// A null or empty strWhere produces a DELETE with no WHERE clause, which removes every row
		/// of t_employeefees.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere){
			bool bResult = false;
			try{
				string strSql = "DELETE FROM t_employeefees";
				if(strWhere != null && strWhere.Length > 0){
					strSql += " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult = true;
			}catch(Exception ex){
				ProcessException("根据条件删除记录失败", ex.Message);}
			return bResult;
		}
		#endregion


		#region Update
		/// <summary>
		/// Without a non-blank key the call turns into Insert. Otherwise the key goes first in SET
		/// so that each later column can be prefixed with a comma.
		/// </summary>
		public virtual bool Update(){
			bool bResult = false;
			if(EMPLOYEEFEESID != null && EMPLOYEEFEESID.Trim().Length>0){
				string strSql = "UPDATE t_employeefees SET ";
				if(EMPLOYEEFEESID != null && EMPLOYEEFEESID.Trim().Length > 0){
					strSql += "employeefeesid='" + StringConvert.ToSqlString(EMPLOYEEFEESID) + "'";
				}
				// Month, employee id and description are skipped only when null, so an empty
				// string writes ''. The three fee columns are also skipped when blank and keep
				// their stored value. Example: WATERFEES "" and DESCRIPTION "" give SET
				// employeefeesid='X',description='' WHERE employeefeesid='X'.
				if(EMPLOYEEFEESMONTH != null){
					strSql += ",";
					strSql += "employeefeesmonth='" + StringConvert.ToSqlString(EMPLOYEEFEESMONTH) + "'";
				}
				if(EMPLOYEEID != null){
					strSql += ",";
					strSql += "employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				if(WATERFEES != null && WATERFEES.Trim().Length > 0){
					strSql += ",";
					strSql += "waterfees='" + StringConvert.ToSqlString(WATERFEES) + "'";
				}
				if(ELECFEES != null && ELECFEES.Trim().Length > 0){
					strSql += ",";
					strSql += "elecfees='" + StringConvert.ToSqlString(ELECFEES) + "'";
				}
				if(MANAGEFEES != null && MANAGEFEES.Trim().Length > 0){
					strSql += ",";
					strSql += "managefees='" + StringConvert.ToSqlString(MANAGEFEES) + "'";
				}
				if(DESCRIPTION != null){
					strSql += ",";
					strSql += "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				strSql += " WHERE employeefeesid='" + StringConvert.ToSqlString(EMPLOYEEFEESID) + "'";
				try{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult = true;
				}catch(Exception ex){
					ProcessException("更新记录失败", ex.Message);}
			}else{
				bResult=Insert();	
		}
		return bResult;
	}
	#endregion
		#region UpdateRows
		/// <summary>
		/// The column list holds the names from EmployeeFeesEnColumn.Columns that exist in the
		/// view's table; other columns of the view are ignored.
		/// </summary>
		public virtual bool UpdateRows(System.Data.DataView dv){
			bool bResult = false;
			try{
				ArrayList columnsArrayList = new ArrayList();
				for(int i=0;i<EmployeeFeesEnColumn.Columns.Length;i++){
					if(dv.Table.Columns[EmployeeFeesEnColumn.Columns[i]] != null){
						columnsArrayList.Add(EmployeeFeesEnColumn.Columns[i]);
					}
				}
				// The three passes below share this transaction, and any exception in them rolls
				// all of it back through EndTransaction(false).
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// First pass, modified rows: rows with a blank key are skipped. Values are
				// trimmed, and a blank one becomes SQL null, so "  " gives waterfees=null.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSql;
				for(int i=0;i<dv.Count;i++){
					if(dv[i]["employeefeesid"].ToString().Trim().Length > 0){
						strSql = "UPDATE t_employeefees SET ";
						for(int j=0;j<columnsArrayList.Count;j++){
							if(j > 0){
								strSql += ",";
							}
							if(dv[i][columnsArrayList[j].ToString()].ToString().Trim().Length==0){
								strSql += columnsArrayList[j] + "=null";
							}else{
								strSql += columnsArrayList[j] + "='" + StringConvert.ToSqlString(dv[i][columnsArrayList[j].ToString()].ToString().Trim()) + "'";
							}
						}
						strSql += " WHERE employeefeesid='" + StringConvert.ToSqlString(dv[i]["employeefeesid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				// Second pass, added rows: a blank key is replaced with NewID in the row itself,
				// so the caller's view sees the new id. Unlike the first pass, non-blank values
				// are sent untrimmed.
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++){
					strSql = "INSERT INTO t_employeefees (";
					for(int j=0;j<columnsArrayList.Count;j++){
						if(j > 0){
							strSql += ",";
						}
						strSql += columnsArrayList[j];
					}
					strSql += ") VALUES (";
					if(dv[i]["employeefeesid"].ToString().Length==0){
						dv[i]["employeefeesid"]=NewID;
					}
					for(int j=0;j<columnsArrayList.Count;j++){
						if(j > 0){
							strSql += ",";
						}
						if(dv[i][columnsArrayList[j].ToString()].ToString().Trim().Length==0){
							strSql += "null";
						}else{
							strSql += "'" + StringConvert.ToSqlString(dv[i][columnsArrayList[j].ToString()].ToString()) + "'";
						}
					}
					strSql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				// Third pass, deleted rows: a DataRowView over a deleted row reads its original
				// values, so the key is still readable. Each call overwrites this object's
				// EMPLOYEEFEESID. Delete reports failure as false, so the throw is what forces the
				// rollback.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++){
					IDValue = dv[i]["employeefeesid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}	
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult = true;
			}catch(Exception ex){
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
			// The filter is restored whether or not the passes succeeded. Row changes are not
			// accepted here, so the view still reports the same changes afterwards.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bResult;
		}
		#endregion

		#region Insert
		/// <summary>
		/// The key is always replaced with NewID, so an EMPLOYEEFEESID set by the caller is dropped
		/// unless it was passed in through NewID. The same null and blank rules as in Update decide
		/// which columns appear.
		/// </summary>
		public virtual bool Insert(){
			bool bResult = false;
			EMPLOYEEFEESID = NewID;
			string strFieldSql = "INSERT INTO t_employeefees(";
			string strValueSql = ") VALUES (";
			if(EMPLOYEEFEESID != null && EMPLOYEEFEESID.Trim().Length > 0){
				strFieldSql += "employeefeesid";
				strValueSql += "'" + StringConvert.ToSqlString(EMPLOYEEFEESID) + "'";
			}
			if(EMPLOYEEFEESMONTH != null){
				strFieldSql += ",";
				strValueSql += ",";
				strFieldSql += "employeefeesmonth";
				strValueSql += "'" + StringConvert.ToSqlString(EMPLOYEEFEESMONTH) + "'";
			}
			if(EMPLOYEEID != null){
				strFieldSql += ",";
				strValueSql += ",";
				strFieldSql += "employeeid";
				strValueSql += "'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if(WATERFEES != null && WATERFEES.Trim().Length > 0){
				strFieldSql += ",";
				strValueSql += ",";
				strFieldSql += "waterfees";
				strValueSql += "'" + StringConvert.ToSqlString(WATERFEES) + "'";
			}
			if(ELECFEES != null && ELECFEES.Trim().Length > 0){
				strFieldSql += ",";
				strValueSql += ",";
				strFieldSql += "elecfees";
				strValueSql += "'" + StringConvert.ToSqlString(ELECFEES) + "'";
			}
			if(MANAGEFEES != null && MANAGEFEES.Trim().Length > 0){
				strFieldSql += ",";
				strValueSql += ",";
				strFieldSql += "managefees";
				strValueSql += "'" + StringConvert.ToSqlString(MANAGEFEES) + "'";
			}
			if(DESCRIPTION != null){
				strFieldSql += ",";
				strValueSql += ",";
				strFieldSql += "description";
				strValueSql += "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			// Joins both halves, e.g. INSERT INTO t_employeefees(employeefeesid,employeeid) VALUES
			// ('N1','E7') when only those two values are set.
			strFieldSql += strValueSql + ")";
			try{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strFieldSql);
				bResult = true;
			}catch(Exception ex){
				ProcessException("插入记录失败", ex.Message);}
			return bResult;
		}
		#endregion

		#region InsertRows
		/// <summary>
		/// Inserts every row visible under dv's current RowStateFilter, whatever its row state,
		/// with the same column list and blank-to-null rules as UpdateRows. A null or empty key
		/// gets NewID written back into the row, and one failed insert rolls back all of them.
		/// </summary>
		public virtual bool InsertRows(System.Data.DataView dv){
			bool bResult = false;
			try{
				ArrayList columnsArrayList = new ArrayList();
				for(int i=0;i<EmployeeFeesEnColumn.Columns.Length;i++){
					if(dv.Table.Columns[EmployeeFeesEnColumn.Columns[i]] != null){
						columnsArrayList.Add(EmployeeFeesEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSql;
				for(int i=0;i<dv.Count;i++){
					strSql = "INSERT INTO t_employeefees (";
					for(int j=0;j<columnsArrayList.Count;j++){
						if(j > 0){
							strSql += ",";
						}
						strSql += columnsArrayList[j];
					}
					strSql += ") VALUES (";
					if(dv[i]["employeefeesid"]== null || dv[i]["employeefeesid"].ToString().Length==0){
						dv[i]["employeefeesid"]=NewID;
					}
					for(int j=0;j<columnsArrayList.Count;j++){
						if(j > 0){
							strSql += ",";
						}
						if(dv[i][columnsArrayList[j].ToString()].ToString().Trim().Length==0){
							strSql += "null";
						}else{
							strSql += "'" + StringConvert.ToSqlString(dv[i][columnsArrayList[j].ToString()].ToString()) + "'";
						}
					}
					strSql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult = true;
			}catch(Exception ex){
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}
			return bResult;
		}
		#endregion
} }
