/*
 * Reads and writes rows of t_piecepaycard, either as one card record held in six string properties
 * or as a batch held in a DataView. Retrieve, Update, Insert and Delete build SQL text from the
 * properties and key on PIECEPAYCARDID, which IDValue aliases. Update hands a blank key over to
 * Insert, and Insert draws its key from NewID, which returns a primed value once and otherwise
 * asks the database access layer. UpdateRows and InsertRows run their statements inside one
 * transaction and roll it back on any exception. Caught exceptions go through ProcessException to
 * FireBusinessError and are written to etier.business.Log.
 */
using System;
using etier.business;
using System.Data;
using etier.db;
using etier.util;
using etier.business.common;
using salary.business.bi;

#region define namespaces

namespace salary.business.bo
{
	#region Business Object DefaultPiecepayCardBO

	public class DefaultPiecepayCardBO : DefaultPiecepayCardBI
	{
		#region error handling

		public event BusinessErrorEventHandler FireBusinessError;

		public DefaultPiecepayCardBO()
		{
			// The constructor attaches the logging handler, so a FireBusinessError raised by
			// ProcessException finds it unless a caller has removed it.
			FireBusinessError +=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The arguments are passed in the order error text, then operation text;
			// OnFireBusinessError logs only e.ErrMsg.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}

		#endregion

		#region define property
		/// <summary>
		/// Key field shared by PIECEPAYCARDID and IDValue; Retrieve, Update and Delete all select
		/// their row by it.
		/// </summary>
		private string piecepaycardid = null; 
		public string PIECEPAYCARDID 
		{			
			get 
			{
				return piecepaycardid;
			}
			set 
			{
				this.piecepaycardid = value;
			}
		}
		private string employeeid = null; 
		public string EMPLOYEEID 
		{			
			get 
			{
				return employeeid;
			}
			set 
			{
				this.employeeid = value;
			}
		}
		private string piecepaycardno = null; 
		public string PIECEPAYCARDNO 
		{			
			get 
			{
				return piecepaycardno;
			}
			set 
			{
				this.piecepaycardno = value;
			}
		}
		private string piecepaydate = null; 
		public string PIECEPAYDATE 
		{			
			get 
			{
				return piecepaydate;
			}
			set 
			{
				this.piecepaydate = value;
			}
		}
		private string holidayrate = null; 
		public string HOLIDAYRATE 
		{			
			get 
			{
				return holidayrate;
			}
			set 
			{
				this.holidayrate = value;
			}
		}
		private string piecepaytotal = null; 
		public string PIECEPAYTOTAL 
		{			
			get 
			{
				return piecepaytotal;
			}
			set 
			{
				this.piecepaytotal = value;
			}
		}
		/// <summary>
		/// True by default, so QueryByCondition applies the caption texts unless the caller clears
		/// this first.
		/// </summary>
		private bool bChinese = true;
		/// <summary>
		/// 获取或设置一个值，指明数据集中的列名是否用中文代替
		/// </summary>
		public  bool IsShowChineseColumnName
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
		/// 获取或设置数据对象编号的值
		/// </summary>
		public  string IDValue 
		{			
			// Same backing field as PIECEPAYCARDID; UpdateRows assigns it before each Delete(),
			// which replaces the object's current key.
			get 
			{
				return this.piecepaycardid;
			}
			set 
			{
				this.piecepaycardid = value;
			}
		}

		/// <summary>
		/// Holds a key to be handed out once by the next NewID read.
		/// </summary>
		private string newid = null;
		public string NewID
		{
			get
			{
				// Example: set NewID = "7", then the first read yields "7" and clears the field,
				// and the next read calls GetNewId("t_piecepaycard").
				if(newid != null)
				{
					string strTempNewId = newid;
					newid = null;
					return strTempNewId ;
				}
				else
					return DBAccessFactory.GetDBAccess().GetNewId("t_piecepaycard");
			}
			set
			{
				this.newid = value;
			}
		}

		#endregion

		#region public functions

		/// <summary>
		/// 根据条件检索记录
		/// </summary>
		/// <param name="strWhere">检索条件，为空忽略条件</param>
		/// <returns>返回符合条件的数据集（若没有，则长度为0）</returns>
		public virtual DataView QueryByCondition(string strWhere) 
		{
			// Remains null if anything in the try throws, which is how a failure shows to the
			// caller.
			DataView objDataView = null; 
			try
			{
				string strSql = "SELECT piecepaycardid,employeeid,piecepaycardno,piecepaydate,holidayrate,piecepaytotal FROM t_piecepaycard";
				// The condition text is used as given after WHERE; null or empty means the whole
				// table is returned.
				if(strWhere != null && strWhere.Length != 0)
					strSql = strSql + " WHERE " + strWhere;
				objDataView = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_piecepaycard");
				// Only the display captions change; column names stay as selected, which the
				// DataView methods depend on when matching columns.
				if(IsShowChineseColumnName)
				{
					 objDataView.Table.Columns["piecepaycardid"].Caption = "计件卡编号";
					 objDataView.Table.Columns["employeeid"].Caption = "员工编号";
					 objDataView.Table.Columns["piecepaycardno"].Caption = "计件卡卡号";
					 objDataView.Table.Columns["piecepaydate"].Caption = "月份";
					 objDataView.Table.Columns["holidayrate"].Caption = "假期比例";
					 objDataView.Table.Columns["piecepaytotal"].Caption = "计件金额";
				}
			}
			catch(Exception exc)
			{
				ProcessException("检索数据集失败", exc.Message);
			}
			return objDataView;
		}

		/// <summary>
		/// 检索单条记录
		/// </summary>
		/// <returns>成功返回true,失败返回false</returns>
		public virtual bool Retrieve() 
		{
			bool bResult = false;
			try
			{
				// PIECEPAYCARDID must be set beforehand, because it is the only input to this
				// lookup.
				string strSql = "SELECT piecepaycardid,employeeid,piecepaycardno,piecepaydate,holidayrate,piecepaytotal FROM t_piecepaycard WHERE piecepaycardid='" + StringConvert.ToSqlString(PIECEPAYCARDID) + "'";
				object[] objResultRecord = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				// With no matching row, the properties keep their values and the method returns
				// false.
				if(objResultRecord != null)
				{
					// The positions 0 to 5 match the SELECT list order, so the two have to change
					// together.
					PIECEPAYCARDID = objResultRecord[0].ToString();
					EMPLOYEEID = objResultRecord[1].ToString();
					PIECEPAYCARDNO = objResultRecord[2].ToString();
					PIECEPAYDATE = objResultRecord[3].ToString();
					HOLIDAYRATE = objResultRecord[4].ToString();
					PIECEPAYTOTAL = objResultRecord[5].ToString();
					bResult = true;
				}
			}
			catch(Exception exc)
			{
				ProcessException("检索单条记录失败", exc.Message);
			}
			return bResult;
		}
		/// <summary>
		/// 得到满足条件的记录个数
		/// </summary>
		/// <param name="strWhere">条件，为空忽略条件</param>
		/// <returns>数据库记录的条数</returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_piecepaycard";
				if(strWhere != null && strWhere.Length != 0)
					strSql = strSql + " WHERE " + strWhere;
				object[] objResultRecord = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(objResultRecord != null)
				{
					// The count is parsed from its string form; -1 is returned instead when no
					// record comes back or an exception is caught.
					return Convert.ToInt32(objResultRecord[0].ToString()); 
				}
			}
			catch(Exception exc)
			{
				ProcessException("根据条件删除记录失败", exc.Message);
			}
			return -1;
		}

		/// <summary>
		/// 根据主键删除数据库当前表中的记录
		/// </summary>
		public virtual bool Delete() 
		{
			bool bResult = false;
			// A null or empty key skips the statement and yields false; a key of spaces only is
			// still sent.
			if(PIECEPAYCARDID != null && PIECEPAYCARDID.Length != 0)
			{
				try
				{
					string strSql = "DELETE FROM t_piecepaycard WHERE piecepaycardid='" + StringConvert.ToSqlString(PIECEPAYCARDID) + "'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					// True means only that ExecNonQuery did not throw; the affected row count is
					// not checked.
					bResult = true;
				}
				catch(Exception exc)
				{
					ProcessException("删除记录失败", exc.Message);
				}
			}
			return bResult;
		}
		/// <summary>
		/// 根据条件删除数据库当前表中的记录
		/// </summary>
		/// <param name="strWhere">条件，为空忽略条件</param>
		/// <returns>成功返回true,失败返回false</returns>
		public virtual bool DeleteByCondition(string strWhere) 
		{
			bool bResult = false;
			try
			{
				string strSql = "DELETE FROM t_piecepaycard";
				// Without a condition the statement is a plain DELETE, which removes every row of
				// t_piecepaycard.
				if(strWhere != null && strWhere.Length != 0)
					strSql = strSql + " WHERE " + strWhere;
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception exc)
			{
				ProcessException("根据条件删除记录失败", exc.Message);
			}
			return bResult;
		}

		/// <summary>
		/// 更新数据库当前表中的记录
		/// </summary>
		public virtual bool Update() 
		{
			bool bResult = false;
			// A blank or whitespace key goes to Insert(), which generates a new key instead of
			// updating.
			if(PIECEPAYCARDID != null && PIECEPAYCARDID.Trim().Length != 0)
			{
				string strSql = "UPDATE t_piecepaycard SET ";
				// Always true inside this branch, so pesubitemid-style key assignment opens the
				// SET list and the later fields each start with a comma.
				if(PIECEPAYCARDID != null && PIECEPAYCARDID.Trim().Length != 0)
					strSql = strSql + "piecepaycardid='" + StringConvert.ToSqlString(PIECEPAYCARDID) + "'";
				// EMPLOYEEID, PIECEPAYCARDNO and PIECEPAYDATE are skipped only when null, so ""
				// writes an empty string. HOLIDAYRATE and PIECEPAYTOTAL are skipped when null or
				// blank. Example: HOLIDAYRATE " " leaves holidayrate unchanged, while PIECEPAYDATE
				// "" sets piecepaydate=''.
				if(EMPLOYEEID != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "employeeid='" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				if(PIECEPAYCARDNO != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "piecepaycardno='" + StringConvert.ToSqlString(PIECEPAYCARDNO) + "'";
				}
				if(PIECEPAYDATE != null)
				{
					strSql = strSql + ",";
					strSql = strSql + "piecepaydate='" + StringConvert.ToSqlString(PIECEPAYDATE) + "'";
				}
				if(HOLIDAYRATE != null && HOLIDAYRATE.Trim().Length != 0)
				{
					strSql = strSql + ",";
					strSql = strSql + "holidayrate='" + StringConvert.ToSqlString(HOLIDAYRATE) + "'";
				}
				if(PIECEPAYTOTAL != null && PIECEPAYTOTAL.Trim().Length != 0)
				{
					strSql = strSql + ",";
					strSql = strSql + "piecepaytotal='" + StringConvert.ToSqlString(PIECEPAYTOTAL) + "'";
				}
				// The row is matched on the same key that the SET list rewrites to itself.
				strSql = strSql + " WHERE piecepaycardid='" + StringConvert.ToSqlString(PIECEPAYCARDID) + "'";
				try
				{
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult = true;
				}
				catch(Exception exc)
				{
					ProcessException("更新记录失败",exc.Message);
				}
			}
			else
				bResult = Insert();
			return bResult;
		}

		/// <summary>
		/// 依据记录的状态进行对记录的新增、删除、更新操作
		/// </summary>
		/// <param name="dv">要更新操作的数据集对象</param>
		/// <returns>成功返回true,失败返回false</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;

			//获得和数据集对应的实体表
			try
			{
				System.Collections.ArrayList colList = new System.Collections.ArrayList();
				// Keeps the names from PiecepayCardEnColumn.Columns that exist in dv's table, in
				// that list's order; that order fixes the column order of every statement below.
				for(int i=0;i < PiecepayCardEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PiecepayCardEnColumn.Columns[i]] != null)
						colList.Add(PiecepayCardEnColumn.Columns[i]);
				}
				// The update, insert and delete passes all run in this one transaction, and any
				// exception in them leads to EndTransaction(false).
				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSql;
				//更新修改的记录
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// Modified rows without a key are not sent, because the statement matches on
					// that key.
					if(dv[i]["piecepaycardid"].ToString().Trim().Length != 0)
					{
						strSql = "UPDATE t_piecepaycard SET ";
						for(int j=0;j<colList.Count;j++)
						{
							if(j > 0)
								strSql = strSql + ",";
							// A blank cell is written as null, and any other value is trimmed and
							// quoted.
							if(dv[i][colList[j].ToString()].ToString().Trim().Length == 0)
								strSql = strSql + colList[j] + "=null";
							else
								strSql = strSql + colList[j] + "='" + StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString().Trim()) + "'";
						}
						strSql = strSql + " WHERE piecepaycardid='" + StringConvert.ToSqlString(dv[i]["piecepaycardid"].ToString()) + "'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}
				//增加新增的记录
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					strSql = "INSERT INTO t_piecepaycard (";
					for(int j=0;j<colList.Count;j++)
					{
						if(j > 0)
							strSql = strSql + ",";
						strSql = strSql + colList[j];
					}			
					// An added row whose key is empty is given NewID, and the new key is written
					// into the row before its values are read.
					strSql = strSql + ") VALUES (";
					//使用存储过程获得的ID值
					if(dv[i]["piecepaycardid"].ToString().Length == 0)
						dv[i]["piecepaycardid"] = NewID;
					for(int j=0;j<colList.Count;j++)
					{
						if(j > 0)
							strSql = strSql + ",";
						// Blank cells become null, and non-blank values keep any leading or
						// trailing spaces.
						if(dv[i][colList[j].ToString()].ToString().Trim().Length == 0)
							strSql = strSql + "null";
						else
							strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString()) + "'";
					}
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);				
				}
				//删除的记录
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					// Loads the deleted row's key into the object so that Delete() targets it,
					// replacing the object's previous key.
					IDValue = dv[i]["piecepaycardid"].ToString();
					// Delete() reports its own errors and returns false, so the throw here makes a
					// failed delete roll back the entire batch.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult = true;
			}
			catch(Exception exc)
			{
				// Undoes every statement sent in this call; keys that NewID wrote into added rows
				// are still in dv.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",exc.Message);
			}
			return bResult;
		}
		/// <summary>
		/// 将这个业务对象插入数据库
		/// </summary>
		public virtual bool Insert() 
		{
			bool bResult = false;

			// The key is always taken from NewID, so any value the caller put in PIECEPAYCARDID
			// beforehand is replaced.
			PIECEPAYCARDID = NewID;
			string strSql = "INSERT INTO t_piecepaycard(";
			string strSqlValues = ") VALUES (";
			if(PIECEPAYCARDID != null && PIECEPAYCARDID.Trim().Length != 0)
			{
				strSql = strSql + "piecepaycardid";
				strSqlValues = strSqlValues + "'" + StringConvert.ToSqlString(PIECEPAYCARDID) + "'";
			}
			// The same null-versus-blank rules as in Update decide which columns appear, so the
			// column list and the VALUES list grow in step.
			if(EMPLOYEEID != null)
			{
				strSql = strSql + ",";
				strSqlValues = strSqlValues + ",";
				strSql = strSql + "employeeid";
				strSqlValues = strSqlValues + "'" + StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if(PIECEPAYCARDNO != null)
			{
				strSql = strSql + ",";
				strSqlValues = strSqlValues + ",";
				strSql = strSql + "piecepaycardno";
				strSqlValues = strSqlValues + "'" + StringConvert.ToSqlString(PIECEPAYCARDNO) + "'";
			}
			if(PIECEPAYDATE != null)
			{
				strSql = strSql + ",";
				strSqlValues = strSqlValues + ",";
				strSql = strSql + "piecepaydate";
				strSqlValues = strSqlValues + "'" + StringConvert.ToSqlString(PIECEPAYDATE) + "'";
			}
			if(HOLIDAYRATE != null && HOLIDAYRATE.Trim().Length != 0)
			{
				strSql = strSql + ",";
				strSqlValues = strSqlValues + ",";
				strSql = strSql + "holidayrate";
				strSqlValues = strSqlValues + "'" + StringConvert.ToSqlString(HOLIDAYRATE) + "'";
			}
			if(PIECEPAYTOTAL != null && PIECEPAYTOTAL.Trim().Length != 0)
			{
				strSql = strSql + ",";
				strSqlValues = strSqlValues + ",";
				strSql = strSql + "piecepaytotal";
				strSqlValues = strSqlValues + "'" + StringConvert.ToSqlString(PIECEPAYTOTAL) + "'";
			}
			strSql = strSql + strSqlValues + ")";
			try
			{
				// On success PIECEPAYCARDID holds the newly inserted key for later Update() or
				// Delete() calls.
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult = true;
			}
			catch(Exception exc)
			{
				ProcessException("插入记录失败",exc.Message);
			}
			return bResult;
		}

		/// <summary>
		/// 将数据集对象插入数据库
		/// </summary>
		/// <param name="dv">包含多条记录的数据集对象</param>
		/// <returns>成功返回true,失败返回false</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;
			
			//获得和数据集对应的实体表
			try
			{
				System.Collections.ArrayList colList = new System.Collections.ArrayList();
				// Uses the same column selection as UpdateRows.
				for(int i=0;i < PiecepayCardEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[PiecepayCardEnColumn.Columns[i]] != null)
						colList.Add(PiecepayCardEnColumn.Columns[i]);
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				string strSql;
				// Inserts every row the view currently shows, whatever its row state, so the
				// caller's RowStateFilter decides what is sent.
				for(int i=0;i<dv.Count;i++)
				{
					strSql = "INSERT INTO t_piecepaycard (";
					for(int j=0;j<colList.Count;j++)
					{
						if(j > 0)
							strSql = strSql + ",";
						strSql = strSql + colList[j];
					}			
					// A DBNull key fails the length test because DBNull.ToString() is empty, so
					// such a row also receives NewID.
					strSql = strSql + ") VALUES (";
					//使用存储过程获得的ID值
					if(dv[i]["piecepaycardid"] == null || dv[i]["piecepaycardid"].ToString().Length == 0)
						dv[i]["piecepaycardid"] = NewID;
					for(int j=0;j<colList.Count;j++)
					{
						if(j > 0)
							strSql = strSql + ",";
						// Blank values become null, and others are quoted without trimming.
						if(dv[i][colList[j].ToString()].ToString().Trim().Length == 0)
							strSql = strSql + "null";
						else
							strSql = strSql + "'" + StringConvert.ToSqlString(dv[i][colList[j].ToString()].ToString()) + "'";
					}
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);				
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult = true;
			}
			catch(Exception exc)
			{
				// Rolls back all inserts from this call; keys already assigned to rows stay in dv.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",exc.Message);
			}
			return bResult;
		}

		#endregion
	}	
	#endregion

}
#endregion
