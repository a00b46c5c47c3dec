/*
 * Reads and writes rows of the t_borrowdetail table through the shared DBAccessFactory connection,
 * keeping one row's columns as string fields on the object. Single-row operations (Retrieve,
 * Update, Insert, Delete) are keyed on BORROWDETAILSID. Batch operations (UpdateRows, InsertRows)
 * read a DataView and run one SQL statement per row inside a single transaction. NewID supplies
 * keys for new rows. Every failure is caught and routed through ProcessException to the
 * FireBusinessError event, so callers see only a false, -1 or null result.
 */
using System;
using System.Data;
using System.Collections;
using humanresource.business.bi;
using etier.util;
using etier.db;
using etier.business;

namespace humanresource.business.bo 
{
	public class DefaultBorrowDetailBO: DefaultBorrowDetailBI
	{
		
		/// <summary>
		/// Each field holds one t_borrowdetail column as text, in the order the SELECT statements
		/// list them. Numeric and date values are also quoted as strings when written back.
		/// </summary>
		private string borrowdetailsid;

		private string borrowid;

		private string resid;

		private string resourcename;

		private string units;

		private string price;

		private string amount;

		private string total;

		private string needreturn;

		private string hasreturn;

		private string returndate;

		private string description;

		/// <summary>
		/// A key preset through NewID that is handed out once and then cleared.
		/// </summary>
		private string newid;

		public event BusinessErrorEventHandler FireBusinessError=null;
        /// <summary>
        /// Defaults to true, so QueryByCondition sets localized column captions unless a caller
        /// turns this off.
        /// </summary>
        private bool bChinese=true; 
        public DefaultBorrowDetailBO()
		{
			// Subscribing here means every ProcessException call reaches at least this logging
			// handler. Other subscribers to FireBusinessError are notified as well.
			FireBusinessError += new BusinessErrorEventHandler( OnFireBusinessError );
		}

		/// <summary>
		/// Raises FireBusinessError with the message and a description of the failed operation. The
		/// methods below call this instead of rethrowing, which is why they report failure only
		/// through their return values.
		/// </summary>
		protected void ProcessException( string strOperateInfo , string strErrMsg)
		{
			FireBusinessError( this , new BusinessErrorEventArgs( strErrMsg , strOperateInfo ) );
		}

		protected void OnFireBusinessError( object sender , BusinessErrorEventArgs e )
		{
			Log.AddLog( e.ErrMsg );
		}

		public string BORROWDETAILSID
		{
			get
			{
				
				return borrowdetailsid;
			}
			set
			{
				this.borrowdetailsid = value;				
			}
		}
		public string BORROWID
		{
			get
			{
				
				return borrowid;
			}
			set
			{
				this.borrowid = value;				
			}
		}
		public string RESID
		{
			get
			{
				
				return resid;
			}
			set
			{
				this.resid = value;				
			}
		}
		public string RESOURCENAME
		{
			get
			{
				
				return resourcename;
			}
			set
			{
				this.resourcename = value;				
			}
		}
		public string UNITS
		{
			get
			{
				
				return units;
			}
			set
			{
				this.units = value;				
			}
		}
		public string PRICE
		{
			get
			{
				
				return price;
			}
			set
			{
				this.price = value;				
			}
		}
		public string AMOUNT
		{
			get
			{
				
				return amount;
			}
			set
			{
				this.amount = value;				
			}
		}
		public string TOTAL
		{
			get
			{
				
				return total;
			}
			set
			{
				this.total = value;				
			}
		}
		public string NEEDRETURN
		{
			get
			{
				
				return needreturn;
			}
			set
			{
				this.needreturn = value;				
			}
		}
		public string HASRETURN
		{
			get
			{
				
				return hasreturn;
			}
			set
			{
				this.hasreturn = value;				
			}
		}
		public string RETURNDATE
		{
			get
			{
				
				return returndate;
			}
			set
			{
				this.returndate = value;				
			}
		}
		public string DESCRIPTION
		{
			get
			{
				
				return description;
			}
			set
			{
				this.description = value;				
			}
		}        
        public bool IsShowChineseColumnName
		{
			get
			{
				return this.bChinese;
			}
			set
			{
				this.bChinese = value;
			}
		}
        /// <summary>
        /// An alias for BORROWDETAILSID. UpdateRows sets it before calling Delete.
        /// </summary>
        public string IDValue
        {
            get
            {
                return borrowdetailsid;                
            }
            set
            {
                borrowdetailsid = value;
            }
        }
		/// <summary>
		/// The getter is one-shot. If a value was set, it is returned once and cleared. For
		/// example, after NewID = "A1" the first read gives "A1" and the next read asks the
		/// database for a fresh t_borrowdetail id. Insert and the batch methods read this to key
		/// new rows.
		/// </summary>
		public virtual string NewID
		{
			set
			{
				newid=value;
			}
			get
			{
				if(newid==null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_borrowdetail");
				}
				else
				{
					 string id=newid;
					 newid=null;
					 return id;
				}				
			}
		}
         
		public virtual DataView QueryByCondition( string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSQL = "SELECT borrowdetailsid,borrowid,resid,resourcename,units,price,amount,total,needreturn,hasreturn,returndate,description FROM t_borrowdetail";
				// strWhere is appended verbatim after WHERE. A null or empty condition returns
				// every row.
				if(strWhere!=null&&strWhere.Length!=0)
				{strSQL = strSQL + " WHERE " + strWhere;}
				
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "t_borrowdetail");
				// Captions change only the display names. Column names used for lookups stay as in
				// the SELECT.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["borrowdetailsid"].Caption="明细编号";
                    dv.Table.Columns["borrowid"].Caption="领用单编号";
                    dv.Table.Columns["resid"].Caption="物资编号";
                    dv.Table.Columns["resourcename"].Caption="物资名称";
                    dv.Table.Columns["units"].Caption="单位";
                    dv.Table.Columns["price"].Caption="单价";
                    dv.Table.Columns["amount"].Caption="数量";
                    dv.Table.Columns["total"].Caption="金额";
                    dv.Table.Columns["needreturn"].Caption="需要归还";
                    dv.Table.Columns["hasreturn"].Caption="已经归还";
                    dv.Table.Columns["returndate"].Caption="归还日期";
                    dv.Table.Columns["description"].Caption="备注";
				}
			}
			catch(Exception e)
			{
				 ProcessException( "检索数据集失败" , e.Message );
			}
			// Stays null when the query or the caption setup throws, so callers must check for
			// null before use.
			return dv;
		}

		/// <summary>
		/// Loads the row whose key equals BORROWDETAILSID into all twelve fields. It returns false
		/// if no record matches or the query fails, leaving the fields unchanged.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bRet = false;
			try
			{
				string strSQL = "SELECT borrowdetailsid,borrowid,resid,resourcename,units,price,amount,total,needreturn,hasreturn,returndate,description FROM t_borrowdetail WHERE borrowdetailsid='" + StringConvert.ToSqlString( BORROWDETAILSID ) + "'";
				object[] resObjs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				
				if(resObjs!=null)
				{
				   // Indexes follow the SELECT column order, so the two must change together. A
				   // database null becomes an empty string through ToString.
				   this.BORROWDETAILSID = resObjs[0].ToString();
				   this.BORROWID = resObjs[1].ToString();
				   this.RESID = resObjs[2].ToString();
				   this.RESOURCENAME = resObjs[3].ToString();
				   this.UNITS = resObjs[4].ToString();
				   this.PRICE = resObjs[5].ToString();
				   this.AMOUNT = resObjs[6].ToString();
				   this.TOTAL = resObjs[7].ToString();
				   this.NEEDRETURN = resObjs[8].ToString();
				   this.HASRETURN = resObjs[9].ToString();
				   this.RETURNDATE = resObjs[10].ToString();
				   this.DESCRIPTION = resObjs[11].ToString(); 
				   bRet = true;
				}
			}
			catch( Exception e)
			{
				 ProcessException(  "检索单条记录失败" , e.Message );
			}
			return bRet;
		}

		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{			
				string strSQL = "SELECT COUNT(*) FROM t_borrowdetail";
				if(strWhere!=null&&strWhere.Length!=0)
				{strSQL = strSQL + " WHERE " + strWhere;}
								
				Object[] resObjs = DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(resObjs!=null)
				{
				   // The count comes back as the first column of the single record.
				   return (Convert.ToInt32(resObjs[0].ToString()));
				}
			}
			catch(System.Exception e)
			{
				ProcessException(  "根据条件查询记录数失败" , e.Message );
			}
			// -1 signals either a failed query or no record. A real count of zero is returned by
			// the line above.
			return -1;
		}

		public virtual bool Delete()
		{
			bool bRet = false;
			// Without a key nothing is deleted and false is returned, so no unkeyed DELETE is
			// issued.
			if(BORROWDETAILSID!=null&&BORROWDETAILSID.Length!=0)
			{			
				try
				{				
					string strSQL = "DELETE FROM t_borrowdetail WHERE borrowdetailsid='" + StringConvert.ToSqlString( BORROWDETAILSID ) + "'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bRet = true;
				}
				catch( Exception e)
				{
					 ProcessException(  "删除记录失败" , e.Message );
				}
			}
			return bRet;
		}

		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bRet = false;
			try
			{				
				// With a null or empty strWhere this statement removes every row in the table.
				string strSQL = "DELETE FROM t_borrowdetail";
				if(strWhere!=null&&strWhere.Length!=0)
				{strSQL = strSQL + " WHERE " + strWhere;}
								
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bRet = true;
			}
			catch( Exception e)
			{
				 ProcessException( "根据条件删除记录失败" , e.Message );
			}
			return bRet;
		}

		/// <summary>
		/// Writes the fields to the row keyed by BORROWDETAILSID. A blank key (after trimming)
		/// sends the call to Insert instead, which assigns a new id.
		/// </summary>
		public virtual bool Update()
		{
			bool bRet=false;
			if(BORROWDETAILSID!=null&&BORROWDETAILSID.Trim().Length!=0)
			{					
				string strSQL = "UPDATE t_borrowdetail SET ";
				// The key is always the first assignment in the SET list. It sets the column to
				// its own value, which lets every later clause begin with a comma.
				if(BORROWDETAILSID!=null&&BORROWDETAILSID.Trim().Length!=0)
				{strSQL = strSQL + "borrowdetailsid='" +StringConvert.ToSqlString( BORROWDETAILSID) +"'";}
				// Null fields are left out, so their stored values stay as they are. RESID, PRICE,
				// AMOUNT and TOTAL are also left out when blank. The other columns accept an empty
				// string and write it as ''.
				if(BORROWID!=null)
				{strSQL += ","; strSQL = strSQL + "borrowid='" +StringConvert.ToSqlString( BORROWID) +"'";}
				if(RESID!=null&&RESID.Trim().Length!=0)
				{strSQL += ","; strSQL = strSQL + "resid='" +StringConvert.ToSqlString( RESID) +"'";}
				if(RESOURCENAME!=null)
				{strSQL += ","; strSQL = strSQL + "resourcename='" +StringConvert.ToSqlString( RESOURCENAME) +"'";}
				if(UNITS!=null)
				{strSQL += ","; strSQL = strSQL + "units='" +StringConvert.ToSqlString( UNITS) +"'";}
				if(PRICE!=null&&PRICE.Trim().Length!=0)
				{strSQL += ","; strSQL = strSQL + "price='" +StringConvert.ToSqlString( PRICE) +"'";}
				if(AMOUNT!=null&&AMOUNT.Trim().Length!=0)
				{strSQL += ","; strSQL = strSQL + "amount='" +StringConvert.ToSqlString( AMOUNT) +"'";}
				if(TOTAL!=null&&TOTAL.Trim().Length!=0)
				{strSQL += ","; strSQL = strSQL + "total='" +StringConvert.ToSqlString( TOTAL) +"'";}
				if(NEEDRETURN!=null)
				{strSQL += ","; strSQL = strSQL + "needreturn='" +StringConvert.ToSqlString( NEEDRETURN) +"'";}
				if(HASRETURN!=null)
				{strSQL += ","; strSQL = strSQL + "hasreturn='" +StringConvert.ToSqlString( HASRETURN) +"'";}
				if(RETURNDATE!=null)
				{strSQL += ","; strSQL = strSQL + "returndate='" +StringConvert.ToSqlString( RETURNDATE) +"'";}
				if(DESCRIPTION!=null)
				{strSQL += ","; strSQL = strSQL + "description='" +StringConvert.ToSqlString( DESCRIPTION) +"'";}
				
				// With key "7", BORROWID "3", PRICE "" and all else null, the statement becomes
				// UPDATE t_borrowdetail SET borrowdetailsid='7',borrowid='3' WHERE
				// borrowdetailsid='7' (for plain digits that need no escaping).
				strSQL = strSQL + " WHERE borrowdetailsid='" + StringConvert.ToSqlString( BORROWDETAILSID ) + "'";
				
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bRet = true;
				}
				catch( Exception e)
				{
					 ProcessException( "更新记录失败" , e.Message );
				}
			}
			else
			{
				bRet = Insert ();
			}
			return bRet;
		}

		/// <summary>
		/// Applies a DataView's pending edits in three passes inside one transaction: modified
		/// rows, then added rows, then deleted rows. Any exception rolls back all three.
		/// </summary>
		public virtual bool UpdateRows( DataView dv )
		{
			bool bRet = false;
			try
			{
				// Keeps the listed columns that the view's table actually contains, minus the key.
				// The key is handled separately in each statement.
				ArrayList columns = new ArrayList();
				for( int i=0; i<BorrowDetailEnColumn.Columns.Length; i++ )
				{
					if( BorrowDetailEnColumn.Columns[i] != "borrowdetailsid" )
					{
						if( dv.Table.Columns[BorrowDetailEnColumn.Columns[i]] != null )
						{
							columns.Add( BorrowDetailEnColumn.Columns[i] );
						}
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Changing RowStateFilter re-filters dv, so dv.Count and dv[i] in each loop refer
				// only to the rows of that state.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSQL;
				for( int i=0; i<dv.Count; i++ )
				{
					// Modified rows with a blank key are skipped without error.
					if( dv[i]["borrowdetailsid"].ToString().Trim().Length != 0 )
					{
						strSQL = "UPDATE t_borrowdetail SET ";
						for( int j=0; j<columns.Count; j++ )
						{
							if( j > 0 ) strSQL += ",";
							// Blank or whitespace-only cells are written as SQL null, and other
							// values are trimmed before writing.
							if( dv[i][columns[j].ToString()].ToString().Trim().Length == 0 )
							{
								strSQL += columns[j] + "=null";
							}
							else
							{
								strSQL += columns[j] + "='" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString().Trim()) + "'";
							}
						}
						strSQL += " WHERE borrowdetailsid='" + StringConvert.ToSqlString(dv[i]["borrowdetailsid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;
				for( int i=0; i<dv.Count; i++ )
				{
					strSQL  = "INSERT INTO t_borrowdetail (borrowdetailsid";
					for( int j=0; j<columns.Count; j++ )
					{
						strSQL += ",";
						strSQL += columns[j];
					}
					// A new row without a key gets one from NewID. The assignment also updates the
					// row in the table, so the id is visible after AcceptChanges.
					if( dv[i]["borrowdetailsid"].ToString().Length == 0 ) dv[i]["borrowdetailsid"] = NewID;
					strSQL += ") VALUES ('" + StringConvert.ToSqlString(dv[i]["borrowdetailsid"].ToString()) + "'";
	
					for( int j=0; j<columns.Count; j++ )
					{
						strSQL += ",";
						if( dv[i][columns[j].ToString()].ToString().Trim().Length == 0 )
						{
							strSQL += "null";
						}
						else
						{
							// Unlike the update pass, non-blank values here are written without
							// trimming.
							strSQL += "'" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
						}
					}
					strSQL += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
                    
				}
				// A view filtered to deleted rows exposes their original values, so the key of
				// each deleted row can still be read.
				dv.RowStateFilter = DataViewRowState.Deleted;

				for( int i=0; i<dv.Count; i++ )
				{
					IDValue=dv[i]["borrowdetailsid"].ToString();
					// Delete reports failure by returning false rather than throwing. Throwing
					// here is what forces the catch block to roll back the transaction.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Runs only after a commit, so the row states are cleared only once the database
				// matches them.
				dv.Table.AcceptChanges();
				bRet = true;
			}
			catch( Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException( "更新多条记录失败" , e.Message );
			}
			// Runs on success and on failure, so the caller's view shows current rows again. After
			// a rollback the pending changes remain unaccepted.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bRet;
		}
		/// <summary>
		/// BORROWDETAILSID is always overwritten from NewID first, so any key already in the field
		/// is replaced. To insert under a chosen key, set NewID just before calling.
		/// </summary>
		public virtual bool Insert()
		{
			bool bRet = false;
			BORROWDETAILSID=NewID;			
			string strSQL = "INSERT INTO t_borrowdetail(";
			string strValues = ") VALUES (";
						
			// Later columns are each prefixed with a comma, so this key entry must lead both the
			// column list and the values list.
			if(BORROWDETAILSID!=null&&BORROWDETAILSID.Trim().Length!=0)
			{strSQL += "borrowdetailsid"; strValues = strValues + "'" +StringConvert.ToSqlString( BORROWDETAILSID) +"'";}
			// The same null and blank rules as Update decide which columns are written. Omitted
			// columns take whatever the database supplies for them.
			if(BORROWID!=null)
			{strSQL += ",";strValues += ",";strSQL += "borrowid"; strValues = strValues + "'" +StringConvert.ToSqlString( BORROWID) +"'";}
			if(RESID!=null&&RESID.Trim().Length!=0)
			{strSQL += ",";strValues += ",";strSQL += "resid"; strValues = strValues + "'" +StringConvert.ToSqlString( RESID) +"'";}
			if(RESOURCENAME!=null)
			{strSQL += ",";strValues += ",";strSQL += "resourcename"; strValues = strValues + "'" +StringConvert.ToSqlString( RESOURCENAME) +"'";}
			if(UNITS!=null)
			{strSQL += ",";strValues += ",";strSQL += "units"; strValues = strValues + "'" +StringConvert.ToSqlString( UNITS) +"'";}
			if(PRICE!=null&&PRICE.Trim().Length!=0)
			{strSQL += ",";strValues += ",";strSQL += "price"; strValues = strValues + "'" +StringConvert.ToSqlString( PRICE) +"'";}
			if(AMOUNT!=null&&AMOUNT.Trim().Length!=0)
			{strSQL += ",";strValues += ",";strSQL += "amount"; strValues = strValues + "'" +StringConvert.ToSqlString( AMOUNT) +"'";}
			if(TOTAL!=null&&TOTAL.Trim().Length!=0)
			{strSQL += ",";strValues += ",";strSQL += "total"; strValues = strValues + "'" +StringConvert.ToSqlString( TOTAL) +"'";}
			if(NEEDRETURN!=null)
			{strSQL += ",";strValues += ",";strSQL += "needreturn"; strValues = strValues + "'" +StringConvert.ToSqlString( NEEDRETURN) +"'";}
			if(HASRETURN!=null)
			{strSQL += ",";strValues += ",";strSQL += "hasreturn"; strValues = strValues + "'" +StringConvert.ToSqlString( HASRETURN) +"'";}
			if(RETURNDATE!=null)
			{strSQL += ",";strValues += ",";strSQL += "returndate"; strValues = strValues + "'" +StringConvert.ToSqlString( RETURNDATE) +"'";}
			if(DESCRIPTION!=null)
			{strSQL += ",";strValues += ",";strSQL += "description"; strValues = strValues + "'" +StringConvert.ToSqlString( DESCRIPTION) +"'";}
			
			
			strSQL = strSQL + strValues + ")";

			try
			{
				
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bRet = true;
			}
			catch( Exception e)
			{
				 ProcessException(  "插入记录失败" , e.Message );
			}
			return bRet;
		}
        
		/// <summary>
		/// Inserts every row the view currently shows, whatever its row state, in one transaction.
		/// Unlike UpdateRows, the key column is part of the column list whenever the table has it.
		/// </summary>
		public virtual bool InsertRows( DataView dv )
		{
			bool bRet = false;
			try
			{
				ArrayList columns = new ArrayList();
				for( int i=0; i<BorrowDetailEnColumn.Columns.Length; i++ )
				{
					if( dv.Table.Columns[BorrowDetailEnColumn.Columns[i]] != null )
					{
						columns.Add( BorrowDetailEnColumn.Columns[i] );
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();

				string strSQL;
				for( int i=0; i<dv.Count; i++ )
				{
					strSQL  = "INSERT INTO t_borrowdetail (";
					for( int j=0; j<columns.Count; j++ )
					{
						if( j > 0 ) strSQL += ",";
						strSQL += columns[j];
					}
					strSQL += ") VALUES (";
					// The key is filled before the value loop below reads the cells, so the
					// generated id is the one written.
					if( dv[i]["borrowdetailsid"] == null || dv[i]["borrowdetailsid"].ToString().Length == 0 )
						dv[i]["borrowdetailsid"] = NewID;
					for( int j=0; j<columns.Count; j++ )
					{
						if( j > 0 ) strSQL += ",";
						// Blank cells become SQL null, and other values are quoted without
						// trimming.
						if( dv[i][columns[j].ToString()].ToString().Trim().Length == 0 )
						{
							strSQL += "null";
						}
						else
						{
							strSQL += "'" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
						}
					}
					strSQL += ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					
				}
			
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bRet = true;
			}
			catch( Exception e)
			{
				// Rolls back every insert from this call. The caller still holds the view,
				// including any ids assigned above.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException( "新增多条记录失败" , e.Message );
			}
			return bRet;
		}
	}
}
