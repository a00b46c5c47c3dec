/*
 * Maps one row of the d_city table, with its cityid and cityname columns, onto properties and
 * moves it to and from the database through SQL text run by the IDBAccess from DBAccessFactory.
 * Retrieve, Update, Insert and Delete act on the key in CITYID, while the condition and DataView
 * methods work on many rows. NewID supplies keys, preferring a value set beforehand. Errors are
 * caught, raised through FireBusinessError and logged by the handler attached in the constructor,
 * and callers see only false, -1 or null.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlTypes;
using etier.util;
using etier.db;
using etier.business.bi;
using etier.business.common;


namespace etier.business.bo
{
	public class DefaultCityBO : DefaultCityBI {
		#region 成员变量
        string cityid;
        string cityname;

        /// <summary>
        /// One-shot key override, consumed by the next NewID read.
        /// </summary>
        string newid;

		public event BusinessErrorEventHandler FireBusinessError;
		#endregion

		#region NewID 属性
		/// <summary>
		/// Without a preset value, each read calls GetNewId for d_city; a preset value is returned
		/// once and then cleared.
		/// </summary>
		public string NewID {
			get {
				if(newid == null) {
					IDBAccess dao = DBAccessFactory .GetDBAccess();
					return dao.GetNewId("d_city") ;
				}
				else
				{
					string temp = newid;
					newid = null;
					return temp;
				}
			}
			set {
				newid = value;
			}

		}
		#endregion

		#region 构造函数

		public DefaultCityBO()
		{
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion

		#region 错误处理
		/// <summary>
		/// Raises FireBusinessError with the message and the operation text; the methods that call
		/// it then return their failure value.
		/// </summary>
		protected void ProcessException(String strOperateInfo, String strErrMsg)
		{
			this.FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
			return;
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only the message reaches the log.
			Log.AddLog(e.ErrMsg);
		}

		#endregion

		#region 属性
		/// <summary>
		/// 城市编号
		/// </summary>
		public string CITYID
		{
			get {return cityid;}
			set {cityid = value;}
		}
		
		/// <summary>
		/// 城市名称
		/// </summary>
		public string CITYNAME
		{
			get {return cityname;}
			set {cityname = value;}
		}

		/// <summary>
		/// 是否显示中文字段名，用于创建数据格
		/// </summary>
		private bool bChinese = true;
		/// <summary>
		/// When true, QueryByCondition gives the two columns Chinese captions.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get {return bChinese;}
			set {bChinese = value;}
		}
		#endregion
		
		#region IBusinessEntityProperty interface member

		/// <summary>
		/// Reads and writes CITYID; UpdateRows sets it to aim Delete at each removed row.
		/// </summary>
		public string IDValue
		{
			get{return CITYID;}
			set{CITYID = value;}
		}
		#endregion

		#region 方法
		/// <summary>
		/// A non-empty strWhere is appended unchanged as the WHERE clause, so null or "" returns
		/// the whole table; null is returned if the query throws.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql="SELECT cityid,cityname FROM d_city" ;
				if(strWhere!=null && strWhere.Length>0 )
					strSql+=" WHERE "+strWhere;
				IDBAccess dao = DBAccessFactory .GetDBAccess();
				dv = dao.QueryDataView(strSql , "d_city");
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["cityid"].Caption="城市编号";
					dv.Table.Columns["cityname"].Caption="城市名称";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败" , e.Message);
			}
			return dv;
		}
		public virtual bool Retrieve() {
			bool bOK=false ;
			try
			{
				// A null key is queried as the empty string; on a match, the two columns are
				// copied back by position, and database nulls become empty strings.
				string strSql="SELECT cityid,cityname FROM d_city WHERE cityid='" + StringConvert.ToSqlString(CITYID == null ? "" : CITYID) + "'";
				IDBAccess dao = DBAccessFactory .GetDBAccess();
				object[] objRet = dao.QueryOneRecord(strSql);
				if(objRet != null ) {
					CITYID = objRet[0].ToString() ;
					CITYNAME = objRet[1].ToString() ;
					bOK=true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败" , e.Message);
			}
			return bOK;
		}

		public virtual int GetCountByCondition(string strWhere)
		{		
			try
			{
				string strSql="SELECT COUNT(*) FROM d_city";
				if(strWhere !=null && strWhere.Length>0 )
					strSql+=" WHERE "+strWhere;
				IDBAccess dao = DBAccessFactory .GetDBAccess();
				object[] objRet = dao.QueryOneRecord(strSql);
				if(objRet != null)
				{				
					// A failure or a missing row yields -1, which is distinct from a real count of
					// 0.
					return Convert.ToInt32(objRet[0].ToString());
				}
			}
			catch(Exception e) {
				ProcessException("根据条件查询记录数失败" , e.Message);
			}
			return -1;
		}

		public virtual bool Delete()
		{
			bool bOK=false;
			// Nothing is sent for a blank key, and false is returned.
			if(CITYID!=null && CITYID.Length>0 )
			{
				try {
					string strSql="DELETE FROM d_city WHERE cityid='" + StringConvert.ToSqlString(CITYID) + "'";
					IDBAccess dao = DBAccessFactory .GetDBAccess();
					dao.ExecNonQuery(strSql);					
					bOK = true ;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败" , e.Message);
				}
			}
			return bOK;
		}

		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bOK=false;
			try
			{
				// Without a condition, every city row is removed.
				string strSql="DELETE FROM d_city";
				if(strWhere !=null && strWhere.Length>0 )
					strSql +=" WHERE "+strWhere;					
				IDBAccess dao = DBAccessFactory .GetDBAccess();
				dao.ExecNonQuery(strSql);			
				bOK = true ;
			}
			catch(Exception e) {
				ProcessException("根据条件删除记录失败" , e.Message);
			}
			return bOK;
		}

		public virtual bool Update() {
			// 是更新已有记录，还是插入新记录
			bool bOK=false ;
			// A non-blank key updates that row; otherwise Insert creates one with a new key.
			if( CITYID != null && CITYID.Trim().Length>0 ) {
				string strSql="UPDATE d_city SET " ;
				bool bColumnChanged = false ;
				// The key is always non-null here, so it is written first and cityname follows
				// after a comma; e.g. CITYNAME = "A" gives "UPDATE d_city SET
				// cityid='K',cityname='A' WHERE cityid='K'", and a null CITYNAME leaves only the
				// key assignment.
				if(CITYID != null )
				{
					if(bColumnChanged) strSql += "," ;
					strSql+= "cityid='"+StringConvert.ToSqlString(CITYID)+"'" ;
					bColumnChanged = true ; }
				if(CITYNAME!=null )
				{
					if(bColumnChanged) strSql += "," ;
					strSql+= "cityname='"+StringConvert.ToSqlString(CITYNAME)+"'" ;
					bColumnChanged = true ; }
				strSql += " WHERE cityid='" + StringConvert.ToSqlString(CITYID) + "'";
				try
				{
					IDBAccess dao = DBAccessFactory .GetDBAccess();
					dao.ExecNonQuery(strSql);
					bOK = true ;
				}
				catch(Exception e) {
					ProcessException("更新记录失败" , e.Message);
				}
			}
			else {
				bOK = Insert() ;
			}
			return bOK;
		}

		
		/// <summary>
		/// Writes the view's modified, added and deleted rows in one transaction and resets the
		/// filter to CurrentRows at the end; row states are not accepted, so the view still reports
		/// the same changes after a commit.
		/// </summary>
		public virtual bool UpdateRows(DataView dv) {
      bool bOK = false ;
			try
			{
				ArrayList arrColumn = new ArrayList() ;
				// The key column stays in this list when the table has it, so updates also set
				// cityid and inserts list it with the other columns.
				for(int i=0; i<CityEnColumn.Columns.Length; i++) {
					if(dv.Table.Columns[CityEnColumn.Columns[i]] != null ) {
						arrColumn.Add(CityEnColumn.Columns[i]);
					}
				}

				IDBAccess dao = DBAccessFactory .GetDBAccess();
				dao.BeginTransaction();

				dv.RowStateFilter =  DataViewRowState .ModifiedCurrent ;
				string strSql ;
				for(int i=0; i<dv.Count; i++) {
					// Modified rows with a blank key are skipped; in the other rows, blank trimmed
					// cells become null.
					if( dv[i]["cityid"].ToString().Trim().Length>0 ) {
						strSql="UPDATE d_city SET " ;
						for(int colIndex=0; colIndex < arrColumn.Count; colIndex++ ) {
							if(colIndex > 0 )
								strSql+="," ;
							if(dv[i][arrColumn[colIndex].ToString()].ToString().Trim().Length == 0)	{
								strSql +=  arrColumn[colIndex] + "=null";						
							}
							else {							
								strSql +=  arrColumn[colIndex] + "='"+ StringConvert.ToSqlString(dv[i][arrColumn[colIndex].ToString()].ToString().Trim()) +"'";	
							}
						}
						strSql +=" WHERE cityid='"+ StringConvert.ToSqlString(dv[i]["cityid"].ToString()) + "'";
						dao.ExecNonQuery(strSql);
					}
				}
          
				dv.RowStateFilter =  DataViewRowState .Added ;
				for(int i=0; i<dv.Count;i++) {
					strSql="INSERT INTO d_city (" ;
					for(int colIndex =0; colIndex < arrColumn.Count; colIndex++)
					{
						if(colIndex > 0)
							strSql += "," ;
						strSql+=arrColumn[colIndex] ;
					}

					strSql+=") VALUES (";
					// An added row without a key gets one from NewID, written back into the view
					// row before the values are read, so the key lands in the VALUES list.
					if(dv[i]["cityid"].ToString().Length==0)
					{
						dv[i]["cityid"]=NewID;
					}
					for(int colIndex =0; colIndex < arrColumn.Count; colIndex++) {
						if(colIndex > 0 )
							strSql+=",";
						// Blank cells become null; other values are sent untrimmed.
						if(dv[i][arrColumn[colIndex].ToString()].ToString().Trim().Length==0) {								
							strSql+= "null";	
						}
						else
						{
							strSql+= "'" + StringConvert.ToSqlString(dv[i][arrColumn[colIndex].ToString()].ToString()) + "'" ;
						}
					}
					strSql+=")";		
					dao.ExecNonQuery(strSql) ;										
				}

				dv.RowStateFilter =  DataViewRowState .Deleted ;
				for(int i=0; i<dv.Count; i++) {
					// Overwrites this object's CITYID with each deleted row's key.
					this.IDValue = dv[i]["cityid"].ToString() ;
					// Any failed Delete, including one skipped for a blank key, aborts and rolls
					// back the whole batch.
					if(!Delete())
						throw new Exception("删除记录失败");
				}

				dao.EndTransaction(true);
				bOK = true ;
			}
			catch(Exception e)
			{
				// The rollback runs through a fresh GetDBAccess call and is also reached for
				// failures before BeginTransaction.
				IDBAccess dao = DBAccessFactory .GetDBAccess();
				dao.EndTransaction(false);
				ProcessException("更新多条记录失败" , e.Message);
			}
			dv.RowStateFilter =  DataViewRowState .CurrentRows ;
      return bOK ;
		}

		public virtual bool Insert() {
			bool bOK=false;
			// NewID is read first, so a preset value or a generated key replaces any earlier
			// CITYID; e.g. CITYNAME = "A" gives "INSERT INTO d_city(cityid,cityname) VALUES
			// ('N','A')".
			CITYID = NewID ;
			string strSqlA="INSERT INTO d_city(";
      string strSqlB=") VALUES (";
			if(CITYID!= null )
			{
				strSqlA+="cityid";
                strSqlB+="'"+StringConvert.ToSqlString(CITYID)+"'";
			}
			if(CITYNAME!= null )
			{
				strSqlA+=",";
				strSqlB+=",";
				strSqlA+="cityname";
                strSqlB+="'"+StringConvert.ToSqlString(CITYNAME)+"'";
			}
			strSqlA+=strSqlB+")";
			IDBAccess dao = DBAccessFactory .GetDBAccess();
			try
			{
				dao.ExecNonQuery(strSqlA);
				bOK = true;
			}
			catch(Exception e) {
				ProcessException("插入记录失败" , e.Message);
			}
			return bOK;
		}

		/// <summary>
		/// Inserts every row the view exposes under its current RowStateFilter in one transaction;
		/// a missing or null key is replaced by NewID and written back to the row, and blank cells
		/// become null.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
      bool bOK = false ;
			try
			{				
				ArrayList arrColumn = new ArrayList() ;
				for(int i=0; i<CityEnColumn.Columns.Length; i++)
				{
					if(dv.Table.Columns[CityEnColumn.Columns[i]] != null )
					{
						arrColumn.Add(CityEnColumn.Columns[i]);
					}
				}

				IDBAccess dao = DBAccessFactory .GetDBAccess();
				dao.BeginTransaction();

				string strSql ;
				for(int rowIndex=0; rowIndex<dv.Count;rowIndex++) {
					strSql="INSERT INTO d_city (" ;
					for(int colIndex =0; colIndex < arrColumn.Count; colIndex++) {
						if(colIndex>0)
							strSql+=",";
						strSql+=arrColumn[colIndex] ;
					}
					strSql+=") VALUES (";

					// 设置ID列
					if(dv[rowIndex]["cityid"] == null || dv[rowIndex]["cityid"].ToString().Length == 0 ) {
						dv[rowIndex]["cityid"]=NewID;
					}

					for(int colIndex =0; colIndex < arrColumn.Count; colIndex++)
					{
						if(colIndex>0)
							strSql+=",";
						if(dv[rowIndex][arrColumn[colIndex].ToString()].ToString().Trim().Length==0)
						{								
							strSql+= "null";	
						}
						else
						{
							strSql+= "'" + StringConvert.ToSqlString(dv[rowIndex][arrColumn[colIndex].ToString()].ToString()) + "'" ;
						}
					}
					strSql+=")";		
					dao.ExecNonQuery(strSql) ;										
				}
				
				dao.EndTransaction(true);
				bOK = true ;
			}
			catch(Exception e) {
				IDBAccess dao = DBAccessFactory .GetDBAccess();
				dao.EndTransaction(false);
				ProcessException("新增多条记录失败" , e.Message);
			}
      return bOK ;
		}
		#endregion
	}
}
