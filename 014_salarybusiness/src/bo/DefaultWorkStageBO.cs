/*
 * Reads and writes rows of the t_workstage table through an object holding ten string fields,
 * building SQL text by concatenation and sending it through the etier DB access factory. The
 * single-record methods (Retrieve, Insert, Update, Delete) work on the object's own properties,
 * keyed by WORKSTAGEID. The batch methods (UpdateRows, InsertRows) walk a DataView and write its
 * rows inside one transaction. Caught errors go through ProcessException to the FireBusinessError
 * event, which the constructor wires to a logger, so callers usually see failure as false, -1 or a
 * null DataView. Update falls back to Insert when the key is blank, and Insert takes its key from
 * NewID.
 */
using System;
using System.Collections;
using System.Data;
using salary.business.bi;

namespace salary.business.bo
{
	public class DefaultWorkStageBO : salary.business.bi.DefaultWorkStageBI
	{
		#region 声明变量块
			
		private String workstageid;
		private String productno;
		private String productname;
		private String workprocedureno;
		private String workprocedurename;
		private String stageorder;
		private String worktime;
		private String price;
		private String description;
		private String factor;
		/// <summary>
		/// One-shot key set by the caller. The NewID getter hands it out once and then clears it.
		/// </summary>
		private String newid;

		public event etier.business.BusinessErrorEventHandler FireBusinessError;
		/// <summary>
		/// When true, QueryByCondition replaces column captions with Chinese text. It defaults to
		/// true.
		/// </summary>
		private bool bChinese = true;

		#endregion

		#region 构造函数
		public DefaultWorkStageBO()
		{
			// Subscribing here means the event always has a handler. Without one, raising the null
			// event in ProcessException would throw a NullReferenceException instead of logging.
			this.FireBusinessError += new etier.business.BusinessErrorEventHandler(OnFireBusinessError);
		}
		#endregion		
		#region 内部方法
		/// <summary>
		/// Raises FireBusinessError with the error text and a description of the failed operation.
		/// Extra handlers added by callers run alongside the logger.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			FireBusinessError(this, new etier.business.BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		protected void OnFireBusinessError(object sender,etier.business.BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}
		#endregion
		
		#region 属性存取
		public String WORKSTAGEID
		{
			get
			{
				return this.workstageid;
			}
			set
			{
				this.workstageid = value;
			}
		}
		
		public String PRODUCTNO
		{
			get
			{
				return this.productno;
			}
			set
			{
				this.productno = value;
			}
		}
		
		public String PRODUCTNAME
		{
			get
			{
				return this.productname;
			}
			set
			{
				this.productname = value;
			}
		}
		
		public String WORKPROCEDURENO
		{
			get
			{
				return this.workprocedureno;
			}
			set
			{
				this.workprocedureno = value;
			}
		}
		
		public String WORKPROCEDURENAME
		{
			get
			{
				return this.workprocedurename;
			}
			set
			{
				this.workprocedurename = value;
			}
		}
		
		public String STAGEORDER
		{
			get
			{
				return this.stageorder;
			}
			set
			{
				this.stageorder = value;
			}
		}		
		

		public String WORKTIME
		{
			get
			{
				return this.worktime;
			}
			set
			{
				this.worktime = value;
			}
		}
		
		public String PRICE
		{
			get
			{
				return this.price;
			}
			set
			{
				this.price = value;
			}
		}
		
		public String DESCRIPTION
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}
		

		public String FACTOR
		{
			get
			{
				return this.factor;
			}
			set
			{
				this.factor = value;
			}
		}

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

		#endregion
		

		
		#region 属性
		/// <summary>
		/// Alias of WORKSTAGEID over the same field. UpdateRows sets the key through it before
		/// calling Delete, and Insert clears it through it on failure.
		/// </summary>
		public String IDValue
		{
			get
			{
				return this.workstageid;
			}
			
			set
			{
				this.workstageid = value;
			}
		}

		/// <summary>
		/// Reading this consumes a preset value. For example, after NewID = "A" the first read
		/// returns "A", and the second read asks the database for a fresh id for "t_workstage".
		/// Insert reads it once per call, so a preset key serves exactly one Insert.
		/// </summary>
		public virtual string NewID 
		{
			get
			{
				if(newid == null)
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("t_workstage");
				string strReturn = newid;
				newid = null;
				return strReturn;
			}
			set
			{
				this.newid = value;
			}
		}
		#endregion

		#region 方法

		/// <summary>
		/// strWhere is appended raw after WHERE, so it must already be a valid, escaped SQL
		/// condition. A null or empty condition selects the whole table. On failure the error is
		/// reported and null is returned.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			
			try
			{
				String strSQL = "SELECT workstageid,productno,productname,workprocedureno,workprocedurename,stageorder,worktime,price,description,factor FROM t_workstage";
				if(strWhere != null && strWhere.Length > 0)
					strSQL += " WHERE " + strWhere;
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSQL,"t_workstage");
				// Only the display captions change; the column names stay English, so lookups by
				// name such as those in UpdateRows still work.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["workstageid"].Caption = "产品工序编号";
					dv.Table.Columns["productno"].Caption = "产品代码";
					dv.Table.Columns["productname"].Caption = "产品名称";
					dv.Table.Columns["workprocedureno"].Caption = "工序代码";
					dv.Table.Columns["workprocedurename"].Caption = "工序名称";
					dv.Table.Columns["stageorder"].Caption = "工序序号";
					dv.Table.Columns["worktime"].Caption = "工时";
					dv.Table.Columns["price"].Caption = "工价";
					dv.Table.Columns["description"].Caption = "备注";
					dv.Table.Columns["factor"].Caption = "难度系数";
				}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return dv;
		}

	
		/// <summary>
		/// Loads the row whose key equals the current WORKSTAGEID. The indexes 0 to 9 follow the
		/// SELECT list order and must change with it. When no row is found, objs is null, the
		/// properties are left untouched and false is returned.
		/// </summary>
		public virtual Boolean Retrieve()
		{
			Boolean bSuccessed = false;

			try
			{	
				String strSQL = "SELECT workstageid,productno,productname,workprocedureno,workprocedurename,stageorder,worktime,price,description,factor FROM t_workstage WHERE workstageid='" + etier.util.StringConvert.ToSqlString(this.WORKSTAGEID) + "'";
				Object[] objs = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(objs != null)
				{
				    this.WORKSTAGEID = objs[0].ToString();
				    this.PRODUCTNO = objs[1].ToString();
				    this.PRODUCTNAME = objs[2].ToString();
				    this.WORKPROCEDURENO = objs[3].ToString();
				    this.WORKPROCEDURENAME = objs[4].ToString();
				    this.STAGEORDER = objs[5].ToString();
				    this.WORKTIME = objs[6].ToString();
				    this.PRICE = objs[7].ToString();
				    this.DESCRIPTION = objs[8].ToString();
				    this.FACTOR = objs[9].ToString();
					bSuccessed = true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}

			return bSuccessed;
		}

		/// <summary>
		/// Returns -1 both when the query fails and when no record comes back, so -1 is distinct
		/// from a genuine count of 0.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				String strSQL = "SELECT COUNT(*) FROM t_workstage";
				if (strWhere != null && strWhere.Length > 0)
					strSQL += " WHERE " + strWhere;
				Object[] objs = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(objs != null)
				{
					return Convert.ToInt32(objs[0].ToString());
				}
			}

			catch(Exception e)
			{
				ProcessException("根据条件查询记录数失败",e.Message);
			}
			return -1;
		}

		/// <summary>
		/// A null or empty key returns false without running any SQL. UpdateRows relies on this
		/// false result to abort and roll back.
		/// </summary>
		public virtual Boolean Delete()
		{
			Boolean bSuccessed = false;
			if(this.WORKSTAGEID != null && this.WORKSTAGEID.Length > 0)
			{
				try
				{
					String strSQL = "DELETE FROM t_workstage WHERE workstageid='" + etier.util.StringConvert.ToSqlString(this.WORKSTAGEID) + "'";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bSuccessed = true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bSuccessed;
		}	

		/// <summary>
		/// A null or empty strWhere removes every row of t_workstage.
		/// </summary>
		public virtual bool DeleteByCondition(String strWhere)
		{
			Boolean bSuccessed = false;
			try
			{
				String strSQL = "DELETE FROM t_workstage";
				if(strWhere != null && strWhere.Length > 0)
					strSQL += " WHERE " + strWhere;
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bSuccessed = true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bSuccessed;
		}

		/// <summary>
		/// A null or whitespace key routes to Insert, so Update also serves as a save for new
		/// objects. Null text fields are left unchanged in the database, while empty ones are
		/// written as ''. stageorder, worktime, price and factor are skipped when blank, so Update
		/// cannot clear them. For example, PRODUCTNO = "" with PRICE = "" yields SET
		/// workstageid='X',productno='' and leaves price untouched.
		/// </summary>
		public virtual Boolean Update()
		{
			Boolean bSuccessed = false;
			if(this.WORKSTAGEID != null && this.WORKSTAGEID.Trim().Length > 0)
			{
				String strSQL = "UPDATE t_workstage SET ";

				// Given the outer check, this clause always runs. That is what lets every later
				// clause start with a comma.
				if(this.WORKSTAGEID != null && this.WORKSTAGEID.Trim().Length > 0)
				{
					strSQL += "workstageid='" + etier.util.StringConvert.ToSqlString(this.WORKSTAGEID) + "'";
				}
				if(this.PRODUCTNO != null)
				{
					strSQL += ",";
					strSQL += "productno='" + etier.util.StringConvert.ToSqlString(this.PRODUCTNO)+"'";
				}
				if(this.PRODUCTNAME != null)
				{
					strSQL += ",";
					strSQL += "productname='" + etier.util.StringConvert.ToSqlString(this.PRODUCTNAME)+"'";
				}
				if(this.WORKPROCEDURENO != null)
				{
					strSQL += ",";
					strSQL += "workprocedureno='" + etier.util.StringConvert.ToSqlString(this.WORKPROCEDURENO)+"'";
				}
				if(this.WORKPROCEDURENAME != null)
				{
					strSQL += ",";
					strSQL += "workprocedurename='" + etier.util.StringConvert.ToSqlString(this.WORKPROCEDURENAME)+"'";
				}
				if(this.STAGEORDER != null && this.STAGEORDER.Trim().Length > 0)
				{
					strSQL += ",";
					strSQL += "stageorder='" + etier.util.StringConvert.ToSqlString(this.STAGEORDER) + "'";
				}
				if(this.WORKTIME != null && this.WORKTIME.Trim().Length > 0)
				{
					strSQL += ",";
					strSQL += "worktime='" + etier.util.StringConvert.ToSqlString(this.WORKTIME) + "'";
				}
				if(this.PRICE != null && this.PRICE.Trim().Length > 0)
				{
					strSQL += ",";
					strSQL += "price='" + etier.util.StringConvert.ToSqlString(this.PRICE) + "'";
				}
				if(this.DESCRIPTION != null)
				{
					strSQL += ",";
					strSQL += "description='" + etier.util.StringConvert.ToSqlString(this.DESCRIPTION)+"'";
				}
				if(this.FACTOR != null && this.FACTOR.Trim().Length > 0)
				{
					strSQL += ",";
					strSQL += "factor='" + etier.util.StringConvert.ToSqlString(this.FACTOR) + "'";
				}
				
				strSQL += " WHERE workstageid='" + etier.util.StringConvert.ToSqlString(this.WORKSTAGEID) + "'";
				
				try
				{					
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bSuccessed = true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				bSuccessed = Insert();
			}
			
			return bSuccessed;
		}
		
		/// <summary>
		/// Makes three passes by row state, all in one transaction: modified rows become UPDATEs,
		/// added rows become INSERTs and deleted rows go through Delete(). After a commit,
		/// AcceptChanges resets the row states. After a rollback, the states are kept so the same
		/// view can be submitted again.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			Boolean bSuccessed = false;
			try
			{
				// Collects the known column names from WorkStageEnColumn.Columns that exist in the
				// view's table, excluding the key. Only these columns are written, so any other
				// table columns are ignored.
				ArrayList prams = new ArrayList();
				int ii;
				for(ii=0;ii<WorkStageEnColumn.Columns.Length;ii++)
				{
					if(WorkStageEnColumn.Columns[ii] != "workstageid" && dv.Table.Columns[WorkStageEnColumn.Columns[ii]] != null)
						prams.Add(WorkStageEnColumn.Columns[ii]);
				}

				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();

				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0;i < dv.Count;i++)
				{
					// Modified rows with a blank key are skipped rather than updated.
					if(dv[i]["workstageid"].ToString().Trim().Length > 0)
					{
						string strSQL = "UPDATE t_workstage SET ";

						for(int j=0;j<prams.Count;j++)
						{
							if(j > 0)
								strSQL += ",";
							// Values are trimmed here, and a blank value is written as SQL null.
							// This differs from Update, which skips a blank field or writes ''.
							if(dv[i][prams[j].ToString()].ToString().Trim().Length == 0)
								strSQL += prams[j] + "=null";
							else
								strSQL += prams[j] + "='" +etier.util.StringConvert.ToSqlString(dv[i][prams[j].ToString()].ToString().Trim())+"'";
						}
						strSQL +=" WHERE workstageid='" + etier.util.StringConvert.ToSqlString(dv[i]["workstageid"].ToString())+"'"; 
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}
				// Changing the filter also changes what dv.Count and dv[i] cover, so the loop
				// below sees only added rows.
				dv.RowStateFilter = DataViewRowState.Added;

				if(dv.Count >0)
				{
					// Fetches one id per added row in a single call, and newids[i] pairs with the
					// i-th added row. An id is used only when that row has no key, and it is
					// written back into the row so the caller sees it. Inserted values are checked
					// for blankness after trimming but stored untrimmed.
					String[] newids = etier.db.DBAccessFactory.GetDBAccess().GetNewIds("t_workstage",dv.Count);
					for(int i=0;i < dv.Count;i++)
					{
						string strSQL = "INSERT INTO t_workstage (workstageid";
						for(int j = 0;j<prams.Count;j++)
						{
							strSQL += ","; 
							strSQL += prams[j];
						}
						if(dv[i]["workstageid"].ToString().Length == 0)
							dv[i]["workstageid"] = newids[i];
						strSQL += ") VALUES ('" + etier.util.StringConvert.ToSqlString(dv[i]["workstageid"].ToString()) + "'";
						for(int j = 0;j<prams.Count;j++)
						{
							strSQL += ","; 
							if(dv[i][prams[j].ToString()].ToString().Trim().Length == 0)
								strSQL += "null"; 
							else
								strSQL += "'" + etier.util.StringConvert.ToSqlString(dv[i][prams[j].ToString()].ToString()) + "'";
						}
						
						strSQL +=")";
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}

				// With the Deleted filter, each row view exposes the row's original values, which
				// is how the key of a removed row is still readable. A false result from Delete is
				// turned into an exception so that the whole batch rolls back. IDValue is left
				// holding the key of the last row deleted.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i < dv.Count;i++)
				{
					IDValue = dv[i]["workstageid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}
				
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				// AcceptChanges runs only after a successful commit, so the same changes are not
				// written twice on a later call.
				dv.Table.AcceptChanges();
				bSuccessed = true;
			}
			catch(Exception e)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// The filter is reset to CurrentRows on both success and failure, so the caller gets
			// back a normal view.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return bSuccessed;
		}

		/// <summary>
		/// Each call overwrites WORKSTAGEID with NewID, so a key set directly on WORKSTAGEID is
		/// replaced. To choose the key, set NewID before calling. Fields are included or skipped
		/// under the same rules as in Update.
		/// </summary>
		public virtual Boolean Insert()
		{
			Boolean bSuccessed = false;
		  WORKSTAGEID = NewID;
			String strSQL = "INSERT INTO t_workstage(";
			String strTemp = ") VALUES (";
			if(WORKSTAGEID != null && WORKSTAGEID.Trim().Length > 0)
			{
				strSQL += "workstageid";
				strTemp += "'" + etier.util.StringConvert.ToSqlString(this.WORKSTAGEID) + "'";
			}
			if(PRODUCTNO != null)
			{
				strSQL += ",";
				strTemp += ",";
				strSQL += "productno";
				strTemp += "'" + etier.util.StringConvert.ToSqlString(this.PRODUCTNO) + "'";
			}
			if(PRODUCTNAME != null)
			{
				strSQL += ",";
				strTemp += ",";
				strSQL += "productname";
				strTemp += "'" + etier.util.StringConvert.ToSqlString(this.PRODUCTNAME) + "'";
			}
			if(WORKPROCEDURENO != null)
			{
				strSQL += ",";
				strTemp += ",";
				strSQL += "workprocedureno";
				strTemp += "'" + etier.util.StringConvert.ToSqlString(this.WORKPROCEDURENO) + "'";
			}
			if(WORKPROCEDURENAME != null)
			{
				strSQL += ",";
				strTemp += ",";
				strSQL += "workprocedurename";
				strTemp += "'" + etier.util.StringConvert.ToSqlString(this.WORKPROCEDURENAME) + "'";
			}
			if(STAGEORDER != null && STAGEORDER.Trim().Length > 0)
			{
				strSQL += ",";
				strTemp += ",";
				strSQL += "stageorder";
				strTemp += "'" + etier.util.StringConvert.ToSqlString(this.STAGEORDER) + "'";
			}
			if(WORKTIME != null && WORKTIME.Trim().Length > 0)
			{
				strSQL += ",";
				strTemp += ",";
				strSQL += "worktime";
				strTemp += "'" + etier.util.StringConvert.ToSqlString(this.WORKTIME) + "'";
			}
			if(PRICE != null && PRICE.Trim().Length > 0)
			{
				strSQL += ",";
				strTemp += ",";
				strSQL += "price";
				strTemp += "'" + etier.util.StringConvert.ToSqlString(this.PRICE) + "'";
			}
			if(DESCRIPTION != null)
			{
				strSQL += ",";
				strTemp += ",";
				strSQL += "description";
				strTemp += "'" + etier.util.StringConvert.ToSqlString(this.DESCRIPTION) + "'";
			}
			if(FACTOR != null && FACTOR.Trim().Length > 0)
			{
				strSQL += ",";
				strTemp += ",";
				strSQL += "factor";
				strTemp += "'" + etier.util.StringConvert.ToSqlString(this.FACTOR) + "'";
			}
			
			strSQL += strTemp + ")";
				
			try
			{					
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bSuccessed = true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			// Clears the key after a failed insert, so the object does not keep the key of a row
			// that was never written.
			if(!bSuccessed)
				IDValue = null;
			return bSuccessed;			
		}

		/// <summary>
		/// A null or empty view returns false before any database work. Unlike UpdateRows, every
		/// row visible under the view's current filter is inserted, not only added rows, and
		/// workstageid is part of the column list. Columns follow WorkStageEnColumn order, and
		/// blank values become SQL null.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			Boolean bSuccessed = false;
			if(dv == null || dv.Count == 0)
				return false;
			try
			{
				ArrayList prams = new ArrayList();
				// Ids are reserved for all dv.Count rows before the transaction starts. newids[i]
				// is used only when row i has no key.
				string[] newids = etier.db.DBAccessFactory.GetDBAccess().GetNewIds("t_workstage",dv.Count);
				for(int ii=0;ii<WorkStageEnColumn.Columns.Length;ii++)
				{
					if(dv.Table.Columns[WorkStageEnColumn.Columns[ii]] != null)
						prams.Add(WorkStageEnColumn.Columns[ii]);
				}

				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();

				for(int i=0;i < dv.Count;i++)
				{
					string strSQL = "INSERT INTO t_workstage (";
							for(int j=0;j<prams.Count;j++)
					{
						if(j > 0)
							strSQL += ",";
						strSQL += prams[j];
					}
					strSQL += ") VALUES (" ;
					// The key check is not trimmed, so a key made only of spaces is kept as it is.
					if((dv[i]["workstageid"] == null || dv[i]["workstageid"].ToString().Length == 0))
						dv[i]["workstageid"] = newids[i];
					for(int j = 0;j<prams.Count;j++)
					{
						if(j > 0)
							strSQL += ",";
						if(dv[i][prams[j].ToString()].ToString().Trim().Length == 0)
							strSQL += "null"; 
						else
							strSQL += "'" + etier.util.StringConvert.ToSqlString(dv[i][prams[j].ToString()].ToString()) + "'";
					}
					strSQL +=")"; 
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bSuccessed = true;
			}
			catch(Exception e)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bSuccessed;
		}

		#endregion	
	}
}
