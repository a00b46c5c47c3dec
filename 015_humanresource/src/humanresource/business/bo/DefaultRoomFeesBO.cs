/*
 * Reads and writes rows of the t_roomfees table. Each instance holds one row's columns as strings
 * and builds SQL text by string concatenation, running it through DBAccessFactory.GetDBAccess().
 * Single-row methods (Retrieve, Insert, Update, Delete) key on ROOMFEESID. UpdateRows and
 * InsertRows work through a DataView inside one transaction. Exceptions are caught and sent
 * through ProcessException to FireBusinessError, which the constructor wires to the logger, so
 * callers get false, null or -1 rather than an exception.
 */
using System;
using System.Data;
using System.Collections;
using etier.db;
using etier.util;
using etier.business;
using etier.business.common;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// 房间费用
	/// </summary>
	public class DefaultRoomFeesBO : DefaultRoomFeesBI
	{
		#region 成员

		/// <summary>
		/// Every column is held as a string, including meter readings, prices and fees, and is
		/// written to SQL as a quoted literal; null and blank values decide which columns Insert
		/// and Update include.
		/// </summary>
		private string roomfeesid; 
		private string roomfeesmonth; 
		private string roomid; 
		private string watermeterstart; 
		private string watermeterend; 
		private string waterprice; 
		private string waterfees; 
		private string elecmeterstart; 
		private string elecmeterend; 
		private string elecprice; 
		private string elecfees; 
		private string managefees; 
		private string iscounted; 
		private string description; 
		
		/// <summary>
		/// One-shot key override read by the NewID getter; null means the next read asks the
		/// database for a fresh key.
		/// </summary>
		private string newid = null;
		#endregion 成员

		#region 事件
		
		/// <summary>
		/// The constructor subscribes the logging handler; other listeners can add themselves to
		/// get the operation text and message of each failure.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Defaults to true, so QueryByCondition labels its result columns unless a caller switches
		/// it off.
		/// </summary>
		private bool bChinese = true;
		
		#endregion

		#region 构造

		public DefaultRoomFeesBO()
		{
			// Subscribing here keeps FireBusinessError non-null, so invoking it in
			// ProcessException cannot throw a NullReferenceException even when no outside handler
			// is attached.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
	
		#endregion

		#region 异常处理與詴事件处理
		
		/// <summary>
		/// Every catch block in the class ends here, so every failure is logged and raised once per
		/// catch; UpdateRows can report one failure twice, once from Delete and once from its own
		/// catch.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}


		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}
		
		#endregion

		#region 属性

		public string ROOMFEESID
		{
			set
			{
				this.roomfeesid = value;
			}
			get
			{
				return this.roomfeesid;
			}
	
		}

		public string ROOMFEESMONTH
		{
			set
			{
				this.roomfeesmonth = value;
			}
			get
			{
				return this.roomfeesmonth;
			}
	
		}

		public string ROOMID
		{
			set
			{
				this.roomid = value;
			}
			get
			{
				return this.roomid;
			}
	
		}

		public string WATERMETERSTART
		{
			set
			{
				this.watermeterstart = value;
			}
			get
			{
				return this.watermeterstart;
			}
	
		}

		public string WATERMETEREND
		{
			set
			{
				this.watermeterend = value;
			}
			get
			{
				return this.watermeterend;
			}
	
		}

		public string WATERPRICE
		{
			set
			{
				this.waterprice = value;
			}
			get
			{
				return this.waterprice;
			}
	
		}

		public string WATERFEES
		{
			set
			{
				this.waterfees = value;
			}
			get
			{
				return this.waterfees;
			}
	
		}

		public string ELECMETERSTART
		{
			set
			{
				this.elecmeterstart = value;
			}
			get
			{
				return this.elecmeterstart;
			}
	
		}

		public string ELECMETEREND
		{
			set
			{
				this.elecmeterend = value;
			}
			get
			{
				return this.elecmeterend;
			}
	
		}

		public string ELECPRICE
		{
			set
			{
				this.elecprice = value;
			}
			get
			{
				return this.elecprice;
			}
	
		}

		public string ELECFEES
		{
			set
			{
				this.elecfees = value;
			}
			get
			{
				return this.elecfees;
			}
	
		}

		public string MANAGEFEES
		{
			set
			{
				this.managefees = value;
			}
			get
			{
				return this.managefees;
			}
	
		}

		public string ISCOUNTED
		{
			set
			{
				this.iscounted = value;
			}
			get
			{
				return this.iscounted;
			}
	
		}

		public string DESCRIPTION
		{
			set
			{
				this.description = value;
			}
			get
			{
				return this.description;
			}
	
		}

		public bool IsShowChineseColumnName
		{
			set
			{
				this.bChinese = value;
			}
			get
			{
				return this.bChinese;
			}
	
		}

		/// <summary>
		/// Alias of ROOMFEESID over the same field; UpdateRows sets it before each Delete, so after
		/// that call this object holds the last deleted key.
		/// </summary>
		public string IDValue
		{
			set
			{
				this.roomfeesid = value;
			}
			get
			{
				return this.roomfeesid;
			}
		}

		/// <summary>
		/// Consumed on read. Set NewID to "A": the first get returns "A" and clears the field, and
		/// the next get returns a key from GetNewId("t_roomfees"). Insert always reads NewID, so
		/// presetting it is how a caller picks the key for exactly one insert.
		/// </summary>
		public string NewID
		{
			set
			{
				this.newid = value;
			}
			get
			{
				if(this.newid == null)
				{
					//生成新编号
					return DBAccessFactory.GetDBAccess().GetNewId("t_roomfees");
				}
				else
				{
					string strTmp = this.newid;
					this.newid = null;
					return strTmp;
				}
			}
		
		}

		#endregion 属性

		#region 方法

		#region 查询

		/// <summary>
		/// strWhere is appended verbatim after WHERE, so it must be a complete condition with its
		/// own quoting; null or empty returns every row.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{

			// Stays null if the query itself fails, so callers must check for null before using
			// the view.
			DataView dv = null;
			string strSql = "SELECT roomfeesid,roomfeesmonth,roomid,watermeterstart,watermeterend,waterprice,waterfees,elecmeterstart,elecmeterend,elecprice,elecfees,managefees,iscounted,description FROM t_roomfees";
			if(strWhere != null && strWhere.Length > 0)
			{
				strSql += " WHERE " + strWhere;
			}
			
			try 
			{
				dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_roomfees");


				//显示中文列名
				if (IsShowChineseColumnName)
				{
					// Only Caption changes; ColumnName stays English, so code that indexes columns
					// by name, such as UpdateRows, still finds them.
					dv.Table.Columns["roomfeesid"].Caption = "房间费用编号";
					dv.Table.Columns["roomfeesmonth"].Caption = "月份";
					dv.Table.Columns["roomid"].Caption = "房间编号";
					dv.Table.Columns["watermeterstart"].Caption = "用水月初值";
					dv.Table.Columns["watermeterend"].Caption = "用水月末值";
					dv.Table.Columns["waterprice"].Caption = "水单价";
					dv.Table.Columns["waterfees"].Caption = "水费";
					dv.Table.Columns["elecmeterstart"].Caption = "用电月初值";
					dv.Table.Columns["elecmeterend"].Caption = "用电月末值";
					dv.Table.Columns["elecprice"].Caption = "电价";
					dv.Table.Columns["elecfees"].Caption = "电费";
					dv.Table.Columns["managefees"].Caption = "物业费";
					dv.Table.Columns["iscounted"].Caption = "是否已结";
					dv.Table.Columns["description"].Caption = "备注";
				}
			}
            catch (Exception e)
			{
                ProcessException("检索数据集失败",e.Message);
			}
			return dv;

		}	

		/// <summary>
		/// Needs ROOMFEESID set first. It reads columns by position, so ret[0] to ret[13] must stay
		/// in the SELECT order. Fields change only when a row is found; otherwise, or on error, it
		/// returns false and leaves the object as it was.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bFun = false;
			string strSql = "SELECT roomfeesid,roomfeesmonth,roomid,watermeterstart,watermeterend,waterprice,waterfees,elecmeterstart,elecmeterend,elecprice,elecfees,managefees,iscounted,description FROM t_roomfees"   + " WHERE roomfeesid='" +  StringConvert.ToSqlString(ROOMFEESID) + "'";

			try 
			{
				object[] ret = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(ret != null)
				{
					// A database NULL comes back as DBNull, whose ToString() is the empty string,
					// so null columns load as "" rather than null.
					this.ROOMFEESID = ret[0].ToString();
					this.ROOMFEESMONTH = ret[1].ToString();
					this.ROOMID = ret[2].ToString();
					this.WATERMETERSTART = ret[3].ToString();
					this.WATERMETEREND = ret[4].ToString();
					this.WATERPRICE = ret[5].ToString();
					this.WATERFEES = ret[6].ToString();
					this.ELECMETERSTART = ret[7].ToString();
					this.ELECMETEREND = ret[8].ToString();
					this.ELECPRICE = ret[9].ToString();
					this.ELECFEES = ret[10].ToString();
					this.MANAGEFEES = ret[11].ToString();
					this.ISCOUNTED = ret[12].ToString();
					this.DESCRIPTION = ret[13].ToString();


					bFun = true;
				}
			}
			
            catch (Exception e)
			{
                ProcessException("检索单条记录失败",e.Message);
			}
			return bFun;

		}

		#endregion 查询

		/// <summary>
		/// Returns the first column of the one-row COUNT result; -1 means the query failed or
		/// returned no record, so it cannot be mistaken for a real count of zero.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{

			string strSql = "SELECT COUNT(*) FROM t_roomfees";
			if(strWhere != null && strWhere.Length > 0)
			{
				strSql += " WHERE " + strWhere;
			}

			try
			{
				object[] ret = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(ret != null)
				{
					return Convert.ToInt32(ret[0].ToString());
				}
			}
            catch (Exception e)
			{
                ProcessException("根据条件删除记录失败",e.Message);
			}	
			return -1;

		}
		
		#region 删除

		/// <summary>
		/// Returns false without touching the database when ROOMFEESID is null or empty. The check
		/// does not trim, so a whitespace-only key still runs the DELETE. True means only that no
		/// exception occurred, even if no row matched.
		/// </summary>
		public virtual bool Delete()
		{
			bool bFun = false;
			if(this.ROOMFEESID != null && this.ROOMFEESID.Length > 0)
			{

			string strSql = "DELETE FROM t_roomfees"   + " WHERE roomfeesid='" +  StringConvert.ToSqlString(ROOMFEESID) + "'";

			

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bFun = true;
			}
            catch (Exception e)
			{
                ProcessException("删除记录失败",e.Message);
			}
			}
			return bFun;

		}


		/// <summary>
		/// strWhere is appended verbatim; null or empty produces a DELETE with no WHERE clause,
		/// which removes every row in t_roomfees.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{

			bool bFun = false;
			string strSql = "DELETE FROM t_roomfees";
			if(strWhere != null && strWhere.Length > 0)
			{
				strSql += " WHERE " + strWhere;
			}

			

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bFun = true;
			}

           catch (Exception e)
			{
                ProcessException("根据条件删除记录失败",e.Message);
			}
			return bFun;

		}
	
		#endregion 删除
		#region 更新
		/// <summary>
		/// Works as an upsert. A null or whitespace-only ROOMFEESID sends the call to Insert, which
		/// gives the row a new key. Otherwise null fields are skipped. Month, room, iscounted and
		/// description are written even when empty, while blank meter, price and fee fields are
		/// left out. So WATERPRICE="" keeps the stored price, but DESCRIPTION="" clears the note.
		/// </summary>
		public virtual bool Update()
		{
			bool bFun = false;


			if(this.ROOMFEESID != null && this.ROOMFEESID.Trim().Length > 0)
			{

			string strSql = "UPDATE t_roomfees SET ";
			
			// Always true given the outer check. It makes the SET list start with
			// roomfeesid=itself, so every later clause can lead with a comma without checking
			// whether it is first.
			if( this.ROOMFEESID != null && this.ROOMFEESID.Trim().Length > 0)
			{
				strSql += "roomfeesid='" + StringConvert.ToSqlString(this.ROOMFEESID) + "'";
			}
			if(this.ROOMFEESMONTH != null)
			{
				strSql += ",";
				strSql += "roomfeesmonth='" + StringConvert.ToSqlString(this.ROOMFEESMONTH) + "'";
			}
			if(this.ROOMID != null)
			{
				strSql += ",";
				strSql += "roomid='" + StringConvert.ToSqlString(this.ROOMID) + "'";
			}
			if( this.WATERMETERSTART != null && this.WATERMETERSTART.Trim().Length > 0)
			{
				strSql += ",";
				strSql += "watermeterstart='" + StringConvert.ToSqlString(this.WATERMETERSTART) + "'";
			}
			if( this.WATERMETEREND != null && this.WATERMETEREND.Trim().Length > 0)
			{
				strSql += ",";
				strSql += "watermeterend='" + StringConvert.ToSqlString(this.WATERMETEREND) + "'";
			}
			if( this.WATERPRICE != null && this.WATERPRICE.Trim().Length > 0)
			{
				strSql += ",";
				strSql += "waterprice='" + StringConvert.ToSqlString(this.WATERPRICE) + "'";
			}
			if( this.WATERFEES != null && this.WATERFEES.Trim().Length > 0)
			{
				strSql += ",";
				strSql += "waterfees='" + StringConvert.ToSqlString(this.WATERFEES) + "'";
			}
			if( this.ELECMETERSTART != null && this.ELECMETERSTART.Trim().Length > 0)
			{
				strSql += ",";
				strSql += "elecmeterstart='" + StringConvert.ToSqlString(this.ELECMETERSTART) + "'";
			}
			if( this.ELECMETEREND != null && this.ELECMETEREND.Trim().Length > 0)
			{
				strSql += ",";
				strSql += "elecmeterend='" + StringConvert.ToSqlString(this.ELECMETEREND) + "'";
			}
			if( this.ELECPRICE != null && this.ELECPRICE.Trim().Length > 0)
			{
				strSql += ",";
				strSql += "elecprice='" + StringConvert.ToSqlString(this.ELECPRICE) + "'";
			}
			if( this.ELECFEES != null && this.ELECFEES.Trim().Length > 0)
			{
				strSql += ",";
				strSql += "elecfees='" + StringConvert.ToSqlString(this.ELECFEES) + "'";
			}
			if( this.MANAGEFEES != null && this.MANAGEFEES.Trim().Length > 0)
			{
				strSql += ",";
				strSql += "managefees='" + StringConvert.ToSqlString(this.MANAGEFEES) + "'";
			}
			if(this.ISCOUNTED != null)
			{
				strSql += ",";
				strSql += "iscounted='" + StringConvert.ToSqlString(this.ISCOUNTED) + "'";
			}
			if(this.DESCRIPTION != null)
			{
				strSql += ",";
				strSql += "description='" + StringConvert.ToSqlString(this.DESCRIPTION) + "'";
			}
			strSql += " WHERE roomfeesid='" + StringConvert.ToSqlString(ROOMFEESID) + "'";

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bFun = true;
			}
            catch (Exception e)
			{
                ProcessException("更新记录失败",e.Message);
			}
			}
			else
			{
				bFun =  this.Insert();
			}
			return bFun;

		}


		/// <summary>
		/// Builds one column list, then, in one transaction, sends UPDATEs for modified rows,
		/// INSERTs for added rows and Deletes for removed rows. Any exception rolls everything back
		/// and returns false. AcceptChanges is never called, so row states stay as they were.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bRval = false;
			try
			{	
				ArrayList cols = new ArrayList();
				for(int i = 0; i < RoomFeesEnColumn.Columns.Length; i++)
				{
					// The DataColumnCollection name indexer returns null for a missing column, so
					// only RoomFeesEnColumn columns that exist in this table are written.
					if(dv.Table.Columns[RoomFeesEnColumn.Columns[i]] != null)
					{
						cols.Add(RoomFeesEnColumn.Columns[i]);
					}
				}


				DBAccessFactory.GetDBAccess().BeginTransaction();

				// ModifiedCurrent shows modified rows with their current values, which become the
				// SET values.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSql = null;

				for(int i = 0; i < dv.Count; i++)
				{
					// A modified row with a blank key is skipped without any error.
					if(dv[i]["roomfeesid"].ToString().Trim().Length > 0)
					{


						strSql = "UPDATE t_roomfees SET ";

						
						for(int j = 0; j < cols.Count; j++)
						{
							if(j > 0) strSql += ",";

							// A trimmed value that is empty is written as SQL NULL; otherwise the
							// trimmed value is written. The insert loop below tests the trimmed
							// value but writes it untrimmed.
							if(dv[i][cols[j].ToString()].ToString().Trim().Length == 0)
							{strSql += cols[j]+"=null";}
							else strSql += cols[j]+"='" + StringConvert.ToSqlString(dv[i][cols[j].ToString()].ToString().Trim())+"'";
						}
						strSql += " WHERE roomfeesid='" + StringConvert.ToSqlString(dv[i]["roomfeesid"].ToString()) + "'" ;



						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i = 0; i < dv.Count; i++)
				{
					strSql = "INSERT INTO t_roomfees (";
					for(int j = 0; j < cols.Count; j++)
					{
						
						if(j > 0) strSql += ",";
						strSql +=  cols[j];
									
					}
					strSql += ") VALUES (";

					if(dv[i]["roomfeesid"].ToString().Length == 0)
					{
						dv[i]["roomfeesid"] = NewID;
					}
									
					for(int j = 0; j < cols.Count; j++)
					{
						if(j > 0) strSql += ",";
						if(dv[i][cols[j].ToString()].ToString().Trim().Length == 0)
						{strSql += "null";}
						else strSql += "'" + StringConvert.ToSqlString(dv[i][cols[j].ToString()].ToString()) + "'";

					}


					strSql += ")";


					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}

				// With the Deleted filter, each DataRowView reads the row's original values, so
				// the key of a removed row is still readable.
				dv.RowStateFilter = DataViewRowState.Deleted;
			
				for(int i = 0; i < dv.Count; i++)
				{
					this.IDValue = dv[i]["roomfeesid"].ToString();
					// Delete catches its own exception and returns false; throwing here turns that
					// result into a rollback of the whole batch.
					if(!this.Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bRval = true;
			}
			catch(Exception ex)
			{

				// Rolls back every statement sent since BeginTransaction, including inserts and
				// updates that had already succeeded.
				DBAccessFactory.GetDBAccess().EndTransaction(false);


				ProcessException("更新多条记录失败",ex.Message);

			}
			// Runs on success and failure alike, so the caller's view always shows current rows
			// again.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bRval;
		}

		#endregion

		#region 新增

		/// <summary>
		/// Always replaces ROOMFEESID with NewID, so a key set through ROOMFEESID is discarded;
		/// preset NewID to choose it. Column and value lists grow in parallel, with roomfeesid
		/// first so each later pair leads with a comma. Empty month, room, iscounted and
		/// description values are inserted, while blank meter, price and fee fields are left out.
		/// </summary>
		public virtual bool Insert()
		{
			bool bFun = false;
			//主键自己生成
			this.ROOMFEESID = this.NewID;
			string strSql = "INSERT INTO t_roomfees(";
			string tmpsql = ") VALUES (";

			if( this.ROOMFEESID != null && this.ROOMFEESID.Trim().Length > 0)
			{
				strSql += "roomfeesid"  ;
				tmpsql += "'" + StringConvert.ToSqlString(this.ROOMFEESID) + "'";
			}
			if(this.ROOMFEESMONTH != null)
			{
				strSql += "," ;
				tmpsql += ",";
				
				strSql += "roomfeesmonth";
				tmpsql += "'"  + StringConvert.ToSqlString(this.ROOMFEESMONTH) + "'";
				
			}
			if(this.ROOMID != null)
			{
				strSql += "," ;
				tmpsql += ",";
				
				strSql += "roomid";
				tmpsql += "'"  + StringConvert.ToSqlString(this.ROOMID) + "'";
				
			}
			if( this.WATERMETERSTART != null && this.WATERMETERSTART.Trim().Length > 0)
			{
				strSql += "," ;
				tmpsql += ",";
				
				strSql += "watermeterstart";
				tmpsql += "'" + StringConvert.ToSqlString(this.WATERMETERSTART) + "'";
			}
			if( this.WATERMETEREND != null && this.WATERMETEREND.Trim().Length > 0)
			{
				strSql += "," ;
				tmpsql += ",";
				
				strSql += "watermeterend";
				tmpsql += "'" + StringConvert.ToSqlString(this.WATERMETEREND) + "'";
			}
			if( this.WATERPRICE != null && this.WATERPRICE.Trim().Length > 0)
			{
				strSql += "," ;
				tmpsql += ",";
				
				strSql += "waterprice";
				tmpsql += "'" + StringConvert.ToSqlString(this.WATERPRICE) + "'";
			}
			if( this.WATERFEES != null && this.WATERFEES.Trim().Length > 0)
			{
				strSql += "," ;
				tmpsql += ",";
				
				strSql += "waterfees";
				tmpsql += "'" + StringConvert.ToSqlString(this.WATERFEES) + "'";
			}
			if( this.ELECMETERSTART != null && this.ELECMETERSTART.Trim().Length > 0)
			{
				strSql += "," ;
				tmpsql += ",";
				
				strSql += "elecmeterstart";
				tmpsql += "'" + StringConvert.ToSqlString(this.ELECMETERSTART) + "'";
			}
			if( this.ELECMETEREND != null && this.ELECMETEREND.Trim().Length > 0)
			{
				strSql += "," ;
				tmpsql += ",";
				
				strSql += "elecmeterend";
				tmpsql += "'" + StringConvert.ToSqlString(this.ELECMETEREND) + "'";
			}
			if( this.ELECPRICE != null && this.ELECPRICE.Trim().Length > 0)
			{
				strSql += "," ;
				tmpsql += ",";
				
				strSql += "elecprice";
				tmpsql += "'" + StringConvert.ToSqlString(this.ELECPRICE) + "'";
			}
			if( this.ELECFEES != null && this.ELECFEES.Trim().Length > 0)
			{
				strSql += "," ;
				tmpsql += ",";
				
				strSql += "elecfees";
				tmpsql += "'" + StringConvert.ToSqlString(this.ELECFEES) + "'";
			}
			if( this.MANAGEFEES != null && this.MANAGEFEES.Trim().Length > 0)
			{
				strSql += "," ;
				tmpsql += ",";
				
				strSql += "managefees";
				tmpsql += "'" + StringConvert.ToSqlString(this.MANAGEFEES) + "'";
			}
			if(this.ISCOUNTED != null)
			{
				strSql += "," ;
				tmpsql += ",";
				
				strSql += "iscounted";
				tmpsql += "'"  + StringConvert.ToSqlString(this.ISCOUNTED) + "'";
				
			}
			if(this.DESCRIPTION != null)
			{
				strSql += "," ;
				tmpsql += ",";
				
				strSql += "description";
				tmpsql += "'"  + StringConvert.ToSqlString(this.DESCRIPTION) + "'";
				
			}
			// For example, with only ROOMID set, this joins "INSERT INTO
			// t_roomfees(roomfeesid,roomid" with ") VALUES (" and the two quoted values, then the
			// closing parenthesis.
			strSql = strSql + tmpsql + ")";
			

			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bFun = true;
			}
            catch (Exception e)
			{
                ProcessException("插入记录失败",e.Message);
			}
			return bFun;

		}

		

		/// <summary>
		/// Inserts every row the view currently shows, using whatever RowStateFilter the caller
		/// set, because no filter is applied here. Blank keys are filled from NewID and written
		/// back into the view, so the caller can read them. All inserts share one transaction, and
		/// the filter is left unchanged.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bRval = false;
			try
			{	
				ArrayList cols = new ArrayList();
				for(int i = 0; i < RoomFeesEnColumn.Columns.Length; i++)
				{
					if(dv.Table.Columns[RoomFeesEnColumn.Columns[i]] != null)
					{
						cols.Add(RoomFeesEnColumn.Columns[i]);
					}
				}


				DBAccessFactory.GetDBAccess().BeginTransaction();
				
				string strSql = null;


				for(int i = 0; i < dv.Count; i++)
				{
					strSql = "INSERT INTO t_roomfees (";
					for(int j = 0; j < cols.Count; j++)
					{
						
						if(j > 0) strSql += ",";
						strSql +=  cols[j];
									
					}
					strSql += ") VALUES (";

					
					// The DataRowView indexer returns DBNull rather than null for an empty cell,
					// and DBNull.ToString() is "", so the length test is what catches a missing
					// key.
					if( dv[i]["roomfeesid"] == null || dv[i]["roomfeesid"].ToString().Length == 0)
					{
						dv[i]["roomfeesid"] = NewID;
					}
					
									
					for(int j = 0; j < cols.Count; j++)
					{
						if(j > 0) strSql += ",";
						// A value that trims to empty is written as SQL NULL; other values are
						// quoted without trimming.
						if(dv[i][cols[j].ToString()].ToString().Trim().Length == 0)
						{strSql += "null";}
						else strSql += "'" + StringConvert.ToSqlString(dv[i][cols[j].ToString()].ToString()) + "'";


					}


					strSql += ")";
					


					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}


				// Commits only after every row in the view has been inserted; the first failing
				// row sends control to the rollback below.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bRval = true;
			}
			catch(Exception ex)
			{

				DBAccessFactory.GetDBAccess().EndTransaction(false);

				ProcessException("新增多条记录失败",ex.Message);

			}
			return bRval;
		}	

		#endregion
		#endregion 方法



	}
}
