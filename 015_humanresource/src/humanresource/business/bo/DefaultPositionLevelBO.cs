/*
 * Maps one row of table t_positionlevel, a level with name, bottom and top salary level, base
 * salary and description, onto six string properties and turns them into SQL text. Single-record
 * work goes through the properties: Retrieve fills them from the key, Update writes them back or
 * falls through to Insert when the key is blank, and Delete removes by key. Batch work reads a
 * DataView: UpdateRows sends edited, added and deleted rows in that order inside one transaction,
 * and InsertRows sends every visible row. NewID and the positionlevelid field that POSITIONLEVELID
 * and IDValue share link the two paths. Errors in each try block go to FireBusinessError, whose
 * default handler logs them, and the method returns false, null or -1.
 */
using System;
using System.Data;

using etier.db;
using etier.business;
using etier.business.common;
using etier.util;


using humanresource.business.bi;
namespace humanresource.business.bo {

	/// <summary>
	/// 默认的 岗级表 业务对象
	/// </summary>
	public class DefaultPositionLevelBO : DefaultPositionLevelBI {

		#region 属性定义
		public string POSITIONLEVELID {
			set {positionlevelid = value;}
		    get {return positionlevelid;}
		}
		public string POSITIONLEVELNAME {
			set {positionlevelname = value;}
		    get {return positionlevelname;}
		}
		public string BOTTOMSALARYLEVEL {
			set {bottomsalarylevel = value;}
		    get {return bottomsalarylevel;}
		}
		public string TOPSALARYLEVEL {
			set {topsalarylevel = value;}
		    get {return topsalarylevel;}
		}
		public string BASESALARY {
			set {basesalary = value;}
		    get {return basesalary;}
		}
		public string DESCRIPTION {
			set {description = value;}
		    get {return description;}
		}

		#endregion


		#region 构造及初始化
		public DefaultPositionLevelBO() {
			// The constructor hooks the log handler so the event invoked by ProcessException is
			// never left without a subscriber by default.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError); 
		}
		
		//抛出异常
		protected void ProcessException(string strOperateInfo,string strErrMsg){
			// Message goes first and operation text second into the event arguments; only the
			// message reaches the log.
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

		private String positionlevelid;
		private String positionlevelname;
		private String bottomsalarylevel;
		private String topsalarylevel;
		private String basesalary;
		private String description;
		/// <summary>
		/// True by default; read by QueryByCondition to decide on Chinese captions.
		/// </summary>
		private bool   bChinese = true;

		#endregion

		#region BusinessInterface接口实现
        
		/// <summary>
		/// 对象的主键值，外部程序不需要处理数据转换
		/// </summary>
		public String IDValue{
			// Same backing field as POSITIONLEVELID, so setting IDValue changes the key Retrieve,
			// Delete and Update use.
			set {positionlevelid = value;}
			get {return positionlevelid;}			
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
		/// A one-shot key for the next insert; null means keys come from the database.
		/// </summary>
		private String newid = null;

		//如果没有设置NewID则由系统分配，否则返回手工设置值
		public virtual String NewID{ 
			set{ newid = value;}
			get{
				// Reading NewID consumes a set value: set "A", read once to get "A", and the
				// following read calls GetNewId for t_positionlevel.
				if (newid == null){
                    return DBAccessFactory.GetDBAccess(null).GetNewId("t_positionlevel");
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
				string strSQL = "SELECT positionlevelid,positionlevelname,bottomsalarylevel,topsalarylevel,basesalary,description FROM t_positionlevel";
					// The condition text is placed after WHERE as given; null or empty returns the
					// whole table.
					if(strWhere != null && strWhere.Length > 0){
						strSQL += " WHERE "+ strWhere ;
					}
                dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSQL, "t_positionlevel");
				// Captions are for display only; column names stay in the database form the batch
				// methods depend on.
				if (IsShowChineseColumnName){
					dv.Table.Columns["positionlevelid"].Caption = "岗级编号";
					dv.Table.Columns["positionlevelname"].Caption = "岗级名称";
					dv.Table.Columns["bottomsalarylevel"].Caption = "薪级下限";
					dv.Table.Columns["topsalarylevel"].Caption = "薪级上限";
					dv.Table.Columns["basesalary"].Caption = "基本工资参考";
					dv.Table.Columns["description"].Caption = "备注";
				}
			} catch (Exception e) {
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}

		/// <summary>
		/// 根据POSITIONLEVELID=POSITIONLEVELID检索一条记录
		/// 并将内容填入类的属性中
		/// </summary>
		public virtual bool Retrieve() {
			bool bRet = false;
			try {
				string strSQL = "SELECT positionlevelid,positionlevelname,bottomsalarylevel,topsalarylevel,basesalary,description FROM " + "t_positionlevel"
				 + " WHERE positionlevelid='" + StringConvert.ToSqlString(POSITIONLEVELID) + "'";
                object[] values = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSQL);
				// No matching row leaves the properties untouched and returns false; database
				// nulls become empty strings.
				if (values != null) {
					POSITIONLEVELID = values[0].ToString();
					POSITIONLEVELNAME = values[1].ToString();
					BOTTOMSALARYLEVEL = values[2].ToString();
					TOPSALARYLEVEL = values[3].ToString();
					BASESALARY = values[4].ToString();
					DESCRIPTION = values[5].ToString();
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
				string strSQL = "SELECT COUNT(*) FROM " + "t_positionlevel";
					if(strWhere != null && strWhere.Length > 0){
						strSQL += " WHERE "+ strWhere ;
					}				
                object[] cols = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSQL);
				// -1 marks a failed query or a missing record and is not a valid count.
				if (cols != null)
					return Convert.ToInt32(cols[0].ToString());
			} catch (Exception e) {
				ProcessException("根据条件删除记录失败",e.Message);
			} 
			return -1;
		}

		/// <summary>
		/// 根据POSITIONLEVELID=POSITIONLEVELID删除一条记录
		/// </summary>
		public virtual bool Delete() {
			bool bRet = false;
			// A null or empty key sends nothing and returns false; true only means the DELETE ran,
			// not that a row was removed.
			if (POSITIONLEVELID != null && POSITIONLEVELID.Length>0) {
				try {
					string strSQL = "DELETE FROM " + "t_positionlevel" + " WHERE positionlevelid='" + StringConvert.ToSqlString(POSITIONLEVELID) + "'";
                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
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
				string strSQL = "DELETE FROM " + "t_positionlevel";
					if(strWhere != null && strWhere.Length>0){
						strSQL += " WHERE "+ strWhere ;
					}
                    // With no condition this empties the whole table.
                    DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				bRet = true;
			} catch (Exception e) {
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// 根据POSITIONLEVELID=POSITIONLEVELID更新一条记录
		/// </summary>
		public virtual bool Update() {
			bool bRet = false;
			// A blank key is not an update target, so the object is inserted instead under a key
			// from NewID.
			if (POSITIONLEVELID != null && POSITIONLEVELID.Trim().Length != 0){			
				//生成SQL语句段，应考虑传入为空的情况
				string strSQL;
				strSQL = "UPDATE t_positionlevel SET ";
	
				// This test repeats the outer one and always passes here, which is why the key
				// column can open the SET list with no leading comma.
				if(POSITIONLEVELID != null && POSITIONLEVELID.Trim().Length > 0){
					strSQL += "positionlevelid='" + StringConvert.ToSqlString(POSITIONLEVELID) + "'";
				}
								// Name and description are sent whenever non-null, including as
								// empty strings; the three salary fields are sent only when not
								// blank, so a blank value keeps what is stored. Example: only
								// BASESALARY set to " " and the rest null gives SET
								// positionlevelid alone.
								if(POSITIONLEVELNAME != null){
					strSQL += ",";
					strSQL += "positionlevelname='"+ StringConvert.ToSqlString(POSITIONLEVELNAME) +"'";
				}
				if(BOTTOMSALARYLEVEL != null && BOTTOMSALARYLEVEL.Trim().Length > 0){
					strSQL += ",";
					strSQL += "bottomsalarylevel='" + StringConvert.ToSqlString(BOTTOMSALARYLEVEL) + "'";
				}
				if(TOPSALARYLEVEL != null && TOPSALARYLEVEL.Trim().Length > 0){
					strSQL += ",";
					strSQL += "topsalarylevel='" + StringConvert.ToSqlString(TOPSALARYLEVEL) + "'";
				}
				if(BASESALARY != null && BASESALARY.Trim().Length > 0){
					strSQL += ",";
					strSQL += "basesalary='" + StringConvert.ToSqlString(BASESALARY) + "'";
				}
				if(DESCRIPTION != null){
					strSQL += ",";
					strSQL += "description='"+ StringConvert.ToSqlString(DESCRIPTION) +"'";
				}
				strSQL += " WHERE positionlevelid='" + StringConvert.ToSqlString(POSITIONLEVELID) + "'";
			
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
		/// 根据DataView批量修改记录，要求视图中包含POSITIONLEVELID列，依据POSITIONLEVELID
		/// 更新记录。
		/// </summary>
		public virtual bool UpdateRows(DataView dv) {
			bool bRet = false;
			try {
				//构造修改项目
				System.Collections.ArrayList fieldValue = new System.Collections.ArrayList();
				int i;
				for ( i=0 ;i<PositionLevelEnColumn.Columns.Length; i++ ){
					// The key column is kept out of the list so the SET clause never rewrites it
					// and the INSERT below can place it first by hand.
					if (PositionLevelEnColumn.Columns[i] != "positionlevelid" && dv.Table.Columns[PositionLevelEnColumn.Columns[i]]!=null) {
						fieldValue.Add(PositionLevelEnColumn.Columns[i]);
					}
				}
			
                // Everything up to EndTransaction(true) shares one transaction; an exception
                // anywhere ends it with false.
                DBAccessFactory.GetDBAccess(null).BeginTransaction();
				
				//修改已有记录			
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;	
				for (int j=0;j<dv.Count;j++){
					// Edited rows with a blank key are skipped rather than sent.
					if (dv[j]["positionlevelid"].ToString().Trim().Length != 0) {
						string strSQL= "UPDATE t_positionlevel SET ";
						for (i= 0; i<fieldValue.Count;i++){
							if (i>0) strSQL+= ",";
							// Each listed column is written, blank ones as SQL null and others as
							// trimmed, quoted text.
							if (dv[j][fieldValue[i].ToString()].ToString().Trim().Length == 0)
								strSQL+= fieldValue[i] + "=null";
							else
								strSQL+= fieldValue[i] + "='" + StringConvert.ToSqlString(dv[j][fieldValue[i].ToString()].ToString().Trim()) + "'";						 
						}
						// Rows are matched on their current key value.
						strSQL += " WHERE positionlevelid='" + StringConvert.ToSqlString(dv[j]["positionlevelid"].ToString()) + "'";
                        DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
					}
				}

				//新增记录
				dv.RowStateFilter = DataViewRowState.Added;
				for (int j=0;j<dv.Count;j++){
					// The key always opens the column list, so each other column prepends a comma.
					// Example: a view with positionlevelid and positionlevelname gives INSERT INTO
					// t_positionlevel (positionlevelid,positionlevelname).
					string strSQL = "INSERT INTO t_positionlevel (positionlevelid" ;
					for (i= 0; i<fieldValue.Count;i++){
						strSQL+= ",";
						strSQL+= fieldValue[i];	 
					}
					// An empty key is filled from NewID and stored in the row, so the DataTable
					// and the database hold the same id.
					if (dv[j]["positionlevelid"].ToString().Length==0){
						dv[j]["positionlevelid"] = NewID;
					}
					// The key value is always quoted, never null, matching its fixed first place
					// in the column list.
					strSQL+=") VALUES ('"+ StringConvert.ToSqlString(dv[j]["positionlevelid"].ToString()) + "'";
					for (i= 0; i<fieldValue.Count;i++){
						strSQL+= ",";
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
				// Deleted rows show their original values here, so the key read is the one stored
				// in the database.
				for (int j=0;j<dv.Count;j++){
					IDValue = dv[j]["positionlevelid"].ToString();
					// Delete swallows its own exception and returns false, so this throw is needed
					// to abort the batch and end the transaction with false.
					if(!Delete()) throw new Exception("删除记录失败");
				}
                DBAccessFactory.GetDBAccess(null).EndTransaction(true);

                // After success the row states are cleared and deleted rows leave the table; after
                // a failure they stay so the same view can be sent again.
                dv.Table.AcceptChanges();
                bRet = true;
			} catch (Exception e) { 
                DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Reached on both paths; resets the filter that the three passes above changed.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bRet;
		}

		/// <summary>
		/// 插入一条记录
		/// </summary>
		public virtual bool Insert(){
			//若不传入ID值，则由对象为其设置ID值方式有：手工赋值、由DB产生、由业务逻辑计算
			POSITIONLEVELID = NewID;
			
			bool bRet = false;
			//生成SQL语句段，应考虑传入为空的情况
			string strSQL1,strSQL2;
			strSQL1 = "INSERT INTO t_positionlevel(" ;
			strSQL2 = ") VALUES (";
	
			// Insert has just overwritten POSITIONLEVELID with NewID; the key leads both lists
			// without a comma and every later field adds one to each list so columns and values
			// stay paired.
			if(POSITIONLEVELID != null && POSITIONLEVELID.Trim().Length > 0){
				strSQL1 += "positionlevelid";
				strSQL2 += "'" + StringConvert.ToSqlString(POSITIONLEVELID) + "'";
			}
						// Name and description are included when non-null; the salary fields only
						// when not blank, otherwise they are missing from the INSERT.
						if(POSITIONLEVELNAME != null){
				strSQL1 += ",";
				strSQL2 += ",";
				strSQL1 += "positionlevelname";
				strSQL2 += "'"+ StringConvert.ToSqlString(POSITIONLEVELNAME) +"'";
			}
			if(BOTTOMSALARYLEVEL != null && BOTTOMSALARYLEVEL.Trim().Length > 0){
				strSQL1 += ",";
				strSQL2 += ",";
				strSQL1 += "bottomsalarylevel";
				strSQL2 += "'" + StringConvert.ToSqlString(BOTTOMSALARYLEVEL) + "'";
			}
			if(TOPSALARYLEVEL != null && TOPSALARYLEVEL.Trim().Length > 0){
				strSQL1 += ",";
				strSQL2 += ",";
				strSQL1 += "topsalarylevel";
				strSQL2 += "'" + StringConvert.ToSqlString(TOPSALARYLEVEL) + "'";
			}
			if(BASESALARY != null && BASESALARY.Trim().Length > 0){
				strSQL1 += ",";
				strSQL2 += ",";
				strSQL1 += "basesalary";
				strSQL2 += "'" + StringConvert.ToSqlString(BASESALARY) + "'";
			}
			if(DESCRIPTION != null){
				strSQL1 += ",";
				strSQL2 += ",";
				strSQL1 += "description";
				strSQL2 += "'"+ StringConvert.ToSqlString(DESCRIPTION) +"'";
			}
			
			// The column half and value half join into one INSERT statement.
			string strSQL = strSQL1 + strSQL2 + ")";
			try
			{
                DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				bRet = true;
			} catch (Exception e)  {
				ProcessException("插入记录失败",e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// 根据DataView批量插入记录，要求视图中包含POSITIONLEVELID列。
		/// </summary>
		public virtual bool InsertRows(DataView dv) {
			bool bRet = false;
			try {
				System.Collections.ArrayList fieldValue = new System.Collections.ArrayList();
				// Unlike UpdateRows, the key is not excluded here, so it is written from the list
				// like any other column and only when the view has it.
				for ( int i=0 ;i<PositionLevelEnColumn.Columns.Length; i++ ){
					if (dv.Table.Columns[PositionLevelEnColumn.Columns[i]]!=null) {
						fieldValue.Add( PositionLevelEnColumn.Columns[i]);
					}
				}
				
												
                DBAccessFactory.GetDBAccess(null).BeginTransaction();

				//新增记录
			    {
			    	// All rows visible under the view's current filter are inserted, whatever
			    	// their row state.
			    	for (int j=0; j < dv.Count; j++){
						string strSQL = "INSERT INTO t_positionlevel (" ;
						for (int i=0; i < fieldValue.Count;i++){
							if (i>0) strSQL+= ",";
							strSQL+= fieldValue[i];	 
						}
						strSQL+=") VALUES (";
						// The null check and the length test together cover a missing key, since
						// DBNull prints as an empty string.
						if (dv[j]["positionlevelid"]==null || dv[j]["positionlevelid"].ToString().Length == 0){
							dv[j]["positionlevelid"] = NewID;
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

                // Clears row states after a successful batch so those rows are not inserted again
                // by a later call.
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
