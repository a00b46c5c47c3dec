/*
 * Maps one row of the t_account table onto a business object and runs its reads and writes through
 * DBAccessFactory's data access, building every SQL statement as a string. The single-row methods
 * read or write the four field properties, keyed by ACCOUNTID. QueryByCondition,
 * GetCountByCondition and DeleteByCondition take a raw WHERE fragment instead. UpdateRows and
 * InsertRows apply a DataView's pending changes inside one transaction, using NewID for missing
 * keys and Delete for removed rows. No method lets an exception out: each reports it through
 * ProcessException and then returns false, null or -1.
 */
using System;
using System.Collections;
using System.Data;
using etier.business;
using etier.business.common;
using etier.util;
using salary.business.bi;
using etier.db;

namespace salary.business.bo
{
	
	public class DefaultAccountBO : DefaultAccountBI
	{
		#region private member variable
		
		/// <summary>
		/// Column values of the current row. A null field counts as unset, so Update and Insert
		/// leave that column out of the statement.
		/// </summary>
		private string    accountid;
		private string    accountname;
		private string    accountstatus;
		private string    description;

		
		/// <summary>
		/// Key preset by the NewID setter. The next NewID read consumes it and resets it to null.
		/// </summary>
		private string newid=null;
		#endregion

        #region BusinessInterface Member
        public event BusinessErrorEventHandler FireBusinessError;
        #endregion

		/// <summary>
		/// Defaults to true, so QueryByCondition sets the Chinese column captions unless a caller
		/// turns this off.
		/// </summary>
		private bool bChinese=true;

		public DefaultAccountBO()
		{
			// Subscribing here means ProcessException finds at least this handler when it raises
			// the event.
			this.FireBusinessError+=new BusinessErrorEventHandler(OnFireBusinessError);
		}		

		#region method
		/// <summary>
		/// Wraps a failure in BusinessErrorEventArgs and raises FireBusinessError. Note that the
		/// message goes first and the operation text second, the reverse of this method's parameter
		/// order.
		/// </summary>
		protected void ProcessException(string strOperateInfo,string strErrMsg)
		{
			FireBusinessError(this, new BusinessErrorEventArgs(strErrMsg,strOperateInfo));
		}
		/// <summary>
		/// Default handler: it writes only the error message to the log, not the operation text.
		/// </summary>
		protected void OnFireBusinessError(object sender, etier.business.BusinessErrorEventArgs e)
		{
			Log.AddLog(e.ErrMsg);
		}


		public  string  ACCOUNTID
		{
			get
			{
				return this.accountid;
			}
			set
			{
				this.accountid = value;
			}
		}

		public  string  ACCOUNTNAME
		{
			get
			{
				return this.accountname;
			}
			set
			{
				this.accountname = value;
			}
		}

		public  string  ACCOUNTSTATUS
		{
			get
			{
				return this.accountstatus;
			}
			set
			{
				this.accountstatus = value;
			}
		}

		public  string  DESCRIPTION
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
		public bool IsShowChineseColumnName
		{
			get{return this.bChinese;}
			set{this.bChinese=value;}
		}

		/// <summary>
		/// Reads and writes the same field as ACCOUNTID. UpdateRows sets it before calling Delete,
		/// so Delete removes the row with that key.
		/// </summary>
		public string IDValue
		{
			get
			{
				return this.accountid;
			}
			set
			{
				this.accountid=value;
			}
		}

		/// <summary>
		/// Returns the preset key once, then falls back to asking the data access for a fresh key
		/// for t_account. For example, after NewID="A1", the first read gives "A1" and the second
		/// gets a generated key.
		/// </summary>
		public string NewID
		{
			get
			{
				if (newid==null) //不是预先设定的ID值
				{
					return DBAccessFactory.GetDBAccess().GetNewId("t_account");
				}
				else
				{
					string retStr=newid;
					newid=null;  //只能用一次
					return retStr;
				}
			}
			set
			{
				newid=value;
			}
		}

		/// <summary>
		/// Returns every row when strWhere is null or empty; otherwise the text is appended after
		/// WHERE unchanged. Returns null if the query or the caption step throws.
		/// </summary>
		public virtual DataView QueryByCondition(string strWhere)
		{	
			DataView	dvTemp=null;
			try
			{			
				string strSql="SELECT accountid,accountname,accountstatus,description FROM t_account";
				if (strWhere != null && strWhere.Length>0)
				{
					strSql = strSql+" WHERE "+strWhere;
				}
				
				dvTemp = DBAccessFactory.GetDBAccess().QueryDataView(strSql,"t_account");

				// Only the captions change; the column names stay the same, so code that indexes
				// columns by name is unaffected.
				if(IsShowChineseColumnName)
				{
					dvTemp.Table.Columns["accountid"].Caption="帐套编号";
					dvTemp.Table.Columns["accountname"].Caption="帐套名称";
					dvTemp.Table.Columns["accountstatus"].Caption="帐套状态";
					dvTemp.Table.Columns["description"].Caption="描述";
				}
			}
			catch(Exception ex)
			{
				this.ProcessException("检索数据集失败",ex.Message);
			}
			return dvTemp;
		}


		/// <summary>
		/// Looks up the row for the current ACCOUNTID and copies its four columns into the
		/// properties by position, matching the SELECT order. Returns false when no record comes
		/// back or the query fails. A DBNull column becomes an empty string.
		/// </summary>
		public virtual bool Retrieve()
		{
			bool bResult=false;
			try
			{				
				string  strSql="SELECT accountid,accountname,accountstatus,description FROM t_account WHERE accountid='"+StringConvert.ToSqlString(this.ACCOUNTID)+"'";

				object[] objTemp = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);
				if (objTemp != null)
				{
					this.ACCOUNTID=objTemp[0].ToString();
					this.ACCOUNTNAME=objTemp[1].ToString();
					this.ACCOUNTSTATUS=objTemp[2].ToString();
					this.DESCRIPTION=objTemp[3].ToString();
					bResult=true;
				}
			}
			catch(Exception ex)
			{
				this.ProcessException("检索单条记录失败",ex.Message);
			}
			return bResult;
		}

		/// <summary>
		/// Returns the COUNT(*) for the optional WHERE fragment. Returns -1 both when no record is
		/// returned and when the query throws, so callers cannot tell these two cases apart.
		/// </summary>
		public virtual int GetCountByCondition(string strWhere)
		{			
			try
			{
				string	strSql="SELECT COUNT(*) FROM t_account";
				if (strWhere != null && strWhere.Length>0)
				{
					strSql = strSql+" WHERE "+strWhere;
				}
				
				object[] objTemp = DBAccessFactory.GetDBAccess().QueryOneRecord(strSql);

				if (objTemp!=null)
				{
					return Convert.ToInt32(objTemp[0].ToString());
				}
			}
			catch(Exception ex)
			{
				this.ProcessException("根据条件删除记录失败",ex.Message);
			}
			return -1;			
		}
		/// <summary>
		/// Does nothing and returns false when ACCOUNTID is null or empty. True means the DELETE
		/// ran without error, even if no row matched.
		/// </summary>
		public virtual bool Delete()
		{
			bool bResult = false;
			if (this.ACCOUNTID != null && this.ACCOUNTID.Length>0)
			{
				try
				{
					string strSql="DELETE FROM t_account WHERE accountid='"+StringConvert.ToSqlString(this.ACCOUNTID)+"'";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);	
					bResult = true;
				}
				catch(Exception ex)
				{
					this.ProcessException("删除记录失败",ex.Message);
				}
			}
			return bResult;
		}
		
		/// <summary>
		/// With a null or empty strWhere the statement has no WHERE clause and removes every row in
		/// t_account.
		/// </summary>
		public virtual bool DeleteByCondition(string strWhere)
		{
			bool bResult = false;
			try
			{
				string strSql="DELETE FROM t_account";
				if (strWhere != null && strWhere.Length>0)
				{
					strSql = strSql+" WHERE "+strWhere;
				}
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);				
				bResult = true;
			}
			catch(Exception ex)
			{
				this.ProcessException("根据条件删除记录失败",ex.Message);
			}
			return bResult;
		}

		/// <summary>
		/// A non-blank ACCOUNTID leads to an UPDATE of that key. A null or whitespace key falls
		/// through to Insert, which assigns a new key. The SET list always starts with the key
		/// itself, so each later column can safely be prefixed with a comma.
		/// </summary>
		public virtual bool Update()
		{
			bool bResult = false;

			if (ACCOUNTID != null && this.ACCOUNTID.Trim().Length>0)
			{
				string strSql="UPDATE t_account SET ";

				//更新本对象的字段
				if (ACCOUNTID!=null && this.ACCOUNTID.Trim().Length>0) //主键非空
				{strSql = strSql+"accountid='"+StringConvert.ToSqlString(this.ACCOUNTID)+"'";}
				// Null properties are skipped and keep their stored value; an empty string is
				// written as '' rather than skipped.
				if (ACCOUNTNAME !=null)
				{
					strSql = strSql+",";
					strSql = strSql+"accountname='"+StringConvert.ToSqlString(ACCOUNTNAME)+"'";
				}
				if (ACCOUNTSTATUS !=null)
				{
					strSql = strSql+",";
					strSql = strSql+"accountstatus='"+StringConvert.ToSqlString(ACCOUNTSTATUS)+"'";
				}
				if (DESCRIPTION !=null)
				{
					strSql = strSql+",";
					strSql = strSql+"description='"+StringConvert.ToSqlString(DESCRIPTION)+"'";
				}
				strSql = strSql + " WHERE accountid='" +StringConvert.ToSqlString(this.ACCOUNTID)+"'";

				//执行数据库修改
				try
				{
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);			
					bResult = true;
				}
				catch(Exception ex)
				{
					this.ProcessException("更新记录失败",ex.Message);
				}
			}
			else //没有传入ID值，则进行Insert
			{
				bResult=Insert();
			}
			return bResult;
		}
		/// <summary>
		/// Applies the view's pending changes in one transaction, in a fixed order: modified rows
		/// first, then added rows, then deleted rows. Any exception rolls back the whole batch and
		/// returns false. The view's RowStateFilter is left set to Deleted afterwards.
		/// </summary>
		public virtual bool UpdateRows(DataView dv)
		{
			bool bResult=false;
			try
			{				
				ArrayList alComs = new ArrayList();   //num of com columns
				// Only the known columns that actually exist in the view's table take part. For
				// example, a view without description leaves that column out of every UPDATE and
				// INSERT.
				for (int i=0;i<AccountEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[AccountEnColumn.Columns[i]]!=null)
						alComs.Add(AccountEnColumn.Columns[i]);
				}
						
				//开启事务
				DBAccessFactory.GetDBAccess().BeginTransaction();
		
				//先Update
				dv.RowStateFilter = DataViewRowState.ModifiedCurrent;
				// Modified rows with a blank key are skipped without error.
				for (int i=0;i<dv.Count;i++)
				{
					if (dv[i]["accountid"].ToString().Trim().Length>0) //主键非空
					{
						string strSql="UPDATE t_account SET ";
						for (int j=0;j<alComs.Count;j++)
						{
							if (j>0) strSql+=",";
							// Blank or whitespace values are written as SQL null; other values are
							// trimmed before being quoted.
							if (dv[i][alComs[j].ToString()].ToString().Trim().Length==0)
							{
								strSql = strSql+alComs[j]+"=null";
							}
							else
							{
								strSql = strSql+alComs[j]+"='"+StringConvert.ToSqlString(dv[i][alComs[j].ToString()].ToString().Trim())+"'";  //去空格,防注入
							}
						}
						//增加WHERE子句
						strSql = strSql+" WHERE accountid='"+StringConvert.ToSqlString(dv[i]["accountid"].ToString())+"'";
						DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);		
					}
				}

				//再Insert
				dv.RowStateFilter = DataViewRowState.Added;
				// Unlike the update loop, non-blank values here are quoted without trimming.
				for (int i=0;i<dv.Count;i++)
				{
					string strSql="INSERT INTO t_account (";
					for (int j=0;j<alComs.Count;j++)
					{
						if (j>0) strSql+=",";
						strSql = strSql+alComs[j];
					}
					strSql = strSql+") VALUES (";	
	
					// A missing key is filled from NewID and written back into the row, so the
					// caller's view holds the key that was inserted.
					if (dv[i]["accountid"].ToString().Length==0)  //主键为空
					{
						dv[i]["accountid"]=NewID;
					}
					for (int j=0;j<alComs.Count;j++)
					{
						if (j>0) strSql+=",";
						if (dv[i][alComs[j].ToString()].ToString().Trim().Length==0)
						{
							strSql = strSql+"null";
						}
						else
						{
							strSql = strSql+"'"+StringConvert.ToSqlString(dv[i][alComs[j].ToString()].ToString())+"'";
						}
					}
					strSql = strSql+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);				
				}

				//最后Delete
				dv.RowStateFilter = DataViewRowState.Deleted;  //时序很重要，因为执行后无法恢复
				// Deleted rows go last. Their key is passed through IDValue so the single-row
				// Delete can be reused.
				for (int i=0;i<dv.Count;i++)
				{
					//删除只需要一个主键
					IDValue=dv[i]["accountid"].ToString();
					// Delete reports its own failure and returns false; throwing here turns that
					// into a rollback of the whole batch.
					if (!Delete()) throw new Exception("删除记录失败");	
				}

				//结束事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				
				bResult = true;
			}
			catch(Exception ex)
			{
				// Ends the transaction with false to undo every statement run since
				// BeginTransaction.
				DBAccessFactory.GetDBAccess().EndTransaction(false);	
				this.ProcessException("更新多条记录失败",ex.Message);
			}
			return bResult;
		}	


		/// <summary>
		/// Inserts the current properties as a new row and returns whether the INSERT ran.
		/// </summary>
		public virtual bool Insert()
		{
			bool bResult=false;
					
			// Always replaces ACCOUNTID, either with a preset NewID or a generated key, so any key
			// the caller set before this call is discarded.
			this.ACCOUNTID=NewID;

			string strFirst ="INSERT INTO t_account(";
			string strSecond=") VALUES (";	
	
			if (ACCOUNTID!=null && this.ACCOUNTID.Trim().Length>0) //主键非空
			{
				strFirst=strFirst+"accountid";
				strSecond=strSecond+"'"+StringConvert.ToSqlString(ACCOUNTID)+"'";
			}
			if (ACCOUNTNAME !=null)
			{
				strFirst = strFirst+",";
				strSecond = strSecond+",";
		
				strFirst = strFirst+"accountname";
				strSecond = strSecond+"'"+StringConvert.ToSqlString(ACCOUNTNAME)+"'";
			}
			if (ACCOUNTSTATUS !=null)
			{
				strFirst = strFirst+",";
				strSecond = strSecond+",";
		
				strFirst = strFirst+"accountstatus";
				strSecond = strSecond+"'"+StringConvert.ToSqlString(ACCOUNTSTATUS)+"'";
			}
			if (DESCRIPTION !=null)
			{
				strFirst = strFirst+",";
				strSecond = strSecond+",";
		
				strFirst = strFirst+"description";
				strSecond = strSecond+"'"+StringConvert.ToSqlString(DESCRIPTION)+"'";
			}
						string strSql=strFirst+strSecond+")";
				
			//执行数据库插入
			try
			{
				DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);			
				bResult = true;
			}
			catch(Exception ex)
			{
				this.ProcessException("插入记录失败",ex.Message);
			}

			return bResult;
		}


		/// <summary>
		/// Inserts rows in one transaction and rolls all of them back if any INSERT throws.
		/// </summary>
		public virtual bool InsertRows(DataView dv)
		{
			bool bResult=false;
			try
			{
					
				ArrayList alComs = new ArrayList();   //num of com columns
				for (int i=0;i<AccountEnColumn.Columns.Length;i++)
				{
					if (dv.Table.Columns[AccountEnColumn.Columns[i]]!=null)
						alComs.Add(AccountEnColumn.Columns[i]);
				}
						
				//开启事务
				DBAccessFactory.GetDBAccess().BeginTransaction();

				//Insert 只根据RowState为新增的Row进行插入
				for (int i=0;i<dv.Count;i++)
				{
					// The loop walks every row the view currently exposes, so the caller's
					// RowStateFilter decides which rows get inserted.
					string strSql="INSERT INTO t_account (";
					for (int j=0;j<alComs.Count;j++)
					{
						if (j>0) strSql+=",";
						strSql = strSql+alComs[j];
					}
					strSql = strSql+") VALUES (";	
	
					// A null or empty key gets a NewID value, which is also stored back into the
					// view row.
					if (dv[i]["accountid"] ==null || dv[i]["accountid"].ToString().Length==0)  //主键为空
					{
						dv[i]["accountid"]=NewID;
					}
					for (int j=0;j<alComs.Count;j++)
					{
						if (j>0) strSql+=",";
						if (dv[i][alComs[j].ToString()].ToString().Trim().Length==0)
						{
							strSql = strSql+"null";
						}
						else
						{
							strSql = strSql+"'"+StringConvert.ToSqlString(dv[i][alComs[j].ToString()].ToString())+"'";
						}
					}
					strSql = strSql+")";
					DBAccessFactory.GetDBAccess().ExecNonQuery(strSql);				
				}

				//结束事务
				DBAccessFactory.GetDBAccess().EndTransaction(true);
				
				bResult = true;
			}
			catch(Exception ex)
			{
				// Rolls back the inserts already run in this batch before reporting the failure.
				DBAccessFactory.GetDBAccess().EndTransaction(false);	
				this.ProcessException("新增多条记录失败",ex.Message);
			}
			return bResult;

		}

		#endregion



	}
}
