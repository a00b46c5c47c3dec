/*
 * Maps the s_module table onto a business object keyed by moduleid, with systemid held as an
 * ordinary column. It follows the same pattern as the s_system object. Single-record methods build
 * SQL from the eight fields, and UpdateRows and InsertRows turn DataView rows into statements
 * inside one transaction. Caught errors flow through ProcessException and the FireBusinessError
 * event into the log. NewID supplies keys, first from a one-shot preset and otherwise from
 * GetNewId("s_module").
 */
using System;
using System.Collections;
using System.Data;
using etier.db;
using etier.util;
using etier.business.bi;

namespace etier.business.bo 
{
	public class DefaultSystemModuleBO : DefaultSystemModuleBI, BusinessInterface
	{
		#region Attributes ported from Powerbuilder Object
		private String moduleid;
		private String systemid;
		private String modulename;
		private String chinesename;
		private String description;
		private String builddate;
		private String changedate;
		private String manager;
		#endregion

		#region event
		/// <summary>
		/// Fired once for each caught exception; the logging handler is attached in the
		/// constructor.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError ; 
		#endregion

		/// <summary>
		/// True by default, which makes QueryByCondition replace column captions with Chinese text.
		/// </summary>
		private bool bChinese = true;
		/// <summary>
		/// Holds a caller-chosen key for the next NewID read only; null falls back to the database.
		/// </summary>
		private String newid = null;

		
		public DefaultSystemModuleBO()
		{
			// This subscription keeps the event non-null, so ProcessException can invoke it
			// directly.
			this.FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);	
		}
		/// <summary>
		/// the method which could process the all exception of the business object
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// Passes the exception message as the error text and the Chinese operation label as
			// the operation text; OnFireBusinessError logs only the former.
			this.FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// writes the error message of the business object to the log
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		#region Accessors
		public String MODULEID 
		{
			set
			{
				this.moduleid= value;
			}
			get
			{
				return moduleid;
			}
		}
		/// <summary>
		/// Here systemid is a plain column; it takes no part in lookups, deletes or WHERE clauses.
		/// </summary>
		public String SYSTEMID 
		{
			set
			{
				this.systemid= value;
			}
			get
			{
				return this.systemid;
			}
		}
		public String MODULENAME 
		{
			set
			{
				this.modulename= value;
			}
			get
			{
				return this.modulename;
			}
		}
		public String CHINESENAME 
		{
			set
			{
				this.chinesename= value;
			}
			get
			{
				return this.chinesename;
			}
		}
		public String DESCRIPTION 
		{
			set
			{
				this.description= value;
			}
			get
			{
				return this.description;
			}
		}
		public String BUILDDATE 
		{
			set
			{
				this.builddate= value;
			}
			get
			{
				return this.builddate;
			}
		}
		public String CHANGEDATE 
		{
			set
			{
				this.changedate= value;
			}
			get
			{
				return this.changedate;
			}
		}
		public String MANAGER 
		{
			set
			{
				this.manager= value;
			}
			get
			{
				return this.manager;
			}
		}
		
		//define the list column whether in chinese format or not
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

		//支持从页面传入主键值的属性
		public String IDValue
		{
			// Addresses moduleid, not SYSTEMID, so UpdateRows can reuse Delete by setting the key
			// through this property.
			set	{ this.moduleid = value; }
			get	{ return this.moduleid;  }
		}
		public virtual string NewID
		{
			get	
			{
				// The preset is returned and cleared in one read, so it is used by at most one
				// insert.
				if (this.newid!= null )
				{
					String _id = this.newid;
					this.newid = null;
					return _id;
				}
				else
					return DBAccessFactory.GetDBAccess().GetNewId("s_module");
			}		
			set
			{
				this.newid = value;
			}
		}

		#endregion
		#region functions
		/// <summary>
		/// 根据条件，取得结果集的方法
		/// </summary>
		public virtual System.Data.DataView QueryByCondition(string strWhere)
		{
			DataView dvResult=null;
			try{
				string strSql = @"SELECT moduleid,systemid,modulename,chinesename,description,builddate,changedate,manager FROM s_module";
				// An empty or null condition reads the whole table; a non-empty one is inserted
				// after WHERE exactly as given.
				if(strWhere != null && strWhere.Length >0)
					strSql = strSql + " WHERE " + strWhere;
				dvResult = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"s_module");
				// Display-only step: it sets the Caption of each of the eight columns and leaves
				// the ColumnName untouched.
				if ( IsShowChineseColumnName )
				{
					dvResult.Table.Columns["moduleid"].Caption="模块编号";
					dvResult.Table.Columns["systemid"].Caption="系统编号";
					dvResult.Table.Columns["modulename"].Caption="模块名称";
					dvResult.Table.Columns["chinesename"].Caption="中文名称";
					dvResult.Table.Columns["description"].Caption="备注";
					dvResult.Table.Columns["builddate"].Caption="创建日期";
					dvResult.Table.Columns["changedate"].Caption="最后修改日期";
					dvResult.Table.Columns["manager"].Caption="管理员";
				}
			}
			catch(Exception ex){
				ProcessException("检索数据集失败",ex.Message);
			}
			// Callers must check for null, which signals a failed query after the error has been
			// logged.
			return dvResult;
		}
        
		/// <summary>
		/// 检索单条记录，返回是否成功
		/// 此方法的结果会覆盖类中对应的属性值
		/// 此方法的检索条件为类中的键值属性
		/// </summary>
		/// <returns>bool</returns>
		public virtual bool Retrieve()
		{
			bool bResult = false;
			try{
				// The record is looked up by MODULEID alone; a null key is searched as an empty
				// string.
				String strSql = @"SELECT moduleid,systemid,modulename,chinesename,description,builddate,changedate,manager FROM s_module WHERE moduleid='"+(MODULEID == null ? "" : StringConvert.ToSqlString(MODULEID))+"'";
                
				Object[] objRet = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(objRet!=null)
				{
					// Fields are overwritten from the record in SELECT order, systemid included;
					// database NULLs come back as empty strings.
					MODULEID = objRet[0].ToString();
					SYSTEMID = objRet[1].ToString();
					MODULENAME = objRet[2].ToString();
					CHINESENAME = objRet[3].ToString();
					DESCRIPTION = objRet[4].ToString();
					BUILDDATE = objRet[5].ToString();
					CHANGEDATE = objRet[6].ToString();
					MANAGER = objRet[7].ToString();
					bResult = true;
				}
			}
			catch(Exception ex){
				ProcessException("检索单条记录失败",ex.Message);
			}
			// False when no record matched or the query threw; in both cases the fields keep their
			// earlier values.
			return bResult;
		}
		/// <summary>
		/// 根据条件取得结果集的记录数
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>成功则返回记录条数,失败则返回-1</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try{
				string strSql = @"SELECT COUNT(*) FROM s_module";
				if(strWhere != null && strWhere.Length >0)
					strSql = strSql + " WHERE " + strWhere;
				Object[] objRet = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// The count is read as text and converted; a missing record or any exception
				// yields -1.
				if(objRet!=null)
					return Convert.ToInt32(objRet[0].ToString());
			}
			catch(Exception ex){
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return -1;
		}
		/// <summary>
		/// 根据键值属性，删除记录
		/// </summary>
		/// <returns>是否成功操作数据会，true为成功</returns>
		public virtual bool Delete()
		{
			bool bResult = false;
			// An empty or null key makes Delete return false without touching the database; a key
			// of spaces is not trimmed and is still sent.
			if(MODULEID != null && MODULEID.Length != 0)
			{
				try{
					String strSql = @"DELETE FROM s_module WHERE moduleid='"+StringConvert.ToSqlString(MODULEID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					// Success is reported whenever no exception is thrown, even when no row
					// matched the key.
					bResult = true;
				}
				catch(Exception ex){
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bResult;
		}

		/// <summary>
		/// 根据条件删除记录
		/// </summary>
		/// <returns>是否成功操作数据会，true为成功</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			try{
				string strSql = @"DELETE FROM s_module";
				// A null or empty condition makes this delete every row of s_module.
				if(strWhere != null && strWhere.Length >0)
					strSql = strSql + " WHERE " + strWhere;
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception ex){
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bResult;
		}

		/// <summary>
		/// 更新单条记录，如果键值属性不为空则更新数据库记录，
		/// 键值属性为空则直接插入一条数据库记录
		/// </summary>
		/// <returns>是否成功保存操作结果，true为成功</returns>
		public virtual bool Update()
		{
			bool bResult = false;
			// A blank key means a new record, so the call is handed to Insert, which assigns
			// MODULEID from NewID.
			if(MODULEID!=null && MODULEID.Trim().Length != 0)
			{
				string strSql = "UPDATE s_module SET ";
				if( MODULEID != null )
				{
					// moduleid always comes first in SET, so every later column starts with a
					// comma; for example, MODULEID M1 with only MODULENAME X set gives UPDATE
					// s_module SET moduleid='M1',modulename='X' WHERE moduleid='M1'.
					strSql = strSql + "moduleid='" + 
						StringConvert.ToSqlString(MODULEID) + "'";
				}
				// Null properties are skipped, so a caller can change one column by leaving the
				// others null; systemid follows the same rule.
				if( SYSTEMID != null )
				{                
				strSql = strSql + ","  ;             
					strSql = strSql + "systemid='" + 
						StringConvert.ToSqlString(SYSTEMID) + "'";
				}
				if( MODULENAME != null )
				{                
				strSql = strSql + ","  ;             
					strSql = strSql + "modulename='" + 
						StringConvert.ToSqlString(MODULENAME) + "'";
				}
				if( CHINESENAME != null )
				{                
				strSql = strSql + ","  ;             
					strSql = strSql + "chinesename='" + 
						StringConvert.ToSqlString(CHINESENAME) + "'";
				}
				if( DESCRIPTION != null )
				{                
				strSql = strSql + ","  ;             
					strSql = strSql + "description='" + 
						StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				if( BUILDDATE != null )
				{                
				strSql = strSql + ","  ;             
					strSql = strSql + "builddate='" + 
						StringConvert.ToSqlString(BUILDDATE) + "'";
				}
				if( CHANGEDATE != null )
				{                
				strSql = strSql + ","  ;             
					strSql = strSql + "changedate='" + 
						StringConvert.ToSqlString(CHANGEDATE) + "'";
				}
				if( MANAGER != null )
				{                
				strSql = strSql + ","  ;             
					strSql = strSql + "manager='" + 
						StringConvert.ToSqlString(MANAGER) + "'";
				}
				strSql = strSql + " WHERE moduleid='" + StringConvert.ToSqlString(MODULEID) + "'";
				try{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult = true;
				}
				catch(Exception ex){
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
				bResult = this.Insert();			
			return bResult;
		}

		/// <summary>
		/// 更新多条记录
		/// 此方法实质上是调用的根据DataRowState处理的数据操作方法
		/// </summary>
		/// <param name="dv">包含多条修改记录的DataView包括：
		/// 可修改数据的结果集,DataView;
		/// 根据表中字段内容动态绑定参数;</param>
		/// <returns>是否成功保存操作结果，true为成功</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;
			try{
				ArrayList lstColName = new ArrayList();
				// Keeps only the names in SystemModuleEnColumn.Columns that the view's table has;
				// statement columns follow that array's order.
				for(int i=0; i<SystemModuleEnColumn.Columns.Length; i++)
				{
					if( dv.Table.Columns[SystemModuleEnColumn.Columns[i]] != null)
						lstColName.Add(SystemModuleEnColumn.Columns[i]);
				}
				// All three passes run in one transaction so that a failure in any of them rolls
				// back the others.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				
                // The filter decides which rows dv.Count and dv[i] see; each pass sets it before
                // looping.
                dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
                for(int i=0; i<dv.Count; i++)
				{
					// Edited rows without a key are passed over silently.
					if( dv[i]["moduleid"].ToString().Trim().Length > 0 )
					{
                        
						String strSql = "UPDATE s_module SET ";
						for(int j=0; j<lstColName.Count; j++)
						{
							if( j > 0)
								strSql = strSql + ",";
                            
// Every listed column is rewritten: a blank value becomes null and any other value is trimmed, so
// " A " is stored as 'A'.
if( dv[i][lstColName[j].ToString()].ToString().Trim().Length == 0)
				strSql =strSql + lstColName[j] + "=null";
			else
				strSql = strSql + lstColName[j] + "='"+StringConvert.ToSqlString(dv[i][lstColName[j].ToString()].ToString().Trim())+"'";

                        }
						strSql = strSql + " WHERE moduleid='"+ StringConvert.ToSqlString(dv[i]["moduleid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0; i<dv.Count; i++)
				{
					String strSql = "INSERT INTO s_module (";
					for(int j=0; j<lstColName.Count; j++)
					{
						if( j > 0)
							strSql = strSql + ",";
						strSql = strSql + lstColName[j];
					}
					strSql = strSql + ") VALUES (";
					// Added rows with an empty key get one from NewID, which is also written back
					// into the caller's row.
					if(dv[i]["moduleid"].ToString().Length == 0)
						dv[i]["moduleid"] = NewID;
					for(int j=0; j<lstColName.Count; j++)
					{
						if( j > 0)
							strSql = strSql + ",";
                        
// Unlike the update pass, non-blank values are not trimmed here; only the blank test trims.
if( dv[i][lstColName[j].ToString()].ToString().Trim().Length == 0)
				strSql =strSql + "null";
			else
				strSql =strSql + "'" + StringConvert.ToSqlString(dv[i][lstColName[j].ToString()].ToString()) + "'";

                    }
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0; i<dv.Count; i++)
				{
					// Sets this object's MODULEID as a side effect; after the loop it holds the
					// last deleted row's key.
					this.IDValue = dv[i]["moduleid"].ToString();
					// An empty id makes Delete return false without an error and is skipped; a
					// false result with a real id throws and aborts the batch.
					if(!this.Delete() && this.IDValue.Length > 0)
						throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Resets the filter whether the batch succeeded or not, since the passes above left it
			// on Deleted or another state.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bResult;
		}
		
        /// <summary>
		/// 插入单条记录，返回是否插入成功
		/// </summary>
		/// <returns>成功则返回true否则返回false</returns>
		public virtual bool Insert()
		{
			bool bResult = false;
			// Any MODULEID already set is discarded in favour of NewID; set NewID beforehand to
			// control the key.
			MODULEID = NewID;
			String strSql = "INSERT INTO s_module(";
			String strSql2 = ") VALUES (";
			// moduleid heads both the column list and the VALUES list, and each non-null field
			// after it adds a comma to both lists.
			if( MODULEID != null ) 
			{                
		strSql = strSql + "moduleid";
				strSql2 = strSql2 + "'" + 
					StringConvert.ToSqlString(MODULEID) + "'";
			}
			if( SYSTEMID != null ) 
			{                
				strSql = strSql + ",";
				strSql2 = strSql2 + ",";
		strSql = strSql + "systemid";
				strSql2 = strSql2 + "'" + 
					StringConvert.ToSqlString(SYSTEMID) + "'";
			}
			if( MODULENAME != null ) 
			{                
				strSql = strSql + ",";
				strSql2 = strSql2 + ",";
		strSql = strSql + "modulename";
				strSql2 = strSql2 + "'" + 
					StringConvert.ToSqlString(MODULENAME) + "'";
			}
			if( CHINESENAME != null ) 
			{                
				strSql = strSql + ",";
				strSql2 = strSql2 + ",";
		strSql = strSql + "chinesename";
				strSql2 = strSql2 + "'" + 
					StringConvert.ToSqlString(CHINESENAME) + "'";
			}
			if( DESCRIPTION != null ) 
			{                
				strSql = strSql + ",";
				strSql2 = strSql2 + ",";
		strSql = strSql + "description";
				strSql2 = strSql2 + "'" + 
					StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			if( BUILDDATE != null ) 
			{                
				strSql = strSql + ",";
				strSql2 = strSql2 + ",";
		strSql = strSql + "builddate";
				strSql2 = strSql2 + "'" + 
					StringConvert.ToSqlString(BUILDDATE) + "'";
			}
			if( CHANGEDATE != null ) 
			{                
				strSql = strSql + ",";
				strSql2 = strSql2 + ",";
		strSql = strSql + "changedate";
				strSql2 = strSql2 + "'" + 
					StringConvert.ToSqlString(CHANGEDATE) + "'";
			}
			if( MANAGER != null ) 
			{                
				strSql = strSql + ",";
				strSql2 = strSql2 + ",";
		strSql = strSql + "manager";
				strSql2 = strSql2 + "'" + 
					StringConvert.ToSqlString(MANAGER) + "'";
			}
			// Produces INSERT INTO s_module(moduleid,...) VALUES ('...',...) with the column and
			// value lists in matching order.
			strSql = strSql + strSql2 + ")";
			try{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception ex){
				ProcessException("插入记录失败",ex.Message);
			}
			return bResult;
		}

		/// <summary>
		/// 插入多条数据库记录，根据属性SQL插入记录
		/// </summary>
		/// <returns>是否成功操作，true为成功</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;
			try{
				ArrayList lstColName = new ArrayList();
				// Same column filtering as UpdateRows, so columns missing from the view's table
				// are left out of the INSERT.
				for(int i=0; i<SystemModuleEnColumn.Columns.Length; i++)
				{
					if( dv.Table.Columns[SystemModuleEnColumn.Columns[i]] != null)
						lstColName.Add(SystemModuleEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Inserts every row the view currently shows, regardless of whether the row is
				// new, modified or unchanged.
				for(int i=0; i<dv.Count; i++)
				{
					String strSql = "INSERT INTO s_module (";
					for(int j=0; j<lstColName.Count; j++)
					{
						if( j > 0)
							strSql = strSql + ",";
						strSql = strSql + lstColName[j];
					}
					strSql = strSql + ") VALUES (";
					// Assigns a NewID key to rows whose moduleid is empty and stores it in the
					// row.
					if(dv[i]["moduleid"]==null || dv[i]["moduleid"].ToString().Length == 0)
						dv[i]["moduleid"] = NewID;
					for(int j=0; j<lstColName.Count; j++)
					{
						if( j > 0)
							strSql = strSql + ",";
                        
if( dv[i][lstColName[j].ToString()].ToString().Trim().Length == 0)
				strSql =strSql + "null";
			else
				strSql =strSql + "'" + StringConvert.ToSqlString(dv[i][lstColName[j].ToString()].ToString()) + "'";

                    }
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				// Either every row is inserted or, on the first exception, the transaction ends
				// with false and the method returns false.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return bResult;
		}

		#endregion
	}
}
