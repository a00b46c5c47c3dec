/*
 * Maps one row of t_evaluationdetail onto seven string properties and reads or writes it through
 * DBAccessFactory.GetDBAccess(null) with SQL built as text. The key is EVALUATIONDETAILID, which
 * IDValue also reads and writes; EVALUATIONID is an ordinary column here. Retrieve, Delete and
 * Update act on that key, and Update hands off to Insert when the key is blank. UpdateRows and
 * InsertRows apply a DataView's rows inside one transaction. Failures inside the try blocks are
 * reported through ProcessException, which raises FireBusinessError, and the constructor
 * subscribes a handler that logs the message.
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
	/// defaultevaluationdetail 的摘要说明。
	/// </summary>
	public class DefaultEvaluationDetailBO:DefaultEvaluationDetailBI,BusinessInterface,BaseBI 
	{
		//业务参数
		//业务参数
		private string evaluationdetailid = null; //考核明细编号

		/// <summary>
		/// Here this is a plain column, not the key. A null or whitespace-only value is left out of
		/// UPDATE and INSERT.
		/// </summary>
		private string evaluationid = null; //考核编号

		private string evaluationdate = null; //考核日期

		private string objectid = null; //对象编号

		private string itemname = null; //项目名称

		/// <summary>
		/// Like evaluationid, a null or whitespace-only value leaves this column out of UPDATE and
		/// INSERT. Evaluationdate, objectid, itemname and description are skipped only when null.
		/// </summary>
		private string pelevelvalue = null; //考核值

		private string description = null; //备注

		/// <summary>
		/// Consumed once by NewID and then cleared.
		/// </summary>
		private string newid = null; //新ID号
		/// <summary>
		/// 业务错误的触发事件。
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError; 

		/// <summary>
		/// When true, QueryByCondition replaces the column captions with Chinese labels.
		/// </summary>
		private bool bChinese = true; //显示中文列名

		/// <summary>
		/// Without this subscription FireBusinessError would be null and ProcessException's raise
		/// would throw.
		/// </summary>
		public DefaultEvaluationDetailBO()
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
			// The message is the first argument to BusinessErrorEventArgs and the operation text
			// the second.
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}

		/// <summary>
		/// 响应基本的错误信息处理动作（DefaultBO的处理动作就是调用Log类记录日志）。
		/// </summary>
		/// <param name="sender">事件的发生者。</param>
		/// <param name="e">错误信息的封装类。</param>
		protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e)
		{
			// The default handler writes only ErrMsg; other subscribers can read the operation
			// text from e.
			Log.AddLog(e.ErrMsg);
		}

		/// <summary>
		/// 考核明细编号
		/// </summary>
		public string EVALUATIONDETAILID
		{
			get
			{
				return evaluationdetailid;
			}
			set 
			{
				evaluationdetailid = value;
			}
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
		/// 考核日期
		/// </summary>
		public string EVALUATIONDATE
		{
			get
			{
				return evaluationdate;
			}
			set 
			{
				evaluationdate = value;
			}
		}

		/// <summary>
		/// 对象编号
		/// </summary>
		public string OBJECTID
		{
			get
			{
				return objectid;
			}
			set 
			{
				objectid = value;
			}
		}

		/// <summary>
		/// 项目名称
		/// </summary>
		public string ITEMNAME
		{
			get
			{
				return itemname;
			}
			set 
			{
				itemname = value;
			}
		}

		/// <summary>
		/// 考核值
		/// </summary>
		public string PELEVELVALUE
		{
			get
			{
				return pelevelvalue;
			}
			set 
			{
				pelevelvalue = value;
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
		/// Aliases evaluationdetailid, the key, not evaluationid; UpdateRows sets it before each
		/// Delete.
		/// </summary>
		public string IDValue
		{
			get
			{
				return evaluationdetailid;
			}
			set
			{
				evaluationdetailid = value;
			}
		}
		
		public virtual string NewID
		{
			get
			{
				// When newid is null, a new id for t_evaluationdetail comes from the database
				// layer. Otherwise the stored value is returned and cleared. Example: after NewID
				// = "D3", two reads give "D3" and then a generated id.
				if(newid==null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_evaluationdetail");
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
				string strGetStudentByCondition="SELECT evaluationdetailid,evaluationid,evaluationdate,objectid,itemname,pelevelvalue,description "+
					"FROM t_evaluationdetail";
				// A null or empty strWhere returns every detail row; any other text is appended
				// after WHERE as given.
				if(strWhere!=null&&strWhere.Length>0) 
				{
					strGetStudentByCondition+=" WHERE "+strWhere;
				}

				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strGetStudentByCondition,"t_evaluationdetail");
				// Each caption lookup uses a name from the SELECT list. A missing name makes the
				// indexer return null and the assignment throw, so the method returns null.
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["evaluationdetailid"].Caption="考核明细编号";
					dv.Table.Columns["evaluationid"].Caption="考核编号";
					dv.Table.Columns["evaluationdate"].Caption="考核日期";
					dv.Table.Columns["objectid"].Caption="对象编号";
					dv.Table.Columns["itemname"].Caption="项目名称";
					dv.Table.Columns["pelevelvalue"].Caption="考核值";
					dv.Table.Columns["description"].Caption="备注";
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索数据集失败",ex.Message);
			}
			// Null whenever the query or captioning failed.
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
				string strGetStudentByIndex="SELECT evaluationdetailid,evaluationid,evaluationdate,objectid,itemname,pelevelvalue,description "+
					"FROM t_evaluationdetail "+
					"WHERE evaluationdetailid='"+StringConvert.ToSqlString(EVALUATIONDETAILID)+"'"; 

				object[] values =	DBAccessFactory.GetDBAccess(null)	.QueryOneRecord(strGetStudentByIndex);
				// Requires EVALUATIONDETAILID to be set. All seven properties are overwritten in
				// SELECT order only when a record comes back; otherwise they keep their values and
				// the result is false.
				if(values!=null)
				{
					EVALUATIONDETAILID = values[0].ToString();
					EVALUATIONID = values[1].ToString();
					EVALUATIONDATE = values[2].ToString();
					OBJECTID = values[3].ToString();
					ITEMNAME = values[4].ToString();
					PELEVELVALUE = values[5].ToString();
					DESCRIPTION = values[6].ToString();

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
				string	strGetStudentCount="SELECT COUNT(*) FROM t_evaluationdetail";
				if(strWhere!=null && strWhere.Length>0 )
				{
					strGetStudentCount+=" WHERE "+strWhere;
				}
				object[] objCount = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strGetStudentCount);
				if(objCount!=null)
				{
					// Converts the first field of the one returned row to int. The -1 below marks
					// failure or a missing row, distinct from a count of 0.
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
			// Returns false without any SQL when the key is null or zero-length; whitespace is not
			// trimmed, so "  " still issues the DELETE.
			bool bDeleted=false;
			//检测完整性，如果key==null就返回false.
			if(EVALUATIONDETAILID!=null&&EVALUATIONDETAILID.Length>0) 
			{
				try 
				{
					string strDeleteEntity="DELETE FROM t_evaluationdetail WHERE evaluationdetailid='"+StringConvert.ToSqlString(EVALUATIONDETAILID)+"'"; 

					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strDeleteEntity);
					// Set when the statement executes without exception, even if no row matched.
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
				// No WHERE clause is added for a null or empty strWhere, so the whole
				// t_evaluationdetail table is emptied.
				string strDeleteEntity="DELETE FROM t_evaluationdetail";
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
			// A key with non-space text updates that row; a blank key routes to Insert, which
			// takes a fresh key from NewID.
			bool bUpdated=false;
			//检测完整性，如果key==null就返回false.
			if(EVALUATIONDETAILID!=null && EVALUATIONDETAILID.Trim().Length>0)
			{
				// The key is the first assignment in SET, so every optional column after it can
				// start with a comma. Columns whose property is skipped keep their stored values.
				// Example: with the key and ITEMNAME set but PELEVELVALUE "  ", only
				// evaluationdetailid and itemname are assigned.
				string strUpdateEntity="UPDATE t_evaluationdetail SET " ;
				if(EVALUATIONDETAILID!=null && EVALUATIONDETAILID.Trim().Length>0)
				{
					strUpdateEntity+="evaluationdetailid='"+StringConvert.ToSqlString(EVALUATIONDETAILID)+"'";
				}
				if(EVALUATIONID!=null && EVALUATIONID.Trim().Length>0)
				{
					strUpdateEntity+=",";
					strUpdateEntity+="evaluationid='"+StringConvert.ToSqlString(EVALUATIONID)+"'";
				}
				if(EVALUATIONDATE!=null)
				{
					strUpdateEntity+=",";
					strUpdateEntity+="evaluationdate='"+StringConvert.ToSqlString(EVALUATIONDATE)+"'";
				}
				if(OBJECTID!=null)
				{
					strUpdateEntity+=",";
					strUpdateEntity+="objectid='"+StringConvert.ToSqlString(OBJECTID)+"'";
				}
				if(ITEMNAME!=null)
				{
					strUpdateEntity+=",";
					strUpdateEntity+="itemname='"+StringConvert.ToSqlString(ITEMNAME)+"'";
				}
				if(PELEVELVALUE!=null && PELEVELVALUE.Trim().Length>0)
				{
					strUpdateEntity+=",";
					strUpdateEntity+="pelevelvalue='"+StringConvert.ToSqlString(PELEVELVALUE)+"'";
				}
				if(DESCRIPTION!=null)
				{
					strUpdateEntity+=",";
					strUpdateEntity+="description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
				strUpdateEntity+=" WHERE evaluationdetailid='"+StringConvert.ToSqlString(EVALUATIONDETAILID)+"'"; 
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
				// Holds the non-key names from EvaluationDetailEnColumn.Columns that exist in the
				// view's table; only these columns are written by the UPDATE and INSERT passes.
				ArrayList ar= new ArrayList();
				for(int i=0;i<EvaluationDetailEnColumn.Columns.Length;i++)
				{
					//不是主键
					if(EvaluationDetailEnColumn.Columns[i] != "evaluationdetailid")
					{
						if(dv.Table.Columns[EvaluationDetailEnColumn.Columns[i]] != null)
						{
							ar.Add(EvaluationDetailEnColumn.Columns[i]);
						}
					}
				}
				
				// Updates, inserts and deletes run in one transaction, closed with true only if
				// all three passes finish.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				//update the modified rows
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				// The view now shows only modified rows, so the loop bounds follow the filter. A
				// row with a blank key is skipped.
				for(int a=0;a<dv.Count;a++)
				{
					if(dv[a]["evaluationdetailid"].ToString().Trim().Length>0)
					{
						string strUpdateEntity="UPDATE t_evaluationdetail SET " ;
						for(int j=0;j<ar.Count;j++)
						{
							if(j>0)strUpdateEntity+=",";
							// Each listed column is assigned: a blank value becomes null and other
							// values are trimmed, so a pelevelvalue of " 80 " is sent as 80.
							if(dv[a][ar[j].ToString()].ToString().Trim().Length>0)
							{
								strUpdateEntity+=ar[j]+"='"+StringConvert.ToSqlString(dv[a][ar[j].ToString()].ToString().Trim())+"'";
							}
							else
							{
								strUpdateEntity+=ar[j]+"=null";
							}
						}
						strUpdateEntity+=" WHERE evaluationdetailid='"+StringConvert.ToSqlString(dv[a]["evaluationdetailid"].ToString())+"'";

						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strUpdateEntity);
					}
				}
				//insert the added rows
				dv.RowStateFilter = DataViewRowState.Added;
				// Each added row gets an INSERT listing the key first and then the same columns;
				// values here are quoted without trimming.
				for(int a=0;a<dv.Count;a++)
				{
					string strInsertEntity="INSERT INTO t_evaluationdetail (evaluationdetailid";
					for(int j=0;j<ar.Count;j++)
					{
						strInsertEntity+=",";
						strInsertEntity+=ar[j];
					}
					// An empty key is filled from NewID and stored back into the DataRow before
					// the INSERT text uses it.
					if(dv[a]["evaluationdetailid"].ToString().Length==0)
					{
						dv[a]["evaluationdetailid"] = NewID;
					}
					strInsertEntity+=") VALUES ('"+StringConvert.ToSqlString(dv[a]["evaluationdetailid"].ToString())+"'";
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
				// Deleted rows expose their original values through this filtered view, which
				// keeps their keys readable.
				for(int a=0;a<dv.Count;a++)
				{
					// Setting IDValue changes this object's key, so the last deleted id remains in
					// EVALUATIONDETAILID afterwards.
					IDValue = dv[a]["evaluationdetailid"].ToString();
					// Delete reports its own errors and returns false instead of throwing, so this
					// throw is needed for the catch below to end the transaction with false.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Clears the row states so the same changes are not applied twice.
				dv.Table.AcceptChanges();
				bUpdated=true;
			}
			catch(Exception ex)
			{
				// Any failure in the passes ends the transaction with false instead of true.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// Always restores the view to current rows, whether or not the batch succeeded.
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

			// NewID always replaces the key here, so a key set beforehand is lost unless it was
			// assigned to NewID instead.
			EVALUATIONDETAILID = NewID;
			string strInsertEntity="INSERT INTO t_evaluationdetail(";
			string strInsertEntityValues=") VALUES (";
			// Column and value lists are built in step, with the key first and each later column
			// prefixed by a comma in both.
			if(EVALUATIONDETAILID!=null && EVALUATIONDETAILID.Trim().Length>0)
			{
				strInsertEntity+="evaluationdetailid";
				strInsertEntityValues+="'"+StringConvert.ToSqlString(EVALUATIONDETAILID)+"'";
			}
			if(EVALUATIONID!=null && EVALUATIONID.Trim().Length>0)
			{
				strInsertEntity+=",";
				strInsertEntityValues+=",";
				strInsertEntity+="evaluationid";
				strInsertEntityValues+="'"+StringConvert.ToSqlString(EVALUATIONID)+"'";
			}
			if(EVALUATIONDATE!=null)
			{
				strInsertEntity+=",";
				strInsertEntityValues+=",";
				strInsertEntity+="evaluationdate";
				strInsertEntityValues+="'"+StringConvert.ToSqlString(EVALUATIONDATE)+"'";
			}
			if(OBJECTID!=null)
			{
				strInsertEntity+=",";
				strInsertEntityValues+=",";
				strInsertEntity+="objectid";
				strInsertEntityValues+="'"+StringConvert.ToSqlString(OBJECTID)+"'";
			}
			if(ITEMNAME!=null)
			{
				strInsertEntity+=",";
				strInsertEntityValues+=",";
				strInsertEntity+="itemname";
				strInsertEntityValues+="'"+StringConvert.ToSqlString(ITEMNAME)+"'";
			}
			if(PELEVELVALUE!=null && PELEVELVALUE.Trim().Length>0)
			{
				strInsertEntity+=",";
				strInsertEntityValues+=",";
				strInsertEntity+="pelevelvalue";
				strInsertEntityValues+="'"+StringConvert.ToSqlString(PELEVELVALUE)+"'";
			}
			if(DESCRIPTION!=null)
			{
				strInsertEntity+=",";
				strInsertEntityValues+=",";
				strInsertEntity+="description";
				strInsertEntityValues+="'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			// Joins the two lists into INSERT INTO t_evaluationdetail(cols) VALUES (vals).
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
				// The key column is kept in this list when the table has it, unlike in UpdateRows.
				ArrayList ar= new ArrayList();
				for(int i=0;i<EvaluationDetailEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[EvaluationDetailEnColumn.Columns[i]] != null)
					{
						ar.Add(EvaluationDetailEnColumn.Columns[i]);
					}
				}

				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				// Every row visible through the view's current filter is inserted, whatever its
				// row state.
				for(int a=0;a<dv.Count;a++)
				{
					string strInsertEntity="INSERT INTO t_evaluationdetail (";
					for(int j=0;j<ar.Count;j++)
					{
						if(j>0)strInsertEntity+=",";
						strInsertEntity+=ar[j];
					}
					strInsertEntity+=") VALUES (";

					// Database nulls come back as DBNull, which turns into an empty string, so the
					// length check triggers NewID. The table must contain evaluationdetailid, or
					// indexing by it throws.
					if(dv[a]["evaluationdetailid"] == null || dv[a]["evaluationdetailid"].ToString().Length==0)
					{
						dv[a]["evaluationdetailid"] = NewID;
					}

					for(int j=0;j<ar.Count;j++)
					{
						if(j>0)strInsertEntity+=",";
						// Whitespace-only or empty values are written as null; others go through
						// ToSqlString as they are.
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
				// Accepting changes marks the inserted rows Unchanged.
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
