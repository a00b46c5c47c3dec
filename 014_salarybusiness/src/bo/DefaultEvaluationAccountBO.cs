/*
 * Maps rows of t_evaluationaccount onto a business object with five string properties and back,
 * building SQL as text and running it through DBAccessFactory.GetDBAccess(null). Retrieve, Update,
 * Insert and Delete act on one record keyed by EVALUATIONACCOUNTID, and Update falls back to
 * Insert when the key is blank. UpdateRows and InsertRows write a DataView's rows inside one
 * transaction and accept the table's changes only after a commit. Errors are caught and routed
 * through ProcessException to the logging handler that the constructor subscribes, and the methods
 * then return false, null or -1.
 */
using System;
using System.Data;
using System.Collections;
using Microsoft.VisualBasic;
using etier.db;
using salary.business.bi;
using etier.business;
using etier.util;

namespace salary.business.bo
{
	public class DefaultEvaluationAccountBO :  salary.business.bi.DefaultEvaluationAccountBI,BusinessInterface
	{
		//成员变量
		private string evaluationaccountid;
		private string accountname;
		private string cycletype;
		private string objecttype;
		private string description;

		//构造函数
		public DefaultEvaluationAccountBO()
		{
			// Subscribing here keeps businessErrorHandler non-null, so the raise in
			// ProcessException always reaches the logger instead of throwing
			// NullReferenceException.
			FireBusinessError +=new BusinessErrorEventHandler(OnFireBusinessError);
		}

		//属性封装
		public string EVALUATIONACCOUNTID
		{
			get
			{
				return evaluationaccountid;
			}
			set
			{
				evaluationaccountid=value;
			}
		}
		public string ACCOUNTNAME
		{
			get
			{
				return accountname;
			}
			set
			{
				accountname=value;
			}
		}
		public string CYCLETYPE
		{
			get
			{
				return cycletype;
			}
			set
			{
				cycletype=value;
			}
		}
		public string OBJECTTYPE
		{
			get
			{
				return objecttype;
			}
			set
			{
				objecttype=value;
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
				description=value;
			}
		}
		/// <summary>
		/// While true (the default), QueryByCondition gives the five columns Chinese display
		/// captions.
		/// </summary>
		private bool bChinese=true;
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
		/// Same field as EVALUATIONACCOUNTID; UpdateRows sets it before each Delete call.
		/// </summary>
		public string IDValue
		{
			get
			{
				return evaluationaccountid;
			}
			set
			{
				evaluationaccountid=value;
			}
		}

		/// <summary>
		/// A value assigned through NewID is returned by the next read only and then cleared; later
		/// reads ask the database for a new id for t_evaluationaccount.
		/// </summary>
		private string newid = null;

		public virtual string NewID
		{
			get
			{
				if(newid==null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_evaluationaccount");
				}
				else
				{
					string new_id = newid;
					newid = null;
					return new_id;
				}
			}
			set
			{
				newid = value;
			}
		}
		//异常处理
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Message first, operation text second; the logger only records the message.
			businessErrorHandler(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		//传递异常事件
		private event BusinessErrorEventHandler businessErrorHandler;
		public event BusinessErrorEventHandler FireBusinessError
		{
			// The accessors lock on this instance, so concurrent add and remove calls do not drop
			// handlers.
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add
			{
				businessErrorHandler+=value;
			}
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove
			{
				businessErrorHandler-=value;
			}
		}
	
		//异常日志
		protected void OnFireBusinessError(Object sender, BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}

		//检索数据集
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv = null;
			try
			{
				string strSql = "SELECT evaluationaccountid,accountname,cycletype,objecttype,description FROM t_evaluationaccount";
				if(strWhere!=null && strWhere.Length>0)
				{
					// strWhere is inserted verbatim after WHERE; null or empty selects the whole
					// table.
					strSql = strSql + " WHERE "+strWhere;
				}
				dv = DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_evaluationaccount");
				if(IsShowChineseColumnName)
				{
					dv.Table.Columns["evaluationaccountid"].Caption = "考核帐套编号";
					dv.Table.Columns["accountname"].Caption = "帐套名称";
					dv.Table.Columns["cycletype"].Caption = "周期";
					dv.Table.Columns["objecttype"].Caption = "考核对象类型";
					dv.Table.Columns["description"].Caption = "备注";
				}
			}
			catch(Exception ex)
			{
				// On failure the method returns null.
				ProcessException("检索数据集失败",ex.Message);
			}
			return dv;
		}

		//检索单条记录
		public virtual bool Retrieve()
		{
			bool blnRes=false;
			try
			{
				// Queries by the current key; when no row matches, record is null and the
				// properties keep their earlier values.
				string strSql  = "SELECT evaluationaccountid,accountname,cycletype,objecttype,description FROM t_evaluationaccount WHERE evaluationaccountid='"+StringConvert.ToSqlString(EVALUATIONACCOUNTID)+"'";
				object[] record = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(record!=null)
				{
					//设置实体属性
					EVALUATIONACCOUNTID= record[0].ToString();
					// Indexes follow the SELECT column order above and must change with it.
					ACCOUNTNAME= record[1].ToString();
					CYCLETYPE= record[2].ToString();
					OBJECTTYPE= record[3].ToString();
					DESCRIPTION= record[4].ToString();
					blnRes=true;
				}
			}
			catch(Exception ex)
			{
				ProcessException("检索单条记录失败",ex.Message);
			}
			return blnRes;
		}

		//根据条件查询记录数
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql  = "SELECT COUNT(*) FROM t_evaluationaccount";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql = strSql +" WHERE "+strWhere;
				}
				object[] record = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(record!=null)
				{
					// The count is read through its string form and parsed back, e.g. 12 gives
					// "12" and then 12.
					return Convert.ToInt32(record[0].ToString());
				}
			}
			catch(Exception ex)
			{
				ProcessException("根据条件查询记录数失败",ex.Message);
			}
			// Returned both when no record comes back and when the query throws.
			return -1;
		}

		//删除单条记录
		public virtual bool Delete()
		{
			bool blnRes=false;
			// Without a key nothing is sent and the result is false.
			if(EVALUATIONACCOUNTID!=null && EVALUATIONACCOUNTID.Length>0)
			{
				try
				{
					string strSql = "DELETE FROM t_evaluationaccount WHERE evaluationaccountid='"+StringConvert.ToSqlString(EVALUATIONACCOUNTID)+"'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					// True means the statement ran, even if no row had that key.
					blnRes = true;
				}
				catch(Exception ex)
				{
					ProcessException("删除记录失败",ex.Message);
				}
			}
			return blnRes;
		}

		//根据条件删除记录
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool blnRes=false;
			try
			{
				string strSql = "DELETE FROM t_evaluationaccount";
				if(strWhere!=null && strWhere.Length>0)
				{
					// A null or empty condition removes all rows.
					strSql = strSql + " WHERE "+ strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				blnRes = true;
			}
			catch(Exception ex)
			{
				ProcessException("根据条件删除记录失败",ex.Message);
			}
			return blnRes;
		}

		//更新记录
		public virtual bool Update()
		{
			bool blnRes=false;
			// A blank or whitespace key switches to Insert in the else branch.
			if(EVALUATIONACCOUNTID!=null && EVALUATIONACCOUNTID.Trim().Length>0)
			{
				string strSql = "UPDATE t_evaluationaccount SET ";
				// Always true inside this branch, so the key opens the SET list and later fields
				// can start with a comma.
				if(EVALUATIONACCOUNTID!=null && EVALUATIONACCOUNTID.Trim().Length>0)
				{
					strSql = strSql + "evaluationaccountid='"+StringConvert.ToSqlString(EVALUATIONACCOUNTID)+"'";
				}
				// Null properties are omitted and keep their stored values, while empty strings
				// are written as ''.
				if(ACCOUNTNAME!=null)
				{
					strSql = strSql + ",";
					strSql = strSql + "accountname='"+StringConvert.ToSqlString(ACCOUNTNAME)+"'";
				}
				if(CYCLETYPE!=null)
				{
					strSql = strSql + ",";
					strSql = strSql + "cycletype='"+StringConvert.ToSqlString(CYCLETYPE)+"'";
				}
				if(OBJECTTYPE!=null)
				{
					strSql = strSql + ",";
					strSql = strSql + "objecttype='"+StringConvert.ToSqlString(OBJECTTYPE)+"'";
				}
				if(DESCRIPTION!=null)
				{
					strSql = strSql + ",";
					strSql = strSql + "description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
				// With key "3" and DESCRIPTION "x" set, this builds UPDATE t_evaluationaccount SET
				// evaluationaccountid='3',description='x' WHERE evaluationaccountid='3'.
				strSql = strSql + " WHERE evaluationaccountid='"+StringConvert.ToSqlString(EVALUATIONACCOUNTID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					blnRes = true;
				}
				catch(Exception ex)
				{
					ProcessException("更新记录失败",ex.Message);
				}
			}
			else
			{
				blnRes = Insert();
			}
			return blnRes;
		}

		//更新多条记录
		public virtual bool UpdateRows(DataView dv)
		{
			bool blnRes = false;
			try
			{
				ArrayList alColumnName = new ArrayList();
				for(int i=0;i<EvaluationAccountEnColumn.Columns.Length;i++)
				{
					// The key column is left out of the list, so UPDATE never rewrites it and
					// INSERT adds it explicitly.
					if(EvaluationAccountEnColumn.Columns[i]!="evaluationaccountid" && dv.Table.Columns[EvaluationAccountEnColumn.Columns[i]] != null)
					{
						alColumnName.Add(EvaluationAccountEnColumn.Columns[i]);
					}
				}
				// The update, insert and delete passes share one transaction and are rolled back
				// together in the catch.
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				for(int i=0;i<dv.Count;i++)
				{
					// Changed rows with a blank key are skipped.
					if(dv[i]["evaluationaccountid"].ToString().Trim().Length>0)
					{
						string strSql = "UPDATE t_evaluationaccount SET ";
						for(int j=0;j<alColumnName.Count;j++)
						{
							if(j>0){strSql = strSql +",";}
							// Blank cells are stored as null, and other values are trimmed before
							// quoting.
							if(dv[i][alColumnName[j].ToString()].ToString().Trim().Length==0)
								strSql = strSql+alColumnName[j]+"=null";
							else
								strSql = strSql + alColumnName[j]+"='"+StringConvert.ToSqlString(dv[i][alColumnName[j].ToString()].ToString().Trim())+"'";
						}
						strSql = strSql + " WHERE evaluationaccountid='"+StringConvert.ToSqlString(dv[i]["evaluationaccountid"].ToString())+"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				dv.RowStateFilter = DataViewRowState.Added;
				for(int i=0;i<dv.Count;i++)
				{
					// The key is always the first column, so each further column is preceded by a
					// comma with no j>0 test.
					string strSql = "INSERT INTO t_evaluationaccount (evaluationaccountid";
					for(int j=0;j<alColumnName.Count;j++)
					{
						strSql = strSql +",";
						strSql = strSql+ alColumnName[j];
					}
					// A missing key is filled from NewID and stored back into the row before it is
					// quoted into VALUES.
					if(dv[i]["evaluationaccountid"].ToString().Length==0)
						dv[i]["evaluationaccountid"] = NewID;
					strSql = strSql + ") VALUES ('"+ StringConvert.ToSqlString(dv[i]["evaluationaccountid"].ToString()) +"'";
					for(int j=0;j<alColumnName.Count;j++)
					{
						strSql = strSql +",";
						if(dv[i][alColumnName[j].ToString()].ToString().Trim().Length==0)
							strSql = strSql+"null";
						else
							strSql = strSql +"'"+StringConvert.ToSqlString(dv[i][alColumnName[j].ToString()].ToString())+"'";
					}
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				// Deleted rows go through Delete one at a time, using IDValue to pass the key.
				dv.RowStateFilter = DataViewRowState.Deleted;
				for(int i=0;i<dv.Count;i++)
				{
					IDValue = dv[i]["evaluationaccountid"].ToString();
					// A failed Delete is turned into an exception so the whole batch rolls back.
					if(!Delete()) throw new Exception("删除记录失败");
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Accepting changes after the commit clears the Modified, Added and Deleted
				// states; after a rollback they remain for a retry.
				dv.Table.AcceptChanges();
				blnRes = true;
			}
			catch(Exception ex)
			{
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",ex.Message);
			}
			// The filter is reset to current rows whether the batch succeeded or not.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return blnRes;
		}

		//插入记录
		public virtual bool Insert()
		{
			bool blnRes=false;

			// Insert always takes a fresh key from NewID, replacing whatever key the object held.
			EVALUATIONACCOUNTID = NewID;
			string strPartSql1="INSERT INTO t_evaluationaccount(";
			string strPartSql2=") VALUES (";
			// Only a non-blank key is written. The later fields still prepend a comma, so they
			// rely on this clause being present.
			if(EVALUATIONACCOUNTID!=null && EVALUATIONACCOUNTID.Trim().Length>0)
			{
				strPartSql1=strPartSql1+"evaluationaccountid";
				strPartSql2=strPartSql2+"'"+StringConvert.ToSqlString(EVALUATIONACCOUNTID)+"'";
			}
			if(ACCOUNTNAME!=null)
			{
				strPartSql1=strPartSql1+",";
				strPartSql2=strPartSql2+",";
				strPartSql1=strPartSql1+"accountname";
				strPartSql2=strPartSql2+"'"+StringConvert.ToSqlString(ACCOUNTNAME)+"'";
			}
			if(CYCLETYPE!=null)
			{
				strPartSql1=strPartSql1+",";
				strPartSql2=strPartSql2+",";
				strPartSql1=strPartSql1+"cycletype";
				strPartSql2=strPartSql2+"'"+StringConvert.ToSqlString(CYCLETYPE)+"'";
			}
			if(OBJECTTYPE!=null)
			{
				strPartSql1=strPartSql1+",";
				strPartSql2=strPartSql2+",";
				strPartSql1=strPartSql1+"objecttype";
				strPartSql2=strPartSql2+"'"+StringConvert.ToSqlString(OBJECTTYPE)+"'";
			}
			if(DESCRIPTION!=null)
			{
				strPartSql1=strPartSql1+",";
				strPartSql2=strPartSql2+",";
				strPartSql1=strPartSql1+"description";
				strPartSql2=strPartSql2+"'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
			// With new key "8" and ACCOUNTNAME "A" this yields INSERT INTO
			// t_evaluationaccount(evaluationaccountid,accountname) VALUES ('8','A').
			string strSql = strPartSql1+strPartSql2+")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				blnRes = true;
			}
			catch(Exception ex)
			{
				ProcessException("插入记录失败",ex.Message);
			}
			return blnRes;
		}

		//新增多条记录
		public virtual bool InsertRows(DataView dv)
		{
			bool blnRes = false;
			try
			{
				ArrayList alColumnName = new ArrayList();
				// Unlike UpdateRows, the key column stays in this list, so it is written from the
				// row like any other field.
				for(int i=0;i<EvaluationAccountEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[EvaluationAccountEnColumn.Columns[i]] != null)
					{
						alColumnName.Add(EvaluationAccountEnColumn.Columns[i]);
					}
				}
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				// Inserts every row the view currently shows, regardless of its row state.
				for(int i=0;i<dv.Count;i++)
				{
					string strSql = "INSERT INTO t_evaluationaccount (";
					for(int j=0;j<alColumnName.Count;j++)
					{
						if(j>0){strSql = strSql +",";}
						strSql = strSql+ alColumnName[j];
					}
					strSql = strSql + ") VALUES (";
					// An empty key is replaced by NewID and saved into the row before the values
					// are read.
					if(dv[i]["evaluationaccountid"]==null || dv[i]["evaluationaccountid"].ToString().Length==0)
						dv[i]["evaluationaccountid"] = NewID;
					for(int j=0;j<alColumnName.Count;j++)
					{
						if(j>0){strSql = strSql +",";}
						// Blank cells become SQL null, and non-blank values are quoted without
						// trimming.
						if(dv[i][alColumnName[j].ToString()].ToString().Trim().Length==0)
							strSql = strSql+"null";
						else
							strSql = strSql +"'"+StringConvert.ToSqlString(dv[i][alColumnName[j].ToString()].ToString())+"'";
					}
					strSql = strSql + ")";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				}
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				dv.Table.AcceptChanges();
				blnRes = true;
			}
			catch(Exception ex)
			{
				// Rolls back every insert of the batch and leaves the row states unaccepted.
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",ex.Message);
			}
			return blnRes;
		}
	}
}
