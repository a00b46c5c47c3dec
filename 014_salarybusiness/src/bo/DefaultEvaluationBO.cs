/*
 * Maps one row of the t_evaluation table onto six string properties and moves it to and from the
 * database through DBAccessFactory.GetDBAccess(null), building each SQL statement as text.
 * Retrieve, Delete and Update work on the key held in EVALUATIONID, and Update hands off to Insert
 * when that key is blank. UpdateRows and InsertRows take a DataView and walk its rows inside one
 * transaction. Failures inside the try blocks become a false, -1 or null result and are reported
 * through ProcessException, which raises FireBusinessError; the constructor hooks that event to a
 * logging handler.
 */
using System;
using System.Runtime.CompilerServices;
using System.Data;
using System.Collections;
using etier.util;
using etier.db;
using etier.business;
using etier.business.common;
using salary.business.bi;

namespace salary.business.bo
{
	/// <summary>
	/// defaultevaluation 的摘要说明。
	/// </summary>
	public class DefaultEvaluationBO:DefaultEvaluationBI,BusinessInterface,BaseBI 
	{
		//业务参数
		//业务参数
		private string evaluationid = null; //考核编号

		/// <summary>
		/// A null or whitespace-only value keeps this column out of the UPDATE and INSERT text.
		/// Cycle, startdate, enddate and description are left out only when null, so an empty
		/// string for those is still sent as a quoted value.
		/// </summary>
		private string evaluationaccountid = null; //考核帐套编号

		private string cycle = null; //周期名称

		private string startdate = null; //开始日期

		private string enddate = null; //结束日期

		private string description = null; //备注

		/// <summary>
		/// One-shot key override read by NewID: a value set here is handed out once and then
		/// cleared.
		/// </summary>
		private string newid = null; //新ID号
		/// <summary>
		/// 业务错误的触发事件。
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError; 

		/// <summary>
		/// Defaults to true, so QueryByCondition sets the Chinese captions unless a caller turns
		/// this off first.
		/// </summary>
		private bool bChinese = true; //显示中文列名

		/// <summary>
		/// This subscription keeps FireBusinessError non-null, so ProcessException can raise it
		/// without a null check as long as no caller removes this handler.
		/// </summary>
		public DefaultEvaluationBO()
		{
			//基本错误事件
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError); 
		}
		/// <summary>
		/// 对业务层出现的错误进行处理,并触发一个业务错误事件。
		/// </summary>
		/// <param name="strOperateInfo">发生错误时正在进行的操作。</param>
		/// <param name="strErrMsg">发生的错误信息。</param>
		protected void ProcessException(string strOperateInfo,string strErrMsg) 
		{
			// The error text goes in as the first constructor argument and the operation
			// description as the second, the reverse of this method's parameter order.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		/// <summary>
		/// 响应基本的错误信息处理动作（DefaultBO的处理动作就是调用Log类记录日志）。
		/// </summary>
		/// <param name="sender">事件的发生者。</param>
		/// <param name="e">错误信息的封装类。</param>
		protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e)
		{
			// Only the error message reaches the log; this handler does not write the operation
			// description carried in e.
			Log.AddLog(e.ErrMsg);
		}

		/// <summary>
		/// 考核编号
		/// </summary>
		public string EVALUATIONID
		{
			get
			{
				return evaluationid;
			}
			set 
			{
				evaluationid = value;
			}
		}

		/// <summary>
		/// 考核帐套编号
		/// </summary>
		public string EVALUATIONACCOUNTID
		{
			get
			{
				return evaluationaccountid;
			}
			set 
			{
				evaluationaccountid = value;
			}
		}

		/// <summary>
		/// 周期名称
		/// </summary>
		public string CYCLE
		{
			get
			{
				return cycle;
			}
			set 
			{
				cycle = value;
			}
		}

		/// <summary>
		/// 开始日期
		/// </summary>
		public string STARTDATE
		{
			get
			{
				return startdate;
			}
			set 
			{
				startdate = value;
			}
		}

		/// <summary>
		/// 结束日期
		/// </summary>
		public string ENDDATE
		{
			get
			{
				return enddate;
			}
			set 
			{
				enddate = value;
			}
		}

		/// <summary>
		/// 备注
		/// </summary>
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
		/// 设置为TRUE,得到中文显示列名。
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get
			{
				return bChinese;
			}
			set
			{
				bChinese=value;
			}
		}

		/// <summary>
		/// Uses the same field as EVALUATIONID; UpdateRows sets the key through it before each
		/// Delete.
		/// </summary>
		public string IDValue
		{
			get
			{
				return evaluationid;
			}
			set
			{
				evaluationid = value;
			}
		}
		
		public virtual string NewID
		{
			get
			{
				// A value assigned to NewID is returned exactly once and then cleared, so the next
				// read asks the database layer for a fresh id for t_evaluation. Example: after
				// NewID = "E7", the first read yields "E7" and a second read calls GetNewId.
				if(newid==null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_evaluation");
				}
				else
				{
					string id=newid;
					newid=null;
					return id;
				}
			}
			set
			{
				newid = value;
			}
		}

		/// <summary>
		/// 按指定条件查询数据集。
		/// </summary>
		/// <param name="strWhere">查询条件。</param>
		/// <returns>满足条件的结果数据集。</returns>
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try 
			{
				string strGetStudentByCondition="SELECT evaluationid,evaluationaccountid,cycle,startdate,enddate,description "+
					"FROM t_evaluation";
				// strWhere is appended verbatim after WHERE, so it must be a complete SQL
				// condition; null or empty selects the whole table.
				if(strWhere!=null&&strWhere.Length>0) 
				{
					strGetStudentByCondition+=" WHERE "+strWhere;
				}

				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strGetStudentByCondition,"t_evaluation");
				// Captions are looked up by the exact names in the SELECT above; if a name is
				// missing the column indexer returns null, the assignment throws, and the catch
				// leaves the method returning null.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["evaluationid"].Caption="考核编号";
					dv.Table.Columns["evaluationaccountid"].Caption="考核帐套编号";
					dv.Table.Columns["cycle"].Caption="周期名称";
					dv.Table.Columns["startdate"].Caption="开始日期";
					dv.Table.Columns["enddate"].Caption="结束日期";
					dv.Table.Columns["description"].Caption="备注";
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
		}

		/// <summary>
		/// 根据对象的key检索一个对象。
		/// </summary>
		/// <returns>根据指定条件获取的记录</returns>
		public virtual bool Retrieve()
		{
			bool bRetrieved=false;
			try
			{
				string strGetStudentByIndex="SELECT evaluationid,evaluationaccountid,cycle,startdate,enddate,description "+
					"FROM t_evaluation "+
					"WHERE evaluationid='"+StringConvert.ToSqlString(EVALUATIONID)+"'"; 

				object[] values =	DBAccessFactory.GetDBAccess(null)	.QueryOneRecord(strGetStudentByIndex);
				// The key must already be in EVALUATIONID. On a hit all six properties, the key
				// included, are replaced in SELECT order; on a miss they keep their old values and
				// false is returned.
				if(values!=null)
				{
					EVALUATIONID = values[0].ToString();
					EVALUATIONACCOUNTID = values[1].ToString();
					CYCLE = values[2].ToString();
					STARTDATE = values[3].ToString();
					ENDDATE = values[4].ToString();
					DESCRIPTION = values[5].ToString();

					bRetrieved = true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return bRetrieved;
		}

		/// <summary>
		/// 根据指定的条件获得数据对象列表。
		/// </summary>
		/// <param name="strWhere">指定条件。</param>
		/// <returns>满足条件的记录个数</returns>
		public virtual int GetCountByCondition(string strWhere) 
		{
			try
			{
				string	strGetStudentCount="SELECT COUNT(*) FROM t_evaluation";
				if(strWhere!=null && strWhere.Length>0 )
				{
					strGetStudentCount+=" WHERE "+strWhere;
				}
				object[] objCount = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strGetStudentCount);
				if(objCount!=null)
				{
					// The single result row holds the count in its first column. The -1 below
					// covers both a failure and no row, so it cannot be confused with a real count
					// of 0.
					return Convert.ToInt32(objCount[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件查询记录数失败",ex.Message);
			}
			return -1;
		}

		/// <summary>
		/// 根据对象的key删除一个对象。
		/// </summary>
		/// <returns>删除是否成功</returns>
		public virtual  bool Delete()
		{
			// A null or zero-length key returns false without touching the database; a key of only
			// spaces still reaches the DELETE.
			bool bDeleted=false;
			//检测完整性，如果key==null就返回false.
			if(EVALUATIONID!=null&&EVALUATIONID.Length>0) 
			{
				try 
				{
					string strDeleteEntity="DELETE FROM t_evaluation WHERE evaluationid='"+StringConvert.ToSqlString(EVALUATIONID)+"'"; 

					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strDeleteEntity);
					bDeleted=true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return bDeleted;
		}
			
		/// <summary>
		/// 根据指定的条件删除对象。
		/// </summary>
		/// <param name="strWhere">指定条件。</param>
		/// <returns>删除是否成功</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bDeleted=false;
			try 
			{
				// With a null or empty strWhere there is no WHERE clause, and every row of
				// t_evaluation is removed.
				string strDeleteEntity="DELETE FROM t_evaluation";
				if(strWhere!=null && strWhere.Length>0 )
				{
					strDeleteEntity+=" WHERE "+strWhere;
				}

				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strDeleteEntity);
				bDeleted=true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bDeleted;
		}

		/// <summary>
		/// 更新数据存储层的数据(对象有key则update,无key则insert).
		/// </summary>
		/// <returns>更新是否成功</returns>
		public virtual bool Update()
		{
			// A key with non-space text produces an UPDATE of that row; otherwise Insert runs, and
			// it assigns a new key from NewID.
			bool bUpdated=false;
			//检测完整性，如果key==null就返回false.
			if(EVALUATIONID!=null && EVALUATIONID.Trim().Length>0)
			{
				// The SET list always opens with the key, so each later column can be prefixed
				// with a comma. Null properties are omitted and keep their stored values. Example:
				// with only the key and CYCLE set, the text is evaluationid=...,cycle=... WHERE
				// evaluationid=....
				string strUpdateEntity="UPDATE t_evaluation SET " ;
				if(EVALUATIONID!=null && EVALUATIONID.Trim().Length>0)
				{
					strUpdateEntity+="evaluationid='"+StringConvert.ToSqlString(EVALUATIONID)+"'";
				}
				if(EVALUATIONACCOUNTID!=null && EVALUATIONACCOUNTID.Trim().Length>0)
				{
					strUpdateEntity+=",";
					strUpdateEntity+="evaluationaccountid='"+StringConvert.ToSqlString(EVALUATIONACCOUNTID)+"'";
				}
				if(CYCLE!=null)
				{
					strUpdateEntity+=",";
					strUpdateEntity+="cycle='"+StringConvert.ToSqlString(CYCLE)+"'";
				}
				if(STARTDATE!=null)
				{
					strUpdateEntity+=",";
					strUpdateEntity+="startdate='"+StringConvert.ToSqlString(STARTDATE)+"'";
				}
				if(ENDDATE!=null)
				{
					strUpdateEntity+=",";
					strUpdateEntity+="enddate='"+StringConvert.ToSqlString(ENDDATE)+"'";
				}
				if(DESCRIPTION!=null)
				{
					strUpdateEntity+=",";
					strUpdateEntity+="description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
				strUpdateEntity+=" WHERE evaluationid='"+StringConvert.ToSqlString(EVALUATIONID)+"'"; 
				try 
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strUpdateEntity);
					bUpdated=true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				bUpdated=Insert();
			}
			return bUpdated;
		}

		/// <summary>
		/// 批量更新数据库的数据
		/// </summary>
		/// <param name="dv">需要更新或增加的数据视图</param>
		/// <returns>批量更新是否成功</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bUpdated=false;
			try
			{
				// Collects the non-key names from EvaluationEnColumn.Columns that also exist in
				// the view's table; the UPDATE and INSERT passes write exactly these columns.
				ArrayList ar= new ArrayList();
				for(int i=0;i<EvaluationEnColumn.Columns.Length;i++)
				{
					//不是主键
					if(EvaluationEnColumn.Columns[i] != "evaluationid")
					{
						if(dv.Table.Columns[EvaluationEnColumn.Columns[i]] != null)
						{
							ar.Add(EvaluationEnColumn.Columns[i]);
						}
					}
				}
				
				// The modified, added and deleted passes share one transaction, which ends with
				// true only after all of them have run.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				//update the modified rows
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int a=0;a<dv.Count;a++)
				{
					// Changing RowStateFilter re-filters the same view, so dv.Count and dv[a]
					// cover only modified rows. A modified row with a blank key is skipped.
					if(dv[a]["evaluationid"].ToString().Trim().Length>0)
					{
						string strUpdateEntity="UPDATE t_evaluation SET " ;
						for(int j=0;j<ar.Count;j++)
						{
							if(j>0)strUpdateEntity+=",";
							// Every listed column is written. A blank value becomes SQL null and
							// anything else is trimmed before quoting; for example, "  " gives
							// cycle=null and " Q1 " sends Q1.
							if(dv[a][ar[j].ToString()].ToString().Trim().Length>0)
							{
								strUpdateEntity+=ar[j]+"='"+StringConvert.ToSqlString(dv[a][ar[j].ToString()].ToString().Trim())+"'";
							}
							else
							{
								strUpdateEntity+=ar[j]+"=null";
							}
						}
						strUpdateEntity+=" WHERE evaluationid='"+StringConvert.ToSqlString(dv[a]["evaluationid"].ToString())+"'";

						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strUpdateEntity);
					}
				}
				//insert the added rows
				dv.RowStateFilter = DataViewRowState.Added;
				for(int a=0;a<dv.Count;a++)
				{
					string strInsertEntity="INSERT INTO t_evaluation (evaluationid";
					for(int j=0;j<ar.Count;j++)
					{
						strInsertEntity+=",";
						strInsertEntity+=ar[j];
					}
					// An added row with an empty key gets one from NewID. It is written back into
					// the row, so the caller's table holds the key used in the INSERT. Values in
					// this pass are not trimmed.
					if(dv[a]["evaluationid"].ToString().Length==0)
					{
						dv[a]["evaluationid"] = NewID;
					}
					strInsertEntity+=") VALUES ('"+StringConvert.ToSqlString(dv[a]["evaluationid"].ToString())+"'";
					for(int j=0;j<ar.Count;j++)
					{
						strInsertEntity+=",";
						if(dv[a][ar[j].ToString()].ToString().Trim().Length>0)
						{
							strInsertEntity+="'"+StringConvert.ToSqlString(dv[a][ar[j].ToString()].ToString())+"'";
						}
						else
						{
							strInsertEntity+="null";
						}
					}
					strInsertEntity+=")";

					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strInsertEntity);
				}
				//delete the deleted rows
				dv.RowStateFilter = DataViewRowState.Deleted;
				// Under the Deleted filter each row view exposes the row's original values, so the
				// key of a removed row can still be read.
				for(int a=0;a<dv.Count;a++)
				{
					// This overwrites the object's own key; after a batch with deletions,
					// EVALUATIONID holds the last deleted id.
					IDValue = dv[a]["evaluationid"].ToString();
					// Delete catches its own exceptions and returns false. This throw turns a
					// failed or key-less delete into a failure of the whole batch.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Marks rows Unchanged and drops deleted ones, so a repeated call does not send
				// them again.
				dv.Table.AcceptChanges();
				bUpdated=true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Runs after success and failure alike, restoring the view's filter after the changes
			// above.
			dv.RowStateFilter=DataViewRowState.CurrentRows;
			return bUpdated;
		}
			

		/// <summary>
		/// 向数据存储层插入本对象.
		/// </summary>
		/// <returns>插入结果标志</returns>
		public virtual bool Insert()
		{
			bool bInserted=false;

			// The key is always replaced by NewID, so a value already in EVALUATIONID is
			// discarded. To insert with a chosen key, assign it to NewID beforehand.
			EVALUATIONID = NewID;
			string strInsertEntity="INSERT INTO t_evaluation(";
			string strInsertEntityValues=") VALUES (";
			if(EVALUATIONID!=null && EVALUATIONID.Trim().Length>0)
			{
				strInsertEntity+="evaluationid";
				strInsertEntityValues+="'"+StringConvert.ToSqlString(EVALUATIONID)+"'";
			}
			if(EVALUATIONACCOUNTID!=null && EVALUATIONACCOUNTID.Trim().Length>0)
			{
				strInsertEntity+=",";
				strInsertEntityValues+=",";
				strInsertEntity+="evaluationaccountid";
				strInsertEntityValues+="'"+StringConvert.ToSqlString(EVALUATIONACCOUNTID)+"'";
			}
			if(CYCLE!=null)
			{
				strInsertEntity+=",";
				strInsertEntityValues+=",";
				strInsertEntity+="cycle";
				strInsertEntityValues+="'"+StringConvert.ToSqlString(CYCLE)+"'";
			}
			if(STARTDATE!=null)
			{
				strInsertEntity+=",";
				strInsertEntityValues+=",";
				strInsertEntity+="startdate";
				strInsertEntityValues+="'"+StringConvert.ToSqlString(STARTDATE)+"'";
			}
			if(ENDDATE!=null)
			{
				strInsertEntity+=",";
				strInsertEntityValues+=",";
				strInsertEntity+="enddate";
				strInsertEntityValues+="'"+StringConvert.ToSqlString(ENDDATE)+"'";
			}
			if(DESCRIPTION!=null)
			{
				strInsertEntity+=",";
				strInsertEntityValues+=",";
				strInsertEntity+="description";
				strInsertEntityValues+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			strInsertEntity+=strInsertEntityValues+")";
			try 
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strInsertEntity);
				bInserted=true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			return bInserted;
		}

		/// <summary>
		/// 批量插入数据库的数据
		/// </summary>
		/// <param name="dv">需要增加的数据视图</param>
		/// <returns>批量插入是否成功</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool bInserted=false;
			try
			{				
				// Unlike UpdateRows, this list keeps the key column when the table has it.
				ArrayList ar= new ArrayList();
				for(int i=0;i<EvaluationEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[EvaluationEnColumn.Columns[i]] != null)
					{
						ar.Add(EvaluationEnColumn.Columns[i]);
					}
				}

				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				// Rows come from the view under whatever filter it has, whatever their row state.
				for(int a=0;a<dv.Count;a++)
				{
					string strInsertEntity="INSERT INTO t_evaluation (";
					for(int j=0;j<ar.Count;j++)
					{
						if(j>0)strInsertEntity+=",";
						strInsertEntity+=ar[j];
					}
					strInsertEntity+=") VALUES (";

					// A database null reads as DBNull, whose ToString is empty, so the length test
					// is what catches it. Indexing the row by the key name throws into the catch
					// if the table lacks that column.
					if(dv[a]["evaluationid"] == null || dv[a]["evaluationid"].ToString().Length==0)
					{
						dv[a]["evaluationid"] = NewID;
					}

					for(int j=0;j<ar.Count;j++)
					{
						if(j>0)strInsertEntity+=",";
						// Blank or whitespace values become SQL null; other values are passed
						// untrimmed.
						if(dv[a][ar[j].ToString()].ToString().Trim().Length>0)
						{
							strInsertEntity+="'"+StringConvert.ToSqlString(dv[a][ar[j].ToString()].ToString())+"'";
						}
						else
						{
							strInsertEntity+="null";
						}
					}
					strInsertEntity+=")";

					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strInsertEntity);
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Marks the inserted rows Unchanged so they are not treated as added again.
				dv.Table.AcceptChanges();
				bInserted=true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return bInserted;
		}
	}
}
