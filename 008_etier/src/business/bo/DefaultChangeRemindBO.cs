/*
 * Maps one row of the u_changeremind table onto string properties and moves it between the object
 * and the database. It builds SQL text here and runs it through the IDBAccess obtained from
 * DBAccessFactory. Retrieve, Update, Insert and Delete act on the key held in CHANGEREMINDID,
 * while the condition and DataView methods work on many rows at once. New keys come from NewID,
 * which returns a value set beforehand or asks the data layer for one. Failures are caught, passed
 * through ProcessException to the FireBusinessError event and logged, and the caller sees only
 * false, -1 or null.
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
	/// <summary>
	/// The properties are only a buffer: nothing is read from or written to the table until one of
	/// the methods below is called.
	/// </summary>
	public class DefaultChangeRemindBO : DefaultChangeRemindBI 
	{
		#region 成员变量
        /// <summary>
        /// Backing fields for the column properties; each stays null until a caller sets it or
        /// Retrieve fills it, and null is what Update and Insert test to decide whether a column is
        /// written.
        /// </summary>
        string changeremindid;
        string userid;
        string queryname;
        string periodname;
        string querysql;
        string classtype;
        string columnname;
        string description;

		/// <summary>
		/// One-shot key override: NewID returns it once and clears it, so a value set here is used
		/// by the next Insert or the next added row only.
		/// </summary>
		string      newid;

		/// <summary>
		/// Raised by ProcessException; the constructor attaches a logging handler, so the event is
		/// not empty when raised.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;
		#endregion

		#region NewID 属性
		/// <summary>
		/// Without a preset value, each read makes a separate GetNewId call for u_changeremind;
		/// e.g. setting NewID = "A" and reading twice yields "A" first and then a key from the data
		/// layer.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				if(newid == null)
				{
					IDBAccess dao = DBAccessFactory .GetDBAccess();
					return dao.GetNewId("u_changeremind") ;
				}
				else
				{
					string temp = newid;
					// Clearing the field here makes the preset value single-use, so a later read
					// falls back to GetNewId.
					newid = null;
					return temp;
				}
			}
			set
			{
				newid = value;
			}

		}
		#endregion

		#region 构造函数

		public DefaultChangeRemindBO()
		{
			// Hooks the logging handler so each reported business error is written to Log.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion

		#region 错误处理
		/// <summary>
		/// Reports a failed operation by raising FireBusinessError with the error message and the
		/// operation text; callers then return their failure value instead of rethrowing.
		/// </summary>
		protected void ProcessException(String strOperateInfo, String strErrMsg)
		{
			this.FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
			return;
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only the error message is logged; the operation text carried in the event args is
			// not written.
			Log.AddLog(e.ErrMsg);
		}

		#endregion

		#region 属性
		/// <summary>
		/// 系统变动编号
		/// </summary>
		public string CHANGEREMINDID
		{
			get {return changeremindid;}
			set {changeremindid = value;}
		}
		
		/// <summary>
		/// 用户编号
		/// </summary>
		public string USERID
		{
			get {return userid;}
			set {userid = value;}
		}
		
		/// <summary>
		/// 查询名称
		/// </summary>
		public string QUERYNAME
		{
			get {return queryname;}
			set {queryname = value;}
		}
		
		/// <summary>
		/// 期间
		/// </summary>
		public string PERIODNAME
		{
			get {return periodname;}
			set {periodname = value;}
		}
		
		/// <summary>
		/// 查询语句
		/// </summary>
		public string QUERYSQL
		{
			get {return querysql;}
			set {querysql = value;}
		}
		
		/// <summary>
		/// 类
		/// </summary>
		public string CLASSTYPE
		{
			get {return classtype;}
			set {classtype = value;}
		}
		
		/// <summary>
		/// 查询列
		/// </summary>
		public string COLUMNNAME
		{
			get {return columnname;}
			set {columnname = value;}
		}

		/// <summary>
		/// 部门范围权限限制
		/// </summary>
		public string DESCRIPTION
		{
			get {return description;}
			set {description = value;}
		}

		/// <summary>
		/// 是否显示中文字段名，用于创建数据格
		/// </summary>
		private bool bChinese = true;
		/// <summary>
		/// When true, QueryByCondition sets Chinese captions on the returned columns; the column
		/// names themselves stay unchanged.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get {return bChinese;}
			set {bChinese = value;}
		}
		#endregion
		
		#region IBusinessEntityProperty interface member

		/// <summary>
		/// Key accessor for the entity interface; it reads and writes CHANGEREMINDID, which is how
		/// UpdateRows points Delete at each removed row.
		/// </summary>
		public string IDValue
		{
			get{return CHANGEREMINDID;}
			set{CHANGEREMINDID = value;}
		}
		#endregion

		#region 方法
		/// <summary>
		/// Appends strWhere verbatim as the WHERE clause when it is non-empty, so null or ""
		/// returns every row; e.g. "userid='u1'" gives "... FROM u_changeremind WHERE userid='u1'".
		/// Returns null if the query throws.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql="SELECT changeremindid,userid,queryname,periodname,querysql,classtype,columnname,description FROM u_changeremind" ;
				if(strWhere!=null && strWhere.Length>0 )
					strSql+=" WHERE "+strWhere;
				IDBAccess dao = DBAccessFactory .GetDBAccess();
				dv = dao.QueryDataView(strSql , "u_changeremind");
				// Captions are set by column name, so all eight selected columns must be present
				// in the view for this block to finish.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["changeremindid"].Caption="系统变动编号";
					dv.Table.Columns["userid"].Caption="用户编号";
					dv.Table.Columns["queryname"].Caption="查询名称";
					dv.Table.Columns["periodname"].Caption="期间";
					dv.Table.Columns["querysql"].Caption="查询语句";
					dv.Table.Columns["classtype"].Caption="类";
					dv.Table.Columns["columnname"].Caption="查询列";
					dv.Table.Columns["description"].Caption="部门范围权限限制";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败" , e.Message);
			}
			return dv;
		}

		public virtual bool Retrieve()
		{
			bool bOK=false ;
			try
			{
				// A null key is queried as the empty string rather than throwing.
				string strSql="SELECT changeremindid,userid,queryname,periodname,querysql,classtype,columnname,description FROM u_changeremind WHERE changeremindid='" + StringConvert.ToSqlString(CHANGEREMINDID == null ? "" : CHANGEREMINDID) + "'" ;
				IDBAccess dao = DBAccessFactory .GetDBAccess();
				// A null result means no row matched; the properties are then left as they were
				// and false is returned.
				object[] objRet = dao.QueryOneRecord(strSql);
				if(objRet != null )
				{
					// Values are read by position, so this order must match the SELECT list above;
					// database nulls become empty strings through ToString.
					CHANGEREMINDID = objRet[0].ToString() ;
					USERID = objRet[1].ToString() ;
					QUERYNAME = objRet[2].ToString() ;
					PERIODNAME = objRet[3].ToString() ;
					QUERYSQL = objRet[4].ToString() ;
					CLASSTYPE = objRet[5].ToString() ;
					COLUMNNAME = objRet[6].ToString() ;
					DESCRIPTION = objRet[7].ToString() ;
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
				string strSql="SELECT COUNT(*) FROM u_changeremind";
				if(strWhere !=null && strWhere.Length>0 )
					strSql+=" WHERE "+strWhere;
				IDBAccess dao = DBAccessFactory .GetDBAccess();
				object[] objRet = dao.QueryOneRecord(strSql);
				if(objRet != null)
				{				
					// Returns -1 rather than 0 when the query fails or gives no row, so callers
					// can tell an error from an empty result.
					return Convert.ToInt32(objRet[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件查询记录数失败" , e.Message);
			}
			return -1;
		}

		public virtual bool Delete()
		{
			bool bOK=false;
			// With a blank key, no statement is sent and false is returned; UpdateRows relies on
			// this for deleted rows that never had a key.
			if(CHANGEREMINDID!=null && CHANGEREMINDID.Length>0 )
			{
				try
				{
					string strSql="DELETE FROM u_changeremind WHERE changeremindid='" + StringConvert.ToSqlString(CHANGEREMINDID) + "'" ;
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
				// With a null or empty condition, the statement has no WHERE and removes every row
				// in the table.
				string strSql="DELETE FROM u_changeremind";
				if(strWhere !=null && strWhere.Length>0 )
					strSql +=" WHERE "+strWhere;					
				IDBAccess dao = DBAccessFactory .GetDBAccess();
				dao.ExecNonQuery(strSql);			
				bOK = true ;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败" , e.Message);
			}
			return bOK;
		}

		public virtual bool Update()
		{
			// 是更新已有记录，还是插入新记录
			bool bOK=false ;
			// A non-blank key selects an UPDATE of that row; a blank or null key falls through to
			// Insert, which generates a key.
			if( CHANGEREMINDID != null && CHANGEREMINDID.Trim().Length>0 )
			{
				string strSql="UPDATE u_changeremind SET " ;
				bool bColumnChanged = false ;
				// The key is always written first, so each later column is preceded by a comma;
				// e.g. with only USERID = "u1" set, the result is "UPDATE u_changeremind SET
				// changeremindid='K',userid='u1' WHERE changeremindid='K'".
				if(CHANGEREMINDID != null && CHANGEREMINDID.Trim().Length>0 )
				{
					strSql += "changeremindid='"+StringConvert.ToSqlString(CHANGEREMINDID)+"'" ;
				bColumnChanged = true ; }
				// Null properties are skipped, so their columns keep their stored values; an empty
				// string is written as ''.
				if(USERID!=null )
				{
					if(bColumnChanged) strSql += "," ;
					strSql+= "userid='"+StringConvert.ToSqlString(USERID)+"'" ;
				bColumnChanged = true ; }
				if(QUERYNAME!=null )
				{
					if(bColumnChanged) strSql += "," ;
					strSql+= "queryname='"+StringConvert.ToSqlString(QUERYNAME)+"'" ;
				bColumnChanged = true ; }
				if(PERIODNAME!=null )
				{
					if(bColumnChanged) strSql += "," ;
					strSql+= "periodname='"+StringConvert.ToSqlString(PERIODNAME)+"'" ;
				bColumnChanged = true ; }
				if(QUERYSQL!=null )
				{
					if(bColumnChanged) strSql += "," ;
					strSql+= "querysql='"+StringConvert.ToSqlString(QUERYSQL)+"'" ;
				bColumnChanged = true ; }
				if(CLASSTYPE!=null )
				{
					if(bColumnChanged) strSql += "," ;
					strSql+= "classtype='"+StringConvert.ToSqlString(CLASSTYPE)+"'" ;
				bColumnChanged = true ; }
				if(COLUMNNAME!=null )
				{
					if(bColumnChanged) strSql += "," ;
					strSql+= "columnname='"+StringConvert.ToSqlString(COLUMNNAME)+"'" ;
				bColumnChanged = true ; }
				if(DESCRIPTION!=null )
				{
					if(bColumnChanged) strSql += "," ;
					strSql+= "description='"+StringConvert.ToSqlString(DESCRIPTION)+"'" ;
				bColumnChanged = true ; }
				strSql += " WHERE changeremindid='" + StringConvert.ToSqlString(CHANGEREMINDID) + "'" ;
				try
				{
					IDBAccess dao = DBAccessFactory .GetDBAccess();
					dao.ExecNonQuery(strSql);
					bOK = true ;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败" , e.Message);
				}
			}
			else
			{
				// Insert overwrites CHANGEREMINDID with NewID, so after this call the object
				// carries the new key.
				bOK = Insert() ;
			}
			return bOK;
		}

		
		/// <summary>
		/// Sends the view's pending changes in one transaction: modified rows as UPDATE, added rows
		/// as INSERT and deleted rows through Delete, then accepts the changes on success. The
		/// RowStateFilter is switched for each pass and set back to CurrentRows at the end,
		/// whatever the outcome.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
      bool bOK = false ;
			try
			{
				ArrayList arrColumn = new ArrayList() ;
				// Builds the list of non-key columns that appear both in the entity column list
				// and in the view's table; the key is handled separately in each statement.
				for(int i=0; i<ChangeRemindEnColumn.Columns.Length; i++)
				{
					if(ChangeRemindEnColumn.Columns[i] != "changeremindid" 
						&& dv.Table.Columns[ChangeRemindEnColumn.Columns[i]] != null )
					{
						arrColumn.Add(ChangeRemindEnColumn.Columns[i]);
					}
				}

				IDBAccess dao = DBAccessFactory .GetDBAccess();
				dao.BeginTransaction();

				dv.RowStateFilter =  DataViewRowState .ModifiedCurrent ;
				string strSql ;
				for(int i=0; i<dv.Count; i++)
				{
					// Modified rows with a blank key are skipped.
					if( dv[i]["changeremindid"].ToString().Trim().Length>0 )
					{
						strSql="UPDATE u_changeremind SET " ;
						for(int colIndex=0; colIndex < arrColumn.Count; colIndex++ )
						{
							if(colIndex > 0 )
							strSql+="," ;
							// In this pass values are trimmed, and a blank value is written as SQL
							// null, so a cleared cell empties the column.
							if(dv[i][arrColumn[colIndex].ToString()].ToString().Trim().Length == 0)
							{
								strSql +=  arrColumn[colIndex] + "=null";						
							}
							else
							{							
								strSql +=  arrColumn[colIndex] + "='"+ StringConvert.ToSqlString(dv[i][arrColumn[colIndex].ToString()].ToString().Trim()) +"'";	
							}
						}
						strSql +=" WHERE changeremindid='"+ StringConvert.ToSqlString(dv[i]["changeremindid"].ToString()) + "'";
						dao.ExecNonQuery(strSql);
					}
				}
          
				dv.RowStateFilter =  DataViewRowState .Added ;
				for(int i=0; i<dv.Count;i++)
				{
					strSql="INSERT INTO u_changeremind (changeremindid" ;
					for(int colIndex =0; colIndex < arrColumn.Count; colIndex++)
					{
						strSql+=","+arrColumn[colIndex] ;
					}

					// An added row without a key gets one from NewID, and the key is written back
					// into the view row so the caller sees it.
					if(dv[i]["changeremindid"].ToString().Length==0)
					{
						dv[i]["changeremindid"]=NewID;
					}
					strSql+=") VALUES ('" + StringConvert.ToSqlString(dv[i]["changeremindid"].ToString()) + "'" ;
					for(int colIndex =0; colIndex < arrColumn.Count; colIndex++)
					{
						strSql+=",";
						if(dv[i][arrColumn[colIndex].ToString()].ToString().Trim().Length==0)
						{								
							strSql+= "null";	
						}
						else
						{
							// Unlike the update pass, non-blank insert values are sent untrimmed.
							strSql+= "'" + StringConvert.ToSqlString(dv[i][arrColumn[colIndex].ToString()].ToString()) + "'" ;
						}
					}
					strSql+=")";		
					dao.ExecNonQuery(strSql) ;										
				}

				dv.RowStateFilter =  DataViewRowState .Deleted ;
				for(int i=0; i<dv.Count; i++)
				{
					// Sets this object's key to the deleted row's key, so after the loop
					// CHANGEREMINDID holds the last deleted key.
					this.IDValue = dv[i]["changeremindid"].ToString() ;
					// A failed Delete aborts the batch and rolls back, except for rows whose key
					// is empty, which Delete skips without an error.
					if(!Delete() && this.IDValue.Length>0)
						throw new Exception("删除记录失败");
				}

				dao.EndTransaction(true);
				// Row states are cleared only after the commit, so a failed batch leaves the rows
				// pending for another try, although keys already assigned to added rows stay in
				// the view.
				dv.Table.AcceptChanges();
				bOK = true ;
			}
			catch(Exception e)
			{
				// The rollback goes through a fresh GetDBAccess call, and this path is also
				// reached when the failure happens before BeginTransaction.
				IDBAccess dao = DBAccessFactory .GetDBAccess();
				dao.EndTransaction(false);
				ProcessException("更新多条记录失败" , e.Message);
			}
			dv.RowStateFilter =  DataViewRowState .CurrentRows ;
       return bOK ;
		}

		public virtual bool Insert()
		{
			bool bOK=false;
			// NewID is read first, so a value preset on NewID becomes the key; otherwise the data
			// layer supplies one, and any earlier CHANGEREMINDID is replaced.
			CHANGEREMINDID = NewID ;
			string strSqlA="INSERT INTO u_changeremind(";
            string strSqlB=") VALUES (";
			if(CHANGEREMINDID != null && CHANGEREMINDID.Trim().Length>0)
			{
				strSqlA+="changeremindid";
				strSqlB+="'"+StringConvert.ToSqlString(CHANGEREMINDID)+"'";
			}
			// Each non-null property adds a column and a matching value; e.g. with only USERID =
			// "u1" set, the result is "INSERT INTO u_changeremind(changeremindid,userid) VALUES
			// ('N','u1')".
			if(USERID!= null )
			{
				strSqlA+=",";
				strSqlB+=",";
				strSqlA+="userid";
                strSqlB+="'"+StringConvert.ToSqlString(USERID)+"'";
			}
			if(QUERYNAME!= null )
			{
				strSqlA+=",";
				strSqlB+=",";
				strSqlA+="queryname";
                strSqlB+="'"+StringConvert.ToSqlString(QUERYNAME)+"'";
			}
			if(PERIODNAME!= null )
			{
				strSqlA+=",";
				strSqlB+=",";
				strSqlA+="periodname";
                strSqlB+="'"+StringConvert.ToSqlString(PERIODNAME)+"'";
			}
			if(QUERYSQL!= null )
			{
				strSqlA+=",";
				strSqlB+=",";
				strSqlA+="querysql";
                strSqlB+="'"+StringConvert.ToSqlString(QUERYSQL)+"'";
			}
			if(CLASSTYPE!= null )
			{
				strSqlA+=",";
				strSqlB+=",";
				strSqlA+="classtype";
                strSqlB+="'"+StringConvert.ToSqlString(CLASSTYPE)+"'";
			}
			if(COLUMNNAME!= null )
			{
				strSqlA+=",";
				strSqlB+=",";
				strSqlA+="columnname";
                strSqlB+="'"+StringConvert.ToSqlString(COLUMNNAME)+"'";
			}
			if(DESCRIPTION!= null )
			{
				strSqlA+=",";
				strSqlB+=",";
				strSqlA+="description";
                strSqlB+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			strSqlA+=strSqlB+")";
			// The data access object is fetched outside the try, so an exception there propagates
			// instead of going through ProcessException.
			IDBAccess dao = DBAccessFactory .GetDBAccess();
			try
			{
				dao.ExecNonQuery(strSqlA);
				bOK = true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败" , e.Message);
			}
			return bOK;
		}

		/// <summary>
		/// Inserts every row the view exposes under its current RowStateFilter in one transaction,
		/// including the key column when the table has it; blank cells become null, and row states
		/// are accepted after the commit.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
      bool bOK = false ;
			try
			{				
				ArrayList arrColumn = new ArrayList() ;
				for(int i=0; i<ChangeRemindEnColumn.Columns.Length; i++)
				{
					if(dv.Table.Columns[ChangeRemindEnColumn.Columns[i]] != null )
					{
						arrColumn.Add(ChangeRemindEnColumn.Columns[i]);
					}
				}

				IDBAccess dao = DBAccessFactory .GetDBAccess();
				dao.BeginTransaction();

				string strSql ;
				for(int rowIndex=0; rowIndex<dv.Count;rowIndex++)
				{
					strSql="INSERT INTO u_changeremind (" ;
					for(int colIndex =0; colIndex < arrColumn.Count; colIndex++)
					{
						if(colIndex>0)
							strSql+=",";
						strSql+=arrColumn[colIndex] ;
					}
					strSql+=") VALUES (";

					// 设置ID列
					if(dv[rowIndex]["changeremindid"] == null || dv[rowIndex]["changeremindid"].ToString().Length == 0 )
					{
						// A database null reads as an empty string, so it also gets a new key; a
						// view without a changeremindid column throws here and the batch rolls
						// back.
						dv[rowIndex]["changeremindid"]=NewID;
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
				dv.Table.AcceptChanges();
				bOK = true ;
			}
			catch(Exception e)
			{
				IDBAccess dao = DBAccessFactory .GetDBAccess();
				dao.EndTransaction(false);
				ProcessException("新增多条记录失败" , e.Message);
			}
      return bOK ;
		}
		#endregion
	}
}
