/*
 * Maps one row of table t_endtryoutapply onto string fields and builds SQL text to query, count,
 * insert, update and delete rows, one at a time or in batches taken from a DataView. Retrieve
 * fills the fields from the row whose key is ENDTRYOUTAPPLYID, and Update writes them back or
 * falls through to Insert when the key is blank. Exceptions are caught and passed to
 * ProcessException, which raises FireBusinessError; the constructor wires that event to logging.
 * Callers therefore see false, -1 or a possibly null DataView instead of an exception. The batch
 * methods run inside BeginTransaction/EndTransaction and call AcceptChanges only after a commit.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using etier.util ;
using etier.business ;

using hr.business.bi ;

namespace hr.business.bo 
{
	/// <summary>
	/// Each column value is held as a string. In Insert and Update a null field is left out of the
	/// SQL, while an empty string is written as ''. Callers choose between those two cases by what
	/// they assign.
	/// </summary>
	public class DefaultEndTryoutApplyBO : hr.business.bi.DefaultEndTryoutApplyBI 
	{
		//主键字段
		private string endtryoutapplyid ;
		//员工编号
		private string employeeid ;
		//开始试用日期
		private string startdate ;
		//结束试用日期
		private string enddate ;
		//培训工作
		private string traininglist ;
		//考核评语
		private string evaluation ;
		//部门主管评定
		private string endtryouttype ;
		//继续试用日期
		private string newenddate ;
		//人力资源部评语
		private string disagreereason ;
		//培训考核分
		private string trainingmark ;
		//基本工资
		private string basesalary ;
		//效益系数
		private string basesalaryfactor ;
		//职务工资
		private string positionsalary ;
		//职务工资系数
		private string positionfactor ;
		//当前状态
		private string status ;
		//备注
		private string description ;

		//事件的创建
		public event BusinessErrorEventHandler FireBusinessError;

		//是否显示中文字段名称
        private bool bChinese = true;
		//预生成的主键值
		private string newid;

		/// <summary>
		/// Subscribing here gives FireBusinessError at least one handler, so every error this
		/// object reports is passed to Log.AddLog. Handlers that callers add later run after this
		/// one.
		/// </summary>
		public DefaultEndTryoutApplyBO()
		{
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		
		//错误处理
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			// The exception is not rethrown. The calling method only signals failure through its
			// return value.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		//打印日志
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e)
		{
			// Only the error message is logged; the operation text passed with it is not written
			// to the log.
			Log.AddLog(e.ErrMsg);
		}

		//主键字段
		public new string ENDTRYOUTAPPLYID
		{
			get
			{
				return this.endtryoutapplyid;
			}

			set
			{
				this.endtryoutapplyid = value;
			}
		}

		//员工编号
		public new string EMPLOYEEID
		{
			get
			{
				return this.employeeid;
			}

			set
			{
				this.employeeid = value;
			}
		}

		//开始试用日期
		public new string STARTDATE
		{
			get
			{
				return this.startdate;
			}

			set
			{
				this.startdate = value;
			}
		}

		//结束试用日期
		public new string ENDDATE
		{
			get
			{
				return this.enddate;
			}

			set
			{
				this.enddate = value;
			}
		}

		//培训工作
		public new string TRAININGLIST
		{
			get
			{
				return this.traininglist;
			}

			set
			{
				this.traininglist = value;
			}
		}

		//考核评语
		public new string EVALUATION
		{
			get
			{
				return this.evaluation;
			}

			set
			{
				this.evaluation = value;
			}
		}

		//部门主管评定
		public new string ENDTRYOUTTYPE
		{
			get
			{
				return this.endtryouttype;
			}

			set
			{
				this.endtryouttype = value;
			}
		}

		//继续试用日期
		public new string NEWENDDATE
		{
			get
			{
				return this.newenddate;
			}

			set
			{
				this.newenddate = value;
			}
		}

		//人力资源部评语
		public new string DISAGREEREASON
		{
			get
			{
				return this.disagreereason;
			}

			set
			{
				this.disagreereason = value;
			}
		}

		//培训考核分
		public new string TRAININGMARK
		{
			get
			{
				return this.trainingmark;
			}

			set
			{
				this.trainingmark = value;
			}
		}

		//基本工资
		public new string BASESALARY
		{
			get
			{
				return this.basesalary;
			}

			set
			{
				this.basesalary = value;
			}
		}

		//效益系数
		public new string BASESALARYFACTOR
		{
			get
			{
				return this.basesalaryfactor;
			}

			set
			{
				this.basesalaryfactor = value;
			}
		}

		//职务工资
		public new string POSITIONSALARY
		{
			get
			{
				return this.positionsalary;
			}

			set
			{
				this.positionsalary = value;
			}
		}

		//职务工资系数
		public new string POSITIONFACTOR
		{
			get
			{
				return this.positionfactor;
			}

			set
			{
				this.positionfactor = value;
			}
		}

		//当前状态
		public new string STATUS
		{
			get
			{
				return this.status;
			}

			set
			{
				this.status = value;
			}
		}

		//备注
		public new string DESCRIPTION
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

		/// <summary>
		/// Defaults to true. QueryByCondition reads it to decide whether to set the Chinese column
		/// captions.
		/// </summary>
		public new bool IsShowChineseColumnName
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

		//主键值
		public new string IDValue
		{
			// Aliases ENDTRYOUTAPPLYID. UpdateRows sets the key through this property before each
			// call to Delete.
			get
			{
				return this.ENDTRYOUTAPPLYID;
			}

			set
			{
				this.ENDTRYOUTAPPLYID = value;
			}
		}

		/// <summary>
		/// The getter hands out a preset value once and then clears it. For example, after setting
		/// NewID to "A1", the first read returns "A1" and the next read asks the database for a new
		/// id. Insert and both batch methods take their keys from here.
		/// </summary>
		public virtual string NewID
		{
			get
			{
				if(this.newid == null)
				{
					// The generated id is not stored in newid, so each read without a preset value
					// queries the database again.
					return etier.db.DBAccessFactory.GetDBAccess(null).GetNewId("t_endtryoutapply");
				}

				string ret = this.newid;
				this.newid = null;
				return ret;
			}

			set
			{
				this.newid = value;
			}

		}

		//检索一个数据集
		public new virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;

			try
			{
				string strSQL = "SELECT endtryoutapplyid,employeeid,startdate,enddate,traininglist,evaluation,endtryouttype,newenddate,disagreereason,trainingmark,basesalary,basesalaryfactor,positionsalary,positionfactor,status,description FROM t_endtryoutapply";
				// The condition is appended verbatim after WHERE, so it must already be complete
				// SQL condition text. Null or empty selects the whole table.
				if(strWhere != null && strWhere.Length > 0)
				{
					strSQL += " WHERE " + strWhere;
				}
			
				//指定表名，这个表名也就是数据集的表名，非常重要
				dv = etier.db.DBAccessFactory.GetDBAccess(null).QueryDataView(strSQL, "t_endtryoutapply");

				// Only Caption changes; ColumnName keeps the English name that the batch methods
				// and the indexers in this class look up.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["endtryoutapplyid"].Caption = "结束试用申请编号";
					dv.Table.Columns["employeeid"].Caption = "员工编号";
					dv.Table.Columns["startdate"].Caption = "开始试用日期";
					dv.Table.Columns["enddate"].Caption = "结束试用日期";
					dv.Table.Columns["traininglist"].Caption = "培训工作";
					dv.Table.Columns["evaluation"].Caption = "考核评语";
					dv.Table.Columns["endtryouttype"].Caption = "部门主管评定";
					dv.Table.Columns["newenddate"].Caption = "继续试用日期";
					dv.Table.Columns["disagreereason"].Caption = "人力资源部评语";
					dv.Table.Columns["trainingmark"].Caption = "培训考核分";
					dv.Table.Columns["basesalary"].Caption = "基本工资";
					dv.Table.Columns["basesalaryfactor"].Caption = "效益系数";
					dv.Table.Columns["positionsalary"].Caption = "职务工资";
					dv.Table.Columns["positionfactor"].Caption = "职务工资系数";
					dv.Table.Columns["status"].Caption = "当前状态";
					dv.Table.Columns["description"].Caption = "备注";

				}
			}
			catch(Exception ex)
			{
				// If the query itself failed, dv is still null and null is returned. If only
				// setting the captions failed, the DataView is returned anyway.
				ProcessException("检索数据集失败", ex.Message) ;
			}

			return dv;
		}

		//检索一条记录到业务对象
		public new virtual bool Retrieve()
		{
			bool bRet = false;

			try
			{
				// The key is passed through ToSqlString and then quoted as a string literal.
				// Retrieve therefore requires ENDTRYOUTAPPLYID to be set first.
				string strWhere = "endtryoutapplyid='" + etier.util.StringConvert.ToSqlString(ENDTRYOUTAPPLYID) + "'";
				string strSQL = "SELECT endtryoutapplyid,employeeid,startdate,enddate,traininglist,evaluation,endtryouttype,newenddate,disagreereason,trainingmark,basesalary,basesalaryfactor,positionsalary,positionfactor,status,description FROM t_endtryoutapply WHERE " + strWhere;
				
				object[] objs = etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSQL);
				// A null result means no row matched. In that case the fields keep their previous
				// values and the method returns false.
				if(objs != null)
				{
					// The indexes follow the SELECT column list above, so the two must change
					// together. A NULL column becomes "" here because DBNull.ToString() returns an
					// empty string. A later Update then writes '' for the plain null-checked
					// fields.
					ENDTRYOUTAPPLYID = objs[0].ToString();
					EMPLOYEEID = objs[1].ToString();
					STARTDATE = objs[2].ToString();
					ENDDATE = objs[3].ToString();
					TRAININGLIST = objs[4].ToString();
					EVALUATION = objs[5].ToString();
					ENDTRYOUTTYPE = objs[6].ToString();
					NEWENDDATE = objs[7].ToString();
					DISAGREEREASON = objs[8].ToString();
					TRAININGMARK = objs[9].ToString();
					BASESALARY = objs[10].ToString();
					BASESALARYFACTOR = objs[11].ToString();
					POSITIONSALARY = objs[12].ToString();
					POSITIONFACTOR =  objs[13].ToString();
					STATUS = objs[14].ToString();
					DESCRIPTION = objs[15].ToString();
					bRet = true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败", ex.Message);
			}

			return bRet;
		}

		//根据条件获得记录数
		public new virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string sql = "SELECT COUNT(*) FROM t_endtryoutapply";
				if(strWhere != null && strWhere.Length > 0)
				{
					sql += " WHERE " + strWhere;
				}

				// A COUNT query returns a single row with a single value, read from objs[0].
				object[] objs = etier.db.DBAccessFactory.GetDBAccess(null).QueryOneRecord(sql);
				if(objs != null)
				{
					return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}

			// -1 is returned both on error and when no row comes back, which keeps it apart from a
			// genuine count of 0.
			return -1;
		}

		//删除记录
		public new virtual bool Delete()
		{
			bool bRet = false;

			// A null or empty key returns false without touching the database. There is no Trim
			// here, so a key made only of spaces still goes on to the DELETE.
			if(ENDTRYOUTAPPLYID != null && ENDTRYOUTAPPLYID.Length > 0)
			{
				try
				{
					string strSQL = "DELETE FROM t_endtryoutapply WHERE endtryoutapplyid='" + etier.util.StringConvert.ToSqlString(ENDTRYOUTAPPLYID) + "'";
					etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
					bRet = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败", ex.Message);
				}
			}

			return bRet;
		}

		//根据条件删除记录
		public new virtual bool DeleteByCondition(string strWhere)
		{
			bool bRet = false;

			try
			{
				string strSQL = "DELETE FROM t_endtryoutapply";
				// With a null or empty condition no WHERE is added, and every row of the table is
				// deleted.
				if(strWhere != null && strWhere.Length > 0)
				{
					strSQL += " WHERE " + strWhere;
				}

				etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				bRet = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败", ex.Message);
			}

			return bRet;
		}

		//更新记录
		public new virtual bool Update()
		{
			bool bRet = false;

			// A non-blank key selects an UPDATE of that row. A blank or null key goes to Insert,
			// which assigns a fresh key.
			if(ENDTRYOUTAPPLYID != null && ENDTRYOUTAPPLYID.Trim().Length>0)
			{
				string strSQL = "UPDATE t_endtryoutapply SET ";
				// The key is always the first SET item, so each later item can safely begin with a
				// comma. The key is also set to its own value.
				if(ENDTRYOUTAPPLYID != null && ENDTRYOUTAPPLYID.Trim().Length>0)
				{
					strSQL += "endtryoutapplyid='" + etier.util.StringConvert.ToSqlString(ENDTRYOUTAPPLYID) + "'";
				}
				// A null field is omitted and leaves the column unchanged. An empty string
				// overwrites the column with ''.
				if(EMPLOYEEID != null)
				{
					strSQL += ",";
					strSQL += "employeeid='" + etier.util.StringConvert.ToSqlString(EMPLOYEEID) + "'";
				}
				if(STARTDATE != null)
				{
					strSQL += ",";
					strSQL += "startdate='" + etier.util.StringConvert.ToSqlString(STARTDATE) + "'";
				}
				if(ENDDATE != null)
				{
					strSQL += ",";
					strSQL += "enddate='" + etier.util.StringConvert.ToSqlString(ENDDATE) + "'";
				}
				if(TRAININGLIST != null)
				{
					strSQL += ",";
					strSQL += "traininglist='" + etier.util.StringConvert.ToSqlString(TRAININGLIST) + "'";
				}
				if(EVALUATION != null)
				{
					strSQL += ",";
					strSQL += "evaluation='" + etier.util.StringConvert.ToSqlString(EVALUATION) + "'";
				}
				if(ENDTRYOUTTYPE != null)
				{
					strSQL += ",";
					strSQL += "endtryouttype='" + etier.util.StringConvert.ToSqlString(ENDTRYOUTTYPE) + "'";
				}
				if(NEWENDDATE != null)
				{
					strSQL += ",";
					strSQL += "newenddate='" + etier.util.StringConvert.ToSqlString(NEWENDDATE) + "'";
				}
				if(DISAGREEREASON != null)
				{
					strSQL += ",";
					strSQL += "disagreereason='" + etier.util.StringConvert.ToSqlString(DISAGREEREASON) + "'";
				}
				if(TRAININGMARK != null)
				{
					strSQL += ",";
					strSQL += "trainingmark='" + etier.util.StringConvert.ToSqlString(TRAININGMARK) + "'";
				}
				// The four salary fields are also skipped when blank, so Update cannot clear them.
				// For example, BASESALARY = "  " leaves the stored value as it was.
				if(BASESALARY != null && BASESALARY.Trim().Length > 0)
				{
					strSQL += ",";
					strSQL += "basesalary='" + etier.util.StringConvert.ToSqlString(BASESALARY) + "'";
				}
				if(BASESALARYFACTOR != null && BASESALARYFACTOR.Trim().Length > 0)
				{
					strSQL += ",";
					strSQL += "basesalaryfactor='" + etier.util.StringConvert.ToSqlString(BASESALARYFACTOR) + "'";
				}
				if(POSITIONSALARY != null && POSITIONSALARY.Trim().Length > 0)
				{
					strSQL += ",";
					strSQL += "positionsalary='" + etier.util.StringConvert.ToSqlString(POSITIONSALARY) + "'";
				}
				if(POSITIONFACTOR != null && POSITIONFACTOR.Trim().Length > 0)
				{
					strSQL += ",";
					strSQL += "positionfactor='" + etier.util.StringConvert.ToSqlString(POSITIONFACTOR) + "'";
				}
				if(STATUS != null)
				{
					strSQL += ",";
					strSQL += "status='" + etier.util.StringConvert.ToSqlString(STATUS) + "'";
				}
				if(DESCRIPTION != null)
				{
					strSQL += ",";
					strSQL += "description='" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'";
				}
				strSQL += " WHERE endtryoutapplyid='" + etier.util.StringConvert.ToSqlString(ENDTRYOUTAPPLYID) + "'";

				try
				{
					etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
					bRet = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败", ex.Message);
				}
			}
			else
			{
				// Insert replaces ENDTRYOUTAPPLYID with NewID, so after this branch the object
				// holds the generated key.
				bRet = Insert();
			}

			return bRet; 
		}

		//批更新记录
		public new virtual bool UpdateRows(DataView dv)
		{
			bool bRet = false;

			try
			{
				ArrayList al = new ArrayList();
				// Keeps the names from EndTryoutApplyEnColumn.Columns that also exist in the
				// DataView's table, in that array's order. DataColumnCollection returns null for a
				// name it doesn't have, so missing columns are simply left out of every statement.
				for(int i=0; i<EndTryoutApplyEnColumn.Columns.Length; i++)
				{
					if(dv.Table.Columns[EndTryoutApplyEnColumn.Columns[i]] != null)
					{
						al.Add(EndTryoutApplyEnColumn.Columns[i]);
					}
				}
				
				// The UPDATE, INSERT and DELETE passes below all run before EndTransaction. They
				// are committed together, or rolled back together in the catch block.
				etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();

				// Shows only modified rows, with their current values. A row whose key is blank
				// after trimming is skipped and not updated.
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0; i<dv.Count; i++)
				{
					if(dv[i]["endtryoutapplyid"].ToString().Trim().Length > 0)
					{
						string strSQL = "UPDATE t_endtryoutapply SET ";
						for(int k=0; k<al.Count; k++)
						{
							if(k>0)
							{
								strSQL += ",";
							}
							// A blank value after trimming is written as SQL null; any other value
							// is trimmed before being quoted. For example, " x " is stored as 'x'
							// here, while the insert pass below keeps the spaces.
							if( dv[i][al[k].ToString()].ToString().Trim().Length == 0 )
							{
								strSQL += al[k] + "=null";
							}
							else
							{
								strSQL += al[k] + "='" + etier.util.StringConvert.ToSqlString(dv[i][al[k].ToString()].ToString().Trim()) + "'";
							}
						}
						strSQL += " WHERE endtryoutapplyid='" + etier.util.StringConvert.ToSqlString(dv[i]["endtryoutapplyid"].ToString()) + "'";
						
						etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
					}
				}
			
				// Switches to rows added to the DataView. Their column list is the same al list
				// that the update pass used.
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0; i<dv.Count; i++)
				{
					string strSQL = "INSERT INTO t_endtryoutapply (";
					for(int k=0; k<al.Count; k++)
					{
						if(k>0)
						{
							strSQL += ",";
						}
						strSQL += al[k];
					}
					strSQL += ") VALUES (";
					// An empty key is filled from NewID and written back into the row before the
					// VALUES are built, so the generated key ends up in the INSERT and in the
					// DataView.
					if(dv[i]["endtryoutapplyid"].ToString().Length == 0)
					{
						dv[i]["endtryoutapplyid"] = NewID;
					}
					for(int k=0; k<al.Count; k++)
					{
						if(k>0)
						{
							strSQL += ",";
						}
						if( dv[i][al[k].ToString()].ToString().Trim().Length == 0 )
						{
							strSQL += "null";
						}
						else
						{
							strSQL += "'" + etier.util.StringConvert.ToSqlString(dv[i][al[k].ToString()].ToString()) + "'";
						}
					}
					strSQL += ")";
					
					etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				}
				
				// Under the Deleted filter each row view reads the row's original values, which is
				// how the key of a deleted row can still be read.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0; i<dv.Count; i++)
				{
					// This sets the object's own key as a side effect. After the loop,
					// ENDTRYOUTAPPLYID holds the last deleted key.
					IDValue = dv[i]["endtryoutapplyid"].ToString() ;

					// Delete returns false after logging its own error. Throwing here moves
					// control to the catch block, so the whole batch is rolled back.
					if(!Delete()) throw new Exception("删除记录失败") ;
				}

				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// This is reached only after the commit. It clears the row states so the same
				// changes are not sent again. On failure the states are kept, so the call can be
				// retried.
				dv.Table.AcceptChanges();
				bRet = true;
			}
			catch(Exception ex)
			{
				// Rolls back the statements already executed. The DataView keeps its pending
				// changes because AcceptChanges was skipped.
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败", ex.Message);
			}

			//恢复以前的筛选方式
			dv.RowStateFilter = DataViewRowState.CurrentRows | DataViewRowState.OriginalRows;

			return bRet;
		}

		//////////////////////////insert 方法////////////////////		
		public new virtual bool Insert()
		{
			bool bRet = false;

			// Any key the caller assigned is overwritten here. To insert with a chosen key, set
			// NewID to it first; otherwise GetNewId supplies one.
			ENDTRYOUTAPPLYID = NewID;
			
			string strSQL = "INSERT INTO t_endtryoutapply(";
			string strVALUES = ") VALUES (";
			// The key column comes first in both lists, so every later pair can begin with a
			// comma.
			if(ENDTRYOUTAPPLYID != null && ENDTRYOUTAPPLYID.Trim().Length > 0)
			{
				strSQL += "endtryoutapplyid";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(ENDTRYOUTAPPLYID) + "'";
			}
			if(EMPLOYEEID != null)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "employeeid";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(EMPLOYEEID) + "'";
			}
			if(STARTDATE != null)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "startdate";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(STARTDATE) + "'";
			}
			if(ENDDATE != null)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "enddate";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(ENDDATE) + "'";
			}
			if(TRAININGLIST != null)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "traininglist";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(TRAININGLIST) + "'";
			}
			if(EVALUATION != null)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "evaluation";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(EVALUATION) + "'";
			}
			if(ENDTRYOUTTYPE != null)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "endtryouttype";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(ENDTRYOUTTYPE) + "'";
			}
			if(NEWENDDATE != null)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "newenddate";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(NEWENDDATE) + "'";
			}
			if(DISAGREEREASON != null)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "disagreereason";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(DISAGREEREASON) + "'";
			}
			if(TRAININGMARK != null)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "trainingmark";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(TRAININGMARK) + "'";
			}
			// As in Update, blank salary fields are left out of the INSERT, so those columns get
			// whatever the table supplies for omitted columns.
			if(BASESALARY != null && BASESALARY.Trim().Length > 0)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "basesalary";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(BASESALARY) + "'";
			}
			if(BASESALARYFACTOR != null && BASESALARYFACTOR.Trim().Length > 0)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "basesalaryfactor";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(BASESALARYFACTOR) + "'";
			}
			if(POSITIONSALARY != null && POSITIONSALARY.Trim().Length > 0)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "positionsalary";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(POSITIONSALARY) + "'";
			}
			if(POSITIONFACTOR != null && POSITIONFACTOR.Trim().Length > 0)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "positionfactor";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(POSITIONFACTOR) + "'";
			}
			if(STATUS != null)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "status";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(STATUS) + "'";
			}
			if(DESCRIPTION != null)
			{
				strSQL += ",";
				strVALUES += ",";
				strSQL += "description";
				strVALUES += "'" + etier.util.StringConvert.ToSqlString(DESCRIPTION) + "'";
			}
			
			// Joins the column list and the value list into one statement, for example INSERT INTO
			// t_endtryoutapply(endtryoutapplyid,status) VALUES ('…','…').
			strSQL += strVALUES + ")";

			try
			{
				etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				bRet = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败", ex.Message);
			}

			return bRet;
		}
		
		//批插入记录
		public new virtual bool InsertRows(DataView dv)
		{
			bool bRet = false;

			try
			{
				ArrayList al = new ArrayList();
				// Unlike UpdateRows, this loops over every row visible through the DataView's
				// current filter, whatever its row state. Each visible row becomes one INSERT.
				for(int i=0; i<EndTryoutApplyEnColumn.Columns.Length; i++)
				{
					if(dv.Table.Columns[EndTryoutApplyEnColumn.Columns[i]] != null)
					{
						al.Add(EndTryoutApplyEnColumn.Columns[i]);
					}
				}

				etier.db.DBAccessFactory.GetDBAccess(null).BeginTransaction();

				for(int i=0; i<dv.Count; i++)
				{
					string strSQL = "INSERT INTO t_endtryoutapply (";
					for(int k=0; k<al.Count; k++)
					{
						if(k>0)
						{
							strSQL += ",";
						}
						strSQL += al[k];
					}
					strSQL += ") VALUES (";
					// Only rows with an empty key get a generated one. A non-empty key in the row
					// is inserted as given.
					if(dv[i]["endtryoutapplyid"] == null || dv[i]["endtryoutapplyid"].ToString().Length == 0)
					{
						dv[i]["endtryoutapplyid"] = NewID;
					}
					for(int k=0; k<al.Count; k++)
					{
						if(k>0)
						{
							strSQL += ",";
						}
						// Blank values after trimming become SQL null; other values are quoted
						// without being trimmed.
						if( dv[i][al[k].ToString()].ToString().Trim().Length == 0 )
						{
							strSQL += "null";
						}
						else
						{
							strSQL += "'" + etier.util.StringConvert.ToSqlString(dv[i][al[k].ToString()].ToString()) + "'";
						}
					}
					strSQL += ")";
					
					etier.db.DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSQL);
				}
				
				// All inserts are committed together. AcceptChanges then marks the rows as
				// unchanged, and only after this point bRet becomes true.
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				dv.Table.AcceptChanges();
				bRet = true;
			}
			catch(Exception ex)
			{
				// Any failing INSERT rolls back every row inserted earlier in this call.
				etier.db.DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败", ex.Message);
			}

			return bRet;
		}
	}
}
