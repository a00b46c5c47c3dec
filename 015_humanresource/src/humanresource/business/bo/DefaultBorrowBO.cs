/*
 * Keeps one row of the t_borrow table in nine string fields and reads and writes that table with
 * SQL text built in each method and run through the factory's IDBAccess. Retrieve, Update, Insert
 * and Delete work on the row that BORROWID points to. QueryByCondition, GetCountByCondition and
 * DeleteByCondition take a raw WHERE fragment. UpdateRows and InsertRows push a DataView's changes
 * inside one transaction. Failures are caught in each method and raised through FireBusinessError,
 * which the constructor wires to a logging handler, so callers only see a false, null or -1
 * result.
 */
namespace humanresource.business.bo {
	using System;
	using System.Collections;
	using System.Data;
	using System.Data.Common;
	using etier.db;
	using DBAccess = etier.db.IDBAccess;
	using etier.util;


	public class DefaultBorrowBO : humanresource.business.bi.DefaultBorrowBI
	{
		// Variable declaration
		private string borrowid ;
		private string employeeid ;
		private string employeeno ;
		private string employeename ;
		private string warehouseman ;
		private string assessor ;
		private string borrowdate ;
		private string description ;
		private string status ;
		/// <summary>
		/// One-shot override for NewID: null means "ask the database", and any other value is
		/// handed out once by NewID's getter and then cleared.
		/// </summary>
		private string newid=null ;

		/// <summary>
		/// 业务逻辑错误处理事件
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// 是否显示中文列名
		/// </summary>
		protected bool bChinese=true ;

		/// <summary>
		/// 处理从DAO层来的异常
		/// </summary>
		/// <param name="strOperateInfo"></param>
		/// <param name="strErrMsg"></param>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// The constructor always subscribes OnFireBusinessError, so the event has at least one
			// handler here and raising it just logs the message.
			FireBusinessError(this,new etier.business.BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		/// <summary>
		/// 通知事件的接受者(此处是父类自己)操作失败了
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void OnFireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			// Only ErrMsg is logged; the operation text carried in the event args is ignored by
			// this handler.
			etier.business.Log.AddLog(e.ErrMsg);
		}


		/// <summary>
		/// 构造函数
		/// </summary>
		public DefaultBorrowBO()
		{
			//让自己处理本身的错误
			FireBusinessError+=new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
		}
		/// <summary>
		/// borrowid的属性访问
		/// </summary>
		public string BORROWID
		{
			get{ return borrowid; }
			set{ borrowid=value; }
		}

		/// <summary>
		/// employeeid的属性访问
		/// </summary>
		public string EMPLOYEEID
		{
			get{ return employeeid; }
			set{ employeeid=value; }
		}

		/// <summary>
		/// employeeno的属性访问
		/// </summary>
		public string EMPLOYEENO
		{
			get{ return employeeno; }
			set{ employeeno=value; }
		}

		/// <summary>
		/// employeename的属性访问
		/// </summary>
		public string EMPLOYEENAME
		{
			get{ return employeename; }
			set{ employeename=value; }
		}

		/// <summary>
		/// warehouseman的属性访问
		/// </summary>
		public string WAREHOUSEMAN
		{
			get{ return warehouseman; }
			set{ warehouseman=value; }
		}

		/// <summary>
		/// assessor的属性访问
		/// </summary>
		public string ASSESSOR
		{
			get{ return assessor; }
			set{ assessor=value; }
		}

		/// <summary>
		/// borrowdate的属性访问
		/// </summary>
		public string BORROWDATE
		{
			get{ return borrowdate; }
			set{ borrowdate=value; }
		}

		/// <summary>
		/// description的属性访问
		/// </summary>
		public string DESCRIPTION
		{
			get{ return description; }
			set{ description=value; }
		}

		/// <summary>
		/// status的属性访问
		/// </summary>
		public string STATUS
		{
			get{ return status; }
			set{ status=value; }
		}

		/// <summary>
		/// 是否显示中文列名
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get{ return bChinese; }
			set{ bChinese=value; }
		}

		/// <summary>
		/// 取得主键值
		/// </summary>
		public string IDValue
		{
			get{ return borrowid; }
			set{ borrowid=value; }
		}

		/// <summary>
		/// 取得一个当前表中主键的新值，但并不改变主键值
		/// </summary>
		public virtual string NewID
		{
			// Each read with no override makes a fresh GetNewId call, so reading twice gives two
			// ids. For example, after NewID="X" the first read returns "X" and clears it, and the
			// next read goes to the database.
			get{ 
				if (newid==null)
				{
					DBAccess dao=DBAccessFactory.GetDBAccess();
					return dao.GetNewId("t_borrow");
				}
				else
				{
					string ret=newid; 
					newid=null;
					return ret;
				}
			}
			set{ newid=value; }
		}
		/// <summary>
		/// 按条件检索数据集
		/// </summary>
		/// <param name="strWhere">查询条件</param>
		/// <returns></returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dvRet=null;
			try
			{
				string sql="SELECT borrowid,employeeid,employeeno,employeename,warehouseman,assessor,borrowdate,description,status FROM t_borrow";
				// A null or empty condition selects every row; the fragment is appended verbatim,
				// so it must be valid SQL against t_borrow's columns.
				if (strWhere!=null && strWhere.Length>0) sql=sql+" WHERE "+strWhere;
				DBAccess dao=DBAccessFactory.GetDBAccess();
				dvRet=dao.QueryDataView(sql,"t_borrow");
				// Only the DataColumn captions change; column names stay English, so code indexing
				// by name works either way.
				if (IsShowChineseColumnName)
				{
					dvRet.Table.Columns["borrowid"].Caption="领用单号";
					dvRet.Table.Columns["employeeid"].Caption="员工编号";
					dvRet.Table.Columns["employeeno"].Caption="员工工号";
					dvRet.Table.Columns["employeename"].Caption="员工姓名";
					dvRet.Table.Columns["warehouseman"].Caption="仓管员";
					dvRet.Table.Columns["assessor"].Caption="审核人";
					dvRet.Table.Columns["borrowdate"].Caption="领用日期";
					dvRet.Table.Columns["description"].Caption="备注";
					dvRet.Table.Columns["status"].Caption="状态";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			// Stays null when the query or captioning throws, so callers must check before using
			// the view.
			return dvRet;
		}

		/// <summary>
		/// 根据主键值获取一条记录
		/// </summary>
		/// <returns></returns>
		public virtual bool Retrieve()
		{
			bool bRet=false;
			try
			{

				// Concatenating with "" turns a null BORROWID into an empty string instead of
				// failing.
				string sql="SELECT borrowid,employeeid,employeeno,employeename,warehouseman,assessor,borrowdate,description,status FROM t_borrow WHERE borrowid='"+StringConvert.ToSqlString(BORROWID+"")+"'";
				DBAccess dao=DBAccessFactory.GetDBAccess();
				object[] oReturn=dao.QueryOneRecord(sql);
				// A null result means no matching row, and the fields are left untouched and false
				// is returned.
				if (oReturn!=null)
				{

					// Overwrites all nine fields; a database NULL comes back through ToString as
					// an empty string, not null.
					BORROWID = oReturn[0].ToString();
					EMPLOYEEID = oReturn[1].ToString();
					EMPLOYEENO = oReturn[2].ToString();
					EMPLOYEENAME = oReturn[3].ToString();
					WAREHOUSEMAN = oReturn[4].ToString();
					ASSESSOR = oReturn[5].ToString();
					BORROWDATE = oReturn[6].ToString();
					DESCRIPTION = oReturn[7].ToString();
					STATUS = oReturn[8].ToString();

					bRet=true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// 根据查询条件获取记录数
		/// </summary>
		/// <returns></returns>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{

				string sql="SELECT COUNT(*) FROM t_borrow";
				if (strWhere!=null && strWhere.Length>0) sql=sql+" WHERE "+strWhere;
				DBAccess dao=DBAccessFactory.GetDBAccess();
				object[] oReturn=dao.QueryOneRecord(sql);
				// The first column of the single row holds COUNT(*); -1 signals either no row or
				// an error.
				if (oReturn!=null) return Convert.ToInt32(oReturn[0].ToString());
				else return -1;
			}
			catch(Exception e)
			{
				ProcessException("根据条件查询记录数失败",e.Message);
			}
			return -1;
		}

		/// <summary>
		/// 根据主键删除表中一条记录
		/// </summary>
		/// <returns></returns>
		public virtual bool Delete()
		{
			bool bRet=false;
			// Without a key nothing is sent and false is returned; success only means the
			// statement ran, not that a row existed.
			if (BORROWID!=null && BORROWID.Length>0)
			{
				try
				{
					string sql="DELETE FROM t_borrow WHERE borrowid='"+StringConvert.ToSqlString(BORROWID)+"'";
					DBAccess dao=DBAccessFactory.GetDBAccess();
					dao.ExecNonQuery(sql);
					bRet=true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bRet;
		}

		/// <summary>
		/// 根据查询条件删除一条或多条记录
		/// </summary>
		/// <returns></returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bRet=false;
			try
			{
				string sql="DELETE FROM t_borrow";
				// With a null or empty condition the statement has no WHERE and removes every row
				// of t_borrow.
				if (strWhere!=null && strWhere.Length>0) sql=sql+" WHERE "+strWhere;
				DBAccess dao=DBAccessFactory.GetDBAccess();
				dao.ExecNonQuery(sql);
				bRet=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// 更新表中的一条记录
		/// </summary>
		/// <returns></returns>
		public virtual bool Update()
		{
			bool bRet=false;
			// A blank key is treated as a new record, so Insert generates the key and the row is
			// added instead.
			if (BORROWID==null || BORROWID.Trim().Length==0) return Insert();

			string sql="UPDATE t_borrow SET ";
			if (BORROWID!=null)
				sql+="borrowid='"+StringConvert.ToSqlString(BORROWID)+"'";
			// Null properties are left out, so those columns keep their stored values; an empty
			// string is still written as ''.
			if (EMPLOYEEID!=null)
			{
				sql+=",";
				sql+="employeeid='"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
			}
			if (EMPLOYEENO!=null)
			{
				sql+=",";
				sql+="employeeno='"+StringConvert.ToSqlString(EMPLOYEENO)+"'";
			}
			if (EMPLOYEENAME!=null)
			{
				sql+=",";
				sql+="employeename='"+StringConvert.ToSqlString(EMPLOYEENAME)+"'";
			}
			if (WAREHOUSEMAN!=null)
			{
				sql+=",";
				sql+="warehouseman='"+StringConvert.ToSqlString(WAREHOUSEMAN)+"'";
			}
			if (ASSESSOR!=null)
			{
				sql+=",";
				sql+="assessor='"+StringConvert.ToSqlString(ASSESSOR)+"'";
			}
			if (BORROWDATE!=null)
			{
				sql+=",";
				sql+="borrowdate='"+StringConvert.ToSqlString(BORROWDATE)+"'";
			}
			if (DESCRIPTION!=null)
			{
				sql+=",";
				sql+="description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			if (STATUS!=null)
			{
				sql+=",";
				sql+="status='"+StringConvert.ToSqlString(STATUS)+"'";
			}

			sql=sql+" WHERE borrowid='"+StringConvert.ToSqlString(BORROWID)+"'";
			try
			{
				DBAccess dao=DBAccessFactory.GetDBAccess();
				dao.ExecNonQuery(sql);
				bRet=true;
			}
			catch(Exception e)
			{
				ProcessException("更新记录失败",e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// 更改DataView中的多条记录(包括更新，新增，删除)
		/// </summary>
		/// <returns></returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bRet=false;
			try
			{
				//检查数据列是否符合
				ArrayList alColumns=new ArrayList();
				// Builds the list of updatable columns: every known column except the key that
				// also exists in the view's table.
				for (int i=0;i<humanresource.business.bi.BorrowEnColumn.Columns.Length;i++)
				{
					if(humanresource.business.bi.BorrowEnColumn.Columns[i] !="borrowid" && dv.Table.Columns[humanresource.business.bi.BorrowEnColumn.Columns[i]]!=null) 
						alColumns.Add(humanresource.business.bi.BorrowEnColumn.Columns[i]);
				}
				//启动事务
				DBAccess dao=DBAccessFactory.GetDBAccess();
				dao.BeginTransaction();
				//更新修改的行
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				string sql;
				for (int i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank key are skipped because there is no WHERE value
					// to target.
					if (dv[i]["borrowid"].ToString().Trim().Length>0) //被修新的行
					{
						sql="UPDATE t_borrow SET ";
						for (int j=0;j<alColumns.Count;j++)
						{
							if (j>0) sql+=",";
							// Blank or whitespace cells become SQL null and others are trimmed;
							// for example, a row with key B7, employeeid " 12 " and empty status
							// becomes SET employeeid='12',status=null WHERE borrowid='B7'.
							if (dv[i][alColumns[j].ToString()].ToString().Trim().Length==0) 
								sql+=alColumns[j]+"=null";
							else
								sql+=alColumns[j]+"='"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim())+"'";
						}
						sql=sql+" WHERE borrowid='"+StringConvert.ToSqlString(dv[i]["borrowid"].ToString())+"'";
						dao.ExecNonQuery(sql);
					}
				}
				//新增的行
				dv.RowStateFilter=DataViewRowState.Added;
				for (int i=0;i<dv.Count;i++)
				{
					sql="INSERT INTO t_borrow (borrowid";
					for (int j=0;j<alColumns.Count;j++)
					{
						sql+=",";
						sql+=alColumns[j];
					}
					// A missing key is filled from NewID and written back into the row, so the
					// caller sees the generated id.
					if (dv[i]["borrowid"].ToString().Length==0) dv[i]["borrowid"]=this.NewID;
					sql+=") VALUES ('"+StringConvert.ToSqlString(dv[i]["borrowid"].ToString())+"'";
					for (int j=0;j<alColumns.Count;j++)
					{
						sql+=",";
						if (dv[i][alColumns[j].ToString()].ToString().Trim().Length==0) 
							sql+="null";
						else
							sql=sql+"'"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString())+"'";
					}
					sql+=")";
					dao.ExecNonQuery(sql);
				}

				//删除的行
				dv.RowStateFilter=DataViewRowState.Deleted;
				for (int i=0;i<dv.Count;i++)
				{
					// For deleted rows the view yields the original values, so the old key is
					// read; setting IDValue changes this object's BORROWID as a side effect.
					IDValue=dv[i]["borrowid"].ToString();
					// Delete reports its own errors and returns false; throwing here forces the
					// rollback path below.
					if (!Delete()) throw new Exception("删除记录失败");
				}

				//提交事务
				dao.EndTransaction(true);
				// Clears row states only after the commit, so a failed batch leaves the view's
				// pending changes in place for a retry.
				dv.Table.AcceptChanges();
				bRet=true;
			}
			catch(Exception e)
			{
				//回滚事务
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}

			//返回行过滤
			dv.RowStateFilter=DataViewRowState.ModifiedCurrent|DataViewRowState.Added|DataViewRowState.Deleted;
			return bRet;
		}

		/// <summary>
		/// 向表中插入一条新记录
		/// </summary>
		/// <returns></returns>
		public virtual bool Insert()
		{
			bool bRet=false;
			// Any BORROWID set before the call is replaced by NewID, unless NewID was preset, so
			// Insert always writes a key from NewID.
			this.BORROWID=this.NewID;
			string sql="INSERT INTO t_borrow(";
			string sqlValues=") VALUES (";
			// Because the key is normally non-null, borrowid leads the lists and the later fields
			// can prefix commas; for example, key B1 and EMPLOYEEID E1 with the rest null gives
			// INSERT INTO t_borrow(borrowid,employeeid) VALUES ('B1','E1').
			if (BORROWID!=null) 
			{
				sql+="borrowid";
				sqlValues+="'"+StringConvert.ToSqlString(BORROWID)+"'";
			}
			if (EMPLOYEEID!=null) 
			{
				sql+=",";
				sqlValues+=",";
				sql+="employeeid";
				sqlValues+="'"+StringConvert.ToSqlString(EMPLOYEEID)+"'";
			}
			if (EMPLOYEENO!=null) 
			{
				sql+=",";
				sqlValues+=",";
				sql+="employeeno";
				sqlValues+="'"+StringConvert.ToSqlString(EMPLOYEENO)+"'";
			}
			if (EMPLOYEENAME!=null) 
			{
				sql+=",";
				sqlValues+=",";
				sql+="employeename";
				sqlValues+="'"+StringConvert.ToSqlString(EMPLOYEENAME)+"'";
			}
			if (WAREHOUSEMAN!=null) 
			{
				sql+=",";
				sqlValues+=",";
				sql+="warehouseman";
				sqlValues+="'"+StringConvert.ToSqlString(WAREHOUSEMAN)+"'";
			}
			if (ASSESSOR!=null) 
			{
				sql+=",";
				sqlValues+=",";
				sql+="assessor";
				sqlValues+="'"+StringConvert.ToSqlString(ASSESSOR)+"'";
			}
			if (BORROWDATE!=null) 
			{
				sql+=",";
				sqlValues+=",";
				sql+="borrowdate";
				sqlValues+="'"+StringConvert.ToSqlString(BORROWDATE)+"'";
			}
			if (DESCRIPTION!=null) 
			{
				sql+=",";
				sqlValues+=",";
				sql+="description";
				sqlValues+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			if (STATUS!=null) 
			{
				sql+=",";
				sqlValues+=",";
				sql+="status";
				sqlValues+="'"+StringConvert.ToSqlString(STATUS)+"'";
			}

			sql=sql+sqlValues+")";
			try
			{
				DBAccess dao=DBAccessFactory.GetDBAccess();
				dao.ExecNonQuery(sql);
				bRet=true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bRet;
		}

		/// <summary>
		/// 向表中插入多条记录
		/// </summary>
		/// <returns></returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bRet=false;
			try
			{
				//检查数据列是否符合
				ArrayList alColumns=new ArrayList();
				for (int i=0;i<humanresource.business.bi.BorrowEnColumn.Columns.Length;i++)
				{
					// Unlike UpdateRows, the key column is kept here, so the key is inserted like
					// any other listed column.
					if(dv.Table.Columns[humanresource.business.bi.BorrowEnColumn.Columns[i]]!=null) 
						alColumns.Add(humanresource.business.bi.BorrowEnColumn.Columns[i]);
				}
				//启动事务
				DBAccess dao=DBAccessFactory.GetDBAccess();
				dao.BeginTransaction();
				{
					// Walks the rows under whatever RowStateFilter the view currently has, so the
					// caller's filter decides which rows get inserted.
					for (int i=0;i<dv.Count;i++)
					{
						string sql="INSERT INTO t_borrow (";
						for (int j=0;j<alColumns.Count;j++)
						{
							if (j>0) sql+=",";
							sql+=alColumns[j];
						}
						sql+=") VALUES (";
						// The generated key is stored before the value loop runs, so it is the
						// value the INSERT sends for borrowid.
						if (dv[i]["borrowid"]==null || dv[i]["borrowid"].ToString().Length==0) dv[i]["borrowid"]=this.NewID;
						for (int j=0;j<alColumns.Count;j++)
						{
							if (j>0) sql+=",";
							// Whitespace-only cells are sent as SQL null; other cells go through
							// StringConvert.ToSqlString without trimming.
							if (dv[i][alColumns[j].ToString()].ToString().Trim().Length==0) 
								sql+="null";
							else
								sql=sql+"'"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString())+"'";
						}
						sql+=")";
						dao.ExecNonQuery(sql);
					}
				}

				//提交事务
				dao.EndTransaction(true);
				// Accepting changes after the commit marks every row unchanged, so a later
				// UpdateRows on this view will not insert them again.
				dv.Table.AcceptChanges();
				bRet=true;
			}
			catch(Exception e)
			{
				//回滚事务
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				// After the rollback the view keeps its row states and any keys already assigned
				// to its rows.
				ProcessException("新增多条记录失败",e.Message);
			}
			return bRet;
		}


	}
}
