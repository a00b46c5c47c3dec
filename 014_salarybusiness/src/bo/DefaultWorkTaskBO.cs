/*
 * Maps one row of table t_worktask onto string fields and builds SQL text to read, count, insert,
 * update and delete rows, either one at a time through the properties or in batches from a
 * DataView. Retrieve, Delete and Update are keyed on WORKTASKID; Update falls back to Insert when
 * that id is blank, and Insert takes its id from NewID. Exceptions raised while running SQL are
 * caught and passed to ProcessException, which raises FireBusinessError so that the handler
 * attached in the constructor logs the message. The method then returns false, null or -1 instead
 * of throwing. Column order in the SELECT statements matches WorkTaskEnColumn.Columns and the
 * record indexes read in Retrieve.
 */
using System;
using System.Collections;
using System.Data;
using etier.util;
using etier.db;
using salary.business.bi;

namespace salary.business.bo
{
	/// <summary>
	/// 类名：DefaultWorkTaskBO
	/// </summary>
	public class DefaultWorkTaskBO:salary.business.bi.DefaultWorkTaskBI, etier.business.BusinessInterface, etier.business.common.BaseBI
	{
		#region 字段
		/// <summary>
		/// Every column value is held as a string, including quantities, prices, amounts and times.
		/// Null means "not set" and decides which columns Insert and Update put into their SQL.
		/// </summary>
		private string worktaskid;
		private string produceplanno;
		private string productno;
		private string productname;
		private string workprocedureno;
		private string workprocedurename;
		private string employeeid;
		private string preworktaskids;
		private string quantity;
		private string badquantity;
		private string unitprice;
		private string badprice;
		private string amount;
		private string starttime;
		private string endtime;
		private string status;
		private string dispatcher;
		private string auditor;
		private string priority;
		/// <summary>
		/// One-shot id override, consumed by the NewID getter.
		/// </summary>
		private string newid;
		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller turns this
		/// off.
		/// </summary>
		private bool bChinese = true;

		/// <summary>
		/// Raised only through ProcessException.
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		#endregion

		#region 构造函数
		public DefaultWorkTaskBO()
		{
			// Attaching the logging handler here gives FireBusinessError a subscriber before
			// ProcessException can raise it, so errors caught by the methods below reach the log.
			FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion
		#region 增加错误处理代码
		/// <summary>
		/// The error message is passed first and the operation text second when building
		/// BusinessErrorEventArgs.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo) );
		}

		/// <summary>
		/// Only ErrMsg is logged; the operation text carried in the event args is not written.
		/// </summary>
		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e) 
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}
		#endregion

		#region 属性
		public string WORKTASKID
		{
			get { return worktaskid; }
			set { worktaskid = value; }
		}

		public string PRODUCEPLANNO
		{
			get { return produceplanno; }
			set { produceplanno = value; }
		}

		public string PRODUCTNO
		{
			get { return productno; }
			set { productno = value; }
		}

		public string PRODUCTNAME
		{
			get { return productname; }
			set { productname = value; }
		}

		public string WORKPROCEDURENO
		{
			get { return workprocedureno; }
			set { workprocedureno = value; }
		}

		public string WORKPROCEDURENAME
		{
			get { return workprocedurename; }
			set { workprocedurename = value; }
		}

		public string EMPLOYEEID
		{
			get { return employeeid; }
			set { employeeid = value; }
		}

		public string PREWORKTASKIDS
		{
			get { return preworktaskids; }
			set { preworktaskids = value; }
		}

		public string QUANTITY
		{
			get { return quantity; }
			set { quantity = value; }
		}

		public string BADQUANTITY
		{
			get { return badquantity; }
			set { badquantity = value; }
		}

		public string UNITPRICE
		{
			get { return unitprice; }
			set { unitprice = value; }
		}

		public string BADPRICE
		{
			get { return badprice; }
			set { badprice = value; }
		}

		public string AMOUNT
		{
			get { return amount; }
			set { amount = value; }
		}

		public string STARTTIME
		{
			get { return starttime; }
			set { starttime = value; }
		}

		public string ENDTIME
		{
			get { return endtime; }
			set { endtime = value; }
		}

		public string STATUS
		{
			get { return status; }
			set { status = value; }
		}

		public string DISPATCHER
		{
			get { return dispatcher; }
			set { dispatcher = value; }
		}

		public string AUDITOR
		{
			get { return auditor; }
			set { auditor = value; }
		}

		public string PRIORITY
		{
			get { return priority; }
			set { priority = value; }
		}

		public bool IsShowChineseColumnName
		{
			get { return bChinese; }
			set { bChinese = value; }
		}

		/// <summary>
		/// Alias of WORKTASKID backed by the same field. UpdateRows sets it before each call to
		/// Delete.
		/// </summary>
		public string IDValue
		{
			get { return worktaskid; }
			set { worktaskid = value; }
		}

		/// <summary>
		/// If a value was assigned, the getter returns it once and clears it, so the next read asks
		/// the database through GetNewId("t_worktask"). For example, after NewID = "A", the first
		/// read gives "A" and the second gives a freshly generated id. A generated id is not
		/// stored, so two reads with nothing assigned make two database calls.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				if (newid == null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_worktask");
				}
				string strId = newid;
				newid = null;
				return strId;
			}
			set { newid = value; }
		}
		#endregion

		#region 查询
		/// <summary>
		/// strWhere is appended verbatim after WHERE. A null or empty condition selects every row.
		/// Returns null if the query itself fails.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql = "SELECT worktaskid,produceplanno,productno,productname,workprocedureno,workprocedurename,employeeid,preworktaskids,quantity,badquantity,unitprice,badprice,amount,starttime,endtime,status,dispatcher,auditor,priority FROM t_worktask";
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql, "t_worktask");
				// Only Caption is changed and ColumnName stays English, so code that indexes the
				// view by WorkTaskEnColumn names keeps working. The English and Chinese arrays are
				// paired by index, so both must keep the same order and length, 19 entries each.
				if (IsShowChineseColumnName)
				{
					for (int i = 0; i < WorkTaskEnColumn.Columns.Length; i++)
					{
						dv.Table.Columns[WorkTaskEnColumn.Columns[i]].Caption = WorkTaskCnColumn.Columns[i];
					}
				}
			}
			catch (Exception ex)
			{
				// dv stays null if the query failed, but a view whose caption loop threw is still
				// returned.
				ProcessException("检索数据集失败", ex.Message);
			}
			return dv;
		}

		/// <summary>
		/// Loads the row whose id equals WORKTASKID into the properties. Returns false and leaves
		/// the properties unchanged when no row is found or the query fails.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bResult = false;
			try
			{
				string strSql = "SELECT worktaskid,produceplanno,productno,productname,workprocedureno,workprocedurename,employeeid,preworktaskids,quantity,badquantity,unitprice,badprice,amount,starttime,endtime,status,dispatcher,auditor,priority FROM t_worktask WHERE worktaskid='" + StringConvert.ToSqlString(WORKTASKID) + "'";
				object[] record = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if (record != null)
				{
					// Indexes follow the SELECT list order. A database null becomes "" through
					// DBNull.ToString(), not null, so a later Update writes '' for the text
					// columns and skips the trimmed-empty numeric ones.
					WORKTASKID = record[0].ToString();
					PRODUCEPLANNO = record[1].ToString();
					PRODUCTNO = record[2].ToString();
					PRODUCTNAME = record[3].ToString();
					WORKPROCEDURENO = record[4].ToString();
					WORKPROCEDURENAME = record[5].ToString();
					EMPLOYEEID = record[6].ToString();
					PREWORKTASKIDS = record[7].ToString();
					QUANTITY = record[8].ToString();
					BADQUANTITY = record[9].ToString();
					UNITPRICE = record[10].ToString();
					BADPRICE = record[11].ToString();
					AMOUNT = record[12].ToString();
					STARTTIME = record[13].ToString();
					ENDTIME = record[14].ToString();
					STATUS = record[15].ToString();
					DISPATCHER = record[16].ToString();
					AUDITOR = record[17].ToString();
					PRIORITY = record[18].ToString();
					bResult = true;
				}
			}
			catch (Exception ex)
			{
				ProcessException("检索单条记录失败", ex.Message);
			}
			return bResult;
		}

		/// <summary>
		/// Returns -1 both on failure and when no record comes back, which keeps these cases apart
		/// from a real count of 0.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_worktask";
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				object[] record = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if (record != null)
				{
					return Convert.ToInt32(record[0].ToString());
				}
			}
			catch (Exception ex)
			{
				ProcessException("根据条件查询记录数失败", ex.Message);
			}
			return -1;
		}
		#endregion

		#region 删除
		/// <summary>
		/// Does nothing and returns false when WORKTASKID is null or empty. Returns true even if no
		/// row matched, and the properties are not cleared.
		/// </summary>
		public virtual bool Delete()
		{
			bool bResult = false;
			if (WORKTASKID != null && WORKTASKID.Length != 0)
			{
				try
				{
					string strSql = "DELETE FROM t_worktask WHERE worktaskid='" + StringConvert.ToSqlString(WORKTASKID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					bResult = true;
				}
				catch (Exception ex)
				{
					ProcessException("删除记录失败", ex.Message);
				}
			}
			return bResult;
		}

		/// <summary>
		/// An empty or null condition produces a plain DELETE, which removes every row in
		/// t_worktask.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			try
			{
				string strSql = "DELETE FROM t_worktask";
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql + " WHERE " + strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bResult = true;
			}
			catch (Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}
			return bResult;
		}
		#endregion

		#region 更新
		/// <summary>
		/// A null or whitespace id sends the call to Insert, which assigns a new id. Otherwise the
		/// SET list opens with worktaskid assigned to itself, so every later column can be added
		/// with a leading comma.
		/// </summary>
		public virtual bool Update()
		{
			bool bResult = false;
			if (WORKTASKID != null && WORKTASKID.Trim().Length != 0)
			{
				string strSql = "UPDATE t_worktask SET ";
				strSql = strSql + "worktaskid='" + StringConvert.ToSqlString(WORKTASKID) + "'";
				// Text-like columns are written whenever they are non-null, so an empty string is
				// stored as ''.
				if (PRODUCEPLANNO != null)
				{
					strSql = strSql + ",produceplanno='" + StringConvert.ToSqlString(PRODUCEPLANNO) + "'";
				}
				if (PRODUCTNO != null)
				{
					strSql = strSql + ",productno='" + StringConvert.ToSqlString(PRODUCTNO) + "'";
				}
				if (PRODUCTNAME != null)
				{
					strSql = strSql + ",productname='" + StringConvert.ToSqlString(PRODUCTNAME) + "'";
				}
				if (WORKPROCEDURENO != null)
				{
					strSql = strSql + ",workprocedureno='" + StringConvert.ToSqlString(WORKPROCEDURENO) + "'";
				}
				if (WORKPROCEDURENAME != null)
				{
					strSql = strSql + ",workprocedurename='" + StringConvert.ToSqlString(WORKPROCEDURENAME) + "'";
				}
				if (EMPLOYEEID != null)
				{
					strSql = strSql + ",employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				if (PREWORKTASKIDS != null)
				{
					strSql = strSql + ",preworktaskids='" + StringConvert.ToSqlString(PREWORKTASKIDS) + "'";
				}
				// Quantity, price and amount columns are skipped when empty or whitespace, so a
				// blank value keeps whatever is stored rather than writing ''.
				if (QUANTITY != null && QUANTITY.Trim().Length != 0)
				{
					strSql = strSql + ",quantity='" + StringConvert.ToSqlString(QUANTITY) + "'";
				}
				if (BADQUANTITY != null && BADQUANTITY.Trim().Length != 0)
				{
					strSql = strSql + ",badquantity='" + StringConvert.ToSqlString(BADQUANTITY) + "'";
				}
				if (UNITPRICE != null && UNITPRICE.Trim().Length != 0)
				{
					strSql = strSql + ",unitprice='" + StringConvert.ToSqlString(UNITPRICE) + "'";
				}
				if (BADPRICE != null && BADPRICE.Trim().Length != 0)
				{
					strSql = strSql + ",badprice='" + StringConvert.ToSqlString(BADPRICE) + "'";
				}
				if (AMOUNT != null && AMOUNT.Trim().Length != 0)
				{
					strSql = strSql + ",amount='" + StringConvert.ToSqlString(AMOUNT) + "'";
				}
				if (STARTTIME != null)
				{
					strSql = strSql + ",starttime='" + StringConvert.ToSqlString(STARTTIME) + "'";
				}
				if (ENDTIME != null)
				{
					strSql = strSql + ",endtime='" + StringConvert.ToSqlString(ENDTIME) + "'";
				}
				if (STATUS != null)
				{
					strSql = strSql + ",status='" + StringConvert.ToSqlString(STATUS) + "'";
				}
				if (DISPATCHER != null)
				{
					strSql = strSql + ",dispatcher='" + StringConvert.ToSqlString(DISPATCHER) + "'";
				}
				if (AUDITOR != null)
				{
					strSql = strSql + ",auditor='" + StringConvert.ToSqlString(AUDITOR) + "'";
				}
				if (PRIORITY != null)
				{
					strSql = strSql + ",priority='" + StringConvert.ToSqlString(PRIORITY) + "'";
				}
				strSql = strSql + " WHERE worktaskid='" + StringConvert.ToSqlString(WORKTASKID) + "'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					bResult = true;
				}
				catch (Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				bResult = Insert();
			}
			return bResult;
		}

		/// <summary>
		/// Runs three passes inside one transaction by switching RowStateFilter: modified rows
		/// become UPDATEs, added rows INSERTs, and deleted rows go through Delete. Any failure
		/// rolls the whole batch back.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList columns = new ArrayList();
				for (int i = 0; i < WorkTaskEnColumn.Columns.Length; i++)
				{
					string strColumn = WorkTaskEnColumn.Columns[i];
					// worktaskid is left out of the shared list because updates use it in WHERE
					// and inserts write it first explicitly. Columns missing from the view's table
					// are skipped entirely.
					if (strColumn != WorkTaskEnColumn.WORKTASKID && dv.Table.Columns[strColumn] != null)
					{
						columns.Add(strColumn);
					}
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for (int i = 0; i < dv.Count; i++)
				{
					string strId = dv[i][WorkTaskEnColumn.WORKTASKID].ToString();
					// Modified rows with a blank id cannot be targeted and are skipped silently.
					if (strId.Trim().Length == 0)
					{
						continue;
					}
					string strSql = "UPDATE t_worktask SET ";
					for (int j = 0; j < columns.Count; j++)
					{
						string strColumn = columns[j].ToString();
						string strValue = dv[i][strColumn].ToString().Trim();
						if (j > 0)
						{
							strSql += ",";
						}
						// Unlike Update, this path turns an empty value in any column into SQL
						// null.
						if (strValue.Length == 0)
						{
							strSql += strColumn + "=null";
						}
						else
						{
							strSql += strColumn + "='" + StringConvert.ToSqlString(strValue) + "'";
						}
					}
					strSql += " WHERE worktaskid='" + StringConvert.ToSqlString(strId) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}

				dv.RowStateFilter = DataViewRowState.Added;
				if (dv.Count > 0)
				{
					// One id is fetched for every added row, even rows that already carry an id.
					// newIds[i] is matched to rows by position.
					string[] newIds = DBAccessFactory.GetDBAccess(null).GetNewIds("t_worktask", dv.Count);
					for (int i = 0; i < dv.Count; i++)
					{
						string strSql = "INSERT INTO t_worktask (worktaskid";
						for (int j = 0; j < columns.Count; j++)
						{
							strSql += "," + columns[j].ToString();
						}
						if (dv[i][WorkTaskEnColumn.WORKTASKID].ToString().Length == 0)
						{
							// The generated id is written back into the view, so the caller sees
							// it after the call.
							dv[i][WorkTaskEnColumn.WORKTASKID] = newIds[i];
						}
						strSql += ") VALUES ('" + StringConvert.ToSqlString(dv[i][WorkTaskEnColumn.WORKTASKID].ToString()) + "'";
						for (int j = 0; j < columns.Count; j++)
						{
							string strValue = dv[i][columns[j].ToString()].ToString();
							strSql += ",";
							if (strValue.Trim().Length == 0)
							{
								strSql += "null";
							}
							else
							{
								strSql += "'" + StringConvert.ToSqlString(strValue) + "'";
							}
						}
						strSql += ")";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}

				// Under the Deleted filter the row views expose original values, so the id of each
				// removed row can still be read.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for (int i = 0; i < dv.Count; i++)
				{
					// This reuses this object's own WORKTASKID. After the batch it holds the last
					// deleted id.
					IDValue = dv[i][WorkTaskEnColumn.WORKTASKID].ToString();
					// A false return from Delete is turned into an exception so the catch block
					// rolls back the transaction.
					if (!Delete()) throw new Exception("删除记录失败");
				}

				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Accepting changes only after commit clears the row states, so calling again does
				// not resend the same rows.
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch (Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}
			// The filter is reset on both success and failure, so the caller's view shows current
			// rows again.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bResult;
		}
		#endregion

		#region 新增
		public virtual bool Insert()
		{
			bool bResult = false;
			// The id always comes from NewID, so an id set only through WORKTASKID is replaced.
			// Only a value given through NewID is kept.
			WORKTASKID = NewID;
			string strColumns = "INSERT INTO t_worktask(";
			string strValues = ") VALUES (";
			// worktaskid is placed first, so every later column and value is appended with a
			// leading comma.
			if (WORKTASKID != null && WORKTASKID.Trim().Length != 0)
			{
				strColumns += "worktaskid";
				strValues += "'" + StringConvert.ToSqlString(WORKTASKID) + "'";
			}
			if (PRODUCEPLANNO != null)
			{
				strColumns += ",produceplanno";
				strValues += ",'" + StringConvert.ToSqlString(PRODUCEPLANNO) + "'";
			}
			if (PRODUCTNO != null)
			{
				strColumns += ",productno";
				strValues += ",'" + StringConvert.ToSqlString(PRODUCTNO) + "'";
			}
			if (PRODUCTNAME != null)
			{
				strColumns += ",productname";
				strValues += ",'" + StringConvert.ToSqlString(PRODUCTNAME) + "'";
			}
			if (WORKPROCEDURENO != null)
			{
				strColumns += ",workprocedureno";
				strValues += ",'" + StringConvert.ToSqlString(WORKPROCEDURENO) + "'";
			}
			if (WORKPROCEDURENAME != null)
			{
				strColumns += ",workprocedurename";
				strValues += ",'" + StringConvert.ToSqlString(WORKPROCEDURENAME) + "'";
			}
			if (EMPLOYEEID != null)
			{
				strColumns += ",employeeid";
				strValues += ",'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if (PREWORKTASKIDS != null)
			{
				strColumns += ",preworktaskids";
				strValues += ",'" + StringConvert.ToSqlString(PREWORKTASKIDS) + "'";
			}
			// As in Update, numeric-like columns are left out when blank, which leaves their value
			// to the table's defaults.
			if (QUANTITY != null && QUANTITY.Trim().Length != 0)
			{
				strColumns += ",quantity";
				strValues += ",'" + StringConvert.ToSqlString(QUANTITY) + "'";
			}
			if (BADQUANTITY != null && BADQUANTITY.Trim().Length != 0)
			{
				strColumns += ",badquantity";
				strValues += ",'" + StringConvert.ToSqlString(BADQUANTITY) + "'";
			}
			if (UNITPRICE != null && UNITPRICE.Trim().Length != 0)
			{
				strColumns += ",unitprice";
				strValues += ",'" + StringConvert.ToSqlString(UNITPRICE) + "'";
			}
			if (BADPRICE != null && BADPRICE.Trim().Length != 0)
			{
				strColumns += ",badprice";
				strValues += ",'" + StringConvert.ToSqlString(BADPRICE) + "'";
			}
			if (AMOUNT != null && AMOUNT.Trim().Length != 0)
			{
				strColumns += ",amount";
				strValues += ",'" + StringConvert.ToSqlString(AMOUNT) + "'";
			}
			if (STARTTIME != null)
			{
				strColumns += ",starttime";
				strValues += ",'" + StringConvert.ToSqlString(STARTTIME) + "'";
			}
			if (ENDTIME != null)
			{
				strColumns += ",endtime";
				strValues += ",'" + StringConvert.ToSqlString(ENDTIME) + "'";
			}
			if (STATUS != null)
			{
				strColumns += ",status";
				strValues += ",'" + StringConvert.ToSqlString(STATUS) + "'";
			}
			if (DISPATCHER != null)
			{
				strColumns += ",dispatcher";
				strValues += ",'" + StringConvert.ToSqlString(DISPATCHER) + "'";
			}
			if (AUDITOR != null)
			{
				strColumns += ",auditor";
				strValues += ",'" + StringConvert.ToSqlString(AUDITOR) + "'";
			}
			if (PRIORITY != null)
			{
				strColumns += ",priority";
				strValues += ",'" + StringConvert.ToSqlString(PRIORITY) + "'";
			}
			string strSql = strColumns + strValues + ")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bResult = true;
			}
			catch (Exception ex)
			{
				ProcessException("插入记录失败", ex.Message);
			}
			if (!bResult)
			{
				// Clearing the id on failure keeps the object from holding an id for a row that
				// was not written. A later Update then tries Insert again.
				IDValue = null;
			}
			return bResult;
		}

		/// <summary>
		/// Returns false at once for a null or empty view. Unlike UpdateRows, it inserts every row
		/// the view currently exposes whatever its row state, and worktaskid is part of the column
		/// list.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;
			if (dv == null || dv.Count == 0)
			{
				return false;
			}
			try
			{
				ArrayList columns = new ArrayList();
				// Ids are fetched before the transaction starts, one per row, and are used by
				// position.
				string[] newIds = DBAccessFactory.GetDBAccess(null).GetNewIds("t_worktask", dv.Count);
				for (int i = 0; i < WorkTaskEnColumn.Columns.Length; i++)
				{
					if (dv.Table.Columns[WorkTaskEnColumn.Columns[i]] != null)
					{
						columns.Add(WorkTaskEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				for (int i = 0; i < dv.Count; i++)
				{
					string strSql = "INSERT INTO t_worktask (";
					for (int j = 0; j < columns.Count; j++)
					{
						if (j > 0)
						{
							strSql += ",";
						}
						strSql += columns[j].ToString();
					}
					strSql += ") VALUES (";
					// Only rows with a blank id get a generated one, and it is written back into
					// the view before the values are read.
					if (dv[i][WorkTaskEnColumn.WORKTASKID] == null || dv[i][WorkTaskEnColumn.WORKTASKID].ToString().Length == 0)
					{
						dv[i][WorkTaskEnColumn.WORKTASKID] = newIds[i];
					}
					for (int j = 0; j < columns.Count; j++)
					{
						string strValue = dv[i][columns[j].ToString()].ToString();
						if (j > 0)
						{
							strSql += ",";
						}
						// Values that are empty after trimming are inserted as SQL null. Other
						// values are inserted untrimmed.
						if (strValue.Trim().Length == 0)
						{
							strSql += "null";
						}
						else
						{
							strSql += "'" + StringConvert.ToSqlString(strValue) + "'";
						}
					}
					strSql += ")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				dv.Table.AcceptChanges();
				bResult = true;
			}
			catch (Exception ex)
			{
				// The transaction is rolled back and the error is logged. AcceptChanges is
				// skipped, so the view keeps its pending row states.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}
			return bResult;
		}
		#endregion
	}
} 
