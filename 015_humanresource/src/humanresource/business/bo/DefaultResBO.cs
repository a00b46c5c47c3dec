/*
 * Keeps one t_res row in string fields and moves it to and from the database through SQL text
 * built here and run on the connection from DBAccessFactory.GetDBAccess(). Retrieve, Update and
 * Delete act on the current field values keyed by RESID, and IDValue reads and writes that same
 * field, so callers set the key before calling them. Update turns into Insert when the key is
 * blank, and Insert takes a fresh key from NewID. UpdateRows and InsertRows push a DataView's rows
 * inside one transaction and accept the changes only after the commit. Every failure is caught and
 * handed to ProcessException, which raises FireBusinessError and so logs it, and the method
 * returns false, -1 or null instead of throwing.
 */
using System;
using System.Data;
using etier;
using etier.db;
using etier.util;
using etier.business;
using humanresource.business;
using humanresource.business.bi;

namespace humanresource.business.bo
{
	/// <summary>
	/// Every method reads or writes the same field set, so one instance can be reused across calls,
	/// but the bulk delete pass overwrites RESID.
	/// </summary>
	public class DefaultResBO:DefaultResBI
	{
		#region Attributes
		/// <summary>
		/// Key of the t_res row; RESID and IDValue both read and write this one field.
		/// </summary>
		private string  resid;
		private string  resname;
		private string  restype;
		private string  resspec;
		private string  units;
		/// <summary>
		/// Price and quantity are held as text; Update and Insert skip them when blank, while the
		/// other fields are skipped only when null.
		/// </summary>
		private string  price;
		private string  quantity;
		private string  isreturn;
		private string  description;
		#endregion

		#region Event
		/// <summary>
		/// FireBusinessError Event.
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		#endregion
		//包含列名中文或者英文,只用于检索数据集
		private bool bChinese = true;

		/// <summary>
		/// Attaching the logging handler here means FireBusinessError already has a listener before
		/// any data method can fail.
		/// </summary>
		public DefaultResBO()
		{
			this.FireBusinessError += new BusinessErrorEventHandler(this.OnFireBusinessError);
		}
		/// <summary>
		/// Shared failure path of all data methods: wraps the error text and the operation label
		/// into event args and raises FireBusinessError.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// Default listener: records only the error message through Log.AddLog; the operation label
		/// is dropped.
		/// </summary>
		protected void OnFireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}

		public string RESID
		{
			get
			{
				return resid;
			}

			set
			{
				resid = value;
			}
		}

		public string RESNAME
		{
			get
			{
				return resname;
			}

			set
			{
				resname = value;
			}
		}

		public string RESTYPE
		{
			get
			{
				return restype;
			}

			set
			{
				restype = value;
			}
		}

		public string RESSPEC
		{
			get
			{
				return resspec;
			}

			set
			{
				resspec = value;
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
				units = value;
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
				price = value;
			}
		}

		public string QUANTITY
		{
			get
			{
				return quantity;
			}

			set
			{
				quantity = value;
			}
		}

		public string ISRETURN
		{
			get
			{
				return isreturn;
			}

			set
			{
				isreturn = value;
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
				description = value;
			}
		}


		/// <summary>
		/// Read only by QueryByCondition; true by default, which gives result columns Chinese
		/// captions while their column names stay English.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			set
			{
				bChinese = value;
			}
			get
			{
				return bChinese;
			}
		}

		#region BusinessInterface 成员

		/// <summary>
		/// Alias of RESID over the same field, used by UpdateRows to point Delete at each removed
		/// row.
		/// </summary>
		public string IDValue
		{
			get
			{
				return resid;
			}
			set
			{
				resid = value;
			}
		}

		/// <summary>
		/// One-shot preset id; null means none is waiting.
		/// </summary>
		private string newid = null;
		/// <summary>
		/// The getter returns a preset id once and clears it, so the next read asks the database
		/// through GetNewId("t_res") again. Example: after NewID = "A1", the first read gives "A1"
		/// and the second a database-issued id.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				if (this.newid == null)
					return DBAccessFactory.GetDBAccess().GetNewId("t_res");
				else
				{
					string strReturn = this.newid;
					this.newid = null;
					return strReturn;
				}
			}
			set
			{
				this.newid = value;
			}
		}


		#endregion

		/// <summary>
		/// strWhere is a raw SQL condition without the WHERE keyword and is appended as given; null
		/// or empty selects the whole table, and a failed query returns null.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
            DataView dv = null;
			try
			{
                 string strSql = "SELECT resid,resname,restype,resspec,units,price,quantity,isreturn,description FROM t_res";
			if (strWhere != null && strWhere.Length > 0)
				strSql = strSql + " WHERE " + strWhere;
                 // The view is assigned before the captions are set, so a failure while captioning
                 // still returns the view, only without full captions.
                 dv = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_res");
				//替换表格的列名
				if(IsShowChineseColumnName)
				{
					// Only Caption changes; ColumnName stays English, so lookups by name, such as
					// those in UpdateRows, keep working.
					dv.Table.Columns["resid"].Caption = "物品编号";
					dv.Table.Columns["resname"].Caption = "物品名称";
					dv.Table.Columns["restype"].Caption = "物资类型";
					dv.Table.Columns["resspec"].Caption = "规格型号";
					dv.Table.Columns["units"].Caption = "单位";
					dv.Table.Columns["price"].Caption = "单价";
					dv.Table.Columns["quantity"].Caption = "数量";
					dv.Table.Columns["isreturn"].Caption = "需要归还";
					dv.Table.Columns["description"].Caption = "备注";
				}


			}
			catch(Exception exc)
			{
				this.ProcessException("检索数据集失败",exc.Message);
			}
			return(dv);
		}

		/// <summary>
		/// Loads the row whose key equals RESID into all nine properties, by position in the SELECT
		/// list. It returns false when no record comes back or the query throws, and leaves the
		/// properties untouched.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool blnResult = false;
			try
			{
				 string strSql = "SELECT resid,resname,restype,resspec,units,price,quantity,isreturn,description FROM t_res WHERE resid='" + StringConvert.ToSqlString(RESID) + "'";
				object[] objReturn = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(objReturn != null)
				{
							RESID= objReturn[0].ToString();
							RESNAME= objReturn[1].ToString();
							RESTYPE= objReturn[2].ToString();
							RESSPEC= objReturn[3].ToString();
							UNITS= objReturn[4].ToString();
							PRICE= objReturn[5].ToString();
							QUANTITY= objReturn[6].ToString();
							ISRETURN= objReturn[7].ToString();
							DESCRIPTION= objReturn[8].ToString();

				blnResult = true;
				}
			}
			catch(Exception exc)
			{
				this.ProcessException("检索单条记录失败",exc.Message);
			}
			return(blnResult);
		}

		/// <summary>
		/// Counts rows matching strWhere, or all rows when it is empty; -1 marks an error or a
		/// missing result, so it never collides with a real count of 0.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{

			try
			{
				string strSql = "SELECT COUNT(*) FROM t_res";
				if (strWhere != null && strWhere.Length > 0)
					strSql = strSql + " WHERE " + strWhere;
				object[] objReturn  = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (objReturn != null)
					return Convert.ToInt32(objReturn[0].ToString());
			}
			catch(Exception exc)
			{
				this.ProcessException("根据条件查询记录数失败",exc.Message);
			}
			return -1;
		}

		/// <summary>
		/// A null or empty RESID returns false without touching the database; unlike Update, a
		/// whitespace-only key is not trimmed and still runs the DELETE.
		/// </summary>
		public virtual bool Delete()
		{
			bool blnResult = false;
			//是否有必要删除
			if (RESID != null && RESID.Length > 0)
			{
				try
				{
						string strSql = "DELETE FROM t_res WHERE resid='" + StringConvert.ToSqlString(RESID) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					blnResult = true;
				}
				catch(Exception exc)
				{
					this.ProcessException("删除记录失败",exc.Message);
				}
			}
			return(blnResult);
		}

		/// <summary>
		/// With a null or empty strWhere the statement has no WHERE clause and removes every row in
		/// t_res; true only means the statement ran without error.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool blnResult = false;
			try
			{
				 string strSql = "DELETE FROM t_res";
				if(strWhere !=null && strWhere.Length > 0)
					strSql = strSql + " WHERE " + strWhere;
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
                    blnResult = true;
			}
			catch(Exception exc)
			{
				this.ProcessException("根据条件删除记录失败",exc.Message);
			}
			return(blnResult);
		}

		/// <summary>
		/// A non-blank RESID updates that row; a blank or whitespace-only RESID goes to Insert
		/// instead.
		/// </summary>
		public virtual bool Update()
		{
			//是否有必要做更新操作
			bool blnResult = false;

			if (RESID != null && RESID.Trim().Length > 0)
			{
				string strSql = "UPDATE t_res SET ";
						// Always true here because of the outer test; resid stays first in the SET
						// list so that each later clause can open with a comma.
						if (RESID != null && RESID.Trim().Length > 0)
						{
							strSql = strSql + "resid='" + StringConvert.ToSqlString(RESID) + "'";
						}
						// Null properties are left out of SET so their columns keep the stored
						// value, while an empty string overwrites it. Example: RESID "7" with only
						// RESNAME set gives a SET list of resid and resname only, followed by
						// WHERE resid='7'.
						if (RESNAME != null)
						{
							strSql = strSql + ",";
							strSql = strSql + "resname='" + StringConvert.ToSqlString(RESNAME) + "'";
						}
						if (RESTYPE != null)
						{
							strSql = strSql + ",";
							strSql = strSql + "restype='" + StringConvert.ToSqlString(RESTYPE) + "'";
						}
						if (RESSPEC != null)
						{
							strSql = strSql + ",";
							strSql = strSql + "resspec='" + StringConvert.ToSqlString(RESSPEC) + "'";
						}
						if (UNITS != null)
						{
							strSql = strSql + ",";
							strSql = strSql + "units='" + StringConvert.ToSqlString(UNITS) + "'";
						}
						// Price and quantity also stay unchanged when blank, not just when null.
						if (PRICE != null && PRICE.Trim().Length > 0)
						{
							strSql = strSql + ",";
							strSql = strSql + "price='" + StringConvert.ToSqlString(PRICE) + "'";
						}
						if (QUANTITY != null && QUANTITY.Trim().Length > 0)
						{
							strSql = strSql + ",";
							strSql = strSql + "quantity='" + StringConvert.ToSqlString(QUANTITY) + "'";
						}
						if (ISRETURN != null)
						{
							strSql = strSql + ",";
							strSql = strSql + "isreturn='" + StringConvert.ToSqlString(ISRETURN) + "'";
						}
						if (DESCRIPTION != null)
						{
							strSql = strSql + ",";
							strSql = strSql + "description='" + StringConvert.ToSqlString(DESCRIPTION) + "'";
						}
						strSql = strSql + " WHERE resid='" + StringConvert.ToSqlString(RESID) + "'";
				try
				{
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					blnResult = true;
				}
				catch(Exception exc)
				{
					this.ProcessException("更新记录失败",exc.Message);
				}
			}
			else
				blnResult = Insert();
			// On the fallback path this is Insert's own result, so false can mean either a failed
			// UPDATE or a failed INSERT.
			return(blnResult);
		}

		/// <summary>
		/// Saves a DataView's pending changes to t_res in three passes inside one transaction:
		/// modified rows, then added rows, then deleted rows.
		/// </summary>
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool blnResult = false;
			DataViewRowState oldFilter = dv.RowStateFilter;
			try
			{
				// Column list for the UPDATE and INSERT passes: names from ResEnColumn.Columns
				// that exist in the view's table, minus the key, which each statement handles
				// separately.
				System.Collections.ArrayList columns = new System.Collections.ArrayList();
				int i;
				for(i=0;i<ResEnColumn.Columns.Length;i++)
				{
					if ((!ResEnColumn.Columns[i].Equals("resid"))
						&& (dv.Table.Columns[ResEnColumn.Columns[i]]!=null))
						columns.Add(ResEnColumn.Columns[i]);
				}
				// From here on every statement shares the transaction; the catch rolls it back
				// with EndTransaction(false).
				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSql;
				// With this filter, dv.Count and dv[i] cover only modified rows and show their
				// current values.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank key are skipped without error.
					if (!(dv[i]["resid"]==null||dv[i]["resid"].ToString().Trim().Length<=0))
					{
						//Update
						strSql = "UPDATE t_res SET ";
						for(int j=0;j<columns.Count;j++)
						{
							if (j>0)
								strSql = strSql + ",";
							// Blank or whitespace-only cells are written as SQL null; other values
							// are trimmed before ToSqlString.
							if (dv[i][columns[j].ToString()] == null || dv[i][columns[j].ToString()].ToString().Trim().Length <= 0)
								strSql = strSql + columns[j] + "=null";
							else
								strSql = strSql + columns[j] + "='" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString().Trim()) + "'";
						}
						strSql = strSql + " WHERE resid='" + StringConvert.ToSqlString(dv[i]["resid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql); 
					}
				}

				dv.RowStateFilter = DataViewRowState.Added;
				for(i=0;i<dv.Count;i++)
				{
					//Insert
					strSql = "INSERT INTO t_res (resid";
					int j;
					for(j=0;j<columns.Count;j++)
					{
						strSql = strSql + ",";
						strSql = strSql + columns[j];
					}
					// An added row without a key gets NewID, and the value is written back into
					// the row so the caller can see it after the save.
					if(dv[i]["resid"] == null || dv[i]["resid"].ToString().Length == 0)
						dv[i]["resid"] = this.NewID;

						strSql = strSql + ") VALUES ('" + StringConvert.ToSqlString(dv[i]["resid"].ToString()) + "'";

					for(j=0;j<columns.Count;j++)
					{
						strSql = strSql + ",";
						// Unlike the UPDATE pass, non-blank values are not trimmed here.
						if (dv[i][columns[j].ToString()]==null||dv[i][columns[j].ToString()].ToString().Trim().Length<=0)
							strSql = strSql + "null";
						else
							strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
					}
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql); 
				}

				// For deleted rows the view exposes their original values, which is where the key
				// is read from.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(i=0;i<dv.Count;i++)
				{
					// Reuses Delete by loading the key into IDValue, which leaves RESID set to the
					// last deleted key.
					this.IDValue = dv[i]["resid"].ToString();

					// Delete catches its own errors and returns false, so this throw is what turns
					// a failed delete into a rollback.
					if (!this.Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Accepting only after the commit marks rows unchanged and drops deleted ones, so
				// a repeat call does not replay them; after a rollback the pending states remain,
				// though keys assigned from NewID stay in the rows.
				dv.Table.AcceptChanges();
				blnResult = true;
			}
			catch(Exception exc)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("更新多条记录失败",exc.Message);
			}
			// Sits after the try/catch, so the caller's filter comes back on both success and
			// rollback.
			dv.RowStateFilter = oldFilter;
			return(blnResult);
		}

		/// <summary>
		/// RESID is replaced with NewID first, so a key set directly by the caller is discarded
		/// unless it was given through the NewID setter.
		/// </summary>
		public virtual bool Insert()
		{
			bool blnResult = false;
				RESID =this.NewID;
				 string strInsertSql = "INSERT INTO t_res(";
				 string strValueSql = ") VALUES (";
				if (RESID != null && RESID.Trim().Length > 0)
				{
					strInsertSql = strInsertSql + "resid";
					strValueSql = strValueSql + RESID;
				}
				// Each non-null property adds its column and its value in step, keeping both lists
				// aligned.
				if (RESNAME != null)
				{
					strInsertSql = strInsertSql + ",";
					strValueSql = strValueSql + ",";
					strInsertSql = strInsertSql + "resname";
					strValueSql = strValueSql + "'" + StringConvert.ToSqlString(RESNAME) + "'";
				}
				if (RESTYPE != null)
				{
					strInsertSql = strInsertSql + ",";
					strValueSql = strValueSql + ",";
					strInsertSql = strInsertSql + "restype";
					strValueSql = strValueSql + "'" + StringConvert.ToSqlString(RESTYPE) + "'";
				}
				if (RESSPEC != null)
				{
					strInsertSql = strInsertSql + ",";
					strValueSql = strValueSql + ",";
					strInsertSql = strInsertSql + "resspec";
					strValueSql = strValueSql + "'" + StringConvert.ToSqlString(RESSPEC) + "'";
				}
				if (UNITS != null)
				{
					strInsertSql = strInsertSql + ",";
					strValueSql = strValueSql + ",";
					strInsertSql = strInsertSql + "units";
					strValueSql = strValueSql + "'" + StringConvert.ToSqlString(UNITS) + "'";
				}
				if (PRICE != null && PRICE.Trim().Length > 0)
				{
					strInsertSql = strInsertSql + ",";
					strValueSql = strValueSql + ",";
					strInsertSql = strInsertSql + "price";
					strValueSql = strValueSql + "'" + StringConvert.ToSqlString(PRICE) + "'";
				}
				if (QUANTITY != null && QUANTITY.Trim().Length > 0)
				{
					strInsertSql = strInsertSql + ",";
					strValueSql = strValueSql + ",";
					strInsertSql = strInsertSql + "quantity";
					strValueSql = strValueSql + "'" + StringConvert.ToSqlString(QUANTITY) + "'";
				}
				if (ISRETURN != null)
				{
					strInsertSql = strInsertSql + ",";
					strValueSql = strValueSql + ",";
					strInsertSql = strInsertSql + "isreturn";
					strValueSql = strValueSql + "'" + StringConvert.ToSqlString(ISRETURN) + "'";
				}
				if (DESCRIPTION != null)
				{
					strInsertSql = strInsertSql + ",";
					strValueSql = strValueSql + ",";
					strInsertSql = strInsertSql + "description";
					strValueSql = strValueSql + "'" + StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				// The value string already begins with ") VALUES (", so joining the two closes the
				// column list and opens the values.
				strInsertSql = strInsertSql + strValueSql + ")";
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strInsertSql);
				blnResult = true;
			}
			catch(Exception exc)
			{
				this.ProcessException("插入记录失败",exc.Message);
			}
			return(blnResult);
		}

		/// <summary>
		/// Inserts every row the view shows under its current filter, whatever the row state, in
		/// one transaction, and accepts the changes after the commit.
		/// </summary>
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			bool blnResult = false;
			try
			{
				System.Collections.ArrayList columns = new System.Collections.ArrayList();
				int i;
				for(i=0;i<ResEnColumn.Columns.Length;i++)
				{
					// The key is not excluded here, so it is written like any other column
					// whenever ResEnColumn.Columns lists it and the table has it.
					if (dv.Table.Columns[ResEnColumn.Columns[i]]!=null)
						columns.Add(ResEnColumn.Columns[i]);
				}

				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSql;
				for(i=0;i<dv.Count;i++)
				{
					//Insert
					strSql = "INSERT INTO t_res (";
					int j;
					for(j=0;j<columns.Count;j++)
					{
						if (j>0)
							strSql = strSql + ",";
						strSql = strSql + columns[j];
					}
					strSql = strSql + ") VALUES (";
					// Fills a missing key before the value loop, so the generated id goes into
					// both the row and the statement.
					if(dv[i]["resid"] == null || dv[i]["resid"].ToString().Length == 0)
						dv[i]["resid"] = this.NewID;

					for(j=0;j<columns.Count;j++)
					{
						if (j>0)
							strSql = strSql + ",";
						// Blank cells become SQL null; other values are written untrimmed.
						if (dv[i][columns[j].ToString()]==null||dv[i][columns[j].ToString()].ToString().Trim().Length<=0)
							strSql = strSql + "null";
						else
							strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][columns[j].ToString()].ToString()) + "'";
					}
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				blnResult = true;
			}
			catch(Exception exc)
			{
				// Rolls back every insert so far and skips AcceptChanges; ids already assigned
				// from NewID remain in the rows.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("新增多条记录失败",exc.Message);
			}
			return(blnResult);
		}


	}
}
