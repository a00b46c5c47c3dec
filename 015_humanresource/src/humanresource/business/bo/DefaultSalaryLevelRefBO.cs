/*
 * Maps one salary-level definition (a row of t_salarylevelref holding a key, a level, an amount
 * and a remark, all as strings) and runs its SQL: filtered queries, counts, single-row retrieve,
 * update-or-insert, deletes and batch saves of a DataView. Every statement goes through
 * DBAccessFactory.GetDBAccess(null). Each failure is caught and passed through ProcessException to
 * the FireBusinessError event, whose default handler the constructor attaches to log the message,
 * so callers get false, -1 or null rather than an exception. Single-row methods work on the
 * object's properties, so SALARYLEVELREFID must be set before Retrieve, Delete or Update. Batch
 * methods wrap all their statements in one transaction and roll it back on the first error.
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
 /// 薪级定义业务逻辑实体类
 ///&lt;p&gt;时间：Fri Jun 09 10:16:03 CST 2006 修改：&lt;/p&gt; 
 /// </summary>

	public class DefaultSalaryLevelRefBO:DefaultSalaryLevelRefBI
	{
		//type:hidden,form field
		private string salarylevelrefid;
		//type:text,form field
		private string salarylevel;
		//type:text,form field
		private string salary;
		//type:text,form field
		private string description;

		/// <summary>
		/// One-shot key preset through the NewID setter; NewID hands it out once and then goes back
		/// to asking the database.
		/// </summary>
		private string newid;
		//业务错误处理事件
		public event BusinessErrorEventHandler FireBusinessError;

		/// <summary>
		/// Backs IsShowChineseColumnName and defaults to true, so QueryByCondition sets Chinese
		/// column captions unless a caller switches this off.
		/// </summary>
		private bool bChinese=true;

		public DefaultSalaryLevelRefBO()
		{
			// Attaching the default handler here gives the event a subscriber before
			// ProcessException can raise it, so every business error is logged even if a caller
			// adds no handler of its own.
			this.FireBusinessError += new BusinessErrorEventHandler( OnFireBusinessError );
		}

		/// <summary>
		/// 业务错误处理函数，传递业务处理错误信息
		/// </summary>
		/// <param name="strOperateInfo">执行的相关操作</param>
		/// <param name="strErrMsg">错误信息</param>
		protected void ProcessException( string strOperateInfo, string strErrMsg )
		{
			// Mind the argument order: the error message goes first and the operation description
			// second, and the default handler logs only the message.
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
		/// 薪级定义编号
		/// </summary>
		public string SALARYLEVELREFID
		{
			get
			{
				return salarylevelrefid;
			}
			set
			{
			  salarylevelrefid = value;
			}
		} 
		/// <summary>
		/// 薪级
		/// </summary>
		public string SALARYLEVEL
		{
			get
			{
				return salarylevel;
			}
			set
			{
			  salarylevel = value;
			}
		} 
		/// <summary>
		/// 工资额
		/// </summary>
		public string SALARY
		{
			get
			{
				return salary;
			}
			set
			{
			  salary = value;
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
				// Same field as SALARYLEVELREFID. UpdateRows sets it before calling Delete for
				// each removed row, so after a batch it holds the last deleted key.
				return salarylevelrefid;
			}
			set
			{
				salarylevelrefid = value;
			}
		}

		/// <summary>
		/// 获取当前条件下的新关键字(不更新)
		/// 供其他类调用
		/// </summary>
		public string NewID
		{
			get
			{
				// With no preset, each read asks the database for a fresh t_salarylevelref key, so
				// two reads make two calls. A preset value is returned once and then cleared.
				if (newid==null)
				{
					return DBAccessFactory.GetDBAccess(null).GetNewId("t_salarylevelref");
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
				string strSql = "SELECT salarylevelrefid,salarylevel,salary,description FROM t_salarylevelref";
				// The condition is appended verbatim after WHERE; a null or empty condition
				// returns the whole table.
				if (strWhere != null && strWhere.Length>0 )
				{
					strSql=strSql+" WHERE "+ strWhere;
				}
				dv=DBAccessFactory.GetDBAccess(null).QueryDataView(strSql,"t_salarylevelref");
				// Only display titles change; column names stay as selected, so code that indexes
				// columns by name is unaffected.
				if(IsShowChineseColumnName)//显示中文字段标题
				{
													dv.Table.Columns["salarylevelrefid"].Caption="薪级定义编号";
									dv.Table.Columns["salarylevel"].Caption="薪级";
									dv.Table.Columns["salary"].Caption="工资额";
									dv.Table.Columns["description"].Caption="备注";
														}
			}
			catch(Exception e)
			{
				// If the query itself failed the view stays null. If the error came later, for
				// example a missing column while setting captions, the already fetched view is
				// still returned.
				ProcessException("检索数据集失败",e.Message);
			}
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
				// The key comes from the current SALARYLEVELREFID property, so it must be set
				// before this call.
				string strSql = "SELECT salarylevelrefid,salarylevel,salary,description FROM t_salarylevelref WHERE salarylevelrefid='" + StringConvert.ToSqlString(SALARYLEVELREFID) + "'";
				object [] objs = DBAccessFactory.GetDBAccess(null).QueryOneRecord( strSql );
				// A null result means no row matched; the properties are then left untouched and
				// false is returned.
				if(objs!=null)
				{
					
					
					// Indexes follow the column order of the SELECT above, so reordering one
					// requires reordering the other.
					SALARYLEVELREFID= objs[0].ToString();
					SALARYLEVEL= objs[1].ToString();
					SALARY= objs[2].ToString();
					DESCRIPTION= objs[3].ToString();
					
				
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
				string strSql="SELECT COUNT(*) FROM t_salarylevelref";
				if(strWhere!=null&&strWhere.Length>0)
				{
					strSql+=" WHERE "+strWhere;
				}
				object [] objs = DBAccessFactory.GetDBAccess(null).QueryOneRecord(strSql);
				if(objs!=null)
				{
					// The count is parsed from its string form. 0 is a valid result; only -1
					// signals that no row came back or an error occurred.
					return Convert.ToInt32(objs[0].ToString());
				}
			}
			catch(Exception e)
			{
				ProcessException("根据条件删除记录失败",e.Message);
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
			// A null or empty key returns false without running any statement.
			if(SALARYLEVELREFID!=null && SALARYLEVELREFID.Length>0)
			{	 
				try
				{	 
					string strSql = "DELETE FROM t_salarylevelref WHERE salarylevelrefid='" + StringConvert.ToSqlString(SALARYLEVELREFID) + "'";
					DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);
					retVal= true;				
				}
				catch( Exception e)
				{
					// The exception is swallowed here. UpdateRows relies on the false return to
					// start its own rollback.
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
				// With a null or empty condition this deletes every row in the table.
				string strSql = "DELETE FROM t_salarylevelref";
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
			// A non-blank key produces an UPDATE of the existing record. A blank key goes to
			// Insert instead, which assigns a new key.
			if(SALARYLEVELREFID!=null && SALARYLEVELREFID.Trim().Length>0)
			{	
				string strSql="UPDATE t_salarylevelref SET ";
				if(SALARYLEVELREFID!=null && SALARYLEVELREFID.Trim().Length>0)
					strSql=strSql+"salarylevelrefid='"+StringConvert.ToSqlString(SALARYLEVELREFID)+"'";
				// Level and amount are written only when non-blank after trimming, so blanking
				// them in the object leaves the stored values unchanged. The remark is written
				// whenever it is non-null, so an empty remark does clear it. Example: level '3',
				// amount '', remark null sets only the key and salarylevel.
				if(SALARYLEVEL!=null && SALARYLEVEL.Trim().Length>0)
				{
					strSql=strSql+",";
					strSql=strSql+"salarylevel='"+StringConvert.ToSqlString(SALARYLEVEL)+"'";
				}
							if(SALARY!=null && SALARY.Trim().Length>0)
				{
					strSql=strSql+",";
					strSql=strSql+"salary='"+StringConvert.ToSqlString(SALARY)+"'";
				}
							if(DESCRIPTION!=null)
				{
					strSql=strSql+",";
					strSql=strSql+"description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
							strSql=strSql+" WHERE salarylevelrefid='"+StringConvert.ToSqlString(SALARYLEVELREFID)+"'";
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
				// Only listed columns that also exist in the view's table take part, in the order
				// SalaryLevelRefEnColumn lists them.
				for(iColumn=0;iColumn<SalaryLevelRefEnColumn.Columns.Length;iColumn++)
				{
					if(dv.Table.Columns[SalaryLevelRefEnColumn.Columns[iColumn]]!=null)
					alColumn.Add(SalaryLevelRefEnColumn.Columns[iColumn]);
				}
				//开始事务
				DBAccessFactory.GetDBAccess(null).BeginTransaction();
				//修改数据
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				string strSql;
				int iRow = 0;
				// Pass one handles modified rows, skipping any whose key is blank. Values are
				// trimmed, and a blank value is written as SQL null instead of an empty string.
				for (; iRow < dv.Count; iRow++)
				{
					if(dv[iRow]["salarylevelrefid"].ToString().Trim().Length>0)
					{
						//关键字不为空修改记录
						strSql="UPDATE t_salarylevelref SET ";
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
						strSql+=" WHERE salarylevelrefid='"+StringConvert.ToSqlString(dv[iRow]["salarylevelrefid"].ToString())+"'";
						DBAccessFactory.GetDBAccess(null).ExecNonQuery(strSql);

					}
				}
				
				//增加数据
				dv.RowStateFilter = DataViewRowState.Added;
				// Pass two handles added rows. Changing the filter changes what the view exposes,
				// so the row index restarts at zero.
				iRow = 0;
				for (; iRow < dv.Count; iRow++)
				{
					//增加数据
					strSql="INSERT INTO t_salarylevelref (";
					int i=0;
					for(i=0;i<alColumn.Count;i++)
					{
						if(i>0)
							strSql+=",";
						strSql+=alColumn[i];
					}
					strSql+=") VALUES (";
					// A blank key is replaced by NewID and written back into the row, so the
					// caller's table shows the stored key. In this pass values are trimmed only to
					// test for blank; the written value is untrimmed.
					if(dv[iRow]["salarylevelrefid"].ToString().Length==0) //如果键值为空则获取当前条件下的一个新值
						dv[iRow]["salarylevelrefid"] =NewID;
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

				//删除数据
				dv.RowStateFilter = DataViewRowState.Deleted;
				// Pass three handles deleted rows, read through their original values. Delete
				// swallows its own exception, so its false return is turned into an exception here
				// to reach the rollback.
				iRow = 0;
				for (; iRow < dv.Count; iRow++)
				{
					IDValue=dv[iRow]["salarylevelrefid"].ToString();
					if(!Delete()) throw new Exception("删除记录失败");
				}
				//结束事务提交更新
				DBAccessFactory.GetDBAccess(null).EndTransaction(true);
				retVal = true;
			}
			
			catch( Exception e)
			{
				//关闭事务，撤销更新
				DBAccessFactory.GetDBAccess(null).EndTransaction(false);
				ProcessException("更新多条记录失败",e.Message);
			}
			// Runs on success and failure alike, resetting the filter that the three passes
			// changed.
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
			// Any key already set on the object is overwritten with NewID, so a specific key has
			// to be preset through the NewID setter.
			SALARYLEVELREFID = NewID;
			string strSql1 = "INSERT INTO t_salarylevelref(";
			string strSql2 = ") VALUES (";
			if(SALARYLEVELREFID!=null && SALARYLEVELREFID.Trim().Length>0)
			{
				strSql1=strSql1+"salarylevelrefid";
				strSql2=strSql2+"'"+StringConvert.ToSqlString(SALARYLEVELREFID)+"'";
			}
			// Same field rules as Update: level and amount only when non-blank, remark whenever
			// non-null. Omitted columns are left to the database.
			if(SALARYLEVEL!=null && SALARYLEVEL.Trim().Length>0)
			{
				strSql1=strSql1+",";
				strSql2=strSql2+",";
				strSql1=strSql1+"salarylevel";
				strSql2=strSql2+"'"+StringConvert.ToSqlString(SALARYLEVEL)+"'";
			}
			if(SALARY!=null && SALARY.Trim().Length>0)
			{
				strSql1=strSql1+",";
				strSql2=strSql2+",";
				strSql1=strSql1+"salary";
				strSql2=strSql2+"'"+StringConvert.ToSqlString(SALARY)+"'";
			}
			if(DESCRIPTION!=null)
			{
				strSql1=strSql1+",";
				strSql2=strSql2+",";
				strSql1=strSql1+"description";
				strSql2=strSql2+"'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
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
			try
			{
				System.Collections.ArrayList alColumn=new System.Collections.ArrayList();
				//得到所有的字段列表
				int iColumn=0;
				for(iColumn=0;iColumn<SalaryLevelRefEnColumn.Columns.Length;iColumn++)
				{
					if(dv.Table.Columns[SalaryLevelRefEnColumn.Columns[iColumn]]!=null)
						alColumn.Add(SalaryLevelRefEnColumn.Columns[iColumn]);
				}
				//开始事务
				DBAccessFactory.GetDBAccess(null).BeginTransaction();

				{
					//增加数据
					string strSql;
					int iRow = 0;
					// Every row visible through the view's current filter is inserted, whatever
					// its row state. An empty view commits an empty transaction and returns true.
					for (; iRow < dv.Count; iRow++)
					{
						//增加数据
						strSql="INSERT INTO t_salarylevelref (";
						int i=0;
						for(i=0;i<alColumn.Count;i++)
						{
							if(i>0)
								strSql+=",";
							strSql+=alColumn[i];
						}
						strSql+=") VALUES (";
						// Missing keys come from NewID one row at a time, and each read goes to
						// the database unless a key was preset.
						if(dv[iRow]["salarylevelrefid"]==null || dv[iRow]["salarylevelrefid"].ToString().Length==0) //如果键值为空则获取当前条件下的一个新值
							dv[iRow]["salarylevelrefid"] =NewID;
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
