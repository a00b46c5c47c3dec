/*
 * Reads and writes rows of the u_process table, mapping one row onto four string properties and
 * also handling whole DataViews. Single-row methods (Retrieve, Update, Insert, Delete) work on the
 * current property values. The batch methods (UpdateRows, InsertRows) build one SQL statement per
 * row inside a transaction. New keys come from NewID. NewID hands back a value preset by the
 * caller once, and otherwise asks the database. Failures never propagate: each catch goes through
 * ProcessException, which raises FireBusinessError to log the message, and the method returns
 * false, null or -1.
 */
namespace etier.business.bo{
    using System;
    using System.Data;
    using System.Collections;
    using etier.util;
    using etier.db;
    using etier.business.bi;

    /// <summary>
    /// Class DefaultProcessBO.
    /// </summary>
    public class DefaultProcessBO : DefaultProcessBI, BusinessInterface
    {
        /// <summary>
        /// Backing fields for the u_process columns. A null value means the column is not set, and
        /// Update and Insert then leave that column out of the statement instead of writing NULL.
        /// </summary>
        private string processid;
        private string moduleid;
        private string processname;
        private string description;
        /// <summary>
        /// One-shot preset for the next key. NewID returns it once and then clears it.
        /// </summary>
        private string newid;

        public event BusinessErrorEventHandler	FireBusinessError;
        /// <summary>
        /// Defaults to true, so QueryByCondition applies Chinese column captions unless a caller
        /// turns this off.
        /// </summary>
        private bool bChinese=true;
        public DefaultProcessBO()
        {
            // Subscribing here means FireBusinessError always has a handler, so ProcessException
            // can raise it without a null check.
            FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
        }
        protected void ProcessException(string strOperateInfo,string strErrMsg)
        {
            // The event arguments take the error message first and the operation text second, the
            // reverse of this method's parameter order.
            this.FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
        }
        protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
        {
            // Only the error message is logged. The operation text stays in the event arguments
            // for any other subscriber.
            Log.AddLog(e.ErrMsg);
        }
		 /// <summary>
        ///	操作编号
        /// </summary>
        public string PROCESSID 
        {
            get {return processid;}
            set {processid = value;}
        }

		/// <summary>
        ///	模块编号
        /// </summary>
        public string MODULEID 
        {
            get {return moduleid;}
            set {moduleid = value;}
        }

		/// <summary>
        ///	操作名称
        /// </summary>
        public string PROCESSNAME 
        {
            get {return processname;}
            set {processname = value;}
        }

		/// <summary>
        ///	备注
        /// </summary>
        public string DESCRIPTION 
        {
            get {return description;}
            set {description = value;}
        }

		public bool IsShowChineseColumnName
		{
			get{return bChinese;}
			set{bChinese=value;}
		}

		//BusinessInterface member

		public string IDValue
		{
			// This is an alias of PROCESSID. UpdateRows sets it before calling Delete for each
			// removed row.
			get {return processid;}
			set {processid=value;}
		}

		public string NewID
		{
			get
			{
				// For example, after setting NewID to "A", the first read returns "A" and clears
				// the field, and the next read asks the database for a fresh key for u_process.
				if (this.newid!=null)
				{
					string s=this.newid;
					this.newid=null;
					return s;
				}
				else
				{
					return DBAccessFactory.GetDBAccess().GetNewId("u_process");
				}
			}
			set{this.newid=value;}
		}


		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dvSet = null;
			try
			{
				//construct sql string here
				string strSql="SELECT processid,moduleid,processname,description FROM u_process";
				// strWhere is appended verbatim after WHERE. A null or empty value returns every
				// row.
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql +" WHERE "+strWhere;
				}
				dvSet=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"u_process");
				// Captions only change how the columns are displayed. The column names stay the
				// English field names that UpdateRows and InsertRows look up.
				if (IsShowChineseColumnName)
				{
					dvSet.Table.Columns["processid"].Caption="操作编号";
					dvSet.Table.Columns["moduleid"].Caption="模块编号";
					dvSet.Table.Columns["processname"].Caption="操作名称";
					dvSet.Table.Columns["description"].Caption="备注";
				}
			}
			catch (Exception e)
			{
				this.ProcessException("检索数据集失败",e.Message);
			}
			// Returns null if the query threw before dvSet was assigned.
			return dvSet;
		}

        public virtual bool Retrieve()
        {
            bool bResult = false;
            try
            {
                //construct sql string here
                string strSql = "SELECT processid,moduleid,processname,description FROM u_process WHERE processid='"+(this.PROCESSID==null ? "" : StringConvert.ToSqlString(this.PROCESSID))+"'";
                object[] objResult = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
                if (objResult != null)
                {
                  	// Values are read by position, so they must follow the column order of the
                  	// SELECT above.
                  	this.PROCESSID=objResult[0].ToString();
                	this.MODULEID=objResult[1].ToString();
                	this.PROCESSNAME=objResult[2].ToString();
                	this.DESCRIPTION=objResult[3].ToString();
					bResult=true;
                }
            }
            catch (Exception e)
            {
                this.ProcessException("检索单条记录失败",e.Message);
            }
            return bResult;
        }

		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string sql="SELECT COUNT(*) FROM u_process";
				if (strWhere != null && strWhere.Length != 0)
				{
					sql = sql +" WHERE "+strWhere;
				}
				object[] objResult = DBAccessFactory.GetDBAccess().QueryOneRecord(sql);
				if (objResult!=null)
				{
					// A count of 0 is a valid result. -1 below signals that the query failed or
					// returned no record.
					return Convert.ToInt32(objResult[0].ToString());
				}
			}
			catch (Exception e)
			{
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return -1;
		}
        public virtual bool Delete()
        {
            bool bResult=false;
			// With a null or empty key, nothing is executed and the method returns false.
			// UpdateRows relies on that false to abort its batch.
			if(this.PROCESSID!=null && this.PROCESSID.Length!=0)
			{
				try
				{
					//construct sql string here
                	string strSql = "DELETE FROM u_process WHERE processid='"+StringConvert.ToSqlString(this.PROCESSID)+"'";
                	DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bResult=true;
				}
				catch (Exception e)
				{
					this.ProcessException("删除记录失败",e.Message);
				}
			}
            return bResult;
        }

		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult=false;
			try
			{
				//construct sql string here
				string strSql="DELETE FROM u_process";
				if (strWhere != null && strWhere.Length != 0)
				{
					strSql = strSql +" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bResult=true;
			}
			catch (Exception e)
			{
				this.ProcessException("根据条件删除记录失败",e.Message);
			}
			return bResult;
		}

        public virtual bool Update()
        {
          	bool bResult = false;
			// A blank key (whitespace counts) means the row has no identity yet, so the else
			// branch inserts it instead.
			if (this.PROCESSID!=null && this.PROCESSID.Trim().Length!=0)
			{
				string sql="UPDATE u_process SET ";
				if (this.PROCESSID!= null)
				{
					// processid is always non-null in this branch, so it opens the SET list, and
					// every later column can safely prepend its comma.
					sql=sql+"processid='"+StringConvert.ToSqlString(this.PROCESSID)+"'";
				}
				if (this.MODULEID!= null)
				{
					sql+=",";
					sql=sql+"moduleid='"+StringConvert.ToSqlString(this.MODULEID)+"'";
				}
				if (this.PROCESSNAME!= null)
				{
					sql+=",";
					sql=sql+"processname='"+StringConvert.ToSqlString(this.PROCESSNAME)+"'";
				}
				if (this.DESCRIPTION!= null)
				{
					sql+=",";
					sql=sql+"description='"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
				}
				sql=sql+" WHERE processid='"+StringConvert.ToSqlString(this.PROCESSID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					bResult=true;
				}
				catch (Exception e)
				{
					this.ProcessException("更新记录失败",e.Message);
				}
			}
			else
			{
				// Insert replaces PROCESSID with a key from NewID.
				bResult=this.Insert();
			}
            return bResult;
        }

		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList alColName = new ArrayList();
				// Only the known columns that the view actually contains are written, kept in the
				// order of ProcessEnColumn.Columns.
				for(int i=0;i<ProcessEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[ProcessEnColumn.Columns[i]]!=null)
					{
						alColName.Add(ProcessEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Changes are applied in three passes by switching RowStateFilter: modified rows,
				// then added rows, then deleted rows. All run in one transaction.
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				for (int i=0;i<dv.Count;i++)
				{
					// Modified rows with a blank key are skipped, because they would have no WHERE
					// target.
					if (dv[i]["processid"].ToString().Trim().Length!=0)
					{
						string sql="UPDATE u_process SET ";
						for (int j=0;j<alColName.Count;j++)
						{
							if (j>0)
							{
								sql+=",";
							}
							// Blank or whitespace-only cells are written as SQL NULL. Other values
							// are trimmed before being quoted.
							if (dv[i][alColName[j].ToString()].ToString().Trim().Length==0)
							{
								sql+=alColName[j]+"=null";
							}
							else
							{
								sql=sql+alColName[j]+"='"+StringConvert.ToSqlString(dv[i][alColName[j].ToString()].ToString().Trim())+"'";
							}
						}
						sql=sql+" WHERE processid='"+StringConvert.ToSqlString(dv[i]["processid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
					}
				}
				
				dv.RowStateFilter=DataViewRowState.Added;
				for (int i=0;i<dv.Count;i++)
				{
					string sql="INSERT INTO u_process (";
					for (int j=0;j<alColName.Count;j++)
					{
						if (j>0)
						{
							sql+=",";
						}
						sql+=alColName[j];
					}
					sql+=") VALUES (";
					// A missing key is generated and written back into the row, so the caller's
					// view shows the new id after the call.
					if (dv[i]["processid"].ToString().Length==0)
					{
						dv[i]["processid"]=this.NewID;
					}
					for (int j=0;j<alColName.Count;j++)
					{
						if (j>0)
						{
							sql+=",";
						}
						// Unlike the update pass, non-blank values here are quoted without
						// trimming.
						if (dv[i][alColName[j].ToString()].ToString().Trim().Length==0)
						{
							sql+="null";
						}
						else
						{
							sql=sql+"'"+StringConvert.ToSqlString(dv[i][alColName[j].ToString()].ToString())+"'";
						}
					}
					sql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				dv.RowStateFilter=DataViewRowState.Deleted;
				for (int i=0;i<dv.Count;i++)
				{
					// Under the Deleted filter, the indexer reads the row's original values, so
					// this yields the key that was removed. It also overwrites this object's
					// PROCESSID.
					this.IDValue=dv[i]["processid"].ToString();
					if (!this.Delete())
					{
						// Throwing jumps to the catch, which rolls back the whole transaction,
						// including the update and insert passes. A deleted row with an empty key
						// triggers this, because Delete returns false for it.
						throw new Exception("删除记录失败");
					}
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult=true;
			}
			catch (Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("更新多条记录失败",e.Message);
			}
			// The filter is reset on both success and failure, so the caller's view shows its
			// current rows again.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bResult;
		}

        public virtual bool Insert()
        {
            bool bResult = false;
			// Any PROCESSID the caller set is replaced here. To insert with a chosen key, assign
			// it to NewID first.
			this.PROCESSID=this.NewID;
            string sql1 = "INSERT INTO u_process(";
            string sql2=") VALUES (";
            if (this.PROCESSID!= null)
            {
            	sql1=sql1+"processid";
                sql2=sql2+"'"+StringConvert.ToSqlString(this.PROCESSID)+"'";
            }
            // Null properties are omitted from both the column list and the value list, so the
            // database supplies their values.
            if (this.MODULEID!= null)
            {
                sql1+=",";
                sql2+=",";
                sql1=sql1+"moduleid";
                sql2=sql2+"'"+StringConvert.ToSqlString(this.MODULEID)+"'";
            }
            if (this.PROCESSNAME!= null)
            {
                sql1+=",";
                sql2+=",";
                sql1=sql1+"processname";
                sql2=sql2+"'"+StringConvert.ToSqlString(this.PROCESSNAME)+"'";
            }
            if (this.DESCRIPTION!= null)
            {
                sql1+=",";
                sql2+=",";
                sql1=sql1+"description";
                sql2=sql2+"'"+StringConvert.ToSqlString(this.DESCRIPTION)+"'";
            }
            sql1=sql1+sql2+")";
            try
            {
                DBAccessFactory.GetDBAccess().ExecNonQuery(sql1);
                bResult=true;
            }
            catch (Exception e)
            {
                this.ProcessException("插入记录失败",e.Message);
            }
            return bResult;
        }

		
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult = false;
			try
			{
				ArrayList alColName = new ArrayList();
				// InsertRows uses the same column matching as UpdateRows. It does not change
				// RowStateFilter, so it inserts whatever rows the view currently exposes.
				for(int i=0;i<ProcessEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[ProcessEnColumn.Columns[i]]!=null)
					{
						alColName.Add(ProcessEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess().BeginTransaction();
				for (int i=0;i<dv.Count;i++)
				{
					string sql="INSERT INTO u_process (";
					for (int j=0;j<alColName.Count;j++)
					{
						if (j>0)
						{
							sql+=",";
						}
						sql+=alColName[j];
					}
					sql+=") VALUES (";
					// A null cell arrives as DBNull, whose ToString is empty, so the length test
					// also covers that case.
					if (dv[i]["processid"]==null || dv[i]["processid"].ToString().Length==0)
					{
						dv[i]["processid"]=this.NewID;
					}
					for (int j=0;j<alColName.Count;j++)
					{
						if (j>0)
						{
							sql+=",";
						}
						if (dv[i][alColName[j].ToString()].ToString().Trim().Length==0)
						{
							sql+="null";
						}
						else
						{
							sql=sql+"'"+StringConvert.ToSqlString(dv[i][alColName[j].ToString()].ToString())+"'";
						}
					}
					sql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(sql);
				}
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bResult=true;
			}
			catch (Exception e)
			{
				// Any failing row rolls back every insert made so far, although ids already
				// assigned to rows stay in the view.
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("新增多条记录失败",e.Message);
			}
			return bResult;
		}
		
    }
}
