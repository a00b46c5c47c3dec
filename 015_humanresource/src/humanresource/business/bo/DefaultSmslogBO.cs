/*
 * Maps one SMS log entry (a row of t_smslog with send time, mobile number, receiver, content,
 * sending user and status, all held as strings) and runs its SQL through
 * DBAccessFactory.GetDBAccess(null). Single-row methods read and write the object's properties,
 * and Update chooses between UPDATE and Insert by whether the key is blank. Batch methods push a
 * DataView's changes inside one transaction and accept the table's changes after a commit. Each
 * failure is caught and raised through FireBusinessError, whose default handler the constructor
 * attaches to log the message, so callers get false, -1 or null instead of an exception.
 */
using System;
using etier.business;
using etier.util;
using etier.db;
using System.Data;
using humanresource.business.bi;

namespace humanresource.business.bo
{
 /// <summary>
 /// 短信记录业务逻辑实体类
 ///&lt;p&gt;时间：Tue Jul 18 17:03:32 CST 2006 修改：&lt;/p&gt; 
 /// </summary>

	public class DefaultSmslogBO:DefaultSmslogBI
	{
		//type:hidden,form field
		private string smslogid;
		//type:text,form field
		private string sendtime;
		//type:text,form field
		private string mobile;
		//type:text,form field
		private string receiver;
		//type:text,form field
		private string content;
		//type:text,form field
		private string username;
		//type:text,form field
		private string status;

		/// <summary>
		/// One-shot preset for NewID, cleared after its first read.
		/// </summary>
		private string newid;
		//业务错误处理事件
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Defaults to true, so QueryByCondition sets Chinese captions unless a caller switches
		/// this off.
		/// </summary>
		private bool bChinese=true;

		public DefaultSmslogBO()
		{
			// Gives the event a subscriber before ProcessException can raise it, so errors are
			// logged by default.
			this.FireBusinessError += new BusinessErrorEventHandler( OnFireBusinessError );
		}

		/// <summary>
		/// 业务错误处理函数，传递业务处理错误信息
		/// </summary>
		/// <param name="strOperateInfo">执行的相关操作</param>
		/// <param name="strErrMsg">错误信息</param>
		protected void ProcessException( string strOperateInfo, string strErrMsg )
		{
			// The message is passed first and the operation description second; the default
			// handler logs only the message.
			FireBusinessError( this, new BusinessErrorEventArgs( strErrMsg, strOperateInfo ) );
		}

		/// <summary>
		/// 业务错误处理事件
		/// </summary>
		/// <param name="sender">事件发送方</param>
		/// <param name="e">错误信息参数</param>
		protected void OnFireBusinessError( object sender, BusinessErrorEventArgs e )
		{
			//缺省的错误处理		
			Log.AddLog( e.ErrMsg );
		}
		/// <summary>
		/// 短信编号
		/// </summary>
		public string SMSLOGID
		{
			get
			{
				return smslogid;
			}
			set
			{
			  smslogid = value;
			}
		} 
		/// <summary>
		/// 发送日期
		/// </summary>
		public string SENDTIME
		{
			get
			{
				return sendtime;
			}
			set
			{
			  sendtime = value;
			}
		} 
		/// <summary>
		/// 手机号码
		/// </summary>
		public string MOBILE
		{
			get
			{
				return mobile;
			}
			set
			{
			  mobile = value;
			}
		} 
		/// <summary>
		/// 接受人
		/// </summary>
		public string RECEIVER
		{
			get
			{
				return receiver;
			}
			set
			{
			  receiver = value;
			}
		} 
		/// <summary>
		/// 短信内容
		/// </summary>
		public string CONTENT
		{
			get
			{
				return content;
			}
			set
			{
			  content = value;
			}
		} 
		/// <summary>
		/// 发送用户
		/// </summary>
		public string USERNAME
		{
			get
			{
				return username;
			}
			set
			{
			  username = value;
			}
		} 
		/// <summary>
		/// 发送状态
		/// </summary>
		public string STATUS
		{
			get
			{
				return status;
			}
			set
			{
			  status = value;
			}
		} 
		/// <summary>
		/// 是否用中文字段标题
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
		/// 当前对象的关键字字段的值
		/// 供其他类调用
		/// </summary>
		public string IDValue
		{
			get
			{
				// Alias of the smslogid field. UpdateRows and Insert both write through it, so the
				// object's key changes as a side effect of those calls.
				return smslogid;
			}
			set
			{
				smslogid = value;
			}
		}

		/// <summary>
		/// 获取当前条件下的新关键字(不更新)
		/// 供其他类调用
		/// </summary>
		public virtual string NewID
		{
			// Virtual, so a subclass can change how single keys are made. A preset value is
			// returned once and cleared; otherwise each read asks the database for a new t_smslog
			// key. The batch methods use GetNewIds instead of this property.
			get
			{
				if (newid==null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_smslog");
				}
				else
				{
					string tempID=newid;
					newid=null;//使用一次后清空
					return tempID;
				}
			}
			set
			{
				newid=value;
			}
		}


		/// <summary>
		/// DataView QueryByCondition(string strWhere)
		/// 根据条件检索记录
		/// </summary>
		/// <param name="strWhere">检索条件</param>
		/// <returns>DataView</returns>
	   public virtual DataView QueryByCondition(string strWhere)
		{
			DataView dv =null;
			try
			{
				string strSql = "SELECT smslogid,sendtime,mobile,receiver,content,username,status FROM t_smslog";
				// The condition is used verbatim after WHERE; a null or empty condition returns
				// every log entry.
				if (strWhere != null && strWhere.Length>0 )
				{
					strSql=strSql+" WHERE "+ strWhere;
				}
				dv=DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_smslog");
				if(IsShowChineseColumnName)//显示中文字段标题
				{
													dv.Table.Columns["smslogid"].Caption="短信编号";
									dv.Table.Columns["sendtime"].Caption="发送日期";
									dv.Table.Columns["mobile"].Caption="手机号码";
									dv.Table.Columns["receiver"].Caption="接受人";
									dv.Table.Columns["content"].Caption="短信内容";
									dv.Table.Columns["username"].Caption="发送用户";
									dv.Table.Columns["status"].Caption="发送状态";
														}
			}
			catch(Exception e)
			{
				ProcessException("检索数据集失败",e.Message);
			}
			// Null if the query failed. If only a caption step failed, the fetched view is still
			// returned.
			return dv;
		}

		/// <summary>
		/// Boolean Retrieve()
		/// 根据关键字检索单条记录
		/// </summary>
		/// <returns>根据检索是否成功返回 True,检索失败返回 False</returns>

		public virtual bool Retrieve()
		{
			bool bSuccess=false;
			try
			{
				// Looks up the row by the current SMSLOGID, which must be set first.
				string strSql = "SELECT smslogid,sendtime,mobile,receiver,content,username,status FROM t_smslog WHERE smslogid='" + StringConvert.ToSqlString(SMSLOGID) + "'";
				object [] objs = DBAccessFactory.GetDBAccess(null).QueryOneRecord( strSql );
				if(objs!=null)
				{
					
					
					// Array positions match the SELECT column order. A null result leaves all
					// seven properties as they were and returns false.
					SMSLOGID= objs[0].ToString();
					SENDTIME= objs[1].ToString();
					MOBILE= objs[2].ToString();
					RECEIVER= objs[3].ToString();
					CONTENT= objs[4].ToString();
					USERNAME= objs[5].ToString();
					STATUS= objs[6].ToString();
					
				
					bSuccess=true;
				}
			}
			catch( Exception e)
			{
				ProcessException("检索单条记录失败",e.Message);
			}
			return bSuccess;
		}
		/// <summary>
		/// int GetCountByCondition(string strWhere)
		/// 根据条件检索记录
		/// </summary>
		/// <param name="strWhere">检索条件</param>
		/// <returns>记录数</returns>

		public virtual int GetCountByCondition(string strWhere)
		{
			try
			{
				string strSql="SELECT COUNT(*) FROM t_smslog";
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				object [] objs = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(objs!=null)
				{
					// 0 is a valid count; -1 means no row came back or the query failed.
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
		/// Boolean Delete()
		/// 根据关键字删除单条记录
		/// </summary>
		/// <returns>根据是否删除成功返回 True,删除失败返回 False</returns>
		public virtual bool Delete() 
		{
			bool retVal = false;  
			// Without a key no statement runs and false is returned, which UpdateRows turns into a
			// rollback.
			if(SMSLOGID!=null && SMSLOGID.Length>0)
			{	 
				try
				{	 
					string strSql = "DELETE FROM t_smslog WHERE smslogid='" + StringConvert.ToSqlString(SMSLOGID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					retVal= true;				
				}
				catch( Exception e)
				{
					ProcessException("删除记录失败",e.Message);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Boolean DeleteByCondition(string strWhere)
		/// 根据制定的条件删除记录
		/// </summary>
		/// <param name="strWhere">条件</param>
		/// <returns>True:成功;False:失败</returns>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bSuccess=false;
			try
			{
				// A null or empty condition removes every row of t_smslog.
				string strSql = "DELETE FROM t_smslog";
				if(strWhere!=null && strWhere.Length>0)
				{
					strSql=strSql+" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
				bSuccess=true;
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
			}
			return	bSuccess;

		}
		/// <summary>
		/// Boolean Update()
		/// 更新当前记录（如果当前记录为新记录则执行插入操作）
		/// </summary>
		/// <returns>根据更新是否成功返回 True,更新失败返回 False</returns>
		///
		public virtual bool Update()
		{
			bool retVal = false; 
			if(SMSLOGID!=null && SMSLOGID.Trim().Length>0)
			{	
				string strSql="UPDATE t_smslog SET ";
				// Assigning the key to itself opens the SET list, so each later field can prepend
				// a comma.
				if(SMSLOGID!=null && SMSLOGID.Trim().Length>0)
					strSql=strSql+"smslogid='"+StringConvert.ToSqlString(SMSLOGID)+"'";
				// Every field is written whenever it is non-null. An empty string therefore
				// overwrites the stored value, and only null leaves it alone.
				if(SENDTIME!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"sendtime='"+StringConvert.ToSqlString(SENDTIME)+"'";
				}
							if(MOBILE!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"mobile='"+StringConvert.ToSqlString(MOBILE)+"'";
				}
							if(RECEIVER!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"receiver='"+StringConvert.ToSqlString(RECEIVER)+"'";
				}
							if(CONTENT!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"content='"+StringConvert.ToSqlString(CONTENT)+"'";
				}
							if(USERNAME!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"username='"+StringConvert.ToSqlString(USERNAME)+"'";
				}
							if(STATUS!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"status='"+StringConvert.ToSqlString(STATUS)+"'";
				}
							strSql=strSql+" WHERE smslogid='"+StringConvert.ToSqlString(SMSLOGID)+"'";
				try
				{
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					retVal= true;			  
				}
				catch( Exception e)
				{
					ProcessException("更新记录失败",e.Message);
				}

			}
			else
			{
				retVal = Insert();
			}
			return retVal;
		}

		/// <summary>
		/// Boolean UpdateRows(DataView dv)
		/// 更新多条记录（包括增加，更新，删除）
		/// </summary>
		/// <param name="dv">要更新的数据集</param>
		/// <returns>True:更新成功 False:更新失败</returns>
		public virtual bool UpdateRows(DataView dv)
		{
			bool retVal = false; 
			try
			{
				System.Collections.ArrayList alColumn=new System.Collections.ArrayList();
				//得到所有的字段列表
				int iColumn=0;
				for(iColumn=0;iColumn<SmslogEnColumn.Columns.Length;iColumn++)
				{
					// The key is kept out of this list. Update statements do not set it, and the
					// insert pass writes it explicitly as the first column. The string inequality
					// compares by value.
					if((SmslogEnColumn.Columns[iColumn])!="smslogid" && dv.Table.Columns[SmslogEnColumn.Columns[iColumn]]!=null)
					alColumn.Add(SmslogEnColumn.Columns[iColumn]);
				}
				//开始事务
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				//修改数据
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSql;
				int iRow = 0;
				for (; iRow < dv.Count; iRow++)
				{
					// Modified rows with a blank key are skipped. Blank values become SQL null,
					// and other values are trimmed before being written.
					if(dv[iRow]["smslogid"].ToString().Trim().Length>0)
					{
						//关键字不为空修改记录
						strSql="UPDATE t_smslog SET ";
						int i=0;
						for(i=0;i<alColumn.Count;i++)
						{
							if(i>0)
								strSql+=",";
							if(dv[iRow][alColumn[i].ToString()].ToString().Trim().Length==0)
								strSql+=alColumn[i]+"=null";
							else
								strSql+=alColumn[i]+"='"+StringConvert.ToSqlString(dv[iRow][alColumn[i].ToString()].ToString().Trim())+"'";
						}
						strSql+=" WHERE smslogid='"+StringConvert.ToSqlString(dv[iRow]["smslogid"].ToString())+"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);

					}
				}
				
				//增加数据
				dv.RowStateFilter = DataViewRowState.Added;
				// Keys are fetched only when there are added rows, in one GetNewIds call sized to
				// the whole added set, inside the open transaction. all[iRow] lines up with the
				// row position, so a row that already has a key leaves its slot unused.
				if(dv.Count>0)
				{
					string [] all = DBAccessFactory.GetDBAccess(null).GetNewIds("t_smslog",dv.Count);
					iRow = 0;
					for (; iRow < dv.Count; iRow++)
					{
						//增加数据
						strSql="INSERT INTO t_smslog (smslogid";
						int i=0;
						for(i=0;i<alColumn.Count;i++)
						{
							strSql+=",";
							strSql+=alColumn[i];
						}

						// The generated key is written back into the row, so the caller's table
						// shows the stored key.
						if(dv[iRow]["smslogid"].ToString().Length==0) //如果键值为空则获取当前条件下的一个新值
							dv[iRow]["smslogid"] =all[iRow];
						strSql+=") VALUES ('"+ StringConvert.ToSqlString(dv[iRow]["smslogid"].ToString())+"'";
						for(i=0;i<alColumn.Count;i++)
						{							
							strSql+=",";
							if(dv[iRow][alColumn[i].ToString()].ToString().Trim().Length==0)
								strSql+="null";
							else
								strSql+="'"+StringConvert.ToSqlString(dv[iRow][alColumn[i].ToString()].ToString())+"'";
						}
						strSql+=")";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}

				//删除数据
				dv.RowStateFilter = DataViewRowState.Deleted;
				iRow = 0;
				// Deleted rows are read through their original values. Each one goes through
				// Delete, whose false return is turned into an exception to reach the rollback.
				for (; iRow < dv.Count; iRow++)
				{
					IDValue=dv[iRow]["smslogid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}
				//结束事务提交更新
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// After the commit, deleted rows are removed and added or modified rows become
				// unchanged, so a repeat call does not resend them. On a rollback this step is
				// skipped and the row states stay as they were.
				dv.Table.AcceptChanges();
				retVal = true;
			}
			
			catch( Exception e)
			{
				//关闭事务，撤销更新
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Resets the view's filter whether the batch succeeded or not.
			dv.RowStateFilter = DataViewRowState.CurrentRows;
			return retVal;
		}
		/// <summary>
		/// Boolean Insert()
		/// 插入一条记录
		/// </summary>
		/// <returns>根据更新是否成功返回 True,插入失败返回 False</returns>
		public virtual bool Insert()
		{ 
			bool retVal = false;  
			// Any key already on the object is replaced by NewID, so a specific key has to be
			// preset through the NewID setter.
			SMSLOGID = NewID;
			string strSql1 = "INSERT INTO t_smslog(";
			string strSql2 = ") VALUES (";
			if(SMSLOGID!=null && SMSLOGID.Trim().Length>0)
			{
				strSql1=strSql1+"smslogid";
				strSql2=strSql2+"'"+StringConvert.ToSqlString(SMSLOGID)+"'";
			}
			// Non-key fields are included whenever non-null, even when empty; null fields are left
			// out of the statement.
			if(SENDTIME!=null)
			{
				strSql1=strSql1+",";
				strSql2=strSql2+",";
				strSql1=strSql1+"sendtime";
				strSql2=strSql2+"'"+StringConvert.ToSqlString(SENDTIME)+"'";
			}
			if(MOBILE!=null)
			{
				strSql1=strSql1+",";
				strSql2=strSql2+",";
				strSql1=strSql1+"mobile";
				strSql2=strSql2+"'"+StringConvert.ToSqlString(MOBILE)+"'";
			}
			if(RECEIVER!=null)
			{
				strSql1=strSql1+",";
				strSql2=strSql2+",";
				strSql1=strSql1+"receiver";
				strSql2=strSql2+"'"+StringConvert.ToSqlString(RECEIVER)+"'";
			}
			if(CONTENT!=null)
			{
				strSql1=strSql1+",";
				strSql2=strSql2+",";
				strSql1=strSql1+"content";
				strSql2=strSql2+"'"+StringConvert.ToSqlString(CONTENT)+"'";
			}
			if(USERNAME!=null)
			{
				strSql1=strSql1+",";
				strSql2=strSql2+",";
				strSql1=strSql1+"username";
				strSql2=strSql2+"'"+StringConvert.ToSqlString(USERNAME)+"'";
			}
			if(STATUS!=null)
			{
				strSql1=strSql1+",";
				strSql2=strSql2+",";
				strSql1=strSql1+"status";
				strSql2=strSql2+"'"+StringConvert.ToSqlString(STATUS)+"'";
			}
			strSql1=strSql1+strSql2+")";
			try
			{
				DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql1);
				retVal= true;
			}
			catch( Exception e)
			{
				ProcessException("插入记录失败",e.Message);
			}
 			// On failure the key is cleared, so the object does not keep a key that was never
 			// stored and a later Update takes the Insert path again.
 			if(!retVal)
 			{
 				IDValue=null;
 			}
			return retVal;
		}

		/// <summary>
		/// InsertRows(DataView dv)
		/// 插入多条记录 
		/// </summary>
		/// <param name="dv">要插入的数据集</param>
		/// <returns>True:插入成功 False:插入失败</returns>
		public virtual bool InsertRows(DataView dv)
		{
			bool retVal = false; 
			// A null or empty view returns false before any key is fetched or any transaction is
			// opened.
			if(dv==null || dv.Count==0)
				return false;
			try
			{
				System.Collections.ArrayList alColumn=new System.Collections.ArrayList();
				//得到所有的字段列表
				string[] all=DBAccessFactory.GetDBAccess(null).GetNewIds("t_smslog",dv.Count);
				int iColumn=0;
				for(iColumn=0;iColumn<SmslogEnColumn.Columns.Length;iColumn++)
				{
					// Here the key column stays in the list, so its value is read from the row
					// after the blank-key fill below.
					if(dv.Table.Columns[SmslogEnColumn.Columns[iColumn]]!=null)
						alColumn.Add(SmslogEnColumn.Columns[iColumn]);
				}				
				//开始事务
				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				{
					//增加数据
					string strSql;
					int iRow = 0;
					// Every row visible through the view's current filter is inserted, whatever
					// its row state.
					for (; iRow < dv.Count; iRow++)
					{
						//增加数据
						strSql="INSERT INTO t_smslog (";
						int i=0;
						for(i=0;i<alColumn.Count;i++)
						{
							if(i>0)
								strSql+=",";
							strSql+=alColumn[i];
						}
						strSql+=") VALUES (";
							
						// The view must have an smslogid column; otherwise this indexer throws and
						// the whole batch rolls back. A blank key takes the pre-fetched key at the
						// same position.
						if(dv[iRow]["smslogid"]==null || dv[iRow]["smslogid"].ToString().Length==0) //如果键值为空则获取当前条件下的一个新值
							dv[iRow]["smslogid"] =all[iRow];
						for(i=0;i<alColumn.Count;i++)
						{
							if(i>0)
								strSql+=",";
							if(dv[iRow][alColumn[i].ToString()].ToString().Trim().Length==0)
								strSql+="null";
							else
								strSql+="'"+StringConvert.ToSqlString(dv[iRow][alColumn[i].ToString()].ToString())+"'";
						}
						strSql+=")";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					}
				}
				//结束事务提交更新
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				// Marks all rows unchanged after the commit, so a later UpdateRows does not insert
				// them again.
				dv.Table.AcceptChanges();
				retVal = true;
			}
			catch( Exception e)
			{
				//关闭事务，撤销更新
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("新增多条记录失败",e.Message);
			}
			return retVal;
		}
	}
}
