/*
 * Maps one row of the s_dbcolumn table onto string fields and runs that table's queries, inserts,
 * updates and deletes as SQL text sent through the data-access object returned by
 * DBAccessFactory.GetDBAccess(). Single-record methods read from or write to the instance fields.
 * The batch methods UpdateRows and InsertRows walk a DataView inside one transaction. Failures are
 * caught and passed to ProcessException, which raises the FireBusinessError event; the constructor
 * subscribes OnFireBusinessError, so each failure is written to Log. Callers then see only a
 * false, -1 or null result.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.CompilerServices;
using etier.business.bi;

using etier.util;
using etier.db;
namespace etier.business.bo
{
    public class DefaultDBColumnBO : DefaultDBColumnBI, BusinessInterface
    {   
		
        #region Fields

        /// <summary>
        /// Each field holds one column of an s_dbcolumn row as text. Null means "not set": Update
        /// and Insert skip null fields, while an empty string is written as ''.
        /// </summary>
        private String dbcolumnid;
		private String dbobjectid;
		private String dbcolumnname;
		private String chinesename;
		private String datatype;
		private String datalength;
		private String kindname;
		private String defaultvalue;
		private String iskey;
		private String description;
		private String builddate;
		private String changedate;
		private String manager;
        /// <summary>
        /// Backing delegate for the FireBusinessError event. ProcessException invokes it directly,
        /// so it depends on the handler list holding at least one entry, which the constructor's
        /// subscription provides.
        /// </summary>
        private BusinessErrorEventHandler FireBusinessErrorEvent = null;
        /// <summary>
        /// Pending id that NewID hands out once and then clears; null means NewID asks the database
        /// for a fresh id.
        /// </summary>
        private String newid = null;

		#endregion Fields

		// Constructor.
		public DefaultDBColumnBO()
		{
            // Subscribing here means every error reported through ProcessException is logged, even
            // when no outside code listens to the event.
            this.FireBusinessError += new BusinessErrorEventHandler( OnFireBusinessError );
        }

        /// <summary>
        /// Common error path for every catch block in this class: the operation description and the
        /// exception message travel in BusinessErrorEventArgs to every subscriber.
        /// </summary>
        protected void ProcessException( string strOperateInfo, string strErrMsg )
        {
            FireBusinessErrorEvent( this, new BusinessErrorEventArgs( strErrMsg, strOperateInfo ) );
        }
		
		#region Constructors

		public event BusinessErrorEventHandler FireBusinessError
		{
			// Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
			// cannot lose a handler while the delegate is being combined.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				FireBusinessErrorEvent += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				FireBusinessErrorEvent -= value;
			}
		}


		/// <summary>
		/// Default subscriber: logs only the error message; the operation text in the event args is
		/// not written.
		/// </summary>
		protected void OnFireBusinessError( object sender, BusinessErrorEventArgs e )
		{
			Log.AddLog( e.ErrMsg );
		}
		
		#endregion

		#region Properties
		
		public String DBCOLUMNID
		{
			get
			{
				return dbcolumnid;
			}
			set
			{
				dbcolumnid = value;
			}
		}
		
		public String DBOBJECTID
		{
			get
			{
				return dbobjectid;
			}
			set
			{
				dbobjectid = value;
			}
		}
		
		public String DBCOLUMNNAME
		{
			get
			{
				return dbcolumnname;
			}
			set
			{
				dbcolumnname = value;
			}
		}
		
		public String CHINESENAME
		{
			get
			{
				return chinesename;
			}
			set
			{
				chinesename = value;
			}
		}
		
		public String DATATYPE
		{
			get
			{
				return datatype;
			}
			set
			{
				datatype = value;
			}
		}
		
		public String DATALENGTH
		{
			get
			{
				return datalength;
			}
			set
			{
				datalength = value;
			}
		}
		
		public String KINDNAME
		{
			get
			{
				return kindname;
			}
			set
			{
				kindname = value;
			}
		}
		
		public String DEFAULTVALUE
		{
			get
			{
				return defaultvalue;
			}
			set
			{
				defaultvalue = value;
			}
		}
		
		public String ISKEY
		{
			get
			{
				return iskey;
			}
			set
			{
				iskey = value;
			}
		}
		
		public String DESCRIPTION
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
		
		public String BUILDDATE
		{
			get
			{
				return builddate;
			}
			set
			{
				builddate = value;
			}
		}
		
		public String CHANGEDATE
		{
			get
			{
				return changedate;
			}
			set
			{
				changedate = value;
			}
		}
		
		public String MANAGER
		{
			get
			{
				return manager;
			}
			set
			{
				manager = value;
			}
		}

		/// <summary>
		/// Defaults to true, so QueryByCondition sets the Chinese captions unless a caller turns
		/// this off first.
		/// </summary>
		private bool bChinese = true;
		/// <summary>
		/// 获取/设定是否显示中文字段名称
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
		/// Same storage as DBCOLUMNID. UpdateRows sets the key through this property before calling
		/// Delete for each removed row.
		/// </summary>
		public string IDValue {
			get { return dbcolumnid; }
			set { dbcolumnid = value; }
		}
		        /// <summary>
        /// 获取数据库中新的编号，用于向数据表中插入一行记录
        /// </summary>
        public virtual string NewID
        {   
            // One-shot override: a value set through the setter is returned once and then cleared,
            // so the next read goes back to the database. For example, after NewID = "A1", the
            // first read gives "A1" and the second calls GetNewId("s_dbcolumn").
            get
            {
                if( newid == null )
				{
					return DBAccessFactory.GetDBAccess().GetNewId( "s_dbcolumn" );
				}
				string strTemp = newid;
				newid = null;
				return strTemp;
            }
            set
            {
                newid = value;
            }
        }
		#endregion Properties

		#region Methods
		/// <summary>
		/// 查询指定条件的记录集
		/// </summary>
		/// <param name="strWhere">查询条件。形如 字段名='变量值' [and 或 or 字段名='变量值']... 形式的字符串</param>
		/// <returns>System.Data.DataView</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			// Stays null if the query or the caption setup throws, so callers must check for null.
			DataView dv = null;
			try
			{
				string strSql = "SELECT dbcolumnid,dbobjectid,dbcolumnname,chinesename,datatype,datalength,kindname,defaultvalue,iskey,description,builddate,changedate,manager FROM s_dbcolumn";
				// The condition is appended as raw SQL text with no escaping. Null or empty input
				// selects every row.
				if( strWhere != null && strWhere.Length != 0 )
				{
					strSql = strSql + " WHERE " + strWhere;
				}

				dv = DBAccessFactory.GetDBAccess().QueryDataView( strSql, "s_dbcolumn" );

				// Only the Caption values change, for display; the column names that other code
				// indexes by remain the English field names.
				if ( IsShowChineseColumnName )
				{
					dv.Table.Columns["dbcolumnid"].Caption = "数据库列编号";
					dv.Table.Columns["dbobjectid"].Caption = "数据库对象编号";
					dv.Table.Columns["dbcolumnname"].Caption = "数据库列名称";
					dv.Table.Columns["chinesename"].Caption = "中文名称";
					dv.Table.Columns["datatype"].Caption = "数据库类型";
					dv.Table.Columns["datalength"].Caption = "数据长度";
					dv.Table.Columns["kindname"].Caption = "大类名称";
					dv.Table.Columns["defaultvalue"].Caption = "默认值";
					dv.Table.Columns["iskey"].Caption = "是否主键";
					dv.Table.Columns["description"].Caption = "备注";
					dv.Table.Columns["builddate"].Caption = "创建日期";
					dv.Table.Columns["changedate"].Caption = "最后修改日期";
					dv.Table.Columns["manager"].Caption = "管理员";
				}
			}
			catch(Exception e)
			{   
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}

		/// <summary>
		/// 查询并设定表的属性
		/// </summary>
		/// <returns>System.Boolean：true - 成功；false - 失败</returns>
		public virtual bool Retrieve()
		{
			bool bSuccess = false;
			try
			{
				// A null DBCOLUMNID is looked up as ''. ToSqlString is applied to the key before
				// it is placed between quotes.
				string strSql = "SELECT dbcolumnid,dbobjectid,dbcolumnname,chinesename,datatype,datalength,kindname,defaultvalue,iskey,description,builddate,changedate,manager FROM s_dbcolumn WHERE " + " dbcolumnid='" + StringConvert.ToSqlString(DBCOLUMNID ?? "") + "'";
				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord( strSql );
				// When no row matches, the fields keep their earlier values and the method returns
				// false. The indices 0 to 12 follow the column order of the SELECT above.
				if( objs != null )
				{
					DBCOLUMNID = objs[0].ToString();
					DBOBJECTID = objs[1].ToString();
					DBCOLUMNNAME = objs[2].ToString();
					CHINESENAME = objs[3].ToString();
					DATATYPE = objs[4].ToString();
					DATALENGTH = objs[5].ToString();
					KINDNAME = objs[6].ToString();
					DEFAULTVALUE = objs[7].ToString();
					ISKEY = objs[8].ToString();
					DESCRIPTION = objs[9].ToString();
					BUILDDATE = objs[10].ToString();
					CHANGEDATE = objs[11].ToString();
					MANAGER = objs[12].ToString();
					bSuccess = true;
				}
			}
			catch(Exception e)
			{   
				ProcessException("检索单条记录失败",e.Message);
			}
			return bSuccess;
		}

		/// <summary>
		/// 计算指定条件下的记录件数
		/// </summary>
		/// <param name="strWhere">查询条件。形如 字段名='变量值' [and 或 or 字段名='变量值']... 形式的字符串</param>
		/// <returns>大于等于0的件数，-1代表失败</returns>
		public virtual int GetCountByCondition( string strWhere )
		{
			// Returns the count parsed from the first column of the single result record. It
			// returns -1 both when the query throws and when no record comes back.
			try
			{
				string strSql = "SELECT COUNT(*) FROM s_dbcolumn";
				if( strWhere != null && strWhere.Length != 0 )
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				object[] objs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if( objs != null )
				{
					return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(Exception e)
			{   
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <returns>System.Boolean：true - 成功；false - 失败</returns>
		public virtual bool Delete()
		{
			bool bSuccess = false;
			// Without a non-empty key, no SQL is sent and the method returns false. A key made
			// only of spaces still passes this check, unlike the check in Update.
			if( DBCOLUMNID != null && DBCOLUMNID.Length != 0 )
			{
				try
				{
					// Exceptions are caught and reported here rather than thrown. UpdateRows
					// therefore checks the return value and throws on its own to trigger a
					// rollback.
					string strSql = "DELETE FROM s_dbcolumn WHERE" + " dbcolumnid='" + StringConvert.ToSqlString(DBCOLUMNID) + "'" ;
					DBAccessFactory.GetDBAccess().ExecNonQuery( strSql );
					bSuccess = true;
				}
				catch(Exception e)
				{   
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bSuccess;
		}

		/// <summary>
		/// 删除符合条件的记录
		/// </summary>
		/// <param name="strWhere">查询条件。形如 字段名='变量值' [and 或 or 字段名='变量值']... 形式的字符串</param>
		public virtual bool DeleteByCondition( string strWhere )
		{
			bool bSuccess = false;
			try
			{
				// With a null or empty condition, no WHERE clause is added and every row in
				// s_dbcolumn is deleted.
				string strSql = "DELETE FROM s_dbcolumn";
				if( strWhere != null && strWhere.Length != 0 )
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery( strSql );
				bSuccess = true;
			}
			catch(Exception e)
			{   
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bSuccess;
		}

		/// <summary>
		/// 更新记录
		/// </summary>
		/// <returns>System.Boolean：true - 成功；false - 失败</returns>
		public virtual bool Update()
		{
			bool bSuccess = false;
			// A null, empty or whitespace-only key sends the call to Insert instead, which assigns
			// a new id.
			if( DBCOLUMNID != null && DBCOLUMNID.Trim().Length !=0 )
			{
				string strSql = "UPDATE s_dbcolumn SET ";

				// This check always passes in this branch, so dbcolumnid is the first SET item and
				// each later item can safely start with a comma.
				if ( DBCOLUMNID != null )
					strSql = strSql+ "dbcolumnid='" + StringConvert.ToSqlString(DBCOLUMNID) + "'";
				// Only non-null fields are written, so null fields keep their stored values. For
				// example, with DBCOLUMNID "7", MANAGER "li" and the rest null, the result is
				// UPDATE s_dbcolumn SET dbcolumnid='7',manager='li' WHERE dbcolumnid='7'.
				if ( DBOBJECTID != null )
				{
					strSql = strSql+ ",";
					strSql = strSql+ "dbobjectid='" + StringConvert.ToSqlString(DBOBJECTID) + "'";
				}
				if ( DBCOLUMNNAME != null )
				{
					strSql = strSql+ ",";
					strSql = strSql+ "dbcolumnname='" + StringConvert.ToSqlString(DBCOLUMNNAME) + "'";
				}
				if ( CHINESENAME != null )
				{
					strSql = strSql+ ",";
					strSql = strSql+ "chinesename='" + StringConvert.ToSqlString(CHINESENAME) + "'";
				}
				if ( DATATYPE != null )
				{
					strSql = strSql+ ",";
					strSql = strSql+ "datatype='" + StringConvert.ToSqlString(DATATYPE) + "'";
				}
				if ( DATALENGTH != null )
				{
					strSql = strSql+ ",";
					strSql = strSql+ "datalength='" + StringConvert.ToSqlString(DATALENGTH) + "'";
				}
				if ( KINDNAME != null )
				{
					strSql = strSql+ ",";
					strSql = strSql+ "kindname='" + StringConvert.ToSqlString(KINDNAME) + "'";
				}
				if ( DEFAULTVALUE != null )
				{
					strSql = strSql+ ",";
					strSql = strSql+ "defaultvalue='" + StringConvert.ToSqlString(DEFAULTVALUE) + "'";
				}
				if ( ISKEY != null )
				{
					strSql = strSql+ ",";
					strSql = strSql+ "iskey='" + StringConvert.ToSqlString(ISKEY) + "'";
				}
				if ( DESCRIPTION != null )
				{
					strSql = strSql+ ",";
					strSql = strSql+ "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				if ( BUILDDATE != null )
				{
					strSql = strSql+ ",";
					strSql = strSql+ "builddate='" + StringConvert.ToSqlString(BUILDDATE) + "'";
				}
				if ( CHANGEDATE != null )
				{
					strSql = strSql+ ",";
					strSql = strSql+ "changedate='" + StringConvert.ToSqlString(CHANGEDATE) + "'";
				}
				if ( MANAGER != null )
				{
					strSql = strSql+ ",";
					strSql = strSql+ "manager='" + StringConvert.ToSqlString(MANAGER) + "'";
				}

				strSql = strSql+ " WHERE dbcolumnid='" + StringConvert.ToSqlString(DBCOLUMNID) + "'" ;
				
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery( strSql );
					bSuccess = true;
				}
				catch(Exception e)
				{   
					ProcessException("更新记录失败", e.Message);
				}
			}
			else
			{
				bSuccess = Insert();
			}
			return bSuccess;
		}

		/// <summary>
		/// 更新多条记录
		/// </summary>
		/// <returns>System.Boolean：true - 成功；false - 失败</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bSuccess = false;
			try
			{
				// Collects the names from DBColumnEnColumn.Columns that exist in the view's table,
				// keeping that order; DataColumnCollection's indexer returns null for an absent
				// name. Only these columns appear in the generated statements.
				ArrayList arrField = new ArrayList();
				for(int i = 0; i < DBColumnEnColumn.Columns.Length; i ++ )
				{
					if( dv.Table.Columns[DBColumnEnColumn.Columns[i]] != null )
					{
						arrField.Add( DBColumnEnColumn.Columns[i] );
					}
				}
				// All three passes below (updates, inserts, deletes) share this transaction. Any
				// exception rolls back the whole batch in the catch block.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// First pass: only rows edited since the last AcceptChanges. Rows with a blank key
				// are skipped rather than inserted.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent ;
				for( int i = 0; i < dv.Count; i ++ )
				{
					if(dv[i]["dbcolumnid"].ToString().Trim().Length != 0 )
					{
						string strSql = "UPDATE s_dbcolumn SET ";
						for( int j = 0; j < arrField.Count; j ++ )
						{
							if( j > 0 )
							{
								strSql += ",";
							}
							// In updates, values that are empty after trimming become SQL null;
							// other values are trimmed before they are quoted.
							if( dv[i][arrField[j].ToString()].ToString().Trim().Length == 0 )
							{
								strSql += arrField[j] + "=null";
							}
							else
							{
								strSql += arrField[j] + "='" + 
										StringConvert.ToSqlString(dv[i][arrField[j].ToString()].ToString().Trim()) + "'";
							}
						}
						strSql += " WHERE dbcolumnid='" + StringConvert.ToSqlString(dv[i]["dbcolumnid"].ToString()) + "'" ;
						DBAccessFactory.GetDBAccess().ExecNonQuery( strSql );
					}
				}
				// Second pass: added rows. Writing the new id into a row does not change its Added
				// state, so dv.Count stays stable while this loop runs.
				dv.RowStateFilter = DataViewRowState.Added;
				for( int i = 0; i < dv.Count; i ++ )
				{
					string strSql = "INSERT INTO s_dbcolumn (";
					for( int j = 0; j < arrField.Count; j ++ )
					{
						if( j > 0 )
						{
							strSql += ",";
						}
						strSql += arrField[j] ;
					}
					strSql += ") VALUES (";
					//设定ID的属性
					if(dv[i]["dbcolumnid"].ToString().Length == 0)
					{
						dv[i]["dbcolumnid"] = this.NewID;
					}
					for( int j = 0; j < arrField.Count; j ++ )
					{
						if( j > 0 )
						{
							strSql += ",";
						}
						// Empty-after-trim values are inserted as null, but non-empty values go in
						// untrimmed, which differs from the update pass.
						if( dv[i][arrField[j].ToString()].ToString().Trim ().Length == 0 )
						{
							strSql += "null";
						}
						else
						{
							strSql += "'" + StringConvert.ToSqlString(dv[i][arrField[j].ToString()].ToString()) + "'";
						}
					}
					strSql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery( strSql );
				}
				// Third pass: deleted rows. DataRowView reads the original row version under this
				// filter, so the key can still be read after deletion.
				dv.RowStateFilter = DataViewRowState.Deleted;
				//删除
				for(int i = 0; i < dv.Count; i++)
				{
					//设定删除行的ID
					this.IDValue = dv[i]["dbcolumnid"].ToString();
					// Delete reports its own failure and returns false instead of throwing; the
					// throw here is what reaches the catch and rolls back the transaction. This
					// loop also leaves this instance's DBCOLUMNID set to the last deleted key.
					if( !this.Delete() )
					{
						throw new Exception("删除记录失败");
					}
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bSuccess = true;
			}
			catch( Exception e )
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs on both success and failure, so the caller's view always ends up showing
			// current rows, whatever filter it had before the call.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bSuccess;
		}


		/// <summary>
		/// 插入新记录
		/// </summary>
		/// <returns>System.Boolean：true - 成功；false - 失败</returns>
		public virtual bool Insert()
		{
			bool bSuccess = false;
			// Always replaces any key the caller set with the value from NewID, which also uses up
			// a pending id set through NewID's setter.
			DBCOLUMNID = this.NewID;
			string strSql = "INSERT INTO s_dbcolumn(";
			string strValue = ") VALUES (";

			// Column names and values are built in two strings that grow in step, so each column
			// name lines up with its value. For example, with id "9", DBOBJECTID "3" and the rest
			// null, the result is INSERT INTO s_dbcolumn(dbcolumnid,dbobjectid) VALUES ('9','3').
			if ( DBCOLUMNID != null )
			{
				strSql = strSql + "dbcolumnid";
				strValue = strValue + "'" + StringConvert.ToSqlString(DBCOLUMNID) + "'";
			}

			if ( DBOBJECTID != null )
			{
				strSql = strSql+ ",";
				strValue = strValue + ",";		
				strSql = strSql+ "dbobjectid";
				strValue = strValue + "'" + StringConvert.ToSqlString(DBOBJECTID) + "'";
			}

			if ( DBCOLUMNNAME != null )
			{
				strSql = strSql+ ",";
				strValue = strValue + ",";		
				strSql = strSql+ "dbcolumnname";
				strValue = strValue + "'" + StringConvert.ToSqlString(DBCOLUMNNAME) + "'";
			}

			if ( CHINESENAME != null )
			{
				strSql = strSql+ ",";
				strValue = strValue + ",";		
				strSql = strSql+ "chinesename";
				strValue = strValue + "'" + StringConvert.ToSqlString(CHINESENAME) + "'";
			}

			if ( DATATYPE != null )
			{
				strSql = strSql+ ",";
				strValue = strValue + ",";		
				strSql = strSql+ "datatype";
				strValue = strValue + "'" + StringConvert.ToSqlString(DATATYPE) + "'";
			}

			if ( DATALENGTH != null )
			{
				strSql = strSql+ ",";
				strValue = strValue + ",";		
				strSql = strSql+ "datalength";
				strValue = strValue + "'" + StringConvert.ToSqlString(DATALENGTH) + "'";
			}

			if ( KINDNAME != null )
			{
				strSql = strSql+ ",";
				strValue = strValue + ",";		
				strSql = strSql+ "kindname";
				strValue = strValue + "'" + StringConvert.ToSqlString(KINDNAME) + "'";
			}

			if ( DEFAULTVALUE != null )
			{
				strSql = strSql+ ",";
				strValue = strValue + ",";		
				strSql = strSql+ "defaultvalue";
				strValue = strValue + "'" + StringConvert.ToSqlString(DEFAULTVALUE) + "'";
			}

			if ( ISKEY != null )
			{
				strSql = strSql+ ",";
				strValue = strValue + ",";		
				strSql = strSql+ "iskey";
				strValue = strValue + "'" + StringConvert.ToSqlString(ISKEY) + "'";
			}

			if ( DESCRIPTION != null )
			{
				strSql = strSql+ ",";
				strValue = strValue + ",";		
				strSql = strSql+ "description";
				strValue = strValue + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
			}

			if ( BUILDDATE != null )
			{
				strSql = strSql+ ",";
				strValue = strValue + ",";		
				strSql = strSql+ "builddate";
				strValue = strValue + "'" + StringConvert.ToSqlString(BUILDDATE) + "'";
			}

			if ( CHANGEDATE != null )
			{
				strSql = strSql+ ",";
				strValue = strValue + ",";		
				strSql = strSql+ "changedate";
				strValue = strValue + "'" + StringConvert.ToSqlString(CHANGEDATE) + "'";
			}

			if ( MANAGER != null )
			{
				strSql = strSql+ ",";
				strValue = strValue + ",";		
				strSql = strSql+ "manager";
				strValue = strValue + "'" + StringConvert.ToSqlString(MANAGER) + "'";
			}

			// strValue already begins with ") VALUES (", so joining the two strings closes the
			// column list and opens the value list.
			strSql = strSql + strValue + ")";

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bSuccess = true;
			}
			catch(Exception e)
			{   
				ProcessException("插入记录失败", e.Message);
			}
			
			return bSuccess;
		}

		/// <summary>
		/// 插入多条新记录
		/// </summary>
		/// <returns>System.Boolean：true - 成功；false - 失败</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bSuccess = false;
			try
			{
				// Uses the same column selection as UpdateRows: only DBColumnEnColumn names
				// present in the view's table are inserted, in that order.
				ArrayList arrField = new ArrayList();
				for(int i = 0; i < DBColumnEnColumn.Columns.Length; i ++ )
				{
					if( dv.Table.Columns[DBColumnEnColumn.Columns[i]] != null )
					{
						arrField.Add( DBColumnEnColumn.Columns[i] );
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Inserts every row the view shows under its current RowStateFilter, which this
				// method leaves unchanged, in one transaction.
				for( int i = 0; i < dv.Count; i ++ )
				{
					string strSql = "INSERT INTO s_dbcolumn (";
					for( int j = 0; j < arrField.Count; j ++ )
					{
						if( j > 0 )
						{
							strSql += ",";
						}
						strSql += arrField[j] ;
					}
					strSql += ") VALUES (";
					//设定ID的属性
					if( dv[i]["dbcolumnid"] == null || dv[i]["dbcolumnid"].ToString().Length == 0 )
					{
						dv[i]["dbcolumnid"] = this.NewID;
					}
					for( int j = 0; j < arrField.Count; j ++ )
					{
						if( j > 0 )
						{
							strSql += ",";
						}
						if( dv[i][arrField[j].ToString()].ToString().Trim().Length == 0 )
						{
							strSql += "null";
						}
						else
						{
							strSql += "'" + StringConvert.ToSqlString(dv[i][arrField[j].ToString()].ToString()) + "'";
						}
					}
					strSql += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery( strSql );
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bSuccess = true;
			}
			catch( Exception e )
			{
				// Rolls back every insert in this call. Ids already written into the view's rows
				// stay there even though those rows were not stored.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败", e.Message);
			}
			return bSuccess;
		}

		#endregion Methods	
    }

}
