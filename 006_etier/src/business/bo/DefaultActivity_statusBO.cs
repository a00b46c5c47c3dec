/*
 * Maps rows of u_activity_status to an object with three string properties. It runs SQL built by
 * string concatenation through etier.db.DBAccessFactory.GetDBAccess(). Retrieve, Delete, Update
 * and Insert work on the property values and key on ACTIVITY_STATUSID, and Update falls back to
 * Insert when that key is blank. UpdateRows and InsertRows send a whole DataView inside one
 * transaction. Caught failures go through ProcessException to fbe and are logged, so callers see
 * false, null or -1 rather than an exception.
 */
using System;
using System.Data;

using etier.util;

namespace etier.business.bo
{
	/// <summary>
	/// 业务对象类Activity_statusBO文件
	/// </summary>
	public class DefaultActivity_statusBO : etier.business.bi.DefaultActivity_statusBI, BusinessInterface
	{
        //下面定义成员变量
		private string activity_statusid;
		private string activityid;
		private string statusid;
		/// <summary>
		/// Preset key handed out once by NewID; null makes NewID ask the database for a fresh one.
		/// </summary>
		private string newid = null;    //主键id
		private BusinessErrorEventHandler fbe = null;
		/// <summary>
		/// Add and remove lock on this so concurrent subscriptions are not lost while fbe is being
		/// combined.
		/// </summary>
		public event BusinessErrorEventHandler FireBusinessError
		{
			add
			{
				lock(this)
				{
					fbe += value;
				}
			}
			remove
			{
				lock(this)
				{
					fbe -= value;
				}
			}
		}
		//定义是否显示中文列名，缺省值为true
		private bool bChinese = true;
		
		
////////////////////////建构方法//////////////////////
		public DefaultActivity_statusBO()
		{
			// Subscribing the log handler here means every business error is logged even when no
			// caller subscribes to FireBusinessError.
			this.fbe += new BusinessErrorEventHandler(OnFireBusinessError);
		}
		//处理业务异常
		protected void ProcessException(string strOperateInfo, string strErrMsg)
		{
			this.fbe(this,new BusinessErrorEventArgs(strErrMsg, strOperateInfo));
		}
		//业务异常处理
		protected void OnFireBusinessError(object sender,BusinessErrorEventArgs e)
		{
			etier.business.bo.Log.AddLog(e.ErrMsg);
		}
//定义属性
		public string ACTIVITY_STATUSID
		{
			set{ activity_statusid = value;}
			get{return activity_statusid;}
		}
		public string ACTIVITYID
		{
			set{ activityid = value;}
			get{return activityid;}
		}
		public string STATUSID
		{
			set{ statusid = value;}
			get{return statusid;}
		}
		/// <summary>
		/// Affects only the Caption values set in QueryByCondition; ColumnName stays English either
		/// way.
		/// </summary>
		public bool IsShowChineseColumnName
		{
			set{ bChinese=value;}
			get{return bChinese;}
		}
		//定义主键属性
		public string IDValue
		{
			// Reads and writes the same field as ACTIVITY_STATUSID; UpdateRows sets it before each
			// Delete call.
			set{activity_statusid = value;}
			get{return activity_statusid;}
		}
		public string NewID
		{
			set{newid = value;}
			get
			{
				// With no preset value, each read calls GetNewId("u_activity_status") afresh; a
				// preset is returned once and cleared. Example: after NewID = "X", the first read
				// gives "X" and the second goes back to the database.
				if(newid == null)
					return etier.db.DBAccessFactory.GetDBAccess().GetNewId("u_activity_status");
				else
				{
					string newI = newid;
					newid = null;
					return newI;
				}
			}
		}
		
		
		//数据处理方法
		/// <summary>
		///根据条件检索数据集
		/// </summary>
		public virtual System.Data.DataView QueryByCondition(string strWhere)
		{
			// Stays null when the query throws, so a null return signals failure.
			System.Data.DataView dv = null;
			try
			{
				//组成SQL语句的主干部分
				string strSQL = "SELECT activity_statusid,activityid,statusid FROM u_activity_status";
				// A null or empty strWhere returns the whole table; otherwise the text is appended
				// unchanged after WHERE and must be a valid SQL condition.
				if( strWhere != null && strWhere.Length!=0 )
				{
					strSQL = strSQL + " WHERE "+ strWhere;
				}
				//创建将修改的记录的动态视图
				dv = etier.db.DBAccessFactory.GetDBAccess().QueryDataView(strSQL, "u_activity_status");

				// Only Caption changes, not ColumnName, so lookups by English name such as those
				// in UpdateRows still work on this view.
				if(IsShowChineseColumnName)
				{
					//中文显示
					dv.Table.Columns["activity_statusid"].Caption = "动作状态编号"; 
					dv.Table.Columns["activityid"].Caption = "动作编号"; 
					dv.Table.Columns["statusid"].Caption = "状态编号"; 
				}
			}
			catch (Exception ep)
			{
				this.ProcessException("检索数据集失败",ep.Message);
			}
			return dv;
		}
		
		/// <summary>
		///根据主键检索给定的记录到对象属性
		/// </summary>
		public virtual bool Retrieve()
		{
			// False means no row came back or the query failed; on a null result the properties
			// keep their earlier values.
			bool bean = false;
			try
			{
				//组成SQL语句
				string strSQL = "SELECT activity_statusid,activityid,statusid FROM u_activity_status WHERE activity_statusid='"+etier.util.StringConvert.ToSqlString(ACTIVITY_STATUSID)+"'";
				//执行检索操作，并返回Object数组
				object[] ret = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(ret != null)
				{
					//检索结果在对象属性上
					ACTIVITY_STATUSID=ret[0].ToString();
					ACTIVITYID=ret[1].ToString();
					STATUSID=ret[2].ToString();
					bean = true;
				}
			}
			catch (Exception ep)
			{
				this.ProcessException("检索单条记录失败",ep.Message);
			}
			return bean;
		}
	   
		/// <summary>
		///根据条件检索满足条件的记录数目
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{
			// Returns -1 on failure or an empty result, so it can be told apart from a real count
			// of 0.
			try
			{
				//组成SQL语句
				string strSQL = "SELECT COUNT(*) FROM u_activity_status";
				if(strWhere != null && strWhere.Length != 0)
				{
					strSQL = strSQL + " WHERE " + strWhere;
				}
				//执行检索操作，并返回结果
				object[] ret = etier.db.DBAccessFactory.GetDBAccess().QueryOneRecord(strSQL);
				if(ret != null)
				{
					return Convert.ToInt32(ret[0].ToString());
				}
			}
			catch (Exception ep)
			{
				this.ProcessException("根据条件删除记录失败",ep.Message);
			}
			return -1;
		}
		
		/// <summary>
		///删除数据库中相应的记录
		/// </summary>
		public virtual bool Delete()
		{
			bool bean = false;
			// With a null or empty key no SQL is sent and false is returned; UpdateRows relies on
			// this to pass over keyless deleted rows.
			if(ACTIVITY_STATUSID != null && ACTIVITY_STATUSID.Length != 0)
			{
				try
				{
					//SQL语句
					string strSQL = "DELETE FROM u_activity_status WHERE activity_statusid='"+etier.util.StringConvert.ToSqlString(ACTIVITY_STATUSID)+"'";
					//执行删除操作
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					// True means the statement ran without an exception, not that a row was
					// removed.
					bean = true;
				}
				catch (Exception ep)
				{
					this.ProcessException("删除记录失败",ep.Message);
				}
			}
			return bean;
		}
	  
		
		/// <summary>
		///根据strWhere条件删除数据库中相应的记录
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			// A null or empty strWhere produces an unconditioned DELETE that removes every row of
			// u_activity_status.
			bool bean = false;
			try
			{
				//SQL语句
				string strSQL = "DELETE FROM u_activity_status";
				if( strWhere != null && strWhere.Length!= 0 )
				{
					strSQL = strSQL + " WHERE " + strWhere;
				}
				//执行删除操作
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				bean = true;
			}
			catch (Exception ep)
			{
				this.ProcessException("根据条件删除记录失败",ep.Message);
			}
			return bean;
		}
	   
		/// <summary>
		///更新数据库中相应的记录
		/// </summary>
		public virtual bool Update()
		{
			bool bean = false;
			//如果主键为空则新插记录
			if(ACTIVITY_STATUSID != null && ACTIVITY_STATUSID.Trim().Length != 0 )
			{
				//组成SQL语句的主干部分
				string strSQL = "UPDATE u_activity_status SET ";
				// Already guaranteed by the outer test, so SET always starts with the key and each
				// later field can prepend its comma.
				if(ACTIVITY_STATUSID != null && ACTIVITY_STATUSID.Trim().Length != 0 )
				{
					strSQL = strSQL + "activity_statusid='"+etier.util.StringConvert.ToSqlString(ACTIVITY_STATUSID)+"'" ;
				}
				// Blank fields are left out of SET rather than set to null, so with ACTIVITYID = "
				// " the stored activityid is unchanged.
				if(ACTIVITYID != null && ACTIVITYID.Trim().Length != 0 )
				{
					strSQL += "," ;
					strSQL = strSQL + "activityid='"+etier.util.StringConvert.ToSqlString(ACTIVITYID)+"'" ;
				}
				if(STATUSID != null && STATUSID.Trim().Length != 0 )
				{
					strSQL += "," ;
					strSQL = strSQL + "statusid='"+etier.util.StringConvert.ToSqlString(STATUSID)+"'" ;
				}
			  
				//给SQL语句添将条件以构成整句更新SQL语句
				strSQL = strSQL + " WHERE activity_statusid='"+etier.util.StringConvert.ToSqlString(ACTIVITY_STATUSID)+"'";
				try
				{
					//执行更新操作
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					bean = true;
				}
				catch (Exception ep)
				{
					this.ProcessException("更新记录失败",ep.Message);
				}
			}
			else     //当主键为空时作插入操作
			{
				//插入数据记录
				bean = this.Insert();
			}
			return bean;
		}
		
		/// <summary>
		///根据数据视图更新数据库中的多条记录
		/// </summary>
		public virtual bool UpdateRows(System.Data.DataView dv)
		{
			// Sends pending changes in one transaction: modified rows with a non-blank key become
			// UPDATEs, then added rows INSERTs, then deleted rows go through Delete. Any exception
			// rolls the whole batch back.
			bool bean = false;
			try
			{
				//组成有效字段列表
				System.Collections.ArrayList arrField = new System.Collections.ArrayList();
				int i;
				for(i=0;i<etier.business.bi.Activity_statusEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[etier.business.bi.Activity_statusEnColumn.Columns[i]] != null)
					{
						arrField.Add(etier.business.bi.Activity_statusEnColumn.Columns[i]);
					}
				}
				//开始事务处理
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				//更新已经写入数据库中的记录
				dv.RowStateFilter = System.Data.DataViewRowState.ModifiedCurrent ;
//更新已修改的记录
				for(i=0;i<dv.Count;i++)
				{
					//主键为空的记录不更新
					if(dv[i]["activity_statusid"].ToString().Trim().Length != 0)
					{
						//组成SQL语句的主干部分
						string strSQL = "UPDATE u_activity_status SET ";
						//循环处理各个字段
						for(int j=0;j<arrField.Count;j++)
						{
							if(j>0)
							{
								strSQL+=",";
							}
							// A blank or whitespace cell is written as SQL null, and other values
							// are trimmed and quoted. The key is in arrField, so SET also assigns
							// the key to itself.
							if(dv[i][arrField[j].ToString()].ToString().Trim().Length == 0)
							{
								strSQL = strSQL + arrField[j] + "=null";
							}
							else
							{
							  strSQL = strSQL + arrField[j] + "='"+etier.util.StringConvert.ToSqlString(dv[i][arrField[j].ToString()].ToString().Trim())+"'";
							}
						   
						}
						//给SQL语句添将条件以构成整句更新SQL语句
						strSQL = strSQL + " WHERE activity_statusid='" + etier.util.StringConvert.ToSqlString(dv[i]["activity_statusid"].ToString()) +"'";
						//执行更新操作
						etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
					}
				}

				   
				//插入新加入数据集的数据
				dv.RowStateFilter=System.Data.DataViewRowState.Added;
				for(i=0;i<dv.Count;i++)
				{
					string strSQL = "INSERT INTO u_activity_status (";
					//循环加入各个字段
					int j;
					for(j=0;j<arrField.Count;j++)
					{
						if(j>0)
						{
							strSQL+=",";
						}
						strSQL = strSQL + arrField[j];
					}
					strSQL += ") VALUES (";

//如果主键为空则产生新的主键的值
					if(dv[i]["activity_statusid"].ToString().Length == 0)
					{
						// The new key is written back into the row before values are read, so it
						// is inserted and stays in the caller's view.
						dv[i]["activity_statusid"]=NewID;
					}
					//循环加入各个值
					for(j=0;j<arrField.Count;j++)
					{
						if(j>0)
						{
							strSQL+=",";
						}
						if(dv[i][arrField[j].ToString()].ToString().Trim().Length == 0)
						{
							strSQL+="null";
						}
						else
						{
						   strSQL+="'" + etier.util.StringConvert.ToSqlString(dv[i][arrField[j].ToString()].ToString())+ "'";
						}
					   
					}
					strSQL+=")";
					//执行更新操作
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}

				   
				//删除数据集中标识为删除的数据
				dv.RowStateFilter=System.Data.DataViewRowState.Deleted;
				// Under the Deleted filter each DataRowView reads the row's original values, so a
				// removed row's key is still readable.
				for(i=0;i<dv.Count;i++)
				{
				   // This overwrites the object's own key, so afterwards ACTIVITY_STATUSID holds
				   // the last deleted row's key.
				   IDValue=dv[i]["activity_statusid"].ToString();
				   // A failed Delete with a non-empty key throws so the batch rolls back; an empty
				   // key returns false without SQL and is passed over.
				   if(!this.Delete() && IDValue.Length != 0)
				   {
					   throw new Exception("删除记录失败");
				   }
				}

				   
				//提交事务处理
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				bean = true;
			}
			catch (Exception ep)
			{
				//回滚事务
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("更新多条记录失败",ep.Message);
			}

			
			//还原显示模式为默认值
			dv.RowStateFilter = System.Data.DataViewRowState.CurrentRows;

			
			// Row states are not accepted here, so added, modified and deleted rows keep those
			// states in the caller's view.
			return bean;
		}
		/// <summary>
		///在数据库中插入记录
		/// </summary>
		public virtual bool Insert()
		{
			// ACTIVITY_STATUSID is always replaced by NewID first; only a value preset through the
			// NewID setter survives, e.g. NewID = "K7" then Insert() inserts "K7".
			bool bean = false;

			//组成SQL语句的主干部分
			ACTIVITY_STATUSID=NewID;
			string strSQL = "INSERT INTO u_activity_status(";
			string strValue=") VALUES (";
			// The key opens both the column list and the value list, so each later field prepends
			// a comma to both in step.
			if(ACTIVITY_STATUSID != null && ACTIVITY_STATUSID.Trim().Length != 0 )
			{
				strSQL += "activity_statusid" ;
				strValue = strValue + "'" + etier.util.StringConvert.ToSqlString(ACTIVITY_STATUSID) + "'";
			}
			// Blank fields are omitted, leaving those columns to the database.
			if(ACTIVITYID != null && ACTIVITYID.Trim().Length != 0 )
			{
				strSQL += "," ;
				strValue += ",";
				strSQL += "activityid" ;
				strValue = strValue + "'" + etier.util.StringConvert.ToSqlString(ACTIVITYID) + "'";
			}
			if(STATUSID != null && STATUSID.Trim().Length != 0 )
			{
				strSQL += "," ;
				strValue += ",";
				strSQL += "statusid" ;
				strValue = strValue + "'" + etier.util.StringConvert.ToSqlString(STATUSID) + "'";
			}

			//给SQL语句添将条件以构成整句插入SQL语句
			strSQL=strSQL+strValue + ")";
			
			try
			{
				//执行插入操作
				etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				//返回成功信息
				bean = true;
			}
			catch (Exception ep)
			{
				this.ProcessException("插入记录失败",ep.Message);
			}
			//返回执行结果
			return bean;
		}
		
		/// <summary>
		///根据数据视图增加数据库中的多条记录
		/// </summary>
		public virtual bool InsertRows(System.Data.DataView dv)
		{
			// Unlike UpdateRows, this does not set RowStateFilter, so whatever rows the caller's
			// filter shows are inserted.
			bool bean = false;
			try
			{
				System.Collections.ArrayList arrField = new System.Collections.ArrayList();
				for(int i=0;i<etier.business.bi.Activity_statusEnColumn.Columns.Length;i++)
				{
					if(dv.Table.Columns[etier.business.bi.Activity_statusEnColumn.Columns[i]] != null)
					{
						arrField.Add(etier.business.bi.Activity_statusEnColumn.Columns[i]);
					}
				}
				//开始事务处理
				etier.db.DBAccessFactory.GetDBAccess().BeginTransaction();
				//循环处理多条记录
				for(int i=0;i<dv.Count;i++)
				{
					//组成SQL语句的主干部分
					string strSQL = "INSERT INTO u_activity_status (";
					//循环加入各个字段
					for(int j=0;j<arrField.Count;j++)
					{
						if(j>0)
						{
							strSQL+=",";
						}
						strSQL = strSQL + arrField[j];
					}
					strSQL += ") VALUES (";

//如果主键为空则产生新的主键的值
					if(dv[i]["activity_statusid"] == null || dv[i]["activity_statusid"].ToString().Length == 0)
					{
						dv[i]["activity_statusid"]=NewID;
					}
					//循环加入各个值
					for(int j=0;j<arrField.Count;j++)
					{
						if(j>0)
						{
							strSQL+=",";
						}
						if(dv[i][arrField[j].ToString()].ToString().Trim().Length == 0)
						{
							strSQL+="null";
						}
						else
						{
						   strSQL+="'" + etier.util.StringConvert.ToSqlString(dv[i][arrField[j].ToString()].ToString())+ "'";
						}
					   
					}
					strSQL+=")";
					//执行更新操作
					etier.db.DBAccessFactory.GetDBAccess().ExecNonQuery(strSQL);
				}
				//提交事务处理
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(true);
				bean = true;
			}
			catch (Exception ep)
			{
				//回滚事务
				etier.db.DBAccessFactory.GetDBAccess().EndTransaction(false);
				this.ProcessException("新增多条记录失败",ep.Message);
			}
			return bean;
		}
	}
}
