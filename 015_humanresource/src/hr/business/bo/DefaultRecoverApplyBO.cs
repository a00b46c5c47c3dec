/*
 * Maps one row of table t_recoverapply onto twelve string properties and reads and writes that
 * table by building SQL text through string concatenation. Single-record calls (Retrieve, Update,
 * Insert, Delete) work on the current property values and key on RECOVERAPPLYID, so callers set
 * that property first. Batch calls (UpdateRows, InsertRows) take their rows from a DataView and
 * run inside one transaction of the shared etier.db access object. Failures are not thrown to
 * callers: they are raised through FireBusinessError, written to the log, and reported as false,
 * null or -1.
 */
using etier.business;
using hr.business.bi;

namespace hr.business.bo
{
	/// <summary>
	/// Implements DefaultRecoverApplyBI; every data method is virtual so a subclass can replace the
	/// SQL for this table.
	/// </summary>
	public class DefaultRecoverApplyBO : DefaultRecoverApplyBI
	{
		/// <summary>
		/// The constructor subscribes OnFireBusinessError, so the event is never empty after
		/// construction and every error is logged even if no caller listens.
		/// </summary>
		public event etier.business.BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Defaults to true, so QueryByCondition sets the Chinese column captions unless a caller
		/// turns this off.
		/// </summary>
		private bool bChinese = true;

		public DefaultRecoverApplyBO() : base()
		{
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		/// <summary>
		/// Used by every catch block; it turns an exception into an event, so callers learn of the
		/// failure only from the method's return value.
		/// </summary>
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			this.FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		/// <summary>
		/// Only the error message is logged; the operation text passed to ProcessException is not
		/// written by this handler.
		/// </summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			etier.business.Log.AddLog(e.ErrMsg);
		}

		#region 成员变量

		private string recoverapplyid;
		private string employeeid;
		private string recoverdate;
		private string deptid;
		private string deptname;
		private string positionname;
		private string employeetype;
		private string positiontype;
		private string employeestatus;
		private string recovercause;
		private string status;
		private string description;

		#endregion

		#region 成员属性

		public string RECOVERAPPLYID
		{
			get{ return this.recoverapplyid;}
			set{ this.recoverapplyid=value;}
		}
		public string EMPLOYEEID
		{
			get{ return this.employeeid;}
			set{ this.employeeid=value;}
		}
		public string RECOVERDATE
		{
			get{ return this.recoverdate;}
			set{ this.recoverdate=value;}
		}
		public string DEPTID
		{
			get{ return this.deptid;}
			set{ this.deptid=value;}
		}
		public string DEPTNAME
		{
			get{ return this.deptname;}
			set{ this.deptname=value;}
		}
		public string POSITIONNAME
		{
			get{ return this.positionname;}
			set{ this.positionname=value;}
		}
		public string EMPLOYEETYPE
		{
			get{ return this.employeetype;}
			set{ this.employeetype=value;}
		}
		public string POSITIONTYPE
		{
			get{ return this.positiontype;}
			set{ this.positiontype=value;}
		}
		public string EMPLOYEESTATUS
		{
			get{ return this.employeestatus;}
			set{ this.employeestatus=value;}
		}
		public string RECOVERCAUSE
		{
			get{ return this.recovercause;}
			set{ this.recovercause=value;}
		}
		public string STATUS
		{
			get{ return this.status;}
			set{ this.status=value;}
		}
		public string DESCRIPTION
		{
			get{ return this.description;}
			set{ this.description=value;}
		}
		public bool IsShowChineseColumnName
		{
			get {return this.bChinese;}
			set{this.bChinese=value;}
		}

		/// <summary>
		/// A second name for RECOVERAPPLYID; UpdateRows sets it before calling Delete, which
		/// overwrites the record this object currently holds.
		/// </summary>
		public string IDValue
		{
			set{ this.recoverapplyid = value; }
			get { return this.recoverapplyid; }
		}

		/// <summary>
		/// Holds a preset ID that NewID hands out once.
		/// </summary>
		private string newid;

		/// <summary>
		/// Returns the preset ID a single time and then clears it, so a second read asks the
		/// database for a fresh ID for t_recoverapply.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				if(newid == null)
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("t_recoverapply");
				else
				{
					string strResult = newid;
					newid = null;
					return strResult;
				}
			}
			set{this.newid = value;}
		}

		#endregion

		#region 数据库操作


		/// <summary>
		/// Returns null if the query or the caption step fails, so callers must check for null
		/// before using the view.
		/// </summary>
		public virtual System.Data.DataView QueryByCondition(string strWhere)
		{
			System.Data.DataView odvResult=null;
			try
			{
				string strSql = "SELECT recoverapplyid,employeeid,recoverdate,deptid,deptname,positionname,employeetype,positiontype,employeestatus," +
					"recovercause,status,description FROM t_recoverapply";
				// A null or empty condition selects every row; otherwise the text is appended
				// after WHERE exactly as given.
				if (strWhere!=null && strWhere.Length>0)
					strSql+=" WHERE "+strWhere;
				odvResult=etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSql, "t_recoverapply");

				// All twelve columns are named in the SELECT above, so each caption lookup finds
				// its column.
				if (IsShowChineseColumnName)
				{
					odvResult.Table.Columns["recoverapplyid"].Caption="复职申请编号";
					odvResult.Table.Columns["employeeid"].Caption="员工编号";
					odvResult.Table.Columns["recoverdate"].Caption="复职日期";
					odvResult.Table.Columns["deptid"].Caption="复职部门编号";
					odvResult.Table.Columns["deptname"].Caption="复职部门名称";
					odvResult.Table.Columns["positionname"].Caption="复职职务名称";
					odvResult.Table.Columns["employeetype"].Caption="员工类型";
					odvResult.Table.Columns["positiontype"].Caption="工种";
					odvResult.Table.Columns["employeestatus"].Caption="员工状态";
					odvResult.Table.Columns["recovercause"].Caption="复职原因";
					odvResult.Table.Columns["status"].Caption="状态";
					odvResult.Table.Columns["description"].Caption="备注";
				}
			}
			catch(System.Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			return odvResult;
		}

		/// <summary>
		/// Loads the row whose key equals the current RECOVERAPPLYID into all properties. It
		/// returns false when no row matches or the query fails, and in that case the properties
		/// keep their old values.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bResult=false;
			try
			{
				string strSql = "SELECT recoverapplyid,employeeid,recoverdate,deptid,deptname,positionname,employeetype,positiontype,employeestatus," +
						"recovercause,status,description FROM t_recoverapply WHERE recoverapplyid='"+etier.util.StringConvert.ToSqlString(RECOVERAPPLYID)+"'";
				object[] aobjResults=etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (aobjResults!=null)
				{
					// Indexes 0 to 11 follow the column order of the SELECT list, so adding or
					// reordering a column there means changing these lines too.
					RECOVERAPPLYID=aobjResults[0].ToString();
					EMPLOYEEID=aobjResults[1].ToString();
					RECOVERDATE=aobjResults[2].ToString();
					DEPTID=aobjResults[3].ToString();
					DEPTNAME=aobjResults[4].ToString();
					POSITIONNAME=aobjResults[5].ToString();
					EMPLOYEETYPE=aobjResults[6].ToString();
					POSITIONTYPE=aobjResults[7].ToString();
					EMPLOYEESTATUS=aobjResults[8].ToString();
					RECOVERCAUSE=aobjResults[9].ToString();
					STATUS=aobjResults[10].ToString();
					DESCRIPTION=aobjResults[11].ToString();

					bResult=true;
				}
			}
			catch(System.Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bResult;
		}

		/// <summary>
		/// Returns -1 both when no result comes back and on error, which keeps it apart from a real
		/// count of 0.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql = "SELECT COUNT(*) FROM t_recoverapply";
				if (strWhere!=null && strWhere.Length>0)
					strSql+=" WHERE "+strWhere;
				object[] aobjResult = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (aobjResult!=null) 
					return System.Convert.ToInt32(aobjResult[0].ToString());
				
			}
			catch (System.Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}

			return -1;
		}

		/// <summary>
		/// Deletes by the current key only; with a null or empty RECOVERAPPLYID no SQL is run and
		/// it returns false.
		/// </summary>
		public virtual bool Delete()
		{
			bool bResult = false;		
			
			if(RECOVERAPPLYID != null && RECOVERAPPLYID.Length>0)
			{
				try
				{
					string strSql="DELETE FROM t_recoverapply WHERE recoverapplyid='"+etier.util.StringConvert.ToSqlString(RECOVERAPPLYID)+"'";
				
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);

					bResult = true;
				}
				catch(System.Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}

			return bResult;
		}
		
		/// <summary>
		/// With a null or empty condition the DELETE has no WHERE clause and removes every row of
		/// the table.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;			
			try
			{
				string strSql="DELETE FROM t_recoverapply";
				if (strWhere!=null && strWhere.Length>0)
					strSql+=" WHERE "+strWhere;
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					
				bResult=true;
			}
			catch(System.Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}

			return bResult;
		}

		/// <summary>
		/// Writes the current values to the row with the current key. A null property is left out
		/// of SET, so that column keeps its stored value, while an empty string is written as ''.
		/// </summary>
		public virtual bool Update()
		{
			bool bResult = false;		
			
			// When the key is null or blank, no UPDATE is built and the call falls through to
			// Insert, which gets a new ID.
			if ((RECOVERAPPLYID != null && RECOVERAPPLYID.Trim().Length > 0))
			{
				string strSql="UPDATE t_recoverapply SET ";
				if (RECOVERAPPLYID != null && RECOVERAPPLYID.Trim().Length > 0) 
					strSql+="recoverapplyid='"+etier.util.StringConvert.ToSqlString(RECOVERAPPLYID)+"'";

				// Each optional column adds its own leading comma; this works because
				// recoverapplyid is always written first under the outer check.
				if (EMPLOYEEID != null)
				{
					strSql+=","; 
					strSql+="employeeid='"+etier.util.StringConvert.ToSqlString(EMPLOYEEID)+"'";
				}			
				if (RECOVERDATE != null)
				{
					strSql+=","; 
					strSql+="recoverdate='"+etier.util.StringConvert.ToSqlString(RECOVERDATE)+"'";
				}			
				if (DEPTID != null)
				{
					strSql+=","; 
					strSql+="deptid='"+etier.util.StringConvert.ToSqlString(DEPTID)+"'";
				}			
				if (DEPTNAME != null)
				{
					strSql+=","; 
					strSql+="deptname='"+etier.util.StringConvert.ToSqlString(DEPTNAME)+"'";
				}			
				if (POSITIONNAME != null)
				{
					strSql+=","; 
					strSql+="positionname='"+etier.util.StringConvert.ToSqlString(POSITIONNAME)+"'";
				}			
				if (EMPLOYEETYPE != null)
				{
					strSql+=","; 
					strSql+="employeetype='"+etier.util.StringConvert.ToSqlString(EMPLOYEETYPE)+"'";
				}			
				if (POSITIONTYPE != null)
				{
					strSql+=","; 
					strSql+="positiontype='"+etier.util.StringConvert.ToSqlString(POSITIONTYPE)+"'";
				}			
				if (EMPLOYEESTATUS != null)
				{
					strSql+=","; 
					strSql+="employeestatus='"+etier.util.StringConvert.ToSqlString(EMPLOYEESTATUS)+"'";
				}			
				if (RECOVERCAUSE != null)
				{
					strSql+=","; 
					strSql+="recovercause='"+etier.util.StringConvert.ToSqlString(RECOVERCAUSE)+"'";
				}			
				if (STATUS != null)
				{
					strSql+=","; 
					strSql+="status='"+etier.util.StringConvert.ToSqlString(STATUS)+"'";
				}			
				if (DESCRIPTION != null)
				{
					strSql+=","; 
					strSql+="description='"+etier.util.StringConvert.ToSqlString(DESCRIPTION)+"'";
				}			
			
				// The key is also set to itself in the SET list above, so the WHERE clause decides
				// which row changes.
				strSql+=" WHERE recoverapplyid='"+etier.util.StringConvert.ToSqlString(RECOVERAPPLYID)+"'";
				try
				{
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);

					bResult = true;
				}
				catch(System.Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}
				
			}
			else
				bResult=Insert();

			return bResult;
		}

		/// <summary>
		/// Saves the pending changes of a DataView's table in one transaction, in this order:
		/// modified rows, then added rows, then deleted rows. On success the table accepts its
		/// changes; on failure the transaction is rolled back and the row states stay as they were.
		/// </summary>
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			bool bResult=false;
			
			try
			{
				// Only the known column names that also exist in the view's table are written, so
				// a table with fewer columns produces shorter statements.
				System.Collections.ArrayList arrCols = new System.Collections.ArrayList();
				for(int i=0;i<RecoverApplyEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[RecoverApplyEnColumn.Columns[i]]!=null)
						arrCols.Add(RecoverApplyEnColumn.Columns[i]);
				}

				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				// Narrows the view to edited rows; the filter is changed again for each later pass
				// and reset at the end.
				dv.RowStateFilter = System.Data.DataViewRowState.ModifiedCurrent;
				string strSql;
				for(int i=0;i<dv.Count;i++)
				{	
                    // Edited rows with a blank key are skipped and not saved.
                    if(dv[i]["recoverapplyid"].ToString().Trim().Length>0)
					{	
						strSql="UPDATE t_recoverapply SET ";
						for(int j=0;j<arrCols.Count;j++)
						{
							if(j>0)
								strSql+=",";
							// Blank or all-space values are written as SQL null here, unlike
							// Update, which writes ''. Other values are trimmed before quoting.
							if(dv[i][arrCols[j].ToString()].ToString().Trim().Length == 0) 
								strSql+=arrCols[j] + "=null" ;
							else
								strSql+=arrCols[j] + "='" +etier.util.StringConvert.ToSqlString(dv[i][arrCols[j].ToString()].ToString().Trim()) + "'" ;
						}
						strSql+=" WHERE recoverapplyid='" +etier.util.StringConvert.ToSqlString(dv[i]["recoverapplyid"].ToString()) + "'" ;
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}

				dv.RowStateFilter = System.Data.DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{		
					strSql ="INSERT INTO t_recoverapply (";
					for(int j=0;j<arrCols.Count;j++)
					{
						if(j>0)
							strSql+=",";
						strSql+=arrCols[j] ;
					}
					strSql+=") VALUES (";
                    // Added rows without a key get one from NewID, and that ID is written back
                    // into the DataView row.
                    if (dv[i]["recoverapplyid"].ToString().Length == 0) dv[i]["recoverapplyid"] = NewID;
					for(int j=0;j<arrCols.Count;j++)
					{
						if(j>0)
							strSql+=",";
						// The blank test trims the value, but a non-blank value is inserted
						// untrimmed; for example " A " is stored with its spaces.
						if(dv[i][arrCols[j].ToString()].ToString().Trim().Length == 0) 
							strSql+="null" ;
						else
							strSql+="'" +etier.util.StringConvert.ToSqlString(dv[i][arrCols[j].ToString()].ToString()) + "'" ;
					}
					strSql+=")";
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}	

				// Deleted rows still expose their original values through the view, so the key can
				// be read for the DELETE.
				dv.RowStateFilter = System.Data.DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
                    // Goes through Delete on this object, so a failed delete is turned into an
                    // exception that rolls back the whole batch.
                    IDValue = dv[i]["recoverapplyid"].ToString();
					if (!this.Delete()) throw new System.Exception("删除记录失败");
				}
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				// Runs only after the commit, so successful rows lose their Added/Modified/Deleted
				// state and are not saved twice.
				dv.Table.AcceptChanges();
				bResult=true;
			}
			catch(System.Exception e)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			
			// Runs on both success and failure, restoring the view to show added, modified and
			// unchanged rows.
			dv.RowStateFilter = System.Data.DataViewRowState.Added|System.Data.DataViewRowState.ModifiedCurrent|System.Data.DataViewRowState.Unchanged;
			
			return bResult;
		}

		/// <summary>
		/// Builds the column list and the value list in parallel and joins them at the end. Null
		/// properties are left out, so the database decides those columns.
		/// </summary>
		public virtual bool Insert()
		{
			bool bResult=false;

            // Always replaces the key with NewID, so any ID already in RECOVERAPPLYID is discarded
            // unless it was preset through NewID.
            RECOVERAPPLYID = NewID;

			string strSql1="INSERT INTO t_recoverapply(";
			string strSql2=") VALUES (";

			if (RECOVERAPPLYID != null && RECOVERAPPLYID.Trim().Length>0)
			{
				strSql1+="recoverapplyid";
				strSql2+="'"+etier.util.StringConvert.ToSqlString(RECOVERAPPLYID)+"'";
			}
			if (EMPLOYEEID != null )
			{
				strSql1+=",";
				strSql2+=",";
				strSql1+="employeeid";
				strSql2+="'"+etier.util.StringConvert.ToSqlString(EMPLOYEEID)+"'";
			}
			if (RECOVERDATE != null )
			{
				strSql1+=",";
				strSql2+=",";
				strSql1+="recoverdate";
				strSql2+="'"+etier.util.StringConvert.ToSqlString(RECOVERDATE)+"'";
			}
			if (DEPTID != null )
			{
				strSql1+=",";
				strSql2+=",";
				strSql1+="deptid";
				strSql2+="'"+etier.util.StringConvert.ToSqlString(DEPTID)+"'";
			}
			if (DEPTNAME != null )
			{
				strSql1+=",";
				strSql2+=",";
				strSql1+="deptname";
				strSql2+="'"+etier.util.StringConvert.ToSqlString(DEPTNAME)+"'";
			}
			if (POSITIONNAME != null )
			{
				strSql1+=",";
				strSql2+=",";
				strSql1+="positionname";
				strSql2+="'"+etier.util.StringConvert.ToSqlString(POSITIONNAME)+"'";
			}
			if (EMPLOYEETYPE != null )
			{
				strSql1+=",";
				strSql2+=",";
				strSql1+="employeetype";
				strSql2+="'"+etier.util.StringConvert.ToSqlString(EMPLOYEETYPE)+"'";
			}
			if (POSITIONTYPE != null )
			{
				strSql1+=",";
				strSql2+=",";
				strSql1+="positiontype";
				strSql2+="'"+etier.util.StringConvert.ToSqlString(POSITIONTYPE)+"'";
			}
			if (EMPLOYEESTATUS != null )
			{
				strSql1+=",";
				strSql2+=",";
				strSql1+="employeestatus";
				strSql2+="'"+etier.util.StringConvert.ToSqlString(EMPLOYEESTATUS)+"'";
			}
			if (RECOVERCAUSE != null )
			{
				strSql1+=",";
				strSql2+=",";
				strSql1+="recovercause";
				strSql2+="'"+etier.util.StringConvert.ToSqlString(RECOVERCAUSE)+"'";
			}
			if (STATUS != null )
			{
				strSql1+=",";
				strSql2+=",";
				strSql1+="status";
				strSql2+="'"+etier.util.StringConvert.ToSqlString(STATUS)+"'";
			}
			if (DESCRIPTION != null )
			{
				strSql1+=",";
				strSql2+=",";
				strSql1+="description";
				strSql2+="'"+etier.util.StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
		

			// Joins the two parts, for example "INSERT INTO
			// t_recoverapply(recoverapplyid,employeeid" + ") VALUES ('…','…'" + ")".
			strSql1=strSql1+strSql2+")";

			try
			{
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql1);
					
				bResult=true;
			}
			catch(System.Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
		
			return bResult;
		}

		/// <summary>
		/// Inserts every row the view currently shows, whatever its row state, inside one
		/// transaction. It commits and accepts the table's changes only if all inserts succeed.
		/// </summary>
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			bool bResult=false;
			
			try
			{
				System.Collections.ArrayList arrCols = new System.Collections.ArrayList();
				for(int i=0;i<RecoverApplyEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[RecoverApplyEnColumn.Columns[i]]!=null)
						arrCols.Add(RecoverApplyEnColumn.Columns[i]);
				}
                etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				{
					for(int i=0;i<dv.Count;i++)
					{
						string strSql ="INSERT INTO t_recoverapply (";
						for(int j=0;j<arrCols.Count;j++)
						{
							if(j>0) 
								strSql += ",";
							strSql+= arrCols[j];
						}
						strSql+=") VALUES (";
						// A missing or empty key is filled from NewID and written back into the
						// row before its values are read.
						if (dv[i]["recoverapplyid"] == null || dv[i]["recoverapplyid"].ToString().Length == 0) 
                            dv[i]["recoverapplyid"] = NewID;
						for(int j=0;j<arrCols.Count;j++)
						{
							if(j>0) strSql+=",";
							// As in UpdateRows, blank values become null and other values keep
							// their spaces.
							if(dv[i][arrCols[j].ToString()].ToString().Trim().Length == 0) 
								strSql+="null" ;
							else
								strSql+="'" +etier.util.StringConvert.ToSqlString(dv[i][arrCols[j].ToString()].ToString()) + "'" ;
						}
						strSql+=")";
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}	
				}
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				dv.Table.AcceptChanges();
				bResult=true;
			}
			catch(System.Exception e)
			{
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			
			return bResult;
		}


		#endregion
	}
}
