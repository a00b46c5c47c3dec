/*
 * Maps one t_activityinfo row onto four string properties and reads and writes that table by
 * building SQL text and running it through DBAccessFactory.GetDBAccess(). The single-record
 * methods (Retrieve, Delete, Update, Insert) key on ACTIVITYINFOID, and Update falls back to
 * Insert when that key is blank. The bulk methods take a DataView, keep the names from
 * ActivityInfoEnColumn.Columns that the view's table has, and run their statements between
 * BeginTransaction and EndTransaction. Caught failures go to ProcessException, which raises
 * FireBusinessError; the handler attached in the constructor logs the message, and the method
 * returns null, false or -1.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using etier.util;
using etier.business;
using etier.business.common;
using hr.business.bi;
using etier.db;

namespace hr.business.bo
{
	///<summary>
	/// 表活动信息的业务对象
	///</summary>
	public class DefaultActivityInfoBO : DefaultActivityInfoBI
	{
		///<summary>
		/// 动作信息编号
		///</summary>
		private string activityinfoid;
		///<summary>
		/// 动作编号
		///</summary>
		private string activityid;
		///<summary>
		/// 主管权限
		///</summary>
		private string canaccessbymanager;
		///<summary>
		/// 上级主管权限
		///</summary>
		private string canaccessbyparentmanager;

		///<summary>
		/// 业务错误事件
		///</summary>
		public event BusinessErrorEventHandler FireBusinessError;

		#region 构造函数

		///<summary>
		/// 构造函数
		///</summary>
		public DefaultActivityInfoBO() 
		{
			// Attaching a handler here keeps FireBusinessError non-null, so the direct invocation
			// in ProcessException does not throw NullReferenceException when no outside code has
			// subscribed.
			FireBusinessError += new BusinessErrorEventHandler(OnFireBusinessError);
		}

		///<summary>
		/// 异常处理
		///</summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			// Raises the event synchronously, so every subscribed handler runs before the calling
			// method returns its failure value.
			FireBusinessError(this,new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}

		///<summary>
		///只是记录日志，如果需要抛出一个异常，请从此方法中抛出
		///</summary>
		protected void OnFireBusinessError(object sender, BusinessErrorEventArgs e) 
		{
			// Only the error text is logged; the operation description carried in the event args
			// is not written.
			Log.AddLog(e.ErrMsg);
		}
		#endregion

		#region 属性

		///<summary>
		/// 动作信息编号
		///</summary>
		public string ACTIVITYINFOID 
		{
			get 
			{
				return activityinfoid;
			}

			set
			{
				activityinfoid = value;
			}
		}

		///<summary>
		/// 动作编号
		///</summary>
		public string ACTIVITYID 
		{
			get 
			{
				return activityid;
			}

			set
			{
				activityid = value;
			}
		}

		///<summary>
		/// 主管权限
		///</summary>
		public string CANACCESSBYMANAGER 
		{
			get 
			{
				return canaccessbymanager;
			}

			set
			{
				canaccessbymanager = value;
			}
		}

		///<summary>
		/// 上级主管权限
		///</summary>
		public string CANACCESSBYPARENTMANAGER 
		{
			get 
			{
				return canaccessbyparentmanager;
			}

			set
			{
				canaccessbyparentmanager = value;
			}
		}

		
		///<summary>
		///是否显示中文列名，默认显示中文列名
		///</summary>
		private bool bChinese=true;
		/// <summary>
		/// Affects only the Caption that QueryByCondition sets on each column; ColumnName stays the
		/// database name, so code that indexes rows by column name works either way.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			get {return bChinese;}
			set {bChinese=value;}
		}


		///<summary>
		///获取或者设置IDValue，实现BaseBI
		///</summary>
		public string IDValue
		{
			// Shares its field with ACTIVITYINFOID, which lets UpdateRows point Delete at a row's
			// key.
			get {return activityinfoid;}
			set {activityinfoid=value;}
		}

		private string newid=null;
		///<summary>
		///获取插入一条新纪录时的最新编号
		///</summary>
		public virtual string NewID
		{
			get
			{
				// A value assigned to NewID is handed out once and then cleared: after NewID="A1",
				// the first read returns "A1" and the next read asks GetNewId("t_activityinfo").
				if(newid==null)
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_activityinfo");
				}
				else
				{
					string temp=newid;
					newid=null;
					return temp;
				}
			}
			set{newid=value;}
		}
		#endregion

		#region 函数

		///<summary>
		///按照指定条件查询数据库，返回DataView对象
		///</summary>	
		public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv=null;
			try
			{
				string strSql="SELECT activityinfoid,activityid,canaccessbymanager,canaccessbyparentmanager FROM t_activityinfo";
				// A null or empty strWhere selects the whole table; any other text is appended
				// after WHERE unchanged, so it must be valid SQL for this table.
				if(strWhere!=null && strWhere.Length!=0) //检查是否需要WHERE从句
				{
					strSql+=" WHERE "+strWhere;
				}	
				dv=DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_activityinfo");
				if(IsShowChineseColumnName)//显示中文列名
				{
					dv.Table.Columns["activityinfoid"].Caption="动作信息编号";
					dv.Table.Columns["activityid"].Caption="动作编号";
					dv.Table.Columns["canaccessbymanager"].Caption="主管权限";
					dv.Table.Columns["canaccessbyparentmanager"].Caption="上级主管权限";
				}	
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			// Stays null if the query or the caption step throws, so callers should check it
			// before use.
			return dv;
		}

		///<summary>		
		///从数据库中获取一条单条记录，对象的单元属性是依据主键确定的
		///</summary>
		///<returns>是否检索到一条单条记录</returns>
		public virtual bool Retrieve()
		{
			bool bRes=false;
			try
			{
				// Looks up the row by the current ACTIVITYINFOID, which must be set before the
				// call.
				string strSql="SELECT activityinfoid,activityid,canaccessbymanager,canaccessbyparentmanager FROM t_activityinfo WHERE activityinfoid='"+StringConvert.ToSqlString(ACTIVITYINFOID)+"'";
				object[] objs=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(objs!=null)//找到一条匹配记录
				{
					// Values are read by position in the SELECT list; a database NULL becomes an
					// empty string through DBNull.ToString().
					ACTIVITYINFOID=objs[0].ToString();
					ACTIVITYID=objs[1].ToString();
					CANACCESSBYMANAGER=objs[2].ToString();
					CANACCESSBYPARENTMANAGER=objs[3].ToString();
					bRes=true;
				}
			}
			catch(Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			// False both when no row matches and when an error was logged; in either case the
			// properties keep their earlier values.
			return bRes;
		}

		///<summary>
		///按照指定条件统计数据库，返回int对象
		///</summary>	
		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM t_activityinfo";
				if(strWhere!=null && strWhere.Length!=0) //检查是否需要WHERE从句
				{
					strSql+=" WHERE "+strWhere;
				}	
				object[] temp=DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if(temp!=null)
				{
					return Convert.ToInt32(temp[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			// Reached when the query fails or returns no record, so -1 separates an error from a
			// real count of 0.
			return -1;
		}
		///<summary>
		///删除一条记录, 对象的单元属性是依据主键确定的
		///</summary>
		///<returns>成功返回true</returns>
		public virtual bool Delete()
		{
			bool bRes = false;
			// With a null or empty key nothing is sent to the database, and false is returned
			// without raising FireBusinessError.
			if(ACTIVITYINFOID!=null && ACTIVITYINFOID.Length!=0)
			{			
				try
				{
					string strSql="DELETE FROM t_activityinfo WHERE activityinfoid='"+StringConvert.ToSqlString(ACTIVITYINFOID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bRes = true;
				}
				catch(Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return bRes;
		}

		///<summary>
		///按照条件删除表活动信息数据库中的记录, 用户自己保证数据的完整性
		///</summary>
		///<returns>成功返回true</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bRes = false;
			try
			{
				string strSql="DELETE FROM t_activityinfo";
				// When strWhere is null or empty the statement has no WHERE and removes every row
				// of t_activityinfo.
				if(strWhere!=null && strWhere.Length!=0) //检查是否需要WHERE从句
				{
					strSql+=" WHERE "+strWhere;
				}	
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				bRes = true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return bRes;
		}


		///<summary>
		///如果对象的主键为空，向数据库中插入一条记录
		///否则，更新表活动信息对象对应的数据库中的记录,对象的单元属性是依据主键确定的
		///</summary>
		///<returns>执行成功返回true</returns>
		public virtual bool Update()
		{
			bool bRes=false;	
			// A key that is null or only whitespace means the object has no row yet, so the else
			// branch inserts instead.
			if(ACTIVITYINFOID!=null && ACTIVITYINFOID.Trim().Length!=0)
			{
				string strSql="UPDATE t_activityinfo SET ";
				if(ACTIVITYINFOID!=null && ACTIVITYINFOID.Trim().Length!=0)
				{
					// The key is always the first SET item, written back as its own value, so each
					// later column can start with a comma without checking what came before.
					strSql+="activityinfoid='"+StringConvert.ToSqlString(ACTIVITYINFOID)+"'";
				}
				if(ACTIVITYID!=null && ACTIVITYID.Trim().Length!=0)
				{
					strSql+=",";
					strSql+="activityid='"+StringConvert.ToSqlString(ACTIVITYID)+"'";
				}
				// Unlike ACTIVITYID, these two are skipped only when null. With ACTIVITYID null,
				// CANACCESSBYMANAGER "1" and the parent field null, only activityinfoid and
				// canaccessbymanager are set.
				if(CANACCESSBYMANAGER!=null)
				{
					strSql+=",";
					strSql+="canaccessbymanager='"+StringConvert.ToSqlString(CANACCESSBYMANAGER)+"'";
				}
				if(CANACCESSBYPARENTMANAGER!=null)
				{
					strSql+=",";
					strSql+="canaccessbyparentmanager='"+StringConvert.ToSqlString(CANACCESSBYPARENTMANAGER)+"'";
				}
				strSql+=" WHERE activityinfoid='"+StringConvert.ToSqlString(ACTIVITYINFOID)+"'";
				try
				{						
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					bRes=true;
				}
				catch(Exception e)
				{
					ProcessException("更新记录失败",e.Message);	
				}
			}
			else
			{
				// Insert assigns a fresh key to ACTIVITYINFOID, so after success the object refers
				// to the stored row.
				bRes=Insert();
			}
			return bRes;
		}

		///<summary>
		///更新多条记录
		///</summary>
		///<returns>执行成功返回true</returns>
		public virtual bool UpdateRows(DataView dv) 
		{
			bool bRes=false;				
			try
			{			
				ArrayList alColumns=new ArrayList();
				// DataColumnCollection's string indexer returns null for a missing name, so
				// columns the view lacks are left out; the rest keep ActivityInfoEnColumn.Columns
				// order.
				for(int i=0;i<ActivityInfoEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[ActivityInfoEnColumn.Columns[i]]!=null)
					{
						alColumns.Add(ActivityInfoEnColumn.Columns[i]);
					}
				}
				// Any exception from here on goes to the catch, which calls EndTransaction(false)
				// so no part of the batch is committed.
				DBAccessFactory.GetDBAccess().BeginTransaction();
				//处理更新过的行
				dv.RowStateFilter=DataViewRowState.ModifiedCurrent;
				// Under ModifiedCurrent, dv.Count and dv[i] cover only edited rows; an edited row
				// whose key is blank is skipped.
				for(int i=0;i<dv.Count;i++)
				{
					if(dv[i]["activityinfoid"].ToString().Trim().Length!=0)
					{
						string strSql="UPDATE t_activityinfo SET ";
						for(int j=0;j<alColumns.Count;j++)
						{
							if(j>0)
							{
								strSql+=",";
							}					
							// A value that is empty after Trim is written as SQL null; any other
							// value is trimmed before it is quoted.
							if(dv[i][alColumns[j].ToString()].ToString().Trim().Length==0)	
							{
								strSql+=alColumns[j]+"=null";
							}
							else
							{
								strSql+=alColumns[j]+"='"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString().Trim())+"'";
							}
						}
						strSql+=" WHERE activityinfoid='"+StringConvert.ToSqlString(dv[i]["activityinfoid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
					}
				}	
				//处理新增过的行				
				dv.RowStateFilter=DataViewRowState.Added;
				// The view now shows only added rows, and each one becomes a single INSERT over
				// the same column list.
				for(int i=0;i<dv.Count;i++)
				{					
					string strSql="INSERT INTO t_activityinfo (";
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}
						strSql+=alColumns[j];
					}
					strSql+=") VALUES (";
					// A missing key is filled from NewID and written back into the row, which
					// stays Added, so the caller's view keeps the generated key.
					if(dv[i]["activityinfoid"].ToString().Length==0)
					{
						dv[i]["activityinfoid"]=NewID;
					}
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}					
						// Blank values become null, but non-blank ones are inserted untrimmed,
						// unlike the UPDATE path above.
						if(dv[i][alColumns[j].ToString()].ToString().Trim().Length==0)	
						{
							strSql+="null";
						}
						else
						{
							strSql+="'"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString())+"'";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}
				//处理删除过的行				
				dv.RowStateFilter=DataViewRowState.Deleted;
				// Rows under the Deleted filter expose their original values, which is how a
				// removed row's key can still be read.
				for(int i=0;i<dv.Count;i++)
				{
					// This overwrites the object's own ACTIVITYINFOID, which afterwards holds the
					// last deleted key.
					IDValue=dv[i]["activityinfoid"].ToString();
					// Delete catches its own errors and returns false, so this throw is what
					// carries a failed deletion to the catch and the rollback.
					if(!Delete()) throw new Exception("删除记录失败");
				}

				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bRes=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}	
			// Runs after both success and failure, so the caller's view shows current rows again
			// rather than the last filter used.
			dv.RowStateFilter=DataViewRowState.CurrentRows;	
			return bRes;	
		}

		///<summary>
		///向数据库中插入一条记录
		///</summary>
		///<returns>执行成功返回true</returns>
		public virtual bool Insert()
		{
			bool bRes=false;			
			// Any key already set is replaced by NewID; to insert under a chosen key, assign NewID
			// before calling.
			ACTIVITYINFOID=NewID;
		
			string strSql="INSERT INTO t_activityinfo(";
			string strSqlTemp=") VALUES (";
			if(ACTIVITYINFOID!=null && ACTIVITYINFOID.Trim().Length!=0)
			{
				strSql+="activityinfoid";
				strSqlTemp+="'"+StringConvert.ToSqlString(ACTIVITYINFOID)+"'";
			}
			// Each later column begins with a comma, which relies on the key having been written
			// first.
			if(ACTIVITYID!=null && ACTIVITYID.Trim().Length!=0)
			{
				strSql+=",";
				strSqlTemp+=",";

				strSql+="activityid";
				strSqlTemp+="'"+StringConvert.ToSqlString(ACTIVITYID)+"'";
			}
			if(CANACCESSBYMANAGER!=null)
			{
				strSql+=",";
				strSqlTemp+=",";

				strSql+="canaccessbymanager";
				strSqlTemp+="'"+StringConvert.ToSqlString(CANACCESSBYMANAGER)+"'";
			}
			if(CANACCESSBYPARENTMANAGER!=null)
			{
				strSql+=",";
				strSqlTemp+=",";

				strSql+="canaccessbyparentmanager";
				strSqlTemp+="'"+StringConvert.ToSqlString(CANACCESSBYPARENTMANAGER)+"'";
			}

			strSql+=strSqlTemp+")";
			try
			{				
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);	
				bRes=true;
			}
			catch(Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
			return bRes;
		}

		///<summary>
		///插入多条记录
		///</summary>
		///<returns>执行成功返回true</returns>
		public virtual bool InsertRows(DataView dv) 
		{
			bool bRes=false;				
			try
			{			
				ArrayList alColumns=new ArrayList();
				for(int i=0;i<ActivityInfoEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[ActivityInfoEnColumn.Columns[i]]!=null)
					{
						alColumns.Add(ActivityInfoEnColumn.Columns[i]);
					}
				}
			
				DBAccessFactory.GetDBAccess().BeginTransaction();
				// Inserts every row visible through dv's current RowStateFilter, whatever its row
				// state; the filter is neither set nor reset here.
				for(int i=0;i<dv.Count;i++)
				{					
					string strSql="INSERT INTO t_activityinfo (";
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}
						strSql+=alColumns[j];
					}
					strSql+=") VALUES (";					
					// The DataRowView indexer gives DBNull for an empty field and
					// DBNull.ToString() is empty, so the length test is what catches a missing
					// key.
					if(dv[i]["activityinfoid"]==null ||dv[i]["activityinfoid"].ToString().Length==0)
					{
						dv[i]["activityinfoid"]=NewID;
					}
					for(int j=0;j<alColumns.Count;j++)
					{
						if(j>0)
						{
							strSql+=",";
						}					
						if(dv[i][alColumns[j].ToString()].ToString().Trim().Length==0)	
						{
							strSql+="null";
						}
						else
						{
							strSql+="'"+StringConvert.ToSqlString(dv[i][alColumns[j].ToString()].ToString())+"'";
						}
					}
					strSql+=")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);
				}

				// Commits only when every INSERT succeeded; the first failing row ends the loop
				// and the catch rolls all of them back.
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				bRes=true;
			}
			catch(Exception e)
			{
				DBAccessFactory.GetDBAccess().EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return bRes;
		}		
		#endregion
	}
}
