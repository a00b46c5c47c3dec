/*
 * Maps one row of table t_positionfactorref onto four string properties and builds SQL text by
 * concatenation to select, count, insert, update and delete rows. It works either on one record
 * through the properties or on many through a DataView. The key field is shared by
 * POSITIONFACTORREFID and IDValue, and NewID supplies keys for inserts, either a value the caller
 * set once or one asked from the database. Each database call goes through
 * DBAccessFactory.GetDBAccess(null), and the two batch methods wrap their statements in its
 * transaction. Errors inside each method's try block are caught, reported through ProcessException
 * and turned into a return of false, null or -1.
 */
using System;
using System.Data;

using etier.db;
using etier.business;
using etier.business.common;
using etier.util;

using hr.business.bi;
namespace hr.business.bo {

	/// <summary>
	/// 默认的 岗薪系数表 业务对象
	/// </summary>
	public class DefaultPositionFactorRefBO : DefaultPositionFactorRefBI {

		#region 属性定义
		public string POSITIONFACTORREFID {
			set {positionfactorrefid = value;}
		    get {return positionfactorrefid;}
		}
		public string FACTORNAME {
			set {factorname = value;}
		    get {return factorname;}
		}
		public string POSITIONPAY {
			set {positionpay = value;}
		    get {return positionpay;}
		}
		public string DESCRIPTION {
			set {description = value;}
		    get {return description;}
		}

		#endregion


		#region 构造及初始化
		public DefaultPositionFactorRefBO() {
			// Subscribing the logging handler here gives ProcessException a handler to invoke;
			// raising an event with no subscribers would throw NullReferenceException.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError); 
		}
		
		//抛出异常
		protected void ProcessException(string strOperateInfo,string strErrMsg){
			// The event arguments take the error message first and the operation text second, the
			// reverse of this method's parameters; the default handler logs only the message.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		//默认出错处理
		protected void OnFireBusinessError(Object sender,BusinessErrorEventArgs e){
			//记录到错误日志中
			Log.AddLog (e.ErrMsg);
		}
		
		#endregion

		#region 事件定义
		public event BusinessErrorEventHandler FireBusinessError;
		#endregion 

		
		#region 保密变量定义

		private String positionfactorrefid;
		private String factorname;
		private String positionpay;
		private String description;
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns this
		/// off.
		/// </summary>
		private bool   bChinese = true;

		#endregion

		#region BusinessInterface接口实现
        
		/// <summary>
		/// 对象的主键值，外部程序不需要处理数据转换
		/// </summary>
		public String IDValue{
			// Shares the backing field with POSITIONFACTORREFID, which is how UpdateRows hands
			// each deleted row's key to Delete.
			set {positionfactorrefid = value;}
			get {return positionfactorrefid;}			
		}

		/// <summary>
		/// 是否显示中文列名，如果要显示中文列名则返回true，否则返回false。
		/// </summary>
		public bool IsShowChineseColumnName{
			set {bChinese = value;}
			get{ return bChinese;}
		}

		#endregion 

		/// <summary>
		/// Holds a key set by a caller for the next insert; null means the next read asks the
		/// database.
		/// </summary>
		private String newid = null;

		//如果没有设置NewID则由系统分配，否则返回手工设置值
		public virtual String NewID{ 
			set{ newid = value;}
			get{
				// A set value is used once: after NewID = "X", the first read returns "X" and
				// clears the field, and the next read calls GetNewId for t_positionfactorref
				// again.
				if (newid == null){
                    return DBAccessFactory.GetDBAccess(null).GetNewId("t_positionfactorref");
				}else{
					String tRet = newid;
					newid = null;
					return tRet;
				}
			}
		}

		/// <summary>
		/// 根据输入条件检索数据并提供一个DataView对象给调用者
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere) {
			DataView dv = null;
			try {
				string strSQL = "SELECT positionfactorrefid,factorname,positionpay,description FROM " + "t_positionfactorref";
					// strWhere is appended verbatim after WHERE, so it must be a complete SQL
					// condition; null or empty selects every row.
					if(strWhere != null && strWhere.Length > 0){
						strSQL += " WHERE "+ strWhere ;
					}
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSQL,"t_positionfactorref");
				// Only Caption changes; ColumnName stays the database name, which is what the
				// batch methods look columns up by.
				if (IsShowChineseColumnName){
					dv.Table.Columns["positionfactorrefid"].Caption = "岗薪系数编号";
					dv.Table.Columns["factorname"].Caption = "岗薪系数名称";
					dv.Table.Columns["positionpay"].Caption = "岗位薪资";
					dv.Table.Columns["description"].Caption = "备注";
				}
			} catch (Exception e) {
				ProcessException("检索数据集失败",e.Message);
			}
			// Null when the query fails.
			return dv;
		}

		/// <summary>
		/// 根据POSITIONFACTORREFID=POSITIONFACTORREFID检索一条记录
		/// 并将内容填入类的属性中
		/// </summary>
		public virtual bool Retrieve() {
			bool bRet = false;
			try {
				string strSQL = "SELECT positionfactorrefid,factorname,positionpay,description FROM " + "t_positionfactorref"
				 + " WHERE positionfactorrefid='" + StringConvert.ToSqlString(POSITIONFACTORREFID) + "'";
				object[] values = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSQL);
				// A null result means no row matched, so the properties keep their old values and
				// false is returned; a database null in a column becomes an empty string through
				// ToString.
				if (values != null) {
					POSITIONFACTORREFID = values[0].ToString();
					FACTORNAME = values[1].ToString();
					POSITIONPAY = values[2].ToString();
					DESCRIPTION = values[3].ToString();
					bRet = true;
				}
			} catch (Exception e) {
				ProcessException("检索单条记录失败",e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// 根据输入条件检索数据记录个数
		/// </summary>
		public virtual int GetCountByCondition(string strWhere) {
			try {
				string strSQL = "SELECT COUNT(*) FROM " + "t_positionfactorref";
					if(strWhere != null && strWhere.Length > 0){
						strSQL += " WHERE "+ strWhere ;
					}				
				object[] cols = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSQL);
				// The count is the first column of the single record; -1 means the query failed or
				// gave no record, so callers must not read it as zero.
				if (cols != null)
					return Convert.ToInt32(cols[0].ToString());
			} catch (Exception e) {
				ProcessException("根据条件删除记录失败",e.Message);
			} 
			return -1;
		}

		/// <summary>
		/// 根据POSITIONFACTORREFID=POSITIONFACTORREFID删除一条记录
		/// </summary>
		public virtual bool Delete() {
			bool bRet = false;
			// Without a key nothing is sent and false is returned; a DELETE that matches no row
			// still returns true, since success here only means the statement ran.
			if (POSITIONFACTORREFID != null && POSITIONFACTORREFID.Length>0) {
				try {
					string strSQL = "DELETE FROM " + "t_positionfactorref" + " WHERE positionfactorrefid='" + StringConvert.ToSqlString(POSITIONFACTORREFID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery (strSQL);
					bRet = true;
				} catch (Exception e) {
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bRet;
		}

		/// <summary>
		/// 根据输入条件删除记录
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere) {
			bool bRet = false;

			try {
				string strSQL = "DELETE FROM " + "t_positionfactorref";
					if(strWhere != null && strWhere.Length>0){
						strSQL += " WHERE "+ strWhere ;
					}
					// An empty strWhere deletes every row in the table.
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				bRet = true;
			} catch (Exception e) {
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// 根据POSITIONFACTORREFID=POSITIONFACTORREFID更新一条记录
		/// </summary>
		public virtual bool Update() {
			bool bRet = false;
			// A blank key turns the update into Insert, which takes a fresh key from NewID.
			if (POSITIONFACTORREFID != null && POSITIONFACTORREFID.Trim().Length != 0){			
				//生成SQL语句段，应考虑传入为空的情况
				string strSQL;
				strSQL = "UPDATE t_positionfactorref SET ";
	
				// Always true inside this branch, so the SET list always starts with the key
				// column without a comma and every later column can prepend one.
				if(POSITIONFACTORREFID != null && POSITIONFACTORREFID.Trim().Length > 0){
					strSQL += "positionfactorrefid='" + StringConvert.ToSqlString(POSITIONFACTORREFID) + "'";
				}
								// FACTORNAME and DESCRIPTION are written whenever non-null, so an
								// empty string stores an empty value, while a blank POSITIONPAY is
								// left out and the stored pay stays as it was. Example: name set,
								// pay blank, description null gives a SET list of
								// positionfactorrefid and factorname only.
								if(FACTORNAME != null){
					strSQL += ",";
					strSQL += "factorname='"+ StringConvert.ToSqlString(FACTORNAME) +"'";
				}
				if(POSITIONPAY != null && POSITIONPAY.Trim().Length > 0){
					strSQL += ",";
					strSQL += "positionpay='" + StringConvert.ToSqlString(POSITIONPAY) + "'";
				}
				if(DESCRIPTION != null){
					strSQL += ",";
					strSQL += "description='"+ StringConvert.ToSqlString(DESCRIPTION) +"'";
				}
				strSQL += " WHERE positionfactorrefid='" + StringConvert.ToSqlString(POSITIONFACTORREFID) + "'";
			
				try {
                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
					bRet = true;
				} catch (Exception e) {
					ProcessException("更新记录失败",e.Message);
				}
			}else{
				bRet = Insert();
			}
			return bRet;
		}

		/// <summary>
		/// 根据DataView批量修改记录，要求视图中包含POSITIONFACTORREFID列，依据POSITIONFACTORREFID
		/// 更新记录。
		/// </summary>
		public virtual bool UpdateRows(DataView dv) {
			bool bRet = false;
			try {
				//构造修改项目
				System.Collections.ArrayList fieldValue = new System.Collections.ArrayList();
				int i;
				// Only names both listed in PositionFactorRefEnColumn.Columns and present in the
				// view are written, in the list's order; the column collection returns null for a
				// missing name.
				for ( i=0 ;i<PositionFactorRefEnColumn.Columns.Length; i++ ){
					if (dv.Table.Columns[PositionFactorRefEnColumn.Columns[i]]!=null) {
						fieldValue.Add(PositionFactorRefEnColumn.Columns[i]);
					}
				}
			
                // Updates, inserts and deletes below all run in one transaction, so a failure in
                // any of them ends it with false instead of true.
                DBAccessFactory.GetDBAccess(null).BeginTransaction();
				
				//修改已有记录			
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;	
				// ModifiedCurrent shows edited rows with their current values; rows whose key is
				// blank are skipped.
				for (int j=0;j<dv.Count;j++){
					if (dv[j]["positionfactorrefid"].ToString().Trim().Length != 0) {
						string strSQL= "UPDATE t_positionfactorref SET ";
						for (i= 0; i<fieldValue.Count;i++){
							if (i>0) strSQL+= ",";
							// A value that trims to empty is written as SQL null, otherwise the
							// trimmed text is written.
							if (dv[j][fieldValue[i].ToString()].ToString().Trim().Length == 0)
								strSQL+= fieldValue[i] + "=null";
							else
								strSQL+= fieldValue[i] + "='" + StringConvert.ToSqlString(dv[j][fieldValue[i].ToString()].ToString().Trim()) + "'";						 
						}
						// The WHERE uses the row's current key value, the same value the SET list
						// writes back.
						strSQL += " WHERE positionfactorrefid='" + StringConvert.ToSqlString(dv[j]["positionfactorrefid"].ToString()) + "'";
                        DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
					}
				}

				//新增记录
				dv.RowStateFilter = DataViewRowState.Added;
				for (int j=0;j<dv.Count;j++){
					string strSQL = "INSERT INTO t_positionfactorref (" ;
					for (i= 0; i<fieldValue.Count;i++){
						if (i>0) strSQL+= ",";
						strSQL+= fieldValue[i];	 
					}
					strSQL+=")"+ " VALUES (";
					// A missing key is filled from NewID and written into the row before the
					// values are read, so the key column carries the new id; only the first added
					// row can use a NewID set by a caller.
					if (dv[j]["positionfactorrefid"].ToString().Length==0){
						dv[j]["positionfactorrefid"] = NewID;
					}
					for (i= 0; i<fieldValue.Count;i++){
						if(i>0) strSQL+= ",";
						if (dv[j][fieldValue[i].ToString()].ToString().Trim().Length == 0)
							strSQL+= "null";
						else
							strSQL+= "'" + StringConvert.ToSqlString(dv[j][fieldValue[i].ToString()].ToString()) + "'";						 
					}
					strSQL+=")";
                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				}
				
				//删除记录
				dv.RowStateFilter = DataViewRowState.Deleted;
				// Under the Deleted filter the row views expose original values, so the key read
				// is the one the row had before deletion.
				for (int j=0;j<dv.Count;j++){
					IDValue = dv[j]["positionfactorrefid"].ToString();
					// Delete reports its own error and returns false instead of throwing, so this
					// throw is what reaches the catch that ends the transaction with false.
					if (!Delete()) throw new Exception("删除记录失败");
				}
                DBAccessFactory.GetDBAccess(null).EndTransaction(true);

                // Run only after the transaction ends with true, this clears the Added, Modified
                // and Deleted states so a later call does not send the same rows again; after a
                // failure the states stay for a retry.
                dv.Table.AcceptChanges();
                bRet = true;
			} catch (Exception e) { 
                DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs after both success and failure, leaving the view showing all current rows.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bRet;
		}

		/// <summary>
		/// 插入一条记录
		/// </summary>
		public virtual bool Insert(){
			//若不传入ID值，则由对象为其设置ID值方式有：手工赋值、由DB产生、由业务逻辑计算
			POSITIONFACTORREFID = NewID;
			
			bool bRet = false;
			//生成SQL语句段，应考虑传入为空的情况
			string strSQL1,strSQL2;
			strSQL1 = "INSERT INTO t_positionfactorref(" ;
			strSQL2 = ") VALUES (";
	
			// Insert has already replaced any key in POSITIONFACTORREFID with NewID; the key goes
			// first without a comma and each later column adds a comma to both the column list and
			// the value list, keeping them aligned.
			if(POSITIONFACTORREFID != null && POSITIONFACTORREFID.Trim().Length > 0){
				strSQL1 += "positionfactorrefid";
				strSQL2 += "'" + StringConvert.ToSqlString(POSITIONFACTORREFID) + "'";
			}
						// Same inclusion rules as Update: name and description when non-null, pay
						// only when not blank; an omitted column is left out of the INSERT
						// entirely.
						if(FACTORNAME != null){
				strSQL1 += ",";
				strSQL2 += ",";
				strSQL1 += "factorname";
				strSQL2 += "'"+ StringConvert.ToSqlString(FACTORNAME) +"'";
			}
			if(POSITIONPAY != null && POSITIONPAY.Trim().Length > 0){
				strSQL1 += ",";
				strSQL2 += ",";
				strSQL1 += "positionpay";
				strSQL2 += "'" + StringConvert.ToSqlString(POSITIONPAY) + "'";
			}
			if(DESCRIPTION != null){
				strSQL1 += ",";
				strSQL2 += ",";
				strSQL1 += "description";
				strSQL2 += "'"+ StringConvert.ToSqlString(DESCRIPTION) +"'";
			}
			
			// Joining the two halves gives INSERT INTO t_positionfactorref(columns) VALUES
			// (values).
			string strSQL = strSQL1 + strSQL2 + ")";
			try
			{
                DBAccessFactory.GetDBAccess(null).ExecNonQuery (strSQL);
				bRet = true;
			} catch (Exception e)  {
				ProcessException("插入记录失败",e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// 根据DataView批量插入记录，要求视图中包含POSITIONFACTORREFID列。
		/// </summary>
		public virtual bool InsertRows(DataView dv) {
			bool bRet = false;
			try {
				System.Collections.ArrayList fieldValue = new System.Collections.ArrayList();
				// Unlike UpdateRows, this ignores row state and inserts every row the view shows
				// under its current filter.
				for ( int i=0 ;i<PositionFactorRefEnColumn.Columns.Length; i++ ){
					if (dv.Table.Columns[PositionFactorRefEnColumn.Columns[i]]!=null) {
						fieldValue.Add( PositionFactorRefEnColumn.Columns[i]);
					}
				}
				
												
                DBAccessFactory.GetDBAccess(null).BeginTransaction();

				//新增记录
			    {
			    	for (int j=0; j < dv.Count; j++){
						string strSQL = "INSERT INTO t_positionfactorref (" ;
						for (int i=0; i < fieldValue.Count;i++){
							if (i>0) strSQL+= ",";
							strSQL+= fieldValue[i];	 
						}
                        strSQL += ") VALUES (";
						// A DBNull key also prints as an empty string, so the length test catches
						// it as well.
						if (dv[j]["positionfactorrefid"]==null || dv[j]["positionfactorrefid"].ToString().Length == 0){
							dv[j]["positionfactorrefid"] = NewID;
						}
						for (int i=0; i < fieldValue.Count;i++){
							if(i>0) strSQL+= ",";
							if (dv[j][fieldValue[i].ToString()].ToString().Trim().Length == 0)
								strSQL+= "null";
							else
								strSQL+= "'" + StringConvert.ToSqlString(dv[j][fieldValue[i].ToString()].ToString()) + "'";						 
						}
						strSQL+=")";
                        DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
			    	}
				}
                DBAccessFactory.GetDBAccess(null).EndTransaction(true);

                // Marks the inserted rows unchanged so a later UpdateRows on the same table does
                // not insert them again.
                dv.Table.AcceptChanges();
                bRet = true;
			} catch (Exception e) { 
                DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
		return bRet;
		}

	}
}
